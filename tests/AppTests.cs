/*
 * xUnit tests that drive the app's screens through the stubbed Android host against the stub web
 * server, run in-process. The static constructor runs once for all tests. It captures console
 * output, starts the server on a free port, and points Utility.API_URL at the address the server
 * logs. It then sets up the application context and ads. Tests share one back stack and one output
 * buffer. They therefore look for text in the output rather than exact output, and poll because a
 * tap's results may arrive later.
 */
using System.Reflection;
using Android.App;
using Android.Content;
using Android.Widget;
using Calsatec.AllActivities;
using Calsatec.Class;
using Xunit;
using static Android.App.Activity;
using static Calsatec.Resource;

namespace Calsatec.Tests
{
    public class AppTests
    {
        static readonly StringWriter output = new();

        static AppTests()
        {
            Console.SetOut(output);
            Task.Run(() => Assembly.Load("Server").EntryPoint.Invoke(null, new object[] { new[] { "--urls", "http://127.0.0.1:0" } }));
            Seen("listening on: ");
            Utility.API_URL = output.ToString().Split("listening on: ")[1].Split()[0] + "/";
            Application.Context = new Context();
            Utility.Addload();
        }

        /// <summary>
        /// Fails the test if the condition does not hold within 5000 ms.
        /// </summary>
        static void WaitFor(Func<bool> done) => Assert.True(SpinWait.SpinUntil(done, 5000));
        /// <summary>
        /// Locks Console.Out so reading the buffer does not overlap a write from another thread.
        /// </summary>
        static bool Said(string text) { lock (Console.Out) return output.ToString().Contains(text); }
        static void Seen(string text) => WaitFor(() => Said(text));
        static void Open<T>() => Application.Context.StartActivity(typeof(T));
        static void Tap(int id) => Current.FindViewById(id).PerformClick();
        static string Text(int id) => Current.FindViewById<TextView>(id).Text;

        static void Login(string user, string password)
        {
            Open<ActivityLogin>();
            Current.FindViewById<EditText>(Id.txtUserName).Text = user;
            Current.FindViewById<EditText>(Id.txtPassword).Text = password;
            Tap(Id.btnlogin);
        }

        static void OpenTasks(string user, string password)
        {
            Login(user, password);
            WaitFor(() => Current is MainActivity);
            Tap(Id.btnTask);
        }

        [Fact]
        public void StartOpensLoginAloneAndItsLinkOpensRegistration()
        {
            // Clearing first makes a count of one prove that the login screen is alone on the
            // stack.
            BackStack.Clear();
            Open<SplashActivity>();
            WaitFor(() => Current is ActivityLogin && BackStack.Count == 1);
            Tap(Id.txtToReg);
            Assert.IsType<ActivityReg>(Current);
        }

        [Fact]
        public void BadLoginToastsAndStays()
        {
            Login("9000000001", "");
            Seen("Please insert valid");
            Login("9000000001", "wrong");
            Seen("Invalid Phone");
            // An unmapped path sends the login to a missing route, which must produce the "went
            // wrong" message; the URL is restored for later tests.
            Utility.API_URL += "nowhere/";
            Login("9000000001", "pass1");
            Seen("went wrong");
            Utility.API_URL = Utility.API_URL.Replace("nowhere/", "");
            Assert.IsType<ActivityLogin>(Current);
        }

        [Fact]
        public void LoginSavesUserThenTaskScreenShowsCountsStartsTaskAndGoesBack()
        {
            OpenTasks("9000000001", "pass1");
            Assert.Equal("101", new SessionLogin(Current).getSavedUserId());
            int[] counts = { Id.totalview, Id.remainview, Id.totalclick, Id.remainclick, Id.totalinstall, Id.remaininstall };
            WaitFor(() => string.Join(" ", counts.Select(Text)) == "10 4 5 2 2 1");
            // Taps repeatedly, since the task data may still be loading when the screen opens.
            WaitFor(() => { Tap(Id.btnStartTask); return Current is EarnActivity; });
            Seen("[ad] interstitial");
            Assert.Equal("view 12 MB", Text(Id.txtNext));
            // The first back leaves the earn screen, and the second leaves the task screen.
            Current.OnBackPressed();
            Current.OnBackPressed();
            Assert.IsType<MainActivity>(Current);
        }

        [Fact]
        public void TaskScreenRefusals()
        {
            OpenTasks("9000000002", "pass2");
            // For this user, starting a task must report that all tasks are completed; taps repeat
            // until the data has loaded.
            WaitFor(() => { Tap(Id.btnStartTask); return Said("All task completed"); });
            // A wrong stored key, followed by reopening the task screen, must bring the server's
            // session-expired reply.
            new SessionRendam(Current).setRandomKey("wrong");
            Open<TaskActivity>();
            Seen("Session expired");
        }
    }
}
