/*
 * Registers an Android renderer for every Xamarin.Forms SearchBar. After the base renderer builds
 * the native control, it finds the first EditText nested anywhere inside it. It then aligns that
 * field's text vertically centred and to the left. The search uses a recursive extension that
 * walks the native view tree.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Views;
using Android.Widget;
using Core.Droid.Renderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using View = Android.Views.View;

[assembly: ExportRenderer(typeof(SearchBar), typeof(ExtendedSearchBarRenderer))]
namespace Core.Droid.Renderers
{
    public class ExtendedSearchBarRenderer : SearchBarRenderer
    {
        public ExtendedSearchBarRenderer()
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<SearchBar> e)
        {
            base.OnElementChanged(e);

            FixAlignment();
        }

        void FixAlignment()
        {
            // FirstOrDefault stops the lazy walk at the first match, so the rest of the tree is
            // never visited.
            var editText = Control.GetChildrenOfType<EditText>().FirstOrDefault();

            editText.Gravity = GravityFlags.CenterVertical | GravityFlags.Left;
        }
    }

    static class ViewGroupExtensions
    {
        /// <summary>
        /// Yields matches lazily in depth-first pre-order. Siblings are visited in index order, and
        /// each child comes before its own descendants.
        /// </summary>
        internal static IEnumerable<T> GetChildrenOfType<T>(
            this ViewGroup self) where T : View
        {
            for (var i = 0; i < self.ChildCount; ++i)
            {
                var child = self.GetChildAt(i);

                var correctlyTypedChild = child as T;
                if (null != correctlyTypedChild)
                {
                    yield return correctlyTypedChild;
                }

                // A child that is both a T and a ViewGroup is yielded first and then searched as
                // well, so nested matches are not skipped.
                if (child is ViewGroup)
                {
                    var childEnum = GetChildrenOfType<T>(child as ViewGroup);
                    foreach (var item in childEnum)
                    {
                        yield return item;
                    }
                }
            }
        }
    }
}
