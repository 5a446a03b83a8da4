/*
 * Writes every log call to standard output.
 */
namespace LaunchMeNot.Core.Loggers {

public class ConsoleLogger : ILogProvider {

  public void Log(string message) {

    System.Console.WriteLine(message);
  }

  public void Log(string message, bool isError) {

    System.Console.WriteLine(message);
  }

  public void Log(string message, StatusMessage.StatusMessageType messageType) {

    Log(new StatusMessage(message, messageType));
  }

  public void Log(StatusMessage message) {

    
// Appends a newline unless the message is multipart or already ends with one, keeping multipart
// pieces on one line.
System.Console.Write(message.Message + (message.Multipart || message.Message.EndsWith("\n") ? "" : "\n"));
  }
}
}
