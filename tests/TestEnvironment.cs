/*
 * Static fields initialize in textual order: Root is found by walking up from the base directory,
 * Work is created under the temp path with a random name, and RegistryPath is built from Work.
 * Only then does the static constructor copy stubs/registry into RegistryPath and set the
 * environment variable, so every process gets its own fresh registry copy.
 */
using System;
using System.IO;

namespace tests
{
    /// <summary>
    /// The checkout's folders, and Mono's registry pointed at a copy of stubs/registry for the whole
    /// test process.
    /// </summary>
    public static class TestEnvironment
    {
        public static readonly string Root = FindRoot();
        public static readonly string Work = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "opos-tests-" + Guid.NewGuid().ToString("N"))).FullName;
        public static readonly string RegistryPath = Path.Combine(Work, "registry");

        static TestEnvironment()
        {
            Copy(Path.Combine(Root, "stubs", "registry"), RegistryPath);
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", RegistryPath);
        }

        /// <summary>
        /// The body is empty; calling it only forces the static initialization, with its copy and
        /// environment variable, to have run.
        /// </summary>
        public static void Ensure() { }

        private static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // TrimEnd drops a trailing separator so GetDirectoryName moves to the parent folder;
            // if no folder up to the root holds OPOS.slnx, dir becomes null and Path.Combine
            // throws.
            while (!File.Exists(Path.Combine(dir, "OPOS.slnx")))
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            return dir;
        }

        /// <summary>
        /// The copy is recursive and overwrites files already present in the target.
        /// </summary>
        private static void Copy(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from))
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)), true);
            foreach (string dir in Directory.GetDirectories(from))
                Copy(dir, Path.Combine(to, Path.GetFileName(dir)));
        }
    }
}
