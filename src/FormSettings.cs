/*
 * Dialog closed by its OK or Cancel button; both properties read and write the text boxes
 * directly.
 */
using System.Windows.Forms;

namespace MKVI_Logfile_Analyzer
{
	public partial class FormSettings : Form
	{
		public FormSettings()
		{
			InitializeComponent();
		}

		public string SerialNumber
		{
			get { return tbSerialNumber.Text; }
			set { tbSerialNumber.Text = value; }
		}

		public string LogfileFolder
		{
			get { return tbLogfileFolder.Text; }
			set { tbLogfileFolder.Text = value; }
		}
	}
}
