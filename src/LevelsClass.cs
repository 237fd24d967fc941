/*
 * Plain data holders for one level and one episode. LevelsModel fills the constructor fields from
 * XML, and LevelsController then sets the progress flags and counters from PlayerPrefs each time
 * it builds a list.
 */
using UnityEngine;

public class LevelClass
{
    public string name = string.Empty;
    public int hiscore;
    /// <summary>
    /// A 1-based running position across the whole XML file, not within the episode.
    /// </summary>
    public int number;
    public string fileName = string.Empty;
    public string type = string.Empty;
    public string episode = string.Empty;
    public string episodeTitle = string.Empty;
    public bool done;
    public bool inDemo;
    public bool isBought;
    public bool unlocked;
    public int goldScore;
    public bool loadLevelSelection;
    /// <summary>
    /// Receives the XML "leaderboard" attribute.
    /// </summary>
    public string openFeintID = string.Empty;

    public LevelClass(string name, string type, string fileName, int goldScore, string episode, string openFeintID, int number, string episodeTitle)
    {
        this.number = number;
        this.name = name;
        this.type = type;
        this.fileName = fileName;
        this.goldScore = goldScore;
        this.episode = episode;
        this.episodeTitle = episodeTitle;
        this.openFeintID = openFeintID;
    }
}

public class EpisodeClass
{
    public string name = string.Empty;
    public string title = string.Empty;
    public bool unlocked;
    public int levelsDone;
    /// <summary>
    /// Counts all levels of the episode. It is not a score.
    /// </summary>
    public int levelsDoneMax;
    public bool bought;

    public EpisodeClass(string name, string title)
    {
        this.name = name;
        this.title = title;
    }
}
