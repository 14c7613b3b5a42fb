using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Android.App;
using Newtonsoft.Json.Linq;
using Pelberel.DBEntities;
using SQLite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Pelberel.Tests
{
    /// <summary>
    /// The app on the device stand-in with its own personal folder, seeded as sign-up leaves it;
    /// the web API (127.0.0.1:5080) and prosody (5222) run beside it, as tests/run starts them.
    /// </summary>
    public sealed class Phone : IDisposable
    {
        public static readonly JArray Users = JArray.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "users.json")));
        readonly List<string> lines = new List<string>();
        public readonly string Home = Directory.CreateTempSubdirectory("phone-").FullName;
        public string Db => Path.Combine(Home, "PelberelUser.db");

        public Phone(int? user = 1, string step = "MainActivity", bool online = true, Action<SQLiteConnection> before = null)
        {
            DeviceHost.Reset();
            Device.Shell.SetHome(Home);
            if (user != null)
            {
                var seed = Process.Start("python3", new[] { Path.Combine(AppContext.BaseDirectory, "seed.py"), Home, Path.Combine(AppContext.BaseDirectory, "users.json"), user.ToString(), step ?? "" });
                seed.WaitForExit();
                Assert.Equal(0, seed.ExitCode);
                using (var db = new SQLiteConnection(Db))
                    before?.Invoke(db);
            }
            DeviceHost.Online = online;
            DeviceHost.Output += Collect;
            DeviceHost.Start(typeof(MainActivity).Assembly);
        }

        public static JObject User(int id) => (JObject)Users.First(u => (int)u["ID"] == id);

        /// <summary>A contact row as adding a friend stores it.</summary>
        public static AddedBuddySQLite Contact(int id) => new AddedBuddySQLite { ID = id, DisplayName = (string)User(id)["DisplayName"], EmailAddress = (string)User(id)["EmailAddress"], Jid = (string)User(id)["Jid"], GenderId = (int)User(id)["GenderID"], Age = (int)User(id)["Age"], isBlock = false };

        void Collect(string line)
        {
            lock (lines) lines.Add(line);
        }

        public List<string> Lines
        {
            get { lock (lines) return lines.ToList(); }
        }

        /// <summary>Runs a device command and returns what it printed.</summary>
        public string Do(string command)
        {
            var from = Lines.Count;
            Device.Shell.Execute(command);
            return string.Join("\n", Lines.Skip(from));
        }

        /// <summary>Waits until a printed line contains TEXT (background work: HTTP, XMPP, timers).</summary>
        public void WaitFor(string text, int ms = 15000)
        {
            Until(() => Lines.Any(l => l.Contains(text)), ms, "no line with \"" + text + "\" in:\n" + string.Join("\n", Lines));
        }

        public static void Until(Func<bool> condition, int ms = 15000, string because = "condition not met")
        {
            var end = DateTime.UtcNow.AddMilliseconds(ms);
            while (!condition())
            {
                Assert.True(DateTime.UtcNow < end, because);
                Thread.Sleep(50);
                DeviceHost.WaitIdle();
            }
        }

        /// <summary>BackgroundServices' chat wrapper (null: the app has no chat connection).</summary>
        public static Pelberel.Xmpp.ReconnectXmppWrapper Wrapper
        {
            get => (Pelberel.Xmpp.ReconnectXmppWrapper)WrapperProperty.GetValue(null);
            set => WrapperProperty.SetValue(null, value);
        }

        static readonly System.Reflection.PropertyInfo WrapperProperty = typeof(Services.BackgroundServices).GetProperty("XmppWrapper", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);

        /// <summary>Waits until the launch's two service starts are done and the chat wrapper is logged in.</summary>
        public void WaitForChat()
        {
            Until(() => Lines.Count(l => l == "service: BackgroundServices started") >= 2 && Wrapper?.OnLogin == true);
        }

        public T Query<T>(Func<SQLiteConnection, T> read)
        {
            using (var db = new SQLiteConnection(Db)) return read(db);
        }

        public void Dispose()
        {
            DeviceHost.Output -= Collect;
            DeviceHost.Reset();
        }
    }
}
