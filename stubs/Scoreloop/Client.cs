// Stand-in for the online score and achievement service's client (not the service): an in-memory
// service for the process. Each request completes at once and raises its event. See README.md.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Scoreloop.CoreSocial.API.Model;
using Range = Scoreloop.CoreSocial.API.Model.Range;

namespace Scoreloop.CoreSocial.API
{
	// What the service holds: its users, their scores and their achievements.
	public static class Service
	{
		internal static readonly List<User> users = new List<User> ();
		internal static readonly List<Score> scores = new List<Score> ();
		internal static readonly List<KeyValuePair<User, string>> achievements = new List<KeyValuePair<User, string>> ();
		static User sessionUser;

		public static User SessionUser {
			get {
				if (sessionUser == null)
					sessionUser = AddUser ("Player" + (users.Count + 1), null);
				return sessionUser;
			}
		}

		public static User AddUser (string login, string email)
		{
			User user = new User { Login = login, Email = email };
			users.Add (user);
			return user;
		}

		// Keeps the user's best score for the mode.
		public static void StoreScore (User user, double result, int mode)
		{
			Score held = scores.FirstOrDefault (s => s.User == user && s.Mode == mode);
			if (held == null)
				scores.Add (new Score { User = user, Result = result, Mode = mode });
			else if (held.Result < result)
				held.Result = result;
		}

		public static IEnumerable<string> AchievementsOf (User user)
		{
			return achievements.Where (a => a.Key == user).Select (a => a.Value);
		}

		public static void Reset ()
		{
			users.Clear ();
			scores.Clear ();
			achievements.Clear ();
			sessionUser = null;
		}
	}

	public class ConfigurationBuilder
	{
		public string GameName { get; private set; }

		public Version GameVersion { get; private set; }

		public void SetGame (string name, Version version, string id, string secret, string currency)
		{
			GameName = name;
			GameVersion = version;
		}

		public void SetAwardsContent (string awards, object images)
		{
		}
	}

	public class ScoreloopClient
	{
		public int Timeout { get; set; }

		public ScoreloopClient (ConfigurationBuilder config)
		{
		}

		public ISessionController CreateSessionController ()
		{
			return new SessionController ();
		}

		public IScoreController CreateScoreController ()
		{
			return new ScoreController ();
		}

		public IScoresController CreateScoresController ()
		{
			return new ScoresController ();
		}

		public IUserController CreateUserController ()
		{
			return new UserController ();
		}

		public IAchievementController CreateAchievementController ()
		{
			return new AchievementController ();
		}
	}

	public class Error
	{
		public int ErrorDetail { get; internal set; }

		public string Message { get; internal set; }

		public override string ToString ()
		{
			return Message;
		}
	}

	public class RequestControllerEventArgs<T> : EventArgs
	{
		public T Controller { get; private set; }

		public Error Error { get; private set; }

		public RequestControllerEventArgs (T controller, Error error)
		{
			Controller = controller;
			Error = error;
		}
	}

	public interface IRequestController
	{
		Error Error { get; }

		event EventHandler<RequestControllerEventArgs<IRequestController>> RequestFailed;

		event EventHandler<RequestControllerEventArgs<IRequestController>> RequestCancelled;
	}

	public interface ISessionController : IRequestController
	{
	}

	public interface IScoreController : IRequestController
	{
		event EventHandler<RequestControllerEventArgs<IScoreController>> ScoreSubmitted;

		Score CreateScore (double result, int mode);

		void Submit (Score score);
	}

	public interface IScoresController : IRequestController
	{
		event EventHandler<RequestControllerEventArgs<IScoresController>> ScoresLoaded;

		Score[] Scores { get; }

		string GlobalSearchList { get; }

		string NationalitySearchList { get; }

		void LoadScores (string searchList, Range range, int mode);
	}

	public interface IUserController : IRequestController
	{
		event EventHandler<RequestControllerEventArgs<IUserController>> UserLoaded;

		event EventHandler<RequestControllerEventArgs<IUserController>> UserUpdated;

		User User { get; }

		void Load (UserLoadScope scope);

		void Update (string login, string email);
	}

	public interface IAchievementController : IRequestController
	{
		event EventHandler<RequestControllerEventArgs<IAchievementController>> AchievementSubmitted;

		Model.Achievement Achievement { get; }

		void SetAchieved (string identifier);

		void Submit (Model.Achievement achievement);
	}

	public interface IChallengesController : IRequestController
	{
		Challenge[] Challenges { get; }
	}

	public interface IGamesController : IRequestController
	{
		Game[] Games { get; }
	}

	public class RequestController : IRequestController
	{
		public Error Error { get; private set; }

		public event EventHandler<RequestControllerEventArgs<IRequestController>> RequestFailed;

		public event EventHandler<RequestControllerEventArgs<IRequestController>> RequestCancelled;

		protected void Fail (string message, int detail)
		{
			Error = new Error { Message = message, ErrorDetail = detail };
			if (RequestFailed != null)
				RequestFailed (this, new RequestControllerEventArgs<IRequestController> (this, Error));
		}

		protected void Cancelled ()
		{
			if (RequestCancelled != null)
				RequestCancelled (this, new RequestControllerEventArgs<IRequestController> (this, Error));
		}

		protected void Raise<T> (EventHandler<RequestControllerEventArgs<T>> handler, T controller)
		{
			if (handler != null)
				handler (this, new RequestControllerEventArgs<T> (controller, null));
		}
	}

	public class SessionController : RequestController, ISessionController
	{
	}

	public class ScoreController : RequestController, IScoreController
	{
		public event EventHandler<RequestControllerEventArgs<IScoreController>> ScoreSubmitted;

		public Score CreateScore (double result, int mode)
		{
			return new Score { User = Service.SessionUser, Result = result, Mode = mode };
		}

		public void Submit (Score score)
		{
			Service.StoreScore (score.User, score.Result, score.Mode);
			Raise (ScoreSubmitted, this);
		}
	}

	public class ScoresController : RequestController, IScoresController
	{
		public event EventHandler<RequestControllerEventArgs<IScoresController>> ScoresLoaded;

		public Score[] Scores { get; private set; }

		public string GlobalSearchList { get { return "global"; } }

		// The nationality list is the session user's country, which here is every user's.
		public string NationalitySearchList { get { return "nationality"; } }

		// The mode's scores, best first, ranked from 1, cut to the range.
		public void LoadScores (string searchList, Range range, int mode)
		{
			Score[] ranked = Service.scores.Where (s => s.Mode == mode).OrderByDescending (s => s.Result).ToArray ();
			for (int i = 0; i < ranked.Length; i++)
				ranked [i].Rank = i + 1;
			Scores = ranked.Skip (range.Offset).Take (range.Length).ToArray ();
			Raise (ScoresLoaded, this);
		}
	}

	public class UserController : RequestController, IUserController
	{
		static readonly Regex login = new Regex ("^[A-Za-z0-9_.-]{3,25}$");
		static readonly Regex email = new Regex ("^[^@\\s]+@[^@\\s]+\\.[^@\\s]+$");

		public event EventHandler<RequestControllerEventArgs<IUserController>> UserLoaded;

		public event EventHandler<RequestControllerEventArgs<IUserController>> UserUpdated;

		public User User { get; private set; }

		public void Load (UserLoadScope scope)
		{
			User = Service.SessionUser;
			Raise (UserLoaded, this);
		}

		// An empty email leaves the user without one.
		public void Update (string newLogin, string newEmail)
		{
			User self = Service.SessionUser;
			UserUpdateDetailsMask failed = UserUpdateDetailsMask.None;
			if (newLogin == null || !login.IsMatch (newLogin))
				failed |= UserUpdateDetailsMask.NameInvalid;
			else if (Service.users.Any (u => u != self && u.Login == newLogin))
				failed |= UserUpdateDetailsMask.NameTaken;
			if (!string.IsNullOrEmpty (newEmail) && !email.IsMatch (newEmail))
				failed |= UserUpdateDetailsMask.EmailInvalid;
			if (failed != UserUpdateDetailsMask.None) {
				Fail ("User update failed", (int)failed);
				return;
			}
			self.Login = newLogin;
			self.Email = string.IsNullOrEmpty (newEmail) ? null : newEmail;
			User = self;
			Raise (UserUpdated, this);
		}
	}

	public class AchievementController : RequestController, IAchievementController
	{
		public event EventHandler<RequestControllerEventArgs<IAchievementController>> AchievementSubmitted;

		public Model.Achievement Achievement { get; private set; }

		public void SetAchieved (string identifier)
		{
			Achievement = new Model.Achievement { Identifier = identifier, IsAchieved = true };
		}

		public void Submit (Model.Achievement achievement)
		{
			if (achievement == null || string.IsNullOrEmpty (achievement.Identifier)) {
				Fail ("Unknown award", 0);
				return;
			}
			Service.achievements.Add (new KeyValuePair<User, string> (Service.SessionUser, achievement.Identifier));
			Raise (AchievementSubmitted, this);
		}
	}
}
