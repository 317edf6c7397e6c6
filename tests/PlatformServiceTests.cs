using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Provider;
using Core.Droid.Renderers;
using Core.Droid.Services;
using Core.Services;
using Xamarin.Forms;
using Xunit;

public class PlatformServiceTests
{
    readonly Activity activity = new Activity { PackageName = "com.example.glad" };

    public PlatformServiceTests()
    {
        Build.VERSION.SdkInt = (BuildVersionCodes)28;
        activity.Resources.Dimensions.Clear();
        Forms.Init(activity, typeof(ExtendedEditorRenderer).Assembly);
    }

    static Intent LastStarted => Context.StartedActivities.Last();

    [Fact]
    public void AppSettingsOpensThisAppsDetails()
    {
        new AppSettingsService().Open();

        Assert.Equal(Settings.ActionApplicationDetailsSettings, LastStarted.Action);
        Assert.Equal("package:com.example.glad", LastStarted.Data.ToString());
    }

    [Fact]
    public void AppUrlOpensOnlyInstalledPackages()
    {
        activity.PackageManager.InstalledPackages.Add("com.example.maps");
        var urls = new AppUrlService();

        Assert.True(urls.CanOpenUrl("com.example.maps"));
        Assert.False(urls.CanOpenUrl("com.example.missing"));
        urls.OpenUrl("geo:31.99,-80.85");
        Assert.Equal(Intent.ActionView, LastStarted.Action);
        Assert.Equal("geo:31.99,-80.85", LastStarted.Data.ToString());
    }

    [Fact]
    public void EmailHandsAMailtoIntentToAChooser()
    {
        var message = new EmailMessage("a@b.example", "Hi", "<b>Bring</b> water") { IsHtml = true };
        message.RecipientsCc.Add("c@b.example");

        new EmailService().SendEmail(message);

        Assert.Equal(Intent.ActionChooser, LastStarted.Action);
        Assert.Equal(ActivityFlags.ClearTop | ActivityFlags.NewTask, LastStarted.Flags);
        var mail = (Intent)LastStarted.Extras[Intent.ExtraIntent];
        Assert.Equal((Intent.ActionSendto, "mailto:"), (mail.Action, mail.Data.ToString()));
        Assert.Equal(new[] { "a@b.example" }, mail.Extras[Intent.ExtraEmail]);
        Assert.Equal(new[] { "c@b.example" }, mail.Extras[Intent.ExtraCc]);
        Assert.False(mail.Extras.ContainsKey(Intent.ExtraBcc));
        Assert.Equal("Hi", mail.Extras[Intent.ExtraSubject]);
        Assert.Equal("Bring water", mail.Extras[Intent.ExtraText].ToString());
    }

    [Fact]
    public void EmailInThreeArgumentsSendsPlainTextToOneRecipient()
    {
        new EmailService().SendEmail("a@b.example", "Hi", "<b>as typed</b>");

        var mail = (Intent)LastStarted.Extras[Intent.ExtraIntent];
        Assert.Equal(new[] { "a@b.example" }, mail.Extras[Intent.ExtraEmail]);
        Assert.Equal("<b>as typed</b>", mail.Extras[Intent.ExtraText]);
        Assert.False(mail.Extras.ContainsKey(Intent.ExtraCc));
        Assert.Throws<ArgumentNullException>(() => new EmailService().SendEmail(null));
    }

    [Fact]
    public void StatusBarHeightIsInDeviceUnitsAndCached()
    {
        activity.Resources.Dimensions.Add(("status_bar_height", 72));
        activity.Resources.DisplayMetrics.Density = 3;
        var device = new DeviceService();

        Assert.Equal(24, device.GetStatusBarHeight());
        activity.Resources.DisplayMetrics.Density = 1;
        Assert.Equal(24, device.GetStatusBarHeight());
        Assert.False(device.IsSimulator());
    }

    [Fact]
    public void StatusBarHeightIsZeroBelowApi21OrWithoutTheResource()
    {
        var device = new DeviceService();
        Assert.Equal(0, device.GetStatusBarHeight());

        activity.Resources.Dimensions.Add(("status_bar_height", 72));
        activity.Resources.DisplayMetrics.Density = 3;
        Build.VERSION.SdkInt = (BuildVersionCodes)19;
        Assert.Equal(0, device.GetStatusBarHeight());
        Build.VERSION.SdkInt = (BuildVersionCodes)21;
        Assert.Equal(24, device.GetStatusBarHeight());
    }
}
