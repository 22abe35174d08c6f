/*
 * Restores a tool session from a JSON file next to the executable, binds its logs and results to
 * the form's grids, and drives a WebView2 browser that opens each scraped target to read a phone
 * number. Loading reads or creates the session, notes whether the last run was still processing,
 * sets up the browser with URL filters, waits for it to start, and then may resume the detail
 * step. GetDetail visits each target that has no lead yet, waiting a random interval before each
 * page. Running and stopped states switch the controls and save timers, and stopping writes the
 * session to disk.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using AngleSharp.Dom;
using AngleSharp.Html.Parser;
using Mapster;
using Microsoft.Web.WebView2.Core;
using Newtonsoft.Json;
using Obsalin;
using Obsalin.Page;
using Sunny.UI;
using Sunny.UI.Win32;
using WebView2.DevTools.Dom;
using Timer = System.Timers.Timer;
using static Module1;
using static Extensions;
using CT = Obsalin.TranslationTexts;

namespace Obsalin
{
    public partial class FrmDomoPliusLt : FrmWithCallBack
    {
        public const string ToolName = "DomoPlius.lt";
        /// <summary>
        /// Used both as the session file name and as the code given to a new AppSession.
        /// </summary>
        public const string ToolCode = "DomoPliusLt";

        public string Account;
        public FrmMenu FrmMenu;
        public WebView2Browser Browser;
        public bool IsLastSessionNotCompleted;
        public List<string> LstStr = new();
        public HtmlParser Parser = new();
        /// <summary>
        /// Seconds left on the on-screen countdown, decremented by TimerWaiting_Tick.
        /// </summary>
        private int WaitingSeconds;

        /// <summary>
        /// The account is not part of the name, so every account shares one session file.
        /// </summary>
        private static string SessionFile => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ToolCode + ".json");

        public FrmDomoPliusLt(FrmMenu frmMenu, string account)
        {
            InitializeComponent();
            FrmMenu = frmMenu;
            Account = account;
        }

        private async void FrmDomoPliusLt_Load(object sender, EventArgs e)
        {
            // The session must exist before SetupBrowser, because LoadFilterUrls reads
            // Session.Cfg.
            Session = File.Exists(SessionFile)
                ? JsonConvert.DeserializeObject<AppSession>(File.ReadAllText(SessionFile))
                : new AppSession(ToolCode, ToolName, new AppSettings());
            // The saved flag is remembered and then cleared so the form opens idle;
            // ApplyLastProcessState sets it again only when it resumes a run.
            IsLastSessionNotCompleted = Session.IsProcessing;
            Session.IsProcessing = false;
            Category.Text = Session.Category;
            LimitResults.Value = Session.TargetLimit;
            Log.Datas = Session.Logs;
            Log.AdaPerubahan = true;
            Result.Datas = Session.Results;
            Result.AdaPerubahan = true;
            SetupBrowser();
            // The browser is awaited before resuming, since GetDetail navigates it.
            await Browser.InitBrowser();
            ApplyLastProcessState();
        }

        public void AddLog(string message, string type, bool hideTimeStamp)
        {
            // A hidden timestamp is stored as an empty string instead of the 24-hour time.
            Log.Datas.Add(new Log(hideTimeStamp ? "" : DateTime.Now.ToString("HH:mm:ss"), message, type));
            Log.AdaPerubahan = true;
        }

        public void ShowWaiting(int seconds)
        {
            // ShowWaiting(3) shows 3, then each tick shows 2, 1, 0, and the tick that reaches 0
            // hides the indicator.
            WaitingSeconds = seconds;
            Waiting.Text = seconds.ToString();
            Waiting.Visible = true;
            TimerWaiting.Start();
        }

        private void TimerWaiting_Tick(object sender, EventArgs e)
        {
            WaitingSeconds--;
            Waiting.Text = WaitingSeconds.ToString();
            if (WaitingSeconds <= 0)
                HideWaitingIndicator();
        }

        protected virtual bool ShowAskDialog(string title, string message)
        {
            return MessageBox.Show(this, message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        /// <summary>Writes the session, its settings included, as JSON; updateTime stamps LastUpdate first.</summary>
        public void SaveSession(bool updateTime)
        {
            if (updateTime)
                Session.LastUpdate = DateTime.UtcNow;
            File.WriteAllText(SessionFile, JsonConvert.SerializeObject(Session, Formatting.Indented));
        }

        private void timerSaveSetting_Tick(object sender, EventArgs e)
        {
            // Saves periodically without touching LastUpdate; the timer only runs while a run is
            // active.
            SaveSession(false);
        }

        public void SetupBrowser()
        {
            Browser = new WebView2Browser(this, PanelBrowser);
            LoadFilterUrls();
        }

        public void StopScrape()
        {
            HideWaitingIndicator();
            ApplyStoppedState();
        }

        public override async Task CallBack()
        {
            // The detail step and the stopped state set IsStopScroll, so callbacks do nothing
            // then.
            if (Session.IsStopScroll == false)
                await ScrollAndNextPage();
        }

        /// <summary>Opens each target that has no lead yet and reads its phone, while the run goes on.</summary>
        public async Task GetDetail()
        {
            // Recording this step in LastProcess lets the next load resume it.
            Session.LastProcess = SERT("", 684230026);
            // Targets whose ExtId already has a result are skipped, so a resumed run continues
            // where it left off.
            var targets = Session.Targets.Where(x => Session.Results.All(y => y.ExtId != x.ExtId)).ToList();
            Progres.Value = 0;
            Progres.Maximum = targets.Count;
            foreach (var target in targets)
            {
                // Checked before each target, so stopping ends the loop before the next wait,
                // while the current page still finishes.
                if (Session.IsProcessing == false)
                    break;
                // With a minimum of 3 and a maximum of 7, a draw of 5 shows a 5-second countdown
                // and waits 5000 ms.
                int count = new RandomGenerator().RandomNumber(Session.Cfg.IntervalDetailMin, Session.Cfg.IntervalDetailMax);
                ShowWaiting(count);
                await Task.Delay(count * 1000);
                await Browser.InitDriver(target.Url);
                var phone = await Driver.FindElementSafe("a[href^='tel:']", true);
                // Without a tel: link the phone stays empty. A lead is still added, so the target
                // is not opened again.
                string phoneText = phone == null ? "" : StringHelper.GetBetween(await WebView2Helper.GetText(phone, "href"), "tel:", "");
                Session.Results.Add(new Lead(target.ExtId, target.Name, target.Url, target.ToolCode, target.Keyword, phoneText));
                Result.AdaPerubahan = true;
                AdvanceProgress();
            }
            // Reached both when every target is done and when the loop breaks on stop.
            StopScrape();
        }

        #region "Client Code"

        private void ApplyLastProcessState()
        {
            // The Continue button appears whenever any last process was recorded, but only the
            // detail step resumes automatically.
            BtnContinue.Visible = !string.IsNullOrEmpty(Session.LastProcess);
            var isDetailStep = Session.LastProcess == SERT("", 684230026);
            if (isDetailStep)
            {
                ApplyRunningState();
                // IsStopScroll keeps CallBack from scrolling while details are read.
                Session.IsProcessing = Session.IsStopScroll = true;

                GetDetail();
            }
        }

        private void ApplyRunningState()
        {
            Category.Enabled = LimitResults.Enabled = SaveToList.Enabled = BtnOtherOptions.Enabled = BtnActions.Enabled = false;
            Progres.Visible = true;
            BtnExportToExcel.Visible = false;
            Session.IsProcessing = true;
            BtnProses.Text = BaseConfig<CT>.Current.Stop;
            BtnProses.Enabled = true;
            timerSaveSetting.Enabled = true;
            timerSaveToDb.Enabled = true;
        }

        private void HideWaitingIndicator()
        {
            TimerWaiting.Stop();
            Waiting.Visible = false;
        }

        private void LoadFilterUrls()
        {
            if (!string.IsNullOrEmpty(Session.Cfg.FilterUrls))
            {
                // Empty entries are kept, so every filter from the setting reaches the browser.
                var x = Session.Cfg.FilterUrls.Split(new[] { SERT("휷", 552064843) }, StringSplitOptions.None);
                Browser.InitFilterUrl(x, CoreWebView2WebResourceContext.All);
            }
        }

        #endregion


        private void ApplyStoppedState()
        {
            // Clearing IsProcessing ends a GetDetail loop at its next check.
            Session.IsStopScroll = true;
            Session.IsProcessing = false;
            Category.Enabled = true;
            LimitResults.Enabled = true;
            SaveToList.Enabled = true;
            BtnAddList.Enabled = true;
            BtnRefreshList.Enabled = true;
            BtnOtherOptions.Enabled = true;
            BtnActions.Enabled = true;
            BtnProses.Text = BaseConfig<CT>.Current.Start;
            BtnProses.Enabled = true;
            Progres.Visible = false;
            // Export is offered only when at least one result exists.
            BtnExportToExcel.Visible = Result.Datas.Count > 0;
            timerSaveSetting.Enabled = false;
            timerSaveToDb.Enabled = false;
            // Stamping here and saving with false amounts to SaveSession(true).
            Session.LastUpdate = DateTime.UtcNow;
            SaveSession(false);
        }

        private void AdvanceProgress()
        {
            // Progres.Maximum equals the target count in GetDetail, so each visited target adds
            // one step.
            Progres.Value = Progres.Value + 1;
        }
    }
}
