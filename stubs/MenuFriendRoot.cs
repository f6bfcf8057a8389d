// Stand-in for the friend menu, which would outgrow all its callers: keeps the calls it gets, in
// order.
using System.Collections.Generic;
using UnityEngine;

public class MenuFriendRoot : MonoBehaviour
{
	public List<string> calls = new List<string>();

	public void StateToBulkActions() { calls.Add("StateToBulkActions"); }
	public void ResetCheck() { calls.Add("ResetCheck"); }
	public void AllRejects() { calls.Add("AllRejects"); }
	public void RequestToAssentsOrRejects() { calls.Add("RequestToAssentsOrRejects"); }
}
