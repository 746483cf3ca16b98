/*
 * A fixed-size settings dialog that shows seven values held in ExportRules and writes them back to
 * Setting.xml in the startup folder. Options_Load fills the controls from the ExportRules fields.
 * Button1_Click rewrites the matching children of the IESetting element, saves the file and then
 * calls ExportRules.Reload. Button2 only closes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using AppSettings;
using StringResources;

namespace GetCompany
{
	public class Options : Form
	{
		private Button Button2;
		private Button Button1;
		private IContainer components;
		private GroupBox groupBox1;
		private GroupBox groupBox2;
		private Label label1;
		private Label label5;
		private Label label2;
		private Label label3;
		private Label label4;
		private Label label6;
		private NumericUpDown MaximumBrowser;
		private NumericUpDown TimeOut;
		private NumericUpDown RestReTry;
		private NumericUpDown CaptureCount;
		private TabControl tabControl1;
		private TabPage tabPage1;
		private TextBox textBox1;
		private GroupBox groupBox3;
		private Label label10;
		private NumericUpDown SpanTime;
		private Label label9;
		private Label label8;
		private Label label7;
		private NumericUpDown RestTime;
		private Label label11;

		public Options()
		{
			InitializeComponent();
		}


		private void Button2_Click(object e, EventArgs ev)
		{
			Close();
		}
        
		private void Button1_Click(object e, EventArgs ev)
		{
            try
            {
                XmlDocument m = new XmlDocument();
                // With a null resolver, loading does not fetch external resources such as DTDs.
                m.XmlResolver = null;
                m.Load(System.Windows.Forms.Application.StartupPath+"\\Setting.xml");
                // The indexer returns null for a missing element, so the assignment throws and the
                // catch runs. Because Save comes later, the file is then left unchanged.
                m["IESetting"]["MaximumBrowser"].InnerText = MaximumBrowser.Value.ToString();
                m["IESetting"]["CaptureCount"].InnerText = CaptureCount.Value.ToString();
                m["IESetting"]["TimeOut"].InnerText = TimeOut.Value.ToString();
                m["IESetting"]["RestReTry"].InnerText = RestReTry.Value.ToString();
                m["IESetting"]["RestTime"].InnerText = RestTime.Value.ToString();
                m["IESetting"]["SpanTime"].InnerText = SpanTime.Value.ToString();
                m["IESetting"]["IP"].InnerText = textBox1.Text;
                m.Save(System.Windows.Forms.Application.StartupPath+"\\Setting.xml");
                m = null;
                // Reload runs only after Save has succeeded.
                ExportRules.Reload();
                WebPageFetcher.Alert("设置保存成功，重启程序后生效");
            }
            catch (Exception ex)
            {
                WebPageFetcher.WLog(ex.ToString());
                WebPageFetcher.Alert("设置保存失败");
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			tabControl1 = new TabControl();
			tabPage1 = new TabPage();
			groupBox3 = new GroupBox();
			label10 = new Label();
			SpanTime = new NumericUpDown();
			label9 = new Label();
			label8 = new Label();
			label7 = new Label();
			RestTime = new NumericUpDown();
			groupBox2 = new GroupBox();
			label6 = new Label();
			label5 = new Label();
			RestReTry = new NumericUpDown();
			groupBox1 = new GroupBox();
			textBox1 = new TextBox();
			label11 = new Label();
			label4 = new Label();
			label3 = new Label();
			TimeOut = new NumericUpDown();
			label2 = new Label();
			CaptureCount = new NumericUpDown();
			label1 = new Label();
			MaximumBrowser = new NumericUpDown();
			Button1 = new Button();
			Button2 = new Button();
			tabControl1.SuspendLayout();
			tabPage1.SuspendLayout();
			groupBox3.SuspendLayout();
			((ISupportInitialize)SpanTime).BeginInit();
			((ISupportInitialize)RestTime).BeginInit();
			groupBox2.SuspendLayout();
			((ISupportInitialize)RestReTry).BeginInit();
			groupBox1.SuspendLayout();
			((ISupportInitialize)TimeOut).BeginInit();
			((ISupportInitialize)CaptureCount).BeginInit();
			((ISupportInitialize)MaximumBrowser).BeginInit();
			SuspendLayout();
			// tabControl1
			tabControl1.Controls.Add(tabPage1);
			tabControl1.Location = new Point(12, 10);
			tabControl1.Name = "tabControl1";
			tabControl1.SelectedIndex = 0;
			tabControl1.Size = new Size(352, 322);
			tabControl1.TabIndex = 0;
			// tabPage1
			tabPage1.Controls.Add(groupBox3);
			tabPage1.Controls.Add(groupBox2);
			tabPage1.Controls.Add(groupBox1);
			tabPage1.Location = new Point(4, 22);
			tabPage1.Name = "tabPage1";
			tabPage1.Padding = new Padding(3);
			tabPage1.Size = new Size(344, 296);
			tabPage1.TabIndex = 0;
			tabPage1.Text = LookupStrings.Get(23720);
			tabPage1.UseVisualStyleBackColor = true;
			// groupBox3
			groupBox3.Controls.Add(label10);
			groupBox3.Controls.Add(SpanTime);
			groupBox3.Controls.Add(label9);
			groupBox3.Controls.Add(label8);
			groupBox3.Controls.Add(label7);
			groupBox3.Controls.Add(RestTime);
			groupBox3.Location = new Point(6, 185);
			groupBox3.Name = "groupBox3";
			groupBox3.Size = new Size(332, 99);
			groupBox3.TabIndex = 4;
			groupBox3.TabStop = false;
			groupBox3.Text = LookupStrings.Get(23754);
			// label10
			label10.AutoSize = true;
			label10.Location = new Point(160, 62);
			label10.Name = "label10";
			label10.Size = new Size(17, 12);
			label10.TabIndex = 6;
			label10.Text = LookupStrings.Get(23786);
			// SpanTime
			SpanTime.Location = new Point(102, 59);
			SpanTime.Maximum = new decimal(new int[] { 500, 0, 0, 0 });
			SpanTime.Name = "SpanTime";
			SpanTime.Size = new Size(50, 21);
			SpanTime.TabIndex = 5;
			SpanTime.Value = new decimal(new int[] { 60, 0, 0, 0 });
			// label9
			label9.AutoSize = true;
			label9.Location = new Point(38, 62);
			label9.Name = "label9";
			label9.Size = new Size(53, 12);
			label9.TabIndex = 4;
			label9.Text = LookupStrings.Get(23840);
			// label8
			label8.AutoSize = true;
			label8.Location = new Point(158, 28);
			label8.Name = "label8";
			label8.Size = new Size(53, 12);
			label8.TabIndex = 3;
			label8.Text = LookupStrings.Get(23870);
			// label7
			label7.AutoSize = true;
			label7.Location = new Point(26, 28);
			label7.Name = "label7";
			label7.Size = new Size(65, 12);
			label7.TabIndex = 2;
			label7.Text = LookupStrings.Get(23900);
			// RestTime
			RestTime.Location = new Point(102, 24);
			RestTime.Maximum = new decimal(new int[] { 500, 0, 0, 0 });
			RestTime.Name = "RestTime";
			RestTime.Size = new Size(50, 21);
			RestTime.TabIndex = 1;
			RestTime.Value = new decimal(new int[] { 200, 0, 0, 0 });
			// groupBox2
			groupBox2.Controls.Add(label6);
			groupBox2.Controls.Add(label5);
			groupBox2.Controls.Add(RestReTry);
			groupBox2.Location = new Point(6, 115);
			groupBox2.Name = "groupBox2";
			groupBox2.Size = new Size(332, 64);
			groupBox2.TabIndex = 1;
			groupBox2.TabStop = false;
			groupBox2.Text = LookupStrings.Get(23960);
			// label6
			label6.AutoSize = true;
			label6.Location = new Point(178, 29);
			label6.Name = "label6";
			label6.Size = new Size(131, 12);
			label6.TabIndex = 3;
			label6.Text = LookupStrings.Get(23992);
			// label5
			label5.AutoSize = true;
			label5.Location = new Point(21, 29);
			label5.Name = "label5";
			label5.Size = new Size(101, 12);
			label5.TabIndex = 2;
			label5.Text = LookupStrings.Get(24038);
			// RestReTry
			RestReTry.Location = new Point(124, 25);
			RestReTry.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
			RestReTry.Name = "RestReTry";
			RestReTry.Size = new Size(50, 21);
			RestReTry.TabIndex = 1;
			RestReTry.Value = new decimal(new int[] { 3, 0, 0, 0 });
			// groupBox1
			groupBox1.Controls.Add(label4);
			groupBox1.Controls.Add(label3);
			groupBox1.Controls.Add(TimeOut);
			groupBox1.Controls.Add(label2);
			groupBox1.Controls.Add(CaptureCount);
			groupBox1.Controls.Add(label1);
			groupBox1.Controls.Add(MaximumBrowser);
			groupBox1.Location = new Point(6, 6);
			groupBox1.Name = "groupBox1";
			groupBox1.Size = new Size(332, 103);
			groupBox1.TabIndex = 0;
			groupBox1.TabStop = false;
			groupBox1.Text = LookupStrings.Get(24118);
			// textBox1
			textBox1.Location = new Point(62, 358);
			textBox1.Name = "textBox1";
			textBox1.Size = new Size(51, 21);
			textBox1.TabIndex = 9;
			textBox1.Text = LookupStrings.Get(24158);
			textBox1.Visible = false;
			// label11
			label11.AutoSize = true;
			label11.Location = new Point(10, 361);
			label11.Name = "label11";
			label11.Size = new Size(59, 12);
			label11.TabIndex = 8;
			label11.Text = LookupStrings.Get(24228);
			label11.Visible = false;
			// label4
			label4.AutoSize = true;
			label4.Location = new Point(178, 68);
			label4.Name = "label4";
			label4.Size = new Size(137, 12);
			label4.TabIndex = 7;
			label4.Text = LookupStrings.Get(24260);
			// label3
			label3.AutoSize = true;
			label3.Location = new Point(19, 67);
			label3.Name = "label3";
			label3.Size = new Size(101, 12);
			label3.TabIndex = 6;
			label3.Text = LookupStrings.Get(24302);
			// TimeOut
			TimeOut.Location = new Point(123, 65);
			TimeOut.Name = "TimeOut";
			TimeOut.Size = new Size(50, 21);
			TimeOut.TabIndex = 5;
			TimeOut.Value = new decimal(new int[] { 10, 0, 0, 0 });
			// label2
			label2.AutoSize = true;
			label2.Location = new Point(177, 31);
			label2.Name = "label2";
			label2.Size = new Size(77, 12);
			label2.TabIndex = 4;
			label2.Text = LookupStrings.Get(24366);
			// CaptureCount
			CaptureCount.Location = new Point(257, 27);
			CaptureCount.Maximum = new decimal(new int[] { 30, 0, 0, 0 });
			CaptureCount.Name = "CaptureCount";
			CaptureCount.Size = new Size(50, 21);
			CaptureCount.TabIndex = 3;
			CaptureCount.Value = new decimal(new int[] { 3, 0, 0, 0 });
			// label1
			label1.AutoSize = true;
			label1.Location = new Point(20, 31);
			label1.Name = "label1";
			label1.Size = new Size(77, 12);
			label1.TabIndex = 2;
			label1.Text = LookupStrings.Get(24434);
			// MaximumBrowser
			MaximumBrowser.Location = new Point(100, 27);
			MaximumBrowser.Maximum = new decimal(new int[] { 200, 0, 0, 0 });
			MaximumBrowser.Name = "MaximumBrowser";
			MaximumBrowser.Size = new Size(50, 21);
			MaximumBrowser.TabIndex = 1;
			MaximumBrowser.Value = new decimal(new int[] { 60, 0, 0, 0 });
			// Button1
			Button1.Location = new Point(171, 348);
			Button1.Name = "Button1";
			Button1.Size = new Size(75, 23);
			Button1.TabIndex = 0;
			Button1.Text = LookupStrings.Get(24510);
			Button1.UseVisualStyleBackColor = true;
			Button1.Click += new EventHandler(Button1_Click);
			// Button2
			Button2.Location = new Point(262, 348);
			Button2.Name = "Button2";
			Button2.Size = new Size(75, 23);
			Button2.TabIndex = 1;
			Button2.Text = LookupStrings.Get(24548);
			Button2.UseVisualStyleBackColor = true;
			Button2.Click += new EventHandler(Button2_Click);
			// Options
			ClientSize = new Size(376, 393);
			Controls.Add(textBox1);
			Controls.Add(label11);
			Controls.Add(Button2);
			Controls.Add(Button1);
			Controls.Add(tabControl1);
			FormBorderStyle = FormBorderStyle.FixedSingle;
			Location = new Point(500, 300);
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "Options";
			ShowIcon = false;
			Text = LookupStrings.Get(24582);
			Load += new EventHandler(Options_Load);
			tabControl1.ResumeLayout(false);
			tabPage1.ResumeLayout(false);
			groupBox3.ResumeLayout(false);
			groupBox3.PerformLayout();
			((ISupportInitialize)SpanTime).EndInit();
			((ISupportInitialize)RestTime).EndInit();
			groupBox2.ResumeLayout(false);
			groupBox2.PerformLayout();
			((ISupportInitialize)RestReTry).EndInit();
			groupBox1.ResumeLayout(false);
			groupBox1.PerformLayout();
			((ISupportInitialize)TimeOut).EndInit();
			((ISupportInitialize)CaptureCount).EndInit();
			((ISupportInitialize)MaximumBrowser).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}

		private void Options_Load(object e, EventArgs a)
		{
			// Setting Value above the control's Maximum throws, and nothing here catches it. For
			// example, 250 exceeds MaximumBrowser's 200, and TimeOut keeps the default maximum of
			// 100.
			MaximumBrowser.Value = new decimal(ExportRules.nMaximumBrowser);
			CaptureCount.Value = new decimal(ExportRules.nCaptureCount);
			TimeOut.Value = new decimal(ExportRules.nTimeOut);
			RestReTry.Value = new decimal(ExportRules.nRestReTry);
			RestTime.Value = new decimal(ExportRules.nRestTime);
			SpanTime.Value = new decimal(ExportRules.nSpanTime);
			// textBox1 is hidden, so this IP value goes back to the file unchanged on save.
			textBox1.Text = ExportRules.IP;
		}
	}
}
