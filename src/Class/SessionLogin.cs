/*
 * Keeps the logged-in user's details and login flag in the private "SessionLogin" preferences.
 * Each setter writes and commits its value at once, and the getters read them back.
 */
using Android.Content;

namespace Calsatec.Class
{
    public class SessionLogin
    {
        readonly ISharedPreferences pref;

        public SessionLogin(Context context) => pref = context.GetSharedPreferences("SessionLogin", FileCreationMode.Private);

        /// <summary>
        /// Each setter opens its own edit and commits it, so values written by separate calls are
        /// saved one at a time.
        /// </summary>
        public void setSavedUserName(string userName) => pref.Edit().PutString("UserName", userName).Commit();
        public void setSavedPassword(string password) => pref.Edit().PutString("Password", password).Commit();
        public void setSavedUserId(string userId) => pref.Edit().PutString("UserId", userId).Commit();
        public void setKEY_Referral(string referral) => pref.Edit().PutString("Referral", referral).Commit();
        public void setUserLoggedIn(bool loggedIn) => pref.Edit().PutBoolean("LoggedIn", loggedIn).Commit();
        /// <summary>
        /// Both getters return an empty string when the key was never saved.
        /// </summary>
        public string getSavedUserName() => pref.GetString("UserName", "");
        public string getSavedUserId() => pref.GetString("UserId", "");
    }
}
