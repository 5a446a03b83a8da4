using System.Linq;
using System.Windows;

namespace LaunchMeNot
{
    /// <summary>
    /// Configures the program, then opens the auto-launch window when started with -l (the
    /// argument of the entry ToggleAutoLaunch registers), else the main window.
    /// </summary>
    public partial class App : Application
    {
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            WPFConfigurationManager.ConfigureDefault();
            WPFConfigurationManager.EnsureDatabaseValid();

            if (e.Args.Contains("-l"))
            {
                new WinLaunch().Show();
            }
            else
            {
                new WinMain().Show();
            }
        }
    }
}
