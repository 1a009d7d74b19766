/*
 * Holds sensor readings and their derived statistics as public fields, with no behaviour of its
 * own. Instance fields keep numeric values for each object, while the static string fields are
 * shared by every instance, so any code that writes one changes it for all readers.
 */
namespace TEMPerV1._0.ClassModle
{
    public class CSensor
    {
		public double Temperature;

		public string Time;

		public double TempMax;

		public double TempMin;

		public double TempAvg;

		public double TempCorrection;

		public double TempLast;
	
		public double Humidity;

		public double HUMmax;

		public double HUMmin;

		public double HUMavg;

		public double HUMlast;

		public double HUMcorrection;

		/// <summary>
		/// Static strings belong to the class, not to an instance: one value exists per process,
		/// and each is null until assigned.
		/// </summary>
		public static string temper;

		public static string maxtemper;

		public static string mintemper;

		public static string avgtemper;

        public static string outertemp;

        public static string maxoutertemp;

        public static string minoutertemp;

        public static string avgoutertemp;

        public static string innertemp;

        public static string maxinnertemp;

        public static string mininnertemp;

        public static string avginnertemp;

		public double DewPoint;

		public string FirmwareMcuVersion;

        public static string tempstr;

        public static string humstr;

        public static string dewstr;

		public static string avgtempstr;

		public static string mintempstr;

		public static string maxtempstr;

		public static string avghumstr;

		public static string minhumstr;

		public static string maxhumstr;
    }
}
