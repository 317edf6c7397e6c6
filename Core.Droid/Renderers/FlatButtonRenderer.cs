/*
 * Makes every Xamarin.Forms Button on Android a flat button by building its native control as an
 * AppCompat button with the platform's borderless button style.
 */
using Android.Support.V7.Widget;
using Android.Util;
using Core.Droid.Renderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android.AppCompat;
using NativeButton = Android.Widget.Button;

[assembly: ExportRenderer(typeof(Button), typeof(FlatButtonRenderer))]
namespace Core.Droid.Renderers
{
	public class FlatButtonRenderer : ButtonRenderer
	{
		protected override AppCompatButton CreateNativeControl()
		{
			return new AppCompatButton(this.Context, null, Android.Resource.Attribute.BorderlessButtonStyle);
		}
	}
}
