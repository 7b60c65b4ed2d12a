/*
 * Opens the login screen and then finishes itself at once, so going back from login does not
 * return here.
 */
using Android.App;
using Android.OS;

namespace Calsatec.AllActivities
{
    [Activity]
    public class StartActivity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            StartActivity(typeof(ActivityLogin));
            Finish();
        }
    }
}
