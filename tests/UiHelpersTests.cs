/*
 * Scene tests of small UI helper components, each checked against the frames, activity changes or
 * notifications it reacts to. The tests cover label text case, page and checkbox state, button
 * enabling, notification counts, atlas sprite data read back from JSON, and the word filter's
 * answers. Frames are stepped through EngineHost and notifications go through
 * NotificationCenter.DefaultCenter.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class UiHelpersTests : SceneTest
{
	[Fact]
	public void TextCaseChangesAtTheEndOfTheFrameAfterEnableOrRelocalize()
	{
		var go = Make("title", active: false);
		var label = go.AddComponent<UILabel>();
		label.text = "hello world";
		var changer = go.AddComponent<OnLocalizeChangeTextCase>();
		changer.changeCaseTo = OnLocalizeChangeTextCase.CaseTypes.Title;
		// Enabling alone leaves the text unchanged; the change shows only after a stepped frame.
		// Title capitalises just the first word, giving "Hello world".
		go.SetActive(true);
		Assert.Equal("hello world", label.text);
		EngineHost.Step();
		Assert.Equal("Hello world", label.text);

		changer.changeCaseTo = OnLocalizeChangeTextCase.CaseTypes.Upper;
		// Loading a localization asset counts as relocalizing, which reapplies the chosen case at
		// the next frame.
		Localization.instance.Load(new TextAsset("key = value"));
		EngineHost.Step();
		Assert.Equal("HELLO WORLD", label.text);
		changer.changeCaseTo = OnLocalizeChangeTextCase.CaseTypes.Lower;
		// Cycling the object's activity reapplies the case in the same way.
		go.SetActive(false);
		go.SetActive(true);
		EngineHost.Step();
		Assert.Equal("hello world", label.text);
	}

	[Fact]
	public void PageSelectorShowsOnePageWithItsCheckbox()
	{
		var pages = new[] { Make("p1"), Make("p2"), Make("p3") };
		var buttons = Array.ConvertAll(pages, p => Make("b" + p.name).AddComponent<UICheckbox>());
		var selector = Make("tabs").AddComponent<PageSelector>();
		selector.pages = pages;
		selector.pageButtons = buttons;
		// After the first frame, only the first page is shown.
		EngineHost.Step();
		Assert.Equal(new[] { true, false, false }, Array.ConvertAll(pages, p => p.activeSelf));

		selector.SelectPage3();
		Assert.Equal(new[] { false, false, true }, Array.ConvertAll(pages, p => p.activeSelf));
		Assert.True(buttons[2].isChecked);

		pages[2].SetActive(false);
		selector.SelectPage(3);
		selector.SelectPage(0);
		Assert.False(pages[2].activeSelf || pages[0].activeSelf);
	}

	[Fact]
	public void OnlyOnePressUntilTheButtonIsEnabledAgain()
	{
		var go = Make("buy");
		go.AddComponent<OnlyAllow1ButtonPress>();
		// The UIButton is read back without ever being added, so adding OnlyAllow1ButtonPress is
		// expected to bring one along.
		var button = go.GetComponent<UIButton>();
		Click(go);
		Assert.False(button.isEnabled);
		// Re-enabling the object is what makes the button pressable again.
		go.SetActive(false);
		go.SetActive(true);
		Assert.True(button.isEnabled);
	}

	class Subscriber : OnDataReadySubscriber
	{
		public int awakes, readies;
		protected override void DoAwake() => awakes++;
		protected override void DoOnDataReady() => readies++;
	}

	[Fact]
	public void DataReadySubscribersAndRefreshKeysFollowTheirNotifications()
	{
		var subscriber = Make("sub").AddComponent<Subscriber>();
		// Two posts should give one DoAwake call and two DoOnDataReady calls.
		NotificationCenter.DefaultCenter.PostNotification(null, "OnDataReady");
		NotificationCenter.DefaultCenter.PostNotification(null, "OnDataReady");
		Assert.Equal((1, 2), (subscriber.awakes, subscriber.readies));

		// Disabling OnDisableRefreshKeys should post UpdatePlayerStats with itself as the sender.
		var recorder = NotificationRecorder.Listen("UpdatePlayerStats");
		var keys = Make("keys").AddComponent<OnDisableRefreshKeys>();
		keys.gameObject.SetActive(false);
		Assert.Equal(keys, recorder.received[0].sender);
	}

	[Fact]
	public void AtlasSpritesRoundTripThroughJson()
	{
		var atlas = Make("atlas").AddComponent<UIAtlas>();
		atlas.spriteList = new List<UIAtlas.Sprite>
		{
			new UIAtlas.Sprite { name = "cherry", outer = new Rect(1, 2, 30, 40), inner = new Rect(2, 3, 28, 38), rotated = true, paddingLeft = 0.5f, paddingBottom = 1.25f },
			new UIAtlas.Sprite { name = "bar", outer = new Rect(0, 0, 16, 16) },
		};
		// The second sprite sets only a name and an outer rect. The round trip must keep the list
		// order and every field set on the first sprite.
		string json = UIAtlasSerialization.GetSerializedSpriteData(atlas);
		var copy = Make("copy").AddComponent<UIAtlas>();
		UIAtlasSerialization.SetSpriteDataFromSerializedData(copy, json);

		Assert.Equal(new[] { "cherry", "bar" }, copy.spriteList.ConvertAll(s => s.name));
		var cherry = copy.GetSprite("cherry");
		Assert.Equal((new Rect(1, 2, 30, 40), new Rect(2, 3, 28, 38), true, 0.5f, 1.25f), (cherry.outer, cherry.inner, cherry.rotated, cherry.paddingLeft, cherry.paddingBottom));
		// JSON that holds only a name, with no sprite list, is expected to make the setter throw
		// NullReferenceException.
		Assert.Throws<NullReferenceException>(() => UIAtlasSerialization.SetSpriteDataFromSerializedData(copy, "{\"name\":\"x\"}"));
	}

	[Fact]
	public void ObjectionableWordsFailCaseInsensitively()
	{
		Assert.True(Objectionable.Valid("Lucky Spinner"));
		Assert.False(Objectionable.Valid("StuPIDity"));
		// A list with CRLF line ends and a last line end.
		typeof(Objectionable).GetField("initialized", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, false);
		// Clearing the cached flag makes the list load again from this resource. The CRLF line
		// ends and the trailing line end must not stop "jerk" from matching "Jerk".
		EngineHost.RegisterResource("data/objectionables", new TextAsset("crap\r\njerk\r\n"));
		Assert.True(Objectionable.Valid("Lucky Spinner"));
		Assert.False(Objectionable.Valid("Jerk"));
	}
}
