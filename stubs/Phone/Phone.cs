// Stand-in for the phone: starts the app's launcher activity on the Mono.Android stand-in, keeps
// the activity stack, draws the top screen as text and takes typed commands (see README).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

public class CommandException : Exception
{
    public CommandException(string message) : base(message) { }
}

public class Phone
{
    readonly List<Activity> stack = new List<Activity>();

    public Phone(string dataDir)
    {
        Host.App = Assembly.Load("SelectSMS");
        Host.DataDir = dataDir;
        Host.PackageName = (string)XElement.Load(Path.Combine(AppContext.BaseDirectory, "Properties", "AndroidManifest.xml")).Attribute("package");
        Host.Start = Start;
        Host.Finish = Finish;
        Host.Messages.Clear();
        Host.Dialog = null;
        Application.Context = new Application();
        Start(new Intent(Application.Context, Host.App.GetTypes().Single(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true)));
    }

    void Start(Intent intent)
    {
        Activity activity = (Activity)Activator.CreateInstance(intent.Component);
        activity.Intent = intent;
        stack.Add(activity);
        // Create and Resume run inside the StartActivity call, and the activity below is not
        // paused, unlike Android, where startActivity returns first and the new activity starts
        // later.
        activity.Create();
        activity.Resume();
    }

    void Finish(Activity activity)
    {
        bool top = stack.LastOrDefault() == activity;
        stack.Remove(activity);
        if (top && stack.Count > 0) stack[^1].Resume();
    }

    T Find<T>(string id) where T : View =>
        (Host.Id("Id", id) is int key && key != 0 ? stack.LastOrDefault()?.FindViewById<View>(key) as T : null) ?? throw new CommandException("no " + typeof(T).Name + " " + id);

    AlertDialog CloseDialog()
    {
        AlertDialog dialog = Host.Dialog ?? throw new CommandException("no dialog");
        Host.Dialog = null;
        return dialog;
    }

    // Runs one command and answers the screen it leaves.
    public string Run(string line)
    {
        string[] w = line.Trim().Split(' ', 3);
        int Number() => w.Length > 2 && int.TryParse(w[2], out int n) ? n : throw new CommandException("a number is needed");
        switch (w[0])
        {
            case "tap": Find<View>(w.ElementAtOrDefault(1)).PerformClick(); break;
            case "type": Find<EditText>(w.ElementAtOrDefault(1)).Text = w.ElementAtOrDefault(2) ?? ""; break;
            case "seek": Find<SeekBar>(w.ElementAtOrDefault(1)).Progress = Number(); break;
            case "pick":
                AdapterView list = Find<AdapterView>(w.ElementAtOrDefault(1));
                int item = Number();
                if (item < 0 || item >= list.Adapter.Count) throw new CommandException("no item " + item);
                list.Pick(item);
                break;
            case "ok":
                AlertDialog dialog = CloseDialog();
                if (dialog.View is EditText text) text.Text = line.Trim().Substring(2).Trim();
                dialog.Positive?.Invoke(dialog, new DialogClickEventArgs(-1));
                break;
            case "cancel": CloseDialog().Negative?.Invoke(null, new DialogClickEventArgs(-2)); break;
            case "back":
                if (Host.Dialog != null) CloseDialog();
                else if (stack.Count > 0) Finish(stack[^1]);
                break;
            // Only OnResume is called on return from home, whereas Android would also stop and
            // then restart the activity.
            case "home": stack.LastOrDefault()?.Resume(); break;
            default: throw new CommandException("commands: tap ID, type ID TEXT, seek ID N, pick ID N, ok [TEXT], cancel, back, home, quit");
        }
        return Screen();
    }

    // The top screen: its title, each view with its id and state, then what was shown meanwhile.
    public string Screen()
    {
        StringBuilder screen = new StringBuilder();
        if (stack.Count == 0) screen.AppendLine("(app closed)");
        else
        {
            screen.AppendLine("== " + stack[^1].Title + " ==");
            Draw(screen, stack[^1].ContentView);
        }
        if (Host.Dialog != null) screen.AppendLine("[" + Host.Dialog.Title + ": " + Cell(Host.Dialog.View) + " ok / cancel]");
        foreach (string message in Host.Messages) screen.AppendLine(message);
        Host.Messages.Clear();
        return screen.ToString();
    }

    static void Draw(StringBuilder screen, View view)
    {
        string id = Host.Name("Id", view.Id);
        if (view is AdapterView list)
        {
            screen.AppendLine(id + ":");
            for (int i = 0; i < (list.Adapter?.Count ?? 0); i++)
                screen.AppendLine("  " + i + (list is Spinner spinner && spinner.SelectedItemPosition == i ? "* " : "  ") + Cell(list.Adapter.GetView(i, null, list)));
        }
        else if (view is ViewGroup group) group.Children.ForEach(child => Draw(screen, child));
        else screen.AppendLine(id + " " + Cell(view));
    }

    static string Cell(View view) => view switch
    {
        ViewGroup group => string.Join(" ", group.Children.Select(Cell)),
        ImageView image => "[" + Host.Name("Drawable", image.ImageResource) + "]",
        SeekBar seekBar => seekBar.Progress + " of 0.." + seekBar.Max,
        Switch toggle => (toggle.Checked ? "[x] " : "[ ] ") + toggle.Text,
        Button button => "(" + button.Text + ")",
        EditText edit => "\"" + edit.Text + "\"",
        TextView text => text.Text,
        _ => ""
    };

    public static void Main(string[] args)
    {
        string data = args.Length > 1 && args[0] == "--data" ? args[1] : "phone-data";
        Phone phone = new Phone(Path.GetFullPath(data));
        Console.Write(phone.Screen());
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            try { Console.Write(phone.Run(line)); }
            catch (CommandException e) { Console.WriteLine(e.Message); }
        }
    }
}
