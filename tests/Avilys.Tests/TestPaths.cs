using System.IO;

namespace Avilys.Tests
{
    /// <summary>Where the build lays out the application folder (out/app at the repository root).</summary>
    public static class TestPaths
    {
        public static string RepositoryRoot
        {
            get
            {
                string dir = System.AppDomain.CurrentDomain.BaseDirectory;
                while (dir != null && !File.Exists(Path.Combine(dir, "Avilys.sln")))
                    dir = Path.GetDirectoryName(dir);
                return dir;
            }
        }

        public static string AppFolder
        {
            get { return Path.Combine(RepositoryRoot, "out", "app"); }
        }
    }
}
