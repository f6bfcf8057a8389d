// Stand-in for the Lobi REC recorder, the outside SDK that records play to video: it never
// records, and keeps the filtering it is asked for.
using UnityEngine;

public class LobiRecorder
{
	public bool isRecording { get { return false; } }

	public Transform filteredTarget;
	public int filteredDiverId;

	/// <summary>Keeps a diver's licensed picture out of recordings while recording.</summary>
	public void SetIPFiltering(Transform target, int diverId, bool isRecording)
	{
		filteredTarget = target;
		filteredDiverId = diverId;
	}
}
