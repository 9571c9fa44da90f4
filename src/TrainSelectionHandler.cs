/*
 * Hides every train lock image at once; Awake publishes the component as the static Instance.
 */
using UnityEngine;

public class TrainSelectionHandler : MonoBehaviour
{
	public static TrainSelectionHandler Instance;
	// one per train
	public GameObject[] lockImages;

	void Awake()
	{
		Instance = this;
	}

	public void UnlockAllTrains()
	{
		foreach (GameObject lockImage in lockImages)
		{
			lockImage.SetActive(false);
		}
	}
}
