/*
 * Shows the level-fail screen. Start sizes the widgets against a 1280x800 reference page, displays
 * the stored total, slides the buttons in and schedules the level-fail ad status. Each frame the
 * object eases toward cameraRef01, and InputActions sends a click to retry, home, more games or a
 * rewarded coin video. Scene changes set GameHandler's target name and then load the "Loading"
 * scene after a 0.3 second pause. The static intance field points at the enabled screen while it
 * is shown.
 */
#region

using System.Collections;
using UnityEngine;
using UnityEngine.UI;

#endregion

/* ******************************************************************************
 * 
 * LevelFailPopup
 * 
 ********************************************************************************/

public class LevelFail : MonoBehaviour
{
    public static LevelFail intance;

    public GUITexture Title;
    public GUITexture Board;

    public GUITexture RetryButton;
    public GUITexture Mgames;
    public GUITexture Home;
    public GUITexture KeepPlaying;
    public GUITexture watchVideo;

    public GUITexture playermoney_panel;
    public Transform cameraRef01;

    // GUI text variables
    public GUIText playerMoney;
    private float delay;

    private float buildTexPageWidth = 1280;
    private float buildTexPageHeight = 800;

    private void Awake()
    {
    }
    /// <summary>
    /// Takes the static slot only when it is empty, so a second enabled LevelFail leaves the first
    /// one registered.
    /// </summary>
    private void OnEnable()
    {
        if (intance == null)
        {
            intance = this;
        }
    }
    /// <summary>
    /// Clears the static slot whenever any instance is disabled, whether or not it was the
    /// registered one.
    /// </summary>
    private void OnDisable()
    {
        if (intance != null)
        {
            intance = null;
        }
    }
    private void Start()
    {
        GuiTextureSizer(Board, 805, 660);
        GuiTextureSizer(KeepPlaying, 424, 211);
        GuiTextureSizer(Title, 307, 58);

        ButtonTextureSizer(RetryButton, 128, 128);
        ButtonTextureSizer(Mgames, 106, 106);
        ButtonTextureSizer(Home, 106, 106);
        ButtonTextureSizer(watchVideo, 228, 90);
        GuiTextureSizer(playermoney_panel, 260, 60);

        UpdateMoney();
        EntryAnimation();
        Invoke("ActivatePrizeText", 1f);
        AdsManager.Instance.SetStatusWithDelay(ReachedPage.LevelFail, AdsManager.Instance.levelFailAdDelay, 0);

        GPlusButtonHandler.Instance.Show();
    }
    /// <summary>
    /// Sizes both sides from screen width so each button keeps its design aspect ratio; the 228x90
    /// video button becomes 342 by 135 on a 1920 wide screen.
    /// </summary>
    private void ButtonTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight)
    {
        guitextureName.pixelInset = new Rect(0, 0, Screen.width * (textureWidth / buildTexPageWidth), Screen.width * (textureHeight / buildTexPageWidth));
    }
    /// <summary>
    /// Board and title fade at 0.5 seconds, then Home, Retry and Mgames slide in at 0.9, 1.0 and
    /// 1.1. Retry's target y of 0.41 sits above the other two at 0.29.
    /// </summary>
    private void EntryAnimation()
    {
        delay = 0.5f;
        iTween.FadeTo(Board.gameObject, iTween.Hash("a", 0.5f, "time", 0.5f, "delay", delay, "easetype", iTween.EaseType.linear));

        iTween.FadeTo(Title.gameObject, iTween.Hash("a", 0.5f, "time", 0.5f, "delay", delay, "easetype", iTween.EaseType.linear));

        delay += 0.4f;

        iTween.MoveTo(Home.gameObject, iTween.Hash("position", new Vector3(0.26f, 0.29f, 1), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack));

        delay += 0.1f;
        iTween.MoveTo(RetryButton.gameObject, iTween.Hash("position", new Vector3(0.42f, 0.41f, 1), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack));

        delay += 0.1f;
        iTween.MoveTo(Mgames.gameObject, iTween.Hash("position", new Vector3(0.66f, 0.29f, 1), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack));
    }
    private void callLFad()
    {
        Debug.Log("callLFad");
    }
    private void Update()
    {
        // Moves a deltaTime times 3 share of the way toward cameraRef01 each frame, so the motion
        // slows as it nears.
        transform.position = Vector3.Lerp(transform.position, cameraRef01.position, Time.deltaTime * 3);
        InputActions();
    }
    private void OnButtonClick(GameObject btnEffect)
    {
        iTween.ScaleTo(btnEffect, iTween.Hash("scale", new Vector3(0.02f, 0.02f, transform.localScale.z), "time", 0.1f, "easetype", iTween.EaseType.easeOutBack));
        iTween.ScaleTo(btnEffect, iTween.Hash("scale", new Vector3(0, 0, transform.localScale.z), "time", 0.1f, "delay", 0.05f, "easetype", iTween.EaseType.linear));
    }
    private IEnumerator RequestToLoad(string levelName)
    {
        yield return new WaitForSeconds(0.3f);

        Application.LoadLevel(levelName);
    }



    /// <summary>
    /// One else-if chain, so a click triggers at most one button. For Retry and Home the target
    /// name is set before the coroutine starts, so it is in place when "Loading" loads.
    /// </summary>
    private void InputActions()
    {
        if (Input.GetMouseButtonDown(0))
        {
            if (RetryButton.GetScreenRect().Contains(Input.mousePosition))
            {
                OnButtonClick(RetryButton.gameObject);
                GameHandler.Instance.loadLevelName = "SharkSelection";
                StartCoroutine(RequestToLoad("Loading"));
            }
            else if (Home.GetScreenRect().Contains(Input.mousePosition))
            {
                OnButtonClick(Home.gameObject);
                GameHandler.Instance.loadLevelName = "MenuPage";
                StartCoroutine(RequestToLoad("Loading"));
            }
            else if (Mgames.GetScreenRect().Contains(Input.mousePosition))
            {
                OnButtonClick(Mgames.gameObject);
                AdsManager.Instance.ShowMoreGames();
            }
            else if (watchVideo.GetScreenRect().Contains(Input.mousePosition))
            {
                OnButtonClick(watchVideo.gameObject);
                AdsManager.Instance.ShowRewardedVideo(RewardType.Coins);
                Debug.Log("Watch reward video");
            }
        }
    }

    /// <summary>
    /// Width and height scale separately: the 805x660 board becomes 1207.5 by 891 on a 1920x1080
    /// screen.
    /// </summary>
    private void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight)
    {
        guitextureName.pixelInset = new Rect(0, 0, Screen.width * (textureWidth / buildTexPageWidth), Screen.height * (textureHeight / buildTexPageHeight));
    }

    public void UpdateMoney()
    {
        playerMoney.text = string.Empty + PlayerPrefs.GetInt("TotalScore");
        playerMoney.fontSize = Mathf.RoundToInt(Screen.width * 0.03f);
    }

    private void ActivatePrizeText()
    {
        playerMoney.gameObject.SetActive(true);
    }
}
