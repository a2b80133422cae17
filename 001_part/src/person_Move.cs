/*
 * Each frame, turns the character by the Horizontal input times rotateSpeed and moves it forward
 * at speed through CharacterController.SimpleMove, which also applies gravity; other scripts
 * change speed to stop it or hurry it.
 */
using UnityEngine;

public class person_Move : MonoBehaviour
{
    public float speed = 0.5f;
    public float rotateSpeed = 3f;

    public void Update()
    {
        CharacterController component = (CharacterController)this.GetComponent(typeof (CharacterController));
        this.transform.Rotate(0.0f, Input.GetAxis("Horizontal") * this.rotateSpeed, 0.0f);
        Vector3 forward = this.transform.TransformDirection(Vector3.forward);
        component.SimpleMove(forward * this.speed);
    }
}
