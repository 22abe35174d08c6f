/*
 * Collects listing items from the page open in the WebView2 driver and turns each into a lead
 * target on the session. It keeps each item's outer HTML in LstStr and the live element in outLst,
 * both in the same order. It then parses each stored snapshot for the URL and reads the name from
 * the live element. The step variable records the stage reached, so any exception is logged with
 * that stage number.
 */
using Microsoft.Web.WebView2.Core.DevToolsProtocolExtension;
using Obsalin.Page;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using WebView2.DevTools.Dom;
using Z.ExtensionMethods;

namespace Obsalin
{
    public partial class FrmDomoPliusLt : FrmWithCallBack
    {
		
        [ComVisible(true)]
        public async Task<List<HtmlElement>> GetListUrlAsync()
        {
            List<HtmlElement> outLst = new List<HtmlElement>();
            int step = 0;
            try
            {
                step = 1;
                Session.LastProcess = "";
                LstStr.Clear();
                step = 2;
                await WebView2Helper.WaitElementsSafe(Driver, "document.querySelectorAll(\"div[class*='itemWrapperNew']\")", true, 30000);
                // Only the elements returned by this second wait are processed. Each wait is given
                // a 30000 timeout argument.
                var htmlLst = await WebView2Helper.WaitElementsSafe(Driver, "document.querySelectorAll(\"div[class*='itemWrapperNew']\")", true, 30000);

                #region Subir hacia adelante
                if (htmlLst.Length > 0)
                {
                    foreach (var item in htmlLst)
                    {
                        // Each item is scrolled into view before its outer HTML is read. Items
                        // with empty HTML are left out of both lists, so index i in LstStr still
                        // matches index i in outLst.
                        await item.ScrollIntoViewIfNeededAsync();
                        string outerHtml = await item.GetOuterHtmlAsync();
                        if (!string.IsNullOrEmpty(outerHtml))
                        {
                            LstStr.Add(outerHtml);
                            outLst.Add(item);
                        }
                    }
                }
                #endregion
                step = 3;
                // When nothing was collected, a stop message is logged and the empty list is
                // returned before any targets are built.
                if (outLst.Count == 0)
                {
                    AddLog(Sunny.UI.BaseConfig<TranslationTexts>.Current.NoResultStop, "Ǫǝǝǀǝ", true);
                    return outLst;
                }

                step = 4;
                int htmlIndex = 0;
                foreach (var item in outLst)
                {
                    step = 5;
                    // The limit is checked before each item. For example, with a limit of 10 and
                    // 10 targets already stored, the loop exits before parsing anything.
                    if (Session.Targets.Count >= Session.TargetLimit)
                        break;

                    step = 6;
                    string name = "";
                    // htmlIndex advances together with the foreach, so it picks the snapshot that
                    // belongs to the current live element.
                    string html = LstStr[htmlIndex];
                    var document = Parser.ParseDocument(html);
                    htmlIndex++;

                    step = 7;
                    var found = document.GetElementsByTagName("\uDEEA");
                    if (found.Length > 0)
                    {
                        step = 8;
                        string url = found[0].GetAttribute("");

                        step = 9;
                        var anchor = await item.QuerySelectorAsync("펫폱");
                        if (anchor != null)
                        {
                            name = await WebView2Helper.GetText(anchor, "");
                        }

                        step = 10;
                        if (!string.IsNullOrEmpty(name))
                        {
                            string extId = StringHelper.GetBetween(url, "軣躩", "");
                            // Targets are unique by extId, so an item whose id is already stored
                            // is skipped.
                            if (Session.Targets.Where(x => x.ExtId == extId).Count() == 0)
                            {
                                Session.Targets.Add(new LeadTarget(extId, name, url, ToolCode, Session.SearchKeyword));
                            }
                        }
                    }
                }

                // This is reached only when no exception was thrown.
                Session.LastUpdate = DateTime.UtcNow;
            }
            catch (Exception e)
            {

                // After an exception, outLst is still returned with whatever it held when the
                // error occurred.
                string strError = string.Format("GetListUrlAsync {0} " + "{1}", step, e.Message);
                AddLog(strError, "섩섞섞섃섞", true);
            }

            return outLst;

        }

    }
}
