/*
 * Turns the app_version JSON reply into an AppVersion value. The instance Update checks the status
 * through BaseDTO and keeps the result per object, while the obsolete static pair writes and reads
 * one shared struct without a status check.
 */
using System;
using System.Collections;

using Gallerex.GALLANO;


namespace Gallerex.Impl
{
    public class AppVersionDTO : BaseDTO
    {
        AppVersion appVersion;
       	static AppVersion appver;
        /// <summary>
        /// constructor
        /// </summary>
        public AppVersionDTO()
        {
        }
        /// <summary>
        /// updateing appVersion data by dictionaly
        /// </summary>
        /// <param name="json"></param>
        public override void Update(string json)
        {
            base.Update(json);
            if (!isOK()) return;

            
			IList versions = (IList)deserializedData ["versions"];
			// Each entry overwrites the previous one, so with several entries the last one wins,
			// and an empty list leaves the field as it was.
			foreach (IDictionary obj in versions) {
				this.appVersion = new AppVersion();
				this.appVersion.latest = Convert.ToInt32 (obj ["latest"]);
				this.appVersion.must = Convert.ToInt32 (obj ["must"]);
				this.appVersion.marketURL = (string)obj ["market_url"];
				// Zero or negative examination values are stored as null, which Version.IsReleased
				// reads as no build under review.
				if (Convert.ToInt32 (obj ["examination"]) > 0) {
					this.appVersion.examination = (int)Convert.ToInt32 (obj ["examination"]); 
				} else {
					this.appVersion.examination = null;
				}
			}

        }

		[ObsoleteAttribute]
		public static void setAppVersionStruct (string json)
		{
            IDictionary data;
            data = (IDictionary)Json.Deserialize(json);
			IList versions = (IList)data ["versions"];
			foreach (IDictionary obj in versions) {
				appver = new AppVersion();
				appver.latest = Convert.ToInt32 (obj ["latest"]);
				appver.must = Convert.ToInt32 (obj ["must"]);
				appver.marketURL = (string)obj ["market_url"];
				if (Convert.ToInt32 (obj ["examination"]) > 0) {
					appver.examination = (int)Convert.ToInt32 (obj ["examination"]); 
				} else {
					appver.examination = null;
				}

			}
		}

		public static AppVersion getAppVersionStruct() {
			return appver;
		}

		public AppVersion getAppVersion() {
			return appVersion;
		}
    }

}
