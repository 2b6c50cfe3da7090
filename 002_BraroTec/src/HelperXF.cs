using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

using Xamarin.Forms;

using LanraVia;
using LanraVia.Localization;

namespace BraroTec
{
	public class HelperXF
	{
		public static Page CurrentPage
		{
			get {
				// Only the main page's navigation stack is read; on an empty stack LastOrDefault
				// gives null, and the debugger break stops an attached debugger before null is
				// returned.
				var p = Application.Current.MainPage.Navigation.NavigationStack.LastOrDefault();
				if (p==null) {
					Debugger.Break();
				}
				return p;
			}
		}

		/// <summary>
		/// Runs back when the modal page is closed by the system's back button instead of its own buttons (closing).
		/// </summary>
		public static void OnModalBack(Page page, Func<bool> closing, Action back)
		{
			// Declared as null first so the lambda can refer to itself and unsubscribe after the
			// first pop of this page.
			EventHandler<ModalPoppedEventArgs> onPopped = null;
			onPopped = (s, e) =>
			{
				if (e.Modal != page) return;
				Application.Current.ModalPopped -= onPopped;
				if (!closing()) back();
			};
			Application.Current.ModalPopped += onPopped;
		}

		public static async Task Help(string title, string helptext, string wiki_chapter=null)
		{
			if (string.IsNullOrEmpty (wiki_chapter)) {
				await CurrentPage.DisplayAlert (title, helptext, AppResources.CloseButton);
				return;
			}

			// The close text is the accept button, so a false result means the Wiki button was
			// chosen.
			var r = await CurrentPage.DisplayAlert (title, helptext, AppResources.CloseButton, "Wiki");
			if (!r)
			{
				Uri uri = new Uri(string.Format(PlatformDependant.WikiBase, AppResources.ResourceLanguage, wiki_chapter));
				Device.OpenUri(uri);
			}
		}

		public static void Message(string message, string title="")
		{
			try
			{
				if (Application.Current==null) {
					return;
				}

				// The page is taken before the main-thread hop, and any exception thrown here is
				// swallowed, so the message is dropped.
				var p=CurrentPage;
				Device.BeginInvokeOnMainThread(() => {p.DisplayAlert(title, message, AppResources.DialogOk);});
			}
			catch (Exception)
			{
			}
		}

		public static void Todo(string message)
		{
			Message(message, "Todo..");
		}

		public static void ShowToast(string message)
		{
			Message(message, "Toast");
		}

		public static void ShowExceptionMessage(Exception ex, bool incl_stacktrace=true, string title="")
		{
			Message (HelperX.CreateExeptionMessage(ex, incl_stacktrace, title), title);
		}

		public static double ButtonSize
		{
			get { return Device.OnPlatform<double>(45, 55, 55);} // iOS, Android, WinPhone
		}

		public static double ButtonListSize
		{
			get { return Device.OnPlatform<double>(30, 50, 44);} // iOS, Android, WinPhone
		}

		/// <summary>
		/// For example, on iOS "Save" becomes "buttons/save.png", on Android "buttons/Save" becomes
		/// "save.png", and on Windows "Save" becomes "assets/buttons/Save.png"; other platforms
		/// return the name unchanged.
		/// </summary>
		public static string IconFileName(string icon)
		{
			if (Device.OS==TargetPlatform.iOS)
			{
				if (!icon.Contains("/")) {
					icon="buttons/"+icon;
				}
				return icon.ToLower() + ".png";
			}

			if (Device.OS==TargetPlatform.Android)
			{
				if (!icon.Contains(".")) {
					icon += ".png";
				}
				if (icon.Contains("/")) {
					icon=Path.GetFileName(icon);
				}
				return icon.ToLower();
			}

			if (Device.OS==TargetPlatform.Windows)
			{
				if (!icon.Contains("/")) {
					icon="assets/buttons/" + icon;
				} else {
					icon="assets/" + icon;
				}
				if (!icon.Contains(".")) {
					icon += ".png";
				}
				return icon;
			}

			return icon;
		}
	}
}
