// Stand-in (S5) for DevExpress.XtraReports.UI.XtraReport of DevExpress reporting: a plain stand-in that loads
// a layout (.repx), fills its [field] placeholders from a JsonDataSource and "prints" the filled report as text,
// appended to the spool file <printer>.txt in the folder named by SMSWIN_SPOOL (default: spool beside the exe).
// Layout: <XtraReport PrinterName="..."><Line>text [vw_Factor.Factor_Number]</Line>
//         <Detail DataMember="vw_FactorDetail">[Cloth_Name]</Detail></XtraReport>
// A Line's fields are paths from the data's root; a Detail line repeats for each item of its DataMember list,
// its fields being paths in the item.
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using DevExpress.DataAccess.Json;
using Newtonsoft.Json.Linq;

namespace DevExpress.XtraReports.UI
{
    public class XtraReport
    {
        private XElement layout;
        private string layoutFile;

        public string PrinterName { get; set; }

        public object DataSource { get; set; }

        public bool RequestParameters { get; set; }

        public void LoadLayout(string fileName)
        {
            layout = XElement.Load(fileName);
            layoutFile = fileName;
            PrinterName = (string)layout.Attribute("PrinterName");
        }

        public void Print(string printerName = "")
        {
            if (string.IsNullOrEmpty(printerName))
            {
                printerName = "Default";
            }

            JToken data = (DataSource as JsonDataSource)?.Data ?? new JObject();
            var text = new StringBuilder("Report: " + Path.GetFileName(layoutFile) + Environment.NewLine);
            foreach (XElement line in layout.Elements())
            {
                if (line.Name == "Detail")
                {
                    foreach (JToken item in data.SelectToken((string)line.Attribute("DataMember")) ?? new JArray())
                    {
                        text.AppendLine(Fill(line.Value, item));
                    }
                }
                else
                {
                    text.AppendLine(Fill(line.Value, data));
                }
            }
            text.AppendLine("\f");

            string spool = Environment.GetEnvironmentVariable("SMSWIN_SPOOL");
            if (string.IsNullOrEmpty(spool))
            {
                spool = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "spool");
            }
            Directory.CreateDirectory(spool);
            string name = new string(printerName.Select(c => Path.GetInvalidFileNameChars().Contains(c) ? '_' : c).ToArray());
            File.AppendAllText(Path.Combine(spool, name + ".txt"), text.ToString());
        }

        private static string Fill(string line, JToken data)
        {
            return Regex.Replace(line, @"\[([^\]]+)\]", m => data.SelectToken(m.Groups[1].Value)?.ToString() ?? "");
        }
    }
}
