using System.Collections.Generic;
using UnityEngine;
using Scoreloop.CoreSocial.API.Model;

public class LevelsController : MonoBehaviour
{
    void Start()
    {
    }

    public List<LevelClass> GetLevelsList()
    {

        LevelsModel lvlModel = new LevelsModel();
        lvlModel.LoadContentModelFromXML("LevelsModel");


        // The first level in the list is always unlocked, under the current gameplay mode that
        // the check below reads.
        bool unlockNext = true;
        foreach (LevelClass level in lvlModel.levelsList)
        {
            if (unlockNext)
            {
                // Writing the key here, and not only setting the flag, makes the unlock persist
                // for later calls in this mode.
                PlayerPrefs.SetString("Level " + ControlBasics.gameplayMode + " " + level.fileName, "unlocked");
                unlockNext = false;
            }

            if (PlayerPrefs.GetString("Level " + ControlBasics.gameplayMode + " " + level.fileName) != "")
            {
                level.unlocked = true;
            }

            // A finish with 0 points cannot be told apart from an unset key, so such a level stays
            // not done.
            if (PlayerPrefs.GetInt("LevelDone " + level.fileName) != 0)
            {
                level.done = true;
                level.hiscore = PlayerPrefs.GetInt("LevelDone " + level.fileName);
            }
        }
        
        return lvlModel.levelsList;
    }

    /// <summary>
    /// Demo and purchase flags are worked out over the full list, but only levels whose episode
    /// string equals episodeName are returned.
    /// </summary>
    public List<LevelClass> GetLevelsListByEpisode(string episodeName)
    {

        LevelsModel lvlModel = new LevelsModel();
        lvlModel.LoadContentModelFromXML("LevelsModel");

        List<LevelClass> newLevelList = new List<LevelClass>();
        bool unlockDemo = false;
        bool unlockNext = true;
        foreach (LevelClass level in lvlModel.levelsList)
        {
            // The flag flips before the check below, so only levels strictly before
            // demoVersionLastLevel are marked inDemo. For example, with A, B, C and the demo last
            // level B, only A is marked.
            if (level.fileName == ControlBasics.demoVersionLastLevel)
            {
                unlockDemo = true;
            }
            if (!unlockDemo)
            {
                level.inDemo = true;
            }

            if (PlayerPrefs.GetInt("bought-" + level.episodeTitle) == 1)
            {
                level.isBought = true;
            }

            if (level.episode == episodeName)
            {
                // Only episode "0" auto-unlocks its first level, and that happens once per call.
                if (unlockNext & episodeName == "0")
                {
                    PlayerPrefs.SetString("Level " + ControlBasics.gameplayMode + " " + level.fileName, "unlocked");
                    unlockNext = false;
                }

                // In development mode every level of the episode shows as unlocked, without
                // writing any key.
                if (PlayerPrefs.GetString("Level " + ControlBasics.gameplayMode + " " + level.fileName) != "" || ControlBasics.isDevelopement)
                {
                    level.unlocked = true;
                }

                if (PlayerPrefs.GetInt("LevelDone " + level.fileName) != 0)
                {
                    level.done = true;
                    level.hiscore = PlayerPrefs.GetInt("LevelDone " + level.fileName);
                }

                newLevelList.Add(level);
            }
        }
        return newLevelList;
    }

    /// <summary>
    /// The first episode in XML order is always unlocked. Any other episode unlocks when one of its
    /// levels has an unlock key under NormalPlay, EasyFast or the key built with 10.
    /// </summary>
    public List<EpisodeClass> GetEpisodesList()
    {

        LevelsModel lvlModel = new LevelsModel();
        lvlModel.LoadContentModelFromXML("LevelsModel");

        bool firstEpisode = true;
        foreach (EpisodeClass episode in lvlModel.episodesList)
        {
            if (firstEpisode)
            {
                episode.unlocked = true;
                firstEpisode = false;
            }

            foreach (LevelClass level in lvlModel.levelsList)
            {
                if (level.episode == episode.name)
                {
                    if (PlayerPrefs.GetString("Level " + GameplayMode.NormalPlay + " " + level.fileName) != "" || PlayerPrefs.GetString("Level " + GameplayMode.EasyFast + " " + level.fileName) != "" || PlayerPrefs.GetString("Level " + 10 + " " + level.fileName) != "" || ControlBasics.isDevelopement)
                    {
                        episode.unlocked = true;
                    }
                    // levelsDone counts levels with a positive best score, while levelsDoneMax
                    // counts every level of the episode.
                    if (PlayerPrefs.GetInt("LevelDone " + level.fileName) > 0)
                    {
                        episode.levelsDone++;
                    }
                    episode.levelsDoneMax++;
                }
            }
        }

        return lvlModel.episodesList;
    }

    public static int CountGoldStars()
    {

        LevelsModel lvlModel = new LevelsModel();
        lvlModel.LoadContentModelFromXML("LevelsModel");

        int count = 0;
        foreach (LevelClass level in lvlModel.levelsList)
        {
            // An unplayed level reads as 0, so one whose goldScore is 0 or less counts here too.
            if (level.goldScore <= PlayerPrefs.GetInt("LevelDone " + level.fileName))
            {
                count++;
            }
        }
        return count;
    }

    public static int GetLevelGoldScore(string currentLevelName)
    {
        LevelsModel lvlModel = new LevelsModel();
        lvlModel.LoadContentModelFromXML("LevelsModel");

        foreach (LevelClass level in lvlModel.levelsList)
        {
            if (level.fileName == currentLevelName)
            {
                return level.goldScore;
            }
        }

        // Returns 0 when the file name is not in the list.
        return 0;
    }

    /// <summary>
    /// Returns the file name after currentLevelName, or an empty string when it is last or missing.
    /// Before returning, it updates the current episode and saves a menu position for the next
    /// level.
    /// </summary>
    public static string GetNextLevel(string currentLevelName)
    {

        LevelsModel lvlModel = new LevelsModel();
        lvlModel.LoadContentModelFromXML("LevelsModel");

        bool returnNextLevel = false;
        int nextPressingPos = 0;
        foreach (LevelClass level in lvlModel.levelsList)
        {
            // Runs one iteration after the match, so the level returned is the entry that follows.
            if (returnNextLevel)
            {
                if (ControlBasics.episodeName != level.episode)
                {
                    // nextPressingPos counts the levels of the current episode up to and including
                    // the finished one, which is the 0-based slot of the next level. For example,
                    // finishing the third level stores 3. A new episode starts at slot 0.
                    nextPressingPos = 0;
                }
                ControlBasics.episodeName = level.episode;
                PlayerPrefs.SetString("LastEpisode", level.episode + "");
                PlayerPrefs.SetFloat("MenuPos " + level.episode, nextPressingPos);
                return level.fileName;
            }
            if (level.fileName == currentLevelName)
            {
                returnNextLevel = true;
            }

            if (level.episode == ControlBasics.episodeName)
            {
                nextPressingPos++;
            }
        }

        return string.Empty;
    }

    /// <summary>
    /// Walks the list the same way as GetNextLevel, but returns the object itself, or null. The
    /// demo and purchase flags are set before the return check, so the returned object carries
    /// them. It does not set unlocked or done.
    /// </summary>
    public static LevelClass GetNextLevelObject(string currentLevelName)
    {
        LevelsModel lvlModel = new LevelsModel();
        lvlModel.LoadContentModelFromXML("LevelsModel");

        bool returnNextLevel = false;
        bool unlockDemo = false;
        int levelNum = 0;
        foreach (LevelClass level in lvlModel.levelsList)
        {
            if (level.fileName == ControlBasics.demoVersionLastLevel)
            {
                unlockDemo = true;
            }
            if (!unlockDemo)
            {
                level.inDemo = true;
            }

            if (PlayerPrefs.GetInt("bought-" + level.episodeTitle) == 1)
            {
                level.isBought = true;
            }

            if (returnNextLevel)
            {
                if (ControlBasics.episodeName != level.episode)
                {
                    levelNum = 0;
                    // Tells the caller the next level opens a different episode.
                    level.loadLevelSelection = true;
                }
                ControlBasics.episodeName = level.episode;
                PlayerPrefs.SetString("LastEpisode", level.episode + "");
                PlayerPrefs.SetFloat("MenuPos " + level.episode, levelNum);
                return level;
            }
            if (level.fileName == currentLevelName)
            {
                returnNextLevel = true;
            }

            if (level.episode == ControlBasics.episodeName)
            {
                levelNum++;
            }
        }

        return null;
    }

    public static string GetLevelName(string currentLevelName)
    {
        LevelsModel lvlModel = new LevelsModel();
        lvlModel.LoadContentModelFromXML("LevelsModel");

        int levelNum = 0;
        foreach (LevelClass level in lvlModel.levelsList)
        {
            if (level.fileName == currentLevelName)
            {
                // Stores the count of earlier levels in ControlBasics.episodeName. That is the
                // 0-based index within the episode when the level belongs to it. When the name is
                // not found, the stored number is left unchanged.
                ControlBasics.currentLevelNumber = levelNum;
                return level.name;
            }

            if (ControlBasics.episodeName == level.episode)
            {
                levelNum++;
            }
        }
        return string.Empty;
    }


    /// <summary>
    /// Saves the best score before the episode total is summed, so the total includes this run.
    /// </summary>
    public static void Finished(string levelName, int points)
    {
        string lastEpisode = PlayerPrefs.GetString("LastEpisode");
        if (lastEpisode == string.Empty)
        {
            lastEpisode = "0";
        }
        int totalScore = 0;

        int lastScore = PlayerPrefs.GetInt("LevelDone " + levelName);
        if (lastScore < points)
        {
            PlayerPrefs.SetInt("LevelDone " + levelName, points);
        }

        LevelsModel lvlModel = new LevelsModel();
        lvlModel.LoadContentModelFromXML("LevelsModel");

        //UNLOCK NEXT LEVEL IN LIST
        bool nextLevel = false;
        int levelNum = 1;
        LevelClass currentLevelClass = null;
        foreach (LevelClass level in lvlModel.levelsList)
        {
            if (nextLevel)
            {
                // Unlocks the entry after levelName for the current mode. Nothing is unlocked when
                // levelName is last.
                PlayerPrefs.SetString("Level " + ControlBasics.gameplayMode + " " + level.fileName, "unlocked");
                nextLevel = false;
            }


            if (level.fileName == levelName)
            {
                nextLevel = true;
                currentLevelClass = level;
            }

            // Sums the best scores of every level in the episode named by LastEpisode.
            if (lastEpisode == level.episode)
            {
                totalScore += PlayerPrefs.GetInt("LevelDone " + level.fileName);
            }
            levelNum++;
        }


        //END UNLOCK NEXT TO LIST
        if (currentLevelClass != null)
        {
            // Reports only when levelName exists in the list. int.Parse throws if the episode name
            // is not an integer.
            OnlineScoresController.instance.ReportScore(totalScore, lastEpisode, int.Parse(lastEpisode));
        }
    }

}
