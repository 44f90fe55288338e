/*
 * Runs the store screen: each button label shows a price stored in PlayerPrefs under the matching
 * product's id, and each input string maps to a product index passed to Purchaser. The
 * purchase-success methods save the unlocked levels or sharks, then hide the unlock buttons that
 * no longer apply.
 */
using UnityEngine;
using UnityEngine.UI;

public class InAppsButtonHandler : MonoBehaviour {
	public static InAppsButtonHandler _instance;
	public static InAppsButtonHandler Instance{ 
		get{
			if(_instance == null)
				_instance = FindObjectOfType(typeof(InAppsButtonHandler)) as InAppsButtonHandler;
			return _instance;
		}
	}

	public Text mtext_pack1;
	public Text mtext_pack2;
	public Text mtext_pack3;
	public Text mtext_pack4;
	public Text mtext_pack5;
	public Text mtext_pack6;
	public Text mtext_unlockLevels;
	public Text mtext_unlockSharks;
	public Text mtext_unlockAll;

	void Start(){

		SetInAppPrics();
		CheckUnlockButton();
	}
	void Update(){

	}

	void SetInAppPrics(){

		// Product indices: 0 unlocks levels, 1 unlocks sharks, 2 unlocks all, 3 to 8 are packs 1
		// to 6; InAppInput uses the same numbering.
		mtext_unlockLevels.text = InAppTextPrice(0);
		mtext_unlockSharks.text = InAppTextPrice(1);
		mtext_unlockAll.text = InAppTextPrice(2);
		mtext_pack1.text = InAppTextPrice(3);
		mtext_pack2.text = InAppTextPrice(4);
		mtext_pack3.text = InAppTextPrice(5);
		mtext_pack4.text = InAppTextPrice(6);
		mtext_pack5.text = InAppTextPrice(7);
		mtext_pack6.text = InAppTextPrice(8);

	}

	void CheckUnlockButton(){

		// Hides the button object holding each label; unlock-all disappears only once both levels
		// and sharks are owned.
		if(UnlockLevelsCheck() && UnlockSharksCheck()){
			mtext_unlockAll.gameObject.transform.parent.gameObject.SetActive(false);
		}
		
		if(UnlockSharksCheck()){
			mtext_unlockSharks.gameObject.transform.parent.gameObject.SetActive(false);
		}

		if(UnlockLevelsCheck()){
			mtext_unlockLevels.gameObject.transform.parent.gameObject.SetActive(false);
		}

	}

	/// <summary>
	/// All five keys CrocUStatus1 to CrocUStatus5 must equal 1; a missing key reads as 0 and
	/// returns false.
	/// </summary>
	public bool UnlockSharksCheck(){

		for(int i=1; i<=5; i++){
			if(PlayerPrefs.GetInt("CrocUStatus"+i) != 1){
				return false;
			}
		}

		return true;
	}

	bool UnlockLevelsCheck(){

		if(PlayerPrefs.GetInt("LevelsUnlocked") >= 30){
			return true;
		}

		return false;
	}


	string InAppTextPrice(int buttonId){
		// Falls back to "Buy" when no price has been saved for that product id.
		return PlayerPrefs.GetString(AdsManager.Instance.productIds[buttonId].id, "Buy");
	}


	public void InAppInput(string _input) {

		switch(_input){

		case "pack1":
			Purchaser.Instance.BuyProductID(3);
			break;
		
		case "pack2":
			Purchaser.Instance.BuyProductID(4);
			break;
		
		case "pack3":
			Purchaser.Instance.BuyProductID(5);
			break;
		
		case "pack4":
			Purchaser.Instance.BuyProductID(6);
			break;
		
		case "pack5":
			Purchaser.Instance.BuyProductID(7);
			break;

		case "pack6":
			Purchaser.Instance.BuyProductID(8);
			break;

		case "watchvideo":
			AdsManager.Instance.ShowRewardedVideo (RewardType.Coins);
			break;

		case "unlocklevels":
			Purchaser.Instance.BuyProductID(0);
			break;

		case "unlocksharks":
			Purchaser.Instance.BuyProductID(1);
			break;

		case "unlockall":
			Purchaser.Instance.BuyProductID(2);
			break;



		}
	}

	public void UnlockLevelPurchaseSuccess() {
		PlayerPrefs.SetInt ("LevelsUnlocked", 30);
		CheckUnlockButton ();
		// The level screen may not be loaded; the check skips the refresh when Instance finds
		// none.
		if(CanvasLevelSelection.Instance){
			CanvasLevelSelection.Instance.UnlockLevelPurchaseSuccess ();
		}
	}

	public void UnlockSharksPurchaseSuccess() {
		for(int i=1; i<=5; i++){
			PlayerPrefs.SetInt ("CrocUStatus"+i, 1);
		}
		CheckUnlockButton ();
    }

	/// <summary>
	/// Applies both unlocks but, unlike the level handler, does not notify CanvasLevelSelection.
	/// </summary>
	public void UnlockAllPurchaseSuccess() {
		for(int i=1; i<=5; i++){
			PlayerPrefs.SetInt ("CrocUStatus"+i, 1);
		}
		PlayerPrefs.SetInt ("LevelsUnlocked", 30);
		CheckUnlockButton ();
	}
}
