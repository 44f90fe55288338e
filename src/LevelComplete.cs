/*
 * Shows the level-complete screen. On start it adds the level score plus a random bonus to the
 * stored total, sends a new best score to the leaderboard and unlocks an achievement every third
 * unlocked level. It also sizes each widget against a 1280x800 reference page and slides the
 * widgets in with staggered tweens. Each frame the object eases toward cameraRef01, and Update
 * handles clicks on the rate and share popups before InputActions sends the same click to the
 * navigation, ad and social buttons. Scene loads go through RequestToLoad, which waits 0.3 seconds
 * so the OnButtonClick squash can play. Money and progress live in PlayerPrefs keys.
 */
#region

using System.Collections;
using UnityEngine;
using UnityEngine.UI;

#endregion

/* ******************************************************************************
 * 
 * LevelCompletePopup
 *
 ********************************************************************************/

public class LevelComplete : MonoBehaviour
{
    // Serialize Field //
    [SerializeField] private GUITexture WatchVideoBTN;
    [SerializeField] private GUITexture WatchVideoBTN2X;

    // Private Variables //

    private static LevelComplete _instance = null;
    /// <summary>
    /// Holds the new best score as a long for the leaderboard call in Start; it is set only when
    /// the best improves.
    /// </summary>
    private long BestScoreToLB;

    /// <summary>
    /// Read from the "Level" key in Start; it sets the size of the bonus and is the level passed to
    /// the rate and share dialogs.
    /// </summary>
    private int CurrentLevel;
    public GUITexture NextButton;
    /// <summary>
    /// One past CurrentLevel; the Next button writes it back to the "Level" key.
    /// </summary>
    private int NextLevel;


    /// <summary>
    /// Makes sure the "BestScore" key exists before Start compares against it.
    /// </summary>
    private void Awake()
    {
        if (!PlayerPrefs.HasKey("BestScore"))
            PlayerPrefs.SetInt("BestScore", 0);
    }
    /// <summary>
    /// Run through Invoke from OnShowRatePopUp, so the text appears 0.3 seconds after the popup
    /// starts sliding in.
    /// </summary>
    private void ShowRateText()
    {
        RateText.enabled = true;
    }
    private void ShowShareText()
    {
        ShareText.enabled = true;
    }
    /// <summary>
    /// Sets showrating so Update starts testing clicks on Yes and No, and fades the shared backdrop
    /// to 0.6 alpha. After 0.2 seconds the popup and its Yes button slide to y 0.33, while No
    /// arrives only after a 1 second delay. HideRating undoes each step.
    /// </summary>
    private void OnShowRatePopUp()
    {
        Invoke("ShowRateText", 0.3f);
        showrating = true;
        iTween.FadeTo(RateMe_Faded.gameObject, iTween.Hash("a", 0.6f, "time", 0.5f, "delay", 0.1f, "easetype",
            iTween.EaseType.linear));
        iTween.MoveTo(RateMe_Popup.gameObject, iTween.Hash("y", 0.33f, "time", 0.35f, "delay", 0.2f, "easetype",
            iTween.EaseType.easeOutBack));
        iTween.MoveTo(RateMe_Yes.gameObject, iTween.Hash("y", 0.33f, "time", 0.35f, "delay", 0.2f, "easetype",
            iTween.EaseType.easeOutBack));
        iTween.MoveTo(RateMe_No.gameObject, iTween.Hash("y", 0.695f, "time", 0.35f, "delay", 1f, "easetype",
            iTween.EaseType.easeOutBack));
    }

    /// <summary>
    /// Same sequence as OnShowRatePopUp for the share popup, reusing RateMe_Faded as its backdrop,
    /// with showShare gating the clicks in Update.
    /// </summary>
    private void OnSharePopUp()
    {
        showShare = true;
        Invoke("ShowShareText", 0.3f);
        iTween.FadeTo(RateMe_Faded.gameObject, iTween.Hash("a", 0.6f, "time", 0.5f, "delay", 0.1f, "easetype",
            iTween.EaseType.linear));
        iTween.MoveTo(ShareMe_Popup.gameObject, iTween.Hash("y", 0.33f, "time", 0.35f, "delay", 0.2f, "easetype",
            iTween.EaseType.easeOutBack));
        iTween.MoveTo(ShareMe_Yes.gameObject, iTween.Hash("y", 0.33f, "time", 0.35f, "delay", 0.2f, "easetype",
            iTween.EaseType.easeOutBack));
        iTween.MoveTo(ShareMe_No.gameObject, iTween.Hash("y", 0.695f, "time", 0.35f, "delay", 1f, "easetype",
            iTween.EaseType.easeOutBack));
    }
    private void Start()
    {
        // Restores normal time in case the previous scene left it paused or slowed.
        Time.timeScale = 1;

        // Fires on every third unlocked level above one, up to 30. With 9 unlocked the index is 3.
        // With 30 it is 10, which the clamp below turns into 9, so 27 and 30 unlock the same
        // achievement.
        if (PlayerPrefs.GetInt("LevelsUnlocked")%3 == 0 && PlayerPrefs.GetInt("LevelsUnlocked") > 1 &&
            PlayerPrefs.GetInt("LevelsUnlocked")/3 <= 10)
        {
            int achi = PlayerPrefs.GetInt("LevelsUnlocked")/3;
            if (achi >= 10)
                achi = 9;

            PlayGameServicesHandler.Instance.UnlockAchievement(achi);
        }


        CurrentLevel = PlayerPrefs.GetInt("Level");
        
        // This first call shows the total before the level's earnings are added; the call after
        // the save below shows the new total.
        UpdateMoney();
        EntryAnimation();
        // The money text is switched on one second in, while the entry tweens are still running.
        Invoke("ActivatePrizeText", 1f);

        NextLevel = CurrentLevel + 1;

        // Random.Range with two ints excludes the upper bound, so the multiplier is 4 or 5; level 3
        // gives a bonus of 120 or 150.
        Bonus = CurrentLevel*10*Random.Range(4, 6);


        // Earnings are added to the stored total as soon as the screen starts, before any button
        // is pressed; CashMultiplier adds the same amount once more.
        PlayerPrefs.SetInt("TotalScore",
            PlayerPrefs.GetInt("TotalScore") + PlayerPrefs.GetInt("LevelScore") + Bonus);

        UpdateMoney();
        ScoreText.text = string.Empty + PlayerPrefs.GetInt("LevelScore");
        TotalScore.text = string.Empty + PlayerPrefs.GetInt("TotalScore");
        BonusScore.text = string.Empty + Bonus;

        // Font sizes scale with screen width: a 1920 pixel wide screen gives 53.76, rounded to 54.
        BonusScore.fontSize = Mathf.RoundToInt(Screen.width*0.028f);
        ScoreText.fontSize = Mathf.RoundToInt(Screen.width*0.028f);
        TotalScore.fontSize = Mathf.RoundToInt(Screen.width*0.028f);


        // Sizes are given in pixels of the 1280x800 reference page and converted to this screen by
        // GuiTextureSizer and ButtonTextureSizer.
        GuiTextureSizer(WatchVideoBTN, 228, 90);
        GuiTextureSizer(WatchVideoBTN2X, 228, 90);
        GuiTextureSizer(LevelCompleteTitle, 356, 66);
        GuiTextureSizer(Board, 805, 660);
        GuiTextureSizer(Title, 629, 276);

        ButtonTextureSizer(NextButton, 128, 128);
        ButtonTextureSizer(MGames, 106, 106);
        ButtonTextureSizer(Share, 106, 106);
        ButtonTextureSizer(Like, 106, 106);
        ButtonTextureSizer(Home, 106, 106);
        ButtonTextureSizer(Replay, 106, 106);

        // Sizing the backdrop to the full reference page makes it cover the whole screen.
        GuiTextureSizer(RateMe_Faded, buildTexPageWidth, buildTexPageHeight);
        GuiTextureSizer(RateMe_Popup, 770, 427);
        GuiTextureSizer(RateMe_Yes, 130, 62);
        GuiTextureSizer(RateMe_No, 66, 62);

        GuiTextureSizer(RateMe_Faded, buildTexPageWidth, buildTexPageHeight);
        GuiTextureSizer(ShareMe_Popup, 770, 427);
        GuiTextureSizer(ShareMe_Yes, 130, 62);
        GuiTextureSizer(ShareMe_No, 66, 62);

        GuiTextureSizer(playerMoney_Panel, 260, 60);

        // Compares only this level's score plus bonus with the best, not the running total; the
        // leaderboard is pushed only when that best rises.
        if (PlayerPrefs.GetInt("BestScore") < PlayerPrefs.GetInt("LevelScore") + Bonus)
        {
            PlayerPrefs.SetInt("BestScore", PlayerPrefs.GetInt("LevelScore") + Bonus);

            BestScoreToLB = PlayerPrefs.GetInt("BestScore");
            PlayGameServicesHandler.Instance.PushScoreToLeaderBoard(BestScoreToLB, null);
        }


        // Ad scheduling and the rate and share dialogs run after the scores are saved.
        ADscall();

        GPlusButtonHandler.Instance.Show();
    }


    /// <summary>
    /// Uses the delay field as a running clock. The board and title fade at 0.5 seconds, and the
    /// three score texts slide in at 0.8, 0.9 and 1.0. Home, Replay, Next, MGames and Share then
    /// follow in 0.1 second steps from 1.1 to 1.5. A new widget needs delay raised before its
    /// tween.
    /// </summary>
    private void EntryAnimation()
    {
        delay = 0.5f;
        iTween.FadeTo(Board.gameObject, iTween.Hash("a", 0.5f, "time", 0.5f, "delay", delay, "easetype", iTween.EaseType.linear));

        iTween.FadeTo(Title.gameObject, iTween.Hash("a", 0.5f, "time", 0.5f, "delay", delay, "easetype", iTween.EaseType.linear));

        delay += 0.3f;


        iTween.MoveTo(ScoreText.gameObject,
            iTween.Hash("x", 0.585f, "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack));

        delay += 0.1f;
        iTween.MoveTo(BonusScore.gameObject,
            iTween.Hash("x", 0.585f, "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack));

        delay += 0.1f;
        iTween.MoveTo(TotalScore.gameObject,
            iTween.Hash("x", 0.585f, "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack));

        delay += 0.1f;

        iTween.MoveTo(Home.gameObject,
            iTween.Hash("position", new Vector3(0.24f, 0.3f, 10), "time", 0.35f, "delay", delay, "easetype",
                iTween.EaseType.easeOutBack));

        delay += 0.1f;
        iTween.MoveTo(Replay.gameObject,
            iTween.Hash("position", new Vector3(0.34f, 0.3f, 10), "time", 0.35f, "delay", delay, "easetype",
                iTween.EaseType.easeOutBack));


        delay += 0.1f;
        iTween.MoveTo(NextButton.gameObject,
            iTween.Hash("position", new Vector3(0.455f, 0.3f, 10), "time", 0.35f, "delay", delay, "easetype",
                iTween.EaseType.easeOutBack));

        delay += 0.1f;
        iTween.MoveTo(MGames.gameObject,
            iTween.Hash("position", new Vector3(0.58f, 0.3f, 10), "time", 0.35f, "delay", delay, "easetype",
                iTween.EaseType.easeOutBack));

        delay += 0.1f;
        iTween.MoveTo(Share.gameObject,
            iTween.Hash("position", new Vector3(0.68f, 0.3f, 10), "time", 0.35f, "delay", delay, "easetype",
                iTween.EaseType.easeOutBack));
    }


    private void RequestToLoadAds()
    {
    }

    private void callLCad()
    {
        Debug.Log("callLCad");
    }

    /// <summary>
    /// Squashes the pressed button to 0.02 on x and y over 0.1 seconds, then a second tween
    /// starting 0.05 seconds later shrinks it to zero; z takes this object's own z scale.
    /// </summary>
    private void OnButtonClick(GameObject btnEffect)
    {
        iTween.ScaleTo(btnEffect,
            iTween.Hash("scale", new Vector3(0.02f, 0.02f, transform.localScale.z), "time", 0.1f, "easetype",
                iTween.EaseType.easeOutBack));
        iTween.ScaleTo(btnEffect,
            iTween.Hash("scale", new Vector3(0, 0, transform.localScale.z), "time", 0.1f, "delay", 0.05f, "easetype",
                iTween.EaseType.linear));
    }

    /// <summary>
    /// The 0.3 second wait lets the click animation play before the scene is replaced.
    /// </summary>
    private IEnumerator RequestToLoad(string levelName)
    {
        yield return new WaitForSeconds(0.3f);
        Application.LoadLevel(levelName);
    }
    private void Update()
    {
        // Each frame moves the object a deltaTime times 3 share of the way toward cameraRef01, so
        // it eases in and slows as it nears.
        transform.position = Vector3.Lerp(transform.position, cameraRef01.position, Time.deltaTime*3);

        // Popup clicks are tested here first, and InputActions still runs for the same click
        // afterwards.
        if (Input.GetMouseButtonDown(0))
        {
            // Rate Yes and No both close the popup.
            if (showrating)
            {
                if (RateMe_Yes.GetScreenRect().Contains(Input.mousePosition))
                {
                    HideRating();
                    Debug.Log("RateYes");
                }
                if (RateMe_No.GetScreenRect().Contains(Input.mousePosition))
                {
                    HideRating();
                    Debug.Log("RateNo");
                }
            }
            if (showShare)
            {
                if (ShareMe_Yes.GetScreenRect().Contains(Input.mousePosition))
                {
                    HideShare();
                    Debug.Log("ShareYes");
                }
                if (ShareMe_No.GetScreenRect().Contains(Input.mousePosition))
                {
                    HideShare();
                    Debug.Log("ShareNo");
                }
            }
        }
        InputActions();
    }

    private void CheckForRateOrSharePopUp()
    {
    }

    private void RequestToCheckShareRatePopUp()
    {
    }


    /// <summary>
    /// Clears the flag first so later clicks skip the Rate buttons. It then hides the text, fades
    /// the backdrop out and sends the popup pieces to y -1.5, below the screen.
    /// </summary>
    private void HideRating()
    {
        showrating = false;
        RateText.enabled = false;
        iTween.FadeTo(RateMe_Faded.gameObject, iTween.Hash("a", 0, "time", 0.5f, "delay", 0.1f, "easetype",
            iTween.EaseType.linear));
        iTween.MoveTo(RateMe_Popup.gameObject, iTween.Hash("y", -1.5f, "time", 0.35f, "delay", 0.2f, "easetype",
            iTween.EaseType.easeOutBack));
        iTween.MoveTo(RateMe_Yes.gameObject, iTween.Hash("y", -1.5f, "time", 0.35f, "delay", 0.2f, "easetype",
            iTween.EaseType.easeOutBack));
        iTween.MoveTo(RateMe_No.gameObject, iTween.Hash("y", -1.5f, "time", 0.35f, "delay", 0.2f, "easetype",
            iTween.EaseType.easeOutBack));
    }

    /// <summary>
    /// Share counterpart of HideRating; it also fades RateMe_Faded, the backdrop both popups share.
    /// </summary>
    private void HideShare()
    {
        showShare = false;
        ShareText.enabled = false;
        iTween.FadeTo(RateMe_Faded.gameObject, iTween.Hash("a", 0, "time", 0.5f, "delay", 0.1f, "easetype",
            iTween.EaseType.linear));
        iTween.MoveTo(ShareMe_Popup.gameObject, iTween.Hash("y", -1.5f, "time", 0.35f, "delay", 0.2f, "easetype",
            iTween.EaseType.easeOutBack));
        iTween.MoveTo(ShareMe_Yes.gameObject, iTween.Hash("y", -1.5f, "time", 0.35f, "delay", 0.2f, "easetype",
            iTween.EaseType.easeOutBack));
        iTween.MoveTo(ShareMe_No.gameObject, iTween.Hash("y", -1.5f, "time", 0.35f, "delay", 0.2f, "easetype",
            iTween.EaseType.easeOutBack));
    }

    /// <summary>
    /// Next, Replay and Home are tested as separate ifs. The rest form one else-if chain led by
    /// WatchVideoBTN, so Share, MGames, Like and the 2X button respond only when the click is not
    /// on an active WatchVideoBTN. Both video buttons count only while active in the hierarchy.
    /// </summary>
    private void InputActions()
    {
        if (Input.GetMouseButtonDown(0))
        {
            if (NextButton.GetScreenRect().Contains(Input.mousePosition))
            {
                OnButtonClick(NextButton.gameObject);
                LoadingPage.intoGame = true;

                // Stored in the "Level" key, the same key Start reads as CurrentLevel.
                PlayerPrefs.SetInt("Level", NextLevel);
                GameHandler.Instance.loadLevelName = "Level" + NextLevel;

                // StartCoroutine returns at the first wait, so the loadLevelName set on the next
                // line is already in place when "Loading" loads 0.3 seconds later.
                StartCoroutine(RequestToLoad("Loading"));
                GameHandler.Instance.loadLevelName = "SharkSelection";
            }
            if (Replay.GetScreenRect().Contains(Input.mousePosition))
            {
                OnButtonClick(Replay.gameObject);
                NextLevel = NextLevel - 1;


                StartCoroutine(RequestToLoad("Loading"));
                GameHandler.Instance.loadLevelName = "SharkSelection";
            }
            if (Home.GetScreenRect().Contains(Input.mousePosition))
            {
                OnButtonClick(Home.gameObject);
                NextLevel = NextLevel - 1;

                StartCoroutine(RequestToLoad("Loading"));
                GameHandler.Instance.loadLevelName = "MenuPage";
            }
            if (WatchVideoBTN.GetScreenRect().Contains(Input.mousePosition) &&
                     WatchVideoBTN.gameObject.activeInHierarchy)
            {
                OnButtonClick(WatchVideoBTN.gameObject);
                // Asks for a coin reward; the 2X button asks for RewardType.Multiplier instead.
                AdsManager.Instance.ShowRewardedVideo(RewardType.Coins);
                Debug.Log("WatchVideoBTN");
            }

            else if (Share.GetScreenRect().Contains(Input.mousePosition))
            {
                OnButtonClick(Share.gameObject);
                print("Share");
                FacebookHandler.Instance.Share();
            }
            else if (MGames.GetScreenRect().Contains(Input.mousePosition))
            {
                OnButtonClick(MGames.gameObject);


                AdsManager.Instance.ShowMoreGames();
                print("ShowMoreGames");
            }
            else if (Like.GetScreenRect().Contains(Input.mousePosition))
            {
                SocialButtonEvents.Instance.BtnAct_LikeGame();
                OnButtonClick(Like.gameObject);
            }
            else if (WatchVideoBTN2X.GetScreenRect().Contains(Input.mousePosition) &&
                     WatchVideoBTN2X.gameObject.activeInHierarchy)
            {
                AdsManager.Instance.ShowRewardedVideo(RewardType.Multiplier);
                OnButtonClick(WatchVideoBTN2X.gameObject);
            }
        }
       
    }

    /// <summary>
    /// Scales width and height separately against 1280x800, so on a 1920x1080 screen the 805x660
    /// board becomes 1207.5 by 891 pixels and stretches when the aspect ratios differ.
    /// </summary>
    private void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight)
    {
        guitextureName.pixelInset = new Rect(0, 0, Screen.width*(textureWidth/buildTexPageWidth),
            Screen.height*(textureHeight/buildTexPageHeight));
    }

    /// <summary>
    /// Uses screen width for both sides, so buttons keep their design aspect ratio: a 128x128
    /// design on a 1920 wide screen becomes 192 by 192.
    /// </summary>
    private void ButtonTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight)
    {
        guitextureName.pixelInset = new Rect(0, 0, Screen.width*(textureWidth/buildTexPageWidth),
            Screen.width*(textureHeight/buildTexPageWidth));
    }

    /// <summary>
    /// Resets "SharkLevelPopup" to 0 only when it holds 1 or 3; any other value is kept.
    /// </summary>
    private void OnDisable()
    {
        print("Disable");

        if (PlayerPrefs.GetInt("SharkLevelPopup") == 3 ||
            PlayerPrefs.GetInt("SharkLevelPopup") == 1)
        {
            PlayerPrefs.SetInt("SharkLevelPopup", 0);
        }
    }


    public void UpdateMoney()
    {
        playerMoney.text = string.Empty + PlayerPrefs.GetInt("TotalScore");
        playerMoney.fontSize = Mathf.RoundToInt(Screen.width*0.03f);
    }

    private void ActivatePrizeText()
    {
        playerMoney.gameObject.SetActive(true);
    }

    /// <summary>
    /// Adds the level score and the same bonus to the total a second time and refreshes both money
    /// displays. It then hides the 2X button so it can't be pressed again on this screen.
    /// </summary>
    public void CashMultiplier()
    {
        PlayerPrefs.SetInt("TotalScore",
            PlayerPrefs.GetInt("TotalScore") + PlayerPrefs.GetInt("LevelScore") + Bonus);
        UpdateMoney();
        TotalScore.text = string.Empty + PlayerPrefs.GetInt("TotalScore");

        WatchVideoBTN2X.gameObject.SetActive(false);
    }

    #region GUI Variables

    public GUITexture Title;
    public GUITexture Board;
    public GUITexture MGames;
    public GUITexture Share;
    public GUITexture LBoard;
    public GUITexture Achieve;
    public GUITexture Home;
    public GUITexture Replay;

    public GUITexture LevelCompleteTitle;
    public GUITexture Like;

    public GUITexture RateMe_Faded;
    public GUITexture RateMe_Popup;
    public GUITexture RateMe_Yes;
    public GUITexture RateMe_No;
    public GUITexture ShareMe_Popup;
    public GUITexture ShareMe_Yes;
    public GUITexture ShareMe_No;

    // GUI text variables
    public GUIText ScoreText;
    public GUIText TotalScore;
    public GUIText BonusScore;
    private int Bonus;
    public Text RateText;
    public Text ShareText;
    public Transform cameraRef01;
    // Bool Variables
    public bool showrating;
    public bool showShare;
    private float delay;

    [SerializeField] private GUITexture playerMoney_Panel;
    [SerializeField] private GUIText playerMoney;

    /// <summary>
    /// Reference page size in which every design measurement passed to the sizers is given.
    /// </summary>
    private float buildTexPageWidth = 1280;
    private float buildTexPageHeight = 800;

    #endregion

    #region U N I T Y3 . 5  T O 2017 . 4

    /// <summary>
    /// Returns the cached instance, searching the scene with FindObjectOfType only while the cache
    /// is null; the setter replaces the cache directly.
    /// </summary>
    public static LevelComplete Instance
    {
        get
        {
            if (_instance == null) //FIND OBJ OF TYPE SCRIPT
                _instance = FindObjectOfType(typeof (LevelComplete)) as LevelComplete;
            return _instance;
        }
        set
        {
            //SET INSTANCE
            _instance = value;
        }
    }

    #endregion

    #region News Update

    /// <summary>
    /// Schedules the level-complete ad status with AdsManager's configured delay. It then requests
    /// the rate and share dialogs for this level unless the game is already rated or shared, so
    /// both may be requested in one call.
    /// </summary>
    public void ADscall()
    {
        AdsManager.Instance.SetStatusWithDelay(ReachedPage.LevelComplete, AdsManager.Instance.levelCompleteAdDelay, 0);

        if (!AdsManager.Instance.IsRated)
            AdsManager.Instance.ShowRateDialog(CurrentLevel);
        if (!AdsManager.Instance.IsShared)
            AdsManager.Instance.ShowShareDialog(CurrentLevel);
    }

    #region UnityEditor.MonoBehaviour implementation

    #region Custom Method Implementation



    /// <summary>
    /// Shows the rate dialog regardless of IsRated, unlike ADscall.
    /// </summary>
    public void CallRate()
    {
        AdsManager.Instance.ShowRateDialog(CurrentLevel);
    }

    public void CallShare()
    {
        AdsManager.Instance.ShowShareDialog(CurrentLevel);
    }

    #endregion

    #endregion

    #endregion
}
