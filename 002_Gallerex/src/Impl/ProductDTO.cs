/*
 * Parses the currency_products reply into Product items, keeping for each product only the market
 * entry whose market_id equals Settings.MarketID; Name and Price are not filled here.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Gallerex.GALLANO;

namespace Gallerex.Impl 
{
	public class ProductDTO : BaseDTO
	{
		internal List<Product> ProductList = new List<Product>();

		/// <summary>
		/// constructor
		/// </summary>
		internal ProductDTO()
		{
			
		}

		/// <summary>
		/// updateing ProductList by json
		/// </summary>
		/// <param name="json"></param>
		internal void Update(string json)
		{
			base.Update(json);

			ProductList.Clear();
			if (!isOK()) {
				return;
			}

			foreach ( IDictionary product in (IList)deserializedData["currency_products"] )
			{
				long serial = (long)product["currency_product_id"];

				foreach (IDictionary detail in (IList)product["markets"]) {

					if (Settings.MarketID == (long)detail["market_id"])
					{
						Product item = new Product();
						item.Serial = serial;
						item.ProductID = (string)detail["market_product_id"];
						// The first detail entry is read as the free amount and the second as the
						// paid amount.
						item.Free = (long)((IDictionary)((IList)detail["currency_product_details"])[0])["currency_amount"];
						item.Amount = (long)((IDictionary)((IList)detail["currency_product_details"])[1])["currency_amount"];
						// A missing group_id, or one given as an empty string, yields group 0; any
						// other value is cast to long.
						if (detail.Contains("group_id") && (detail["group_id"] as string) != "" )
						{
							item.GroupID = (long)detail["group_id"];
						}
						else {
							item.GroupID = 0;
						}
                     
						ProductList.Add(item);
					}
				}
			}
		}

	}
}
