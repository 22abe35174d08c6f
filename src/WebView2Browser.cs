using Microsoft.Web.WebView2.Core;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Obsalin
{
    /// <summary>The form's browser: a WebView2 control on the form, its URL filters and its driver.</summary>
    public class WebView2Browser
    {
        private readonly FrmWithCallBack Form;
        private readonly Control Container;
        private Microsoft.Web.WebView2.WinForms.WebView2 WebView;
        private string[] FilterUrls = new string[0];
        private CoreWebView2WebResourceContext FilterContext;

        public WebView2Browser(FrmWithCallBack form, Control container)
        {
            Form = form;
            Container = container;
        }

        /// <summary>Puts the control on the form, makes it ready and registers the URL filters.</summary>
        public async Task InitBrowser()
        {
            WebView = new Microsoft.Web.WebView2.WinForms.WebView2 { Dock = DockStyle.Fill };
            Container.Controls.Add(WebView);
            await WebView.EnsureCoreWebView2Async();
            foreach (string filterUrl in FilterUrls)
                WebView.CoreWebView2.AddWebResourceRequestedFilter(filterUrl, FilterContext);
            WebView.CoreWebView2.WebResourceRequested += (sender, e) =>
                e.Response = WebView.CoreWebView2.Environment.CreateWebResourceResponse(null, 403, "Blocked", "");
        }

        /// <summary>Keeps the patterns whose requests are blocked; InitBrowser registers them.</summary>
        public void InitFilterUrl(string[] filterUrls, CoreWebView2WebResourceContext context)
        {
            FilterUrls = filterUrls;
            FilterContext = context;
        }

        /// <summary>
        /// Creates the form's Driver, opens url (empty: the session's list page) and calls the form's
        /// CallBack once the page has loaded.
        /// </summary>
        public async Task InitDriver(string url)
        {
            Form.Driver = await WebView.CoreWebView2.CreateDevToolsContextAsync();
            var loaded = new TaskCompletionSource<bool>();
            EventHandler<CoreWebView2NavigationCompletedEventArgs> completed = (sender, e) => loaded.TrySetResult(true);
            WebView.CoreWebView2.NavigationCompleted += completed;
            WebView.CoreWebView2.Navigate(string.IsNullOrEmpty(url) ? Form.Session.Category : url);
            await loaded.Task;
            WebView.CoreWebView2.NavigationCompleted -= completed;
            await Form.CallBack();
        }

        public void DisposeBrowser()
        {
            Container.Controls.Remove(WebView);
            WebView.Dispose();
        }
    }
}
