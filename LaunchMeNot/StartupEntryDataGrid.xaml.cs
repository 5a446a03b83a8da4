/*
 * Code-behind for a user control that lists startup entries in a data grid and turns grid input
 * into routed commands. Loading runs on a background worker and fills the EntrySource view when it
 * completes. A double-click raises Properties and the Delete key raises Delete; the edit and
 * delete handlers here change entries through LaunchMeNotBLL and then raise Refresh.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Collections.Generic;
using System.Linq;
using LaunchMeNot.Core;
using LaunchMeNot.Properties;
using System.Collections;
using System.ComponentModel;
using System;
using Galrador.UI;

namespace LaunchMeNot {
	/// <summary>
	/// Interaction logic for StartupEntryDataGrid.xaml
	/// </summary>
	public partial class StartupEntryDataGrid : UserControl {
		public StartupEntryDataGrid() {
			InitializeComponent();
		}

		public IStartupEntry SelectedEntry {
			get { return dgEntries.SelectedItem as IStartupEntry; }
		}

		public IList SelectedEntries {
			get { return dgEntries.SelectedItems; }
		}

		private void RefreshEntries(object sender, ExecutedRoutedEventArgs e) {
			var bg = new BackgroundWorker();
			bg.DoWork += (s, dwe) => {
				// Runs off the UI thread, so it only fetches and hands the list back through
				// Result without touching controls.
				dwe.Result = LaunchMeNotBLL.GetEntries(StartupEntryType.All);
			};
			bg.RunWorkerCompleted += (s, rwe) => {
				// Re-enabled on both success and failure, undoing the disable done after the
				// worker starts.
				dgEntries.IsEnabled = true;

				if (rwe.Error != null) {
					DialogBox.ShowAlert(Window.GetWindow(this), rwe.Error.Message, "Error Loading Startup Entries");
				} else if (rwe.Result is IEnumerable<IStartupEntry>) {
					var startupEntries = (IEnumerable<IStartupEntry>)rwe.Result;
					CollectionViewSource cvs = (CollectionViewSource)FindResource("EntrySource");
					// ToList takes a snapshot, so the view binds to a fixed list rather than a
					// lazily evaluated query.
					cvs.Source = startupEntries.ToList();
				}
			};
			bg.RunWorkerAsync();

			// The completion handler runs on the UI thread only after this method returns, so
			// disabling after starting the worker cannot undo a finished load; requery makes
			// commands re-check CanExecute against the disabled grid.
			dgEntries.IsEnabled = false;
			CommandManager.InvalidateRequerySuggested();
		}

		private void dgCell_MouseDoubleClick(object sender, MouseButtonEventArgs e) {
			var dgCell = sender as DataGridCell;
			if (dgCell == null) return;

			// The cell's DataContext is its row item, passed as the command parameter.
			ApplicationCommands.Properties.Execute(dgCell.DataContext, this);
		}

		private void dgEntries_PreviewKeyDown(object sender, KeyEventArgs e) {
			if (e.Key == Key.Delete) {
				List<IStartupEntry> entries = new List<IStartupEntry>();
				foreach (object obj in dgEntries.SelectedItems) {
					if (obj is IStartupEntry)
						entries.Add((IStartupEntry)obj);
				}
				// Handled stops the grid's own Delete handling, so removal goes only through the
				// command and its prompt.
				ApplicationCommands.Delete.Execute(entries, this);
				e.Handled = true;
			}
		}

		/// <summary>
		/// Edits a copy of the entry the command carries (or the selected one) and saves it to its store.
		/// </summary>
		private void EditEntries(object sender, ExecutedRoutedEventArgs e) {
			// Needs either an entry as parameter or a selected row; the dialog edits a clone, not
			// the grid's object.
			var entry = (e.Parameter as IStartupEntry) ?? SelectedEntry;
			var winAddEntry = new WinAddEntry(entry.Clone()) { Owner = Window.GetWindow(this) };
			if (winAddEntry.ShowDialog() == true) {
				try {
					LaunchMeNotBLL.EditStartupEntry(winAddEntry.SelectedEntry);
				} catch (Exception ex) {
					DialogBox.ShowAlert(Window.GetWindow(this), ex.Message, I18nUtils.GetString("Errors", "ErrorSavingNameFmt", entry.Name));
				}
				// Refresh is raised even when saving failed.
				NavigationCommands.Refresh.Execute(null, this);
			}
		}

		/// <summary>
		/// Removes the entries the command carries (or the selected ones) once the user agrees.
		/// </summary>
		private void DeleteEntries(object sender, ExecutedRoutedEventArgs e) {
			var entries = (e.Parameter as IEnumerable<IStartupEntry>) ?? SelectedEntries.OfType<IStartupEntry>().ToList();
			// Exactly one entry gets a prompt naming it; two or more, or none, get the generic
			// prompt.
			string prompt = entries.Count() == 1
				? I18nUtils.GetString("Strings", "RemoveEntryPromptFmt", entries.First().Name)
				: I18nUtils.GetString("Strings", "RemoveEntriesPrompt");
			if (DialogBox.Show(Window.GetWindow(this), prompt, I18nUtils.GetString("Strings", "Remove"),
			                   DialogBoxType.YesNo, DialogBoxIcon.Warning, DialogBoxButton.No) == DialogBoxButton.Yes) {
				LaunchMeNotBLL.DeleteStartupEntries(entries);
				NavigationCommands.Refresh.Execute(null, this);
			}
		}
	}
}
