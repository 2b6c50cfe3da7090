/*
 * Shows small modal input dialogs and hands each answer back as a task. Every public method builds
 * its own page from labels, entries and a Cancel/OK button pair, pushes it modally on the current
 * page's navigation, and returns the task of a TaskCompletionSource. A button handler or the back
 * handler completes that task. A local closing flag is set by the first button tap, checked by
 * both buttons and also handed to the back handler, so the page is popped and the result set only
 * once per dialog.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using System.Collections.Generic;

namespace BraroTec.Helper
{
    /// <summary>
    /// Ask Input Dialog
    /// </summary>
    public class AskInputPage : ContentPage
    {
        #region B A S I C

        /// <summary>
        /// Enter a name for a file, map, track or overlay
        /// </summary>
        /// <param name="title">Which item</param>
        /// <param name="message">Which explanation, show as themessage in the dialog</param>
        /// <param name="current">What was already set (is null when new)</param>
        /// <param name="not_allowed">List of all preset names not to be allowed</param>
        /// <returns>The end result of the dialog</returns>
        public static Task<string> EnterName(string title, string message, string current, List<string> not_allowed)
        {
            // The navigation of the page showing when the dialog opens; the button handlers pop
            // the modal page through this same object.
            var navigation = HelperXF.CurrentPage.Navigation;
            // Completed by OK, Cancel or the back handler; the returned Task stays pending until
            // one of them fires.
            var tcs = new TaskCompletionSource<string>();

            string result = null;
            bool closing = false;

            var lblTitle = new Label { Text = title, Style = Styles.QvmTextTitleStyle };
            var lblMessage = new Label { Text = message, Style = Styles.QvmTextLabelStyle };

            Button btnOk = new Button { Text = LanraVia.Localization.AppResources.DialogOk, WidthRequest = 120, IsEnabled = false, HorizontalOptions = LayoutOptions.End };
            // closing is set before the awaited pop so that a second tap during the animation
            // returns early instead of calling SetResult again, which would throw; the result is
            // set only once the page is gone.
            btnOk.Clicked += async (s, e) => { if (closing) return; closing = true; await navigation.PopModalAsync(App.Animate); tcs.SetResult(result); };

            Button btnNo = new Button { Text = LanraVia.Localization.AppResources.DialogCancel, WidthRequest = 120, HorizontalOptions = LayoutOptions.Start };
            // Cancel completes with null, the same value the back handler gives.
            btnNo.Clicked += async (s, e) => { if (closing) return; closing = true; await navigation.PopModalAsync(App.Animate); tcs.SetResult(null); };

            var txtEntry = new EntryEx();
            txtEntry.TextChanged += (object sender, TextChangedEventArgs e) =>
            {
                // result is updated before validation, so OK returns exactly the text in the entry
                // at the moment it is tapped.
                result = e.NewTextValue;
                // Only the typed text is lowercased, so entries in not_allowed must already be
                // lowercase to match; e.g. with not_allowed {"home"}, typing "Home" shows the
                // exists message and disables OK.
                if (not_allowed != null && not_allowed.Contains(result.ToLower()))
                {
                    lblMessage.Text = LanraVia.Localization.AppResources.MessageFileExists;
                    btnOk.IsEnabled = false;
                }
                else
                {
                    lblMessage.Text = message;
                    // OK needs non-empty text that differs from current by exact, case-sensitive
                    // comparison; e.g. with current "Track", retyping "Track" keeps OK disabled
                    // while "track" enables it.
                    btnOk.IsEnabled = !string.IsNullOrEmpty(result) && result != current;
                }
            };

            // The current name is removed from the passed list itself, so the caller's list is
            // changed. This has to happen before Text is set below, because setting Text raises
            // TextChanged and current would otherwise be reported as an existing name.
            if (not_allowed != null && !string.IsNullOrEmpty(current)) not_allowed.Remove(current.ToLower());
            // The handler is already attached, so a non-empty current runs it once: result starts
            // as current and OK stays disabled until the text differs. A null current leaves the
            // entry empty, result null and OK disabled.
            txtEntry.Text = current;

            var buttonLayout = new StackLayout { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.CenterAndExpand, Children = { btnNo, btnOk } };

            var layout = new StackLayout
            {
                Padding = new Thickness(16, 40, 16, 16),
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Center,
                Orientation = StackOrientation.Vertical,
                Children = { lblTitle, lblMessage, txtEntry, buttonLayout }
            };

            // The layout sits inside a ScrollView so it can scroll when the screen leaves too
            // little room for all rows.
            var page = new ContentPage { Content = new ScrollView { Content = layout } };

            // The back handler gets the closing flag and a callback that completes with null
            // through TrySetResult, which, unlike SetResult, does nothing if a button already
            // completed the task.
            HelperXF.OnModalBack(page, () => closing, () => tcs.TrySetResult(null));
            // The push is not awaited, so the method returns the pending task while the page is
            // still being pushed.
            navigation.PushModalAsync(page);
            txtEntry.Focus();

            return tcs.Task;
        }

        /// <summary>
        /// Enter a number value
        /// </summary>
        /// <param name="title">Which item</param>
        /// <param name="message">Which explanation, show as themessage in the dialog</param>
        /// <param name="current">What was already set</param>
        /// <returns>The end result of the dialog</returns>
        public static Task<double> EnterValue(string title, string message, double current)
        {
            var navigation = HelperXF.CurrentPage.Navigation;
            var tcs = new TaskCompletionSource<double>();

            // Starts at current, but TryParse in the handler overwrites it on every edit, with 0
            // whenever parsing fails.
            double result = current;
            bool closing = false;

            var lblTitle = new Label { Text = title, Style = Styles.QvmTextTitleStyle };
            var lblMessage = new Label { Text = message, Style = Styles.QvmTextLabelStyle };

            Button btnOk = new Button { Text = LanraVia.Localization.AppResources.DialogOk, WidthRequest = 120, IsEnabled = false, HorizontalOptions = LayoutOptions.End };
            // Same closing guard as in EnterName; returns the value last parsed from the entry.
            btnOk.Clicked += async (s, e) => { if (closing) return; closing = true; await navigation.PopModalAsync(App.Animate); tcs.SetResult(result); };

            Button btnNo = new Button { Text = LanraVia.Localization.AppResources.DialogCancel, WidthRequest = 120, HorizontalOptions = LayoutOptions.Start };
            // Cancel returns current rather than a marker, so the caller cannot tell a cancel
            // apart from an OK with an unchanged value.
            btnNo.Clicked += async (s, e) => { if (closing) return; closing = true; await navigation.PopModalAsync(App.Animate); tcs.SetResult(current); };

            // Text is set in the initializer, before the TextChanged handler exists, so OK stays
            // disabled until the user edits. ToString and TryParse both use the current culture,
            // so the shown value parses back.
            var txtEntry = new EntryEx { Keyboard = Keyboard.Numeric, Text = current.ToString() };
            // e.g. "12" parses, so result becomes 12 and OK is enabled; "12a" fails, so result
            // becomes 0 and OK is disabled. OK can therefore only return a parsed value.
            txtEntry.TextChanged += (object sender, TextChangedEventArgs e) => { btnOk.IsEnabled = double.TryParse(e.NewTextValue, out result); };

            var buttonLayout = new StackLayout { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.CenterAndExpand, Children = { btnNo, btnOk } };

            var layout = new StackLayout
            {
                Padding = new Thickness(0, 40, 0, 0),
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Center,
                Orientation = StackOrientation.Vertical,
                Children = { lblTitle, lblMessage, txtEntry, buttonLayout }
            };

            var page = new ContentPage { Content = new ScrollView { Content = layout } };

            // Back yields current, matching Cancel.
            HelperXF.OnModalBack(page, () => closing, () => tcs.TrySetResult(current));
            navigation.PushModalAsync(page);
            txtEntry.Focus();

            return tcs.Task;
        }

        /// <summary>
        /// Enter username and password
        /// </summary>
        /// <param name="title">Which item</param>
        /// <param name="message">Which explanation, show as themessage in the dialog</param>
        /// <param name="current">What was already set (is null when new)</param>
        /// <returns>The end result of the dialog</returns>
        public static Task<string> EnterUserPassword(string title, string message, string current)
        {
            var navigation = HelperXF.CurrentPage.Navigation;
            var tcs = new TaskCompletionSource<string>();

            // Only written when OK is tapped.
            string result = null;
            bool closing = false;

            var lblTitle = new Label { Text = title, Style = Styles.QvmTextNormalStyle, FontAttributes = FontAttributes.Bold, HorizontalOptions = LayoutOptions.Center };
            var lblMessage = new Label { Text = message, Style = Styles.QvmTextLabelStyle };

            EntryEx txtUser = new EntryEx() { WidthRequest = 200 };
            EntryEx txtPass = new EntryEx() { WidthRequest = 200, IsPassword = true };

            if (!string.IsNullOrEmpty(current))
            {
                // current holds user and password joined by a single tab. e.g. "u\tp" fills both
                // fields, while "u" or "u\tp\tx" (1 or 3 parts) leaves both fields empty.
                var pair = current.Split('\t');
                if (pair.Length == 2)
                {
                    txtUser.Text = pair[0];
                    txtPass.Text = pair[1];
                }
            }

            // OK is enabled from the start and nothing is validated, so empty fields are accepted.
            Button btnOk = new Button { Text = LanraVia.Localization.AppResources.DialogOk, WidthRequest = 120, HorizontalOptions = LayoutOptions.End };
            // After the pop, this builds the same tab-joined form that the prefill reads. A null
            // Text counts as empty in concatenation, so two empty fields give a lone tab, not
            // null. A field containing a tab makes the next prefill see more than two parts and
            // leave both fields empty.
            btnOk.Clicked += async (s, e) => { if (closing) return; closing = true; await navigation.PopModalAsync(App.Animate); result = txtUser.Text + '\t' + txtPass.Text; tcs.SetResult(result); };

            Button btnNo = new Button { Text = LanraVia.Localization.AppResources.DialogCancel, WidthRequest = 120, HorizontalOptions = LayoutOptions.Start };
            // Cancel completes with null; the back handler does the same.
            btnNo.Clicked += async (s, e) => { if (closing) return; closing = true; await navigation.PopModalAsync(App.Animate); tcs.SetResult(null); };

            var layoutUser = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.Start,
                Children = { new Label { Text = LanraVia.Localization.AppResources.TextLoginUsername, WidthRequest = 110, Style = Styles.QvmTextLabelStyle }, txtUser }
            };

            var layoutPass = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.Start,
                Children = { new Label { Text = LanraVia.Localization.AppResources.TextLoginPassword, WidthRequest = 110, Style = Styles.QvmTextLabelStyle }, txtPass }
            };

            var buttonLayout = new StackLayout { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.CenterAndExpand, Children = { btnNo, btnOk } };

            var layout = new StackLayout
            {
                Padding = new Thickness(16, 40, 16, 16),
                VerticalOptions = LayoutOptions.StartAndExpand,
                Orientation = StackOrientation.Vertical,
                Children = { lblTitle, lblMessage, layoutUser, layoutPass, buttonLayout }
            };

            var page = new ContentPage { Content = new ScrollView { Content = layout } };

            HelperXF.OnModalBack(page, () => closing, () => tcs.TrySetResult(null));
            navigation.PushModalAsync(page);
            txtUser.Focus();

            return tcs.Task;
        }

        /// <summary>
        /// Ask eMail and  password for owner
        /// </summary>
        /// <param name="title">Which item</param>
        /// <param name="message">Which explanation, show as themessage in the dialog</param>
        /// <param name="current">What was already set</param>
        /// <returns>The end result of the dialog</returns>
        public static Task<LanraVia.User.Authentification> EnterAuthentification(string title, string message, LanraVia.User.Authentification current)
        {
            var navigation = HelperXF.CurrentPage.Navigation;
            var tcs = new TaskCompletionSource<LanraVia.User.Authentification>();

            LanraVia.User.Authentification result = null;
            bool closing = false;

            var lblTitle = new Label { Text = title, Style = Styles.QvmTextNormalStyle, FontAttributes = FontAttributes.Bold, HorizontalOptions = LayoutOptions.Center };
            var lblMessage = new Label { Text = message, Style = Styles.QvmTextLabelStyle };

            // current is dereferenced here, so callers must pass an object, not null, even for a
            // first entry.
            EntryEx txtUser = new EntryEx() { Text = current.Username, WidthRequest = 200 };
            EntryEx txtPass = new EntryEx() { Text = current.Password, WidthRequest = 200, IsPassword = true };

            Button btnOk = new Button { Text = LanraVia.Localization.AppResources.DialogOk, WidthRequest = 120, HorizontalOptions = LayoutOptions.End };
            btnOk.Clicked += async (s, e) =>
            {
                // Same guard as in the other dialogs: only the first tap pops the page and
                // completes the task.
                if (closing) return;
                closing = true;
                await navigation.PopModalAsync(App.Animate);
                // On OK a new object is built from the fields after the pop; current itself is not
                // modified. Cancel and back give null instead.
                result = new LanraVia.User.Authentification() { Username = txtUser.Text, Password = txtPass.Text };
                tcs.SetResult(result);
            };

            Button btnNo = new Button { Text = LanraVia.Localization.AppResources.DialogCancel, WidthRequest = 120, HorizontalOptions = LayoutOptions.Start };
            btnNo.Clicked += async (s, e) => { if (closing) return; closing = true; await navigation.PopModalAsync(App.Animate); tcs.SetResult(null); };

            // The e-mail caption is a fixed literal, unlike the localized password caption beside
            // it.
            var layoutUser = new StackLayout { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.Start, Children = { new Label { Text = "eMail:", WidthRequest = 80, Style = Styles.QvmTextLabelStyle }, txtUser } };
            var layoutPass = new StackLayout { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.Start, Children = { new Label { Text = LanraVia.Localization.AppResources.TextLoginPassword + ":", WidthRequest = 80, Style = Styles.QvmTextLabelStyle }, txtPass } };

            var buttonLayout = new StackLayout { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.CenterAndExpand, Children = { btnNo, btnOk } };

            var layout = new StackLayout
            {
                Padding = new Thickness(16, 40, 16, 16),
                VerticalOptions = LayoutOptions.StartAndExpand,
                Orientation = StackOrientation.Vertical,
                Children = { lblTitle, lblMessage, layoutUser, layoutPass, buttonLayout }
            };

            var page = new ContentPage { Content = new ScrollView { Content = layout } };

            HelperXF.OnModalBack(page, () => closing, () => tcs.TrySetResult(null));
            navigation.PushModalAsync(page);
            txtUser.Focus();

            return tcs.Task;
        }


        #endregion
    }
}
