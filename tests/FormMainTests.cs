/*
 * Drives the main form through its handlers and fields, addressed by name, and checks the grids,
 * lists, status text, files and printing that result. Modal answers the dialogs a handler opens
 * with a file name, a text value or a result, and collects the messages shown. Most tests enter a
 * matrix, create the parameters, set their values, and then run parse and solve in that order.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ComplexParser;
using Xunit;

namespace KirchhoffGauss.Tests
{
	public class FormMainTests : FormTest
	{
		/// <summary>
		/// Two mesh equations: (R1+R2)·I1 - R2·I2 = U1 and -R2·I1 + (R2+R3)·I2 = 0. Each row ends
		/// with its right-hand side.
		/// </summary>
		static readonly string[][] TwoMeshes = {
			new[] { "R1+R2", "-R2", "U1" },
			new[] { "-R2", "R2+R3", "0" } };

		/// <summary>
		/// With R1 = 100, R2 = 200, R3 = 300 and U1 = 10, the rows become 300, -200 | 10 and -200,
		/// 500 | 0.
		/// </summary>
		void EnterTwoMeshes()
		{
			EnterMatrix(TwoMeshes);
			Run("btnCreateParameters_Click");
			SetParameter("R1", "100");
			SetParameter("R2", "200");
			SetParameter("R3", "300");
			SetParameter("U1", "10");
		}

		/// <summary>Runs a menu handler whose file dialog is answered with fileName; returns the messages shown.</summary>
		System.Collections.Generic.List<string> Choose(string handler, string fileName)
		{
			using (var modal = new Modal { FileName = fileName })
			{
				Run(handler);
				return modal.Messages;
			}
		}

		/// <summary>
		/// Solution numbers the unknowns from 1.
		/// </summary>
		Complex Solution(int i)
		{
			return Get<ComplexEquation>("cEquationMatrix").Solution(i);
		}

		string Status
		{
			get { return Get<Label>("lblStatus").Text; }
		}

		[Fact]
		public void StartsWithFourACEquations()
		{
			Assert.StartsWith("AC Circuit-Analysis with Kirchhoff-Equations (", form.Text);
			// Four unknowns give five grid columns, the last one holding the right-hand side.
			Assert.Equal(4, Get<int>("n"));
			Assert.Equal(5, Get<DataGridView>("gridAVar").ColumnCount);
		}

		[Fact]
		public void SpinBoxAddsAndRemovesAnUnknownBeforeTheRightHandSide()
		{
			var spin = Get<NumericUpDown>("spinNumber");
			var grid = Get<DataGridView>("gridAVar");
			// Adding an unknown inserts I5 before r.S., and the r.S. column's name moves on to x6.
			// Removing two leaves three unknowns and three rows in the other grids.
			spin.UpButton();
			Assert.Equal(new[] { "I1", "I2", "I3", "I4", "I5", "r.S." }, grid.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText));
			Assert.Equal("x6", grid.Columns[5].Name);
			Assert.Equal(5, Get<DataGridView>("gridA").RowCount);
			spin.DownButton();
			spin.DownButton();
			Assert.Equal(new[] { "I1", "I2", "I3", "r.S." }, grid.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText));
			Assert.Equal(3, Get<DataGridView>("gridX").RowCount);

			// A 1×1 grid can lose its last row and column without throwing.
			var single = new Grid(new DataGridView());
			single.Create(1, 1);
			single.DeleteRowAndColumn();
		}

		[Fact]
		public void SymmetricMatrixMirrorsEditedCellsWithNumbersInRectangularForm()
		{
			var grid = Get<DataGridView>("gridAVar");
			// Edit takes the column, then the row. While the symmetric box is off, the mirrored
			// cell stays 0.
			Assert.True(Edit(grid, 1, 0, "Z1+Z2"));
			Assert.Equal("0", grid[0, 1].Value);

			Get<CheckBox>("checkBoxSymmetric").Checked = true;
			// Once the box is checked, each edit is copied to the transposed cell, and numbers are
			// rewritten as re + j im. The right-hand-side column (4) has no mirror.
			Assert.True(Edit(grid, 2, 0, "Z3"));
			Assert.Equal("Z3", grid[0, 2].Value);
			Assert.True(Edit(grid, 3, 1, "3+4i"));
			Assert.Equal("3 + j 4", ((string)grid[1, 3].Value).Trim());
			Assert.True(Edit(grid, 2, 2, "Z4"));
			Assert.True(Edit(grid, 4, 0, "U1"));

			// New clears the symmetric box, so edits are no longer mirrored.
			Run("menuItemNew_Click");
			Assert.True(Edit(grid, 0, 1, "R5"));
			Assert.Equal("0", grid[1, 0].Value);
		}

		[Fact]
		public void CreateVariableListTakesTheNamesOfTheFormulas()
		{
			EnterMatrix(TwoMeshes);
			Run("btnCreateParameters_Click");
			// The parameter grid lists each name found in the formulas once, in sorted order.
			Assert.Equal(new[] { "R1", "R2", "R3", "U1" }, Get<DataGridView>("gridVariables").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));
		}

		[Fact]
		public void AdmittanceModeMapsYGBToZRXAndShowsValuesTimesThousand()
		{
			// In admittance mode Y, G and B are written as 1/Z, 1/R and 1/X. The parameters are
			// therefore created under Z, R and X names, G2 is kept as the variable 1/R2, and the
			// unknowns become V1 and V2.
			Get<CheckBox>("checkBoxAdmittanceMode").Checked = true;
			EnterMatrix(new[] { "Y1+G2", "-G2", "I1" }, new[] { "-G2", "G2+B3", "0" });
			Run("btnCreateParameters_Click");
			Assert.Equal(new[] { "I1", "R2", "X3", "Z1" }, Get<ValueList>("parameters").GetNames().OrderBy(s => s));
			var variables = Get<ValueList>("variables");
			Assert.Equal("1/R2", variables["G2"].Formula);
			Assert.Equal(new[] { "V1", "V2", "r.S." }, Get<DataGridView>("gridA").Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText));

			// R2 = 400 puts -G2 = -0.0025 into the matrix, which the grid shows multiplied by 1000
			// as -2.5.
			SetParameter("R2", "400");
			Run("btnParseFormulas_Click");
			Assert.Equal(-0.0025, Get<ComplexEquation>("cEquationMatrix")[1, 2].Re, 9);
			Assert.Equal("-2.5+j0", Cell("gridA", 1, 0));
		}

		[Fact]
		public void ParameterValuesAreCheckedWhenEdited()
		{
			EnterTwoMeshes();
			Assert.Equal(200, Get<ValueList>("parameters")["R2"].Re);

			var grid = Get<DataGridView>("gridVariables");
			using (var modal = new Modal())
			{
				// Text that is not a number is refused, and the edit is cancelled. A value typed
				// for a renamed row is accepted by the grid but reported as an unknown parameter,
				// and R1 keeps its value of 100.
				Assert.False(Edit(grid, 1, 0, "12x"));
				grid.CancelEdit();
				grid[0, 3].Value = "U9";
				Assert.True(Edit(grid, 1, 3, "5"));
				Assert.Equal(new[] { ": Cell value has incorrect number format!", ": Unknown parameter name!" }, modal.Messages);
			}
			Assert.Equal(100, Get<ValueList>("parameters")["R1"].Re);
		}

		[Fact]
		public void DeleteOneParameterThenAll()
		{
			EnterTwoMeshes();
			var grid = Get<DataGridView>("gridVariables");
			// The grid is sorted, while the list keeps the order of first appearance (R1, R2, U1,
			// R3). Deleting grid row 1 therefore removes R2.
			grid.CurrentCell = grid[0, 1];
			Run("parameterMenuItemDelete_Click");
			Assert.Equal(new[] { "R1", "U1", "R3" }, Get<ValueList>("parameters").GetNames());
			Run("parameterMenuItemDeleteAll_Click");
			Assert.Equal(0, grid.RowCount);
			Assert.Equal(0, Get<ValueList>("parameters").Count);
		}

		[Fact]
		public void EvaluateCollectsParserErrorsInOneMessage()
		{
			// "R1+", "(2", "R9" and "1k" fail while Ln(1) does not. All the failures come in one
			// message, with cells named "Zelle row,column" counted from 1.
			EnterMatrix(new[] { "R1+", "1", "(2" }, new[] { "R9", "1k", "Ln(1)" });
			using (var modal = new Modal())
			{
				Run("btnParseFormulas_Click");
				var message = Assert.Single(modal.Messages);
				Assert.StartsWith("Parser Errors: Zelle 1,1", message);
				Assert.Contains("Zelle 1,3", message);
				Assert.Contains("Undefined variable \"R9\"", message);
				Assert.Contains("\"1k\" is not a valid identifier", message);
				Assert.DoesNotContain("Zelle 2,3", message);
			}
		}

		[Fact]
		public void SolveShowsTheCurrentsAndResetBringsBackTheSystem()
		{
			EnterTwoMeshes();
			Run("btnParseFormulas_Click");
			// After parsing, R1+R2 gives 300.
			Assert.Equal("300+j0", Cell("gridA", 0, 0));
			Run("btnSolve_Click");
			Assert.Equal("Solved!", Status);
			// The determinant is 300·500 - 200·200 = 110000, so I1 = 10·500/110000 = 10/220 and I2
			// = 200·10/110000 = 4/220.
			Assert.Equal(10.0 / 220, Solution(1).Re, 9);
			Assert.Equal(4.0 / 220, Solution(2).Re, 9);
			// gridX holds the name, then the value, in each row. After solving, gridA shows the
			// reduced matrix with 1 on its diagonal.
			Assert.Equal("I1", Cell("gridX", 0, 0));
			Assert.Equal("(0.0455+j0)A=0.0455A/0.0°", Cell("gridX", 1, 0));
			Assert.Equal("1+j0", Cell("gridA", 0, 0));

			// Reset puts back the parsed matrix and the right-hand side of 10.
			Run("btnReset_Click");
			Assert.Equal("300+j0", Cell("gridA", 0, 0));
			Assert.Equal("10+j0", Cell("gridA", 2, 0));
			Assert.Equal("Original system of equations", Status);
		}

		[Fact]
		public void SolveAComplexSystem()
		{
			EnterMatrix(new[] { "Z1", "1", "U1" }, new[] { "-1", "Z1~", "0" });
			Run("btnCreateParameters_Click");
			SetParameter("Z1", "100+j100");
			SetParameter("U1", "10;90");
			Run("btnParseFormulas_Click");
			Run("btnSolve_Click");
			// Z1·x1 + x2 = U1, -x1 + conj(Z1)·x2 = 0
			var z1 = new Complex(100, 100);
			var x2 = Solution(2);
			// The second row gives x1 = conj(Z1)·x2, and putting that into the first gives
			// (|Z1|²+1)·x2 = U1. With |Z1|² = 20000 and U1 = 10;90 = j10, this yields |x2| =
			// 10/20001.
			var x1 = ~z1 * x2;
			Assert.Equal(0, (z1 * x1 + x2 - new Complex(0, 10)).Abs, 9);
			Assert.Equal(10.0 / 20001, x2.Abs, 9);
		}

		[Fact]
		public void SolveReportsDependentEquations()
		{
			// The second row is twice the first, so only one equation is independent, and Reset
			// still restores the parsed values.
			EnterMatrix(new[] { "1", "2", "3" }, new[] { "2", "4", "6" });
			Run("btnParseFormulas_Click");
			Run("btnSolve_Click");
			Assert.Equal("Error: There are only 1 indpendent equations!", Status);
			Run("btnReset_Click");
			Assert.Equal("2+j0", Cell("gridA", 1, 0));
		}

		[Fact]
		public void EditUnknownsNamesThroughTheDialog()
		{
			// Commas, semicolons and spaces all separate the names. Solve then runs directly, and
			// each solution carries its new name.
			using (new Modal { Value = "Ia, Ib; Ic ,Id" })
				Run("menuItemEditUnknownsNames_Click");
			Assert.Equal(new[] { "Ia", "Ib", "Ic", "Id", "r.S." }, Get<DataGridView>("gridAVar").Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText));
			Assert.Equal("Ic", Cell("gridX", 0, 2));
			Run("btnSolve_Click");
			Assert.Equal("Ib", Solution(2).Name);

			// Cancel leaves the names unchanged.
			using (new Modal { Value = "A, B", Result = DialogResult.Cancel })
				Run("menuItemEditUnknownsNames_Click");
			Assert.Equal("Ia", Get<DataGridView>("gridA").Columns[0].HeaderText);
		}

		[Fact]
		public void DCModeShowsRealValuesInTheTitleAndGrids()
		{
			EnterMatrix(new[] { "Z1", "1", "U1" }, new[] { "-1", "Z1", "0" });
			Run("btnCreateParameters_Click");
			SetParameter("Z1", "100+j100");
			// DC mode turns the static RealValues on, so Z1 = 100+j100 shows only its real part.
			// Switched off again, it shows the polar form, |Z1| = 141.42 at 45°.
			Get<CheckBox>("checkBoxDCMode").Checked = true;
			Assert.StartsWith("DC Circuit-Analysis with Kirchhoff-Equations (", form.Text);
			Assert.True(Complex.RealValues);
			Assert.Equal("100Ω", Cell("gridVariables", 1, 1));
			Get<CheckBox>("checkBoxDCMode").Checked = false;
			Assert.Equal("141.42Ω/45.0°", Cell("gridVariables", 1, 1));
		}

		[Fact]
		public void NewBringsBackTheStartState()
		{
			EnterTwoMeshes();
			Get<CheckBox>("checkBoxAdmittanceMode").Checked = true;
			Run("menuItemNew_Click");
			// New resets the size, the parameters, the mode boxes, the matrix and the names.
			Assert.Equal(4, Get<int>("n"));
			Assert.Equal(0, Get<ValueList>("parameters").Count);
			Assert.False(Get<CheckBox>("checkBoxAdmittanceMode").Checked);
			Assert.Equal("1", Cell("gridAVar", 0, 0));
			Assert.Equal("I1", Get<DataGridView>("gridAVar").Columns[0].HeaderText);
		}

		[Fact]
		public void OpenADCFileOfVersion12AndSolve()
		{
			// More equations than shown and fewer names than columns: the names are padded.
			Assert.Empty(Choose("mnuItemOpen_Click", WriteFile("five.khg", "FileVersion;1.2\nn;5\nDCMode;1\nSolutionNames;Ia;Ib\nEquations\n")));
			// Here even the right-hand-side column takes a padded name, x6.
			Assert.Equal(new[] { "Ia", "Ib", "x3", "x4", "x5", "x6" }, Get<DataGridView>("gridAVar").Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText));

			// Version 1.2 uses keyword lines, a # line before them is a comment, and the
			// parameters follow Variables as name;value lines.
			var path = WriteFile("dc.khg", "# three meshes\nFileVersion;1.2\nn;3\nDCMode;1\nSolutionNames;Ia;Ib;Ic;r.S.\nEquations\n" +
				"R1+R2; -R2; 0; U1\n-R2; R2+R3+R4; -R4; 0\n0; -R4; R4+R5; 0\nVariables\nR1;100\nR2;100\nR3;100\nR4;100\nR5;100\nU1;10;0\n");
			Assert.Empty(Choose("mnuItemOpen_Click", path));
			Assert.True(Get<CheckBox>("checkBoxDCMode").Checked);
			Assert.Equal(3, Get<NumericUpDown>("spinNumber").Value);
			Assert.Equal("Ib", Get<DataGridView>("gridAVar").Columns[1].HeaderText);
			Run("btnParseFormulas_Click");
			Run("btnSolve_Click");
			Assert.Equal("Solved!", Status);
			// 200·Ia - 100·Ib = 10, -100·Ia + 300·Ib - 100·Ic = 0, -100·Ib + 200·Ic = 0
			Assert.Equal(0.0625, Solution(1).Re, 9);
			Assert.Equal(0.025, Solution(2).Re, 9);
			Assert.Equal(0.0125, Solution(3).Re, 9);
		}

		[Fact]
		public void OpenAnAdmittanceFileOfVersion12KeepsItsNames()
		{
			// Each admittance is 1/100, so 0.02·Ua - 0.01·Ub = 1 and -0.01·Ua + 0.02·Ub = 0, which
			// give Ub = 100/3 and Ua = 200/3. The names from the file are kept.
			var path = WriteFile("y.khg", "FileVersion;1.2\nn;2\nAdmittanceMode;1\nSolutionNames;Ua;Ub;r.S.\nEquations\n" +
				"Y1+Y2; -Y2; I1\n-Y2; Y2+Y3; 0\nVariables\nZ1;100\nZ2;100\nZ3;100\nI1;1\n");
			Choose("mnuItemOpen_Click", path);
			Assert.True(Get<CheckBox>("checkBoxAdmittanceMode").Checked);
			Assert.Equal(new[] { "Ua", "Ub", "r.S." }, Get<DataGridView>("gridA").Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText));
			Run("btnParseFormulas_Click");
			Run("btnSolve_Click");
			Assert.Equal("Ua", Solution(1).Name);
			Assert.Equal(200.0 / 3, Solution(1).Re, 9);
		}

		[Fact]
		public void OpenRejectsFilesOfUnknownStructure()
		{
			// Each file gives one message: an unknown version, a count line that is not a number,
			// and a version 1.2 file with an empty Equations section.
			foreach (var text in new[] { "# only\nFileVersion;2.0\n", "FileVersion;1.1\nAdmittanceMode;0\nSymmetricMatrix;0\nDCMode;0\nfour\n", "FileVersion;1.2\nEquations\n" })
			{
				var message = Assert.Single(Choose("mnuItemOpen_Click", WriteFile("bad.khg", text)));
				Assert.StartsWith("Error during reading data values from file!: ", message);
				if (text.Contains("2.0")) Assert.Contains("The structure of the file is not correct!", message);
			}
		}

		[Fact]
		public void SaveThenOpenKeepsCommentsModesAndComplexParameters()
		{
			// Version 1.1 is positional: comment lines, the version, three mode flags, n, the
			// names, n rows, a parameter count, then parameters in magnitude;degrees. So U1 =
			// 10;90 has Im = 10.
			var path = WriteFile("in.khg", "# first\n# second\nFileVersion;1.1\nAdmittanceMode;0\nSymmetricMatrix;1\nDCMode;0\n2\nI1; I2; r.S.\n" +
				"Z1+R2; -R2; U1\n-R2; R2+Z3; 0\n4\nR2;100\nU1;10;90\nZ1;14.142;45\nZ3;5\n");
			Choose("mnuItemOpen_Click", path);
			Assert.Equal(10, Get<ValueList>("parameters")["U1"].Im, 9);
			Assert.True(Get<CheckBox>("checkBoxSymmetric").Checked);

			var saved = Path.Combine(dir, "out.khg");
			// Saving writes back version 1.1 with its comment lines. After reopening, Z1 = 14.142
			// at 45° comes back as 10+j10 to three places.
			Choose("mnuItemSave_Click", saved);
			var lines = File.ReadAllLines(saved);
			Assert.Equal(new[] { "# first", "# second", "FileVersion;1.1", "AdmittanceMode;0", "SymmetricMatrix;1", "DCMode;0", "2", "I1; I2; r.S.", "Z1+R2; -R2; U1" }, lines.Take(9));

			Run("menuItemNew_Click");
			Choose("mnuItemOpen_Click", saved);
			var z1 = Get<ValueList>("parameters")["Z1"];
			Assert.Equal(10, z1.Re, 3);
			Assert.Equal(10, z1.Im, 3);
			Assert.Equal("R2+Z3", Cell("gridAVar", 1, 1));
			Assert.Equal("# first", Get<System.Collections.Generic.List<string>>("commentLines")[0]);
		}

		[Fact]
		public void SaveOfANewSystemWritesTheFileNameAsComment()
		{
			var saved = Path.Combine(dir, "new.khg");
			Choose("mnuItemSave_Click", saved);
			// A new system's saved file starts with its own file name as a comment.
			Assert.Equal("# new.khg", File.ReadLines(saved).First());
		}

		[Fact]
		public void ACCalcExportWritesParametersAndSolutions()
		{
			EnterTwoMeshes();
			Run("btnParseFormulas_Click");
			Run("btnSolve_Click");
			var export = Path.Combine(dir, "results.ac");
			Choose("mnuItemAcExport_Click", export);
			// I1 = 10/220 and I2 = 4/220 are written to six significant digits, and the parameters
			// keep their list order.
			Assert.Equal(new[] { "FileVersion;1.2", "Frequency;50", "ElementList;ReadOnly", "R1;100;0", "R2;200;0", "U1;10;0", "R3;300;0",
				"Formulas", "I1 = 0.0454545;0", "I2 = 0.0181818;0", "DiagramData", "1;1", "Image", "" }, File.ReadAllLines(export));
		}

		string WriteImage(string name, Color color, int width)
		{
			var path = Path.Combine(dir, name);
			// A bitmap, width × 200, filled with one color and saved as PNG.
			using (var bmp = new Bitmap(width, 200))
			{
				using (var g = Graphics.FromImage(bmp)) g.Clear(color);
				bmp.Save(path, System.Drawing.Imaging.ImageFormat.Png);
			}
			return path;
		}

		[Fact]
		public void LoadImageShowsItInItsOwnWindow()
		{
			// A second load reuses the open window. Closing it clears the field, and a file that
			// is not an image reports an error and opens no window.
			Choose("mnuItemLoadImage_Click", WriteImage("a.png", Color.Red, 300));
			var window = Get<FormImage>("imageForm");
			Assert.True(window.Visible);
			Assert.Equal(300, window.CircuitImage.Width);

			Choose("mnuItemLoadImage_Click", WriteImage("b.png", Color.Blue, 400));
			Assert.Same(window, Get<FormImage>("imageForm"));
			Assert.Equal(400, window.CircuitImage.Width);

			window.Close();
			Assert.Null(Get<FormImage>("imageForm"));
			Assert.StartsWith("Error during loading image!", Assert.Single(Choose("mnuItemLoadImage_Click", WriteFile("c.png", "no image"))));
			Assert.Null(Get<FormImage>("imageForm"));

			// A failed load clears the field while its window stays open; closing that window then throws nothing.
			Choose("mnuItemLoadImage_Click", WriteImage("d.png", Color.Red, 300));
			window = Get<FormImage>("imageForm");
			Choose("mnuItemLoadImage_Click", WriteFile("e.png", "no image"));
			Assert.True(window.Visible);
			window.Close();
			Choose("mnuItemLoadImage_Click", WriteImage("f.png", Color.Blue, 500));
			Assert.NotSame(window, Get<FormImage>("imageForm"));
			Assert.True(Get<FormImage>("imageForm").Visible);
		}

		[Fact]
		public void PrintPutsAWideImageOnASecondPage()
		{
			EnterTwoMeshes();
			Run("btnParseFormulas_Click");
			Run("btnSolve_Click");
			Choose("mnuItemLoadImage_Click", WriteImage("wide.png", Color.Red, 600));

			using (var page = new Bitmap(850, 1100))
			using (var g = Graphics.FromImage(page))
			{
				g.Clear(Color.White);
				// An 850 × 1100 page with margins of 50. The first call leaves the wide image for
				// a second page.
				var e = new PrintPageEventArgs(g, new Rectangle(50, 50, 750, 1000), new Rectangle(0, 0, 850, 1100), null);
				Run("printDocument_PrintPage", null, e);
				Assert.True(e.HasMorePages);
				// Opaque white is -1 as a signed ARGB value, the largest opaque value, so a
				// different minimum means something was drawn on row 45, above the top margin.
				Assert.NotEqual(Color.White.ToArgb(), Enumerable.Range(0, 800).Select(x => page.GetPixel(x, 45).ToArgb()).Min());
				Assert.NotEqual(Color.Red.ToArgb(), page.GetPixel(100, 100).ToArgb());

				// The second call draws the red image inside the margins and ends the job.
				g.Clear(Color.White);
				Run("printDocument_PrintPage", null, e);
				Assert.False(e.HasMorePages);
				Assert.Equal(Color.Red.ToArgb(), page.GetPixel(100, 100).ToArgb());
			}
		}

		[Fact]
		public void ShowHelpReportsThatNoBrowserIsThere()
		{
			var path = Environment.GetEnvironmentVariable("PATH");
			// With PATH pointing at the test folder no browser is found. The finally block
			// restores PATH even if the assert fails.
			Environment.SetEnvironmentVariable("PATH", dir);
			try
			{
				using (var modal = new Modal())
				{
					Run("menuItemShowHelp_Click");
					Assert.StartsWith("Web-Help - Could not find/open Helpfile!: ", Assert.Single(modal.Messages));
				}
			}
			finally { Environment.SetEnvironmentVariable("PATH", path); }
		}

		[Fact]
		public void ExitClosesTheWindow()
		{
			bool closed = false;
			// FormClosed firing shows that the handler closed the form.
			form.FormClosed += (s, e) => closed = true;
			Run("mnuItemClose_Click");
			Assert.True(closed);
		}
	}
}
