/*
 * Stretches this object's Y scale to 1.8 and back in a 0.4-second ping-pong loop.
 */
using UnityEngine;

public class ParellelLineAnim : MonoBehaviour {

	// Use this for initialization
	void Start () {
        LeanTween.init(GameController.Instance.LeantweenValue);
        LeanTween.scaleY (this.gameObject, 1.8f, 0.4f).setLoopPingPong (1000);
	}
	
}
