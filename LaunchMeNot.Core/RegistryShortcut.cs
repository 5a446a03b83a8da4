using System.IO;

namespace LaunchMeNot.Core
{
    /// <summary>
    /// Entry read from the registry; OriginalName holds the name it was loaded under so a rename
    /// can still find the old value.
    /// </summary>
    public class RegistryShortcut : StartupEntryBase
    {
        #region Member Variables

        protected string _originalName;

        #endregion Member Variables

        /// <summary>
        /// Gets the original name of the shortcut
        /// </summary>
        public string OriginalName
        {
            get { return _originalName; }
            // Set only by constructors and Clone, so it keeps the name the entry was created with.
            private set
            {
                _originalName = value;
                OnPropertyChanged("OriginalName");
            }
        }

        #region Constructors

        /// <summary>
        /// Creates a new registry shortcut
        /// </summary>
        public RegistryShortcut() {}

        /// <summary>
        /// Creates a new registry shortcut with a specific file
        /// </summary>
        /// <param name="fileName">The file name to execute</param>
        public RegistryShortcut(string fileName)
        {
            // Unlike the base constructor, this splits the string whether or not the file exists
            // and leaves OriginalName unset. The name comes from the path alone.
            var paths = Utils.SplitArguments(fileName);
            Name = System.IO.Path.GetFileNameWithoutExtension(paths.Key);
            Path = paths.Key;
            Arguments = paths.Value;
        }

        /// <summary>
        /// Creates a new startup entry with the given name, path, and arguments
        /// </summary>
        /// <param name="name">The name to use</param>
        /// <param name="path">The base path</param>
        /// <param name="arguments">Any arguments required</param>
        public RegistryShortcut(string name, string path, string arguments)
            : this()
        {
            Name = name;
            Path = path;
            Arguments = arguments;
            _originalName = name;
        }

        /// <summary>
        /// Makes a copy of the given startup entry
        /// </summary>
        /// <param name="entry">The other entry to copy</param>
        public RegistryShortcut(IStartupEntry entry)
            : this()
        {
            // OriginalName is not copied, so a copy made from another entry counts as new.
            Name = entry.Name;
            Path = entry.Path;
            Arguments = entry.Arguments;
        }

        #endregion Constructors

        #region Overrides

        /// <summary>
        /// Clones the current entry and returns a copy
        /// </summary>
        /// <returns>A copy of the current entry</returns>
        public override IStartupEntry Clone()
        {
            return new RegistryShortcut
                       {
                           Name = Name,
                           Path = Path,
                           Arguments = Arguments,
                           EntryType = EntryType,
                           OriginalName = OriginalName
                       };
        }

        public override string ToString()
        {
            // Arguments are left out, unlike the base ToString.
            return string.Format("{0} - {1}", Name ?? string.Empty, Path ?? string.Empty);
        }

        #endregion Overrides
    }
}
