/*
 * Lets the user install, uninstall, start and stop a background Windows service, and set its HTTP
 * and HTTPS ports and TLS certificate. Settings live in an INI file: they are read on load and
 * written by SaveConfig before install and start. Each service action disables the four service
 * buttons, calls ServiceControl and turns its numeric result codes into exceptions so one catch
 * can show the message. It then calls RefreshStatus_Service to repaint the status labels. Install
 * and start then run Cert_Install, which puts the certificate into the machine stores and binds it
 * to the HTTPS port with netsh.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;

namespace WebApiCtrl
{
    public partial class FrmMain : Form
    {
        /// <summary>
        /// Set once the form begins closing; RefreshStatus_Service checks it after pumping messages
        /// and before each label update, and returns early when it is set.
        /// </summary>
        bool bClose = false;

        /// <summary>
        /// Write-only switch for all four service buttons. Handlers turn it off around service
        /// calls because RefreshStatus_Service calls Application.DoEvents, which could otherwise
        /// let another click start a second operation midway.
        /// </summary>
        private Boolean EnableUI_Service
        {
            set
            {
                Btn_Install.Enabled = value;
                Btn_Uninstall.Enabled = value;
                Btn_Start.Enabled = value;
                Btn_Stop.Enabled = value;
            }
        }

        public FrmMain()
        {
            InitializeComponent();
        }

        private void FrmMain_Load(object sender, EventArgs e)
        {
            clsIniFile cIniFile = new clsIniFile(Info.IniFile);

            Text += @" " + GetVersion();
            // A stored port outside the spinners' 500–65535 range makes this assignment throw,
            // because NumericUpDown rejects such values.
            Num_Port.Value = cIniFile.ReadInt("Main", "HttpPort", 8080);
            Num_Port_Https.Value = cIniFile.ReadInt("Main", "HttpsPort", 8443);

            // Uses the saved certificate path only if that file still exists. Otherwise it falls
            // back to WebPrint.pfx in the application folder, and leaves the box empty if neither
            // exists.
            string strPath = cIniFile.ReadString("Main", "CertPath", "");
            if(File.Exists(strPath))
            {
                Txt_Certificate.Text = strPath;
            }
            else
            {
                strPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WebPrint.pfx");
                if(File.Exists(strPath)) Txt_Certificate.Text = strPath;
            }
        }

        /// <summary>
        /// Builds the title suffix from the file version plus a date taken from the assembly
        /// version. Build counts days after 2000-01-01 and Revision counts two-second steps, so
        /// Build 31 with Revision 0 gives 2000-02-01.
        /// </summary>
        public string GetVersion()
        {
            Assembly assembly = Assembly.GetExecutingAssembly();

            FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(assembly.Location);
            Version version = assembly.GetName().Version;

            DateTime datetime = new DateTime(2000, 1, 1).Add(new TimeSpan(
                    TimeSpan.TicksPerDay * version.Build +
                    TimeSpan.TicksPerSecond * 2 * version.Revision
                ));

            return (@"V" + fvi.FileVersion + @" (" + datetime.ToString(@"yyyy-MM-dd") + @")");
        }

        private void FrmMain_Shown(object sender, EventArgs e)
        {
            RefreshStatus_Service();
        }

        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            bClose = true;
        }

        public void RefreshStatus_Service()
        {
            try
            {
                // Pumps pending window messages for about 100 ms (10 passes of 10 ms) before
                // querying the service. It stops as soon as closing begins.
                for (int i = 0; i < 10; i++)
                {
                    if (true == bClose)
                    {
                        return;
                    }

                    Application.DoEvents();
                    Thread.Sleep(10);
                }

                if (ServiceControl.IsServiceExisted())
                {
                    if (true == bClose)
                    {
                        return;
                    }

                    Lbl_Status_Install_Info.BackColor = Color.LightGreen;
                    Lbl_Status_Install_Info.Text = @"Installed";
                    if (ServiceControl.IsRunning())
                    {
                        if (true == bClose)
                        {
                            return;
                        }

                        Lbl_Status_Start_Info.BackColor = Color.LightGreen;
                        Lbl_Status_Start_Info.Text = @"Start";
                    }
                    else
                    {
                        if (true == bClose)
                        {
                            return;
                        }

                        Lbl_Status_Start_Info.BackColor = Color.Pink;
                        Lbl_Status_Start_Info.Text = @"Stop";
                    }
                }
                else
                {
                    if (true == bClose)
                    {
                        return;
                    }

                    Lbl_Status_Install_Info.BackColor = SystemColors.Info;
                    Lbl_Status_Install_Info.Text = @"Not Installed";

                    Lbl_Status_Start_Info.BackColor = SystemColors.Info;
                    Lbl_Status_Start_Info.Text = @"Stop";
                }

                // The start label's text doubles as the running state. Port, certificate and
                // password inputs can be edited only while it reads "Stop", which includes the
                // not-installed case.
                bool bEnable = (Lbl_Status_Start_Info.Text == "Stop");
                Num_Port.Enabled = bEnable;
                Num_Port_Https.Enabled = bEnable;
                Btn_Certificate.Enabled = bEnable;
                Txt_Pwd.Enabled = bEnable;
            }
            catch (Exception ee)
            {
                // Shows the full exception text, stack trace included, unlike the button handlers,
                // which show only the message.
                MessageBox.Show(ee.ToString());
            }
        }

        private void Btn_Install_Click(object sender, EventArgs e)
        {
            // Writes ports and certificate path to the INI file before installing, even if the
            // install then fails.
            SaveConfig();

            try
            {
                EnableUI_Service = false;
                // The service executable is expected next to this program. Codes 1–3 become
                // exceptions so the shared catch can report them; any other code shows nothing.
                int iRet = ServiceControl.Install(Application.StartupPath + @"\" + Info.ExeName);
                if (1 == iRet)
                {
                    throw new Exception(@"The service has been installed but has not yet started");
                }
                if (2 == iRet)
                {
                    throw new Exception(@"The service has been installed and started");
                }
                if (3 == iRet)
                {
                    throw new Exception(@"This service is currently running in console mode, it is not allowed to start again");
                }
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message, Info.ProcessName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                RefreshStatus_Service();
                EnableUI_Service = true;
            }

            // Runs after the finally block whatever the install outcome. It uses the current
            // password text, which is never saved to the INI file.
            Cert_Install(Txt_Certificate.Text, Txt_Pwd.Text, Num_Port_Https.Value.ToString());
        }

        private void Btn_Uninstall_Click(object sender, EventArgs e)
        {
            try
            {
                EnableUI_Service = false;
                // Tries a stop first so the service is not running when it is uninstalled. Any
                // failure, such as the service not existing, is ignored.
                ServiceControl.Stop();
            }
            catch (Exception)
            {
            }
            finally
            {
                EnableUI_Service = true;
            }

            try
            {
                EnableUI_Service = false;
                // Code 1 means nothing was installed; it is shown as a warning, and the status is
                // refreshed either way.
                int iRet = ServiceControl.Uninstall(Application.StartupPath + @"\" + Info.ExeName);
                if (1 == iRet)
                {
                    throw new Exception(@"The service is not installed and can not be uninstalled");
                }
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message, Info.ProcessName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                RefreshStatus_Service();
                EnableUI_Service = true;
            }
        }

        private void Btn_Start_Click(object sender, EventArgs e)
        {
            SaveConfig();

            try
            {
                EnableUI_Service = false;
                // Codes 1–3 cover console-mode, already-started and not-installed cases. Each is
                // reported through the shared catch.
                int iRet = ServiceControl.Start();
                if (1 == iRet)
                {
                    throw new Exception(@"This service is currently running in console mode, it is not allowed to start again");
                }
                if (2 == iRet)
                {
                    throw new Exception(@"The service has been started, can not start the service again");
                }
                if (3 == iRet)
                {
                    throw new Exception(@"The service is not installed and can not start the service");
                }
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message, Info.ProcessName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                RefreshStatus_Service();
                EnableUI_Service = true;
            }
            
            try
            {
                // Registers the service executable with the legacy netsh firewall context. The
                // rule name drops the last four characters of the file name, so "WebApiSrv.exe"
                // becomes "WebApiSrv". Any failure here is ignored.
                string strExePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\" + Info.ExeName;

                ProcessStartInfo psProcessStartInfo = new ProcessStartInfo()
                {
                    FileName = @"netsh",
                    Arguments = string.Format(
                    @"firewall add allowedprogram program=""{0}"" name=""{1}"" profile=""ALL""",
                     strExePath,
                     Info.ExeName.Substring(0, Info.ExeName.Length - 4)),
                    WindowStyle = ProcessWindowStyle.Hidden
                };
                using (Process pProcess = Process.Start(psProcessStartInfo))
                    pProcess.WaitForExit();
            }
            catch (Exception)
            {
            }

            Cert_Install(Txt_Certificate.Text, Txt_Pwd.Text, Num_Port_Https.Value.ToString());
        }

        /// <summary>
        /// Loads the certificate file, installs it into the machine's certificate stores when
        /// needed, and binds it to the given port on all IPv4 addresses. A missing file, including
        /// an empty path, makes it return silently. Any other error is shown as a warning.
        /// </summary>
        void Cert_Install(string CertPath, string CertPwd, string CertPort)
        {
            try
            {
                if (false == File.Exists(CertPath)) return;

                //Certificate
                X509Certificate2 Cert = new X509Certificate2(CertPath, CertPwd,
                    X509KeyStorageFlags.MachineKeySet | X509KeyStorageFlags.Exportable | X509KeyStorageFlags.PersistKeySet);

                //Subject Name
                string[] SubjName = Cert.Subject.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                // Finds the common name in the subject. "CN=localhost, O=Example" splits into
                // "CN=localhost" and "O=Example", giving "localhost". If no CN part exists, the
                // whole subject string is used for the search.
                string SubjectName = Cert.Subject;
                for(int i=0; i<SubjName.Length; i++)
                {
                    SubjName[i] = SubjName[i].Trim();
                    if (SubjName[i].StartsWith("CN="))
                    {
                        SubjectName = SubjName[i].Substring(3);
                        break;
                    }
                }

                X509Store Store_Root = new X509Store(StoreName.Root, StoreLocation.LocalMachine);
                Store_Root.Open(OpenFlags.MaxAllowed);
                X509Certificate2Collection Certs_Find = Store_Root.Certificates.Find(X509FindType.FindBySubjectName, SubjectName, false);
                Store_Root.Close();
                // Adds the certificate only if the Root store has no match by that name, or if its
                // first match has expired. Remove before Add means rerunning replaces the copy
                // rather than adding another.
                if (0 == Certs_Find.Count || Certs_Find[0].NotAfter < DateTime.Now)
                {
                    //Add Personal
                    X509Store Store_Personal = new X509Store(StoreName.My, StoreLocation.LocalMachine);
                    Store_Personal.Open(OpenFlags.ReadWrite);
                    Store_Personal.Remove(Cert);
                    Store_Personal.Add(Cert);
                    Store_Personal.Close();

                    //Add Root
                    X509Store Store_RootB = new X509Store(StoreName.Root, StoreLocation.LocalMachine);
                    Store_RootB.Open(OpenFlags.ReadWrite);
                    Store_RootB.Remove(Cert);
                    Store_RootB.Add(Cert);
                    Store_RootB.Close();
                }

                // Runs netsh hidden, without a shell, and waits for each call. The old binding on
                // the port is deleted first so the add does not collide with an existing one; a
                // failed delete is not checked.
                ProcessStartInfo psProcessStartInfo = new ProcessStartInfo()
                {
                    CreateNoWindow = true,
                    UseShellExecute = false,
                    FileName = @"netsh",
                    Arguments = string.Format("http delete sslcert ipport=0.0.0.0:{0}", CertPort),
                };

                //delete
                using (Process pDelete = Process.Start(psProcessStartInfo)) pDelete.WaitForExit();

                //add
                psProcessStartInfo.Arguments = string.Format("http add sslcert ipport=0.0.0.0:{0}", CertPort) +
                                               string.Format(" certhash={0}", Cert.Thumbprint) +
                                               @" appid={1ec471cb-2e59-401c-b31a-b89314f91e02}";
                // Binds by the certificate thumbprint. The appid GUID is passed as written.
                using (Process pAdd = Process.Start(psProcessStartInfo)) pAdd.WaitForExit();
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message, Info.ProcessName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void Btn_Stop_Click(object sender, EventArgs e)
        {
            try
            {
                EnableUI_Service = false;
                // Code 1 means it was already stopped and 2 means it is not installed; both are
                // reported as warnings.
                int iRet = ServiceControl.Stop();
                if (1 == iRet)
                {
                    throw new Exception(@"The service has been stopped, can not stop the service again");
                }
                if (2 == iRet)
                {
                    throw new Exception(@"The service  is not installed and can not be stopped");
                }
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message, Info.ProcessName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                RefreshStatus_Service();
                EnableUI_Service = true;
            }
        }

        /// <summary>
        /// Stores both ports and the certificate path under section "Main". The password is never
        /// written.
        /// </summary>
        private void SaveConfig()
        {
            clsIniFile cIniFile = new clsIniFile(Info.IniFile);

            cIniFile.WriteInt("Main", "HttpPort", (int)Num_Port.Value);
            cIniFile.WriteInt("Main", "HttpsPort", (int)Num_Port_Https.Value);
            cIniFile.WriteString("Main", "CertPath", Txt_Certificate.Text);
        }

        private void Btn_Certificate_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "*.pfx|*.pfx|*.cer|*.cer|*.*|*.*";
            // A cancelled dialog leaves the current certificate path unchanged.
            if (dlg.ShowDialog() != DialogResult.OK) return;

            Txt_Certificate.Text = dlg.FileName;
        }
    }
}
