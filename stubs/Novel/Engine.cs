// Stand-in for the novel engine's core (outside code that can't be had here): scenario lines,
// tags, images, messages and the status flags, with only the members that src/ calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

namespace Novel {
	public static class NovelSingleton {
		public static GameManager GameManager {
			get { return (GameManager)UnityEngine.Object.FindObjectOfType(typeof(GameManager)); }
		}
	}

	public static class StatusManager {
		public static bool enableNextOrder = true;
		public static bool enableClickOrder = true;
		public static bool inUiClick;
		public static bool FlagSkiiping;
		public static bool FlagAuto;
		public static bool isMessageShowing;
	}

	public static class GameSetting {
		public const string PATH_AUDIO_VOICE = "novel/data/voice/";
	}

	public class Scene {
		public float MessageSpeed;
	}

	public abstract class AbstractComponent {
		public List<string> arrayVitalParam = new List<string>();
		public Dictionary<string, string> originalParam = new Dictionary<string, string>();
		public Dictionary<string, string> param;
		public GameManager gameManager;
		public CompleteDelegate finishAnimationDeletgate;

		public AbstractComponent(){
			finishAnimationDeletgate = new CompleteDelegate(finishAnimation);
		}

		public abstract void start();

		public virtual void finishAnimation(){
		}
	}

	/// <summary>Runs the scenario handed to it, one tag or message a line.</summary>
	public class GameManager : MonoBehaviour {
		public ImageManager imageManager = new ImageManager();
		public AudioManager audioManager;
		public Scene scene = new Scene();
		private string[] lines = new string[0];
		private int lineIndex;
		private string message;
		private float typed;

		void Awake () {
			audioManager = gameObject.AddComponent<AudioManager>();
			StatusManager.enableNextOrder = true;
			StatusManager.isMessageShowing = false;
		}

		void Start () {
			nextOrder();
		}

		public void loadScenario(string text){
			lines = text.Split('\n').Select(l => l.Trim()).Where(l => l != "").ToArray();
		}

		// A message is typed at scene.MessageSpeed seconds a character, then printed whole, and
		// the story waits for a click.
		void Update () {
			if(!StatusManager.isMessageShowing) return;
			typed += Time.deltaTime / scene.MessageSpeed;
			if(typed >= message.Length){
				StatusManager.isMessageShowing = false;
				StatusManager.enableNextOrder = true;
				Debug.Log(message);
			}
		}

		public void nextOrder(){
			if(StatusManager.isMessageShowing) return;
			StatusManager.enableClickOrder = true;
			if(lineIndex >= lines.Length) return;
			string line = lines[lineIndex++];
			if(line.StartsWith("[")){
				startTag(line);
			}else{
				message = line;
				typed = 0;
				scene.MessageSpeed = 0.02f;
				StatusManager.isMessageShowing = true;
			}
		}

		public void clickNextOrder(){
			if(StatusManager.enableClickOrder && StatusManager.enableNextOrder) nextOrder();
		}

		/// <summary>Starts Novel.(Name)Component with the tag's values over its originalParam; a tag with no component is only logged.</summary>
		public void startTag(string tag){
			Debug.Log(tag);
			string name = Regex.Match(tag, @"\w+").Value;
			Type type = Type.GetType("Novel." + char.ToUpper(name[0]) + name.Substring(1) + "Component");
			if(type == null) return;
			AbstractComponent component = (AbstractComponent)Activator.CreateInstance(type);
			component.gameManager = this;
			component.param = new Dictionary<string, string>(component.originalParam);
			foreach(Match m in Regex.Matches(tag, @"(\w+)=(""([^""]*)""|[^\s\]]*)")){
				component.param[m.Groups[1].Value] = m.Groups[3].Success ? m.Groups[3].Value : m.Groups[2].Value;
			}
			component.start();
		}
	}

	/// <summary>Sound is a device and isn't rebuilt: a stop is printed, and completes after its time.</summary>
	public class AudioManager : MonoBehaviour {
		public void stopAudio(string path, AudioType type, float time, CompleteDelegate complete){
			Debug.Log("stop " + type + " : " + path);
			iTween.Run(gameObject, null, time, null, () => complete());
		}
	}

	public class ImageManager {
		private Dictionary<string, Image> images = new Dictionary<string, Image>();

		public void addImage(Image image){
			images[image.getParam("name")] = image;
		}
		public Image getImage(string name){
			return images[name];
		}
		public List<string> getImageNameByTag(string tag){
			return images.Keys.Where(name => images[name].getParam("tag") == tag).ToList();
		}
	}

	public class Image {
		private Dictionary<string, string> param;
		private ImageObject imageObject;

		public Image(Dictionary<string, string> param){
			this.param = param;
			imageObject = new GameObject(param["name"]).AddComponent<ImageObject>();
			imageObject.gameObject.AddComponent<SpriteRenderer>().enabled = false;
			setStorage(param["storage"]);
			setPosition(float.Parse(param["x"]), float.Parse(param["y"]), float.Parse(param["z"]));
		}

		public string getParam(string key){
			return param[key];
		}
		public ImageObject getObject(){
			return imageObject;
		}
		public void setStorage(string storage){
			param["storage"] = storage;
			imageObject.GetComponent<SpriteRenderer>().sprite = new Sprite { name = storage };
		}
		public void setPosition(float x, float y, float z){
			imageObject.transform.position = new Vector3(x, y, z);
		}
		public void show(float time, string type){
			imageObject.GetComponent<SpriteRenderer>().enabled = true;
			iTween.Run(imageObject.gameObject, null, time, null, () => imageObject.finish(ref imageObject.finishAnimationDelegate));
		}
		public void animPosition(Vector3 position, float time, float type, string ease){
			iTween.MoveTo(imageObject.gameObject, position, time);
			iTween.Run(imageObject.gameObject, null, time, null, () => imageObject.finish(ref imageObject.animCompleteDeletgate));
		}
	}

	/// <summary>The image on screen; each delegate is called once, when its animation ends.</summary>
	public class ImageObject : MonoBehaviour {
		public CompleteDelegate animCompleteDeletgate;
		internal CompleteDelegate finishAnimationDelegate;

		public void setFinishAnimationDelegate(CompleteDelegate complete){
			finishAnimationDelegate = complete;
		}

		internal void finish(ref CompleteDelegate complete){
			CompleteDelegate call = complete;
			complete = null;
			if(call != null) call();
		}
	}

	/// <summary>The engine's image_new tag: defines an image that the other tags look up.</summary>
	public class Image_newComponent : AbstractComponent {
		public Image_newComponent(){
			originalParam = new Dictionary<string, string>(){
				{"name", string.Empty}, {"storage", string.Empty}, {"tag", string.Empty}, {"x", "0"}, {"y", "0"}, {"z", "0"}
			};
		}

		public override void start(){
			gameManager.imageManager.addImage(new Image(param));
			gameManager.nextOrder();
		}
	}

	/// <summary>Changes an image's storage, then goes on as image_show does.</summary>
	public class Image_modComponent : AbstractComponent {
		public Image_modComponent(){
			originalParam = new Dictionary<string, string>(){
				{"name", string.Empty}, {"storage", string.Empty}, {"time", "1"}, {"wait", "true"}
			};
		}

		public override void start(){
			Image image = gameManager.imageManager.getImage(param["name"]);
			image.setStorage(param["storage"]);
			if(param["wait"] == "false"){
				gameManager.nextOrder();
			}else{
				iTween.Run(image.getObject().gameObject, null, float.Parse(param["time"]), null, () => finishAnimation());
			}
		}

		// Goes on only where nothing else holds the story, such as an image_show that waits.
		public override void finishAnimation(){
			gameManager.clickNextOrder();
		}
	}
}
