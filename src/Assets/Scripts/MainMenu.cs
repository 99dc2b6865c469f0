/*
 * Animates the main menu buttons. Show binds the leaderboard and share handlers and runs ShowAnim,
 * which raises the buttons in three staggered groups, and HideAnim drops every button to local Y
 * -420. The shop and setting coroutines open their target screen first and deactivate the menu
 * only after HideAnim returns.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour
{
    public Button BallShop, LeaderBoard, Play, Share, Setting;

    public void Show()
    {
        LeanTween.init(GameController.Instance.LeantweenValue);
        // Removing each handler before adding it keeps one handler per click when Show runs more
        // than once.
        LeaderBoard.onClick.RemoveListener(ShowLeaderBoard);
        LeaderBoard.onClick.AddListener(ShowLeaderBoard);
        gameObject.SetActive(true);
        StartCoroutine(ShowAnim());
        Share.onClick.RemoveListener(OnClickSHare);
        Share.onClick.AddListener(OnClickSHare);
    }
    void ShowLeaderBoard()
    {
        SoundManager.Instance.OncliCkSound();
        UiManager.Instance.ShowLeaderBoard();
    }
    void OnClickSHare()
    {
        SoundManager.Instance.OncliCkSound();
        UiManager.Instance.ShareGame();
    }
    public void Hide()
    {
        gameObject.SetActive(false);
    }
    public IEnumerator ShowBallShopWithAnim()
    {
        UiManager.Instance.BallShop.Show();
        yield return StartCoroutine(HideAnim());
        gameObject.SetActive(false);
    }
    public IEnumerator ShowSettingWithAnim()
    {
        UiManager.Instance.SettingPop.Show();
        yield return StartCoroutine(HideAnim());
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Play rises first, LeaderBoard and Share 0.1 s later, then BallShop and Setting 0.1 s after
    /// that. Each rises 20 units over 0.2 s, and its completion callback starts a ping-pong tween
    /// toward 0.
    /// </summary>
    IEnumerator ShowAnim()
    {
        PlayShowUp();
        yield return new WaitForSeconds(.1f);
        LeaderShareShowUp();
        yield return new WaitForSeconds(.1f);
        BallSettingShowUp();
        yield return new WaitForSeconds(.2f);
    }

    /// <summary>
    /// Starts the drop animation and deactivates the menu in the same call, without waiting for
    /// HideAnim as the shop and setting paths do.
    /// </summary>
    public void GamePlayStart()
    {
        StartCoroutine(HideAnim());
        Hide();
    }
    void PlayShowUp()
    {
        LeanTween.moveLocalY(Play.gameObject,20,.2f).setOnComplete(PlayShowDown);
    }
    void PlayShowDown()
    {
        LeanTween.moveLocalY(Play.gameObject,0,.2f).setLoopPingPong(1);
    }
    void LeaderShareShowUp()
    {
        LeanTween.moveLocalY(LeaderBoard.gameObject,20,.2f);
        LeanTween.moveLocalY(Share.gameObject,20,.2f).setOnComplete(LeaderShareShowDown);
    }
    void LeaderShareShowDown()
    {
        LeanTween.moveLocalY(LeaderBoard.gameObject,0,.2f).setLoopPingPong(1);
        LeanTween.moveLocalY(Share.gameObject,0,.2f).setLoopPingPong(1);
    }

     void BallSettingShowUp()
    {
        LeanTween.moveLocalY(BallShop.gameObject,20,.2f);
        LeanTween.moveLocalY(Setting.gameObject,20,.2f).setOnComplete(BallSettingShowDown);
    }
    void BallSettingShowDown()
    {
        LeanTween.moveLocalY(BallShop.gameObject,0,.2f).setLoopPingPong(1);
        LeanTween.moveLocalY(Setting.gameObject,0,.2f).setLoopPingPong(1);
    }

    /// <summary>
    /// The groups start 0.01 s apart and each takes 0.1 s to reach -420; callers that yield on this
    /// coroutine resume after 0.04 s.
    /// </summary>
    IEnumerator HideAnim()
    {
        Playhide();
        yield return new WaitForSeconds(.01f);
        LeaderSharehide();
        yield return new WaitForSeconds(.01f);
        BallSettinghide();
        yield return new WaitForSeconds(.02f);
    }
    void Playhide()
    {
        LeanTween.moveLocalY(Play.gameObject,-420,.1f);
    }
    void LeaderSharehide()
    {
        LeanTween.moveLocalY(LeaderBoard.gameObject,-420,.1f);
        LeanTween.moveLocalY(Share.gameObject,-420,.1f);
    }
    void BallSettinghide()
    {
        LeanTween.moveLocalY(BallShop.gameObject,-420,.1f);
        LeanTween.moveLocalY(Setting.gameObject,-420,.1f);
    }
}
