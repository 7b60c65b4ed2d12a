/*
 * Earn screen that shows its intent's "next" and "appsize" extras, joined by a space, in txtNext.
 * A missing extra adds nothing, but the space remains.
 */
using Android.App;
using Android.OS;
using Android.Widget;

namespace Calsatec.AllActivities
{
    [Activity]
    public class EarnActivity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.ActivityEarn);
            FindViewById<TextView>(Resource.Id.txtNext).Text = Intent.GetStringExtra("next") + " " + Intent.GetStringExtra("appsize");
        }
    }
}
