/*
 * Modal dialog that shows a message and caption, then reports the startup-entry type chosen
 * through a command and closes with a true or false result.
 */
using System;
using System.Windows;
using System.Windows.Input;
using LaunchMeNot.Core;

namespace LaunchMeNot {
	/// <summary>
	/// Interaction logic for WinChooseEntryType.xaml
	/// </summary>
	public partial class WinChooseEntryType : Window {
		public WinChooseEntryType() {
			InitializeComponent();
		}

		public WinChooseEntryType(string message, string caption)
			: this() {
			txtMessage.Text = message;
			Title = caption;
		}

		public StartupEntryType SelectedType { get; private set; }

		private void SaveSelection(object sender, ExecutedRoutedEventArgs e) {
			// The command parameter must be an enum member name; a null parameter becomes an empty
			// string, which Enum.Parse rejects by throwing.
			SelectedType = (StartupEntryType)Enum.Parse(typeof(StartupEntryType), (e.Parameter ?? string.Empty).ToString());
			DialogResult = true;
		}

		private void CloseWindow(object sender, ExecutedRoutedEventArgs e) {
			DialogResult = false;
		}
	}

}
