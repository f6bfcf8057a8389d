// Stand-in for the game's link to its server, which is not rebuilt: it sends nothing, keeps what
// it is asked to send, in order, so a run can show it, and answers nothing.
using System.Collections.Generic;
using System.Linq;

public class ServerClient : SingletonMonoBehaviour<ServerClient>
{
	public enum SEQ
	{
		DIVER_ADD,
		DIVER_LIST,
		PARTY_LIST,
		DIVER_SELL,
		USER_RANK,
		USER_PROFILE,
		GAME_START,
		GAME_RESULT,
		SHOP_AP
	}

	static int _appVersion = 100;

	public static int AppVersion
	{
		get { return _appVersion; }
	}

	public static string BundleVersion = "1.0.0";
	public static string serverEnvironment = "local";

	public string SESSION_ID = "session";
	public string ACCESS_TOKEN = "token";
	public string base_url = "http://localhost";
	public string currentStringParam = "";

	/// <summary>What was sent: "SEQ(args)" for a request, the path for a post.</summary>
	public List<string> sent = new List<string>();
	public bool busy;
	public bool initialized;

	public void Request(SEQ seq, params object[] args)
	{
		sent.Add(seq + "(" + string.Join(",", args.Select(a => a is List<int> ? "[" + string.Join(",", (List<int>)a) + "]" : a)) + ")");
	}

	public void createConnectPost_SID(string path, Dictionary<string, string> form)
	{
		sent.Add(path);
	}

	public bool IsBusy()
	{
		return busy;
	}

	public void Init()
	{
		initialized = true;
	}

	public void DeleteSessionFile()
	{
		SESSION_ID = ACCESS_TOKEN = "";
	}
}
