using System.Collections.Generic;

namespace Assets.Scripts.DataClasses
{
    /// <summary>
    /// An A/B test of the config: whom it is for (countries, platforms and their shares) and its flags.
    /// </summary>
    public class ABTestData
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public bool Active { get; set; }

        public bool NotMobile { get; set; }

        public bool NewBundle { get; set; }

        public List<string> Countries { get; set; }

        public List<PercentPlatform> PlatformsAndPercents { get; set; }
    }
}
