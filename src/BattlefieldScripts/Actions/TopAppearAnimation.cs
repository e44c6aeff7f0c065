/*
 * An animation that runs every queued step immediately, hiding the parameters of each monster
 * visual and showing them again after a 0.6 delay, then calls onEnded after the same delay.
 */
using System.Collections.Generic;
using BattlefieldScripts.Core;
using DG.Tweening;
using NewAssets.Scripts.UI.Panels.Providers;
using NewAssets.Scripts.UtilScripts;
using NewAssets.Scripts.UtilScripts.Audio;
using NewAssets.Scripts.UtilScripts.Common;
using UnityEngine;
using UtilScripts.Common;

namespace BattlefieldScripts.Actions
{
    public class TopAppearAnimation : BitActionAnimation
    {
        public TopAppearAnimation() { }

        public override void Animate(Dictionary<StringDelegate, FieldVisual> monstersAction, System.Action onEnded)
        {
            foreach (var monsterToParam in monstersAction)
            {
                FieldMonsterVisual monster = monsterToParam.Value as FieldMonsterVisual;
                
                if (monster != null)
                {
                    monster.SetParamsVisible(false);
                    // The warning is logged once for each monster visual in the set.
                    LogUtility.CustomLogger.LogWarning("TopAppearAnimation isn't supported!");
                    VoidDelegate showParams = () =>
                    {
                        monster.SetParamsVisible(true);
                    };
                    Initializer.WaitForProcedure(0.6f, showParams, string.Empty);
                }

                // The step runs for non-monster visuals too, and its returned text is discarded.
                monsterToParam.Key();
            }
            
            // Only one end callback is scheduled, however many entries were animated, including
            // none.
            Initializer.WaitForProcedure(0.6f, () =>
            {
                onEnded();

            }, string.Empty);
        }
    }
}
