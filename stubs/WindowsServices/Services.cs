// Stand-in for the Windows Service Control Manager and the parts of System.ServiceProcess that
// talk to it. Installed services are files in one folder, WINDOWS_SERVICES_DIR (by default
// WindowsServices under the temp folder): <name>.service holds the image path and the start
// type, <name>.pid the process of a started service.
using System.Collections;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;

namespace System.ServiceProcess
{
    public enum ServiceControllerStatus { Stopped = 1, StartPending, StopPending, Running, ContinuePending, PausePending, Paused }
    public enum ServiceAccount { LocalService, NetworkService, LocalSystem, User }
    public enum ServiceStartMode { Boot, System, Automatic, Manual, Disabled }

    public class TimeoutException : Exception
    {
        public TimeoutException(string message) : base(message) { }
    }

    public class ServiceController : IDisposable
    {
        public ServiceController(string name)
        {
            ServiceName = name;
        }

        public string ServiceName { get; private set; }

        internal static string Folder
        {
            get
            {
                string folder = Environment.GetEnvironmentVariable("WINDOWS_SERVICES_DIR") ?? Path.Combine(Path.GetTempPath(), "WindowsServices");
                Directory.CreateDirectory(folder);
                return folder;
            }
        }

        internal string ServiceFile { get { return Path.Combine(Folder, ServiceName + ".service"); } }
        string PidFile { get { return Path.Combine(Folder, ServiceName + ".pid"); } }

        public static ServiceController[] GetServices()
        {
            return Directory.GetFiles(Folder, "*.service").Select(f => new ServiceController(Path.GetFileNameWithoutExtension(f))).ToArray();
        }

        public ServiceControllerStatus Status
        {
            get { return Running() != null ? ServiceControllerStatus.Running : ServiceControllerStatus.Stopped; }
        }

        /// <summary>The process of the started service while it lives, else null.</summary>
        Process Running()
        {
            if (!File.Exists(ServiceFile)) throw new InvalidOperationException("Service " + ServiceName + " was not found on computer '.'.");
            return File.Exists(PidFile) ? Find(int.Parse(File.ReadAllText(PidFile))) : null;
        }

        static Process Find(int id)
        {
            try
            {
                Process process = Process.GetProcessById(id);
                return process.HasExited ? null : process;
            }
            catch (ArgumentException)
            {
                return null;
            }
        }

        /// <summary>
        /// Runs the image path: a quoted path followed by arguments, or a bare path. Windows names
        /// the process after its image, so it runs through a copy of the runtime named so.
        /// </summary>
        public void Start()
        {
            Running();
            string image = File.ReadAllLines(ServiceFile)[0], arguments = "";
            if (image.StartsWith("\""))
            {
                int close = image.IndexOf('"', 1);
                arguments = image.Substring(close + 1).Trim();
                image = image.Substring(1, close - 1);
            }
            image = image.Replace('\\', Path.DirectorySeparatorChar);
            string runtime = Path.Combine(Folder, Path.GetFileNameWithoutExtension(image));
            if (!File.Exists(runtime)) File.Copy(Process.GetCurrentProcess().MainModule.FileName, runtime);
            Process process = Process.Start(new ProcessStartInfo(runtime, "\"" + image + "\" " + arguments) { UseShellExecute = false });
            File.WriteAllText(PidFile, process.Id.ToString());
        }

        public void Stop()
        {
            Process process = Running();
            if (process != null)
            {
                process.Kill();
                // Until its parent reaps it, an ended process is still listed under its name.
                for (DateTime end = DateTime.Now.AddSeconds(30); Find(process.Id) != null && DateTime.Now < end; )
                    Thread.Sleep(50);
            }
            File.Delete(PidFile);
        }

        public void WaitForStatus(ServiceControllerStatus desiredStatus, TimeSpan timeout)
        {
            DateTime end = DateTime.Now + timeout;
            while (Status != desiredStatus)
            {
                if (DateTime.Now > end) throw new TimeoutException("Time out has expired and the operation has not been completed.");
                Thread.Sleep(100);
            }
        }

        public void Dispose()
        {
        }
    }

    public class ServiceProcessInstaller : Installer
    {
        public ServiceAccount Account { get; set; }
    }

    public class ServiceInstaller : Installer
    {
        public string ServiceName { get; set; }
        public ServiceStartMode StartType { get; set; }

        public override void Install(IDictionary stateSaver)
        {
            base.Install(stateSaver);
            File.WriteAllLines(new ServiceController(ServiceName).ServiceFile, new[] { Context.Parameters["assemblypath"], StartType.ToString() });
        }

        public override void Uninstall(IDictionary savedState)
        {
            base.Uninstall(savedState);
            Remove();
        }

        public override void Rollback(IDictionary savedState)
        {
            base.Rollback(savedState);
            Remove();
        }

        /// <summary>Stops the service if it runs, then deletes it.</summary>
        void Remove()
        {
            ServiceController service = new ServiceController(ServiceName);
            if (!File.Exists(service.ServiceFile)) return;
            service.Stop();
            File.Delete(service.ServiceFile);
        }
    }
}
