/*
 * Holds a box offset and size as inspector data, with no behaviour.
 */
using NewAssets.Scripts.UtilScripts;
using UnityEngine;

public class BoxEditorDrawer : MonoBehaviourExt {
  public Vector3 shift;
  public Vector3 size;
}
