using LaunchMeNot.Core;

namespace LaunchMeNot.Core {
/// <summary>
/// Defines the configuration object used by the Core class.
/// </summary>
public interface ICoreConfiguration {
  /// <summary>
  /// Whether the Abort button is visible and usable on the options window.
  /// </summary>
  bool AllowCancelAutoLaunch { get; set; }
  /// <summary>
  /// Whether to log the startup results.
  /// </summary>
  bool AutoLaunchLog { get; set; }
  /// <summary>
  /// The path to the log file.
  /// </summary>
  string AutoLaunchLogPath { get; set; }
  /// <summary>
  /// The default delay (in ms) used when a StartupEntry object's Delay is set to a negative value.
  /// </summary>
  double DefaultLaunchDelay { get; set; }
}
}
