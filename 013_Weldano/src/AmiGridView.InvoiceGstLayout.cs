/*
 * Lays out invoice grids from INI settings: two static methods read a column list, a row count and
 * charge entries, then size, fill and colour a DataGridView passed by reference. Each first checks
 * NoOfCols in the company INI file and switches to the common file when it is 0 or missing.
 * Columns are built one at a time from comma-separated entries, charge rows are written from grid
 * row 2, null cells become empty strings, the last visible column can stretch into spare width,
 * and the bottom rows are styled in blocks of six counted from the end. SetGridViewInvoice_GST
 * picks check-box or combo columns from the type field and reads rows from the chosen file.
 * SetGridViewInvoice makes only text columns and always reads rows from the company file.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using ClassLibrary1;
using ExpandableGridView;
namespace Weldano
{
    public partial class AmiGridView
    {

        /// <summary>
        /// Builds a GST invoice grid from the INI section named by Section. Columns come from
        /// Cnn_Name keys and charge rows from Rnn_Name keys. Rows are then styled at fixed offsets
        /// from the bottom. Any exception is reported in a message box, so a bad or missing
        /// entry stops setup at that point and leaves the grid partly built.
        /// </summary>
        public static void SetGridViewInvoice_GST(string Section, ref DataGridView dg)
        {
            try
            {

                // Only the company file is read here. A 0, or a missing key read as the default
                // "0", sends every later column, size and row read to the common file. A
                // non-numeric value makes int.Parse throw before the grid is touched.
                int NoOfCols_Colors = int.Parse(INIAccess.INIRead(CmpIniPath, Section, "NoOfCols", "0"));

                int DefaultWidth, FontSize, Height;
                string iniPath = CmpIniPath;
                if (NoOfCols_Colors == 0)
                {
                    iniPath = CommonIniPath;
                }
                else
                {
                    iniPath = CmpIniPath;
                }

                // colCnt is read again from whichever file was chosen, so once the common file is
                // used the company count plays no further part.
                int colCnt = int.Parse(INIAccess.INIRead(iniPath, Section, "NoOfCols", "0"));
                DefaultWidth = Convert.ToInt32(INIAccess.INIRead(iniPath, Section, "GridWidth", "1000"));
                dg.Width = DefaultWidth;
                Height = Convert.ToInt32(INIAccess.INIRead(iniPath, Section, "GridHeight", "0"));
                // A GridHeight of 0 or less leaves the grid height unchanged. A positive one also
                // sets the parent to Height + 106, so the grid must have a parent when this key is
                // set; GridHeight=400 gives a parent 506 high.
                if (Height > 0)
                {
                    dg.Height = Height;
                    dg.Parent.Height = Height + 106;
                }
                // The font size comes from the Common section of the chosen file, not from
                // Section, and feeds both the header and cell fonts further down.
                FontSize = int.Parse(INIAccess.INIRead(iniPath, "Common", "FontSize", "9"));

                // The parsing below sets Colors again for every column, so one column's colour
                // flag never carries over to the next.
                string Colors = "F";
                for (int i = 0; i < colCnt; i++)
                {
                    // Keys run C00_Name, C01_Name and so on up to colCnt - 1; PadLeft gives two
                    // digits, so column 5 reads C05_Name. Each value is
                    // type,name,visible,width,headerAlign,dataAlign with an optional colour flag,
                    // e.g. "Amt,Amount,T,80,2,3,T".
                    string Columns = "C" + i.ToString().PadLeft(2, '0') + "_Name";
                    // A missing key returns "0", which has no comma, so IndexOf gives -1 and
                    // Substring(0, -1) throws; the catch shows the message and the remaining
                    // columns are never added.
                    string temp = INIAccess.INIRead(iniPath, Section, Columns, "0");
                    string temp1 = temp;
                    string C_TYPE = temp1.Substring(0, temp1.IndexOf(','));
                    // IndexOf finds the comma right after C_TYPE, so this length argument takes
                    // exactly the rest of the string; the next two cuts work the same way.
                    temp1 = temp1.Substring(temp1.IndexOf(',') + 1, temp1.Length - C_TYPE.Length - 1);
                    string C_NAME = temp1.Substring(0, temp1.IndexOf(','));
                    temp1 = temp1.Substring(temp1.IndexOf(',') + 1, temp1.Length - C_NAME.Length - 1);
                    string C_VISIBLE = temp1.Substring(0, temp1.IndexOf(','));
                    temp1 = temp1.Substring(temp1.IndexOf(',') + 1, temp1.Length - C_VISIBLE.ToString().Length - 1);
                    // For the example value, after three cuts temp1 is "80,2,3,T": this gives
                    // C_WIDTH 80, then "2,3,T" gives C_HALIGN 2 and leaves "3,T".
                    int C_WIDTH = int.Parse(temp1.Substring(0, temp1.IndexOf(',')));
                    // The rest is taken from the comma onward, so a width written as "080" cuts
                    // exactly the text that was read.
                    temp1 = temp1.Substring(temp1.IndexOf(',') + 1);
                    int C_HALIGN = int.Parse(temp1.Substring(0, temp1.IndexOf(',')));
                    temp1 = temp1.Substring(temp1.IndexOf(',') + 1);
                    int C_DALIGN;
                    // More than one character left means a colour flag follows the data alignment,
                    // so a comma must be present: "3,T" gives C_DALIGN 3 and Colors "T". A single
                    // character such as "3" is parsed whole and the colour stays "F". A longer
                    // value with no comma, or an empty one, makes the parse throw.
                    if (temp1.Length > 1)
                    {
                        C_DALIGN = int.Parse(temp1.Substring(0, temp1.IndexOf(',')));
                        temp1 = temp1.Substring(temp1.IndexOf(',') + 1);
                        // Only an exact "T" turns the colour on; any other text after the comma,
                        // including "t", leaves it off.
                        if (temp1 == "T")
                        {
                            Colors = temp1;
                        }
                        else
                        {
                            Colors = "F";
                        }

                    }
                    else
                    {
                        C_DALIGN = int.Parse(temp1);
                        Colors = "F";
                    }

                    // The first column can only be a check box or a text column; combo box columns
                    // are made only from the second column on.
                    if (i == 0)
                    {
                        if (C_TYPE == "chk")
                        {
                            // The check-box column is added with no name and no header text, so
                            // C_NAME is not shown and the column cannot be looked up by C_TYPE.
                            DataGridViewCheckBoxColumn c = new DataGridViewCheckBoxColumn();
                            dg.Columns.Add(c);
                        }
                        else
                        {
                            // Columns.Add(name, header) uses C_TYPE as the column name and C_NAME
                            // as the header text.
                            dg.Columns.Add(C_TYPE, C_NAME);
                        }
                    }
                    else
                    {
                        if (C_TYPE == "cmb")
                        {
                            // No item list is assigned to the combo column here; only its header,
                            // name and flat style are set.
                            DataGridViewComboBoxColumn c = new DataGridViewComboBoxColumn();
                            c.HeaderText = C_NAME;
                            c.Name = C_TYPE;
                            c.FlatStyle = FlatStyle.Flat;
                            dg.Columns.Add(c);
                        }
                        else if (C_TYPE == "chk")
                        {
                            DataGridViewCheckBoxColumn c = new DataGridViewCheckBoxColumn();
                            dg.Columns.Add(c);
                        }
                        else
                        {
                            dg.Columns.Add(C_TYPE, C_NAME);
                        }
                        // Only a second column typed "No." sizes to all its cells; a "No." column
                        // at any other position keeps the fixed width.
                        if (i == 1)
                        {
                            if (C_TYPE == "No.")
                            {
                                dg.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                            }
                        }
                    }
                    // Columns[i] is the column just added only if the grid started with no
                    // columns; otherwise these settings land on an earlier column.
                    // DataPropertyName equals C_TYPE, so a bound field must carry the same text as
                    // the column name.
                    dg.Columns[i].DataPropertyName = C_TYPE;
                    // The tooltip joins section, index and type, e.g. "Invoice    3   Amt", which
                    // ties each on-screen column back to its Cnn_Name key.
                    dg.Columns[i].ToolTipText = Section + "    " + i + "   " + C_TYPE;
                    // With AutoGenerateColumns off, a data source bound later fills these columns
                    // instead of adding its own. Setting it on each pass repeats the same value.
                    dg.AutoGenerateColumns = false;
                    // Only "T" shows the column. Any other value hides it, but the column still
                    // exists and keeps its index, and the fixed column numbers used below depend
                    // on that.
                    if (C_VISIBLE == "T")
                        dg.Columns[i].Visible = true;
                    else
                        dg.Columns[i].Visible = false;
                    dg.Columns[i].Width = C_WIDTH;
                    // The header alignment is set on each column's own header cell.
                    if (C_HALIGN == 1)
                        dg.Columns[i].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    else if (C_HALIGN == 2)
                        dg.Columns[i].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    else if (C_HALIGN == 3)
                        dg.Columns[i].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    else
                        dg.Columns[i].HeaderCell.Style.Alignment = DataGridViewContentAlignment.NotSet;

                    // Data alignment uses the same codes as the header: 1 left, 2 centre, 3 right.
                    // Any other value gives NotSet, so the grid default applies.
                    if (C_DALIGN == 1)
                        dg.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    else if (C_DALIGN == 2)
                        dg.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    else if (C_DALIGN == 3)
                        dg.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    else
                        dg.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;
                    // DarkBlue text goes on the column's default cell style, so row or cell styles
                    // set later can still override it.
                    if (Colors == "T")
                    {
                        dg.Columns[i].DefaultCellStyle.ForeColor = Color.DarkBlue;
                    }

                    // Sorting is off so clicking a header cannot reorder rows, which would move
                    // the charges away from the fixed row positions written and styled below.
                    dg.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;

                }

                // NoOfRows counts the charge entries R01_Name onward; a missing key gives 0.
                int Rows = int.Parse(INIAccess.INIRead(iniPath, Section, "NoOfRows", "0"));

                // Two rows more than the charge count are added: the loop leaves rows 0 and 1
                // unwritten and puts charges in rows 2 to Rows + 1. With Rows = 31 this adds 33
                // rows, enough for the offsets down to Count - 33 used at the end. With fewer
                // rows, that styling indexes below 0 and throws after everything else is done.
                dg.Rows.Add((Rows+1) + 1);
                KeepCellsInPlace(dg);



                // Row keys start at R01, unlike columns, which start at C00. Each value is
                // id,name,visible,scheduleItem,taxPercent,taxAmount,fullAmount. The first six
                // fields each need a following comma, and everything after the sixth comma becomes
                // full_amt, so any extra commas stay inside it.
                for (int i = 1; i <= Rows; i++)
                {
                    string R = "R" + i.ToString().PadLeft(2, '0') + "_Name"; 
                    // As with columns, a missing Rnn_Name returns "0", the first Substring throws,
                    // and setup ends with the rows partly filled.
                    string temp = INIAccess.INIRead(iniPath, Section, R, "0");
                    string temp1 = temp;
                    string R_ID = temp1.Substring(0, temp1.IndexOf(','));
                    temp1 = temp1.Substring(temp1.IndexOf(',') + 1, temp1.Length - R_ID.Length - 1);
                    string R_NAME = temp1.Substring(0, temp1.IndexOf(','));
                    temp1 = temp1.Substring(temp1.IndexOf(',') + 1, temp1.Length - R_NAME.Length - 1);
                    string R_VISIBLE = temp1.Substring(0, temp1.IndexOf(','));
                    temp1 = temp1.Substring(temp1.IndexOf(',') + 1, temp1.Length - R_VISIBLE.ToString().Length - 1);
                    string scheduleItem = temp1.Substring(0, temp1.IndexOf(','));
                    temp1 = temp1.Substring(temp1.IndexOf(',') + 1, temp1.Length - scheduleItem.ToString().Length - 1);
                    string tax_per = temp1.Substring(0, temp1.IndexOf(','));
                    temp1 = temp1.Substring(temp1.IndexOf(',') + 1, temp1.Length - tax_per.ToString().Length - 1);
                    string tax_amt = temp1.Substring(0, temp1.IndexOf(','));
                    temp1 = temp1.Substring(temp1.IndexOf(',') + 1, temp1.Length - tax_amt.ToString().Length - 1);
                    string full_amt = temp1;

                    // Charge i goes to grid row i + 1, and column 0 gets the running number 1, 2,
                    // and so on. Column 4 gets the value stored under this id in the
                    // InvoiceChargesId section, or "0" when the id has no entry there.
                    dg[0, i + 1].Value = i;
                    // Column 1 takes R_ID here but is overwritten with tax_per below, so in the
                    // end the id is kept only in column 10.
                    dg[1, i + 1].Value = R_ID;
                    dg[3, i + 1].Value = R_NAME;
                    dg[4, i + 1].Value = INIAccess.INIRead(iniPath, "InvoiceChargesId", R_ID, "0");
                    
                    // A hidden row keeps its index, so the bottom-row styling still counts it.
                    if (R_VISIBLE == "T")
                        dg.Rows[i + 1].Visible = true;
                    else
                        dg.Rows[i + 1].Visible = false;

                     // These writes need at least 32 columns for index 31, and the column 34
                     // styling below needs at least 35; with fewer, the indexer throws and setup
                     // stops.
                     dg[10, i + 1].Value = R_ID;
                     dg[31, i + 1].Value = scheduleItem;
                     dg[1, i + 1].Value = tax_per;
                     dg[2, i + 1].Value = tax_amt;
                   
                }
                
                // Every cell still null is set to an empty string, including all of rows 0 and 1
                // and every column the loop did not write, so reading Value gives "" rather than
                // null.
                for (int i = 0; i <= dg.Rows.Count - 1; i++)
                {
                    for (int j = 0; j <= dg.Columns.Count - 1; j++)
                    {
                        if (dg[j, i].Value == null)
                            dg[j, i].Value = "";
                    }
                }
                dg.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
                dg.BorderStyle = BorderStyle.Fixed3D;
                dg.CellBorderStyle = DataGridViewCellBorderStyle.Sunken;
                dg.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Raised;
                dg.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Raised;
                // The header font is bold and the cell font regular, both at FontSize from the
                // Common section.
                dg.ColumnHeadersDefaultCellStyle.Font = new Font("Microsoft Sans Serif", FontSize, FontStyle.Bold);

                dg.RowHeadersVisible = false;
                dg.DefaultCellStyle.Font = new Font("Microsoft Sans Serif", FontSize, FontStyle.Regular); 

                // Stretch step: sum the widths of the visible columns, and if the grid is wider,
                // let the last visible column other than column 0 take the spare space.
                int GridColumnCnt = dg.Columns.Count - 1;
                int GridClmWidth = 0;
                for (int j = 0; j < dg.Columns.Count; j++)
                {
                    if (dg.Columns[j].Visible)
                    {
                        GridClmWidth = GridClmWidth + dg.Columns[j].Width;
                    }
                }


                // For example, a 1000-wide grid whose visible columns total 880 leaves 120 spare.
                // If the last visible column is 70 wide, 70 < 120 + 70 holds and it is set to
                // Fill. When the columns already fill the width, no column changes.
                if (dg.Width > GridClmWidth)
                {
                    // The loop stops at d = 1, so column 0 is never stretched, and break ends it
                    // at the first visible column found from the right.
                    for (int d = GridColumnCnt; d > 0; d--)
                    {
                        if (dg.Columns[d].Visible)
                        {
                            GridColumnCnt = d;
                            if (dg.Columns[d].Width < (dg.Width - GridClmWidth) + dg.Columns[d].Width)
                            {
                                dg.Columns[d].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                            }
                            break;
                        }
                    }
                }

                #region "Item Details Grid Settings changed "
                // Offsets count back from the last row in the collection. The last row gets the
                // BackColor member of this class and maroon bold Calibri text. Rows Count - 3, - 9
                // and so on to - 33, six apart, get bold blue text.
                dg.Rows[dg.Rows.Count - 1].DefaultCellStyle.BackColor = BackColor;
                dg.Rows[dg.Rows.Count - 1].DefaultCellStyle.ForeColor = Color.Maroon;
                dg.Rows[dg.Rows.Count - 1].DefaultCellStyle.Font = new Font("Calibri", 10, FontStyle.Bold);
                dg.Rows[dg.Rows.Count - 3].DefaultCellStyle.ForeColor = Color.Blue;
                dg.Rows[dg.Rows.Count - 9].DefaultCellStyle.ForeColor = Color.Blue;
                dg.Rows[dg.Rows.Count - 15].DefaultCellStyle.ForeColor = Color.Blue;
                dg.Rows[dg.Rows.Count - 21].DefaultCellStyle.ForeColor = Color.Blue;
                dg.Rows[dg.Rows.Count - 27].DefaultCellStyle.ForeColor = Color.Blue;
                dg.Rows[dg.Rows.Count - 33].DefaultCellStyle.ForeColor = Color.Blue;

                dg.Rows[dg.Rows.Count - 3].DefaultCellStyle.Font = new Font("Calibri", 10, FontStyle.Bold);
                dg.Rows[dg.Rows.Count - 9].DefaultCellStyle.Font = new Font("Calibri", 10, FontStyle.Bold);
                dg.Rows[dg.Rows.Count - 15].DefaultCellStyle.Font = new Font("Calibri", 10, FontStyle.Bold);
                dg.Rows[dg.Rows.Count - 21].DefaultCellStyle.Font = new Font("Calibri", 10, FontStyle.Bold);
                dg.Rows[dg.Rows.Count - 27].DefaultCellStyle.Font = new Font("Calibri", 10, FontStyle.Bold);
                dg.Rows[dg.Rows.Count - 33].DefaultCellStyle.Font = new Font("Calibri", 10, FontStyle.Bold);

                // Column 34 has blue text throughout. In the five rows between each pair of blue
                // rows it gets a light pink background, set on each cell's own style. With 40 rows
                // the blue rows are 37, 31, 25, 19, 13 and 7, and column 34 is pink in rows 32 to
                // 36, 26 to 30, and so on down to 8 to 12.
                dg.Columns[34].DefaultCellStyle.ForeColor = Color.Blue;
                dg[34, dg.Rows.Count - 4].Style.BackColor = Color.LightPink;
                dg[34, dg.Rows.Count - 5].Style.BackColor = Color.LightPink;
                dg[34, dg.Rows.Count - 6].Style.BackColor = Color.LightPink;
                dg[34, dg.Rows.Count - 7].Style.BackColor = Color.LightPink;
                dg[34, dg.Rows.Count - 8].Style.BackColor = Color.LightPink;
                dg[34, dg.Rows.Count - 10].Style.BackColor = Color.LightPink;
                dg[34, dg.Rows.Count - 11].Style.BackColor = Color.LightPink;
                dg[34, dg.Rows.Count - 12].Style.BackColor = Color.LightPink;
                dg[34, dg.Rows.Count - 13].Style.BackColor = Color.LightPink;
                dg[34, dg.Rows.Count - 14].Style.BackColor = Color.LightPink;
                dg[34, dg.Rows.Count - 16].Style.BackColor = Color.LightPink;
                dg[34, dg.Rows.Count - 17].Style.BackColor = Color.LightPink;
                dg[34, dg.Rows.Count - 18].Style.BackColor = Color.LightPink;
                dg[34, dg.Rows.Count - 19].Style.BackColor = Color.LightPink;
                dg[34, dg.Rows.Count - 20].Style.BackColor = Color.LightPink;
                dg[34, dg.Rows.Count - 22].Style.BackColor = Color.LightPink;
                dg[34, dg.Rows.Count - 23].Style.BackColor = Color.LightPink;
                dg[34, dg.Rows.Count - 24].Style.BackColor = Color.LightPink;
                dg[34, dg.Rows.Count - 25].Style.BackColor = Color.LightPink;
                dg[34, dg.Rows.Count - 26].Style.BackColor = Color.LightPink;
                dg[34, dg.Rows.Count - 28].Style.BackColor = Color.LightPink;
                dg[34, dg.Rows.Count - 29].Style.BackColor = Color.LightPink;
                dg[34, dg.Rows.Count - 30].Style.BackColor = Color.LightPink;
                dg[34, dg.Rows.Count - 31].Style.BackColor = Color.LightPink;
                dg[34, dg.Rows.Count - 32].Style.BackColor = Color.LightPink;
                #endregion

            }
            catch (Exception ex)
            {
                // Any failure ends here: a bad number, a missing key, or a column or row index
                // beyond the grid. Only the message is shown, and whatever was already applied
                // stays on the grid.
                MessageBox.Show(ex.Message);
            }
        }



        /// <summary>
        /// Builds a plain invoice grid in the same steps as SetGridViewInvoice_GST, with two
        /// differences. Every column is a text column whatever its type field says. The charge
        /// rows, their count and their ids are always read from the company INI file, the ids from
        /// ChargesSection, even when the column layout came from the common file. Each Rnn_Name
        /// value is read as id,name,visible,taxType,t43,amount,taxAmount.
        /// </summary>
        public static void SetGridViewInvoice(string Section, string ChargesSection, ref DataGridView dg)
        {
            try
            {

                // This is the same file choice as the GST method: a 0 or missing count in the
                // company file means columns, sizes and font come from the common file.
                int NoOfCols_Colors = int.Parse(INIAccess.INIRead(CmpIniPath, Section, "NoOfCols", "0"));

                int DefaultWidth, FontSize, Height;
                string iniPath = CmpIniPath;
                if (NoOfCols_Colors == 0)
                {
                    iniPath = CommonIniPath;
                }
                else
                {
                    iniPath = CmpIniPath;
                }

                int colCnt = int.Parse(INIAccess.INIRead(iniPath, Section, "NoOfCols", "0"));
                DefaultWidth = Convert.ToInt32(INIAccess.INIRead(iniPath, Section, "GridWidth", "1000"));
                dg.Width = DefaultWidth;
                Height = Convert.ToInt32(INIAccess.INIRead(iniPath, Section, "GridHeight", "0"));
                if (Height > 0)
                {
                    dg.Height = Height;
                    // As above, a positive GridHeight needs dg.Parent to exist.
                    dg.Parent.Height = Height + 106;
                }
                FontSize = int.Parse(INIAccess.INIRead(iniPath, "Common", "FontSize", "9"));

                string Colors = "F";
                for (int i = 0; i < colCnt; i++)
                {
                    string Columns = "C" + i.ToString().PadLeft(2, '0') + "_Name";
                    string temp = INIAccess.INIRead(iniPath, Section, Columns, "0");
                    string temp1 = temp;
                    string C_TYPE = temp1.Substring(0, temp1.IndexOf(','));
                    temp1 = temp1.Substring(temp1.IndexOf(',') + 1, temp1.Length - C_TYPE.Length - 1);
                    string C_NAME = temp1.Substring(0, temp1.IndexOf(','));
                    temp1 = temp1.Substring(temp1.IndexOf(',') + 1, temp1.Length - C_NAME.Length - 1);
                    string C_VISIBLE = temp1.Substring(0, temp1.IndexOf(','));
                    temp1 = temp1.Substring(temp1.IndexOf(',') + 1, temp1.Length - C_VISIBLE.ToString().Length - 1);
                    int C_WIDTH = int.Parse(temp1.Substring(0, temp1.IndexOf(',')));
                    temp1 = temp1.Substring(temp1.IndexOf(',') + 1);
                    int C_HALIGN = int.Parse(temp1.Substring(0, temp1.IndexOf(',')));
                    temp1 = temp1.Substring(temp1.IndexOf(',') + 1);
                    int C_DALIGN;
                    // As in the GST method, more than one character left requires a comma after
                    // the data alignment, and only an exact "T" after it turns the colour on.
                    if (temp1.Length > 1)
                    {
                        C_DALIGN = int.Parse(temp1.Substring(0, temp1.IndexOf(',')));
                        temp1 = temp1.Substring(temp1.IndexOf(',') + 1);
                        if (temp1 == "T")
                        {
                            Colors = temp1;
                        }
                        else
                        {
                            Colors = "F";
                        }

                    }
                    else
                    {
                        C_DALIGN = int.Parse(temp1);
                        Colors = "F";
                    }


                    // The type field never selects a check-box or combo column here. It only names
                    // the column and sets its DataPropertyName, and a second column typed "No." is
                    // not auto-sized.
                    dg.Columns.Add(C_TYPE, C_NAME);


                    // As in the GST method, index i is the new column only if the grid started
                    // with no columns.
                    dg.Columns[i].DataPropertyName = C_TYPE;
                    dg.Columns[i].ToolTipText = Section + "    " + i + "   " + C_TYPE;
                    dg.AutoGenerateColumns = false;
                    if (C_VISIBLE == "T")
                        dg.Columns[i].Visible = true;
                    else
                        dg.Columns[i].Visible = false;
                    dg.Columns[i].Width = C_WIDTH;
                    if (C_HALIGN == 1)
                        dg.Columns[i].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    else if (C_HALIGN == 2)
                        dg.Columns[i].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    else if (C_HALIGN == 3)
                        dg.Columns[i].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    else
                        dg.Columns[i].HeaderCell.Style.Alignment = DataGridViewContentAlignment.NotSet;

                    if (C_DALIGN == 1)
                        dg.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    else if (C_DALIGN == 2)
                        dg.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    else if (C_DALIGN == 3)
                        dg.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    else
                        dg.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;
                    if (Colors == "T")
                    {
                        dg.Columns[i].DefaultCellStyle.ForeColor = Color.DarkBlue;
                    }

                    dg.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;

                }

                // Unlike the column settings, NoOfRows is read from CmpIniPath whatever iniPath
                // is. If the company file lacks it, Rows is 0, only two rows are added, and the
                // bottom styling throws at Count - 3.
                int Rows = int.Parse(INIAccess.INIRead(CmpIniPath, Section, "NoOfRows", "0"));
                dg.Rows.Add(Rows + 1 + 1);
                KeepCellsInPlace(dg);



                for (int i = 1; i <= Rows; i++)
                {
                    string R = "R" + i.ToString().PadLeft(2, '0') + "_Name";
                    // Row entries also come from the company file; a missing key gives "0" and
                    // stops setup at the first Substring.
                    string temp = INIAccess.INIRead(CmpIniPath, Section, R, "0");
                    string temp1 = temp;
                    string R_ID = temp1.Substring(0, temp1.IndexOf(','));
                    temp1 = temp1.Substring(temp1.IndexOf(',') + 1, temp1.Length - R_ID.Length - 1);
                    string R_NAME = temp1.Substring(0, temp1.IndexOf(','));
                    temp1 = temp1.Substring(temp1.IndexOf(',') + 1, temp1.Length - R_NAME.Length - 1);
                    string R_VISIBLE = temp1.Substring(0, temp1.IndexOf(','));
                    temp1 = temp1.Substring(temp1.IndexOf(',') + 1, temp1.Length - R_VISIBLE.ToString().Length - 1);
                    string I_TAXTYPE = temp1.Substring(0, temp1.IndexOf(','));
                    temp1 = temp1.Substring(temp1.IndexOf(',') + 1, temp1.Length - I_TAXTYPE.ToString().Length - 1);
                    string t43_col = temp1.Substring(0, temp1.IndexOf(','));
                    temp1 = temp1.Substring(temp1.IndexOf(',') + 1, temp1.Length - t43_col.ToString().Length - 1);
                    string amt_col = temp1.Substring(0, temp1.IndexOf(','));
                    temp1 = temp1.Substring(temp1.IndexOf(',') + 1, temp1.Length - amt_col.ToString().Length - 1);
                    string taxAmt_col = temp1;



                    dg[0, i + 1].Value = i;
                    dg[1, i + 1].Value = R_ID;
                    dg[3, i + 1].Value = R_NAME;
                    // Column 4 gets the value keyed by R_ID in ChargesSection of the company file,
                    // or "0" when it is absent. Columns 1 and 2 are then overwritten with t43_col
                    // and amt_col, so R_ID stays only in column 10.
                    dg[4, i + 1].Value = INIAccess.INIRead(CmpIniPath, ChargesSection, R_ID, "0");

                    if (R_VISIBLE == "T")
                        dg.Rows[i + 1].Visible = true;
                    else
                        dg.Rows[i + 1].Visible = false;

                    dg[10, i + 1].Value = R_ID;
                    // Column 31 gets the tax type. As in the GST method, this needs at least 32
                    // columns, and the column 34 styling needs 35.
                    dg[31, i + 1].Value = I_TAXTYPE;
                    dg[1, i + 1].Value = t43_col;
                    dg[2, i + 1].Value = amt_col;


                }

                // Null cells are blanked as in the GST method, so reading Value gives "" instead
                // of null.
                for (int i = 0; i <= dg.Rows.Count - 1; i++)
                {
                    for (int j = 0; j <= dg.Columns.Count - 1; j++)
                    {
                        if (dg[j, i].Value == null)
                            dg[j, i].Value = "";
                    }
                }
                dg.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
                dg.BorderStyle = BorderStyle.Fixed3D;
                dg.CellBorderStyle = DataGridViewCellBorderStyle.Sunken;
                dg.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Raised;
                dg.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Raised;
                dg.ColumnHeadersDefaultCellStyle.Font = new Font("Microsoft Sans Serif", FontSize, FontStyle.Bold);

                dg.RowHeadersVisible = false;
                dg.DefaultCellStyle.Font = new Font("Microsoft Sans Serif", FontSize, FontStyle.Regular);

                int GridColumnCnt = dg.Columns.Count - 1;
                int GridClmWidth = 0;
                for (int j = 0; j < dg.Columns.Count; j++)
                {
                    if (dg.Columns[j].Visible)
                    {
                        GridClmWidth = GridClmWidth + dg.Columns[j].Width;
                    }
                }


                // Same stretch rule as above: the last visible column after column 0 takes any
                // spare width.
                if (dg.Width > GridClmWidth)
                {
                    for (int d = GridColumnCnt; d > 0; d--)
                    {
                        if (dg.Columns[d].Visible)
                        {
                            GridColumnCnt = d;
                            if (dg.Columns[d].Width < (dg.Width - GridClmWidth) + dg.Columns[d].Width)
                            {
                                dg.Columns[d].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                            }
                            break;
                        }
                    }
                }

                #region "Item Details Grid Settings changed "
                // The bottom styling repeats the GST layout: the last row, blue bold rows every
                // six from Count - 3 to Count - 33, and pink column 34 cells between them. At
                // least 33 rows must exist for it to finish.
                dg.Rows[dg.Rows.Count - 1].DefaultCellStyle.BackColor = BackColor;
                dg.Rows[dg.Rows.Count - 1].DefaultCellStyle.ForeColor = Color.Maroon;
                dg.Rows[dg.Rows.Count - 1].DefaultCellStyle.Font = new Font("Calibri", 10, FontStyle.Bold);
                dg.Rows[dg.Rows.Count - 3].DefaultCellStyle.ForeColor = Color.Blue;
                dg.Rows[dg.Rows.Count - 9].DefaultCellStyle.ForeColor = Color.Blue;
                dg.Rows[dg.Rows.Count - 15].DefaultCellStyle.ForeColor = Color.Blue;
                dg.Rows[dg.Rows.Count - 21].DefaultCellStyle.ForeColor = Color.Blue;
                dg.Rows[dg.Rows.Count - 27].DefaultCellStyle.ForeColor = Color.Blue;
                dg.Rows[dg.Rows.Count - 33].DefaultCellStyle.ForeColor = Color.Blue;

                dg.Rows[dg.Rows.Count - 3].DefaultCellStyle.Font = new Font("Calibri", 10, FontStyle.Bold);
                dg.Rows[dg.Rows.Count - 9].DefaultCellStyle.Font = new Font("Calibri", 10, FontStyle.Bold);
                dg.Rows[dg.Rows.Count - 15].DefaultCellStyle.Font = new Font("Calibri", 10, FontStyle.Bold);
                dg.Rows[dg.Rows.Count - 21].DefaultCellStyle.Font = new Font("Calibri", 10, FontStyle.Bold);
                dg.Rows[dg.Rows.Count - 27].DefaultCellStyle.Font = new Font("Calibri", 10, FontStyle.Bold);
                dg.Rows[dg.Rows.Count - 33].DefaultCellStyle.Font = new Font("Calibri", 10, FontStyle.Bold);

                dg.Columns[34].DefaultCellStyle.ForeColor = Color.Blue;
                dg[34, dg.Rows.Count - 4].Style.BackColor = Color.LightPink;
                dg[34, dg.Rows.Count - 5].Style.BackColor = Color.LightPink;
                dg[34, dg.Rows.Count - 6].Style.BackColor = Color.LightPink;
                dg[34, dg.Rows.Count - 7].Style.BackColor = Color.LightPink;
                dg[34, dg.Rows.Count - 8].Style.BackColor = Color.LightPink;
                dg[34, dg.Rows.Count - 10].Style.BackColor = Color.LightPink;
                dg[34, dg.Rows.Count - 11].Style.BackColor = Color.LightPink;
                dg[34, dg.Rows.Count - 12].Style.BackColor = Color.LightPink;
                dg[34, dg.Rows.Count - 13].Style.BackColor = Color.LightPink;
                dg[34, dg.Rows.Count - 14].Style.BackColor = Color.LightPink;
                dg[34, dg.Rows.Count - 16].Style.BackColor = Color.LightPink;
                dg[34, dg.Rows.Count - 17].Style.BackColor = Color.LightPink;
                dg[34, dg.Rows.Count - 18].Style.BackColor = Color.LightPink;
                dg[34, dg.Rows.Count - 19].Style.BackColor = Color.LightPink;
                dg[34, dg.Rows.Count - 20].Style.BackColor = Color.LightPink;
                dg[34, dg.Rows.Count - 22].Style.BackColor = Color.LightPink;
                dg[34, dg.Rows.Count - 23].Style.BackColor = Color.LightPink;
                dg[34, dg.Rows.Count - 24].Style.BackColor = Color.LightPink;
                dg[34, dg.Rows.Count - 25].Style.BackColor = Color.LightPink;
                dg[34, dg.Rows.Count - 26].Style.BackColor = Color.LightPink;
                dg[34, dg.Rows.Count - 28].Style.BackColor = Color.LightPink;
                dg[34, dg.Rows.Count - 29].Style.BackColor = Color.LightPink;
                dg[34, dg.Rows.Count - 30].Style.BackColor = Color.LightPink;
                dg[34, dg.Rows.Count - 31].Style.BackColor = Color.LightPink;
                dg[34, dg.Rows.Count - 32].Style.BackColor = Color.LightPink;
                #endregion
            }

            catch (System.Exception ex)
            {
                // Failures are only shown as a message; the grid keeps every setting applied
                // before the exception.
                MessageBox.Show(ex.Message);
            }
        }


    }
}
