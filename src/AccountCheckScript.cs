/*
 * Drives an automated smoke test over a list of accounts. For each entry it re-logs in through
 * LoadingScreen, opens the meta collection, plays a PvP battle on auto, dismisses the reward
 * screen and, for accounts in a guild, walks the guild tabs. CheckNextAccount takes the head of
 * the list and starts AccountActionCoroutine, whose last step calls CheckNextAccount again, so
 * accounts run strictly one after another. Each step waits for a window state with WaitUntil, then
 * pauses a fixed number of seconds before the next simulated click. For accounts ["a", "b"],
 * curAccount becomes "a", then "b", and after the second run the empty list ends the check.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using UI_Scripts.WindowManager;

using UnityEngine;

using UserData;

/// <summary>
/// Скрипт для проверки, все ли окна открываются без ошибок
/// </summary>
public class AccountCheckScript : NewAssets.Scripts.UtilScripts.MonoBehaviourExt
{
    private static AccountCheckScript _instance;

    public TextAsset accountsTextAsset;

    public List<string> accounts;
    public string curAccount;

    private Coroutine _accountActionCoroutine;

    private void Awake()
    {
        if (_instance != null)
        {
            // A second component throws here, so Getinstance keeps returning the first one that
            // woke.
            throw new System.Exception("AccountCheckScript second instance!");
        }
        _instance = this;
    }

    public static AccountCheckScript Getinstance()
    {
        return _instance;
    }

    public void StartCheck()
    {
        // Splits on Windows, old Mac or Unix line breaks; a trailing line break leaves an empty
        // last entry, which is queued like any other line.
        string[] lines = Regex.Split(accountsTextAsset.text, "\r\n|\r|\n");

        List<string> loadedAccounts = new List<string>(lines);
        StartCheck(loadedAccounts);
    }

    public void StartCheck(List<string> accounts)
    {
        // The list is kept by reference, so the caller's list shrinks as entries are consumed.
        this.accounts = accounts;
        CheckNextAccount();
    }

    private void CheckNextAccount()
    {
        if (accounts.Count > 0)
        {
            curAccount = accounts[0];
            // Removing the head before the run starts means curAccount holds the only copy of the
            // account being tested.
            accounts.RemoveAt(0);
            _accountActionCoroutine = StartCoroutine(AccountActionCoroutine());
        }
        else
        {
            // Reached when the queue runs out, including when StartCheck is given an empty list.
            StopCheck();
        }
    }

    public void StopCheck()
    {
        if (_accountActionCoroutine != null)
        {
            StopCoroutine(_accountActionCoroutine);
            _accountActionCoroutine = null;
        }
    }

    private IEnumerator AccountActionCoroutine()
    {
        yield return null;

        //лоадим аккаунт
        LoadingScreen.Relogin();

        yield return new WaitUntil(() => LoadingScreen.instance.CanStartFakeLoad());
        yield return new WaitForSeconds(2f);
        //переходим на main
        LoadingScreen.instance.FakeStartLoadClick();

        //переходим в МетаИгру
        yield return new WaitUntil(() => WindowScriptCore<MainWindow>.IsInstantiatedAndShown());
        yield return new WaitForSeconds(2f);
        MetaGameWindow.ShowMetaCollection();
        yield return new WaitForSeconds(1f);
        WindowScriptCore<MetaGameWindow>.instance.AccountCheckTestAction();

        //возвращаемся в замок
        yield return new WaitForSeconds(1f);
        WindowScriptCore<MetaGameWindow>.instance.FakeOnBackButtonClick();

        yield return new WaitUntil(() => WindowScriptCore<MainWindow>.IsInstantiatedAndShown() && !WindowScriptCore<MetaGameWindow>.IsInstantiatedAndShown());
        yield return new WaitForSeconds(2f);

        //переходим в пвп
        WindowSwitcher.GoToPvP(false);

        yield return new WaitUntil(() => WindowScriptCore<PvPWindow>.IsInstantiatedAndShown() && WindowScriptCore<PvPWindow>.instance.CanStartPvP());
        yield return new WaitForSeconds(2f);
        WindowScriptCore<PvPWindow>.instance.FakeFightClick();

        //начинаем пвп
        yield return new WaitUntil(() => WindowScriptCore<BattlefieldWindow>.IsInstantiatedAndShown() && WindowScriptCore<BattlefieldWindow>.instance.CanStartFakeAutoFight());
        yield return new WaitForSeconds(2f);
        //автобой
        WindowScriptCore<BattlefieldWindow>.instance.FakeAutoFight();
        // The battle runs at four times speed until the completion window appears; the scale goes
        // back to 1 and one frame passes before the override flag is cleared.
        TestUtilFunctions._instance.useTimeScale = true;
        TestUtilFunctions._instance.myTimeScale = 4;

        yield return new WaitUntil(() => WindowScriptCore<LevelCompletedWindow>.IsInstantiatedAndShown());

        TestUtilFunctions._instance.myTimeScale = 1;
        yield return null;
        TestUtilFunctions._instance.useTimeScale = false;

        yield return new WaitForSeconds(2f);

        // Clicks the reward screen once a second until it closes, however many clicks that takes.
        while (WindowScriptCore<LevelCompletedWindow>.IsInstantiatedAndShown())
        {
            WindowScriptCore<LevelCompletedWindow>.instance.FakeClick();
            yield return new WaitForSeconds(1f);
        }
        yield return new WaitForSeconds(2f);

        // возвращаемся в замок
        WindowSwitcher.GoToCastle();

        yield return new WaitForSeconds(2f);

        yield return new WaitUntil(() => GuildsModule.instance.GuildsLoadedAndUnlocked());
        
        //переходим в клас
        WindowSwitcher.GoToGuilds();

        yield return new WaitForSeconds(2f);

        // Accounts outside a guild skip the tab walk and only wait the final two seconds.
        if (GuildsModule.instance.InGuild())
        {
            //переходим во вкладку участники
            WindowScriptCore<GuildManageWindow>.instance.ShowGuildsWindow(GuildManageWindow.GuildTabState.Members);
            yield return new WaitForSeconds(2f);

            //переходим во вкладку магазин
            WindowScriptCore<GuildManageWindow>.instance.FakeOnShopButtonClick();
            yield return new WaitForSeconds(2f);

            //переходим во вкладку карта
            WindowScriptCore<GuildManageWindow>.instance.FakeOnMapButtonClick();
        }
        yield return new WaitForSeconds(2f);

        // Chains to the next account; this is the only place where a finished run continues the
        // queue.
        CheckNextAccount();
    }
}
