/*
 * Gives RoundedContentView on Android a GradientDrawable background that carries its background
 * color and corner radius. When the element changes, the renderer calls InitializeFrom, which
 * builds that drawable. On each property change it calls UpdateFrom, which refreshes only the
 * color. UpdateBorder and UpdateCornerRadius reach the drawable through the view's Background, so
 * they do nothing unless InitializeFrom has already installed a GradientDrawable.
 */
using System.ComponentModel;
using Android.Graphics.Drawables;
using Android.OS;
using Core.Controls;
using Core.Droid.Renderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using View = Android.Views.View;

[assembly: ExportRenderer(typeof(RoundedContentView), typeof(RoundedContentViewRenderer))]
namespace Core.Droid.Renderers
{
	public class RoundedContentViewRenderer : ViewRenderer<RoundedContentView, View>
	{
		/// <summary>
		/// Reads Element on each access, so it follows the renderer's current element and can be
		/// null, which the extension methods' null checks absorb.
		/// </summary>
		private RoundedContentView _formControl => Element;

		protected override void OnElementChanged(ElementChangedEventArgs<RoundedContentView> e)
		{
			base.OnElementChanged(e);
			this.InitializeFrom(_formControl);
		}

		protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged(sender, e);
			this.UpdateFrom(_formControl, e.PropertyName);
		}
	}

	public static class UIViewExtensions
	{
		public static void InitializeFrom(this View nativeControl, RoundedContentView formsControl)
		{
			if (nativeControl == null || formsControl == null) return;

			var gradientBackground = new GradientDrawable();
			gradientBackground.SetColor(formsControl.BackgroundColor.ToAndroid());

			// JellyBean and later take the drawable through the Background property; older
			// versions go through the Xamarin.Forms SetBackground helper.
			if (Build.VERSION.SdkInt >= BuildVersionCodes.JellyBean)
				nativeControl.Background = gradientBackground;
			else
				Xamarin.Forms.Platform.Android.ViewExtensions.SetBackground(nativeControl, gradientBackground);

			// Must come after the background is assigned, because UpdateCornerRadius finds the
			// drawable only through nativeControl.Background.
			UpdateCornerRadius(nativeControl, formsControl.CornerRadius);
		}

		public static void UpdateFrom(this View nativeControl, RoundedContentView formsControl, string propertyChanged)
		{
			if (nativeControl == null || formsControl == null) return;

			// Only BackgroundColor changes are handled here; every other property name is ignored.
			if (propertyChanged == Xamarin.Forms.VisualElement.BackgroundColorProperty.PropertyName)
			{
				// If Background is no longer a GradientDrawable, the cast yields null and the
				// color is left unchanged.
				var gradientBackground = nativeControl.Background as GradientDrawable;
				gradientBackground?.SetColor(formsControl.BackgroundColor.ToAndroid());
			}
		}

		public static void UpdateBorder(this View nativeControl, Xamarin.Forms.Color color, int thickness)
		{
			var gradientBackground = nativeControl.Background as GradientDrawable;
			if (gradientBackground != null)
			{
				// The stroke width in pixels is three times the thickness, so a thickness of 2
				// draws a 6-pixel stroke.
				int width = thickness * 3;
				gradientBackground.SetStroke(width, color.ToAndroid());
			}
		}

		public static void UpdateCornerRadius(this View nativeControl, double cornerRadius)
		{
			var gradientBackground = nativeControl.Background as GradientDrawable;
			if (gradientBackground != null)
			{
				// The radius is scaled by 3.7, so a cornerRadius of 10 becomes 37f.
				float newRadius = (float)(cornerRadius * 3.7);
				gradientBackground.SetCornerRadius(newRadius);
			}
		}
	}
}
