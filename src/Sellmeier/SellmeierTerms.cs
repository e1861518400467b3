/*
 * Basis functions x^4, x^2, 1, x^-2 and x^-4 for the Sellmeier fitters, each evaluated at a single
 * x. The inverse terms divide by a power of x, so x = 0 yields infinity under double arithmetic.
 */
using AnalysisToolsCSharp;

namespace Sellmeier
{
	internal class QuarticTerm : IMathFunction
	{
		#region IMathFunction Members

		public double f(double x)
		{
			return x * x * x * x;
		}

		#endregion
	}

	internal class SquareTerm : IMathFunction
	{
		#region IMathFunction Members

		public double f(double x)
		{
			return x*x;
		}

		#endregion
	}

	internal class ConstantTerm : IMathFunction
	{
		#region IMathFunction Members

		public double f(double x)
		{
			return 1;
		}

		#endregion
	}

	internal class InverseSquareTerm : IMathFunction
	{
		#region IMathFunction Members

		public double f(double x)
		{
			return 1.0/(x*x);
		}

		#endregion
	}

	internal class InverseQuarticTerm : IMathFunction
	{
		#region IMathFunction Members

		public double f(double x)
		{
			return 1.0/(x*x*x*x);
		}

		#endregion
	}
}
