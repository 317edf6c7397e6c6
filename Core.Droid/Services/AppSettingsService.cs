/*
 * Opens the system application-details settings screen for this app. It builds a "package:" URI
 * from the current Forms context's package name and starts an activity for it.
 */
using Android.App;
using Android.Content;
using Android.Provider;
using Core.Services;
using Xamarin.Forms;

namespace Core.Droid.Services
{
    public class AppSettingsService : IAppSettingsService
    {
        public AppSettingsService()
        {
        }

        public void Open()
        {
            var context = Forms.Context;
            var intent = new Intent(Settings.ActionApplicationDetailsSettings, Android.Net.Uri.Parse("package:" + context.PackageName));
            context.StartActivity(intent);
        }
    }
}
