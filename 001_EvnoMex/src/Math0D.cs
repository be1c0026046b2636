/*
 * Stateless helpers shared across the tools: tolerance compares, linear interpolation, distances,
 * progress estimates, date fixes, invariant-culture parsing, number-to-text formatting and string
 * cleanup. ToStringPad builds its formats through GetToStringDecimalFormat, and JetColor builds
 * its colour ramp on Interpolate.
 */
using System;

namespace EvnoMex
{
	public class Math0D
	{
		public static bool IsEqualTol(float x1, float x2, float tol)
		{
			return Math.Abs(x1 - x2) <= tol;
		}

		public static bool IsEqualTol(double x1, double x2, double tol)
		{
			return Math.Abs(x1 - x2) <= tol;
		}

		/// <summary>
		/// Straight line through (x0, y0) and (x1, y1) that also extrapolates beyond them;
		/// Interpolate(5, 0, -1, 10, 1) gives 0, and x1 must differ from x0.
		/// </summary>
		public static float Interpolate(float x, float x0, float y0, float x1, float y1)
		{
			return (x - x0) * (y1 - y0) / (x1 - x0) + y0;
		}

		public static double Interpolate(double x, double x0, double y0, double x1, double y1)
		{
			return (x - x0) * (y1 - y0) / (x1 - x0) + y0;
		}

		public static double Distance(double x0, double y0, double x1, double y1)
		{
			double dx = x1 - x0;
			double dy = y1 - y0;
			return Math.Sqrt(dx * dx + dy * dy);
		}

		public static float Distance(float x0, float y0, float x1, float y1)
		{
			float dx = x1 - x0;
			float dy = y1 - y0;
			return Convert.ToSingle(Math.Sqrt(dx * dx + dy * dy));
		}

		public static void Swapping(ref int n1, ref int n2)
		{
			int temp = n1;
			n1 = n2;
			n2 = temp;
		}

		public static void Swapping(ref double x1, ref double x2)
		{
			double temp = x1;
			x1 = x2;
			x2 = temp;
		}

		/// <summary>
		/// Shrinks a step by tenths from |x| until adding it no longer changes x, then returns the
		/// last step that still did.
		/// </summary>
		public static float GetPrecision(float x)
		{
			float step = Math.Abs(x);
			while (x != x + step)
			{
				step *= 0.1f;
			}
			return step * 10f;
		}

	public static string GetRemainingTime(int kT, int nT, DateTime dateTimeNow0)
	{
		double totalSeconds = DateTime.Now.Subtract(dateTimeNow0).TotalSeconds;
		// Scales the elapsed time by work left per item done: 30 seconds for kT = 10 of nT = 40
		// gives 90 seconds, shown as "1.5 minutes".
		totalSeconds *= (double)(nT - kT) / (double)kT;
		string result;
		if (totalSeconds < 60.0)
		{
			result = totalSeconds.ToString("0") + " seconds";
		}
		else
		{
			totalSeconds /= 60.0;
			if (totalSeconds < 60.0)
			{
				result = totalSeconds.ToString("0.0") + " minutes";
			}
			else
			{
				totalSeconds /= 60.0;
				if (totalSeconds < 24.0)
				{
					result = totalSeconds.ToString("0.0") + " hours";
				}
				else
				{
					totalSeconds /= 24.0;
					result = totalSeconds.ToString("0.0") + " days";
				}
			}
		}
		return result;
	}

	public static float GetJulianDay(DateTime T)
	{
		// Zero-based day of year plus the time-of-day fraction, so noon on the first of January
		// gives 0.5.
		return (float)T.DayOfYear - 1f + Convert.ToSingle(T.TimeOfDay.TotalDays);
	}

		public static int CheckDayOfMonth(int y, int m, int d)
		{
			// Days above 28 step down until DateTime accepts them, so 31 in a 30-day month gives
			// 30; if 28 also fails, the loop stops and 27 is returned.
			int day = d;
			if (d > 28)
			{
				bool okTrying = true;
				while (okTrying)
				{
					try
					{
						DateTime dateTime = new DateTime(y, m, day);
						okTrying = false;
					}
					catch
					{
						day--;
						okTrying = (day >= 28);
					}
				}
			}
			return day;
		}

		public static bool TryParse(string s, float xdefault, out float x)
		{
			bool result = true;
			try
			{
				x = float.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
			}
			catch
			{
				x = xdefault;
				result = false;
			}
			return result;
		}

		public static bool TryParse(string s, double xdefault, out double x)
		{
			bool result = true;
			try
			{
				x = double.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
			}
			catch
			{
				x = xdefault;
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Tries four formats and keeps each one that parses back to the same value and is shorter
		/// than the best so far. The exponent forms must save two more characters. With a dot
		/// separator, "1.500" becomes "1.5".
		/// </summary>
		public static string SimplifyStringAsNumber(string s0)
		{
			double x;
			if (double.TryParse(s0, out x))
			{
				string[] formats = new string[]
				{
					"0",
					"0.##########",
					"0e+0",
					"0.##########e+0"
				};
				for (int i = 0; i < formats.Length; i++)
				{
					string text = x.ToString(formats[i]);
					double x1 = double.Parse(text);
					int nExtraChars = (i < 2) ? 0 : 2;
					if (x1 == x && text.Length + nExtraChars < s0.Length)
					{
						s0 = text;
					}
				}
			}
			return s0;
		}

		/// <summary>
		/// Every other character of cha is first turned into cha[0], so a single Replace then
		/// removes them all; cha needs at least one element.
		/// </summary>
		public static string DeleteChars(string s0, char[] cha)
		{
			string text = s0;
			for (int i = 1; i < cha.Length; i++)
			{
				text = text.Replace(cha[i], cha[0]);
			}
			text = text.Replace(cha[0].ToString(), "");
			return text;
		}

		public static int CountChar(string s0, char cha)
		{
			int n = 0;
			for (int i = 0; i < s0.Length; i++)
			{
				char c = s0[i];
				if (c == cha)
				{
					n++;
				}
			}
			return n;
		}

		public static string GetToStringDecimalFormat(int nDecimals, int nDecimalsFixed)
		{
			string text = (nDecimals > 0) ? "0." : "0";
			for (int i = 0; i < nDecimals; i++)
			{
				text += ((i < nDecimalsFixed) ? "0" : "#");
			}
			return text;
		}

		/// <summary>
		/// Drops one decimal per pass until the padded text fits totalWidth: 123.456 with 3
		/// decimals and width 6 gives "123.456", then "123.46". If even 0 decimals is too wide,
		/// that last text is returned.
		/// </summary>
		public static string ToStringPad(float f, int nDecimals, int nDecimalsFixed, int totalWidth, bool okPadLeft)
		{
			string result = "";
			bool okTooWide = true;
			while (nDecimals >= 0 & okTooWide)
			{
				string toStringDecimalFormat = Math0D.GetToStringDecimalFormat(nDecimals, nDecimalsFixed);
				result = f.ToString(toStringDecimalFormat);
				result = result.TrimEnd(new char[0]);
				result = (okPadLeft ? result.PadLeft(totalWidth) : result.PadRight(totalWidth));
				okTooWide = (result.Length > totalWidth);
				nDecimals--;
				if (nDecimalsFixed > nDecimals)
				{
					nDecimalsFixed--;
				}
			}
			return result;
		}

		public static string ToStringPad(double d, int nDecimals, int nDecimalsFixed, int totalWidth, bool okPadLeft)
		{
			string result = "";
			bool okTooWide = true;
			while (nDecimals >= 0 & okTooWide)
			{
				string toStringDecimalFormat = Math0D.GetToStringDecimalFormat(nDecimals, nDecimalsFixed);
				result = d.ToString(toStringDecimalFormat);
				result = result.TrimEnd(new char[0]);
				result = (okPadLeft ? result.PadLeft(totalWidth) : result.PadRight(totalWidth));
				okTooWide = (result.Length > totalWidth);
				nDecimals--;
				if (nDecimalsFixed > nDecimals)
				{
					nDecimalsFixed--;
				}
			}
			return result;
		}

		public static string RemoveSpecialCharacters(string s0, string s1)
		{
		    string result = "";
		    foreach (char c in s0)
		    {
		        result += (c < 32 || c > 126) ? s1 : c.ToString();
		    }
		    return result;
		}

	    /// <summary>
	    /// za lists layer boundaries from the top down and needs one more entry than kha. Each
	    /// layer is clipped to the window from top to bot. kh is the thickness-weighted mean of
	    /// kha, and kv is the thickness-weighted harmonic mean of kva. For za {10, 5, 0} with kha
	    /// and kva {1, 3}, kh is 2 and kv is 1.5; with no overlap both stay 0.
	    /// </summary>
	    public static void GetCompositeKh(double[] za, double[] kha, double[] kva, double top, double bot, out double kh, out double kv)
	    {
	        kh = 0.0;
	        kv = 0.0;
	        int n = kha.Length;
	        double sumThickness = 0.0;
	        double sumKhThickness = 0.0;
	        double sumThicknessPerKv = 0.0;
	        for (int i = 0; i < n; i++)
	        {
	            double zTop = (za[i] < top) ? za[i] : top;
	            double zBot = (bot < za[i + 1]) ? za[i + 1] : bot;
	            if (zTop > zBot)
	            {
	                double thickness = zTop - zBot;
	                sumThickness += thickness;
	                sumKhThickness += kha[i] * thickness;
	                sumThicknessPerKv += thickness / kva[i];
	            }
	        }
	        if (sumThickness > 0.0)
	        {
	            kh = sumKhThickness / sumThickness;
	            kv = sumThickness / sumThicknessPerKv;
	        }
	    }
    }
}
