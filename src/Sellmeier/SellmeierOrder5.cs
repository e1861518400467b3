using System;
using LeastSquares;
using AnalysisToolsCSharp;

namespace Sellmeier
{
	///<summary>Sellmeier Order 5 Curve</summary>
	///<remarks>
	///<code>
	/// Fit Function is:
	///  D(ф) = Ak^4 + Bk^2 + C + Dk^-2 + Ek^-4
	/// </code>	
	///</remarks>
	public class SellmeierOrder5 : BrimstoneFitter
	{
		public SellmeierOrder5() : base ()
		{
			// Order is x^4, x^2, 1, x^-2, x^-4, so Coefficients[0..4] map to A..E.
			FVector = new IMathFunction[]{new QuarticTerm(),new SquareTerm(),new ConstantTerm(),new InverseSquareTerm(),new InverseQuarticTerm()};
		}

		public override string ShortName
		{
			get
			{
				return "Sellmeier-5";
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
				string S = "";

				S += "Y = Ax^4+Bx^2+C+Dx^-2+Ex^-4\r\n\r\n";
				S += base.Equation;
				S += FindMinima();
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
		/// Reports every positive real root of the quartic as a minimum or maximum; returns an
		/// empty string when there is none.
		/// </summary>
		public string FindMinima()
		{
			// These terms form a quartic whose roots are taken as candidate values of x^2, so each
			// root's square root is reported as the turning point.
			double A = 2*Coefficients[0];
			double B = Coefficients[1];
			double C = 0;
			double D = -Coefficients[3];
			double E = -2*Coefficients[4];

			Complex[] Roots = PolynomialSolver.SolveQuartic(A, B, C, D, E);
			string S = "";

			foreach(Complex Root in Roots)
			{
				// Only exactly real, positive roots count, since the square root of the root is
				// taken as the x position.
				if ((Root.i == 0) && (Root.r > 0))
				{
					Console.WriteLine("Possible Minima at {0}", Root.r);
					double d2Fdu2 = 2*Coefficients[0] + 2*Coefficients[3]*Math.Pow(Root.r, -3)
						+ 6*Coefficients[4]*Math.Pow(Root.r, -4);
					Console.WriteLine("Second Derivative is {0}", d2Fdu2);

					double Vertex = Math.Sqrt(Root.r);
					// This is the second derivative of the fitted curve evaluated at the turning
					// point x, and it is the value shown in the report.
					double d2Fdx2 = 12*Coefficients[0]*Math.Pow(Vertex, 2) + 2*Coefficients[1]
						+ 6*Coefficients[3]*Math.Pow(Vertex, -4) + 20*Coefficients[4]*Math.Pow(Vertex, -6);

					// The minimum or maximum label comes from d2Fdu2, the second derivative in u = x^2,
					// not from the reported d2Fdx2, so the label and the printed value can differ in sign.
					if (d2Fdu2 > 0)
					{
						S = S + "\r\nMinimum Point = " + Vertex.ToString("0.0000");
						S = S + "\r\nf''(min) = " + d2Fdx2.ToString("0.0000");
					}
					else
					{ 
						S = S + "\r\nMaximum Point = " + Vertex.ToString("0.0000");
						S = S + "\r\nf''(max) = " + d2Fdx2.ToString("0.0000");
					}
				}
			}
			return S;
			
		}
	}
}
