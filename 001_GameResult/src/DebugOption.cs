/*
 * Drives a developer menu. Each button press goes to selectCallback, which changes local save
 * data, sends requests through ServerClient or flips a debug flag, then rewrites that button's
 * label to show the current state. Start hooks selectCallback to the ButtonsObject on the object
 * named DebugOption. It then calls selectCallback for indices 2 through 14 with param 0, which
 * only draws the labels. Button 3 starts a stage-clear loop that Update advances one state per
 * frame while ServerClient is not busy. The two skip flags are public static fields, so they can
 * be read without an instance, and they are kept in PlayerPrefs.
 */
using UnityEngine;
using System.Collections.Generic;

public class DebugOption : MonoBehaviour {
	GameObject grid;
	/// <summary>
	/// Awake loads these from PlayerPrefs, and SkipMessage and SkipTutorial write them back.
	/// </summary>
	public static bool MessageSkip = false;
	public static bool TutorialSkip = false;
	/// <summary>
	/// No case in Update handles IDLE, which is also the default value of seq, so the loop does
	/// nothing until button 3 sets START.
	/// </summary>
	public enum SEQ_CLEAR {
		IDLE,
		START,
		CLEAR,
		REMOVE_DIVER,
		WAIT,
	}
	SEQ_CLEAR seq;
	SEQ_CLEAR seqNext;
	/// <summary>
	/// This counts the non-busy frames spent in WAIT before moving to seqNext. Every transition
	/// sets it to 1, so WAIT lasts exactly one such frame.
	/// </summary>
	int seqCount;
	/// <summary>
	/// clearStage is incremented after each REMOVE_DIVER, and the loop stops when it reaches this
	/// value. With the defaults, stages 1 through 90 are played.
	/// </summary>
	int clearStageMax = 91;
	int clearStage = 1;
	/// <summary>
	/// Button 3 fills this before the loop starts. REMOVE_DIVER never sells an inventory id found
	/// here, so only divers gained during the loop are sold.
	/// </summary>
	List<int> baseInventoryList = new List<int>();	// パーティ の InventoryID を保持しておく

	void Awake() {
		// Any stored value above zero turns the flag on, and a missing key reads as 0.
		TutorialSkip = (0 < PlayerPrefs.GetInt("DevelopTutorialSkip", 0));
		MessageSkip = (0 < PlayerPrefs.GetInt("DevelopMessageSkip", 0));
	}

	// Use this for initialization
	void Start () {
		// grid is passed, together with a label path, to every MenuUtil.LabelText call in
		// selectCallback.
		grid = GameObject.Find("Grid");
		GameObject objDebugOp = GameObject.Find("DebugOption");
		if(objDebugOp != null) {
			ButtonsObject btns = objDebugOp.GetComponent<ButtonsObject>();
			if(btns != null) {
				// 1 is the param value that selectCallback treats as a press. The loop below
				// passes 0, which only sets labels.
				btns.callBackParam = 1;
				btns.callBack = selectCallback;
			}
		}
		// Indices 2 to 14 match the cases in selectCallback, so each button gets its first label
		// here without any action running.
		for (int i = 2; i <= 14; i++) {
			selectCallback(i, 0);
		}
	}

	private void selectCallback( int idx, int param ) {
		bool flag = (param == 1) ? true : false;
		// The path is built from idx with two-digit padding, so idx 7 gives btn_07/Label_07.
		string labelName = string.Format("btn_{0:D2}/Label_{0:D2}",idx,idx);
		switch(idx) {
		case 2:

			if (flag) {
				// 強制開封
				for (int i = 0; i < 100; ++i) {
					if (SaveData.Stage(i) == null) {
						continue;
					}
					SaveData.SetStageFlag(i, SaveData.FLAG.OPEN);
				}
				// 全ディバ追加フラグを立てておくとSaveData.AddGoddessの取得演出が入らない
				foreach(KeyValuePair<int, DiversData.DiverData> data in SingletonMonoBehaviour<RootController>.Instance.diverData.DiverSets) {
					SaveData.AddDiver(data.Key);
				}
				SaveData.UpdateGetDiverList();
				SaveData.Data.CardMax = 9999;
				SaveData.Data.bTutorialEnd = true;
				SaveData.Data.bEnable18 = true;
				SaveData.Data.ap = SaveData.Data.apMax = 100;
				// A goddess id from 1 to 8 is added only when CheckGoddessID returns false, so
				// pressing again adds nothing twice.
				for (int i = 1; i <= 8; ++i) {
					if (!SaveData.CheckGoddessID(i)) {
						SaveData.AddGoddess(i, 0);
					}
				}
				SaveData.Save();
			}
			MenuUtil.LabelText(grid, labelName, "ローカル Debug Full Open", false);
			break;
		case 3:
			if (flag) {
				baseInventoryList.Clear();
				for (int i = 0; i < SaveData.Data.diverList.Count; ++i) {
					baseInventoryList.Add(SaveData.Data.diverList[i].InventoryDID);
				}
				clearStage = 1;
				// Setting START is the whole action. Update picks it up on the next non-busy
				// frame. Pressing again mid-loop captures the list again and restarts at stage 1.
				seq = SEQ_CLEAR.START;
			}
			MenuUtil.LabelText(grid, labelName, "エリア８最後までクリア", false);
			break;
		case 4:
			if (flag) {
				// Slots 0 to 3 of party set 0 are checked, and a returned index below 1 is
				// skipped.
				for (int party = 0; party < 4; ++party) {
					int dindex = SaveData.GetPartySetsIndex(0,party);
					if(dindex >= 1 && !SaveData.IsDiverLevelMax(dindex)) {
						SingletonMonoBehaviour<ServerClientDB>.Instance.PostDiver_ExpEstimate(dindex,0);
						// The amount posted is ExpResult.nextExp minus nowExp, read right after
						// the estimate call. For example, nowExp 120 and nextExp 200 post 80.
						SingletonMonoBehaviour<ServerClientDB>.Instance.PostDiver_Exp(dindex, SingletonMonoBehaviour<ServerClientDB>.Instance.ExpResult.nextExp - SingletonMonoBehaviour<ServerClientDB>.Instance.ExpResult.nowExp);
					}
				}
				SaveData.Save();
			}
			MenuUtil.LabelText(grid, labelName, "ローカル ダイバーレベルアップ", false);
			break;
		case 5:
			MenuUtil.LabelText(grid, labelName, "セーブデータ初期化", false);
			if (flag) {
				SaveData.CreateSaveFile();
				SingletonMonoBehaviour<SoundManager>.Instance.ResetBGM();
				SingletonMonoBehaviour<RootViewController>.Instance.ChangeScene("MpLogo",false);
				SingletonMonoBehaviour<ServerClient>.Instance.DeleteSessionFile();
				SingletonMonoBehaviour<ServerClient>.Instance.Init();
			}
			break;
		case 6:
			if (flag) {
				SaveData.FlipDebugFlag(SaveData.DEBUG_FLAG.ENEMY_BREAK);
			}
			// A press flips the flag first, and the label is then picked from its current state,
			// so the first call with param 0 shows the saved state unchanged. Cases 7 and 8 work
			// the same way.
			if (SaveData.TestDebugFlag(SaveData.DEBUG_FLAG.ENEMY_BREAK)) {
				MenuUtil.LabelText(grid, labelName, "敵全滅", false);
			} else {
				MenuUtil.LabelText(grid, labelName, "ステージデバッグなし", false);
			}
			break;
		case 7:
			if (flag) {
				SaveData.FlipDebugFlag(SaveData.DEBUG_FLAG.GEM_WL);
			}
			if (SaveData.TestDebugFlag(SaveData.DEBUG_FLAG.GEM_WL)) {
				MenuUtil.LabelText(grid, labelName, "GEM 白、ライフのみ", false);
			} else {
				MenuUtil.LabelText(grid, labelName, "GEM 通常プレイ", false);
			}
			break;
		case 8:
			if (flag) {
				SaveData.FlipDebugFlag(SaveData.DEBUG_FLAG.GAME_CLEAR);
			}
			if (SaveData.TestDebugFlag(SaveData.DEBUG_FLAG.GAME_CLEAR)) {
				MenuUtil.LabelText(grid, labelName, "一発クリア", false);
			} else {
				MenuUtil.LabelText(grid, labelName, "通常クリア", false);
			}
			break;
		case 9:
			if (flag) {
				int diveritems = 0;
				// Each line is split on commas. Column 1 is the character id, and columns 5 to 12
				// hold up to eight level values, each of which sends its own DIVER_ADD request.
				var list = Resources.Load("csv/debug_diver") as TextAsset;
				string[] lines = list.text.Split('\n');
				for(int i=0; i<lines.Length; ++i) {
					string[] rows = lines[i].Split(',');
					if(rows.Length >= 2) {
						int charaID = int.Parse(rows[1]);
						for(int lv=0; lv<8; ++lv) {
							int lvnum;
							// Requiring rows.Length >= 6+lv guarantees that index 5+lv exists. A
							// 7-column line therefore checks columns 5 and 6 only, and empty or
							// non-numeric cells send nothing.
							if(rows.Length >= (6+lv) && !string.IsNullOrEmpty(rows[5+lv]) && int.TryParse(rows[5+lv], out lvnum)) {
								SingletonMonoBehaviour<ServerClient>.Instance.Request(ServerClient.SEQ.DIVER_ADD,charaID,lvnum,diveritems);
							}
						}
					}
				}
			}
			MenuUtil.LabelText(grid, labelName, "サーバー 特定LVダイバー追加", false);
			break;
		case 10:
			if (flag)
			{
				// 全てのディバを取得する
				foreach (KeyValuePair<int, DiversData.DiverData> data in SingletonMonoBehaviour<RootController>.Instance.diverData.DiverSets)
				{
					if ((data.Value.sell_flag > 0) &&
						(data.Value.name != "no_entry"))	// マスターデータにあるが導入されていないディバは除く
					{
						SingletonMonoBehaviour<ServerClient>.Instance.Request(ServerClient.SEQ.DIVER_ADD, data.Key);
					}
				}
				// These list requests go out after every DIVER_ADD has been queued.
				SingletonMonoBehaviour<ServerClient>.Instance.Request(ServerClient.SEQ.DIVER_LIST);
				SingletonMonoBehaviour<ServerClient>.Instance.Request(ServerClient.SEQ.PARTY_LIST);	// パーティにディバがない場合は、一つ置き換えパーティが編成される、と思う
			}
			MenuUtil.LabelText(grid, labelName, "サーバー 全ダイバー追加", false);
			break;
		case 11:
			MenuUtil.LabelText(grid, labelName, string.Format("サーバー ユーザーランクアップ:{0}",SaveData.Data.playerRank), false);
			if (flag) {
				// A press adds 5 locally, so rank 10 becomes 15. The new value is sent with
				// USER_RANK, the label is redrawn, and USER_PROFILE is requested.
				SaveData.Data.playerRank += 5;
				SingletonMonoBehaviour<ServerClient>.Instance.Request(ServerClient.SEQ.USER_RANK, SaveData.Data.playerRank);
				MenuUtil.LabelText(grid, labelName, string.Format("サーバー ユーザーランクアップ:{0}",SaveData.Data.playerRank), false);
				SingletonMonoBehaviour<ServerClient>.Instance.Request(ServerClient.SEQ.USER_PROFILE);

			}
			break;
		case 12:
			MenuUtil.LabelText(grid, labelName, "使用ダイバー以外売却", false);
			if(flag) {
				List<int> sellList = new List<int>();
				int partyIndex = 0;
				int partyNo = 0;
				// Every diver is walked in save order. It is skipped when CheckPartyInDiverIndex
				// returns true, when its DiverID has no DiverSets entry, when it is locked, or
				// when its sell_flag is 0 or below. The rest go in one DIVER_SELL request, and
				// nothing is sent when none qualify.
				for (int i = 0; i < SaveData.Data.diverList.Count; ++i) {
					if (SaveData.CheckPartyInDiverIndex(i ,ref partyIndex, ref partyNo)) {
						continue;
					}
					SaveData.DiverInfo info = SaveData.GetDiverInfoIndex(i);
					if (!SingletonMonoBehaviour<RootController>.Instance.diverData.DiverSets.ContainsKey(info.DiverID)) {
						continue;
					}
					DiversData.DiverData data = SingletonMonoBehaviour<RootController>.Instance.diverData.DiverSets[info.DiverID];
					if (!info.bLock && data.sell_flag > 0) {
						sellList.Add(SaveData.DiverIndexToInventoryID(i));
					}
				}
				if (sellList.Count > 0) {
					SingletonMonoBehaviour<ServerClient>.Instance.Request(ServerClient.SEQ.DIVER_SELL, sellList);
					SingletonMonoBehaviour<ServerClient>.Instance.Request(ServerClient.SEQ.DIVER_LIST);
					SingletonMonoBehaviour<ServerClient>.Instance.Request(ServerClient.SEQ.PARTY_LIST);
				}
			}
			break;
		case 13:
			if (flag) {
				// XOR with 1 swaps 0 and 1. Any other value only has its lowest bit flipped: 2
				// becomes 3, and the label then shows ScoreType1.
				SingletonMonoBehaviour<GlobalParamObject>.Instance.ScoreType ^= 1;
			}
			if (SingletonMonoBehaviour<GlobalParamObject>.Instance.ScoreType == 0) {
				MenuUtil.LabelText(grid, labelName, "ScoreType0", false);
			} else {
				MenuUtil.LabelText(grid, labelName, "ScoreType1", false);
			}
			break;
		case 14:
			MenuUtil.LabelText(grid, labelName, "OK", false);
			if(flag) {
				// This saves and returns to MpLogo without recreating the save file, unlike button
				// 5.
				SaveData.UpdateGetDiverList();
				SaveData.Save();
				SingletonMonoBehaviour<RootViewController>.Instance.ChangeScene("MpLogo",false);
			}
			break;
		}
	}

	public void AddAppVersion()
	{
		AddAppVersionValue(1);
	}
	public void AddSubVersion()
	{
		AddAppVersionValue(-1);
	}
	public void AddAppVersionValue(int add)
	{
		// This writes ServerClient's private static _appVersion by reflection, as the current
		// AppVersion plus add, so 100 with add -1 stores 99. If GetField finds no such field it
		// returns null, and the SetValue call throws.
		typeof(ServerClient).GetField("_appVersion", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, ServerClient.AppVersion + add);
	}
	public void SkipTutorial()
	{
		// Each call flips the flag and stores 1 or 0, which Awake reads back on the next run.
		TutorialSkip = !TutorialSkip;
		PlayerPrefs.SetInt("DevelopTutorialSkip", TutorialSkip ? 1 : 0);
	}
	public void SkipMessage()
	{
		MessageSkip = !MessageSkip;
		PlayerPrefs.SetInt("DevelopMessageSkip", MessageSkip ? 1 : 0);
	}
	public void AssetBundleUseInternal() {
		SingletonMonoBehaviour<AssetFileManager>.Instance.UseInternal();
	}
	public void AssetBundleUseExternal() {
		SingletonMonoBehaviour<AssetFileManager>.Instance.UseExternal();
	}
	public void AssetBundleDeleteData() {
		SingletonMonoBehaviour<AssetFileManager>.Instance.DeleteData();
	}
	public void AssetBundleFirstDownload() {
		// This flips the flag rather than setting it, and saves at once.
		SaveData.Data.isFirstDownloadComplete = !SaveData.Data.isFirstDownloadComplete;
		SaveData.Save();
	}


	// Update is called once per frame
	void Update () {
		// While ServerClient is idle, every label below is rebuilt each frame. While it is busy,
		// TopInfo shows Busy.. and the stage-clear loop does not advance.
		if (!SingletonMonoBehaviour<ServerClient>.Instance.IsBusy()) {
			MenuUtil.LabelText(GameObject.Find("TopInfo"), null, "" , false);
			MenuUtil.LabelText(GameObject.Find("TopLabel"), null, ServerClient.serverEnvironment + " : " + ServerClient.BundleVersion + " (App: " + ServerClient.AppVersion + ")\n" + "TutorialSkip : "+ TutorialSkip + " MessageSkip : " + MessageSkip+ "\n"+SingletonMonoBehaviour<ServerClient>.Instance.SESSION_ID + "\n" + SingletonMonoBehaviour<ServerClient>.Instance.base_url, false);
			MenuUtil.LabelText(GameObject.Find("Label_AppVersion"), null, "" + ServerClient.AppVersion , false);
			MenuUtil.LabelText(GameObject.Find("Label_TutorialSkip"), null, "チュートリアルスキップ : "+ TutorialSkip, false);
			MenuUtil.LabelText(GameObject.Find("Label_MessageSkip"), null, "タッチ : "+ Input.multiTouchEnabled, false);

			string loadPathString = "";
			// When filesDir is null or empty, persistentDataPath is used instead, and
			// externalFilesDir is handled the same way below. The count is of files directly in
			// the asset bundle folder, or 0 when that folder does not exist.
			string loadPath = ApplicationPath.filesDir;
			if(string.IsNullOrEmpty(loadPath)) loadPath = ApplicationPath.persistentDataPath;
			
			bool pathExist = System.IO.Directory.Exists(loadPath + AssetFileManager.assetBundlePath);
			int fileCount = pathExist ? System.IO.Directory.GetFiles(loadPath + AssetFileManager.assetBundlePath).Length : 0;
			loadPathString += string.Format("ファイル数: 内部=" + pathExist + "(" + fileCount + "), ");

			loadPath = ApplicationPath.externalFilesDir;
			if(string.IsNullOrEmpty(loadPath)) loadPath = ApplicationPath.persistentDataPath;
			
			pathExist = System.IO.Directory.Exists(loadPath + AssetFileManager.assetBundlePath);
			fileCount = pathExist ? System.IO.Directory.GetFiles(loadPath + AssetFileManager.assetBundlePath).Length : 0;
			loadPathString += string.Format("外部=" + pathExist + "(" + fileCount + ")");
			
			MenuUtil.LabelText(GameObject.Find("Label_Ab"), null, "アセットバンドルストレージ\n" + AssetFileManager.GetStoragePath() + "\n" + loadPathString, false);
			MenuUtil.LabelText(GameObject.Find("Label_IsCompleteFirstDL"), null, "初回ダウンロード完了：" + SaveData.Data.isFirstDownloadComplete, false);
		} else {
			MenuUtil.LabelText(GameObject.Find("TopInfo"), null, "Busy..", false);
		}
		if(!SingletonMonoBehaviour<ServerClient>.Instance.IsBusy()) {
			// Each non-busy frame handles one state, so one stage runs START, WAIT, CLEAR, WAIT,
			// REMOVE_DIVER, WAIT.
			switch(seq) {
			case SEQ_CLEAR.WAIT:
				if(--seqCount <= 0) {
					seq = seqNext;
				}
				break;
			case SEQ_CLEAR.START:
				//ゲームスタート
				SCAPI_GameStart.MakeScoreString(0, 0, 0, null);
				SingletonMonoBehaviour<ServerClient>.Instance.Request(ServerClient.SEQ.GAME_START,clearStage,0,0,0,0,0);
				seq = SEQ_CLEAR.WAIT;
				seqNext = SEQ_CLEAR.CLEAR;
				seqCount = 1;
				break;
			case SEQ_CLEAR.CLEAR:
				//ゲームリザルト
				SingletonMonoBehaviour<GameSystem>.Instance.playScore.MakeSrvScore();
				SCAPI_GameResult.MakeScoreString(SingletonMonoBehaviour<GameSystem>.Instance.playScore.SRV_SCORE);
				// CLEAR runs on a later non-busy frame after GAME_START was sent. It reads
				// PLAY_LOG_ID from SCAPI_GameStart.Data and the score from playScore.SRV_SCORE.
				SingletonMonoBehaviour<ServerClient>.Instance.Request(ServerClient.SEQ.GAME_RESULT,SCAPI_GameStart.Data.PLAY_LOG_ID,1,0);
				//ダイバーリストを取り直す
				SingletonMonoBehaviour<ServerClient>.Instance.Request(ServerClient.SEQ.DIVER_LIST);
				seq = SEQ_CLEAR.WAIT;
				seqNext = SEQ_CLEAR.REMOVE_DIVER;
				seqCount = 1;
				break;
			case SEQ_CLEAR.REMOVE_DIVER:
				{//次のステージへ
					//ダイバーを売る
					List<int> sellList = new List<int>();
					int partyIndex = 0;
					int partyNo = 0;
					for(int i=0;i<SaveData.Data.diverList.Count;++i) {
						if(SaveData.CheckPartyInDiverIndex(i, ref partyIndex, ref partyNo)) {
							continue;
						}
						SaveData.DiverInfo info = SaveData.GetDiverInfoIndex(i);
						// A diver missing from DiverSets is not sold.
						DiversData.DiverData data = null;
						SingletonMonoBehaviour<RootController>.Instance.diverData.DiverSets.TryGetValue(info.DiverID, out data);
						if(info.bLock || data == null || data.sell_flag <= 0) {
							continue;
						}
						int id = SaveData.DiverIndexToInventoryID(i);
						// Divers held before the loop began are kept. Unlike button 12, no
						// PARTY_LIST request follows a sale here.
						if(baseInventoryList.Contains(id)) {
							continue;
						}
						sellList.Add(id);
					}
					if(sellList.Count > 0) {
						SingletonMonoBehaviour<ServerClient>.Instance.Request(ServerClient.SEQ.DIVER_SELL,sellList);
						SingletonMonoBehaviour<ServerClient>.Instance.Request(ServerClient.SEQ.DIVER_LIST);
					}
				}
				// ステージクリアループ全体の方から、稼ぎ過ぎ、プレイ時間超過で新規ゲーム開始が拒否されないようにする
				if (SaveData.Data.ap < SaveData.Data.apMax) {
					SingletonMonoBehaviour<ServerClient>.Instance.Request(ServerClient.SEQ.SHOP_AP);
				}
				// When clearStage reaches clearStageMax, USER_PROFILE is requested and seq returns
				// to IDLE, ending the loop. Until then, each stage goes through WAIT back to
				// START.
				clearStage++;
				if(clearStage < clearStageMax) {
					seq = SEQ_CLEAR.WAIT;
					seqNext = SEQ_CLEAR.START;
					seqCount = 1;
				} else {
					SingletonMonoBehaviour<ServerClient>.Instance.Request(ServerClient.SEQ.USER_PROFILE);
					seq = SEQ_CLEAR.IDLE;
				}
				break;
			}
		}
	}
}
