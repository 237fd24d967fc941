// Posts a value to every receiver registered for its type: the game's controller posts what the
// service returned, and the screens that registered a listener show it.
using System.Collections.Generic;

namespace Scoreloop.CoreSocial.API
{
	public delegate void NotificationListener<T> (T value, string context);

	public static class NotificationDispatcher<T>
	{
		static readonly List<NotificationListener<T>> receivers = new List<NotificationListener<T>> ();

		public static void AddReceiver (NotificationListener<T> receiver)
		{
			receivers.Add (receiver);
		}

		// Removes a receiver equal to this one (same method on the same object).
		public static void RemoveReceiver (NotificationListener<T> receiver)
		{
			receivers.Remove (receiver);
		}

		public static void Post (T value, string context)
		{
			foreach (NotificationListener<T> receiver in receivers.ToArray ())
				receiver (value, context);
		}
	}
}
