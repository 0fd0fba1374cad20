/*
 * Runs the purchase screen, where three lock buttons sell no-ads, all bikes, and all bikes plus
 * levels. Start hides buttons already recorded as owned, starts the billing plugin, subscribes to
 * its events and queries inventory to restore earlier purchases. A click on a visible button
 * starts one purchase; onTimeclick blocks more purchases until the success or failure handler
 * clears it. Results are written to PlayerPrefs, and checkLocks then hides every button whose
 * content is recorded as owned.
 */
using UnityEngine;
using System.Collections.Generic;

public class store : MonoBehaviour {
	
	private GUITexture lockTex1;
	private GUITexture lockTex2;
	private GUITexture lockTex3;
	private bool onTimeclick;
	private int currentIndex;
	private string loadLevelName;
	private bool mgamesclicked;
	
	void Start () {
		lockTex1 = GameObject.Find("Storerebuy1").guiTexture;
		lockTex2 = GameObject.Find("Storerebuy2").guiTexture;
		lockTex3 = GameObject.Find("Storerebuy3").guiTexture;
		
		// Runs before billing starts, so locally saved purchases hide their buttons without
		// waiting for the store.
		checkLocks();
		string androidKey ="YOUR_GOOGLE_PLAY_PUBLIC_KEY";
		GoogleIAB.init(androidKey);
			GoogleIABManager.purchaseSucceededEvent+= purchaseSucceededEvent;
			GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
			GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
			GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		
		onTimeclick = false;	
		
		var skus = new string[]{ 
				"com.obrono.stuntzone.noads",
				"com.obrono.stuntzone.unlockallbikes",
				"com.obrono.stuntzone.unlockallbikesandlevels"
			};
			// The answer arrives in queryInventorySucceededEvent or queryInventoryFailedEvent.
			GoogleIAB.queryInventory( skus );
	
	}
	
	void Update () {
		// Only the press frame counts, so holding the button does not repeat the attempt.
		if(Input.GetMouseButtonDown(0)){
			if(WebViewTest.ismoreGamesShowing == true)
			{
			}
			else{
				MovementControl(Input.mousePosition);
			}
		}
	}
	void OnDisable(){
	}
	
	/// <summary>
	/// Stores the level name and action index, then shrinks the object and scales it to zero; the
	/// second tween's completion calls RequestToLoadLevel on this object.
	/// </summary>
	void SetToActiveButton(GameObject gObject, string loadLevel, int cIndex){
		loadLevelName = loadLevel;
		currentIndex = cIndex;
		iTween.ScaleTo(gObject, iTween.Hash("x",-0.02, "y", -0.02,"time",0.1f, "delay", 0.1f, "easetype", "easeInOutQuart"));
		iTween.ScaleTo(gObject, iTween.Hash("x",0, "y", 0,"time",0.1f, "delay", 0.2f, "easetype", "easeInOutQuart","onComplete","RequestToLoadLevel","onCompleteTarget",this.gameObject));
	}
	
	void RequestToLoadLevel(){
		// Index 0 loads the stored level and 1 opens more games; any other index does nothing.
		switch(currentIndex){
			case 0:
			Application.LoadLevel(loadLevelName);
			break;
			
			case 1:
				gameConfigs.moreGames();
			break;
		}
	}
	
	/// <summary>
	/// A position can fall inside several rectangles. The first active match sets onTimeclick, so
	/// the later checks fail and one click starts at most one purchase.
	/// </summary>
	void MovementControl (Vector2 position){
		if(lockTex1.GetScreenRect().Contains(position) && onTimeclick == false && lockTex1.gameObject.activeInHierarchy == true)
		{
		GoogleIAB.purchaseProduct( "com.obrono.stuntzone.noads",  "payload that gets stored and returned" );
		onTimeclick = true;
		}
		if(lockTex2.GetScreenRect().Contains(position) && onTimeclick == false && lockTex2.gameObject.activeInHierarchy == true)
		{
		GoogleIAB.purchaseProduct( "com.obrono.stuntzone.unlockallbikes",  "payload that gets stored and returned" );
		onTimeclick = true;
		}
		if(lockTex3.GetScreenRect().Contains(position) && onTimeclick == false  && lockTex3.gameObject.activeInHierarchy == true)
		{
		GoogleIAB.purchaseProduct( "com.obrono.stuntzone.unlockallbikesandlevels",  "payload that gets stored and returned" );
		onTimeclick = true;
		}
	}
	
	void checkLocks(){
		// Only the exact string "true" counts as owned. The trailing texture checks skip a branch
		// when that reference is missing.
		if(PlayerPrefs.GetString(gameConfigs.NoAdsDone) == "true" && lockTex1)
		{lockTex1.gameObject.SetActive(false);
		}
		if(PlayerPrefs.GetString(GameEnums.Bike2UnLocked) == "true" && 
			PlayerPrefs.GetString(GameEnums.Bike3UnLocked) == "true" &&
			PlayerPrefs.GetString(GameEnums.Bike4UnLocked) == "true" &&
			PlayerPrefs.GetString(GameEnums.Bike5UnLocked) == "true" &&
			PlayerPrefs.GetString(GameEnums.Bike6UnLocked) == "true" && 
			PlayerPrefs.GetString(GameEnums.Bike7UnLocked) == "true" &&
			PlayerPrefs.GetString(GameEnums.Bike8UnLocked) == "true" &&
			lockTex2){
				lockTex2.gameObject.SetActive(false);
		}
		// Needs at least 15 unlocked levels plus all seven bike flags; e.g. 14 levels with every
		// bike keeps this button visible.
		if(
			(PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs) >= 15) 
			&& 
			PlayerPrefs.GetString(GameEnums.Bike2UnLocked) == "true" && 
				PlayerPrefs.GetString(GameEnums.Bike3UnLocked) == "true" &&
				PlayerPrefs.GetString(GameEnums.Bike4UnLocked) == "true" &&
				PlayerPrefs.GetString(GameEnums.Bike5UnLocked) == "true" &&
				PlayerPrefs.GetString(GameEnums.Bike6UnLocked) == "true" && 
				PlayerPrefs.GetString(GameEnums.Bike7UnLocked) == "true" &&
				PlayerPrefs.GetString(GameEnums.Bike8UnLocked) == "true" &&
		
			lockTex3)
		{lockTex3.gameObject.SetActive(false);
		}
	}
	
	
	/// <summary>
	/// Clears the purchase lock, saves the bought product's flags and hides its button. checkLocks
	/// then hides any other button the new flags satisfy, e.g. bikes and levels also covers the
	/// all-bikes button.
	/// </summary>
	private  void purchaseSucceededEvent( GooglePurchase purchase )
	{
		onTimeclick = false;
		
		if(purchase.productId=="com.obrono.stuntzone.noads"){
		PlayerPrefs.SetString(gameConfigs.NoAdsDone, "true");
		lockTex1.gameObject.SetActive(false);
		}
		
		if(purchase.productId=="com.obrono.stuntzone.unlockallbikes"){
		PlayerPrefs.SetString(GameEnums.Bike2UnLocked, "true");
			PlayerPrefs.SetString(GameEnums.Bike3UnLocked, "true");
			PlayerPrefs.SetString(GameEnums.Bike4UnLocked, "true");
			PlayerPrefs.SetString(GameEnums.Bike5UnLocked, "true");
			PlayerPrefs.SetString(GameEnums.Bike6UnLocked, "true");
			PlayerPrefs.SetString(GameEnums.Bike7UnLocked, "true");
			PlayerPrefs.SetString(GameEnums.Bike8UnLocked, "true");
		lockTex2.gameObject.SetActive(false);
		}
		
		if(purchase.productId=="com.obrono.stuntzone.unlockallbikesandlevels"){
			// Exactly 15, the threshold checkLocks tests.
			PlayerPrefs.SetInt(GameEnums.TotalUnlockedLevs, 15);
			PlayerPrefs.SetString(GameEnums.Bike2UnLocked, "true");
			PlayerPrefs.SetString(GameEnums.Bike3UnLocked, "true");
			PlayerPrefs.SetString(GameEnums.Bike4UnLocked, "true");
			PlayerPrefs.SetString(GameEnums.Bike5UnLocked, "true");
			PlayerPrefs.SetString(GameEnums.Bike6UnLocked, "true");
			PlayerPrefs.SetString(GameEnums.Bike7UnLocked, "true");
			PlayerPrefs.SetString(GameEnums.Bike8UnLocked, "true");
		lockTex3.gameObject.SetActive(false);
		}
		
		checkLocks();
	}
	
	/// <summary>
	/// Releases the lock and queries inventory again, so a product the store already lists as owned
	/// is still restored.
	/// </summary>
	private void purchaseFailedEvent( string error , int errorcode)
	{
		onTimeclick = false;
		var skus = new string[]{ 
				"com.obrono.stuntzone.noads",
				"com.obrono.stuntzone.unlockallbikes",
				"com.obrono.stuntzone.unlockallbikesandlevels"
			};
			GoogleIAB.queryInventory( skus );
	}
	
	private void queryInventoryFailedEvent( string error )
	{
	}
	
	/// <summary>
	/// Writes the same flags as a purchase for each owned product, but hides buttons only through
	/// the final checkLocks.
	/// </summary>
	private void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
		Debug.Log( string.Format( "queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count ) );
		Prime31.Utils.logObject(purchases);
		Prime31.Utils.logObject(skus);
		foreach(GooglePurchase purchase in purchases){
			
			if(purchase.productId=="com.obrono.stuntzone.noads"){
		PlayerPrefs.SetString(gameConfigs.NoAdsDone, "true");
		}
		
		if(purchase.productId=="com.obrono.stuntzone.unlockallbikes"){
		PlayerPrefs.SetString(GameEnums.Bike2UnLocked, "true");
			PlayerPrefs.SetString(GameEnums.Bike3UnLocked, "true");
			PlayerPrefs.SetString(GameEnums.Bike4UnLocked, "true");
			PlayerPrefs.SetString(GameEnums.Bike5UnLocked, "true");
			PlayerPrefs.SetString(GameEnums.Bike6UnLocked, "true");
			PlayerPrefs.SetString(GameEnums.Bike7UnLocked, "true");
			PlayerPrefs.SetString(GameEnums.Bike8UnLocked, "true");
		}
		
		if(purchase.productId=="com.obrono.stuntzone.unlockallbikesandlevels"){
			PlayerPrefs.SetInt(GameEnums.TotalUnlockedLevs, 15);
			PlayerPrefs.SetString(GameEnums.Bike2UnLocked, "true");
			PlayerPrefs.SetString(GameEnums.Bike3UnLocked, "true");
			PlayerPrefs.SetString(GameEnums.Bike4UnLocked, "true");
			PlayerPrefs.SetString(GameEnums.Bike5UnLocked, "true");
			PlayerPrefs.SetString(GameEnums.Bike6UnLocked, "true");
			PlayerPrefs.SetString(GameEnums.Bike7UnLocked, "true");
			PlayerPrefs.SetString(GameEnums.Bike8UnLocked, "true");
		}
		
		}
		
		checkLocks();
	}
}
