/*
 * Colors each object in GO with the base material of the current score band and repeats the check
 * every frame while the component lives, using the same score folding and SelectedMat bands as
 * GameController.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class RampBrakerColor : MonoBehaviour {
    public GameObject[] GO;
    public Transform boosterTransform;
    public bool spawnArrow;
    // Use this for initialization
    void Start ()
    {		
		StartCoroutine(ChangeColor());    	
    }

	IEnumerator ChangeColor()
	{      
        // WaitForSeconds(0) still defers to a later frame, so the restart at the end chains one
        // new run per frame instead of recursing within a frame.
        yield return new WaitForSeconds(0f);
        int ScoreValue = GameController.Instance.Score;
        if (ScoreValue > 80 && ScoreValue <= 800)
            ScoreValue /= 10;
        if (ScoreValue > 800)
            ScoreValue /= 100;
        foreach (GameObject Braker in GO)
        {
            // Folded values above 80 match no branch and leave the material unchanged; the offset
            // shade at the next Mat index is never used here.
            if (ScoreValue < 10)
            {
                Braker.GetComponent<Renderer>().material = GameController.Instance.Mat[GameController.Instance.SelectedMat[0]];

            }
            else if (ScoreValue >= 10 && ScoreValue < 20)
            {
                Braker.GetComponent<Renderer>().material = GameController.Instance.Mat[GameController.Instance.SelectedMat[1]];
            }
            else if (ScoreValue >= 20 && ScoreValue < 41)
            {
                Braker.GetComponent<Renderer>().material = GameController.Instance.Mat[GameController.Instance.SelectedMat[2]];

            }
            else if (ScoreValue > 40 && ScoreValue < 61)
            {

                Braker.GetComponent<Renderer>().material = GameController.Instance.Mat[GameController.Instance.SelectedMat[3]];

            }
            else if (ScoreValue > 60 && ScoreValue < 81)
            {

                Braker.GetComponent<Renderer>().material = GameController.Instance.Mat[GameController.Instance.SelectedMat[4]];

            }

        }
        StartCoroutine(ChangeColor());
	}
}
