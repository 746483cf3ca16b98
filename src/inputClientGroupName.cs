/*
 * Small dialog form with a text box and Add and Cancel buttons; its static constructor calls
 * ValreVioCopyRight.Startup once, and Cancel simply closes the form.
 */
using Com.ValreVio;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace GetCompany
{
	public partial class inputClientGroupName : Form
	{
		private Button btnAdd;
		private Button btnCancel;
		private GroupBox groupBox1;
		private Label label1;
		private TextBox textBox1;
		private IContainer components;

		static inputClientGroupName()
		{
			ValreVioCopyRight.Startup();
		}

		public inputClientGroupName()
		{
			this.InitializeComponent();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}
	}
}
