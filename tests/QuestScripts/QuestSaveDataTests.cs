/*
 * Checks the implicit conversions between QuestSaveData and QuestSaveDataObscured: every field
 * survives a round trip, the rewards list comes back as a new list holding the same items, and
 * null converts to null both ways. It also pins the obscured ToString format.
 */
using System;
using System.Collections.Generic;
using NewAssets.Scripts.DataClasses.LevelReward;
using QuestScripts;
using Xunit;

public class QuestSaveDataTests
{
    [Fact]
    public void ConvertingToObscuredAndBackKeepsEveryField()
    {
        var reward = new SaveData();
        var start = new DateTime(2026, 12, 1, 10, 0, 0);
        var plain = new QuestSaveData
        {
            id = 7, progress = 3, startTime = start, isStarted = true, isCollected = false, eventId = 12,
            rewards = new List<SaveData> { reward }
        };

        QuestSaveDataObscured obscured = plain;
        QuestSaveData back = obscured;

        Assert.Equal((7, 3, start, true, false, 12), (back.id, back.progress, back.startTime, back.isStarted, back.isCollected, back.eventId));
        Assert.Equal(new[] { reward }, back.rewards);
        // The list is a new one, but its elements are the same objects.
        Assert.NotSame(plain.rewards, back.rewards);
        // ToString leaves out eventId and rewards.
        Assert.Equal("QuestSaveData{id = 7 progress = 3 startTime = " + start + " isStarted = True isCollected = False }", obscured.ToString());
    }

    [Fact]
    public void NullStaysNullBothWaysAndSoDoNullRewards()
    {
        QuestSaveDataObscured obscured = (QuestSaveData)null;
        QuestSaveData plain = (QuestSaveDataObscured)null;

        Assert.Null(obscured);
        Assert.Null(plain);
        // A QuestSaveDataObscured built from an id alone converts with rewards still null.
        QuestSaveData fresh = new QuestSaveDataObscured(4);
        Assert.Null(fresh.rewards);
    }
}
