/*
 * Handles bulk accept and reject controls. Button handlers forward to a MenuFriendRoot, while the
 * other methods recolor the OK, reset and reject widgets and rewind the scroll view. Start must
 * run before any handler, because each forwarding method uses the root cached there.
 */
using UnityEngine;

public class FriendNoticeBulkActions : MonoBehaviour
{
	[SerializeField]
	private Transform m_transform;

	[SerializeField]
	private TweenScale m_bulkActionButtonScale;

	[SerializeField]
	private TweenScale m_variousActionsButtonScale;

	[SerializeField]
	private UIWidget m_okWidget;

	[SerializeField]
	private UIWidget m_resetWidget;

	[SerializeField]
	private UIWidget m_allRejectWidget;

	[SerializeField]
	private UIScrollView m_scrollView;

	private MenuFriendRoot m_friendRoot;

	private void Start()
	{
		// The search starts at the parent, so the root can sit in a sibling's hierarchy, and the
		// first match found is kept.
		this.m_friendRoot = this.m_transform.parent.gameObject.GetComponentInChildren<MenuFriendRoot>();
	}

	public void StateToBulkActions()
	{
		// The tweens are enabled before Play so that both buttons animate.
		this.m_bulkActionButtonScale.enabled = true;
		this.m_variousActionsButtonScale.enabled = true;
		this.m_bulkActionButtonScale.Play();
		this.m_variousActionsButtonScale.Play();
		this.m_friendRoot.StateToBulkActions();
	}

	public void Reset()
	{
		this.m_friendRoot.ResetCheck();
	}

	public void AllRejects()
	{
		this.m_friendRoot.AllRejects();
	}

	public void BulkActionsOK()
	{
		this.m_friendRoot.RequestToAssentsOrRejects();
	}

	private Color GetDisabledColor()
	{
		return new Color(0.2509804f, 0.2509804f, 0.2509804f);
	}

	public void BulkActionsButtonEnabled(bool isEnabled)
	{
		if (isEnabled)
		{
			this.m_okWidget.color = new Color(0.09019608f, 0.78039217f, 0.49411765f);
			this.m_resetWidget.color = new Color(0.64705884f, 0.07450981f, 0.07450981f);
		}
		else
		{
			// OK and reset share one dark grey when disabled, and enabling restores their separate
			// green and red.
			Color disabledColor = this.GetDisabledColor();
			this.m_okWidget.color = disabledColor;
			this.m_resetWidget.color = disabledColor;
		}
	}

	public void AllRejectButttonDisabled()
	{
		this.m_allRejectWidget.color = this.GetDisabledColor();
	}

	public void ScrollViewReset()
	{
		// Resetting both the position and the clip offset returns the view to its start.
		this.m_scrollView.gameObject.transform.localPosition = new Vector3(0f, 0f, 0f);
		this.m_scrollView.panel.clipOffset = new Vector2(0f, 0f);
	}
}
