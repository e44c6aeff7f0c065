// Only has to exist: the reward card imports it and uses nothing from it.
namespace DataClasses.MonsterPromote
{
}
