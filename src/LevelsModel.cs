/*
 * Loads a text asset from Resources and reads it with XmlTextReader. It adds a LevelClass for each
 * "Level" element and an EpisodeClass for each "Episode" element, in document order. A missing
 * asset is logged and leaves both lists empty.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using System.Xml;

public class LevelsModel
{
    public List<LevelClass> levelsList = new List<LevelClass>();
    public List<EpisodeClass> episodesList = new List<EpisodeClass>();

    public LevelsModel()
    {
    }
    /// <summary>
    /// Each call appends to the lists, so calling twice on one instance duplicates every entry.
    /// </summary>
    public void LoadContentModelFromXML(string file)
    {
        TextAsset textAsset = (TextAsset)Resources.Load(file);
        if (textAsset == null)
        {
            UnityEngine.Debug.Log("Not readable or found");
            return;
        }
        StringReader textReader = new StringReader(textAsset.text);

        XmlTextReader reader = new XmlTextReader(textReader);
        // With no resolver, external resources the XML refers to are not fetched.
        reader.XmlResolver = null;

        int levelNum = 1;
        while (reader.Read())
        {
            if (reader.NodeType == XmlNodeType.Element)
            {
                if (reader.Name.Equals("Level"))
                {
                    string name = reader.GetAttribute("name");
                    string type = reader.GetAttribute("type");
                    string fileName = reader.GetAttribute("file");
                    string episode = reader.GetAttribute("episode");
                    string episodeTitle = reader.GetAttribute("episodetitle");
                    string leaderboardId = reader.GetAttribute("leaderboard");
                    // int.Parse throws if goldscore is missing or not an integer. Other missing
                    // attributes become null.
                    int goldScore = int.Parse(reader.GetAttribute("goldscore"));
                    levelsList.Add(new LevelClass(name, type, fileName, goldScore, episode, leaderboardId, levelNum, episodeTitle));
                    levelNum++;
                }

                if (reader.Name.Equals("Episode"))
                {
                    string name = reader.GetAttribute("name");
                    string title = reader.GetAttribute("title");

                    episodesList.Add(new EpisodeClass(name, title));
                }
            }
        }
        reader.Close();
        textReader.Close();
    }
}
