namespace Calsatec
{
    public class Resource
    {
        public class Id
        {
            public const int txtUserName = 1, txtPassword = 2, btnlogin = 3, txtToReg = 4, btnTask = 5, ltopads = 6,
                totalview = 7, remainview = 8, totalclick = 9, remainclick = 10, totalinstall = 11, remaininstall = 12,
                lmiddlead = 13, btnStartTask = 14, txtNext = 15;
        }

        public class Layout
        {
            public const int ActivityLogin = 16, ActivityMain = 17, ActivityTask = 18, ActivityEarn = 19;
        }
    }
}
