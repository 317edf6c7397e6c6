/*
 * Checks that the push service takes the configured development key and secret, registers under
 * the alias in upper case, and that unregistering clears only the first boolean of the shared
 * registration.
 */
using Core;
using Core.Droid.Services;
using Urbanairship;
using Xunit;

public class PushTests
{
    [Fact]
    public void PushRegistersWithTheAppsKeysAndUnregisters()
    {
        IConfig config = new Glad.Config();
        var push = new PushService();

        push.Init(config.UrbanAirshipDevKey, config.UrbanAirshipDevSecret);
        push.Register("HarborVisitor");
        // The airship is one shared instance, so the test reads back the state the service left on
        // it.
        var airship = UAirship.Shared();
        Assert.Equal("YOUR_URBAN_AIRSHIP_DEV_SECRET", airship.AirshipConfigOptions.AppSecret);
        Assert.Equal(new Registration("YOUR_URBAN_AIRSHIP_DEV_KEY", true, true, "HARBORVISITOR"), airship.PushManager.Registration);

        push.Unregister();
        Assert.Equal(new Registration("YOUR_URBAN_AIRSHIP_DEV_KEY", false, true, "HARBORVISITOR"), airship.PushManager.Registration);
    }
}
