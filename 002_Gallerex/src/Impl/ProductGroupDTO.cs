/*
 * Rebuilds a list of ProductGroup objects from the currency_product_group array of a server
 * response each time Update is called.
 */
using System;
using System.Collections.Generic;

namespace Gallerex.Impl
{

	using GALLANO;

	public class ProductGroupDTO : BaseDTO
	{
		internal ProductGroupDTO ()
		{
		}
		
		internal List<ProductGroup> productGroups = new List<ProductGroup>();
		
		internal void Update (string json)
		{
			base.Update (json);
			
			// The list is cleared before the status check, so a failed response leaves it empty
			// instead of keeping the previous groups.
			productGroups.Clear ();
			
			if (!isOK ()) {
				return;
			}

			foreach (System.Collections.IDictionary IDict in (System.Collections.IList) deserializedData["currency_product_group"]) {
			
				ProductGroup group = new ProductGroup ();
				
				// The direct (long) casts need boxed long values and throw otherwise; group_type
				// goes through Convert.ToInt32 instead.
				group.GroupID 	= (long) IDict["group_id"];
				group.Name 		= (string) IDict["group_name"];
				group.TypeCode		= getGroupType(Convert.ToInt32(IDict["group_type"]));
				group.LimitDateCount = (long) IDict["limit_date_count"];
				group.PeriodDate = (long) IDict["period_date"];
				group.PaymentCount = (long) IDict["payment_count"];
				// Seconds are scaled to milliseconds, so a start_time of 86400 becomes 1970-01-02
				// 00:00:00 with an unspecified DateTimeKind.
				group.StartTime = convertJSTimestampToDateTime((long) IDict["start_time"] * 1000);
				group.EndTime = convertJSTimestampToDateTime((long) IDict["end_time"] * 1000);
				productGroups.Add (group);
			}
		}
		System.DateTime convertJSTimestampToDateTime(long timestamp){
			DateTime dt = new DateTime(1970,1,1,0,0,0);
			DateTime time = dt.AddMilliseconds(timestamp);
			return time;
		}

		GROUP_TYPE getGroupType(int typeCode){
			switch (typeCode) {
			case 0:
				return GROUP_TYPE.DEFAULT;
			case 1:
				return GROUP_TYPE.TARGET_TIME;
			case 2:
				return GROUP_TYPE.PERIOD;
			// Any code outside 0 to 2 falls back to DEFAULT.
			default:
				return GROUP_TYPE.DEFAULT;
			}
		}	
	}
}
