/*
 * A callback taking no arguments and returning nothing; button actions use this type.
 */
namespace UtilScripts.Common
{
    public delegate void VoidDelegate();
}
