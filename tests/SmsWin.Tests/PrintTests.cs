/*
 * Exercises the agent's print path from end to end. Each test starts the main form through Agent,
 * links it to the server, and pushes messages through StandIns.Control. It then reads the text
 * that arrived in per-printer files under the spool folder. The constructor wipes that folder, so
 * every test begins with no output, and a missing folder shows that nothing was printed. Layouts
 * are .repx files in the Rep folder beside the test binaries. Tests that add or rewrite a layout
 * restore the folder in finally, so later tests still see the stock layouts.
 */
using System;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace SmsWin.Tests
{
    /// <summary>
    /// The shared "agent" collection keeps xUnit from running these tests in parallel with the
    /// other agent test classes, since they all share the spool and Rep folders and the server's
    /// record lists.
    /// </summary>
    [Collection("agent")]
    public class PrintTests
    {
        /// <summary>
        /// Each printer's output lands here as &lt;printer&gt;.txt, which Printed reads.
        /// </summary>
        static readonly string Spool = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "spool");
        /// <summary>
        /// Layout names follow Type-comp-branch[-user].repx. For example, the fallback test writes
        /// Cover-5-7-9.repx for comp 5, shobe 7 and user 9.
        /// </summary>
        static readonly string Rep = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Rep");
        readonly StandIns standIns;

        public PrintTests(StandIns standIns)
        {
            this.standIns = standIns;
            // Removing the spool recursively means Printed can only see files from this test. It
            // also lets the report-path test assert that the folder was never recreated.
            if (Directory.Exists(Spool))
                Directory.Delete(Spool, true);
        }

        /// <summary>
        /// Waits for the printer's file, then returns its text, or "" if it never appeared. That
        /// way a missing print fails as a visible mismatch rather than as a file exception.
        /// </summary>
        static string Printed(string printer)
        {
            var file = Path.Combine(Spool, printer + ".txt");
            Agent.WaitFor(() => File.Exists(file));
            return File.Exists(file) ? File.ReadAllText(file) : "";
        }

        /// <summary>
        /// Pushes a PRINT message with ID 1. With comp and shobe left at 0 and no user, the lookup
        /// ends at the stock -0-0 layout, so Print("Label") uses Label-0-0.repx.
        /// </summary>
        static void Print(string type, string name = null, int comp = 0, int shobe = 0, long? user = null) =>
            StandIns.Control("push", new { Type = "PRINT", PrintType = type, Name = name, CompID = comp, ShobeID = shobe, UserID = user, ID = 1 });

        [Fact]
        public void PrintLinkAfterAFailedOneStaysTheOnlyLinkAndReconnectsWhenDropped()
        {
            // The wrong print token makes the first print link fail, which shows errorPrintBtn.
            var form = Agent.Start(null, ("token", "sms-token"), ("print_token", "wrong-token"));
            try
            {
                Assert.True(Agent.WaitFor(() => Agent.Visible(form, "errorPrintBtn")));
                Agent.OnUi(() => Agent.Get<TextBox>(form, "admin_password").Text = "admin");
                Assert.Equal("تنظیمات فعال شد.", Agent.ClickForMessage(form, "admin_reset_btn"));
                // Counts are taken relative to this baseline because pcconnect records pile up
                // across the tests in the collection.
                int before = StandIns.Records("pcconnect").Count;
                Assert.True(Agent.Link(form));
                Thread.Sleep(35000); // past the retry interval that the failed link armed
                // Once the interval has passed, the form's own connection must still be the only
                // one. The manual link plus the armed retry must not leave a second link open.
                Assert.Equal(new[] { form.Connection.ConnectionId }, StandIns.Records("connections").Select(c => (string)c));
                // Only the manual link posted a pcconnect, so the armed retry added nothing.
                Assert.Equal(before + 1, StandIns.Records("pcconnect").Count);
                StandIns.Control("drop");
                // After the drop, a reconnect must post a second pcconnect within 40 s. Index
                // before + 1 is that second record, and it must carry the form's current
                // connection id.
                Assert.True(Agent.WaitFor(() => StandIns.Records("pcconnect").Count == before + 2, 40000));
                Assert.Equal(form.Connection.ConnectionId, (string)StandIns.Records("pcconnect")[before + 1]["connectionId"]);
            }
            finally { Agent.Dispose(form); }
        }

        [Fact]
        public void PrintRetryButtonLinksAtOnceWhenTheServerIsBack()
        {
            // The server is down at start, so saving the print token fails and shows
            // errorPrintBtn.
            standIns.StopServer();
            var form = Agent.Start();
            try
            {
                Agent.OnUi(() => Agent.Get<TextBox>(form, "print_token").Text = "print-token");
                Agent.Click(form, "save_print");
                var shown = Agent.WaitFor(() => Agent.Visible(form, "errorPrintBtn"));
                // The server is restarted before the assertion, so a failed check can't leave it
                // stopped for later tests.
                standIns.StartServer();
                Assert.True(shown);
                Agent.Click(form, "errorPrintBtn");
                // The 5 s window is far shorter than the 35 s wait the previous test needs to get
                // past the retry interval. The new pcconnect must therefore come from the button
                // click.
                Assert.True(Agent.WaitFor(() => StandIns.Records("pcconnect").Any(r => (string)r["connectionId"] == form.Connection?.ConnectionId), 5000));
            }
            finally { Agent.Dispose(form); }
        }

        [Fact]
        public void PrintFillsTheLayoutOnTheNamedOrDefaultPrinter()
        {
            var form = Agent.Start();
            try
            {
                Assert.True(Agent.Link(form));
                // "A" names a printer. The Label print names none, so its output goes to
                // Default.txt. The invoice output ends with a form feed, one per page.
                Print("Invoice", "A");
                Print("Label");
                Assert.Equal("Report: Invoice-0-0.repx\nINVOICE 1\nDate: 1403/01/15\nCustomer: Ali Rezaei\n  Shirt  x2  100000\n" +
                    "  Coat  x1  150000\nTotal: 250000\n\f\n", Printed("A"));
                Assert.StartsWith("Report: Label-0-0.repx\nLABEL 1 100001 Shirt\n", Printed("Default"));
            }
            finally { Agent.Dispose(form); }
        }

        [Fact]
        public void LayoutFallsBackFromUserToBranchToDefaultWithTheLayoutsPrinter()
        {
            // Each extra layout names its own printer through PrinterName, so the file each print
            // lands in shows which layout was chosen.
            File.WriteAllText(Path.Combine(Rep, "Cover-5-7-9.repx"), "<XtraReport PrinterName=\"P-user\"><Line>U [vw_Cover.Customer_Name]</Line></XtraReport>");
            File.WriteAllText(Path.Combine(Rep, "Cover-5-7.repx"), "<XtraReport PrinterName=\"P-branch\"><Line>B [vw_Cover.Customer_Name]</Line></XtraReport>");
            var form = Agent.Start();
            try
            {
                Assert.True(Agent.Link(form, useFilePrinter: true));
                // Trace: (5,7,9) matches Cover-5-7-9 and prints on P-user. (5,7,8) has no user
                // layout, so it falls back to Cover-5-7 on P-branch. (6,7,9) has no comp-6
                // layouts, so it reaches Cover-0-0 and uses the printer named in the message, N.
                Print("Cover", "N", 5, 7, 9);
                Print("Cover", "N", 5, 7, 8);
                Print("Cover", "N", 6, 7, 9);
                Assert.StartsWith("Report: Cover-5-7-9.repx\nU Ali Rezaei\n", Printed("P-user"));
                Assert.StartsWith("Report: Cover-5-7.repx\nB Ali Rezaei\n", Printed("P-branch"));
                Assert.StartsWith("Report: Cover-0-0.repx\nCOVER 1\n", Printed("N"));
            }
            finally
            {
                Agent.Dispose(form);
                File.Delete(Path.Combine(Rep, "Cover-5-7-9.repx"));
                File.Delete(Path.Combine(Rep, "Cover-5-7.repx"));
            }
        }

        [Fact]
        public void PrintTypeLeavingTheReportFolderPrintsNothing()
        {
            var form = Agent.Start();
            try
            {
                Assert.True(Agent.Link(form));
                // "../Cover" would resolve outside Rep. The agent must refuse it, log the error in
                // the log panel, and never create the spool.
                Print("../Cover");
                Assert.True(Agent.WaitFor(() => Agent.Text(form, "error_panel_label").Contains("Invalid report path")));
                Assert.False(Directory.Exists(Spool));
            }
            finally { Agent.Dispose(form); }
        }

        [Fact]
        public void PrinterListIsPostedWithTheConnectionId()
        {
            var form = Agent.Start();
            try
            {
                Assert.True(Agent.Link(form));
                // The agent answers GetPrinterList by posting the installed printers, in their
                // installed order, tagged with its connection id.
                StandIns.Control("push", new { Type = "GetPrinterList" });
                Assert.True(Agent.WaitFor(() => StandIns.Records("printerlist").Any(r => (string)r["connectionid"] == form.Connection.ConnectionId)));
                Assert.Equal(PrinterSettings.InstalledPrinters.Cast<string>(),
                    StandIns.Records("printerlist").Last()["printerlist"].Select(p => (string)p));
            }
            finally { Agent.Dispose(form); }
        }

        [Fact]
        public void DesignerSavesALayoutThatTheNextPrintUses()
        {
            var layout = Path.Combine(Rep, "Label-0-0.repx");
            // The stock layout is kept here so finally can restore it for the other print tests.
            var original = File.ReadAllText(layout);
            var form = Agent.Start();
            try
            {
                Assert.True(Agent.Link(form));
                // Ctrl+F12 reveals buttonDesigner, as the log panel test checks.
                Agent.OnUi(() => Agent.Call(form, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.F12)));
                Agent.Click(form, "buttonDesigner");
                Agent.OnUi(() =>
                {
                    // The designer's first control holds one list, one text box and one button.
                    // The steps are: select the layout, swap its text, click to save, close the
                    // designer.
                    var panel = Application.OpenForms.OfType<ReportDesigner>().Single().Controls[0];
                    panel.Controls.OfType<ListBox>().Single().SelectedItem = "Label-0-0.repx";
                    panel.Controls.OfType<TextBox>().Single().Text = original.Replace("LABEL", "TAG");
                    panel.Controls.OfType<Button>().Single().PerformClick();
                    panel.FindForm().Close();
                });
                // Printing right after the save must use the rewritten layout, so the output reads
                // TAG instead of LABEL.
                Print("Label");
                Assert.StartsWith("Report: Label-0-0.repx\nTAG 1 100001 Shirt\n", Printed("Default"));
            }
            finally
            {
                File.WriteAllText(layout, original);
                Agent.Dispose(form);
            }
        }
    }
}
