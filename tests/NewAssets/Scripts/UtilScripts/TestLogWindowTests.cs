/*
 * Finds the log window under TestLogUI, feeds it entries through the static ShowTestLogWindow and
 * pages with its buttons, reading the entry text and the position label.
 */
using System.Collections.Generic;
using NewAssets.Scripts.UtilScripts;
using UnityEngine;
using Xunit;

public class TestLogWindowTests : SceneTest
{
    [Fact]
    public void ShowsTheNewestEntryAndPagesWithinTheListThenCloses()
    {
        TestLogWindow window = GameObject.Find("TestLogUI").transform.Find("TestLogWindow").GetComponent<TestLogWindow>();

        TestLogWindow.ShowTestLogWindow(new List<string> { "first", "second", "third" });
        EngineHost.Frame();
        // Showing starts at the newest entry, labelled by its 1-based position out of the total.
        Assert.Equal(("third", "3/3"), (window.Log_Text.text, window.Ok_Label.text));

        // Next at the last entry and Prev past the first stay clamped to the list.
        EngineHost.Click(window.ShowNextButton);
        Assert.Equal(("third", "3/3"), (window.Log_Text.text, window.Ok_Label.text));
        EngineHost.Click(window.ShowPrevButton);
        EngineHost.Click(window.ShowPrevButton);
        EngineHost.Click(window.ShowPrevButton);
        Assert.Equal(("first", "1/3"), (window.Log_Text.text, window.Ok_Label.text));
        EngineHost.Click(window.ShowNextButton);
        Assert.Equal(("second", "2/3"), (window.Log_Text.text, window.Ok_Label.text));

        // An empty list leaves the current entry in place.
        TestLogWindow.ShowTestLogWindow(new List<string>());
        Assert.Equal("second", window.Log_Text.text);

        EngineHost.Click(window.OkButton);
        Assert.False(window.gameObject.activeSelf);
    }
}
