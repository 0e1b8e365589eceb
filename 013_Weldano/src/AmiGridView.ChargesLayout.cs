/*
 * Builds DataGridView layouts from INI settings, then fills and styles their rows, for two
 * differently shaped grids. Each method reads a section's column count, grid size and font size.
 * It parses one comma-separated entry per column into name, header, visibility, width and two
 * alignment codes, and adds the columns. It then reads numbered "R" entries into row cells and
 * applies fixed colours and fonts counted back from the bottom row. Both methods rely on static
 * members of the partial class: the INI paths CmpIniPath and CommonIniPath and BackColor; the
 * first also uses SectionName and the control_RowPostPaint handler.
 */
using System;
using System.Windows.Forms;
using ClassLibrary1;
using System.Drawing;
namespace Weldano
{
   public partial class AmiGridView
   {
      /// <summary>
      /// Any exception is caught and discarded, so the grid is left as far as setup got and no
      /// error is reported. That covers a malformed INI entry and too few rows or columns for the
      /// fixed styling at the end. Columns are appended, yet settings are applied through
      /// dg.Columns[i] with i from 0, so the grid is expected to start with no columns.
      /// </summary>
      public static void SetGridView_PYMTRCPT_Charges(string Section,string InvoiceSection, ref DataGridView dg,string HeaderVisible )
      {
         try
         {
            int NoOfCols;
            // The company INI decides where the layout lives. A count of 0, which is also the
            // default when the key is missing, sends every later layout read to the common INI
            // instead.
            NoOfCols = int.Parse(INIAccess.INIRead(CmpIniPath, Section, "NoOfCols", "0"));
            int GridWidth;
            int FontSz;
            int GridHeight;
            string inipath;
            inipath = CmpIniPath;
            if (NoOfCols == 0)
            {
               inipath = CommonIniPath;
            }
            else
            {
               inipath = CmpIniPath;
            }
            // Reread from the chosen file, so NoOfCols now reflects that file. If neither file
            // defines it, the loop adds no columns.
            NoOfCols = int.Parse(INIAccess.INIRead(inipath, Section, "NoOfCols", "0"));
            GridWidth = Convert.ToInt32(INIAccess.INIRead(inipath, Section, "GridWidth", "1000"));
            dg.Width = GridWidth;
            // A height of 0 or less, the default, leaves the grid and its parent at their current
            // heights. A positive height also makes the parent 106 pixels taller than the grid:
            // 400 gives a 506-pixel parent. dg.Parent must then be set.
            GridHeight = Convert.ToInt32(INIAccess.INIRead(inipath, Section, "GridHeight", "0"));
            if (GridHeight > 0)
            {
               dg.Height = GridHeight;
               dg.Parent.Height = GridHeight + 106;
            }
            // The font size comes from the shared "Common" section of the same file, not from
            // Section, and defaults to 9.
            FontSz = int.Parse(INIAccess.INIRead(inipath, "Common", "FontSize", "9"));
            int i;
            for (i = 0; i <= NoOfCols - 1; i++)
            {

               // Keys are zero-padded to two digits: column 0 reads C00_Name and column 12 reads
               // C12_Name. From 100 on the key simply gets three digits, as in C100_Name.
               string CName = "C" + i.ToString().PadLeft(2, '0') + "_Name";
               string v = INIAccess.INIRead(inipath, Section, CName, "0");

               string Text = v;
               // The entry holds six comma-separated fields: name, header, visibility, width,
               // header alignment and cell alignment. Each step takes the text before the first
               // comma and keeps the rest. For "Amt,Amount,T,80,2,3" the rest after the name is
               // Substring(4, 19 - 3 - 1 = 15) = "Amount,T,80,2,3". A missing key yields the
               // default "0", which has no comma, so IndexOf returns -1 and Substring throws.
               string ColName = Text.Substring(0, Text.IndexOf(','));
               Text = Text.Substring(Text.IndexOf(',') + 1, Text.Length - ColName.Length - 1);
               string ColHeader = Text.Substring(0, Text.IndexOf(','));
               Text = Text.Substring(Text.IndexOf(',') + 1, Text.Length - ColHeader.Length - 1);
               string Visiblity = Text.Substring(0, Text.IndexOf(','));
               Text = Text.Substring(Text.IndexOf(',') + 1, Text.Length - Visiblity.ToString().Length - 1);
               int ColWidth = int.Parse(Text.Substring(0, Text.IndexOf(',')));
               Text = Text.Substring(Text.IndexOf(',') + 1, Text.Length - ColWidth.ToString().Length - 1);
               int ColAlignHeader = int.Parse(Text.Substring(0, Text.IndexOf(',')));
               Text = Text.Substring(Text.IndexOf(',') + 1, Text.Length - ColAlignHeader.ToString().Length - 1);
               int ColAlignColumn = int.Parse(Text);

               // Only the first column can become a checkbox column, and only when its name is
               // exactly "chk". That column is added with empty name and header text but still
               // gets the DataPropertyName below.
               if (i == 0)
               {
                  if (ColName == "chk")
                  {
                     DataGridViewCheckBoxColumn chkCol = new DataGridViewCheckBoxColumn();
                     dg.Columns.Add(chkCol);

                  }
                  else
                  {
                     dg.Columns.Add(ColName, ColHeader);

                  }
               }
               else
               {
                  dg.Columns.Add(ColName, ColHeader);
                  if (i == 1)
                  {
                     // Only the second column, and only when named "No.", sizes itself to fit all
                     // its cells, header included.
                     if (ColName == "No.")
                     {
                        dg.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                     }
                  }
               }


               // DataPropertyName binds the column to a data-source field of the same name. The
               // tooltip text carries the section, column index and name, which identifies the INI
               // entry behind each column.
               dg.Columns[i].DataPropertyName = ColName;
               dg.Columns[i].ToolTipText = Section + "    " + i + "   " + ColName;
               // With AutoGenerateColumns off, a later DataSource does not add its own columns
               // beside these configured ones.
               dg.AutoGenerateColumns = false;

               // Only an exact, case-sensitive "T" makes the column visible; any other value hides
               // it.
               if (Visiblity == "T")
                  dg.Columns[i].Visible = true;
               else
                  dg.Columns[i].Visible = false;

               dg.Columns[i].Width = ColWidth;
               dg.ShowCellToolTips = true;
               // Header alignment is one grid-wide style, so each column's code overwrites the
               // previous one and the code from the last column read is what applies. The codes
               // are 1 left, 2 centre, 3 right, anything else NotSet. Cell alignment below uses
               // the same codes but is kept per column.
               if (ColAlignHeader == 1)
                  dg.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
               else if (ColAlignHeader == 2)
                  dg.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
               else if (ColAlignHeader == 3)
                  dg.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
               else
                  dg.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;

               if (ColAlignColumn == 1)
                  dg.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
               else if (ColAlignColumn == 2)
                  dg.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
               else if (ColAlignColumn == 3)
                  dg.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
               else
                  dg.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;

               // Pinning DisplayIndex to i makes the initial on-screen order equal the INI order.
               // NotSortable stops header clicks from reordering the rows.
               dg.Columns[i].DisplayIndex = i;
               dg.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            // These border and font settings are applied again after the rows are loaded, and the
            // later values win: column headers end Raised and row headers end hidden.
            dg.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dg.BorderStyle = BorderStyle.Fixed3D;
            dg.CellBorderStyle = DataGridViewCellBorderStyle.Sunken;
            dg.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dg.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Raised;

            dg.ColumnHeadersDefaultCellStyle.Font = new Font("Microsoft Sans Serif", FontSz, FontStyle.Bold);
            dg.RowHeadersVisible = true;
            dg.AllowUserToOrderColumns = true;

            dg.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            int Col_count = dg.Columns.Count - 1;
            dg.RowTemplate.DefaultCellStyle.Font = new Font("Microsoft Sans Serif", FontSz, FontStyle.Regular);
            dg.RowHeadersDefaultCellStyle.Font = new Font("Microsoft Sans Serif", FontSz, FontStyle.Regular);

            // Fills leftover width. Visible column widths are summed, and if the grid is wider,
            // the rightmost visible column other than column 0 is switched to Fill so it takes up
            // the gap.
            int colwidths = 0;
            for (i = 0; i < dg.Columns.Count; i++)
            {
               if (dg.Columns[i].Visible == true) colwidths = colwidths + dg.Columns[i].Width;
            }
            if (dg.Width > colwidths)
            {
               for (i = Col_count; i > 0; i--)
               {
                  if (dg.Columns[i].Visible == true)
                  {
                     Col_count = i;
                     // This test reduces to dg.Width > colwidths, already true here, so the first
                     // visible column met from the right is always chosen. Example: grid 1000,
                     // visible total 850, column width 100. Then 100 < 1000 - 850 + 100 = 250, so
                     // that column fills the 150-pixel gap.
                     if (dg.Columns[i].Width < dg.Width - colwidths + dg.Columns[i].Width)
                     {
                        dg.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                        break;
                     }
                  }
               }
            }

            dg.AllowUserToAddRows = true;
            // Only "T" hooks control_RowPostPaint. Each call with "T" adds another subscription on
            // the same grid, and the handler then runs once per subscription.
            if (HeaderVisible == "T")
            {
               dg.RowPostPaint += new DataGridViewRowPostPaintEventHandler(control_RowPostPaint);
            }

            // The section is stored in the shared static SectionName, so it holds the section of
            // the most recent call.
            SectionName = Section;
            //*************-----record loading
            int RowCnt = int.Parse(INIAccess.INIRead(CmpIniPath, InvoiceSection, "NoOfRows", "0"));
            // Row entries always come from the company INI's InvoiceSection, even when the column
            // layout came from the common file. Rows.Add(count) rejects a count below 1, so a
            // missing or zero NoOfRows throws here, after the columns are built.
            dg.Rows.Add(RowCnt);
            int j = 1;
            // j runs one ahead of i, so row 0 reads R01_Name and row i reads the key numbered i +
            // 1.
            for (i = 0; i <= RowCnt - 1; i++)
            {
               string Rname = "R" + j.ToString().PadLeft(2, '0') + "_Name";
               string s = INIAccess.INIRead(CmpIniPath, InvoiceSection, Rname, "0");

               Rname = s;
               // Each row entry has seven fields: serial number, schedule number, a visibility
               // flag, charge code, description, a billed value and a final flag. The last field
               // is everything after the sixth comma, commas included. A missing entry's default
               // "0" makes the first Substring throw.
               string SlNo = Rname.Substring(0, Rname.IndexOf(','));
               Rname = Rname.Substring(Rname.IndexOf(',') + 1, Rname.Length - SlNo.Length - 1);
               string ScheduleNo = Rname.Substring(0, Rname.IndexOf(','));
               Rname = Rname.Substring(Rname.IndexOf(',') + 1, Rname.Length - ScheduleNo.Length - 1);
               string CaseNo = Rname.Substring(0, Rname.IndexOf(','));
               Rname = Rname.Substring(Rname.IndexOf(',') + 1, Rname.Length - CaseNo.ToString().Length - 1);
               string ChargeCode = Rname.Substring(0, Rname.IndexOf(','));
               Rname = Rname.Substring(Rname.IndexOf(',') + 1, Rname.Length - ChargeCode.ToString().Length - 1);
               string Desc = Rname.Substring(0, Rname.IndexOf(','));
               Rname = Rname.Substring(Rname.IndexOf(',') + 1, Rname.Length - Desc.ToString().Length - 1);
               string bBilled = Rname.Substring(0, Rname.IndexOf(','));
               Rname = Rname.Substring(Rname.IndexOf(',') + 1, Rname.Length - bBilled.ToString().Length - 1);
               string ShowColHeaderYN = Rname;


               // Column 0 gets the 1-based counter j as an int, while the other cells get strings.
               // The indexes used here need at least seven columns.
               dg[0, i].Value = j;
               dg[1, i].Value = SlNo;
               dg[2, i].Value = bBilled;
               dg[3, i].Value = ScheduleNo;
               dg[4, i].Value = Desc;
               // The charge code goes in column 6 of the entry's own row i.
               dg[6, i].Value = ChargeCode;
               // The third field, not the first, controls row visibility, and only "T" shows the
               // row.
               if (CaseNo == "T")
                  dg.Rows[i].Visible = true;
               else
                  dg.Rows[i].Visible = false;
               j++;
               
            }
            // Every cell still null, such as those in columns no entry fills, is set to an empty
            // string. Afterwards each Value is either a string or the int counter.
            for (i = 0; i <= dg.Rows.Count - 1; i++)
            {
               for (int j1 = 0; j1 <= dg.Columns.Count - 1; j1++)
               {
                  if (dg[j1, i].Value == null)
                     dg[j1, i].Value = "";
               }
            }
            // Second styling pass. Column headers change from Single to Raised, row headers turned
            // on earlier are hidden, and the grid-wide cell font uses FontSz.
            dg.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dg.BorderStyle = BorderStyle.Fixed3D;
            dg.CellBorderStyle = DataGridViewCellBorderStyle.Sunken;
            dg.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Raised;
            dg.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Raised;

            dg.ColumnHeadersDefaultCellStyle.Font = new Font("Microsoft Sans Serif", FontSz, FontStyle.Bold);
            dg.RowHeadersVisible = false;
            dg.DefaultCellStyle.Font = new Font("Microsoft Sans Serif", FontSz, FontStyle.Regular);

            Col_count = dg.Columns.Count - 1;

            colwidths = 0;
            for (i = 0; i < dg.Columns.Count; i++)
            {
               if (dg.Columns[i].Visible == true) colwidths = colwidths + dg.Columns[i].Width;
            }
            // Repeats the fill pass on the grid as it now stands, using the same
            // rightmost-visible-column rule.
            if (dg.Width > colwidths)
            {
               for (i = Col_count; i > 0; i--)
               {
                  if (dg.Columns[i].Visible == true)
                  {
                     Col_count = i;
                     if (dg.Columns[i].Width < dg.Width - colwidths + dg.Columns[i].Width)
                     {
                        dg.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                        break;
                     }
                  }
               }
            }

            //***trans grid color grid below
            dg.Rows[dg.Rows.Count - 1].DefaultCellStyle.BackColor =BackColor;
            // Row styles below are counted back from Rows.Count. When AllowUserToAddRows is on,
            // Count includes the empty add-row at the end. That last row gets the class BackColor
            // with bold maroon text. The offsets reach Count - 33, so fewer than 33 rows throws,
            // and the remaining styling is skipped.
            dg.Rows[dg.Rows.Count - 1].DefaultCellStyle.ForeColor = Color.Maroon;
            dg.Rows[dg.Rows.Count - 1].DefaultCellStyle.Font = new Font("Calibri", 10, FontStyle.Bold);
            // Six rows spaced six apart, at Count - 3, 9, 15, 21, 27 and 33, get blue bold text.
            // With 40 entries Count is 41, so Count - 3 is grid row 38, the entry read from
            // R39_Name.
            dg.Rows[dg.Rows.Count - 3].DefaultCellStyle.ForeColor = Color.Blue;//-------total row
            dg.Rows[dg.Rows.Count - 9].DefaultCellStyle.ForeColor = Color.Blue;//Other ded row
            dg.Rows[dg.Rows.Count - 15].DefaultCellStyle.ForeColor = Color.Blue;//AMOUNT DUE row
            dg.Rows[dg.Rows.Count - 21].DefaultCellStyle.ForeColor = Color.Blue;//Amount withold row
            dg.Rows[dg.Rows.Count - 27].DefaultCellStyle.ForeColor = Color.Blue;//Non Covered row
            dg.Rows[dg.Rows.Count - 33].DefaultCellStyle.ForeColor = Color.Blue;//Amount allowed row
            dg.Rows[dg.Rows.Count - 3].DefaultCellStyle.Font = new Font("Calibri", 10, FontStyle.Bold);
            dg.Rows[dg.Rows.Count - 9].DefaultCellStyle.Font = new Font("Calibri", 10, FontStyle.Bold);
            dg.Rows[dg.Rows.Count - 15].DefaultCellStyle.Font = new Font("Calibri", 10, FontStyle.Bold);
            dg.Rows[dg.Rows.Count - 21].DefaultCellStyle.Font = new Font("Calibri", 10, FontStyle.Bold);
            dg.Rows[dg.Rows.Count - 27].DefaultCellStyle.Font = new Font("Calibri", 10, FontStyle.Bold);
            dg.Rows[dg.Rows.Count - 33].DefaultCellStyle.Font = new Font("Calibri", 10, FontStyle.Bold);
            // Column 34 must exist, so the layout needs at least 35 columns. Its text is blue in
            // every row.
            dg.Columns[34].DefaultCellStyle.ForeColor = Color.Blue;

            // In column 34, the five rows between each pair of blue rows are shaded light pink:
            // Count - 4 to - 8, - 10 to - 14, - 16 to - 20, - 22 to - 26 and - 28 to - 32. The
            // blue rows, Count - 1, Count - 2 and every row above Count - 33 keep their default
            // back colour.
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

         }
         catch (Exception)
         {

         }
      }
      /// <summary>
      /// Builds the same kind of column layout without the checkbox, auto-size, display-order and
      /// sort settings. It then loads rows from the same Section that holds the columns, in the
      /// company INI. Unlike the method above, any exception reaches the caller, so a malformed
      /// entry or too few rows or columns surfaces as an error with the grid partly built.
      /// </summary>
      public static void SetGridViewInvoice_19_08_1014(string Section, ref  DataGridView dg)
      {
         try
         {
            int NoOfCols;
            // Same fallback as above: a column count of 0 in the company INI sends layout reads to
            // the common INI.
            NoOfCols = int.Parse(INIAccess.INIRead(CmpIniPath, Section, "NoOfCols", "0"));
            int GridWidth;
            int FontSz;
            int GridHeight;
            string inipath;
            inipath = CmpIniPath;
            if (NoOfCols == 0)
            {
               inipath = CommonIniPath;
            }
            else
            {
               inipath = CmpIniPath;
            }
            NoOfCols = int.Parse(INIAccess.INIRead(inipath, Section, "NoOfCols", "0"));
            GridWidth = Convert.ToInt32(INIAccess.INIRead(inipath, Section, "GridWidth", "1000"));
            dg.Width = GridWidth;
            GridHeight = Convert.ToInt32(INIAccess.INIRead(inipath, Section, "GridHeight", "0"));
            if (GridHeight > 0)
            {
               dg.Height = GridHeight;
               dg.Parent.Height = GridHeight + 106;
            }
            FontSz = int.Parse(INIAccess.INIRead(inipath, "Common", "FontSize", "9"));
            int i;
            // Columns use the same six-field entry as above, and a missing key's default "0" has
            // no comma and throws.
            for (i = 0; i <= NoOfCols - 1; i++)
            {

               string CName = "C" + i.ToString().PadLeft(2, '0') + "_Name";
               string v = INIAccess.INIRead(inipath, Section, CName, "0");

               string Text = v;
               string ColName = Text.Substring(0, Text.IndexOf(','));
               Text = Text.Substring(Text.IndexOf(',') + 1, Text.Length - ColName.Length - 1);
               string ColHeader = Text.Substring(0, Text.IndexOf(','));
               Text = Text.Substring(Text.IndexOf(',') + 1, Text.Length - ColHeader.Length - 1);
               string Visiblity = Text.Substring(0, Text.IndexOf(','));
               Text = Text.Substring(Text.IndexOf(',') + 1, Text.Length - Visiblity.ToString().Length - 1);
               int ColWidth = int.Parse(Text.Substring(0, Text.IndexOf(',')));
               Text = Text.Substring(Text.IndexOf(',') + 1, Text.Length - ColWidth.ToString().Length - 1);
               int ColAlignHeader = int.Parse(Text.Substring(0, Text.IndexOf(',')));
               Text = Text.Substring(Text.IndexOf(',') + 1, Text.Length - ColAlignHeader.ToString().Length - 1);
               int ColAlignColumn = int.Parse(Text);


               // Every column is a plain text column. Header alignment is again grid-wide, so the
               // last column's code wins.
               dg.Columns.Add(ColName, ColHeader);
               dg.Columns[i].DataPropertyName = ColName;
               dg.Columns[i].ToolTipText = Section + "    " + i + "   " + ColName;
               dg.AutoGenerateColumns = false;

               if (Visiblity == "T")
                  dg.Columns[i].Visible = true;
               else
                  dg.Columns[i].Visible = false;

               dg.Columns[i].Width = ColWidth;
               if (ColAlignHeader == 1)
                  dg.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
               else if (ColAlignHeader == 2)
                  dg.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
               else if (ColAlignHeader == 3)
                  dg.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
               else
                  dg.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;

               if (ColAlignColumn == 1)
                  dg.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
               else if (ColAlignColumn == 2)
                  dg.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
               else if (ColAlignColumn == 3)
                  dg.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
               else
                  dg.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;

            }

            //*************-----record loading
            int RowCnt = int.Parse(INIAccess.INIRead(CmpIniPath, Section, "NoOfRows", "0"));
            // Two more rows than the entry count are added, and entry i goes to row i + 1, so rows
            // 0 and 1 get no entry data and end as empty strings. With 40 entries, 42 rows are
            // added: R01_Name lands in row 2 and R40_Name in row 41.
            dg.Rows.Add(RowCnt + 1 + 1 );
            // Entries are numbered from 1 here, so i is both the key number and the counter shown
            // in column 0.
            for (i = 1; i <= RowCnt; i++)
            {
               string Rname = "R" + i.ToString().PadLeft(2, '0') + "_Name";
               string s = INIAccess.INIRead(CmpIniPath, Section, Rname, "0");
               Rname = s;
               // Same seven-field row entry as in the method above. The third field decides
               // visibility, and the last is whatever follows the sixth comma.
               string SlNo = Rname.Substring(0, Rname.IndexOf(','));
               Rname = Rname.Substring(Rname.IndexOf(',') + 1, Rname.Length - SlNo.Length - 1);
               string ScheduleNo = Rname.Substring(0, Rname.IndexOf(','));
               Rname = Rname.Substring(Rname.IndexOf(',') + 1, Rname.Length - ScheduleNo.Length - 1);
               string CaseNo = Rname.Substring(0, Rname.IndexOf(','));
               Rname = Rname.Substring(Rname.IndexOf(',') + 1, Rname.Length - CaseNo.ToString().Length - 1);
               string ChargeCode = Rname.Substring(0, Rname.IndexOf(','));
               Rname = Rname.Substring(Rname.IndexOf(',') + 1, Rname.Length - ChargeCode.ToString().Length - 1);
               string Desc = Rname.Substring(0, Rname.IndexOf(','));
               Rname = Rname.Substring(Rname.IndexOf(',') + 1, Rname.Length - Desc.ToString().Length - 1);
               string bBilled = Rname.Substring(0, Rname.IndexOf(','));
               Rname = Rname.Substring(Rname.IndexOf(',') + 1, Rname.Length - bBilled.ToString().Length - 1);
               string ShowColHeaderYN = Rname;


               dg[0, i+1].Value = i ;
               dg[1, i+1].Value = SlNo;
               dg[3, i + 1].Value = ScheduleNo ;
               if (CaseNo == "T")
                  dg.Rows[i+1].Visible = true;
               else
                  dg.Rows[i+1].Visible = false;

               // The serial number is also kept in column 10, and the charge code goes to column
               // 31 rather than column 6 as in the method above.
               dg[10, i + 1].Value = SlNo;
               dg[31, i + 1].Value = ChargeCode;

               // Column 1 was set to the serial number above and is overwritten here, so it ends
               // holding the description. The serial number remains only in column 10.
               dg[1, i + 1].Value = Desc;
               dg[2, i + 1].Value = bBilled;

            }
            // Cells no entry filled, such as those in rows 0 and 1 and in columns no entry fills,
            // become empty strings.
            for (i = 0; i <= dg.Rows.Count - 1; i++)
            {
               for (int j1 = 0; j1 <= dg.Columns.Count - 1; j1++)
               {
                  if (dg[j1,i].Value == null)
                     dg[j1,i].Value = "";
               }
            }
            dg.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dg.BorderStyle = BorderStyle.Fixed3D;
            dg.CellBorderStyle = DataGridViewCellBorderStyle.Sunken;
            dg.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Raised;
            dg.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Raised;

            // The header font here is fixed at size 10, not the configured FontSz, and no
            // grid-wide cell font is set.
            dg.ColumnHeadersDefaultCellStyle.Font = new Font("Microsoft Sans Serif", 10, FontStyle.Regular);
            dg.RowHeadersVisible = false;

            int Col_count = dg.Columns.Count - 1;

            int colwidths = 0;
            for (i = 0; i < dg.Columns.Count; i++)
            {
               if (dg.Columns[i].Visible == true) colwidths = colwidths + dg.Columns[i].Width;
            }
            // Same fill pass: the rightmost visible column after column 0 takes up any leftover
            // width.
            if (dg.Width > colwidths)
            {
               for (i = Col_count; i > 0; i--)
               {
                  if (dg.Columns[i].Visible == true)
                  {
                     Col_count = i;
                     if (dg.Columns[i].Width < dg.Width - colwidths + dg.Columns[i].Width)
                     {
                        dg.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                        break;
                     }
                  }
               }
            }

            //***trans grid color grid below
            dg.Rows[dg.Rows.Count - 1].DefaultCellStyle.BackColor = BackColor;
            // Bottom styling matches the method above, counted back from Rows.Count. With 40
            // entries, 42 rows are added. If the grid keeps an add-row, Count is 43 and Count - 3
            // is row 40, holding R39_Name; without one, Count - 3 is row 39, holding R38_Name. At
            // least 33 rows and 35 columns are needed.
            dg.Rows[dg.Rows.Count - 1].DefaultCellStyle.ForeColor = Color.Maroon;
            dg.Rows[dg.Rows.Count - 1].DefaultCellStyle.Font = new Font("Calibri", 10, FontStyle.Bold);

            dg.Rows[dg.Rows.Count - 3].DefaultCellStyle.ForeColor = Color.Blue;//-------total row
            dg.Rows[dg.Rows.Count - 9].DefaultCellStyle.ForeColor = Color.Blue;//Other ded row
            dg.Rows[dg.Rows.Count - 15].DefaultCellStyle.ForeColor = Color.Blue;//AMOUNT DUE row
            dg.Rows[dg.Rows.Count - 21].DefaultCellStyle.ForeColor = Color.Blue;//Amount withold row
            dg.Rows[dg.Rows.Count - 27].DefaultCellStyle.ForeColor = Color.Blue;//Non Covered row
            dg.Rows[dg.Rows.Count - 33].DefaultCellStyle.ForeColor = Color.Blue;//Amount allowed row
            dg.Rows[dg.Rows.Count - 3].DefaultCellStyle.Font = new Font("Calibri", 10, FontStyle.Bold);
            dg.Rows[dg.Rows.Count - 9].DefaultCellStyle.Font = new Font("Calibri", 10, FontStyle.Bold);
            dg.Rows[dg.Rows.Count - 15].DefaultCellStyle.Font = new Font("Calibri", 10, FontStyle.Bold);
            dg.Rows[dg.Rows.Count - 21].DefaultCellStyle.Font = new Font("Calibri", 10, FontStyle.Bold);
            dg.Rows[dg.Rows.Count - 27].DefaultCellStyle.Font = new Font("Calibri", 10, FontStyle.Bold);
            dg.Rows[dg.Rows.Count - 33].DefaultCellStyle.Font = new Font("Calibri", 10, FontStyle.Bold);
            // Column 34 gets blue text in every row, plus the same light pink bands, five rows
            // between each pair of blue rows.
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

         }
         catch (Exception)
         {
            // The bare throw rethrows the caught exception with its original stack trace, so the
            // caller sees it exactly as raised.
            throw;
         }
      }
   }
}
