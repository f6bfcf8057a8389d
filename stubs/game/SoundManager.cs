// Stand-in for the game's sound device: it plays nothing and keeps what was played, in order, as
// the name, or name/number when a number is given.
using System.Collections.Generic;

public class SoundManager : SingletonMonoBehaviour<SoundManager>
{
	public List<string> played = new List<string>();

	public void PlaySE(string name, int no = 0)
	{
		played.Add(no == 0 ? name : name + "/" + no);
	}

	public void PlaySE_ButtonSysNG()
	{
		PlaySE("ButtonSysNG");
	}

	public void ResetBGM()
	{
		played.Add("(BGM reset)");
	}
}

namespace gallerex.coconut.se
{
}
