/*
 * Starts the application: it configures logging, tries to activate a stored licence and runs the
 * main form. Its static fields hold settings shared across the program, and they start in the FREE
 * state.
 */
using System;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using Converter.Common;
using Converter.Core.Gui;

namespace Converter
{
    public static class Program
    {
        public const string YEAR = "2026";
        public const int MANAGED_DATABASE_VERSION_NUMBER = 4;
        public static readonly string versionNumber = "26.1.0";
        /// <summary>
        /// Read by Configurations' static initializer, so it is fixed before any NAV address is built.
        /// </summary>
        public static readonly bool CONNECT_NAV_ONLINE_TEST_SYSTEM = false;
        public static bool testMode = false;
        public static ProgramVersion programVersion = ProgramVersion.FREE;
        public static bool isFree = true;
        public static ProgramOwner programOwner = new ProgramOwner();
        public static GlobalSettings globalSettings = new GlobalSettings();

        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        [STAThread]
        public static void Main()
        {
            // Configured first, so the start message and any licence error are logged.
            log4net.Config.XmlConfigurator.Configure();
            log.Info("===== Program indítása =====");
            Application.EnableVisualStyles();
            // Both calls must come before the first window is created, which is why they precede
            // licence activation, whose warning box opens a window.
            Application.SetCompatibleTextRenderingDefault(false);
            try
            {
                Licence.ActivateStored();
            }
            catch (WebException exception)
            {
                log.Error(exception);
                Util.ShowWarningMsgBox("A licensz ellenőrzése nem sikerült, a program FREE verzióként indul! " +
                    Licence.GetErrorText(exception), "Figyelem!");
            }
            Application.Run(new ConverterForm());
        }
    }
}
