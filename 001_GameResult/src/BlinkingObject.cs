/*
 * Cycles through a list of widgets so that exactly one is active at a time. Awake registers
 * StartBlinking as the TweenAlpha's finished callback, so each time the tween finishes, the index
 * advances and the tween is toggled to play back the other way. Assigning a new list resets the
 * cycle to the first widget.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Blinking effect.
/// </summary>
public class BlinkingObject : MonoBehaviour {


    UIWidget widget;
    public List<UIWidget> m_List = new List<UIWidget>();
    public bool blinkOnSingle;

    [SerializeField] TweenAlpha tween;

    public int currentIndex;

    /// <summary>
    /// The setter stops and rewinds the tween and restarts from index 0. A null value empties the
    /// current list rather than storing null.
    /// </summary>
    public List<UIWidget> list {
        get { return this.m_List; }
        set {
            this.currentIndex = 0;
            if (tween)
            {
                tween.ResetToBeginning();
                tween.enabled = false;
            }
            if (value != null)
                this.m_List = value;
            else
                this.m_List.Clear();
            StartBlinking();
        }
    }

    void Awake()
    {
        widget = GetComponent<UIWidget>();
        // An inspector-assigned tween is kept; otherwise the component on this object is used.
        tween = tween ?? GetComponent<TweenAlpha>();
        if (tween)
        {
            tween.ResetToBeginning();
            tween.enabled = false;
            tween.SetOnFinished(StartBlinking);
        }
        StartBlinking();
    }

    public void StartBlinking()
    {
        if (list == null || list.Count == 0)
        {
            this.currentIndex = 0;
            if (tween)
            {
                tween.ResetToBeginning();
                tween.enabled = false;
                widget.alpha = 1f;
            }
            return;
        }

        // The modulo wraps the ever-growing counter, e.g. currentIndex 4 with 3 widgets shows
        // index 1.
        int i = this.currentIndex % list.Count;
        // With a single widget, it blinks only when blinkOnSingle is set; otherwise it stays at
        // full alpha.
        if (tween && (blinkOnSingle || 1 < list.Count))
            tween.Toggle();
        else if (widget)
            widget.alpha = 1f;

        for (int j = 0; j < list.Count; ++j)
            if (list[j])
                list[j].gameObject.SetActive(j == i);

        ++this.currentIndex;
    }
}
