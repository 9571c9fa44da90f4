/*
 * Shows a lock on each level past the unlocked count saved in PlayerPrefs; Awake publishes the
 * component as Instance.
 */
using UnityEngine;

public class LevelSelectionHandler : MonoBehaviour
{
	public static LevelSelectionHandler Instance;
	// one per level
	public GameObject[] lockImages;

	void Awake()
	{
		Instance = this;
	}

	public void SetLockForImages()
	{
		int unlockedLevels = PlayerPrefs.GetInt(GlobalVariables.sTotalUnlockedLevels, 1);
		for (int i = 0; i < lockImages.Length; i++)
		{
			// A missing key counts as 1, so only level 0 shows no lock; with 3 saved, locks 0 to 2
			// hide.
			lockImages[i].SetActive(i >= unlockedLevels);
		}
	}
}
