/*
 * Runs one pass of a listing crawl in an embedded browser and then calls itself for the next pass.
 * Each pass can wait a random interval, check the page, and scroll. It then collects list URLs and
 * either clicks to the next page or stops scrolling and hands off to GetDetail. The passes share
 * state through Session: IsStopScroll and IsProcessing gate the work, ScrollKe and Page count
 * progress, and Targets is checked against TargetLimit. The variable index marks the last step
 * reached, for the error log.
 */
using AngleSharp;
using AngleSharp.Dom;
using AngleSharp.Html;
using AngleSharp.Html.Dom;
using Mapster;
using Microsoft.Web.WebView2.Core.DevToolsProtocolExtension.DOM;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Windows.Forms;
using WebView2.DevTools.Dom;
using Sunny.UI;
using CT = Obsalin.TranslationTexts;

namespace Obsalin

{
    public partial class FrmDomoPliusLt : FrmWithCallBack

    {
        public async Task ScrollAndNextPage()
        {
            // The catch block logs this step marker with the exception message, so a failure can
            // be traced to the stage where it happened.
            int index = 0;
            try
            {
                index = 1;
                Session.LastProcess = "ຘ\u0E80ນ";
                index = 2;
                // Only the wait, check and scroll block depends on this flag; the paging section
                // below runs in every pass.
                if (Session.IsStopScroll == false)
                {
                    index = 3;
                    // The delay in seconds comes from the configured IntervalListMin to
                    // IntervalListMax range and is multiplied by 1000 for Task.Delay.
                    int count = new RandomGenerator().RandomNumber(Session.Cfg.IntervalListMin, Session.Cfg.IntervalListMax);
                    ShowWaiting(count);
                    await Task.Delay(count * 1000);
                    index = 6;
                    var element = await Driver.FindElementSafe("", true);
                    if (element != null)
                    {
                        var innerText = await element.GetInnerTextAsync();

                        // If the element's text equals the string just stored in LastProcess,
                        // scraping stops with a no-result warning, and no detail pass is started.
                        if (innerText == "ຘ\u0E80ນ")
                        {
                            index = 7;
                            StopScrape();
                            AddLog(Sunny.UI.BaseConfig<CT>.Current.NoResultStop, "稰稗稟稖", true);
                            this.ShowWarningDialog(Sunny.UI.BaseConfig<CT>.Current.NoResultStop, true);
                            return;
                        }
                    }

                    index = 11;
                    var parentElement = await Driver.FindElementSafe("", true);
                    // A missing parent element is treated as the end of the list: scrolling stops,
                    // list URLs are gathered once more, and details are fetched.
                    if (parentElement == null)
                    {
                        index = 12;
                        Session.IsStopScroll = true;
                        AddLog(Sunny.UI.BaseConfig<CT>.Current.ReachedLimitList, "\uEBCD\uEBEA\uEBE2\uEBEB", true);
                        await GetListUrlAsync();
                        await GetDetail();
                        return;
                    }

                    index = 13;
                    // ScrollKe is reset to 1 on each page change below, so this cap of 1000
                    // applies per page; passing it ends scrolling the same way as above.
                    if (Session.ScrollKe > 1000)
                    {
                        index = 11;
                        Session.IsStopScroll = true;
                        AddLog(string.Format("", Sunny.UI.BaseConfig<CT>.Current.ReachedLimitScroll, Session.ScrollKe), "惂惥惭惤", true);
                        await GetListUrlAsync();
                        await GetDetail();
                        return;
                    }
                    // IsProcessing is rechecked after awaits so that an outside stop ends the loop
                    // before any further browser action.
                    if (Session.IsProcessing == false)
                        return;

                    #region SCROLL DAN CEK HTML(Attention Dom TIDAK ANCER)

                    index = 12;
                    if (parentElement != null)
                        await parentElement.ScrollIntoViewIfNeededAsync();
                    #endregion END----BEGIN CONDISI SABAR SCROLL sesuai LIST
                }

                #region SCROLL DAN GET NEXT PAGE APABILA SCROLL HABIS (BUKAN PROSES)

                index = 13;
                var elements = await GetListUrlAsync();
                int itemCount = elements.Count;
                if (Session.IsDebug)
                    AddLog(string.Format("", Session.Page, itemCount, Session.Targets.Count), "ﺔﺳﺻﺲ", true);

                index = 14;
                if (itemCount > 0)
                {
                    index = 15;
                    await GetListUrlAsync();
                    if (Session.IsProcessing == false)
                        return;

                    index = 16;
                    // Scrolling the last collected item into view brings more of the list onto the
                    // screen for the next pass.
                    var lastItem = elements.LastOrDefault();
                    if (lastItem != null)
                        await lastItem.ScrollIntoViewIfNeededAsync();

                    index = 17;
                    // For example, with 50 targets and a limit of 50, this is false: scrolling
                    // stops and the detail pass begins.
                    bool canTakeMore = Session.Targets.Count < Session.TargetLimit;
                    if (canTakeMore == false)
                    {
                        Session.IsStopScroll = true;
                        AddLog(string.Format("", Sunny.UI.BaseConfig<CT>.Current.ReachedLimitTarget, Session.TargetLimit, Sunny.UI.BaseConfig<CT>.Current.Data), "ᖩᖎᖆᖏ", true);

                        await GetDetail();
                        return;
                    }

                    index = 18;
                    var nextPageLink = await Driver.FindElementSafe("", true);
                    if (nextPageLink == null)
                    {
                        index = 19;
                        Session.IsStopScroll = true;
                        await GetDetail();
                        return;
                    }

                    index = 20;
                    // Only lists of three or more items advance the page; with one or two items
                    // nothing is clicked, and the next pass repeats on the same page.
                    if (itemCount >= 3)
                    {
                        // Page is raised before the click, so the log line names the page being
                        // opened.
                        Session.Page = Session.Page + 1;
                        Session.ScrollKe = 1;
                        index = 21;
                        if (nextPageLink != null)
                        {
                            index = 22;
                            int secondsBeforeClick = new RandomGenerator().RandomNumber(Session.Cfg.IntervalNextPageMin, Session.Cfg.IntervalNextPageMax);
                            ShowWaiting(secondsBeforeClick);
                            await Task.Delay(secondsBeforeClick * 1000);
                            if (Session.IsProcessing == false)
                                return;

                            index = 23;
                            AddLog(string.Format("", Sunny.UI.BaseConfig<CT>.Current.GoToPage, Session.Page), "잜잻잳잺", true);
                            await nextPageLink.ScrollIntoViewIfNeededAsync();
                            // The link is activated by a script run against the element, and a
                            // second random wait gives the new page time to load.
                            await nextPageLink.EvaluateFunctionAsync("");

                            index = 24;
                            int secondsAfterClick = new RandomGenerator().RandomNumber(Session.Cfg.IntervalNextPageMin, Session.Cfg.IntervalNextPageMax);
                            ShowWaiting(secondsAfterClick);
                            await Task.Delay(secondsAfterClick * 1000);
                        }
                        else
                        {
                            AddLog(Sunny.UI.BaseConfig<CT>.Current.LinkNextPageNotFound, "", true);
                        }
                    }
                }
                else
                {
                    // Zero list items ends the run outright, with no detail pass.
                    Session.IsStopScroll = true;
                    AddLog(Sunny.UI.BaseConfig<CT>.Current.NoResultStop, "슞승슱슸", true);
                    StopScrape();
                }

                #endregion

                index = 25;
                // Each pass awaits the next, so the chain continues until a branch sets
                // IsStopScroll or returns early.
                if (Session.IsStopScroll == false)
                    await ScrollAndNextPage();
            }
            catch (Exception error)
            {
                // Any exception in any step is logged with its step marker and stops scraping, so
                // a single failure ends the whole loop.
                AddLog(string.Format("", index, error.Message), "풅풲풲풯풲", true);
                StopScrape();
            }
        }

    }
}
