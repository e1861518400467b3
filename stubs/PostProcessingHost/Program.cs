// Stand-in for the measuring instrument's post-processing host program, which is not available here.
// It does the host's part only: loads the fitter plug-in, lists the fitters whose Visible is true,
// hands each the X/Y data through CurveFit and shows its report.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using Agilent.LWD.Ag86038x.PostProcessingInterfaces;

namespace PostProcessingHost
{
	class Program
	{
		static int Main(string[] args)
		{
			if (args.Length < 1)
			{
				Console.Error.WriteLine("usage: PostProcessingHost FILE   (one 'x y' pair a line)");
				return 1;
			}
			List<double> X = new List<double>();
			List<double> Y = new List<double>();
			foreach (string Line in File.ReadAllLines(args[0]))
			{
				string[] Fields = Line.Split(new[]{' ', '\t', ','}, StringSplitOptions.RemoveEmptyEntries);
				if (Fields.Length == 0)
					continue;
				X.Add(double.Parse(Fields[0], CultureInfo.InvariantCulture));
				Y.Add(double.Parse(Fields[1], CultureInfo.InvariantCulture));
			}

			foreach (Type T in Assembly.Load("BrimstoneFitters").GetTypes())
			{
				if (!T.IsClass || T.IsAbstract || !typeof(ICurveFit).IsAssignableFrom(T))
					continue;
				ICurveFit Fitter = (ICurveFit)Activator.CreateInstance(T);
				if (!Fitter.Visible)
					continue;
				double[] InputX = X.ToArray();
				double[] InputY = Y.ToArray();
				double[] OutputY = new double[InputX.Length];
				Fitter.CurveFit(ref InputX, ref InputY, ref OutputY);

				Console.WriteLine("=== " + Fitter.ShortName + ": " + Fitter.Description);
				Console.WriteLine(Fitter.Equation.Replace("\r\n", "\n"));
				Console.WriteLine("x\ty\tfitted y");
				for (int i = 0; i < InputX.Length; i++)
					Console.WriteLine(InputX[i] + "\t" + InputY[i] + "\t" + OutputY[i]);
				Console.WriteLine();
			}
			return 0;
		}
	}
}
