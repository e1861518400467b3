/*
 * Drives each fitter the way the host program does, handing it X and Y arrays computed from a
 * known curve through CurveFit and then checking its Coefficients, its fitted output and the text
 * of its Equation report. Because the data lies exactly on (or is built around) the curve, the
 * expected coefficients and turning points can be worked out by hand, as each test's comment
 * shows. A final theory covers data that cannot fix a fit.
 */
using System;
using System.Globalization;
using System.Linq;
using LeastSquares;
using Xunit;

namespace BrimstoneFitters.Tests
{
	public class FitterTests
	{
		static string Fit(BrimstoneFitter Fitter, double[] X, Func<double, double> Curve, out double[] OutputY)
		{
			// Fixing the culture makes any culture-dependent number formatting in Equation match
			// the '.' decimals of the expected strings.
			CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
			double[] Y = X.Select(Curve).ToArray();
			OutputY = new double[X.Length];
			Fitter.CurveFit(ref X, ref Y, ref OutputY);
			return Fitter.Equation;
		}

		/// <summary>
		/// Rounding to 9 places absorbs floating-point noise from the solve, so a result such as
		/// 1.9999999999998 compares equal to 2.
		/// </summary>
		static double[] Rounded(double[] Values)
		{
			return Values.Select(Value => Math.Round(Value, 9)).ToArray();
		}

		[Fact]
		public void LinearFitGivesSlopeInterceptsAndResiduals()
		{
			// y = 2x - 4 plus residuals 1, -1, -1, 1, which no line follows: the RMS error is 1.
			double[] Residual = {1, -1, -1, 1};
			Linear.Linear Fitter = new Linear.Linear();
			// The residuals sum to 0 and 1*1 + 2*(-1) + 3*(-1) + 4*1 = 0, so the best line stays
			// 2x - 4 and crosses zero at x = 2.
			string Equation = Fit(Fitter, new double[]{1, 2, 3, 4}, x => 2*x - 4 + Residual[(int)x - 1], out double[] OutputY);

			Assert.Equal(new[]{2.0, -4.0}, Rounded(Fitter.Coefficients));
			Assert.Equal(new[]{-2.0, 0, 2, 4}, Rounded(OutputY));
			Assert.Contains("X-Intercept = 2.0000\r\nY-Intercept = -4.0000\r\nRMS Error = 1.000000E+000", Equation);
		}

		[Theory]
		[InlineData(1, "Minimum Point = 2.0000\r\nf''(min) = 2.0000")]
		[InlineData(-1, "Maximum Point = 2.0000\r\nf''(max) = -2.0000")]
		public void QuadraticFitFindsVertex(double A, string Expected)
		{
			// A(x^2 - 4x) + 7 has its vertex at x = 2, with second derivative 2A.
			Quadratic.Quadratic Fitter = new Quadratic.Quadratic();
			string Equation = Fit(Fitter, new double[]{0, 1, 2, 3, 4, 5}, x => A*(x*x - 4*x) + 7, out double[] OutputY);

			// Coefficients come highest power first: A, -4A, then 7.
			Assert.Equal(new[]{A, -4*A, 7}, Rounded(Fitter.Coefficients));
			Assert.Contains(Expected, Equation);
		}

		/// <summary>
		/// In the third case C/A = -16, so x^4 = C/A has no real root and no turning point is
		/// reported.
		/// </summary>
		[Theory]
		[InlineData(1, 16, "Minimum Point = 2.0000\r\nf''(min) = 8.0000")]
		[InlineData(-1, -16, "Maximum Point = 2.0000\r\nf''(max) = -8.0000")]
		[InlineData(1, -16, "No Max or Min > x=0")]
		public void SellmeierOrder3FitFindsTurningPoint(double A, double C, string Expected)
		{
			// Ax^2 + 5 + C/x^2 turns where x^4 = C/A, with second derivative 2A + 6C/x^4.
			Sellmeier.SellmeierOrder3 Fitter = new Sellmeier.SellmeierOrder3();
			string Equation = Fit(Fitter, new double[]{1, 2, 3, 4, 5, 6}, x => A*x*x + 5 + C/(x*x), out double[] OutputY);

			Assert.Equal(new[]{A, 5, C}, Rounded(Fitter.Coefficients));
			Assert.Contains(Expected, Equation);
		}

		[Theory]
		[InlineData(1, "Minimum Point = 1.4142\r\nf''(min) = 64.0000")]
		[InlineData(-1, "Maximum Point = 1.4142\r\nf''(max) = -64.0000")]
		public void SellmeierOrder5FitFindsTurningPointThroughQuartic(double Sign, string Expected)
		{
			// Sign*(x^4 + 16/x^4) + 3 turns where 2u^4 - 32 = 0 with u = x^2, so x = sqrt(2); the
			// second derivative there is Sign*(12x^2 + 320/x^6) = 64 Sign.
			Sellmeier.SellmeierOrder5 Fitter = new Sellmeier.SellmeierOrder5();
			string Equation = Fit(Fitter, new double[]{0.5, 1, 1.5, 2, 2.5, 3}, x => Sign*(Math.Pow(x, 4) + 16/Math.Pow(x, 4)) + 3, out double[] OutputY);

			Assert.Equal(new[]{Sign, 0, 3, 0, 16*Sign}, Rounded(Fitter.Coefficients));
			Assert.Contains(Expected, Equation);
			// Removing the expected text leaves no other "Point = " line, so only the positive
			// real root u = 2 is reported, not -2 or ±2i.
			Assert.DoesNotContain("Point = ", Equation.Replace(Expected, ""));
		}

		class SellmeierOrder3Probe : Sellmeier.SellmeierOrder3
		{
			public double Rms { get { return RMSError; } }
		}

		[Theory]
		[InlineData(new double[]{1, 2})]
		[InlineData(new double[]{2, 2, 2})]
		[InlineData(new double[]{0, 1, 2})]
		public void FitThatDataCannotFixLeavesInput(double[] X)
		{
			// Fewer points than the three terms, every x the same, or 1/x^2 infinite at x = 0.
			SellmeierOrder3Probe Fitter = new SellmeierOrder3Probe();
			// Any y will do, since the fit must fail before the values matter.
			double[] Y = X.Select(x => x + 1).ToArray();
			double[] OutputY = new double[X.Length];
			Fitter.CurveFit(ref X, ref Y, ref OutputY);

			// On failure the output reference is the very input Y array, not a copy.
			Assert.Same(Y, OutputY);
			Assert.Null(Fitter.Coefficients);
			Assert.True(double.IsNaN(Fitter.Rms));
			Assert.Equal("N/A", Fitter.Equation);
		}
	}
}
