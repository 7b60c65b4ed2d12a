/*
 * Static helpers shared by the screens: ad loading and display, JSON POSTs to the web API, and a
 * key derived from mystring. All state sits in static fields, so the calls must run in order.
 * Addload must run before CallInterestitial. mystring must be set before Getmykey. con must be set
 * before GetRendamKey stores the key.
 */
using System.Security.Cryptography;
using System.Text;
using Android.App;
using Android.Content;
using Android.Gms.Ads;
using Android.Telephony;
using Org.Json;

namespace Calsatec
{
    public static class Utility
    {
        public static Context con;
        public static string API_URL = Environment.GetEnvironmentVariable("API_URL") ?? "http://localhost:5000/";
        public static string mystring, mykey, IMEI, UsrReferal, UserId, UserName;
        public static int TotalView;
        static readonly HttpClient client = new();
        static InterstitialAd interstitial;

        public static Task Addload()
        {
            MobileAds.Initialize(Application.Context);
            interstitial = new InterstitialAd(Application.Context) { AdUnitId = "ca-app-pub-3940256099942544/1033173712" };
            interstitial.LoadAd(new AdRequest.Builder().Build());
            IMEI = ((TelephonyManager)Application.Context.GetSystemService(Context.TelephonyService)).DeviceId;
            return Task.CompletedTask;
        }

        /// <summary>
        /// mykey becomes the uppercase hex of mystring's SHA-256 hash, 64 characters long; a null
        /// mystring throws.
        /// </summary>
        public static void Getmykey() => mykey = Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(mystring)));
        /// <summary>
        /// Stores mykey followed by the 32 hex digits of a new GUID, so the saved key differs on
        /// every call.
        /// </summary>
        public static void GetRendamKey() => new Class.SessionRendam(con).setRandomKey(mykey + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Returns the response body even for error status codes, as no status check is made;
        /// connection failures surface as exceptions.
        /// </summary>
        public static async Task<string> GetPostDataasync(string url, JSONObject postData)
        {
            var response = await client.PostAsync(url, new StringContent(postData.ToString(), Encoding.UTF8, "application/json"));
            return await response.Content.ReadAsStringAsync();
        }

        public static AdView CallBanner(Context context)
        {
            var adView = new AdView(context) { AdSize = AdSize.Banner, AdUnitId = "ca-app-pub-3940256099942544/6300978111" };
            adView.LoadAd(new AdRequest.Builder().Build());
            return adView;
        }

        public static void CallInterestitial(Context context)
        {
            // Depends on Addload having created the interstitial; the context argument is unused.
            interstitial.Show();
        }
    }
}
