/*
 * Declares a callback type that takes no arguments and returns a bool.
 */
namespace UtilScripts.Common
{
    public delegate bool BoolDelegate();
}
