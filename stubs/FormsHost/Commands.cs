// Stands in for a user's fingers on a platform head: typed commands (from stdin or a script file)
// that tap, type, toggle, pick, switch tabs, go back and answer dialogs on the current page.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Xamarin.Forms;

namespace FormsHost
{
    public class Commands
    {
        readonly Host _host;
        readonly Dictionary<string, Tuple<string, Func<string[], string, string>>> _extra = new Dictionary<string, Tuple<string, Func<string[], string, string>>>();

        public Commands(Host host)
        {
            _host = host;
        }

        public Host Host { get { return _host; } }

        const string Help = @"commands (X is a number from 'show' or a text on the page):
  show                      the current page as text
  tap X                     tap a button, toolbar item, tappable view or list row (also: click)
  type X text               type into an entry, editor or search field
  enter X                   the done/search key of an entry
  toggle X [on|off]         a switch or check box
  pick X choice             a picker's item by its text or number (1..)
  date X yyyy-mm-dd         a date picker;  time X hh:mm  a time picker
  set X value               a stepper or slider
  tab X                     switch tab by title or number (1..)
  back                      the back key
  answer X | yes | no       answer the open dialog (choice text or number, or a prompt's text)
  wait [s]                  let the app run (default 1 s);  waitfor text [s]  until the page shows text
  resize W H                screen size (portrait/landscape)
  sleep | resume            the app goes to background / comes back
  quit";

        /// <summary>
        /// a command the platform head adds (GPS fix, map, compass); run gets the arguments and the rest of the line
        /// </summary>
        public void Add(string name, string help, Func<string[], string, string> run)
        {
            _extra[name] = Tuple.Create(help, run);
        }

        /// <summary>
        /// first exact (ignoring case), then starting with, then containing
        /// </summary>
        public static T Match<T>(IEnumerable<T> list, string text, Func<T, string> key) where T : class
        {
            var l = list.Where(x => !string.IsNullOrEmpty(key(x))).ToList();
            return l.FirstOrDefault(x => key(x).Trim().Equals(text, StringComparison.OrdinalIgnoreCase))
                ?? l.FirstOrDefault(x => key(x).Trim().StartsWith(text, StringComparison.OrdinalIgnoreCase))
                ?? l.FirstOrDefault(x => key(x).IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0);
        }

        static List<string> Split(string line, out string rest)
        {
            var l = new List<string>();
            rest = string.Empty;
            int i = 0;
            while (i < line.Length)
            {
                while (i < line.Length && char.IsWhiteSpace(line[i])) i++;
                if (i >= line.Length) break;
                if (l.Count == 1) rest = line.Substring(i);
                var sb = new StringBuilder();
                if (line[i] == '"')
                {
                    i++;
                    while (i < line.Length && line[i] != '"') sb.Append(line[i++]);
                    i++;
                }
                else
                {
                    while (i < line.Length && !char.IsWhiteSpace(line[i])) sb.Append(line[i++]);
                }
                l.Add(sb.ToString());
            }
            return l;
        }

        PageItem Find(string what, params string[] kinds)
        {
            List<PageItem> items;
            PageText.Render(_host, out items);
            int n;
            if (int.TryParse(what, out n))
            {
                return n >= 1 && n <= items.Count ? items[n - 1] : null;
            }
            return Match(items.Where(i => kinds.Contains(i.Kind)), what, i => i.Text);
        }

        /// <summary>
        /// the text after the target: 'type 3 some text' or 'type "Name" some text'
        /// </summary>
        static string After(string line)
        {
            string rest;
            var sub = Split(line, out rest);
            var l2 = Split(rest, out rest);
            return l2.Count > 1 ? rest : string.Empty;
        }

        /// <summary>
        /// runs one command line on the main thread and lets the app settle; returns what to print
        /// </summary>
        public string Execute(string line)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#"))
            {
                return null;
            }
            var before = _host.VisibleChain.LastOrDefault();
            string rest;
            var a = Split(line, out rest);
            string result;
            try
            {
                result = Run(a[0].ToLowerInvariant(), a, rest, line);
            }
            catch (Exception ex)
            {
                result = "[error] " + ex;
            }
            _host.Loop.RunUntilIdle();
            _host.Refresh();
            _host.Loop.RunUntilIdle();
            var after = _host.VisibleChain.LastOrDefault();
            if (after != before && a[0] != "show")
            {
                List<PageItem> items;
                result = (result == null ? "" : result + Environment.NewLine) + PageText.Render(_host, out items);
            }
            return result;
        }

        string Run(string cmd, List<string> a, string rest, string line)
        {
            string arg = a.Count > 1 ? a[1] : null;
            PageItem it;
            List<PageItem> items;
            switch (cmd)
            {
                case "help":
                    return Help + string.Concat(_extra.Select(x => Environment.NewLine + "  " + x.Value.Item1));
                case "show":
                    return PageText.Render(_host, out items);
                case "tap":
                case "click":
                    if (arg == null) return "tap what?";
                    it = Find(rest, "button", "tool", "tap", "row");
                    if (it == null) return "not found: " + rest;
                    return Tap(it);
                case "type":
                    if (arg == null) return "type where?";
                    it = Find(arg, "entry");
                    if (it == null) return "no entry: " + arg;
                    var text = After(line);
                    // The whole text is set at once, so TextChanged fires a single time and
                    // neither Focused nor Unfocused is raised. Typing on a device focuses the
                    // field first and changes the text once per key.
                    if (it.Element is InputView iv) iv.Text = text;
                    else if (it.Element is SearchBar sbar) sbar.Text = text;
                    return null;
                case "enter":
                    it = Find(rest, "entry");
                    if (it == null) return "no entry: " + rest;
                    if (it.Element is Entry en) en.SendCompleted();
                    else if (it.Element is Editor ed) ed.SendCompleted();
                    else if (it.Element is SearchBar sb) ((ISearchBarController)sb).OnSearchButtonPressed();
                    return null;
                case "toggle":
                    it = Find(arg ?? "", "switch", "button");
                    if (it == null) return "no switch: " + arg;
                    bool? on = a.Count > 2 ? (bool?)(a[2] == "on" || a[2] == "true" || a[2] == "1") : null;
                    // Unlike tap, toggle and pick do not check IsEnabled, so a disabled switch,
                    // check box or picker still changes here. On a device a disabled control takes
                    // no input.
                    if (it.Element is Switch sw) sw.IsToggled = on ?? !sw.IsToggled;
                    else if (it.Element is CheckBox cb) cb.IsChecked = on ?? !cb.IsChecked;
                    else return Tap(it);
                    return null;
                case "pick":
                    it = Find(arg ?? "", "picker");
                    if (it == null) return "no picker: " + arg;
                    var p = (Picker)it.Element;
                    var choice = After(line);
                    var item = Match(p.Items, choice, x => x);
                    int idx;
                    if (item != null) p.SelectedIndex = p.Items.IndexOf(item);
                    else if (int.TryParse(choice, out idx) && idx >= 1 && idx <= p.Items.Count) p.SelectedIndex = idx - 1;
                    else return "no such item: " + choice;
                    return null;
                case "date":
                    it = Find(arg ?? "", "date");
                    if (it == null || a.Count < 3) return "date N yyyy-mm-dd";
                    ((DatePicker)it.Element).Date = DateTime.ParseExact(a[2], "yyyy-MM-dd", CultureInfo.InvariantCulture);
                    return null;
                case "time":
                    it = Find(arg ?? "", "time");
                    if (it == null || a.Count < 3) return "time N hh:mm";
                    ((TimePicker)it.Element).Time = TimeSpan.Parse(a[2], CultureInfo.InvariantCulture);
                    return null;
                case "set":
                    it = Find(arg ?? "", "value");
                    if (it == null || a.Count < 3) return "set N value";
                    double v = double.Parse(a[2], CultureInfo.InvariantCulture);
                    if (it.Element is Stepper st) st.Value = v;
                    else ((Slider)it.Element).Value = v;
                    return null;
                case "tab":
                    var mp = _host.VisibleChain.OfType<MultiPage<Page>>().LastOrDefault();
                    if (mp == null) return "no tabs here";
                    int ti;
                    var page = int.TryParse(rest, out ti) && ti >= 1 && ti <= mp.Children.Count ? mp.Children[ti - 1] : Match(mp.Children, rest, c => c.Title);
                    if (page == null) return "no tab: " + rest;
                    mp.CurrentPage = page;
                    return null;
                case "back":
                    return Back();
                case "answer":
                    return _host.Answer(rest);
                case "yes":
                case "no":
                case "ok":
                case "cancel":
                    return _host.Answer(cmd);
                case "wait":
                    _host.Loop.RunFor((int)(1000 * (arg == null ? 1 : double.Parse(arg, CultureInfo.InvariantCulture))));
                    return null;
                case "waitfor":
                    return WaitFor(a);
                case "resize":
                    _host.ScreenSize = new Size(double.Parse(a[1], CultureInfo.InvariantCulture), double.Parse(a[2], CultureInfo.InvariantCulture));
                    return null;
                case "sleep":
                    _host.App.SendSleep();
                    return null;
                case "resume":
                    _host.App.SendResume();
                    return null;
                case "quit":
                case "exit":
                    _host.Quit = true;
                    return null;
            }
            Tuple<string, Func<string[], string, string>> ext;
            if (_extra.TryGetValue(cmd, out ext))
            {
                return ext.Item2(a.Skip(1).ToArray(), rest);
            }
            return "unknown command: " + cmd + " (help lists them)";
        }

        string Tap(PageItem it)
        {
            if (it.Element is VisualElement ve && !ve.IsEnabled)
            {
                return "disabled: " + it.Text;
            }
            switch (it.Kind)
            {
                case "tool":
                    ((IMenuItemController)it.Element).Activate();
                    break;
                case "button":
                    ((IButtonController)it.Element).SendClicked();
                    break;
                case "tap":
                    // Every TapGestureRecognizer on the view fires, whatever its
                    // NumberOfTapsRequired. A single tap on a device fires only the recognizers
                    // that need one tap.
                    foreach (var g in ((View)it.Element).GestureRecognizers.OfType<TapGestureRecognizer>().ToList())
                    {
                        g.SendTapped((View)it.Element);
                    }
                    break;
                case "row":
                    if (it.Group >= 0) it.List.NotifyRowTapped(it.Group, it.Row, it.Cell);
                    else it.List.NotifyRowTapped(it.Row, it.Cell);
                    break;
                default:
                    return "not tappable: " + it.Line;
            }
            return null;
        }

        string Back()
        {
            var modals = _host.App.NavigationProxy.ModalStack;
            if (modals.Count > 0)
            {
                var top = modals[modals.Count - 1];
                if (!top.SendBackButtonPressed())
                {
                    top.Navigation.PopModalAsync();
                }
                return null;
            }
            if (!_host.App.MainPage.SendBackButtonPressed())
            {
                // This only returns a message and sends no sleep to the app. On an Android head,
                // an unhandled back leaves the activity and the app gets OnSleep.
                return "(back on the start page: the app goes to the background)";
            }
            return null;
        }

        string WaitFor(List<string> a)
        {
            if (a.Count < 2) return "waitfor text [seconds]";
            double secs = a.Count > 2 ? double.Parse(a[2], CultureInfo.InvariantCulture) : 10;
            var end = DateTime.UtcNow.AddSeconds(secs);
            while (DateTime.UtcNow < end)
            {
                List<PageItem> items;
                if (PageText.Render(_host, out items).IndexOf(a[1], StringComparison.OrdinalIgnoreCase) >= 0) return null;
                _host.Loop.RunFor(100);
            }
            return "timed out waiting for: " + a[1];
        }

        /// <summary>
        /// reads commands until the end of the input or quit, keeping the app running while it waits for a line
        /// </summary>
        public void Run(TextReader input, bool echo)
        {
            var lines = new BlockingCollection<string>();
            var reader = new Thread(() =>
            {
                string l;
                while ((l = input.ReadLine()) != null) lines.Add(l);
                lines.CompleteAdding();
            }) { IsBackground = true };
            reader.Start();

            while (!_host.Quit)
            {
                string line;
                while (!lines.TryTake(out line, 20))
                {
                    if (lines.IsCompleted) return;
                    _host.Loop.RunOnce(0);
                }
                if (echo && line.Trim().Length > 0) _host.Out.WriteLine("> " + line);
                var r = Execute(line);
                if (!string.IsNullOrEmpty(r)) _host.Out.WriteLine(r);
            }
        }
    }
}
