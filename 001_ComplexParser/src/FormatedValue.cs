namespace ComplexParser
{
	/// <summary>
	/// Pairs a numeric size with its unit text.
	/// </summary>
	public struct FormatedValue
	{
		public double Size;
		public string Unit;

		public FormatedValue(double d, string unit)
		{
			Size = d;
			Unit = unit;
		}
	}
}
