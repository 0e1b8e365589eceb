/*
 * Builds DataGridView layouts from INI settings and checks tax amounts on grid rows. Each layout
 * method reads a section's column count and then one comma-separated "Cnn_Name" entry per column,
 * which sets the column's name, header text, visibility, width and alignments, and adds the
 * columns in that order. SetGridViewInvoice can fall back from CmpIniPath to CommonIniPath, fills
 * fixed rows from "Rnn_Name" entries and styles total and subtotal rows by their distance from the
 * bottom. SetGridViewOrder always reads CmpIniPath and also sets value types and display formats.
 * GST_validation reads fixed column indexes, so it expects a grid with at least 52 columns, such
 * as one laid out from a matching section.
 */
using System;
using System.Windows.Forms;
using ClassLibrary1;
using System.Drawing;
using System.Data.OleDb;


namespace Weldano
{
    public partial class AmiGridView
    {
        /// <summary>
        /// Lays out an invoice grid that starts with no columns, using the INI section named by
        /// Section: it adds and styles columns, adds and fills rows, fills empty cells, widens the
        /// last visible column, and styles the bottom rows. Any parse or index failure stops the
        /// work at that point and shows a message box, and whatever was already applied stays on
        /// the grid.
        /// </summary>
        public static void SetGridViewInvoice(string Section, ref DataGridView dg)
        {
            try
            {
                // A missing or zero "NoOfCols" in the company file means the section is not set up
                // there, so the whole layout is read from the common file instead.
                int iCount = int.Parse(INIAccess.INIRead(CmpIniPath, Section, "NoOfCols", "0"));
                string path = CmpIniPath;
                if (iCount == 0)
                {
                    path = CommonIniPath;
                }
                else
                {
                    path = CmpIniPath;
                }



                // The count is read again from the chosen file, because after a fallback the first
                // value read was zero.
                iCount = int.Parse(INIAccess.INIRead(path, Section, "NoOfCols", "0"));

                int GridWidth = Convert.ToInt32(INIAccess.INIRead(path, Section, "GridWidth", "1000"));
                dg.Width = GridWidth;
                int GridHeight = Convert.ToInt32(INIAccess.INIRead(path, Section, "GridHeight", "0"));
                if (GridHeight > 0)
                {
                    dg.Height = GridHeight;
                    // The grid's parent is made 106 pixels taller than the grid, so for a
                    // GridHeight of 400 the parent becomes 506; with no GridHeight, both heights
                    // stay as they are.
                    dg.Parent.Height = GridHeight + 106;
                }
                // The font size comes from the "Common" section of the same file as the layout,
                // not from Section, and is 9 when unset.
                int FontSize = int.Parse(INIAccess.INIRead(path, "Common", "FontSize", "9"));
                string R = "F";
                for (int i = 0; i < iCount; i++)
                {
                    // Keys are zero-padded to two digits, so column 7 reads "C07_Name" and column
                    // 12 reads "C12_Name".
                    string C = "C" + i.ToString().PadLeft(2, '0') + "_Name";
                    // An absent key returns "0", which holds no comma, so the first Substring
                    // below throws and the method ends in the catch.
                    string S = INIAccess.INIRead(path, Section, C, "0");
                    string ColumnName = S;
                    // The entry is split field by field from the left; "Qty,Quantity,T,80,2,3,T"
                    // gives t "Qty", f "Quantity", n "T", Width 80, header alignment 2 and the
                    // tail "3,T".
                    string t = ColumnName.Substring(0, ColumnName.IndexOf(','));
                    ColumnName = ColumnName.Substring(ColumnName.IndexOf(',') + 1, ColumnName.Length - t.Length - 1);
                    string f = ColumnName.Substring(0, ColumnName.IndexOf(','));
                    ColumnName = ColumnName.Substring(ColumnName.IndexOf(',') + 1, ColumnName.Length - f.Length - 1);
                    string n = ColumnName.Substring(0, ColumnName.IndexOf(','));
                    ColumnName = ColumnName.Substring(ColumnName.IndexOf(',') + 1, ColumnName.Length - n.ToString().Length - 1);
                    int Width = int.Parse(ColumnName.Substring(0, ColumnName.IndexOf(',')));
                    ColumnName = ColumnName.Substring(ColumnName.IndexOf(',') + 1);
                    int Alignment = int.Parse(ColumnName.Substring(0, ColumnName.IndexOf(',')));
                    ColumnName = ColumnName.Substring(ColumnName.IndexOf(',') + 1);

                    int C_A;
                    // A tail of one character is the cell alignment alone, as "3"; a longer tail
                    // such as "3,T" holds the cell alignment, a comma and a colour flag, and only
                    // "T" sets R to "T". A longer tail without a comma, such as "10", throws.
                    if (ColumnName.Length > 1)
                    {
                        C_A = int.Parse(ColumnName.Substring(0, ColumnName.IndexOf(',')));
                        ColumnName = ColumnName.Substring(ColumnName.IndexOf(',') + 1);
                        if (ColumnName == "T")
                        {
                            R = ColumnName;
                        }
                        else
                        {
                            R = "F";
                        }
                    }
                    else
                    {
                        C_A = int.Parse(ColumnName);
                        R = "F";
                    }

                    // Only the first column can become a check box, and that column is given no
                    // name or header text here.
                    if (i == 0)
                    {

                        if (t == "chk")
                        {
                            DataGridViewCheckBoxColumn dc = new DataGridViewCheckBoxColumn();
                            dg.Columns.Add(dc);
                        }
                        else
                        {
                            dg.Columns.Add(t, f);
                        }


                    }
                    else
                    {

                        // From the second column on, "cmb" makes a flat combo box column; any
                        // other name makes a text column named t with header f.
                        if (t == "cmb")
                        {
                            DataGridViewComboBoxColumn dc = new DataGridViewComboBoxColumn();
                            dc.HeaderText = f;
                            dc.Name = t;
                            dc.FlatStyle = FlatStyle.Flat;
                            dg.Columns.Add(dc);
                        }
                        else
                        {
                            dg.Columns.Add(t, f);
                            // A second column named "No." sizes itself to its contents, so its
                            // configured width is not what it shows.
                            if (i == 1)
                            {
                                if (t == "No.")
                                {
                                    dg.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                                }
                            }
                        }

                    }








                    // Columns are styled through dg.Columns[i], which points at the column just
                    // added only when the grid had no columns before the call.
                    dg.Columns[i].DataPropertyName = t;
                    dg.Columns[i].ToolTipText = Section + "    " + i + "   " + t.ToString();
                    dg.AutoGenerateColumns = false;
                    // Only "T" makes a column visible; any other value hides it, though it still
                    // exists for values written below.
                    if (n == "T")
                        dg.Columns[i].Visible = true;
                    else
                        dg.Columns[i].Visible = false;
                    dg.Columns[i].Width = Width;
                    // Header alignment is set on each column's own header cell.
                    if (Alignment == 1)
                        dg.Columns[i].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    else if (Alignment == 2)
                        dg.Columns[i].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    else if (Alignment == 3)
                        dg.Columns[i].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    else
                        dg.Columns[i].HeaderCell.Style.Alignment = DataGridViewContentAlignment.NotSet;


                    // The cell alignment uses the same codes as the header: 1 left, 2 centre, 3
                    // right, and any other value leaves it unset.
                    if (C_A == 1)
                        dg.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    else if (C_A == 2)
                        dg.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    else if (C_A == 3)
                        dg.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    else
                        dg.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;

                    // Columns whose entry ended with ",T" draw their cell text in dark blue.
                    if (R == "T")
                    {
                        dg.Columns[i].DefaultCellStyle.ForeColor = Color.DarkBlue;

                    }
                    dg.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                }


                int NoOfRows = int.Parse(INIAccess.INIRead(path, Section, "NoOfRows", "0"));

                // Two more rows are added than are configured; with NoOfRows 3 the grid gets rows
                // 0 to 4, rows 2 to 4 take the entries below, and rows 0 and 1 receive no
                // configured values.
                dg.Rows.Add((NoOfRows + 1) + 1);
                KeepCellsInPlace(dg);

                for (long i = 1; i <= NoOfRows; i++)
                {
                    // Row keys use the same two-digit padding as columns, so row 1 reads
                    // "R01_Name".
                    string R_Values = "R" + i.ToString().PadLeft(2, '0') + "_Name";
                    string S_Values = INIAccess.INIRead(path, Section, R_Values, "0");
                    string RowRight = S_Values;
                    // Each row entry needs six fields, each followed by a comma: id, value,
                    // visibility flag, a value for column 31, and the values for columns 1 and 2.
                    string Row1Id = RowRight.Substring(0, RowRight.IndexOf(','));
                    RowRight = RowRight.Substring(RowRight.IndexOf(',') + 1, RowRight.Length - Row1Id.Length - 1);
                    string Row1Val = RowRight.Substring(0, RowRight.IndexOf(','));
                    RowRight = RowRight.Substring(RowRight.IndexOf(',') + 1, RowRight.Length - Row1Val.Length - 1);
                    string Row1Visible = RowRight.Substring(0, RowRight.IndexOf(','));
                    RowRight = RowRight.Substring(RowRight.IndexOf(',') + 1, RowRight.Length - Row1Visible.ToString().Length - 1);
                    string Row1PostFix = RowRight.Substring(0, RowRight.IndexOf(','));
                    RowRight = RowRight.Substring(RowRight.IndexOf(',') + 1, RowRight.Length - Row1PostFix.ToString().Length - 1);


                    string Row1Postfix_A = RowRight.Substring(0, RowRight.IndexOf(','));
                    RowRight = RowRight.Substring(RowRight.IndexOf(',') + 1, RowRight.Length - Row1Postfix_A.ToString().Length - 1);



                    string Row1Postfix_B = RowRight.Substring(0, RowRight.IndexOf(','));


                    // Entry i is written to grid row i + 1 and puts its number i in column 0; the
                    // writes reach column 31, so the grid needs at least 32 columns.
                    dg[0, (int)i + 1].Value = (int)i;
                    dg[1, (int)i + 1].Value = Row1Id;
                    dg[3, (int)i + 1].Value = Row1Val;
                    // Column 4 gets the value stored under the row's id in the "InvoiceChargesId"
                    // section, or "0" when no such key exists.
                    dg[4, (int)i + 1].Value = INIAccess.INIRead(path, "InvoiceChargesId", Row1Id, "0"); ;

                    if (Row1Visible == "T") dg.Rows[(int)i + 1].Visible = true; else dg.Rows[(int)i + 1].Visible = false;
                    dg[10, (int)i + 1].Value = Row1Id;
                    dg[31, (int)i + 1].Value = Row1PostFix;

                    // Column 1 ends up holding the fifth field, replacing the id written to it
                    // above, so the id itself stays only in column 10.
                    dg[1, (int)i + 1].Value = Row1Postfix_A;
                    dg[2, (int)i + 1].Value = Row1Postfix_B;
                }





                // Every cell still holding null, including all of rows 0 and 1, is set to an empty
                // string, so later code can call ToString on any cell value.
                for (int j = 0; j <= dg.Rows.Count - 1; j++)
                {
                    for (int i = 0; i <= dg.Columns.Count - 1; i++)
                    {
                        if (dg[i, j].Value == null) dg[i, j].Value = "";
                    }
                }

                dg.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
                dg.BorderStyle = BorderStyle.Fixed3D;
                dg.CellBorderStyle = DataGridViewCellBorderStyle.Sunken;
                // This later assignment is the header border style that takes effect, replacing
                // the Single set above.
                dg.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Raised;
                dg.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Raised;



                // Header and cell fonts both use the configured size, bold for headers and regular
                // for cells.
                dg.ColumnHeadersDefaultCellStyle.Font = new Font("Microsoft Sans Serif", FontSize, FontStyle.Bold);
                dg.RowHeadersVisible = false;


                dg.DefaultCellStyle.Font = new Font("Microsoft Sans Serif", FontSize, FontStyle.Regular);

                int Colindex = dg.Columns.Count - 1;

                // The widths of visible columns are summed to find out whether the grid has space
                // left over.
                int CalcWidth = 0;
                for (int j1 = 0; j1 < dg.Columns.Count; j1++)
                {
                    if (dg.Columns[j1].Visible == true) CalcWidth += dg.Columns[j1].Width;
                }



                if (dg.Width > CalcWidth)
                {
                    // The scan stops at index 1, so column 0 is never chosen; only the last
                    // visible column is set to Fill, and it takes up the spare width.
                    for (int k = Colindex; k > 0; k--)
                    {
                        if (dg.Columns[k].Visible == true)
                        {
                            Colindex = k;
                            // The test simplifies to dg.Width > CalcWidth, so for a 1000-pixel
                            // grid with visible widths 100, 200 and 300 it holds, and the last of
                            // those columns takes up the remaining 400 pixels.
                            if (dg.Columns[k].Width < dg.Width - CalcWidth + dg.Columns[k].Width)
                                dg.Columns[k].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                            break;
                        }
                    }
                }


                //Grand Total Line //
                dg.Rows[(dg.Rows.Count - 1)].DefaultCellStyle.BackColor = AmiGridView.BackColor;
                // Rows are styled by fixed distances from the bottom. The last row is the grand
                // total, and the rows 3, 9, 15, 21, 27 and 33 from the end are subtotals. A grid
                // with fewer than 33 rows or 35 columns, such as a size grid, has no subtotals and
                // keeps only the grand total styling.
                dg.Rows[(dg.Rows.Count - 1)].DefaultCellStyle.ForeColor = Color.Maroon;
                dg.Rows[(dg.Rows.Count - 1)].DefaultCellStyle.Font = new Font("Calibri", 10, FontStyle.Bold);
                if (dg.Rows.Count < 33 || dg.Columns.Count < 35) return;
                dg.Rows[(dg.Rows.Count - 3)].DefaultCellStyle.ForeColor = Color.Blue;
                dg.Rows[(dg.Rows.Count - 9)].DefaultCellStyle.ForeColor = Color.Blue;
                dg.Rows[(dg.Rows.Count - 15)].DefaultCellStyle.ForeColor = Color.Blue;
                dg.Rows[(dg.Rows.Count - 21)].DefaultCellStyle.ForeColor = Color.Blue;
                dg.Rows[(dg.Rows.Count - 27)].DefaultCellStyle.ForeColor = Color.Blue;
                dg.Rows[(dg.Rows.Count - 33)].DefaultCellStyle.ForeColor = Color.Blue;


                dg.Rows[(dg.Rows.Count - 3)].DefaultCellStyle.Font = new Font("Calibri", 10, FontStyle.Bold);
                dg.Rows[(dg.Rows.Count - 9)].DefaultCellStyle.Font = new Font("Calibri", 10, FontStyle.Bold);
                dg.Rows[(dg.Rows.Count - 15)].DefaultCellStyle.Font = new Font("Calibri", 10, FontStyle.Bold);
                dg.Rows[(dg.Rows.Count - 21)].DefaultCellStyle.Font = new Font("Calibri", 10, FontStyle.Bold);
                dg.Rows[(dg.Rows.Count - 27)].DefaultCellStyle.Font = new Font("Calibri", 10, FontStyle.Bold);
                dg.Rows[(dg.Rows.Count - 33)].DefaultCellStyle.Font = new Font("Calibri", 10, FontStyle.Bold);

                // Column 34 gets blue text by default, but a row's own forecolor, as on the total
                // rows, takes precedence over the column style.
                dg.Columns[34].DefaultCellStyle.ForeColor = Color.Blue;
                // The five rows between each pair of subtotal rows are shaded in column 34; with
                // 40 rows, subtotals sit at 37, 31, 25, 19, 13 and 7, and the shaded blocks are 32
                // to 36, 26 to 30, 20 to 24, 14 to 18 and 8 to 12.
                dg[34, (dg.Rows.Count - 4)].Style.BackColor = Color.LightPink;
                dg[34, (dg.Rows.Count - 5)].Style.BackColor = Color.LightPink;
                dg[34, (dg.Rows.Count - 6)].Style.BackColor = Color.LightPink;
                dg[34, (dg.Rows.Count - 7)].Style.BackColor = Color.LightPink;
                dg[34, (dg.Rows.Count - 8)].Style.BackColor = Color.LightPink;

                dg[34, (dg.Rows.Count - 10)].Style.BackColor = Color.LightPink;
                dg[34, (dg.Rows.Count - 11)].Style.BackColor = Color.LightPink;
                dg[34, (dg.Rows.Count - 12)].Style.BackColor = Color.LightPink;
                dg[34, (dg.Rows.Count - 13)].Style.BackColor = Color.LightPink;
                dg[34, (dg.Rows.Count - 14)].Style.BackColor = Color.LightPink;

                dg[34, (dg.Rows.Count - 16)].Style.BackColor = Color.LightPink;
                dg[34, (dg.Rows.Count - 17)].Style.BackColor = Color.LightPink;
                dg[34, (dg.Rows.Count - 18)].Style.BackColor = Color.LightPink;
                dg[34, (dg.Rows.Count - 19)].Style.BackColor = Color.LightPink;
                dg[34, (dg.Rows.Count - 20)].Style.BackColor = Color.LightPink;

                dg[34, (dg.Rows.Count - 22)].Style.BackColor = Color.LightPink;
                dg[34, (dg.Rows.Count - 23)].Style.BackColor = Color.LightPink;
                dg[34, (dg.Rows.Count - 24)].Style.BackColor = Color.LightPink;
                dg[34, (dg.Rows.Count - 25)].Style.BackColor = Color.LightPink;
                dg[34, (dg.Rows.Count - 26)].Style.BackColor = Color.LightPink;

                dg[34, (dg.Rows.Count - 28)].Style.BackColor = Color.LightPink;
                dg[34, (dg.Rows.Count - 29)].Style.BackColor = Color.LightPink;
                dg[34, (dg.Rows.Count - 30)].Style.BackColor = Color.LightPink;
                dg[34, (dg.Rows.Count - 31)].Style.BackColor = Color.LightPink;
                dg[34, (dg.Rows.Count - 32)].Style.BackColor = Color.LightPink;


            }
            catch (Exception EX)
            {
                // Failures are shown to the user and not rethrown, so the caller cannot tell
                // whether the layout finished.
                MessageBox.Show("Err ~ SetGridViewInvoice ~ AmiGridView :" + EX.Message);
            }
        }

        /// <summary>
        /// Lays out an order grid that starts with no columns, from the INI section named by
        /// Section in the company file only, setting column types and number formats, and draws row
        /// headers through control_RowPostPaint unless RowHeaderVisible is "F".
        /// </summary>
        public static void SetGridViewOrder(string Section, ref DataGridView dg, string RowHeaderVisible)
        {

            try
            {
                int GridWidth = Convert.ToInt32(INIAccess.INIRead(CmpIniPath, Section, "GridWidth", "1000"));
                // The parent is made 10 pixels wider than the grid, so a GridWidth of 1000 gives a
                // parent width of 1010.
                dg.Parent.Width = GridWidth + 10;
                dg.Width = GridWidth;
                int GridHeight = Convert.ToInt32(INIAccess.INIRead(CmpIniPath, Section, "GridHeight", "0"));
                if (GridHeight > 0)
                {
                    dg.Height = GridHeight;
                    dg.Parent.Height = GridHeight + 106;
                }


                // With no "NoOfCols" the loop does not run, and the grid keeps no columns while
                // the styling below still applies.
                int iCount = int.Parse(INIAccess.INIRead(CmpIniPath, Section, "NoOfCols", "0"));
                for (int i = 0; i < iCount; i++)
                {
                    string R = "";
                    string P = "";
                    string C = "C" + i.ToString().PadLeft(2, '0') + "_Name";
                    string S = INIAccess.INIRead(CmpIniPath, Section, C, "0");
                    string ColumnName = S;
                    string t = ColumnName.Substring(0, ColumnName.IndexOf(','));
                    ColumnName = ColumnName.Substring(ColumnName.IndexOf(',') + 1, ColumnName.Length - t.Length - 1);
                    string f = ColumnName.Substring(0, ColumnName.IndexOf(','));

                    ColumnName = ColumnName.Substring(ColumnName.IndexOf(',') + 1, ColumnName.Length - f.Length - 1);
                    string n = ColumnName.Substring(0, ColumnName.IndexOf(','));
                    ColumnName = ColumnName.Substring(ColumnName.IndexOf(',') + 1, ColumnName.Length - n.ToString().Length - 1);
                    int Width = int.Parse(ColumnName.Substring(0, ColumnName.IndexOf(',')));
                    ColumnName = ColumnName.Substring(ColumnName.IndexOf(',') + 1);
                    int Alignment = int.Parse(ColumnName.Substring(0, ColumnName.IndexOf(',')));

                    ColumnName = ColumnName.Substring(ColumnName.IndexOf(',') + 1);
                    int CellAlignment;
                    // A tail longer than two characters must hold three fields, the cell
                    // alignment, a type code R and a format code P, as "3,2,2"; a tail of "3,2"
                    // throws, because R has no comma after it. A short tail such as "3" leaves R
                    // and P empty.
                    if (ColumnName.Length > 2)
                    {
                        CellAlignment = int.Parse(ColumnName.Substring(0, ColumnName.IndexOf(',')));
                        ColumnName = ColumnName.Substring(ColumnName.IndexOf(',') + 1);
                        R = ColumnName.Substring(0, ColumnName.IndexOf(','));
                        ColumnName = ColumnName.Substring(ColumnName.IndexOf(',') + 1, ColumnName.Length - R.ToString().Length - 1);
                        P = ColumnName;
                    }
                    else
                    {
                        CellAlignment = int.Parse(ColumnName);
                    }


                    if (i == 0)
                    {
                        if (t == "chk")
                        {
                            DataGridViewCheckBoxColumn dc = new DataGridViewCheckBoxColumn();
                            dg.Columns.Add(dc);
                        }
                        else
                        {
                            dg.Columns.Add(t, f);
                        }

                    }
                    else
                    {
                        // At index 1 only text columns are made, so "cmb" there gives a text
                        // column named "cmb".
                        if (i == 1)
                        {
                            if (t == "No.")
                            {
                                dg.Columns.Add(t, f);
                                dg.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                            }
                            else
                            {
                                dg.Columns.Add(t, f);
                            }
                        }

                        else
                        {
                            // Combo box columns are only made from the third column on.
                            if (t == "cmb")
                            {
                                DataGridViewComboBoxColumn dc = new DataGridViewComboBoxColumn();
                                dc.HeaderText = f;
                                dc.Name = t;
                                dc.FlatStyle = FlatStyle.Flat;
                                dg.Columns.Add(dc);
                            }
                            else
                            {
                                dg.Columns.Add(t, f);
                            }
                        }
                    }







                    dg.Columns[i].DataPropertyName = t;
                    dg.Columns[i].ToolTipText = Section + "    " + i + "   " + t.ToString();
                    dg.AutoGenerateColumns = false;
                    if (n == "T")
                        dg.Columns[i].Visible = true;
                    else
                        dg.Columns[i].Visible = false;

                    dg.Columns[i].Width = Width;
                    // Cell tooltips are switched on so that the section, index and name in each
                    // column's tooltip can be shown.
                    dg.ShowCellToolTips = true;
                    if (Alignment == 1)
                        dg.Columns[i].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    else if (Alignment == 2)
                        dg.Columns[i].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    else if (Alignment == 3)
                        dg.Columns[i].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    else
                        dg.Columns[i].HeaderCell.Style.Alignment = DataGridViewContentAlignment.NotSet;


                    if (CellAlignment == 1)
                        dg.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    else if (CellAlignment == 2)
                        dg.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    else if (CellAlignment == 3)
                        dg.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    else
                        dg.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;


                    // Type code 1 means Int64, 2 double and 3 DateTime; any other code leaves the
                    // column's value type unset.
                    if (R == "1")
                        dg.Columns[i].ValueType = typeof(Int64);
                    else if (R == "2")
                        dg.Columns[i].ValueType = typeof(double);
                    else if (R == "3")
                        dg.Columns[i].ValueType = typeof(System.DateTime);

                    // A format code of "0" always gives "N0"; any other value of P does not choose
                    // the decimals, since the format then follows R, so R 2 with P 3 still gives
                    // "N2".
                    if (P == "0")
                        dg.Columns[i].DefaultCellStyle.Format = "N0";
                    else if (R == "1")
                        dg.Columns[i].DefaultCellStyle.Format = "N1";
                    else if (R == "2")
                        dg.Columns[i].DefaultCellStyle.Format = "N2";
                    else if (R == "3")
                        dg.Columns[i].DefaultCellStyle.Format = "dd-MM-yyyy";


                    // Display order is set to match the entry order, even though users may drag
                    // columns around afterwards.
                    dg.Columns[i].DisplayIndex = i;
                    dg.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                }

                dg.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
                dg.BorderStyle = BorderStyle.Fixed3D;
                dg.CellBorderStyle = DataGridViewCellBorderStyle.Sunken;
                dg.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
                dg.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Raised;



                dg.ColumnHeadersDefaultCellStyle.Font = new Font("Calibri", 10, FontStyle.Bold);
                dg.RowHeadersVisible = true;
                dg.AllowUserToOrderColumns = true;
                dg.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;


                int Colindex = dg.Columns.Count - 1;
                // Setting the row template font affects rows created after this call.
                dg.RowTemplate.DefaultCellStyle.Font = new Font("Calibri", 10, FontStyle.Regular);
                dg.RowHeadersDefaultCellStyle.Font = new Font("Calibri", 10, FontStyle.Regular);
                int CalcWidth = 0;
                for (int j = 0; j < dg.Columns.Count; j++)
                {
                    if (dg.Columns[j].Visible == true) CalcWidth += dg.Columns[j].Width;
                }



                // The spare width goes to the last visible column after column 0, as in
                // SetGridViewInvoice.
                if (dg.Width > CalcWidth)
                {
                    for (int k = Colindex; k > 0; k--)
                    {
                        if (dg.Columns[k].Visible == true)
                        {
                            Colindex = k;
                            if (dg.Columns[k].Width < dg.Width - CalcWidth + dg.Columns[k].Width)
                            {
                                dg.Columns[k].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                            }
                            break;
                        }

                    }
                }


                // Users cannot add rows directly; any rows come from the caller.
                dg.AllowUserToAddRows = false;
                // Only "F" hides row headers; any other value, including an empty string, shows
                // them.
                if (RowHeaderVisible == "F")
                {
                    dg.RowHeadersVisible = false;
                }
                else
                {
                    // Each call that reaches this line adds one more subscription, so laying out
                    // the same grid twice runs the handler twice per row.
                    dg.RowPostPaint += new DataGridViewRowPostPaintEventHandler(control_RowPostPaint);
                    dg.RowHeadersVisible = true;
                }
            }
            catch (Exception EX)
            {
                MessageBox.Show("Err ~ SetGridViewInvoice ~ AmiGridView :" + EX.Message);
            }
        }

        /// <summary>
        /// Appends one line to StrMessage for each row whose column 10 is "I" and whose columns 47,
        /// 49 and 51 add up to zero; the caller reads the appended text through the ref parameter.
        /// </summary>
        public static void GST_validation(ref DataGridView dg, ref string StrMessage)
        {
            for (int i = 0; i < dg.Rows.Count; i++)
            {
                // Only rows marked "I" in column 10 are checked, and the grid must have at least
                // 52 columns for the reads below.
                if (dg[10, i].Value != null && dg[10, i].Value.ToString() == "I")
                {
                    double S = 0;
                    if (dg[47, i].Value != null && dg[47, i].Value.ToString() != "")
                    {
                        S = S + Convert.ToDouble(dg[47, i].Value.ToString());
                    }
                    if (dg[49, i].Value != null && dg[49, i].Value.ToString() != "")
                    {
                        S = S + Convert.ToDouble(dg[49, i].Value.ToString());
                    }
                    if (dg[51, i].Value != null && dg[51, i].Value.ToString() != "")
                    {
                        S = S + Convert.ToDouble(dg[51, i].Value.ToString());
                    }
                    // A row with 18 in column 47 and the others empty is accepted, while a row
                    // with all three empty, or with amounts that cancel out such as 9 and -9, is
                    // reported.
                    if (S == 0)
                    {
                       // The line holds the row index and the text of column 5, as "4 - Bolt", so
                       // column 5 must not be null on a reported row.
                       StrMessage = StrMessage + i + " - " + dg[5, i].Value.ToString() + Environment.NewLine;
                    }
                   
                }
            }
        }
    }
}
