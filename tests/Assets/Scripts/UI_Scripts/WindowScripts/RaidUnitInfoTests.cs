/*
 * Tests the RaidUnitInfo popup, which shows a raid army and lets the player reveal, hide or speed
 * it up for gems. Each test builds the popup from its prefab, gives gems, shows force 7 through
 * Show, then presses buttons and runs frames. The answer to a press comes one frame later and
 * depends on the record stored for id 7 in RaidsHandler. The constructor clears those records and
 * the registered actions, and Dispose restores the base hide cost that one test raises.
 */
using System;
using System.Linq;
using Assets.Scripts.Data_Helpers;
using Assets.Scripts.DataClasses.RaidsData;
using Assets.Scripts.UI_Scripts.WindowScripts;
using MyVisual;
using NewAssets.Scripts.DataClasses;
using NewAssets.Scripts.UtilScripts;
using NortetiaClient;
using UI_Scripts.WindowManager;
using UnityEngine;
using UserData;
using Xunit;

public class RaidUnitInfoTests : SceneTest, IDisposable
{
    private readonly RaidUnitInfo _popup;
    private bool _closed;

    public RaidUnitInfoTests()
    {
        RaidsHandler.instance.forces.Clear();
        ProfileHandler.Instance.registeredActions.Clear();
        _popup = PrefabCreator.CreateDefault<RaidUnitInfo>(null, "RaidUnitInfo", false);
    }

    public void Dispose()
    {
        RaidConstantsDataHelper.raid_hide_base_cost_value = 10;
    }

    private T Part<T>(string name)
    {
        return _popup.transform.Find(name).GetComponent<T>();
    }

    private string Text(string name)
    {
        return Part<UILabel>(name).text;
    }

    private RaidForceDataVisual Show(bool mine, bool hidden, int gems)
    {
        UserResourceModule.instance.ChangeResource(ResourceType.Gems, gems);
        // An enemy's hidden army gets power -1. Arrival is one hour and five seconds away, so the
        // label starts with 01:00:0 whichever second has passed.
        var force = new RaidForceDataVisual { Id = 7, ProfileName = "Rival", IsMe = mine, Hidden = hidden, Power = hidden && !mine ? -1 : 700, TimesDiscovered = 2, TimesHidden = 1, IsGoToFight = true, ArriveTime = DateTimeModule.ServerNow.AddHours(1).AddSeconds(5) };
        _popup.Init(force, () => _closed = true);
        EngineHost.Frame();
        return force;
    }

    private void Press(string button)
    {
        EngineHost.Click(Part<ChangeStateButton>(button).gameObject);
    }

    private ProfileHandler.ActionType[] Actions()
    {
        return ProfileHandler.Instance.registeredActions.Select(a => a.Key).ToArray();
    }

    [Fact]
    public void InitShowsAnotherPlayersHiddenArmyWithItsRevealPriceAndTimeLeft()
    {
        WindowManager.ShowWindow(WindowScriptCore<RaidInfoWindow>.NAME);
        RaidForceDataVisual force = Show(false, true, 0);

        Assert.False(WindowScriptCore<RaidInfoWindow>.IsInstantiatedAndShown());
        Assert.Equal("Rival", Text("PlayerName_TF"));
        Assert.StartsWith("01:00:0", Text("Arrive_TF"));
        Assert.Equal("Troops: hidden", Text("Troops_TF"));
        Assert.Equal("eye_icon", Part<UISprite>("TroopsHidden").spriteName);
        // Revealing an army already revealed twice costs 30 gems. Only the reveal button is live
        // for an enemy's army, and showing the popup closes the open RaidInfoWindow.
        Assert.Equal("30[gem]", Text("DiscoverButtonPrice"));
        Assert.True(Part<ChangeStateButton>("DiscoverButton").isActiveAndEnabled);
        Assert.False(Part<ChangeStateButton>("HideButton").isActiveAndEnabled);
        Assert.False(Part<ChangeStateButton>("SpeedupButton").isActiveAndEnabled);
        Assert.Equal(88f, _popup.OffsetY);

        // Once the arrival time has passed, the label must read Soon within 0.6 s.
        force.ArriveTime = DateTimeModule.ServerNow.AddSeconds(-1);
        EngineHost.Run(0.6f);
        Assert.Equal("Soon", Text("Arrive_TF"));

        Press("CloseButton");
        Assert.True(_closed);
    }

    [Fact]
    public void OwnArmyShowsItsPowerAndHidePriceAndTheBackgroundShrinksOnceHidden()
    {
        RaidConstantsDataHelper.raid_hide_base_cost_value = 20;
        Show(true, false, 0);
        // With the base hide cost raised to 20 and one earlier hide, the price reads 40. The
        // default base of 10 leads other tests to spend 20.
        Assert.Equal("Troops: 700", Text("Troops_TF"));
        Assert.Equal("40[gem]", Text("HideButtonPrice"));
        Assert.True(Part<ChangeStateButton>("HideButton").isActiveAndEnabled);
        Assert.Equal(1f, Part<UISprite>("BG").transform.localScale.y);

        // Hiding its own army keeps the power visible but stretches the background to 144 in y and
        // gives an OffsetY of 54, against 88 for an enemy's hidden army.
        Show(true, true, 0);
        Assert.Equal("Troops: 700", Text("Troops_TF"));
        Assert.Equal(144f, Part<UISprite>("BG").transform.localScale.y);
        Assert.Equal(54f, _popup.OffsetY);
    }

    [Fact]
    public void RevealSpendsAndTheServerAnswerRevealsThePower()
    {
        RaidsHandler.instance.forces[7] = new RaidsHandler.ForceRecord { power = 500, hidden = true, times_discovered = 2, times_hidden = 4 };
        RaidForceDataVisual force = Show(false, true, 100);

        // The press spends 30 of the 100 gems and counts the reveal at once, before the answer
        // arrives.
        Press("DiscoverButton");
        Assert.Equal(70, UserResourceModule.instance.GetResourceCount(ResourceType.Gems));
        Assert.Equal(3, force.TimesDiscovered);
        Assert.Equal("eye_open_icon", Part<UISprite>("TroopsHidden").spriteName);

        // A second press while the first is waiting spends nothing and shows a refusal as fly
        // text; the single entry in Actions shows that this press registered nothing.
        Press("DiscoverButton");
        Assert.Equal(70, UserResourceModule.instance.GetResourceCount(ResourceType.Gems));
        Assert.Equal("The troops cannot be revealed", Part<ChangeStateButton>("DiscoverButton").transform.Find("FlyText").GetComponent<UILabel>().text);

        // The answer brings power 500 and times_hidden 4 from the record, and the reveal button
        // goes away.
        EngineHost.Frame();
        Assert.Equal("Troops: 500", Text("Troops_TF"));
        Assert.False(force.Hidden);
        Assert.Equal(4, force.TimesHidden);
        Assert.False(Part<ChangeStateButton>("DiscoverButton").isActiveAndEnabled);
        Assert.Equal(new[] { ProfileHandler.ActionType.DiscoverRaidForces }, Actions());
    }

    [Fact]
    public void ARefusedRevealRollsBackAndRefunds()
    {
        RaidForceDataVisual force = Show(false, true, 100);

        // With no record for id 7 the reveal is refused: the 30 gems come back, the count returns
        // to 2, the army shows as hidden again, and a DiscoverForces action follows the reveal.
        Press("DiscoverButton");
        EngineHost.Frame();

        Assert.Equal(100, UserResourceModule.instance.GetResourceCount(ResourceType.Gems));
        Assert.Equal(2, force.TimesDiscovered);
        Assert.Equal("eye_icon", Part<UISprite>("TroopsHidden").spriteName);
        Assert.Equal("Troops: hidden", Text("Troops_TF"));
        Assert.Equal(new[] { ProfileHandler.ActionType.DiscoverRaidForces, ProfileHandler.ActionType.DiscoverForces }, Actions());
    }

    [Fact]
    public void HideIsRolledBackWhenTheServerRefusesItAndKeptWhenItAgrees()
    {
        RaidsHandler.instance.forces[7] = new RaidsHandler.ForceRecord { hidden = true, times_hidden = 1 };
        RaidForceDataVisual force = Show(true, false, 100);

        // The record is already hidden, so this hide is refused: the army is hidden and 20 gems
        // are spent at once, then both are undone on the next frame.
        Press("HideButton");
        Assert.True(force.Hidden);
        Assert.Equal(80, UserResourceModule.instance.GetResourceCount(ResourceType.Gems));
        EngineHost.Frame();
        Assert.False(force.Hidden);
        Assert.Equal(1, force.TimesHidden);
        Assert.Equal("eye_open_icon", Part<UISprite>("TroopsHidden").spriteName);
        Assert.Equal(100, UserResourceModule.instance.GetResourceCount(ResourceType.Gems));

        // With the record visible the hide is kept: the force and the record both count 2 hides.
        RaidsHandler.instance.forces[7].hidden = false;
        Press("HideButton");
        EngineHost.Frame();
        Assert.True(force.Hidden);
        Assert.Equal(2, force.TimesHidden);
        Assert.Equal(2, RaidsHandler.instance.forces[7].times_hidden);
        Assert.Equal(80, UserResourceModule.instance.GetResourceCount(ResourceType.Gems));
    }

    [Fact]
    public void WithTooFewGemsTheNotEnoughWindowFinishesTheRevealOnceThePlayerHasThem()
    {
        RaidForceDataVisual force = Show(false, true, 5);

        // A price of 30 against 5 gems opens the NotEnough window asking for the missing 25, and
        // nothing is counted yet. After the 25 arrive, the next frame closes the window and
        // finishes the reveal, leaving 0 gems.
        Press("DiscoverButton");
        Assert.True(WindowScriptCore<NotEnoughWindow>.IsInstantiatedAndShown());
        Assert.Equal("25[gem]", NotEnoughWindow.instance.amountLabel.text);
        Assert.Equal(2, force.TimesDiscovered);

        EngineHost.Frame();
        UserResourceModule.instance.ChangeResource(ResourceType.Gems, 25);
        EngineHost.Frame();
        Assert.False(WindowScriptCore<NotEnoughWindow>.IsInstantiatedAndShown());
        Assert.Equal(3, force.TimesDiscovered);
        Assert.Equal(0, UserResourceModule.instance.GetResourceCount(ResourceType.Gems));
    }

    [Fact]
    public void SpeedupPressSpendsTheHidePriceAndMarksTheArmyHidden()
    {
        RaidForceDataVisual force = Show(true, false, 100);
        // The button is switched on by hand. Pressing it spends the 20-gem hide price, marks the
        // army hidden and locks the button.
        Part<ChangeStateButton>("SpeedupButton").gameObject.SetActive(true);

        Press("SpeedupButton");
        Assert.Equal(80, UserResourceModule.instance.GetResourceCount(ResourceType.Gems));
        Assert.True(force.Hidden);
        Assert.True(Part<ChangeStateButton>("SpeedupButton").lockedState);
        Assert.Equal(new[] { ProfileHandler.ActionType.SpeedupRaidForces }, Actions());
    }
}
