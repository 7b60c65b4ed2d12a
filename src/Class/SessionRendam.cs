/*
 * Holds one random key in the private "SessionRendam" preferences. getRandomKey returns an empty
 * string until setRandomKey has stored one.
 */
using Android.Content;

namespace Calsatec.Class
{
    public class SessionRendam
    {
        readonly ISharedPreferences pref;

        public SessionRendam(Context context) => pref = context.GetSharedPreferences("SessionRendam", FileCreationMode.Private);

        public void setRandomKey(string randomKey) => pref.Edit().PutString("RandomKey", randomKey).Commit();
        public string getRandomKey() => pref.GetString("RandomKey", "");
    }
}
