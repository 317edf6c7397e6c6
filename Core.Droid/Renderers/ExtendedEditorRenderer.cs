/*
 * Registers an Android renderer for every Xamarin.Forms Editor. Once an element is attached, it
 * gives the native text field a transparent background and a fixed hint text color.
 */
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Core.Droid.Renderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(Editor), typeof(ExtendedEditorRenderer))]
namespace Core.Droid.Renderers
{
    public class ExtendedEditorRenderer : EditorRenderer
    {
        public ExtendedEditorRenderer()
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Editor> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement != null)
            {
                // Control is read only after the base call has run, because the base renderer is
                // what sets up the native control.
                var editText = Control;

                editText.SetBackgroundColor(Color.Transparent.ToAndroid());
                editText.SetHintTextColor(Color.FromHex("#d4d4d4").ToAndroid());
            }
        }
    }
}
