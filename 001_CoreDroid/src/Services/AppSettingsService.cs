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
        }
    }
}
