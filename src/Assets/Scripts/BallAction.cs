/*
 * Moves the player ball on each frame while gameplay runs. It rolls forward at a fixed speed,
 * slides sideways with a pointer drag (clamped to ±3), and follows a parabolic hop while the
 * static IsAct flag is set. Landing clears the flag, adds a point to the shared GameController
 * score and starts its score animation. Touching a Wall trigger ends the round: it stops play and
 * sound, keeps the best score in PlayerPrefs, submits the score, shows an interstitial and opens
 * the game over screen. Instance always points at the most recently awakened ball.
 */
using UnityEngine;

public class BallAction : MonoBehaviour
{
	public static BallAction Instance;
	public static bool IsAct;
	public bool IsDragging;
	public GameObject TrailRendererInsit;
	public Color[] color;

	const float Speed = 15f, SteerPerPixel = 0.01f, MaxX = 3f, JumpHeight = 3f, JumpTime = 1f;
	float LastPointerX, JumpTimer, GroundY;

	void Awake()
	{
		Instance = this;
		IsAct = false;
		// The hop height is measured from this starting height, so Land returns the ball exactly
		// to it.
		GroundY = transform.position.y;
	}

	void OnEnable()
	{
		GetComponent<Renderer>().material.mainTexture = GameController.Instance.BallTexture[PlayerPrefs.GetInt("currentplayingball")];
	}

	void Update()
	{
		if (!GameController.Instance.IsGamePlayStart)
			return;
		if (Input.GetMouseButtonDown(0))
		{
			IsDragging = true;
			LastPointerX = Input.mousePosition.x;
			UiManager.Instance.SwipeGesture.SetActive(false);
		}
		if (Input.GetMouseButtonUp(0))
			IsDragging = false;

		Vector3 Pos = transform.position;
		if (IsDragging)
		{
			// Steering is relative to the pointer's position on the last frame, at 0.01 units per
			// pixel. A 100 px drag moves the ball 1 unit, and the result is then clamped to -3..3.
			Pos.x += (Input.mousePosition.x - LastPointerX) * SteerPerPixel;
			LastPointerX = Input.mousePosition.x;
			if (Pos.x > MaxX)
				Pos.x = MaxX;
			if (Pos.x < -MaxX)
				Pos.x = -MaxX;
		}
		Pos.z += Speed * Time.deltaTime;
		if (IsAct)
		{
			JumpTimer += Time.deltaTime;
			float t = JumpTimer / JumpTime;
			// At t >= 1 the ball snaps to the ground before Land resets the timer. An overshooting
			// frame therefore never leaves the ball below GroundY.
			if (t >= 1)
			{
				Pos.y = GroundY;
				Land();
			}
			else
			{
				// 4·t·(1−t) is 0 at t = 0 and at t = 1 and peaks at 1 for t = 0.5. The ball rises
				// to GroundY + 3 halfway through the one-second hop.
				Pos.y = GroundY + JumpHeight * 4 * t * (1 - t);
			}
		}
		transform.position = Pos;
	}

	void Land()
	{
		IsAct = false;
		JumpTimer = 0;
		TrailRendererInsit.SetActive(true);
		GameController.Instance.Score++;
		GameController.Instance.ScoreText.text = GameController.Instance.Score.ToString();
		StartCoroutine(GameController.Instance.CreateUpScoreAnim());
	}

	void OnTriggerEnter(Collider col)
	{
		// The check on IsGamePlayStart makes a second wall contact in the same round do nothing,
		// because the first contact sets it to false.
		if (col.gameObject.tag != "Wall" || !GameController.Instance.IsGamePlayStart)
			return;
		GameController.Instance.IsGamePlayStart = false;
		IsDragging = false;
		SoundManager.Instance.BallDestroySoundStart();
		SoundManager.Instance.GameSoundStop();
		int Score = GameController.Instance.Score;
		if (Score > PlayerPrefs.GetInt("bestscore"))
			PlayerPrefs.SetInt("bestscore", Score);
		UiManager.Instance.SubmitScore(Score);
		AdManager.instance.ShowInterstitialAd();
		UiManager.Instance.GameOverScript.Show();
	}
}
