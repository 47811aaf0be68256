// The start: does the host's part. It builds each level as the editor's scene would hold it,
// from the game's classes and the stand-ins, then plays the game from typed input.
using System;
using System.IO;
using System.Reflection;
using Novel;
using UnityEngine;

public static class Levels {

	/// <summary>Registers the levels and the gallery prefab; the story plays the given scenario.</summary>
	public static void Register(string scenario){
		// FadeCamera and SoundManager mark themselves kept in their own Start, on the first frame,
		// so they outlive the later level loads.
		Engine.levels["Logo"] = () => {
			new GameObject("FadeCamera").AddComponent<FadeCamera>();
			GameObject sound = new GameObject("SoundManager");
			sound.AddComponent<AudioSource>();
			SoundManager soundManager = sound.AddComponent<SoundManager>();
			// Sixteen entries fill both arrays that SoundManager sizes at 16. The index in each
			// name shows in the printed play line, so "circleCall3" comes from PlayCircleCall(3).
			for(int i = 0; i < 16; i++){
				soundManager.circleCalls[i] = new AudioClip { name = "circleCall" + i };
				soundManager.titleCalls[i] = new AudioClip { name = "titleCall" + i };
			}
			new GameObject("CharaRoot").AddComponent<CharaRoot>();
			new GameObject("ConfigRoot").AddComponent<ConfigRoot>();
			new GameObject("ClearChecker").AddComponent<ClearChecker>();
			GameObject store = new GameObject("StoreButton");
			RegretStoreScript storeScript = StoreButton(store);
			storeScript.bananaSprite0 = store.GetComponent<SpriteRenderer>().sprite;
			storeScript.bananaSprite1 = new Sprite { name = "banana1" };
			new GameObject("ScreenScale").AddComponent<ScreenScale>();
			Serialize(new GameObject("CircleLogo").AddComponent<CircleLogo>(), "maskTexture", new Texture { name = "mask" });
		};
		Engine.levels["Player"] = () => {
			GameObject plane = new GameObject("Plane");
			plane.transform.position = new Vector3(0, 0, 100);
			// At 100 pixels a unit, 12.8 by 7.2 covers the whole 1280 by 720 screen. At z 100 the
			// plane loses to any collider with a smaller z, since point tests take the smallest z
			// first.
			plane.AddComponent<BoxCollider2D>().size = new Vector2(12.8f, 7.2f);
			plane.AddComponent<PlaneEvent>();
			// AddComponent has run Awake but not Start, so the scenario from args[0] is in place
			// before Start calls nextOrder on the next frame.
			new GameObject("GameManager").AddComponent<GameManager>().loadScenario(File.ReadAllText(scenario));
		};
		Engine.levels["RegretStoreScene"] = () => {
			GameObject back = new GameObject("BackButton");
			// World (-5, 3) is screen (140, 660); with the default 1 by 1 box, a click within 50
			// pixels each way of that point hits it.
			back.transform.position = new Vector3(-5, 3, 0);
			back.AddComponent<BoxCollider2D>();
			back.AddComponent<StoreBackToTitle>();
		};
		// Resources.Load of this path returns the Prefab, and each Instantiate calls Gallery for a
		// new tree.
		Resources.entries["novel/data/prefab/GalleryPrefab"] = new Prefab { build = Gallery };
	}

	/// <summary>
	/// The sprite and collider are added before the script, so they already exist when AddComponent
	/// runs the script's Awake.
	/// </summary>
	public static RegretStoreScript StoreButton(GameObject store){
		store.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "banana0" };
		store.AddComponent<BoxCollider2D>();
		return store.AddComponent<RegretStoreScript>();
	}

	// Pages 12.8 apart with one picture each; the strip comes first, so it reads a click before
	// the pictures do.
	static GameObject Gallery(){
		GameObject root = new GameObject("GalleryRoot") { tag = "GalleryRoot" };
		Serialize(root.AddComponent<GalleryRoot>(), "flickInterval", 1f);
		Transform[] pages = new Transform[4];
		for(int i = 0; i < 4; i++){
			pages[i] = new GameObject("Page" + i).transform;
			pages[i].localPosition = new Vector3(12.8f * i, 0, 0);
			GameObject picture = new GameObject("Picture" + i);
			picture.transform.parent = pages[i];
			picture.transform.localPosition = new Vector3(0, 0.5f, 0);
			picture.transform.localScale = new Vector3(0.5f, 0.5f, 1);
			picture.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "picture" + i };
			picture.AddComponent<BoxCollider2D>().size = new Vector2(12.8f, 7.2f);
			Serialize(picture.AddComponent<GalleryImage>(), "diffImages", new[] { new Sprite { name = "picture" + i + "a" }, new Sprite { name = "picture" + i + "b" } });
		}
		// Parenting keeps each page's localPosition, so once Instantiate moves the root, page i
		// sits at the root's position plus 12.8·i.
		foreach(Transform page in pages) page.parent = root.transform;
		return root;
	}

	// Sets a private [SerializeField] field, as the editor does.
	static void Serialize(object target, string field, object value){
		// Only fields declared on the object's own class are found; a wrong name gives null, and
		// this line throws.
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
	}
}

public static class Program {
	const float step = 1 / 60f;

	public static void Main(string[] args){
		PlayerPrefs.path = Environment.GetEnvironmentVariable("PLAYER_PREFS") ?? "PlayerPrefs.txt";
		Levels.Register(args[0]);
		Engine.Start("Logo");
		string line;
		while((line = Console.ReadLine()) != null){
			string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if(word.Length == 0 || word[0].StartsWith("#")) continue;
			try {
				Run(word, line.Trim());
			} catch(Exception) {
				Console.WriteLine("can't read: " + line);
			}
		}
		Engine.Quit();
	}

	static void Run(string[] word, string line){
		Func<int, float> n = i => float.Parse(word[i]);
		switch(word[0]){
		case "wait":
			// "wait 1.5" runs 90 frames; a wait under one sixtieth of a second still runs one.
			for(int i = 0; i < n(1) * 60; i++) Engine.Frame(step);
			break;
		case "key":
			Input.keysDown.Add(Enum.Parse<KeyCode>(word[1]));
			Engine.Frame(step);
			break;
		case "click":
			Drag(n(1), n(2), n(1), n(2), 0);
			break;
		case "drag":
			Drag(n(1), n(2), n(3), n(4), 10);
			break;
		case "touch":
			Input.touches = new[] { new Touch { phase = Enum.Parse<TouchPhase>(word[1]), position = new Vector2(n(2), n(3)) } };
			Engine.Frame(step);
			break;
		case "tag":
			// Substring(4) drops "tag " and keeps the rest, inner spaces included. With no
			// GameManager the lookup gives null, and the line is reported.
			NovelSingleton.GameManager.startTag(line.Substring(4));
			Engine.Frame(step);
			break;
		case "load":
			// LoadLevel only queues the name; the swap happens at the end of this frame.
			Application.LoadLevel(word[1]);
			Engine.Frame(step);
			break;
		default:
			throw new FormatException();
		}
	}

	/// <summary>Presses at one screen point, moves there over the given frames and releases at the other.</summary>
	public static void Drag(float x0, float y0, float x1, float y1, int frames){
		Input.mouseHeld = true;
		// Runs frames+1 held frames. The first, at t = 0, raises the press at the start point;
		// with 10 frames, frame 5 is at the midpoint.
		for(int i = 0; i <= frames; i++){
			float t = frames == 0 ? 1 : (float)i / frames;
			Input.mousePosition = new Vector3(x0 + (x1 - x0) * t, y0 + (y1 - y0) * t, 0);
			Engine.Frame(step);
		}
		// The release frame sends OnMouseUp to the object hit at the start, if any, wherever the
		// pointer is now.
		Input.mouseHeld = false;
		Engine.Frame(step);
	}
}
