using UnityEngine;

/// <summary>
/// Base of the server API calls: Open sends the request through ServerClient, Done reads the
/// reply and tells whether it succeeded.
/// </summary>
public class SCAPI_Base
{
	/// <summary>The server's time in the last reply.</summary>
	public static long ServerTime;
	/// <summary>The result code of the last reply; 1 is success.</summary>
	public static int LastResult;

	protected ServerClient sc;

	public virtual void Open()
	{
	}

	public virtual bool Done(string res)
	{
		return false;
	}

	protected void UpdateTime(long time)
	{
		ServerTime = time;
	}

	protected void ResultCode(int result)
	{
		LastResult = result;
		if (result != 1)
		{
			Debug.LogWarning(GetType().Name + ": RESULT " + result);
		}
	}
}
