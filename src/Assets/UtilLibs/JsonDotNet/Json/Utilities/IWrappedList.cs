/*
 * A non-generic list interface that also exposes, as an object, the list it wraps.
 */
using System.Collections;

namespace Assets.UtilLibs.JsonDotNet.Json.Utilities
{
    internal interface IWrappedList : IList, ICollection, IEnumerable
    {
        object UnderlyingList { get; }
    }
}
