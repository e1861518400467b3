/*
 * Fits a parabola whose basis is x^2, x, 1, so Coefficients hold A, B, C in that order, and
 * describes the fitted turning point and its curvature in the equation text.
 */
using System;
using LeastSquares;
using AnalysisToolsCSharp;

namespace Quadratic 
{
	internal class QuadraticConstant : IMathFunction
	{
		#region IMathFunction Members

		public double f(double x)
		{
			return 1;
		}

		#endregion
	}

	internal class QuadraticLinearTerm : IMathFunction
	{
		#region IMathFunction Members

		public double f(double x)
		{
			return x;
		}

		#endregion
	}

	internal class QuadraticSquare : IMathFunction
	{
		#region IMathFunction Members

		public double f(double x)
		{
			return Math.Pow(x, 2);
		}

		#endregion
	}
	
	internal class QuadraticCubic : IMathFunction
	{
		#region IMathFunction Members

		public double f(double x)
		{
			return Math.Pow(x, 3);
		}

		#endregion
	}

	internal class QuadraticQuartic : IMathFunction
	{
		#region IMathFunction Members

		public double f(double x)
		{
			return Math.Pow(x, 4);
		}

		#endregion
	}

	public class Quadratic : BrimstoneFitter
	{
		public Quadratic(): base ()
		{
			// This order fixes the indexing used by Equation: [0] multiplies x^2, [1] multiplies x
			// and [2] is the constant.
			FVector = new IMathFunction[]{new QuadraticSquare(),new QuadraticLinearTerm(),new QuadraticConstant()};
		}

		public override string ShortName
		{
			get
			{
				return "Quadratic";
			}
		}

		public override string Description
		{
			get
			{
				return "Least squares fit Ax^2 + Bx + C";
			}
		}

		public override string Equation
		{
			get
			{
				if (Coefficients == null)
					return base.Equation;
				string S;
				// Turning point where 2Ax + B = 0; for example A = 1, B = -4 gives 2, with f'' =
				// 2A = 2.
				double Vertex = -Coefficients[1]/(2*Coefficients[0]);
				double d2Fdx2 = Coefficients[0]*2;
				S = "Y = Ax^2 + Bx + C\r\n\r\n";
				S = S + base.Equation;
				// A positive A opens upward, so the vertex is a minimum; an A of zero or below is
				// labelled a maximum.
				if (Coefficients[0] > 0)
				{
					S = S + "\r\nMinimum Point = " + Vertex.ToString("0.0000");
					S = S + "\r\nf''(min) = " + d2Fdx2.ToString("0.0000");
				}
				else
				{ 
					S = S + "\r\nMaximum Point = " + Vertex.ToString("0.0000");
					S = S + "\r\nf''(max) = " + d2Fdx2.ToString("0.0000");
				}
				S = S + "\r\nRMS Error = " + RMSError.ToString("E");
				return S;
			}
		}

		public override bool Visible
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Returns both roots by the quadratic formula, R1 using the plus sign; for example A = 1,
		/// B = -3, C = 2 gives R1 = 2 and R2 = 1.
		/// </summary>
		void SolveQuadratic(double A, double B, double C, out double R1, out double R2)
		{
			try
			{
				R1 = (-B + Math.Sqrt((B*B) - 4*A*C))/(2*A); 
				R2 = (-B - Math.Sqrt((B*B) - 4*A*C))/(2*A);
			}
			catch(Exception E)
			{
				Console.WriteLine(E.ToString());
				throw new ApplicationException("This function does not support imaginary roots");
			}
		}
	}
}
