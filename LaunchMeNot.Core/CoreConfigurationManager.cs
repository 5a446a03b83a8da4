namespace LaunchMeNot.Core
{
    /// <summary>
    /// Process-wide settings copied from a configuration object; reads before Configure see default
    /// values such as a 0 delay.
    /// </summary>
    public static class CoreConfigurationManager
    {
        /// <summary>
        /// Gets the default auto-launch delay (in seconds)
        /// </summary>
        public static double DefaultLaunchDelay { get; set; }

        /// <summary>
        /// Gets whether users should be able to cancel the auto-launch
        /// </summary>
        public static bool AllowCancelAutoLaunch { get; set; }

        /// <summary>
        /// Gets whether or not to log auto-launch results
        /// </summary>
        public static bool AutoLaunchLog { get; set; }

        /// <summary>
        /// Gets the path of the auto-launch log file
        /// </summary>
        public static string AutoLaunchLogPath { get; set; }

        /// <summary>
        /// Copies a snapshot; later changes to config are not seen unless Configure is called
        /// again.
        /// </summary>
        public static void Configure(ICoreConfiguration config)
        {
            DefaultLaunchDelay = config.DefaultLaunchDelay;
            AllowCancelAutoLaunch = config.AllowCancelAutoLaunch;
            AutoLaunchLog = config.AutoLaunchLog;
            AutoLaunchLogPath = config.AutoLaunchLogPath;
        }
    }
}
