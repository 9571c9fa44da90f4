// Stand-in for the iTween plug-in: the tween is drawn by Unity's renderer, which is not rebuilt, so each call logs the tween it was given.
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween
{
	public enum EaseType { linear }
	public enum LoopType { none }

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		// Odd argument counts go unchecked; iTween logs an error and returns null.
		for (int i = 0; i < args.Length; i += 2)
		{
			table[args[i]] = args[i + 1];
		}
		return table;
	}

	public static void RotateBy(GameObject target, Hashtable args)
	{
		Log("RotateBy", args);
	}

	public static void FadeTo(GameObject target, Hashtable args)
	{
		Log("FadeTo", args);
	}

	static void Log(string tween, Hashtable args)
	{
		Debug.Log("iTween." + tween + " " + string.Join(", ", args.Keys.Cast<object>().Select(key => key + "=" + args[key])));
	}
}
