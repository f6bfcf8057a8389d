/*
 * Parses the fbusers reply into pairs of platform user ID and Facebook app user ID.
 */
using System.Collections;
using System.Collections.Generic;

using Gallerex.GALLANO;


namespace Gallerex.Impl {
	class AuthFBUsers : BaseDTO
	{
		internal List<FBUsers> pfuids = new List<FBUsers>();

		internal AuthFBUsers ()
		{

		}

		internal void Update (string json)
		{
			base.Update (json);
			// The list is cleared after parsing, so a failed reply leaves it empty rather than
			// holding earlier results.
			pfuids.Clear();
			if (!isOK ()) {
				return;
			}

			foreach (IDictionary obj in (IList)deserializedData["fbusers"]) {
				
				FBUsers fbusers = new FBUsers();
				fbusers.pfuid = (string)obj["pfuid"];
				fbusers.fbappuid = (string)obj["fbappuid"];
				
				pfuids.Add(fbusers);
            }
		}
	}
}
