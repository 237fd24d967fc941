/*
 * Loads achievement definitions from an XML text resource into a list, and defines the record that
 * holds one achievement. LoadContentModelFromXML reads the resource text and walks its nodes. For
 * each element named Achievement it appends an entry built from the name, desc and openFeintID
 * attributes, with earned left false and no date. Loading appends to the list, so Clear is what
 * empties it between loads.
 */
using System.Collections.Generic;
using System.Xml;
using System;
using System.Xml.Serialization;
using System.IO;
using UnityEngine;

public class AchievementsModel
{
	public List<Achievement> achievementsList = new List<Achievement> ();

	public AchievementsModel ()
	{
	
	}

	public void Clear ()
	{
		achievementsList.Clear ();
	}

	/**
	 * achievement file format must be:
	 *  <Achievement name="xxx" desc="xxx" openFeintID="xxx"/>
	 *  where name is achievement's name,
	 *  desc its description and openFeintID its online id
	 * */
	public void LoadContentModelFromXML (string file)
	{
		// If no asset exists at this resource path, the method returns and the list stays
		// unchanged.
		TextAsset f = (TextAsset)Resources.Load (file);
		if (f == null) {
			UnityEngine.Debug.Log ("Not readable or found");
			return;
		}

		StringReader stringReader = new StringReader (f.text);
		XmlTextReader reader = new XmlTextReader (stringReader);
		// With no resolver, the reader does not fetch external resources such as DTDs that the XML
		// text refers to.
		reader.XmlResolver = null;
		while (reader.Read ()) {
			if (reader.NodeType == System.Xml.XmlNodeType.Element && reader.Name.Equals ("Achievement")) {
				// GetAttribute returns null for a missing attribute, so that field holds null
				// instead of the empty-string default.
				string name = reader.GetAttribute ("name");
				string desc = reader.GetAttribute ("desc");
				string openFeintID = reader.GetAttribute ("openFeintID");
				achievementsList.Add (new Achievement (name, desc, openFeintID));
			}
		} 
		reader.Close ();
		stringReader.Close ();
	
	}
}

public class Achievement
{
	public string name = string.Empty;
	public string desc = string.Empty;
	public bool earned = false;
	public string earnedDate = string.Empty;
	public string openFeintID = string.Empty;

	public Achievement (string name, string desc, bool earned, string earnedDate, string openFeintID)
	{
		this.name = name;
		this.desc = desc;
		this.earned = earned;
		this.earnedDate = earnedDate;
		this.openFeintID = openFeintID;

	}

	/// <summary>
	/// Used for definitions read from XML: earned keeps its false default and earnedDate keeps the
	/// empty string.
	/// </summary>
	public Achievement (string name, string desc, string openFeintID)
	{
		this.name = name;
		this.desc = desc;
		this.openFeintID = openFeintID;
	}
}
