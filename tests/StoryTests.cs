/*
 * Runs short scenarios in the story level and checks what each game tag does to image positions,
 * stored params, saved flags and when the story moves on. Next clicks and waits 1.1 s so
 * transitions finish before each check.
 */
using Novel;
using UnityEngine;
using Xunit;

/// <summary>The game's script tags and the story click, as a scenario in the story level joins them.</summary>
public class StoryTests : GameTest {
	/// <summary>
	/// Four images tagged chara, declared but not shown, so chara_show and chara_mod decide the
	/// layout.
	/// </summary>
	const string Images = "[image_new name=a storage=a tag=chara]\n[image_new name=b storage=b tag=chara]\n[image_new name=c storage=c tag=chara]\n[image_new name=d storage=d tag=chara]";

	static Image Image(string name){
		return NovelSingleton.GameManager.imageManager.getImage(name);
	}

	static float X(string name){
		return Image(name).getObject().transform.position.x;
	}

	void Next(){
		Click(640, 360);
		Run(1.1f);
	}

	[Fact]
	public void CharaShowLaysOutOneToThreeCharacters(){
		// Layout by count: one sits at x 0, y -0.1; two at -3 and 3; three at -5, 0 and 5; a
		// fourth logs the count error.
		Story(Images, "[chara_show name=a]", "One", "[chara_show name=b]", "Two", "[chara_show name=c]", "Three", "[chara_show name=d]");
		Run(1.1f);
		Assert.Equal(0f, X("a"));
		Assert.Equal(-0.1f, Image("a").getObject().transform.position.y);
		Assert.Contains("One", Log);
		Next();
		Assert.Equal(new[] { -3f, 3f }, new[] { X("a"), X("b") });
		Assert.Contains("Two", Log);
		Next();
		Assert.Equal(new[] { -5f, 0f, 5f }, new[] { X("a"), X("b"), X("c") });
		Assert.Contains("Three", Log);
		Next();
		Assert.Contains("chara num エラー", Log);
	}

	[Fact]
	public void CharaModJoinsANewNameAndOnlyChangesOneOnStage(){
		// chara_mod on b, which is not on stage, adds it beside a; on a, already shown, it keeps
		// the layout and changes storage only.
		Story(Images, "[chara_show name=a]", "One", "[chara_mod name=b storage=b2]", "Two", "[chara_mod name=a storage=a2]", "Three");
		Run(1.1f);
		Next();
		Assert.Equal(new[] { -3f, 3f }, new[] { X("a"), X("b") });
		Assert.Equal("b2", Image("b").getParam("storage"));
		Next();
		Assert.Equal(new[] { -3f, 3f }, new[] { X("a"), X("b") });
		Assert.Equal("a2", Image("a").getParam("storage"));
		Assert.Contains("Three", Log);
	}

	[Fact]
	public void ImageShowPlacesWaitsOnceAndSwapsTheGalleryButtonAfterAClear(){
		// Showing tag t with x=1 keeps a's own y of 2, and without wait=false the show of e holds
		// back One past 0.5 s.
		Story("[image_new name=a storage=a y=2 tag=t]", "[image_new name=e storage=e tag=t]", "[image_new name=button_Gallery storage=button_Gallery tag=button x=4 y=-3]", "[image_new name=button_Start storage=button_Start tag=button x=-4]",
			"[image_show tag=t x=1 wait=false]", "[image_show name=e]", "One", "[image_show tag=button]", "Two");
		Run(0.5f);
		Assert.DoesNotContain("One", Log);
		Assert.Equal(new Vector3(1, 2, 0).ToString(), Image("a").getObject().transform.position.ToString());
		Assert.True(Image("a").getObject().GetComponent<SpriteRenderer>().enabled);
		ClearChecker.Instance.Clear();
		Run(1);
		Assert.Contains("One", Log);
		Click(640, 360);
		Run(0.5f);
		// A second click while the button show waits must not skip it; after the clear, the
		// gallery button's storage becomes title_Gallery while the start button keeps its own.
		Click(640, 360);
		Assert.DoesNotContain("Two", Log);
		Run(1);
		Assert.Contains("Two", Log);
		Assert.Equal(new[] { 4f, -4f }, new[] { X("button_Gallery"), X("button_Start") });
		Assert.Equal("title_Gallery", Image("button_Gallery").getParam("storage"));
		Assert.Equal("button_Start", Image("button_Start").getParam("storage"));
	}

	[Fact]
	public void StopVoiceGoesOnWhenTheStopCompletesOrAtOnceWithoutWait(){
		// With time=1 the story waits for the stop, not done at 0.5 s but done by 1.1 s, and logs
		// the voice path; wait=false goes on at once and logs no path.
		Story("[stopvoice2 storage=v1 time=1]", "One", "[stopvoice2 wait=false]", "Two");
		Click(640, 360);
		Run(0.5f);
		Assert.DoesNotContain("One", Log);
		Run(0.6f);
		Assert.Contains("stop Voice : novel/data/voice/v1\n", Log);
		Assert.Contains("One", Log);
		Next();
		Assert.Contains("stop Voice : \n", Log);
		Assert.Contains("Two", Log);
	}

	[Fact]
	public void UnlockGalleryClearsTheGameAndGoesOn(){
		Story("[unlock_gallery]", "One");
		Run(1);
		Assert.True(ClearChecker.Instance.getIsClear());
		Assert.Equal(1, PlayerPrefs.GetInt("isClear"));
		Assert.Contains("One", Log);
	}

	[Fact]
	public void ModGalleryButtonGoesOnAndSwapsTheButtonOnlyAfterAClear(){
		// Before the clear the tag leaves the storage alone; the swap shows only after the clear
		// and a reload of the story level.
		Story("[image_new name=button_Gallery storage=button_Gallery]", "[mod_gallery_button]", "One");
		Run(0.1f);
		Assert.Contains("One", Log);
		Assert.Equal("button_Gallery", Image("button_Gallery").getParam("storage"));
		ClearChecker.Instance.Clear();
		Load("Player");
		Assert.Equal("title_Gallery", Image("button_Gallery").getParam("storage"));
	}

	[Fact]
	public void OpenGalleryInstantiatesThePrefabAndGoesOn(){
		Story("[opengallery]", "One");
		Run(1);
		Assert.True(GameObject.FindWithTag("GalleryRoot"));
		Assert.Contains("One", Log);
	}

	[Fact]
	public void StoryClickSwallowsAUiClickStopsSkipAndSpeedsUpAMessage(){
		// A click with inUiClick set is swallowed and clears the flag; a click with skip or auto
		// set clears both; a click while a message shows drops the speed to 0.001, so the whole
		// line is logged on the next frame.
		Story("One", "Two is a longer message");
		Run(1);
		StatusManager.inUiClick = true;
		Click(640, 360);
		Assert.False(StatusManager.inUiClick);
		Assert.False(StatusManager.isMessageShowing);
		StatusManager.FlagSkiiping = true;
		StatusManager.FlagAuto = true;
		Click(640, 360);
		Assert.False(StatusManager.FlagSkiiping || StatusManager.FlagAuto);
		Assert.True(StatusManager.isMessageShowing);
		Click(640, 360);
		Assert.Equal(0.001f, NovelSingleton.GameManager.scene.MessageSpeed);
		Run();
		Assert.Contains("Two is a longer message", Log);
	}
}
