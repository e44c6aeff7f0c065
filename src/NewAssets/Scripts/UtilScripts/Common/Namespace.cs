// Only has to exist: the battle files import it and use nothing from it.
namespace NewAssets.Scripts.UtilScripts.Common
{
}
