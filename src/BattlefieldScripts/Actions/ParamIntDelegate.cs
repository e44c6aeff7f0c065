/*
 * A parameterless delegate that returns an int, so the value is computed only when it is called.
 */
namespace BattlefieldScripts.Actions
{
    public delegate int ParamIntDelegate();
}
