/*
 * Declares the application's routed UI commands as static fields, each with the same text and name
 * and owned by LaunchMeNotCommands. XAML and code-behind can then bind handlers to one shared
 * command object per action.
 */
using System.Windows.Input;

namespace LaunchMeNot
{
	/// <summary>
	/// Holds no instance state; only the static fields are used.
	/// </summary>
	public class LaunchMeNotCommands
	{
        public static RoutedUICommand Abort = new RoutedUICommand("Abort", "Abort", typeof(LaunchMeNotCommands));
        public static RoutedUICommand About = new RoutedUICommand("About", "About", typeof(LaunchMeNotCommands));
        public static RoutedUICommand Install = new RoutedUICommand("Install", "Install", typeof(LaunchMeNotCommands));
        public static RoutedUICommand Launch = new RoutedUICommand("Launch", "Launch", typeof(LaunchMeNotCommands));
        public static RoutedUICommand Options = new RoutedUICommand("Options", "Options", typeof(LaunchMeNotCommands));
        public static RoutedUICommand ToggleInstall = new RoutedUICommand("ToggleInstall", "ToggleInstall", typeof(LaunchMeNotCommands));
        public static RoutedUICommand Uninstall = new RoutedUICommand("Uninstall", "Uninstall", typeof(LaunchMeNotCommands));
        public static RoutedUICommand Update = new RoutedUICommand("Update", "Update", typeof(LaunchMeNotCommands));
	}
}
