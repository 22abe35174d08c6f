using System.Threading.Tasks;
using WebView2.DevTools.Dom;

public static class Extensions
{
    /// <summary>
    /// The first element that matches the selector, or null when none does or the selector is not
    /// valid. When scrollIntoView is set, the element found is scrolled into view.
    /// </summary>
    public static async Task<HtmlElement> FindElementSafe(this WebView2DevToolsContext driver, string selector, bool scrollIntoView)
    {
        try
        {
            var element = await driver.QuerySelectorAsync(selector);
            if (element != null && scrollIntoView)
                await element.ScrollIntoViewIfNeededAsync();
            return element;
        }
        catch
        {
            return null;
        }
    }
}
