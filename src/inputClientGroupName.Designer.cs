using System.Drawing;
using System.Windows.Forms;

namespace GetCompany
{
	public partial class inputClientGroupName
	{
		private void InitializeComponent()
		{
			this.groupBox1 = new GroupBox();
			this.label1 = new Label();
			this.textBox1 = new TextBox();
			this.btnAdd = new Button();
			this.btnCancel = new Button();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// groupBox1
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.textBox1);
			this.groupBox1.Location = new Point(12, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new Size(300, 60);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			// label1
			this.label1.AutoSize = true;
			this.label1.Location = new Point(10, 26);
			this.label1.Name = "label1";
			this.label1.Text = "客户组名称";
			// textBox1
			this.textBox1.Location = new Point(100, 22);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new Size(185, 21);
			this.textBox1.TabIndex = 0;
			// btnAdd
			this.btnAdd.DialogResult = DialogResult.OK;
			this.btnAdd.Location = new Point(156, 82);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new Size(75, 23);
			this.btnAdd.TabIndex = 1;
			this.btnAdd.Text = "添加";
			// btnCancel
			this.btnCancel.Location = new Point(237, 82);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(75, 23);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "取消";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// inputClientGroupName
			this.AcceptButton = this.btnAdd;
			this.ClientSize = new Size(324, 117);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "inputClientGroupName";
			this.Text = "inputClientGroupName";
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
