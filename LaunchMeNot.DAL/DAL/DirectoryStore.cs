using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using IWshRuntimeLibrary;
using LaunchMeNot.Core;
using LaunchMeNot.Core.Loggers;

namespace LaunchMeNot.DAL
{
	/// <summary>
	/// Provides data access to the startup items that
	/// are stored as files in one or more directories.
	/// </summary>
    public class DirectoryStore : IEntryStore
    {
        private ILogProvider _logger;

		/// <summary>
		/// The path to store LNK files.
		/// </summary>
        public string DirectoryPath { get; set; }
        /// <summary>
        /// Set only by the entry-type constructor. It stays at the enum default when a directory
        /// path is given, and every read shortcut gets that value.
        /// </summary>
        public StartupEntryType EntryType { get; private set; }

        /// <summary>
        /// Creates a new DirectoryStore used to read and write LNK files.
        /// </summary>
        /// <param name="entryType">Must be a users or all-users start menu directory.</param>
        public DirectoryStore(StartupEntryType entryType)
        {
            // Only the two start menu types have a store path. Any other type is rejected before
            // the object is used.
            switch (entryType)
            {
                case StartupEntryType.CurrentUserStartmenu:
                case StartupEntryType.AllUsersStartmenu:
                    EntryType = entryType;
                    DirectoryPath = LaunchMeNotBLL.GetPath(entryType);
                    _logger = new ConsoleLogger();
                    break;
                default:
                    throw new ArgumentException("Only start menu startup entries are supported by this store.");
            }
        }

        /// <summary>
        /// Creates a new DirectoryStore used to read and write LNK files.
        /// </summary>
        /// <param name="directoryPath">Any directory.</param>
        public DirectoryStore(String directoryPath)
        {
            DirectoryPath = directoryPath;
            _logger = new ConsoleLogger();
        }

        public void AddStartupEntry(IStartupEntry entry)
        {
            AddStartupEntries(new[] { entry });
        }

        public void AddStartupEntries(IEnumerable<IStartupEntry> entries)
        {
            WshShell shell = new WshShell();

            // check if shortcuts already exist
            ShellShortcut exists = entries.OfType<ShellShortcut>().FirstOrDefault(e =>
            {
                // Other entry kinds are left to the type check in the loop below.
                String shortcutPath = Path.Combine(DirectoryPath, e.ShortcutFilename);
                return File.Exists(shortcutPath);
            });

            // No file is written if any target name already exists, so a batch adds either all
            // shortcuts or none.
            if (exists != null)
            {
                throw new LaunchMeNotException(650,
                    I18nUtils.GetString(
                    "Errors",
                    "ShortcutNameExistsFmt",
                    exists.Name
                    ));
            }

            // write out the shortcuts
            foreach (IStartupEntry entry in entries)
            {
                ShellShortcut entr = entry as ShellShortcut;

                if (entr == null)
                    throw new Exception("Only ShellShortcuts can be stored in a directory");

                // write the file
                String shortcutPath = Path.Combine(DirectoryPath, entr.ShortcutFilename);

                IWshShortcut shell_link = (IWshShortcut)shell.CreateShortcut(shortcutPath);
                shell_link.TargetPath = entr.Path;
                shell_link.Arguments = entr.Arguments;
                shell_link.Description = entr.Description;

                // Save creates the file or overwrites it at shortcutPath.
                shell_link.Save();
            }
        }

        public void EditStartupEntry(IStartupEntry entry)
        {
            ShellShortcut entr = entry as ShellShortcut;

            if (entr == null)
                throw new ArgumentException("Only Shell Shortcut Entries (.lnk files) can be stored here.");

            string shortcutPath = Path.Combine(DirectoryPath, entr.ShortcutFilename);

            // A rename must not replace another shortcut. The old file is deleted only after this
            // check passes.
            if (!String.IsNullOrEmpty(entr.OriginalName) && entr.OriginalName != entr.ShortcutFilename)
            {
                // check if the name conflicts with an existing shortcut; a change of letter case
                // alone finds the entry's own file
                if (File.Exists(shortcutPath) && !String.Equals(entr.OriginalName, entr.ShortcutFilename, StringComparison.OrdinalIgnoreCase))
                    throw new LaunchMeNotException(650,
                        I18nUtils.GetString(
                        "Errors",
                        "ShortcutNameExistsFmt",
                        shortcutPath));

                // delete the last file with the original name
                string originalShortcutPath = Path.Combine(DirectoryPath, entr.OriginalName);
                // File.Delete does not throw when the file is missing.
                File.Delete(originalShortcutPath);
            }

            // write the new file
            WshShell shell = new WshShell();
            IWshShortcut shell_link = (IWshShortcut)shell.CreateShortcut(shortcutPath);
            shell_link.TargetPath = entr.Path;
            shell_link.Arguments = entr.Arguments;
            shell_link.Description = entr.Description;

            // Without a rename this overwrites the existing shortcut in place.
            shell_link.Save();
        }

        public void DeleteStartupEntry(IStartupEntry entry)
        {
            DeleteStartupEntries(new[] { entry });
        }

        public void DeleteStartupEntries(IEnumerable<IStartupEntry> entries)
        {
            foreach (IStartupEntry entry in entries)
            {
                ShellShortcut entr = entry as ShellShortcut;

                if (entr == null)
                    throw new Exception("Only ShellShortcuts can be stored in a directory");

                string path = Path.Combine(DirectoryPath, entr.ShortcutFilename);
                File.Delete(path);
            }
        }

        public IList<IStartupEntry> GetStartupEntries()
        {
            // Only .lnk files directly in DirectoryPath are read; subdirectories are not searched.
            String[] filenames = Directory.GetFiles(DirectoryPath, "*.lnk");

            var entries = filenames.Select((f) =>
            {
                ShellShortcut link = new ShellShortcut(f);
                link.EntryType = EntryType;

                return link;
            });

            return entries.Cast<IStartupEntry>().ToList();
        }
    }
}
