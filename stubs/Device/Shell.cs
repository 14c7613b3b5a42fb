// Part of the device stand-in: the typed commands of the device, run against the host (DeviceHost).
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Loader;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V4.View;
using Android.Views;
using Android.Widget;

namespace Device
{
    /// <summary>The device's command interpreter; every event goes to DeviceHost.Output.</summary>
    public static class Shell
    {
        /// <summary>Loads the app assembly at PATH, its dependencies resolved from its folder.</summary>
        public static Assembly Load(string path)
        {
            path = Path.GetFullPath(path);
            var dir = Path.GetDirectoryName(path);
            var resolver = new AssemblyDependencyResolver(path);
            AssemblyLoadContext.Default.Resolving += (ctx, name) =>
            {
                var p = resolver.ResolveAssemblyToPath(name) ?? Path.Combine(dir, name.Name + ".dll");
                return File.Exists(p) ? ctx.LoadFromAssemblyPath(p) : null;
            };
            AssemblyLoadContext.Default.ResolvingUnmanagedDll += (asm, name) =>
            {
                var p = resolver.ResolveUnmanagedDllToPath(name);
                return p != null ? System.Runtime.InteropServices.NativeLibrary.Load(p) : IntPtr.Zero;
            };
            return Assembly.LoadFrom(path);
        }

        /// <summary>
        /// Makes DIR the app's personal folder (HOME). .NET maps SpecialFolder.Personal to the XDG
        /// documents folder, so that is pointed at DIR as well.
        /// </summary>
        public static void SetHome(string dir)
        {
            dir = Path.GetFullPath(dir);
            var config = Path.Combine(dir, ".config");
            Directory.CreateDirectory(config);
            File.WriteAllText(Path.Combine(config, "user-dirs.dirs"), "XDG_DOCUMENTS_DIR=\"" + dir + "\"\n");
            Environment.SetEnvironmentVariable("HOME", dir);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
        }

        /// <summary>Runs one command line; false on quit.</summary>
        public static bool Execute(string line)
        {
            var hash = line.IndexOf('#');
            if (hash >= 0) line = line.Substring(0, hash);
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) return true;
            try
            {
                if (words[0] == "quit") return false;
                Command(words, line);
            }
            catch (ShellError e)
            {
                DeviceHost.Print("error: " + e.Message);
            }
            catch (Exception e)
            {
                DeviceHost.Crash(e);
            }
            DeviceHost.WaitIdle();
            return true;
        }

        sealed class ShellError : Exception
        {
            public ShellError(string message) : base(message) { }
        }

        static void Command(string[] w, string line)
        {
            string Arg(int i) => i < w.Length ? w[i] : throw new ShellError(w[0] + ": missing argument");
            int Number(int i) => int.TryParse(Arg(i), out var n) ? n : throw new ShellError(w[0] + ": not a number: " + w[i]);

            switch (w[0])
            {
                case "screen": DeviceHost.Run(Screen); break;
                case "tap": DeviceHost.Run(() => Find<View>(Arg(1)).PerformClick()); break;
                case "item":
                    DeviceHost.Run(() =>
                    {
                        var list = Find<ListView>(Arg(1));
                        int n = Number(2);
                        if (list.Adapter == null || n < 0 || n >= list.Adapter.Count) throw new ShellError("item: no row " + n);
                        list.PerformItemClick(list.GetChildAt(n), n, list.Adapter.GetItemId(n));
                    });
                    break;
                case "swipe": DeviceHost.Run(() => Find<ViewPager>(Arg(1)).SetCurrentItem(Number(2), true)); break;
                case "menu": DeviceHost.Run(() => (First<BottomNavigationView>(Root) ?? throw new ShellError("no bottom navigation")).SelectedItemId = Id(Arg(1))); break;
                case "type":
                    {
                        var text = string.Join(' ', w.Skip(2));
                        DeviceHost.Run(() => Find<EditText>(Arg(1)).Text = text);
                        break;
                    }
                case "back": DeviceHost.Run(() => DeviceHost.Current?.OnBackPressed()); break;
                case "start":
                    {
                        var type = DeviceHost.FindType(Arg(1));
                        if (type == null || !typeof(Activity).IsAssignableFrom(type)) throw new ShellError("start: no activity " + w[1]);
                        var intent = new Intent(Application.Context, type);
                        foreach (var kv in w.Skip(2))
                        {
                            var eq = kv.IndexOf('=');
                            if (eq < 0) throw new ShellError("start: not KEY=VALUE: " + kv);
                            intent.PutExtra(kv.Substring(0, eq), kv.Substring(eq + 1));
                        }
                        DeviceHost.Run(() => Application.Context.StartActivity(intent));
                        break;
                    }
                case "broadcast":
                    {
                        var type = DeviceHost.FindType(Arg(1));
                        var intent = type != null && typeof(BroadcastReceiver).IsAssignableFrom(type) ? new Intent(Application.Context, type) : new Intent(w[1]);
                        Application.Context.SendBroadcast(intent);
                        break;
                    }
                case "offline":
                case "online":
                    DeviceHost.Online = w[0] == "online";
                    Application.Context.SendBroadcast(new Intent("android.net.conn.CONNECTIVITY_CHANGE"));
                    break;
                case "notification":
                    if (!DeviceHost.TapNotification()) throw new ShellError("no notification");
                    break;
                case "alarm":
                    if (!DeviceHost.FireAlarm()) throw new ShellError("no alarm");
                    break;
                case "wait":
                    if (w.Length > 1) Thread.Sleep(Number(1));
                    break;
                default:
                    throw new ShellError("unknown command: " + w[0]);
            }
        }

        static View Root => DeviceHost.Current?.ContentView ?? throw new ShellError("no screen");

        static T Find<T>(string name) where T : View
        {
            var v = ViewDump.Find(Root, name);
            if (v == null) throw new ShellError("no view " + name);
            return v as T ?? throw new ShellError(name + " is a " + v.GetType().Name + ", not a " + typeof(T).Name);
        }

        static T First<T>(View v) where T : View
        {
            if (v is T t) return t;
            if (v is ViewGroup g)
                for (int i = 0; i < g.ChildCount; i++)
                    if (First<T>(g.GetChildAt(i)) is T r) return r;
            return null;
        }

        static void Screen()
        {
            var a = DeviceHost.Current ?? throw new ShellError("no screen");
            DeviceHost.Print("== " + a.GetType().Name + " \"" + a.Title + "\"");
            if (a.ContentView == null) return;
            var w = new StringWriter();
            ViewDump.Write(a.ContentView, w, 0);
            foreach (var l in w.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries))
                DeviceHost.Print(l.TrimEnd('\r'));
        }

        /// <summary>The value of the app's Resource.Id field NAME.</summary>
        static int Id(string name)
        {
            var designer = DeviceHost.App.GetCustomAttributes<ResourceDesignerAttribute>().First(d => d.IsApplication);
            var ids = DeviceHost.App.GetType(designer.FullName + "+Id");
            var f = ids?.GetField(name, BindingFlags.Public | BindingFlags.Static);
            return f != null ? (int)f.GetValue(null) : throw new ShellError("no id " + name);
        }
    }
}
