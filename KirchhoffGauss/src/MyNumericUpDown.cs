using System;
using System.Windows.Forms;

namespace KirchhoffGauss
{
	/// <summary>
	/// The spin box for the number of equations.
	/// </summary>
	public class MyNumericUpDown : NumericUpDown
	{
	}
}
