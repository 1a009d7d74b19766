/*
 * A non-resizable window showing two TeeChart ActiveX charts whose layout and saved control state
 * are loaded from the form's resources. Closing the window only hides it, so the same instance can
 * be shown again.
 */
using AxTeeChart;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace TEMPerV21
{
	public class Curve : Form
	{
		private IContainer components;

		private AxTChart axTChart1;

		private AxTChart axTChart2;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Curve()
		{
			this.components = null;
			this.InitializeComponent();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Curve_FormClosing(object sender, FormClosingEventArgs e)
		{
			base.Hide();
			// Cancelling the close keeps the form and its charts from being disposed after Hide.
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
			ComponentResourceManager resources = new ComponentResourceManager(typeof(Curve));
			this.axTChart2 = new AxTChart();
			this.axTChart1 = new AxTChart();
			this.axTChart2.BeginInit();
			this.axTChart1.BeginInit();
			base.SuspendLayout();
			resources.ApplyResources(this.axTChart2, "axTChart2");
			this.axTChart2.Name = "axTChart2";
			this.axTChart2.OcxState = (AxHost.State)resources.GetObject("axTChart2.OcxState");
			resources.ApplyResources(this.axTChart1, "axTChart1");
			this.axTChart1.Name = "axTChart1";
			this.axTChart1.OcxState = (AxHost.State)resources.GetObject("axTChart1.OcxState");
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(this.axTChart2);
			base.Controls.Add(this.axTChart1);
			base.FormBorderStyle = FormBorderStyle.Fixed3D;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "Curve";
			base.FormClosing += new FormClosingEventHandler(this.Curve_FormClosing);
			this.axTChart2.EndInit();
			this.axTChart1.EndInit();
			base.ResumeLayout(false);
		}
	}
}
