/*
 * Combines the achievement definitions with each player's earned state stored in PlayerPrefs, and
 * records newly earned achievements. Start publishes the sound clip and the merged list through
 * static fields. The static Earn overloads and getAchievementId read those fields, so they depend
 * on Start having run. An achievement counts as earned when the key "Achievement <name>" holds a
 * non-empty date string. Earn writes that key only once, then plays the sound, hands the name to
 * the HUD and reports the online id.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class AchievementsController : MonoBehaviour
{

	/// <summary>
	/// Empty until Start runs, so getAchievementId returns an empty string before then.
	/// </summary>
	public static List<Achievement> loadedAchievements = new List<Achievement> ();
	List<Achievement> achievements = new List<Achievement> ();
	public AudioClip achievementSound;
	public AchievementsModel achievementsModel;

	public static AudioClip sound;

	void Start ()
	{
		sound = achievementSound;
		loadedAchievements = GetAchievementsList ();
	}

	public List<Achievement> GetAchievementsList ()
	{
		// The same list object is cleared and refilled. Because loadedAchievements points to it, a
		// later call rebuilds the shared static list in place.
		achievements.Clear ();
		achievementsModel = new AchievementsModel ();
		achievementsModel.LoadContentModelFromXML ("AchievementsModel");
		foreach (Achievement ach in achievementsModel.achievementsList) {
			bool earned = false;
			string earnedDate = string.Empty;
			// GetString returns an empty string for a missing key, so an achievement that was
			// never earned reads as not earned.
			if (PlayerPrefs.GetString ("Achievement " + ach.name) != string.Empty) {
				earned = true;
				earnedDate = PlayerPrefs.GetString ("Achievement " + ach.name);
			}
			achievements.Add (new Achievement (ach.name, ach.desc, earned, earnedDate, ach.openFeintID));
		}
		return achievements;
	}

	public static string getAchievementId (string name)
	{
		foreach (Achievement ach in loadedAchievements) {
			if (ach.name == name)
				return ach.openFeintID;
		}
		return string.Empty;
	}

	public static void Earn (string name)
	{
		if (PlayerPrefs.GetString ("Achievement " + name) == string.Empty) {
			ControlBasics.PlaySound (sound);
			// The year, month and day are joined with hyphens and no zero padding, so a
			// single-digit month or day stays one digit.
			PlayerPrefs.SetString ("Achievement " + name, DateTime.Today.Year + "-" + DateTime.Today.Month + "-" + DateTime.Today.Day + string.Empty);
			// Assumes an active object tagged GameGui exists and carries a GameHud component.
			GameObject gameObject = GameObject.FindWithTag ("GameGui");
			GameHud gamehud = (GameHud)gameObject.GetComponent (typeof(GameHud));
			gamehud.achievementTimer = 0;
			gamehud.achivementName = name;

			OnlineScoresController.instance.ReportAchievement (AchievementsController.getAchievementId (name));
		}
	}

	/// <summary>
	/// Counting variant for progress achievements. While the achievement is unearned, each call
	/// adds one to a stored count, and it is earned when the count equals limit. For example, with
	/// limit 3 the first two calls only store 1 and 2, and the third stores 3 and earns it. Once
	/// earned, the string key stops further counting.
	/// </summary>
	public static void Earn (string name, int limit)
	{
		// GetInt returns 0 when no count has been stored yet.
		int amount = PlayerPrefs.GetInt ("Achievement count " + name);

		if (PlayerPrefs.GetString ("Achievement " + name) == string.Empty) {
			amount++;
			PlayerPrefs.SetInt ("Achievement count " + name, amount);
			if (amount == limit) {
				ControlBasics.PlaySound (sound);
				PlayerPrefs.SetString ("Achievement " + name, DateTime.Today.Year + "-" + DateTime.Today.Month + "-" + DateTime.Today.Day + string.Empty);
				GameObject gameObject = GameObject.FindWithTag ("GameGui");
				GameHud gamehud = (GameHud)gameObject.GetComponent (typeof(GameHud));
				gamehud.achievementTimer = 0;
				gamehud.achivementName = name;
				OnlineScoresController.instance.ReportAchievement (AchievementsController.getAchievementId (name));
			}

		}
	}
}
