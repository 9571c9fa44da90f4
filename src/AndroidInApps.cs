/*
 * Unlocks paid content on Android. Start initialises the billing plugin, subscribes to its
 * purchase and inventory events, and asks for the inventory of four SKUs: no-ads, all levels, all
 * trains, and levels plus trains. Each granted SKU becomes a PlayerPrefs value, either the
 * NoAdsBuy flag or the unlocked level and train totals raised to the game maximum, and an open
 * selection screen is refreshed. New purchases grant through purchaseSucceededEvent. The inventory
 * reply grants everything already owned, so content is restored on every start and after a failed
 * purchase starts a new query.
 */
using UnityEngine;
using System.Collections.Generic;

using Prime31;

public class AndroidInApps : MonoBehaviour
{
	/// <summary>
	/// Start sets this to the live component so other scripts can reach it without a scene lookup.
	/// It stays null until Start has run.
	/// </summary>
	public static AndroidInApps obj;
	void Start()
	{
		obj = this;
		var key = "YOUR_GOOGLE_PLAY_LICENSE_KEY";


          // The plugin is initialised before any handler is attached or any query is sent. The
          // four subscriptions come before queryInventory so its reply cannot arrive with nobody
          // listening.
          Prime31.GoogleIAB.init( key );

               // listen to all the purchase events
               Prime31.GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
               Prime31.GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;

               // listen to the query complete event
               Prime31.GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
               Prime31.GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;

               // These four strings must match the ids compared in both grant methods below. A SKU
               // missing here is never reported back as owned, so it would be granted only at the
               // moment of purchase.
               string[] skus = new string[]
               {
                    "com.robot.games.future.subway.real.train2018.noads",
                    "com.robot.games.future.subway.real.train2018.unlockalllevels",
                    "com.robot.games.future.subway.real.train2018.unlockalltrains",
                    "com.robot.games.future.subway.real.train2018.unlockalllevelstrains",
                };

                Prime31.GoogleIAB.queryInventory(skus);
	}

        void purchaseSucceededEvent(Prime31.GooglePurchase purchase)
        {
          // Each id matches at most one of these separate ifs. A grant writes fixed totals, for
          // example sTotalUnlockedLevels set to iTotalLevels, so granting the same purchase twice
          // leaves the stored values unchanged.
          if (purchase.productId=="com.robot.games.future.subway.real.train2018.noads")
          {
               PlayerPrefs.SetInt("NoAdsBuy",1);
          }

          if (purchase.productId=="com.robot.games.future.subway.real.train2018.unlockalllevels")
          {
               PlayerPrefs.SetInt(GlobalVariables.sTotalUnlockedLevels,GlobalVariables.iTotalLevels);
               // LEVEL SELECTION PAGE UNLOCK IMAGES
               if (Application.loadedLevelName=="LevelSelection")
               {
                    // Only the level selection scene shows the lock images, so the refresh runs
                    // only there.
                    LevelSelectionHandler.Instance.SetLockForImages();
               }
          }

          if (purchase.productId=="com.robot.games.future.subway.real.train2018.unlockalltrains")
          {
               PlayerPrefs.SetInt(GlobalVariables.sTotalTrainsUnlocked,GlobalVariables.iTotalTrainsAvalaiable);
               TrainSelectionHandler.Instance.UnlockAllTrains();
          }

          // The combined SKU applies both the all-levels grant and the all-trains grant.
          if (purchase.productId=="com.robot.games.future.subway.real.train2018.unlockalllevelstrains")
          {
               PlayerPrefs.SetInt(GlobalVariables.sTotalUnlockedLevels,GlobalVariables.iTotalLevels);
               PlayerPrefs.SetInt(GlobalVariables.sTotalTrainsUnlocked,GlobalVariables.iTotalTrainsAvalaiable);
               TrainSelectionHandler.Instance.UnlockAllTrains();
               // LEVEL SELECTION PAGE UNLOCK IMAGES
               if (Application.loadedLevelName=="LevelSelection")
               {
                    LevelSelectionHandler.Instance.SetLockForImages();
               }
          }
        }


        /// <summary>
        /// After any failed purchase the inventory is queried again, and its success handler grants
        /// every SKU the account owns.
        /// </summary>
        void purchaseFailedEvent( string error, int errorCode )
        {
            string[] skus = new string[]
               {
                    "com.robot.games.future.subway.real.train2018.noads",
                    "com.robot.games.future.subway.real.train2018.unlockalllevels",
                    "com.robot.games.future.subway.real.train2018.unlockalltrains",
                    "com.robot.games.future.subway.real.train2018.unlockalllevelstrains",
               };

            // This queryInventory call will adorn the purchases and skus with their full pricing information
            Prime31.GoogleIAB.queryInventory( skus );
        }


        void queryInventoryFailedEvent( string error )
        {
        }


        void queryInventorySucceededEvent( List<Prime31.GooglePurchase> purchases, List<Prime31.GoogleSkuInfo> skus )
        {
            Debug.Log( string.Format( "queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count ) );
            Prime31.Utils.logObject( purchases );
            Prime31.Utils.logObject( skus );

          // Each owned purchase is granted again by the same rules as in purchaseSucceededEvent.
          // An empty list changes nothing, and nothing here clears a stored grant.
          foreach (var purchase in purchases)
          {
               if (purchase.productId=="com.robot.games.future.subway.real.train2018.noads")
               {
                PlayerPrefs.SetInt("NoAdsBuy",1);  
               }

               if (purchase.productId=="com.robot.games.future.subway.real.train2018.unlockalllevels")
               {
                    PlayerPrefs.SetInt(GlobalVariables.sTotalUnlockedLevels,GlobalVariables.iTotalLevels);
                    // LEVEL SELECTION PAGE UNLOCK IMAGES
                    if (Application.loadedLevelName=="LevelSelection")
                    {
                         LevelSelectionHandler.Instance.SetLockForImages();
                    }
               }

               if (purchase.productId=="com.robot.games.future.subway.real.train2018.unlockalltrains")
               {
                    PlayerPrefs.SetInt(GlobalVariables.sTotalTrainsUnlocked,GlobalVariables.iTotalTrainsAvalaiable);
                    TrainSelectionHandler.Instance.UnlockAllTrains();
               }

               if (purchase.productId=="com.robot.games.future.subway.real.train2018.unlockalllevelstrains")
               {
                    PlayerPrefs.SetInt(GlobalVariables.sTotalUnlockedLevels,GlobalVariables.iTotalLevels);
                    PlayerPrefs.SetInt(GlobalVariables.sTotalTrainsUnlocked,GlobalVariables.iTotalTrainsAvalaiable);
                    TrainSelectionHandler.Instance.UnlockAllTrains();
                    // LEVEL SELECTION PAGE UNLOCK IMAGES
                    if (Application.loadedLevelName=="LevelSelection")
                    {
                         LevelSelectionHandler.Instance.SetLockForImages();
                    }
               }
          }
        }

}
