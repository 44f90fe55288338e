using UnityEngine;

public class GameHandler : MonoBehaviour {
	public static GameHandler _instance;
	public static GameHandler Instance{ 
		get{
			if(_instance == null)
				_instance = FindObjectOfType(typeof(GameHandler)) as GameHandler;
			return _instance;
		}
	}

	// The scene the Loading screen opens, set by the screen that asks for it.
	public string loadLevelName;

	void Awake() {
		DontDestroyOnLoad(gameObject);
	}
}
