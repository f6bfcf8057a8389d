using System;
using System.Collections.Generic;

namespace Gallerex.GALLANO
{
	/// <summary>
	/// Product group as read from the server. Start and end times are set from epoch seconds;
	/// Products is not filled by ProductGroupDTO and stays null unless set elsewhere.
	/// </summary>
	public class ProductGroup
	{
		/// <summary>
		/// グループID
		/// </summary>
		public long GroupID;

		/// <summary>
		/// グループ名
		/// </summary>
		public string Name;

		/// <summary>
		/// グループタイプ
		/// </summary>
		public GROUP_TYPE TypeCode;

		/// <summary>
		/// 購入可能回数制限日数
		/// </summary>
		public long LimitDateCount;

		/// <summary>
		/// ◦商品毎の購入可能回数制限日数
		/// </summary>
		public long PeriodDate;

		/// <summary>
		/// ◦商品毎の購入可能回数制限値
		/// </summary>
		public long PaymentCount;

		/// <summary>
		/// 公開開始日時
		/// </summary>
		public DateTime StartTime;

		/// <summary>
		/// 公開終了日時
		/// </summary>
		public DateTime EndTime;

		/// <summary>
		/// 商品保持リスト
		/// </summary>
		public List<Product> Products;
	}
}
