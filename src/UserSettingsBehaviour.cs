/*
 * Fills this object's ScoreloopSettings with the player's login and email. Start registers
 * DisplayUserData for User notifications before asking OnlineScoresController to load the user, so
 * the posted result reaches it. That call requires the controller's static instance to already
 * exist.
 */
using UnityEngine;
using Scoreloop.CoreSocial.API.Model;
using Scoreloop.CoreSocial.API;

public class UserSettingsBehaviour : MonoBehaviour
{

	public string title;
	public int count = 5;
	public int offset;
	private ScoreloopSettings scoreloopSettings;

	void Start ()
	{
		scoreloopSettings = (ScoreloopSettings)GetComponent (typeof(ScoreloopSettings));

		NotificationDispatcher<User>.AddReceiver (new NotificationListener<User> (DisplayUserData));

		OnlineScoresController.instance.GetUserLoginAndEmail ();
	}

	void OnDisable ()
	{
		NotificationDispatcher<User>.RemoveReceiver (new NotificationListener<User> (DisplayUserData));
	}

	private void DisplayUserData (User user, string ctx)
	{
		// A null email is stored as an empty string.
		if (user.Email == null) {
			scoreloopSettings.userEmail = string.Empty;
		} else {
			scoreloopSettings.userEmail = user.Email;
		}
		scoreloopSettings.userName = user.Login;
	}
}
