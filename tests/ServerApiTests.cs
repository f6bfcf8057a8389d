/*
 * Tests the server API call classes and the device path helper against the test host. Each SCAPI
 * test creates a call by reflection and feeds it a JSON reply through Done. It then reads results
 * from static members, so Data, ServerTime and LastResult are shared by every instance, and the
 * order of Done and Open in a test matters.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class ServerApiTests : HostTest
{
	readonly ServerClient server;

	public ServerApiTests()
	{
		// Every call is expected to send through this ServerClient, and currentStringParam 5 is
		// the last segment of each expected path below.
		server = new GameObject("Root").AddComponent<ServerClient>();
		server.currentStringParam = "5";
	}

	[Theory]
	[InlineData(typeof(SCAPI_SetCustomSkill), "/user/diver/odskill/custom/set/session@token/5")]
	[InlineData(typeof(SCAPI_SpecialRankingDetail), "/game/specialstage/detail/get/session@token/5")]
	[InlineData(typeof(SCAPI_SpecialRankingReward), "/game/specialstage/reward/ranking/session@token/5")]
	public void Open_sends_the_path_with_the_session_and_resets_the_result(Type api, string path)
	{
		var call = (SCAPI_Base)Activator.CreateInstance(api);
		// Done with RESULT 1 first sets the static result to 1. The zero asserted after Open
		// therefore shows that Open cleared it, not that it was never set.
		call.Done("{\"RESULT\":1}");
		call.Open();
		Assert.Equal(new[] { path }, server.sent);
		Assert.Equal(0, Result(api));
	}

	static int Result(Type api)
	{
		// Data is static, so it is read with a null target. FlattenHierarchy lets the lookup also
		// find a public static Data declared on a base type.
		var data = api.GetField("Data", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.FlattenHierarchy).GetValue(null);
		return (int)data.GetType().GetField("RESULT").GetValue(data);
	}

	[Theory]
	[InlineData(typeof(SCAPI_SetCustomSkill))]
	[InlineData(typeof(SCAPI_SpecialRankingDetail))]
	[InlineData(typeof(SCAPI_SpecialRankingReward))]
	public void Done_keeps_the_time_and_result_and_succeeds_only_on_1(Type api)
	{
		var call = (SCAPI_Base)Activator.CreateInstance(api);
		Assert.True(call.Done("{\"RESULT\":1,\"CURRENT_TIME\":1700000000,\"PRIZE_LIST\":[{\"rank\":1},{\"rank\":2}],\"USED_SKILL_INVENTORY_DATA\":{\"id\":4,\"skill_id\":9}}"));
		Assert.Equal(1700000000, SCAPI_Base.ServerTime);
		// A failing RESULT such as 3 makes Done return false. LastResult and ServerTime are still
		// expected to take the new reply's values, so ServerTime moves from 1700000000 to
		// 1700000100.
		Assert.False(call.Done("{\"RESULT\":3,\"CURRENT_TIME\":1700000100}"));
		Assert.Equal(3, SCAPI_Base.LastResult);
		Assert.Equal(1700000100, SCAPI_Base.ServerTime);
	}

	[Fact]
	public void Done_parses_the_reply_data()
	{
		new SCAPI_SetCustomSkill().Done("{\"RESULT\":1,\"USED_SKILL_INVENTORY_DATA\":{\"id\":4,\"skill_id\":9}}");
		Assert.Equal(9, SCAPI_SetCustomSkill.Data.USED_SKILL_INVENTORY_DATA.skill_id);
		// PRIZE_LIST is counted by entries, so two empty objects give a count of 2.
		new SCAPI_SpecialRankingReward().Done("{\"RESULT\":1,\"PRIZE_LIST\":[{},{}],\"ACCESS_TOKEN_REGEN\":\"t2\"}");
		Assert.Equal(2, SCAPI_SpecialRankingReward.Data.PRIZE_LIST.Count);
		Assert.Equal("t2", SCAPI_SpecialRankingReward.Data.ACCESS_TOKEN_REGEN);
	}
}

public class ApplicationPathTests : HostTest
{
	[Fact]
	public void The_device_gives_its_four_folders()
	{
		var device = Path.Combine(Host.Root, "device");
		Assert.Equal(new[] { "files", "cache", "external/files", "external/cache" }.Select(f => Path.Combine(device, f)),
			new[] { ApplicationPath.filesDir, ApplicationPath.cacheDir, ApplicationPath.externalFilesDir, ApplicationPath.externalCacheDir });
		Assert.Equal(Application.persistentDataPath, ApplicationPath.persistentDataPath);
	}

	[Fact]
	public void The_internal_path_is_preferred_unless_only_the_old_one_exists()
	{
		// Neither location holds a, so the internal files folder is returned by default.
		Assert.Equal(ApplicationPath.filesDir + "/a", ApplicationPath.PersistentPathPreferInternal("/a"));
		Directory.CreateDirectory(Application.persistentDataPath + "/b");
		// Once b exists only under the old persistent path, that path is returned instead.
		Assert.Equal(Application.persistentDataPath + "/b", ApplicationPath.PersistentPathPreferInternal("/b"));
		File.WriteAllText(ApplicationPath.filesDir + "/b", "");
		// With b also in the files folder, the internal path takes precedence again, and a plain
		// file is enough to count as present.
		Assert.Equal(ApplicationPath.filesDir + "/b", ApplicationPath.PersistentPathPreferInternal("/b"));
	}
}
