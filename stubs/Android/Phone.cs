// Stand-in for the phone: starts the app's launcher activity, reads the user's commands,
// one a line, and prints the screen after each. Not the real Android.
using Android.App;
using Android.Views;
using Android.Widget;
using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class ResourceDesignerAttribute : Attribute
    {
        public ResourceDesignerAttribute(string fullName) { FullName = fullName; }

        public string FullName { get; }
        public bool IsApplication { get; set; }
    }

    public static class Phone
    {
        const string Usage = "commands: type ID TEXT, click ID, select ID N, tap ID N, hold ID N, press TEXT, back";

        internal static TextWriter Out = Console.Out;

        // the app's Resource class, as its designer file names it
        internal static readonly Type Resources = typeof(Phone).Assembly.GetType(typeof(Phone).Assembly.GetCustomAttribute<ResourceDesignerAttribute>().FullName);

        public static void Main() => Run(Console.In, Console.Out);

        public static void Run(TextReader input, TextWriter output)
        {
            Out = output;
            Activity.Stack.Clear();
            AlertDialog.Shown = null;
            Activity.Start(typeof(Phone).Assembly.GetTypes().First(type => type.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true));
            Show();
            string line;
            while (Activity.Stack.Count > 0 && (line = input.ReadLine()) != null)
            {
                Out.WriteLine("> " + line);
                var words = line.Trim().Split(' ', 2);
                var why = Do(words[0], words.Length > 1 ? words[1] : "");
                if (why != null)
                    Out.WriteLine(why);
                if (Activity.Stack.Count > 0)
                    Show();
            }
        }

        // does what the user asked; returns why not, when it cannot be done
        static string Do(string command, string rest)
        {
            var top = Activity.Stack[^1];
            if (command == "back")
            {
                top.OnBackPressed();
                return null;
            }
            if (command == "press")
            {
                var button = AlertDialog.Shown?.Buttons.FindIndex(b => b.Text == rest) ?? -1;
                if (button < 0)
                    return "no dialog button " + rest;
                var handler = AlertDialog.Shown.Buttons[button].Handler;
                AlertDialog.Shown = null;
                handler(top, EventArgs.Empty);
                return null;
            }
            if (!Usage.Contains(" " + command + " ID"))
                return Usage;
            var words = rest.Split(' ', 2);
            var view = top.ContentView.Tree().FirstOrDefault(v => v.Name == words[0]);
            if (view == null)
                return "no view " + words[0] + " on the screen";
            var value = words.Length > 1 ? words[1] : "";
            var n = int.TryParse(value, out var number) && number >= 0 ? number : -1;
            switch (command)
            {
                case "type" when view is EditText edit:
                    edit.Text = value;
                    return null;
                case "click" when view is RadioButton radio:
                    foreach (var other in radio.Parent.Children.OfType<RadioButton>())
                        other.Checked = other == radio;
                    radio.PerformClick();
                    return null;
                case "click" when view is Button:
                    view.PerformClick();
                    return null;
                case "select" when view is Spinner spinner && n < (spinner.Adapter?.Count ?? 0):
                    spinner.SetSelection(n);
                    return null;
                case "tap" or "hold" when view is ListView list && n < (list.Adapter?.Count ?? 0):
                    list.Tap(n, command == "hold");
                    return null;
            }
            return "cannot " + command + " " + view.GetType().Name + " " + rest;
        }

        // lays the screen out as a phone does, then prints it
        static void Show()
        {
            foreach (var spinner in Activity.Stack[^1].ContentView.Tree().OfType<Spinner>())
                spinner.Layout();
            var top = Activity.Stack[^1];
            Out.WriteLine("== " + (top.GetType().GetCustomAttribute<ActivityAttribute>()?.Label ?? top.GetType().Name) + " ==");
            foreach (var view in top.ContentView.Tree().Where(view => view.Name != null))
                Out.WriteLine(view.Name + ": " + Draw(view));
            var dialog = AlertDialog.Shown;
            if (dialog != null)
                Out.WriteLine("[" + dialog.Title + "] " + dialog.Message + " " + string.Join(" ", dialog.Buttons.Select(b => "<" + b.Text + ">")));
        }

        // what a user sees of a view
        static string Draw(View view) => view switch
        {
            RadioButton radio => (radio.Checked ? "(x) " : "( ) ") + radio.Text,
            Button button => "[" + button.Text + "]",
            TextView text => text.Text + (text.Background == null ? "" : " (" + text.Background + ")"),
            Spinner spinner => string.Join(" | ", Enumerable.Range(0, spinner.Adapter?.Count ?? 0).Select(i => (i == spinner.Position ? "*" : "") + spinner.Adapter.GetItem(i))),
            ListView list => string.Concat(Enumerable.Range(0, list.Adapter?.Count ?? 0).Select(i =>
                "\n  " + string.Join(" | ", list.Adapter.GetView(i, null, list).Tree().OfType<TextView>().Select(Draw)))),
            _ => ""
        };
    }
}
