using System.IO;

using Microsoft.Win32;

namespace LaunchMeNot.Core {
/// <summary>
/// Defines a startup entry in the Windows Registry.
/// </summary>
public interface IStartupEntry {
  /// <summary>
  /// The entry type.
  /// </summary>
  StartupEntryType EntryType { get; set; }

  /// <summary>
  /// The name shown in the list.
  /// </summary>
  string Name { get; set; }

  /// <summary>
  /// The path (may be relative or absolute) to the program to execute.
  /// </summary>
  string Path { get; set; }

  /// <summary>
  /// The program's arguments (may contain variable placeholders).
  /// </summary>
  string Arguments { get; set; }

  /// <summary>
  /// The absolute path to the program to execute.
  /// </summary>
  string FullPath { get; }

  /// <summary>
  /// Duplicates this object.
  /// </summary>
  /// <returns>The new cloned object.</returns>
  IStartupEntry Clone();
}
}
