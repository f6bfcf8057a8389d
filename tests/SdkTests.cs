using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using Gallerex.GALLANO;
using Gallerex.Impl;
using Stubs;
using UnityEngine;
using Xunit;
using Version = Gallerex.GALLANO.Version;

public class SettingsTests : HostTest
{
	[Fact]
	public void Initialize_takes_the_market_from_the_platform()
	{
		// iPhone maps to market 1, which is APPSTORE. A later Initialize replaces every value and
		// accepts a null user id.
		Settings.Initialize(7, "user", RuntimePlatform.IPhonePlayer, ENV_TYPE.SAND);
		Assert.Equal(1L, Settings.MarketID);
		Assert.Equal((long)MARKET_TYPE.APPSTORE, Settings.MarketID);
		Assert.Equal(7, Settings.AppID);
		Assert.Equal("user", Settings.AppUID);
		// Android maps to market 2, which is GOOGLEPLAY.
		Settings.Initialize(8, null, RuntimePlatform.Android, ENV_TYPE.PRODUCTION);
		Assert.Equal(2L, Settings.MarketID);
		Assert.Equal((long)MARKET_TYPE.GOOGLEPLAY, Settings.MarketID);
		Assert.Equal(ENV_TYPE.PRODUCTION, Settings.EnvType);
		Assert.Equal(RuntimePlatform.Android, Settings.TargetPlatform);
	}

	[Fact]
	public void Every_environment_has_a_base_url()
	{
		foreach (ENV_TYPE env in Enum.GetValues(typeof(ENV_TYPE)))
		{
			// Every ENV_TYPE yields the same base URL here.
			Settings.Initialize(1, null, RuntimePlatform.Android, env);
			Assert.Equal("http://sdk-api.example", ENV.getBaseURL());
		}
	}

	[Fact]
	public void Logger_writes_only_while_ShowDebugLog_is_on()
	{
		var output = new StringWriter();
		var console = Console.Out;
		// Console output is captured, and the finally block restores the writer and turns logging
		// off again, so other tests see neither change.
		Console.SetOut(output);
		try
		{
			Settings.ShowDebugLog = false;
			Gallerex.GALLANO.Logger.Log("hidden");
			Settings.ShowDebugLog = true;
			Gallerex.GALLANO.Logger.Log("shown");
		}
		finally
		{
			Settings.ShowDebugLog = false;
			Console.SetOut(console);
		}
		Assert.DoesNotContain("hidden", output.ToString());
		// Logged text comes out wrapped in a color tag.
		Assert.Contains(">shown</color>", output.ToString());
	}
}

public class VersionCheckTests : HostTest
{
	/// <summary>
	/// The static events fill these. Either becoming non-null ends the wait in Check.
	/// </summary>
	int? success;
	long? failure;

	public VersionCheckTests()
	{
		// Creates the relay object that reports the check's result through its static events.
		new GameObject("relay").AddComponent<GallerexEventManager>();
		Settings.Initialize(1, null, RuntimePlatform.Android, ENV_TYPE.SAND);
		Settings.NetworkTimeOut = 5;
		GallerexEventManager.checkUpdateSuccessEvent = code => success = code;
		GallerexEventManager.checkUpdateErrorEvent = code => failure = code;
	}

	/// <summary>
	/// App 1 has latest 5 and must 3, and only app 1 is known to the server. Disposing the server
	/// at the end of each using block stops it.
	/// </summary>
	static SdkServer Server(int examination = 0)
	{
		return new SdkServer(Port, new Dictionary<int, AppVersionEntry> {
			{ 1, new AppVersionEntry { latest = 5, must = 3, examination = examination, market_url = "market://app" } } });
	}

	void Check()
	{
		Version.CheckUpdate();
		// Fails if neither event fires within the limit given to RunUntil.
		Assert.True(Host.RunUntil(() => success != null || failure != null, 10));
	}

	[Theory]
	[InlineData(2, 2)]
	[InlineData(3, 1)]
	[InlineData(5, 0)]
	public void CheckUpdate_compares_the_current_version_with_the_reply(int current, int expected)
	{
		Settings.CurrentAppVersion = current;
		using (Server(examination: 4)) Check();
		Assert.Equal(expected, success);
		// With examination 4, a version counts as released only below 4.
		Assert.Equal(current < 4, Version.IsReleased());
		Assert.Equal("market://app", Version.GetMarketURL());
	}

	[Fact]
	public void No_examination_version_means_released()
	{
		Settings.CurrentAppVersion = 9;
		using (Server()) Check();
		// An examination of 0 means any version, here 9, counts as released.
		Assert.True(Version.IsReleased());
	}

	[Fact]
	public void An_error_reply_gives_a_connection_error()
	{
		// The server has no entry for app 99, so it sends an error reply.
		Settings.Initialize(99, null, RuntimePlatform.Android, ENV_TYPE.SAND);
		using (Server()) Check();
		Assert.Equal(ErrorCode.CONNECTION_ERROR, failure);
	}

	[Fact]
	public void An_unreachable_server_gives_a_connection_error()
	{
		// Nothing listens on Port in this test.
		Check();
		Assert.Equal(ErrorCode.CONNECTION_ERROR, failure);
	}

	[Fact]
	public void No_answer_in_time_gives_a_timeout_error()
	{
		Settings.NetworkTimeOut = 0.3f;
		// The silent listener accepts the request but never answers, so the 0.3 timeout runs out
		// first.
		using (Silent()) Check();
		Assert.Equal(ErrorCode.TIMEOUT_ERROR, failure);
	}

	static HttpListener Silent()
	{
		var listener = new HttpListener();
		// The wildcard host makes the listener take requests for any host name on Port.
		listener.Prefixes.Add("http://*:" + Port + "/");
		listener.Start();
		return listener;
	}

	[Fact]
	public void The_obsolete_CheckUpdate_reports_success_and_network_errors()
	{
		int? code = null;
		long? error = null;
		Action check = () =>
		{
			code = null;
			error = null;
#pragma warning disable CS0618
			Version.CheckUpdate(c => code = c, e => error = e);
#pragma warning restore CS0618
			Assert.True(Host.RunUntil(() => code != null || error != null, 10));
		};
		Settings.CurrentAppVersion = 4;
		using (Server()) check();
		// Version 4 lies between must 3 and latest 5, giving 1.
		Assert.Equal(1, code);
		check();
		Assert.Equal(ErrorCode.NETWORK_ERROR, error);
		Settings.NetworkTimeOut = 0.3f;
		using (Silent()) check();
		// Unlike the newer call, both the unreachable server and the timeout come back as
		// NETWORK_ERROR.
		Assert.Equal(ErrorCode.NETWORK_ERROR, error);
	}
}

public class ErrorCodeTests
{
	[Fact]
	public void External_codes_map_to_internal_ones_and_unknown_to_undefined()
	{
		Assert.Equal(ErrorCode.PURCHASE_USER_CANCEL, ErrorCode.ConvertCodeExToIn(-1005));
		Assert.Equal(ErrorCode.PURCHASE_SHORT_BALANCE_ERROR, ErrorCode.ConvertCodeExToIn(10120105));
		// An unmapped external code falls back to UNDEFINED_ERROR.
		Assert.Equal(ErrorCode.UNDEFINED_ERROR, ErrorCode.ConvertCodeExToIn(0));
	}

	[Fact]
	public void Codes_without_a_message_get_the_undefined_one()
	{
		Assert.Equal("残高不足エラーです", ErrorCode.GetErrorMessage(ErrorCode.PURCHASE_SHORT_BALANCE_ERROR));
		// A code past the known ones gets the undefined-code message.
		Assert.Equal("不明なエラーコードです", ErrorCode.GetErrorMessage(ErrorCode.AUTH_SESSION_FAILED_ERROR + 99));
	}

	[Fact]
	public void DeserializeError_fills_the_error_detail()
	{
		var dto = new BaseDTO();
		dto.DeserializeError("{\"status\":\"ng\",\"error\":{\"code\":10020101}}");
		Assert.Equal(10020101, dto.error.ExCode);
		// The raw code is kept as ExCode, and the mapped code and its message are filled in from
		// it.
		Assert.Equal(ErrorCode.AUTH_SESSION_FAILED_ERROR, dto.error.InCode);
		Assert.Equal("セッションID作成に失敗しました", dto.error.Message);
	}
}

public class DataStoreTests : HostTest
{
	[Fact]
	public void Every_value_reads_back_from_the_prefs_file()
	{
		DataStore.WritePurchase("purchase");
		DataStore.WriteTransaction("tx");
		DataStore.WriteStatus(TransactionStatus.PURCHASED);
		DataStore.WritePurchaseProductID(42);
		DataStore.WriteAndroidStoreToken("token");
		DataStore.WriteAndroidStoreOrderID("order");
		Assert.Equal("purchase", DataStore.ReadPurchase());
		Assert.Equal("tx", DataStore.ReadTransaction());
		Assert.Equal(TransactionStatus.PURCHASED, DataStore.ReadStatus());
		Assert.Equal(42, DataStore.ReadPurchaseProductID());
		Assert.Equal("token", DataStore.ReadAndroidStoreToken());
		Assert.Equal("order", DataStore.ReadAndroidStoreOrderID());
		// The values are stored in PlayerPrefs.json under the persistent data path, with a
		// transaction key among them.
		Assert.Contains("com.gallerex.gallano.transaction", File.ReadAllText(Path.Combine(Application.persistentDataPath, "PlayerPrefs.json")));
	}

	[Fact]
	public void Monthly_purchases_add_up()
	{
		// Reading the starting total first keeps the check independent of earlier writes.
		int before = DataStore.readMonthlyPurchase();
		DataStore.AddMonthlyPurchase(120);
		DataStore.AddMonthlyPurchase(360);
		Assert.Equal(before + 480, DataStore.readMonthlyPurchase());
	}
}

public class PurchaseRelayTests : HostTest
{
	[Fact]
	public void Messages_reach_the_static_events_and_the_relay_survives_scene_loads()
	{
		var go = new GameObject("relay");
		go.AddComponent<GallerexEventManager>();
		// Adding the component renames its object to the full type name.
		Assert.Equal("Gallerex.GALLANO.GallerexEventManager", go.name);
		string id = null;
		long error = 0, cancel = 0;
		GallerexEventManager.purchaseSuccessEvent = s => id = s;
		GallerexEventManager.purchaseErrorEvent = e => error = e;
		GallerexEventManager.purchaseCancelEvent = e => cancel = e;
		go.SendMessage("onPurchaseSuccess", "tx-1");
		go.SendMessage("onPurchaseError", 37000001L);
		go.SendMessage("onPurchaseCancel", 37000000L);
		Assert.Equal("tx-1", id);
		Assert.Equal(37000001L, error);
		Assert.Equal(37000000L, cancel);
		Host.LoadScene();
		// After a scene load, the relay can still be found by that name.
		Assert.True(GameObject.Find("Gallerex.GALLANO.GallerexEventManager"));
	}

	[Fact]
	public void Nothing_fails_when_no_one_listens()
	{
		var go = new GameObject("relay");
		go.AddComponent<GallerexEventManager>();
		GallerexEventManager.purchaseSuccessEvent = null;
		GallerexEventManager.purchaseErrorEvent = null;
		GallerexEventManager.purchaseCancelEvent = null;
		// Passes if sending with no listeners set raises no exception.
		go.SendMessage("onPurchaseSuccess", "tx-1");
		go.SendMessage("onPurchaseError", 1L);
		go.SendMessage("onPurchaseCancel", 1L);
	}
}

public class ReplyParserTests
{
	[Fact]
	public void BalanceDTO_takes_the_charge_of_the_target_platform()
	{
		const string json = "{\"status\":\"ok\",\"currency_categories\":[{\"currency_category_id\":1,\"currencies\":[" +
			"{\"currency_id\":1,\"currency_balance\":10},{\"currency_id\":2,\"currency_balance\":20},{\"currency_id\":3,\"currency_balance\":30}]}]}";
		Settings.Initialize(1, null, RuntimePlatform.Android, ENV_TYPE.SAND);
		// free comes from currency 1. charge comes from currency 3 on Android and from currency 2
		// on iPhone.
		Assert.Equal(10, new BalanceDTO(json).Balances[0].free);
		Assert.Equal(30, new BalanceDTO(json).Balances[0].charge);
		Settings.Initialize(1, null, RuntimePlatform.IPhonePlayer, ENV_TYPE.SAND);
		Assert.Equal(20, new BalanceDTO(json).Balances[0].charge);
	}

	[Fact]
	public void MonthlyPurchaseLimitDTO_lists_the_limits_and_an_error_reply_none()
	{
		var dto = new MonthlyPurchaseLimitDTO();
		dto.Update("{\"status\":\"ok\",\"age_restrictions\":[{\"age_until\":15,\"purchase_limit\":5000},{\"age_until\":19,\"purchase_limit\":10000}]}");
		Assert.Equal(2, dto.GetLimitList().Count);
		Assert.Equal(19, dto.GetLimitList()[1].Age);
		Assert.Equal(10000, dto.GetLimitList()[1].Limit);
		dto.Update("{\"status\":\"ng\",\"error\":{\"code\":10210100}}");
		// An error reply empties the list and fills error.
		Assert.Empty(dto.GetLimitList());
		Assert.Equal(ErrorCode.API_INPUT_ERROR, dto.error.InCode);
	}

	[Fact]
	public void ProductDTO_keeps_only_this_market_with_its_group()
	{
		Settings.Initialize(1, null, RuntimePlatform.Android, ENV_TYPE.SAND);
		var dto = new ProductDTO();
		dto.Update("{\"status\":\"ok\",\"currency_products\":[" +
			"{\"currency_product_id\":5,\"markets\":[" +
				"{\"market_id\":1,\"market_product_id\":\"ios.gem\",\"currency_product_details\":[{\"currency_amount\":1},{\"currency_amount\":2}]}," +
				"{\"market_id\":2,\"market_product_id\":\"android.gem\",\"group_id\":7,\"currency_product_details\":[{\"currency_amount\":3},{\"currency_amount\":4}]}]}," +
			"{\"currency_product_id\":6,\"markets\":[" +
				"{\"market_id\":2,\"market_product_id\":\"android.pack\",\"currency_product_details\":[{\"currency_amount\":5},{\"currency_amount\":6}]}]}," +
			"{\"currency_product_id\":7,\"markets\":[" +
				"{\"market_id\":2,\"market_product_id\":\"android.box\",\"group_id\":\"\",\"currency_product_details\":[{\"currency_amount\":7},{\"currency_amount\":8}]}]}]}");
		// Only market 2 entries are kept, one per product. The first detail amount becomes Free
		// and the second Amount.
		Assert.Equal(3, dto.ProductList.Count);
		var gem = dto.ProductList[0];
		Assert.Equal(new object[] { 5L, "android.gem", 3L, 4L, 7L }, new object[] { gem.Serial, gem.ProductID, gem.Free, gem.Amount, gem.GroupID });
		Assert.Equal(0, dto.ProductList[1].GroupID);
		// A missing group_id and an empty-string one both become 0.
		Assert.Equal(0, dto.ProductList[2].GroupID);
	}

	[Fact]
	public void ProductGroupDTO_reads_times_in_seconds_and_type_codes()
	{
		var dto = new ProductGroupDTO();
		Func<int, string> group = type => "{\"group_id\":3,\"group_name\":\"first\",\"group_type\":" + type +
			",\"limit_date_count\":1,\"period_date\":2,\"payment_count\":3,\"start_time\":60,\"end_time\":86400}";
		dto.Update("{\"status\":\"ok\",\"currency_product_group\":[" + group(1) + "," + group(2) + "," + group(9) + "]}");
		var first = dto.productGroups[0];
		// Times are seconds since 1970-01-01: 60 gives 00:01, and 86400 gives the next day.
		Assert.Equal(new DateTime(1970, 1, 1, 0, 1, 0), first.StartTime);
		Assert.Equal(new DateTime(1970, 1, 2), first.EndTime);
		Assert.Equal(new object[] { 3L, "first", 1L, 2L, 3L }, new object[] { first.GroupID, first.Name, first.LimitDateCount, first.PeriodDate, first.PaymentCount });
		Assert.Equal(new[] { GROUP_TYPE.TARGET_TIME, GROUP_TYPE.PERIOD, GROUP_TYPE.DEFAULT },
			dto.productGroups.ConvertAll(g => g.TypeCode));
	}

	[Fact]
	public void TransactionDTO_reads_the_transaction()
	{
		var dto = new TransactionDTO("{\"status\":\"ok\",\"transaction_id\":\"t-1\",\"time\":1700000000,\"rid\":\"r-1\"}");
		Assert.Equal(new object[] { "ok", "t-1", 1700000000L, "r-1" }, new object[] { dto.Status, dto.TransactionID, dto.Time, dto.RID });
	}

	[Fact]
	public void UserProductCheckDTO_leaves_missing_fields_null()
	{
		var full = new UserProductCheckDTO("{\"status\":\"ok\",\"isAvailable\":false,\"errorCode\":30020112,\"count\":2}");
		Assert.False(full.IsAvailable);
		Assert.Equal(30020112L, full.ErrorCode);
		Assert.Equal(2L, full.PaymentCount);
		var bare = new UserProductCheckDTO("{\"status\":\"ok\",\"isAvailable\":true}");
		Assert.True(bare.IsAvailable);
		// Fields missing from the reply stay null. count becomes PaymentCount.
		Assert.Null(bare.ErrorCode);
		Assert.Null(bare.PaymentCount);
	}

	[Fact]
	public void AuthFBUsers_lists_the_links()
	{
		var dto = new AuthFBUsers();
		dto.Update("{\"status\":\"ok\",\"fbusers\":[{\"pfuid\":\"p1\",\"fbappuid\":\"f1\"}]}");
		Assert.Equal("p1", dto.pfuids[0].pfuid);
		Assert.Equal("f1", dto.pfuids[0].fbappuid);
	}

	[Fact]
	public void AuthPlatformUsers_keeps_only_this_app()
	{
		Settings.Initialize(12, null, RuntimePlatform.Android, ENV_TYPE.SAND);
		var dto = new AuthPlatformUsers();
		dto.Update("{\"status\":\"ok\",\"cusers\":[" +
			"{\"cuid\":100,\"pfs\":[{\"pfid\":1,\"pfuid\":\"g-1\"},{\"pfid\":2,\"pfuid\":\"fb-1\"}],\"apps\":[{\"appid\":11,\"appuid\":\"other\"},{\"appid\":12,\"appuid\":\"mine\"}]}," +
			"{\"cuid\":101,\"pfs\":[],\"apps\":[{\"appid\":11,\"appuid\":\"other\"}]}]}");
		// The user with no apps entry for app 12 is dropped. The kept user takes appuid from that
		// entry, and pfuids is keyed by pfid.
		var user = Assert.Single(dto.platformUsers);
		Assert.Equal(100, user.cuid);
		Assert.Equal("mine", user.appuid);
		Assert.Equal("fb-1", user.pfuids[2]);
		dto.Update("{\"status\":\"ng\",\"error\":{\"code\":10020101}}");
		Assert.Empty(dto.platformUsers);
		Assert.Equal(ErrorCode.AUTH_SESSION_FAILED_ERROR, dto.error.InCode);
	}

	[Fact]
	public void AppVersionDTO_reads_the_versions()
	{
		var dto = new AppVersionDTO();
		dto.Update("{\"status\":\"ok\",\"versions\":[{\"latest\":5,\"must\":3,\"examination\":0,\"market_url\":\"m\"}]}");
		var v = dto.getAppVersion();
		// An examination of 0 is read as null.
		Assert.Equal(new object[] { 5, 3, null, "m" }, new object[] { v.latest, v.must, v.examination, v.marketURL });
	}

	[Fact]
	public void The_receipt_plugin_answers_no_receipt()
	{
		Assert.Equal("", receiptBinder.getReceiptID());
	}
}
