/*
 * Turns a mouse release on this object into novel progress: skip and auto modes are cancelled,
 * then a message still being shown is sped up, or the next order runs if enabled.
 */
using UnityEngine;
using Novel;

public class PlaneEvent : MonoBehaviour
{
		GameManager gameManager;

		// Use this for initialization
		void Start ()
		{
				gameManager = NovelSingleton.GameManager;
		}
	
		// Update is called once per frame
		void Update ()
		{

		}

		void OnMouseDown ()
		{
		}

		void OnMouseUp ()
		{
				// The flag is reset, so only the one release after a UI click is swallowed.
				if (StatusManager.inUiClick) {
						// UIクリックのとき
						StatusManager.inUiClick = false;
						return;
				}
				
				GameManager manager = NovelSingleton.GameManager;
				if (StatusManager.FlagSkiiping) {
						StatusManager.FlagSkiiping = false;
				}
				if (StatusManager.FlagAuto) {
						StatusManager.FlagAuto = false;
				}

				if (StatusManager.isMessageShowing) {
						//メッセージが表示されている最中にクリックした場合
						manager.scene.MessageSpeed = 0.001f;
				} else {
						if (StatusManager.enableClickOrder) {
								manager.clickNextOrder ();
						}
				}
		}
}
