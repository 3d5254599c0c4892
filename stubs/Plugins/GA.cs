// Stand-in for the GameAnalytics SDK: design events are logged and kept (GA.API.Design.events), never sent.
using UnityEngine;
using System.Collections.Generic;

public static class GA {
	public static readonly GA_API API = new GA_API();
}

public class GA_API {
	public readonly GA_Design Design = new GA_Design();
}

public class GA_Design {
	public List<string> events = new List<string>();

	public void NewEvent(string eventName) {
		Debug.Log("GA design event: " + eventName);
		events.Add(eventName);
	}
}
