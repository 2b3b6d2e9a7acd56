// Stand-in for the device's screen and keys: boots the app on the device and reads launcher commands, one a
// line, from standard input; what the device shows is printed as it happens.
using System;
using System.IO;
using System.Linq;
using Android.App;

namespace Launcher
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var root = "device-root";
            var installed = new string[0];
            for (var i = 0; i < args.Length; i++)
            {
                if (args[i] == "--root" && i + 1 < args.Length)
                {
                    root = args[++i];
                }
                else if (args[i] == "--installed" && i + 1 < args.Length)
                {
                    installed = args[++i].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                }
                else
                {
                    Console.Error.WriteLine("usage: Launcher [--root DIR] [--installed pkg,pkg]");
                    return 2;
                }
            }

            // Device.Out stays Console.Out: the device prints everything as it happens, so what Run returns is
            // already on the screen.
            var device = new Device(Path.GetFullPath(root), installed.Select(p => p.Trim()));
            device.Boot();
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                if (line.Trim() == "quit")
                {
                    break;
                }
                device.Run(line);
            }
            return 0;
        }
    }
}
