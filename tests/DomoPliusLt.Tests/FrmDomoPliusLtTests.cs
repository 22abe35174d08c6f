/*
 * Drives the tool form end to end through its buttons against small HTML files in a temporary
 * folder. Each test first writes a saved session, then opens the form, which reads it. It clicks
 * buttons and pumps messages until the session stops processing. It then checks logs, results,
 * control states and the session file. Tests run one at a time because they all share that session
 * file and the UI thread.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json;
using Obsalin;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DomoPliusLt.Tests
{
    public class FrmDomoPliusLtTests : IDisposable
    {
        /// <summary>
        /// The session file the form reads on opening and saves to. The constructor deletes it so
        /// that no test sees another test's session.
        /// </summary>
        private static readonly string SessionFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DomoPliusLt.json");
        private readonly string Folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        private readonly FrmMenu Menu = new FrmMenu();
        private TestForm Form;

        /// <summary>The tool form, with the answer that its ask dialog gives.</summary>
        private class TestForm : FrmDomoPliusLt
        {
            /// <summary>
            /// What ShowAskDialog returns, so the test answers the form's question without a dialog
            /// box.
            /// </summary>
            public bool Answer;

            public TestForm(FrmMenu menu) : base(menu, "test")
            {
            }

            protected override bool ShowAskDialog(string title, string message) => Answer;
        }

        public FrmDomoPliusLtTests()
        {
            // With a WinForms synchronization context, the form's awaits resume on this thread,
            // which WaitUntil pumps.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            Directory.CreateDirectory(Folder);
            File.Delete(SessionFile);
        }

        public void Dispose()
        {
            Form?.Dispose();
            Menu.Dispose();
            Directory.Delete(Folder, true);
        }

        private string Page(string name, string body)
        {
            string path = Path.Combine(Folder, name);
            File.WriteAllText(path, "<html><body>" + body + "</body></html>");
            return new Uri(path).AbsoluteUri;
        }

        /// <summary>Writes a saved session, with no waits, as the tool form finds it on opening.</summary>
        private static void SaveSession(Action<AppSession> edit)
        {
            // Minimum and maximum are both 0, so every wait drawn from these ranges is zero.
            var cfg = new AppSettings { IntervalListMin = 0, IntervalListMax = 0, IntervalDetailMin = 0, IntervalDetailMax = 0 };
            var session = new AppSession("DomoPliusLt", "DomoPlius.lt", cfg);
            edit(session);
            File.WriteAllText(SessionFile, JsonConvert.SerializeObject(session));
        }

        private static AppSession SavedSession() => JsonConvert.DeserializeObject<AppSession>(File.ReadAllText(SessionFile));

        private static T Find<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true)[0];

        private static void WaitUntil(Func<bool> condition)
        {
            // Gives up after 90 seconds; the final assert then fails the test if the condition is
            // still false.
            var end = DateTime.Now.AddSeconds(90);
            while (!condition() && DateTime.Now < end)
            {
                // DoEvents runs posted continuations; without it the form's async steps would
                // never go on.
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.True(condition());
        }

        private void OpenForm(bool answer = false)
        {
            Form = new TestForm(Menu) { Answer = answer };
            Form.Show();
            // Opening alone can start a run, since a session saved as processing resumes its
            // detail step, so wait for it to end.
            WaitUntil(() => !Form.Session.IsProcessing);
        }

        private void Start()
        {
            Find<Button>(Form, "BtnProses").PerformClick();
            WaitUntil(() => !Form.Session.IsProcessing);
        }

        private void AssertIdle()
        {
            // Idle means several things. The button reads Start again and the inputs are enabled.
            // The progress bar is hidden and export shows only when there are results. The session
            // in memory serializes exactly like the one on disk.
            Assert.Equal("Start", Find<Button>(Form, "BtnProses").Text);
            Assert.True(Find<ComboBox>(Form, "Category").Enabled && Find<Button>(Form, "BtnActions").Enabled);
            Assert.False(Find<ProgressBar>(Form, "Progres").Visible);
            Assert.Equal(Form.Session.Results.Count > 0, Find<Button>(Form, "BtnExportToExcel").Visible);
            Assert.Equal(JsonConvert.SerializeObject(Form.Session), JsonConvert.SerializeObject(SavedSession()));
        }

        [Fact]
        public void UserRecordIsReadFromJson()
        {
            // The image id 12345678901 is above the int maximum of 2147483647, so the test checks
            // that it is read in full.
            var user = JsonConvert.DeserializeObject<ZooplaCoUkUser>(
                "{\"data\":{\"id\":7,\"name\":\"Ona\",\"has_phone\":true,\"phone\":\"+37060000000\"," +
                "\"images\":[{\"id\":12345678901,\"url\":\"http://127.0.0.1/a.jpg\"}],\"showroom_address\":{\"city\":\"Vilnius\",\"latitude\":\"54.68\"}}}");
            Assert.Equal(7, user.data.id);
            Assert.True(user.data.has_phone);
            Assert.Equal("+37060000000", user.data.phone);
            Assert.Equal(12345678901, user.data.images[0].id);
            Assert.Equal("54.68", user.data.showroom_address.latitude);
        }

        [Fact]
        public void StartCollectsTheListAndStopsAtItsEnd()
        {
            string list = Page("list.html", "<div class='itemWrapperNew'>A</div><div class='x itemWrapperNew'>B</div>");
            SaveSession(x => { });
            OpenForm();
            Find<ComboBox>(Form, "Category").Text = list;
            Start();
            Assert.Contains(Form.Session.Logs, x => x.Message == "Reached the end of the list.");
            // The second item also has another class; each item is expected as its outer HTML, in
            // page order, with attributes double-quoted.
            Assert.Equal(new[] { "<div class=\"itemWrapperNew\">A</div>", "<div class=\"x itemWrapperNew\">B</div>" }, Form.LstStr);
            AssertIdle();
            Assert.Equal(list, SavedSession().Category);
        }

        [Fact]
        public void ListPageWithoutItemsLogsNoResultAndStops()
        {
            SaveSession(x => x.Category = Page("empty.html", "<p>none</p>"));
            OpenForm();
            Start();
            Assert.Contains(Form.Session.Logs, x => x.Message == "No result found: the process stops.");
            AssertIdle();
        }

        [Fact]
        public void StopBeforeTheEndLeavesTheFormIdle()
        {
            // A nonzero list interval keeps the run busy long enough for the second click to stop
            // it.
            SaveSession(x => { x.Category = Page("list.html", "<div class='itemWrapperNew'>A</div>"); x.Cfg.IntervalListMin = x.Cfg.IntervalListMax = 1; });
            OpenForm();
            var start = Find<Button>(Form, "BtnProses");
            start.PerformClick();
            Assert.Equal("Stop", start.Text);
            start.PerformClick();
            AssertIdle();
            // The list step that was waiting goes on to its end; let it, before the next test.
            WaitUntil(() => Form.Session.Logs.Count > 0);
        }

        [Fact]
        public void ErrorInsideTheListStepIsLoggedAndStopsTheRun()
        {
            // Only the minimum becomes 2, while the maximum stays 0 from SaveSession; this
            // inverted range is what makes the list step fail.
            SaveSession(x => { x.Category = Page("list.html", "<div class='itemWrapperNew'>A</div>"); x.Cfg.IntervalListMin = 2; });
            OpenForm();
            Start();
            Assert.Equal("풅풲풲풯풲", Form.Session.Logs.Last().Type);
            AssertIdle();
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void UnfinishedSessionContinuesOrStartsAfresh(bool answer)
        {
            var target = new LeadTarget("1", "Flat", "http://127.0.0.1/1", "DomoPliusLt", "");
            SaveSession(x =>
            {
                x.Category = Page("list.html", "<div class='itemWrapperNew'>A</div>");
                // Together with IsProcessing and page 3, this marks a run that stopped partway,
                // which makes the form offer Continue.
                x.LastProcess = "ຘ\u0E80ນ";
                x.IsProcessing = true;
                x.Page = 3;
                x.Targets.Add(target);
                x.Results.Add(new Lead("1", "Flat", "http://127.0.0.1/1", "DomoPliusLt", "", "+37060000000"));
            });
            OpenForm(answer);
            Assert.True(Find<Button>(Form, "BtnContinue").Visible);
            Start();
            Assert.Contains(Form.Session.Logs, x => x.Message == "Reached the end of the list.");
            // True keeps the saved state: page 3, the target, and the result, which also reaches
            // the menu's grid. False starts over on page 1 with empty lists.
            Assert.Equal(answer, Find<Button>(Form, "BtnContinue").Visible);
            Assert.Equal(answer ? 3 : 1, Form.Session.Page);
            Assert.Equal(answer ? 1 : 0, Form.Session.Targets.Count);
            Assert.Equal(answer ? 1 : 0, Find<DataGridView>(Menu, "Accounts").Rows.Count);
            Assert.Equal(answer ? 1 : 0, SavedSession().Results.Count);
        }

        [Fact]
        public void DetailStepResumesOnOpeningAndReadsThePhones()
        {
            SaveSession(x =>
            {
                x.IsProcessing = true;
                x.Targets.Add(new LeadTarget("1", "Flat 1", Page("d1.html", "<a href='/home'>Home</a><a href='tel:+37060000001'>Call</a>"), "DomoPliusLt", ""));
                x.Targets.Add(new LeadTarget("2", "Flat 2", Page("d2.html", "<p>no phone</p>"), "DomoPliusLt", ""));
            });
            // There is no Start click here, because opening the form resumes the detail step for
            // the saved targets.
            OpenForm();
            // The phone is expected to be the tel: link's number; a page with no such link gives
            // an empty phone.
            Assert.Equal(new[] { "+37060000001", "" }, Form.Session.Results.Select(x => x.Phone));
            Assert.Equal("Flat 1", Form.Session.Results[0].Name);
            AssertIdle();
            Assert.Equal(2, SavedSession().Results.Count);
        }

        [Fact]
        public void SettingsOkWritesTheCopyBackAndCancelLeavesThem()
        {
            SaveSession(x => { });
            OpenForm();
            foreach (string button in new[] { "BtnCancel", "BtnOK" })
            {
                // The settings dialog blocks PerformClick below. This timer ticks inside the
                // dialog's loop, edits the grid's copy and then presses the chosen button.
                var timer = new System.Windows.Forms.Timer { Interval = 100, Enabled = true };
                timer.Tick += (sender, e) =>
                {
                    var dialog = Application.OpenForms.OfType<FrmDomoPliusLtSetting>().FirstOrDefault();
                    if (dialog == null)
                        return;
                    // Disposed at once so that it acts on one dialog only.
                    timer.Dispose();
                    ((AppSettings)Find<PropertyGrid>(dialog, "Grid").SelectedObject).Username = "edited";
                    Find<Button>(dialog, button).PerformClick();
                };
                Find<Button>(Form, "BtnActions").PerformClick();
                Assert.Equal(button == "BtnOK" ? "edited" : "", Form.Session.Cfg.Username);
            }
            Assert.Equal("edited", SavedSession().Cfg.Username);
        }

        [Fact]
        public void PageMatchingFilterUrlsIsBlocked()
        {
            // The browser turns each * into any text, so only addresses containing /blocked are
            // refused.
            SaveSession(x => x.Cfg.FilterUrls = "*/blocked*");
            OpenForm();
            foreach (string name in new[] { "blocked.html", "open.html" })
            {
                var loaded = Form.Browser.InitDriver(Page(name, "<p>text</p>"));
                WaitUntil(() => loaded.IsCompleted);
                // A blocked request leaves an empty document, so FindElementSafe finds no p; the
                // open page has one.
                Assert.Equal(name == "open.html", Form.Driver.FindElementSafe("p", false).Result != null);
            }
        }

        [Fact]
        public void SetDataReplacesTheListsAndTheTime()
        {
            var session = new AppSession("DomoPliusLt", "DomoPlius.lt", new AppSettings());
            session.LastUpdate = DateTime.MinValue;
            var results = new System.Collections.Generic.List<Lead>();
            var logs = new System.Collections.Generic.List<Log>();
            session.SetData(results, logs);
            // SetData keeps the very lists passed in and also stamps LastUpdate.
            Assert.Same(results, session.Results);
            Assert.Same(logs, session.Logs);
            Assert.True(session.LastUpdate > DateTime.MinValue);
        }
    }
}
