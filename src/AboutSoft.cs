using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using GetCompany.Properties;

namespace GetCompany
{
	public class AboutSoft : Form
	{
		private Button closeButton;

		private IContainer components;

		private GroupBox separatorGroupBox;

		private Label titleLabel;

		private Label versionLabel;

		private Label websiteLabel;

		private Label subtitleLabel;

		private PictureBox logoPictureBox;

		private LinkLabel websiteLinkLabel;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public AboutSoft()
		{
			InitializeComponent();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AboutSoft_Load(object sender, System.EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void closeButton_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			// The container is disposed only on an explicit Dispose call (disposing is true) and
			// only when it is non-null; the base form still disposes its own controls either way.
			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// All controls are created first, then configured while layout is suspended, so the form
		/// is laid out once by the closing ResumeLayout and PerformLayout. The picture box's
		/// BeginInit/EndInit pair brackets its property settings.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(AboutSoft));
			titleLabel = new Label();
			websiteLinkLabel = new LinkLabel();
			separatorGroupBox = new GroupBox();
			versionLabel = new Label();
			websiteLabel = new Label();
			closeButton = new Button();
			subtitleLabel = new Label();
			logoPictureBox = new PictureBox();
			((ISupportInitialize)logoPictureBox).BeginInit();
			SuspendLayout();
			titleLabel.AutoSize = true;
			titleLabel.Font = new Font(StringResources.LookupStrings.Get(11764), 14f);
			titleLabel.Location = new Point(12, 20);
			titleLabel.Name = StringResources.LookupStrings.Get(11772);
			titleLabel.Size = new Size(209, 19);
			titleLabel.TabIndex = 0;
			titleLabel.Text = StringResources.LookupStrings.Get(11788);
			websiteLinkLabel.AutoSize = true;
			websiteLinkLabel.Location = new Point(63, 119);
			websiteLinkLabel.Name = StringResources.LookupStrings.Get(11812);
			websiteLinkLabel.Size = new Size(155, 12);
			websiteLinkLabel.TabIndex = 1;
			websiteLinkLabel.TabStop = true;
			websiteLinkLabel.Text = StringResources.LookupStrings.Get(11836);
			websiteLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(websiteLinkLabel_LinkClicked);
			separatorGroupBox.Location = new Point(-2, 54);
			separatorGroupBox.Name = StringResources.LookupStrings.Get(11890);
			separatorGroupBox.Size = new Size(367, 14);
			separatorGroupBox.TabIndex = 2;
			separatorGroupBox.TabStop = false;
			versionLabel.AutoSize = true;
			versionLabel.Font = new Font(StringResources.LookupStrings.Get(11912), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			versionLabel.Location = new Point(14, 80);
			versionLabel.Name = StringResources.LookupStrings.Get(11920);
			versionLabel.Size = new Size(53, 12);
			versionLabel.TabIndex = 3;
			versionLabel.Text = StringResources.LookupStrings.Get(11936);
			websiteLabel.AutoSize = true;
			websiteLabel.Font = new Font(StringResources.LookupStrings.Get(11948), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			websiteLabel.Location = new Point(14, 119);
			websiteLabel.Name = StringResources.LookupStrings.Get(11956);
			websiteLabel.Size = new Size(53, 12);
			websiteLabel.TabIndex = 5;
			websiteLabel.Text = StringResources.LookupStrings.Get(11972);
			closeButton.Location = new Point(248, 154);
			closeButton.Name = StringResources.LookupStrings.Get(11986);
			closeButton.Size = new Size(75, 23);
			closeButton.TabIndex = 6;
			closeButton.Text = StringResources.LookupStrings.Get(12004);
			closeButton.UseVisualStyleBackColor = true;
			closeButton.Click += new System.EventHandler(closeButton_Click);
			subtitleLabel.AutoSize = true;
			subtitleLabel.Font = new Font(StringResources.LookupStrings.Get(12020), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			subtitleLabel.Location = new Point(227, 39);
			subtitleLabel.Name = StringResources.LookupStrings.Get(12028);
			subtitleLabel.Size = new Size(101, 12);
			subtitleLabel.TabIndex = 7;
			subtitleLabel.Text = StringResources.LookupStrings.Get(12038);
			logoPictureBox.Image = Resources.s();
			logoPictureBox.Location = new Point(65, 71);
			logoPictureBox.Name = StringResources.LookupStrings.Get(12074);
			logoPictureBox.Size = new Size(234, 30);
			logoPictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
			logoPictureBox.TabIndex = 8;
			logoPictureBox.TabStop = false;
			ClientSize = new Size(352, 186);
			Controls.Add(logoPictureBox);
			Controls.Add(subtitleLabel);
			Controls.Add(closeButton);
			Controls.Add(versionLabel);
			Controls.Add(separatorGroupBox);
			Controls.Add(websiteLinkLabel);
			Controls.Add(titleLabel);
			Controls.Add(websiteLabel);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			Icon = (Icon)resources.GetObject(StringResources.LookupStrings.Get(12100));
			Location = new Point(450, 300);
			MaximizeBox = false;
			MinimizeBox = false;
			Name = StringResources.LookupStrings.Get(12124);
			Text = StringResources.LookupStrings.Get(12146);
			Load += new System.EventHandler(AboutSoft_Load);
			((ISupportInitialize)logoPictureBox).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void websiteLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// The file name and arguments both come from the string table by numeric id.
			// Process.Start returns without waiting for the started process.
			Process.Start(StringResources.LookupStrings.Get(12158), StringResources.LookupStrings.Get(12186));
		}
	}
}
