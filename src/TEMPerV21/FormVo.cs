/*
 * Fixed-size window with a group of labels. On load, one label takes a settings value, and another
 * takes a prefix string followed by the ObtaFenVer value with one substring removed. Closing hides
 * the window instead of disposing it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using TEMPerV21.Properties;
using StringResources;

namespace TEMPerV21
{
	public class FormVo : Form
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public FormVo()
		{
			this.components = null;
			this.InitializeComponent();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void FormVo_Load(object sender, EventArgs e)
		{
			this.label1.Text = Settings.Default.fversion;
			string str = ResourceStrings.fj(30896);
			// Replacing with an empty string removes every occurrence of the substring. If
			// ObtaFenVer is null, this line throws and the label is left unset.
			str += GlobalV.ObtaFenVer.Replace(ResourceStrings.fj(30916), "");
			this.label4.Text = str;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void FormVo_FormClosing(object sender, FormClosingEventArgs e)
		{
			this.Hide();
			e.Cancel = true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(FormVo));
			this.groupBox1 = new GroupBox();
			this.label2 = new Label();
			this.label5 = new Label();
			this.label1 = new Label();
			this.label3 = new Label();
			this.label4 = new Label();
			this.label6 = new Label();
			this.groupBox1.SuspendLayout();
			base.SuspendLayout();
			componentResourceManager.ApplyResources(this.groupBox1, ResourceStrings.fj(30922));
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Name = ResourceStrings.fj(30944);
			this.groupBox1.TabStop = false;
			componentResourceManager.ApplyResources(this.label2, ResourceStrings.fj(30966));
			this.label2.Name = ResourceStrings.fj(30982);
			componentResourceManager.ApplyResources(this.label5, ResourceStrings.fj(30998));
			this.label5.BackColor = SystemColors.Control;
			this.label5.Name = ResourceStrings.fj(31014);
			componentResourceManager.ApplyResources(this.label1, ResourceStrings.fj(31030));
			this.label1.Name = ResourceStrings.fj(31060);
			componentResourceManager.ApplyResources(this.label3, ResourceStrings.fj(31090));
			this.label3.Name = ResourceStrings.fj(31106);
			this.label3.UseMnemonic = false;
			componentResourceManager.ApplyResources(this.label4, ResourceStrings.fj(31122));
			this.label4.Name = ResourceStrings.fj(31138);
			componentResourceManager.ApplyResources(this.label6, ResourceStrings.fj(31154));
			this.label6.Name = ResourceStrings.fj(31170);
			componentResourceManager.ApplyResources(this, ResourceStrings.fj(31186));
			this.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(this.groupBox1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = ResourceStrings.fj(31200);
			base.FormClosing += new FormClosingEventHandler(this.FormVo_FormClosing);
			base.Load += new EventHandler(this.FormVo_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			base.ResumeLayout(false);
		}

		private IContainer components = null;

		private GroupBox groupBox1;

		private Label label2;

		private Label label1;

		private Label label5;

		private Label label3;

		private Label label4;

		private Label label6;
	}
}
