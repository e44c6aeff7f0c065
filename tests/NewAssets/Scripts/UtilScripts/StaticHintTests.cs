/*
 * Tests StaticHint presses against the shared HintContainer found by name, and against a private
 * container injected by reflection. Hint() builds a hint with title and description keys at (3, 4)
 * and runs a frame so its startup is done before any click.
 */
using System.Reflection;
using NewAssets.Scripts.UtilScripts;
using UI_Scripts.Windows.UtilScripts.BasicControls;
using UnityEngine;
using Xunit;

public class StaticHintTests : SceneTest
{
    private static StaticHint Hint()
    {
        var hint = new GameObject("Hint").AddComponent<StaticHint>();
        hint.TitleLocalizationKey = "#hint_title";
        hint.DescriptionLocalizationKey = "#hint_text";
        hint.transform.position = new Vector3(3, 4, 0);
        EngineHost.Frame();
        return hint;
    }

    [Fact]
    public void APressShowsTheSharedHintWithTheAppendedText()
    {
        StaticHint hint = Hint();
        // Repeated and empty appends are dropped: more, more, empty, last yields more and last,
        // each joined to the description by a blank line.
        hint.SetAppendString("more");
        hint.AddToAppendString("more");
        hint.AddToAppendString("");
        hint.AddToAppendString("last");

        EngineHost.Click(hint.gameObject);

        HintContainer shared = GameObject.Find("HintContainer").GetComponent<HintContainer>();
        Assert.Equal("#hint_title", shared.titleLabel.text);
        Assert.Equal("#hint_text\n \nmore\n \nlast", shared.descriptionLabel.text);
        Assert.True(shared.transform.position == new Vector3(3, 4, 0));

        // Clearing the append text leaves only the description, and pressing the shared hint again
        // keeps it shown.
        hint.SetAppendString();
        EngineHost.Click(hint.gameObject);
        Assert.Equal("#hint_text", shared.descriptionLabel.text);
        Assert.True(shared.gameObject.activeSelf);
    }

    [Fact]
    public void WithItsOwnContainerASecondPressHidesTheHint()
    {
        StaticHint hint = Hint();
        HintContainer own = PrefabCreator.CreateDefault<HintContainer>(null, "OwnHint", false);
        own.Hide();
        // hintContainer is private, so reflection sets it; with its own container the hint is
        // placed at the Widget's position, not its own.
        typeof(StaticHint).GetField("hintContainer", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(hint, own);
        var widget = new GameObject("Widget").AddComponent<UISprite>();
        widget.transform.position = new Vector3(7, 1, 0);
        hint.Widget = widget;

        EngineHost.Click(hint.gameObject);
        Assert.True(own.gameObject.activeSelf);
        Assert.True(own.transform.position == new Vector3(7, 1, 0));

        // A second press toggles the own container off.
        EngineHost.Click(hint.gameObject);
        Assert.False(own.gameObject.activeSelf);
    }
}
