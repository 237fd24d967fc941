/*
 * Checks level lists, progress, episode crossing and achievements kept in PlayerPrefs. The keys
 * follow one pattern across the tests. LevelDone plus the file name holds the best score, and
 * Level plus a gameplay mode plus the file name marks an unlock in that mode. bought- plus the
 * episode's name marks a purchase. Each test seeds keys, calls the controllers or NextLevel, and
 * reads the results back.
 */
using System.Collections.Generic;
using System.Linq;
using Scoreloop.CoreSocial.API;
using Range = Scoreloop.CoreSocial.API.Model.Range;
using UnityEngine;
using Xunit;

public class LevelsControllerTests : World
{
	readonly LevelsController levels = new GameObject ("levels").AddComponent<LevelsController> ();

	[Fact]
	public void LevelsListUnlocksTheFirstLevelAndReadsProgress ()
	{
		PlayerPrefs.SetInt ("LevelDone level1", 900);
		List<LevelClass> list = levels.GetLevelsList ();
		// The list holds 34 levels across both episodes, and numbering runs on, so the first level
		// of episode 1 is number 18.
		Assert.Equal (34, list.Count);
		Assert.True (list [0].unlocked);
		Assert.True (list [0].done);
		Assert.Equal (900, list [0].hiscore);
		Assert.False (list [1].unlocked);
		Assert.False (list [1].done);
		Assert.Equal (18, list.First (l => l.episode == "1").number);
		ControlBasics.gameplayMode = 1;
		Assert.True (levels.GetLevelsList () [0].unlocked);
	}

	[Fact]
	public void EpisodeLevelsFollowModeDemoAndPurchase ()
	{
		ControlBasics.demoVersionLastLevel = "level9";
		ControlBasics.gameplayMode = 1;
		PlayerPrefs.SetString ("Level 0 level2", "unlocked");
		PlayerPrefs.SetInt ("bought-Tundra", 1);
		// Unlocks are kept per mode. level2 is unlocked under mode 0 alone, so in mode 1 it stays
		// locked, and the first level gets its mode-1 key written.
		List<LevelClass> caves = levels.GetLevelsListByEpisode ("0");
		Assert.Equal (17, caves.Count);
		Assert.True (caves [0].unlocked);
		Assert.Equal ("unlocked", PlayerPrefs.GetString ("Level 1 level1"));
		Assert.False (caves [1].unlocked);
		// With level9 as the last demo level, index 7 (level8) is in the demo and index 8 (level9)
		// is not.
		Assert.True (caves [7].inDemo);
		Assert.False (caves [8].inDemo);
		// bought-Tundra marks episode 1 as bought, but buying does not unlock its levels.
		Assert.False (caves [0].isBought);
		List<LevelClass> tundra = levels.GetLevelsListByEpisode ("1");
		Assert.All (tundra, l => Assert.True (l.isBought));
		Assert.All (tundra, l => Assert.False (l.unlocked));
	}

	[Fact]
	public void EpisodesListCountsDoneLevelsAndUnlocksByAnyMode ()
	{
		PlayerPrefs.SetInt ("LevelDone level1", 10);
		PlayerPrefs.SetInt ("LevelDone level2", 20);
		List<EpisodeClass> episodes = levels.GetEpisodesList ();
		Assert.True (episodes [0].unlocked);
		Assert.Equal (2, episodes [0].levelsDone);
		// Two of episode 0's 17 levels have a score. Episode 1 unlocks once its first level is
		// unlocked in any mode, here mode 10.
		Assert.Equal (17, episodes [0].levelsDoneMax);
		Assert.False (episodes [1].unlocked);
		PlayerPrefs.SetString ("Level 10 level18", "unlocked");
		Assert.True (levels.GetEpisodesList () [1].unlocked);
	}

	[Fact]
	public void GoldStarsCountLevelsAtTheirGoldScore ()
	{
		Assert.Equal (1050, LevelsController.GetLevelGoldScore ("level1"));
		Assert.Equal (0, LevelsController.GetLevelGoldScore ("nowhere"));
		PlayerPrefs.SetInt ("LevelDone level1", 1050);
		PlayerPrefs.SetInt ("LevelDone level2", 1099);
		// level1's gold score is 1050, so 1050 counts, while 1099 on level2 does not because
		// level2's gold score is higher.
		Assert.Equal (1, LevelsController.CountGoldStars ());
	}

	[Fact]
	public void NextLevelCrossesIntoTheNextEpisode ()
	{
		ControlBasics.episodeName = "0";
		Assert.Equal ("level3", LevelsController.GetNextLevel ("level2"));
		// GetNextLevel also saves the next level's zero-based position in its episode's menu, 2
		// for level3.
		Assert.Equal (2f, PlayerPrefs.GetFloat ("MenuPos 0"));
		// Crossing from level17 to level18 switches the episode to 1, saves it as LastEpisode,
		// resets that episode's menu position and asks for level selection. The last level,
		// level34, has no next.
		LevelClass next = LevelsController.GetNextLevelObject ("level17");
		Assert.Equal ("level18", next.fileName);
		Assert.True (next.loadLevelSelection);
		Assert.Equal ("1", ControlBasics.episodeName);
		Assert.Equal ("1", PlayerPrefs.GetString ("LastEpisode"));
		Assert.Equal (0f, PlayerPrefs.GetFloat ("MenuPos 1"));
		Assert.False (LevelsController.GetNextLevelObject ("level19").loadLevelSelection);
		Assert.Null (LevelsController.GetNextLevelObject ("level34"));
		Assert.Equal (string.Empty, LevelsController.GetNextLevel ("level34"));
	}

	[Fact]
	public void LevelNameSetsTheNumberWithinTheEpisode ()
	{
		ControlBasics.episodeName = "1";
		Assert.Equal ("Level 20", LevelsController.GetLevelName ("level20"));
		// currentLevelNumber is zero-based within the episode: level18 is 0, level19 is 1 and
		// level20 is 2.
		Assert.Equal (2, ControlBasics.currentLevelNumber);
	}

	[Fact]
	public void FinishedKeepsTheBestScoreUnlocksTheNextAndReportsTheEpisodeTotal ()
	{
		Online ();
		Engine.Frame ();
		ControlBasics.gameplayMode = 1;
		PlayerPrefs.SetString ("LastEpisode", "0");
		PlayerPrefs.SetInt ("LevelDone level1", 500);
		LevelsController.Finished ("level17", 700);
		// A lower second score keeps the best of 700, and the unlock of level18 is written under
		// the mode-1 key alone.
		LevelsController.Finished ("level17", 300);
		Assert.Equal (700, PlayerPrefs.GetInt ("LevelDone level17"));
		Assert.Equal ("unlocked", PlayerPrefs.GetString ("Level 1 level18"));
		Assert.Equal (string.Empty, PlayerPrefs.GetString ("Level 0 level18"));
		ScoresController scores = new ScoresController ();
		scores.LoadScores (scores.GlobalSearchList, new Range (0, 10), 0);
		// The score sent online is the episode's total of best scores: 500 for level1 plus 700 for
		// level17.
		Assert.Equal (1200, scores.Scores.Single ().Result);
	}
}

public class NextLevelTests : World
{
	ControlBasics Play (string level)
	{
		ControlBasics control = null;
		Open (level, () => control = GameControl ());
		return control;
	}

	[Fact]
	public void NextLevelLoadsTheFollowingLevel ()
	{
		ControlBasics.episodeName = "0";
		Play ("level3").NextLevel ();
		Engine.Frame ();
		Assert.Equal ("level4", Application.loadedLevelName);
	}

	[Fact]
	public void NextLevelReturnsToLevelSelectionOnANewEpisodeOrALockedDemoLevel ()
	{
		ControlBasics.episodeName = "0";
		Play ("level17").NextLevel ();
		Engine.Frame ();
		Assert.Equal ("levelselection", Application.loadedLevelName);

		// In a demo ending at level9, the level after level8 lies outside it, so level selection
		// opens until Ice Caves is bought.
		ControlBasics.isDemoVersion = true;
		ControlBasics.demoVersionLastLevel = "level9";
		Play ("level8").NextLevel ();
		Engine.Frame ();
		Assert.Equal ("levelselection", Application.loadedLevelName);

		PlayerPrefs.SetInt ("bought-Ice Caves", 1);
		Play ("level8").NextLevel ();
		Engine.Frame ();
		Assert.Equal ("level9", Application.loadedLevelName);
	}

	[Fact]
	public void NextLevelAfterTheLastLevelShowsCredits ()
	{
		ControlBasics.episodeName = "1";
		Play ("level34").NextLevel ();
		Engine.Frame ();
		Assert.Equal ("credits", Application.loadedLevelName);
	}
}

public class AchievementsControllerTests : World
{
	GameHud Hud ()
	{
		Online ();
		MainCamera ();
		new GameObject ("achievements").AddComponent<AchievementsController> ();
		Engine.Frame ();
		// The HUD is added after the frame and left enabled, so the Earn tests can read the banner
		// state from it.
		return new GameObject ("hud") { tag = "GameGui" }.AddComponent<GameHud> ();
	}

	[Fact]
	public void AchievementsListShowsEarnedOnesWithTheirDate ()
	{
		PlayerPrefs.SetString ("Achievement First blood", "2026-1-2");
		List<Achievement> list = new GameObject ("achievements").AddComponent<AchievementsController> ().GetAchievementsList ();
		Assert.Equal (10, list.Count);
		Achievement first = list.Single (a => a.earned);
		Assert.Equal ("First blood", first.name);
		Assert.Equal ("2026-1-2", first.earnedDate);
		Assert.Equal ("first_blood", first.openFeintID);
	}

	[Fact]
	public void EarnStoresTheDateShowsTheBannerAndReportsOnlineOnce ()
	{
		GameHud hud = Hud ();
		AchievementsController.Earn ("The beginning");
		Assert.NotEqual (string.Empty, PlayerPrefs.GetString ("Achievement The beginning"));
		Assert.Equal ("The beginning", hud.achivementName);
		Assert.Equal (0, hud.achievementTimer);
		hud.achievementTimer = 40;
		// Earning the same achievement again keeps the banner timer at 40, and it is reported
		// online once.
		AchievementsController.Earn ("The beginning");
		Assert.Equal (40, hud.achievementTimer);
		Assert.Equal (new[] { "the_beginning" }, Service.AchievementsOf (Service.SessionUser));
	}

	[Fact]
	public void EarnWithALimitCountsCallsUntilTheLimit ()
	{
		GameHud hud = Hud ();
		// With a limit of 3, each call counts up and the third call earns the achievement, and a
		// fourth leaves the count at 3.
		AchievementsController.Earn ("Materialist", 3);
		AchievementsController.Earn ("Materialist", 3);
		Assert.Equal (string.Empty, PlayerPrefs.GetString ("Achievement Materialist"));
		Assert.Equal (2, PlayerPrefs.GetInt ("Achievement count Materialist"));
		AchievementsController.Earn ("Materialist", 3);
		Assert.NotEqual (string.Empty, PlayerPrefs.GetString ("Achievement Materialist"));
		Assert.Equal ("Materialist", hud.achivementName);
		AchievementsController.Earn ("Materialist", 3);
		Assert.Equal (3, PlayerPrefs.GetInt ("Achievement count Materialist"));
	}
}
