// Stand-in for the Android framework (Mono.Android): activities, context, intents, preferences,
// dialogs and SMS, named and typed as in Mono.Android. The phone (stubs/Phone) hosts it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    // What the phone hands the framework: the app, its data folder, the activity stack's calls
    // and what was shown since the screen was last drawn.
    internal static class Host
    {
        internal static Assembly App;
        internal static string DataDir, PackageName;
        internal static Action<Intent> Start;
        internal static Action<Activity> Finish;
        internal static List<string> Messages = new List<string>();
        internal static AlertDialog Dialog;

        // The app's Resource.<kind> constants, as aapt writes them into R.
        static IEnumerable<FieldInfo> R(string kind) => App.GetTypes().Single(t => t.FullName.EndsWith(".Resource+" + kind)).GetFields();
        internal static int Id(string kind, string name) => (int?)R(kind).FirstOrDefault(f => f.Name == name)?.GetValue(null) ?? 0;
        internal static string Name(string kind, int id) => R(kind).FirstOrDefault(f => (int)f.GetValue(null) == id)?.Name;
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
    }

    public class Application : Context
    {
        public static Context Context { get; internal set; }
    }

    public sealed class PendingIntent { }

    public class Activity : Context
    {
        public Intent Intent { get; set; }
        internal View ContentView;
        internal string Title => GetType().GetCustomAttribute<ActivityAttribute>()?.Label ?? GetType().Name;

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnResume() { }
        internal void Create() => OnCreate(null);
        internal void Resume() => OnResume();

        // Builds the views of Resources/layout/<name>.xml; android:id="@+id/x" gets Resource.Id.x.
        public void SetContentView(int layoutResID)
        {
            ContentView = Inflate(XElement.Load(Path.Combine(AppContext.BaseDirectory, "Resources", "layout", Host.Name("Layout", layoutResID) + ".xml")));
        }

        View Inflate(XElement e)
        {
            XNamespace android = "http://schemas.android.com/apk/res/android";
            View view = (View)Activator.CreateInstance(typeof(View).Assembly.GetType("Android.Widget." + e.Name.LocalName), this);
            view.Id = Host.Id("Id", ((string)e.Attribute(android + "id"))?.Replace("@+id/", ""));
            if (view is TextView text) text.Text = (string)e.Attribute(android + "text") ?? "";
            if (view is SeekBar seekBar) seekBar.Max = (int?)e.Attribute(android + "max") ?? 100;
            foreach (XElement child in e.Elements()) ((ViewGroup)view).AddView(Inflate(child));
            return view;
        }

        public T FindViewById<T>(int id) where T : View => (T)ContentView?.Find(id);
        public void StartActivity(Intent intent) => Host.Start(intent);
        public void StartActivity(Type type) => StartActivity(new Intent(this, type));
        public void Finish() => Host.Finish(this);
    }

    public class AlertDialog
    {
        internal string Title;
        internal View View;
        internal EventHandler<DialogClickEventArgs> Positive, Negative;

        public class Builder
        {
            readonly AlertDialog dialog = new AlertDialog();
            public Builder(Context context) { }
            public Builder SetTitle(string title) { dialog.Title = title; return this; }
            public Builder SetView(View view) { dialog.View = view; return this; }
            /// <summary>
            /// The button text is dropped in this stub, unlike Android, which shows it on the
            /// button.
            /// </summary>
            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.Positive = handler; return this; }
            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.Negative = handler; return this; }
            /// <summary>
            /// Only one dialog is kept, a later Show replacing the earlier, unlike Android, which
            /// can show several at once.
            /// </summary>
            public AlertDialog Show() => Host.Dialog = dialog;
        }
    }
}

namespace Android.OS
{
    public class Bundle
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public void PutInt(string key, int value) => values[key] = value;
        // As on Android, a value of another type answers the default.
        public int GetInt(string key) => values.GetValueOrDefault(key) is int value ? value : 0;
        public string GetString(string key) => values.GetValueOrDefault(key) as string;
    }
}

namespace Android.Content
{
    public enum FileCreationMode { Private = 0 }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which) { Which = which; }
        public int Which { get; }
    }

    public class Context
    {
        public Resources Resources => new Resources();
        public string PackageName => Host.PackageName;
        /// <summary>
        /// Each call builds a new object read from the file, unlike Android, which gives back one
        /// instance per name.
        /// </summary>
        public ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => new SharedPreferences(name);
    }

    public class Intent
    {
        internal readonly Type Component;
        public Intent(Context packageContext, Type type) { Component = type; }
        public Bundle Extras { get; private set; }
        public Intent PutExtra(string name, int value) { (Extras ??= new Bundle()).PutInt(name, value); return this; }
        public string GetStringExtra(string name) => Extras?.GetString(name);
    }

    public interface ISharedPreferences
    {
        bool GetBoolean(string key, bool defValue);
        int GetInt(string key, int defValue);
        string GetString(string key, string defValue);
        ISharedPreferencesEditor Edit();
    }

    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutBoolean(string key, bool value);
        ISharedPreferencesEditor PutInt(string key, int value);
        ISharedPreferencesEditor PutString(string key, string value);
        bool Commit();
    }

    // Kept in <data>/shared_prefs/<name>.xml, in Android's form.
    internal class SharedPreferences : ISharedPreferences, ISharedPreferencesEditor
    {
        readonly string path;
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        readonly Dictionary<string, object> changes = new Dictionary<string, object>();

        internal SharedPreferences(string name)
        {
            path = Path.Combine(Host.DataDir, "shared_prefs", name + ".xml");
            if (File.Exists(path))
                foreach (XElement e in XElement.Load(path).Elements())
                    values[(string)e.Attribute("name")] = e.Name.LocalName == "int" ? (int)e.Attribute("value") : e.Name.LocalName == "boolean" ? (bool)e.Attribute("value") : e.Value;
        }

        T Get<T>(string key, T defValue) => values.TryGetValue(key, out object value) ? (T)value : defValue;
        public bool GetBoolean(string key, bool defValue) => Get(key, defValue);
        public int GetInt(string key, int defValue) => Get(key, defValue);
        public string GetString(string key, string defValue) => Get(key, defValue);
        /// <summary>
        /// Edit answers the preferences object itself, so puts left uncommitted stay pending and go
        /// out with a later Commit, unlike Android, where each Edit starts a new editor.
        /// </summary>
        public ISharedPreferencesEditor Edit() => this;

        ISharedPreferencesEditor Put(string key, object value) { changes[key] = value; return this; }
        public ISharedPreferencesEditor PutBoolean(string key, bool value) => Put(key, value);
        public ISharedPreferencesEditor PutInt(string key, int value) => Put(key, value);
        /// <summary>
        /// A null value is stored as an empty string in this stub, unlike Android, where putting
        /// null removes the key.
        /// </summary>
        public ISharedPreferencesEditor PutString(string key, string value) => Put(key, value ?? "");

        public bool Commit()
        {
            foreach (var change in changes) values[change.Key] = change.Value;
            changes.Clear();
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            new XElement("map", values.Select(p => p.Value is string text
                ? new XElement("string", new XAttribute("name", p.Key), text)
                : new XElement(p.Value is int ? "int" : "boolean", new XAttribute("name", p.Key), new XAttribute("value", p.Value)))).Save(path);
            return true;
        }
    }
}

namespace Android.Content.Res
{
    /// <summary>
    /// GetIdentifier ignores defPackage, unlike Android, which looks the name up in that package.
    /// </summary>
    public class Resources
    {
        // The Resource.<Type> constant of that name, 0 when there is none.
        public int GetIdentifier(string name, string defType, string defPackage) => Host.Id(char.ToUpper(defType[0]) + defType.Substring(1), name);
    }
}

namespace Android.Telephony
{
    public class SmsManager
    {
        public static SmsManager Default { get; } = new SmsManager();

        public void SendTextMessage(string destinationAddress, string scAddress, string text, PendingIntent sentIntent, PendingIntent deliveryIntent)
        {
            if (string.IsNullOrEmpty(destinationAddress)) throw new ArgumentException("Invalid destinationAddress");
            if (string.IsNullOrEmpty(text)) throw new ArgumentException("Invalid message body");
            // Nothing is sent: the message is only recorded for the screen, and scAddress and both
            // intents are ignored, so no sent or delivery report comes, unlike Android.
            Host.Messages.Add("SMS " + destinationAddress + ": " + text);
        }
    }
}

namespace Java.Lang
{
    public class Object { }
}
