/*
 * Register screen with no behaviour of its own beyond its label.
 */
using Android.App;

namespace Calsatec.AllActivities
{
    [Activity(Label = "Register")]
    public class ActivityReg : Activity
    {
    }
}
