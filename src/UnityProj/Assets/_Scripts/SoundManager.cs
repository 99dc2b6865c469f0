/*
 * Holds one persistent set of audio sources, reached through the static Instance. Every play or
 * stop method acts only when the "sound" preference is 0. Because PlayerPrefs.GetInt returns 0 for
 * a missing key, sound is on before the player has saved any choice.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{

    public static SoundManager Instance = null;

    public AudioSource BUttonClick,GameSound, BallJump, BallDestroy,CoinCollect;
    void Start()
    {
        // The first instance to start claims Instance. Any later copy destroys its own GameObject,
        // so callers always reach the first one.
        if (Instance == null)
        {
            Instance = this;
        }
        else if (Instance != this)
        {
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);
    }

    public void OncliCkSound()
    {
        if (PlayerPrefs.GetInt("sound") == 0)
        {
            BUttonClick.Play();

        }
    }

    public void GameSoundStart()
    {
        if (PlayerPrefs.GetInt("sound") == 0)
        {
            GameSound.Play();
        }
    }

    public void GameSoundStop()
    {
        if (PlayerPrefs.GetInt("sound") == 0)
        {
            GameSound.Stop();

        }
    }
    public void BallJumpSoundStart()
    {
        if (PlayerPrefs.GetInt("sound") == 0)
        {
            BallJump.Play();
        }
    }   
    public void BallDestroySoundStart()
    {
        if (PlayerPrefs.GetInt("sound") == 0)
        {
            BallDestroy.Play();
        }
    }
    public void CoinCollectSound()
    {
        if (PlayerPrefs.GetInt("sound") == 0)
        {
            CoinCollect.Play();
        }
    }
}
