/*
 * Adds, detects and removes a context-menu entry for every file type under the current user's
 * Software\Classes\*\shell\MaDotPain key. SeteReg sets the entry's caption and icon, and a command
 * subkey runs the executable with the chosen file as "%1". Both paths are quoted so that paths
 * with spaces stay whole.
 */
using Microsoft.Win32;

namespace MaDotPaint
{
    internal class Regedit
    {
        public static void SeteReg()
        {
            RegistryKey addKey = Registry.CurrentUser.CreateSubKey("Software\\Classes\\*\\shell\\MaDotPain");

            addKey.SetValue("", "MaDotPainで開く");
            addKey.SetValue("Icon", "\"" + System.Windows.Forms.Application.ExecutablePath + "\"");

            //引数の設定
            RegistryKey optKey = addKey.CreateSubKey("command");
            optKey.SetValue("", "\"" + System.Windows.Forms.Application.ExecutablePath + "\" \"%1\"");

            //それぞれClose-----------------
            optKey.Close();
            addKey.Close();
        }

        public static bool ExistReg()
        {
            using (RegistryKey shellKey = Registry.CurrentUser.OpenSubKey("Software\\Classes\\*\\shell\\MaDotPain"))
                return shellKey != null;
        }

        public static void DeleteReg()
        {
            Registry.CurrentUser.DeleteSubKeyTree("Software\\Classes\\*\\shell\\MaDotPain");

        }
    }
}
