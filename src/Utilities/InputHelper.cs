/*
 * Small input helpers: a local-time timestamp string, a numeric check that returns a status code,
 * and a single-@ e-mail test.
 */
using System;
using System.Runtime.CompilerServices;

namespace Utilities
{
	internal class InputHelper
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string BuildTimestamp()
		{
			// Fields are not zero-padded, so a time of 9:05:03 gives "9:5:3".
			return string.Concat(new string[] { DateTime.Now.Year.ToString(), "-", DateTime.Now.Month.ToString(), "-", DateTime.Now.Day.ToString(), " ", DateTime.Now.Hour.ToString(), ":", DateTime.Now.Minute.ToString(), ":", DateTime.Now.Second.ToString() });
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public double CheckNumeric(string value)
		{
			double num;
			double num1;
			// Returns 0 if the text parses as a double under the current culture, 1 if it does
			// not, and 2 for null. The parsed value is discarded.
			if (value != null)
			{
				if (double.TryParse(value, out num))
				{
					num1 = 0;
				}
				else
				{
					num1 = 1;
				}
			}
			else
			{
				num1 = 2;
			}
			return num1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsValidEmail(string theEmail)
		{
			// True only when exactly one '@' is present, so "a@b" passes and "a@@b" fails. Expects
			// non-null input.
			return theEmail.Contains("@") && theEmail.IndexOf('@') == theEmail.LastIndexOf('@');
		}
	}
}
