/*
 * Declares a callback type that takes no arguments and returns a string.
 */
namespace UtilScripts.Common
{
    public delegate string StringDelegate();
}
