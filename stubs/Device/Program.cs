// Stand-in for an Android device: `Device [--home DIR] APP.dll`, then commands on standard input.
using System;
using System.IO;
using Android.App;

namespace Device
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string home = null, app = null;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--home" && i + 1 < args.Length) home = args[++i];
                else app = args[i];
            }
            if (app == null)
            {
                Console.Error.WriteLine("usage: Device [--home DIR] APP.dll");
                return 2;
            }
            home ??= Directory.CreateTempSubdirectory("device-home-").FullName;
            Shell.SetHome(home);

            DeviceHost.Output += Console.WriteLine;
            DeviceHost.Start(Shell.Load(app));
            DeviceHost.WaitIdle();

            string line;
            while ((line = Console.ReadLine()) != null)
                if (!Shell.Execute(line)) break;
            return 0;
        }
    }
}
