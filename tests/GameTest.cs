using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the game afresh through the start's levels, with its own saved settings.</summary>
public abstract class GameTest : IDisposable {
	readonly StringWriter output = new StringWriter();
	readonly string scenario = Path.GetTempFileName();
	protected string Log { get { return output.ToString(); } }

	protected GameTest(){
		Engine.Quit();
		Console.SetOut(output);
		PlayerPrefs.path = Path.GetTempFileName();
		Levels.Register(scenario);
	}

	public void Dispose(){
		Engine.Quit();
	}

	/// <summary>Starts the first level, then the story level on these scenario lines.</summary>
	protected void Story(params string[] lines){
		File.WriteAllLines(scenario, lines);
		Engine.Start("Logo");
		Run();
		Load("Player");
	}

	protected void Load(string level){
		Application.LoadLevel(level);
		Run();
		Run();
	}

	/// <summary>Runs the frames of the given seconds at 60 a second, and one at least.</summary>
	protected void Run(float seconds = 0){
		for(int i = 0; i <= seconds * 60; i++) Engine.Frame(1 / 60f);
	}

	protected void Key(KeyCode key){
		Input.keysDown.Add(key);
		Run();
	}

	protected void Click(float x, float y){
		Program.Drag(x, y, x, y, 0);
	}
}
