using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The game's message bus: a post calls the method named after it on each live observer of that name.
/// </summary>
public class NotificationCenter {

	private static NotificationCenter defaultCenter = new NotificationCenter ();

	private Dictionary<string, List<Component>> observers = new Dictionary<string, List<Component>> ();

	public static NotificationCenter DefaultCenter {
		get { return defaultCenter; }
	}

	public void AddObserver (Component observer, string name) {
		if (!observers.ContainsKey (name)) {
			observers[name] = new List<Component> ();
		}
		observers[name].Add (observer);
	}

	public void PostNotification (Component sender, string name) {
		PostNotification (sender, name, null);
	}

	/// <summary>
	/// Destroyed observers are dropped first; info goes to each method that takes it.
	/// </summary>
	public void PostNotification (Component sender, string name, Hashtable info) {
		if (!observers.ContainsKey (name)) {
			return;
		}
		observers[name].RemoveAll (observer => !observer);
		foreach (Component observer in observers[name].ToArray ()) {
			observer.SendMessage (name, info);
		}
	}
}
