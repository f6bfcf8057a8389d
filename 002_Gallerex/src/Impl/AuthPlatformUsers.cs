/*
 * Parses the cusers reply into one PlatformUsers entry for each user that has an app matching
 * Settings.AppID, carrying that user's pfid-to-pfuid map.
 */
using System.Collections.Generic;
using System.Collections;

using Gallerex.GALLANO;

namespace Gallerex.Impl {
	class AuthPlatformUsers : BaseDTO
	{
		internal List<PlatformUsers> platformUsers = new List<PlatformUsers>();

		internal AuthPlatformUsers ()
		{
			
		}

		internal void Update (string json)
		{
			platformUsers.Clear();
			
			base.Update (json);
			if (!isOK()) {
				return;
			}
			
			foreach(IDictionary cuser in (IList)deserializedData["cusers"]) {
				Dictionary<long, string>  pfuids = new Dictionary<long, string>();
				foreach(IDictionary pfs in (IList)cuser["pfs"]) {
					long pfid = (long)pfs["pfid"];
					string pfuid = (string)pfs["pfuid"];
					// Dictionary.Add throws if one user lists the same pfid twice.
					pfuids.Add(pfid, pfuid);
				}

				foreach(IDictionary apps in (IList)cuser["apps"]) {
					if( (long)apps["appid"]== Settings.AppID)
                    {
						string appuid = (string)apps["appuid"];

						PlatformUsers platformUser = new PlatformUsers();
						platformUser.cuid = (long)cuser["cuid"];
						platformUser.appuid = appuid;
						platformUser.pfuids = pfuids;
    
						platformUsers.Add(platformUser);

						 // Stops at the first matching app, so each user yields at most one entry;
						 // users without a match add nothing.
						 break;
					}

				}

            }
        }
	}
}
