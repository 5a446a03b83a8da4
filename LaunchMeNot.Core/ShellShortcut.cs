using System;
using System.IO;
using IWshRuntimeLibrary;

namespace LaunchMeNot.Core
{
    /// <summary>
    /// Entry backed by a .lnk shortcut file read through Windows Script Host; OriginalName keeps
    /// the shortcut's file name so a rename can find the old file.
    /// </summary>
    public class ShellShortcut : StartupEntryBase
    {
        #region Member Variables

        protected string _shortcutFilename;
        protected string _description;
        protected string _originalName;

        #endregion Member Variables

        /// <summary>
        /// Gets the original name of the shortcut
        /// </summary>
        public string OriginalName
        {
            get { return _originalName; }
            private set
            {
                _originalName = value;
                OnPropertyChanged("OriginalName");
            }
        }

        #region Properties

        /// <summary>
        /// Gets the filename of the shortcut which has the actual launch information
        /// </summary>
        public string ShortcutFilename
        {
            get
            {
                // Adds .lnk only when it is missing, in any case. Example: Name "App" gives
                // App.lnk, "App.LNK" stays as is. Throws if Name is null.
                if (!Name.EndsWith(".lnk", StringComparison.InvariantCultureIgnoreCase))
                {
                    return Name + ".lnk";
                }

                return Name;
            }
        }

        /// <summary>
        /// Gets or sets the description of the shortcut
        /// </summary>
        public string Description
        {
            get { return _description; }
            set
            {
                _description = value;
                OnPropertyChanged("Description");
            }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Creates a new shell shortcut
        /// </summary>
        public ShellShortcut()
        {
            Description = string.Empty;
        }

        /// <summary>
        /// Creates a new shell shortcut with a specific path to a shortcut
        /// </summary>
        /// <param name="shortcutPath">The path of the shortcut to open</param>
        public ShellShortcut(string shortcutPath)
        {
            // A missing file throws, unlike the base class, which keeps the string as the path.
            if (!System.IO.File.Exists(shortcutPath))
            {
                throw new ArgumentException(string.Format("Shortcut '{0}' does not exist", shortcutPath ?? string.Empty));
            }

            // Only .lnk files are read as shortcuts; any other file is split quoted, so that a space
            // in its path stays in the path, and gets no OriginalName or description.
            if (System.IO.Path.GetExtension(shortcutPath).Equals(".lnk", StringComparison.InvariantCultureIgnoreCase))
            {
                var shell = new WshShell();
                var shortcut = (IWshShortcut)shell.CreateShortcut(shortcutPath);

                Name = System.IO.Path.GetFileNameWithoutExtension(shortcutPath);
                Description = shortcut.Description;
                Path = shortcut.TargetPath;
                Arguments = shortcut.Arguments;
                // Set after Name so it picks up the .lnk file name of the shortcut just read.
                _originalName = ShortcutFilename;
            }
            else
            {
                Name = System.IO.Path.GetFileNameWithoutExtension(shortcutPath);
                var paths = Utils.SplitArguments("\"" + shortcutPath + "\"");
                Path = paths.Key;
                Arguments = paths.Value;
            }
        }

        /// <summary>
        /// Creates a new startup entry with the given name, path, and arguments
        /// </summary>
        /// <param name="name">The name to use</param>
        /// <param name="path">The base path</param>
        /// <param name="arguments">Any arguments required</param>
        public ShellShortcut(string name, string path, string arguments)
            : this()
        {
            Name = name;
            Path = path;
            Arguments = arguments;
            // Taken from the given name with .lnk added, so a later rename can still find the
            // original file.
            _originalName = ShortcutFilename;
        }

        /// <summary>
        /// Makes a copy of the given shell shortcut
        /// </summary>
        /// <param name="entry">The other shortcut to copy</param>
        public ShellShortcut(IStartupEntry entry)
            : this()
        {
            // OriginalName is not copied, so the copy counts as a shortcut not yet saved.
            Name = entry.Name;
            Path = entry.Path;
            Arguments = entry.Arguments;

            if (entry is LaunchMeNotEntry)
            {
                Description = ((LaunchMeNotEntry)entry).Description;
            }
            else if (entry is ShellShortcut)
            {
                Description = ((ShellShortcut)entry).Description;
            }
        }

        #endregion Constructors

        #region Overrides

        /// <summary>
        /// Clones the current shell shortcut and returns a copy
        /// </summary>
        /// <returns>A copy of the current entry</returns>
        public override IStartupEntry Clone()
        {
            return new ShellShortcut
                       {
                           Name = Name,
                           Path = Path,
                           Arguments = Arguments,
                           OriginalName = OriginalName,
                           Description = Description,
                           EntryType = EntryType
                       };
        }

        public override string ToString()
        {
            return string.Format("{0} - {1}", Name ?? string.Empty, Path ?? string.Empty);
        }

        #endregion Overrides
    }
}
