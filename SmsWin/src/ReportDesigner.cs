/*
 * Shows an 800 by 500 window filled by an XRDesignPanel that is given the Rep folder under the
 * application base directory.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraReports.UserDesigner;

namespace SmsWin
{
    public class ReportDesigner : Form
    {
        public ReportDesigner()
        {
            Text = "Report Designer";
            Width = 800;
            Height = 500;
            // Docking to Fill keeps the panel sized to the window's client area when the window is
            // resized.
            Controls.Add(new XRDesignPanel(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Rep"))
            {
                Dock = DockStyle.Fill
            });
        }
    }
}
