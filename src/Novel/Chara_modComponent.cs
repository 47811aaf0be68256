/*
 * Adds the named character to CharaRoot and, if the character count grew, slides every listed
 * character to a slot set by the new count before the inherited image_mod step runs. When any
 * character's move finishes, finishAnimation runs and advances the script.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Novel{
	public class Chara_modComponent : Image_modComponent {

		public Chara_modComponent(){

		}

		public override void start(){

			int beforeCharaNum = CharaRoot.Instance.CharaNum;


			CharaRoot.Instance.addChara(param["name"]);

			int afterCharaNum = CharaRoot.Instance.CharaNum;

			// An unchanged count means the list did not grow, so the characters keep their
			// positions and only the inherited step runs.
			if(beforeCharaNum == afterCharaNum){
				base.start();
				return;
			}


			//キャラ人数に合わせてアニメーションさせる
			switch(CharaRoot.Instance.CharaNum){
			// The slots are symmetric: one character at x 0, two at -3 and 3, three at -5, 0 and
			// 5. A fourth character is only logged and nobody moves.
			case 1:
				CharaMove(CharaRoot.Instance.CharaNameList[0],0.0f,true);
				break;
			case 2:
				CharaMove(CharaRoot.Instance.CharaNameList[0],-3.0f,false);
				CharaMove(CharaRoot.Instance.CharaNameList[1],3.0f,false);
				break;
			case 3:
				CharaMove(CharaRoot.Instance.CharaNameList[0],-5.0f,false);
				CharaMove(CharaRoot.Instance.CharaNameList[1],0.0f,false);
				CharaMove(CharaRoot.Instance.CharaNameList[2],5.0f,false);
				break;

			default:
				Debug.Log("chara num エラー");
				break;
			}

			base.start();


		}

		public void CharaMove(string name,float  posX,bool firstShow = false){
			List<string> nameList = new List<string>();
			nameList.Add(name);

			foreach(string imageName in nameList){
				Image image = gameManager.imageManager.getImage(imageName);
				float y = -0.1f;
				float z = 0.0f;
				float time = 1.0f;
				float type = 1.0f;
				image.getObject().animCompleteDeletgate = new CompleteDelegate(finishAnimation);

				// A character that appears for the first time passes 0 instead of 1 as the fourth
				// animPosition argument.
				if(firstShow){
					image.animPosition(new Vector3(posX,y,z),time,0.0f,"easeInOutCirc");
				}else{
					image.animPosition(new Vector3(posX,y,z),time,type,"easeInOutCirc");
				}


			}

		}
		public override void finishAnimation(){
			gameManager.nextOrder();
		}
	}
}
