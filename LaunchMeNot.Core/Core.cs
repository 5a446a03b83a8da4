using System;
using System.IO;
using System.Collections.Generic;

using LaunchMeNot.Core.Loggers;

namespace LaunchMeNot.Core {
/// <summary>
/// A raised event handler containing the new StatusMessage as an argument.
/// </summary>
public delegate void StatusChangedEventHandler(StatusMessage message);

/// <summary>
/// Defines types of entries in the Windows Registry and startup folders.
/// </summary>
[Flags()]
public enum StartupEntryType {
  /// <summary>No value.</summary>
  None = 0,
  /// <summary>
  /// Values are powers of two so several types can be combined in one mask, with None meaning no
  /// type is set.
  /// </summary>
  LaunchMeNot = 1, ///<summary>This Launch Me Not! entry.</summary>
  /// <summary>
  /// The registry Run keys and the startup folders are kept as separate bits, so one mask can
  /// select each source on its own or any mix of them.
  /// </summary>
  LocalMachineRun = 2, ///<summary>HKEY_LOCAL_MACHINE\Microsoft\Windows\Currentversion\Run</summary>
  CurrentUserRun = 4, ///<summary>HKEY_CURRENT_USER\Microsoft\Windows\Currentversion\Run</summary>
  /// <summary>
  /// The startup folders for all users and for the current user are distinct bits, so either can be
  /// included or left out independently.
  /// </summary>
  AllUsersStartmenu = 8, ///<summary>Path to "All Users\Start Menu\Programs\Startup"</summary>
  CurrentUserStartmenu = 16, ///<summary>Path to "Current User\Start Menu\Programs\Startup"</summary>
  /// <summary>Every source above.</summary>
  All = LaunchMeNot | LocalMachineRun | CurrentUserRun | AllUsersStartmenu | CurrentUserStartmenu
}

/// <summary>
/// Defines the interface implemented by the Core class.
/// </summary>
public interface IEntryStore {
  /// <summary>
  /// Adds a StartupEntry to the set of managed entries.
  /// </summary>
  /// <param name="entry">The entry to add.</param>
  void AddStartupEntry(IStartupEntry entry);

  /// <summary>
  /// Adds a collection of StartupEntry objects to the set of managed entries.
  /// </summary>
  /// <param name="entries">The entries to add.</param>
  void AddStartupEntries(IEnumerable<IStartupEntry> entries);

  /// <summary>
  /// Edits a StartupEntry that is in the managed set of entries.
  /// </summary>
  /// <param name="entry">The entry to edit.</param>
  void EditStartupEntry(IStartupEntry entry);

  /// <summary>
  /// Deletes a StartupEntry that is in the managed set of entries.
  /// </summary>
  /// <param name="entry">The entry to delete.</param>
  void DeleteStartupEntry(IStartupEntry entry);

  /// <summary>
  /// Deletes a collection of StartupEntry objects that are in the managed set of entries.
  /// </summary>
  /// <param name="entries">The entries to delete.</param>
  void DeleteStartupEntries(IEnumerable<IStartupEntry> entries);

  /// <summary>
  /// Gets the collection of managed StartupEntry objects.
  /// </summary>
  /// <returns>An IList(IStartupEntry).</returns>
  IList<IStartupEntry> GetStartupEntries();
}
}
