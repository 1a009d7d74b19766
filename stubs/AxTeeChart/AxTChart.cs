// Stand-in for the TeeChart ActiveX control (AxTeeChart.AxTChart): a plain, empty chart area, so that
// the Curve and DataCurve windows open without the ActiveX host. It draws no series.
using System.ComponentModel;
using System.Windows.Forms;

namespace AxTeeChart
{
    public class AxTChart : Control, ISupportInitialize
    {
        public AxHost.State OcxState { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.DrawRectangle(System.Drawing.SystemPens.ControlDark, 0, 0, Width - 1, Height - 1);
        }
    }
}
