using UnityEngine;

/// <summary>
/// One button: a press calls callBack with its index and callBackParam; enableBack lets the back
/// key press it too.
/// </summary>
public class ButtonObject : MonoBehaviour
{
	public int index;
	public int callBackParam;
	public ButtonsObject.CallBack callBack;
	bool backEnabled;

	public void enableBack()
	{
		backEnabled = true;
	}

	public void Press()
	{
		if (callBack != null)
		{
			callBack(index, callBackParam);
		}
	}

	void Update()
	{
		if (backEnabled && Input.GetKeyDown(KeyCode.Escape))
		{
			Press();
		}
	}
}
