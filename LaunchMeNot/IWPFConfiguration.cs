using LaunchMeNot.Core;
using LaunchMeNot.DAL;

namespace LaunchMeNot
{
    /// <summary>
    /// What WPFConfigurationManager.Configure reads; the same object configures the core and the
    /// DAL.
    /// </summary>
    public interface IWPFConfiguration : ICoreConfiguration, IDALConfiguration
    {
        double AutoLaunchDelay { get; set; }
        bool AutoLaunchAlwaysOnTop { get; set; }
        string CountdownFormat { get; set; }
    }
}
