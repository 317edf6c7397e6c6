/*
 * Supplies fixed app settings through IConfig: keys, an API base address, a theme name, an
 * explore-hiding flag and theme overrides, each returned as a constant from its getter.
 */
using System.Collections.Generic;
using Core;
using Xamarin.Forms;

namespace Glad
{
    public class Config : IConfig
    {
        /// <summary>
        /// A compile-time constant rather than an IConfig getter, so it can be used wherever C#
        /// requires a constant.
        /// </summary>
        public const string UriScheme = "comtravelguidetybee";

        public string BranchKey
        {
            get { return "YOUR_BRANCH_KEY"; }
        }

        public string AppIconName
        {
            get { return "MyTybeeTrip"; }
        }

        public string BaseApiUrl
        {
            get { return "https://api.travelguide.example"; }
        }

        public string ApiKey
        {
            get { return "YOUR_API_KEY"; }
        }

        public string UrbanAirshipDevKey
        {
            get { return "YOUR_URBAN_AIRSHIP_DEV_KEY"; }
        }

        public string UrbanAirshipDevSecret
        {
            get { return "YOUR_URBAN_AIRSHIP_DEV_SECRET"; }
        }

        public string UrbanAirshipProdKey
        {
            get { return "YOUR_URBAN_AIRSHIP_PROD_KEY"; }
        }

        public string UrbanAirshipProdSecret
        {
            get { return "YOUR_URBAN_AIRSHIP_PROD_SECRET"; }
        }

        public string Theme
        {
            get { return "tan"; }
        }

        public bool HideExplore
        {
            get { return false; }
        }

        public IDictionary<string, object> ThemeOverrides
        {
            // Each read builds a new dictionary, so a caller that edits it leaves later reads
            // unchanged.
            get {
                var overrides = new Dictionary<string, object> ();
                // Values are typed object so entries like this Xamarin.Forms Color fit alongside
                // other kinds.
                overrides ["SplashTextColor"] = Color.White;

                return overrides;
            }
        }
    }
}
