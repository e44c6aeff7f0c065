/*
 * Checks the ButtonStates helpers: Add sets bits, and HasFlag is true when any bit of the mask is
 * set but false for None. Substract clears the given bits and ignores any that were not set.
 */
using UI_Scripts.WindowManager;
using Xunit;
using ButtonStates = UI_Scripts.WindowManager.BattlefieldWindow.ButtonStates;

public class BattlefieldWidnowHelperTests
{
    [Fact]
    public void AddSubstractAndHasFlagOfAnyBit()
    {
        ButtonStates state = ButtonStates.Autocomplete.Add(ButtonStates.Dialog);

        Assert.True(BattlefieldWidnowHelper.HasFlag(state, ButtonStates.Dialog | ButtonStates.ReplayStep));
        Assert.False(BattlefieldWidnowHelper.HasFlag(state, ButtonStates.None));
        Assert.Equal(ButtonStates.Autocomplete, state.Substract(ButtonStates.Dialog | ButtonStates.ReplayStep));
    }
}
