using System;
using System.Linq;
using UnityEngine;

namespace NewAssets.Scripts.UtilScripts {
  public static class AttributesExtensions {
    /// <summary>
    /// Gets an user-defined attribute of the specified type on a specified object.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="target">Specified object.</param>
    /// <returns>The user-defined attribute object or null if none was found.</returns>
    public static T GetAttribute<T>(this Component target) where T : Attribute {
      // Uses the runtime type, so a subclass is checked as itself. With inherit set to false,
      // attributes declared only on base classes are not found.
      Type targetType = target.GetType();
      Type attrType = typeof(T);

      // If several attributes match, the first one returned is used.
      T attrib = targetType.GetCustomAttributes(attrType, false).FirstOrDefault() as T;

      return attrib;
    }

    /// <summary>
    /// Gets an user-defined attribute of the specified type on a specified type.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="target">Specified object type.</param>
    /// <returns>The user-defined attribute object or null if none was found.</returns>
    public static T GetAttribute<T>(this Type target) where T : Attribute {
      Type attrType = typeof(T);

      // Same lookup as above, with inherit false, on a type given directly.
      T attrib = target.GetCustomAttributes(attrType, false).FirstOrDefault() as T;

      return attrib;
    }
  }
}
