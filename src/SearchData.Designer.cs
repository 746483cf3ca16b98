using System.ComponentModel;
using System.Windows.Forms;

namespace GetCompany
{
	public partial class SearchData
	{
		private void InitializeComponent()
		{
			this.dgvTask = new DataGridView();
			this.dgvCompanyList = new DataGridView();
			((ISupportInitialize)this.dgvTask).BeginInit();
			((ISupportInitialize)this.dgvCompanyList).BeginInit();
			this.SuspendLayout();
			// dgvTask
			this.dgvTask.Dock = DockStyle.Top;
			this.dgvTask.Name = "dgvTask";
			this.dgvTask.Size = new System.Drawing.Size(800, 150);
			this.dgvTask.TabIndex = 0;
			this.dgvTask.CurrentCellChanged += new System.EventHandler(this.dgvTask_CurrentCellChanged);
			// dgvCompanyList
			this.dgvCompanyList.Dock = DockStyle.Fill;
			this.dgvCompanyList.Name = "dgvCompanyList";
			this.dgvCompanyList.TabIndex = 1;
			this.dgvCompanyList.DataError += new DataGridViewDataErrorEventHandler(this.dgvCompanyList_DataError);
			// SearchData
			this.ClientSize = new System.Drawing.Size(800, 500);
			this.Controls.Add(this.dgvCompanyList);
			this.Controls.Add(this.dgvTask);
			this.Name = "SearchData";
			this.Text = "SearchData";
			((ISupportInitialize)this.dgvTask).EndInit();
			((ISupportInitialize)this.dgvCompanyList).EndInit();
			this.ResumeLayout(false);
		}
	}
}
