/*
 * Writes Windows shortcut (.lnk) files through the Windows Script Host COM object, setting target,
 * working folder, window style, description and icon before saving; CreateDesktopShortcut only
 * resolves the user's desktop folder and hands off to CreateShortcut2.
 */
using System;
using System.IO;
using IWshRuntimeLibrary;

namespace Shortcuts
{
    public class ShortcutCreator
    {
        public void CreateShortcut2(string directory, string name, string targetPath, string description = null, string iconPath = null)
        {
            // Any failure, from creating the folder to saving the link, is swallowed, so callers
            // get no sign that nothing was written.
            try
            {
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }
                string shortcutPath = Path.Combine(directory, string.Format("{0}.lnk", (object)name));
                IWshShortcut shortcut = (IWshShortcut)(object)((IWshShell3)new WshShellClass()).CreateShortcut(shortcutPath);
                shortcut.TargetPath = targetPath;
                // The shortcut starts in the folder that holds the target.
                shortcut.WorkingDirectory = Path.GetDirectoryName(targetPath);
                shortcut.WindowStyle = 1;
                shortcut.Description = description;
                // Without an icon path the target itself supplies the icon.
                shortcut.IconLocation = string.IsNullOrEmpty(iconPath) ? targetPath : iconPath;
                shortcut.Save();
            }
            catch
            {
            }
        }

        public void CreateDesktopShortcut(string name, string targetPath, string description = null, string iconPath = null)
        {
            string desktop = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            CreateShortcut2(desktop, name, targetPath, description, iconPath);
        }
    }
}
