/*
 * Holds a numeric series value, starting at zero, paired with a string identifier.
 */
using System.Runtime.CompilerServices;

namespace TEMPerHUM.ClassModle
{
	public class SerieTempInfo
	{
		public double seriex;

		public string ID;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SerieTempInfo()
		{
			this.seriex = 0;
		}
	}
}
