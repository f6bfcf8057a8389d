/*
 * Parses an availability check in its constructor. A failed status leaves IsAvailable false and
 * both nullable fields null, and those fields also stay null when errorCode or count is null.
 */
namespace Gallerex.Impl
{
	public class UserProductCheckDTO : BaseDTO
	{
		public bool IsAvailable;
		public long? ErrorCode;
		public long? PaymentCount;

		public UserProductCheckDTO(string json){
			base.Update (json);
			if (!base.isOK ()) {
				return;
			}
			IsAvailable = (bool)deserializedData["isAvailable"];

			if (deserializedData ["errorCode"]!=null){
				ErrorCode = (long)deserializedData["errorCode"];
			}
			if (deserializedData["count"]!=null){
				PaymentCount = (long)deserializedData["count"];
			}
		}
	}
}
