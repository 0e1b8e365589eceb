/*
 * Provides static grid helpers. A "SetGrid" button placed on a grid header saves the column layout
 * of the shared currentGrid to an INI file when clicked. Key-press filters restrict typed input to
 * numbers, with an optional set of operator characters. A copy helper sends selected cells to the
 * clipboard. The save relies on the static SectionName, CmpIniPath, CommonIniPath and currentGrid,
 * all shared across every instance.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using ExpandableGridView;
using ClassLibrary1;

namespace Weldano
{
    public partial class AmiGridView
    {
        /// <summary>
        /// INI section that control_Click reads and writes. It is static, so every grid shares it,
        /// and it starts empty.
        /// </summary>
        static string SectionName = "";

        /// <summary>
        /// Saves the layout of currentGrid, not of the sender, so the grid that gets saved is
        /// whichever one currentGrid refers to at click time.
        /// </summary>
        static void control_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult dr = MessageBox.Show("Are you sure want to reorder columns ?", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                switch (dr)
                {
                    case DialogResult.Yes:
                        break;
                    case DialogResult.No:
                        return;
                }

                // A missing or zero NoOfCols in the company file sends the layout to the common
                // file instead. A non-numeric value makes Parse throw, which ends in the catch.
                int NoCols = int.Parse(INIAccess.INIRead(CmpIniPath, SectionName, "NoOfCols", "0"));
                string FilePath = CmpIniPath;
                if (NoCols == 0)
                {
                    FilePath = CommonIniPath;
                }
                else
                {
                    FilePath = CmpIniPath;
                }


                // Columns 0 to 2 are never saved. Each entry has the form
                // "name,header,T|F,width,headerAlign,cellAlign", for example
                // "Qty,Quantity,T,80,2,3".
                for (int col = 3; col < currentGrid.Columns.Count; col++)
                {
                    string Section = "";
                    string values = "";
                    string DataPropertyName = currentGrid.Columns[col].DataPropertyName.ToString();
                    values += DataPropertyName + ",";
                    string HeaderText = currentGrid.Columns[col].HeaderText.ToString();
                    values += HeaderText + ",";
                    string Visible = currentGrid.Columns[col].Visible.ToString();

                    string ColHeaderAlign = (currentGrid.Columns[col].HeaderCell.Style.Alignment).ToString();
                    string DefaultCellAlign = (currentGrid.Columns[col].DefaultCellStyle.Alignment).ToString();
                    if (Visible == "True")
                    {
                        Visible = "T";
                    }
                    else
                    {
                        Visible = "F";
                    }
                    values += Visible + ",";
                    string Width = currentGrid.Columns[col].Width.ToString();
                    values += Width + ",";
                    // Only the three Middle alignments get the codes 1 to 3. Any other alignment,
                    // such as TopLeft, is stored as 0.
                    if (ColHeaderAlign == "MiddleLeft")
                    {
                        ColHeaderAlign = "1";
                    }
                    else if (ColHeaderAlign == "MiddleCenter")
                    {
                        ColHeaderAlign = "2";
                    }
                    else if (ColHeaderAlign == "MiddleRight")
                    {
                        ColHeaderAlign = "3";
                    }
                    else
                    {
                        ColHeaderAlign = "0";
                    }

                    values += ColHeaderAlign + ",";
                    if (DefaultCellAlign == "MiddleLeft")
                    {
                        DefaultCellAlign = "1";
                    }
                    else if (DefaultCellAlign == "MiddleCenter")
                    {
                        DefaultCellAlign = "2";
                    }
                    else if (DefaultCellAlign == "MiddleRight")
                    {
                        DefaultCellAlign = "3";
                    }
                    else
                    {
                        DefaultCellAlign = "0";
                    }
                    values += DefaultCellAlign;
                    int index = currentGrid.Columns[col].DisplayIndex;
                    // The key comes from DisplayIndex, not from the position in Columns. A column
                    // dragged to display position 4 is therefore saved as "C04_Name", which
                    // records the new order.
                    Section = "C" + index.ToString("00") + "_Name";
                    INIAccess.INIWrite(FilePath, SectionName, Section, values);
                }


                MessageBox.Show("Successfully reorder column ");
            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }
        /// <summary>
        /// The button gets no location, so it sits at the grid's top-left corner. Each call adds
        /// another button with its own click handler.
        /// </summary>
        private static void AddButtonToDGVColHeader(ref DataGridView dg)
        {
            Button rc = new Button();

            rc.FlatStyle = FlatStyle.Flat;
            rc.TextAlign = ContentAlignment.MiddleCenter;
            rc.Text = "SetGrid";
            rc.Size = new Size(60, 25);
            rc.ForeColor = Color.Navy;
            rc.Font = new Font("Arial", 7, FontStyle.Bold);
            rc.FlatStyle = FlatStyle.Flat;
            rc.Click += new EventHandler(control_Click);
            dg.Controls.Add(rc);
        }


        public static void CheckKeydouble(object sender, KeyPressEventArgs e)
        {
            // Lets through digits, backspace (8) and '.' (46). Setting Handled to true drops every
            // other typed character.
            if (!(Char.IsDigit(e.KeyChar)) && (Convert.ToInt32(e.KeyChar) != 8) && (Convert.ToInt32(e.KeyChar) != 46))
                e.Handled = true;
            else
                e.Handled = false;

            
        }

        public static void Control_KeyPress_OnlyNumber_SpecialCharacter(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Also accepts *, x, X, %, -, + and =, which cover the rate suffixes that the charge
            // calculation recognises.
            if (!(Char.IsDigit(e.KeyChar)) && (Convert.ToInt32(e.KeyChar) != 8) && (Convert.ToInt32(e.KeyChar) != 46)
                                           && (e.KeyChar != '*') && (e.KeyChar != 'x') && (e.KeyChar != 'X')
                                           && (e.KeyChar != '%') && (e.KeyChar != '-') && (e.KeyChar != '+')
                                           && (e.KeyChar != '='))
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }
  

        public static void Control_KeyPressAllowd(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Marks every key as unhandled, so all input reaches the control.
            e.Handled = false;
        }

        public static void CopyDataGridData(ref DataGridView dg)
        {
            // Takes the selected cells in the grid's clipboard format. When the grid returns null,
            // the clipboard is left as it was.
            DataObject dataObj = dg.GetClipboardContent();
            if (dataObj != null)
                Clipboard.SetDataObject(dataObj);
        }
    }
}
