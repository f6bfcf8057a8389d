namespace Gallerex.GALLANO
{
	/// <summary>ゲーム内で使用する商品を表すクラスです。
	/// ゲーム内で様々な商品を扱うことが想定されており、
	/// 一つの商品の購入の表現として、一回の購入に対してゲーム内通貨の付与は、
	/// 無料ゲーム内通貨・プラットフォーム通貨、そしてそれぞれの対応する有料ゲーム内通貨
	/// の様に、現在二種類の通貨（三種類の決済のタイプ）が存在しています。
	/// </summary>
	/// <see cref="Gallerex.GALLANO.BaseClass">BaseClass</see>
	public class Product
	{
		/// <summary>商品のシリアル番号。
		/// </summary>
		public long Serial;
		/// <summary>商品の商品ID。ストアとの連携に必要となる商品IDを表します。
		/// </summary>
		public string ProductID;
		/// <summary>商品名。
		/// </summary>
		public string Name;
		/// <summary>商品の料金を日本円で表します。
		/// </summary>
		public double Price;
		/// <summary>商品の購入によって得られるゲーム内無料通貨の量を表します。
		/// </summary>
		public long Free;
		/// <summary>商品の購入によって得られるゲーム内有料通貨の量を表します。
		/// プラットフォーム通貨による購入時であれば、有料ゲーム内通貨の量が 0 となり無料ゲーム内通貨であれば、
		/// 有料ゲーム内通貨の量は 1 以上になります。
		/// </summary>
		public long Amount;
		/// <summary>商品のグループ情報を表します。
		/// </summary>
		public long GroupID;
		/// <summary>商品のグループ情報を表します。
		/// </summary>
		public ProductGroup Group;

		/// <summary>
		/// Not documented like the fields above. The nullable counts let a missing value be told
		/// apart from 0. ProductDTO does not set Name, Price, Group or these three.
		/// </summary>
		public bool IsAvailable;
		public long? UserBuyCount;
		public long? UnavailableCode;
	}
}
