/*
 * Destroys its GameObject once the frame time summed since Start reaches LifeTime seconds.
 */
using NewAssets.Scripts.UtilScripts;
using UnityEngine;

public class AutoDestroyObject : MonoBehaviourExt {
  public float LifeTime;

  float curLifeTime;

  void Start() {
    curLifeTime = 0.0f;
  }

  void Update() {
    curLifeTime += Time.deltaTime;
    if (curLifeTime >= LifeTime)
      Destroy(gameObject);
  }
}
