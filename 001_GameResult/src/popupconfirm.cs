/*
 * Shows a confirmation popup that compares an item with an entry from USER_CUSTOM_SKILL_LIST, set
 * up by initWithID. OK passes that list entry's id to callBack, and Cancel passes nothing. Both
 * destroy the popup and then play a sound.
 */
using UnityEngine;

public class PopupConfirm : MonoBehaviour {
	public delegate void callbackSelect( int select );	// public にしないと HideInInspector で非表示ってのが分からないため、UnityEditorでは不具合あり

	[SerializeField][HideInInspector] public int callBackParam;
	[SerializeField][HideInInspector] public callbackSelect callBack;
	[SerializeField] private CSItem _curItem;
	[SerializeField] private GameObject _curNone;
	[SerializeField] private CSItem _newItem;
	[SerializeField] private ButtonObject _btnCancel;

	void Start () {
		_btnCancel.callBack = onClickCancel;
		_btnCancel.enableBack();
	}
	
	public void initWithID( int mid, int sidx ) {
		// A mid of 0 or below activates _curNone instead of filling _curItem.
		if(0<mid) {
			_curItem.initWithSid(mid);
		} else {
			_curNone.SetActive(true);
		}
		_newItem.initWithSid(SCAPI_DiverList.Data.USER_CUSTOM_SKILL_LIST[sidx].skill_id);
	}

	public void onClickOK() {
		if(callBack != null) {
			// callBackParam indexes USER_CUSTOM_SKILL_LIST. The value passed on is the entry's id,
			// not the skill_id shown in the popup.
			callBack(SCAPI_DiverList.Data.USER_CUSTOM_SKILL_LIST[callBackParam].id);
		}
		NGUITools.Destroy(this.gameObject);
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("Menu", CommonSE.ButtonSys02);
	}

	public void onClickCancel( int idx, int param ) {
		NGUITools.Destroy(this.gameObject);
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE_ButtonSysNG();
	}
}
