/*
 * Contract for log sinks taking plain, error-flagged, typed or prebuilt status messages.
 */
namespace LaunchMeNot.Core.Loggers {
public interface ILogProvider {
  void Log(string message);
  void Log(string message, bool isError);
  void Log(string message, StatusMessage.StatusMessageType messageType);
  void Log(StatusMessage message);
}
}
