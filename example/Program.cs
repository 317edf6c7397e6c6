// The example: does the host's part (the activity, Forms.Init, the device's settings) and runs one
// job of Core.Droid on the input that its arguments give.
using System;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using Core;
using Core.Controls;
using Core.Droid.Renderers;
using Core.Droid.Services;
using Core.Services;
using Urbanairship;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Color = Xamarin.Forms.Color;

var activity = new Activity { PackageName = "com.example.glad" };
Forms.Init(activity, typeof(ExtendedEditorRenderer).Assembly);

switch (args.FirstOrDefault())
{
    case "render":
        var editor = (ExtendedEditorRenderer)Platform.CreateRendererWithContext(new Editor(), activity);
        Console.WriteLine($"editor: background {Argb(((ColorDrawable)editor.Control.Background).Color)}, hint #{editor.Control.CurrentHintTextColor:X8}");
        var searchBar = (ExtendedSearchBarRenderer)Platform.CreateRendererWithContext(new SearchBar(), activity);
        var searchField = (EditText)((ViewGroup)searchBar.Control.GetChildAt(0)).GetChildAt(0);
        Console.WriteLine($"search field: gravity {searchField.Gravity}");
        var button = (FlatButtonRenderer)Platform.CreateRendererWithContext(new Xamarin.Forms.Button(), activity);
        Console.WriteLine($"button: {button.Control.GetType().Name}, default style {button.Control.DefaultStyleAttribute}");
        var view = new RoundedContentView { CornerRadius = double.Parse(args[1]), BackgroundColor = Color.FromHex(args[2]) };
        var rounded = (RoundedContentViewRenderer)Platform.CreateRendererWithContext(view, activity);
        var drawable = (GradientDrawable)rounded.Background;
        Console.WriteLine($"rounded view: radius {drawable.CornerRadius}, colour {Argb(drawable.Color)}");
        view.BackgroundColor = Color.FromHex(args[3]);
        Console.WriteLine($"after BackgroundColor = {args[3]}: colour {Argb(drawable.Color)}");
        rounded.UpdateBorder(Color.FromHex(args[3]), int.Parse(args[4]));
        Console.WriteLine($"border: stroke {drawable.StrokeWidth}, colour {Argb(drawable.StrokeColor)}");
        break;
    case "compress":
        var path = await new CompressionService().CompressImageAsync(args[1], int.Parse(args[2]), int.Parse(args[3]), int.Parse(args[4]));
        var bounds = new BitmapFactory.Options { InJustDecodeBounds = true };
        using (var written = File.OpenRead(path))
            await BitmapFactory.DecodeStreamAsync(written, null, bounds);
        Console.WriteLine($"{path}: {bounds.OutWidth}x{bounds.OutHeight}");
        break;
    case "resize":
        Bitmap original;
        using (var file = File.OpenRead(args[1]))
            original = await BitmapFactory.DecodeStreamAsync(file);
        var resized = await CompressionService.ResizeImage(original, Enum.Parse<CompressionService.PhotoSize>(args[2]));
        Console.WriteLine($"{resized.Width}x{resized.Height}");
        break;
    case "settings":
        new AppSettingsService().Open();
        Console.WriteLine(Describe(Context.StartedActivities.Last()));
        break;
    case "url":
        activity.PackageManager.InstalledPackages.UnionWith(args.Skip(2));
        var urls = new AppUrlService();
        Console.WriteLine($"CanOpenUrl({args[1]}): {urls.CanOpenUrl(args[1])}");
        urls.OpenUrl(args[1]);
        Console.WriteLine(Describe(Context.StartedActivities.Last()));
        break;
    case "email":
        if (args.Length > 4 && args[4] == "html")
            new EmailService().SendEmail(new EmailMessage(args[1], args[2], args[3]) { IsHtml = true });
        else
            new EmailService().SendEmail(args[1], args[2], args[3]);
        Console.WriteLine(Describe(Context.StartedActivities.Last()));
        break;
    case "statusbar":
        activity.Resources.Dimensions.Add(("status_bar_height", int.Parse(args[1])));
        activity.Resources.DisplayMetrics.Density = float.Parse(args[2]);
        if (args.Length > 3)
            Build.VERSION.SdkInt = (BuildVersionCodes)int.Parse(args[3]);
        var device = new DeviceService();
        Console.WriteLine($"status bar height: {device.GetStatusBarHeight()}, again: {device.GetStatusBarHeight()}, simulator: {device.IsSimulator()}");
        break;
    case "push":
        IConfig config = new Glad.Config();
        var push = new PushService();
        push.Init(config.UrbanAirshipDevKey, config.UrbanAirshipDevSecret);
        push.Register(args[1]);
        Console.WriteLine(UAirship.Shared().PushManager.Registration);
        push.Unregister();
        Console.WriteLine(UAirship.Shared().PushManager.Registration);
        break;
    default:
        Console.WriteLine("usage: render RADIUS COLOR NEWCOLOR THICKNESS | compress FILE QUALITY WIDTH HEIGHT | resize FILE Small|Medium|Large|Full"
            + " | settings | url TARGET [INSTALLED...] | email TO SUBJECT MESSAGE [html] | statusbar PIXELS DENSITY [API] | push ALIAS");
        break;
}

static string Argb(Android.Graphics.Color color) => $"#{color.ToArgb():X8}";

static string Describe(Intent intent) =>
    $"{intent.Action} data {intent.Data} flags {intent.Flags} extras {{ {string.Join("; ", intent.Extras.Select(e => $"{e.Key} = {Extra(e.Value)}"))} }}";

static string Extra(object value) => value switch
{
    Intent intent => Describe(intent),
    string[] list => string.Join(", ", list),
    _ => $"\"{value}\""
};
