/*
 * Parses the age_restrictions reply into a list of ages with their monthly purchase limits, in the
 * order the server sends them.
 */
using System.Collections;
using System.Collections.Generic;

using Gallerex.GALLANO;


namespace Gallerex.Impl
{
	public class MonthlyPurchaseLimitDTO : BaseDTO
	{
		private List<PurchaseLimit> limitList = new List<PurchaseLimit> ();

		/// <summary>
		/// constructor
		/// </summary>
		public MonthlyPurchaseLimitDTO ()
		{

		}

		/// <summary>
		/// updateing limitList by json
		/// </summary>
		/// <param name="json"></param>
		public void Update (string json)
		{
			// The list is cleared before parsing, so after a failed reply GetLimitList returns an
			// empty list.
			limitList.Clear();

			base.Update (json);

			if (!isOK()) {
				return;
			}

			foreach (IDictionary obj in (IList)deserializedData["age_restrictions"]) {

				PurchaseLimit limit = new PurchaseLimit ();
				limit.Age = (long)obj ["age_until"];
				limit.Limit = (long)obj ["purchase_limit"];

				limitList.Add (limit);
			}
		}

		public List<PurchaseLimit> GetLimitList ()
		{
			return limitList;
		}
	}

}
