using System;

using ComplexParser;

namespace KirchhoffGauss
{
	/// <summary>
	/// n complex linear equations in n unknowns. Rows i and columns k are 1-based; column n+1
	/// is the right-hand side.
	/// </summary>
	public class ComplexEquation
	{
		int n;
		Complex[,] a;
		Complex[,] original;
		Complex[] x;
		
		public ComplexEquation(int n)
		{
			this.n = n;
			a = new Complex[n, n+1];
			x = new Complex[n];
			for(int i = 0; i < n; i++)
			{
				x[i] = new Complex(0.0, 0.0);
				for(int k = 0; k <= n; k++) a[i, k] = new Complex(0.0, 0.0);
			}
		}
		
		/// <summary>
		/// The stored value itself, so that the caller can set Re and Im.
		/// </summary>
		public Complex this[int i, int k]
		{
			get { return a[i-1, k-1]; }
		}
		
		public Complex Solution(int i)
		{
			return x[i-1];
		}
		
		/// <summary>
		/// Gauss-Jordan elimination in place with the largest magnitude in the column as pivot.
		/// Returns the rank; the solution is set only when it is n.
		/// </summary>
		public int Solve()
		{
			original = new Complex[n, n+1];
			for(int i = 0; i < n; i++)
				for(int k = 0; k <= n; k++) original[i, k] = new Complex(a[i, k]);
			
			int rank = 0;
			for(int k = 0; k < n; k++)
			{
				int p = rank;
				for(int i = rank+1; i < n; i++) if(a[i, k].Abs > a[p, k].Abs) p = i;
				// A column without a pivot belongs to a dependent equation.
				if(a[p, k].Abs < Helper.Eps) continue;
				
				for(int j = 0; j <= n; j++) { Complex t = a[p, j]; a[p, j] = a[rank, j]; a[rank, j] = t; }
				
				Complex pivot = new Complex(a[rank, k]);
				for(int j = 0; j <= n; j++) Set(a[rank, j], a[rank, j] / pivot);
				
				for(int i = 0; i < n; i++)
				{
					if(i == rank) continue;
					Complex f = new Complex(a[i, k]);
					for(int j = 0; j <= n; j++) Set(a[i, j], a[i, j] - f * a[rank, j]);
				}
				rank++;
			}
			
			if(rank == n) for(int i = 0; i < n; i++) Set(x[i], a[i, n]);
			return rank;
		}
		
		public void RestoreMatrix()
		{
			if(original == null) return;
			for(int i = 0; i < n; i++)
				for(int k = 0; k <= n; k++) Set(a[i, k], original[i, k]);
		}
		
		static void Set(Complex z, Complex value)
		{
			z.Re = value.Re;
			z.Im = value.Im;
		}
	}
}
