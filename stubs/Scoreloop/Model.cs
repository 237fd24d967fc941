// Stand-in for the online score and achievement service's model types (not the service): plain data
// kept in memory for the process. See README.md.
using System;

namespace Scoreloop.CoreSocial.API.Model
{
	public class User
	{
		public string Login { get; internal set; }

		public string Email { get; internal set; }
	}

	public class Score
	{
		public User User { get; internal set; }

		public double Result { get; internal set; }

		public int Mode { get; internal set; }

		public int Rank { get; internal set; }
	}

	public class Achievement
	{
		public string Identifier { get; internal set; }

		public bool IsAchieved { get; internal set; }
	}

	public class Challenge
	{
	}

	public class Game
	{
	}

	// A slice of a list: Length entries from Offset.
	public struct Range
	{
		public int Offset;
		public int Length;

		public Range (int offset, int length)
		{
			Offset = offset;
			Length = length;
		}
	}

	public enum UserLoadScope
	{
		CachedElseLoad,
		Load
	}

	[Flags]
	public enum UserUpdateDetailsMask
	{
		None = 0,
		EmailInvalid = 1,
		EmailTaken = 2,
		NameInvalid = 4,
		NameTaken = 8
	}
}
