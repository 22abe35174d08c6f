using System.Threading.Tasks;
using System.Windows.Forms;
using WebView2.DevTools.Dom;

namespace Obsalin
{
    /// <summary>What the browser wrapper needs of a form.</summary>
    public class FrmWithCallBack : Form
    {
        public AppSession Session { get; set; }
        public WebView2DevToolsContext Driver { get; set; }

        /// <summary>Called by the browser wrapper when a page that it opened has loaded.</summary>
        public virtual Task CallBack() => Task.CompletedTask;
    }
}
