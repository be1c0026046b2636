/*
 * Holds a 2D line as aY*y + aX*x + a0 = 0, built from two points, from a point and a line to be
 * perpendicular to, or by a least-squares fit. Most constructors end with Normalize, which scales
 * the equation so its larger coefficient becomes 1. NaN coefficients mark an undefined line, which
 * IsNaN detects. The query methods solve for one coordinate, intersect two lines or test a point
 * against the line.
 */
using System;

namespace EvnoMex
{
public class LineL
{
	public double aY;

	public double aX;

	public double a0;

	public LineL()
	{
		this.aY = double.NaN;
		this.aX = double.NaN;
		this.a0 = double.NaN;
	}

	public LineL(PointL p1, PointL p2, double presXY)
	{
		if (p1.IsNaN() || p2.IsNaN() || p1.Equal(p2, presXY))
		{
			this.aY = double.NaN;
			this.aX = double.NaN;
			this.a0 = double.NaN;
			return;
		}
		bool okSameX = p1.X == p2.X;
		bool okSameY = p1.Y == p2.Y;
		if (okSameX && okSameY)
		{
			this.aY = 1.0;
			this.aX = -1.0;
		}
		else if (okSameX)
		{
			this.aY = 0.0;
			this.aX = 1.0;
		}
		else if (okSameY)
		{
			this.aY = 1.0;
			this.aX = 0.0;
		}
		else
		{
			this.aY = 1.0;
			// Slope case: for (0,1) and (2,5) this gives aX = -2, aY = 1, a0 = -1, and Normalize
			// divides by -2 to give aY = -0.5, aX = 1, a0 = 0.5.
			this.aX = -(p1.Y - p2.Y) / (p1.X - p2.X);
		}
		this.a0 = -this.aY * p1.Y - this.aX * p1.X;
		this.Normalize();
	}

	public LineL(double x1, double y1, double x2, double y2, double presXY)
	{
		bool okSameX = x1 == x2;
		bool okSameY = y1 == y2;
		if (okSameX && okSameY)
		{
			this.aY = 1.0;
			this.aX = -1.0;
		}
		else if (okSameX)
		{
			this.aY = 0.0;
			this.aX = 1.0;
		}
		else if (okSameY)
		{
			this.aY = 1.0;
			this.aX = 0.0;
		}
		else
		{
			this.aY = 1.0;
			this.aX = -(y1 - y2) / (x1 - x2);
		}
		this.a0 = -this.aY * y1 - this.aX * x1;
		this.Normalize();
	}

	/// <summary>
	/// Swapping the coefficients turns the normal by 90 degrees, giving the line through p0
	/// perpendicular to lE0; the result is not normalized.
	/// </summary>
	public LineL(PointL p0, LineL lE0)
	{
		this.aY = lE0.aX;
		this.aX = -lE0.aY;
		this.a0 = -this.aY * p0.Y - this.aX * p0.X;
	}

	/// <summary>
	/// Fits through the centroid: when x spreads more than y it regresses y on x, otherwise x on y,
	/// so a nearly vertical set of points still gets a finite slope.
	/// </summary>
	public LineL(PointL[] p)
	{
		int n = p.Length;
		double sumX = 0.0;
		double sumY = 0.0;
		double sumXX = 0.0;
		double sumYY = 0.0;
		double sumXY = 0.0;
		for (int i = 0; i < n; i++)
		{
			sumX += p[i].X;
			sumY += p[i].Y;
			sumXX += p[i].X * p[i].X;
			sumYY += p[i].Y * p[i].Y;
			sumXY += p[i].X * p[i].Y;
		}
		double xMean = sumX / n;
		double yMean = sumY / n;
		double sxx = sumXX - sumX * xMean;
		double syy = sumYY - sumY * yMean;
		if (Math.Abs(sxx) > Math.Abs(syy))
		{
			this.aX = sumXY - sumX * yMean;
			this.aY = -sxx;
		}
		else
		{
			this.aY = sumXY - sumY * xMean;
			this.aX = -syy;
		}
		this.a0 = -this.aY * yMean - this.aX * xMean;
		this.Normalize();
	}

	public LineL Copy()
	{
		return new LineL
		{
			aY = this.aY,
			aX = this.aX,
			a0 = this.a0
		};
	}

	public void Normalize()
	{
		// Ties go to aY; when both are zero the coefficients are left unscaled.
		double divisor = (Math.Abs(this.aX) > Math.Abs(this.aY)) ? this.aX : this.aY;
		if (divisor != 0.0)
		{
			this.aY /= divisor;
			this.aX /= divisor;
			this.a0 /= divisor;
		}
	}

	public bool IsNaN()
	{
		return double.IsNaN(this.a0) || double.IsNaN(this.aX) || double.IsNaN(this.aY);
	}

	public double GetXgivenY(double y)
	{
		return (this.aX == 0.0) ? double.NaN : (-(this.aY * y + this.a0) / this.aX);
	}

	public double GetYgivenX(double x)
	{
		return (this.aY == 0.0) ? double.NaN : (-(this.aX * x + this.a0) / this.aY);
	}

	/// <summary>
	/// The first four branches solve a horizontal or vertical line directly and substitute the
	/// result into the other line. Otherwise a nonzero determinant gives the crossing by
	/// elimination. Parallel lines fall through, and the new PointL is returned unchanged.
	/// </summary>
	public PointL IntersectionPointWith(LineL lE0)
	{
		PointL pointL = new PointL();
		if (this.aX == 0.0 && this.aY != 0.0 && lE0.aX != 0.0)
		{
			pointL.Y = -this.a0 / this.aY;
			pointL.X = -(lE0.aY * pointL.Y + lE0.a0) / lE0.aX;
		}
		else if (lE0.aX == 0.0 && lE0.aY != 0.0 && this.aX != 0.0)
		{
			pointL.Y = -lE0.a0 / lE0.aY;
			pointL.X = -(this.aY * pointL.Y + this.a0) / this.aX;
		}
		else if (this.aY == 0.0 && this.aX != 0.0 && lE0.aY != 0.0)
		{
			pointL.X = -this.a0 / this.aX;
			pointL.Y = -(lE0.aX * pointL.X + lE0.a0) / lE0.aY;
		}
		else if (lE0.aY == 0.0 && lE0.aX != 0.0 && this.aY != 0.0)
		{
			pointL.X = -lE0.a0 / lE0.aX;
			pointL.Y = -(this.aX * pointL.X + this.a0) / this.aY;
		}
		else if ((lE0.aY * this.aX - this.aY * lE0.aX) != 0.0)
		{
			if (lE0.aY != 0.0 && this.aY != 0.0)
			{
				pointL.X = -(lE0.aY * this.a0 - this.aY * lE0.a0) / (lE0.aY * this.aX - this.aY * lE0.aX);
				pointL.Y = -(this.aX * pointL.X + this.a0) / this.aY;
			}
			else if (lE0.aX != 0.0 && this.aX != 0.0)
			{
				pointL.Y = -(lE0.aX * this.a0 - this.aX * lE0.a0) / (lE0.aX * this.aY - this.aX * lE0.aY);
				pointL.X = -(this.aY * pointL.Y + this.a0) / this.aX;
			}
		}
		return pointL;
	}

	public bool IsPointOnLine(PointL p0, double presXY)
	{
		bool okOnLine = !p0.IsNaN() && !this.IsNaN();
		if (okOnLine)
		{
			if (this.aX == 0.0 && this.aY == 0.0)
			{
				okOnLine = (Math.Abs(this.a0) <= presXY);
			}
			else if (Math.Abs(this.aX) < Math.Abs(this.aY))
			{
				// Measures the gap along the axis of the larger coefficient, not the perpendicular
				// distance, so presXY bounds a y offset on flat lines and an x offset on steep
				// ones.
				okOnLine = (Math.Abs(p0.Y + (this.aX * p0.X + this.a0) / this.aY) <= presXY);
			}
			else
			{
				okOnLine = (Math.Abs(p0.X + (this.aY * p0.Y + this.a0) / this.aX) <= presXY);
			}
		}
		return okOnLine;
	}

	public double DistanceToPoint(PointL p0)
	{
		return Math.Abs(this.aY * p0.Y + this.aX * p0.X + this.a0) / Math.Sqrt(this.aY * this.aY + this.aX * this.aX);
	}
}
}
