/*
 * Keeps a static stack of back-button handlers. Pressing Escape runs the top handler without
 * removing it, unless a global constant locks the back button or a tutorial is active. Pushing a
 * handler sets a locked flag, which Update clears once the stack is empty. Start creates the
 * stack, so the static methods need Start to have run.
 */
using NewAssets.Scripts.DataClasses.UserData;
using NewAssets.Scripts.UtilScripts;
using System;
using System.Collections.Generic;
using UnityEngine;
using UserData;

namespace UtilScripts {
  public class AndroidBackButtonGlobalListener : MonoBehaviourExt {
    public static Stack<Common.VoidDelegate> backButtonClick;

    private static bool locked = false;

    private void Start() {
      backButtonClick = new Stack<Common.VoidDelegate>();
      locked = false;
    }

    public static bool IsLocked() {
      return locked;
    }

    private void Update() {
      if (locked && backButtonClick.Count == 0)
        locked = false;
      if (Input.GetKeyDown(KeyCode.Escape) && backButtonClick.Count > 0) {
        try {
          if (Constants.AndroidBackButtonLockedGlobal == false && TutorialModule.Instance.IsTutorActive == false)
            backButtonClick.Peek()();
        } catch (Exception e) {
          Debug.LogError("AndroidBackButtonGlobalListener error.\n" + e);
        }
      }
    }

    public static void AddFunctionToBackButton(Common.VoidDelegate callBack) {
      backButtonClick.Push(callBack);
      locked = true;
    }

    /// <summary>
    /// Popping an empty stack throws InvalidOperationException.
    /// </summary>
    public static void PopBackButtonFunction() {
      backButtonClick.Pop();
    }
  }
}
