using System.Linq;
using Android;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class DemoLevelSelectionTests : World
{
	LevelSelection Load ()
	{
		Open ("levelselection", () => Scenes.LevelSelection (true));
		return (LevelSelection)Object.FindObjectOfType (typeof(LevelSelection));
	}

	[Fact]
	public void ALevelPastTheDemoShowsTheUpsellInsteadOfPlay ()
	{
		// Rows are zero-based, so unlocking level10 makes row 9 read Level 10, a level past the
		// demo, while row 7 stays inside it.
		PlayerPrefs.SetString ("Level 0 level10", "unlocked");
		LevelSelection selection = Load ();
		TapRow (selection, 9);
		Assert.Equal ("Level 10", selection.selectedLevelName.text);
		Assert.True (selection.buttonGetMore.enabled);
		Assert.True (selection.buttonBuyFull.enabled);
		Assert.False (selection.buttonPlay.enabled);
		// Play is disabled, so this tap must change nothing: no scene load, URL, store screen,
		// crush clip or episode reload.
		Tap (selection.buttonPlay);
		Assert.Equal ("levelselection", Application.loadedLevelName);
		Assert.Empty (Engine.openedUrls);
		Assert.Empty (TapjoyConnect.getTapjoyConnectInstance ().shown);
		Assert.Empty (Engine.clipsPlayed.FindAll (c => c.name == "crush"));
		Assert.False (selection.reloadEpisodes);
		// Buy Full opens the full version's market page and plays the crush clip exactly once.
		Tap (selection.buttonBuyFull);
		Assert.Equal (new[] { "market://details?id=example.game.full" }, Engine.openedUrls);
		Assert.Single (Engine.clipsPlayed.FindAll (c => c.name == "crush"));

		TapRow (selection, 7);
		Assert.False (selection.buttonGetMore.enabled);
		Assert.True (selection.levels [7].inDemo);
	}

	[Fact]
	public void PurchasesAreReadAtStartAndAgainAfterGetMoreShowsTheStore ()
	{
		// The purchase exists before the scene loads, so bought-Tundra is already 1 when Load
		// returns, while Ice Caves stays 0.
		TapjoyConnect.AddPurchasedItem ("Tundra");
		PlayerPrefs.SetString ("Level 0 level10", "unlocked");
		LevelSelection selection = Load ();
		Assert.Equal (1, PlayerPrefs.GetInt ("bought-Tundra"));
		Assert.Equal (0, PlayerPrefs.GetInt ("bought-Ice Caves"));

		TapRow (selection, 9);
		Tap (selection.buttonGetMore);
		Assert.Equal (new[] { "virtual goods" }, TapjoyConnect.getTapjoyConnectInstance ().shown);
		// Ice Caves is bought after the store opened, so it is still unread after 10 frames but
		// read by 60; after that, level 10 is playable and Get More is off.
		TapjoyConnect.AddPurchasedItem ("Ice Caves");
		Engine.Frames (10);
		Assert.Equal (0, PlayerPrefs.GetInt ("bought-Ice Caves"));
		Assert.True (selection.buttonGetMore.enabled);
		Engine.Frames (50);
		Assert.Equal (1, PlayerPrefs.GetInt ("bought-Ice Caves"));
		Assert.False (selection.reloadEpisodes);
		Assert.True (selection.buttonPlay.enabled);
		Assert.False (selection.buttonGetMore.enabled);
		Tap (selection.buttonPlay);
		Assert.Equal ("level10", Application.loadedLevelName);
	}
}

public class TapJoyControllerTests : World
{
	/// <summary>
	/// Builds the common scene with the given demo flag, adds the controller with a points label
	/// near the top right, and runs one frame before the test acts.
	/// </summary>
	TapJoyController Start (bool demo)
	{
		Scenes.Common (demo);
		TapJoyController tapJoy = new GameObject ("tapJoy").AddComponent<TapJoyController> ();
		tapJoy.pointsCounter = Label ("points", 0.9f, 0.9f);
		Engine.Frame ();
		return tapJoy;
	}

	[Fact]
	public void InTheDemoPointsAreFetchedAndOffersShown ()
	{
		TapJoyController tapJoy = Start (true);
		Assert.True (TapjoyLog.loggingEnabled);
		TapjoyConnect service = TapjoyConnect.getTapjoyConnectInstance ();
		Assert.True (service.videoAdsReady);
		Assert.Equal ("YOUR_TAPJOY_APP_ID", service.appId);
		// Points set on the service reach the label only after getTapPoints and one more frame.
		service.tapPoints = 25;
		tapJoy.getTapPoints ();
		Engine.Frame ();
		Assert.Equal ("25", tapJoy.pointsCounter.text);
		tapJoy.showOffers ();
		tapJoy.showVirtualGoods ();
		Assert.Equal (new[] { "offers", "virtual goods" }, service.shown);
		Assert.Equal (string.Empty, tapJoy.getPurchasedItems ());
	}

	[Fact]
	public void OutsideTheDemoNothingIsInitialised ()
	{
		TapJoyController tapJoy = Start (false);
		Assert.Null (TapjoyConnect.getTapjoyConnectInstance ());
		// Three calls are made with no service instance, and the test expects the null message
		// twice and an empty points label.
		tapJoy.getTapPoints ();
		tapJoy.showOffers ();
		tapJoy.showVirtualGoods ();
		Engine.Frame ();
		Assert.Equal (2, Engine.log.Count (line => line == "instance is null"));
		Assert.Equal (string.Empty, tapJoy.pointsCounter.text);
	}
}

public class CreditsTests : World
{
	public static CreditsHud Credits (bool demo)
	{
		Scenes.Common (demo);
		CreditsHud credits = new GameObject ("credits").AddComponent<CreditsHud> ();
		credits.backButtonImage = Button ("back", 0.1f, 0.9f);
		credits.rateGUIText = Label ("rate", 0.5f, 0.7f).gameObject;
		credits.moreGUIText = Label ("more", 0.5f, 0.55f).gameObject;
		credits.aobGUIText = Label ("studio", 0.5f, 0.4f).gameObject;
		credits.fullAndGUIText = Label ("full", 0.5f, 0.25f).gameObject;
		Engine.Frame ();
		return credits;
	}

	[Fact]
	public void TheFullVersionLinkShowsOnlyInTheDemo ()
	{
		CreditsHud credits = Credits (false);
		// Outside the demo the full-version label is inactive, so tapping it opens nothing.
		Assert.False (credits.fullAndGUIText.active);
		Tap (credits.fullAndGUIText.guiText);
		Assert.Empty (Engine.openedUrls);

		Engine.Reset ();
		credits = Credits (true);
		Tap (credits.fullAndGUIText.guiText);
		Assert.Equal (new[] { "market://details?id=example.game.full" }, Engine.openedUrls);
	}
}
