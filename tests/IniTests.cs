/*
 * Checks Ini against real files: each test writes to a fresh, randomly named .ini in the temp
 * folder, reads values back and compares the exact text Ini leaves on disk.
 */
using System.IO;
using TELLALIO.ApplicationFrameWork;
using Xunit;

namespace TELLALIO.Tests
{
    /// <summary>Ini through the kernel32 stand-in.</summary>
    public class IniTests
    {
        static string FreshPath()
        {
            return Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".ini");
        }

        [Fact]
        public void Ini_Writes_And_Reads_Values()
        {
            string path = FreshPath();
            using (Ini ini = new Ini(path))
            {
                ini.SetValue("DB", "Type", "MSSQL");
                ini.SetValue("DB", "Name", "이름");
                ini.SetValue("Print", "Copies", "2");
                // Section and key match case-insensitively: this overwrites DB/Type, and the file
                // then shows the key renamed to type while the section stays [DB].
                ini.SetValue("db", "type", "Oracle");
                Assert.Equal("Oracle", ini.GetValue("DB", "Type"));
                Assert.Equal("이름", ini.GetValue("DB", "Name"));
                Assert.Equal("2", ini.GetValue("Print", "Copies"));
            }
            Assert.Equal("[DB]\r\ntype=Oracle\r\nName=이름\r\n[Print]\r\nCopies=2\r\n", File.ReadAllText(path));
        }

        [Fact]
        public void Ini_Defaults_Deletes_And_Cuts()
        {
            string path = FreshPath();
            Ini ini = new Ini(path);
            ini.SetValue("A", "Empty", "");
            ini.SetValue("A", "Key", "value");
            ini.SetValue("B", "Key", "other");
            Assert.Equal("", ini.GetValue("A", "Missing"));
            Assert.Equal("fallback", ini.GetValue("A", "Missing", "fallback"));
            // A key that is present but empty also falls back to the default.
            Assert.Equal("fallback", ini.GetValue("A", "Empty", "fallback"));
            Assert.Equal("value", ini.GetValue("A", "Key", "fallback"));

            ini.SetValue("A", "Key", null);
            Assert.Equal("", ini.GetValue("A", "Key"));
            // A null key removes the whole section, just as a null value removed the single key
            // above.
            ini.SetValue("B", null, null);
            Assert.Equal("", ini.GetValue("B", "Key"));
            Assert.Equal("[A]\r\nEmpty=\r\n", File.ReadAllText(path));

            ini.SetValue("A", "Long", new string('x', 300));
            // A 300-character value reads back as its first 254 characters.
            Assert.Equal(new string('x', 254), ini.GetValue("A", "Long"));
        }
    }
}
