namespace UserData
{
    /// <summary>
    /// The player's tutorial state, held in memory.
    /// </summary>
    public class TutorialModule
    {
        public static readonly TutorialModule Instance = new TutorialModule();

        public bool IsTutorActive { get; set; }
    }
}
