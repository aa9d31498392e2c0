/*
 * Complex with a unit and a free-text comment; the unit follows the name through the constructors
 * and the Name setter, and the comment is appended to text output when the Comment flag is set.
 */
namespace ComplexParser
{
	public class EComplex : Complex
	{
		string unit = "";
		string comment = "";

		public EComplex(double re, double im) : base(re, im)
		{
		}

		public EComplex(double re, double im, string name)
			: base(re, im, name)
		{
			Unit = GetUnitFromName(name);
		}

		public EComplex(Complex z)
		{
			this.re = z.Re;
			this.im = z.Im; 
			this.name = z.Name;
			this.formula = z.Formula;

			// Derives the unit from the name; the comment stays empty.
			this.unit = GetUnitFromName(name);
		}

		public EComplex(EComplex z)
		{
			this.re = z.re;
			this.im = z.im;
			this.name = z.name;
			this.formula = z.formula;
			this.unit = z.unit;
			this.comment = z.comment;
		}

		public override string Name
		{
			get { return name; }
			set { name = value; Unit = GetUnitFromName(name); }
		}

		public  bool IsComment
		{
			get
			{
				// Reads the first character of the name; a '#' marks a comment entry.
				if (name[0] != '#')
					return false;
				else
					return true;
			}
		}

		public bool HasComment
		{
			get { return (comment != null && comment.Length > 0); }
		}

		public string Unit
		{
			get { return unit; }
			set { unit = value; }
		}

		public string Comment
		{
			get { return comment; }
			set { comment = value; }
		}

		public override string ToString(FormatFlags flags, string format, string sep)
		{
			string result = base.ToString(flags, format, sep);

			// Appends " # " and the comment text after the base formatting.
			if ((flags & FormatFlags.Comment) == FormatFlags.Comment && Comment.Length > 0)
				result = result + " # " + Comment;

			return result;
		}
	}
}
