/*
 * Once the ball comes within 30 z units of this object, slides several GO entries forward in z to
 * staggered offsets ahead of this object, with farther targets taking longer. This happens only
 * once.
 */
using UnityEngine;

public class SimpleLineAnim : MonoBehaviour {

    public GameObject[] GO;
    private float Pos;
    private bool IsMove = true;
	void Start () {
        LeanTween.init(GameController.Instance.LeantweenValue);
    }
    void Update()
    {
        Pos = this.gameObject.transform.position.z - BallAction.Instance.gameObject.transform.position.z;
        if (Pos < 30f && IsMove)
        {
            // Cleared before the tweens start so later frames skip them. For example, this object
            // at z 100 and the ball at z 75 gives Pos 25, which triggers the tweens.
            IsMove = false;
            LeanTween.moveZ(GO[1], this.gameObject.transform.position.z + 15, .2f);
            LeanTween.moveZ(GO[3], this.gameObject.transform.position.z + 30, .4f);
            LeanTween.moveZ(GO[7], this.gameObject.transform.position.z + 60, .8f);
            LeanTween.moveZ(GO[8], this.gameObject.transform.position.z + 75, 1.2f);
            LeanTween.moveZ(GO[2], this.gameObject.transform.position.z + 60, .8f);
        }
    }
}
