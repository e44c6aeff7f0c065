/*
 * Spawns a copy of a named battle effect prefab beside each target and runs that target's action
 * at once, then calls onEnded synchronously without waiting for the effects. Prefabs load by name
 * from the BattleEffects folder into a static cache shared by all instances and by
 * ChainAttackAnimation.
 */
using System.Collections.Generic;
using NewAssets.Scripts.UtilScripts;
using UnityEngine;
using UtilScripts.Common;

namespace BattlefieldScripts.Actions {
    public class EffectAnimation : BitActionAnimation
    {
        protected string effname;

        protected GameObject _effect;
        public EffectAnimation (string name)
        {
            effname = name;
            _effect = GetEffect(name);
        }

        /// <summary>
        /// Whatever GetPurePref returns for a name is stored, so each name is loaded at most once.
        /// </summary>
        private static Dictionary<string, GameObject> _effectsCache = new Dictionary<string, GameObject>();
        public static GameObject GetEffect(string name){
            if (!_effectsCache.ContainsKey(name))
                _effectsCache.Add(name, WindowLoader.GetPurePref(name, "Prefabs/BattlePrefabs/BattleEffects/"));
            return _effectsCache[name];
        }

        public override void Animate(Dictionary<StringDelegate, FieldVisual> monstersAction, System.Action onEnded)
        {
            foreach (KeyValuePair<StringDelegate, FieldVisual> monsterAction in monstersAction) { 
                if (_effect != null){
                    GameObject locEffect = Object.Instantiate(_effect);
                    // A failed reparent is logged with the effect name, and the loop goes on to
                    // set the position.
                    try
                    {
                        locEffect.transform.parent = monsterAction.Value.transform.parent;
                    }
                    catch
                    {
                        LogUtility.CustomLogger.LogError(effname);
                    }
                    // Offset by -2 on z from the target's local position.
                    locEffect.transform.localPosition = monsterAction.Value.transform.localPosition + new Vector3 (0, 0, -2);
                }
                else{
                    LogUtility.CustomLogger.Log(effname);
                }
              // Runs whether or not a prefab was found.
              monsterAction.Key.Invoke();
            }
            onEnded();
        }
    }
}
