using System.Collections.Generic;

namespace DiversData
{
	/// <summary>
	/// One diver's master data.
	/// </summary>
	public class DiverData
	{
		public string name;
		/// <summary>Above 0 when the diver can be sold.</summary>
		public int sell_flag;
	}

	/// <summary>
	/// The divers' master data by diver id.
	/// </summary>
	public class DiverDataSet
	{
		public Dictionary<int, DiverData> DiverSets = new Dictionary<int, DiverData>();
	}
}
