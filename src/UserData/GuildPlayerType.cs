/*
 * Four kinds of guild player entry, with Member at 0 as the default.
 */
namespace UserData {
    public enum GuildPlayerType {
        Member,
        Request,
        Recruit,
        Invite
    }
}
