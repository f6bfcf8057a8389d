// Stand-in for the game's scene changer (the engine's scene loading): keeps the scene asked for.
public class RootViewController : SingletonMonoBehaviour<RootViewController>
{
	public string scene;

	public void ChangeScene(string scene, bool fade)
	{
		this.scene = scene;
	}
}
