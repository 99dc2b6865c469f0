/*
 * When the ball gets within 30 z units of this object, shrinks the X scale of GO[0] and GO[1] to
 * 0.2 over one second. IsMove keeps this to a single time.
 */
using UnityEngine;

public class XScaling : MonoBehaviour {
    public GameObject[] GO;
    private float Pos;
    private bool IsMove=true;
	// Use this for initialization
	void Start () {
        LeanTween.init(GameController.Instance.LeantweenValue);
    }

    void Update()
    {
        Pos = this.gameObject.transform.position.z - BallAction.Instance.gameObject.transform.position.z;
        if (Pos < 30f && IsMove)
        {
            IsMove = false;
            LeanTween.scaleX(GO[0], 0.2f, 1);
            LeanTween.scaleX(GO[1], 0.2f, 1);
        }
    }
}
