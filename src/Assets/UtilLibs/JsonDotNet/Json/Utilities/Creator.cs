/*
 * Declares a parameterless generic delegate that produces a value of type T.
 */
namespace Assets.UtilLibs.JsonDotNet.Json.Utilities
{
    internal delegate T Creator<T>();
}
