/*
 * Window hosting two TeeChart ActiveX charts whose layout and saved control state are restored
 * from the form's resources. Closing it only hides it, so the same instance can be shown again.
 */
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using AxTeeChart;
using StringResources;

namespace TEMPerV21
{
	public class DataCurve : Form
	{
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
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(DataCurve));
			this.axTChart1 = new AxTChart();
			this.axTChart2 = new AxTChart();
			this.axTChart1.BeginInit();
			this.axTChart2.BeginInit();
			base.SuspendLayout();
			componentResourceManager.ApplyResources(this.axTChart1, ResourceStrings.fj(31216));
			this.axTChart1.Name = ResourceStrings.fj(31246);
			this.axTChart1.OcxState = (AxHost.State)componentResourceManager.GetObject(ResourceStrings.fj(31276));
			componentResourceManager.ApplyResources(this.axTChart2, ResourceStrings.fj(31324));
			this.axTChart2.Name = ResourceStrings.fj(31362);
			this.axTChart2.OcxState = (AxHost.State)componentResourceManager.GetObject(ResourceStrings.fj(31400));
			componentResourceManager.ApplyResources(this, ResourceStrings.fj(31456));
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = SystemColors.Control;
			base.Controls.Add(this.axTChart1);
			base.Controls.Add(this.axTChart2);
			this.ForeColor = SystemColors.ControlText;
			this.Name = ResourceStrings.fj(31470);
			base.FormClosing += new FormClosingEventHandler(this.DataCurve_FormClosing);
			this.axTChart1.EndInit();
			this.axTChart2.EndInit();
			base.ResumeLayout(false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DataCurve()
		{
			this.components = null;
			this.InitializeComponent();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DataCurve_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Hiding and then cancelling the close keeps this instance and its charts alive for
			// reuse, rather than letting the form be disposed.
			this.Hide();
			e.Cancel = true;
		}

		private IContainer components = null;

		private AxTChart axTChart1;

		private AxTChart axTChart2;
	}
}
