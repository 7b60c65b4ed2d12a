// Stand-in for the Android host, Mono.Android, the support library, Google Mobile Ads (no ad network) and Org.Json.
using System.Collections.Concurrent;
using System.Reflection;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Newtonsoft.Json.Linq;

namespace Android { public class Resource { public class Id { public const int Home = 16908332; } } }

namespace Android.App
{
    public class ActivityAttribute : Attribute
    {
        public string Label, Theme;
        public bool MainLauncher, NoHistory;
        public Content.PM.ScreenOrientation ScreenOrientation;
        public Content.PM.ConfigChanges ConfigurationChanges;
    }

    public class Application { public static Context Context { get; set; } }

    public class Activity : Context
    {
        public static readonly List<Activity> BackStack = new();
        public static Activity Current { get { lock (BackStack) return BackStack.LastOrDefault(); } }
        public Intent Intent { get; internal set; }
        public Window Window { get; } = new();
        readonly List<View> views = new();
        protected internal virtual void OnCreate(Bundle savedInstanceState) { }
        public virtual void OnCreate(Bundle savedInstanceState, PersistableBundle persistentState) { }
        protected internal virtual void OnResume() { }
        public virtual void OnBackPressed() => Finish();
        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;
        /// <summary>
        /// Always returns true and changes nothing, unlike Android, which applies the feature and
        /// reports whether it could.
        /// </summary>
        public bool RequestWindowFeature(WindowFeatures featureId) => true;
        public void Finish() { lock (BackStack) BackStack.Remove(this); }
        /// <summary>
        /// Runs the action at once on the calling thread, unlike Android, which queues it on the UI
        /// thread when called from another thread.
        /// </summary>
        public void RunOnUiThread(Action action) => action();
        public View FindViewById(int id) => views.FirstOrDefault(v => v.Id == id);
        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);

        public void SetContentView(int layoutResID)
        {
            var resource = GetType().Assembly.GetTypes().First(t => t.Name == "Resource");
            var layout = resource.GetNestedType("Layout").GetFields().First(f => (int)f.GetValue(null) == layoutResID);
            using var stream = resource.Assembly.GetManifestResourceStream($"{resource.Namespace}.Resources.layout.{layout.Name}.xml");
            XNamespace android = "http://schemas.android.com/apk/res/android";
            foreach (var element in XElement.Load(stream).DescendantsAndSelf())
            {
                var view = (View)Activator.CreateInstance(Type.GetType("Android.Widget." + element.Name.LocalName));
                string id = (string)element.Attribute(android + "id");
                if (id != null)
                    view.Id = (int)resource.GetNestedType("Id").GetField(id.Split('/')[1]).GetValue(null);
                if (view is TextView textView)
                    textView.Text = (string)element.Attribute(android + "text");
                views.Add(view);
            }
        }
    }

    public class ProgressDialog
    {
        string message;
        public ProgressDialog(Context context) { }
        public void SetMessage(string message) => this.message = message;
        public void SetCancelable(bool flag) { }
        public void Show() => Console.WriteLine("[dialog] " + message);
        public void Dismiss() { }
    }
}

namespace Android.Support.V7.App { public class AppCompatActivity : Activity { } }

namespace Android.Content
{
    public class Context
    {
        public const string TelephonyService = "phone";
        static readonly ConcurrentDictionary<string, SharedPreferences> preferences = new();

        public void StartActivity(Intent intent)
        {
            var activity = (Activity)Activator.CreateInstance(intent.Type);
            activity.Intent = intent;
            lock (Activity.BackStack)
            {
                if (GetType().GetCustomAttribute<ActivityAttribute>()?.NoHistory == true)
                    Activity.BackStack.Remove((Activity)this);
                Activity.BackStack.Add(activity);
            }
            // OnCreate and OnResume run synchronously inside StartActivity, unlike Android, which
            // starts the new activity later on its main thread.
            activity.OnCreate(null);
            activity.OnResume();
        }

        public void StartActivity(Type type) => StartActivity(new Intent(this, type));
        /// <summary>
        /// Returns a TelephonyManager whatever name is asked for, unlike Android, which returns the
        /// service matching the name.
        /// </summary>
        public object GetSystemService(string name) => new Telephony.TelephonyManager();
        /// <summary>
        /// Ignores the mode and keeps preferences only in memory, shared process-wide by name,
        /// unlike Android, which stores them in a file that outlives the process.
        /// </summary>
        public ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => preferences.GetOrAdd(name, _ => new());
    }

    public enum FileCreationMode { Private }

    public interface ISharedPreferences
    {
        string GetString(string key, string defValue);
        SharedPreferences Edit();
    }

    public class SharedPreferences : ConcurrentDictionary<string, object>, ISharedPreferences
    {
        public string GetString(string key, string defValue) => (string)this.GetValueOrDefault(key, defValue);
        /// <summary>
        /// Edit returns the live map, so Put calls take effect before Commit, unlike Android, where
        /// edits apply only on commit or apply.
        /// </summary>
        public SharedPreferences Edit() => this;
        public SharedPreferences PutString(string key, string value) { this[key] = value; return this; }
        public SharedPreferences PutBoolean(string key, bool value) { this[key] = value; return this; }
        public bool Commit() => true;
    }

    public class Intent
    {
        internal readonly Type Type;
        readonly Dictionary<string, string> extras = new();
        public Intent(Context packageContext, Type type) => Type = type;
        public Intent PutExtra(string name, string value) { extras[name] = value; return this; }
        public string GetStringExtra(string name) => extras.GetValueOrDefault(name);
    }
}

namespace Android.Content.PM { public enum ScreenOrientation { Portrait } public enum ConfigChanges { Orientation } }

namespace Android.OS
{
    public class Bundle { }
    public class PersistableBundle { }
}

namespace Android.Util { public class Log { public static int Debug(string tag, string msg) => 0; } }
namespace Android.Telephony { public class TelephonyManager { public string DeviceId => "356938035643809"; } }

namespace Android.Views
{
    public enum WindowManagerFlags { Fullscreen }
    public enum WindowFeatures { NoTitle }
    public interface IMenuItem { int ItemId { get; } }

    public class Window
    {
        public void AddFlags(WindowManagerFlags flags) { }
        public void SetFlags(WindowManagerFlags flags, WindowManagerFlags mask) { }
    }

    public class View
    {
        public int Id { get; set; }
        public event EventHandler Click;
        public void PerformClick() => Click?.Invoke(this, EventArgs.Empty);
    }
}

namespace Android.Widget
{
    public class TextView : View { public string Text { get; set; } }
    public class EditText : TextView { }
    public class Button : TextView { }
    public class ImageView : View { }
    public class Toolbar : View { }
    public enum ToastLength { Short, Long }

    public class LinearLayout : View { public void AddView(View child) { } }

    public class Toast
    {
        string text;
        public static Toast MakeText(Context context, string text, ToastLength duration) => new() { text = text };
        public void Show() => Console.WriteLine("[toast] " + text);
    }
}

namespace Android.Gms.Ads
{
    public class MobileAds { public static void Initialize(Context context) { } }
    public class AdSize { public static readonly AdSize Banner = new(); }
    public class AdRequest { public class Builder { public AdRequest Build() => new(); } }

    public class AdView : View
    {
        public AdView(Context context) { }
        public AdSize AdSize { get; set; }
        public string AdUnitId { get; set; }
        public void LoadAd(AdRequest request) => Console.WriteLine("[ad] banner");
        public void Destroy() { }
    }

    public class InterstitialAd
    {
        public InterstitialAd(Context context) { }
        public string AdUnitId { get; set; }
        public void LoadAd(AdRequest request) { }
        public void Show() => Console.WriteLine("[ad] interstitial");
    }
}

namespace Org.Json
{
    public class JSONObject : JObject
    {
        public JSONObject() { }
        public JSONObject(string json) : base(Parse(json)) { }
        public JSONObject Put(string name, object value) { this[name] = new JValue(value); return this; }
        /// <summary>
        /// A missing name gives null here, unlike Android's JSONObject.getString, which throws
        /// JSONException.
        /// </summary>
        public string GetString(string name) => (string)this[name];
        public int GetInt(string name) => (int)this[name];
        public bool Has(string name) => ContainsKey(name);
    }
}

// Namespaces the app names in usings.
namespace Java.Lang { class Object { } }
namespace Android.Content.Res { class Resources { } }
namespace Android.Gestures { class Gesture { } }
namespace Android.Graphics { class Bitmap { } }
namespace Android.Media { class Image { } }
namespace Android.Provider { class Settings { } }
namespace Android.Runtime { class JNIEnv { } }
namespace Android.Telecom { class Call { } }
namespace Android.Webkit { class WebView { } }
namespace Android.Support.Design.Widget { class Snackbar { } }
namespace Android.Support.V4.App { class Fragment { } }
namespace Android.Support.V4.View { class ViewPager { } }
namespace Android.Support.V4.Widget { class Space { } }
namespace Android.Support.V7.Widget { class CardView { } }
