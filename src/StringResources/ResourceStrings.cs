using System.Collections.Generic;

namespace StringResources
{
    public class ResourceStrings
    {
        private static readonly Dictionary<int, string> strings = new Dictionary<int, string>
        {
            { 30896, "Firmware: " }, { 30916, "\0" },
            { 30922, "groupBox1" }, { 30944, "groupBox1" }, { 30966, "label2" }, { 30982, "label2" },
            { 30998, "label5" }, { 31014, "label5" }, { 31030, "label1" }, { 31060, "label1" },
            { 31090, "label3" }, { 31106, "label3" }, { 31122, "label4" }, { 31138, "label4" },
            { 31154, "label6" }, { 31170, "label6" }, { 31186, "$this" }, { 31200, "FormVo" },
            { 31216, "axTChart1" }, { 31246, "axTChart1" }, { 31276, "axTChart1.OcxState" },
            { 31324, "axTChart2" }, { 31362, "axTChart2" }, { 31400, "axTChart2.OcxState" },
            { 31456, "$this" }, { 31470, "DataCurve" }
        };

        public static string fj(int id)
        {
            return strings[id];
        }
    }
}
