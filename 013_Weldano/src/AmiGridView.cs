/*
 * Lays out WinForms DataGridView controls from INI settings. Each of the three setup methods reads
 * NoOfCols from the company settings file and, if it is 0, takes every further setting from the
 * common file instead. It then sizes the grid, builds one column per "Cnn_Name" entry, applies
 * fonts and borders, and stretches the last visible column when the visible columns are narrower
 * than the grid. CmpIniPath and CommonIniPath are read by every method, so they must be set before
 * any call. The methods share their parsing and sizing steps but differ in which column kinds they
 * create, how they index columns, which columns they freeze and how they set header alignment;
 * each ends by calling EndNewRowOnLayout and reports any exception in a message box.
 */
using System;
using System.Windows.Forms;
using ClassLibrary1;

namespace Weldano
{
    public partial class AmiGridView
    {
        /// <summary>
        /// Company settings file; every setup method reads NoOfCols from here first to decide which
        /// file supplies the rest of the layout.
        /// </summary>
        public static string CmpIniPath;
        /// <summary>
        /// Settings file used for a section whose NoOfCols in the company file reads as 0.
        /// </summary>
        public static string CommonIniPath;
        public static string CmpRptPath;
        public static string CmpEwayPath;
        public static int BaleNo = 0;


        public static System.Drawing.Color BackColor;

        /// <summary>
        /// Last grid laid out by the three-argument SetGridViewList; being static, it is shared
        /// across forms and replaced on each such call.
        /// </summary>
        private static DataGridView currentGrid;

        /// <summary>
        /// Lays out dg from the settings section named by Section. Each column entry is read as
        /// "name,header,visibility,width,headerAlign,cellAlign", for example
        /// "Qty,Quantity,T,80,3,3". RowHeaderVisible takes "T", "F" or "N". Any exception ends the
        /// setup and its message is shown; the grid keeps whatever was applied before the failing step.
        /// </summary>
        public static void SetGridViewList(string Section, ref DataGridView dg,string RowHeaderVisible)
        {
            try
            {
                int totalcols, gridWidth, fontsize;

                int iGridRowHeight = 22;

                // This count only chooses the source file; the count actually used is read again
                // from the chosen file.
                totalcols = int.Parse(INIAccess.INIRead(CmpIniPath, Section, "NoOfCols", "0"));
                string strINIPath = CmpIniPath;
                if (totalcols == 0) strINIPath = CommonIniPath;
                else strINIPath = CmpIniPath;

                totalcols = int.Parse(INIAccess.INIRead(strINIPath, Section, "NoOfCols", "0"));
                gridWidth = Convert.ToInt32(INIAccess.INIRead(strINIPath, Section, "GridWidth", "1000"));
                dg.Width = gridWidth;

                // A GridHeight of 0 or less keeps the current height; otherwise the parent is set
                // 106 taller, e.g. 400 gives a parent of 506, and a grid with no parent throws
                // here and ends the setup.
                int iGridHeight = Convert.ToInt32(INIAccess.INIRead(strINIPath, Section, "GridHeight", "0"));
                if (iGridHeight > 0)
                {
                    dg.Height = iGridHeight;
                    dg.Parent.Height = iGridHeight + 106;
                }
                // A section FontSize of 0 falls back to the Common section's FontSize, with 8
                // after that; the resolved size is used for header, cell and row-header fonts
                // below.
                fontsize = int.Parse(INIAccess.INIRead(strINIPath, Section, "FontSize", "0"));
                if (fontsize == 0)
                    fontsize = int.Parse(INIAccess.INIRead(strINIPath, "Common", "FontSize", "8"));
                // Row height goes through RowTemplate, so it shapes rows created after this call.
                iGridRowHeight = int.Parse(INIAccess.INIRead(strINIPath, Section, "Rowheight", "22"));
                // Entries are read as C00_Name, C01_Name and so on up to NoOfCols - 1; PadLeft
                // gives two digits below 100, e.g. j = 7 reads C07_Name.
                for (int j = 0; j < totalcols; j++)
                {
                    string s = "";
                    string colname, headername, visibility;
                    int width;
                    int halign, dalign;
                    s = "C" + j.ToString().PadLeft(2, '0') + "_Name";

                    // An entry with fewer than five commas makes IndexOf return -1 and Substring
                    // throw, which stops the layout with the columns built so far left in the
                    // grid.
                    string sColInfo = INIAccess.INIRead(strINIPath, Section, s, "0");

                    string sColInfoValues = sColInfo;
                    // Each step cuts the text before the first comma and keeps the rest; for
                    // "Qty,Quantity,T,80,3,3" this yields "Qty" and leaves "Quantity,T,80,3,3".
                    colname = sColInfoValues.Substring(0, sColInfoValues.IndexOf(','));
                    sColInfoValues = sColInfoValues.Substring(sColInfoValues.IndexOf(',') + 1, sColInfoValues.Length - colname.Length - 1);

                    headername = sColInfoValues.Substring(0, sColInfoValues.IndexOf(','));
                    sColInfoValues = sColInfoValues.Substring(sColInfoValues.IndexOf(',') + 1, sColInfoValues.Length - headername.Length - 1);

                    visibility = sColInfoValues.Substring(0, sColInfoValues.IndexOf(','));
                    sColInfoValues = sColInfoValues.Substring(sColInfoValues.IndexOf(',') + 1, sColInfoValues.Length - visibility.ToString().Length - 1);

                    // The text after each numeric field is taken from its comma onward, so forms
                    // such as "080" as well as "80" leave the remaining fields intact.
                    width = int.Parse(sColInfoValues.Substring(0, sColInfoValues.IndexOf(',')));
                    sColInfoValues = sColInfoValues.Substring(sColInfoValues.IndexOf(',') + 1);

                    halign = int.Parse(sColInfoValues.Substring(0, sColInfoValues.IndexOf(',')));
                    sColInfoValues = sColInfoValues.Substring(sColInfoValues.IndexOf(',') + 1);

                    // The last field has no trailing comma, so everything left must parse as a
                    // whole number.
                    dalign = int.Parse(sColInfoValues);

                    // A "chk" column 0 is added with no Name or HeaderText, so it shows an empty
                    // header and only its DataPropertyName "chk" ties it to the entry.
                    if (j == 0)
                    {
                        if (colname == "chk")
                        {
                            DataGridViewCheckBoxColumn col = new DataGridViewCheckBoxColumn();
                            dg.Columns.Add(col);
                        }
                        else
                        {
                            dg.Columns.Add(colname, headername);
                        }
                    }
                    else if (colname == "cmb")
                    {
                        // A "cmb" entry after column 0 becomes a flat combo box column; no items
                        // are set here, and a column 0 named "cmb" is added as plain text instead.
                        DataGridViewComboBoxColumn cmb = new DataGridViewComboBoxColumn();
                        cmb.HeaderText = headername;
                        cmb.Name = colname;
                        cmb.FlatStyle = FlatStyle.Flat;
                        dg.Columns.Add(cmb);
                    }
                    else
                    {
                        if (colname == "chk")
                        {
                            DataGridViewCheckBoxColumn col = new DataGridViewCheckBoxColumn();
                            dg.Columns.Add(col);
                        }
                        else
                        {
                            dg.Columns.Add(colname, headername);
                        }
                        // Only layout column 1 named "No." sizes to its cells; if it is later
                        // chosen as the fill column, Fill replaces this mode.
                        if (j == 1)
                        {
                            if (colname == "No.")
                            {
                                dg.Columns[j].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                            }
                        }
                    }

                    // Columns are addressed as dg.Columns[j], which is the column just added only
                    // when the grid had no columns before the call; a second call on the same grid
                    // appends new columns while these lines restyle the first ones.
                    dg.Columns[j].DataPropertyName = colname;
                    // The tooltip joins section, layout index and column name, e.g. "Items    3
                    // Qty", tying a grid column back to its settings entry.
                    dg.Columns[j].ToolTipText = Section + "    " + j + "   " + colname.ToString(); 
                    // With automatic columns off and DataPropertyName set, a bound data source
                    // fills only these columns, matched by name.
                    dg.AutoGenerateColumns = false;
                    // Only an exact, case-sensitive "T" shows the column; "t", "F" or anything
                    // else hides it.
                    if (visibility == "T") dg.Columns[j].Visible = true; else dg.Columns[j].Visible = false;
                    dg.Columns[j].Width = width;
                    dg.ShowCellToolTips = true;
                    // This writes the header style of each column, so every header keeps its own
                    // configured alignment.
                    if (halign == 1) dg.Columns[j].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    else if (halign == 2) dg.Columns[j].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    else if (halign == 3) dg.Columns[j].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    else dg.Columns[j].HeaderCell.Style.Alignment = DataGridViewContentAlignment.NotSet;

                    // Cell alignment uses the same codes as the header: 1 left, 2 center, 3 right,
                    // anything else NotSet so the inherited style applies.
                    if (dalign == 1) dg.Columns[j].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    else if (dalign == 2) dg.Columns[j].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    else if (dalign == 3) dg.Columns[j].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    else dg.Columns[j].DefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;
                    // Display order starts as the settings order, although AllowUserToOrderColumns
                    // below lets the user drag columns afterwards.
                    dg.Columns[j].DisplayIndex = j;
                }
                // Border and header styles are fixed for every grid and are not read from the
                // settings.
                dg.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
                dg.BorderStyle = BorderStyle.Fixed3D;
                dg.CellBorderStyle = DataGridViewCellBorderStyle.Sunken;
                dg.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
                dg.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Raised;

                // Headers are bold at the resolved size; cells use regular weight, and row headers
                // use Arial.
                dg.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", fontsize, System.Drawing.FontStyle.Bold);
                // Row headers are shown here and then switched by RowHeaderVisible below; a value
                // other than "T", "F" or "N" leaves them shown without the row painting handler.
                dg.RowHeadersVisible = true;
                dg.AllowUserToOrderColumns = true;
                dg.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
                // Taken before the fill step, which searches backward from this index for the last
                // visible column.
                int LastColumnIndex = dg.Columns.Count - 1;
                dg.RowTemplate.Height = iGridRowHeight;
                dg.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", fontsize, System.Drawing.FontStyle.Regular);
                dg.RowHeadersDefaultCellStyle.Font = new System.Drawing.Font("Arial", fontsize, System.Drawing.FontStyle.Regular);


                // Sums visible widths only, e.g. 80 + 300 + 400 = 780 for three visible columns.
                int actualColSize = 0;
                for (int i = 0; i < dg.Columns.Count; i++)
                {
                    if (dg.Columns[i].Visible)
                        actualColSize += dg.Columns[i].Width;
                }



                // When the grid is wider, the last visible column at index 1 or above is set to
                // Fill; with the 780 above and a 1000 wide grid it takes the remaining 220. Column
                // 0 is never chosen, so if only column 0 is visible nothing fills.
                if (dg.Width > actualColSize)
                {
                    for (int i = LastColumnIndex; i > 0; i--)
                    {
                        if (dg.Columns[i].Visible)
                        {
                            LastColumnIndex = i;
                            // Since the outer test already holds, this comparison reduces to
                            // dg.Width > actualColSize and is true whenever it is reached.
                            if (dg.Columns[i].Width < dg.Width - actualColSize + dg.Columns[i].Width)
                            {
                                dg.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                            }
                            break;
                        }
                    }
                }

                dg.AllowUserToAddRows = true;
                // Grid and section go into static state, so the next three-argument call for any
                // grid replaces both.
                currentGrid = dg;
                SectionName = Section;
                // Each call with "T" or "N" subscribes control_RowPostPaint again, so laying out
                // the same grid twice runs the handler twice per row.
                if (RowHeaderVisible == "T")
                {
                    AddButtonToDGVColHeader(ref dg);
                    dg.RowHeadersVisible = true;
                    dg.RowPostPaint += control_RowPostPaint;
                }
                else if (RowHeaderVisible == "F")
                {
                    dg.RowHeadersVisible = false;
                }
                if (RowHeaderVisible == "N")
                {
                    dg.RowHeadersVisible = true;
                    dg.RowPostPaint += control_RowPostPaint;
                }
                dg.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
                dg.MultiSelect = true;
                EndNewRowOnLayout(dg);
            }
            catch (Exception ex)
            {
                // Failures from parsing, a missing comma or a missing parent are only shown;
                // nothing is rethrown, so callers get no sign that the layout is partial.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Same settings format as the three-argument overload, but appends after columns the grid
        /// already has, adds only text columns after column 0, freezes five layout columns when
        /// there are 11 or more, and always hides row headers.
        /// </summary>
        public static void SetGridViewList(string Section, ref DataGridView dg)
        {
            try
            {
                int totalcols, gridWidth, fontsize;
                totalcols = int.Parse(INIAccess.INIRead(CmpIniPath, Section, "NoOfCols", "0"));
                string strINIPath = CmpIniPath;
                if (totalcols == 0) strINIPath = CommonIniPath;
                else strINIPath = CmpIniPath;

                totalcols = int.Parse(INIAccess.INIRead(strINIPath, Section, "NoOfCols", "0"));
                gridWidth = Convert.ToInt32(INIAccess.INIRead(strINIPath, Section, "GridWidth", "1000"));
                dg.Width = gridWidth;

                int iGridHeight = Convert.ToInt32(INIAccess.INIRead(strINIPath, Section, "GridHeight", "0"));
                if (iGridHeight > 0)
                {
                    dg.Height = iGridHeight;
                    dg.Parent.Height = iGridHeight + 106;
                }
                // Only the Common section's FontSize is read here, falling back to 9; a FontSize
                // in the grid's own section and its Rowheight are not read by this overload.
                fontsize = int.Parse(INIAccess.INIRead(strINIPath, "Common", "FontSize", "9"));
                // Columns a list adds before its layout (a tick column) come first; the layout's
                // column j is the grid's column first + j.
                int first = dg.Columns.Count;
                // Layout column j lands at grid column first + j; with one column already present,
                // C00_Name becomes grid column 1.
                for (int j = 0; j < totalcols; j++)
                {
                    string s = "";
                    string colname, headername, visibility;
                    int width;
                    int halign, dalign;
                    s = "C" + j.ToString().PadLeft(2, '0') + "_Name";

                    // Parsed as the same six comma-separated fields; a missing comma throws and
                    // ends the setup.
                    string sColInfo = INIAccess.INIRead(strINIPath, Section, s, "0");

                    string sColInfoValues = sColInfo;
                    colname = sColInfoValues.Substring(0, sColInfoValues.IndexOf(','));
                    sColInfoValues = sColInfoValues.Substring(sColInfoValues.IndexOf(',') + 1, sColInfoValues.Length - colname.Length - 1);

                    headername = sColInfoValues.Substring(0, sColInfoValues.IndexOf(','));
                    sColInfoValues = sColInfoValues.Substring(sColInfoValues.IndexOf(',') + 1, sColInfoValues.Length - headername.Length - 1);

                    visibility = sColInfoValues.Substring(0, sColInfoValues.IndexOf(','));
                    sColInfoValues = sColInfoValues.Substring(sColInfoValues.IndexOf(',') + 1, sColInfoValues.Length - visibility.ToString().Length - 1);

                    width = int.Parse(sColInfoValues.Substring(0, sColInfoValues.IndexOf(',')));
                    sColInfoValues = sColInfoValues.Substring(sColInfoValues.IndexOf(',') + 1);

                    halign = int.Parse(sColInfoValues.Substring(0, sColInfoValues.IndexOf(',')));
                    sColInfoValues = sColInfoValues.Substring(sColInfoValues.IndexOf(',') + 1);

                    dalign = int.Parse(sColInfoValues);
                    if (j == 0)
                    {
                        if (colname == "chk")
                        {
                            DataGridViewCheckBoxColumn col = new DataGridViewCheckBoxColumn();
                            dg.Columns.Add(col);
                        }
                        else
                        {
                            dg.Columns.Add(colname, headername);
                        }
                    }
                    else
                    {
                        // After column 0 every entry, including "chk" or "cmb", becomes an
                        // ordinary text column here.
                        dg.Columns.Add(colname, headername);
                        if (j == 1)
                        {
                            if (colname == "No.")
                            {
                                dg.Columns[first + j].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

                            }
                        }
                    }
                    dg.Columns[first + j].DataPropertyName = colname;
                    dg.Columns[first + j].ToolTipText = Section + "    " + j + "   " + colname.ToString();
                    dg.AutoGenerateColumns = false;
                    if (visibility == "T") dg.Columns[first + j].Visible = true; else dg.Columns[first + j].Visible = false;
                    dg.Columns[first + j].Width = width;
                    // With 11 or more layout columns, layout columns 0 to 4 are frozen; a frozen
                    // DataGridView column also freezes the columns to its left, so columns added
                    // before the layout freeze with them.
                    if (totalcols >= 11)
                    {
                        if (j <= 4) //Freezing first 5 columns in grid
                        {
                            dg.Columns[first + j].Frozen = true;
                        }
                    }
                    dg.ShowCellToolTips = true;
                    if (halign == 1) dg.Columns[first + j].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    else if (halign == 2) dg.Columns[first + j].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    else if (halign == 3) dg.Columns[first + j].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    else dg.Columns[first + j].HeaderCell.Style.Alignment = DataGridViewContentAlignment.NotSet;

                    if (dalign == 1) dg.Columns[first + j].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    else if (dalign == 2) dg.Columns[first + j].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    else if (dalign == 3) dg.Columns[first + j].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    else dg.Columns[first + j].DefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;
                }
                dg.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
                dg.BorderStyle = BorderStyle.Fixed3D;
                dg.CellBorderStyle = DataGridViewCellBorderStyle.Sunken;
                dg.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
                dg.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Raised;
                dg.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", fontsize, System.Drawing.FontStyle.Bold);
                dg.RowHeadersVisible = false;
                dg.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
                // Counts columns that existed before the call too, so the fill search covers the
                // whole grid.
                int LastColumnIndex = dg.Columns.Count - 1;
                dg.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", fontsize, System.Drawing.FontStyle.Regular);
                dg.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", fontsize, System.Drawing.FontStyle.Regular);
                dg.RowHeadersDefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", fontsize, System.Drawing.FontStyle.Regular);

                // The width sum also includes visible columns that were in the grid before the
                // call.
                int actualColSize = 0;
                for (int i = 0; i < dg.Columns.Count; i++)
                {
                    if (dg.Columns[i].Visible)
                        actualColSize += dg.Columns[i].Width;
                }


                // When the grid is wider, the last visible grid column at index 1 or above fills
                // the gap, e.g. a 1000 wide grid with 900 of visible columns gives it the last
                // 100; grid column 0 is never picked.
                if (dg.Width > actualColSize)
                {
                    for (int i = LastColumnIndex; i > 0; i--)
                    {
                        if (dg.Columns[i].Visible)
                        {
                            dg.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                            LastColumnIndex = i;
                            break;
                        }
                    }
                }
                dg.AllowUserToAddRows = true;
                dg.MultiSelect = true;
                EndNewRowOnLayout(dg);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Costing variant: grid indexes equal layout indexes, ten layout columns freeze when there
        /// are 11 or more, header height sizes itself, and header alignment is set for the whole
        /// grid rather than per column.
        /// </summary>
        public static void SetGridViewList_Costing(string Section, ref DataGridView dg)
        {
            try
            {
                int totalcols, gridWidth, fontsize;
                totalcols = int.Parse(INIAccess.INIRead(CmpIniPath, Section, "NoOfCols", "0"));
                string strINIPath = CmpIniPath;
                if (totalcols == 0) strINIPath = CommonIniPath;
                else strINIPath = CmpIniPath;

                totalcols = int.Parse(INIAccess.INIRead(strINIPath, Section, "NoOfCols", "0"));
                gridWidth = Convert.ToInt32(INIAccess.INIRead(strINIPath, Section, "GridWidth", "1000"));
                dg.Width = gridWidth;

                int iGridHeight = Convert.ToInt32(INIAccess.INIRead(strINIPath, Section, "GridHeight", "0"));
                if (iGridHeight > 0)
                {
                    dg.Height = iGridHeight;
                    dg.Parent.Height = iGridHeight + 106;
                }
                // As in the two-argument overload, only the Common FontSize is read, falling back
                // to 9.
                fontsize = int.Parse(INIAccess.INIRead(strINIPath, "Common", "FontSize", "9"));
                for (int j = 0; j < totalcols; j++)
                {
                    string s = "";
                    string colname, headername, visibility;
                    int width;
                    int halign, dalign;
                    s = "C" + j.ToString().PadLeft(2, '0') + "_Name";

                    string sColInfo = INIAccess.INIRead(strINIPath, Section, s, "0");

                    string sColInfoValues = sColInfo;
                    colname = sColInfoValues.Substring(0, sColInfoValues.IndexOf(','));
                    sColInfoValues = sColInfoValues.Substring(sColInfoValues.IndexOf(',') + 1, sColInfoValues.Length - colname.Length - 1);

                    headername = sColInfoValues.Substring(0, sColInfoValues.IndexOf(','));
                    sColInfoValues = sColInfoValues.Substring(sColInfoValues.IndexOf(',') + 1, sColInfoValues.Length - headername.Length - 1);

                    visibility = sColInfoValues.Substring(0, sColInfoValues.IndexOf(','));
                    sColInfoValues = sColInfoValues.Substring(sColInfoValues.IndexOf(',') + 1, sColInfoValues.Length - visibility.ToString().Length - 1);

                    // Here the remaining length comes from the parsed number's text, so width and
                    // halign must be written without leading zeros or a sign; "080,3,3" asks for
                    // four characters where three remain and throws.
                    width = int.Parse(sColInfoValues.Substring(0, sColInfoValues.IndexOf(',')));
                    sColInfoValues = sColInfoValues.Substring(sColInfoValues.IndexOf(',') + 1, sColInfoValues.Length - width.ToString().Length - 1);

                    halign = int.Parse(sColInfoValues.Substring(0, sColInfoValues.IndexOf(',')));
                    sColInfoValues = sColInfoValues.Substring(sColInfoValues.IndexOf(',') + 1, sColInfoValues.Length - halign.ToString().Length - 1);

                    dalign = int.Parse(sColInfoValues);
                    if (j == 0)
                    {
                        if (colname == "chk")
                        {
                            DataGridViewCheckBoxColumn col = new DataGridViewCheckBoxColumn();
                            dg.Columns.Add(col);
                        }
                        else
                        {
                            dg.Columns.Add(colname, headername);
                        }
                    }
                    else
                    {
                        dg.Columns.Add(colname, headername);
                        if (j == 1)
                        {
                            if (colname == "No.")
                            {
                                // Indexes use j directly, so the grid must start with no columns
                                // for the styling below to reach the column just added.
                                dg.Columns[j].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

                            }
                        }
                    }
                    dg.Columns[j].DataPropertyName = colname;
                    dg.Columns[j].ToolTipText = Section + "    " + j + "   " + colname.ToString();
                    dg.AutoGenerateColumns = false;
                    if (visibility == "T") dg.Columns[j].Visible = true; else dg.Columns[j].Visible = false;
                    dg.Columns[j].Width = width;
                    // With 11 or more columns, columns 0 to 9 are frozen and stay in view while
                    // the rest scroll.
                    if (totalcols >= 11)
                    {
                        if (j <= 9) //Freezing first 10 columns in grid
                        {
                            dg.Columns[j].Frozen = true;
                        }
                    }
                    dg.ShowCellToolTips = true;
                    // Header alignment goes to the grid-wide header style, so each column
                    // overwrites the previous value and the last column's halign governs every
                    // header.
                    if (halign == 1) dg.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    else if (halign == 2) dg.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    else if (halign == 3) dg.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    else dg.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;

                    if (dalign == 1) dg.Columns[j].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    else if (dalign == 2) dg.Columns[j].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    else if (dalign == 3) dg.Columns[j].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    else dg.Columns[j].DefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;
                }
                dg.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
                dg.BorderStyle = BorderStyle.Fixed3D;
                dg.CellBorderStyle = DataGridViewCellBorderStyle.Sunken;
                dg.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
                dg.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Raised;
                dg.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", fontsize, System.Drawing.FontStyle.Bold);
                dg.RowHeadersVisible = false;
                // Unlike the other overloads, header height sizes itself to the header content.
                dg.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
                int LastColumnIndex = dg.Columns.Count - 1;
                dg.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", fontsize, System.Drawing.FontStyle.Regular);
                dg.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", fontsize, System.Drawing.FontStyle.Regular);
                dg.RowHeadersDefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", fontsize, System.Drawing.FontStyle.Regular);

                int actualColSize = 0;
                for (int i = 0; i < dg.Columns.Count; i++)
                {
                    if (dg.Columns[i].Visible)
                        actualColSize += dg.Columns[i].Width;
                }


                // Same fill rule as above: the last visible column at index 1 or above takes the
                // space left when the grid is wider than its visible columns.
                if (dg.Width > actualColSize)
                {
                    for (int i = LastColumnIndex; i > 0; i--)
                    {
                        if (dg.Columns[i].Visible)
                        {
                            dg.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                            LastColumnIndex = i;
                            break;
                        }
                    }
                }
                dg.AllowUserToAddRows = true;
                dg.MultiSelect = true;
                EndNewRowOnLayout(dg);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
