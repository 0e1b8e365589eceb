/*
 * Loads each section and key of the colour table from Program.ColorsINI into the grid, using the
 * table's default when a key is absent, and paints a swatch cell in that colour. A double click
 * opens a colour dialog on a row and, when confirmed, replaces that row's value. Save writes every
 * row back. The grid rows are the only working state: the value cell holds the colour as a decimal
 * Color.ToArgb string, which Load creates, the double click replaces and Save writes unchanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ClassLibrary1;
using Weldano;

namespace ABM_6.Setting
{
    /// <summary>
    /// The colours of the screens, kept in Colors.ini beside the program as signed ARGB
    /// integers (Color.ToArgb), where AmiTheme2016 reads them each time a screen opens. A
    /// double click on a colour picks a new one; Save writes them all.
    /// </summary>
    public partial class ThemeColor : Form
    {
        /// <summary>
        /// Built in each catch block from the form name, the method name and the exception, then
        /// shown to the user and written to the exception log.
        /// </summary>
        private string LogMessage;

        // The sections and keys the theme reads, with the value it takes when a key is absent.
        static readonly string[,] ColorKeys = {
            { "Form", "BackColor", "-986896" }, { "Form", "ForeColor", "-16777216" },
            { "Header", "BackColor", "-14774017" }, { "Header", "ForeColor", "-1" },
            { "SubHeader", "ForeColor", "-16777216" },
            { "Footer", "BackColor", "-986896" }, { "Footer", "ForeColor", "-16777216" },
            { "Label0", "BackColor", "-986896" }, { "Label0", "ForeColor", "-16777216" },
            { "Text0", "BackColor", "-1" }, { "Text0", "ForeColor", "-16777216" },
            { "Button", "BackColor", "-986896" }, { "Button", "ForeColor", "-16777216" },
            { "Focus", "BackColor", "-6440469" }, { "Focus", "ForeColor", "-16777216" },
            { "GridView", "BackColor", "-1" }, { "GridView", "ForeColor", "-16777216" },
            { "GridView", "AlternateColor", "-1" },
            { "GridView", "HeaderBackColor", "-2562824" }, { "GridView", "HeaderForeColor", "-16777216" },
            { "GridView", "LastRowBackColor", "-2562824" }, { "GridView", "LastRowForeColor", "-16777216" },
            { "GridView", "selectionBackColor", "-2562824" }, { "GridView", "selectionForeColor", "-16777216" }
        };

        public ThemeColor()
        {
            InitializeComponent();
        }

        private void ThemeColor_Load(object sender, EventArgs e)
        {
            try
            {
                // Themes the editor itself with the colours currently saved, before the grid is
                // filled.
                AmiTheme2016.ApplyTheme(this);
                // Clearing first means a repeated Load does not add a second set of rows.
                dgvColor.Rows.Clear();
                for (int i = 0; i < ColorKeys.GetLength(0); i++)
                {
                    // A missing key yields the third column of the table; for example "-16777216"
                    // is 0xFF000000, which is alpha 255 with zero red, green and blue, so opaque
                    // black. A value that is not an integer throws here and goes to the catch,
                    // leaving only the rows already added.
                    int argb = int.Parse(INIAccess.INIRead(Program.ColorsINI, ColorKeys[i, 0], ColorKeys[i, 1], ColorKeys[i, 2]));
                    // Rows.Add returns the new row's index, which the next line uses to colour
                    // that row's swatch.
                    int r = dgvColor.Rows.Add(ColorKeys[i, 0], ColorKeys[i, 1], argb.ToString());
                    dgvColor.Rows[r].Cells["colColor"].Style.BackColor = Color.FromArgb(argb);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dgvColor_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // A double click on the column header gives row index -1, which has no colour to
                // edit.
                if (e.RowIndex < 0)
                    return;
                DataGridViewRow row = dgvColor.Rows[e.RowIndex];
                // Opens the dialog on the row's current colour rather than on the dialog's
                // previous choice.
                colorDialog1.Color = Color.FromArgb(int.Parse(row.Cells["colValue"].Value.ToString()));
                // Cancelling the dialog leaves both the value and the swatch unchanged.
                if (colorDialog1.ShowDialog() == DialogResult.OK)
                {
                    row.Cells["colValue"].Value = colorDialog1.Color.ToArgb().ToString();
                    row.Cells["colColor"].Style.BackColor = colorDialog1.Color;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Every row is written, changed or not. If a write fails partway, the keys written
                // before it stay saved.
                foreach (DataGridViewRow row in dgvColor.Rows)
                {
                    INIAccess.INIWrite(Program.ColorsINI, row.Cells["colSection"].Value.ToString(), row.Cells["colKey"].Value.ToString(), row.Cells["colValue"].Value.ToString());
                }
                MessageBox.Show("Saved Successfully");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without writing, so edits not yet saved are lost.
            Close();
        }
    }
}
