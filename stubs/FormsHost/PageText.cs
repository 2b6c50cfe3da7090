// Stands in for the screen of a platform head: the current page as plain text, every control a user
// can touch numbered (toolbar items, buttons, tappable views, entries, switches, pickers, list rows...).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Xamarin.Forms;

namespace FormsHost
{
    /// <summary>
    /// Turns the pages on screen into indented plain text and numbers each control a user can act
    /// on. Render builds a fresh PageText. Build first calls Host.Refresh and then reads the host's
    /// visible chain. It writes a header with the shown page's title, the navigation stack and any
    /// modal stack, then a line per tabbed page, then the toolbar items. Only a ContentPage at the
    /// end of the chain has its content walked; the pending dialogs follow. Walk skips invisible
    /// elements with everything under them and lets each describer add lines. Through Add, each
    /// touchable control gets a PageItem whose Number equals the "#n" printed beside it, counting
    /// from 1 in output order. List rows also keep their list, group (-1 when not grouped), row
    /// index and cell. Row enables a ViewCell's view before walking it, and labels inside a row are
    /// not printed again, since the row line already holds their text.
    /// </summary>
    public class PageItem
    {
        public int Number;
        public string Kind;
        public string Text;
        public Element Element;
        public ListView List;
        public int Group = -1;
        public int Row = -1;
        public Cell Cell;
        public string Line;
    }

    public class PageText
    {
        readonly Host _host;
        readonly StringBuilder _sb = new StringBuilder();

        public List<PageItem> Items { get; private set; } = new List<PageItem>();

        public PageText(Host host)
        {
            _host = host;
        }

        public override string ToString()
        {
            return _sb.ToString();
        }

        public static string Render(Host host, out List<PageItem> items)
        {
            var t = new PageText(host);
            t.Build();
            items = t.Items;
            return t.ToString();
        }

        void Line(int depth, string s)
        {
            _sb.Append(' ', depth * 2).AppendLine(s);
        }

        PageItem Add(int depth, string kind, string text, Element e, string line)
        {
            var it = new PageItem { Number = Items.Count + 1, Kind = kind, Text = text ?? string.Empty, Element = e, Line = line };
            Items.Add(it);
            Line(depth, "#" + it.Number + " " + line);
            return it;
        }

        static string Title(Page p)
        {
            return string.IsNullOrEmpty(p.Title) ? p.GetType().Name : p.Title;
        }

        void Build()
        {
            _host.Refresh();
            var app = _host.App;
            var chain = _host.VisibleChain;
            var leaf = chain.Last();

            var nav = chain.OfType<NavigationPage>().FirstOrDefault();
            string stack = nav != null ? string.Join(" > ", nav.Navigation.NavigationStack.Select(Title)) : Title(chain[0]);
            var modals = app.NavigationProxy.ModalStack;
            Line(0, "== " + Title(leaf) + "   [" + stack + (modals.Count > 0 ? "; modal: " + string.Join(" > ", modals.Select(Title)) : "") + "]");

            foreach (var m in chain.OfType<MultiPage<Page>>())
            {
                Line(0, "tabs: " + string.Join("  ", m.Children.Select(c => c == m.CurrentPage ? "[" + Title(c) + "]" : Title(c))));
            }

            foreach (var p in chain.Skip(chain.IndexOf(nav ?? chain[0])))
            {
                foreach (var ti in p.ToolbarItems)
                {
                    var text = string.IsNullOrEmpty(ti.Text) ? IconName(ti.IconImageSource) : ti.Text;
                    Add(0, "tool", text, ti, "(toolbar) " + text + (ti.IsEnabled ? "" : " (disabled)"));
                }
            }

            if (leaf is ContentPage cp && cp.Content != null)
            {
                Walk(cp.Content, 0, false);
            }
            foreach (var d in _host.Dialogs)
            {
                _sb.AppendLine(d.ToString());
            }
        }

        public static string IconName(ImageSource src)
        {
            if (src is FileImageSource f) return f.File;
            if (src is UriImageSource u) return u.Uri?.ToString();
            return src == null ? string.Empty : src.GetType().Name;
        }

        static string Quote(string s)
        {
            return "\"" + (s ?? string.Empty) + "\"";
        }

        /// <summary>
        /// the texts a view shows (its labels, button and entry texts), for list rows and tappable views
        /// </summary>
        public static string Texts(Element e)
        {
            var l = new List<string>();
            CollectTexts(e, l);
            return string.Join(" | ", l);
        }

        static void CollectTexts(Element e, List<string> l)
        {
            if (e is VisualElement ve && !ve.IsVisible) return;
            string t = null;
            if (e is Label lb) t = lb.FormattedText != null ? lb.FormattedText.ToString() : lb.Text;
            else if (e is Button b) t = string.IsNullOrEmpty(b.Text) ? IconName(b.ImageSource) : b.Text;
            else if (e is Entry en) t = en.Text;
            else if (e is Switch sw) t = sw.IsToggled ? "on" : "off";
            else if (e is Image im) t = IconName(im.Source);
            if (!string.IsNullOrEmpty(t)) l.Add(t.Replace("\n", " "));
            foreach (var c in ((IElementController)e).LogicalChildren) CollectTexts(c, l);
        }

        static bool Tappable(Element e)
        {
            return e is View v && v.GestureRecognizers.OfType<TapGestureRecognizer>().Any();
        }

        void Walk(Element e, int depth, bool inRow)
        {
            if (e is VisualElement ve && !ve.IsVisible)
            {
                return;
            }
            string dis = e is VisualElement v2 && !v2.IsEnabled ? " (disabled)" : "";

            foreach (var d in _host.Describers)
            {
                var s = d(e);
                if (s != null)
                {
                    Line(depth, s.Replace("\n", "\n" + new string(' ', depth * 2)));
                }
            }

            if (Tappable(e))
            {
                var t = Texts(e);
                Add(depth, "tap", t, e, "(tap) " + t);
            }

            switch (e)
            {
                case Label l:
                    if (!inRow)
                    {
                        var t = l.FormattedText != null ? l.FormattedText.ToString() : l.Text;
                        if (!string.IsNullOrEmpty(t)) Line(depth, t.Replace("\n", "\n" + new string(' ', depth * 2)));
                    }
                    return;
                case Button b:
                    {
                        var t = string.IsNullOrEmpty(b.Text) ? IconName(b.ImageSource) : b.Text;
                        Add(depth, "button", t, b, "[" + t + "]" + (string.IsNullOrEmpty(b.Text) || b.ImageSource == null ? "" : " " + IconName(b.ImageSource)) + dis);
                        return;
                    }
                case Entry en:
                    Add(depth, "entry", en.Placeholder, en, "Entry " + Quote(en.IsPassword && !string.IsNullOrEmpty(en.Text) ? "***" : en.Text) + (string.IsNullOrEmpty(en.Placeholder) ? "" : " (" + en.Placeholder + ")") + dis);
                    return;
                case Editor ed:
                    Add(depth, "entry", ed.Placeholder, ed, "Editor " + Quote(ed.Text) + dis);
                    return;
                case SearchBar sb:
                    Add(depth, "entry", sb.Placeholder, sb, "Search " + Quote(sb.Text) + (string.IsNullOrEmpty(sb.Placeholder) ? "" : " (" + sb.Placeholder + ")") + dis);
                    return;
                case Switch sw:
                    Add(depth, "switch", null, sw, "Switch " + (sw.IsToggled ? "on" : "off") + dis);
                    return;
                case CheckBox cb:
                    Add(depth, "switch", null, cb, "CheckBox " + (cb.IsChecked ? "on" : "off") + dis);
                    return;
                case Picker p:
                    Add(depth, "picker", p.Title, p, "Picker " + (string.IsNullOrEmpty(p.Title) ? "" : Quote(p.Title) + " ") + "= " + (p.SelectedIndex >= 0 && p.SelectedIndex < p.Items.Count ? p.Items[p.SelectedIndex] : "(none)") + "  {" + string.Join(" | ", p.Items) + "}" + dis);
                    return;
                case DatePicker dp:
                    Add(depth, "date", null, dp, "Date " + dp.Date.ToString("yyyy-MM-dd") + dis);
                    return;
                case TimePicker tp:
                    Add(depth, "time", null, tp, "Time " + tp.Time.ToString(@"hh\:mm") + dis);
                    return;
                case Stepper st:
                    Add(depth, "value", null, st, "Stepper " + st.Value + " (" + st.Minimum + ".." + st.Maximum + ")" + dis);
                    return;
                case Slider sl:
                    Add(depth, "value", null, sl, "Slider " + sl.Value + " (" + sl.Minimum + ".." + sl.Maximum + ")" + dis);
                    return;
                case ActivityIndicator ai:
                    if (ai.IsRunning) Line(depth, "(busy)");
                    return;
                case WebView wv:
                    {
                        var html = (wv.Source as HtmlWebViewSource)?.Html;
                        var url = (wv.Source as UrlWebViewSource)?.Url;
                        if (html != null) Line(depth, "(web) " + System.Text.RegularExpressions.Regex.Replace(html, "<[^>]*>", " ").Trim());
                        else if (url != null) Line(depth, "(web) " + url);
                        return;
                    }
                case ListView lv:
                    Rows(lv, depth);
                    return;
            }

            foreach (var c in ((IElementController)e).LogicalChildren.ToList())
            {
                Walk(c, depth, inRow);
            }
        }

        void Rows(ListView lv, int depth)
        {
            var til = ((ITemplatedItemsView<Cell>)lv).TemplatedItems;
            if (lv.Header is View hv) Walk(hv, depth, false);
            else if (lv.Header is string hs) Line(depth, hs);
            Line(depth, "(list)" + (til.Count == 0 ? " empty" : ""));
            if (lv.IsGroupingEnabled)
            {
                for (int g = 0; g < til.Count; g++)
                {
                    var header = til[g];
                    Line(depth + 1, "-- " + CellText(header));
                    var group = til.GetGroup(g);
                    for (int i = 0; i < group.Count; i++)
                    {
                        Row(lv, g, i, group[i], depth + 1);
                    }
                }
            }
            else
            {
                for (int i = 0; i < til.Count; i++)
                {
                    Row(lv, -1, i, til[i], depth + 1);
                }
            }
            if (lv.Footer is View fv) Walk(fv, depth, false);
        }

        void Row(ListView lv, int g, int i, Cell cell, int depth)
        {
            if (cell is ViewCell vc && vc.View != null)
            {
                Host.Enable(vc.View);
            }
            var t = CellText(cell);
            var it = Add(depth, "row", t, cell, (g >= 0 ? "row " + g + "." + i : "row " + i) + ": " + t + (lv.SelectedItem != null && lv.SelectedItem == cell.BindingContext ? "  (selected)" : ""));
            it.List = lv;
            it.Group = g;
            it.Row = i;
            it.Cell = cell;
            if (cell is ViewCell v && v.View != null)
            {
                Walk(v.View, depth + 1, true);
            }
            foreach (var mi in cell.ContextActions)
            {
                Add(depth + 1, "tool", mi.Text, mi, "(row menu) " + mi.Text);
            }
        }

        public static string CellText(Cell cell)
        {
            switch (cell)
            {
                case TextCell tc:
                    return tc.Text + (string.IsNullOrEmpty(tc.Detail) ? "" : " | " + tc.Detail);
                case SwitchCell sc:
                    return sc.Text + " | " + (sc.On ? "on" : "off");
                case EntryCell ec:
                    return ec.Label + " | " + ec.Text;
                case ViewCell vc:
                    return vc.View == null ? string.Empty : Texts(vc.View);
            }
            return cell?.ToString() ?? string.Empty;
        }
    }
}
