// Stand-in for Android's API (Mono.Android): activities, their back stack and dialogs,
// with the small types the app names beside them. Not the real Android.
using Android.Content;
using Android.OS;
using Android.Views;
using System;
using System.Collections.Generic;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
    }

    public class Activity : Context
    {
        // the back stack: the last one is on the screen
        internal static readonly List<Activity> Stack = new List<Activity>();
        internal View ContentView;

        protected virtual void OnCreate(Bundle savedInstanceState) { }

        public void SetContentView(int layoutResID) => ContentView = LayoutInflater.From(this).Inflate(layoutResID, null, false);

        public T FindViewById<T>(int id) where T : View => ContentView.FindViewById<T>(id);

        /// <summary>
        /// Unlike Android, where the new activity is created later, after the calling handler
        /// returns, this stub builds it, pushes it on Stack and runs its OnCreate at once, before
        /// StartActivity returns.
        /// </summary>
        public void StartActivity(Type type) => Start(type);

        internal static void Start(Type type)
        {
            var activity = (Activity)Activator.CreateInstance(type);
            Stack.Add(activity);
            activity.OnCreate(null);
        }

        public void Finish() => Stack.Remove(this);

        public virtual void OnBackPressed() => Finish();
    }

    public class AlertDialog
    {
        // the dialog on the screen, until one of its buttons is pressed
        internal static AlertDialog Shown;
        internal string Title, Message;
        internal readonly List<(string Text, EventHandler Handler)> Buttons = new List<(string, EventHandler)>();

        public class Builder
        {
            readonly AlertDialog dialog = new AlertDialog();

            public Builder(Context context) { }
            public Builder SetTitle(string title) { dialog.Title = title; return this; }
            public Builder SetMessage(string message) { dialog.Message = message; return this; }
            public Builder SetPositiveButton(string text, EventHandler handler) { dialog.Buttons.Add((text, handler)); return this; }
            public Builder SetNegativeButton(string text, EventHandler handler) => SetPositiveButton(text, handler);
            public AlertDialog Show() => Shown = dialog;
        }
    }
}

namespace Android.Content
{
    public abstract class Context { }
}

namespace Android.OS
{
    public class Bundle { }
}

namespace Android.Text
{
    public class TextChangedEventArgs : EventArgs { }
}

namespace Java.Lang
{
    public class Object { }
}

namespace Android
{
    public sealed class Resource
    {
        public sealed class Layout
        {
            public const int SimpleSpinnerItem = 17367048;
        }
    }
}
