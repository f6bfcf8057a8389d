// Stand-in for the parts of the maker's SDK (Gallerex.Sdk) that the scripts use: the singleton
// helper and the texture loader. The textures are blank placeholders, loaded at once.
using System;
using System.Collections.Generic;

namespace Gallerex.Sdk.Util
{
	/// <summary>One instance of T for the whole game, made when first asked for.</summary>
	public class UnitySingleton<T> where T : class, new()
	{
		static T instance;

		public static T Instance
		{
			get { return instance ?? (instance = new T()); }
		}
	}
}

namespace Gallerex.Sdk.Manager
{
	/// <summary>Loads textures by name and gives them once loaded.</summary>
	public class GameResourceManager
	{
		readonly Dictionary<string, UnityEngine.Texture> textures = new Dictionary<string, UnityEngine.Texture>();

		public void LoadTexture(string name, Action onLoaded)
		{
			if (!textures.ContainsKey(name)) textures[name] = new UnityEngine.Texture { name = name };
			onLoaded();
		}

		/// <summary>The loaded texture, or null.</summary>
		public UnityEngine.Texture Texture(string name)
		{
			UnityEngine.Texture texture;
			textures.TryGetValue(name, out texture);
			return texture;
		}
	}
}
