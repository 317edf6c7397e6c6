// Stand-in for Android's views, widgets and drawables: they keep what is set on them, readable,
// where Android would draw it.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;

namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object { }

    public class ColorDrawable : Drawable
    {
        public ColorDrawable(Color color) { Color = color; }

        public Color Color { get; }
    }

    public class GradientDrawable : Drawable
    {
        public Color Color { get; private set; }

        public float CornerRadius { get; private set; }

        public int StrokeWidth { get; private set; }

        public Color StrokeColor { get; private set; }

        public void SetColor(Color color) => Color = color;

        public void SetCornerRadius(float radius) => CornerRadius = radius;

        public void SetStroke(int width, Color color)
        {
            StrokeWidth = width;
            StrokeColor = color;
        }
    }
}

namespace Android.Views
{
    [Flags]
    public enum GravityFlags
    {
        Left = 3,
        CenterVertical = 16
    }

    public class View : Java.Lang.Object
    {
        public View(Context context) { Context = context; }

        public Context Context { get; }

        public Drawable Background { get; set; }

        public void SetBackgroundColor(Color color) => Background = new ColorDrawable(color);
    }

    public class ViewGroup : View
    {
        readonly List<View> children = new List<View>();

        public ViewGroup(Context context) : base(context) { }

        public int ChildCount => children.Count;

        public View GetChildAt(int index) => children[index];

        public void AddView(View child) => children.Add(child);
    }
}

namespace Android.Widget
{
    public class TextView : View
    {
        public TextView(Context context) : base(context) { }

        public GravityFlags Gravity { get; set; }

        public int CurrentHintTextColor { get; private set; }

        public void SetHintTextColor(Color color) => CurrentHintTextColor = color.ToArgb();
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context) { }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context) { }
    }

    // Holds its EditText inside a nested ViewGroup, as Android's search view does.
    public class SearchView : ViewGroup
    {
        public SearchView(Context context) : base(context)
        {
            var searchPlate = new ViewGroup(context);
            searchPlate.AddView(new EditText(context));
            AddView(searchPlate);
        }
    }
}

namespace Android.Support.V7.Widget
{
    public class AppCompatButton : Android.Widget.Button
    {
        public AppCompatButton(Context context, IAttributeSet attrs = null, int defStyleAttr = 0) : base(context)
        {
            DefaultStyleAttribute = defStyleAttr;
        }

        // The style attribute that Android would style the button from.
        public int DefaultStyleAttribute { get; }
    }
}
