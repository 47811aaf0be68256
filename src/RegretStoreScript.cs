/*
 * Purchase button for the single non-consumable good in RegretStoreAsset. One instance survives
 * scene loads and stays hidden outside the store scene unless shown again. Start registers store
 * event handlers and initialises the store. A tap or click buys the item until a purchase or
 * successful restore marks it owned and swaps in bananaSprite1.
 */
using UnityEngine;
using System.Collections.Generic;
using Soomla.Store;

public class RegretStoreScript : MonoBehaviour
{
	public Sprite bananaSprite0;
	public Sprite bananaSprite1;

	bool purchased;

	/// <summary>
	/// Set by the first Awake; getInstance returns null until then.
	/// </summary>
	static RegretStoreScript instance = null;

	public static RegretStoreScript getInstance(){
		return instance;
	}

	void Awake(){
		if(instance == null){
			instance = this;
			DontDestroyOnLoad(this.gameObject);
		}else{
			// Later copies are destroyed, so only the first button persists.
			Destroy(this.gameObject);
		}
		if(Application.loadedLevelName!="RegretStoreScene"){
			hideButton();
		}
	}

	public void showButton(){
		gameObject.GetComponent<SpriteRenderer>().enabled=true;
		gameObject.GetComponent<BoxCollider2D>().enabled=true;
	}
	public void hideButton(){
		gameObject.GetComponent<SpriteRenderer>().enabled=false;
		gameObject.GetComponent<BoxCollider2D>().enabled=false;
	}

	// Use this for initialization
	void Start ()
	{
		// Handlers are attached before Initialize, so events raised during initialisation reach
		// them.
		StoreEvents.OnSoomlaStoreInitialized += OnSoomlaStoreInitialized;
		StoreEvents.OnMarketPurchase += OnMarketPurchase;
		StoreEvents.OnRestoreTransactionsFinished += OnRestoreTransactionsFinished;
		
		SoomlaStore.Initialize (new RegretStoreAsset ());
	}

	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetMouseButtonDown (0)) {
		}
		if(Input.touchCount==1){
			//クリックしてるかどうか
			if(Input.GetTouch(0).phase==TouchPhase.Began){
				//クリックした位置にコライダーがあるかどうか
				Vector3 worldPoint = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
				Collider2D collider2D = Physics2D.OverlapPoint(worldPoint);
				if(collider2D){
					// A downward ray from the touch point gives the collider whose name is
					// compared with this object's.
					RaycastHit2D hit2D = Physics2D.Raycast(worldPoint,-Vector2.up);
					//何かコライダーがある。
					//コライダーが自分のものかどうか
					if(hit2D.transform.name==this.name){
						//購入処理
						purchase();
					}
				}
			}
		}
	}

	void OnMouseDown ()
	{
		print ("purchase button clicked");
		purchase ();
	}

	private void purchase(){
		// Once purchased is set, taps do nothing; BuyItem exceptions are only logged.
		if (!purchased) {
			try {
				//売る
				StoreInventory.BuyItem (RegretStoreAsset.BANANA_ITEM_ID);
			} catch (System.Exception e) {
				Debug.Log ("Exception : " + e.Message);
			}
		}
	}

	public void OnSoomlaStoreInitialized ()
	{
		// Billing runs in the background from store readiness until OnDestroy stops it.
		SoomlaStore.StartIabServiceInBg ();
	}

	void OnDestroy ()
	{
		SoomlaStore.StopIabServiceInBg ();
	}

	public void OnMarketPurchase (PurchasableVirtualItem pvi, string purchaseToken, Dictionary<string,string> payload)
	{
		//購入成功
		//call back関数
		Debug.Log ("購入成功");
		// With only one good in the store, any market purchase marks the button as bought.
		purchased = true;
		renderer.GetComponent<SpriteRenderer> ().sprite = bananaSprite1;
	}

	public void OnRestoreTransactionsFinished (bool success)
	{
		//リストア処理
		if (success) {
			//リストア成功
			if (StoreInventory.GetItemBalance (RegretStoreAsset.BANANA_ITEM_ID) >= 1) { //他の機器で購入してたら
				//購入したアイテムをもとの世界に復元してください
				purchased = true;
				renderer.GetComponent<SpriteRenderer> ().sprite = bananaSprite1;

				Debug.Log ("リストア成功 : 購入済み");
			} else {
				Debug.Log ("リストア成功 : 未購入");
			}
		} else {
			//リストア失敗
			Debug.Log ("リストア失敗");
		}

	}


}
