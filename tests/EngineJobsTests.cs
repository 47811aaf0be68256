/*
 * Checks game-wide state holders against the start level: the character roster, the saved clear
 * flag, settings that outlive a level load, the int-backed save helpers, change notifications,
 * screen scaling and the one-instance rule, reading results from the captured console log.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class EngineJobsTests : GameTest {

	[Fact]
	public void RosterCountsEachNameOnceAndPrints(){
		Engine.Start("Logo");
		CharaRoot.Instance.addChara("alice");
		// The repeated name must not count twice, and removing a name never added leaves the count
		// alone, so the roster ends at 2.
		CharaRoot.Instance.addChara("alice");
		CharaRoot.Instance.addChara("bob");
		CharaRoot.Instance.removeChara("carol");
		Key(KeyCode.C);
		Assert.Equal(2, CharaRoot.Instance.CharaNum);
		Assert.Contains("chara num : 2\n0番目 : alice\n1番目 : bob\n", Log);
	}

	[Fact]
	public void ClearFlagSurvivesAQuitAndAFreshInstallIsNotCleared(){
		Engine.Start("Logo");
		Assert.False(ClearChecker.Instance.getIsClear());
		ClearChecker.Instance.Clear();
		ClearChecker.Instance.onLoad_ButtonGallery();
		Key(KeyCode.D);
		Assert.Contains("isClear : True", Log);
		Assert.Contains("load num : 1", Log);
		// Quitting and starting again drops in-memory state, so the flag can only come back from
		// the saved int.
		Engine.Quit();
		Engine.Start("Logo");
		Assert.True(ClearChecker.Instance.getIsClear());
		Assert.Equal(1, PlayerPrefs.GetInt("isClear"));
	}

	[Fact]
	public void SettingsOutliveALevelLoadAndASecondCopyRemovesItself(){
		Engine.Start("Logo");
		ConfigRoot first = ConfigRoot.Instance;
		first.messageSpeed = 0.5f;
		Run();
		Load("RegretStoreScene");
		// A second copy arriving in the new level is destroyed on the next frame; Unity's bool
		// test on a destroyed object gives false.
		ConfigRoot copy = new GameObject("copy").AddComponent<ConfigRoot>();
		Run();
		Assert.True(first);
		Assert.False(copy);
		Assert.Same(first, ConfigRoot.Instance);
		Assert.Equal(0.5f, ConfigRoot.Instance.messageSpeed);
	}

	[Fact]
	public void LocalSaveStoresBoolsAsInts(){
		LocalSave.SetBool("on", true);
		LocalSave.SetBool("off", false);
		LocalSave.SetInt("five", 5);
		Assert.Equal(1, LocalSave.GetInt("on"));
		Assert.Equal(0, LocalSave.GetInt("off"));
		// A stored 5 reads back as true, and a missing key gives false or the given default.
		Assert.True(LocalSave.GetBool("five"));
		Assert.False(LocalSave.GetBool("missing"));
		Assert.Equal(7, LocalSave.GetInt("missing", 7));
	}

	[Fact]
	public void NotificationObjectNotifiesChangesUntilDisposed(){
		List<int> notices = new List<int>();
		NotificationObject<int> value = new NotificationObject<int>(1);
		value.action += notices.Add;
		value.Value = 2;
		// Setting an equal value is silent and nothing is heard after Dispose, so only 2 and 3
		// arrive.
		value.Value = 2;
		value.Value = 3;
		value.Dispose();
		value.Value = 4;
		Assert.Equal(new[] { 2, 3 }, notices);
	}

	[Fact]
	public void ScreenScaleShrinksOnlyTallScreens(){
		Engine.Start("Logo");
		Run();
		Assert.Equal(1280, Screen.width);
		Assert.Equal(720, Screen.height);
		Engine.Quit();
		// A 1536 by 2048 portrait screen is expected to be halved to 768 by 1024 while 1280 by 720
		// was kept; the last line restores the size for later tests.
		Screen.SetResolution(1536, 2048, true, 15);
		Engine.Start("Logo");
		Run();
		Assert.Equal(768, Screen.width);
		Assert.Equal(1024, Screen.height);
		Screen.SetResolution(1280, 720, true, 15);
	}

	[Fact]
	public void SingletonIsFoundLazilyAndASecondDestroysItsObject(){
		Engine.Start("Logo");
		FadeCamera first = SingletonMonoBehaviour<FadeCamera>.Instance;
		Assert.Equal("FadeCamera", first.name);
		GameObject second = new GameObject("second");
		second.AddComponent<FadeCamera>();
		Run();
		Assert.False(second);
		Assert.Same(first, SingletonMonoBehaviour<FadeCamera>.Instance);
	}
}
