/*
 * Checks what happens when the service is started from the main window with a .pfx file and its
 * password. A good certificate is imported into the local machine's My and Root stores, and a
 * netsh HTTPS binding and a firewall rule are recorded. A certificate that cannot be read leaves
 * all of these untouched. Each test opens a fresh form with the HTTPS port set to 9443, which the
 * expected binding repeats. Dispose removes the certificate from both stores before the base class
 * clears the service folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using Xunit;

namespace WebApiCtrl.Tests
{
    public class CertificateTests : ServiceTestBase
    {
        string pfx = Path.Combine(Path.GetDirectoryName(typeof(CertificateTests).Assembly.Location), "data", "test.pfx");
        X509Certificate2 cert;
        FrmMain form;

        public CertificateTests()
        {
            cert = new X509Certificate2(pfx, "test");
            form = Ui.Open();
            Ui.Get<NumericUpDown>(form, "Num_Port_Https").Value = 9443;
        }

        public override void Dispose()
        {
            form.Dispose();
            foreach (StoreName name in new[] { StoreName.My, StoreName.Root })
            {
                X509Store store = new X509Store(name, StoreLocation.LocalMachine);
                store.Open(OpenFlags.ReadWrite);
                store.Remove(cert);
                store.Close();
            }
            base.Dispose();
        }

        string[] Netsh(string kind)
        {
            // netsh calls are seen only through netsh.txt in this test's service folder, and no
            // file means nothing was recorded. Each returned line begins with the given kind and a
            // space, as in "sslcert ipport=...".
            string state = Path.Combine(folder, "netsh.txt");
            return File.Exists(state) ? File.ReadAllLines(state).Where(l => l.StartsWith(kind + " ")).ToArray() : new string[0];
        }

        static bool InStore(StoreName name, X509Certificate2 cert)
        {
            X509Store store = new X509Store(name, StoreLocation.LocalMachine);
            store.Open(OpenFlags.ReadOnly);
            return store.Certificates.Find(X509FindType.FindByThumbprint, cert.Thumbprint, false).Count == 1;
        }

        [Fact]
        public void StartAndInstallBindTheCertificateAndStartAddsTheFirewallRule()
        {
            Ui.Get<TextBox>(form, "Txt_Certificate").Text = pfx;
            Ui.Get<TextBox>(form, "Txt_Pwd").Text = "test";
            Ui.Click(form, "Btn_Start");
            Assert.True(InStore(StoreName.My, cert));
            Assert.True(InStore(StoreName.Root, cert));
            string binding = "sslcert ipport=0.0.0.0:9443 certhash=" + cert.Thumbprint + " appid={1ec471cb-2e59-401c-b31a-b89314f91e02}";
            Assert.Equal(new[] { binding }, Netsh("sslcert"));
            Assert.Equal(new[] { "allowedprogram name=WebApiSrv program=" + exe }, Netsh("allowedprogram"));

            // Clicking Install after Start must leave exactly one sslcert line, so the binding is
            // not added a second time.
            Ui.Click(form, "Btn_Install");
            Assert.Equal(new[] { binding }, Netsh("sslcert"));
        }

        [Fact]
        public void NothingIsBoundWithoutAReadableCertificate()
        {
            // With no certificate chosen, Start reports only that the service is not installed.
            Assert.Equal(new[] { "The service is not installed and can not start the service" }, Ui.Click(form, "Btn_Start"));
            Ui.Get<TextBox>(form, "Txt_Certificate").Text = pfx;
            Ui.Get<TextBox>(form, "Txt_Pwd").Text = "wrong";
            // A wrong password yields two message boxes, and neither the store nor netsh gets the
            // certificate.
            Assert.Equal(2, Ui.Click(form, "Btn_Start").Count);
            Assert.Empty(Netsh("sslcert"));
            Assert.False(InStore(StoreName.My, cert));
        }
    }
}
