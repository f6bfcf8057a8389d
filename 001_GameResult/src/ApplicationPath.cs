using UnityEngine;
using System.IO;

/// <summary>
/// アプリケーションパス
/// </summary>
public static class ApplicationPath
{
	// キャッシュ
	static string _filesDir;
	static string _cacheDir;
	static string _externalFilesDir;
	static string _externalCacheDir;
	static bool _cached = false;
	/// <summary>
	/// ファイルの絶対パス
	/// </summary>
	public static string filesDir
	{
		get
		{
			cache();
			return _filesDir;
		}
	}
	/// <summary>
	/// キャッシュの絶対パス
	/// </summary>
	public static string cacheDir
	{
		get
		{
			cache();
			return _cacheDir;
		}
	}
	/// <summary>
	/// SDカードのファイルの絶対パス
	/// </summary>
	public static string externalFilesDir
	{
		get
		{
			cache();
			return _externalFilesDir;
		}
	}
	/// <summary>
	/// SDカードのキャッシュの絶対パス
	/// </summary>
	public static string externalCacheDir
	{
		get
		{
			cache();
			return _externalCacheDir;
		}
	}
	
	/// <summary>
	/// Read-only data path.
	/// iOS: /var/mobile/Applications/%PRODUCT_GUID%/MyApp.app/Data
	/// Android: /data/app/com.MyCompany.MyApp.apk
	/// Windows: (Application folder)/MyApp_Data
	/// OSX: MyApp.app/Contents
	/// </summary>
	public static string dataPath
	{
		get
		{
			return Application.dataPath;
		}
	}
	/// <summary>
	/// Path to a persistent data directory.
	/// iOS: /var/mobile/Applications/%PRODUCT_GUID%/Documents
	/// Android: Application.internalDataPath
	/// </summary>
	public static string persistentDataPath
	{
		get
		{
			return Application.persistentDataPath;
		}
	}
	/// <summary>
	/// A directory for temporary/cached data.
	/// iOS: /var/mobile/Applications/%PRODUCT_GUID%/Library/Caches
	/// Android: Application.internalCachePath
	/// </summary>
	public static string temporaryCachePath
	{
		get
		{
			return Application.temporaryCachePath;
		}
	}
	/// <summary>
	/// Contains all streaming asset files.
	/// iOS: Application.dataPath + "/Raw"
	/// Android: "jar:file://" + Application.dataPath + "!/assets/"
	/// Windows: Application.dataPath + "/StreamingAssets"
	/// </summary>
	public static string streamingAssetsPath
	{
		get
		{
			return Application.streamingAssetsPath;
		}
	}
	
	public static string PersistentPathPreferInternal(string path)
	{
		// filesDir is null when the Android lookup failed or returned nothing; the persistent data
		// path is used instead.
		if(string.IsNullOrEmpty(filesDir))
		{
			// Android 以外、もしくはfailedの場合は変更しない
			return Application.persistentDataPath + path;
		}
		var innerPath = filesDir + path;
		var outerPath = Application.persistentDataPath + path;
		var inner = File.Exists(innerPath) || Directory.Exists(innerPath);
		var outer = File.Exists(outerPath) || Directory.Exists(outerPath);
		// The older persistent path is used only when it exists and the internal one does not, so
		// existing data keeps being found.
		if((inner ==false) && (outer == true))
		{
			// 旧パスのみの場合は旧パス
			return outerPath;
		}
		return innerPath;
	}
	
	/// <summary>
	/// キャッシュ
	/// いろんなフォルダパスを取得
	/// </summary>
	static void cache()
	{
		// キャッシュ済み
		if(_cached) return;
		// Set before the Java calls, so a failure part way through is never retried and the
		// unfilled paths stay null.
		_cached = true;
		// These Android Java calls need the Android player; on other platforms, or without external
		// storage, they throw, and the paths not filled by then stay null.
		try
		{
			using (var player = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (var activity = player.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					// ファイルフォルダ
					using (var dir = activity.Call<AndroidJavaObject>("getFilesDir"))
					{
						_filesDir = dir.Call<string>("getCanonicalPath");
					}
					// キャッシュフォルダ
					using (var dir = activity.Call<AndroidJavaObject>("getCacheDir"))
					{
						_cacheDir = dir.Call<string>("getCanonicalPath");
					}
					// 外部ストレージのファイルフォルダ
					using (var dir = activity.Call<AndroidJavaObject>("getExternalFilesDir", (object[])null))
					{
						_externalFilesDir = dir.Call<string>("getCanonicalPath");
					}
					// 外部ストレージのキャッシュフォルダ
					using (var dir = activity.Call<AndroidJavaObject>("getExternalCacheDir"))
					{
						_externalCacheDir = dir.Call<string>("getCanonicalPath");
					}
				}
			}
		}
		catch (System.Exception)
		{
		}
	}
}
