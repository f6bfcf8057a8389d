using UnityEngine;

/// <summary>
/// The field's layout on screen.
/// </summary>
public class GameFieldParam : SingletonMonoBehaviour<GameFieldParam>
{
	public Vector3 gridOrigin;
	public float gridSize = 100f;

	/// <summary>Where grid cell x, y stands; rows go down the screen.</summary>
	public Vector3 getGridScreenToWorldPoint(int x, int y)
	{
		return new Vector3(gridOrigin.x + x * gridSize, gridOrigin.y - y * gridSize, gridOrigin.z);
	}
}
