// Plays Unity's part: builds the level-selection scene's objects, calls their Awake, then their Start,
// and passes on the Play Games plug-in's sign-in message.
using UnityEngine;

public class Example
{
	/// <summary>
	/// Awake is sent to all five components before Start is sent to any, as Unity orders them; the
	/// returned object lets callers send further messages and fetch components.
	/// </summary>
	public static GameObject StartScene()
	{
		// Set before Awake and Start so anything reading the level name during them sees the
		// selection scene.
		Application.loadedLevelName = "LevelSelection";
		GameObject scene = new GameObject();
		// One lock image per level (35) and per train (10), each starting active.
		scene.AddComponent<LevelSelectionHandler>().lockImages = NewImages(GlobalVariables.iTotalLevels);
		scene.AddComponent<TrainSelectionHandler>().lockImages = NewImages(GlobalVariables.iTotalTrainsAvalaiable);
		scene.AddComponent<GSConfig>();
		scene.AddComponent<AndroidInApps>();
		// Gives showme and hideme an object to switch on and off.
		scene.AddComponent<AsyncLevelLoadingAnim>().wheel = new GameObject();
		scene.SendMessage("Awake");
		scene.SendMessage("Start");
		return scene;
	}

	static GameObject[] NewImages(int count)
	{
		GameObject[] images = new GameObject[count];
		for (int i = 0; i < count; i++)
		{
			images[i] = new GameObject();
		}
		return images;
	}

	static void Main()
	{
		GameObject scene = StartScene();
		// Sends the sign-in message with an empty string as its argument.
		scene.SendMessage("authenticationSucceededEvent", "");
		AsyncLevelLoadingAnim loading = scene.GetComponent<AsyncLevelLoadingAnim>();
		loading.showme();
		// Read here because hideme changes the same flag.
		bool shown = loading.wheel.activeSelf;
		loading.hideme();
		Debug.Log("wheel after showme: " + shown + ", after hideme: " + loading.wheel.activeSelf + "; signed in: " + GSConfig.isSignG);
		Debug.Log("unlocked levels: " + PlayerPrefs.GetInt(GlobalVariables.sTotalUnlockedLevels) + ", trains: " + PlayerPrefs.GetInt(GlobalVariables.sTotalTrainsUnlocked)
			+ ", NoAdsBuy: " + PlayerPrefs.GetInt("NoAdsBuy") + ", collected counts: " + string.Join(",", GSConfig.objCollectList));
	}
}
