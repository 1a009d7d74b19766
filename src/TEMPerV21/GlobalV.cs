namespace TEMPerV21
{
    public class GlobalV
    {
        /// <summary>
        /// 设备固件版本(从设备读出的文本)
        /// </summary>
        public static string ObtaFenVer = "";
    }
}
