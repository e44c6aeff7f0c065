/*
 * Replays a recorded battle for one army side. The recorded steps for that side are filtered out
 * of the recording, and each press of the replay-step button applies the next recorded card
 * placement or skill use through the callbacks given to PerformPlacingChoose. The window's hand
 * and skill panels are rebuilt at each placing phase so they show what the replay can choose from.
 * On the right side, an AI performer takes over placing when a test switch asks for it.
 * AttachStepsInformation and AttachBattlefieldWindow must be called before the first placing
 * phase, since _steps and _window are used there.
 */
using UnityEngine;
using System.Collections.Generic;
using NewAssets.Scripts.DataClasses;
using System;
using BattlefieldScripts.Core;
using BattlefieldScripts.Actions;
using UI_Scripts.WindowManager;
using NewAssets.Scripts.UI_Scripts.UI_Controller_Scripts.BattleControllers;
using BattlefieldScripts.Replays;
using UtilScripts.Common;
using UtilScripts.ControlScripts;

namespace BattlefieldScripts
{
    public class ReplayArmyActionPerformer : ArmyActionPerformer
    {

        List<StepData> _steps;

        int _count;

        int _turnCount;

        BattlefieldWindow _window;

        public void AttachStepsInformation(List<StepData> steps)
        {
            // Only steps for this performer's side are kept, so _count indexes this filtered list.
            // _turnCount starts at 1 for the turn label.
            _steps = steps.FindAll(x => x.side == _side);
            _count = 0;
            _turnCount = 1;
        }

        public void AttachBattlefieldWindow(BattlefieldWindow window)
        {
            _window = window;
            _window.SetDark(false);
        }

        AIArmyActionPerformer aiPerformer;

        public override void Init(Func<List<MonsterData>> enemyHand, Func<List<TriggerType>> enemySkills, ArmyControllerCore thisController, FieldParameters parameters)
        {
            base.Init(enemyHand, enemySkills, thisController, parameters);

            // Only the right side gets an AI fallback, so aiPerformer stays null on the left. That
            // is why the check below also tests the side.
            if (_side == ArmySide.Right)
            {
                aiPerformer = new AIArmyActionPerformer();
                aiPerformer.waitTimeBeforePlacement = true;
                aiPerformer.Init(enemyHand, enemySkills, thisController, parameters);
                aiPerformer.canConcede = true;
                aiPerformer.SetAiDecicionMaker(FieldScriptWrapper.StartBattleArmyParams.BattleType.Training);
            }
        }

        public override void PerformPlacingChoose(List<MonsterData> hand, List<TriggerType> skillTriggers, Action<MonsterData, UnityEngine.Vector2> onChosen, Action<TriggerType> onSkill)
        {
            if (TestUtilFunctions.ReplayAiStep() && _side == ArmySide.Right)
            {
                aiPerformer.PerformPlacingChoose(hand, skillTriggers, onChosen, onSkill);
                return;
            }

            _window.handController.RemoveAllCards();
            _window.handController.InformCardsAdded(hand, delegate { }, false);

            List<SkillHandData> skillHand = new List<SkillHandData>();
            MonsterData warlord = _parameters.GetWarlord(_side).data;
            foreach (var trigger in skillTriggers)
            {
                // The first warlord skill with a matching trigger wins. The bound checks both
                // lists, so 3 skills with 2 values only looks at the first 2.
                for (int i = 0; i < warlord.skills.Count && i < warlord.skillValues.Count; i++)
                {
                    if (warlord.skills[i].trigger == trigger)
                    {
                        skillHand.Add(new SkillHandData()
                        {
                            data = warlord.skills[i],
                            value = GetValue(warlord.skillValues[i])
                        });
                        break;
                    }
                }
            }

            _window.skillController.RemoveAllCards();
            _window.skillController.InformCardsAdded(skillHand, () => { }, false);

            _window.SetDialogState(enabled: false);
            _window.SetAutocompleteState(false, false);

            // Each button press consumes one recorded step. Once every step is used, a press only
            // logs.
            VoidDelegate action = delegate
            {
                // The handler detaches itself so one placing phase can't be replayed twice. The
                // next PerformPlacingChoose attaches a new handler.
                ButtonEventListener.RemoveFunctionFromButton(_window.replayStepButton);
                if (_count >= _steps.Count)
                {
                    LogUtility.CustomLogger.Log("Recording finished");
                    return;
                }

                StepData step = _steps[_count];
                if (step.type == StepData.ChooseType.Card)
                {
                    MonsterData monsterData = hand.Find(delegate (MonsterData x)
                    {
                        return x.monster_id == step.chosenMonster;
                    });

                    _window.handController.InformCardsRemoved(new List<MonsterData>() { monsterData });
                    onChosen(monsterData, step.chosenPlace);
                    // Only card placements advance the turn label, so skill uses within a turn
                    // leave it unchanged.
                    _turnCount++;
                }
                else if (step.type == StepData.ChooseType.SkillUsed)
                {
                    _window.skillController.InformCardsRemoved(step.chosenSkill);
                    onSkill(step.chosenSkill);
                }
                _count++;
            };
            // Clearing first keeps handlers from earlier phases from stacking on the button.
            ButtonEventListener.RemoveFunctionFromButton(_window.replayStepButton);
            ButtonEventListener.AddFunctionToButton(_window.replayStepButton, action);
        }

        public override void InformTurnStarted(List<MonsterData> hand, List<TriggerType> skillTriggers)
        {
            base.InformTurnStarted(hand, skillTriggers);

            // Passes true for the left side and false for the right.
            _window.SetActiveSide(_side != ArmySide.Right);
            _window.SetDark(false);
            _window.SetTurnLabel(_turnCount);
        }
    }
}
