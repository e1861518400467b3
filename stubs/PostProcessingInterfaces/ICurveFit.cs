// Stand-in for the host program's post-processing interface assembly, which is not available here.
// It declares only the members that the plug-in's fitters provide.
namespace Agilent.LWD.Ag86038x.PostProcessingInterfaces
{
	public interface ICurveFit
	{
		void CurveFit(ref double[] inputXData, ref double[] inputYData, ref double[] outputYData);
		string ShortName { get; }
		string Description { get; }
		bool Visible { get; }
		string Equation { get; }
	}

	public interface ICurveFitPolynomial
	{
		double[] Coefficients { get; }
	}
}
