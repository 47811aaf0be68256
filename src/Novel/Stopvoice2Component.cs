/*
 * Stops voice audio, either a named file or an empty path, fading over time seconds. The script
 * advances immediately or when the stop completes.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Novel{
	public class Stopvoice2Component : AbstractComponent{

		public Stopvoice2Component(){
			arrayVitalParam = new List<string>();
			originalParam = new Dictionary<string,string>(){
				{"storage",string.Empty},
				{"time", "0"},//何秒で音楽を止めるか
				{"wait","true"}
			};
		}

		private bool endComplete = false;

		public override void start () {
			StatusManager.enableNextOrder = false;

			string storage = param["storage"];
			float levelTime = float.Parse(param["time"]);
			CompleteDelegate complete = new CompleteDelegate(this.complete);

			if(storage != string.Empty){
				string fullPath = GameSetting.PATH_AUDIO_VOICE + storage;
				gameManager.audioManager.stopAudio(fullPath,AudioType.Voice,levelTime,complete);
			}else{
				gameManager.audioManager.stopAudio(string.Empty, AudioType.Voice, levelTime, complete);
			}


			// Any wait value other than exactly "true" advances the script here at once, and
			// complete then does nothing.
			if(param["wait"] != "true"){
				StatusManager.enableNextOrder = true;
				gameManager.nextOrder();
			}

		}

		public void complete(){
			if(param["wait"] == "true"){
				// endComplete makes sure a repeated completion callback advances the script only
				// once.
				if(!endComplete){
					endComplete = true;
					StatusManager.enableNextOrder = true;
					gameManager.nextOrder();
				}
			}
		}

	}
}
