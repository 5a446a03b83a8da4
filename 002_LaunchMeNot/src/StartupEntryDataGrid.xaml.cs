using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Collections.Generic;
using System.Linq;
using LaunchMeNot.Core;
using LaunchMeNot.Properties;
using Microsoft.Windows.Controls;
using System.Collections;
using System.ComponentModel;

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
			// Runs on a worker thread, so it must not touch controls.
			bg.DoWork += (s, dwe) => {
				dwe.Result = LaunchMeNotBLL.GetEntries(StartupEntryType.All);
			};
			// Raised back on the UI thread, so controls can be updated here; re-enables the grid
			// on both success and error.
			bg.RunWorkerCompleted += (s, rwe) => {
				dgEntries.IsEnabled = true;

				if (rwe.Error != null) {
					Lime49.UI.DialogBox.ShowAlert(Window.GetWindow(this), rwe.Error.Message, "Error Loading Startup Entries");
				} else if (rwe.Result is IEnumerable<IStartupEntry>) {
					var startupEntries = (IEnumerable<IStartupEntry>)rwe.Result;
					CollectionViewSource cvs = (CollectionViewSource)FindResource("EntrySource");
					cvs.Source = startupEntries.ToList();
				}
			};
			bg.RunWorkerAsync();

			dgEntries.IsEnabled = false;
			// Makes bound commands re-check CanExecute now that the grid is disabled.
			CommandManager.InvalidateRequerySuggested();
		}

		private void dgCell_MouseDoubleClick(object sender, MouseButtonEventArgs e) {
			var dgCell = sender as DataGridCell;
			if (dgCell == null) return;

			// Routes Properties upward with the row's entry as the parameter.
			ApplicationCommands.Properties.Execute(dgCell.DataContext, this);
		}

		private void dgEntries_PreviewKeyDown(object sender, KeyEventArgs e) {
			if (e.Key == Key.Delete) {
				List<IStartupEntry> entries = new List<IStartupEntry>();
				foreach (object obj in dgEntries.SelectedItems) {
					if (obj is IStartupEntry)
						entries.Add((IStartupEntry)obj);
				}
			}
		}

		private void EditEntries(object sender, ExecutedRoutedEventArgs e) {

		}

		private void DeleteEntries(object sender, ExecutedRoutedEventArgs e) {

		}
	}
}
