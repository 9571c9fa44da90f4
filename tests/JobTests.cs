/*
 * xUnit tests that drive the scene through Example.StartScene and check the loading wheel,
 * collected counts, sign-in flag and purchase unlocks. Everything they touch is static
 * (PlayerPrefs, the owned purchases, GSConfig fields), so the constructor, which xUnit runs for
 * each test, empties or resets it and every test starts from nothing owned or saved. Purchases are
 * either made owned before StartScene with Own or raised directly through GoogleIABManager.
 */
using System.Linq;
using Prime31;
using UnityEngine;
using Xunit;

public class JobTests
{
	/// <summary>
	/// Own and the purchase tests append a suffix such as "noads" to form the full product id.
	/// </summary>
	const string Product = "com.robot.games.future.subway.real.train2018.";

	public JobTests()
	{
		PlayerPrefs.DeleteAll();
		GoogleIAB.ownedPurchases.Clear();
		// Reset to 18 zeros, the length the collected-counts test expects StartScene to save when
		// nothing is stored.
		GSConfig.objCollectList = new int[18];
		GSConfig.isSignG = false;
	}

	/// <summary>
	/// Adds a purchase that the stub's queryInventory will report as owned.
	/// </summary>
	static void Own(string product)
	{
		GoogleIAB.ownedPurchases.Add(new GooglePurchase { productId = Product + product });
	}

	static bool AnyShown(GameObject[] lockImages)
	{
		return lockImages.Any(lockImage => lockImage.activeSelf);
	}

	[Fact]
	public void LoadingWheelIsShownThenHidden()
	{
		AsyncLevelLoadingAnim loading = Example.StartScene().GetComponent<AsyncLevelLoadingAnim>();
		// Forced off first so the True assert proves showme turned it on, since a new GameObject
		// starts active.
		loading.wheel.SetActive(false);
		loading.showme();
		Assert.True(loading.wheel.activeSelf);
		loading.hideme();
		Assert.False(loading.wheel.activeSelf);
	}

	[Fact]
	public void CollectedCountsAreSavedWhenNewAndLoadedWhenSaved()
	{
		Example.StartScene();
		// Nothing saved yet, so StartScene is expected to have stored 18 zeros under this key.
		Assert.Equal(new int[18], PlayerPrefsX.GetIntArray("objCollectedCount"));

		int[] saved = Enumerable.Range(1, 18).ToArray();
		PlayerPrefsX.SetIntArray("objCollectedCount", saved);
		// The second scene is expected to read the saved array back into objCollectList rather
		// than overwrite it.
		Example.StartScene();
		Assert.Equal(saved, GSConfig.objCollectList);
	}

	[Fact]
	public void SignInMessagesSetAndClearTheFlag()
	{
		GameObject scene = Example.StartScene();
		// SendMessage reaches whichever component defines these handlers; the empty string is the
		// message argument.
		scene.SendMessage("authenticationSucceededEvent", "");
		Assert.True(GSConfig.isSignG);
		scene.SendMessage("HandleAuthenticationFailedEvent", "");
		Assert.False(GSConfig.isSignG);
	}

	[Fact]
	public void StartUnlocksOnlyWhatIsOwned()
	{
		Example.StartScene();
		// A sum of 0 means none of the three keys was set while nothing is owned, since missing
		// keys read as 0.
		Assert.Equal(0, PlayerPrefs.GetInt("NoAdsBuy") + PlayerPrefs.GetInt(GlobalVariables.sTotalUnlockedLevels) + PlayerPrefs.GetInt(GlobalVariables.sTotalTrainsUnlocked));

		Own("noads");
		Own("unlockalllevelstrains");
		// A second scene whose Awake replaces both Instance fields, so the lock checks below look
		// at this scene's images.
		Example.StartScene();
		Assert.Equal(1, PlayerPrefs.GetInt("NoAdsBuy"));
		Assert.Equal(GlobalVariables.iTotalLevels, PlayerPrefs.GetInt(GlobalVariables.sTotalUnlockedLevels));
		Assert.Equal(GlobalVariables.iTotalTrainsAvalaiable, PlayerPrefs.GetInt(GlobalVariables.sTotalTrainsUnlocked));
		Assert.False(AnyShown(LevelSelectionHandler.Instance.lockImages));
		Assert.False(AnyShown(TrainSelectionHandler.Instance.lockImages));
	}

	[Fact]
	public void LevelsBoughtOnAnotherScreenKeepTheLevelLockImages()
	{
		Example.StartScene();
		// Changing the level name after StartScene is expected to let the purchase update
		// PlayerPrefs while leaving the level lock images shown.
		Application.loadedLevelName = "Gameplay";
		// Raised directly through the stub's manager, as the store would after a purchase.
		GoogleIABManager.purchaseSucceeded(new GooglePurchase { productId = Product + "unlockalllevels" });
		Assert.Equal(GlobalVariables.iTotalLevels, PlayerPrefs.GetInt(GlobalVariables.sTotalUnlockedLevels));
		Assert.True(LevelSelectionHandler.Instance.lockImages.All(lockImage => lockImage.activeSelf));
	}

	[Fact]
	public void FailedPurchaseRestoresWhatIsOwned()
	{
		Example.StartScene();
		// Owned only after StartScene, so it can be found only by an inventory query that the
		// failure is expected to trigger.
		Own("unlockalltrains");
		GoogleIABManager.purchaseFailed("error", 7);
		Assert.Equal(GlobalVariables.iTotalTrainsAvalaiable, PlayerPrefs.GetInt(GlobalVariables.sTotalTrainsUnlocked));
	}
}
