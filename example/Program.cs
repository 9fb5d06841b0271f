using System;
using System.Windows.Forms;
using Rhino.UI;
using RhinoWindows.Forms;

namespace Example
{
    /// <summary>
    /// A Windows Forms panel that shows the serial number of its document and has F1 help.
    /// </summary>
    public class DocumentPanel : UserControl, IHelp
    {
        public DocumentPanel(uint documentSerialNumber)
        {
            Controls.Add(new Label { Text = "Document " + documentSerialNumber, Dock = DockStyle.Fill });
        }

        public string HelpUrl => "https://example.com/help/document-panel";
    }

    /// <summary>
    /// Does the host application's part: opens the panel for document 1 in a form, and closes it
    /// with the form.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            var panelData = new PanelData { PanelType = typeof(DocumentPanel) };
            var host = (Control)panelData.FindOrCreate(1).Host;
            host.Dock = DockStyle.Fill;
            var form = new Form { Text = "Example" };
            form.Controls.Add(host);
            form.FormClosed += (sender, args) => panelData.Close(1);
            Application.Run(form);
        }
    }
}
