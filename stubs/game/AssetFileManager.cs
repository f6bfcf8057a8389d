// Stand-in for the game's asset-bundle storage: where the bundles are kept, on internal or
// external storage, and emptying it. Nothing is downloaded.
using System.IO;

public class AssetFileManager : SingletonMonoBehaviour<AssetFileManager>
{
	public static string assetBundlePath = "/AssetBundles";
	static bool external;

	/// <summary>The bundles' folder on the storage in use; the persistent folder when the device gives none.</summary>
	public static string GetStoragePath()
	{
		string root = external ? ApplicationPath.externalFilesDir : ApplicationPath.filesDir;
		if (string.IsNullOrEmpty(root)) root = ApplicationPath.persistentDataPath;
		return root + assetBundlePath;
	}

	public void UseInternal()
	{
		external = false;
	}

	public void UseExternal()
	{
		external = true;
	}

	public void DeleteData()
	{
		if (Directory.Exists(GetStoragePath())) Directory.Delete(GetStoragePath(), true);
	}
}
