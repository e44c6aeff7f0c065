using BattlefieldScripts.Core;
using UtilScripts.Common;

namespace BattlefieldScripts.Actions
{
    /// <summary>
    /// The number of a skill, from its formula; in Multiplier mode it is a factor.
    /// </summary>
    public class ParamIntValueClass
    {
        private readonly ParamIntDelegate _formula;

        public ParamIntValueClass(ParamIntDelegate formula, ValueFilterMode filterMode = ValueFilterMode.No)
        {
            _formula = formula;
            this.filterMode = filterMode;
        }

        public ValueFilterMode filterMode { get; private set; }

        /// <summary>
        /// The formula already holds what it reads, so there is nothing more to bind.
        /// </summary>
        public void Init(FieldElement myMonster, FieldParameters parameters, FieldRandom random, BoolDelegate isRanged)
        {
        }

        public int GetValue(FieldElement affected)
        {
            return _formula();
        }

        public int GetValueMultiplier(FieldElement affected)
        {
            return _formula();
        }
    }
}
