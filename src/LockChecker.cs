using UnityEngine;

public class LockChecker : MonoBehaviour {
	public GameObject lockImage;

	/// <summary>
	/// The button is named Level1 to Level30, as CanvasLevelSelection.OnButtonClick reads it; the
	/// lock shows while that level is above LevelsUnlocked.
	/// </summary>
	public void CheckLock() {
		lockImage.SetActive(int.Parse(gameObject.name.Substring(5)) > PlayerPrefs.GetInt("LevelsUnlocked", 1));
	}
}
