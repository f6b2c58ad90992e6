// Stand-in for Android's views and graphics: a view tree built from the app's own
// layout files (embedded in the assembly), colours as values. Not the real Android.
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Android.Views
{
    public class View
    {
        public int Id { get; set; }
        public Java.Lang.Object Tag { get; set; }
        internal string Name;
        internal ViewGroup Parent;
        internal Color? Background;

        public event EventHandler Click;
        internal void PerformClick() => Click?.Invoke(this, EventArgs.Empty);

        public void SetBackgroundColor(Color color) => Background = color;

        public T FindViewById<T>(int id) where T : View => (T)Tree().FirstOrDefault(view => view.Id == id);

        // this view, then the views inside it, in layout order
        internal virtual IEnumerable<View> Tree() { yield return this; }
    }

    public class ViewGroup : View
    {
        internal readonly List<View> Children = new List<View>();

        internal override IEnumerable<View> Tree() => Children.SelectMany(child => child.Tree()).Prepend(this);
    }

    public class LayoutInflater
    {
        static readonly XNamespace android = "http://schemas.android.com/apk/res/android";

        public static LayoutInflater From(Context context) => new LayoutInflater();

        /// <summary>
        /// Here root and attachToRoot are ignored and the new tree comes back unattached; Android
        /// adds the tree to root and returns root when attachToRoot is true.
        /// </summary>
        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var name = Phone.Resources.GetNestedType("Layout").GetFields().First(field => (int)field.GetValue(null) == resource).Name;
            using var layout = Phone.Resources.Assembly.GetManifestResourceStream(name + ".xml");
            return Build(XElement.Load(layout));
        }

        // one view per element, of the widget its tag names; other tags are plain view groups
        static View Build(XElement element)
        {
            // Android creates the class each tag names and applies all its attributes; here tags
            // with no widget class become bare ViewGroups, and only id and text are read.
            var view = (View)Activator.CreateInstance(typeof(View).Assembly.GetType("Android.Widget." + element.Name.LocalName) ?? typeof(ViewGroup));
            var id = (string)element.Attribute(android + "id");
            if (id != null)
                view.Id = (int)Phone.Resources.GetNestedType("Id").GetField(view.Name = id.Substring(id.IndexOf('/') + 1)).GetValue(null);
            if (view is Widget.TextView text)
                text.Text = (string)element.Attribute(android + "text") ?? "";
            foreach (var child in element.Elements().Select(Build))
            {
                child.Parent = (ViewGroup)view;
                child.Parent.Children.Add(child);
            }
            return view;
        }
    }
}

namespace Android.Graphics
{
    public readonly struct Color
    {
        readonly int argb;
        readonly string name;

        Color(int argb, string name = null) { this.argb = argb; this.name = name; }

        public static Color LightGreen => new Color(unchecked((int)0xFF90EE90), "LightGreen");
        public static Color Orange => new Color(unchecked((int)0xFFFFA500), "Orange");
        public static Color White => new Color(-1, "White");

        public static Color Rgb(int red, int green, int blue) => new Color(unchecked((int)0xFF000000) | red << 16 | green << 8 | blue);
        public static int GetRedComponent(int color) => color >> 16 & 0xFF;
        public static int GetGreenComponent(int color) => color >> 8 & 0xFF;
        public static int GetBlueComponent(int color) => color & 0xFF;

        public override string ToString() => name ?? "#" + argb.ToString("X8");
    }
}
