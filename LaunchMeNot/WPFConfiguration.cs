/*
 * Gathers the application's saved user settings into one object that serves the WPF, data-access
 * and core layers through their configuration interfaces. The constructor copies each value from
 * Properties.Settings.Default once, so later changes to the stored settings do not reach an
 * existing instance, and assigning a property changes only this object.
 */
using System.Windows;
using LaunchMeNot.DAL;
using LaunchMeNot.Core;

namespace LaunchMeNot
{
    public class WPFConfiguration : IWPFConfiguration, IDALConfiguration, ICoreConfiguration
    {
        public double AutoLaunchDelay { get; set; }
        public bool AutoLaunchAlwaysOnTop { get; set; }
        public bool AllowCancelAutoLaunch { get; set; }
        public string CountdownFormat { get; set; }
        public double DefaultLaunchDelay { get; set; }
        public string FilePath { get; set; }
        public bool AutoLaunchLog { get; set; }
        public string AutoLaunchLogPath { get; set; }

        public WPFConfiguration()
        {
            AutoLaunchDelay = Properties.Settings.Default.AutoLaunchDelay;
            // This property's setting is named AutoLaunchAOT; every other property reads a setting
            // with its own name.
            AutoLaunchAlwaysOnTop = Properties.Settings.Default.AutoLaunchAOT;
            AllowCancelAutoLaunch = Properties.Settings.Default.AllowCancelAutoLaunch;
            CountdownFormat = Properties.Settings.Default.CountdownFormat;
            DefaultLaunchDelay = Properties.Settings.Default.DefaultLaunchDelay;
            FilePath = Properties.Settings.Default.FilePath;
            AutoLaunchLog = Properties.Settings.Default.AutoLaunchLog;
            AutoLaunchLogPath = Properties.Settings.Default.AutoLaunchLogPath;
        }
    }
}
