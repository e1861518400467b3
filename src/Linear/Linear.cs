/*
 * Fits a straight line whose basis is x then 1, so Coefficients[0] is the slope A and
 * Coefficients[1] the intercept B, and adds intercepts and RMS error to the equation text.
 */
using LeastSquares;
using AnalysisToolsCSharp;

namespace Linear
{
	internal class LinearIdentity : IMathFunction
	{
		#region IMathFunction Members

		public double f(double x)
		{
			return x;
		}

		#endregion
	}

	internal class LinearConstant : IMathFunction
	{
		#region IMathFunction Members

		public double f(double x)
		{
			return 1;
		}

		#endregion
	}

	public class Linear : BrimstoneFitter
	{
		public Linear() : base()
		{
			FVector = new IMathFunction[]{new LinearIdentity(),new LinearConstant()};
		}

		public override string ShortName
		{
			get
			{
				return "Linear";
			}
		}

		public override string Description
		{
			get
			{
				return "Least squares fit C1x + C2";
			}
		}

		public override string Equation
		{
			get
			{
				// Without a fit, the base text is just N/A.
				if (Coefficients == null)
					return base.Equation;
				string S;
				// Solves Ax + B = 0; for example A = 2, B = -4 gives an X-intercept of 2.
				double XIntercept = -Coefficients[1]/Coefficients[0];
				double YIntercept = Coefficients[1];
				S = "Y = Ax + B\r\n\r\n";
				S = S + base.Equation;
				S = S + "\r\nX-Intercept = " + XIntercept.ToString("0.0000");
				S = S + "\r\nY-Intercept = " + YIntercept.ToString("0.0000");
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
