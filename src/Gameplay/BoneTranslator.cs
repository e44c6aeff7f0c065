/*
 * Constant bone names that can be used as keys for lookups by name.
 */
namespace Gameplay
{
    public class BoneTranslator
    {
		public const string LaunchPosition = "LaunchPosition";
		public const string DeathFxPosition = "DeathFxPosition";
    }
}
