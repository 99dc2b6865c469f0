/*
 * On start, each ramp may spawn mini breakers, diamonds and one breaker around itself. Each frame
 * it sets its texture for light mode. On its first trigger contact it extends the track by one
 * ramp and 67 wall pairs and trims the oldest ones.
 */
using UnityEngine;

public class RampClone : MonoBehaviour {
    public GameObject go, Go;
    public bool IsCreate = true;

	// Use this for initialization
	void Start ()
    {
        int CurrentScore = GameController.Instance.Score;

        // Scores 21 to 24 and 31 to 34 always spawn obstacles, and 11 to 14, 16 to 19, 36 to 39
        // and 41 to 44 spawn none. Every other score spawns only when TempRempClone is not empty,
        // which holds for any ramp made by CreateRamp because the clone is added before its Start
        // runs.
        if ((CurrentScore>20 && CurrentScore<25) || (CurrentScore > 30 && CurrentScore < 35))
        {
            GameController.Instance.CreateMiniBreaker(gameObject);
            GameController.Instance.CreateDiamond(gameObject);
        }

        else if ((CurrentScore > 10 && CurrentScore < 15) || (CurrentScore > 35 && CurrentScore < 40))
        {
        }
        else if ((CurrentScore > 15 && CurrentScore < 20) || (CurrentScore > 40 && CurrentScore < 45))
        {

        }
        else
        {
            if (GameController.Instance.TempRempClone.Count > 0)
            {
                GameController.Instance.CreateMiniBreaker(gameObject);
                GameController.Instance.CreateDiamond(gameObject);
            }
        }

        if (GameController.Instance.AnimAteBreakerParent.transform.childCount == 0 && GameController.Instance.TempRempClone.Count>0)
            GameController.Instance.Creatbreaker(gameObject.transform.position.z);

    }
    private void Update()
    {
        // Same key as PlayerPrefebCons.LIGHT_MODE; 0 or a missing key selects RampTexture[0].
        if (PlayerPrefs.GetInt("lightmode") == 0)
            go.GetComponent<Renderer>().material.mainTexture = GameController.Instance.RampTexture[0];
        else
            go.GetComponent<Renderer>().material.mainTexture = GameController.Instance.RampTexture[1];


    }

    private void OnTriggerEnter(Collider col)
    {
        // IsCreate is cleared after the first pass, so each ramp extends the track once; creation
        // runs before trimming, so the counts checked include the new pieces.
        if (IsCreate && Go != col.gameObject)
        {
            Go = col.gameObject;
            GameController.Instance.CreateRamp();
            GameController.Instance.CreateWall(67);
            GameController.Instance.DestroyRamp();
            GameController.Instance.DestroyWall();
            IsCreate = false;
        }

    }

}
