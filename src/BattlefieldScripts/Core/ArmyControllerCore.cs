namespace BattlefieldScripts.Core
{
    /// <summary>
    /// The controller of one army in a battle.
    /// </summary>
    public class ArmyControllerCore
    {
        public ArmyControllerCore(ArmySide side)
        {
            this.side = side;
        }

        public ArmySide side { get; private set; }
    }
}
