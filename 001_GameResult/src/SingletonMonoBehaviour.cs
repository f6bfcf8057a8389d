using UnityEngine;

/// <summary>
/// Base of the scene's managers: Instance is the live component of T in the scene.
/// </summary>
public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
	static T instance;

	public static T Instance
	{
		get
		{
			if (!instance)
			{
				instance = FindObjectOfType<T>();
			}
			return instance;
		}
	}
}
