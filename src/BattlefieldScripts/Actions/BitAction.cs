using System.Collections.Generic;
using BattlefieldScripts.Core;
using UnityEngine;
using UtilScripts.Common;

namespace BattlefieldScripts.Actions
{
    /// <summary>
    /// One effect of a skill: bound to its owner unit, it acts on the targets and plays its animation.
    /// </summary>
    public abstract class BitAction
    {
        protected BitActionAnimation _animation;
        protected FieldElement _myMonster;

        /// <summary>
        /// The unit the skill's value is read for; it is the owner.
        /// </summary>
        protected FieldElement _affected;

        protected BitAction(BitActionAnimation animation)
        {
            _animation = animation;
        }

        public virtual void Init(FieldElement myMonster, FieldParameters parameters, ArmyControllerCore controller, FieldRandom random, BoolDelegate isRanged)
        {
            _myMonster = myMonster;
            _affected = myMonster;
            if (myMonster is FieldMonster)
                _animation.Init(((FieldMonster)myMonster).visualElement);
        }

        /// <summary>
        /// Acts on the targets; onCompleted gets whether it did anything and the first unit it reports.
        /// </summary>
        public abstract void PerformAction(IEnumerable<KeyValuePair<Vector2, FieldMonster>> monsters, System.Action<bool, FieldElement> onCompleted);
    }
}
