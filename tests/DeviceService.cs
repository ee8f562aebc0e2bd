using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using Xunit;

namespace tests
{
    /// <summary>
    /// The device service, started as the README starts it (mono-service), with the device
    /// stand-in's log and input scripts in the test's own folder. Shared by the tests of the
    /// "DeviceService" collection.
    /// </summary>
    public class DeviceService : IDisposable
    {
        public readonly string LogPath = Path.Combine(TestEnvironment.Work, "jnibridge.log");
        public readonly string InputPath = Directory.CreateDirectory(Path.Combine(TestEnvironment.Work, "input")).FullName;
        public readonly string LockPath = Path.Combine(Path.GetTempPath(), "POSDeviceService.exe.lock");
        public static readonly string Folder = AppDomain.CurrentDomain.BaseDirectory;

        // One test run at a time on a machine owns the service: the run that holds this port.
        private readonly System.Net.Sockets.TcpListener guard = Guard();

        private static System.Net.Sockets.TcpListener Guard()
        {
            for (int i = 0; ; i++)
            {
                try
                {
                    var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 8052);
                    listener.Start();
                    return listener;
                }
                catch (System.Net.Sockets.SocketException) when (i < 1800)
                {
                    Thread.Sleep(1000);
                }
            }
        }

        public DeviceService()
        {
            TestEnvironment.Ensure();
            Environment.SetEnvironmentVariable("JNIBRIDGE_LOG", LogPath);
            Environment.SetEnvironmentVariable("JNIBRIDGE_INPUT", InputPath);
            if (Running)
                Stop();
            // The tests' config (tracing switches) is the device service's too.
            File.Copy(Path.Combine(Folder, "tests.dll.config"), Path.Combine(Folder, "POSDeviceService.exe.config"), true);
            Start();
        }

        public bool Running
        {
            get { return File.Exists(LockPath) && Directory.Exists("/proc/" + File.ReadAllText(LockPath).Trim()); }
        }

        public void Start()
        {
            // mono-service does not start over the lock file of a service that died without removing it
            if (File.Exists(LockPath) && !Running)
                File.Delete(LockPath);
            Process.Start(new ProcessStartInfo("mono-service", "-d:" + Folder + " POSDeviceService.exe") { UseShellExecute = false }).WaitForExit();
            WaitUntilAnswering();
        }

        public void WaitUntilAnswering()
        {
            WaitUntil(() => Running && Answers(), "the device service did not start");
        }

        private static bool Answers()
        {
            try { new System.Net.Sockets.TcpClient("127.0.0.1", 8051).Close(); return true; }
            catch (System.Net.Sockets.SocketException) { return false; }
        }

        public void Stop()
        {
            Process.Start("kill", File.ReadAllText(LockPath).Trim()).WaitForExit();
            WaitUntil(() => !Running, "the device service did not stop");
        }

        public void Dispose()
        {
            if (Running)
                Stop();
            guard.Stop();
        }

        /// <summary>The lines the device stand-in logged for this device.</summary>
        public string[] Log(string logicalName)
        {
            using (var reader = new StreamReader(new FileStream(LogPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                return reader.ReadToEnd().Split('\n').Where(l => l.Split('\t').ElementAtOrDefault(1) == logicalName).ToArray();
        }

        public void Script(string logicalName, params string[] lines)
        {
            File.WriteAllLines(Path.Combine(InputPath, logicalName + ".txt"), lines);
        }

        public static void WaitUntil(Func<bool> condition, string failure)
        {
            for (int i = 0; i < 300 && !condition(); i++)
                Thread.Sleep(100);
            Assert.True(condition(), failure);
        }

        /// <summary>Creates a service object as a control object does: by its ProgId.</summary>
        public static T Create<T>(string progId)
        {
            Type type = typeof(COMProxy.SendEventToMCS).Assembly.GetTypes().Single(t => t.GetCustomAttributes(typeof(ProgIdAttribute), false).Cast<ProgIdAttribute>().Any(p => p.Value == progId));
            return (T)Activator.CreateInstance(type);
        }
    }

    [CollectionDefinition("DeviceService")]
    public class DeviceServiceCollection : ICollectionFixture<DeviceService> { }

    /// <summary>A control object that records the events the service object hands it.</summary>
    public class RecordingControlObject
    {
        public readonly List<string> Events = new List<string>();
        public int ErrorResponse = 12;

        public void SOData(int Status) { Add("SOData " + Status); }
        public void SOStatusUpdate(int Data) { Add("SOStatusUpdate " + Data); }
        public void SODirectIO(int EventNumber, ref int pData, ref string pString) { Add("SODirectIO " + EventNumber + " " + pData + " " + pString); }
        public void SOError(int ResultCode, int ResultCodeExtended, int ErrorLocus, ref int pErrorResponse) { Add("SOError " + ResultCode + " " + ResultCodeExtended + " " + ErrorLocus); pErrorResponse = ErrorResponse; }
        public void SOOutputComplete(int OutputID) { Add("SOOutputComplete " + OutputID); }

        private void Add(string e) { lock (Events) Events.Add(e); }

        public void WaitFor(string e)
        {
            DeviceService.WaitUntil(() => { lock (Events) return Events.Contains(e); }, e + " did not arrive; got: " + string.Join(", ", Events));
        }
    }
}
