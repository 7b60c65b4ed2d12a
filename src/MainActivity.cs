/*
 * Main screen whose only action opens TaskActivity when btnTask is clicked, leaving this screen
 * beneath it to return to.
 */
using Android.App;
using Android.OS;
using Android.Widget;

namespace Calsatec.AllActivities
{
    [Activity]
    public class MainActivity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.ActivityMain);
            FindViewById<Button>(Resource.Id.btnTask).Click += (a, b) => StartActivity(typeof(TaskActivity));
        }
    }
}
