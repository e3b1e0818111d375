using System;
using System.IO;
using System.Reflection;

namespace SystemFrame.Tests
{
    internal static class TestHost
    {
        // Mono gives the test AppDomain a BaseDirectory without the trailing '/' that the program's paths expect
        internal static void FixBaseDirectory()
        {
            AppDomain d = AppDomain.CurrentDomain;
            if (!d.BaseDirectory.EndsWith(Path.DirectorySeparatorChar.ToString()))
                ((AppDomainSetup)typeof(AppDomain).GetMethod("getSetup", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(d, null)).ApplicationBase = d.BaseDirectory + Path.DirectorySeparatorChar;
        }
    }
}
