/*
 * Shows the high-score panel with the current score when a nonzero score equals or beats the
 * stored best. It does so only while GameController's shared counter is still zero. In every other
 * case the panel is hidden.
 */
using UnityEngine;

public class ShowHighScore : MonoBehaviour {

    public GameObject HighScorePanel;
    public TextMesh Score;
	void Start ()
    {
        int TempScore = GameController.Instance.Score;
        int BestScore = PlayerPrefs.GetInt("bestscore");
        if (TempScore >= BestScore&&TempScore!=0)
        {
            if(GameController.Instance.showHighScoreOnWallcounter == 0)
            {
                // Raising the shared counter makes any later run of this check, in this or another
                // instance, hide the panel instead.
                GameController.Instance.showHighScoreOnWallcounter++;
                HighScorePanel.SetActive(true);
                Score.text = GameController.Instance.Score.ToString();
            }
            else
            {
                HighScorePanel.SetActive(false);
            }
          
        }
        else
        {
            HighScorePanel.SetActive(false);
        }
	}
	
}
