// Stand-in for the Android platform: one app on one device. Every context shares the device's
// package manager and resources, and the activities that were started are kept, readable.
using System;
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using Android.Content.PM;
using Android.Content.Res;
using Android.Util;
using Java.Lang;

namespace Java.Lang
{
    public class Object : IDisposable
    {
        public void Dispose() { }
    }

    public interface ICharSequence { }
}

namespace Android
{
    public sealed class Resource
    {
        public sealed class Attribute
        {
            public const int BorderlessButtonStyle = 16843563;
        }
    }
}

namespace Android.App
{
    public class Application : Content.Context
    {
        public static Content.Context Context { get; } = new Application();
    }

    public class Activity : Content.Context { }
}

namespace Android.Content
{
    public class Context : Java.Lang.Object
    {
        static readonly PackageManager packageManager = new PackageManager();
        static readonly Resources resources = new Resources();

        public static readonly List<Intent> StartedActivities = new List<Intent>();

        public Context ApplicationContext => App.Application.Context;

        public PackageManager PackageManager => packageManager;

        public Resources Resources => resources;

        public string PackageName { get; set; }

        public void StartActivity(Intent intent) => StartedActivities.Add(intent);
    }

    [Flags]
    public enum ActivityFlags
    {
        ClearTop = 0x4000000,
        NewTask = 0x10000000
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionSendto = "android.intent.action.SENDTO";
        public const string ActionChooser = "android.intent.action.CHOOSER";
        public const string ExtraEmail = "android.intent.extra.EMAIL";
        public const string ExtraCc = "android.intent.extra.CC";
        public const string ExtraBcc = "android.intent.extra.BCC";
        public const string ExtraSubject = "android.intent.extra.SUBJECT";
        public const string ExtraText = "android.intent.extra.TEXT";
        public const string ExtraIntent = "android.intent.extra.INTENT";

        public Intent(string action, Net.Uri uri = null)
        {
            Action = action;
            Data = uri;
        }

        public string Action { get; }

        public Net.Uri Data { get; }

        public ActivityFlags Flags { get; private set; }

        public Dictionary<string, object> Extras { get; } = new Dictionary<string, object>();

        public Intent PutExtra(string name, object value)
        {
            Extras[name] = value;
            return this;
        }

        public Intent SetFlags(ActivityFlags flags)
        {
            Flags = flags;
            return this;
        }

        public Intent AddFlags(ActivityFlags flags) => SetFlags(Flags | flags);

        public static Intent CreateChooser(Intent target, string title) => new Intent(ActionChooser).PutExtra(ExtraIntent, target);
    }
}

namespace Android.Content.PM
{
    public enum PackageInfoFlags
    {
        Activities = 1
    }

    public class PackageInfo : Java.Lang.Object
    {
        public string PackageName { get; set; }
    }

    public class PackageManager : Java.Lang.Object
    {
        public class NameNotFoundException : System.Exception
        {
            public NameNotFoundException(string name) : base(name) { }
        }

        public HashSet<string> InstalledPackages { get; } = new HashSet<string>();

        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags) =>
            InstalledPackages.Contains(packageName) ? new PackageInfo { PackageName = packageName } : throw new NameNotFoundException(packageName);
    }
}

namespace Android.Content.Res
{
    public class Resources : Java.Lang.Object
    {
        // The dimension resources that the device holds; an identifier is its place in this list, plus one.
        public List<(string Name, int Pixels)> Dimensions { get; } = new List<(string Name, int Pixels)>();

        public DisplayMetrics DisplayMetrics { get; } = new DisplayMetrics();

        public int GetIdentifier(string name, string defType, string defPackage) =>
            defType == "dimen" ? Dimensions.FindIndex(d => d.Name == name) + 1 : 0;

        public int GetDimensionPixelSize(int id) => Dimensions[id - 1].Pixels;
    }
}

namespace Android.Util
{
    public interface IAttributeSet { }

    public class DisplayMetrics
    {
        public float Density { get; set; } = 1;
    }
}

namespace Android.Net
{
    public class Uri : Java.Lang.Object
    {
        readonly string text;

        Uri(string text) { this.text = text; }

        public static Uri Parse(string uriString) => new Uri(uriString);

        public override string ToString() => text;
    }
}

namespace Android.OS
{
    public static class Build
    {
        public static class VERSION
        {
            // The device's API level.
            public static BuildVersionCodes SdkInt { get; set; } = (BuildVersionCodes)28;
        }
    }

    public enum BuildVersionCodes
    {
        JellyBean = 16,
        Lollipop = 21,
    }
}

namespace Android.Provider
{
    public static class Settings
    {
        public const string ActionApplicationDetailsSettings = "android.settings.APPLICATION_DETAILS_SETTINGS";
    }
}

namespace Android.Text
{
    public static class Html
    {
        // Styled text is reduced to its text: the tags go, entities are decoded.
        public static ICharSequence FromHtml(string source) =>
            new StyledText(WebUtility.HtmlDecode(Regex.Replace(source, "<[^>]*>", "")));

        class StyledText : Java.Lang.Object, ICharSequence
        {
            readonly string text;

            public StyledText(string text) { this.text = text; }

            public override string ToString() => text;
        }
    }
}
