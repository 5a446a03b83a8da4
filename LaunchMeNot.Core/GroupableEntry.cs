namespace LaunchMeNot.Core
{
    /// <summary>
    /// Pairs a startup entry with its entry type; both stay settable after construction.
    /// </summary>
    public class GroupableEntry
    {
		private StartupEntryType _entryType;
		public StartupEntryType EntryType
		{
			get { return _entryType; }
			set { _entryType = value; }
		}

		private IStartupEntry _entry;
		public IStartupEntry Entry
		{
			get { return _entry; }
			set { _entry = value; }
		}

		/// <summary>
		/// Stores both arguments unchecked, so a null entry stays null.
		/// </summary>
		public GroupableEntry(IStartupEntry entry, StartupEntryType entryType)
        {
			Entry = entry;
			EntryType = entryType;
        }
    }
}
