/*
 * Tests the scores screen, the ranking done by ScoresController and the account screen. Users and
 * scores are seeded through Service before each screen is built. Each Build wires GUI labels and
 * buttons at viewport points with World's helpers. Open registers Build as the scene builder and
 * loads the scene, while AnotherRegionLoadsNothing calls Build directly and steps one frame.
 */
using System.Linq;
using Scoreloop.CoreSocial.API;
using Scoreloop.CoreSocial.API.Model;
using UnityEngine;
using Xunit;
using Range = Scoreloop.CoreSocial.API.Model.Range;

public class ScoresScreenTests : World
{
	ScoreDisplayBehaviour top, second;
	ScoresScreen screen;

	void Build ()
	{
		GameControl ();
		Online ();
		// Both displays share this loading label. After a load it is cleared, and when nothing
		// loads its text is kept.
		GUIText loading = Label ("loading", 0.5f, 0.5f);
		loading.text = "Loading scores...";
		top = Label ("top", 0.3f, 0.6f).gameObject.AddComponent<ScoreDisplayBehaviour> ();
		top.title = "Best";
		top.loadingScoresText = loading;
		second = Label ("second", 0.7f, 0.6f).gameObject.AddComponent<ScoreDisplayBehaviour> ();
		// With offset 1 and count 1 this display skips the best score and shows one. With bob 900
		// and anna 500 that leaves "2. anna scored 500", after an empty title line.
		second.offset = 1;
		second.count = 1;
		second.loadingScoresText = loading;
		screen = new GameObject ("screen").AddComponent<ScoresScreen> ();
		screen.backButtonImage = Button ("back", 0.1f, 0.9f);
		screen.titleText = Label ("title", 0.5f, 0.95f);
		screen.globalButton = Label ("global", 0.3f, 0.1f);
		screen.localButton = Label ("local", 0.7f, 0.1f);
		screen.scoresText = Label ("scores", 0.1f, 0.9f);
		MainCamera ();
	}

	[Fact]
	public void ScoresScreenShowsTheEpisodeRankingForItsOffsetAndCount ()
	{
		Service.StoreScore (Service.AddUser ("anna", null), 500, 1);
		Service.StoreScore (Service.AddUser ("bob", null), 900, 1);
		// Carl's score is stored with 0 as the third argument, while LevelScoresSelected is 1, so
		// carl appears in neither display.
		Service.StoreScore (Service.AddUser ("carl", null), 999, 0);
		PlayerPrefs.SetInt ("LevelScoresSelected", 1);
		Open ("scores", Build);
		Assert.Equal ("Top 50 Global", screen.titleText.text);
		Assert.Equal ("Best\n1. bob scored 900\n2. anna scored 500\n", top.guiText.text);
		Assert.Equal ("\n2. anna scored 500\n", second.guiText.text);
		Assert.Equal (string.Empty, top.loadingScoresText.text);
	}

	[Fact]
	public void RegionButtonsStoreTheRegionAndReloadAndBackLeaves ()
	{
		Open ("scores", Build);
		Tap (screen.localButton);
		Assert.Equal (1, PlayerPrefs.GetInt ("LevelScoresSelectedRegion"));
		Assert.Equal ("Top 50 Local", screen.titleText.text);
		Tap (screen.globalButton);
		Assert.Equal (0, PlayerPrefs.GetInt ("LevelScoresSelectedRegion"));
		Assert.Equal ("Top 50 Global", screen.titleText.text);
		Tap (screen.backButtonImage);
		Assert.Equal ("levelselection", Application.loadedLevelName);
	}

	[Fact]
	public void AnotherRegionLoadsNothing ()
	{
		Service.StoreScore (Service.AddUser ("anna", null), 500, 0);
		// Region 2 is neither global (0) nor local (1), so the display keeps only its title line
		// and the loading text stays.
		PlayerPrefs.SetInt ("LevelScoresSelectedRegion", 2);
		Build ();
		Engine.Frame ();
		Assert.Equal ("Best\n", top.guiText.text);
		Assert.Equal ("Loading scores...", top.loadingScoresText.text);
	}

	[Fact]
	public void ServiceRanksBestFirstAndCutsToTheRange ()
	{
		Service.StoreScore (Service.AddUser ("anna", null), 500, 0);
		Service.StoreScore (Service.AddUser ("bob", null), 900, 0);
		User carl = Service.AddUser ("carl", null);
		Service.StoreScore (carl, 700, 0);
		// Carl's second, lower score does not add a second entry. The ranking is bob 900, carl
		// 700, anna 500, and Range (1, 1) takes one score after the first, which is carl at rank
		// 2.
		Service.StoreScore (carl, 100, 0);
		ScoresController scores = new ScoresController ();
		scores.LoadScores (scores.NationalitySearchList, new Range (1, 1), 0);
		Score only = scores.Scores.Single ();
		Assert.Equal ("carl", only.User.Login);
		Assert.Equal (2, only.Rank);
		Assert.Equal (700, only.Result);
	}
}

public class AccountScreenTests : World
{
	ScoreloopSettings settings;

	void Build ()
	{
		GameControl ();
		Online ();
		MainCamera ();
		Engine.Frame ();
		GameObject go = new GameObject ("account");
		settings = go.AddComponent<ScoreloopSettings> ();
		settings.backButtonImage = Button ("back", 0.1f, 0.9f);
		settings.saveText = Label ("save", 0.5f, 0.2f);
		settings.messageText = Label ("message", 0.5f, 0.1f);
		go.AddComponent<UserSettingsBehaviour> ();
		Engine.Frame ();
	}

	[Fact]
	public void AccountScreenShowsTheUserAndSavesTheTypedLoginAndEmail ()
	{
		Build ();
		Assert.Equal (Service.SessionUser.Login, settings.userName);
		Assert.Equal (string.Empty, settings.userEmail);
		Assert.True (settings.saveText.enabled);
		Engine.Type (220, 180, "penguin");
		Engine.Type (220, 300, "penguin@example.org");
		// This frame lets the typed login and email reach the account screen before the save tap.
		Engine.Frame ();
		Tap (settings.saveText);
		Assert.Equal ("User updated", settings.messageText.text);
		Assert.True (settings.saveText.enabled);
		Assert.Equal ("penguin", Service.SessionUser.Login);
		Assert.Equal ("penguin@example.org", Service.SessionUser.Email);
		// A successful save also leaves the region at 1, the value the scores screen shows as
		// local.
		Assert.Equal (1, PlayerPrefs.GetInt ("LevelScoresSelectedRegion"));
	}

	[Theory]
	[InlineData ("taken", "", "Login is already taken")]
	[InlineData ("a b", "", "Login is invalid")]
	[InlineData ("penguin", "nope", "Email is invalid")]
	[InlineData ("x", "nope", "Email and Login is invalid")]
	public void AFailedUpdateShowsWhatWasWrong (string login, string email, string message)
	{
		Service.AddUser ("taken", null);
		Build ();
		string before = Service.SessionUser.Login;
		// The update is called directly, so each InlineData case reaches the failure message
		// without typing, and the session login stays unchanged.
		OnlineScoresController.instance.UpdateLoginAndEmail (login, email);
		Assert.Equal (message, settings.messageText.text);
		Assert.True (settings.saveText.enabled);
		Assert.Equal (before, Service.SessionUser.Login);
	}

	[Fact]
	public void BackLoadsLevelSelection ()
	{
		Build ();
		Tap (settings.backButtonImage);
		Assert.Equal ("levelselection", Application.loadedLevelName);
	}
}
