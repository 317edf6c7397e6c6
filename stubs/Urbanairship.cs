// Stand-in for the Urban Airship push SDK: no push service is reached. TakeOff keeps the options,
// and the push manager keeps the registration that it would send, readable.
using System;
using Android.App;

namespace Urbanairship
{
    public class AirshipConfigOptions
    {
        public string AppKey { get; set; }

        public string AppSecret { get; set; }
    }

    public class UAirship : Java.Lang.Object
    {
        static UAirship shared;

        UAirship(AirshipConfigOptions options)
        {
            AirshipConfigOptions = options;
            PushManager = new PushManager(options);
        }

        public interface IOnReadyCallback
        {
            void OnAirshipReady(UAirship airship);
        }

        public AirshipConfigOptions AirshipConfigOptions { get; }

        public PushManager PushManager { get; }

        public static void TakeOff(Application application, AirshipConfigOptions options, IOnReadyCallback readyCallback)
        {
            shared = new UAirship(options);
            readyCallback?.OnAirshipReady(shared);
        }

        public static UAirship Shared() => shared ?? throw new InvalidOperationException("UAirship.TakeOff has not been called.");
    }

    public class PushManager : Java.Lang.Object
    {
        readonly AirshipConfigOptions options;

        internal PushManager(AirshipConfigOptions options) { this.options = options; }

        public bool PushEnabled { get; set; }

        public bool UserNotificationsEnabled { get; set; }

        public string Alias { get; set; }

        // What the last UpdateRegistration would have sent.
        public Registration Registration { get; private set; }

        public void UpdateRegistration() => Registration = new Registration(options.AppKey, PushEnabled, UserNotificationsEnabled, Alias);
    }

    public record Registration(string AppKey, bool PushEnabled, bool UserNotificationsEnabled, string Alias);
}
