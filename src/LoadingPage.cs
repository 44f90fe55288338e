/*
 * On its first frame, opens the scene that GameHandler.loadLevelName names.
 */
using UnityEngine;

public class LoadingPage : MonoBehaviour {
	public static bool intoGame;

	void Start() {
		Application.LoadLevel(GameHandler.Instance.loadLevelName);
	}
}
