/*
 * Adds the named character to CharaRoot, slides every listed character to a slot set by the new
 * count, then runs the inherited show step for the requested image.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Novel{
	public class Chara_showComponent : Image_showComponent {

		public Chara_showComponent(){

		}

		public override void start(){
			// There is no before/after count check here, so the layout is recomputed and animated
			// on every call, even for a name already listed.
			CharaRoot.Instance.addChara(param["name"]);

			//キャラ人数に合わせてアニメーションさせる
			switch(CharaRoot.Instance.CharaNum){
			case 1:
				CharaMove(CharaRoot.Instance.CharaNameList[0],0.0f);
				break;
			case 2:
				CharaMove(CharaRoot.Instance.CharaNameList[0],-3.0f);
				CharaMove(CharaRoot.Instance.CharaNameList[1],3.0f);
				break;
			case 3:
				CharaMove(CharaRoot.Instance.CharaNameList[0],-5.0f);
				CharaMove(CharaRoot.Instance.CharaNameList[1],0.0f);
				CharaMove(CharaRoot.Instance.CharaNameList[2],5.0f);
				break;

			default:
				Debug.Log("chara num エラー");
				break;
			}


			base.start();

		}

		public void CharaMove(string name,float  posX){
			List<string> nameList = new List<string>();
			nameList.Add(name);

			foreach(string imageName in nameList){
				Image image = gameManager.imageManager.getImage(imageName);
				float y = -0.1f;
				float z = 0.0f;
				float time = 1.0f;
				float type = 1.0f;
				image.getObject().animCompleteDeletgate = new CompleteDelegate(finishAnimation);
				image.animPosition(new Vector3(posX,y,z),time,type,"easeInOutCirc");
			}

		}
		/// <summary>
		/// This replaces the base finishAnimation, which advances only when wait is "true". Here a
		/// finished move always advances the script with nextOrder.
		/// </summary>
		public override void finishAnimation(){
			gameManager.nextOrder();
		}
	}
}
