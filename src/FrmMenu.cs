/*
 * The main window. Its button opens a new tool form, owned by the menu, for the current Windows
 * user. A read-only grid keeps one row per account with its count, and AddAccount updates it.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace Obsalin
{
    /// <summary>The main window: opens the tool form and lists each account with its result count.</summary>
    public class FrmMenu : Form
    {
        private readonly DataGridView Accounts = new DataGridView { Name = "Accounts", Dock = DockStyle.Fill, AllowUserToAddRows = false, ReadOnly = true };

        public FrmMenu()
        {
            var btnDomoPliusLt = new Button { Name = "BtnDomoPliusLt", Text = FrmDomoPliusLt.ToolName, Dock = DockStyle.Top };
            btnDomoPliusLt.Click += (sender, e) => new FrmDomoPliusLt(this, Environment.UserName).Show(this);
            Accounts.Columns.Add("Account", "Account");
            Accounts.Columns.Add("Count", "Count");
            Controls.AddRange(new Control[] { Accounts, btnDomoPliusLt });
            Text = "Menu";
        }

        public void AddAccount(string account, string count)
        {
            // Matches on the first cell, so AddAccount("a","1") followed by AddAccount("a","2")
            // leaves a single row showing 2.
            var row = Accounts.Rows.Cast<DataGridViewRow>().FirstOrDefault(x => (string)x.Cells[0].Value == account);
            if (row == null)
                Accounts.Rows.Add(account, count);
            else
                row.Cells[1].Value = count;
        }
    }
}
