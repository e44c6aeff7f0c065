/*
 * A non-generic list interface that also exposes, as an object, the collection it wraps.
 */
using System.Collections;

namespace Assets.UtilLibs.JsonDotNet.Json.Utilities
{
    internal interface IWrappedCollection : IList, ICollection, IEnumerable
    {
        object UnderlyingCollection { get; }
    }
}
