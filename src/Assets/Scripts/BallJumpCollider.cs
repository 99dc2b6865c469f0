/*
 * Reacts to any trigger entry according to this object's own tag, counting jumps and diamonds in
 * PlayerPrefs and removing collected diamonds and mini walls.
 */
using UnityEngine;
using UnityEngine.UI;

public class BallJumpCollider : MonoBehaviour
{
    private void OnTriggerEnter(Collider col)
    {
        // A Boost hit hides the ball's trail, ends dragging, sets BallAction.IsAct and adds one to
        // GameController's Jump count.
        if (this.gameObject.tag == "Boost")
        {
            SoundManager.Instance.BallJumpSoundStart();
            PlayerPrefs.SetInt("totaljump", PlayerPrefs.GetInt("totaljump") + 1);
            BallAction.Instance.TrailRendererInsit.SetActive(false);
            BallAction.Instance.IsDragging = false;
            BallAction.IsAct = true;
            GameController.Instance.Jump++;
        }
        else if (this.gameObject.tag=="Diamond")
        {
            PlayerPrefs.SetInt("totaldiamondcollection", PlayerPrefs.GetInt("totaldiamondcollection") + 1);

            Destroy(this.gameObject);
        }
        else if (this.gameObject.tag == "MiniWall")
        {
            Destroy(this.gameObject);
        }
    }

    private void OnTriggerExit(Collider col)
    {
        Debug.Log(col.gameObject.name);
    }



}
