/*
 * Checks that the main window loads its HTTP and HTTPS ports and certificate path from the [Main]
 * section of Info.IniFile, falls back to defaults, and saves them again on Start. Each test begins
 * with no settings file, and Dispose removes any WebPrint.pfx made beside the test program.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace WebApiCtrl.Tests
{
    public class SettingsTests : ServiceTestBase
    {
        string pfx = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WebPrint.pfx");

        public SettingsTests()
        {
            File.Delete(Info.IniFile);
        }

        public override void Dispose()
        {
            File.Delete(pfx);
            base.Dispose();
        }

        [Fact]
        public void LoadShowsPortsAndCertificateFromTheSettingsFile()
        {
            string cert = Path.GetTempFileName();
            File.WriteAllText(Info.IniFile, "[Main]\nHttpPort=9090\nHttpsPort=9443\nCertPath=" + cert + "\n");
            FrmMain form = null;
            // The form is opened through Ui.Run so any message box shown during loading is closed
            // rather than waiting for a user.
            Ui.Run(() => form = Ui.Open());
            using (form)
            {
                Assert.Equal(9090, Ui.Get<NumericUpDown>(form, "Num_Port").Value);
                Assert.Equal(9443, Ui.Get<NumericUpDown>(form, "Num_Port_Https").Value);
                Assert.Equal(cert, Ui.Get<TextBox>(form, "Txt_Certificate").Text);
            }
            File.Delete(cert);
        }

        [Fact]
        public void LoadFallsBackToDefaultPortsAndWebPrintPfx()
        {
            // A CertPath naming a file that does not exist shows an empty box, and missing ports
            // show 8080 and 8443.
            File.WriteAllText(Info.IniFile, "[Main]\nCertPath=/no/such.pfx\n");
            FrmMain form = null;
            Ui.Run(() => form = Ui.Open());
            using (form)
            {
                Assert.Equal(8080, Ui.Get<NumericUpDown>(form, "Num_Port").Value);
                Assert.Equal(8443, Ui.Get<NumericUpDown>(form, "Num_Port_Https").Value);
                Assert.Equal("", Ui.Get<TextBox>(form, "Txt_Certificate").Text);
            }
            // With no settings file but a WebPrint.pfx beside the program, even an empty one, its
            // path becomes the certificate.
            File.WriteAllText(pfx, "");
            File.Delete(Info.IniFile);
            Ui.Run(() => form = Ui.Open());
            using (form)
            {
                Assert.Equal(8080, Ui.Get<NumericUpDown>(form, "Num_Port").Value);
                Assert.Equal(pfx, Ui.Get<TextBox>(form, "Txt_Certificate").Text);
            }
        }

        [Fact]
        public void StartSavesPortsAndCertificatePathForTheNextLoad()
        {
            FrmMain form = null;
            Ui.Run(() => form = Ui.Open());
            using (form)
            {
                Ui.Get<NumericUpDown>(form, "Num_Port").Value = 7070;
                Ui.Get<NumericUpDown>(form, "Num_Port_Https").Value = 7443;
                // Start is clicked with no certificate chosen, so the saved CertPath is empty.
                Ui.Click(form, "Btn_Start");
            }
            clsIniFile ini = new clsIniFile(Info.IniFile);
            Assert.Equal(7070, ini.ReadInt("Main", "HttpPort", 0));
            Assert.Equal(7443, ini.ReadInt("Main", "HttpsPort", 0));
            Assert.Equal("", ini.ReadString("Main", "CertPath", ""));
            // A new form must show the saved ports, read back from the file.
            Ui.Run(() => form = Ui.Open());
            using (form)
            {
                Assert.Equal(7070, Ui.Get<NumericUpDown>(form, "Num_Port").Value);
                Assert.Equal(7443, Ui.Get<NumericUpDown>(form, "Num_Port_Https").Value);
            }
        }
    }
}
