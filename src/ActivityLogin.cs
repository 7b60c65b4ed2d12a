using Android.App;
using Android.OS;
using System.Threading.Tasks;
using System.Net.Http;
using System.Text;
using System;
using Android.Content;
using System.Runtime.CompilerServices;
using Android.Content.PM;
using Android.Widget;
using Newtonsoft.Json;
using Org.Json;
using Android.Support.V7.App;
using Android.Provider;
using System.Net.NetworkInformation;
using Android.Graphics;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;
using Android.Telecom;
using Android.Views;
using Android.Content.Res;
using Android.Runtime;
using Android.Gms.Ads;

namespace Calsatec.AllActivities
{
    [Activity(Label = "Login")]
    public class ActivityLogin : Activity
    {
        Calsatec.Class.SessionLogin sm;
        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.ActivityLogin);
                Window.AddFlags(WindowManagerFlags.Fullscreen);
                Utility.con = this;
                Button btnlogin = FindViewById<Button>(Resource.Id.btnlogin);
                EditText UName = FindViewById<EditText>(Resource.Id.txtUserName);
                EditText Password = FindViewById<EditText>(Resource.Id.txtPassword);
                TextView txtToReg = FindViewById<TextView>(Resource.Id.txtToReg);
                btnlogin.Click += (a, b) =>
                {
                    if ( UName.Text == "" || Password.Text == "" || UName.Text == null || Password.Text == null)
                    {
                        Toast.MakeText(this, "Please insert valid username and password", ToastLength.Long).Show();
                        return;
                    }
                    else
                    {
                    Calsatec.Class.Encrypt encrypt = new Calsatec.Class.Encrypt();

                    string encp = encrypt.Encrypts(UName.Text.Trim(), Calsatec.Class.Encrypt.CryptoTypes.encTypeRC2);
                    encp = encp.Replace("=", "");
                    Utility.mystring = encp;
                    Utility.Getmykey();

                    Utility.GetRendamKey();
                    Calsatec.Class.SessionRendam smm = new Calsatec.Class.SessionRendam(Utility.con);
               
                    string url = Utility.API_URL + "Joystick/jkl_inm/Check_In";
                    JSONObject postData = new JSONObject();
                    postData.Put("SIGNIMEINUMBER", Utility.IMEI);

                    postData.Put("SIGNMOBILENUMBER", UName.Text.Trim());
                        postData.Put("SIGNPASSWORD", Password.Text.Trim());

                        postData.Put("SIGNALTERNATEKEY", smm.getRandomKey());
                        ProgressDialog mDialog = new ProgressDialog(this);
                        mDialog.SetMessage("Loading data...");
                        mDialog.SetCancelable(false);
                        mDialog.Show();

                    Task.Run(async () =>
                    {

                        string result = await Utility.GetPostDataasync(url, postData);

                        JSONObject obj = new JSONObject(result);
                        string flag = obj.GetString("flag");

                        if(flag=="0")
                        {
                            mDialog.Dismiss();
                            Utility.UsrReferal = obj.GetString("mUsrReferal");
                            Utility.UserId = obj.GetString("mUsr");
                            Utility.UserName = UName.Text;
                            RunOnUiThread(() => Android.Widget.Toast.MakeText(this, obj.GetString("info"), Android.Widget.ToastLength.Short).Show());
                            sm = new Class.SessionLogin(this);
                       
                            sm.setSavedPassword(Password.Text);
                            sm.setSavedUserName(UName.Text);

                            sm.setSavedUserId(obj.GetString("mUsr"));
                            sm.setUserLoggedIn(true);
                            sm.setKEY_Referral(Utility.UsrReferal);

                            var logincheck = new Intent(this, typeof(MainActivity));
                           
                           this.StartActivity(logincheck);
                            Finish();
                            
                        }
                        else if (flag == "1")
                        {
                            mDialog.Dismiss();
                            RunOnUiThread(() => Android.Widget.Toast.MakeText(this, "Invalid Phone number and Password Please try again....", Android.Widget.ToastLength.Short).Show());
                        }
                        else
                        {
                            mDialog.Dismiss();
                            RunOnUiThread(() => Android.Widget.Toast.MakeText(this, "Something went wrong", Android.Widget.ToastLength.Short).Show());
                        }
                    }).ContinueWith(t =>
                    {
                        mDialog.Dismiss();
                        RunOnUiThread(() => Toast.MakeText(this, "Something went wrong", ToastLength.Short).Show());
                    }, TaskContinuationOptions.OnlyOnFaulted);
                    }
                };
                txtToReg.Click += (a, b) => {
                    StartActivity(typeof(ActivityReg));

                };
           
        }
    }
}
