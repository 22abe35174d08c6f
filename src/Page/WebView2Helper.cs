using System.Diagnostics;
using System.Threading.Tasks;
using WebView2.DevTools.Dom;

namespace Obsalin.Page
{
    public static class WebView2Helper
    {
        /// <summary>
        /// Evaluates the script, a JavaScript expression that gives elements, until it gives at least
        /// one or the time is up, then an empty array. When scrollIntoView is set, the first element
        /// found is scrolled into view.
        /// </summary>
        public static async Task<HtmlElement[]> WaitElementsSafe(WebView2DevToolsContext driver, string script, bool scrollIntoView, int timeoutMs)
        {
            var stopwatch = Stopwatch.StartNew();
            do
            {
                try
                {
                    var elements = await driver.EvaluateExpressionAsync<HtmlElement[]>(script);
                    if (elements.Length > 0)
                    {
                        if (scrollIntoView)
                            await elements[0].ScrollIntoViewIfNeededAsync();
                        return elements;
                    }
                }
                catch
                {
                }
                await Task.Delay(500);
            } while (stopwatch.ElapsedMilliseconds < timeoutMs);
            return new HtmlElement[0];
        }

        /// <summary>The attribute's value, or the inner text when it is empty.</summary>
        public static async Task<string> GetText(HtmlElement element, string attribute)
        {
            string text = await element.EvaluateFunctionAsync("(el) => el.getAttribute('" + attribute + "')") as string;
            return string.IsNullOrEmpty(text) ? await element.GetInnerTextAsync() : text;
        }
    }
}
