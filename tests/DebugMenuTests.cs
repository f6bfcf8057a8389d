/*
 * Drives the debug menu through its numbered buttons and its DebugOption component, then checks
 * what was left in the save data, the recording server client, the sound and scene managers and
 * PlayerPrefs. Each test starts from a fresh save file, a built menu scene and three registered
 * divers: 101 sellable, 102 not sellable, and 103 sellable with the name no_entry. Owned adds a
 * diver to the save and returns its inventory id, and the expected server strings and exp posts
 * are written against those ids.
 */
using System.IO;
using System.Linq;
using DiversData;
using UnityEngine;
using Xunit;

public class DebugMenuTests : HostTest
{
	readonly ButtonsObject buttons;
	readonly ServerClient server;

	public DebugMenuTests()
	{
		SaveData.CreateSaveFile();
		buttons = DebugMenuScene.Build();
		server = ServerClient.Instance;
		var divers = RootController.Instance.diverData.DiverSets;
		divers[101] = new DiverData { name = "Aqua", sell_flag = 1 };
		divers[102] = new DiverData { name = "Blaze", sell_flag = 0 };
		divers[103] = new DiverData { name = "no_entry", sell_flag = 1 };
		Host.Frame();
	}

	/// <summary>
	/// Ids come from lastInventoryDID after each add, so in a fresh save the first three calls give
	/// 1, 2 and 3, as "1:70" and "DIVER_SELL([3])" show.
	/// </summary>
	static int Owned(int diverId, bool locked = false)
	{
		SaveData.AddDiver(diverId);
		SaveData.Data.diverList.Last().bLock = locked;
		return SaveData.Data.lastInventoryDID;
	}

	[Fact]
	public void Start_draws_every_button_label_and_Update_the_status()
	{
		Assert.Equal("ローカル Debug Full Open", DebugMenuScene.ButtonLabel(2));
		Assert.Equal("ScoreType0", DebugMenuScene.ButtonLabel(13));
		// Range(2, 13) covers buttons 2 to 14, and every one of them must have a label.
		Assert.All(Enumerable.Range(2, 13), i => Assert.False(string.IsNullOrEmpty(DebugMenuScene.ButtonLabel(i))));
		// The top label joins environment, bundle version, app version, both skip flags, session
		// id and base url, one group per line.
		Assert.Equal("local : 1.0.0 (App: " + ServerClient.AppVersion + ")\nTutorialSkip : " + DebugOption.TutorialSkip + " MessageSkip : " + DebugOption.MessageSkip + "\nsession\nhttp://localhost",
			DebugMenuScene.Label("TopLabel"));
		Assert.Contains("内部=False(0)", DebugMenuScene.Label("Label_Ab"));
		// Setting busy and stepping one frame shows that the per-frame update, not the start,
		// writes the TopInfo status.
		server.busy = true;
		Host.Frame();
		Assert.Equal("Busy..", DebugMenuScene.Label("TopInfo"));
	}

	[Fact]
	public void Full_open_opens_the_stages_adds_the_divers_and_goddesses_and_saves()
	{
		// Goddess 3 is owned beforehand, so full open keeps it first and appends the other ids
		// from 1 to 8 without repeating 3.
		SaveData.AddGoddess(3, 5);
		buttons.Press(2);
		Assert.All(SaveData.Data.stages, s => Assert.Equal(1, s.flag));
		// All three registered divers are added, including 102 with sell_flag 0 and 103 named
		// no_entry.
		Assert.Equal(new[] { 101, 102, 103 }, SaveData.Data.diverList.Select(d => d.DiverID));
		Assert.Equal(new[] { 101, 102, 103 }, SaveData.Data.getDiverList);
		Assert.Equal(new[] { 3, 1, 2, 4, 5, 6, 7, 8 }, SaveData.Data.goddesses.Select(g => g.id));
		Assert.Equal(new object[] { 9999, true, true, 100, 100 }, new object[] { SaveData.Data.CardMax, SaveData.Data.bTutorialEnd, SaveData.Data.bEnable18, SaveData.Data.ap, SaveData.Data.apMax });
		// Reading PlayerPrefs back through LitJson shows the changes were written out, not only
		// held in memory.
		var saved = LitJson.JsonMapper.ToObject<SaveData.UserData>(PlayerPrefs.GetString("SaveData"));
		Assert.Equal(9999, saved.CardMax);
		Assert.Equal(4, saved.partySets[0].Length);
	}

	[Fact]
	public void Auto_clear_plays_stages_1_to_90_and_sells_only_the_divers_gained()
	{
		// Inventory 1 sits in a party slot and 2 is a plain owned diver; neither may be sold by
		// the run.
		SaveData.Data.partySets[0][0] = Owned(101);
		Owned(101);
		SaveData.Data.ap = 40;
		// The play log id 77 comes back as the first GAME_RESULT argument.
		SCAPI_GameStart.Data.PLAY_LOG_ID = 77;
		buttons.Press(3);
		// Stops once GAME_START, GAME_RESULT and DIVER_LIST have gone out; the diver added next
		// gets inventory 3, so the sell that follows must name exactly that id.
		Host.RunUntil(() => server.sent.Count >= 3, 1);
		Owned(101);
		for (int i = 0; i < 1000; i++) Host.Frame();
		Assert.Equal(new[] { "GAME_START(1,0,0,0,0,0)", "GAME_RESULT(77,1,0)", "DIVER_LIST()", "DIVER_SELL([3])", "DIVER_LIST()", "SHOP_AP()", "GAME_START(2,0,0,0,0,0)" }, server.sent.Take(7));
		Assert.Equal(90, server.sent.Count(s => s.StartsWith("GAME_START")));
		// No divers are added after the first stage, so no other sell request may appear in the
		// remaining 89 stages.
		Assert.DoesNotContain(server.sent, s => s.StartsWith("DIVER_SELL") && s != "DIVER_SELL([3])");
		Assert.Equal("USER_PROFILE()", server.sent.Last());
	}

	[Fact]
	public void Level_up_posts_exp_for_the_party_slots_not_at_max()
	{
		// Slot 1 is empty (0) and the third diver is raised to LvMax, so only inventories 1 and 2
		// are expected in the posts.
		SaveData.Data.partySets[0] = new[] { Owned(101), 0, Owned(102), Owned(101) };
		SaveData.Data.diverList[0].Exp = 30;
		SaveData.Data.diverList[1].Lv = 3;
		SaveData.Data.diverList[2].Lv = SaveData.Data.diverList[2].LvMax;
		buttons.Press(4);
		// The amounts fit ServerClientDB's estimate of 100 per level: diver 2 at level 3 gets 300,
		// and diver 1 gets 70, which is 100 minus its 30 exp.
		Assert.Equal(new[] { "1:70", "2:300" }, ServerClientDB.Instance.posted);
	}

	[Fact]
	public void New_save_data_resets_and_goes_to_the_logo()
	{
		Owned(101);
		buttons.Press(5);
		Assert.Empty(SaveData.Data.diverList);
		Assert.Equal("MpLogo", RootViewController.Instance.scene);
		Assert.Equal(new object[] { "", true }, new object[] { server.SESSION_ID, server.initialized });
		Assert.Equal("(BGM reset)", SoundManager.Instance.played.Last());
	}

	[Fact]
	public void Debug_flags_flip_and_relabel()
	{
		// One press each of 6 and 8 turns their flags on, two presses of 7 turn GEM_WL on and back
		// off, and each label follows its flag.
		buttons.Press(6);
		buttons.Press(7);
		buttons.Press(7);
		buttons.Press(8);
		Assert.Equal(new[] { true, false, true }, new[] { SaveData.DEBUG_FLAG.ENEMY_BREAK, SaveData.DEBUG_FLAG.GEM_WL, SaveData.DEBUG_FLAG.GAME_CLEAR }.Select(SaveData.TestDebugFlag));
		Assert.Equal(new[] { "敵全滅", "GEM 通常プレイ", "一発クリア" }, new[] { 6, 7, 8 }.Select(DebugMenuScene.ButtonLabel));
		// Button 13 steps ScoreType from 0 to 1, and its label shows the new value.
		buttons.Press(13);
		Assert.Equal(1, GlobalParamObject.Instance.ScoreType);
		Assert.Equal("ScoreType1", DebugMenuScene.ButtonLabel(13));
	}

	[Fact]
	public void Server_buttons_send_their_requests()
	{
		buttons.Press(9);
		buttons.Press(10);
		buttons.Press(11);
		// Buttons 9 to 11 together must send these nine requests in exactly this order; button
		// 11's label then names the rank 6.
		Assert.Equal(new[] { "DIVER_ADD(101,1,0)", "DIVER_ADD(101,30,0)", "DIVER_ADD(101,60,0)", "DIVER_ADD(102,50,0)",
			"DIVER_ADD(101)", "DIVER_LIST()", "PARTY_LIST()", "USER_RANK(6)", "USER_PROFILE()" }, server.sent);
		Assert.Equal("サーバー ユーザーランクアップ:6", DebugMenuScene.ButtonLabel(11));
	}

	[Fact]
	public void Selling_keeps_party_locked_and_unsellable_divers()
	{
		// The diver in party set 2 slot 3, the locked one and diver 102 with sell_flag 0 must all
		// be kept, leaving only the last one to sell.
		SaveData.Data.partySets[2][3] = Owned(101);
		Owned(101, locked: true);
		Owned(102);
		int free = Owned(101);
		buttons.Press(12);
		Assert.Equal(new[] { "DIVER_SELL([" + free + "])", "DIVER_LIST()", "PARTY_LIST()" }, server.sent);
	}

	[Fact]
	public void OK_saves_and_goes_to_the_logo()
	{
		Owned(102);
		// Owned goes through SaveData.AddDiver, which records 102 in getDiverList; button 14 must
		// save that to PlayerPrefs as well as change scene.
		buttons.Press(14);
		Assert.Equal("MpLogo", RootViewController.Instance.scene);
		Assert.Contains("\"getDiverList\":[102]", PlayerPrefs.GetString("SaveData"));
	}

	[Fact]
	public void Version_and_skip_switches_persist_their_values()
	{
		var menu = Object.FindObjectOfType<DebugOption>();
		int version = ServerClient.AppVersion;
		menu.AddAppVersion();
		menu.AddAppVersion();
		menu.AddSubVersion();
		// Two AddAppVersion calls and one AddSubVersion call must leave AppVersion exactly one
		// above where it began.
		Assert.Equal(version + 1, ServerClient.AppVersion);
		bool tutorial = DebugOption.TutorialSkip;
		menu.SkipTutorial();
		menu.SkipMessage();
		menu.SkipMessage();
		// Each prefs key must hold its flag's current value as 1 or 0; two SkipMessage calls bring
		// the message flag back to where it started.
		Assert.Equal(tutorial ? 0 : 1, PlayerPrefs.GetInt("DevelopTutorialSkip"));
		Assert.Equal(DebugOption.MessageSkip ? 1 : 0, PlayerPrefs.GetInt("DevelopMessageSkip"));
		// A new DebugOption reads the saved prefs, so TutorialSkip must come back still flipped.
		new GameObject("again").AddComponent<DebugOption>();
		Assert.Equal(!tutorial, DebugOption.TutorialSkip);
	}

	[Fact]
	public void Asset_bundle_switches_reach_the_storage()
	{
		var menu = Object.FindObjectOfType<DebugOption>();
		menu.AssetBundleUseExternal();
		// The path check shows the switch reached AssetFileManager, whose GetStoragePath picks
		// externalFilesDir or filesDir.
		Assert.Equal(ApplicationPath.externalFilesDir + "/AssetBundles", AssetFileManager.GetStoragePath());
		Directory.CreateDirectory(AssetFileManager.GetStoragePath());
		// With one bundle file written, the Label_Ab count after a frame reads 1, where the empty
		// case in the first test read 0.
		File.WriteAllText(AssetFileManager.GetStoragePath() + "/a.bundle", "");
		Host.Frame();
		Assert.Contains("外部=True(1)", DebugMenuScene.Label("Label_Ab"));
		menu.AssetBundleDeleteData();
		// Deletion is recursive, so the whole folder is gone, not only emptied.
		Assert.False(Directory.Exists(AssetFileManager.GetStoragePath()));
		menu.AssetBundleUseInternal();
		Assert.Equal(ApplicationPath.filesDir + "/AssetBundles", AssetFileManager.GetStoragePath());
		menu.AssetBundleFirstDownload();
		Assert.True(SaveData.Data.isFirstDownloadComplete);
	}
}
