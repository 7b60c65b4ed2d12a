// The phone: starts the app, then reads show, type ID TEXT, tap ID and back.
using System.Reflection;
using Android.App;
using Android.Content;
using Android.Widget;

// Maps each Id constant's name to its value, so commands name views such as txtUserName; an
// unknown name throws KeyNotFoundException.
var ids = typeof(Calsatec.Resource.Id).GetFields().ToDictionary(f => f.Name, f => (int)f.GetValue(null));
Application.Context = new Context();
// Starts the first type whose Activity attribute sets MainLauncher; First throws if there is none.
Application.Context.StartActivity(typeof(Calsatec.Resource).Assembly.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true));

for (string line; (line = Console.ReadLine()) != null;)
{
    // Splits into at most three parts, so typed text keeps its spaces: "type txtPassword a b" sets
    // "a b".
    var words = line.Split(' ', 3);
    var activity = Activity.Current;
    if (words[0] == "show")
    {
        Console.WriteLine("== " + activity.GetType().Name);
        // Lists only ids present on the current screen; views that are not TextViews print an
        // empty value.
        foreach (var (name, id) in ids)
            if (activity.FindViewById(id) is { } view)
                Console.WriteLine($"   {name}: {(view as TextView)?.Text}");
    }
    else if (words[0] == "type")
        activity.FindViewById<EditText>(ids[words[1]]).Text = words[2];
    else if (words[0] == "tap")
        activity.FindViewById(ids[words[1]]).PerformClick();
    else if (words[0] == "back")
        activity.OnBackPressed();
}
