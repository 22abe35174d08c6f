// Stand-in for Edge's WebView2 control (Microsoft.Web.WebView2, whose browser needs Edge's WebView2
// runtime) and for the WebView2.DevTools.Dom library: only the members this project calls. It loads
// a page with AngleSharp (http and https through its loader, file: from disk) and runs scripts with
// AngleSharp.Js. It renders nothing, so scrolling an element into view does nothing.
using AngleSharp;
using AngleSharp.Dom;
using AngleSharp.Js;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using WebView2.DevTools.Dom;

namespace Microsoft.Web.WebView2.Core
{
    public enum CoreWebView2WebResourceContext
    {
        All
    }

    public class CoreWebView2WebResourceResponse
    {
    }

    public class CoreWebView2Environment
    {
        public CoreWebView2WebResourceResponse CreateWebResourceResponse(Stream content, int statusCode, string reasonPhrase, string headers)
        {
            return new CoreWebView2WebResourceResponse();
        }
    }

    public class CoreWebView2WebResourceRequestedEventArgs : EventArgs
    {
        /// <summary>Set by a handler, it answers the request in place of the server: the page is blocked.</summary>
        public CoreWebView2WebResourceResponse Response { get; set; }
    }

    public class CoreWebView2NavigationCompletedEventArgs : EventArgs
    {
    }

    public class CoreWebView2
    {
        private readonly List<string> Filters = new List<string>();
        internal IDocument Document;

        public CoreWebView2Environment Environment { get; } = new CoreWebView2Environment();
        public event EventHandler<CoreWebView2WebResourceRequestedEventArgs> WebResourceRequested;
        public event EventHandler<CoreWebView2NavigationCompletedEventArgs> NavigationCompleted;

        /// <summary>Requests whose address matches the pattern (* stands for any text) raise WebResourceRequested.</summary>
        public void AddWebResourceRequestedFilter(string uri, CoreWebView2WebResourceContext resourceContext)
        {
            Filters.Add("^" + Regex.Escape(uri).Replace("\\*", ".*") + "$");
        }

        public async void Navigate(string uri)
        {
            var request = new CoreWebView2WebResourceRequestedEventArgs();
            if (Filters.Any(x => Regex.IsMatch(uri, x)))
                WebResourceRequested?.Invoke(this, request);
            var context = BrowsingContext.New(Configuration.Default.WithDefaultLoader().WithJs());
            if (request.Response != null)
                Document = await context.OpenNewAsync(url: uri);
            else if (uri.StartsWith("file:"))
                Document = await context.OpenAsync(x => x.Content(File.ReadAllText(new Uri(uri).LocalPath)).Address(uri));
            else
                Document = await context.OpenAsync(uri);
            NavigationCompleted?.Invoke(this, new CoreWebView2NavigationCompletedEventArgs());
        }

        public Task<WebView2DevToolsContext> CreateDevToolsContextAsync()
        {
            return Task.FromResult(new WebView2DevToolsContext(this));
        }
    }
}

namespace Microsoft.Web.WebView2.Core.DevToolsProtocolExtension.DOM
{
}

namespace Microsoft.Web.WebView2.WinForms
{
    public class WebView2 : Control
    {
        public Core.CoreWebView2 CoreWebView2 { get; private set; }

        public Task EnsureCoreWebView2Async()
        {
            CoreWebView2 ??= new Core.CoreWebView2();
            return Task.CompletedTask;
        }
    }
}

namespace WebView2.DevTools.Dom
{
    /// <summary>Works on the page that its CoreWebView2 shows now.</summary>
    public class WebView2DevToolsContext
    {
        private readonly Microsoft.Web.WebView2.Core.CoreWebView2 CoreWebView2;

        internal WebView2DevToolsContext(Microsoft.Web.WebView2.Core.CoreWebView2 coreWebView2)
        {
            CoreWebView2 = coreWebView2;
        }

        /// <summary>Elements in the result come back as HtmlElement, a list of them as HtmlElement[].</summary>
        public Task<T> EvaluateExpressionAsync<T>(string script)
        {
            object result = CoreWebView2.Document.ExecuteScript(script);
            if (result is IEnumerable<INode> nodes)
                result = nodes.OfType<IElement>().Select(x => new HtmlElement(x)).ToArray();
            else if (result is IElement element)
                result = new HtmlElement(element);
            return Task.FromResult((T)result);
        }

        public Task<HtmlElement> QuerySelectorAsync(string selector)
        {
            return Task.FromResult(HtmlElement.From(CoreWebView2.Document.QuerySelector(selector)));
        }

        public Task DisposeAsync() => Task.CompletedTask;
    }

    public class HtmlElement
    {
        private readonly IElement Element;

        internal HtmlElement(IElement element)
        {
            Element = element;
        }

        internal static HtmlElement From(IElement element) => element == null ? null : new HtmlElement(element);

        public Task<string> GetInnerTextAsync() => Task.FromResult(Element.TextContent);

        public Task<string> GetOuterHtmlAsync() => Task.FromResult(Element.OuterHtml);

        public Task ScrollIntoViewIfNeededAsync() => Task.CompletedTask;

        /// <summary>Calls the JavaScript function with this element and gives its result.</summary>
        public Task<object> EvaluateFunctionAsync(string script)
        {
            int index = Element.Owner.All.ToList().IndexOf(Element);
            return Task.FromResult(Element.Owner.ExecuteScript("(" + script + ")(document.getElementsByTagName('*')[" + index + "])"));
        }

        public Task<HtmlElement> QuerySelectorAsync(string selector)
        {
            return Task.FromResult(From(Element.QuerySelector(selector)));
        }
    }
}
