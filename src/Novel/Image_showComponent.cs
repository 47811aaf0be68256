/*
 * Places and reveals one image, or every image with a given tag, using coordinates from the
 * command or, if those are absent, from the image's own settings. With wait "true" the end of the
 * first image's animation re-enables and advances the script. Otherwise the script advances once,
 * after all images are shown.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Novel{
	public class Image_showComponent : AbstractComponent {

		public Image_showComponent(){
			arrayVitalParam = new List<string>();
			originalParam = new Dictionary<string,string>(){
				{"name",string.Empty},
				{"tag",string.Empty},
				{"x",string.Empty},
				{"y",string.Empty},
				{"z",string.Empty},
				{"time", "1"},
				{"wait","true"},
				{"type","linear"}
			};
		}

		public override void start(){

			string name = param["name"];
			string tag = param["tag"];
			bool execAnimation = true;

			List<string> nameList = new List<string>();
			// A non-empty tag takes priority over name.
			if(tag != string.Empty){
				//指定されたタグ名でイメージ全部を表示させる場合
				nameList = gameManager.imageManager.getImageNameByTag(tag);
			}else{
				nameList.Add(name);
			}

			foreach(string imageName in nameList){
				Image image = gameManager.imageManager.getImage(imageName);
				//x,y,z座標は指定がなければ画像側の設定値を使う。

				float x = param["x"] != string.Empty ? float.Parse(param["x"]) : float.Parse(image.getParam("x"));
				float y = param["y"] != string.Empty ? float.Parse(param["y"]) : float.Parse(image.getParam("y"));
				float z = param["z"] != string.Empty ? float.Parse(param["z"]) : float.Parse(image.getParam("z"));
				float time = float.Parse(param["time"]);
				string type = param["type"];

				image.setPosition(x,y,z);

				StatusManager.enableNextOrder = false;
				// Without wait the script is advanced once, after the loop.
				if(param["wait"] == "false"){
					StatusManager.enableNextOrder = true;
				}else{

					// Only the first image in the loop gets the finish delegate, so three tagged
					// images advance the script once, not three times.
					if(execAnimation){
						execAnimation = false;
						image.getObject().setFinishAnimationDelegate(finishAnimationDeletgate);
					}
				}

				// Once the game is cleared, an image_mod command swaps the gallery button's
				// storage to title_Gallery before the button is shown.
				if(tag == "button" &&  imageName == "button_Gallery" && ClearChecker.Instance.getIsClear() ){
					gameManager.startTag("[image_mod name=\"button_Gallery\" storage=\"title_Gallery\"]");
				}

				image.show(time,type);

			}

			if(param["wait"] == "false"){
				gameManager.nextOrder();
			}

		}

		public override void finishAnimation(){
			if(param["wait"] == "true"){
				StatusManager.enableNextOrder= true;
				gameManager.clickNextOrder();
			}
		}
	}
}
