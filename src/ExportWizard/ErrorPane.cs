/*
 * Shows an error pane: a fixed designer message label, plus a description label filled through a
 * write-only property.
 */
using System.Windows.Forms;

namespace BizCardSecretary.ExportWizard
{
    public partial class ErrorPane : UserControl
    {
        public ErrorPane()
            : base()
        {
            InitializeComponent();
        }

        /// <value>Text describing the error</value>
        public string Description
        {
            // The label is AutoSize, so long text widens it rather than wrapping.
            set { this.labelDescription.Text = value; }
        }
    }
}
