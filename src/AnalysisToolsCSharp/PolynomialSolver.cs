using MathNet.Numerics;

namespace AnalysisToolsCSharp
{
	/// <summary>
	/// A complex number; a real root has i exactly 0.
	/// </summary>
	public struct Complex
	{
		public double r;
		public double i;
	}

	public static class PolynomialSolver
	{
		/// <summary>
		/// Returns the roots of A*u^4 + B*u^3 + C*u^2 + D*u + E = 0.
		/// </summary>
		public static Complex[] SolveQuartic(double A, double B, double C, double D, double E)
		{
			System.Numerics.Complex[] Roots = FindRoots.Polynomial(new double[]{E, D, C, B, A});
			Complex[] Result = new Complex[Roots.Length];
			for (int i = 0; i < Roots.Length; i++)
			{
				Result[i].r = Roots[i].Real;
				Result[i].i = Roots[i].Imaginary;
			}
			return Result;
		}
	}
}
