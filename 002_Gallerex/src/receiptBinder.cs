/*
 * Fetches a receipt ID from a native function linked into the player through __Internal; in the
 * macOS editor it returns an empty string instead of calling it.
 */
using System.Runtime.InteropServices;

using UnityEngine;

using Gallerex.GALLANO;

public class receiptBinder {
	[DllImport("__Internal")]
	private static extern string get_receiptID();


	/// <summary>
	/// receiptBinder constructor.
	/// </summary>
	public receiptBinder ()
	{
	}

	/// <summary>receiptを取得します。
	/// </summary>
	/// <returns>receipt</returns>	
	public static string getReceiptID ()
	{
		if (Application.platform != RuntimePlatform.OSXEditor) {
			return get_receiptID ();
		}
		return "";
	}
}
