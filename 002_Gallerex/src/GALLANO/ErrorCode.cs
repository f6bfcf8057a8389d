/*
 * Defines the SDK's internal error codes, converts external codes into them and turns internal
 * codes into Japanese messages. External codes, which are negative store billing results and
 * 8-digit server codes, go through errorCodeTable in ConvertCodeExToIn. The resulting internal
 * code can then be passed to GetErrorMessage, which reads the private ErrorDetail table. Both
 * lookups fall back to UNDEFINED_ERROR instead of throwing, so callers always get back a code and
 * a message. All state is static and is built once, when the class is first used.
 */
using System;
using System.Collections.Generic;

namespace Gallerex.GALLANO
{
	/// <summary>
	/// A holder with only static members. The codes are static readonly rather than const, so they
	/// are read at run time and cannot be used as switch case labels.
	/// </summary>
	public class ErrorCode
	{
        // エラーコード一覧マスター定義書参照
	    public static readonly long CONNECTION_ERROR           = 39990000;
	    public static readonly long TIMEOUT_ERROR              = 39990001;
	    public static readonly long VAILID_ERROR               = 39990002; // パラメータエラー/バリデーションエラー
	    public static readonly long SDK_INIT_ERROR             = 39990003;
	    public static readonly long SDK_BANKINIT_ERROR         = 39990004;
	    public static readonly long UNKNOWN_ERROR              = 39999998;
	    public static readonly long UNDEFINED_ERROR            = 39999999;

		/// <summary>
		/// Marked obsolete with a compile warning, not an error, pointing to CONNECTION_ERROR. It
		/// keeps its own value 500 and still has an entry in ErrorDetail, so code that uses it
		/// keeps compiling and still gets a message.
		/// </summary>
		[Obsolete("CONNECTION_ERROR", false)]
		public static readonly long NETWORK_ERROR            = 500;
		public static readonly long API_INPUT_ERROR            = 30000000;
		public static readonly long API_TIMEOUT_ERROR          = 30000001;
		public static readonly long AUTH_SESSION_FAILED_ERROR  = 30010101;
		public static readonly long AUTH_DATA_INVALID_ERROR    = 30010102; // PF情報とアプリ情報が一致しません
		public static readonly long AUTH_CANNOT_GET_DATA_ERROR = 30010103; // 外部PFユーザ情報を取得できません
		public static readonly long AUTH_INVALID_PFUID_ERROR   = 30010104; // 既に他のpfuidと紐付いています
		public static readonly long AUTH_INVALID_APPUID_ERROR  = 30010105; // 既に他のappuidと紐付いています
		public static readonly long AUTH_NULL_PFUID_ERROR      = 30010106; // 存在しない共通ユーザIDです
		public static readonly long PURCHASE_NOT_FINISH_ERROR  = 30020101;
		public static readonly long PURCHASE_ID_ERROR          = 30020102; // 注文ID取得エラーです
		public static readonly long PURCHASE_DUPLICATE_ORDER_ERROR = 30020103; // 二重注文エラーです
		public static readonly long PURCHASE_UPDATE_FAILED_ERROR    = 30020104; // 残高レコード更新エラーです
		public static readonly long PURCHASE_SHORT_BALANCE_ERROR    = 30020105; // 残高不足エラーです
		public static readonly long PURCHASE_NO_ITEM_ERROR          = 30020106; // マーケット商品に対応する仮想通貨商品がありません
		public static readonly long PURCHASE_NOT_RIGHT_RECEIPT_DATA = 30020107; // 不正なレシートIDです
		public static readonly long PURCHASE_NOT_RESTART_DATA   = 30020108; // 再購入対象のデータがありません
		public static readonly long PURCHASE_CONSUME_NOT_FINISH_ERROR  = 30020109; // consume処理に失敗しました
        public static readonly long PURCHASE_GROUP_NOT_FOUND = 30020110; // 存在しない商品グループIDです
        public static readonly long PURCHASE_PRODUCT_OUT_OF_TIME = 30020111; // 公開期間外のアイテム
        public static readonly long PURCHASE_TIMES_OVER = 30020112; // 回数制限オーバー
        public static readonly long PURCHASE_GET_USER_DATA_FAILED = 30020113; // 比較データ取得失敗
        public static readonly long PURCHASE_PRODUCT_NOT_DEFINED = 30020114; // 存在しない商品
        public static readonly long PURCHASE_COMPARISON_ERROR = 30020115; // 初回限定のユーザステータス判定の結果、falseになる

	    /// <summary>
	    /// The 37xxxxxx codes are the targets that errorCodeTable uses for the negative store
	    /// billing results.
	    /// </summary>
	    public static readonly long PURCHASE_USER_CANCEL            = 37000000; // ストア決済の途中でユーザーによってキャンセルされました
	    public static readonly long PURCHASE_ERROR                  = 37000001; // ストア決済に失敗しました

	    /// <summary>
	    /// Static initializers run in textual order, so every code referenced here must be declared
	    /// above this line; a code declared below would still read as 0 at this point. A duplicate
	    /// key throws during type initialization, and that would make every member of ErrorCode
	    /// unusable.
	    /// </summary>
	    private static Dictionary<long, string> ErrorDetail = new Dictionary<long, string>() {
	        {SDK_INIT_ERROR, "SDKの初期化が行われていません"},
            {SDK_BANKINIT_ERROR, "仮想通貨の初期化が行われていません"},
            {UNDEFINED_ERROR, "不明なエラーコードです"},
            {UNKNOWN_ERROR, "想定外のエラーです"},
            {CONNECTION_ERROR, "通信エラーです"},
            {NETWORK_ERROR, "通信エラーです"},
	        {TIMEOUT_ERROR, "通信中のタイムアウトエラーです"},
	        {API_TIMEOUT_ERROR, "API通信中のタイムアウトエラーです"},
	        {API_INPUT_ERROR, "入力チェックエラーです"},
            {VAILID_ERROR, "パラメータエラー/バリデーションエラー"},
            {PURCHASE_NOT_FINISH_ERROR, "購入処理未終了です"},
            {PURCHASE_CONSUME_NOT_FINISH_ERROR, "consume処理に失敗しました"},
            {PURCHASE_GROUP_NOT_FOUND, "存在しない商品グループIDです"},
            {AUTH_SESSION_FAILED_ERROR, "セッションID作成に失敗しました"},
            {AUTH_DATA_INVALID_ERROR, "PF情報とアプリ情報が一致しません"},
            {AUTH_CANNOT_GET_DATA_ERROR, "外部PFユーザ情報を取得できません"},
            {AUTH_INVALID_PFUID_ERROR, "既に他のpfuidと紐付いています"},
            {AUTH_INVALID_APPUID_ERROR, "既に他のappuidと紐付いています"},
            {AUTH_NULL_PFUID_ERROR, "存在しない共通ユーザIDです"},
            {PURCHASE_ID_ERROR, "注文ID取得エラーです"},
            {PURCHASE_DUPLICATE_ORDER_ERROR, "二重注文エラーです"},
            {PURCHASE_UPDATE_FAILED_ERROR, "残高レコード更新エラーです"},
            {PURCHASE_SHORT_BALANCE_ERROR, "残高不足エラーです"},
            {PURCHASE_NO_ITEM_ERROR, "マーケット商品に対応する仮想通貨商品がありません"},
            {PURCHASE_NOT_RIGHT_RECEIPT_DATA, "不正なレシートIDです"},
            {PURCHASE_NOT_RESTART_DATA, "再購入対象のデータがありません"},
            {PURCHASE_USER_CANCEL, "ストア決済の途中でユーザーによってキャンセルされました"},
            {PURCHASE_ERROR, "ストア決済に失敗しました"},
            {PURCHASE_PRODUCT_OUT_OF_TIME, "公開期間外のアイテム"},
            {PURCHASE_TIMES_OVER, "回数制限オーバー"},
            {PURCHASE_GET_USER_DATA_FAILED, "比較データ取得失敗"},
            {PURCHASE_PRODUCT_NOT_DEFINED, "存在しない商品"},
            {PURCHASE_COMPARISON_ERROR, "初回限定のユーザステータス判定の結果、falseになる"}
	    };

		/// <summary>
		/// Several external codes can share one internal code. For example, -1 and -1005 both
		/// become PURCHASE_USER_CANCEL, and 10020100, 10110100 and 10210100 all become
		/// API_INPUT_ERROR. The table is public and mutable, so an entry added or removed at run
		/// time changes what ConvertCodeExToIn returns for every caller.
		/// </summary>
		public static readonly Dictionary<long, long> errorCodeTable = new Dictionary<long, long>() {
			{-1, PURCHASE_USER_CANCEL }, // 課金画面でのキャンセルボタンをタップ
			{-1005, PURCHASE_USER_CANCEL }, // 課金画面でのキャンセルボタンをタップ
			{-1000, PURCHASE_ERROR  }, // Setting error.
			{-1001, PURCHASE_ERROR }, // Failed to initialize billing sdk.
			{-1002, PURCHASE_ERROR }, // Market error.
			{-1003, PURCHASE_ERROR }, // Invalid price.
			{-1004, PURCHASE_ERROR }, // An error occurred during the payment process.
			{-1006, PURCHASE_ERROR }, // Billing sdk restore error.
			{-1007, PURCHASE_ERROR }, // Same product payment failed.
			{-1008, PURCHASE_ERROR }, // Unknown error.
			{-1009, PURCHASE_ERROR }, // Billing failed. Appstore error.
			{-1010, PURCHASE_ERROR }, // Billing failed. PaymentCode=0.

            {10020100, API_INPUT_ERROR},
            {10020101, AUTH_SESSION_FAILED_ERROR},
			{10020102, AUTH_DATA_INVALID_ERROR},
			{10020103, AUTH_CANNOT_GET_DATA_ERROR},
			{10020104, AUTH_INVALID_PFUID_ERROR},
			{10020105, AUTH_INVALID_APPUID_ERROR},
			{10020106, AUTH_NULL_PFUID_ERROR},
			{10110100, API_INPUT_ERROR},
            {10120101, API_TIMEOUT_ERROR},
			{10120102, PURCHASE_ID_ERROR},
			{10120103, PURCHASE_DUPLICATE_ORDER_ERROR},
			{10120104, PURCHASE_UPDATE_FAILED_ERROR},
			{10120105, PURCHASE_SHORT_BALANCE_ERROR},
			{10120106, PURCHASE_NO_ITEM_ERROR},
			{10120107, PURCHASE_NOT_RIGHT_RECEIPT_DATA},
            { 10120108, PURCHASE_PRODUCT_OUT_OF_TIME},
            { 10120109, PURCHASE_TIMES_OVER},
            { 10120110, PURCHASE_GET_USER_DATA_FAILED},
            { 10120111, PURCHASE_PRODUCT_NOT_DEFINED},
            { 10120112, PURCHASE_COMPARISON_ERROR},
			{10210100, API_INPUT_ERROR}
		};

        /// <summary>
        /// The private constructor blocks instances, so all access goes through the static members.
        /// </summary>
        private ErrorCode() { }

		/// <summary>
		/// Does a single dictionary lookup on the external code. For example, -1005 gives 37000000
		/// (PURCHASE_USER_CANCEL) and 10120105 gives PURCHASE_SHORT_BALANCE_ERROR.
		/// </summary>
		public static long ConvertCodeExToIn(long exCode){
			long inCode;
			if(errorCodeTable.TryGetValue(exCode, out inCode)){
				return inCode;
			} else {
				// Any code that is not a key, such as 0 or an internal code like 37000000 passed
				// by mistake, becomes UNDEFINED_ERROR instead of raising an exception.
				return UNDEFINED_ERROR;
			}
		}

		/// <summary>
		/// Expects an internal code. Passing an external code such as -1005 finds no entry and
		/// returns the undefined-code message.
		/// </summary>
		public static string GetErrorMessage(long inCode){
            string message;
            if (ErrorDetail.TryGetValue(inCode, out message))
            {
                return message;
            } 
            else
            {
                // This fallback cannot throw because UNDEFINED_ERROR is a key of ErrorDetail;
                // removing that entry would turn it into a KeyNotFoundException.
                return ErrorDetail[UNDEFINED_ERROR];
            }
		}
	}	
}
