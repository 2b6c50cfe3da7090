/*
 * UI controls adjusted for the UWP platform. In the UWP mobile dark theme, EntryEx is white on
 * black and inverts while focused, and EditorEx is black on white. ActivityIndicatorEx starts
 * hidden and is widened to 100 on UWP.
 */
using Xamarin.Forms;
using LanraVia;

namespace BraroTec.Helper
{
	public class EntryEx : Entry
	{
		public EntryEx()
		{
            if (PlatformDependant.IsUWPMobileDarkTheme)
            {
                BackgroundColor = Color.Black;
                TextColor = Color.White;
                // The colours swap while the entry has focus and are restored on unfocus.
                Focused += (s, e) =>
                {
                    BackgroundColor = Color.White;
                    TextColor = Color.Black;
                };
                Unfocused += (s, e) =>
                {
                    BackgroundColor = Color.Black;
                    TextColor = Color.White;
                };
            }
        }
	}

	public class EditorEx : Editor
    {
        public EditorEx()
        {
            if (PlatformDependant.IsUWPMobileDarkTheme)
            {
                BackgroundColor = Color.White;
                TextColor = Color.Black;
            }
        }
    }

	public class ActivityIndicatorEx : ActivityIndicator
	{
		public ActivityIndicatorEx()
		{
			if (PlatformDependant.IsUWP)
				WidthRequest = 100;
			IsVisible = false;
		}

		/// <summary>
		/// Visibility and spinning are switched together, so a stopped indicator takes no space.
		/// </summary>
		public void SetRunning(bool run)
		{
			IsVisible = run;
			IsRunning = run;
		}

	}
}
