/*
 * Leaves the store for the Player scene. Space switches at once. A touch or press on this object
 * fades out, switches, then fades in. Switching first hides the persistent purchase button.
 */
using UnityEngine;
using Soomla.Store;

public class StoreBackToTitle : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		Debug.Log ("store num : " + StoreInventory.GetItemBalance (RegretStoreAsset.BANANA_ITEM_ID));
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetMouseButtonDown (0)) {
		}
		if (Input.GetKeyDown (KeyCode.Space)) {
			changeScene ();
		}

		if (Input.touchCount > 0) {
			Touch touch = Input.GetTouch (0);
			Vector2 worldPoint = Camera.main.ScreenToWorldPoint (touch.position);

			// Only a touch ending in the Canceled phase counts; a zero-length ray hits the
			// collider under the point.
			if (touch.phase == TouchPhase.Canceled) {
				//クリックしたworld座標を取得
				//レイキャスト使用
				print ("worldPoint.x : " + worldPoint.x);
				print ("worldPoint.y : " + worldPoint.y);
				RaycastHit2D hit2D = Physics2D.Raycast (worldPoint, Vector2.zero);
				//何かコライダーがある。
				//コライダーが自分のものかどうか
				if (hit2D.collider != null && hit2D.transform.name == this.name) {
					float time = 1f;
					// The load happens inside the fade-out callback, so the new scene appears
					// after the screen is dark.
					SingletonMonoBehaviour<FadeCamera>.Instance.FadeOut (time, () => {
						changeScene();
						SingletonMonoBehaviour<FadeCamera>.Instance.FadeIn (time, () => {
						});
					});
				}
			}
		}
	}

	void changeScene(){
		RegretStoreScript.getInstance().hideButton();
		Application.LoadLevel ("Player");
	}

	//Tapされたために識別子がタッチダウンしたあとでの処理
	void OnMouseDown ()
	{
		print ("store back button on mosue down");
		float time = 1f;
		SingletonMonoBehaviour<FadeCamera>.Instance.FadeOut (time, () => {
			changeScene();
			SingletonMonoBehaviour<FadeCamera>.Instance.FadeIn (time, () => {
			});
		});
	}
}
