/*
 * Turns float grids into bitmaps on a blue-to-red scale. Each overload colours cells through
 * Value2Jet, and cells equal to noDataValue become Color.Empty. Value2Jet clamps the value and
 * maps it onto -1..1. It then reads red, green and blue from the one trapezoid shape Basef, taken
 * at gray - 0.5, gray and gray + 0.5.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace EvnoMex
{
public class JetColor
{
	/// <summary>
	/// Reads m row by row: the column index wraps at n2 and then the row advances, so the bitmap is
	/// n2 wide and n1 tall; a null array returns it unpainted.
	/// </summary>
	public static Bitmap GetBitMapJet(float[] m, int n1, int n2, float noDataValue, float xmin, float xmax)
	{
		Bitmap bitmap = new Bitmap(n2, n1);
		if (m != null)
		{
			int i = 0;
			int j = 0;
			foreach (float x in m)
			{
				Color color = (x == noDataValue) ? Color.Empty : JetColor.Value2Jet(x, xmin, xmax);
				bitmap.SetPixel(j, i, color);
				j++;
				if (j == n2)
				{
					j = 0;
					i++;
				}
			}
		}
		return bitmap;
	}

	public static Bitmap GetBitMapJet(float[,] m, int n1, int n2, float noDataValue, float xmin, float xmax)
	{
		Bitmap bitmap = new Bitmap(n2, n1);
		for (int i = 0; i < n1; i++)
		{
			for (int j = 0; j < n2; j++)
			{
				Color color = (m[i, j] == noDataValue) ? Color.Empty : JetColor.Value2Jet(m[i, j], xmin, xmax);
				bitmap.SetPixel(j, i, color);
			}
		}
		return bitmap;
	}

	public static Bitmap GetBitMapJet(float[,] m, int k10, int k11, int k20, int k21, float noDataValue, float xmin, float xmax)
	{
		// Both bounds are inclusive, so k20 = 5 and k21 = 9 give a bitmap 5 pixels wide, painted
		// from offset (0, 0).
		Bitmap bitmap = new Bitmap(k21 - k20 + 1, k11 - k10 + 1);
		for (int i = k10; i <= k11; i++)
		{
			for (int j = k20; j <= k21; j++)
			{
				Color color = (m[i, j] == noDataValue) ? Color.Empty : JetColor.Value2Jet(m[i, j], xmin, xmax);
				bitmap.SetPixel(j - k20, i - k10, color);
			}
		}
		return bitmap;
	}

	public static Color Value2Jet(float x, float xmin, float xmax)
	{
		if (x > xmax)
		{
			x = xmax;
		}
		else if (x < xmin)
		{
			x = xmin;
		}
		// Equal or reversed bounds send every value to gray 0, the middle of the scale, where
		// green is full.
		float gray = (xmax > xmin) ? Math0D.Interpolate(x, xmin, -1f, xmax, 1f) : 0f;
		int red = Convert.ToInt32(Math.Round(Math0D.Interpolate((double)JetColor.Red(gray), 0.0, 0.0, 1.0, 255.0)));
		int green = Convert.ToInt32(Math.Round(Math0D.Interpolate((double)JetColor.Green(gray), 0.0, 0.0, 1.0, 255.0)));
		int blue = Convert.ToInt32(Math.Round(Math0D.Interpolate((double)JetColor.Blue(gray), 0.0, 0.0, 1.0, 255.0)));
		return Color.FromArgb(red, green, blue);
	}

	/// <summary>
	/// Trapezoid that is 0 up to -0.75, rises to 1 at -0.25, stays flat to 0.25 and falls to 0 at
	/// 0.75; for example Basef(0.5) is 0.5.
	/// </summary>
	private static float Basef(float val)
	{
		if (val <= -0.75f)
		{
			return 0f;
		}
		if (val <= -0.25f)
		{
			return Math0D.Interpolate(val, -0.75f, 0f, -0.25f, 1f);
		}
		if (val <= 0.25f)
		{
			return 1f;
		}
		if (val <= 0.75f)
		{
			return Math0D.Interpolate(val, 0.25f, 1f, 0.75f, 0f);
		}
		return 0f;
	}

	private static float Red(float gray)
	{
		return JetColor.Basef(gray - 0.5f);
	}

	private static float Green(float gray)
	{
		return JetColor.Basef(gray);
	}

	private static float Blue(float gray)
	{
		return JetColor.Basef(gray + 0.5f);
	}
}
}
