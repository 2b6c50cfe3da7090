// Stands in for the page handling of a Xamarin.Forms platform (Android's Platform, page renderers and dialogs):
// pages appear and disappear on push, pop and tab switch, get laid out and platform-enabled,
// and alerts, action sheets and prompts wait for a typed answer.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace FormsHost
{
    public class Dialog
    {
        public AlertArguments Alert;
        public ActionSheetArguments Sheet;
        public PromptArguments Prompt;

        public string Title
        {
            get { return Alert?.Title ?? Sheet?.Title ?? Prompt?.Title; }
        }

        /// <summary>
        /// the choices as shown, in order: accept/cancel, or the sheet's buttons then destruction and cancel
        /// </summary>
        public List<string> Choices
        {
            get
            {
                var l = new List<string>();
                if (Alert != null)
                {
                    if (Alert.Accept != null) l.Add(Alert.Accept);
                    if (Alert.Cancel != null) l.Add(Alert.Cancel);
                }
                else if (Sheet != null)
                {
                    if (Sheet.Buttons != null) l.AddRange(Sheet.Buttons.Where(b => b != null));
                    if (Sheet.Destruction != null) l.Add(Sheet.Destruction);
                    if (Sheet.Cancel != null) l.Add(Sheet.Cancel);
                }
                else
                {
                    l.Add(Prompt.Accept);
                    l.Add(Prompt.Cancel);
                }
                return l;
            }
        }

        public override string ToString()
        {
            var s = "[dialog] " + Title;
            var msg = Alert?.Message ?? Prompt?.Message;
            if (!string.IsNullOrEmpty(msg)) s += Environment.NewLine + "  " + msg.Replace("\n", "\n  ");
            if (Prompt != null) s += Environment.NewLine + "  (answer with the text; initial: " + Prompt.InitialValue + ")";
            int i = 1;
            foreach (var c in Choices) s += Environment.NewLine + "  " + (i++) + ") " + c;
            return s;
        }
    }

    public class Host
    {
        static Host _current;

        readonly HashSet<Page> _hooked = new HashSet<Page>();
        readonly HashSet<Page> _modals = new HashSet<Page>();
        readonly Dictionary<MultiPage<Page>, Page> _shownTab = new Dictionary<MultiPage<Page>, Page>();

        public MainLoop Loop { get; private set; }
        public PlatformServices Services { get; private set; }
        public Application App { get; private set; }
        public TextWriter Out { get; set; }
        public List<Dialog> Dialogs { get; private set; } = new List<Dialog>();
        Size _screen = new Size(480, 800);
        public Size ScreenSize
        {
            get { return _screen; }
            set
            {
                _screen = value;
                Device.Info.CurrentOrientation = value.Height >= value.Width ? DeviceOrientation.Portrait : DeviceOrientation.Landscape;
            }
        }
        public bool Quit { get; set; }

        /// <summary>
        /// called for every element that joins the pages on screen, where a platform creates its renderer
        /// </summary>
        public event Action<Element> ElementAdded;

        /// <summary>
        /// text for elements the plain rendering does not know (a native control's own view); null when not
        /// </summary>
        public List<Func<Element, string>> Describers { get; private set; } = new List<Func<Element, string>>();

        /// <summary>
        /// the platform part Xamarin.Forms needs before an Application exists; storefolder keeps the application store
        /// </summary>
        public static Host Init(TextWriter output, string storefolder)
        {
            var host = new Host();
            host.Out = output;
            host.Loop = new MainLoop();
            host.Loop.OnError = ex => host.Out.WriteLine("[error] " + ex);
            host.Services = new PlatformServices(host.Loop, storefolder);
            host.Services.OpenUri = uri => host.Out.WriteLine("[open-uri] " + uri);
            host.Services.Quit = () => host.Quit = true;
            Device.PlatformServices = host.Services;
            Device.SetIdiom(TargetIdiom.Phone);
            Device.Info = new ScreenInfo(() => host.ScreenSize);
            DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();

            if (_current != null)
            {
                MessagingCenter.Unsubscribe<Page, AlertArguments>(_current, Page.AlertSignalName);
                MessagingCenter.Unsubscribe<Page, ActionSheetArguments>(_current, Page.ActionSheetSignalName);
                MessagingCenter.Unsubscribe<Page, PromptArguments>(_current, Page.PromptSignalName);
            }
            _current = host;
            MessagingCenter.Subscribe<Page, AlertArguments>(host, Page.AlertSignalName, (p, a) => host.AddDialog(new Dialog { Alert = a }));
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(host, Page.ActionSheetSignalName, (p, a) => host.AddDialog(new Dialog { Sheet = a }));
            MessagingCenter.Subscribe<Page, PromptArguments>(host, Page.PromptSignalName, (p, a) => host.AddDialog(new Dialog { Prompt = a }));
            return host;
        }

        void AddDialog(Dialog d)
        {
            Dialogs.Add(d);
            Out.WriteLine(d.ToString());
        }

        /// <summary>
        /// shows the application's main page and starts it, as the activity does
        /// </summary>
        public void Start(Application app)
        {
            App = app;
            app.DescendantAdded += (s, e) => Added(e.Element);
            Added(app.MainPage);
            app.ModalPushed += (s, e) =>
            {
                Added(e.Modal);
                if (_modals.Add(e.Modal))
                {
                    e.Modal.DescendantAdded += (s2, e2) => Added(e2.Element);
                }
                var stack = app.NavigationProxy.ModalStack;
                var below = stack.Count > 1 ? stack[stack.Count - 2] : app.MainPage;
                Switch(below, e.Modal);
            };
            app.ModalPopped += (s, e) => Switch(e.Modal, TopPage);
            app.SendStart();
            Switch(null, app.MainPage);
            Loop.RunUntilIdle();
        }

        /// <summary>
        /// the page on top: the last modal page, else the main page
        /// </summary>
        public Page TopPage
        {
            get
            {
                var stack = App.NavigationProxy.ModalStack;
                return stack.Count > 0 ? stack[stack.Count - 1] : App.MainPage;
            }
        }

        /// <summary>
        /// the pages from the top page down to the one whose content shows
        /// </summary>
        public List<Page> VisibleChain
        {
            get
            {
                var l = new List<Page>();
                var p = TopPage;
                while (p != null)
                {
                    l.Add(p);
                    if (p is NavigationPage n) p = n.CurrentPage;
                    else if (p is MultiPage<Page> m) p = m.CurrentPage;
                    else if (p is FlyoutPage f) p = f.Detail;
                    else p = null;
                }
                return l;
            }
        }

        /// <summary>
        /// the views of a kind on the page whose content shows
        /// </summary>
        public List<T> Visible<T>() where T : Element
        {
            var l = new List<T>();
            Collect(VisibleChain.Last(), l);
            return l;
        }

        static void Collect<T>(Element e, List<T> l) where T : Element
        {
            if (e is VisualElement ve && !ve.IsVisible) return;
            if (e is T t) l.Add(t);
            foreach (var c in ((IElementController)e).LogicalChildren) Collect(c, l);
        }

        void Added(Element e)
        {
            Render(e);   // the renderers of the element and all below it exist before any of them is enabled and laid out, as on a phone
            Enable(e);
        }

        void Render(Element e)
        {
            ElementAdded?.Invoke(e);
            foreach (var c in ((IElementController)e).LogicalChildren.ToList())
            {
                Render(c);
            }
        }

        void Switch(Page from, Page to)
        {
            if (from != null)
            {
                ((IPageController)from).SendDisappearing();
            }
            if (to != null)
            {
                Refresh(to);
                ((IPageController)to).SendAppearing();
            }
        }

        /// <summary>
        /// what a renderer does for the pages on screen: hook navigation, enable, lay out
        /// </summary>
        public void Refresh(Page page = null)
        {
            if (App == null)
            {
                return;
            }
            if (App.MainPage != null)
            {
                Enable(App.MainPage);
            }
            foreach (var m in App.NavigationProxy.ModalStack)
            {
                Enable(m);
            }
            var chain = VisibleChain;
            if (page != null && !chain.Contains(page))
            {
                chain.Insert(0, page);
            }
            foreach (var p in chain)
            {
                Hook(p);
            }
            chain[0].Layout(new Rectangle(0, 0, ScreenSize.Width, ScreenSize.Height));
        }

        void Hook(Page p)
        {
            if (!_hooked.Add(p))
            {
                return;
            }
            if (p is NavigationPage n)
            {
                n.Pushed += (s, e) =>
                {
                    var st = n.Navigation.NavigationStack;
                    Switch(st.Count > 1 ? st[st.Count - 2] : null, e.Page);
                };
                n.Popped += (s, e) => Switch(e.Page, n.CurrentPage);
                n.PoppedToRoot += (s, e) =>
                {
                    var popped = (e as PoppedToRootEventArgs)?.PoppedPages?.ToList() ?? new List<Page>();
                    foreach (var pp in popped)
                    {
                        ((IPageController)pp).SendDisappearing();
                    }
                    Switch(null, n.CurrentPage);
                };
            }
            else if (p is MultiPage<Page> m)
            {
                _shownTab[m] = m.CurrentPage;
                m.CurrentPageChanged += (s, e) =>
                {
                    Page old;
                    _shownTab.TryGetValue(m, out old);
                    _shownTab[m] = m.CurrentPage;
                    if (old != m.CurrentPage)
                    {
                        Switch(old, m.CurrentPage);
                    }
                };
            }
        }

        /// <summary>
        /// the platform flag every element with a renderer carries, from the bottom up (an element is laid out
        /// when it gets it, its children then with it); pending alerts of a page go out with it
        /// </summary>
        public static void Enable(Element e)
        {
            foreach (var c in ((IElementController)e).LogicalChildren.ToList())
            {
                Enable(c);
            }
            if (e is VisualElement ve && !ve.IsPlatformEnabled)
            {
                ve.IsPlatformEnabled = true;
            }
        }

        /// <summary>
        /// the answer to the dialog on top: a choice by its text or number, yes/no, or the text of a prompt
        /// </summary>
        public string Answer(string answer)
        {
            if (Dialogs.Count == 0)
            {
                return "no dialog open";
            }
            var d = Dialogs[Dialogs.Count - 1];
            var choices = d.Choices;
            string chosen = Commands.Match(choices, answer, c => c);
            int n;
            if (chosen == null && int.TryParse(answer, out n) && n >= 1 && n <= choices.Count)
            {
                chosen = choices[n - 1];
            }
            bool yes = answer.Equals("yes", StringComparison.OrdinalIgnoreCase) || answer.Equals("ok", StringComparison.OrdinalIgnoreCase);
            bool no = answer.Equals("no", StringComparison.OrdinalIgnoreCase) || answer.Equals("cancel", StringComparison.OrdinalIgnoreCase);

            if (d.Alert != null)
            {
                if (chosen == null && !yes && !no)
                {
                    return "answer one of: " + string.Join(", ", choices);
                }
                bool result = chosen != null ? (chosen == d.Alert.Accept) : yes;
                if (d.Alert.Accept == null) result = false;
                Dialogs.Remove(d);
                d.Alert.SetResult(result);
            }
            else if (d.Sheet != null)
            {
                if (chosen == null && no)
                {
                    chosen = d.Sheet.Cancel;
                }
                if (chosen == null)
                {
                    return "answer one of: " + string.Join(", ", choices);
                }
                Dialogs.Remove(d);
                d.Sheet.SetResult(chosen);
            }
            else
            {
                Dialogs.Remove(d);
                d.Prompt.SetResult(chosen == d.Prompt.Cancel ? null : (chosen == d.Prompt.Accept ? d.Prompt.InitialValue : answer));
            }
            return null;
        }
    }
}
