/*
 * Stores startup entries as string values under one registry key, opened for writing or created by
 * either constructor. Each value name is an entry name, and its data is the command line. Writes
 * go through SetValue as plain strings. Reads split each stored command line back into
 * RegistryShortcut objects stamped with this store's EntryType. Add, edit and rename first check
 * name conflicts against the live key.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using LaunchMeNot.Core;
using System.Linq;

namespace LaunchMeNot.DAL
{
	public class RegistryStore : IEntryStore
	{
        /// <summary>
        /// The base registry key (HKCU or HKLM).
        /// </summary>
        public RegistryKey BaseKey
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the entry type this Registry key contains.
        /// </summary>
        public StartupEntryType EntryType
        {
            get;
            private set;
        }

        /// <summary>
        /// Construct a registry store from the registry path defined in LMN.
        /// </summary>
        public RegistryStore(StartupEntryType entryType)
        {
            // The subkey path comes from the shared lookup, so the constructor only has to choose
            // the hive.
            string path = LaunchMeNotBLL.GetPath(entryType);

            RegistryKey key;

            // Only the two Run entry types map to a hive here; any other type throws before any
            // key is opened.
            switch (entryType)
            {
                case StartupEntryType.CurrentUserRun:
                    key = Registry.CurrentUser;
                    break;
                case StartupEntryType.LocalMachineRun:
                    key = Registry.LocalMachine;
                    break;
                default:
                    throw new ArgumentException("Only HKLM and HKCU keys are supported by this store.");
            }

            this.EntryType = entryType;
            // The key is opened writable because later calls set and delete values; if it is
            // absent, it is created.
            this.BaseKey = key.OpenSubKey(path, true) ?? key.CreateSubKey(path);

            if (this.BaseKey == null)
            {
                throw new Exception(I18nUtils.GetString("Errors", "CouldNotOpenRegistryKey"));
            }
        }

        /// <summary>
        /// Constructor that builds from the given hive and subkey name. 
        /// </summary>
        /// <param name="hive">The base key</param>
        /// <param name="baseKeyName">The subkey name</param>
        public RegistryStore(RegistryHive hive, string baseKeyName)
        {
            RegistryKey key;
            switch (hive)
            {
                case RegistryHive.CurrentUser:
                    key = Registry.CurrentUser;
                    break;
                case RegistryHive.LocalMachine:
                    key = Registry.LocalMachine;
                    break;
                case RegistryHive.ClassesRoot:
                    key = Registry.ClassesRoot;
                    break;
                case RegistryHive.CurrentConfig:
                    key = Registry.CurrentConfig;
                    break;
                case RegistryHive.DynData:
                    key = Registry.DynData;
                    break;
                case RegistryHive.PerformanceData:
                    key = Registry.PerformanceData;
                    break;
                case RegistryHive.Users:
                    key = Registry.Users;
                    break;
                default:
                    throw new ArgumentException("Invalid hive");
            }

            // EntryType is not set by this constructor, so it keeps its default value, which
            // GetStartupEntries then copies onto every entry it reads.
            this.BaseKey = key.OpenSubKey(baseKeyName, true) ?? key.CreateSubKey(baseKeyName);

            if (this.BaseKey == null)
            {
                throw new Exception(I18nUtils.GetString("Errors", "CouldNotOpenRegistryKey"));
            }
        }

		public void AddStartupEntry(IStartupEntry entry)
		{
			// Checking here as well gives the same error for a single entry before the batch path
			// runs.
			if (this.BaseKey.GetValue(entry.Name, null) != null)
				throw new LaunchMeNotException(650, I18nUtils.GetString("Errors", "EntryNameExistsFmt", entry.Name));
            
            this.AddStartupEntries(new[] { entry });
		}

        public void AddStartupEntries(IEnumerable<IStartupEntry> entries)
        {
            // Cast is lazy, so a non-RegistryShortcut entry throws InvalidCastException during the
            // conflict scan below, before anything is written.
            var registryEntries = entries.Cast<RegistryShortcut>();

            // The whole batch is scanned before any SetValue, so a name clash throws with no
            // values written; the sequence is enumerated twice.
            var match = registryEntries.FirstOrDefault(e => this.BaseKey.GetValue(e.Name) != null);
            if (match != null)
                throw new LaunchMeNotException(650, I18nUtils.GetString("Errors", "EntryNameExistsFmt", match.Name));

            foreach (var entry in registryEntries)
            {
                this.BaseKey.SetValue(entry.Name, entry.SafeFullPath, RegistryValueKind.String);
            }
        }

		public void EditStartupEntry(IStartupEntry entry)
		{
			var regEntry = entry as RegistryShortcut;
			if (regEntry == null)
				throw new ArgumentException("Only Registry Entries can be stored here.");

			// A rename frees the old value name only after checking the new one is free; a failed
			// check throws before anything is deleted. An empty OriginalName means no rename, so
			// the value is overwritten in place. A change of letter case alone finds the entry's
			// own value, which is no conflict.
			if (!string.IsNullOrEmpty(regEntry.OriginalName) && regEntry.OriginalName != regEntry.Name)
			{
				var conflict = this.BaseKey.GetValue(entry.Name);
				if (conflict != null && !string.Equals(regEntry.OriginalName, regEntry.Name, StringComparison.OrdinalIgnoreCase))
					throw new LaunchMeNotException(650, I18nUtils.GetString("Errors", "EntryNameExistsFmt", entry.Name));

				// DeleteValue without the throw flag raises an exception if the old value name no
				// longer exists.
				this.BaseKey.DeleteValue(regEntry.OriginalName);
			}

            // When there is no rename, or after the old name is removed, this overwrites or
            // creates the value under the current name.
            this.BaseKey.SetValue(entry.Name, regEntry.SafeFullPath, RegistryValueKind.String);
		}

		public void DeleteStartupEntry(IStartupEntry entry)
		{
			this.DeleteStartupEntries(new[] { entry });
		}

        public void DeleteStartupEntries(IEnumerable<IStartupEntry> entries)
        {
            foreach (var entry in entries)
            {
                // Passing false means a name that is already gone is ignored instead of throwing.
                this.BaseKey.DeleteValue(entry.Name, false);
            }
        }

		public IList<IStartupEntry> GetStartupEntries()
		{
            var results = new List<IStartupEntry>();

			var names = this.BaseKey.GetValueNames();
			foreach (var name in names)
			{
				// This skips the unnamed default value (an empty name) and any name made only of
				// whitespace.
				if (name.Trim().Length == 0)
					continue;

				// Convert.ToString turns non-string data into text, and a null result becomes
				// empty, which is skipped next.
				var value = Convert.ToString(this.BaseKey.GetValue(name));
				if (string.IsNullOrEmpty(value))
					continue;

				// The stored command line is split into a pair, whose Key and Value become the
				// shortcut's second and third constructor arguments.
				var parsedValue = Utils.SplitArguments(value);
				results.Add(new RegistryShortcut(name, parsedValue.Key, parsedValue.Value) { EntryType = this.EntryType });
			}

            return results;
		}
	}
}
