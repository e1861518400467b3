namespace AnalysisToolsCSharp
{
	/// <summary>
	/// One basis function of a least squares fit.
	/// </summary>
	public interface IMathFunction
	{
		double f(double x);
	}
}
