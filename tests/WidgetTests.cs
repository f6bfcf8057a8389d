/*
 * Drives UI components frame by frame through the test host and checks what they show: a blinking
 * widget cycle, skill items and the confirm popup, friend bulk-action buttons, the party skill
 * view, a skill cut-in and the combo rate label. Each test builds its own GameObject tree with the
 * helpers here and fills private fields by name through Set. Skills writes a RootController
 * dictionary and SCAPI_DiverList.Data, and the CSItem and PopupConfirm tests expect those
 * components to show that data.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class WidgetTests : HostTest
{
	/// <summary>
	/// Creates a named GameObject, optionally parents it, and returns the added component. Every
	/// piece of the test scenes is built this way.
	/// </summary>
	static T Add<T>(string name, GameObject parent = null) where T : Component, new()
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent.transform);
		return go.AddComponent<T>();
	}

	/// <summary>
	/// Tween and layout timing below is counted in these host steps.
	/// </summary>
	static void Frames(int n)
	{
		for (int i = 0; i < n; i++) Host.Frame();
	}

	BlinkingObject Blinking(int widgets, bool blinkOnSingle)
	{
		var go = new GameObject("blink");
		// The object stays inactive until the tween is attached and m_List is filled, so blinking
		// starts from the complete list when it is activated.
		go.SetActive(false);
		go.AddComponent<UIWidget>();
		go.AddComponent<TweenAlpha>().duration = 0.5f;
		var blink = go.AddComponent<BlinkingObject>();
		blink.blinkOnSingle = blinkOnSingle;
		blink.m_List = Enumerable.Range(0, widgets).Select(i => Add<UIWidget>("item" + i, go)).ToList();
		go.SetActive(true);
		return blink;
	}

	static bool[] Shown(BlinkingObject blink)
	{
		// Returns one flag per widget, in list order, telling whether its GameObject is active.
		return blink.list.Select(w => w.gameObject.activeSelf).ToArray();
	}

	[Fact]
	public void BlinkingObject_shows_one_widget_at_a_time_moving_on_as_its_tween_finishes()
	{
		var blink = Blinking(3, false);
		Assert.Equal(new[] { true, false, false }, Shown(blink));
		Frames(15);
		// Fifteen of the 31 frames that each step takes land mid-fade, so alpha sits between 0.4
		// and 0.6.
		Assert.InRange(blink.GetComponent<UIWidget>().alpha, 0.4f, 0.6f);
		Frames(16);
		// At 31 frames the tween has finished and the next widget is shown. After the third widget
		// the cycle wraps back to the first.
		Assert.Equal(new[] { false, true, false }, Shown(blink));
		Frames(31);
		Assert.Equal(new[] { false, false, true }, Shown(blink));
		Frames(31);
		Assert.Equal(new[] { true, false, false }, Shown(blink));
	}

	[Fact]
	public void A_single_widget_stays_fully_shown_unless_blinkOnSingle()
	{
		var still = Blinking(1, false);
		var blinking = Blinking(1, true);
		Frames(15);
		// With one widget and blinkOnSingle false the alpha stays at 1, while the blinkOnSingle
		// one fades like a longer list.
		Assert.Equal(1f, still.GetComponent<UIWidget>().alpha);
		Assert.InRange(blinking.GetComponent<UIWidget>().alpha, 0.4f, 0.6f);
		// Clearing the list is expected to restore full alpha at once, without waiting for a
		// frame.
		blinking.list = null;
		Assert.Equal(1f, blinking.GetComponent<UIWidget>().alpha);
	}

	CSItem Item()
	{
		// CSItem gets an icon GameObject holding a UITexture and a text label, and Icon and Text
		// find them again by name.
		var item = Add<CSItem>("item");
		Set(item, "_icon", Add<UITexture>("icon", item.gameObject).gameObject);
		Set(item, "_text", Add<UILabel>("text", item.gameObject));
		return item;
	}

	static string Text(CSItem item)
	{
		return item.transform.Find("text").GetComponent<UILabel>().text;
	}

	static string Icon(CSItem item)
	{
		var texture = item.transform.Find("icon").GetComponent<UITexture>().mainTexture;
		return texture == null ? null : texture.name;
	}

	void Skills()
	{
		// Skill 6 has an empty icon name, which the CSItem test uses to check that an earlier icon
		// is kept.
		var skills = Add<RootController>("root").overDiveSkillDictionary;
		skills[5] = new OverDiveSkillData { prog_id = 5, skill_icon = "odskill_5", skill_description = "Gold up" };
		skills[6] = new OverDiveSkillData { prog_id = 6, skill_icon = "", skill_description = "Guard" };
		// Each custom skill entry pairs an entry id with a skill id: entry 11 holds skill 5 and
		// entry 12 holds skill 6.
		SCAPI_DiverList.Data.USER_CUSTOM_SKILL_LIST = new List<SCAPI_SetCustomSkill._USED_SKILL_INVENTORY_DATA> {
			new SCAPI_SetCustomSkill._USED_SKILL_INVENTORY_DATA { id = 11, skill_id = 5 },
			new SCAPI_SetCustomSkill._USED_SKILL_INVENTORY_DATA { id = 12, skill_id = 6 } };
	}

	[Fact]
	public void CSItem_shows_a_skills_icon_and_description_and_leaves_an_unknown_id_alone()
	{
		Skills();
		var item = Item();
		item.initWithSid(5);
		// The loaded texture is expected to be named after skill_icon with .png added.
		Assert.Equal(new[] { "odskill_5.png", "Gold up" }, new[] { Icon(item), Text(item) });
		// An id missing from the dictionary leaves the item unchanged. Skill 6's empty icon keeps
		// the previous picture, while the text still changes to Guard.
		item.initWithSid(99);
		item.initWithSid(6);
		Assert.Equal(new[] { "odskill_5.png", "Guard" }, new[] { Icon(item), Text(item) });
	}

	PopupConfirm Popup()
	{
		var go = new GameObject("popup");
		// The popup is activated only after every field is set. The frame that follows lets it
		// finish starting up before the test calls it.
		go.SetActive(false);
		var popup = go.AddComponent<PopupConfirm>();
		var none = new GameObject("none");
		none.SetActive(false);
		Set(popup, "_curItem", Item());
		Set(popup, "_curNone", none);
		Set(popup, "_newItem", Item());
		Set(popup, "_btnCancel", Add<ButtonObject>("cancel", go));
		go.SetActive(true);
		Frames(1);
		return popup;
	}

	[Fact]
	public void PopupConfirm_OK_sends_the_chosen_entrys_id_and_closes()
	{
		Skills();
		var sound = Add<SoundManager>("sound");
		var popup = Popup();
		// _curItem and _newItem are private, so reflection reads them back to inspect what
		// initWithID showed.
		var current = (CSItem)typeof(PopupConfirm).GetField("_curItem", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(popup);
		var added = (CSItem)typeof(PopupConfirm).GetField("_newItem", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(popup);
		// The first argument is the current skill id (5, Gold up). The second picks index 1 of the
		// custom list, which is entry 12 holding skill 6, Guard.
		popup.initWithID(5, 1);
		Assert.Equal(new[] { "Gold up", "Guard" }, new[] { Text(current), Text(added) });
		// GameObject.Find returns only active objects, so this shows the none mark stays hidden
		// while a current skill is set.
		Assert.False(GameObject.Find("none"));
		int chosen = 0;
		popup.callBackParam = 1;
		popup.callBack = id => chosen = id;
		// OK passes the id of the entry at callBackParam, so index 1 gives 12. It also plays
		// Menu/2 and destroys the popup, which then compares false.
		popup.onClickOK();
		Assert.Equal(12, chosen);
		Assert.False(popup);
		Assert.Equal(new[] { "Menu/2" }, sound.played);
	}

	[Fact]
	public void PopupConfirm_shows_the_none_mark_and_the_back_key_cancels_with_the_NG_sound()
	{
		Skills();
		var sound = Add<SoundManager>("sound");
		var popup = Popup();
		// With a current id of 0 the none mark becomes active.
		popup.initWithID(0, 0);
		Assert.True(GameObject.Find("none"));
		// The key is only acted on once a frame runs, so the popup closes with the ButtonSysNG
		// sound after one frame.
		Host.KeyDown(KeyCode.Escape);
		Frames(1);
		Assert.False(popup);
		Assert.Equal(new[] { "ButtonSysNG" }, sound.played);
	}

	[Fact]
	public void FriendNoticeBulkActions_passes_each_button_on_and_sets_colours_and_scroll()
	{
		var menu = new GameObject("friend");
		// The root and the bulk component share the friend parent. Each bulk button is expected to
		// reach the root as the named call, in order.
		var friends = Add<MenuFriendRoot>("root", menu);
		var bulk = Add<FriendNoticeBulkActions>("bulk", menu);
		var scales = new[] { Add<TweenScale>("bulkButton"), Add<TweenScale>("variousButton") };
		var widgets = new[] { Add<UIWidget>("ok"), Add<UIWidget>("reset"), Add<UIWidget>("reject") };
		var scroll = Add<UIScrollView>("scroll");
		// A non-zero clip offset and position give ScrollViewReset something to zero.
		scroll.gameObject.AddComponent<UIPanel>().clipOffset = new Vector2(3f, -90f);
		scroll.transform.localPosition = new Vector3(0f, 90f);
		// Both scale tweens start disabled, so the later check proves the button calls turned them
		// on.
		foreach (var s in scales) s.enabled = false;
		Set(bulk, "m_transform", bulk.transform);
		Set(bulk, "m_bulkActionButtonScale", scales[0]);
		Set(bulk, "m_variousActionsButtonScale", scales[1]);
		Set(bulk, "m_okWidget", widgets[0]);
		Set(bulk, "m_resetWidget", widgets[1]);
		Set(bulk, "m_allRejectWidget", widgets[2]);
		Set(bulk, "m_scrollView", scroll);
		Frames(1);
		bulk.StateToBulkActions();
		bulk.Reset();
		bulk.AllRejects();
		bulk.BulkActionsOK();
		Assert.Equal(new[] { "StateToBulkActions", "ResetCheck", "AllRejects", "RequestToAssentsOrRejects" }, friends.calls);
		Assert.All(scales, s => Assert.True(s.enabled));
		bulk.BulkActionsButtonEnabled(true);
		// Enabling the bulk buttons turns the OK widget this green. Disabling them and the reject
		// button turns all three widgets the same grey.
		Assert.Equal(new Color(0.09019608f, 0.78039217f, 0.49411765f), widgets[0].color);
		bulk.BulkActionsButtonEnabled(false);
		bulk.AllRejectButttonDisabled();
		Assert.All(widgets, w => Assert.Equal(new Color(0.2509804f, 0.2509804f, 0.2509804f), w.color));
		bulk.ScrollViewReset();
		Assert.Equal(new Vector3(0f, 0f, 0f), scroll.transform.localPosition);
		Assert.Equal(new Vector2(0f, 0f), scroll.panel.clipOffset);
	}

	UIViewOverDiveSkillList SkillList(string name, GameObject parent)
	{
		// Each list gets a UITable named rows and a row prefab holding one label, and the prefab
		// is also registered with the host under the name row.
		var list = Add<UIViewOverDiveSkillList>(name, parent);
		list.table = Add<UITable>("rows", list.gameObject);
		var row = new GameObject("row");
		row.AddComponent<UILabel>();
		Host.Asset("row", row);
		list.rowPrefab = row;
		return list;
	}

	static string[] Rows(UIViewOverDiveSkillList list)
	{
		return Enumerable.Range(0, list.table.transform.childCount).Select(i => list.table.transform.GetChild(i).GetComponent<UILabel>().text).ToArray();
	}

	[Fact]
	public void The_party_skill_view_splits_party_wide_skills_from_each_divers()
	{
		var go = new GameObject("party");
		go.SetActive(false);
		var view = go.AddComponent<UIViewOverDiveSkillListForParty>();
		var outer = Add<UITable>("outer", go);
		var entire = SkillList("entire", outer.gameObject);
		var noneEntire = new GameObject("noneEntire");
		var diverTable = Add<UITable>("divers", outer.gameObject);
		var noneDivers = new GameObject("noneDivers");
		Set(view, "entireSkillList", entire);
		Set(view, "tableForEntireSkills", outer);
		Set(view, "noneLabelForEntireSkills", noneEntire);
		Set(view, "prefabForDiverSkills", SkillList("diverList", go));
		Set(view, "tableForDiverSkills", diverTable);
		Set(view, "noneLabelForDiverSkills", noneDivers);
		go.SetActive(true);

		// An empty skill list shows both none labels.
		view.Setup(new List<OverDiveSkillData>());
		Assert.True(noneEntire.activeSelf && noneDivers.activeSelf);
		view.Setup(new List<OverDiveSkillData> {
			new ClearBonus_GoldUp { prog_id = 3, skill_description = "Gold up" },
			new DiverSkillCharge_Single { prog_id = 4, diverId = 102, targetDiverIndex = 2, skill_description = "Charge" },
			new DamageMitigate_Red { prog_id = 1, skill_description = "Red guard" } });
		Assert.False(noneEntire.activeSelf || noneDivers.activeSelf);
		// The party-wide skills come out as Red guard then Gold up. That is the reverse of the
		// order passed and matches ascending prog_id, 1 then 3.
		Assert.Equal(new[] { "Red guard", "Gold up" }, Rows(entire));
		// Five per-diver lists are made, but only index 2 is active, the charge skill's target. It
		// holds the Charge row and carries diver id 102.
		Assert.Equal(5, view.list.Count);
		Assert.Equal(new[] { false, false, true, false, false }, view.list.Select(l => l.gameObject.activeSelf));
		Assert.Equal(new[] { "Charge" }, Rows(view.list[2]));
		Assert.Equal(102, view.list[2].diverId);
		// After three frames the tables have laid out, leaving the party-wide list's second row
		// and the diver table both 40 units down.
		Frames(3);
		Assert.Equal(new Vector3(0f, -40f, 0f), entire.table.transform.GetChild(1).localPosition);
		Assert.Equal(new Vector3(0f, -40f, 0f), diverTable.transform.localPosition);
	}

	[Fact]
	public void DiverAllRoot_sets_the_cut_ins_picture_name_offset_and_element_colours()
	{
		var game = Add<GameSystem>("game");
		var cutin = Add<prd_Skill_Cutin.DiverAllRoot>("cutin");
		var character = Add<UITexture>("character");
		Set(cutin, "characterUITexture", character);
		Set(cutin, "characterTransform", character.transform);
		Set(cutin, "skillNameUILabel", Add<UILabel>("name"));
		foreach (var field in new[] { "backgroundMatUISprite", "lowLineUISprite", "topLineUISprite", "skillnameMatUISprite" })
			Set(cutin, field, Add<UISprite>(field));
		foreach (var field in new[] { "lowLineAddUITexture", "topLineAddUITexture" })
			Set(cutin, field, Add<UITexture>(field));
		// Eight inactive stars and eight colours whose red channel is the index over 8, so each
		// applied colour shows which index was picked.
		var stars = Enumerable.Range(0, 8).Select(i => { var g = new GameObject("star" + i); g.SetActive(false); return g; }).ToList();
		Set(cutin, "starParticleList", stars);
		Set(cutin, "lineParticleList", Enumerable.Range(0, 8).Select(i => new GameObject("line" + i)).ToList());
		var colours = Enumerable.Range(0, 8).Select(i => new Color(i / 8f, 0f, 0f)).ToList();
		foreach (var field in new[] { "backgroundMatColorList", "lineColorList", "lineAddColorList", "skillnameMatColorList" })
			Set(cutin, field, colours);
		var picture = new Texture { name = "diver_101" };
		// GREEN is expected to select index 3 of each eight-entry list. The remaining arguments
		// are the skill name, the character picture, its offset and the diver id.
		cutin.SetupCutIn(ELEMENT.GREEN, "Tidal Wave", picture, new Vector2(10f, 20f), 101);
		Assert.Same(picture, character.mainTexture);
		Assert.Equal("Tidal Wave", GameObject.Find("name").GetComponent<UILabel>().text);
		Assert.Equal(new Vector3(10f, 20f, 0f), character.transform.localPosition);
		Assert.Equal(new[] { 3 }, Enumerable.Range(0, 8).Where(i => stars[i].activeSelf));
		Assert.Equal(colours[3], GameObject.Find("topLineAddUITexture").GetComponent<UITexture>().color);
		Assert.Equal(colours[3], GameObject.Find("skillnameMatUISprite").GetComponent<UISprite>().color);
		// The cut-in also points the GameSystem's m_lobi at the character transform and diver 101.
		Assert.Same(character.transform, game.m_lobi.filteredTarget);
		Assert.Equal(101, game.m_lobi.filteredDiverId);
	}

	[Fact]
	public void prd_combo_shows_the_rate_with_one_decimal()
	{
		// Invariant culture fixes the decimal point, so the expected strings hold under any system
		// culture.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		var combo = Add<prd_combo>("combo");
		var label = Add<UILabel>("rate");
		Set(combo, "rateTextUILabel", label);
		// The rate is rounded to one decimal, so 2.04 gives 2.0 and 12.36 gives 12.4.
		combo.SetComboRate(2.04f);
		Assert.Equal("2.0", label.text);
		combo.SetComboRate(12.36f);
		Assert.Equal("12.4", label.text);
	}
}
