/*
 * Drives a five-day daily reward popup from the dailyrewarddata preference, which holds a day
 * number and a time separated by a pipe. Update reparses that string every frame. It paints
 * buttons up to the stored day with the enable sprite and later ones with the disable sprite, and
 * keeps only the current day's button clickable while IsClicked is true. Clicking a day grants 100
 * diamonds per day number, clears IsClicked and writes the day and time back unchanged. Show
 * reopens the popup and sets IsClicked again.
 */
using System;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class DailyRewardPopup : MonoBehaviour
{
    public Sprite EnableButton;
    public Sprite DisableButton;

    string DataReward;

    public Text Timer;
    public Text DiamondValue;

    /// <summary>
    /// Filled by Update, and OnCliCkButton reads both parts, so Update must have run before a
    /// click.
    /// </summary>
    public string [] splitString;

    public Button[] DayButton;

    public  int PreviousRewaredeDay;

    /// <summary>
    /// When true, the current day's button can be clicked; OnCliCkButton sets it false and Show
    /// sets it true again.
    /// </summary>
    public bool IsClicked=true;


    public void Show()
    {
        gameObject.SetActive(true);
        DiamondValue.text = PlayerPrefs.GetInt("totaldiamondcollection").ToString();
        IsClicked = true;
    }
    // Update is called once per frame
    void Update()
    {
        // The stored string must start with an integer from 1 to 5, since that value minus one
        // indexes DayButton, and DayButton needs at least five entries for the switch below.
        string data = PlayerPrefs.GetString("dailyrewarddata");
         splitString = data.Split('|');
         PreviousRewaredeDay= int.Parse(splitString[0]);

       
        // The current day's button follows IsClicked and always gets the enable sprite.
        if(IsClicked)
        {
            DayButton[PreviousRewaredeDay-1].interactable = true;
        }
        else
        {
            DayButton[PreviousRewaredeDay - 1].interactable = false;
        }
            DayButton[PreviousRewaredeDay-1].gameObject.GetComponent<Image>().sprite = EnableButton;

        PreviousRewaredeDay = int.Parse(splitString[0]);

        // Example: stored day 3 locks buttons 0 and 1 with the enable sprite, leaves button 2 as
        // set above with the enable sprite, and gives buttons 3 and 4 the disable sprite. Day 1
        // sets interactable only while IsClicked is true, and values outside 1 to 5 match no case.
        switch (PreviousRewaredeDay)
        {
            case 1:
                if (IsClicked)
                {
                    DayButton[0].interactable = true;
                    DayButton[0].gameObject.GetComponent<Image>().sprite = EnableButton;
                }
                DayButton[1].gameObject.GetComponent<Image>().sprite = DisableButton;
                DayButton[2].gameObject.GetComponent<Image>().sprite = DisableButton;
                DayButton[3].gameObject.GetComponent<Image>().sprite = DisableButton;
                DayButton[4].gameObject.GetComponent<Image>().sprite = DisableButton;
                break;
            case 2:
                DayButton[0].interactable = false;
                DayButton[0].gameObject.GetComponent<Image>().sprite = EnableButton;
                DayButton[1].gameObject.GetComponent<Image>().sprite = EnableButton;
                DayButton[2].gameObject.GetComponent<Image>().sprite = DisableButton;
                DayButton[3].gameObject.GetComponent<Image>().sprite = DisableButton;
                DayButton[4].gameObject.GetComponent<Image>().sprite = DisableButton;
                break;
            case 3:
                DayButton[0].interactable = false;
                DayButton[0].gameObject.GetComponent<Image>().sprite = EnableButton;
                DayButton[1].interactable = false;
                DayButton[1].gameObject.GetComponent<Image>().sprite = EnableButton;
                DayButton[2].gameObject.GetComponent<Image>().sprite = EnableButton;
                DayButton[3].gameObject.GetComponent<Image>().sprite = DisableButton;
                DayButton[4].gameObject.GetComponent<Image>().sprite = DisableButton;
                break;
            case 4:
                DayButton[0].interactable = false;
                DayButton[0].gameObject.GetComponent<Image>().sprite = EnableButton;
                DayButton[1].interactable = false;
                DayButton[1].gameObject.GetComponent<Image>().sprite = EnableButton;
                DayButton[2].interactable = false;
                DayButton[2].gameObject.GetComponent<Image>().sprite = EnableButton;
                DayButton[3].gameObject.GetComponent<Image>().sprite = EnableButton;
                DayButton[4].gameObject.GetComponent<Image>().sprite = DisableButton;
                break;
            case 5:
                DayButton[0].interactable = false;
                DayButton[0].gameObject.GetComponent<Image>().sprite = EnableButton;
                DayButton[1].interactable = false;
                DayButton[1].gameObject.GetComponent<Image>().sprite = EnableButton;
                DayButton[2].interactable = false;
                DayButton[2].gameObject.GetComponent<Image>().sprite = EnableButton;
                DayButton[3].interactable = false;
                DayButton[3].gameObject.GetComponent<Image>().sprite = EnableButton;
                DayButton[4].gameObject.GetComponent<Image>().sprite = EnableButton;
                break;
        }



    }
    /// <summary>
    /// No is the clicked day from 1 to 5 and selects the reward of 100 times No diamonds; any other
    /// value adds nothing and leaves both parts empty.
    /// </summary>
    public void OnCliCkButton(int No)
    {
        SoundManager.Instance.OncliCkSound();
        string PreviousIntCount=string.Empty;
        string PreviousTime= string.Empty;
        IsClicked = false;
        switch (No)
        {
            case 1:
                 // Parsing and reprinting normalises the stored numbers, so for example 03|0042 is
                 // written back as 3|42; the day is not advanced here.
                 PreviousIntCount = int.Parse(splitString[0]).ToString() + "|";
                 // The time part must parse as an int, or int.Parse throws before any diamonds are
                 // added.
                 PreviousTime = int.Parse(splitString[1]).ToString();
                DayButton[0].interactable = false;
                PlayerPrefs.SetInt("totaldiamondcollection", PlayerPrefs.GetInt("totaldiamondcollection") + 100);
                break;
            case 2:
                 PreviousIntCount = int.Parse(splitString[0]).ToString() + "|";
                 PreviousTime = int.Parse(splitString[1]).ToString();
                DayButton[1].interactable = false;
                PlayerPrefs.SetInt("totaldiamondcollection", PlayerPrefs.GetInt("totaldiamondcollection") + 200);
                break;
            case 3:
                 PreviousIntCount = int.Parse(splitString[0]).ToString() + "|";
                 PreviousTime = int.Parse(splitString[1]).ToString();
                DayButton[2].interactable = false;
                PlayerPrefs.SetInt("totaldiamondcollection", PlayerPrefs.GetInt("totaldiamondcollection") + 300);
                break;
            case 4:
                 PreviousIntCount = int.Parse(splitString[0]).ToString() + "|";
                 PreviousTime= int.Parse(splitString[1]).ToString();
                DayButton[3].interactable = false;
                PlayerPrefs.SetInt("totaldiamondcollection", PlayerPrefs.GetInt("totaldiamondcollection") + 400);
                break;
            case 5:
                 PreviousIntCount = int.Parse(splitString[0]).ToString() + "|";
                 PreviousTime = int.Parse(splitString[1]).ToString();
                DayButton[4].interactable = false;
                PlayerPrefs.SetInt("totaldiamondcollection", PlayerPrefs.GetInt("totaldiamondcollection") + 500);
                break;
        }
        DiamondValue.text = PlayerPrefs.GetInt("totaldiamondcollection").ToString();
        coinAnimation.CoinAnim.coinShow();
        // With No outside 1 to 5, this saves an empty string.
        DataReward = PreviousIntCount + PreviousTime;

        PlayerPrefs.SetString("dailyrewarddata", DataReward);
    }

}
