using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Windows.Forms;
using AngleSharp.Dom;
using Mapster;
using Microsoft.Web.WebView2.Core;
using Obsalin;
using Sunny.UI;
using Sunny.UI.Win32;
using WebView2.DevTools.Dom;
using Timer = System.Timers.Timer;
using static Module1;
using static Extensions;

namespace Obsalin
{
    public partial class FrmDomoPliusLt : FrmWithCallBack
    {
        #region "Client Code"

        private void ApplyLastProcessState()
        {
            BtnContinue.Visible = !string.IsNullOrEmpty(Session.LastProcess);
            var AllowSettings = Session.LastProcess == SERT("", 684230026);
            if (AllowSettings)
            {
                Category.Enabled = LimitResults.Enabled = SaveToList.Enabled = BtnOtherOptions.Enabled = BtnActions.Enabled = false;
                Progres.Visible = true;
                BtnExportToExcel.Visible = false;
                Session.IsProcessing = Session.IsStopScroll = true;
                BtnProses.Text = BaseConfig<CT>.Current.Stop;
                BtnProses.Enabled = true;
                timerSaveSetting.Enabled = true;
                timerSaveToDb.Enabled = true;

                GetDetail();
            }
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
                var x = Session.Cfg.FilterUrls.Split(SERT("휷", 552064843), StringSplitOptions.None);
                Browser.InitFilterUrl(x, CoreWebView2WebResourceContext.All);
            }
        }

        #endregion


        private void ApplyStoppedState()
        {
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
            BtnExportToExcel.Visible = Result.Datas.Count > 0;
            timerSaveSetting.Enabled = false;
            timerSaveToDb.Enabled = false;
            Session.LastUpdate = DateTime.Now;
            SaveSession(false);
        }

        private void AdvanceProgress()
        {
            Progres.Value = Progres.Value + 1;
        }
    }
}
