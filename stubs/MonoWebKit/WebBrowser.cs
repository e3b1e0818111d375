// Stand-in for the browser engine behind Mono's WebBrowser control; not a renderer. Mono.WebBrowser.Manager
// loads the assembly "mono-webkit" and creates Mono.WebKit.WebBrowser when MONO_BROWSER_ENGINE=webkit.
// It keeps the written HTML as a document of elements (Dom.cs), raises the load events that give
// DocumentCompleted, and fires an element's click handlers. Nothing is fetched or drawn; members this
// project does not reach do nothing, return defaults or throw NotSupportedException.
using System;
using System.Windows.Forms;
using Mono.WebBrowser;
using Mono.WebBrowser.DOM;

namespace Mono.WebKit
{
    public class WebBrowser : IWebBrowser, INavigation
    {
        readonly Document doc;
        Control control;

        public WebBrowser() { doc = new Document(this); }

        public bool Load(IntPtr handle, int width, int height) { control = Control.FromHandle(handle); Initialized = true; return true; }
        public void Shutdown() { }
        public void FocusIn(FocusOption focus) { }
        public void FocusOut() { }
        public void Activate() { }
        public void Deactivate() { }
        public void Resize(int width, int height) { }
        public void Render(byte[] data) { throw new NotSupportedException(); }
        public void Render(string html) { throw new NotSupportedException(); }
        public void Render(string html, string uri, string contentType) { throw new NotSupportedException(); }
        public void ExecuteScript(string script) { throw new NotSupportedException(); }

        public bool Initialized { get; private set; }
        public IWindow Window => null;
        public IDocument Document => doc;
        public bool Offline { get; set; }
        public INavigation Navigation => this;

        public event NodeEventHandler KeyDown, KeyPress, KeyUp, MouseClick, MouseDoubleClick, MouseDown, MouseEnter, MouseLeave, MouseMove, MouseUp;
        public event EventHandler Focus;
        public event CreateNewWindowEventHandler CreateNewWindow;
        public event AlertEventHandler Alert;
        public event LoadStartedEventHandler LoadStarted;
        public event LoadCommitedEventHandler LoadCommited;
        public event ProgressChangedEventHandler ProgressChanged;
        public event LoadFinishedEventHandler LoadFinished;
        public event StatusChangedEventHandler StatusChanged;
        public event SecurityChangedEventHandler SecurityChanged;
        public event ContextMenuEventHandler ContextMenuShown;
        public event NavigationRequestedEventHandler NavigationRequested;

        // An address loads at once, as an empty page, so that Navigate("about:blank") gives a document to
        // write into. A reload keeps what was written and, like a page set as DocumentText, finishes
        // (DocumentCompleted) when the control's message loop next runs, as with a real engine.
        public void Go(string url) { doc.Open(url); Loaded(); }
        public void Go(string url, LoadFlags flags) { Go(url); }
        public void Reload() { control.BeginInvoke((Action)(() => { if (!control.IsDisposed) Loaded(); })); }
        public void Reload(ReloadOption option) { Reload(); }
        public void Home() { Go("about:blank"); }
        public void Stop() { }
        public bool Back() { return false; }
        public bool Forward() { return false; }
        public void Go(int index) { throw new NotSupportedException(); }
        public void Go(int index, bool relative) { throw new NotSupportedException(); }
        public bool CanGoBack => false;
        public bool CanGoForward => false;
        public int HistoryCount => 0;

        internal void Loaded()
        {
            string url = doc.Url;
            LoadStarted?.Invoke(this, new LoadStartedEventArgs(url, ""));
            LoadCommited?.Invoke(this, new LoadCommitedEventArgs(url));
            doc.Close();
            LoadFinished?.Invoke(this, new LoadFinishedEventArgs(url));
        }
    }
}
