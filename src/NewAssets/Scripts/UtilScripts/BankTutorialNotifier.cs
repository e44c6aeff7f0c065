/*
 * A component whose OnEnable only queries whether the PvP window is instantiated.
 */
using UI_Scripts.WindowManager;
using UnityEngine;

namespace NewAssets.Scripts.UtilScripts {
  public class BankTutorialNotifier : MonoBehaviourExt {

    private void OnEnable() {
      if (WindowScriptCore<PvPWindow>.IsInstantiated()) {
      }
    }
  }
}
