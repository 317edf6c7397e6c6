/*
 * Tests the Android renderers of the custom controls by creating each one through Xamarin.Forms
 * for a new Activity and reading back the native view it set up. The constructor fixes the SDK
 * level and initialises Forms with the renderers' assembly before any test asks for a renderer.
 */
using Android.App;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using Core.Controls;
using Core.Droid.Renderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;

// The stand-in device is one static device, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RendererTests
{
    readonly Activity activity = new Activity();

    public RendererTests()
    {
        // Each test starts at SDK level 28; the theory below sets its own level before creating
        // its renderer.
        Build.VERSION.SdkInt = (BuildVersionCodes)28;
        Forms.Init(activity, typeof(ExtendedEditorRenderer).Assembly);
    }

    [Fact]
    public void EditorIsTransparentWithALightHint()
    {
        var editText = ((ExtendedEditorRenderer)Platform.CreateRendererWithContext(new Editor(), activity)).Control;

        // The alpha byte is zero, so the editor's background colour is fully transparent.
        Assert.Equal(0x00FFFFFF, ((ColorDrawable)editText.Background).Color.ToArgb());
        Assert.Equal(unchecked((int)0xFFD4D4D4), editText.CurrentHintTextColor);
    }

    [Fact]
    public void SearchBarFieldIsCentredVerticallyAndLeftAligned()
    {
        var searchView = ((ExtendedSearchBarRenderer)Platform.CreateRendererWithContext(new SearchBar(), activity)).Control;

        // The field is reached as the first child of the search view's first child, so this test
        // depends on that layout.
        var field = (EditText)((ViewGroup)searchView.GetChildAt(0)).GetChildAt(0);
        Assert.Equal(GravityFlags.CenterVertical | GravityFlags.Left, field.Gravity);
    }

    [Fact]
    public void ButtonIsBorderless()
    {
        var renderer = (FlatButtonRenderer)Platform.CreateRendererWithContext(new Xamarin.Forms.Button(), activity);

        Assert.Equal(Android.Resource.Attribute.BorderlessButtonStyle, renderer.Control.DefaultStyleAttribute);
    }

    [Theory]
    [InlineData(28)]
    [InlineData(15)]
    public void RoundedContentViewFollowsItsColourAndTakesABorder(int sdkInt)
    {
        // The same assertions must hold at both SDK levels given above.
        Build.VERSION.SdkInt = (BuildVersionCodes)sdkInt;
        var view = new RoundedContentView { CornerRadius = 10, BackgroundColor = Color.Red };
        var renderer = (RoundedContentViewRenderer)Platform.CreateRendererWithContext(view, activity);
        var background = (GradientDrawable)renderer.Background;
        // The radius of 10 is checked against 37 to three decimal places, so the drawable does not
        // hold the raw value.
        Assert.Equal(37, background.CornerRadius, 3);
        Assert.Equal(unchecked((int)0xFFFF0000), background.Color.ToArgb());

        // Changing the colour after creation must update the same drawable, with no new renderer.
        view.BackgroundColor = Color.Blue;
        Assert.Equal(unchecked((int)0xFF0000FF), background.Color.ToArgb());

        renderer.UpdateBorder(Color.Blue, 2);
        // A width of 2 is expected as 6 on the drawable.
        Assert.Equal(6, background.StrokeWidth);
        Assert.Equal(unchecked((int)0xFF0000FF), background.StrokeColor.ToArgb());
    }
}
