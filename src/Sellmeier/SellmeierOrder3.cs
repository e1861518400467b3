/*
 * Fits Ax^2 + B + C/x^2 using the shared Sellmeier term classes, then reports the turning point on
 * positive x, its curvature and the RMS error.
 */
using System;
using LeastSquares;
using AnalysisToolsCSharp;

namespace Sellmeier
{
	///<summary>Sellmeier Order 3 Curve</summary>
	///<remarks>
	///<code>
	/// Fit Function is:
	///  D(ф) = Ak^2 + B + C/k^2
	/// </code>	
	///</remarks>
	public class SellmeierOrder3 : BrimstoneFitter
	{
		public SellmeierOrder3() : base ()
		{
			// Order sets the indexing used by Equation: [0] is A on x^2, [1] is B and [2] is C on
			// x^-2.
			FVector = new IMathFunction[]{new SquareTerm(),new ConstantTerm(),new InverseSquareTerm()};
		}

		public override string ShortName
		{
			get
			{
				return "Sellmeier-3";
			}
		}

		public override string Description
		{
			get
			{
				return "Well known approximation for group delay";
			}
		}

		public override string Equation
		{
			get
			{
				if (Coefficients == null)
					return base.Equation;
				string S ="";
				// Setting 2Ax - 2C/x^3 = 0 gives x^4 = C/A; a negative ratio makes Math.Pow return
				// NaN, which reaches the NaN check below. Example: A = 1, C = 16 gives x = 2 and
				// f'' = 2 + 6*16/16 = 8, a minimum.
				double Vertex = Math.Pow(Coefficients[2]/Coefficients[0], .25);
				double d2Fdx2 = 2*Coefficients[0] + 6*Coefficients[2]*Math.Pow(Vertex, -4);
				S += "Y = Ax^2 + B + Cx^-2\r\n\r\n";
				S += base.Equation;
				if (double.IsNaN(d2Fdx2))
					S += "\r\nNo Max or Min > x=0";
				else if (d2Fdx2 > 0)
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
	}
}
