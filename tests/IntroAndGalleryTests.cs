/*
 * Times the logo intro frame by frame and drives the gallery strip with mouse presses and drags,
 * checking positions after each page change.
 */
using UnityEngine;
using Xunit;

public class IntroAndGalleryTests : GameTest {

	[Fact]
	public void LogoIntroFadesPlaysACallAndGoesToTheTitle(){
		Engine.Start("Logo");
		// The fade must not end by about 2.9 s but must by about 3.1 s, and then a call clip
		// numbered 0 to 15 plays.
		Run(2.9f);
		Assert.DoesNotContain("iTween end", Log);
		Run(0.2f);
		Assert.Matches("iTween end\nAudioSource play : circleCall([0-9]|1[0-5])\n", Log);
		Run(4.7f);
		Assert.DoesNotContain("go Title", Log);
		Run(0.3f);
		Assert.Contains("go Title", Log);
		Assert.Equal("Logo", Application.loadedLevelName);
		Run(1);
		Assert.Equal("Player", Application.loadedLevelName);
		Assert.DoesNotContain("titleCall", Log);
		Run(1);
		Assert.Matches("AudioSource play : titleCall([0-9]|1[0-5])\n", Log);
	}

	/// <summary>
	/// Holds the mouse for one frame without releasing it, so the strip follows the drag: 100 px to
	/// the left moves it by -1.
	/// </summary>
	static void Press(float x){
		Input.mouseHeld = true;
		Input.mousePosition = new Vector3(x, 100, 0);
		Engine.Frame(1 / 60f);
	}

	[Fact]
	public void GalleryPagesByDragsWithinItsPages(){
		Story("[opengallery]");
		Transform strip = GameObject.FindWithTag("GalleryRoot").transform;
		Press(1000);
		Press(900);
		Assert.Equal(-1f, strip.position.x, 3);
		Program.Drag(900, 100, 950, 100, 5);
		Run(1.1f);
		Assert.Equal(0f, strip.position.x, 3);
		// A page is 12.8 wide and four left drags stop at -38.4, so paging clamps after three
		// pages.
		for(int i = 0; i < 4; i++){
			Program.Drag(1000, 100, 600, 100, 5);
			Run(1.1f);
		}
		Assert.Equal(-38.4f, strip.position.x, 3);
		Program.Drag(300, 100, 700, 100, 5);
		Run(1.1f);
		Assert.Equal(-25.6f, strip.position.x, 3);
		// After stopFlick, drags no longer move the strip.
		strip.SendMessage("stopFlick");
		Program.Drag(300, 100, 700, 100, 5);
		Run(1.1f);
		Assert.Equal(-25.6f, strip.position.x, 3);
	}

	[Fact]
	public void GalleryPictureEnlargesStepsThroughDiffsAndRestores(){
		Story("[opengallery]");
		Transform strip = GameObject.FindWithTag("GalleryRoot").transform;
		Transform picture = Physics2D.OverlapPoint(new Vector2(0, 0.5f)).transform;
		SpriteRenderer sprite = picture.GetComponent<SpriteRenderer>();
		Click(640, 410);
		Run(1.1f);
		Assert.Equal("(0.0, 0.0, -1.0) (1.0, 1.0, 1.0)", picture.position + " " + picture.localScale);
		// While a picture is enlarged, a drag must not page the strip.
		Program.Drag(1000, 100, 600, 100, 5);
		Assert.Equal(0f, strip.position.x);
		Assert.Equal("picture0a", sprite.sprite.name);
		// Each click steps the sprite from picture0a to picture0b, then back to picture0 and the
		// small pose.
		Click(640, 410);
		Assert.Equal("picture0b", sprite.sprite.name);
		Click(640, 410);
		Assert.Equal("picture0", sprite.sprite.name);
		Run(1.1f);
		Assert.Equal("(0.0, 0.5, 1.0) (0.5, 0.5, 1.0)", picture.position + " " + picture.localScale);
		Program.Drag(1000, 100, 600, 100, 5);
		Run(1.1f);
		Assert.Equal(-12.8f, strip.position.x, 3);
		picture = Physics2D.OverlapPoint(new Vector2(0, 0.5f)).transform;
		for(int i = 0; i < 4; i++) Click(640, 410);
		Run(1.1f);
		Assert.Equal("(0.0, 0.5, 1.0) (0.5, 0.5, 1.0)", picture.position + " " + picture.localScale);
	}
}
