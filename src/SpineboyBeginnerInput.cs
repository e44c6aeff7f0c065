/*
 * Each frame, forwards input to the model: the raw horizontal axis, attack while the button is
 * held, and jump only on the frame it is pressed.
 */
using UnityEngine;

public class SpineboyBeginnerInput : MonoBehaviour {
    public SpineboyBeginnerModel model;

    public string horizontalAxis = "Horizontal";
    public string attackButton = "Fire1";
    public string jumpButton = "Jump";

    /// <summary>
    /// Editor hook: fills an unset model from a component on this GameObject.
    /// </summary>
    void OnValidate () {
        if (model == null)
            model = GetComponent<SpineboyBeginnerModel>();
    }

    void Update () {
        if (model == null) return;

        float horizontal = Input.GetAxisRaw(horizontalAxis);
        model.TryMove(horizontal);

        if (Input.GetButton(attackButton))
            model.TryShoot();

        if (Input.GetButtonDown(jumpButton))
            model.TryJump();
    }
}
