/*
 * Passes a log message and an optional context object straight to Debug.Log.
 */
using UnityEngine;

public static class CDebug
{
	public static void Log(string message, Object context = null)
	{
		Debug.Log(message, context);
	}
}
