using System;
using System.Collections;
using IAP;
using LogUtility;
using NewAssets.Scripts.Data_Helpers;
using NewAssets.Scripts.PlatformScripts;
using UnityEngine;
using UtilScripts;
using UtilScripts.Common;

namespace NewAssets.Scripts.UtilScripts
{
    /// <summary>
    /// The scene's long-lived object: it sets the game going and runs delayed procedures on the player
    /// loop.
    /// </summary>
    public class Initializer : MonoBehaviourExt
    {
        public static Initializer instance { get; private set; }

        private void Awake()
        {
            instance = this;
        }

        private void Start()
        {
            CustomLogger.Log("Initializer: game started");
            StartCoroutine(NortetiaClient.StaticContentHandler.instance.Download());
            SoundManager.PrepareSoundManager();
            SoundManager.PreloadSounds();
            InAppManager.instance.InitializePurchasing();
            FbScript.instance.TryToInitFb();
            new ABTestsDataHelper();
        }

        /// <summary>
        /// The root object of a UI layer, under this object; made on first use.
        /// </summary>
        public static GameObject GetUIRoot(LayerName layer)
        {
            Transform root = instance.transform.Find(layer.ToString());
            if (root == null)
            {
                root = new GameObject(layer.ToString()).transform;
                root.parent = instance.transform;
            }
            return root.gameObject;
        }

        /// <summary>
        /// Runs the action once, the given seconds of game time from now.
        /// </summary>
        public static void WaitForProcedure(float seconds, VoidDelegate action, string name = "")
        {
            instance.StartCoroutine(Procedure(seconds, action));
        }

        /// <summary>
        /// Runs the action once, in the first frame in which the condition holds.
        /// </summary>
        public static void WaitForCondition(Func<bool> condition, VoidDelegate action)
        {
            instance.StartCoroutine(Condition(condition, action));
        }

        private static IEnumerator Procedure(float seconds, VoidDelegate action)
        {
            yield return new WaitForSeconds(seconds);
            action();
        }

        private static IEnumerator Condition(Func<bool> condition, VoidDelegate action)
        {
            yield return new WaitUntil(condition);
            action();
        }
    }
}
