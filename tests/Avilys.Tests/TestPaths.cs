using System;
using System.IO;

namespace Avilys.Tests
{
    /// <summary>The build lays out the application folder beside the tests' own output (out/app, out/tests).</summary>
    public static class TestPaths
    {
        public static string AppFolder
        {
            get { return Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "app")); }
        }
    }
}
