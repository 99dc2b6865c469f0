/*
 * Shows a reward popup that plays a gift-box opening animation and then reveals the current ball
 * with its type, an optional country name and the diamond total. ShowPopup hides the gameplay
 * objects, binds the buttons and starts two coroutines. BoxGiftTimer chains BoxAnim, BoxGiftAnim
 * and openBox into BoxOpenCoroutine, while speedCounter slows the spin that Update applies each
 * frame. A play button closes the popup through ResetData, which restores the box, spin speed and
 * buttons for the next ShowPopup.
 */
using System.Collections;
using UnityEngine;
public class GiftPopup : MonoBehaviour
{
    /// <summary>
    /// Scaled from 0 to 1 on show. Child 0 is the piece that is enlarged, moved and wobbled, and
    /// child 1 is shrunk to zero; ResetData relies on this child order.
    /// </summary>
    public GameObject GiftBox;
    public GameObject UIDATA;
    public GameObject Ball;
    public GameObject CountryData;
    public UnityEngine.UI.Text CountryText;
    public UnityEngine.UI.Text BallTYpeText;
    public UnityEngine.UI.Text DiamondVAlue;
    public UnityEngine.UI.Button PlayViaShop;
    public UnityEngine.UI.Button PlayViaGameoVer;
    public UnityEngine.UI.Button Rate;
    public UnityEngine.UI.Button Share;
    /// <summary>
    /// Degrees added around Y each frame. speedCounter subtracts 10 per second six times, so 60
    /// reaches 0 and the spin stops, and ResetData sets it back to 60.
    /// </summary>
    public float Speed=60;

    /// <summary>
    /// Stops the box and spin coroutines whenever the popup is deactivated, including at the end of
    /// ResetData.
    /// </summary>
    void OnDisable()
    {
        StopAllCoroutines();
    }
    
    IEnumerator speedCounter()
    {
        for(int i=0;i<6;i++)
        {
            yield return new WaitForSeconds(1);
            Speed-=10;
        }
    }

    /// <summary>
    /// Shows only the game-over play button, so closing returns to the game-over screen;
    /// OnPurchaseViaBallShop does the reverse.
    /// </summary>
    public void OnPurchaseViaGameOver()
    {
        PlayViaShop.gameObject.SetActive(false);
        PlayViaGameoVer.gameObject.SetActive(true);
    }

    public void OnPurchaseViaBallShop()
    {
        PlayViaShop.gameObject.SetActive(true);
        PlayViaGameoVer.gameObject.SetActive(false);
    }

    public void ShowPopup()
    {
        gameObject.SetActive(true);
        RenderSettings.fog=false;
        GameController.Instance.LeftWallParent.SetActive(false);
        GameController.Instance.RightWallParent.SetActive(false);
        GameController.Instance.BreakerParent.SetActive(false);
        GameController.Instance.RampParent.SetActive(false);
        BallAction.Instance.gameObject.SetActive(false);
        GameController.Instance.RubyParent.SetActive(false);
        GameController.Instance.AnimAteBreakerParent.SetActive(false);
        UiManager.Instance.ScorePanel.SetActive(false);
        UiManager.Instance.DummyBall.SetActive(false);
        LeanTween.init(GameController.Instance.LeantweenValue);
        // Each handler is removed before it is added, so repeated ShowPopup calls leave one
        // listener per button.
        PlayViaShop.onClick.RemoveListener(PlayViaShopClick);
        PlayViaShop.onClick.AddListener(PlayViaShopClick);
        PlayViaGameoVer.onClick.RemoveListener(PlayViaGameoverClick);
        PlayViaGameoVer.onClick.AddListener(PlayViaGameoverClick);
        Rate.onClick.RemoveListener(OnClickRate);
        Rate.onClick.AddListener(OnClickRate);
        Share.onClick.RemoveListener(OnClickShare);
        Share.onClick.AddListener(OnClickShare);
        StartCoroutine(BoxGiftTimer());
        // The saved currentplayingball index picks the texture, and BoxOpenCoroutine uses the same
        // index into the saved ball list.
        Ball.GetComponent<Renderer>().material.mainTexture=GameController.Instance.BallTexture[PlayerPrefs.GetInt("currentplayingball")];
        StartCoroutine(speedCounter());
    }
    void Update()
    {
        if(Ball.gameObject.activeInHierarchy)
        {
            if(Speed>0)
            Ball.transform.Rotate(0,Speed,0);
        }
    }
    /// <summary>
    /// Grows the box, then shows and enlarges child 0 0.03 s later, then after 0.3 s more shrinks
    /// child 1 and starts the opening.
    /// </summary>
    IEnumerator BoxGiftTimer()
    {
        BoxAnim();
        yield return new WaitForSeconds(.03f);
        BoxGiftAnim();
        yield return new WaitForSeconds(.3f);
        LeanTween.scale(GiftBox.transform.GetChild(1).transform.gameObject,new Vector3(0,0,0),.5f);
        openBox();
    }

    void BoxAnim()
    {
        LeanTween.scale(GiftBox,new Vector3(1,1,1),.5f);
    }
    void BoxGiftAnim()
    {
        GiftBox.transform.GetChild(0).transform.gameObject.SetActive(true);
        LeanTween.scale(GiftBox.transform.GetChild(0).transform.gameObject,new Vector3(400,345,400),.5f);
        
    }
    void openBox()
    {
        StartCoroutine(BoxOpenCoroutine());
    }

    /// <summary>
    /// Slides child 0 to local Z -500, squashes it, then wobbles it in Y (225) and X (12) with four
    /// ping-pong loops. One second later the box is hidden, and 0.2 s after that the reward details
    /// are shown.
    /// </summary>
    IEnumerator BoxOpenCoroutine()
    {
        yield return new WaitForSeconds(.02f);
        LeanTween.moveLocalZ(GiftBox.transform.GetChild(0).transform.gameObject,-500,.5f);
        yield return new WaitForSeconds(.1f);
        LeanTween.scaleY(GiftBox.transform.GetChild(0).transform.gameObject,235,.05f);
        yield return new WaitForSeconds(.05f);
        LeanTween.scaleY(GiftBox.transform.GetChild(0).transform.gameObject,225,.05f).setLoopPingPong(4);
        LeanTween.moveLocalX(GiftBox.transform.GetChild(0).transform.gameObject,12,.05f).setLoopPingPong(4);
        yield return new WaitForSeconds(1f);
        GiftBox.SetActive(false);
        yield return new WaitForSeconds(.2f);
        // Reads the JSON saved under balldata and uses currentplayingball directly as a position
        // in dataList.
        string json = PlayerPrefs.GetString("balldata");           	
        ListContainer container = JsonUtility.FromJson<ListContainer>(json);
        // Only IDs 28 through 47 show the country panel: ID 30 shows it and ID 48 hides it.
        if(container.dataList[PlayerPrefs.GetInt("currentplayingball")].ID>27 && container.dataList[PlayerPrefs.GetInt("currentplayingball")].ID<48)
        {
            CountryData.SetActive(true);
            CountryText.text=container.dataList[PlayerPrefs.GetInt("currentplayingball")]._CountryName;
        }else{
            CountryData.SetActive(false);
        }
         BallTYpeText.text=container.dataList[PlayerPrefs.GetInt("currentplayingball")].ballType;
        UIDATA.SetActive(true);
        DiamondVAlue.text=PlayerPrefs.GetInt("totaldiamondcollection")+"";
    }

    void PlayViaShopClick()
    {
        BallShopScript.Instance.CreateData();
        ResetData();
    }
    void PlayViaGameoverClick()
    {
        SoundManager.Instance.OncliCkSound();
        UiManager.Instance.GameOverScript.gameObject.SetActive(true);
        UiManager.Instance.GameOverScript.Show();
        ResetData();
    }
    public void OnClickShare()
    {
        SoundManager.Instance.OncliCkSound();
        // Builds an Android send intent with a plain-text subject and body through Java interop
        // and starts it on Unity's current activity.
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        intentObject.Call<AndroidJavaObject> ("setAction", intentClass.GetStatic<string> ("ACTION_SEND"));
        intentObject.Call<AndroidJavaObject> ("setType", "text/plain");
        intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_SUBJECT"), "Roll On");
        intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_TEXT"), "https://apps.example/details?id=com.example.rollon");
        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity.Call("startActivity", intentObject);
    }
    public void OnClickRate()
    {
        SoundManager.Instance.OncliCkSound();
        Application.OpenURL("https://social.example/game-maker-page");
    }

    /// <summary>
    /// Undoes the show sequence: box scale 0 so BoxAnim can grow it again, child 0 back to its
    /// resting position, child 1 back to scale 400, and Speed back to 60. It also resets the
    /// popup's own two children and makes the shop play button the default before deactivating.
    /// </summary>
    void ResetData()
    {
        Speed=60;
        GiftBox.transform.localScale=new Vector3(0,0,0);
        GiftBox.transform.GetChild(0).gameObject.transform.localPosition=new Vector3(0,-208,-400);
        GiftBox.transform.GetChild(1).gameObject.transform.localScale=new Vector3(400,400,400);
        gameObject.transform.GetChild(0).gameObject.SetActive(true);
        gameObject.transform.GetChild(1).gameObject.SetActive(false);
        PlayViaShop.gameObject.SetActive(true);
        PlayViaGameoVer.gameObject.SetActive(false);
        gameObject.SetActive(false);
    }
}
