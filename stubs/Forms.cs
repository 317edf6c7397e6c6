// Stand-in for the Xamarin.Forms Android platform: Forms.Init, the renderer base classes and the
// extensions that Core.Droid calls. The Forms core (elements, Registrar) is the real package.
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Xamarin.Forms.Internals;
using AColor = Android.Graphics.Color;
using AView = Android.Views.View;

namespace Xamarin.Forms
{
    public class ExportRendererAttribute : HandlerAttribute
    {
        public ExportRendererAttribute(System.Type handler, System.Type target) : base(handler, target) { }
    }

    public static class Forms
    {
        public static Context Context { get; private set; }

        // Records the activity and registers every renderer that the assemblies export.
        public static void Init(Activity activity, params Assembly[] assemblies)
        {
            Context = activity;
            Registrar.RegisterRenderers(assemblies.SelectMany(a => a.GetCustomAttributes<ExportRendererAttribute>()).ToArray<HandlerAttribute>());
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public interface IVisualElementRenderer : IRegisterable
    {
        void SetElement(VisualElement element);
    }

    public static class Platform
    {
        public static IVisualElementRenderer CreateRendererWithContext(VisualElement element, Context context)
        {
            var renderer = Registrar.Registered.GetHandlerForObject<IVisualElementRenderer>(element, context);
            renderer.SetElement(element);
            return renderer;
        }
    }

    public class ElementChangedEventArgs<TElement> : System.EventArgs where TElement : Element
    {
        public ElementChangedEventArgs(TElement oldElement, TElement newElement)
        {
            OldElement = oldElement;
            NewElement = newElement;
        }

        public TElement OldElement { get; }

        public TElement NewElement { get; }
    }

    public class ViewRenderer<TView, TNativeView> : ViewGroup, IVisualElementRenderer where TView : View where TNativeView : AView
    {
        // A parameterless renderer takes the context that Forms.Init recorded.
        public ViewRenderer() : base(Forms.Context) { }

        public TView Element { get; private set; }

        public TNativeView Control { get; private set; }

        public void SetElement(VisualElement element)
        {
            var oldElement = Element;
            Element = (TView)element;
            Element.PropertyChanged += OnElementPropertyChanged;
            OnElementChanged(new ElementChangedEventArgs<TView>(oldElement, Element));
        }

        protected virtual void OnElementChanged(ElementChangedEventArgs<TView> e)
        {
            if (Control == null && e.NewElement != null && (Control = CreateNativeControl()) != null)
                AddView(Control);
        }

        protected virtual void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e) { }

        protected virtual TNativeView CreateNativeControl() => null;
    }

    public class EditorRenderer : ViewRenderer<Editor, EditText>
    {
        protected override EditText CreateNativeControl() => new EditText(Context);
    }

    public class SearchBarRenderer : ViewRenderer<SearchBar, SearchView>
    {
        protected override SearchView CreateNativeControl() => new SearchView(Context);
    }

    public static class ColorExtensions
    {
        public static AColor ToAndroid(this Color self) =>
            new AColor((byte)(byte.MaxValue * self.R), (byte)(byte.MaxValue * self.G), (byte)(byte.MaxValue * self.B), (byte)(byte.MaxValue * self.A));
    }

    public static class ContextExtensions
    {
        public static double FromPixels(this Context self, double pixels) => pixels / self.Resources.DisplayMetrics.Density;
    }

    public static class ViewExtensions
    {
        public static void SetBackground(this AView view, Drawable drawable) => view.Background = drawable;
    }
}

namespace Xamarin.Forms.Platform.Android.AppCompat
{
    public class ButtonRenderer : ViewRenderer<Button, AppCompatButton>
    {
        protected override AppCompatButton CreateNativeControl() => new AppCompatButton(Context);
    }
}
