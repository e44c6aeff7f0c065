namespace BattlefieldScripts.Core
{
    /// <summary>
    /// The battle's random numbers, from a seed, so that a battle can be played again the same way.
    /// </summary>
    public class FieldRandom
    {
        private readonly System.Random _random;

        public FieldRandom(int seed)
        {
            _random = new System.Random(seed);
        }

        /// <summary>
        /// A number from min (inclusive) to max (exclusive).
        /// </summary>
        public int Range(int min, int max)
        {
            return _random.Next(min, max);
        }
    }
}
