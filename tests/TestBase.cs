using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace KirchhoffGauss.Tests
{
	/// <summary>
	/// Creates and shows FormMain as Program does and runs its private handlers as a click runs them.
	/// </summary>
	public abstract class FormTest : IDisposable
	{
		protected readonly FormMain form = new FormMain();
		protected readonly string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

		protected FormTest()
		{
			Directory.CreateDirectory(dir);
			form.Show();
		}

		protected object Run(string handler, params object[] args)
		{
			var m = typeof(FormMain).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance);
			try { return m.Invoke(form, args.Length == 0 && m.GetParameters().Length == 2 ? new object[] { form, EventArgs.Empty } : args); }
			catch (TargetInvocationException ex) { throw ex.InnerException; }
		}

		protected T Get<T>(string field)
		{
			return (T)typeof(FormMain).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}

		/// <summary>Types text into a cell and leaves it as the user does; false when the grid keeps the edit.</summary>
		protected static bool Edit(DataGridView grid, int column, int row, string text)
		{
			grid.CurrentCell = grid[column, row];
			grid.BeginEdit(true);
			grid.EditingControl.Text = text;
			return grid.EndEdit();
		}

		protected void EnterMatrix(params string[][] rows)
		{
			var spin = Get<NumericUpDown>("spinNumber");
			while (spin.Value > rows.Length) spin.DownButton();
			while (spin.Value < rows.Length) spin.UpButton();
			var grid = Get<DataGridView>("gridAVar");
			for (int i = 0; i < rows.Length; i++)
				for (int k = 0; k < rows[i].Length; k++) grid[k, i].Value = rows[i][k];
		}

		protected void SetParameter(string name, string value)
		{
			var grid = Get<DataGridView>("gridVariables");
			int row = grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == name).Index;
			Assert.True(Edit(grid, 1, row, value));
		}

		protected string Cell(string grid, int column, int row)
		{
			return (string)Get<DataGridView>(grid)[column, row].Value;
		}

		protected string WriteFile(string name, string text)
		{
			var path = Path.Combine(dir, name);
			File.WriteAllText(path, text);
			return path;
		}

		public void Dispose()
		{
			form.Dispose();
			Directory.Delete(dir, true);
		}
	}

	/// <summary>
	/// Answers the modal dialogs that a handler opens, from a timer that runs in their message loop:
	/// a file dialog gets FileName, a DialogBox gets Value and Result, and a message box is closed,
	/// its caption and text kept in Messages.
	/// </summary>
	public sealed class Modal : IDisposable
	{
		public readonly List<string> Messages = new List<string>();
		public string FileName;
		public string Value;
		public DialogResult Result = DialogResult.OK;
		readonly Timer timer = new Timer { Interval = 50 };

		public Modal()
		{
			timer.Tick += Answer;
			timer.Start();
		}

		void Answer(object sender, EventArgs e)
		{
			foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
			{
				if (f is DialogBox box)
				{
					if (Value != null) box.Value = Value;
					box.DialogResult = Result;
				}
				else if (f.GetType().Name == "MessageBoxForm")
				{
					var text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
					Messages.Add(f.Text + ": " + text.GetValue(f));
					f.Close();
				}
				else if (f.GetType().Name == "DialogForm")
				{
					f.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = FileName;
					f.Controls.OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
				}
			}
		}

		public void Dispose()
		{
			timer.Dispose();
		}
	}
}
