/*
 * Swings MoveObj between world X -2.5 and 2.5, taking 0.8 seconds per leg. Each tween's completion
 * starts the opposite one.
 */
using UnityEngine;

public class MoveIngX : MonoBehaviour {

	public GameObject MoveObj;

    void Start()
    {
		LeanTween.init (GameController.Instance.LeantweenValue);
        MoveLeft();
    }

    void MoveLeft()
    {
		LeanTween.moveX(MoveObj,-2.5f,0.8f).setOnComplete(MoveRight);
    }

    void MoveRight()
    {
		LeanTween.moveX(MoveObj, 2.5f, 0.8f).setOnComplete(MoveLeft);
    }
}
