using UnityEngine;

/// <summary>
/// The host's debug-menu scene: the Grid of buttons btn_02 .. btn_14 with their labels, the
/// DebugOption object with its buttons, the status labels, and the managers the menu reaches.
/// </summary>
public static class DebugMenuScene
{
	public static readonly string[] StatusLabels = { "TopInfo", "TopLabel", "Label_AppVersion", "Label_TutorialSkip", "Label_MessageSkip", "Label_Ab", "Label_IsCompleteFirstDL" };

	public static ButtonsObject Build()
	{
		var grid = new GameObject("Grid");
		for (int i = 2; i <= 14; i++)
		{
			var button = new GameObject(string.Format("btn_{0:D2}", i));
			button.transform.SetParent(grid.transform);
			var label = new GameObject(string.Format("Label_{0:D2}", i));
			label.transform.SetParent(button.transform);
			label.AddComponent<UILabel>();
		}
		foreach (var name in StatusLabels) new GameObject(name).AddComponent<UILabel>();
		var root = new GameObject("Root");
		root.AddComponent<ServerClient>();
		root.AddComponent<ServerClientDB>();
		root.AddComponent<RootController>();
		root.AddComponent<RootViewController>();
		root.AddComponent<GlobalParamObject>();
		root.AddComponent<AssetFileManager>();
		root.AddComponent<SoundManager>();
		root.AddComponent<GameSystem>();
		var menu = new GameObject("DebugOption");
		var buttons = menu.AddComponent<ButtonsObject>();
		menu.AddComponent<DebugOption>();
		return buttons;
	}

	/// <summary>The text of a button's label, by its number.</summary>
	public static string ButtonLabel(int idx)
	{
		return GameObject.Find("Grid").transform.Find(string.Format("btn_{0:D2}/Label_{0:D2}", idx)).GetComponent<UILabel>().text;
	}

	public static string Label(string name)
	{
		return GameObject.Find(name).GetComponent<UILabel>().text;
	}
}
