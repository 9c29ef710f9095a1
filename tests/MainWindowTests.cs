using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace WebApiCtrl.Tests
{
    public class MainWindowTests : ServiceTestBase
    {
        [Fact]
        public void TitleCarriesFileVersionAndBuildDate()
        {
            string program = typeof(FrmMain).Assembly.Location;
            using (FrmMain form = Ui.Open())
            {
                Match m = Regex.Match(form.Text, @" V(.+) \((\d{4}-\d{2}-\d{2})\)$");
                Assert.True(m.Success, form.Text);
                Assert.Equal(FileVersionInfo.GetVersionInfo(program).FileVersion, m.Groups[1].Value);
                Assert.Equal("1.0.0.0", m.Groups[1].Value);
                // The build date is the day the assembly was compiled.
                DateTime built = DateTime.ParseExact(m.Groups[2].Value, "yyyy-MM-dd", null);
                DateTime written = File.GetLastWriteTime(program).Date;
                // The date may be the day the assembly file was last written or the day before,
                // and no other.
                Assert.InRange(built, written.AddDays(-1), written);
            }
        }
    }
}
