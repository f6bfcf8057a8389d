/*
 * Fills a skill item from the over-dive skill dictionary by id, loading its icon asynchronously as
 * a .png and setting the label; unknown ids change nothing.
 */
using System;
using UnityEngine;

public class CSItem : MonoBehaviour
{
    [SerializeField] private GameObject _icon;
    [SerializeField] private UILabel _text;

    public void initWithSid(int sid)
    {
        var skillData = SingletonMonoBehaviour<RootController>.Instance.overDiveSkillDictionary;
        if (!skillData.ContainsKey(sid)) return;
        if (!String.IsNullOrEmpty(skillData[sid].skill_icon))
            MenuUtil.TextureASync(this._icon, null, skillData[sid].skill_icon, null, ".png");
        if (!string.IsNullOrEmpty(skillData[sid].skill_description))
            _text.text = skillData[sid].ToString();
    }
}
