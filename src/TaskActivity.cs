using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Media;
using Android.OS;
using Android.Gestures;
using Android.Provider;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Support.V4.View;
using Android.Support.V4.Widget;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Android.Support.V7.Widget;
using Org.Json;
using Java.Lang;
using Toolbar = Android.Widget.Toolbar;
using Android.Telephony;
using Android.Webkit;
using Android.Util;
using Android.Gms.Ads;
using static Calsatec.Utility;
using Calsatec.Class;

namespace Calsatec.AllActivities
{
    [Activity(Label = "My Task")]
    public class TaskActivity : AppCompatActivity
    {
        Calsatec.Class.SessionLogin sm;
        Calsatec.Class.SessionRendam smt;
        ProgressDialog mDialog = new ProgressDialog(Utility.con);
        LinearLayout tpads;
        LinearLayout btmad;
        ImageView imageView;
        int TotalRemain;
        string next;
        string appSize;
        AdView adView;
        AdView adView1;
        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.ActivityTask);
            this.Window.AddFlags(WindowManagerFlags.Fullscreen);
            Utility.con = this;

            tpads = (LinearLayout)FindViewById(Resource.Id.ltopads);
            btmad = (LinearLayout)FindViewById(Resource.Id.lmiddlead);

            adView = Utility.CallBanner(Utility.con);
            tpads.AddView(adView);

            adView1 = Utility.CallBanner(Utility.con);
            btmad.AddView(adView1);


            await SetValue();


            Android.Widget.Button btntask = FindViewById<Android.Widget.Button>(Resource.Id.btnStartTask);
            btntask.Click += (a, b) =>
            {
                
                if (TotalRemain==0)
                {
                    Toast.MakeText(this, "All task completed please try tomorrow", ToastLength.Short).Show();
                    return ;
                }
                else
                {
                    Utility.CallInterestitial(this);
                    Android.Content.Intent intent = new Android.Content.Intent(this, typeof(EarnActivity));
                    intent.PutExtra("next", next);
                    intent.PutExtra("appsize", appSize);
                    this.StartActivity(intent);
                }
               
            };
        }

        public async Task SetValue()
        {
            Android.Widget.TextView txttotalview = FindViewById<Android.Widget.TextView>(Resource.Id.totalview);
            Android.Widget.TextView txtremainview = FindViewById<Android.Widget.TextView>(Resource.Id.remainview);
            Android.Widget.TextView txttotalclick = FindViewById<Android.Widget.TextView>(Resource.Id.totalclick);
            Android.Widget.TextView txtremainclick= FindViewById<Android.Widget.TextView>(Resource.Id.remainclick);
            Android.Widget.TextView txttotalinstall = FindViewById<Android.Widget.TextView>(Resource.Id.totalinstall);
            Android.Widget.TextView txtremaininstall = FindViewById<Android.Widget.TextView>(Resource.Id.remaininstall);


            sm = new Calsatec.Class.SessionLogin(this);
            smt = new Calsatec.Class.SessionRendam(this);


            Calsatec.Class.Encrypt encrypt = new Calsatec.Class.Encrypt();
            var encp = encrypt.Encrypts(sm.getSavedUserName(), Calsatec.Class.Encrypt.CryptoTypes.encTypeRijndael);
            encp = encp.Replace("=", "");
            Utility.mystring = encp;
            Utility.Getmykey();

            string url = Utility.API_URL + "Lucia/chu_kiy/Assignment_Rst";
            JSONObject postData = new JSONObject();
            postData.Put("USERID", sm.getSavedUserId());
            postData.Put("SPECIALKEY", smt.getRandomKey());
          

           
                string result = await Utility.GetPostDataasync(url, postData);

            JSONObject res = new JSONObject(result);
            if(res.Has("flag"))
            {
                string flag = res.GetString("flag");
                if (flag == "01")
                {

                    Toast.MakeText(this, "Something went wrong", ToastLength.Short).Show();

                }
                else if (flag == "1")
                {
                    Toast.MakeText(this, res.GetString("info"), ToastLength.Short).Show();
                }

                
            }
            else
            {
                txttotalview.Text = res.GetString("VwTot");
                txtremainview.Text = res.GetString("VwLeft");
                txttotalclick.Text = res.GetString("ClikTot");
                txtremainclick.Text = res.GetString("ClikLeft");
                txttotalinstall.Text = res.GetString("InstllTot");
                txtremaininstall.Text = res.GetString("InstllLeft");
                next = res.GetString("Next");
                appSize = res.GetString("appSize");
                Utility.TotalView = (res.GetInt("VwTot") - res.GetInt("VwLeft"));


                if (res.GetString("VwLeft")=="0" && res.GetString("ClikLeft") == "0" && res.GetString("InstllLeft") == "0")
                {
                    TotalRemain = 0;
                }
                else
                {
                    TotalRemain = 1;
                }

            }

        }
        protected void onDestroy()
        {
            if (adView != null)
            {
                adView.Destroy();
            }
            onDestroy();
        }
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            int id = item.ItemId;
            if (id == Android.Resource.Id.Home)
            {
                Intent intent = new Intent(this, typeof(MainActivity));
                this.StartActivity(intent);
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        public override void OnBackPressed()
        {
            Intent nextActivity = new Intent(this, typeof(MainActivity));
            StartActivity(nextActivity);
        }
    }
}
