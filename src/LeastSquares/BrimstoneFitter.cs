/*
 * Fits data by linear least squares to a weighted sum of the basis functions a subclass places in
 * FVector, then reports the fitted curve, its coefficients and the RMS residual. CurveFit must run
 * before Equation or Coefficients have values; until then, or after a failed fit, both report no
 * coefficients.
 */
using System;
using Agilent.LWD.Ag86038x.PostProcessingInterfaces;
using AnalysisToolsCSharp;

namespace LeastSquares
{
	/// <summary>
	/// Exposes some utilities that can be used to quickly implement other Brimstone
	/// least squares fitters
	/// </summary>
	public class BrimstoneFitter : ICurveFit, ICurveFitPolynomial
	{
		/// <summary>
		/// Basis functions set by each subclass constructor; subclasses read Coefficients by the
		/// position of the matching function in this array.
		/// </summary>
		protected IMathFunction[] FVector;
		double[] m_Coefficents;
		protected double RMSError;

		#region ICurveFit Members

		public void CurveFit(ref double[] inputXData, ref double[] inputYData, ref double[] outputYData)
		{
			LeastSquaresFitter Fitter = new LeastSquaresFitter(FVector);
			Fitter.AddMultipleDataPoints(inputXData, inputYData);
			m_Coefficents = Fitter.FitData(); 
			
			if (m_Coefficents == null)
			{
				// Rebinds the ref parameter to the input array, so on a failed fit the caller sees
				// the raw data as the fit.
				outputYData = inputYData;
				RMSError = double.NaN;
			}
			else
			{
				double SumError = 0;
				for (int i = 0; i <= inputXData.Length-1; i++)			
				{
					// outputYData must already hold at least inputXData.Length elements.
					outputYData[i] = Fitter.yHat(inputXData[i]);
					SumError = SumError + Math.Pow(inputYData[i] - outputYData[i], 2);
					
				}
				// Example: residuals 1 and -1 give sqrt(2/2) = 1; empty input gives 0/0, which is
				// NaN.
				RMSError = Math.Sqrt(SumError/inputXData.Length);
			}
		}


		public virtual string ShortName
		{
			get
			{
				return "Generic Brimstone Curve Fitter";
			}
		}

		public virtual string Description
		{
			get
			{
				return "Base Class for Brimstone Least Squares Curve Fitting";
			}
		}

		public virtual bool Visible
		{
			get 
			{
				return false;
			}
		}

		public virtual string Equation
		{
			get
			{
				string S = "";
				if (m_Coefficents == null)
					return "N/A";
				char c = 'A';
				for (int i = 0; i < m_Coefficents.Length; i++)
				{
					S = S + c + " = " + this.m_Coefficents[i].ToString("E") + "\r\n";
					c++;
				}
		
				return S;
			}
		}

		public virtual double[] Coefficients
		{
			get
			{
				return this.m_Coefficents;
			} 
		}

		#endregion

	}
}
