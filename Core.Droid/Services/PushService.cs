/*
 * Connects the app to Urban Airship push. Init takes off with the app key and secret. Register
 * turns on push and user notifications under an upper-cased alias, and Unregister turns push off.
 * Both Register and Unregister finish with UpdateRegistration. UAirshipOnReady keeps the ready
 * instance in a static field.
 */
using System;
using Urbanairship;
using Android.Content;
using Java.Lang;
using Object = Java.Lang.Object;
using Android.OS;
using Android.App;
using Android.Content.PM;
using Core.Services;

namespace Core.Droid.Services
{
    public class PushService : IPushService
    {
        public PushService()
        {
        }

        public void Init(string key, string secret)
        {
            var options = new AirshipConfigOptions { AppKey = key, AppSecret = secret };
            // Register and Unregister read UAirship.Shared(), so Init is expected to run first.
            UAirship.TakeOff((Application)Application.Context, options, new UAirshipOnReady());
        }

        public void Register(string alias)
        {
            var pushManager = UAirship.Shared().PushManager;

            pushManager.PushEnabled = true;
            pushManager.UserNotificationsEnabled = true;
            // The alias is upper-cased, so "abc" is registered as "ABC"; a null alias throws at
            // ToUpper.
            pushManager.Alias = alias.ToUpper();
            pushManager.UpdateRegistration();
        }

        public void Unregister()
        {
            var pushManager = UAirship.Shared().PushManager;
            pushManager.PushEnabled = false;
            pushManager.UpdateRegistration();
        }
    }

    class UAirshipOnReady : Object, UAirship.IOnReadyCallback
    {

        public static UAirship Shared;

        public void OnAirshipReady(UAirship airship)
        {
            Shared = airship;
        }
    }
}
