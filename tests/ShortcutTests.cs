using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace ZalneVik.Tests
{
    public class ShortcutTests : ProgramFolderTest
    {
        // an installed application is found through the desktop shortcut that ShortcutCreator made (Windows Script Host stand-in);
        // the desktop is the test's own folder
        [Fact]
        public void DesktopShortcutLeadsQuestionCatalogToTheInstalledProgram()
        {
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", data);
            string target = Application.StartupPath + "/zxtestapp/ZxTestWriter.exe";
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.WriteAllText(target, "");
            try
            {
                new Shortcuts.ShortcutCreator().CreateDesktopShortcut("写字板测试", target);
                Assert.True(File.Exists(Path.Combine(data, "写字板测试.lnk")));
                var c = new ClassConfig.ClassSettings { qClass = "T01" };
                c.SetTemplate("ZxTestWriter.exe");
                AppCore.AppConfig.SetQuestionClasses(new List<ClassConfig.ClassSettings> { c });
                Assert.Equal(target, new Study.Catalog.QuestionCatalog().ResolveExecutable("T01"));
            }
            finally
            {
                Directory.Delete(Path.GetDirectoryName(target), true);
            }
        }
    }
}
