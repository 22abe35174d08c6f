/*
 * Lets the user edit the session's settings in a property grid without changing them until OK.
 * Render copies Session.Cfg into a new AppSettings and shows it in the grid. OK maps the edited
 * copy back onto the session's own settings object. Render must run before OK is clicked, because
 * OK reads the copy that Render makes.
 */
using Mapster;
using System;
using System.Windows.Forms;

namespace Obsalin
{
    /// <summary>Edits a copy of the session's settings; OK writes the copy back.</summary>
    public class FrmDomoPliusLtSetting : Form
    {
        private readonly AppSession Session;
        private readonly PropertyGrid Grid = new PropertyGrid { Name = "Grid", Dock = DockStyle.Fill };
        private AppSettings Cfg;

        public bool IsOK { get; private set; }

        public FrmDomoPliusLtSetting(AppSession session)
        {
            Session = session;
            var btnOK = new Button { Name = "BtnOK", Text = "OK", Dock = DockStyle.Bottom };
            var btnCancel = new Button { Name = "BtnCancel", Text = "Cancel", Dock = DockStyle.Bottom, DialogResult = DialogResult.Cancel };
            btnOK.Click += BtnOK_Click;
            Controls.AddRange(new Control[] { Grid, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Text = "Settings";
        }

        public void Render()
        {
            Cfg = Session.Cfg.Adapt<AppSettings>();
            Grid.SelectedObject = Cfg;
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            // Maps the copy into the existing Session.Cfg object instead of replacing it, so
            // anything holding that object sees the edits.
            Cfg.Adapt(Session.Cfg);
            IsOK = true;
            Close();
        }
    }
}
