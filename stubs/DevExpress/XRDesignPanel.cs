// Stand-in (S5) for the end-user report designer of DevExpress reporting (DevExpress.XtraReports.UserDesigner):
// a plain stand-in, a panel that lists the layouts (*.repx) of a folder, opens one as text, and saves it.
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace DevExpress.XtraReports.UserDesigner
{
    public class XRDesignPanel : UserControl
    {
        private readonly ListBox reports = new ListBox { Dock = DockStyle.Left, Width = 200 };
        private readonly TextBox layout = new TextBox
        {
            Dock = DockStyle.Fill, Multiline = true, ScrollBars = ScrollBars.Both, WordWrap = false,
            Font = new Font(FontFamily.GenericMonospace, 10)
        };
        private readonly Button save = new Button { Dock = DockStyle.Bottom, Text = "Save" };

        public XRDesignPanel(string reportFolder)
        {
            Controls.Add(layout);
            Controls.Add(reports);
            Controls.Add(save);
            foreach (string file in Directory.GetFiles(reportFolder, "*.repx"))
            {
                reports.Items.Add(Path.GetFileName(file));
            }
            reports.SelectedIndexChanged += (s, e) => OpenReport(Path.Combine(reportFolder, (string)reports.SelectedItem));
            save.Click += (s, e) => SaveReport();
        }

        public string FileName { get; private set; }

        public void OpenReport(string fileName)
        {
            FileName = fileName;
            layout.Text = File.ReadAllText(fileName);
        }

        public void SaveReport()
        {
            if (FileName != null)
            {
                File.WriteAllText(FileName, layout.Text);
            }
        }
    }
}
