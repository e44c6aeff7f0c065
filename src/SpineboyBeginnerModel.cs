using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Spineboy's state as the input drives it: he runs at the axis value times moveSpeed, shoots at most
/// once a shootInterval (ShootEvent tells the view) and is Jumping for jumpDuration.
/// </summary>
public class SpineboyBeginnerModel : MonoBehaviour {
    public SpineBeginnerBodyState state;
    public float moveSpeed = 10f;
    public float shootInterval = 0.12f;
    public float jumpDuration = 1.2f;

    public event Action ShootEvent;

    float lastShootTime = float.NegativeInfinity;

    public void TryMove (float speed) {
        transform.localPosition += new Vector3(speed * moveSpeed * Time.deltaTime, 0f, 0f);
        if (state != SpineBeginnerBodyState.Jumping)
            state = speed == 0f ? SpineBeginnerBodyState.Idle : SpineBeginnerBodyState.Running;
    }

    public void TryShoot () {
        if (Time.time - lastShootTime < shootInterval) return;
        lastShootTime = Time.time;
        if (ShootEvent != null)
            ShootEvent();
    }

    public void TryJump () {
        if (state == SpineBeginnerBodyState.Jumping) return;
        state = SpineBeginnerBodyState.Jumping;
        StartCoroutine(Land());
    }

    IEnumerator Land () {
        yield return new WaitForSeconds(jumpDuration);
        state = SpineBeginnerBodyState.Idle;
    }
}
