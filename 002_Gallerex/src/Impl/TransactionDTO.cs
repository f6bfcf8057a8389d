/*
 * Parses a transaction reply in its constructor; when the status is not "ok", the fields keep
 * their defaults and the error field records the server's error.
 */
namespace Gallerex.Impl
{
    public class TransactionDTO : BaseDTO
    {
        public string Status;  //ステータス
        public string TransactionID; //取引ID
        public long Time;   //取引日時
        public string RID; //レシートＩＤ(technical_description参照のこと)
        /// <summary>
        /// constructor
        /// </summary>
        public TransactionDTO( string json )
        {
            Update(json);
            if (!isOK())
            {
                return;
            }
            // Status here is always "ok", because any other value returned earlier.
            Status = (string)deserializedData["status"];
            TransactionID = (string)deserializedData["transaction_id"];
            Time = (long)deserializedData["time"];
            RID = (string)deserializedData["rid"];
        }
    }

}
