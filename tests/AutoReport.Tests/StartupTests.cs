// Start-up job: InitProgram as Program.Main runs it. The config-unreachable path ends in Environment.Exit, so it is not run here.
using System.IO;
using velvetixClass;
using Xunit;

namespace AutoReport.Tests
{
    public class StartupTests
    {
        [Fact]
        public void InitProgramReadsMetaUnderDriveAndConfigIntoSettings()
        {
            string tmp = Path.Combine(Harness.Work, "tmp"), log = Path.Combine(Harness.Work, "log");
            // Deleting both folders first lets the last assertion show that InitProgram creates
            // them.
            foreach (var d in new[] { tmp, log }) if (Directory.Exists(d)) Directory.Delete(d, true);
            Harness.Ui(() => Harness.Start("LawPrt-statute.xml"));
            // The meta file is read from the drive's mten folder and trimmed before it is kept.
            Assert.Equal(File.ReadAllText(Path.Combine(Harness.Drive, "mten", "metaXml.xml")).Trim(), clsDef.metaXml);
            Assert.Equal(Harness.Drive + @"\mten\metaXml.xml", clsFirst._MetaXmlFile);
            Assert.Equal(Harness.Drive + @"\mten\exe\ProcessEnd.exe", clsDef.ProcessEndExeName);
            Assert.StartsWith(Harness.Drive + @"\mten\log\AutoReport_", clsMDef.logFile);
            Assert.Equal("LawPrt", clsDef.SubJob);
            Assert.Equal("LOCAL", clsDef.SITE);
            Assert.Equal(Harness.Url + "id", clsMDef.getIDUrl);
            Assert.Equal(Harness.Url + "save", clsMDef.UploadFile);
            Assert.Equal(Harness.Url + "files/", clsDef.ServerFilePath);
            Assert.Equal(tmp, clsMDef.TmpPath);
            Assert.Equal(log, clsMDef.logPath);
            Assert.False(clsMDef.HWPX);
            Assert.True(Directory.Exists(tmp) && Directory.Exists(log));
        }

        // jspConfig 1 with a config URL ending in '/': the programs are fetched from its jsp/bylaw/dllapp folder.
        [Fact]
        public void JspConfigUnderFolderUrlUpdatesLkrms6()
        {
            string dll = Path.Combine(Harness.Site, "jsp", "bylaw", "dllapp"), exe = Path.Combine(Harness.Drive, "mten", "exe"), meta = Path.Combine(Harness.Site, "meta");
            Directory.CreateDirectory(dll);
            Directory.CreateDirectory(exe);
            // The jsp path must return the same settings, so config.xml is served again as
            // lawedit.jsp in the folder that is fetched from.
            File.Copy(Path.Combine(Harness.Site, "config.xml"), Path.Combine(dll, "lawedit.jsp"), true);
            File.WriteAllText(Path.Combine(dll, "lkrms6.exe"), "lkrms6");
            // The Replace drops "config.xml" from the URL, leaving it ending in '/', and adds
            // jspConfig 1 right after it.
            File.WriteAllText(Path.Combine(meta, "LawPrt-jsp.xml"), File.ReadAllText(Path.Combine(meta, "LawPrt-statute.xml")).Replace("config.xml</LawXmlconfigurl>", "</LawXmlconfigurl><jspConfig>1</jspConfig>"));
            try { Harness.Ui(() => Harness.Start("LawPrt-jsp.xml")); }
            finally { clsDef.jspConfig_metaXml = false; } // a new process starts with it unset
            // The local exe now has the content served from dllapp, which shows that it was
            // replaced.
            Assert.Equal("lkrms6", File.ReadAllText(Path.Combine(exe, "lkrms6.exe")));
        }
    }
}
