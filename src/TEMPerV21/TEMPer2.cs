using System;
using System.Text;
using System.Windows.Forms;
using Garvoria.LanguageLibrary;
using TEMPerHUM;
using TEMPerV1._0.ClassModle;
using TEMPerV21.Properties;
using TestClient;
using UsbNative;

namespace TEMPerV21
{
    public partial class TEMPer2 : Form
    {
        public static int vid = 0x0C45;
        public static int pid = 0x7401;
        /// <summary>
        /// 当前、最高、最低、平均温度;收到第一个数据前和没有设备时为null
        /// </summary>
        public static CSensor vsensor = null;
        /// <summary>
        /// 设备类型,2为双探头(无湿度)
        /// </summary>
        public int type = 0;
        /// <summary>
        /// 湿度(双探头时为外部探头)的当前、最高、最低、平均值
        /// </summary>
        public double temp, maxtemp, mintemp, avgtemp;
        private string firmware = null;
        private int count = 0;
        private double sumtemp = 0, sumhum = 0;
        private MSN msn;
        private Curve curve;
        private DataCurve dataCurve;
        private FormVo formVo;
        private frmClient remote;

        public TEMPer2()
        {
            InitializeComponent();
            SetLanguage.SetLang(Settings.Default.utils == 0 ? "en-US" : "zh-CN", this, typeof(TEMPer2));
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            ReadDevice();
            ShowReading();
            if (remote != null && !remote.IsDisposed)
            {
                remote.SendTEMPerInfo();
            }
        }

        /// <summary>
        /// 打开设备,第一次读固件版本,然后读一次温度和湿度
        /// </summary>
        internal void ReadDevice()
        {
            IntPtr handle = UsbDeviceApi.OpenUSBDevice(vid, pid);
            if (handle.ToInt32() == -1)
            {
                firmware = null;
                vsensor = null;
                return;
            }
            try
            {
                ulong n = 0;
                if (firmware == null)
                {
                    byte[] order = { 0x00, 0x01, 0x86, 0xff, 0x01, 0x00, 0x00, 0x00, 0x00 };
                    UsbDeviceApi.WriteUSB(handle, order, (uint)order.Length, ref n);
                    string text = "";
                    for (int i = 0; i < 2; i++)
                    {
                        byte[] part = new byte[9];
                        if (UsbDeviceApi.ReadUSB(handle, part, (uint)part.Length, ref n))
                        {
                            text += Encoding.ASCII.GetString(part, 1, 8);
                        }
                    }
                    firmware = text;
                    GlobalV.ObtaFenVer = text;
                    type = text.StartsWith("TEMPer2") ? 2 : 1;
                    vsensor = null;
                }
                byte[] command = { 0x00, 0x01, 0x80, 0x33, 0x01, 0x00, 0x00, 0x00, 0x00 };
                byte[] data = new byte[9];
                if (UsbDeviceApi.WriteUSB(handle, command, (uint)command.Length, ref n)
                    && UsbDeviceApi.ReadUSB(handle, data, (uint)data.Length, ref n) && data[1] == 0x80)
                {
                    AddReading((short)(data[3] << 8 | data[4]) / 100.0, (short)(data[5] << 8 | data[6]) / 100.0);
                }
            }
            finally
            {
                UsbDeviceApi.CloseUSBDevice(handle);
            }
        }

        private void AddReading(double value1, double value2)
        {
            if (vsensor == null)
            {
                vsensor = new CSensor();
                vsensor.FirmwareMcuVersion = firmware;
                vsensor.TempMax = vsensor.TempMin = value1;
                vsensor.HUMmax = vsensor.HUMmin = value2;
                count = 0;
                sumtemp = sumhum = 0;
            }
            count++;
            sumtemp += value1;
            sumhum += value2;
            vsensor.Temperature = value1;
            vsensor.TempMax = Math.Max(vsensor.TempMax, value1);
            vsensor.TempMin = Math.Min(vsensor.TempMin, value1);
            vsensor.TempAvg = sumtemp / count;
            vsensor.Humidity = temp = value2;
            vsensor.HUMmax = maxtemp = Math.Max(vsensor.HUMmax, value2);
            vsensor.HUMmin = mintemp = Math.Min(vsensor.HUMmin, value2);
            vsensor.HUMavg = avgtemp = sumhum / count;
            if (type == 2)
            {
                CSensor.temper = null;
                CSensor.innertemp = vsensor.Temperature.ToString("0.000");
                CSensor.maxinnertemp = vsensor.TempMax.ToString("0.000");
                CSensor.mininnertemp = vsensor.TempMin.ToString("0.000");
                CSensor.avginnertemp = vsensor.TempAvg.ToString("0.000");
                CSensor.outertemp = temp.ToString("0.000");
                CSensor.maxoutertemp = maxtemp.ToString("0.000");
                CSensor.minoutertemp = mintemp.ToString("0.000");
                CSensor.avgoutertemp = avgtemp.ToString("0.000");
            }
            else
            {
                CSensor.temper = vsensor.Temperature.ToString("0.000");
                CSensor.maxtemper = vsensor.TempMax.ToString("0.000");
                CSensor.mintemper = vsensor.TempMin.ToString("0.000");
                CSensor.avgtemper = vsensor.TempAvg.ToString("0.000");
            }
        }

        /// <summary>
        /// 按摄氏或华氏显示数据,没有设备时提示
        /// </summary>
        internal void ShowReading()
        {
            bool en = Settings.Default.utils == 0;
            if (firmware == null || vsensor == null)
            {
                lblStatus.Text = en ? "No device" : "未检测到设备";
                lblValue1.Text = lblValue2.Text = "--";
                return;
            }
            lblStatus.Text = firmware.Replace("\0", "");
            lblValue1.Text = Line(vsensor.Temperature, vsensor.TempMax, vsensor.TempMin, vsensor.TempAvg, true);
            lblName2.Text = type == 2 ? (en ? "Outer probe" : "外部探头") : (en ? "Humidity" : "湿度");
            lblValue2.Text = Line(temp, maxtemp, mintemp, avgtemp, type == 2);
        }

        private string Line(double current, double max, double min, double avg, bool temperature)
        {
            bool en = Settings.Default.utils == 0;
            string unit = !temperature ? "%" : Settings.Default.isCF ? "°C" : "°F";
            Converter<double, string> show = delegate(double v)
            {
                return (temperature && !Settings.Default.isCF ? v * 1.8 + 32 : v).ToString("0.0") + unit;
            };
            return show(current) + (en ? "   High " : "   最高 ") + show(max) + (en ? "  Low " : "  最低 ") + show(min)
                + (en ? "  Average " : "  平均 ") + show(avg);
        }

        private void menuMSN_Click(object sender, EventArgs e)
        {
            if (msn == null)
            {
                msn = new MSN();
                msn.temper = this;
            }
            ShowWindow(msn);
        }

        private void menuCurve_Click(object sender, EventArgs e)
        {
            if (curve == null)
            {
                curve = new Curve();
            }
            ShowWindow(curve);
        }

        private void menuDataCurve_Click(object sender, EventArgs e)
        {
            if (dataCurve == null)
            {
                dataCurve = new DataCurve();
            }
            ShowWindow(dataCurve);
        }

        private void menuRemote_Click(object sender, EventArgs e)
        {
            if (remote == null || remote.IsDisposed)
            {
                remote = new frmClient();
            }
            ShowWindow(remote);
        }

        /// <summary>
        /// 关闭主窗口时关闭远程监控窗口,由它退出登录
        /// </summary>
        private void TEMPer2_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (remote != null && !remote.IsDisposed)
            {
                remote.Close();
            }
        }

        private void menuAbout_Click(object sender, EventArgs e)
        {
            if (formVo == null)
            {
                formVo = new FormVo();
            }
            ShowWindow(formVo);
        }

        /// <summary>
        /// 显示窗口并置于前面
        /// </summary>
        private static void ShowWindow(Form form)
        {
            form.Show();
            form.Activate();
        }

        private void menuInstructions_Click(object sender, EventArgs e)
        {
            new InstructionsForm().Show();
        }

        private void menuEnglish_Click(object sender, EventArgs e)
        {
            ChangeLanguage(0, "en-US");
        }

        private void menuChinese_Click(object sender, EventArgs e)
        {
            ChangeLanguage(1, "zh-CN");
        }

        /// <summary>
        /// 保存语言选择并切换主窗口的语言
        /// </summary>
        internal void ChangeLanguage(int utils, string lang)
        {
            Settings.Default.utils = utils;
            Settings.Default.Save();
            SetLanguage.SetLang(lang, this, typeof(TEMPer2));
            ShowReading();
        }

        private void menuCelsius_Click(object sender, EventArgs e)
        {
            Settings.Default.isCF = true;
            Settings.Default.Save();
            ShowReading();
        }

        private void menuFahrenheit_Click(object sender, EventArgs e)
        {
            Settings.Default.isCF = false;
            Settings.Default.Save();
            ShowReading();
        }
    }
}
