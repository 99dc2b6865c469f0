/*
 * Bobs this object between its starting local height and local Y zero in a one-second ping-pong
 * loop.
 */
using UnityEngine;

public class UpDownAnim : MonoBehaviour {

	// Use this for initialization
	void Start () {
        LeanTween.init(GameController.Instance.LeantweenValue);
        LeanTween.moveLocalY(this.gameObject,0, 1f).setLoopPingPong(1000);
	}
	
}
