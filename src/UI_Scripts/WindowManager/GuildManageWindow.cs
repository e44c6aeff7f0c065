/*
 * Shows the guild window with exactly one of its three tab objects active, the one asked for. The
 * shop and map buttons, wired in Start, and the Fake methods that call the same handlers, each
 * reshow the window on their tab.
 */
using UnityEngine;
using UtilScripts.ControlScripts;

namespace UI_Scripts.WindowManager
{
    /// <summary>
    /// The guild screen, one tab shown at a time.
    /// </summary>
    public class GuildManageWindow : WindowScriptCore<GuildManageWindow>
    {
        public enum GuildTabState
        {
            Members,
            Shop,
            Map
        }

        public GameObject membersTab;
        public GameObject shopTab;
        public GameObject mapTab;
        public GameObject shopButton;
        public GameObject mapButton;

        private void Start()
        {
            ButtonEventListener.AddFunctionToButton(shopButton, OnShopButtonClick);
            ButtonEventListener.AddFunctionToButton(mapButton, OnMapButtonClick);
        }

        public void ShowGuildsWindow(GuildTabState tab)
        {
            WindowManager.ShowWindow(NAME);
            // Each tab is switched on or off by comparing it with the requested tab, so one call
            // moving from Shop to Map hides the shop and shows the map.
            membersTab.SetActive(tab == GuildTabState.Members);
            shopTab.SetActive(tab == GuildTabState.Shop);
            mapTab.SetActive(tab == GuildTabState.Map);
        }

        public void FakeOnShopButtonClick()
        {
            OnShopButtonClick();
        }

        public void FakeOnMapButtonClick()
        {
            OnMapButtonClick();
        }

        private void OnShopButtonClick()
        {
            ShowGuildsWindow(GuildTabState.Shop);
        }

        private void OnMapButtonClick()
        {
            ShowGuildsWindow(GuildTabState.Map);
        }
    }
}
