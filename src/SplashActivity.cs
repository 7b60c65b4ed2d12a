using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Media;
using Android.OS;
using Android.Util;
using Android.Views;
 

namespace Calsatec.AllActivities
{
    [Activity(Theme = "@style/AppTheme.Splash", MainLauncher = true, NoHistory = true, ScreenOrientation = ScreenOrientation.Portrait, ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation)]
    public class SplashActivity :Activity
    {

        static readonly string TAG = "X:" + typeof(SplashActivity).Name;

        public override void OnCreate(Bundle savedInstanceState, PersistableBundle persistentState)
        {

            base.OnCreate(savedInstanceState, persistentState);


            RequestWindowFeature(WindowFeatures.NoTitle);


            Window.SetFlags(WindowManagerFlags.Fullscreen, WindowManagerFlags.Fullscreen);

            Log.Debug(TAG, "SplashActivity.OnCreate");


        }
        // Simulates background work that happens behind the splash screen
        protected override void OnResume()
        {

            base.OnResume();

            Task startupWork = new Task(() => { SimulateStartup(); });

            startupWork.Start();
          

        }
        async void SimulateStartup()
        {
            await Utility.Addload();
            Log.Debug(TAG, "Performing some startup work that takes a bit of time.");
      
            await Task.Delay(100); // Simulate a bit of startup work.
            Log.Debug(TAG, "Startup work is finished - starting MainActivity.");

            StartActivity(new Intent(Application.Context, typeof(StartActivity)));
            
        }
    }
 

}
