// Stand-in DOM for the mono-webkit stand-in (see WebBrowser.cs): a document of elements with their tag,
// attributes (id, name, style ...), children and text, built by a small tolerant HTML parser.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Mono.WebBrowser.DOM;

namespace Mono.WebKit
{
    public abstract class Node : INode
    {
        internal Document doc;
        internal static Exception Nope => new NotSupportedException();

        /// <summary>
        /// FireEvent is the only thing that raises any of these events, and it raises only Click. A
        /// real engine also raises the key, mouse and focus events.
        /// </summary>
        public event NodeEventHandler Click, DoubleClick, KeyDown, KeyPress, KeyUp, MouseDown, MouseEnter, MouseLeave, MouseMove, MouseOver, MouseUp, OnFocus, OnBlur;

        // Only the click event is raised ("click" or "onclick"), on this node's own handlers.
        public void FireEvent(string eventName)
        {
            if (eventName != "click" && eventName != "onclick") throw new NotSupportedException(eventName);
            Click?.Invoke(this, new NodeEventArgs(this));
        }

        public virtual IDocument Owner => doc;
        public abstract string LocalName { get; }
        public abstract NodeType Type { get; }
        public string Value { get; set; }
        public IntPtr AccessibleObject => IntPtr.Zero;
        /// <summary>
        /// These members throw where a DOM would give the node's attributes, children, parent or
        /// siblings. The tree can be reached only through Element's Children, All and
        /// GetElementsByTagName.
        /// </summary>
        public IAttributeCollection Attributes => throw Nope;
        public INodeList ChildNodes => throw Nope;
        public INode FirstChild => throw Nope;
        public INode LastChild => throw Nope;
        public INode Next => throw Nope;
        public INode Parent => throw Nope;
        public INode Previous => throw Nope;
        public INode InsertBefore(INode newChild, INode refChild) { throw Nope; }
        public INode ReplaceChild(INode newChild, INode oldChild) { throw Nope; }
        public INode RemoveChild(INode child) { throw Nope; }
        public INode AppendChild(INode child) { throw Nope; }
        public void AttachEventHandler(string eventName, EventHandler handler) { throw Nope; }
        public void DetachEventHandler(string eventName, EventHandler handler) { throw Nope; }
        public void AttachEventHandler(string eventName, Delegate handler) { throw Nope; }
        public void DetachEventHandler(string eventName, Delegate handler) { throw Nope; }
    }

    public class Document : Node, IDocument
    {
        readonly WebBrowser browser;
        internal Element root, target;
        string written;
        bool open;

        internal Document(WebBrowser browser) { this.browser = browser; doc = this; Open("about:blank"); }

        public string Url { get; private set; }
        public override string LocalName => "#document";
        public override NodeType Type => NodeType.Document;
        public IElement DocumentElement => root;
        public IElement Body => root.Tree().FirstOrDefault(e => e.tag == "body");

        internal void Open(string url) { Url = url; open = false; Replace(""); }
        internal void Close() { open = false; }
        // As in a browser, a page written without <body> gets one around its content.
        internal void Replace(string html)
        {
            root = new Element(this, "html");
            Html.Parse(html, root);
            if (Body != null) return;
            var body = new Element(this, "body");
            body.kids.AddRange(root.kids);
            root.kids.Clear();
            root.kids.Add(body);
        }
        internal void Reload(string html) { Replace(html); browser.Reload(); }

        // As document.write: the first write after a load starts a new page, later ones add to it.
        public void Write(string text)
        {
            if (!open) { written = ""; open = true; }
            written += text;
            // Each write parses all the text written so far into new elements. Elements taken from
            // the page before a write no longer belong to it, whereas a browser keeps them.
            Replace(written);
        }

        public IElement GetElementById(string id) => root.Tree().FirstOrDefault(e => e.GetAttribute("id") == id);
        public IElementCollection GetElementsByTagName(string id) => root.ByTag(root.Tree(), id);

        // Mono's HtmlElement.InvokeMember(name) reads the element's Owner and then runs "eval ('name()');"
        // here; only click is known, on the element whose Owner was read last.
        public string InvokeScript(string script)
        {
            if (script != "eval ('click()');" || target == null) throw new NotSupportedException(script);
            target.FireEvent("click");
            return null;
        }

        public event EventHandler LoadStopped;
        public IAttribute CreateAttribute(string name) { throw Nope; }
        public IElement CreateElement(string tagName) { throw Nope; }
        public IElement GetElement(int x, int y) { throw Nope; }
        public IElement Active => null;
        public IElementCollection Anchors => throw Nope;
        public IElementCollection Applets => throw Nope;
        public IElementCollection Forms => throw Nope;
        public IElementCollection Images => throw Nope;
        public IElementCollection Links => throw Nope;
        public IDocumentType DocType => null;
        public IDOMImplementation Implementation => throw Nope;
        public IStylesheetList Stylesheets => throw Nope;
        public IWindow Window => null;
        public string Domain => "";
        public string ActiveLinkColor { get; set; }
        public string Background { get; set; }
        public string BackColor { get; set; }
        public string Charset { get; set; }
        public string Cookie { get; set; }
        public string ForeColor { get; set; }
        public string LinkColor { get; set; }
        public string Title { get; set; }
        public string VisitedLinkColor { get; set; }
    }

    public class Element : Node, IElement
    {
        internal readonly string tag;
        internal readonly List<KeyValuePair<string, string>> attrs = new List<KeyValuePair<string, string>>();
        internal readonly List<object> kids = new List<object>(); // Element, or text as written

        internal Element(Document doc, string tag) { this.doc = doc; this.tag = tag; }

        public override string LocalName => tag;
        public override NodeType Type => NodeType.Element;
        public override IDocument Owner { get { doc.target = this; return doc; } }
        public string TagName => tag.ToUpperInvariant();

        int Find(string name) => attrs.FindIndex(a => string.Equals(a.Key, name, StringComparison.OrdinalIgnoreCase));
        public bool HasAttribute(string name) => Find(name) >= 0;
        public string GetAttribute(string name) { int i = Find(name); return i < 0 ? "" : attrs[i].Value ?? ""; }
        public void SetAttribute(string name, string value)
        {
            int i = Find(name);
            if (i < 0) attrs.Add(new KeyValuePair<string, string>(name, value));
            else attrs[i] = new KeyValuePair<string, string>(attrs[i].Key, value);
        }
        public string Style { get => GetAttribute("style"); set => SetAttribute("style", value); }

        internal IEnumerable<Element> Tree() => new[] { this }.Concat(kids.OfType<Element>().SelectMany(k => k.Tree()));
        internal IElementCollection ByTag(IEnumerable<Element> list, string name) =>
            new ElementCollection(list.Where(e => name == "*" || string.Equals(e.tag, name, StringComparison.OrdinalIgnoreCase)));
        public IElementCollection GetElementsByTagName(string id) => ByTag(Tree().Skip(1), id);
        public IElementCollection All => ByTag(Tree().Skip(1), "*");
        public IElementCollection Children => ByTag(kids.OfType<Element>(), "*");

        public string InnerHTML
        {
            get => string.Concat(kids.Select(k => (k as Element)?.OuterHTML ?? (string)k));
            set { kids.Clear(); Html.Parse(value, this); }
        }
        public string InnerText
        {
            // Text is joined as it stands. Unlike a browser's innerText, br and block ends add no
            // line breaks, and the text of script and style elements is included.
            get => string.Concat(kids.Select(k => (k as Element)?.InnerText ?? WebUtility.HtmlDecode((string)k)));
            set { kids.Clear(); kids.Add(WebUtility.HtmlEncode(value)); }
        }
        public string OuterText { get => InnerText; set => throw Nope; }
        public string OuterHTML
        {
            get
            {
                var sb = new StringBuilder("<" + tag);
                foreach (var a in attrs)
                    sb.Append(" " + a.Key + (a.Value == null ? "" : "=\"" + a.Value.Replace("&", "&amp;").Replace("\"", "&quot;") + "\""));
                sb.Append(">");
                if (!Html.Void.Contains(tag)) sb.Append(InnerHTML + "</" + tag + ">");
                return sb.ToString();
            }
            // Only the whole page is replaced this way (WebBrowser.DocumentText), and it is loaded again.
            set { if (this != doc.root) throw Nope; doc.Reload(value); }
        }

        /// <summary>
        /// No layout is done. Focus, Blur and ScrollIntoView do nothing, and ClientWidth/Height,
        /// ScrollWidth/Height and the Offset values are fixed at 0, where an engine reports
        /// measured pixels.
        /// </summary>
        public IElement AppendChild(IElement child) { throw Nope; }
        public void Blur() { }
        public void Focus() { }
        public void ScrollIntoView(bool alignWithTop) { }
        public int ClientWidth => 0;
        public int ClientHeight => 0;
        public int ScrollHeight => 0;
        public int ScrollWidth => 0;
        public int ScrollLeft { get; set; }
        public int ScrollTop { get; set; }
        public int OffsetHeight => 0;
        public int OffsetWidth => 0;
        public int OffsetLeft => 0;
        public int OffsetTop => 0;
        public IElement OffsetParent => null;
        public int TabIndex { get; set; }
        public bool Disabled { get; set; }
        public Stream ContentStream => throw Nope;
    }

    public class ElementCollection : ArrayList, IElementCollection
    {
        /// <summary>
        /// The items are copied when the collection is made. Unlike a live DOM collection, it does
        /// not follow later changes to the page.
        /// </summary>
        internal ElementCollection(IEnumerable<Element> items) : base(items.ToList()) { }
        IElement IElementCollection.this[int index] { get => (IElement)this[index]; set => this[index] = value; }
        INode INodeList.this[int index] { get => (INode)this[index]; set => this[index] = value; }
    }

    // Tags with attributes (quoted, unquoted or bare), text, comments. Void elements hold nothing, raw-text
    // elements hold their text as it is; an end tag closes up to its open element, or is dropped if none is
    // open. <html> gives its attributes to the root; what follows </html> stays in the root.
    static class Html
    {
        internal static readonly HashSet<string> Void = new HashSet<string> { "area", "base", "br", "col", "embed", "hr", "img", "input", "link", "meta", "param", "source", "wbr" };
        static readonly string[] Raw = { "script", "style", "textarea", "title" };
        static readonly Regex Tag = new Regex(@"\G<(/?)([A-Za-z][^\s/>]*)((?:\s*[^\s=/>]+(?:\s*=\s*(?:""[^""]*""|'[^']*'|[^\s>]+))?|\s*/(?!>))*)\s*(/?)>");
        static readonly Regex Attr = new Regex(@"([^\s=/>]+)(?:\s*=\s*(?:""([^""]*)""|'([^']*)'|([^\s>]+)))?");

        internal static void Parse(string html, Element root)
        {
            var open = new List<Element> { root };
            int i = 0;
            while (i < html.Length)
            {
                Element cur = open[open.Count - 1];
                int lt = html.IndexOf('<', i);
                if (lt != i) { lt = lt < 0 ? html.Length : lt; cur.kids.Add(html.Substring(i, lt - i)); i = lt; continue; }
                if (string.CompareOrdinal(html, i, "<!--", 0, 4) == 0) { i = Skip(html, "-->", i + 4); continue; }
                if (i + 1 < html.Length && (html[i + 1] == '!' || html[i + 1] == '?')) { i = Skip(html, ">", i); continue; }
                Match m = Tag.Match(html, i);
                if (!m.Success) { cur.kids.Add("<"); i++; continue; }
                i += m.Length;
                string name = m.Groups[2].Value.ToLowerInvariant();
                if (m.Groups[1].Length > 0)
                {
                    int k = open.FindLastIndex(e => e.tag == name);
                    if (k > 0) open.RemoveRange(k, open.Count - k);
                    continue;
                }
                Element el = name == "html" ? root : new Element(root.doc, name);
                foreach (Match a in Attr.Matches(m.Groups[3].Value))
                    if (!el.HasAttribute(a.Groups[1].Value))
                        el.attrs.Add(new KeyValuePair<string, string>(a.Groups[1].Value, a.Groups[2].Success || a.Groups[3].Success || a.Groups[4].Success
                            ? WebUtility.HtmlDecode(a.Groups[2].Value + a.Groups[3].Value + a.Groups[4].Value) : null));
                if (el == root) continue;
                cur.kids.Add(el);
                if (Raw.Contains(name))
                {
                    int end = html.IndexOf("</" + name, i, StringComparison.OrdinalIgnoreCase);
                    end = end < 0 ? html.Length : end;
                    if (end > i) el.kids.Add(html.Substring(i, end - i));
                    i = end;
                }
                else if (!Void.Contains(name) && m.Groups[4].Length == 0) open.Add(el);
            }
        }

        static int Skip(string html, string end, int from)
        {
            int e = html.IndexOf(end, from, StringComparison.Ordinal);
            return e < 0 ? html.Length : e + end.Length;
        }
    }
}
