/*
 * Declares a parameterless delegate whose result is typed only as object.
 */
namespace Assets.UtilLibs.JsonDotNet.Json.Utilities
{
    public delegate object ObjectConstructor();
}
