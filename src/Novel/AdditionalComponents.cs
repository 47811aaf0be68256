using UnityEngine;
using Novel;
using Soomla.Store;

namespace Novel {
	/// <summary>
	/// Script tag that marks the game cleared, which unlocks the gallery, and then continues the
	/// scenario.
	/// </summary>
	public class Unlock_galleryComponent : AbstractComponent {

		public override void start(){

			ClearChecker.Instance.Clear();
			gameManager.nextOrder();
		}
	}
}

namespace Novel {
		public class Mod_gallery_buttonComponent : AbstractComponent {
		
		public override void start(){
			// The title's gallery button image is swapped only after a clear; otherwise the button
			// is left unchanged and the scenario goes on.
			if(ClearChecker.Instance.getIsClear() == true)
			{
				gameManager.startTag("[image_mod name=\"button_Gallery\" storage=\"title_Gallery\"]");
			}else{
				gameManager.nextOrder();
			}
		}
	}
}

namespace Novel {
		public class OpengalleryComponent : AbstractComponent {
		
		public override void start(){

			// The prefab is loaded through Resources, so it must stay at this path under a
			// Resources folder.
			GameObject.Instantiate(Resources.Load("novel/data/prefab/GalleryPrefab"), Vector3.zero, Quaternion.identity);
			
			gameManager.nextOrder();
		}
	}
}

namespace Novel {
		public class Go2storeComponent : AbstractComponent {
		
		public override void start(){
			float time = 1.0f;

			// The scene change and store buttons wait for the fade callbacks, but nextOrder below
			// runs right away.
			SingletonMonoBehaviour<FadeCamera>.Instance.FadeOut(time, () =>{
				Application.LoadLevel("RegretStoreScene");
				SingletonMonoBehaviour<FadeCamera>.Instance.FadeIn(time, () => {
					RegretStoreScript.getInstance().showButton();
				});
			});
			gameManager.nextOrder();
		}
	}
}

namespace Novel {
		public class Checkflg_firststoryComponent : AbstractComponent {
		
		public override void start(){

			Debug.Log("check first story flg");
			Debug.Log("store num : " + StoreInventory.GetItemBalance(RegretStoreAsset.BANANA_ITEM_ID));
			
			// Owning at least one banana jumps to scene1_01; otherwise the scenario returns to
			// the title.
			if(StoreInventory.GetItemBalance(RegretStoreAsset.BANANA_ITEM_ID) >= 1)
			{
				gameManager.startTag("[jump file=#scene1_01 scene=new]");
			}else{
				gameManager.startTag("[jump file=title scene=new]");
			}
			
			
			gameManager.nextOrder();		
		}
	}
}
