/*
 * Plays a chained hit: one effect object starts at the first monster, whose action fires at once,
 * then slides to each following monster in turn and runs its action and red label on arrival. Each
 * hop is a DOTween tween whose completion callback starts the next hop from a shared list of
 * closures, and the last hop calls onEnded.
 */
using System.Collections.Generic;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using LogUtility;
using NewAssets.Scripts.UtilScripts;
using UnityEngine;
using UtilScripts.Common;

namespace BattlefieldScripts.Actions {
    public class ChainAttackAnimation : BitActionAnimation
    {
        private readonly string _effname;
        private readonly GameObject _effect;
        
        public ChainAttackAnimation (string name)
        {
            _effname = name;
            // Goes through EffectAnimation's static cache, so each name is loaded once.
            _effect = EffectAnimation.GetEffect(name);
        }

        public override void Animate(Dictionary<StringDelegate, FieldVisual> monstersAction, System.Action onEnded)
        {
            // A prefab-backed effect needs at least one entry, since it is placed at visuals[0].
            List<FieldVisual> visuals = new List<FieldVisual>(monstersAction.Values);
            GameObject locEffect = null;
            if (_effect != null){
                locEffect = Object.Instantiate(_effect);
                locEffect.transform.parent = visuals[0].transform.parent;
                locEffect.transform.localPosition = visuals[0].transform.localPosition + new Vector3 (0, 0, -2);
            }
            else{
                CustomLogger.Log(_effname);
                // Without the prefab an empty object travels the chain, so the hits and onEnded still come.
                locEffect = new GameObject(_effname);
            }
            List<VoidDelegate> delegates = new List<VoidDelegate>();
            int index = -1;
            foreach (KeyValuePair<StringDelegate, FieldVisual> monsterAction in monstersAction)
            {
                // Non-monster entries are skipped entirely: their action never runs and they do
                // not advance index.
                FieldMonsterVisual mon = monsterAction.Value as FieldMonsterVisual;
                if (mon == null)
                    continue;
                StringDelegate action = monsterAction.Key;
                index++;
                // The effect already starts here, so the first monster is hit without a tween.
                if (index == 0){
                    string res = action.Invoke();
                    AnimateMonsterLabel(mon, res, LabelColor.Red);
                    continue;
                }
                // A per-closure copy; capturing index itself would give every hop its final value.
                int curCount = index;
                VoidDelegate hit = () => {
                    TweenerCore<Vector3, Vector3, VectorOptions> dotween = DOTween.To(() => locEffect.transform.localPosition, x =>
                    {
                        // Only x and y follow the tween; z is pinned to _thisMonster's local z on
                        // every step.
                        locEffect.transform.localPosition = new Vector3(x.x, x.y, _thisMonster.transform.localPosition.z);
                    }, mon.transform.localPosition, 0.3f);
                    TweenCallback callback = () =>
                    {
                        string baseStr = action.Invoke();
                        AnimateMonsterLabel(mon, baseStr, LabelColor.Red);
                        // Hop for index k sits at delegates[k-1], so delegates[curCount] is the
                        // next one. With three monsters, delegates holds hops 1 and 2; hop 1 calls
                        // delegates[1], hop 2 sees 2 == Count and ends.
                        if (curCount == delegates.Count){
                            onEnded.Invoke();
                            return;
                        }
                        delegates[curCount].Invoke();
                    };
                    dotween.SetEase(Ease.OutQuint);
                    dotween.OnComplete(callback);
                    // Each hop waits 0.2 then moves for 0.3, so every further monster adds about
                    // 0.5.
                    dotween.SetDelay(0.2f);
                    dotween.Play();
                };
                delegates.Add(hit);
            }
            // With one monster or none there are no hops and onEnded runs synchronously.
            if (delegates.Count > 0){
                delegates[0]();
                return;
            }
            onEnded();
        }
    }
}
