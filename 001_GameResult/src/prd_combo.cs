using UnityEngine;

public class prd_combo : MonoBehaviour
{
	[SerializeField]
	private	UILabel		rateTextUILabel;

	// Use this for initialization
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{
	}
	#region public
	public	void	SetComboRate(float comboValue)
	{
		// One decimal place: 2.35 shows as "2.4" or "2.3" depending on float rounding.
		rateTextUILabel.text	=	comboValue.ToString("f1");
	}
	#endregion public
}
