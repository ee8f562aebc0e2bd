// Stand-in for the Windows service manager (Mono's ServiceController throws
// NotImplementedException on Linux), with the members POSServiceController calls. The program of a
// service is the appSettings value named after the service, relative to the controller's folder.
// It runs that program under mono-service, whose lock file /tmp/<program>.lock holds the process
// id, reads the status from that process, and stops it with SIGTERM.
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace System.ServiceProcess
{
    public enum ServiceControllerStatus { Stopped = 1, StartPending = 2, StopPending = 3, Running = 4 }

    public class ServiceController
    {
        private readonly string program;
        private readonly string lockFile;
        private ServiceControllerStatus sent = ServiceControllerStatus.Stopped;

        public ServiceController(string name)
        {
            DisplayName = name;
            program = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings[name]);
            lockFile = Path.Combine(Path.GetTempPath(), Path.GetFileName(program) + ".lock");
        }

        public string DisplayName { get; private set; }

        public bool CanStop
        {
            get { return Status == ServiceControllerStatus.Running; }
        }

        public ServiceControllerStatus Status
        {
            get
            {
                bool running = ProcessId() != null;
                if (sent == ServiceControllerStatus.StopPending && running)
                    return ServiceControllerStatus.StopPending;
                if (sent == ServiceControllerStatus.StartPending && !running)
                    return ServiceControllerStatus.StartPending;
                return running ? ServiceControllerStatus.Running : ServiceControllerStatus.Stopped;
            }
        }

        public void Start()
        {
            if (Status != ServiceControllerStatus.Stopped)
                throw new InvalidOperationException(DisplayName + " is not stopped");
            // mono-service does not start over the lock file of a service that died without removing it
            File.Delete(lockFile);
            Process.Start(new ProcessStartInfo("mono-service", "-d:\"" + Path.GetDirectoryName(program) + "\" \"" + Path.GetFileName(program) + "\"") { UseShellExecute = false }).WaitForExit();
            sent = ServiceControllerStatus.StartPending;
        }

        public void Stop()
        {
            string id = ProcessId();
            if (id == null)
                throw new InvalidOperationException(DisplayName + " is not running");
            Process.Start(new ProcessStartInfo("kill", id) { UseShellExecute = false }).WaitForExit();
            sent = ServiceControllerStatus.StopPending;
        }

        public void WaitForStatus(ServiceControllerStatus desiredStatus, TimeSpan timeout)
        {
            DateTime end = DateTime.Now + timeout;
            while (Status != desiredStatus)
            {
                if (DateTime.Now > end)
                    throw new TimeoutException(DisplayName + " did not reach " + desiredStatus);
                Thread.Sleep(250);
            }
        }

        private string ProcessId()
        {
            try
            {
                string id = File.ReadAllText(lockFile).Trim();
                return id.Length > 0 && Directory.Exists("/proc/" + id) ? id : null;
            }
            catch (IOException)
            {
                return null;
            }
        }
    }
}
