/*
 * Runs the endless track. On enable it seeds first-run PlayerPrefs, picks a random order of wall
 * material pairs and lays 67 wall pairs. Other scripts then call CreateRamp, CreateWall and the
 * Create* spawners as the ball advances. Each ramp, wall pair, breaker and mini breaker it spawns
 * is recorded in a Temp list, so DestroyRamp and DestroyWall can trim the oldest ones and
 * GameRestart can wipe them all. Wall and breaker colors follow Score through one banding rule
 * that picks an entry of SelectedMat. Ball unlock data is built once as JSON, stored in
 * PlayerPrefs and read back in Start.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class GameController : MonoBehaviour
{
    /// <summary>
    /// Static handle used by the other scripts; only the first enabled instance claims it, so a
    /// second controller leaves it pointing at the first.
    /// </summary>
    public static GameController Instance = null;
	public Color CameraBlackColor, WhiteColor;
	public  List<GameObject> RightWallList = new List<GameObject>();
	public  List<GameObject> LeftWallList = new List<GameObject>();
	public  List<GameObject> Breakers = new List<GameObject>();
	public  List<Texture> BallTexture = new List<Texture>();
	public  List<Texture> TrailTextures = new List<Texture>();
	public  Texture[] RampTexture;
	public GameObject RampPrefeb, MiniBreaker, Diamond, HeadingPanel,LeftWallParent, RightWallParent, RampParent, BreakerParent, RubyParent, AnimAteBreakerParent;
	public Material[] Mat;
	public GameObject UpScoreAnimPrefeb;
	public Sprite[] UpScoreAnim = new Sprite[5];
	int WallDestroyCount, RampDestroyCount;
	public int Score;
	public int LeantweenValue = 10000;
	public int Jump;
	public Text ScoreText;
	public bool IsGamePlayStart;
	public GameObject SimpleLinePrefeb, UpDwonPrefeb, OppositeLine;
	public bool AllBreakerMerged;

	[HideInInspector]
	public int tutorialArrowCounter;
	[HideInInspector]
	public int showHighScoreOnWallcounter;


	public GameObject HighScoreAnimObj;

	public int BestScore;
	public bool PlayHighScoreAnim = true;
	/// <summary>
	/// Runs before Start, so the first-run JSON written below is already in PlayerPrefs when Start
	/// reads it back.
	/// </summary>
	private void OnEnable()
	{
        if (Instance == null)
			Instance = this;

		// GetInt returns 0 for a missing key, so this block runs on a fresh install and is skipped
		// once the flag has been set to 1.
		if (PlayerPrefs.GetInt(PlayerPrefebCons.IS_PLAYING) == 0)
		{
			PlayerPrefs.SetInt("mission", 300);
			PlayerPrefs.SetInt(PlayerPrefebCons.NEXT_PRESENT_DATA, 100);
			PlayerPrefs.SetString(PlayerPrefebCons.DAILY_REWARD_DATA, "0|1");
			PlayerPrefs.SetInt(PlayerPrefebCons.UPCOMING_RARE_BALL, 1);
			PlayerPrefs.SetInt(PlayerPrefebCons.IS_PLAYING, 1);
			string jsonString = SerializeToJson();
			PlayerPrefs.SetString(PlayerPrefebCons.JSONDATA, jsonString);
		}



		// Random.Range with int arguments excludes the upper bound, so rand is 0 to 8. SelectedMat
		// receives five even Mat indices: the first serves the lowest score band and the rest
		// follow in a fixed order, e.g. rand 4 gives 4, 0, 2, 6, 8.
		int rand = Random.Range(0, 9);

		switch (rand)
		{
			case 0:
				SelectedMat.Add(0); SelectedMat.Add(2); SelectedMat.Add(4); SelectedMat.Add(6); SelectedMat.Add(8);  break;
			case 1:
				SelectedMat.Add(0); SelectedMat.Add(2); SelectedMat.Add(4); SelectedMat.Add(6); SelectedMat.Add(8);break;
			case 2:
				SelectedMat.Add(2); SelectedMat.Add(0); SelectedMat.Add(4); SelectedMat.Add(6); SelectedMat.Add(8);break;
			case 3:
				SelectedMat.Add(2); SelectedMat.Add(0); SelectedMat.Add(4); SelectedMat.Add(6); SelectedMat.Add(8); break;
			case 4:
				SelectedMat.Add(4); SelectedMat.Add(0); SelectedMat.Add(2); SelectedMat.Add(6); SelectedMat.Add(8);  break;
			case 5:
				SelectedMat.Add(4); SelectedMat.Add(0); SelectedMat.Add(2); SelectedMat.Add(6); SelectedMat.Add(8); break;
			case 6:
				SelectedMat.Add(6); SelectedMat.Add(0); SelectedMat.Add(2); SelectedMat.Add(4); SelectedMat.Add(8); break;
			case 7:
				SelectedMat.Add(6); SelectedMat.Add(0); SelectedMat.Add(2); SelectedMat.Add(4); SelectedMat.Add(8);  break;
			case 8:
				SelectedMat.Add(8); SelectedMat.Add(0); SelectedMat.Add(2); SelectedMat.Add(6); SelectedMat.Add(4); break;
			case 9:
				SelectedMat.Add(8); SelectedMat.Add(0); SelectedMat.Add(2); SelectedMat.Add(6); SelectedMat.Add(4); break;

		}
		// Same key as PlayerPrefebCons.BEST_SCORE; Update compares Score with this value to start
		// the high-score banner.
		BestScore = PlayerPrefs.GetInt("bestscore");
		CreateWall(67);
	}
	/// <summary>
	/// Restores the ball list written by SerializeToJson, so container.dataList holds the 80
	/// default entries on a fresh install.
	/// </summary>
	private void Start()
	{
		json = PlayerPrefs.GetString(PlayerPrefebCons.JSONDATA);
		container = JsonUtility.FromJson<ListContainer>(json);
	}

	// Update is called once per frame
	void Update()
	{
		//All Wall Material Change
		for (int i = 0; i < TempLeftWallList.Count; i++)
		{
			// Even list positions take a band's base material and odd positions the next Mat
			// entry, which alternates two shades along the track.
			int value = (i % 2);

			if (value == 0)
			{
				// Score is folded into a band value: 81 to 800 is divided by 10 and above 800 by
				// 100, so 250 becomes 25 (SelectedMat[2]) and 1500 becomes 15 (SelectedMat[1]).
				// There is no branch below 10 here, so at those values, and above 80, walls keep
				// the material they already have.
				int scoreValue = Score; if (scoreValue > 80 && scoreValue <= 800)
				{
					scoreValue /= 10;

				}
				if (scoreValue > 800)
				{
					scoreValue /= 100;
				}
				if (scoreValue >= 10 && scoreValue < 20)
				{
					TempLeftWallList[i].GetComponent<Renderer>().material = Mat[SelectedMat[1]];
					TempRightWallList[i].GetComponent<Renderer>().material = Mat[SelectedMat[1]];
				}
				else if (scoreValue >= 20 && scoreValue < 41)
				{
					TempLeftWallList[i].GetComponent<Renderer>().material = Mat[SelectedMat[2]];
					TempRightWallList[i].GetComponent<Renderer>().material = Mat[SelectedMat[2]];
				}
				else if (scoreValue > 40 && scoreValue < 61)
				{
					TempLeftWallList[i].GetComponent<Renderer>().material = Mat[SelectedMat[3]];
					TempRightWallList[i].GetComponent<Renderer>().material = Mat[SelectedMat[3]];
				}
				else if (scoreValue > 60 && scoreValue < 81)
				{
					TempLeftWallList[i].GetComponent<Renderer>().material = Mat[SelectedMat[4]];
					TempRightWallList[i].GetComponent<Renderer>().material = Mat[SelectedMat[4]];
				}
			}
			else
			{
				// Same folding as the even branch, but each band uses the Mat entry one past its
				// base index.
				int scoreValue = Score;
				if (scoreValue > 80 && scoreValue <= 800) { scoreValue /= 10; }
				if (scoreValue > 800) { scoreValue /= 100; }
				if (scoreValue >= 10 && scoreValue < 20)
				{
					TempLeftWallList[i].GetComponent<Renderer>().material = Mat[SelectedMat[1] + 1];
					TempRightWallList[i].GetComponent<Renderer>().material = Mat[SelectedMat[1] + 1];
				}
				else if (scoreValue >= 20 && scoreValue < 41)
				{
					TempLeftWallList[i].GetComponent<Renderer>().material = Mat[SelectedMat[2] + 1];
					TempRightWallList[i].GetComponent<Renderer>().material = Mat[SelectedMat[2] + 1];
				}
				else if (scoreValue > 40 && scoreValue < 61)
				{
					TempLeftWallList[i].GetComponent<Renderer>().material = Mat[SelectedMat[3] + 1];
					TempRightWallList[i].GetComponent<Renderer>().material = Mat[SelectedMat[3] + 1];
				}
				else if (scoreValue > 60 && scoreValue < 81)
				{
					TempLeftWallList[i].GetComponent<Renderer>().material = Mat[SelectedMat[4] + 1];
					TempRightWallList[i].GetComponent<Renderer>().material = Mat[SelectedMat[4] + 1];
				}
			}
		}

		// The flag is cleared before the coroutine starts, so it runs once and not on every later
		// frame in which Score stays above BestScore.
		if (Score > BestScore && PlayHighScoreAnim)
		{
			PlayHighScoreAnim = false;
            StartCoroutine(HighScoreAnimPlay());
        }
	}

    /// <summary>
    /// Slides the banner to local y -200 over one second, then two seconds after starting (the
    /// slide included) sends it back to local y 436.
    /// </summary>
    IEnumerator HighScoreAnimPlay()
    {
		LeanTween.moveLocalY(HighScoreAnimObj, -200, 1f);
		yield return new WaitForSeconds(2f);
		LeanTween.moveLocalY(HighScoreAnimObj, 436, 1f);

    }

    /// <summary>
    /// Z of the most recent wall pair; each new pair goes 2.4 further, so the first pair sits at
    /// -8.7 and a batch of 67 moves this by 160.8.
    /// </summary>
    private float LastWallPos = -11.1f;

	public float RampZpos = 70;
	public void CreateRamp()
	{
		// Each call puts the new ramp 150 units past the previous one, so the first call places it
		// at 220.
		RampZpos = RampZpos + 150;
		GameObject Rampclone = Instantiate(RampPrefeb);
		Rampclone.transform.position = new Vector3(0, 0, RampZpos);
		// SetParent with worldPositionStays false keeps the assigned coordinates as local values,
		// so the position is relative to RampParent; the other spawners follow the same pattern.
		Rampclone.transform.SetParent(RampParent.transform, false);
		// Tracked so DestroyRamp can remove the oldest ramp and GameRestart can clear all of them.
		TempRempClone.Add(Rampclone);
	}
	

	/// <summary>
	/// Five even Mat indices chosen in OnEnable, one per score band; an index and the one after it
	/// form that band's pair of shades, so Mat needs at least ten entries.
	/// </summary>
	public List<int> SelectedMat = new List<int>();
	public void CreateWall(int count)
	{
		// The corridor half-width is chosen once per call: an even roll from 0 to 11 gives 4.5 and
		// an odd roll 3.7, so every pair in one batch shares a width.
		int rand = UnityEngine.Random.Range(0, 12);
		int value = (rand % 2);
		float Width = 0;
		if (value == 0)
		{
			Width = 4.5f;
		}
		else
		{
			Width = 3.7f;
		}
		for (int i = 0; i < count; i++)
		{
			// Each side draws its own random prefab, so the left and right walls of a pair may
			// differ.
			GameObject leftWall = Instantiate(LeftWallList[Random.Range(0, LeftWallList.Count)]);
			leftWall.transform.SetParent(LeftWallParent.transform, false);
			GameObject rightWall = Instantiate(RightWallList[Random.Range(0, RightWallList.Count)]);
			rightWall.transform.SetParent(RightWallParent.transform, false);

			rightWall.transform.position = new Vector3(Width, 0, LastWallPos + 2.4f);
			leftWall.transform.position = new Vector3(-Width, 0, LastWallPos + 2.4f);

			//Material

			int value1 = (i % 2);
			// Parity here counts within this call, so each batch starts on the base shade.
			if (value1 == 0)
			{
				// Same folding as Update plus a band below 10 that uses SelectedMat[0]; e.g. Score
				// 5 gives Mat[SelectedMat[0]] on even pairs and the next Mat entry on odd ones.
				int scoreValue = Score;
				if (scoreValue > 80 && scoreValue <= 800) { scoreValue /= 10; }
				if (scoreValue > 800) { scoreValue /= 100; }
				if (scoreValue < 10)
				{
					leftWall.GetComponent<Renderer>().material = Mat[SelectedMat[0]];
					rightWall.GetComponent<Renderer>().material = Mat[SelectedMat[0]];
				}
				else if (scoreValue >= 10 && scoreValue < 20)
				{
					leftWall.GetComponent<Renderer>().material = Mat[SelectedMat[1]];
					rightWall.GetComponent<Renderer>().material = Mat[SelectedMat[1]];
				}
				else if (scoreValue >= 20 && scoreValue < 41)
				{
					leftWall.GetComponent<Renderer>().material = Mat[SelectedMat[2]];
					rightWall.GetComponent<Renderer>().material = Mat[SelectedMat[2]];
				}
				else if (scoreValue > 40 && scoreValue < 61)
				{
					leftWall.GetComponent<Renderer>().material = Mat[SelectedMat[3]];
					rightWall.GetComponent<Renderer>().material = Mat[SelectedMat[3]];
				}
				else if (scoreValue > 60 && scoreValue < 81)
				{
					leftWall.GetComponent<Renderer>().material = Mat[SelectedMat[4]];
					rightWall.GetComponent<Renderer>().material = Mat[SelectedMat[4]];
				}
			}
			else
			{
				int scoreValue = Score;
				if (scoreValue > 80 && scoreValue <= 800) { scoreValue /= 10; }
				if (scoreValue > 800) { scoreValue /= 100; }
				if (scoreValue < 10)
				{
					leftWall.GetComponent<Renderer>().material = Mat[SelectedMat[0] + 1];
					rightWall.GetComponent<Renderer>().material = Mat[SelectedMat[0] + 1];
				}
				else if (scoreValue >= 10 && scoreValue < 20)
				{
					leftWall.GetComponent<Renderer>().material = Mat[SelectedMat[1] + 1];
					rightWall.GetComponent<Renderer>().material = Mat[SelectedMat[1] + 1];
				}
				else if (scoreValue >= 20 && scoreValue < 41)
				{
					leftWall.GetComponent<Renderer>().material = Mat[SelectedMat[2] + 1];
					rightWall.GetComponent<Renderer>().material = Mat[SelectedMat[2] + 1];
				}
				else if (scoreValue > 40 && scoreValue < 61)
				{
					leftWall.GetComponent<Renderer>().material = Mat[SelectedMat[3] + 1];
					rightWall.GetComponent<Renderer>().material = Mat[SelectedMat[3] + 1];
				}
				else if (scoreValue > 60 && scoreValue < 81)
				{
					leftWall.GetComponent<Renderer>().material = Mat[SelectedMat[4] + 1];
					rightWall.GetComponent<Renderer>().material = Mat[SelectedMat[4] + 1];
				}
			}

			// Both lists grow together, so Update and DestroyWall can index them with the same
			// position.
			TempRightWallList.Add(rightWall);
			TempLeftWallList.Add(leftWall);
			LastWallPos = LastWallPos + 2.4f;
		}
	}

	[HideInInspector]
	public List<GameObject> TempRightWallList = new List<GameObject>();
	[HideInInspector]
	public List<GameObject> TempLeftWallList = new List<GameObject>();
	[HideInInspector]
	public List<GameObject> TempRempClone = new List<GameObject>();
	public List<GameObject> TempBreakers = new List<GameObject>();
	[HideInInspector]
	public List<GameObject> TempMiniBreakers = new List<GameObject>();
	[HideInInspector]
	public List<GameObject> TempUpScoreAnim = new List<GameObject>();
	public void Creatbreaker(float PosGo)
	{
		// On the first call the three line prefabs are appended to Breakers once, guarded by
		// AllBreakerMerged, so later random picks draw from the inspector breakers plus those
		// three and the list is never empty.
		if (!AllBreakerMerged)
		{
			Breakers.Add(SimpleLinePrefeb);
			Breakers.Add(OppositeLine);
			Breakers.Add(UpDwonPrefeb);
			AllBreakerMerged = true;
		}
		GameObject clone = Instantiate(Breakers[Random.Range(0, Breakers.Count)]);
		clone.transform.position = new Vector3(0, 0, PosGo);
		clone.transform.SetParent(AnimAteBreakerParent.transform, false);
		// RampClone spawns a breaker only while AnimAteBreakerParent has no children, so parenting
		// the clone there holds off further breakers while it exists.
		TempBreakers.Add(clone);
	}
	/// <summary>
	/// Creat Simple Line
	/// </summary>
	public void CreateSimpleLine(float Posnew)
	{
		// Same placement and tracking as Creatbreaker, with a fixed prefab.
		GameObject clone = Instantiate(SimpleLinePrefeb);
		clone.transform.position = new Vector3(0, 0, Posnew);
		clone.transform.SetParent(AnimAteBreakerParent.transform, false);
		TempBreakers.Add(clone);
	}
	// Creat Opposite line
	public void CreateOppositeLine(float Posnew)
	{
		GameObject clone = Instantiate(OppositeLine);
		clone.transform.position = new Vector3(0, 0, Posnew);
		clone.transform.SetParent(AnimAteBreakerParent.transform, false);
		TempBreakers.Add(clone);
	}
	// Creat Up Dwon Line
	public void CreateSimpleUpDwon(float Posnew)
	{
		GameObject clone = Instantiate(UpDwonPrefeb);
		clone.transform.position = new Vector3(0, 0, Posnew);
		clone.transform.SetParent(AnimAteBreakerParent.transform, false);
		TempBreakers.Add(clone);
	}
	private Vector3 velocity = Vector3.zero;
	public void CreateMiniBreaker(GameObject Parent) // Creat Continue Miniblocks
	{
		// Count is 6 to 9 because the int upper bound is exclusive. The first block sits 31 to 35
		// units behind the ramp's z and each next one 20 further, e.g. a ramp at 220 with roll 42
		// gives 187, 207, 227 and so on.
		int Count = Random.Range(6, 10);
		float PosinZ = Parent.transform.position.z - 75;
		PosinZ += Random.Range(40, 45);
		for (int i = 0; i < Count; i++)
		{
			GameObject PrefebClone = Instantiate(MiniBreaker);
			int Value = (i % 2);
			// With Count at most 9, this widens the ninth block to x scale 2 when a run reaches
			// nine blocks.
			if (i == 12 || i == 8)
			{
				PrefebClone.transform.localScale = new Vector3(2, PrefebClone.transform.localScale.y, PrefebClone.transform.localScale.z);

			}
			// Even blocks land on the left between -3 and -1 and odd blocks on the right between 1
			// and 3, so consecutive blocks alternate sides.
			if (Value == 0)
			{
				PrefebClone.transform.position = new Vector3(Random.Range(-3f, -1f), 0.34f, PosinZ);

			}
			else
			{
				PrefebClone.transform.position = new Vector3(Random.Range(1f, 3f), 0.34f, PosinZ);
			}
			PrefebClone.transform.SetParent(BreakerParent.transform, false);
			PosinZ = PosinZ + 20f;
			TempMiniBreakers.Add(PrefebClone);
		}

	}

	public void CreateDiamond(GameObject Parent)
	{
		// Three to five diamonds start 20 to 24 units behind the ramp's z and step 20 apart with a
		// random x from -3 to 3; they are parented under RubyParent but not added to any Temp
		// list.
		int Count = Random.Range(3, 6);
		float PosinZ = Parent.transform.position.z - 75;
		PosinZ += Random.Range(50, 55);
		for (int i = 0; i < Count; i++)
		{
			GameObject DiamondClone = Instantiate(Diamond);
			DiamondClone.transform.position = new Vector3(Random.Range(-3f, 3f), 0.5f, PosinZ);
			DiamondClone.transform.SetParent(RubyParent.transform, false);
			PosinZ = PosinZ + 20f;
		}
	}

	# region Up Score Anim Work

	/// <summary>
	/// Pulses the score text to 1.5 scale and back, then spawns two copies of one random sprite
	/// that fly 600 units right and left while spinning. The list is cleared rather than destroyed,
	/// so it only holds the pair made by the latest call.
	/// </summary>
	public IEnumerator CreateUpScoreAnim()
	{
		TempUpScoreAnim.Clear();
		LeanTween.scale(UiManager.Instance.Score.gameObject, new Vector3(1.5f, 1.5f, 1.5f), 0.1f).setLoopPingPong(1);
		int Count = Random.Range(0, UpScoreAnim.Length);
		for (int i = 0; i < 2; i++)
		{
			GameObject ParticleEffect = Instantiate(UpScoreAnimPrefeb);
			ParticleEffect.GetComponent<Image>().sprite = UpScoreAnim[Count];
			// GameObject.Find returns null when no active object matches this hierarchy path.
			ParticleEffect.transform.SetParent(GameObject.Find("ScorePanel/Particleprefeb").transform, false);
			TempUpScoreAnim.Add(ParticleEffect);
		}
		LeanTween.moveLocalX(TempUpScoreAnim[0], 600, .5f);
		LeanTween.moveLocalX(TempUpScoreAnim[1], -600, .5f);
		LeanTween.rotateZ(TempUpScoreAnim[0], 180, .5f).setLoopPingPong(10);
		LeanTween.rotateZ(TempUpScoreAnim[1], 180, .5f).setLoopPingPong(10);
		// The only yield comes after every tween has started, so a caller waiting on this
		// coroutine resumes 0.1 seconds later while the tweens keep running.
		yield return new WaitForSeconds(0.1f);
	}

	#endregion

	public void DestroyRamp()
	{
		// Removes only the single oldest ramp; RampClone calls this right after CreateRamp, so
		// each trigger adds one and removes one and the count settles at three.
		if (TempRempClone.Count > 3)
		{
			Destroy(TempRempClone[0]);
			TempRempClone.RemoveAt(0);
		}
	}
	public void DestroyWall()
	{
		// Keeps the newest 402 pairs, six batches of 67; e.g. 469 tracked walls trims the oldest
		// 67 per side. Removing index 0 on both lists relies on them having equal length and
		// matching order.
		if (TempLeftWallList.Count > 402)
		{
			int Count = TempLeftWallList.Count - 402;
			for (int i = 0; i < Count; i++)
			{
				Destroy(TempLeftWallList[0]);
				TempLeftWallList.RemoveAt(0);
				Destroy(TempRightWallList[0]);
				TempRightWallList.RemoveAt(0);
			}

		}

	}

	public void GameRestart()
	{

        // Resets the three mission counters only when every one of them has reached 3; these
        // literals match MISSION1_DATA to MISSION3_DATA.
        if (PlayerPrefs.GetInt("mission1") == 3 && PlayerPrefs.GetInt("mission2") == 3 && PlayerPrefs.GetInt("mission3") == 3)
        {
            PlayerPrefs.SetInt("mission1", 0);
            PlayerPrefs.SetInt("mission2", 0);
            PlayerPrefs.SetInt("mission3", 0);
        }

		// Destroys every tracked object and then empties the lists, so later trimming and
		// recoloring do not reach destroyed objects.
		foreach (GameObject Temp in TempBreakers)
		{
			Destroy(Temp);
		}
		foreach (GameObject Temp in TempLeftWallList)
		{
			Destroy(Temp);
		}
		foreach (GameObject Temp in TempRightWallList)
		{
			Destroy(Temp); 
		}
		foreach (GameObject Temp in TempRempClone)
		{
			Destroy(Temp);
		}
		foreach (GameObject Temp in TempMiniBreakers)
		{
			Destroy(Temp);
		}
		foreach (GameObject Temp in TempUpScoreAnim)
		{
			Destroy(Temp);
		}
		TempBreakers.Clear(); TempLeftWallList.Clear(); TempRightWallList.Clear(); TempRempClone.Clear(); TempMiniBreakers.Clear();
		TempUpScoreAnim.Clear();

	}
    public ListContainer container;
    public string json;
    /// <summary>
    /// Builds 80 default balls: IDs 0 to 27 are REGULAR, 28 to 47 FLAG with a name from Country, 48
    /// to 79 RARE. Only the first ball of each group (0, 28, 48) gets LockType true.
    /// CurrentcountryName starts empty and is cleared again for RARE, so only FLAG entries carry a
    /// name.
    /// </summary>
    private string SerializeToJson()
    {

        bool ballState = false;
        List<SomeDataModel> AlldataList = new List<SomeDataModel>();
        string BallType = string.Empty;
        string CurrentcountryName = string.Empty;
        for (int i = 0; i < 80; i++)
        {
            if (i < 28)
            {
                BallType = "REGULAR";
            }
            else if ((i > 27) && (i < 48))
            {
                CurrentcountryName = new Country().GetCountryName(i);
                BallType = "FLAG";
            }
            else if (i > 47)
            {
                BallType = "RARE";
                CurrentcountryName = string.Empty;
            }

            if (i == 0 || i == 28 || i == 48)
            {
                ballState = true;
            }
            else
            {
                ballState = false;
            }
            AlldataList.Add(new SomeDataModel(i, ballState, BallType, CurrentcountryName));

        }

        ListContainer CompleteList = new ListContainer(AlldataList);

        return JsonUtility.ToJson(CompleteList);
    }
}

/// <summary>
/// PlayerPrefs key names; OnEnable and GameRestart also use some of the same strings as literals,
/// so renaming a constant means matching those too.
/// </summary>
public class PlayerPrefebCons
{
	public const string LIGHT_MODE = "lightmode";
	public const string TOTAL_DIAMOND = "totaldiamondcollection";
	public const string BEST_SCORE = "bestscore";
	public const string TOTAL_JUMP = "totaljump";
	public const string CURRENT_PLAYING_BALL = "currentplayingball";
	public const string IS_PLAYING = "NewPlayer";
	public const string JSONDATA = "balldata";
	public const string UPCOMING_RARE_BALL = "rereballcount";
	public const string NEXT_PRESENT_DATA = "nextpresentin";
	public const string DAILY_REWARD_DATA = "dailyrewarddata";
    public const string GAME_EXIT_TIME = "gameexittime";
    public const string COMPLETED_MISSION = "missioncomplete";
    public const string MISSION1_DATA = "mission1";
    public const string MISSION2_DATA = "mission2";
    public const string MISSION3_DATA ="mission3";


}



public class MyBallData
{
	List<int> BallUnlockData = new List<int>();
}

/// <summary>
/// Wrapper that lets JsonUtility, which cannot serialize a bare List at the top level, write and
/// read the ball list under the key dataList.
/// </summary>
public struct ListContainer
{
	public List<SomeDataModel> dataList;

	public ListContainer(List<SomeDataModel> _dataList)
	{
		dataList = _dataList;
	}
}
/// <summary>
/// Field names become the JSON keys stored in PlayerPrefs, so renaming a field stops already stored
/// data from loading into it.
/// </summary>
[System.Serializable]
public struct SomeDataModel
{
	public int ID;
	public bool LockType;
	public string ballType;
	public string _CountryName;	
	public SomeDataModel(int _ID, bool _LockType, string _ballType, string CountryName)
	{
		this.ID = _ID;
		this.LockType = _LockType;
		this.ballType = _ballType;
		this._CountryName = CountryName;
		
	}

}


public class Country
{
	/// <summary>
	/// Maps the IDs 28 to 47 used by SerializeToJson to a label and returns an empty string for any
	/// other number.
	/// </summary>
	public string GetCountryName(int CountryCode)
	{
		string country = string.Empty;
		switch (CountryCode)
		{
			case 28:
				country = "USA";
				break;

			case 29:
				country = "IRISH";
				break;
			case 30:
				country = "AMERICA";
				break;
			case 31:
				country = "NORWAY";
				break;
			case 32:
				country = "GERMAY";
				break;
			case 33:
				country = "DIA,LOAN";
				break;
			case 34:
				country = "UAE";
				break;
			case 35:
				country = "CHINA";
				break;
			case 36:
				country = "CANADA";
				break;
			case 37:
				country = "TURKEY";
				break;
			case 38:
				country = "SWEDEN";
				break;
			case 39:
				country = "MONACO";
				break;
			case 40:
				country = "COMBODIA";
				break;
			case 41:
				country = "EU";
				break;
			case 42:
				country = "HONGKONG";
				break;
			case 43:
				country = "ISRAEL";
				break;
			case 44:
				country = "SENEGAL";
				break;
			case 45:
				country = "CZECH";
				break;
			case 46:
				country = "BAHMAS";
				break;
			case 47:
				country = "NIGIRIA";
				break;
			default:
				break;
		}
		return country;
	}
}
