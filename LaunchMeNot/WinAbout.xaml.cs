using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Navigation;
using System.Diagnostics;
using Galrador;

namespace LaunchMeNot
{
	public partial class WinAbout : Window
	{
		public WinAbout()
		{
			InitializeComponent();
		}

		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			lblVersion.Text = Lime49.Utils.GetVersion().ToString();
            lblDate.Text = Utils.RetrieveLinkerTimestamp().ToUniversalTime().ToString("d/MM/yyyy HH:mm") + " UTC";
            // Math.Max keeps the end year at 2010 or later, so a clock reading 2008 still shows
            // "2009-2010".
            txtCopyright.Text = string.Format("Copyright ©2009-{0} Sam Porter", Math.Max(DateTime.Now.Year, 2010));
		}

		private void OpenURL(object sender, RequestNavigateEventArgs e)
		{
			string url = e.Uri.ToString();

			// Empty URIs are skipped rather than passed to Process.Start.
			if (url.Length > 0)
			{
				Process.Start(url);
			}
		}

		private void hnorleto_MouseDown(object sender, MouseEventArgs e)
		{
			// Any held modifier counts, and nothing here restores the first image.
			if (Keyboard.Modifiers != ModifierKeys.None)
			{
				imgLogo.Source = new BitmapImage(new Uri("pack://application:,,,/Resources/Images/hnorleto_cigar.png", UriKind.Absolute));
			}
		}
	}
}
