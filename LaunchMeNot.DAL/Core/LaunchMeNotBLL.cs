using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.Win32;
using System.IO;
using System.Reflection;
using System.ComponentModel;
using System.Threading;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Lime49;
using LaunchMeNot.DAL;
using Lime49.Exceptions;

namespace LaunchMeNot.Core
{
	public class LaunchMeNotBLL
	{
		#region "Private Members"
		/// <summary>
		/// Gets the full path of the assembly, including the filename
		/// </summary>
		/// <returns></returns>
		private static string GetAppPath()
		{
			return Assembly.GetEntryAssembly().Location;
		}

		#region Special Folders
		[DllImport("shell32.dll")]
		private static extern bool SHGetSpecialFolderPath(IntPtr hwndOwner, [Out] StringBuilder lpszPath, int nFolder, bool fCreate);
		#endregion
		#endregion

		#region "Public Members"
		#region "Path Retrieval Methods"
		/// <summary>
		/// Returns human-readable paths for StartupEntryTypes
		/// </summary>
		/// <param name="entryType"></param>
		/// <returns></returns>
		public static string GetPath(StartupEntryType entryType)
		{
			string path;
			switch (entryType)
			{
				case StartupEntryType.AllUsersStartmenu:
					path = GetAllUsersStartMenuPath();
					break;
				case StartupEntryType.CurrentUserRun:
					// Only the subkey is returned, with no hive. The LocalMachine case below has
					// the same text, and callers choose the hive separately.
					path = @"Software\Microsoft\Windows\CurrentVersion\Run";
					break;
				case StartupEntryType.CurrentUserStartmenu:
					path = Environment.GetFolderPath(Environment.SpecialFolder.Startup);
					break;
				case StartupEntryType.LaunchMeNot:
					path = DALConfigurationManager.FilePath;
					break;
				case StartupEntryType.LocalMachineRun:
					path = @"Software\Microsoft\Windows\CurrentVersion\Run";
					break;
				default:
					path = string.Empty;
					break;
			}

			return path;
		}

		private static string GetAllUsersStartMenuPath()
		{
			StringBuilder path = new StringBuilder(260);
			// 0x0018 is the CSIDL value passed for this folder. The buffer holds 260 characters,
			// and the result is empty if the call fails.
			SHGetSpecialFolderPath(System.IntPtr.Zero, path, 0x0018, false);

			return path.ToString();
		}
		#endregion

		#region "StartupEntry Manipulation - Creation Modification"
		/// <summary>
		/// Returns null for None or for combined flags. Callers that do not check for null will
		/// throw on those values.
		/// </summary>
		public static IEntryStore GetStore(StartupEntryType entryType)
		{
			IEntryStore startupStore = null;

			switch (entryType)
			{
				case StartupEntryType.AllUsersStartmenu:
					startupStore = new DirectoryStore(StartupEntryType.AllUsersStartmenu);
					break;
				case StartupEntryType.CurrentUserRun:
				case StartupEntryType.LocalMachineRun:
					startupStore = new RegistryStore(entryType);
					break;
				case StartupEntryType.CurrentUserStartmenu:
					startupStore = new DirectoryStore(StartupEntryType.CurrentUserStartmenu);
					break;
				case StartupEntryType.LaunchMeNot:
					startupStore = DALConfigurationManager.LaunchMeNotStore;
					break;
			}

			return startupStore;
		}

		/// <summary>
		/// Activates entries
		/// </summary>
		/// <param name="entriesToLaunch"></param>
		/// <param name="refreshFrequency"></param>
		/// <param name="worker"></param>
		public static void AutoLaunch(IEnumerable<PendingLaunchMeNotEntry> entriesToLaunch, int refreshFrequency, BackgroundWorker worker)
		{
			// Log messages
			StringBuilder logMessage = new StringBuilder(string.Format("\n----Starting AutoLaunch {0} {1}@{2}----\n",
				DateTime.Now.ToString("R"), Environment.UserName, Environment.MachineName));

			logMessage.Append(string.Format("{0} entries to launch, {1}\n",
				entriesToLaunch.Count(), (CoreConfigurationManager.AllowCancelAutoLaunch ? "abort allowed" : "abort not allowed")));

			// Each entry adds an equal share of 100, so with 4 entries progress goes 25, 50, 75,
			// 100. If the list is empty the division yields infinity, but the loop never runs, so
			// no progress is ever reported.
			double progressPerEntry = 100d / entriesToLaunch.Count();
			double totalProgress = 0;

			foreach (PendingLaunchMeNotEntry entry in entriesToLaunch)
			{
				// Quit launching anything else if the BackgroundWorker
				// thread reported that it needs to cancel
				if (worker != null)
				{ 
					if (worker.CancellationPending)
					{
						logMessage.Append(string.Format("----Launch Aborted at {0}----\n\n", DateTime.Now.ToString("R")));
						break;
					} 
				}

				logMessage.Append(string.Format("Waiting {0} seconds before starting {1} ({2})\n", entry.LaunchDelay, entry.Name, entry.FullPath));
				entry.LaunchDelayRemaining = entry.LaunchDelay;

				// Wait the specified amount of time if LaunchDelay is nonzero
				if (entry.LaunchDelay == 0)
				{
					try
					{
						System.Diagnostics.Process.Start(new ProcessStartInfo(entry.Path, entry.Arguments));
						entry.IsLaunched = true;

					}
					catch (Exception ex)
					{
						entry.ErrorMessage = ex.Message;
						logMessage.Append(string.Format("Error starting {0}: {1}\n", entry.Name, ex.Message));
					}
					
				}
				else
				{
					bool aborted = false;

					// This needs to perform the launch rather than just sleeping 
					//until the timer expires in case the user closes the app
					while (entry.LaunchDelayRemaining > 0)
					{
						// Update the UI every refreshFrequency milliseconds
						Thread.Sleep(refreshFrequency);
						// Each tick subtracts refreshFrequency in seconds, clamped at 0 so the
						// loop ends. For example, 250 ms takes 0.25 off, so a 1-second countdown
						// ends after four ticks.
						entry.LaunchDelayRemaining = Math.Max(entry.LaunchDelayRemaining - refreshFrequency / 1000d, 0);

						// Quit launching anything else if the BackgroundWorker
						// thread reported that it needs to cancel
						if (worker != null)
						{
							if (worker.CancellationPending)
							{
								logMessage.Append(string.Format("----Launch Aborted at {0}----\n\n", DateTime.Now.ToString("R")));
								aborted = true;
								break;
							} 
						}
						
					}

					// A cancel during the countdown stops the whole run before this entry starts.
					// No progress is reported for it.
					if (aborted)
					{
						break;
					}

					try
					{
						System.Diagnostics.Process.Start(new ProcessStartInfo(entry.Path, entry.Arguments));
						entry.IsLaunched = true;

					}
					catch (Exception ex)
					{
						entry.ErrorMessage = ex.Message;
						logMessage.Append(string.Format("Error starting {0}: {1}\n", entry.Name, ex.Message));
					}
				}

				// Progress advances even when Process.Start failed, so failed entries still count
				// toward 100.
				totalProgress += progressPerEntry;
				if (worker != null)
				{
					// Convert.ToInt32 rounds the running double, so shares like 33.33 add up to
					// 100 at the last entry.
					worker.ReportProgress(Convert.ToInt32(totalProgress), entry);
				}

			}

			// Only mark the launch as completed if it wasn't aborted
			if (worker == null || !worker.CancellationPending)
			{
				logMessage.Append(string.Format("----Launch Completed at {0}----\n\n", DateTime.Now.ToString("R")));
			}

			// Write to the log file
			if (CoreConfigurationManager.AutoLaunchLog)
			{
				string createPath = Lime49.Utils.GetApplicationPath();
				string logPath = null;

				if (!string.IsNullOrEmpty(CoreConfigurationManager.AutoLaunchLogPath))
				{
					// The log path is defined in the config
					if (CoreConfigurationManager.AutoLaunchLogPath.ToLowerInvariant().Contains("%appdir%"))
					{
						// The whole configured path is lower-cased before %appdir% is substituted,
						// not just the token. Any other casing in the configured path is lost.
						logPath = CoreConfigurationManager.AutoLaunchLogPath.ToLowerInvariant().Replace("%appdir%", createPath);
					}
					else
					{
						logPath = CoreConfigurationManager.AutoLaunchLogPath;
					}
				}

				// If there are any errors in the configuration value, just put the log in the application
				// directory
				if (string.IsNullOrEmpty(logPath))
				{
					// This default is used when no path is configured, or when the configured
					// value cannot produce a path.
					logPath = Path.Combine(createPath, "autolaunch.log");
				}

				// The StreamWriter opens the log in append mode, so each run adds a block after
				// the previous ones. If the directory cannot be written, the exception leaves
				// AutoLaunch after all launches have been done.
				using (StreamWriter writer = new StreamWriter(logPath, true, Encoding.UTF8))
				{
					writer.Write(logMessage.ToString());
				}
			}
		}

		/// <summary>
		/// Checks which stores contain an entry that autolaunches LaunchMeNot
		/// </summary>
		/// <returns>Returns the stores in which an autolaunch entry was found</returns>
		public static StartupEntryType IsLaunchMeNotInstalled()
		{
			// The result is a set of flags, with one bit for each store where a matching entry was
			// found. None means no store matched.
			StartupEntryType storesChecked = StartupEntryType.None;
			string appPath = GetAppPath();
			// Select any entries for the filename or containing "LaunchMeNot" since they were probably all created
			// by the user
			try
			{
				IEntryStore lmRunStore = GetStore(StartupEntryType.LocalMachineRun);
				IEnumerable<IStartupEntry> lmRunEntries = lmRunStore.GetStartupEntries();
				// An entry matches if its path equals this executable, ignoring case, or if its
				// name contains "LaunchMeNot". The name check is case-sensitive, so entries the
				// user named this way are treated as this program's too.
				IEnumerable<IStartupEntry> thisEntry =
					lmRunEntries.Where(n => n.Path.Equals(appPath, StringComparison.InvariantCultureIgnoreCase) || n.Name.Contains("LaunchMeNot"));

				if (thisEntry.Any())
				{
					storesChecked |= StartupEntryType.LocalMachineRun;
				}
			}
			catch { }

			try
			{
				IEntryStore cuRunStore = GetStore(StartupEntryType.CurrentUserRun);
				IEnumerable<IStartupEntry> cuRunEntries = cuRunStore.GetStartupEntries();
				IEnumerable<IStartupEntry> thisEntry =
					cuRunEntries.Where(n => n.Path.Equals(appPath, StringComparison.InvariantCultureIgnoreCase) || n.Name.Contains("LaunchMeNot"));

				if (thisEntry.Any())
				{
					storesChecked |= StartupEntryType.CurrentUserRun;
				}
			}
			catch { }

			try
			{
				IEntryStore cuStartmenuStore = GetStore(StartupEntryType.CurrentUserStartmenu);
				IEnumerable<IStartupEntry> cuStartmenuEntries = cuStartmenuStore.GetStartupEntries();
				IEnumerable<IStartupEntry> thisEntry =
					cuStartmenuEntries.Where(n => n.Path.Equals(appPath, StringComparison.InvariantCultureIgnoreCase) || n.Name.Contains("LaunchMeNot"));

				if (thisEntry.Any())
				{
					storesChecked |= StartupEntryType.CurrentUserStartmenu;
				}
			}
			catch { }

			try
			{
				IEntryStore auStartmenuStore = GetStore(StartupEntryType.AllUsersStartmenu);
				IEnumerable<IStartupEntry> auStartmenuEntries = auStartmenuStore.GetStartupEntries();
				IEnumerable<IStartupEntry> thisEntry =
					auStartmenuEntries.Where(n => n.Path.Equals(appPath, StringComparison.InvariantCultureIgnoreCase) || n.Name.Contains("LaunchMeNot"));

				if (thisEntry.Any())
				{
					storesChecked |= StartupEntryType.AllUsersStartmenu;
				}
			}
			catch { }

			return storesChecked;
		}

		/// <summary>
		/// Sets autolaunching to the requested stores, removing any existing autolaunch entries first
		/// </summary>
		/// <param name="requiredType">The stores in which autolaunching should be enabled</param>
		public static void ToggleAutoLaunch(StartupEntryType requiredType)
		{
			// Every existing entry is removed before the requested ones are added. This makes the
			// call a full replacement, so flags left out of requiredType end up with no entry.
			StartupEntryType installedStores = IsLaunchMeNotInstalled();
			MultipleException errors = new MultipleException();

			// If it's installed remove existing entries.  This is a bit funky because of the lack of an easy way to
			// perform an update but I want to hold any existing new entries till the last batch of deletes to avoid
			// unnecessary repeated work
			if (installedStores != StartupEntryType.None)
			{
				// Clean up if it's on but shouldn't be
				DisableAutoLaunch();

				// A store that still reports an entry could not be cleaned
				if (IsLaunchMeNotInstalled() != StartupEntryType.None)
					errors.Exceptions.Add(new Exception("Failed to remove the existing autolaunch entries"));
			}

			IStartupEntry appEntry;
			IEntryStore store;
			string appPath = GetAppPath();

			// Each store is attempted independently. A failure is recorded and the remaining
			// stores are still tried; all failures are thrown together at the end.
			try
			{
				// They've requested for it to be referened in the 
				// Current User's startup menu
				if ((requiredType & StartupEntryType.CurrentUserStartmenu) == StartupEntryType.CurrentUserStartmenu)
				{
					store = new DirectoryStore(StartupEntryType.CurrentUserStartmenu);
					// The "-l" argument is passed to every autolaunch entry this method creates,
					// whatever the store.
					appEntry = new ShellShortcut("LaunchMeNot AutoLaunch", appPath, "-l");
					store.AddStartupEntry(appEntry);
				}

			}
			catch (Exception ex)
			{
				errors.Exceptions.Add(new Exception("Failed to add to current user startup", ex));
			}

			try
			{
				// They've requested for it to be referened in the 
				// All Users startup menu
				if ((requiredType & StartupEntryType.AllUsersStartmenu) == StartupEntryType.AllUsersStartmenu)
				{
					store = new DirectoryStore(StartupEntryType.AllUsersStartmenu);
					appEntry = new ShellShortcut("LaunchMeNot AutoLaunch", appPath, "-l");
					store.AddStartupEntry(appEntry);
				}
			}
			catch (Exception ex)
			{
				errors.Exceptions.Add(new Exception("Failed to add to all users startup", ex));
			}	

			try
			{
				// They've requested for it to be referenced in the
				// Current User's registry startup
				if ((requiredType & StartupEntryType.CurrentUserRun) == StartupEntryType.CurrentUserRun)
				{
					store = new RegistryStore(StartupEntryType.CurrentUserRun);
					appEntry = new RegistryShortcut("LaunchMeNot AutoLaunch", appPath, "-l");
					store.AddStartupEntry(appEntry);
				}
			}
			catch (Exception ex)
			{
				errors.Exceptions.Add(new Exception("Failed to add to current user registry startup", ex));
			}

			try
			{
				// They've requested for it to be referenced in the 
				// Local Machine's registry startup
				if ((requiredType & StartupEntryType.LocalMachineRun) == StartupEntryType.LocalMachineRun)
				{
					store = new RegistryStore(StartupEntryType.LocalMachineRun);
					appEntry = new RegistryShortcut("LaunchMeNot AutoLaunch", appPath, "-l");
					store.AddStartupEntry(appEntry);
				}
			}
			catch (Exception ex)
			{
				errors.Exceptions.Add(new Exception("Failed to add to local machine registry startup", ex));
			}

			if (errors.Exceptions.Any())
			{
				// Stores that succeeded keep their new entries even when this throws.
				throw errors;
			}
		}

		/// <summary>
		/// This uses the same match as IsLaunchMeNotInstalled, so every entry that method reports
		/// is removed here. Failures in a store are not thrown here; ToggleAutoLaunch reports an
		/// entry that is left.
		/// </summary>
		private static void DisableAutoLaunch()
		{
			IEntryStore store;
			IEnumerable<IStartupEntry> entries;
			string appPath = GetAppPath();

			try 
			{
				// The hive is given explicitly because GetPath returns the same Run subkey text
				// for both the LocalMachine and CurrentUser types.
				store = new RegistryStore(Microsoft.Win32.RegistryHive.LocalMachine, GetPath(StartupEntryType.LocalMachineRun));
				IList<IStartupEntry> entriesToDelete = store.GetStartupEntries();
				entries = entriesToDelete.Where(n => n.Path.Equals(appPath, StringComparison.InvariantCultureIgnoreCase) || n.Name.Contains("LaunchMeNot"));
				if (entries.Any())
				{
					store.DeleteStartupEntries(entries);
				}
			}
			catch { }

			try 
			{
				store = new RegistryStore(Microsoft.Win32.RegistryHive.CurrentUser, GetPath(StartupEntryType.CurrentUserRun));
				IList<IStartupEntry> entriesToDelete = store.GetStartupEntries();
				entries = entriesToDelete.Where(n => n.Path.Equals(appPath, StringComparison.InvariantCultureIgnoreCase) || n.Name.Contains("LaunchMeNot"));
				if (entries.Any())
				{
					store.DeleteStartupEntries(entries);
				}
			}
			catch { }
			
			try 
			{
				store = new DirectoryStore(StartupEntryType.CurrentUserStartmenu);
				IList<IStartupEntry> entriesToDelete = store.GetStartupEntries();
				entries = entriesToDelete.Where(n => n.Path.Equals(appPath, StringComparison.InvariantCultureIgnoreCase) || n.Name.Contains("LaunchMeNot"));
				if (entries.Any())
				{
					store.DeleteStartupEntries(entries);
				}
			}
			catch { }
			try 
			{
				store = new DirectoryStore(StartupEntryType.AllUsersStartmenu);
				IList<IStartupEntry> entriesToDelete = store.GetStartupEntries();
				entries = entriesToDelete.Where(n => n.Path.Equals(appPath, StringComparison.InvariantCultureIgnoreCase) || n.Name.Contains("LaunchMeNot"));
				if (entries.Any())
				{
					store.DeleteStartupEntries(entries);
				}
			}
			catch { }
		}

		/// <summary>
		/// Adds startup entries to LaunchMeNot
		/// </summary>
		/// <param name="entries"></param>
		public static void AddStartupEntries(IEnumerable<IStartupEntry> entries)
		{
			// Entries are grouped by EntryType so that each store receives one batch call. Entries
			// whose type matches no case are dropped silently.
			StartupEntryCollection entryCollection = FilterEntries(entries);
			IEntryStore entryStore;

			// Save AllUsersStartmenu entries
			if (entryCollection.AllUsersStartmenu.Any())
			{
				entryStore = GetStore(StartupEntryType.AllUsersStartmenu);
				entryStore.AddStartupEntries(entryCollection.AllUsersStartmenu);
			}

			// Save CurrentUserStartmenu entries
			if (entryCollection.CurrentUserStartmenu.Any())
			{
				entryStore = GetStore(StartupEntryType.CurrentUserStartmenu);
				entryStore.AddStartupEntries(entryCollection.CurrentUserStartmenu);
			}

			// Save CurrentUserRun entries
			if (entryCollection.CurrentUserRun.Any())
			{

				entryStore = GetStore(StartupEntryType.CurrentUserRun);
				entryStore.AddStartupEntries(entryCollection.CurrentUserRun);
			}

			// Save LocalMachineRun entries
			if (entryCollection.LocalMachineRunEntries.Any())
			{
				entryStore = GetStore(StartupEntryType.LocalMachineRun);
				entryStore.AddStartupEntries(entryCollection.LocalMachineRunEntries);
			}

			// Save LaunchMeNot entries
			if (entryCollection.LaunchMeNot.Any())
			{
				entryStore = GetStore(StartupEntryType.LaunchMeNot);
				entryStore.AddStartupEntries(entryCollection.LaunchMeNot);
			}

		}

		/// <summary>
		/// Entries whose EntryType has no store are ignored here instead of raising an error.
		/// </summary>
		public static void EditStartupEntry(IStartupEntry entry)
		{
			IEntryStore store = GetStore(entry.EntryType);

			if (store != null)
			{
				store.EditStartupEntry(entry);
			}
		}

		/// <summary>
		/// Deletes startup entries
		/// </summary>
		/// <param name="entries"></param>
		public static void DeleteStartupEntries(IEnumerable<IStartupEntry> entries)
		{
			StartupEntryCollection entryCollection = FilterEntries(entries);
			IEntryStore entryStore;

			// Delete AllUsersStartmenu entries
			if (entryCollection.AllUsersStartmenu.Any())
			{
				entryStore = GetStore(StartupEntryType.AllUsersStartmenu);
				entryStore.DeleteStartupEntries(entryCollection.AllUsersStartmenu);
			}

			// Delete CurrentUserStartmenu entries
			if (entryCollection.CurrentUserStartmenu.Any())
			{
				entryStore = GetStore(StartupEntryType.CurrentUserStartmenu);
				entryStore.DeleteStartupEntries(entryCollection.CurrentUserStartmenu);
			}

			// Delete CurrentUserRun entries
			if (entryCollection.CurrentUserRun.Any())
			{
				entryStore = GetStore(StartupEntryType.CurrentUserRun);
				entryStore.DeleteStartupEntries(entryCollection.CurrentUserRun);
			}

			// Delete LocalMachineRun entries
			if (entryCollection.LocalMachineRunEntries.Any())
			{
				entryStore = GetStore(StartupEntryType.LocalMachineRun);
				entryStore.DeleteStartupEntries(entryCollection.LocalMachineRunEntries);
			}

			// Delete LaunchMeNot entries
			if (entryCollection.LaunchMeNot.Any())
			{
				entryStore = GetStore(StartupEntryType.LaunchMeNot);
				entryStore.DeleteStartupEntries(entryCollection.LaunchMeNot);
			}
		}

		/// <summary>
		/// Converts an entry from one type to another
		/// </summary>
		/// <param name="entry"></param>
		/// <param name="targetType"></param>
		public static void ConvertEntry(IStartupEntry entry, StartupEntryType targetType)
		{
			// Most likely an automation error
			if (entry.EntryType == targetType)
			{
				return;
			}

			IEntryStore targetStore = GetStore(targetType);
			IStartupEntry targetEntry = null;

			// Convert it to the new type
			switch (targetType)
			{
				case StartupEntryType.AllUsersStartmenu:
				case StartupEntryType.CurrentUserStartmenu:
					targetEntry = new ShellShortcut(entry);
					break;
				case StartupEntryType.CurrentUserRun:
				case StartupEntryType.LocalMachineRun:
					targetEntry = new RegistryShortcut(entry);
					break;
				case StartupEntryType.LaunchMeNot:
					// This will allow any converted items to automatically
					// Hit the bottom of the launch list
					int currentMaxOrder = ((XMLStore)targetStore).GetMaxLaunchOrder();
					targetEntry = new LaunchMeNotEntry(entry) { LaunchOrder = currentMaxOrder + 1 };
					break;
				default:
					throw new ArgumentException(string.Format("Unsupported conversion type: {0}", targetType.ToString()));
			}

			// Make a double-shot at adding the entry, since, unlike deletes, I can't bulk
			// operate when the entries don't have the same naming context. Okay, I mean, not 
			// without some wizardry that I'm too lazy to study up on.			
			try
			{
				targetStore.AddStartupEntry(targetEntry);
			}
			catch (LaunchMeNotException ex)
			{
				// The name is already defined in the target store
				if (ex.Code == 650)
				{
					// Move the name to the next free number and write it
					IEnumerable<IStartupEntry> existingEntries = targetStore.GetStartupEntries();
					IEnumerable<string> targetEntryNames = existingEntries.Select(e => e.Name);
					targetEntry.Name = Utils.GetNextAvailableName(targetEntry.Name, targetEntryNames);

					targetStore.AddStartupEntry(targetEntry);
				}
				else
				{
					throw;
				}
			}

			// Delete the first entry
			IEntryStore originStore = GetStore(entry.EntryType);

			if (originStore != null)
			{
				originStore.DeleteStartupEntry(entry);
			}
		}

		/// <summary>
		/// Returns all startup entries found in the supplied types
		/// </summary>
		/// <param name="types"></param>
		/// <returns></returns>
		public static IEnumerable<IStartupEntry> GetEntries(StartupEntryType types)
		{
			// Results are returned in this fixed store order: all-users menu, current-user menu,
			// current-user Run, local-machine Run, then LaunchMeNot.
			List<IStartupEntry> entries = new List<IStartupEntry>();
			IEntryStore store;

			if ((types & StartupEntryType.AllUsersStartmenu) == StartupEntryType.AllUsersStartmenu)
			{
				store = GetStore(StartupEntryType.AllUsersStartmenu);
				IList<IStartupEntry> auEntries = store.GetStartupEntries();
				foreach (IStartupEntry entry in auEntries)
				{
					// The store's type is stamped on each entry so that later calls grouping by
					// EntryType can send it back to the same store.
					entry.EntryType = StartupEntryType.AllUsersStartmenu;
				}
				entries.AddRange(auEntries);
			}

			if ((types & StartupEntryType.CurrentUserStartmenu) == StartupEntryType.CurrentUserStartmenu)
			{
				store = GetStore(StartupEntryType.CurrentUserStartmenu);
				IList<IStartupEntry> cuEntries = store.GetStartupEntries();
				foreach (IStartupEntry entry in cuEntries)
				{
					entry.EntryType = StartupEntryType.CurrentUserStartmenu;
				}

				entries.AddRange(cuEntries);
			}

			if ((types & StartupEntryType.CurrentUserRun) == StartupEntryType.CurrentUserRun)
			{
				store = GetStore(StartupEntryType.CurrentUserRun);
				IList<IStartupEntry> cuRunEntries = store.GetStartupEntries();
				foreach (IStartupEntry entry in cuRunEntries)
				{
					entry.EntryType = StartupEntryType.CurrentUserRun;
				}

				entries.AddRange(cuRunEntries);
			}

			if ((types & StartupEntryType.LocalMachineRun) == StartupEntryType.LocalMachineRun)
			{
				store = GetStore(StartupEntryType.LocalMachineRun);
				IList<IStartupEntry> runEntries = store.GetStartupEntries();
				foreach (IStartupEntry entry in runEntries)
				{
					entry.EntryType = StartupEntryType.LocalMachineRun;
				}

				entries.AddRange(runEntries);
			}

			if ((types & StartupEntryType.LaunchMeNot) == StartupEntryType.LaunchMeNot)
			{
				store = GetStore(StartupEntryType.LaunchMeNot);
				IList<IStartupEntry> lmEntries = store.GetStartupEntries();
				foreach (IStartupEntry entry in lmEntries)
				{
					entry.EntryType = StartupEntryType.LaunchMeNot;
				}

				entries.AddRange(lmEntries);
			}

			return entries;
		}
		#endregion

		#region "Helpers"
		/// <summary>
		/// Filters entries into multiple collections
		/// </summary>
		/// <param name="entries"></param>
		/// <returns></returns>
		private static StartupEntryCollection FilterEntries(IEnumerable<IStartupEntry> entries)
		{
			List<IStartupEntry> allUsersStartmenuEntries = new List<IStartupEntry>();
			List<IStartupEntry> currentUserStartmenuEntries = new List<IStartupEntry>();
			List<IStartupEntry> localMachineRunEntries = new List<IStartupEntry>();
			List<IStartupEntry> currentUserRunEntries = new List<IStartupEntry>();
			List<IStartupEntry> launchMeNotEntries = new List<IStartupEntry>();

			//Categorize the entries
			foreach (IStartupEntry entry in entries)
			{
				switch (entry.EntryType)
				{
					case StartupEntryType.AllUsersStartmenu:
						allUsersStartmenuEntries.Add(entry);
						break;
					case StartupEntryType.CurrentUserStartmenu:
						currentUserStartmenuEntries.Add(entry);
						break;
					case StartupEntryType.CurrentUserRun:
						currentUserRunEntries.Add(entry);
						break;
					case StartupEntryType.LocalMachineRun:
						localMachineRunEntries.Add(entry);
						break;
					case StartupEntryType.LaunchMeNot:
						launchMeNotEntries.Add(entry);
						break;
				}
			}

			return new StartupEntryCollection(allUsersStartmenuEntries,
				currentUserStartmenuEntries, localMachineRunEntries, currentUserRunEntries,
				launchMeNotEntries);
		}

		/// <summary>
		/// Holds a categorized collection of entries
		/// </summary>
		public class StartupEntryCollection
		{
			/// <summary>
			/// Gets the list of startmenu entries added for all users
			/// </summary>
			public IEnumerable<IStartupEntry> AllUsersStartmenu { get; private set; }

			/// <summary>
			/// Gets the list of startmenu entries added for the current user
			/// </summary>
			public IEnumerable<IStartupEntry> CurrentUserStartmenu { get; private set; }

			/// <summary>
			/// Gets the list of registry entries added under HKEY_LOCAL_MACHINE
			/// </summary>
			public IEnumerable<IStartupEntry> LocalMachineRunEntries { get; private set; }

			/// <summary>
			/// Gets the list of registry entries added under HKEY_CURRENT_USER
			/// </summary>
			public IEnumerable<IStartupEntry> CurrentUserRun { get; private set; }

			/// <summary>
			/// Gets the list of entries added to LaunchMeNot's local store.
			/// </summary>
			public IEnumerable<IStartupEntry> LaunchMeNot { get; private set; }

			/// <summary>
			/// Initializes a new instance of <see cref="StartupEntryCollection" />
			/// </summary>
			/// <param name="allUsersStartmenuEntries"></param>
			/// <param name="currentUserStartmenuEntries"></param>
			/// <param name="localMachineRunEntries"></param>
			/// <param name="currentUserRunEntries"></param>
			/// <param name="launchMeNotEntries"></param>
			public StartupEntryCollection(IEnumerable<IStartupEntry> allUsersStartmenuEntries,
				IEnumerable<IStartupEntry> currentUserStartmenuEntries,
				IEnumerable<IStartupEntry> localMachineRunEntries,
				IEnumerable<IStartupEntry> currentUserRunEntries,
				IEnumerable<IStartupEntry> launchMeNotEntries)
			{
				this.AllUsersStartmenu = allUsersStartmenuEntries;
				this.CurrentUserStartmenu = currentUserStartmenuEntries;
				this.LocalMachineRunEntries = localMachineRunEntries;
				this.CurrentUserRun = currentUserRunEntries;
				this.LaunchMeNot = launchMeNotEntries;
			}
		}
		#endregion
		#endregion
	}
}
