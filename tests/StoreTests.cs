/*
 * Drives the store button through clicks and touches, with the billing stub unpaid unless a test
 * sets answerPaid, and follows level changes to and from the store scene.
 */
using Soomla.Store;
using UnityEngine;
using Xunit;

/// <summary>The store button, its tags and the way back; billing answers paid only where a test sets it.</summary>
public class StoreTests : GameTest {

	/// <summary>
	/// The renderer's enabled flag is how these tests read whether the button shows.
	/// </summary>
	static SpriteRenderer Button(){
		return RegretStoreScript.getInstance().GetComponent<SpriteRenderer>();
	}

	[Fact]
	public void StoreButtonBuysTheBananaOnlyWhenPaid(){
		Engine.Start("Logo");
		Assert.False(Button().enabled);
		RegretStoreScript.getInstance().showButton();
		Click(640, 360);
		Assert.Contains("Exception : no virtual item with id banana", Log);
		Assert.Contains("リストア成功 : 未購入", Log);
		Assert.True(Button().enabled && Button().GetComponent<BoxCollider2D>().enabled);
		// An unpaid click leaves the balance at 0 and the sprite at banana0.
		Click(640, 360);
		Assert.Equal(0, StoreInventory.GetItemBalance(RegretStoreAsset.BANANA_ITEM_ID));
		Assert.Equal("banana0", Button().sprite.name);
		SoomlaStore.answerPaid = true;
		// A began touch on the button counts as a press; once paid, the sprite turns to banana1.
		Input.touches = new[] { new Touch { position = new Vector2(640, 360), phase = TouchPhase.Began } };
		Run();
		Assert.Equal("banana1", Button().sprite.name);
		Click(640, 360);
		Assert.Equal(1, StoreInventory.GetItemBalance(RegretStoreAsset.BANANA_ITEM_ID));
		RegretStoreScript first = RegretStoreScript.getInstance();
		GameObject second = new GameObject("second");
		// A second button object must be destroyed on the store scene load while the first
		// survives.
		Levels.StoreButton(second);
		Load("RegretStoreScene");
		Assert.False(second);
		Assert.True(first);
		first.hideButton();
		Assert.False(Button().enabled || Button().GetComponent<BoxCollider2D>().enabled);
	}

	[Fact]
	public void RestoreMarksAnOwnedBananaPurchased(){
		// The banana is bought before the engine starts, so the restore at start must already
		// report it owned.
		SoomlaStore.answerPaid = true;
		SoomlaStore.Initialize(new RegretStoreAsset());
		StoreInventory.BuyItem(RegretStoreAsset.BANANA_ITEM_ID);
		Engine.Start("Logo");
		Run();
		Assert.Contains("リストア成功 : 購入済み", Log);
		Assert.Equal("banana1", Button().sprite.name);
	}

	[Fact]
	public void Go2StoreFadesToTheStoreAndShowsTheButton(){
		Story("[go2store]", "One");
		Assert.True(Novel.StatusManager.isMessageShowing);
		// The fade keeps the story level for about 0.9 s and reaches the store by about 2.1 s.
		Run(0.9f);
		Assert.Equal("Player", Application.loadedLevelName);
		Run(1.2f);
		Assert.Equal("RegretStoreScene", Application.loadedLevelName);
		Assert.True(Button().enabled);
	}

	[Fact]
	public void CheckFirstStoryJumpsByTheBananaBalance(){
		Story("[checkflg_firststory]", "One");
		Run(1);
		Assert.Contains("[jump file=title scene=new]", Log);
		Assert.Contains("One", Log);
		SoomlaStore.answerPaid = true;
		StoreInventory.BuyItem(RegretStoreAsset.BANANA_ITEM_ID);
		// Reloading the story level reruns the tag, now with a balance of 1.
		Load("Player");
		Assert.Contains("[jump file=#scene1_01 scene=new]", Log);
	}

	[Fact]
	public void BackToTitleBySpaceClickOrCanceledTouch(){
		Story();
		Load("RegretStoreScene");
		RegretStoreScript.getInstance().showButton();
		Key(KeyCode.Space);
		Assert.Equal("Player", Application.loadedLevelName);
		Assert.False(Button().enabled);
		Load("RegretStoreScene");
		// Space goes back at once, but a click on the back area fades for about a second before
		// the title level loads; a canceled touch there counts like a click.
		Click(140, 660);
		Run(0.9f);
		Assert.Equal("RegretStoreScene", Application.loadedLevelName);
		Run(0.2f);
		Assert.Equal("Player", Application.loadedLevelName);
		Load("RegretStoreScene");
		Input.touches = new[] { new Touch { position = new Vector2(140, 660), phase = TouchPhase.Canceled } };
		Run(1.1f);
		Assert.Equal("Player", Application.loadedLevelName);
	}
}
