/*
 * Any trigger entry switches the first found CameraController to following.
 */
using UnityEngine;

public class Camerafollowstart : MonoBehaviour
{
    void OnTriggerEnter()
    {
        FindObjectOfType<CameraController>().IsFollow = true;
    }

}
