namespace Obsalin
{
    partial class FrmDomoPliusLt
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.PanelTop = new System.Windows.Forms.FlowLayoutPanel();
            this.Category = new System.Windows.Forms.ComboBox();
            this.LimitResults = new System.Windows.Forms.NumericUpDown();
            this.BtnProses = new System.Windows.Forms.Button();
            this.BtnContinue = new System.Windows.Forms.Button();
            this.BtnActions = new System.Windows.Forms.Button();
            this.SaveToList = new System.Windows.Forms.ComboBox();
            this.BtnAddList = new System.Windows.Forms.Button();
            this.BtnRefreshList = new System.Windows.Forms.Button();
            this.BtnOtherOptions = new System.Windows.Forms.Button();
            this.BtnExportToExcel = new System.Windows.Forms.Button();
            this.Progres = new System.Windows.Forms.ProgressBar();
            this.Waiting = new System.Windows.Forms.Label();
            this.PanelBrowser = new System.Windows.Forms.Panel();
            this.Result = new Obsalin.GridList<Lead>();
            this.Log = new Obsalin.GridList<Log>();
            this.TimerWaiting = new System.Windows.Forms.Timer(this.components);
            this.timerSaveSetting = new System.Windows.Forms.Timer(this.components);
            this.timerSaveToDb = new System.Windows.Forms.Timer(this.components);
            this.PanelTop.SuspendLayout();
            this.SuspendLayout();
            // PanelTop
            this.PanelTop.AutoSize = true;
            this.PanelTop.Controls.AddRange(new System.Windows.Forms.Control[] { this.Category, this.LimitResults, this.BtnProses, this.BtnContinue, this.BtnActions, this.SaveToList, this.BtnAddList, this.BtnRefreshList, this.BtnOtherOptions, this.BtnExportToExcel, this.Progres, this.Waiting });
            this.PanelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanelTop.Name = "PanelTop";
            // Category
            this.Category.Name = "Category";
            this.Category.Size = new System.Drawing.Size(400, 23);
            // LimitResults
            this.LimitResults.Maximum = 1000;
            this.LimitResults.Name = "LimitResults";
            // BtnProses
            this.BtnProses.Name = "BtnProses";
            this.BtnProses.Text = "Start";
            this.BtnProses.Click += new System.EventHandler(this.BtnProses_Click);
            // BtnContinue
            this.BtnContinue.Name = "BtnContinue";
            this.BtnContinue.Text = "Continue";
            this.BtnContinue.Visible = false;
            // BtnActions
            this.BtnActions.Name = "BtnActions";
            this.BtnActions.Text = "Actions";
            this.BtnActions.Click += new System.EventHandler(this.BtnActions_Click);
            // SaveToList
            this.SaveToList.Name = "SaveToList";
            // BtnAddList
            this.BtnAddList.Name = "BtnAddList";
            this.BtnAddList.Text = "Add list";
            // BtnRefreshList
            this.BtnRefreshList.Name = "BtnRefreshList";
            this.BtnRefreshList.Text = "Refresh";
            // BtnOtherOptions
            this.BtnOtherOptions.Name = "BtnOtherOptions";
            this.BtnOtherOptions.Text = "Options";
            // BtnExportToExcel
            this.BtnExportToExcel.AutoSize = true;
            this.BtnExportToExcel.Name = "BtnExportToExcel";
            this.BtnExportToExcel.Text = "Export to Excel";
            this.BtnExportToExcel.Visible = false;
            // Progres
            this.Progres.Name = "Progres";
            this.Progres.Visible = false;
            // Waiting
            this.Waiting.AutoSize = true;
            this.Waiting.Name = "Waiting";
            this.Waiting.Visible = false;
            // PanelBrowser
            this.PanelBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelBrowser.Name = "PanelBrowser";
            // Result
            this.Result.Dock = System.Windows.Forms.DockStyle.Right;
            this.Result.Name = "Result";
            this.Result.Width = 500;
            // Log
            this.Log.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.Log.Height = 160;
            this.Log.Name = "Log";
            // TimerWaiting
            this.TimerWaiting.Interval = 1000;
            this.TimerWaiting.Tick += new System.EventHandler(this.TimerWaiting_Tick);
            // timerSaveSetting
            this.timerSaveSetting.Interval = 1000;
            this.timerSaveSetting.Tick += new System.EventHandler(this.timerSaveSetting_Tick);
            // FrmDomoPliusLt
            this.ClientSize = new System.Drawing.Size(1100, 600);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.PanelBrowser, this.Result, this.Log, this.PanelTop });
            this.Name = "FrmDomoPliusLt";
            this.Text = ToolName;
            this.Load += new System.EventHandler(this.FrmDomoPliusLt_Load);
            this.PanelTop.ResumeLayout(false);
            this.PanelTop.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel PanelTop;
        private System.Windows.Forms.ComboBox Category;
        private System.Windows.Forms.NumericUpDown LimitResults;
        private System.Windows.Forms.Button BtnProses;
        private System.Windows.Forms.Button BtnContinue;
        private System.Windows.Forms.Button BtnActions;
        private System.Windows.Forms.ComboBox SaveToList;
        private System.Windows.Forms.Button BtnAddList;
        private System.Windows.Forms.Button BtnRefreshList;
        private System.Windows.Forms.Button BtnOtherOptions;
        private System.Windows.Forms.Button BtnExportToExcel;
        private System.Windows.Forms.ProgressBar Progres;
        private System.Windows.Forms.Label Waiting;
        private System.Windows.Forms.Panel PanelBrowser;
        private Obsalin.GridList<Lead> Result;
        private Obsalin.GridList<Log> Log;
        private System.Windows.Forms.Timer TimerWaiting;
        private System.Windows.Forms.Timer timerSaveSetting;
        private System.Windows.Forms.Timer timerSaveToDb;
    }
}
