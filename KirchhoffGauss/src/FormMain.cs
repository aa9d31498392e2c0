/*
 * Runs a Windows Forms window that sets up and solves a linear system of Kirchhoff equations with
 * n unknowns. The user types each equation as formula cells in one grid. The operand names of
 * those formulas become a list of named parameters whose values the user edits. The formulas are
 * then evaluated into a numeric coefficient matrix and solved. The button captions number these
 * steps (1) to (4), and each step reads what the one before left in the shared fields n,
 * solutionNames, parameters, variables and cEquationMatrix. Setups are read from two
 * semicolon-separated text layouts, saved in the first of them, and can be printed or exported
 * with their results.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Windows.Forms;

using ComplexParser;

namespace KirchhoffGauss
{
	public class FormMain : Form
	{
		#region member
		
		/// <summary>
		/// Shown in the window title and in both title texts set by UpdateView.
		/// </summary>
		string version = "1.22";
		
		string windowTitle;
		
		/// <summary>
		/// Lines beginning with '#' collected by the readers; Save and the export write them back
		/// at the top of the file.
		/// </summary>
		List<string> commentLines = new List<string>();
		/// <summary>
		/// In this mode, formula operands starting with Y, G or B are turned into reciprocals of Z,
		/// R or X parameters, and the numeric matrix is shown multiplied by 1000.
		/// </summary>
		bool      admittanceMode;
		bool      symmetricMatrix;
		bool      dcMode;

		/// <summary>
		/// Named complex values the user edits in gridVariables; variables holds values that are
		/// computed by formula from them. The parser built in Init keeps these two instances, so
		/// they are only ever cleared and refilled, never replaced.
		/// </summary>
		ValueList parameters = new ValueList();
		ValueList variables = new ValueList();

		/// <summary>
		/// matrixAVar holds the formula text and matrixA the evaluated numbers, each n rows by n+1
		/// columns with the right-hand side last; vectorX lists the n solutions. All three are
		/// addressed from 1, as every loop here does.
		/// </summary>
		Grid matrixAVar;
		Grid matrixA;
		Grid vectorX;

		/// <summary>
		/// Holds n+1 entries: one header per unknown, then the right-hand-side column header as the
		/// last entry.
		/// </summary>
		List<string> solutionNames = new List<string>();
		/// <summary>
		/// Filled only by ReadVersion12 and cleared on Open.
		/// </summary>
		List<string> equationNames = new List<string>();
		
		/// <summary>
		/// Numeric coefficients plus the solution vector; it is rebuilt whenever n changes, which
		/// drops any evaluated numbers.
		/// </summary>
		ComplexEquation cEquationMatrix;
		/// <summary>
		/// Number of unknowns; the designer limits the spin box to 2 through 10.
		/// </summary>
		int n;
		
		CParser parser;
		
		/// <summary>
		/// fileName is the short name shown in the title, and fullFileName is the path that the
		/// readers and Save open.
		/// </summary>
		string fileName = "Example.khg";
		string fullFileName = "";
		string imageFileName = "";
		
		/// <summary>
		/// Circuit picture shared by the image window and by printing.
		/// </summary>
		Image img;
		FormImage imageForm;
		
		/// <summary>
		/// Carry print progress between calls of printDocument_PrintPage, so the text is drawn once
		/// and the image at most once.
		/// </summary>
		bool imagePrinted = false;
		bool textPrinted = false;
		#endregion
		
		#region constructor
		public FormMain()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			// Init sets the title again through UpdateView, but this line gives it a value before
			// that runs.
			this.Text = windowTitle = "AC Circuit-Analysis with Kirchhoff-Equations ("+version+")";
			gridVariables.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			
			Init();
		}
		
		/// <summary>
		/// Resets the form to a new 4-unknown current system. The grids and cEquationMatrix are
		/// created before UpdateView because UpdateView writes into both.
		/// </summary>
		void Init()
		{
			n = 4;
			admittanceMode = false;
			symmetricMatrix = false;
			dcMode = false;
			// The handler is detached while Value is set, so the resize logic in
			// spinNumber_ValueChanged does not run against grids that are about to be rebuilt.
			spinNumber.ValueChanged -= new EventHandler(spinNumber_ValueChanged);
			spinNumber.Value = n;
			spinNumber.ValueChanged += new EventHandler(spinNumber_ValueChanged);
				
			solutionNames.Clear();
			variables.Clear();
			parameters.Clear();
				
			for(int i = 0; i < n; i ++) solutionNames.Add(string.Format("I{0:d}", i + 1));
			solutionNames.Add("r.S.");
				
			CreateGrids(n);
			cEquationMatrix = new ComplexEquation(n);
			// Complex.RealValues is a static switch, so DC mode affects every Complex formatted
			// anywhere afterwards.
			Complex.RealValues = dcMode;
				
			UpdateView();
				
			// The parser is built last, over the same parameter and variable list instances that
			// were just cleared.
			parser = new CParser(null, parameters, variables);
		}
		
		void CreateGrids(int n)
		{
			// A Grid attaches its handlers to the DataGridView, so each one is made once and Create
			// rebuilds it; the check box then sets the Grid that handles the edits.
			if(matrixAVar == null) matrixAVar = new Grid(gridAVar);
			matrixAVar.Create(n, n+1, true);
			matrixAVar.SetColumnBackGround(n+1, Color.Beige);
			matrixAVar.SetColumnHeadersText(solutionNames.ToArray());
			matrixAVar.FormulaCells = true;
			gridAVar.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			
			// Shares the grid width among the n+1 columns after leaving 50 pixels for the row
			// headers; with the designer width of 534 and n = 4, w = 484/5 = 96 pixels.
			int w = (gridAVar.Width-50)/(n+1);
			for(int i = 1; i <= n+1; i ++) matrixAVar.SetColumnWidth(i, w);

			gridAVar.ReadOnly = false;
			
			if(matrixA == null) matrixA = new Grid(gridA);
			matrixA.Create(n, n+1, true);
			matrixA.SetColumnBackGround(n+1, Color.Beige);
			matrixA.SetColumnHeadersText(solutionNames.ToArray());
			matrixA.FormulaCells = false;
			for(int i = 1; i <= n+1; i ++) matrixA.SetColumnWidth(i, w);
			
			gridA.ReadOnly = true;
			
			if(vectorX == null) vectorX = new Grid(gridX);	
			vectorX.Create(n, 2);
			vectorX.SetColumnWidth(1, 40);
			vectorX.SetColumnWidth(2, 220);
			vectorX.SetColumnHeaderText(1, "Name");
			vectorX.SetColumnHeaderText(2, "x[i]");
			
			gridX.ReadOnly = true;
			gridX.ScrollBars = ScrollBars.Horizontal;
			
			// Making the selection colours equal to the normal colours hides the selection in this
			// read-only result grid.
			gridX.DefaultCellStyle.SelectionBackColor = gridX.DefaultCellStyle.BackColor;
			gridX.DefaultCellStyle.SelectionForeColor = gridX.DefaultCellStyle.ForeColor;
			gridX.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			gridX.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			gridX.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
		}
		
		/// <summary>
		/// Picks the AC or DC title from Complex.RealValues and pushes the three mode flags into
		/// their check boxes. It then redraws the numeric matrix, the solutions and the parameter
		/// list.
		/// </summary>
		void UpdateView()
		{
			if(Complex.RealValues)
			{
				windowTitle = "DC Circuit-Analysis with Kirchhoff-Equations ("+version+")";
			}
			else
			{
				windowTitle = "AC Circuit-Analysis with Kirchhoff-Equations ("+version+")";
			}
			
			if(fileName.Length > 0)
			{
				this.Text = windowTitle +" : "+fileName;
			}
			checkBoxAdmittanceMode.Checked = admittanceMode;
			checkBoxSymmetric.Checked = symmetricMatrix;
			checkBoxDCMode.Checked = dcMode;
			UpdateEquationsAndSolution();
			UpdateParameterGrid();
		}
		
		void UpdateEquationsAndSolution()
		{
			// Prefix is used only for the coefficient cells; the solutions below add Polar and
			// Unit instead.
			FormatFlags flags = FormatFlags.ReIm | FormatFlags.MinWidth | FormatFlags.Prefix;
			
			for(int i = 1; i <= n; i++) 
				for(int k = 1; k <= n+1; k ++) 
			{
				if(admittanceMode)
				{
					// Coefficients are shown as thousandths, which matches the mS and mA units
					// named by the label above gridA.
					matrixA.SetValue(i, k, (1000.0*cEquationMatrix[i, k]).ToString(flags, "g5", ""));
				}
				else
				{
					matrixA.SetValue(i, k, cEquationMatrix[i, k].ToString(flags, "g5", ""));
				}
			}
				
			for(int i = 1; i <= n; i++) 
			{
				vectorX.SetValue(i, 1, solutionNames[i-1]);
				// Copying the name into the solution value lets printing and export write it with
				// the Name flag or z.Name.
				cEquationMatrix.Solution(i).Name = solutionNames[i-1];
				
				flags = FormatFlags.ReIm | FormatFlags.Polar | FormatFlags.MinWidth | FormatFlags.Unit; 
				string s = cEquationMatrix.Solution(i).ToString(flags, "", "");
				vectorX.SetValue(i, 2, s);
			}
			gridA.Refresh();
			gridX.Refresh();
		}
		
		/// <summary>
		/// Rebuilds the parameter grid from scratch in name order. In DC mode values are shown as
		/// real and imaginary parts; otherwise they are shown in polar form.
		/// </summary>
		void UpdateParameterGrid()
		{
			gridVariables.Rows.Clear();
			
			string[] names = parameters.GetNames();
			Array.Sort(names);
			
			FormatFlags flags = dcMode ? FormatFlags.ReIm | FormatFlags.MinWidth : FormatFlags.Polar | FormatFlags.MinWidth;
			
			for(int i = 0; i < names.Length; i++)
			{
				gridVariables.Rows.Add();
				gridVariables[0, i].Value = names[i];
				gridVariables[1, i].Value = parameters[names[i]].ToString(flags, "g5", "");
			}
		}
		
		void UpdateGridHeaderText()
		{
			matrixAVar.SetColumnHeadersText(solutionNames.ToArray());
			matrixA.SetColumnHeadersText(solutionNames.ToArray());
			for(int i = 1; i <= n; i++) vectorX.SetValue(i, 1, solutionNames[i-1]);
		}
		
		/// <summary>
		/// Scans every formula cell; a cell that already parses as a plain number has no operands.
		/// Each operand becomes a parameter with the value 1. In admittance mode, a name like Y3
		/// instead adds parameter Z3 with the value 1 and a variable Y3 whose formula is 1/Z3, and
		/// G and B map to R and X the same way.
		/// </summary>
		void SetParamsAndVars()
		{
			Complex x;
			for(int i = 1; i <= n; i++) 
				for(int k = 1; k <= n+1; k ++) 
			{
				string s = matrixAVar.GetValue(i, k);
				
				if(!Complex.TryParse(s, out x))
				{
					string[] operands = CParser.GetOperandsFromFormula(s);
					for(int j = 0; j < operands.Length; j++) 
					{
						int index;

						string name = operands[j];
						if(admittanceMode && name.Length > 0)
						{
							if((index = "YGB".IndexOf(name[0])) > -1)
							{
								string name1 = "ZRX"[index] + operands[j].Substring(1);
								parameters.AddElement(name1, 1.0, 0.0);
								
								Complex v = new Complex(0,0, operands[j]);
								v.Formula = "1/"+name1;
								variables.AddElement(v);
								
								continue;
							}
						}
						parameters.AddElement(new Complex(1.0, 0.0, name));
					}
				}
			}
			UpdateParameterGrid();
		}		
		
		/// <summary>
		/// Draws the whole report on one page in this order: header, formula matrix, parameters
		/// with the picture beside them when it fits, numeric matrix, and solutions.
		/// </summary>
		void Print(Graphics g)
		{
			float w = g.VisibleClipBounds.Width;
			float lm = 60;
			float rm = 10;
			float tm = 40;
			
			int l = 0;
			for(int i = 0; i < solutionNames.Count; i++) if(solutionNames[i].Length > l) l = solutionNames[i].Length;
			
			
			for(int i = 1; i <= n; i++)
				for(int j = 1; j <= n+1; j++)
					if(matrixAVar.GetValue(i, j).Length > l) l = matrixAVar.GetValue(i, j).Length;
			// The column template is the longest name or formula but at least 14 characters, plus
			// 2. For example, with n = 4 and short cells, 16 'M's measure one column and fw spans
			// five of them.
			l = Math.Max(l, 14);
			
			string template = new string('M', l + 2);
			Font fnt = new Font( "Consolas", 9.75f );
			
			int fw = (int)(g.MeasureString(template, fnt).Width*(n+1));
			int fh = (int)(g.MeasureString(template, fnt).Height*1.2f);
			
			float dx = g.MeasureString(template, fnt).Width;
			// A column is never narrower than one sixth of the printable width.
			dx = Math.Max(dx, w/6);
			
			float xm = lm;
			float ym = tm;
			
			float space = 10; // vertical space after header
			float hline = 4;  // vertical space below line
			
			string s;
			
			// Print header
			s = string.Format("{0} ({1})", (Complex.RealValues ? "DC" : "AC") + " Circuit Analysis with Kirchhoff Equations", fileName);
			g.DrawString(s, fnt, Brushes.Black, xm, ym); ym += fh;
			
			g.DrawLine(Pens.Black, xm, ym-hline, w-rm-lm, ym-hline);
			g.DrawLine(Pens.Black, xm, ym,       w-rm-lm, ym);
			
			ym += space;
			
			// Print heading of unkown variables
			for(int i = 0; i <= n; i++)
			{
				g.DrawString(solutionNames[i], fnt, Brushes.Black, xm + i*dx, ym);
			}
			
			ym += fh;
			g.DrawLine(Pens.Black, xm, ym-hline, xm + fw, ym-hline);
			
			// Print matrix with variable (unkown) parameters
			for(int i = 1; i <= n; i++) 
			{
				for(int k = 1; k <= n+1; k ++) 
				{
					s = matrixAVar.GetValue(i, k);
					g.DrawString(s, fnt, Brushes.Black, xm + (k-1)*dx, ym);
				}
				ym += fh;
			}
			g.DrawLine(Pens.Black, xm, ym-hline, xm + fw, ym-hline);
			ym += fh;
			
			// Print heading of parameters
			g.DrawString("Parameters", fnt, Brushes.Black, xm, ym); ym += fh ;
			g.DrawLine(Pens.Black, xm, ym-hline, xm + fw, ym-hline);
			
			float ymi = ym;
			
			// Print Image
			if(img != null)
			{
				// The picture goes beside the parameter list only when it is narrower than 60% of
				// the page; otherwise imagePrinted stays false and the page handler prints it on a
				// page of its own.
				if(img.PhysicalDimension.Width < 0.6f*g.VisibleClipBounds.Width)
				{
					SizeF sz = img.PhysicalDimension;
					PointF pt = new PointF(0.35f*w, ym);
					
					PrintImage(g, img, pt);
					ymi = ym + sz.Height + 20;
					imagePrinted = true;
				}
			}
				
			// Print list of input parameters
			string[] names = parameters.GetNames();
			Array.Sort(names);
			
			FormatFlags flags = FormatFlags.ReIm | FormatFlags.MinWidth | FormatFlags.Unit | FormatFlags.Name;
			for(int i = 0; i < names.Length; i++)
			{
				s = parameters[names[i]].ToString(flags, "", "");
				g.DrawString(s, fnt, Brushes.Black, xm, ym); ym += fh;
			}
			
			ym += 2*fh;	
			// The numeric matrix starts below whichever ends lower, the parameter list or the
			// picture.
			ym = Math.Max(ym, ymi);
			
			// Print (evaluated) matrix with numeric parameters
			for(int i = 0; i <= n; i++)
			{
				g.DrawString(solutionNames[i], fnt, Brushes.Black, xm + i*dx, ym);
			}
				
			ym += fh;
			g.DrawLine(Pens.Black, xm, ym-hline, xm + fw, ym-hline);
			
			flags = FormatFlags.ReIm | FormatFlags.MinWidth;
			
			for(int i = 1; i <= n; i++) 
			{
				for(int k = 1; k <= n+1; k ++) 
				{
					s = cEquationMatrix[i, k].ToString(flags, "", "");
					g.DrawString(s, fnt, Brushes.Black, xm + (k-1)*dx, ym);
				}
				ym += fh;
			}
			ym += fh;
			g.DrawString("Solution", fnt, Brushes.Black, xm, ym); ym += fh + 2;
			g.DrawLine(Pens.Black, xm, ym-hline, xm + fw, ym-hline);

			// Print solution of the equation system
			flags = FormatFlags.ReIm | FormatFlags.Polar | FormatFlags.MinWidth | FormatFlags.Unit | FormatFlags.Name;
			for(int i = 1; i <= n; i++)
			{
				s = cEquationMatrix.Solution(i).ToString(flags, "", "");
				g.DrawString(s, fnt, Brushes.Black, xm, ym); ym += fh;
			}
			
			// Tells printDocument_PrintPage that the text page is done, so a later page carries
			// only the picture.
			textPrinted = true;
			
			fnt.Dispose();
		}
		
		void PrintImage(Graphics g, Image img, PointF point)
		{
			g.DrawImage(img, point);
		}
		#endregion
		
		#region read from file
		// The following rules have to be fulfilled for reading from this new format :
		// 1) The node with number 1 has to be the reference/ground node
		// 2) The directions of the e.m.f's in the circuit diagram have 
		//    to be from the node with the smaller number to the node with
		//    the bigger number.
		// 3) In AdmittanceMode the numbers of the elements follow the rule 
		//    from above beginning with 1 : 
		//             Ex : Z1, Z2, Z3 ... -> Y1, Y2, Y3
		bool ReadVersion11(string fileName)
		{
			StreamReader sr = null; 
			string line = "";
			
			bool ok = true;
			try
			{
				sr = new StreamReader(fullFileName);
				
				int f = 0;
				line = sr.ReadLine();
				commentLines.Clear();
				
				while(line != null && line[0] == '#')
				{
					commentLines.Add(line);
					line = sr.ReadLine();
				}
				
				if(line == null) throw new Exception("Reader: line is null!");
				// admittanceMode
				line = sr.ReadLine();
				string[] strs = line.Split(';');
				
				ok = strs.Length > 1 && int.TryParse(strs[1], out f);
				if(ok) { admittanceMode = f==1; checkBoxAdmittanceMode.Checked = admittanceMode; }
				
				// symmetricMatrix
				line = sr.ReadLine();
				strs = line.Split(';');
				
				ok = strs.Length > 1 && int.TryParse(strs[1], out f);
				if(ok) { symmetricMatrix = f==1; checkBoxSymmetric.Checked = symmetricMatrix; }
				
				// dcMode
				line = sr.ReadLine();
				strs = line.Split(';');
				
				ok = strs.Length > 1 && int.TryParse(strs[1], out f);
				// Only a DCMode line that parses reads one more line. Otherwise the line already
				// held is taken as the count n, which makes the DCMode line optional.
				if(ok) { dcMode = f==1; checkBoxDCMode.CheckedChanged -= new EventHandler(checkBoxRealValues_CheckedChanged); checkBoxDCMode.Checked = dcMode; checkBoxDCMode.CheckedChanged += new EventHandler(checkBoxRealValues_CheckedChanged); Complex.RealValues = dcMode; line = sr.ReadLine(); }
				
				// number of unknowns/independent equations
				ok = int.TryParse(line, out f);
				if(ok) n = f;
				else throw new Exception("Error during parse line with number of equations!");
				
				line = sr.ReadLine();
				strs = line.Split(';');
				solutionNames.Clear();
				for(int i = 0; i < strs.Length; i++) solutionNames.Add(strs[i].Trim());
				// Pads the names to n+1 entries; with n = 3 and the line "I1; I2", x3 and x4 are
				// added.
				for(int i = strs.Length; i < n+1; i++) solutionNames.Add("x"+(i+1).ToString());
				
				CreateGrids(n);
				cEquationMatrix = new ComplexEquation(n);
				
				matrixA.SetColumnBackGround(n+1, Color.White);
				
				for(int i = 0; i < n; i++)
				{
					line = sr.ReadLine();
					strs = line.Split(';');
					for(int k = 0; k < n+1; k++) matrixAVar.SetValue(i+1, k+1, strs[k].Trim());
				}
				
				variables.Clear();
				parameters.Clear();
				
				line = sr.ReadLine();
				if(line == null) throw new Exception("EOF reached, parameter list is empty!");
				
				ok = int.TryParse(line, out f);
				if(!ok) throw new Exception("Error during parse line with number of parameters!");
				
				for(int i = 0; i < f; i++)
				{
					line = sr.ReadLine();
					strs = line.Split(';');
					if(strs.Length > 1)
					{
						string s = strs[0].Trim();
						
						Complex x;
						// name;magnitude;phase as Save writes it, or name;value
						if(Complex.TryParse(strs.Length > 2 ? strs[1] + ";" + strs[2] : strs[1], out x))
						{
							parameters.AddElement(s, x.Re, x.Im);
						}
						else
						{
							parameters.AddElement(s, 0.0, 0.0);
						}
					}
				}
			}
			catch(Exception ex)
			{
				ok = false;
				if(line != null)
					MessageBox.Show(string.Format("Line: \"{0}\", {1}", line, ex.Message), "Error during reading data values from file!");
				else
					MessageBox.Show(string.Format("EOF reached (line is null): {0}", ex.Message), "Error during reading data values from file!");
					
				// Appends n+1 generated names so the grid headers have text after a failed read.
				for(int i = 0; i < n+1; i++) solutionNames.Add("x"+(i+1).ToString());
			}
			
			if(sr != null) sr.Close();
			return ok;
		}
		
		// The following rules have to be fulfilled for reading from this new format :
		// 1) The node with number 1 has to be the reference/ground node
		// 2) The directions of the e.m.f's in the circuit diagram have 
		//    to be from the node with the smaller number to the node with
		//    the bigger number.
		// 3) In AdmittanceMode the numbers of the elements follow the rule 
		//    from above beginning with 1 : 
		//             Ex : Z1, Z2, Z3 ... -> Y1, Y2, Y3
		bool ReadVersion12(string fileName)
		{
			StreamReader sr = null; 
			string line = "";
			bool ok = true;
			
			try
			{
				sr = new StreamReader(fullFileName);
				
				int f;
				
				line = sr.ReadLine();
				commentLines.Clear();
				
				// lines starting with # are comment lines
				while(line != null && line[0] == '#')
				{
					commentLines.Add(line);
					line = sr.ReadLine();
				}
				
				if(line == null) throw new Exception("Reader: line is null!");
				
				// Number of Equations
				line = sr.ReadLine();
				if(!line.StartsWith("n", StringComparison.InvariantCultureIgnoreCase))
					throw new Exception(string.Format("Line \"{0}\" : Number of equations expected!", line));
				
				string[] strs = line.Split(';');
				ok = int.TryParse(strs[1], out f);
				if(ok) n = f;
				else throw new Exception(string.Format("Line \"{0}\" : Could not parse the value for the number of equations!", line));
				
				line = sr.ReadLine();
				while((line != null) && (!line.StartsWith("Equations", StringComparison.InvariantCultureIgnoreCase)))
				{
					strs = line.Split(';');
					
					switch(strs[0].Trim().ToLowerInvariant())
					{
						case "admittancemode": 
							ok = strs.Length == 2 && int.TryParse(strs[1], out f);
							if(ok) { admittanceMode = f==1; checkBoxAdmittanceMode.CheckedChanged -= new EventHandler(checkBoxAdmittanceMode_CheckedChanged); checkBoxAdmittanceMode.Checked = admittanceMode; checkBoxAdmittanceMode.CheckedChanged += new EventHandler(checkBoxAdmittanceMode_CheckedChanged); }
						break;
	
						case "symmetricmatrix": 
							ok = strs.Length == 2 && int.TryParse(strs[1], out f);
							if(ok) { symmetricMatrix = f == 1; checkBoxSymmetric.Checked = symmetricMatrix; }
						break;
						
						case "dcmode": 
							ok = strs.Length == 2 && int.TryParse(strs[1], out f);
							if(ok) { dcMode = f == 1; checkBoxDCMode.CheckedChanged -= new EventHandler(checkBoxRealValues_CheckedChanged); checkBoxDCMode.Checked = dcMode; checkBoxDCMode.CheckedChanged += new EventHandler(checkBoxRealValues_CheckedChanged); Complex.RealValues = dcMode; }
						break;
						
						case "solutionnames":
						case "unkownnames":
							// Field 0 is the key, so names start at field 1. With n = 3 and
							// "SolutionNames;I1;I2", strs.Length is 3, so x3 and x4 are added to
							// make n+1 entries.
							for(int i = 1; i < strs.Length; i++) solutionNames.Add(strs[i].Trim());
							for(int i = strs.Length; i < n+2; i++) solutionNames.Add("x"+i);
						break;
						
						case "equationnames":
							for(int i = 1; i < strs.Length; i++) equationNames.Add(strs[i].Trim());
							for(int i = strs.Length; i <= n; i++) equationNames.Add(i.ToString());
						break;
						
						case "imagefilename":
							// An empty character array makes TrimStart remove leading white space.
							// The name is only stored here; export writes it out, and no image is
							// loaded.
							if(strs.Length == 2) imageFileName = strs[1].TrimStart(new char[]{});
						break;
					}
					line = sr.ReadLine();
				}
				
				if(solutionNames.Count == 0)
				{
					// Default headers are the numbers 1 to n, followed by the right-hand-side
					// header.
					for(int i = 0; i < n; i++) solutionNames.Add((i+1).ToString());
					solutionNames.Add("r.S.");
				}
				
				if(equationNames.Count == 0)
				{
					for(int i = 0; i < n; i++) equationNames.Add((i+1).ToString());
				}
					
				// Equations
				CreateGrids(n);
				cEquationMatrix = new ComplexEquation(n);
				
				matrixA.SetColumnBackGround(n+1, Color.White);
				
				line = sr.ReadLine(); // maybe empty line
				int cnt = 0;
				while((cnt < n) && (line != null) && (!line.StartsWith("Variables", StringComparison.InvariantCultureIgnoreCase)))
				{
					strs = line.Split(';');
					// A row with fewer fields than n+1 leaves its trailing cells as CreateGrids
					// left them.
					for(int k = 0; k < n+1 && k < strs.Length; k++) matrixAVar.SetValue(cnt+1, k+1, strs[k].Trim());
					cnt++;
					line = sr.ReadLine();
				}

				// Parameters
				line = sr.ReadLine();
				cnt = 0;
				parameters.Clear();
				
				while(line != null)
				{
					strs = line.Split(';');
					string s = "XX";
					string vs = "0";
				
					switch(strs.Length)
					{
						// A line with any other field count keeps the defaults set just above.
						case 2: s = strs[0].Trim(); vs = strs[1]; break;
						case 3: s = strs[0].Trim(); vs = strs[1] + ";" + strs[2]; break; 
					}
					
					Complex x;
					if(Complex.TryParse(vs, out x))
					{
						parameters.AddElement(s, x.Re, x.Im);
					}
					else
					{
						parameters.AddElement(s, 1.0, 0.0);
					}
					line = sr.ReadLine();
				}
			}
			catch(Exception ex)
			{
				ok = false;
				MessageBox.Show(ex.Message, "Error during reading data values from file!");
			}
			
			if(sr != null) sr.Close();
			return ok;
		}
		
		/// <summary>
		/// Writes the parameters and solutions as magnitude and phase in degrees, in a text layout
		/// with its own section keywords. The local fileName shadows the field, so the title and
		/// the Save name are unchanged.
		/// </summary>
		void ACCalculatorExport()
		{
			string fileName = "KghResults";
			saveFileDialog.Filter = "AC-Calculator files (*.ac)|*.ac|txt files (*.txt)|*.txt|All files (*.*)|*.*";
			saveFileDialog.FilterIndex = 1;
			saveFileDialog.RestoreDirectory = true;
			saveFileDialog.FileName = fileName;
			
			if(saveFileDialog.ShowDialog() == DialogResult.OK)
				fileName = saveFileDialog.FileName;
			else return;
			
			StreamWriter sw = new StreamWriter(fileName);

			if(commentLines != null)
			{
				foreach(string cl in commentLines) sw.WriteLine(cl);
			}
			sw.WriteLine("FileVersion;1.2");
			sw.WriteLine("Frequency;50");
			sw.WriteLine("ElementList;ReadOnly");
			string[] names = parameters.GetNames();
			for(int i = 0; i < names.Length; i++) sw.WriteLine("{0};{1:g5};{2:g5}", names[i], parameters[names[i]].Abs, parameters[names[i]].PhaseInDeg);
			
			sw.WriteLine("Formulas");
			for(int i = 1; i <= n; i++)
			{
				Complex z = cEquationMatrix.Solution(i);
				sw.WriteLine("{0} = {1:g6};{2:g6}", z.Name, z.Abs, z.PhaseInDeg);
			}
			
			sw.WriteLine("DiagramData");
			sw.WriteLine("1;1");
			sw.WriteLine("Image");sw.WriteLine(imageFileName);
			
			sw.Close();
			sw.Dispose();
		}
		#endregion
		
		#region Eventhandler
		/// <summary>
		/// Grows or shrinks every grid by one row and column and keeps the right-hand-side header
		/// last. The handler is detached for the duration so the header and view updates cannot
		/// trigger it again.
		/// </summary>
		void spinNumber_ValueChanged(object sender, EventArgs e)
		{
			spinNumber.ValueChanged -= new EventHandler(spinNumber_ValueChanged);
			int newValue = (int) spinNumber.Value;
			matrixA.SetColumnBackGround(n+1, Color.White);

			if(newValue > n)
			{
				// Inserting at index n places the new name just before the right-hand-side entry;
				// with n = 4, I5 goes to index 4 and the right-hand-side header moves to index 5.
				solutionNames.Insert(n, string.Format("I{0:d}", n+1));
			
				matrixAVar.AddRowAndColumn();
				matrixA.AddRowAndColumn();
				vectorX.AddRow();
		
				n = newValue;
				matrixA.SetColumnHeaderText(n, solutionNames[n-1]);
				matrixAVar.SetColumnHeaderText(n, solutionNames[n-1]);
				matrixA.SetColumnHeaderText(n+1, solutionNames[n]);
				matrixAVar.SetColumnHeaderText(n+1, solutionNames[n]);
				vectorX.SetValue(n, 1, solutionNames[n-1]);
				vectorX.SetValue(n, 1, double.NaN.ToString());
				cEquationMatrix = new ComplexEquation(n);
			}
			if(newValue < n)
			{
				// Index n-1 is the last unknown, so the right-hand-side entry moves down into its
				// place.
				solutionNames.RemoveAt(n-1);
				
				matrixAVar.DeleteRowAndColumn();
				matrixA.DeleteRowAndColumn();
				vectorX.DeleteRow();
		
				n = newValue;
				matrixA.SetColumnHeaderText(n+1, solutionNames[n]);
				matrixAVar.SetColumnHeaderText(n+1, solutionNames[n]);
				cEquationMatrix = new ComplexEquation(n);
			}
			
			matrixA.SetColumnBackGround(n+1, Color.Beige);
			UpdateView();
			spinNumber.ValueChanged += new EventHandler(spinNumber_ValueChanged);
		}
		
		void btnSolve_Click(object sender, EventArgs e)
		{
			lblStatus.Text = "Solving ...";
			// Solve returns the rank it found; anything below n means the equations are dependent,
			// and the status line reports that count.
			int rank = cEquationMatrix.Solve();
			if(rank == n) lblStatus.Text = "Solved!";
			else lblStatus.Text = string.Format("Error: There are only {0:d} indpendent equations!", rank);
			UpdateEquationsAndSolution();
		}
		
		/// <summary>
		/// Always writes FileVersion 1.1, so saved files are read back through ReadVersion11.
		/// Parameters are stored as magnitude and phase in degrees with five significant digits.
		/// </summary>
		void mnuItemSave_Click(object sender, EventArgs e)
		{
			saveFileDialog.Filter = "KirchhoffGauss files (*.khg)|*.khg|txt files (*.txt)|*.txt|All files (*.*)|*.*";
			saveFileDialog.FilterIndex = 1;
			saveFileDialog.RestoreDirectory = true;
			saveFileDialog.FileName = fileName;
			
			if(saveFileDialog.ShowDialog() == DialogResult.OK)
				fullFileName = saveFileDialog.FileName;
			else return;

			try
			{
				fileName = new FileInfo(fullFileName).Name;
				this.Text = windowTitle +" - "+fileName;
				
				StreamWriter sw = new StreamWriter(fullFileName);
				
				// A file with no comment lines gets a single "# name" line.
				if(commentLines.Count == 0) commentLines.Add("# "+fileName);
				
				for(int i = 0; i < commentLines.Count; i++) sw.WriteLine(commentLines[i]);
				sw.WriteLine("FileVersion;1.1");
				sw.WriteLine("AdmittanceMode;{0:d}", admittanceMode ? 1 : 0);
				sw.WriteLine("SymmetricMatrix;{0:d}", symmetricMatrix ? 1 : 0);
				sw.WriteLine("DCMode;{0:d}", dcMode ? 1 : 0);
				
				sw.WriteLine("{0:d}", n);
				
				for(int i = 0; i < solutionNames.Count-1; i++) 
					sw.Write("{0}; ", solutionNames[i]);
				
				sw.WriteLine("{0}", solutionNames[solutionNames.Count-1]);
				
				for(int i = 1; i <= n; i++) 
				{
					for(int k = 1; k <= n; k ++) 
						sw.Write("{0}; ", matrixAVar.GetValue(i, k));
					
					sw.WriteLine("{0}", matrixAVar.GetValue(i, n+1));
				}
				
				string[] names = parameters.GetNames();
				sw.WriteLine(names.Length);
				for(int i = 0; i < names.Length; i++)
				{
					sw.WriteLine("{0};{1:g5};{2:g5}", names[i], parameters[names[i]].Abs, parameters[names[i]].PhaseInDeg);
				}
				sw.Close();
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, "Error during \"Save to file!\"");
			}
		}
		
		/// <summary>
		/// Resets the modes, the name lists and the picture. It then finds the first non-comment
		/// line, expects "key;1.1" or "key;1.2", and hands the file to the matching reader.
		/// </summary>
		void mnuItemOpen_Click(object sender, EventArgs e)
		{
			// Defaults:
			openFileDialog.Filter = "KirchhoffGauss files (*.khg)|*.khg|txt files (*.txt)|*.txt|All files (*.*)|*.*";
			openFileDialog.FilterIndex = 1;
			openFileDialog.RestoreDirectory = true;
			
			if(openFileDialog.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			
			admittanceMode = false;
			symmetricMatrix = false;
			dcMode = false;
			
			img = null;
			
			// Reset the lists of unknown solutionNames and the eqation names
			solutionNames.Clear();
			equationNames.Clear();
			
			fullFileName = openFileDialog.FileName;
			fileName = openFileDialog.SafeFileName;
			
			this.Text = windowTitle +" - "+fileName;
			
			StreamReader sr = null; 
			string line = "";
			bool ok = true;
			try
			{
				sr = new StreamReader(fullFileName);
				line = sr.ReadLine();
				
				// all lines beginning with # are comment lines
				while(line != null && line[0] == '#')
				{
					line = sr.ReadLine();
				}
				
				if(line == null) throw new Exception("Reader: line is null!");
				
				// this line has to be the version number
				sr.Close();
				sr.Dispose();
				
				string[] strs = line.Split(';');
				ok = strs.Length > 1;
				
				// Step 2 : depending on the version of the file format read accordingly
				if(ok)
				{
					switch(strs[1].Trim())
					{
						case "1.1":	ok = ReadVersion11(fullFileName); break;
						case "1.2":	ok = ReadVersion12(fullFileName); break;
						default:
							throw new Exception("The structure of the file is not correct!\n\rCannot read from this file!");
					}
				}
			}
			catch(Exception ex)
			{
				ok = false;
				MessageBox.Show(ex.Message, "Error during reading data values from file!");
			}
			
			if(sr != null) sr.Close();

			if(ok)
			{
				// The readers fill parameters with stored values; this rescans the formulas for
				// operands, including the admittance variables, which are not stored.
				SetParamsAndVars();
				UpdateParameterGrid();
				
				// The grids already have the read size, so the spin box is updated with its
				// handler detached to avoid resizing them again.
				spinNumber.ValueChanged -= new EventHandler(spinNumber_ValueChanged);
				spinNumber.Value = n;
				spinNumber.ValueChanged += new EventHandler(spinNumber_ValueChanged);
				
				UpdateGridHeaderText();
			}
		}
		
		void mnuItemLoadImage_Click(object sender, EventArgs e)
		{
			openFileDialog.Filter = "png files (*.png)|*.png|gif files (*.gif)|*.gif|All files (*.*)|*.*";
			openFileDialog.FilterIndex = 1;
			openFileDialog.RestoreDirectory = true;

			if(openFileDialog.ShowDialog() == DialogResult.OK)
			{
				imageFileName = openFileDialog.FileName;
				try
				{
					Image oldImg = img;
					img = Image.FromFile( imageFileName );
					if(imageForm == null) 
					{	
						imageForm = new FormImage();
						imageForm.Disposed += new EventHandler(imageForm_Disposed);
					}
					imageForm.CircuitImage = img;
					// The image shown before is replaced, so it is released with its file.
					if(oldImg != null) oldImg.Dispose();
					if(!imageForm.Visible) imageForm.Show();
				}
				catch(Exception ex)
				{
					// A failed load leaves no image for printing, and the window reference is
					// dropped.
					img = null;
					imageForm = null;
					MessageBox.Show(ex.Message, "Error during loading image!");
				}
			}
		}
		
		/// <summary>
		/// Clearing the field when the window is disposed makes the next image load create a fresh
		/// window.
		/// </summary>
		void imageForm_Disposed(object sender, EventArgs e)
		{
			((Form)sender).Disposed -= new EventHandler(imageForm_Disposed);
			imageForm = null;
		}
		
		void mnuItemClose_Click(object sender, EventArgs e)
		{
			Close();
		}
		
		void btnReset_Click(object sender, EventArgs e)
		{
			// Puts back the coefficients that Solve changed, leaving the parameters and formulas
			// as they are.
			cEquationMatrix.RestoreMatrix();
			UpdateEquationsAndSolution();
			lblStatus.Text = "Original system of equations";
		}
		
		void btnCreateParameters_Click(object sender, EventArgs e)
		{
			SetParamsAndVars();
		}
		
		/// <summary>
		/// Evaluates the admittance variables first so that formulas using Y names see current
		/// values. Each cell is then taken as a plain number when it parses that way, or else run
		/// through the parser. Parser errors are collected per cell and shown together.
		/// </summary>
		void btnParseFormulas_Click(object sender, EventArgs e)
		{
			UpdateParameterGrid();
			
			for(int i = 0; i < variables.Count; i++) variables.GetElementAt(i).EvalFormula(parser);
			
			StringBuilder sb = new StringBuilder();
			
			for(int i = 1; i <= n; i++) 
				for(int k = 1; k <= n+1; k ++) 
				{
					string s = matrixAVar.GetValue(i, k);
					
					Complex z;
				
					if(!Complex.TryParse(s, out z))
					{
						parser.Formula = s;
						z = parser.Eval();
						if(parser.ResultCode != ParserResult.Ok)
						{
							sb.AppendFormat("Zelle {0:d},{1:d} : {2}\n\r", i, k, parser.ErrorText);
						}
					}
					
					cEquationMatrix[i, k].Re = z.Re;
					cEquationMatrix[i, k].Im = z.Im;
				}
				
			if(sb.Length > 0) MessageBox.Show(sb.ToString(), "Parser Errors");
			UpdateEquationsAndSolution();
		}
		
		/// <summary>
		/// Acts only on the value column of a cell being edited. A number that parses is stored and
		/// shown again in the current format. An unparsable entry cancels validation, which keeps
		/// the cell in edit mode.
		/// </summary>
		void gridVariables_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
		{
			int c = e.ColumnIndex;
			int r = e.RowIndex;
			
			if(c == 1 && gridVariables[c, r].IsInEditMode)
			{
				Complex x;
				if(Complex.TryParse(e.FormattedValue.ToString(), out x))
				{
					string name = gridVariables[0, r].Value.ToString();
					// SetValue returns false for a name that is not in the list; the grid row then
					// keeps the typed text.
					if(parameters.SetValue(name, x)) 
					{
						FormatFlags flags = dcMode ? FormatFlags.ReIm | FormatFlags.MinWidth : FormatFlags.Polar | FormatFlags.MinWidth;
						gridVariables[1, r].Value = parameters[name].ToString(flags, "g5", "");
						gridVariables.RefreshEdit();
					}
					else
					{
						MessageBox.Show("Unknown parameter name!");
					}
				}
				else
				{
					MessageBox.Show("Cell value has incorrect number format!");
					e.Cancel = true;
				}
			}
		}
		
		void mnuItemPrint_Click(object sender, EventArgs e)
		{
			PrintDocument printDocument = new PrintDocument();
			PrintDialog dlg = new PrintDialog();
			dlg.Document = printDocument;
			dlg.UseEXDialog = true;
			
			if(dlg.ShowDialog() == DialogResult.OK)
			{
				textPrinted = false;
				imagePrinted = false;
				
				// Systems with more than six unknowns print in landscape for the wider matrix.
				printDocument.DefaultPageSettings.Landscape = n > 6;
				// The handler is attached only for this Print call and removed afterwards, so
				// repeated prints do not stack handlers.
				printDocument.PrintPage += new PrintPageEventHandler(printDocument_PrintPage);
				printDocument.Print();
				printDocument.PrintPage -= new PrintPageEventHandler(printDocument_PrintPage);
			}
		}
		
		/// <summary>
		/// The first page draws the text report and asks for one more page only when the picture
		/// did not fit beside it. Any later page draws just the picture at the top left.
		/// </summary>
		void printDocument_PrintPage(object sender, PrintPageEventArgs e)
		{
			Graphics g = e.Graphics;
			if(!textPrinted)
			{
				Print(g);
				e.HasMorePages = ( img != null && !imagePrinted );
			}
			else
			{
				if(img != null && !imagePrinted)
				{
					PrintImage(g, img, new PointF(40, 40));
					e.HasMorePages = false;
				}
			}
		}
		
		/// <summary>
		/// Shows all n+1 names joined by commas, including the right-hand-side header. The edited
		/// list replaces names in order; extra names are ignored, and names past a shorter list
		/// stay unchanged.
		/// </summary>
		void menuItemEditUnknownsNames_Click(object sender, EventArgs e)
		{
			DialogBox edit = new DialogBox();
			edit.Text = "Edit the names of the unknown currents:";
			StringBuilder strBlr = new StringBuilder();
			int i;
			for(i = 0; i < solutionNames.Count-1; i ++) strBlr.AppendFormat("{0} , ", solutionNames[i]);
			strBlr.AppendFormat("{0}", solutionNames[i]);
			
			edit.Description = "Use only letters and digits! Use , or ; as seperator!";
			edit.Value = strBlr.ToString();
			Point pt = gridAVar.Location;
			pt.Offset(this.Left, this.Top+30);
			edit.Location = pt; 
			edit.StartPosition = FormStartPosition.Manual;

			if(edit.ShowDialog() == DialogResult.OK)
			{
				string[] names = edit.Value.Split(new char[] { ',', ';'}, 
				                                  StringSplitOptions.RemoveEmptyEntries);
				for(i = 0; i < names.Length && i < solutionNames.Count; i++) solutionNames[i] = names[i].Trim();
				UpdateGridHeaderText();
			}
		}
		
		void menuItemShowHelp_Click(object sender, EventArgs e)
		{
			// Handing the address to the shell opens it in the default handler; any failure is
			// shown in a message instead of being thrown.
			string link = "http://www.circuit-help.example/apps/KirchhoffGauss/help.html";
			
			try
			{
				System.Diagnostics.Process.Start(link);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, "Web-Help - Could not find/open Helpfile!");
			}
		}
		
		/// <summary>
		/// Rebuilds every header as V1..Vn or I1..In plus the right-hand-side entry, which replaces
		/// any names the user set.
		/// </summary>
		void checkBoxAdmittanceMode_CheckedChanged(object sender, EventArgs e)
		{
			admittanceMode = checkBoxAdmittanceMode.Checked;
			
			solutionNames.Clear();
			for(int i = 0; i < n; i ++) 
			{
				if(admittanceMode)
					solutionNames.Add(string.Format("V{0:d}", i + 1));
				else
					solutionNames.Add(string.Format("I{0:d}", i + 1));
			}
			solutionNames.Add("r.S.");
			
			UpdateGridHeaderText();
		}
		
		void checkBoxSymmetric_CheckedChanged(object sender, EventArgs e)
		{
			symmetricMatrix = checkBoxSymmetric.Checked;
			matrixAVar.SymmetricMatrix = symmetricMatrix;
		}
		
		void checkBoxRealValues_CheckedChanged(object sender, EventArgs e)
		{
			// Sets both the form flag and the static Complex flag, then redraws so titles and
			// number formats switch together.
			Complex.RealValues = dcMode = checkBoxDCMode.Checked;
			UpdateView();
		}
		
		void menuItemNew_Click(object sender, EventArgs e)
		{
			Init();
		}
		
		void parameterMenuItemDeleteAll_Click(object sender, EventArgs e)
		{
			parameters.Clear();
			variables.Clear();
			UpdateParameterGrid();
		}

		void parameterMenuItemDelete_Click(object sender, EventArgs e)
		{
			if(gridVariables.SelectedCells.Count > 0)
			{
				int row = gridVariables.SelectedCells[0].RowIndex;
				string name = gridVariables[0, row].Value.ToString();
				int i;
				// Removes only the parameter; a variable derived from it stays in the variables
				// list.
				if((i = parameters.IndexOf(name)) > -1) parameters.RemoveAt(i);
				UpdateParameterGrid();
			}
		}
		
		void mnuItemAcExport_Click(object sender, EventArgs e)
		{
			ACCalculatorExport();
		}
		#endregion
		
		#region Windows Form Designer generated code
		/// <summary>
		/// Owns the menu and context menu components created with it, which Dispose releases.
		/// </summary>
		private System.ComponentModel.IContainer components;
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) ) components.Dispose();
			base.Dispose( disposing );
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
			this.gridA = new System.Windows.Forms.DataGridView();
			this.label1 = new System.Windows.Forms.Label();
			this.gridX = new System.Windows.Forms.DataGridView();
			this.lblSolution = new System.Windows.Forms.Label();
			this.btnSolve = new System.Windows.Forms.Button();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.mainMenu = new System.Windows.Forms.MainMenu(this.components);
			this.mnuFile = new System.Windows.Forms.MenuItem();
			this.menuItemNew = new System.Windows.Forms.MenuItem();
			this.mnuItemOpen = new System.Windows.Forms.MenuItem();
			this.mnuItemSave = new System.Windows.Forms.MenuItem();
			this.mnuItemLoadImage = new System.Windows.Forms.MenuItem();
			this.mnuItemPrint = new System.Windows.Forms.MenuItem();
			this.mnuItemAcExport = new System.Windows.Forms.MenuItem();
			this.mnuItemClose = new System.Windows.Forms.MenuItem();
			this.menuHelp = new System.Windows.Forms.MenuItem();
			this.menuItemShowHelp = new System.Windows.Forms.MenuItem();
			this.lblStatus = new System.Windows.Forms.Label();
			this.btnReset = new System.Windows.Forms.Button();
			this.gridAVar = new System.Windows.Forms.DataGridView();
			this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.menuItemEditUnknownsNames = new System.Windows.Forms.ToolStripMenuItem();
			this.lblgridAVar = new System.Windows.Forms.Label();
			this.lblGridA = new System.Windows.Forms.Label();
			this.btnCreateParameters = new System.Windows.Forms.Button();
			this.gridVariables = new System.Windows.Forms.DataGridView();
			this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.contextMenuParameters = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.parameterMenuItemDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.parameterMenuItemDeleteAll = new System.Windows.Forms.ToolStripMenuItem();
			this.lblParameters = new System.Windows.Forms.Label();
			this.btnParseFormulas = new System.Windows.Forms.Button();
			this.checkBoxAdmittanceMode = new System.Windows.Forms.CheckBox();
			this.checkBoxSymmetric = new System.Windows.Forms.CheckBox();
			this.checkBoxDCMode = new System.Windows.Forms.CheckBox();
			this.spinNumber = new KirchhoffGauss.MyNumericUpDown();
			((System.ComponentModel.ISupportInitialize)(this.gridA)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridX)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridAVar)).BeginInit();
			this.contextMenu.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridVariables)).BeginInit();
			this.contextMenuParameters.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.spinNumber)).BeginInit();
			this.SuspendLayout();
			// 
			// gridA
			// 
			this.gridA.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.gridA.BackgroundColor = System.Drawing.SystemColors.ControlLight;
			this.gridA.Location = new System.Drawing.Point(10, 344);
			this.gridA.MultiSelect = false;
			this.gridA.Name = "gridA";
			this.gridA.Size = new System.Drawing.Size(534, 141);
			this.gridA.TabIndex = 6;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(7, 2);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(109, 24);
			this.label1.TabIndex = 11;
			this.label1.Text = "Number of Equations:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// gridX
			// 
			this.gridX.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.gridX.BackgroundColor = System.Drawing.SystemColors.ControlLight;
			this.gridX.Location = new System.Drawing.Point(561, 344);
			this.gridX.MultiSelect = false;
			this.gridX.Name = "gridX";
			this.gridX.ReadOnly = true;
			this.gridX.RowHeadersVisible = false;
			this.gridX.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
			this.gridX.Size = new System.Drawing.Size(233, 141);
			this.gridX.TabIndex = 9;
			this.gridX.TabStop = false;
			// 
			// lblSolution
			// 
			this.lblSolution.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblSolution.Location = new System.Drawing.Point(561, 314);
			this.lblSolution.Name = "lblSolution";
			this.lblSolution.Size = new System.Drawing.Size(41, 26);
			this.lblSolution.TabIndex = 7;
			this.lblSolution.Text = "Result:";
			this.lblSolution.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnSolve
			// 
			this.btnSolve.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnSolve.Location = new System.Drawing.Point(12, 498);
			this.btnSolve.Name = "btnSolve";
			this.btnSolve.Size = new System.Drawing.Size(67, 24);
			this.btnSolve.TabIndex = 7;
			this.btnSolve.Text = "Solve (4)";
			this.btnSolve.Click += new System.EventHandler(this.btnSolve_Click);
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
									this.mnuFile,
									this.menuHelp});
			// 
			// mnuFile
			// 
			this.mnuFile.Index = 0;
			this.mnuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
									this.menuItemNew,
									this.mnuItemOpen,
									this.mnuItemSave,
									this.mnuItemLoadImage,
									this.mnuItemPrint,
									this.mnuItemAcExport,
									this.mnuItemClose});
			this.mnuFile.Text = "&File";
			// 
			// menuItemNew
			// 
			this.menuItemNew.Index = 0;
			this.menuItemNew.Text = "New";
			this.menuItemNew.Click += new System.EventHandler(this.menuItemNew_Click);
			// 
			// mnuItemOpen
			// 
			this.mnuItemOpen.Index = 1;
			this.mnuItemOpen.Text = "Open";
			this.mnuItemOpen.Click += new System.EventHandler(this.mnuItemOpen_Click);
			// 
			// mnuItemSave
			// 
			this.mnuItemSave.Index = 2;
			this.mnuItemSave.Text = "Save";
			this.mnuItemSave.Click += new System.EventHandler(this.mnuItemSave_Click);
			// 
			// mnuItemLoadImage
			// 
			this.mnuItemLoadImage.Index = 3;
			this.mnuItemLoadImage.Text = "Load Image";
			this.mnuItemLoadImage.Click += new System.EventHandler(this.mnuItemLoadImage_Click);
			// 
			// mnuItemPrint
			// 
			this.mnuItemPrint.Index = 4;
			this.mnuItemPrint.Text = "Print";
			this.mnuItemPrint.Click += new System.EventHandler(this.mnuItemPrint_Click);
			// 
			// mnuItemAcExport
			// 
			this.mnuItemAcExport.Index = 5;
			this.mnuItemAcExport.Text = "ACCalc-Export";
			this.mnuItemAcExport.Click += new System.EventHandler(this.mnuItemAcExport_Click);
			// 
			// mnuItemClose
			// 
			this.mnuItemClose.Index = 6;
			this.mnuItemClose.Text = "Exit";
			this.mnuItemClose.Click += new System.EventHandler(this.mnuItemClose_Click);
			// 
			// menuHelp
			// 
			this.menuHelp.Index = 1;
			this.menuHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
									this.menuItemShowHelp});
			this.menuHelp.Text = "&Help";
			// 
			// menuItemShowHelp
			// 
			this.menuItemShowHelp.Index = 0;
			this.menuItemShowHelp.Text = "Show Help";
			this.menuItemShowHelp.Click += new System.EventHandler(this.menuItemShowHelp_Click);
			// 
			// lblStatus
			// 
			this.lblStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.lblStatus.BackColor = System.Drawing.SystemColors.Info;
			this.lblStatus.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblStatus.Location = new System.Drawing.Point(179, 498);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(615, 24);
			this.lblStatus.TabIndex = 10;
			this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnReset
			// 
			this.btnReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnReset.Location = new System.Drawing.Point(94, 498);
			this.btnReset.Name = "btnReset";
			this.btnReset.Size = new System.Drawing.Size(67, 24);
			this.btnReset.TabIndex = 8;
			this.btnReset.Text = "Reset";
			this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
			// 
			// gridAVar
			// 
			this.gridAVar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.gridAVar.BackgroundColor = System.Drawing.SystemColors.ControlLight;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.gridAVar.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.gridAVar.ContextMenuStrip = this.contextMenu;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.gridAVar.DefaultCellStyle = dataGridViewCellStyle2;
			this.gridAVar.Location = new System.Drawing.Point(10, 59);
			this.gridAVar.MultiSelect = false;
			this.gridAVar.Name = "gridAVar";
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.gridAVar.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
			this.gridAVar.Size = new System.Drawing.Size(534, 251);
			this.gridAVar.TabIndex = 2;
			// 
			// contextMenu
			// 
			this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.menuItemEditUnknownsNames});
			this.contextMenu.Name = "contextMenu";
			this.contextMenu.Size = new System.Drawing.Size(194, 26);
			// 
			// menuItemEditUnknownsNames
			// 
			this.menuItemEditUnknownsNames.Name = "menuItemEditUnknownsNames";
			this.menuItemEditUnknownsNames.Size = new System.Drawing.Size(193, 22);
			this.menuItemEditUnknownsNames.Text = "Edit Unknowns Names";
			this.menuItemEditUnknownsNames.Click += new System.EventHandler(this.menuItemEditUnknownsNames_Click);
			// 
			// lblgridAVar
			// 
			this.lblgridAVar.Location = new System.Drawing.Point(9, 32);
			this.lblgridAVar.Name = "lblgridAVar";
			this.lblgridAVar.Size = new System.Drawing.Size(212, 24);
			this.lblgridAVar.TabIndex = 12;
			this.lblgridAVar.Text = "Kirchhoff-Equations with names (variables):";
			this.lblgridAVar.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblGridA
			// 
			this.lblGridA.Location = new System.Drawing.Point(9, 316);
			this.lblGridA.Name = "lblGridA";
			this.lblGridA.Size = new System.Drawing.Size(381, 24);
			this.lblGridA.TabIndex = 5;
			this.lblGridA.Text = "Kirchhoff-Equations with numbers (in Admittance-Mode in mS and mA)";
			this.lblGridA.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnCreateParameters
			// 
			this.btnCreateParameters.Location = new System.Drawing.Point(408, 32);
			this.btnCreateParameters.Name = "btnCreateParameters";
			this.btnCreateParameters.Size = new System.Drawing.Size(136, 22);
			this.btnCreateParameters.TabIndex = 1;
			this.btnCreateParameters.Text = "Create Variable-List (1)";
			this.btnCreateParameters.UseVisualStyleBackColor = true;
			this.btnCreateParameters.Click += new System.EventHandler(this.btnCreateParameters_Click);
			// 
			// gridVariables
			// 
			this.gridVariables.AllowUserToAddRows = false;
			this.gridVariables.AllowUserToDeleteRows = false;
			this.gridVariables.AllowUserToResizeRows = false;
			this.gridVariables.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.gridVariables.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
			this.gridVariables.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.gridVariables.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
									this.colName,
									this.colValue});
			this.gridVariables.ContextMenuStrip = this.contextMenuParameters;
			dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.gridVariables.DefaultCellStyle = dataGridViewCellStyle5;
			this.gridVariables.Location = new System.Drawing.Point(561, 59);
			this.gridVariables.Name = "gridVariables";
			this.gridVariables.RowHeadersVisible = false;
			this.gridVariables.RowHeadersWidth = 20;
			this.gridVariables.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
			this.gridVariables.Size = new System.Drawing.Size(233, 251);
			this.gridVariables.TabIndex = 3;
			this.gridVariables.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.gridVariables_CellValidating);
			// 
			// colName
			// 
			dataGridViewCellStyle6.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.colName.DefaultCellStyle = dataGridViewCellStyle6;
			this.colName.HeaderText = "Name";
			this.colName.Name = "colName";
			this.colName.ReadOnly = true;
			this.colName.Width = 40;
			// 
			// colValue
			// 
			this.colValue.HeaderText = "Value";
			this.colValue.Name = "colValue";
			this.colValue.ToolTipText = "a+jb | mag;phase";
			this.colValue.Width = 150;
			// 
			// contextMenuParameters
			// 
			this.contextMenuParameters.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.parameterMenuItemDelete,
									this.parameterMenuItemDeleteAll});
			this.contextMenuParameters.Name = "contextMenuParameters";
			this.contextMenuParameters.Size = new System.Drawing.Size(125, 48);
			// 
			// parameterMenuItemDelete
			// 
			this.parameterMenuItemDelete.Name = "parameterMenuItemDelete";
			this.parameterMenuItemDelete.Size = new System.Drawing.Size(124, 22);
			this.parameterMenuItemDelete.Text = "Delete";
			this.parameterMenuItemDelete.Click += new System.EventHandler(this.parameterMenuItemDelete_Click);
			// 
			// parameterMenuItemDeleteAll
			// 
			this.parameterMenuItemDeleteAll.Name = "parameterMenuItemDeleteAll";
			this.parameterMenuItemDeleteAll.Size = new System.Drawing.Size(124, 22);
			this.parameterMenuItemDeleteAll.Text = "Delete All";
			this.parameterMenuItemDeleteAll.Click += new System.EventHandler(this.parameterMenuItemDeleteAll_Click);
			// 
			// lblParameters
			// 
			this.lblParameters.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblParameters.AutoSize = true;
			this.lblParameters.Location = new System.Drawing.Point(563, 37);
			this.lblParameters.Name = "lblParameters";
			this.lblParameters.Size = new System.Drawing.Size(103, 13);
			this.lblParameters.TabIndex = 13;
			this.lblParameters.Text = "Variable-List: Edit (2)";
			// 
			// btnParseFormulas
			// 
			this.btnParseFormulas.Location = new System.Drawing.Point(416, 316);
			this.btnParseFormulas.Name = "btnParseFormulas";
			this.btnParseFormulas.Size = new System.Drawing.Size(128, 23);
			this.btnParseFormulas.TabIndex = 4;
			this.btnParseFormulas.Text = "Evaluate Formulas (3)";
			this.btnParseFormulas.UseVisualStyleBackColor = true;
			this.btnParseFormulas.Click += new System.EventHandler(this.btnParseFormulas_Click);
			// 
			// checkBoxAdmittanceMode
			// 
			this.checkBoxAdmittanceMode.AutoSize = true;
			this.checkBoxAdmittanceMode.Location = new System.Drawing.Point(197, 5);
			this.checkBoxAdmittanceMode.Name = "checkBoxAdmittanceMode";
			this.checkBoxAdmittanceMode.Size = new System.Drawing.Size(109, 17);
			this.checkBoxAdmittanceMode.TabIndex = 14;
			this.checkBoxAdmittanceMode.Text = "Admittance-Mode";
			this.checkBoxAdmittanceMode.UseVisualStyleBackColor = true;
			this.checkBoxAdmittanceMode.CheckedChanged += new System.EventHandler(this.checkBoxAdmittanceMode_CheckedChanged);
			// 
			// checkBoxSymmetric
			// 
			this.checkBoxSymmetric.AutoSize = true;
			this.checkBoxSymmetric.Location = new System.Drawing.Point(408, 7);
			this.checkBoxSymmetric.Name = "checkBoxSymmetric";
			this.checkBoxSymmetric.Size = new System.Drawing.Size(105, 17);
			this.checkBoxSymmetric.TabIndex = 14;
			this.checkBoxSymmetric.Text = "Symmetric Matrix";
			this.checkBoxSymmetric.UseVisualStyleBackColor = true;
			this.checkBoxSymmetric.CheckedChanged += new System.EventHandler(this.checkBoxSymmetric_CheckedChanged);
			// 
			// checkBoxDCMode
			// 
			this.checkBoxDCMode.AutoSize = true;
			this.checkBoxDCMode.Location = new System.Drawing.Point(561, 7);
			this.checkBoxDCMode.Name = "checkBoxDCMode";
			this.checkBoxDCMode.Size = new System.Drawing.Size(107, 17);
			this.checkBoxDCMode.TabIndex = 14;
			this.checkBoxDCMode.Text = "DC (Real Values)";
			this.checkBoxDCMode.UseVisualStyleBackColor = true;
			this.checkBoxDCMode.CheckedChanged += new System.EventHandler(this.checkBoxRealValues_CheckedChanged);
			// 
			// spinNumber
			// 
			this.spinNumber.InterceptArrowKeys = false;
			this.spinNumber.Location = new System.Drawing.Point(122, 4);
			this.spinNumber.Maximum = new decimal(new int[] {
									10,
									0,
									0,
									0});
			this.spinNumber.Minimum = new decimal(new int[] {
									2,
									0,
									0,
									0});
			this.spinNumber.Name = "spinNumber";
			this.spinNumber.ReadOnly = true;
			this.spinNumber.Size = new System.Drawing.Size(46, 20);
			this.spinNumber.TabIndex = 0;
			this.spinNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.spinNumber.Value = new decimal(new int[] {
									4,
									0,
									0,
									0});
			this.spinNumber.ValueChanged += new System.EventHandler(this.spinNumber_ValueChanged);
			// 
			// FormMain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(797, 532);
			this.Controls.Add(this.checkBoxDCMode);
			this.Controls.Add(this.checkBoxSymmetric);
			this.Controls.Add(this.checkBoxAdmittanceMode);
			this.Controls.Add(this.btnParseFormulas);
			this.Controls.Add(this.lblParameters);
			this.Controls.Add(this.gridVariables);
			this.Controls.Add(this.btnCreateParameters);
			this.Controls.Add(this.lblStatus);
			this.Controls.Add(this.lblSolution);
			this.Controls.Add(this.gridX);
			this.Controls.Add(this.lblGridA);
			this.Controls.Add(this.lblgridAVar);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.spinNumber);
			this.Controls.Add(this.gridAVar);
			this.Controls.Add(this.gridA);
			this.Controls.Add(this.btnReset);
			this.Controls.Add(this.btnSolve);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Menu = this.mainMenu;
			this.MinimumSize = new System.Drawing.Size(700, 560);
			this.Name = "FormMain";
			this.Text = "Circuit Analysis with Kirchhoff Equations";
			((System.ComponentModel.ISupportInitialize)(this.gridA)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridX)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridAVar)).EndInit();
			this.contextMenu.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridVariables)).EndInit();
			this.contextMenuParameters.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.spinNumber)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.DataGridView gridA;
		private System.Windows.Forms.DataGridView gridX;
		private System.Windows.Forms.Label lblSolution;
		private System.Windows.Forms.Button btnSolve;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.MenuItem mnuItemOpen;
		private System.Windows.Forms.MenuItem mnuItemSave;
		private System.Windows.Forms.MenuItem mnuItemClose;
		private System.Windows.Forms.Label lblStatus;
		private System.Windows.Forms.MenuItem mnuFile;
		private System.Windows.Forms.Button btnReset;
		private System.Windows.Forms.DataGridView gridAVar;
		private System.Windows.Forms.Label lblgridAVar;
		private System.Windows.Forms.Label lblGridA;
		private System.Windows.Forms.Button btnCreateParameters;
		private System.Windows.Forms.DataGridView gridVariables;
		private System.Windows.Forms.Label lblParameters;
		private System.Windows.Forms.Button btnParseFormulas;
		private System.Windows.Forms.MenuItem mnuItemPrint;
		private System.Windows.Forms.ContextMenuStrip contextMenu;
		private System.Windows.Forms.ToolStripMenuItem menuItemEditUnknownsNames;
		private System.Windows.Forms.MenuItem menuHelp;
		private System.Windows.Forms.MenuItem menuItemShowHelp;
		private System.Windows.Forms.MenuItem mnuItemLoadImage;
		/// <summary>
		/// The designer sets its range to 2 through 10, makes the text read-only, and stops it from
		/// intercepting arrow keys, so n changes only through the spin buttons.
		/// </summary>
		private MyNumericUpDown spinNumber;
		private System.Windows.Forms.CheckBox checkBoxAdmittanceMode;
		private System.Windows.Forms.CheckBox checkBoxSymmetric;
		private System.Windows.Forms.MenuItem mnuItemAcExport;
		private System.Windows.Forms.CheckBox checkBoxDCMode;
		private System.Windows.Forms.MenuItem menuItemNew;
		private System.Windows.Forms.ContextMenuStrip contextMenuParameters;
		private System.Windows.Forms.ToolStripMenuItem parameterMenuItemDelete;
		private System.Windows.Forms.ToolStripMenuItem parameterMenuItemDeleteAll;
		private System.Windows.Forms.DataGridViewTextBoxColumn colName;
		private System.Windows.Forms.DataGridViewTextBoxColumn colValue;
		#endregion
	}
}
