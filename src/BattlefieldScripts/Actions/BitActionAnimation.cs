/*
 * Base animation for action bits: each Animate overload invokes every StringDelegate key in
 * dictionary order, discards the returned strings, then calls onEnded synchronously. Subclasses
 * override Animate to add timing or effects, and read the monster stored by Init.
 */
using System.Collections.Generic;
using BattlefieldScripts.Core;
using NewAssets.Scripts.UtilScripts;
using UtilScripts.Common;

namespace BattlefieldScripts.Actions {
    public class BitActionAnimation
    {
        /// <summary>
        /// Set only by Init; ChainAttackAnimation reads its transform during hops, so Init must run
        /// before that subclass animates.
        /// </summary>
        protected FieldVisual _thisMonster;
        public virtual void Init(FieldVisual thisMonster)
        {
            _thisMonster = thisMonster;
        }

        public virtual void Animate(Dictionary<StringDelegate, FieldVisual> monstersAction, System.Action onEnded)
        {
            foreach (KeyValuePair<StringDelegate, FieldVisual> monsterAction in monstersAction) {
                monsterAction.Key.Invoke();
            }
            onEnded.Invoke();
        }

        /// <summary>
        /// armySide is not read here, so this overload behaves like the two-argument one.
        /// </summary>
        public virtual void Animate(Dictionary<StringDelegate, FieldVisual> monstersAction, System.Action onEnded, ArmySide armySide){
            foreach (KeyValuePair<StringDelegate, FieldVisual> monsterAction in monstersAction){
                monsterAction.Key.Invoke();
            }
            onEnded.Invoke();
        }

        /// <summary>
        /// Anchors the label at the visual's transform.
        /// </summary>
        protected void AnimateMonsterLabel(FieldVisual mon, string str, LabelColor color) {
            LabelElement.AnimateLabel(mon.transform, str, color);
        }
    }
}
