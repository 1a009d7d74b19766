/*
 * Keeps one language string per instance; SetLanguage stores it, and GetLanguage returns it, or
 * null if it was never set.
 */
using System.Runtime.CompilerServices;

namespace Localization
{
	internal class LanguageHolder
	{
		private string _lan;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetLanguage()
		{
			return this._lan;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetLanguage(string value)
		{
			this._lan = value;
		}
	}
}
