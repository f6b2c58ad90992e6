// Stand-in for Android's widgets and adapters: they keep their state and raise their
// events as on a phone; the phone (Android.Runtime.Phone) draws them. Not the real Android.
using Android.Content;
using Android.Runtime;
using Android.Text;
using Android.Views;
using System;
using System.Collections.Generic;

namespace Android.Widget
{
    public class TextView : View
    {
        string text = "";

        public string Text { get => text; set { text = value; OnTextChanged(); } }

        internal virtual void OnTextChanged() { }
    }

    public class EditText : TextView
    {
        /// <summary>
        /// Android declares TextChanged on TextView, so every text view has it; in this stub only
        /// EditText raises it.
        /// </summary>
        public event EventHandler<TextChangedEventArgs> TextChanged;

        internal override void OnTextChanged() => TextChanged?.Invoke(this, new TextChangedEventArgs());
    }

    public class Button : TextView { }

    public class RadioButton : Button
    {
        public bool Checked { get; set; }
    }

    public abstract class BaseAdapter
    {
        public abstract int Count { get; }
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);
        internal abstract object GetItem(int position);
    }

    public abstract class BaseAdapter<T> : BaseAdapter
    {
        public abstract T this[int position] { get; }
        internal override object GetItem(int position) => this[position];
    }

    public class ArrayAdapter<T> : BaseAdapter<T>
    {
        readonly IList<T> items;

        public ArrayAdapter(Context context, int textViewResourceId, IList<T> objects) { items = objects; }

        public override int Count => items.Count;
        public override long GetItemId(int position) => position;
        public override T this[int position] => items[position];
        /// <summary>
        /// This stub ignores the context, the layout id and convertView, and makes a new TextView
        /// holding the item's ToString for each row; Android inflates the given layout for each row
        /// and may reuse convertView.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent) => new TextView { Text = items[position].ToString() };
        public int GetPosition(T item) => items.IndexOf(item);
    }

    public class AdapterView : ViewGroup
    {
        public BaseAdapter Adapter { get; set; }

        public class ItemClickEventArgs : EventArgs
        {
            public int Position { get; internal set; }
        }

        public class ItemLongClickEventArgs : ItemClickEventArgs { }

        public class ItemSelectedEventArgs : ItemClickEventArgs { }
    }

    public class Spinner : AdapterView
    {
        internal int Position, Reported = -1;

        public event EventHandler<ItemSelectedEventArgs> ItemSelected;

        public object SelectedItem => Position >= 0 && Position < (Adapter?.Count ?? 0) ? Adapter.GetItem(Position) : null;

        public void SetSelection(int position) => Position = position;

        // on layout: report the selected item when it is not the one reported last
        internal void Layout()
        {
            if (SelectedItem != null && Position != Reported)
                ItemSelected?.Invoke(this, new ItemSelectedEventArgs { Position = Reported = Position });
        }
    }

    public class ListView : AdapterView
    {
        public event EventHandler<ItemClickEventArgs> ItemClick;
        public event EventHandler<ItemLongClickEventArgs> ItemLongClick;

        internal void Tap(int position, bool hold)
        {
            if (hold)
                ItemLongClick?.Invoke(this, new ItemLongClickEventArgs { Position = position });
            else
                ItemClick?.Invoke(this, new ItemClickEventArgs { Position = position });
        }
    }

    public enum ToastLength { Short, Long }

    public class Toast
    {
        string text;

        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast { text = text };

        public void Show() => Phone.Out.WriteLine("toast: " + text);
    }
}
