using System;
using System.IO;
using System.Runtime.CompilerServices;

namespace System.Runtime.CompilerServices
{
    // .NET Framework 4.8 lacks this attribute; the compiler only needs its name.
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    internal sealed class ModuleInitializerAttribute : Attribute
    {
    }
}

namespace PictureItPostageDesigner.Tests
{
    internal static class TestSettingsFolder
    {
        // Where the stand-in browser (stubs/xdg-open) writes the addresses it is asked to open.
        public static string BrowserLog;

        // The program keeps its INI file in the user's application data folder; the tests get a
        // folder of their own, so that they neither read nor overwrite the user's settings. The
        // stand-in browser comes first on PATH, as the README's start command puts it.
        [ModuleInitializer]
        internal static void Use()
        {
            string folder = Path.Combine(Path.GetTempPath(), "PictureItPostageDesigner.Tests-" + Guid.NewGuid());
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", folder);

            BrowserLog = Path.Combine(folder, "browser.log");
            Environment.SetEnvironmentVariable("BROWSER_LOG", BrowserLog);
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "stubs", "xdg-open")))
            {
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            }
            Environment.SetEnvironmentVariable("PATH", Path.Combine(root, "stubs") + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
        }

        // The addresses opened so far, once the stand-in browser has written them.
        public static string[] OpenedAddresses(int count)
        {
            for (int i = 0; i < 100 && (!File.Exists(BrowserLog) || File.ReadAllLines(BrowserLog).Length < count); i++)
            {
                System.Threading.Thread.Sleep(50);
            }
            return File.Exists(BrowserLog) ? File.ReadAllLines(BrowserLog) : new string[0];
        }
    }
}
