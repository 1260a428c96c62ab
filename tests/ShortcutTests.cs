using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace ZalneVik.Tests
{
    public class ShortcutTests
    {
        // an installed application is found through the desktop shortcut that ShortcutCreator made (Windows Script Host stand-in)
        [Fact]
        public void DesktopShortcutLeadsQuestionCatalogToTheInstalledProgram()
        {
            string target = Application.StartupPath + "/zxtestapp/ZxTestWriter.exe";
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.WriteAllText(target, "");
            string link = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), "写字板测试.lnk");
            var old = AppCore.AppConfig.GetAnswers();
            try
            {
                new Shortcuts.ShortcutCreator().CreateDesktopShortcut("写字板测试", target);
                Assert.True(File.Exists(link));
                var c = new ClassConfig.ClassSettings { qClass = "T01" };
                c.SetTemplate("ZxTestWriter.exe");
                AppCore.AppConfig.SetAnswers(new List<ClassConfig.ClassSettings> { c });
                Assert.Equal(target, new Study.Catalog.QuestionCatalog().ResolveExecutable("T01"));
            }
            finally
            {
                AppCore.AppConfig.SetAnswers(old);
                File.Delete(link);
                Directory.Delete(Path.GetDirectoryName(target), true);
            }
        }
    }
}
