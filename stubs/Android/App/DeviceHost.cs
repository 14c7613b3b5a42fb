// Stand-in for the Android system itself: the main looper (UI thread, message queue and
// SynchronizationContext), the activity stack, services, broadcasts, notifications and alarms.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.Content;
using Android.Net;

namespace Android.App
{
    public static class DeviceHost
    {
        // ---- the UI thread ----

        static readonly object gate = new object();
        static readonly Queue<Action> queue = new Queue<Action>();
        static bool running;
        static readonly Thread ui;

        sealed class UiContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state) => DeviceHost.Post(() => d(state));
            public override void Send(SendOrPostCallback d, object state) => Run(() => d(state));
            public override SynchronizationContext CreateCopy() => this;
        }

        static DeviceHost()
        {
            ui = new Thread(Loop) { IsBackground = true, Name = "main" };
            ui.Start();
        }

        static void Loop()
        {
            SynchronizationContext.SetSynchronizationContext(new UiContext());
            while (true)
            {
                Action a;
                lock (gate)
                {
                    while (queue.Count == 0)
                    {
                        running = false;
                        Monitor.PulseAll(gate);
                        Monitor.Wait(gate);
                    }
                    a = queue.Dequeue();
                    running = true;
                }
                // After a crash the loop takes the next message, so the app lives on.
                try { a(); }
                catch (Exception e) { Crash(e); }
                try { Settle(); }
                catch (Exception e) { Crash(e); }
            }
        }

        /// <summary>An exception nobody caught on the UI thread: Android would end the app.</summary>
        public static void Crash(Exception e)
        {
            if (e is TargetInvocationException t && t.InnerException != null) e = t.InnerException;
            Print("crash: " + e.GetType().FullName + ": " + e.Message);
            Console.Error.WriteLine(e);
        }

        public static bool IsUiThread => Thread.CurrentThread == ui;

        /// <summary>Runs A on the UI thread later.</summary>
        public static void Post(Action a)
        {
            lock (gate)
            {
                queue.Enqueue(a);
                running = true;
                Monitor.PulseAll(gate);
            }
        }

        /// <summary>Runs A on the UI thread and waits for it; its exception is thrown here.</summary>
        public static void Run(Action a)
        {
            if (IsUiThread) { a(); return; }
            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                Post(() =>
                {
                    try { a(); }
                    catch (Exception e) { error = e; }
                    finally { done.Set(); }
                });
                done.Wait();
            }
            if (error != null) throw error;
        }

        /// <summary>Waits until the UI queue is empty and nothing runs on it.</summary>
        public static void WaitIdle()
        {
            if (IsUiThread) return;
            lock (gate)
                while (running || queue.Count > 0)
                    Monitor.Wait(gate);
        }

        // ---- output and state ----

        public static event Action<string> Output;

        static readonly object printGate = new object();

        public static void Print(string line)
        {
            lock (printGate) Output?.Invoke(line);
        }

        public static bool Online { get; set; } = true;

        public static Assembly App { get; private set; }

        /// <summary>Finds an app class by full name, or by short name.</summary>
        public static Type FindType(string name)
        {
            if (App == null || name == null) return null;
            return App.GetType(name) ?? App.GetTypes().FirstOrDefault(t => t.Name == name || t.FullName == name);
        }

        static readonly ConnectivityManager connectivity = new ConnectivityManager();
        static readonly NotificationManager notifications = new NotificationManager();
        static readonly AlarmManager alarms = new AlarmManager();

        internal static Java.Lang.Object SystemService(string name)
        {
            switch (name)
            {
                case Context.ConnectivityService: return connectivity;
                case Context.NotificationService: return notifications;
                case Context.AlarmService: return alarms;
                default: return null;
            }
        }

        /// <summary>Loads APP and starts its MainLauncher activity.</summary>
        public static void Start(Assembly app)
        {
            App = app;
            var main = app.GetTypes().FirstOrDefault(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            if (main == null) throw new InvalidOperationException("no MainLauncher activity in " + app.GetName().Name);
            StartActivity(new Intent(Application.Context, main) { Action = "android.intent.action.MAIN" });
        }

        /// <summary>Drops activities, services, notifications and alarms (between tests).</summary>
        public static void Reset()
        {
            Run(() =>
            {
                foreach (var e in stack.ToArray()) e.Activity?.HostDestroy();
                stack.Clear();
                pendingStarts.Clear();
                resumed = null;
                foreach (var s in services.Values) s.OnDestroy();
                services.Clear();
                lock (shown) shown.Clear();
                lock (pendingAlarms) pendingAlarms.Clear();
            });
            WaitIdle();
            Online = true;
        }

        // ---- activities ----

        sealed class Entry { public Activity Activity; public Intent Intent; }

        static readonly List<Entry> stack = new List<Entry>();
        static readonly Queue<Intent> pendingStarts = new Queue<Intent>();
        static Activity resumed;

        /// <summary>The activity in front.</summary>
        public static Activity Current => stack.Count == 0 ? null : stack[stack.Count - 1].Activity;

        internal static void StartActivity(Intent intent)
        {
            var copy = intent.Copy();
            // Every start pushes a new instance on top: intents here carry no flags and activities
            // no launch modes, which Android applies.
            if (IsUiThread) pendingStarts.Enqueue(copy);
            else Post(() => pendingStarts.Enqueue(copy));
        }

        /// <summary>A notification's task: the stack is replaced by these; only the last is made now.</summary>
        internal static void StartTask(List<Intent> intents)
        {
            Post(() =>
            {
                if (resumed != null) { resumed.HostPause(); resumed = null; }
                foreach (var e in stack.ToArray()) if (e.Activity != null) { e.Activity.IsFinishing = true; e.Activity.HostDestroy(); }
                stack.Clear();
                foreach (var i in intents.Take(intents.Count - 1)) stack.Add(new Entry { Intent = i.Copy() });
                pendingStarts.Enqueue(intents[intents.Count - 1].Copy());
            });
        }

        static Activity Create(Intent intent)
        {
            // Only explicit intents resolve; Android matches an action-only intent against intent
            // filters, while here it throws, and the exception reaches Crash through the loop.
            var type = intent.Component ?? throw new InvalidOperationException("no activity for " + intent.Action);
            var a = (Activity)Activator.CreateInstance(type);
            a.Intent = intent;
            return a;
        }

        static bool NoHistory(Activity a) => a.GetType().GetCustomAttribute<ActivityAttribute>()?.NoHistory == true;

        static void Launch(Intent intent)
        {
            if (resumed != null) { resumed.HostPause(); resumed = null; }
            var top = stack.Count == 0 ? null : stack[stack.Count - 1];
            // A NoHistory activity below is destroyed before the new one is created; Android
            // creates and resumes the new activity first and stops and destroys the old one
            // afterwards.
            if (top?.Activity != null && NoHistory(top.Activity))
            {
                stack.Remove(top);
                top.Activity.IsFinishing = true;
                top.Activity.HostDestroy();
            }
            var a = Create(intent);
            stack.Add(new Entry { Activity = a });
            a.HostCreate();
            if (Current == a) Resume(a);
        }

        static void Resume(Activity a)
        {
            if (resumed != null) resumed.HostPause();
            resumed = a;
            a.HostResume();
            if (resumed == a) Print("screen: " + a.GetType().Name);
        }

        /// <summary>After each message: pending starts run, then the activity on top is resumed.</summary>
        static void Settle()
        {
            while (true)
            {
                if (pendingStarts.Count > 0) { Launch(pendingStarts.Dequeue()); continue; }
                if (stack.Count == 0) { resumed = null; return; }
                var top = stack[stack.Count - 1];
                if (top.Activity == null)
                {
                    top.Activity = Create(top.Intent);
                    top.Activity.HostCreate();
                    continue;
                }
                if (resumed == top.Activity) return;
                Resume(top.Activity);
            }
        }

        internal static void Finish(Activity a)
        {
            if (!IsUiThread) { Post(() => Finish(a)); return; }
            var e = stack.FirstOrDefault(x => x.Activity == a);
            if (e == null) return;
            stack.Remove(e);
            a.IsFinishing = true;
            if (resumed == a) { a.HostPause(); resumed = null; }
            a.HostDestroy();
        }

        // ---- services and broadcasts ----

        static readonly Dictionary<Type, Service> services = new Dictionary<Type, Service>();
        /// <summary>
        /// One counter serves all services, whereas Android numbers start requests per service.
        /// </summary>
        static int startId;

        internal static ComponentName StartService(Intent intent)
        {
            var copy = intent.Copy();
            Post(() =>
            {
                var type = copy.Component;
                if (!services.TryGetValue(type, out var s))
                {
                    s = (Service)Activator.CreateInstance(type);
                    services[type] = s;
                    s.OnCreate();
                }
                Print("service: " + type.Name + " started");
                s.OnStartCommand(copy, 0, ++startId);
            });
            return new ComponentName(null, intent.Component);
        }

        /// <summary>To the receiver class the intent names, else to every receiver whose [IntentFilter] has its action.</summary>
        internal static void SendBroadcast(Intent intent)
        {
            var copy = intent.Copy();
            Post(() =>
            {
                // Receivers are found by [IntentFilter] alone, without [BroadcastReceiver] or its
                // Enabled flag; Android delivers only to receivers declared, and enabled, in the
                // manifest.
                IEnumerable<Type> targets = copy.Component != null
                    ? new[] { copy.Component }
                    : App.GetTypes().Where(t => typeof(BroadcastReceiver).IsAssignableFrom(t) && !t.IsAbstract
                        && t.GetCustomAttributes<IntentFilterAttribute>().Any(f => f.Actions.Contains(copy.Action)));
                foreach (var t in targets)
                    ((BroadcastReceiver)Activator.CreateInstance(t)).OnReceive(Application.Context, copy);
            });
        }

        // ---- notifications and alarms ----

        sealed class Shown { public int Id; public Notification N; }
        static readonly List<Shown> shown = new List<Shown>();

        internal static void Notify(int id, Notification n)
        {
            lock (shown)
            {
                shown.RemoveAll(s => s.Id == id);
                shown.Add(new Shown { Id = id, N = n });
            }
            Print("notification " + id + ": " + n.Title + " | " + n.Text);
        }

        /// <summary>Taps the newest notification; false when there is none.</summary>
        public static bool TapNotification()
        {
            Shown s;
            lock (shown)
            {
                s = shown.LastOrDefault();
                if (s == null) return false;
                if (s.N.AutoCancel) shown.Remove(s);
            }
            s.N.ContentIntent?.Send();
            return true;
        }

        sealed class Alarm { public long At; public PendingIntent Operation; }
        static readonly List<Alarm> pendingAlarms = new List<Alarm>();

        internal static void SetAlarm(long triggerAtMillis, PendingIntent operation)
        {
            lock (pendingAlarms)
            {
                pendingAlarms.RemoveAll(a => a.Operation.SameAs(operation));
                pendingAlarms.Add(new Alarm { At = triggerAtMillis, Operation = operation });
            }
            var seconds = (long)Math.Round((triggerAtMillis - Java.Lang.JavaSystem.CurrentTimeMillis()) / 1000.0);
            Print("alarm: " + operation.Target + " in " + seconds + " s");
        }

        /// <summary>Fires the next pending alarm now; false when there is none.</summary>
        public static bool FireAlarm()
        {
            Alarm next;
            lock (pendingAlarms)
            {
                next = pendingAlarms.OrderBy(a => a.At).FirstOrDefault();
                if (next == null) return false;
                pendingAlarms.Remove(next);
            }
            next.Operation.Send();
            return true;
        }
    }
}
