using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Converter.Core;

namespace Converter.Common
{
    public static class Util
    {
        public static void ShowErrorMsgBox(string text, string caption) =>
            MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);

        public static void ShowWarningMsgBox(string text, string caption) =>
            MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);

        public static void ShowInformationMsgBox(string text, string caption) =>
            MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);

        public static DialogResult ShowQuestionMsgBox(string text, string caption) =>
            MessageBox.Show(text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

        /// <summary>
        /// The program's own folder in the user's application data; created when missing.
        /// </summary>
        public static string GetWorkFolderPath()
        {
            var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                "ElviTo", "Konverter" + Program.YEAR);
            Directory.CreateDirectory(path);
            return path;
        }

        public static bool DeleteExportFiles(string directoryPath) => Utilities.DeleteExportFiles(directoryPath);

        /// <summary>
        /// In the order of AccountingSoftwareType, so a list's index is the stored value.
        /// </summary>
        public static object[] AccountingSoftwareNames => new object[] { "UJEGYKE (DOS-os Kettős könyvelés)", "WUJEGYKE (Windowsos Kettős könyvelés)", "UJEGYSZ (Egyszeres könyvelés)" };

        public static object[] Drives => Enumerable.Range('C', 24).Select(letter => (object)((char)letter + @":\")).ToArray();

        /// <summary>
        /// True when the update server's version number is newer than this program's.
        /// A WebException is left to the caller.
        /// </summary>
        public static bool CheckUpdate()
        {
            using (var client = new WebClient())
            {
                var newestVersion = client.DownloadString(ConfigurationManager.AppSettings["UpdateServerUrl"]);
                return new Version(newestVersion.Trim()) > new Version(Program.versionNumber);
            }
        }
    }
}
