/*
 * Wraps a DataGridView as an n-by-m matrix editor whose last column is the beige right-hand side,
 * with cells addressed by 1-based row i and column j. Create builds the columns and rows and can
 * fill an identity pattern. AddRowAndColumn, DeleteRowAndColumn, AddRow and DeleteRow resize the
 * grid afterwards and adjust the n and m counters. Each user edit goes through
 * grid_CellValidating, which parses the text as a Complex and rewrites it in ReIm form or cancels
 * the edit with a message. grid_CellValidated then mirrors the value across the diagonal when
 * SymmetricMatrix is set.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using ComplexParser;

namespace KirchhoffGauss
{
    public class Grid
    {
        DataGridView grid;
        /// <summary>
        /// GetValue and SetValue bound their indices by these counters, so every resize has to keep
        /// them equal to the grid's row and column counts, with m including the right-hand column.
        /// </summary>
        int n, m; //число строк и столбцов

        bool formulaCells = true; //признак того, что ячейки задаются формулами

        //устанавливается при помощи свойства
        public bool FormulaCells
        {
            get { return formulaCells; }
            set { formulaCells = value; }
        }

        /// <summary>
        /// When set, grid_CellValidated copies each off-diagonal edit to its transposed cell.
        /// </summary>
        bool symmetricMatrix;
        public bool SymmetricMatrix
        {
            get { return symmetricMatrix; }
            set { symmetricMatrix = value; }
        }

        public Grid(DataGridView grid)
        {
            this.grid = grid;

            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.AllowUserToOrderColumns = false;

            // Validating fires before Validated, so the mirrored value is the one
            // grid_CellValidating has already stored.
            grid.CellValidating += new DataGridViewCellValidatingEventHandler(grid_CellValidating);
            grid.CellValidated += new DataGridViewCellEventHandler(grid_CellValidated);
        }

        //применяем симметрию
        void grid_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            int column = e.ColumnIndex;
            int row = e.RowIndex;

            //проверяем подтверждение правильности ввода формулы в ячейку и делаем ее значение симметричным, если это подтверждено
            if (!grid[column, row].IsInEditMode)
                return;

            // The diagonal and the last column are skipped; e.g. an edit at column 2, row 0 is
            // copied to column 0, row 2.
            if (symmetricMatrix && column < grid.ColumnCount - 1 && column != row)
                grid[row, column].Value = grid[column, row].Value;
        }

        //здесь производится ввод выражений и преобразование их в значения
        void grid_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            int column = e.ColumnIndex;
            int row = e.RowIndex;
            // Only edits typed in the cell editor are processed; values set from code bypass
            // parsing.
            if (!grid[column, row].IsInEditMode)
                return;

            Complex t;
            bool tr = true;
            string error = "";

            string text = e.FormattedValue.ToString();
            // Every value that parses is stored in ReIm form, so the cell shows normalised complex
            // text instead of what was typed.
            FormatFlags flags = FormatFlags.ReIm;
            // With formula cells, text that does not parse is kept as typed and no error is
            // raised; otherwise only parsable numbers are accepted.
            if (formulaCells)
            {
                error = "Syntax error!";
                Complex tt;
                if (!Complex.TryParse(text, out tt))
                    grid[column, row].Value = text;
                else
                {
                    tr = Complex.TryParse(text, out tt);
                    if (tr)
                        grid[column, row].Value = tt.ToString(flags);
                    else
                        error = "Cell value has incorrect number format!";
                }
            }
            else
            {
                tr = Complex.TryParse(text, out t);
                if (tr)
                    grid[column, row].Value = t.ToString(flags);
                else
                    error = "Cell value has incorrect number format!";
            }

            // Cancelling keeps the editor open until the text is corrected; on success RefreshEdit
            // shows the reformatted Value in the open editor.
            if (!tr)
            {
                MessageBox.Show(error);
                e.Cancel = true;
            }
            else
                grid.RefreshEdit();
        }

        /// <summary>
        /// Maps 1-based (i, j) to the grid's (column, row) indexer, e.g. GetValue(2, 3) reads
        /// grid[2, 1]; indices outside n and m give an empty string.
        /// </summary>
        public string GetValue(int i, int j)
        {
            if (i > 0 && i <= n && j > 0 && j <= m)
                return (string)grid[j - 1, i - 1].Value;
            else
                return "";
        }

        /// <summary>
        /// Writes outside n and m are ignored.
        /// </summary>
        public void SetValue(int i, int j, string value)
        {
            if (i > 0 && i <= n && j > 0 && j <= m)
                grid[j - 1, i - 1].Value = value;
        }

        public void Create(int n, int m, bool init = false)
        {
            this.n = n;
            this.m = m;

            grid.Rows.Clear();
            grid.Columns.Clear();

            int i, j;
            DataGridViewTextBoxColumn clmn = null;
            // The loop leaves clmn on the last column, which becomes the right-hand side, so m
            // must be at least 1.
            for (j = 1; j <= m; j++)
            {
                clmn = CreateColumn(j);
                clmn.SortMode = DataGridViewColumnSortMode.NotSortable;
                grid.Columns.Add(clmn);
            }
            clmn.HeaderText = "rechte S.";
            clmn.DefaultCellStyle.BackColor = Color.Beige;

            for (i = 0; i < n; i++)
                grid.Rows.Add();

            grid.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // j runs over all m columns, so for n=2, m=3 the rows become "1 0 0" and "0 1 0",
            // including the right-hand column.
            if (init)
            {
                for (i = 0; i < n; i++)
                    for (j = 0; j < m; j++)
                        grid[j, i].Value = i == j ? "1" : "0";
            }
        }

        /// <summary>
        /// Columns are named x1, x2 and so on from their 1-based index.
        /// </summary>
        DataGridViewTextBoxColumn CreateColumn(int j)
        {
            string name = String.Format("x{0:d}", j);
            return new DataGridViewTextBoxColumn()
            {
                HeaderText = name,
                Name = name,
                Width = 80,
                DefaultCellStyle = { Alignment = DataGridViewContentAlignment.MiddleRight }
            };
        }

        public void SetColumnWidth(int j, int width)
        {
            // j is 1-based, and only its upper bound is checked, so callers must pass at least 1.
            if (j > grid.Columns.Count)
                return;

            grid.Columns[j - 1].Width = width;
        }

        public void SetColumnBackGround(int j, Color color)
        {
            if (j > grid.Columns.Count)
                return;

            grid.Columns[j - 1].DefaultCellStyle.BackColor = color;
        }

        public void SetColumnHeaderText(int j, string text)
        {
            if (j > grid.Columns.Count)
                return;

            grid.Columns[j - 1].HeaderText = text;
        }

        public void SetColumnHeadersText(string[] text)
        {
            // Stops at whichever is shorter, the array or the column list.
            for (int j = 0; j < text.Length && j < grid.Columns.Count; j++)
                grid.Columns[j].HeaderText = text[j];
        }

        public void HighlightCell(int i, int j)
        {
            // A cell style colour overrides the column default until ResetCellBackground clears
            // it.
            grid[j - 1, i - 1].Style.BackColor = Color.Red;
        }

        public void ResetCellBackground(int i, int j)
        {
            // Empty lets the column's back colour show again, e.g. beige in the right-hand column.
            grid[j - 1, i - 1].Style.BackColor = Color.Empty;
        }

        //добавление строки и столбца
        public void AddRowAndColumn()
        {
            int curCol = grid.Columns.Count;
            // The previous last column loses its beige before the new column takes the
            // right-hand-side role.
            if (curCol > 0)
                grid.Columns[curCol - 1].DefaultCellStyle.BackColor = Color.White;
            DataGridViewTextBoxColumn clmn = CreateColumn(curCol + 1);
            clmn.DefaultCellStyle.BackColor = Color.Beige;
            grid.Columns.Add(clmn);
            m++;

            for (int i = 0; i < n; i++)
                grid[m - 1, i].Value = "0";

            // AddRow increments n and zero-fills the new row across all m columns, including the
            // one just added.
            AddRow();

            // Columns share the grid width minus a 50-pixel margin; e.g. width 450 with m=4 gives
            // 100 pixels each.
            int width = (grid.Width - 50) / m;
            for (int j = 0; j < m; j++)
                grid.Columns[j].Width = width;
        }

        //удаление строки и столбца
        public void DeleteRowAndColumn() 
        {
            int curRow = grid.Rows.Count;
            grid.Rows.RemoveAt(curRow - 1);
            m--;

            int curColumn = grid.Columns.Count;
            grid.Columns.RemoveAt(curColumn - 1);
            n--;

            // Math.Max avoids dividing by zero once m reaches 0.
            int width = (grid.Width - 50) / Math.Max(m, 1);
            for (int j = 0; j < m; j++)
                grid.Columns[j].Width = width;
        }

        //добавление строки
        public void AddRow() 
        {
            // The row is added before n grows, so that index n-1 exists when it is zero-filled.
            grid.Rows.Add();
            n++;
            for (int j = 0; j < m; j++)
                grid[j, n-1].Value = "0";
        }

        //удаление строки
        public void DeleteRow() 
        {
            // Removes the last row by the tracked count n, which must match grid.Rows.Count.
            grid.Rows.RemoveAt(n - 1);
            n--;
        }
    }
}
