/*
 * Shows part of the online score list in this object's GUIText. Start registers DisplayScores for
 * Score[] notifications, which OnlineScoresController posts when scores finish loading. Each
 * notification rebuilds the text from the title plus up to count entries, starting at offset.
 */
using UnityEngine;
using Scoreloop.CoreSocial.API.Model;
using Scoreloop.CoreSocial.API;

public class ScoreDisplayBehaviour : MonoBehaviour
{
	public string title;
	public int count = 5;
	public int offset;
	public GUIText loadingScoresText;

	void Start ()
	{
		var guiText = (GUIText)GetComponent ("GUIText");
		guiText.text = title + "\n";
		NotificationDispatcher<Score[]>.AddReceiver (new NotificationListener<Score[]> (DisplayScores));
	}

	void OnDisable ()
	{
		NotificationDispatcher<Score[]>.RemoveReceiver (new NotificationListener<Score[]> (DisplayScores));
	}

	private void DisplayScores (Score[] scores, string ctx)
	{
		var guiText = (GUIText)GetComponent ("GUIText");
		string newText = title + "\n";
		int startIndex = offset;

		// Clears the loading text, so loadingScoresText must be assigned.
		loadingScoresText.text = string.Empty;

		// The loop stops at whichever limit comes first. For example, with offset 5, count 5 and 8
		// scores, it shows indices 5 to 7 only.
		for (int i = startIndex; i < scores.Length && i < (startIndex + count); i++) {
			newText += scores [i].Rank + ". " + scores [i].User.Login + " scored " + (int)scores [i].Result + "\n";
		}
		guiText.text = newText;
	}
}
