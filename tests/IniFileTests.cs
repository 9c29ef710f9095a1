/*
 * Exercises clsIniFile by writing values of each type and reading them back. It also checks the
 * defaults for missing or empty keys and what happens when a value is not of the type asked for.
 * Every test works on its own temporary .ini path, which Dispose deletes.
 */
using System;
using System.IO;
using Xunit;

namespace WebApiCtrl.Tests
{
    public class IniFileTests : IDisposable
    {
        string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".ini");

        public void Dispose()
        {
            File.Delete(path);
        }

        [Fact]
        public void EachWriteReadsBackThroughTheFile()
        {
            clsIniFile ini = new clsIniFile(path);
            ini.WriteString("Main", "Name", " spaced text ");
            ini.WriteBool("Main", "Flag", true);
            ini.WriteInt("Other", "Int", -42);
            ini.WriteLong("Other", "Long", 1L << 40);
            ini.WriteDbl("Other", "Dbl", 2.5);
            ini.WriteInt("Main", "Name2", 1);
            ini.WriteString("Main", "Name", "replaced");

            // A second instance reads the values back, so they must have reached the file. The
            // lookups with "main" and "FLAG" show that section and key match without regard to
            // case.
            clsIniFile again = new clsIniFile(path);
            Assert.Equal("replaced", again.ReadString("Main", "Name", "x"));
            Assert.True(again.ReadBool("main", "FLAG", false));
            Assert.Equal(-42, again.ReadInt("Other", "Int", 0));
            Assert.Equal(1L << 40, again.ReadLong("Other", "Long", 0));
            Assert.Equal(2.5, again.ReadDbl("Other", "Dbl", 0));
            Assert.Equal(1, again.ReadInt("Main", "Name2", 0));
            // Writing Name twice leaves one Name= line. Name2=1 begins with "Name" but not
            // "Name=", so it is not counted.
            Assert.Single(File.ReadAllLines(path), l => l.StartsWith("Name="));
        }

        [Fact]
        public void MissingOrEmptyValuesGiveTheDefault()
        {
            clsIniFile ini = new clsIniFile(path);
            Assert.Equal("d", ini.ReadString("Main", "Name", "d"));
            ini.WriteString("Main", "Empty", "");
            Assert.Equal("d", ini.ReadString("Main", "Empty", "d"));
            Assert.Equal("d", ini.ReadString("Main", "Missing", "d"));
            Assert.Equal("d", ini.ReadString("Other", "Empty", "d"));
            // An empty value is treated as missing for every type, so each reader returns its
            // default.
            Assert.True(ini.ReadBool("Main", "Empty", true));
            Assert.Equal(7, ini.ReadInt("Main", "Empty", 7));
            Assert.Equal(7L, ini.ReadLong("Main", "Empty", 7L));
            Assert.Equal(0.5, ini.ReadDbl("Main", "Empty", 0.5));
        }

        [Fact]
        public void ReadBoolTakesOnlyTrueInAnyCase()
        {
            clsIniFile ini = new clsIniFile(path);
            ini.WriteString("Main", "A", "TrUe");
            ini.WriteString("Main", "B", "yes");
            Assert.True(ini.ReadBool("Main", "A", false));
            // "yes" is neither true nor empty, so it reads as false rather than the default true.
            Assert.False(ini.ReadBool("Main", "B", true));
        }

        [Fact]
        public void ReadIntOfTextThrows()
        {
            clsIniFile ini = new clsIniFile(path);
            ini.WriteString("Main", "Port", "http");
            // Text in an integer key is not replaced by the default; ReadInt throws
            // FormatException.
            Assert.Throws<FormatException>(() => ini.ReadInt("Main", "Port", 8080));
        }
    }
}
