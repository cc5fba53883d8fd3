// Stand-in for the native plug-ins' callback channel: results queued now reach the game on a later frame, from a hidden kept object.
using System;
using System.Collections.Generic;
using UnityEngine;

public class PluginDispatcher : MonoBehaviour
{
	static PluginDispatcher instance;
	List<Action> queued = new List<Action>();
	List<Action> ready = new List<Action>();

	public static void Later(Action result)
	{
		if (!instance)
		{
			GameObject go = new GameObject("PluginDispatcher");
			DontDestroyOnLoad(go);
			instance = go.AddComponent<PluginDispatcher>();
		}
		instance.queued.Add(result);
	}

	void Update()
	{
		List<Action> now = ready;
		ready = new List<Action>();
		foreach (Action result in now) result();
	}

	// What was queued up to this point of the frame is delivered in the next frame's Update.
	void LateUpdate()
	{
		ready.AddRange(queued);
		queued.Clear();
	}
}
