/*
 * Base for the JSON reply parsers: Update stores the deserialized dictionary, and isOK checks its
 * status field, filling error from the server code when the status is anything but "ok".
 */
using System.Collections;

using Gallerex.GALLANO;

namespace Gallerex.Impl {
	
	public class BaseDTO
	{
		public ErrorDetail error;
		protected IDictionary deserializedData;
		
		public BaseDTO()
		{

		}

		public virtual void Update(string json) {

			this.deserializedData = (IDictionary)Json.Deserialize(json);
		}

		public bool isOK() {
			string status = (string)deserializedData["status"];
			if(status == "ok") {
				return true;
			}
            
            DeserializeError(deserializedData);
			return false;
		}
		
		public void DeserializeError(string json) {
			this.deserializedData = (IDictionary)Json.Deserialize(json);
			DeserializeError(deserializedData);
		}
		
		/// <summary>
		/// The server code is kept as ExCode and Code, and converted through ErrorCode to an
		/// internal code whose message fills both Message and Detail.
		/// </summary>
		public void DeserializeError(IDictionary data) {
			string status = (string)data["status"];
			if(status == "ok") {
				return;
			}
			
			ErrorDetail detail = new ErrorDetail();
			
			IDictionary error = (IDictionary)data["error"];
			detail.ExCode = (long)error["code"];
			detail.InCode = Gallerex.GALLANO.ErrorCode.ConvertCodeExToIn(detail.ExCode);
			detail.Message = Gallerex.GALLANO.ErrorCode.GetErrorMessage(detail.InCode);
			detail.Code = detail.ExCode;
			detail.Detail = detail.Message;

			this.error = detail;
		}
	}
}
