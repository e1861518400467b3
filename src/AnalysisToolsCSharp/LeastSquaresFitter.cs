using System.Collections.Generic;
using MathNet.Numerics.LinearAlgebra;

namespace AnalysisToolsCSharp
{
	/// <summary>
	/// Fits y to the sum of c_j * f_j(x) over the given basis functions, minimising the sum of
	/// squared residuals.
	/// </summary>
	public class LeastSquaresFitter
	{
		IMathFunction[] m_Functions;
		List<double> m_X = new List<double>();
		List<double> m_Y = new List<double>();
		double[] m_Coefficients;

		public LeastSquaresFitter(IMathFunction[] functions)
		{
			m_Functions = functions;
		}

		public void AddMultipleDataPoints(double[] x, double[] y)
		{
			m_X.AddRange(x);
			m_Y.AddRange(y);
		}

		/// <summary>
		/// Returns the coefficients in the order of the functions, or null when the data cannot
		/// fix them: fewer points than functions, or functions the data cannot tell apart.
		/// </summary>
		public double[] FitData()
		{
			m_Coefficients = null;
			if (m_X.Count < m_Functions.Length)
				return null;
			Matrix<double> Design = Matrix<double>.Build.Dense(m_X.Count, m_Functions.Length, (Row, Column) => m_Functions[Column].f(m_X[Row]));
			// An infinite term, such as 1/x^2 at x = 0, leaves nothing to fit.
			if (Design.Exists(Value => double.IsNaN(Value) || double.IsInfinity(Value)))
				return null;
			// Each column is scaled to unit length, so that the rank test does not depend on the
			// units of x; the solution is scaled back the same way.
			Vector<double> Scale = Design.ColumnNorms(2.0).Map(Norm => Norm == 0 ? 1 : 1/Norm);
			var Svd = (Design * Matrix<double>.Build.DiagonalOfDiagonalVector(Scale)).Svd(true);
			if (Svd.Rank < m_Functions.Length)
				return null;
			m_Coefficients = Svd.Solve(Vector<double>.Build.DenseOfEnumerable(m_Y)).PointwiseMultiply(Scale).ToArray();
			return m_Coefficients;
		}

		public double yHat(double x)
		{
			double Sum = 0;
			for (int i = 0; i < m_Functions.Length; i++)
				Sum += m_Coefficients[i] * m_Functions[i].f(x);
			return Sum;
		}
	}
}
