using System;
using System.IO;
using LaunchMeNot.Core;
using LaunchMeNot.DAL;
using LaunchMeNot.Properties;
using Galrador;
using Galrador.UI;

namespace LaunchMeNot
{
    /// <summary>Configures the core</summary>
    public static class WPFConfigurationManager
    {
        #region Public Properties

        /// <summary>
        /// Number of seconds until the application will be launched.
        /// </summary>
        public static double AutoLaunchDelay { get; set; }

        /// <summary>
        /// Makes it so the application is always on top while counting down
        /// the AutoLaunchDelay.
        /// </summary>
        public static bool AutoLaunchAlwaysOnTop { get; set; }

        /// <summary>
        /// Allows the user to cancel the countdown and bring up the application.
        /// </summary>
        public static bool AllowCancelAutoLaunch { get; set; }

        /// <summary>
        /// Format string for the countdown timer.
        /// </summary>
        public static string CountdownFormat { get; set; }

        /// <summary>
        /// Path to the entries database.
        /// </summary>
        public static string FilePath { get; set; }
        #endregion

        internal static void ConfigureDefault()
        {
            Configure(new WPFConfiguration());
        }

        /// <summary>
        /// Values are copied to this class before the core and DAL managers take the same config,
        /// so the UI settings are set even if those calls throw.
        /// </summary>
        internal static void Configure(IWPFConfiguration config)
        {
            AutoLaunchDelay         = config.AutoLaunchDelay;
            AutoLaunchAlwaysOnTop   = config.AutoLaunchAlwaysOnTop;
            AllowCancelAutoLaunch   = config.AllowCancelAutoLaunch;
            CountdownFormat         = config.CountdownFormat;

            CoreConfigurationManager.Configure(config);
            DALConfigurationManager.Configure(config);
        }

        internal static void EnsureDatabaseValid()
        {
			// Only runs when no database path is set; an existing path is never replaced.
			if (String.IsNullOrEmpty(DALConfigurationManager.LaunchMeNotStore.FilePath))
            {
                try
                {
                    // The default database file lives in the application directory; both the saved
                    // settings and the live store get the same path so they stay in step.
                    string launchMeNotXmlPath       = Path.Combine(Lime49.Utils.GetApplicationPath(), "launchmenot.xml");
                    Settings.Default.FilePath       = launchMeNotXmlPath;
                    DALConfigurationManager.LaunchMeNotStore.FilePath = launchMeNotXmlPath;

                    Settings.Default.Save();
                }
                catch (Exception e)
                {
                    // A failure, for example when settings cannot be saved, leaves the path as set
                    // so far and tells the user to set it in Options.
                    Console.WriteLine(e.Message);
                    DialogBox.Show("Error setting path to LaunchMeNot entry database, configure it manually from Options",
                                   "Error", DialogBoxType.Ok, DialogBoxIcon.Error, DialogBoxButton.Ok);
                }
            }
        }
    }
}
