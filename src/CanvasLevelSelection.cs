/*
 * Drives the level-selection screen, whose pages of level buttons sit 1080 units apart and are
 * indexed 0 to 7 by clickcounter. Awake opens on the page holding the highest saved unlocked
 * level. Clicks either load an unlocked level or slide between pages, and canClick blocks further
 * page moves until the slide's callback runs ClickEnable.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CanvasLevelSelection : MonoBehaviour {
	public static CanvasLevelSelection _instance;
	/// <summary>
	/// Lazily finds the scene's instance on first access and caches it; it is null when none
	/// exists.
	/// </summary>
	public static CanvasLevelSelection Instance{ 
		get{
			if(_instance == null)
				_instance = FindObjectOfType(typeof(CanvasLevelSelection)) as CanvasLevelSelection;
			return _instance;
		}
	}

	public bool canClick;
	public GameObject Maingroup;
	public GameObject NextBTN;
	public GameObject PrevBTN;
	public int clickcounter;
	private int LevelsUnlocked;
	private int levelNumber;

	public Image mImg_unlockLevels;
	public LockChecker[] script_lockCheckArray; 


	void Awake() {

		clickcounter = 0;
		canClick = true;
		LevelsUnlocked = PlayerPrefs.GetInt("LevelsUnlocked", 1);
		InitialSetup ();
		CheckLevelUnlocked ();
	} 

	/// <summary>
	/// Each page holds four levels, so the page is (LevelsUnlocked - 1) / 4 capped at 7: 10
	/// unlocked gives page 2, shifting Maingroup left by 2160. Values of 31 or more match no branch
	/// and stay on page 0.
	/// </summary>
	void InitialSetup(){
		if (LevelsUnlocked < 5){
			clickcounter = 0;
		}else if (LevelsUnlocked >= 5 && LevelsUnlocked < 9){
			clickcounter = 1;
		}else if (LevelsUnlocked >= 9 && LevelsUnlocked < 13){
			clickcounter = 2;
		}else if (LevelsUnlocked >= 13 && LevelsUnlocked < 17){
			clickcounter = 3;
		}else if (LevelsUnlocked >= 17 && LevelsUnlocked < 21){
			clickcounter = 4;
		}else if (LevelsUnlocked >= 21 && LevelsUnlocked < 25){
			clickcounter = 5;
		}else if (LevelsUnlocked >= 25 && LevelsUnlocked < 29){
			clickcounter = 6;
		}else if (LevelsUnlocked >= 29 && LevelsUnlocked < 31){
			clickcounter = 7;
		}

		Maingroup.transform.localPosition = new Vector3(Maingroup.transform.localPosition.x - (1080 * clickcounter), Maingroup.transform.localPosition.y, Maingroup.transform.localPosition.z);

		if (clickcounter == 7){
			NextBTN.SetActive(false);
		}

		if (clickcounter > 0){
			PrevBTN.SetActive(true);
		}
	}

	void Start() {

	}

	public void OnButtonClick(string str) {

		// Level buttons send names like "Level12": the text after the first five characters is
		// parsed, and loading starts only for a number within LevelsUnlocked; these clicks ignore
		// canClick.
		if (str.Contains ("Level")) {

			if (int.TryParse (str.Substring (5), out levelNumber) && levelNumber <= LevelsUnlocked) {

				StartCoroutine(RequestToLoadLevel(str, "Loading"));
			}
		}else if(canClick){
			switch (str) {

			case "PreviousBTN":
				canClick = false;
				if(clickcounter > 0) {
					clickcounter--;
					iTween.MoveTo(Maingroup,iTween.Hash("x",(Maingroup.transform.localPosition.x + 1080),"time",0.5f,"easeType",iTween.EaseType.linear,"islocal",true,"delay",0f,"oncomplete","ClickEnable","oncompletetarget",gameObject));
				}
				if(clickcounter == 0) {
					PrevBTN.SetActive(false);
				}
				if(clickcounter < 7) {
					NextBTN.SetActive(true);
				}
				break;

			case "NextBTN":
				canClick = false;
				if(clickcounter < 7) {
					clickcounter++;
					iTween.MoveTo(Maingroup,iTween.Hash("x",(Maingroup.transform.localPosition.x - 1080),"time",0.5f,"easeType",iTween.EaseType.linear,"islocal",true,"delay",0f,"oncomplete","ClickEnable","oncompletetarget",gameObject));
				}
				if(clickcounter == 7) {
					NextBTN.SetActive(false);
				}
				if(clickcounter > 0) {
					PrevBTN.SetActive(true);
				}
				break;

			case "BackBTN":
				Application.LoadLevel("SharkSelection");
				break;
			}
		}
	}

	public void ClickEnable() {
		canClick = true;
	}

	/// <summary>
	/// Records the chosen level name on GameHandler, waits 0.3 seconds, then loads the scene named
	/// by nextLevel.
	/// </summary>
	IEnumerator RequestToLoadLevel(string lName,string nextLevel){	

		GameHandler.Instance.loadLevelName = lName;
		yield return new WaitForSeconds(0.3f);
		Application.LoadLevel(nextLevel);
	}

	public void InAppIput(string _input) {

		switch(_input){

		case "unlocklevels":
			Debug.Log("Called UnlockLevel");
			Purchaser.Instance.BuyProductID(0);
			break;
		}
	}

	public void UnlockLevelPurchaseSuccess() {

		PlayerPrefs.SetInt ("LevelsUnlocked", 30);
		CheckLevelUnlocked ();
	}

	/// <summary>
	/// Hides the unlock-levels image once 30 or more levels are saved as unlocked, then has each
	/// LockChecker re-evaluate.
	/// </summary>
	void CheckLevelUnlocked(){
		if (PlayerPrefs.GetInt ("LevelsUnlocked") >= 30) {
			mImg_unlockLevels.gameObject.SetActive (false);
		}

		for (int i = 0; i < script_lockCheckArray.Length; i++) {
			script_lockCheckArray [i].CheckLock ();
		}
	}

	/// <summary>
	/// Acts once per return from a game by clearing the flag, then offers rate and share dialogs
	/// unless each is saved as "Done", passing the level after the highest unlocked.
	/// </summary>
	void CheckSharedOrRate(){

		if(StaticVariables.sv_bIsFromGame){

			Debug.Log("CheckSharedOrRate: "+(PlayerPrefs.GetInt("LevelsUnlocked")+1));
			StaticVariables.sv_bIsFromGame = false;

			if(PlayerPrefs.GetString("RatedAlready") != "Done"){
				AdsManager.Instance.ShowRateDialog((PlayerPrefs.GetInt("LevelsUnlocked") + 1));
			}
			if(PlayerPrefs.GetString("SharedAlready") != "Done"){
				AdsManager.Instance.ShowShareDialog((PlayerPrefs.GetInt("LevelsUnlocked") + 1));
			}
		}
	}
}
