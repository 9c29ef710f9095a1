/*
 * Tests ServiceControl and the service buttons of the main window against installed services kept
 * as files in a per-test folder. ServiceTestBase points WINDOWS_SERVICES_DIR at a fresh folder
 * before each test, so installing, starting and stopping all go through that folder.
 * StartConsoleMode launches the service program as an ordinary process to stand for console mode.
 * ServiceControlTests checks the codes returned by Install and Uninstall and the registration made
 * by ConfigService. ServiceButtonTests clicks the form's buttons and compares the message boxes
 * and status labels after each step.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.ServiceProcess;
using System.Windows.Forms;
using Xunit;

namespace WebApiCtrl.Tests
{
    /// <summary>
    /// Each test gets its own folder of installed services, and ends every service process it
    /// started.
    /// </summary>
    public abstract class ServiceTestBase : IDisposable
    {
        protected string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        // The service program beside this one, named as the form names it.
        protected string exe = Path.GetDirectoryName(typeof(FrmMain).Assembly.Location) + @"\" + Info.ExeName;
        Process console;

        protected ServiceTestBase()
        {
            Directory.CreateDirectory(folder);
            // This must be set before any service call, since the service folder is read from this
            // variable each time it is needed.
            Environment.SetEnvironmentVariable("WINDOWS_SERVICES_DIR", folder);
        }

        /// <summary>Runs the service program outside the service, as WebApiSrv.</summary>
        protected void StartConsoleMode()
        {
            // The copied runtime is named Info.ProcessName so the process is listed under that
            // name, as a console-mode run would be. It loads exe, with its backslashes turned to
            // forward slashes.
            string runtime = Path.Combine(folder, "console", Info.ProcessName);
            Directory.CreateDirectory(Path.GetDirectoryName(runtime));
            File.Copy(Process.GetCurrentProcess().MainModule.FileName, runtime);
            console = Process.Start(runtime, "\"" + exe.Replace('\\', '/') + "\"");
        }

        public virtual void Dispose()
        {
            // The console process is killed and awaited before the folder holding its runtime copy
            // is deleted. An installed service is stopped so no service process outlives the test.
            if (console != null)
            {
                console.Kill();
                console.WaitForExit();
            }
            if (ServiceControl.IsServiceExisted()) ServiceControl.Stop();
            Directory.Delete(folder, true);
            // Start and Install save the settings beside the program.
            File.Delete(Info.IniFile);
        }
    }

    public class ServiceControlTests : ServiceTestBase
    {
        [Fact]
        public void InstallInstallsAndStartsTheService()
        {
            // Install codes as this test traces them: 0 for a new install that starts, 2 when the
            // service already exists and runs, and 1 when it exists but is stopped.
            Assert.Equal(0, ServiceControl.Install(exe));
            Assert.True(ServiceControl.IsServiceExisted());
            Assert.True(ServiceControl.IsServiceRunning());
            Assert.True(ServiceControl.IsRunning());
            Assert.Equal(2, ServiceControl.Install(exe));
            ServiceControl.Stop();
            Assert.False(ServiceControl.IsRunning());
            Assert.Equal(1, ServiceControl.Install(exe));
        }

        [Fact]
        public void InstallDoesNotStartBesideAConsoleModeProcess()
        {
            StartConsoleMode();
            // While a console-mode process runs, Install still registers the service but returns 3
            // and does not start it.
            Assert.Equal(3, ServiceControl.Install(exe));
            Assert.True(ServiceControl.IsServiceExisted());
            Assert.False(ServiceControl.IsServiceRunning());
        }

        [Fact]
        public void UninstallStopsAndRemovesTheService()
        {
            // Uninstall returns 1 when there is no service, and 0 after stopping and removing one.
            Assert.Equal(1, ServiceControl.Uninstall(exe));
            ServiceControl.Install(exe);
            Assert.Equal(0, ServiceControl.Uninstall(exe));
            Assert.False(ServiceControl.IsServiceExisted());
            Assert.False(ServiceControl.IsRunning());
        }

        [Fact]
        public void ConfigServiceRegistersThisProgramInServiceMode()
        {
            ServiceControl.ConfigService(true);
            Assert.True(ServiceControl.IsServiceExisted());
            // ConfigService registers the entry assembly itself, quoted and followed by /service,
            // as the first line of the .service file.
            Assert.Equal("\"" + Assembly.GetEntryAssembly().Location + "\" /service",
                File.ReadAllLines(Path.Combine(folder, Info.ServiceName + ".service"))[0]);
            ServiceControl.ConfigService(false);
            Assert.False(ServiceControl.IsServiceExisted());
        }
    }

    public class ServiceButtonTests : ServiceTestBase
    {
        FrmMain form;

        public ServiceButtonTests()
        {
            form = Ui.Open();
        }

        public override void Dispose()
        {
            form.Dispose();
            base.Dispose();
        }

        void AssertStatus(string installed, string started)
        {
            Assert.Equal(installed, Ui.Get<Label>(form, "Lbl_Status_Install_Info").Text);
            Assert.Equal(started, Ui.Get<Label>(form, "Lbl_Status_Start_Info").Text);
            // The label Start means the service runs and Stop means it is stopped. The port,
            // certificate and password controls are editable only while it is stopped.
            Assert.Equal(started == "Stop", Ui.Get<NumericUpDown>(form, "Num_Port").Enabled);
            Assert.Equal(started == "Stop", Ui.Get<NumericUpDown>(form, "Num_Port_Https").Enabled);
            Assert.Equal(started == "Stop", Ui.Get<Button>(form, "Btn_Certificate").Enabled);
            Assert.Equal(started == "Stop", Ui.Get<TextBox>(form, "Txt_Pwd").Enabled);
            Assert.Equal(started == "Start", ServiceControl.IsRunning());
        }

        [Fact]
        public void ButtonsShowResultMessagesAndStatus()
        {
            AssertStatus("Not Installed", "Stop");
            Assert.Equal(new[] { "The service is not installed and can not start the service" }, Ui.Click(form, "Btn_Start"));
            Assert.Equal(new[] { "The service  is not installed and can not be stopped" }, Ui.Click(form, "Btn_Stop"));
            Assert.Equal(new[] { "The service is not installed and can not be uninstalled" }, Ui.Click(form, "Btn_Uninstall"));

            ServiceControl.Install(exe);
            // Install here bypasses the form, so its labels are refreshed by hand before checking
            // them.
            form.RefreshStatus_Service();
            AssertStatus("Installed", "Start");
            Assert.Equal(new[] { "The service has been installed and started" }, Ui.Click(form, "Btn_Install"));
            Assert.Equal(new[] { "The service has been started, can not start the service again" }, Ui.Click(form, "Btn_Start"));
            AssertStatus("Installed", "Start");

            // A Stop or Start that succeeds shows no message box.
            Assert.Empty(Ui.Click(form, "Btn_Stop"));
            AssertStatus("Installed", "Stop");
            Assert.Equal(new[] { "The service has been stopped, can not stop the service again" }, Ui.Click(form, "Btn_Stop"));
            Assert.Equal(new[] { "The service has been installed but has not yet started" }, Ui.Click(form, "Btn_Install"));
            Assert.Empty(Ui.Click(form, "Btn_Start"));
            AssertStatus("Installed", "Start");
            Assert.Empty(Ui.Click(form, "Btn_Stop"));

            StartConsoleMode();
            Assert.Equal(new[] { "This service is currently running in console mode, it is not allowed to start again" }, Ui.Click(form, "Btn_Start"));
        }
    }
}
