/*
 * Handles the scraping form's two buttons. The process button stops a running session, or starts
 * one: it either resumes the saved logs and results when the user agrees to continue an unfinished
 * session, or resets paging and the lists, then starts the browser driver. The settings button
 * edits the shared Session in a dialog, saves it when confirmed, and rebuilds the browser only
 * when FilterUrls changed.
 */
using Sunny.UI;
using System;
using System.Collections.Generic;

namespace Obsalin
{
	public partial class FrmDomoPliusLt : FrmWithCallBack
	{
		private async void BtnProses_Click(object sender, EventArgs e)
		{
			// A click during processing acts as a stop request.
			if (Session.IsProcessing)
			{
				StopScrape();
				return;
			}
			BtnProses.Enabled = false;
			BtnActions.Enabled = false;
			Session.Category = Category.Text;
			Session.TargetLimit = (int)LimitResults.Value;
			AddLog(BaseConfig<TranslationTexts>.Current.ReadyToStart, "Memeriksa License Software", hideTimeStamp: true);
			// The dialog is shown only when an unfinished session exists, and the marker text in
			// the message is replaced by ToolName.
			bool isContinue = IsLastSessionNotCompleted && ShowAskDialog(string.Empty, BaseConfig<TranslationTexts>.Current.SessionNotCompleted.Replace("õðéçêçÆéåíõ", ToolName));
			// Cleared so the resume prompt is offered only once.
			IsLastSessionNotCompleted = false;
			if (isContinue)
			{
				BtnContinue.Visible = true;
				Log.Datas = Session.Logs;
				Log.AdaPerubahan = true;
				Result.Datas = Session.Results;
				Result.AdaPerubahan = true;
				FrmMenu.AddAccount(Account, Result.Datas.Count.ToString());
				timerSaveSetting.Enabled = true;
				ApplyRunningState();
				await Browser.InitDriver(string.Empty);
			}
			else
			{
				BtnContinue.Visible = false;
				Session.Page = 1;
				Session.ScrollKe = 1;
				Session.IsProcessing = false;
				Session.IsStopScroll = false;
				Session.Targets = new List<LeadTarget>();
				Session.Logs = new List<Log>();
				Session.Results = new List<Lead>();
				Log.Datas = Session.Logs;
				Log.AdaPerubahan = true;
				Result.Datas = Session.Results;
				Result.AdaPerubahan = true;
				Session.LastUpdate = DateTime.UtcNow;
				timerSaveSetting.Enabled = true;
				ApplyRunningState();
				await Browser.InitDriver(string.Empty);
			}
		}

		private async void BtnActions_Click(object sender, EventArgs e)
		{
			// Captured before the dialog edits Session, so a filter change can be detected
			// afterwards.
			string filterUrls = Session.Cfg.FilterUrls;
			FrmDomoPliusLtSetting frm = new FrmDomoPliusLtSetting(Session);
			frm.Render();
			frm.ShowDialog();
			if (frm.IsOK)
			{
				SaveSession(true);
				if (filterUrls != Session.Cfg.FilterUrls)
				{
					// The driver is disposed before the browser is torn down and rebuilt with the
					// new filter.
					if (Driver != null)
					{
						await Driver.DisposeAsync();
					}
					Browser.DisposeBrowser();
					SetupBrowser();
					await Browser.InitBrowser();
				}
			}
			frm.Dispose();
		}
	}
}
