/*
 * Guild roles with Master at 0, so the default value is Master, not None.
 */
namespace UserData
{
	public enum GuildMemberRole
	{
		Master,
		Officer,
		Member,
		None
	}
}
