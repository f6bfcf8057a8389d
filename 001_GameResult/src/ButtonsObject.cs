using UnityEngine;

/// <summary>
/// A group of buttons: a press calls callBack with the button's index and callBackParam.
/// </summary>
public class ButtonsObject : MonoBehaviour
{
	public delegate void CallBack(int idx, int param);

	public int callBackParam;
	public CallBack callBack;

	public void Press(int idx)
	{
		if (callBack != null)
		{
			callBack(idx, callBackParam);
		}
	}
}
