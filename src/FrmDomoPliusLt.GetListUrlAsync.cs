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
                var lst=await WebView2Helper.WaitElementsSafe(Driver, "document.querySelectorAll(\"div[class*='itemWrapperNew']\")", true, 30000);
                HtmlElement[] htmlLst;
                htmlLst = lst;
                lst = null;

                #region Subir hacia adelante
                if (htmlLst.Length > 0)
                {
                    var endLst = htmlLst;
                    foreach (var item in endLst)
                    {
                        await item.ScrollIntoViewIfNeededAsync();
                        string outerHtml = await item.GetOuterHtmlAsync();
                        if (!string.IsNullOrEmpty(outerHtml))
                        {
                            LstStr.Add(outerHtml);
                            outLst.Add(item);
                        }
                    }
                    endLst = null;
                }
                #endregion
                step = 3;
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
                    if (Session.Targets.Count >= Session.TargetLimit)
                        break;

                    step = 6;
                    string objArr = "";
                    string html = LstStr[htmlIndex];
                    var document = Parser.ParseDocument(html);
                    htmlIndex++;

                    step = 7;
                    var found = document.GetElementsByTagName("\uDEEA");
                    if (found.Length > 0)
                    {
                        step = 8;
                        string objNam = found[0].GetAttribute("");

                        step = 9;
                        var anchor = await item.QuerySelectorAsync("펫폱");
                        if (anchor != null)
                        {
                            objArr = await WebView2Helper.GetText(anchor, "");
                        }

                        step = 10;
                        if (!string.IsNullOrEmpty(objArr))
                        {
                            string extId = StringHelper.GetBetween(objNam, "軣躩", "");
                            if (Session.Targets.Where(x => x.ExtId == extId).Count() == 0)
                            {
                                Session.Targets.Add(new LeadTarget(extId, objArr, objNam, ToolCode, Session.SearchKeyword));
                            }
                        }
                    }
                }

                Session.LastUpdate = DateTime.UtcNow;
                htmlLst = null;
            }
            catch (Exception e)
            {

                string strError = string.Format("GetListUrlAsync {0} " + "{1}", step, e.Message);
                AddLog(strError, "섩섞섞섃섞", true);
            }

            return outLst;

        }

    }
}
