/*
 * Static helper that passes error messages on to Unity's Debug.LogError.
 */
using UnityEngine;

public class LogUtils
{
	public LogUtils()
	{
	}

	public static void Error( object message )
	{
        Debug.LogError( message );
	}
}
