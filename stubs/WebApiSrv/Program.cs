// Stand-in for the GoWebApiService (WebApiSrv.exe), the web print service that WebApiCtrl
// controls: it installs as the service GoWebApiService and runs until it is stopped, serving
// nothing.
using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;
using System.Threading;

namespace WebApiSrv
{
    static class Program
    {
        static void Main()
        {
            Thread.Sleep(Timeout.Infinite);
        }
    }

    [RunInstaller(true)]
    public class ProjectInstaller : Installer
    {
        public ProjectInstaller()
        {
            Installers.Add(new ServiceProcessInstaller { Account = ServiceAccount.LocalSystem });
            Installers.Add(new ServiceInstaller { ServiceName = "GoWebApiService", StartType = ServiceStartMode.Automatic });
        }
    }
}
