/*
 * Reports device facts to shared code on Android. IsSimulator always returns false.
 * GetStatusBarHeight reads the system status bar dimension, converts it to device-independent
 * units and caches it in a field.
 */
using Android.OS;
using Core.Controls.ActionList;
using Core.Services;
using Xamarin.Forms.Platform.Android;

namespace Core.Droid.Services
{
    public class DeviceService : IDevice
    {
        private int statusBarHeight;

        public DeviceService()
        {
        }

        public bool IsSimulator()
        {
            return false;
        }

        public int GetStatusBarHeight()
        {
            // Before Lollipop the height is reported as 0, and that 0 is stored in the field.
            if (Build.VERSION.SdkInt < BuildVersionCodes.Lollipop)
            {
                statusBarHeight = 0;
                return statusBarHeight;
            }

            // Only a positive cached value skips the lookup, so a height of 0 is looked up again
            // on every call.
            if (statusBarHeight > 0)
                return statusBarHeight;

            var activity = (Android.App.Activity)Xamarin.Forms.Forms.Context;

            var result = 0;
            int resourceId = activity.Resources.GetIdentifier("status_bar_height", "dimen", "android");
            if (resourceId > 0)
            {
                result = activity.Resources.GetDimensionPixelSize(resourceId);
            }

            // Converts pixels to device-independent units, so 72 px at density 3 becomes 24.
            result = (int)Xamarin.Forms.Forms.Context.FromPixels(result);

            return statusBarHeight = result;
        }
    }
}
