/*
 * Lays out a DataGridView from INI settings and recalculates a transport invoice held in such a
 * grid, both as static members of a partial class. The layout method reads the column count,
 * sizes, fonts and a six-part entry per column from the class-level CmpIniPath or CommonIniPath.
 * It adds the rows, replaces each null cell with an empty string, stretches the last visible
 * column and styles the last row as a totals row. The calculation works in three passes over the
 * grid: it prices item rows, applies rates to the charge rows of a 33-row block at the bottom, and
 * then runs five signed stages to an invoice total. It then writes each stage total back as the
 * base of the charge rows that name it, and runs again until those bases stop changing. It calls
 * ToString on many cells of the block, so those cells need non-null values, which is what the
 * layout method's empty-string fill provides.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using ClassLibrary1;
using Microsoft.VisualBasic;

namespace Weldano
{
public partial class AmiGridView
    {
    /// <summary>
    /// Builds the grid's columns and rows from the settings section named by Section. Any parse or
    /// lookup failure is passed on to the caller, and the grid keeps whatever columns and styles were
    /// applied before the failing step.
    /// </summary>
    public static void SetGridViewRcptPymt(string Section, ref DataGridView dg)
        {
        int i = 0;
        try
        {
            // The company file decides where the settings come from. A NoOfCols of 0, or a missing
            // key, which defaults to "0", sends every later read except NoOfRows to the common
            // file. Non-numeric text makes int.Parse throw before anything on the grid changes.
            int j = int.Parse(INIAccess.INIRead(CmpIniPath, Section, "NoOfCols", "0"));
            string iniLocation = CmpIniPath;
            if (j == 0)
            {
                {
                    iniLocation = CommonIniPath;
                }
            }
            else { iniLocation = CmpIniPath; }
            // NoOfCols is read again from the chosen file, so when the common file is chosen, the
            // column count also comes from there.
            j = int.Parse(INIAccess.INIRead(iniLocation, Section, "NoOfCols", "0"));
            // GridWidth falls back to 1000 when absent, and Convert.ToInt32 throws on non-numeric
            // text.
            int wid = Convert.ToInt32(INIAccess.INIRead(iniLocation, Section, "GridWidth", "1000"));
            dg.Width = wid;
            int gridheight = Convert.ToInt32(INIAccess.INIRead(iniLocation, Section, "GridHeight", "0"));
            // A GridHeight of 0 or less keeps the current height. A positive one also makes the
            // parent 106 taller than the grid, so 400 gives a parent of 506. The grid must have a
            // parent here, or Parent.Height throws.
            if (gridheight > 0)
            {
                dg.Height = gridheight;
                dg.Parent.Height = gridheight + 106;
            }
            // FontSize is read from the Common section of the chosen file, not from Section, and
            // it applies only to data rows and row headers.
            int FontSize = int.Parse(INIAccess.INIRead(iniLocation, "Common", "FontSize", "9"));
            for (i = 0; i < j; i++)
            {
                // Keys run C00_Name, C01_Name and so on up to C10_Name and beyond. PadLeft only
                // pads to two digits, so index 100 gives C100_Name.
                string ColName = "C" + i.ToString().PadLeft(2, '0') + "_Name";
                // Each entry holds six comma-separated parts: field, caption, visibility flag,
                // width, header alignment and data alignment. For example "Amt,Amount,T,90,2,3"
                // gives a visible column bound to Amt, 90 wide, with a centred header and
                // right-aligned cells. A missing key returns "0", which has no comma, so the first
                // Substring gets a length of -1 and throws.
                string stiject = INIAccess.INIRead(iniLocation, Section, ColName, "0");
                string atsMrgIni = stiject;
                string fld = atsMrgIni.Substring(0, atsMrgIni.IndexOf(','));
                // Because fld is everything before the first comma, the computed length is exactly
                // the rest of the string after that comma. The next two steps peel off the caption
                // and the flag the same way.
                atsMrgIni = atsMrgIni.Substring(atsMrgIni.IndexOf(',') + 1, atsMrgIni.Length - fld.Length - 1);
                string fldCaption = atsMrgIni.Substring(0, atsMrgIni.IndexOf(','));
                atsMrgIni = atsMrgIni.Substring(atsMrgIni.IndexOf(',') + 1, atsMrgIni.Length - fldCaption.Length - 1);
                string hidden = atsMrgIni.Substring(0, atsMrgIni.IndexOf(','));
                atsMrgIni = atsMrgIni.Substring(atsMrgIni.IndexOf(',') + 1, atsMrgIni.Length - hidden.ToString().Length - 1);
                int fldwidth = int.Parse(atsMrgIni.Substring(0, atsMrgIni.IndexOf(',')));
                // The rest is taken from the comma onward, so a width written as "080" leaves the
                // remainder intact.
                atsMrgIni = atsMrgIni.Substring(atsMrgIni.IndexOf(',') + 1);
                int fldHaliment = int.Parse(atsMrgIni.Substring(0, atsMrgIni.IndexOf(',')));

                atsMrgIni = atsMrgIni.Substring(atsMrgIni.IndexOf(',') + 1);
                // The last part is parsed whole, so any seventh comma-separated part makes
                // int.Parse throw.
                int fldDataHaliment = int.Parse(atsMrgIni);

                // Columns[i] is taken to be the column just added, which holds only when the grid
                // starts with no columns. Otherwise these settings land on an earlier column.
                dg.Columns.Add(fld, fldCaption);
                dg.Columns[i].DataPropertyName = fld;
                // The tooltip shows the section, index and field, which ties a column on screen
                // back to its settings key.
                dg.Columns[i].ToolTipText = (Section + "    " + i + "   " + fld.ToString());
                dg.AutoGenerateColumns = false;
                // Only the exact flag T shows the column. Any other text, including a lower-case
                // t, hides it.
                if (hidden == "T") dg.Columns[i].Visible = true; else dg.Columns[i].Visible = false;
                dg.Columns[i].Width = fldwidth;
                // Header alignment is set on each column's own header cell. Codes 1, 2 and 3 mean
                // left, centre and right; any other value means NotSet.
                if (fldHaliment == 1) dg.Columns[i].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                else if (fldHaliment == 2) dg.Columns[i].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                else if (fldHaliment == 3) dg.Columns[i].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                else dg.Columns[i].HeaderCell.Style.Alignment = DataGridViewContentAlignment.NotSet;
                if (fldDataHaliment == 1) dg.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                else if (fldDataHaliment == 2) dg.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                else if (fldDataHaliment == 3) dg.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                else dg.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;
            }
            // The row count always comes from the company file, even when the columns came from
            // the common file. Four rows more than NoOfRows are added.
            int r = int.Parse(INIAccess.INIRead(CmpIniPath, Section, "NoOfRows", "0"));
            dg.Rows.Add(r + 1 + 1 + 1 + 1);
            // Null cells become empty strings, so code that calls Value.ToString() on these cells
            // does not meet a null.
            for (int row = 0; row <= dg.Rows.Count - 1; row++)
            {
                for (int col = 0; col <= dg.Columns.Count - 1; col++)
                {
                    if (dg[col, row].Value == null) dg[col, row].Value = "";
                }
            }
            dg.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dg.BorderStyle = BorderStyle.Fixed3D;
            dg.CellBorderStyle = DataGridViewCellBorderStyle.Sunken;
            // ColumnHeadersBorderStyle was already set to Single just above. This later Raised
            // value is the one that stays.
            dg.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Raised;
            dg.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Raised;
            dg.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 10, FontStyle.Regular);
            dg.RowHeadersVisible = false;
            dg.AllowUserToDeleteRows = false;
            dg.AllowUserToAddRows = false;
            dg.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", FontSize, FontStyle.Regular);
            dg.RowHeadersDefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", FontSize, FontStyle.Regular);
            // colTOexpnd starts at the last column index and becomes the last visible column the
            // scan finds. actWidth totals the visible columns only.
            int colTOexpnd = dg.Columns.Count - 1; int actWidth = 0;
            for (int k = 0; k < dg.Columns.Count; k++)
            {
                if (dg.Columns[k].Visible == true) actWidth += dg.Columns[k].Width;
            }
            if (dg.Width > actWidth)
            {
                // The scan stops above index 0, so the first column is never stretched, even when
                // it is the only visible one. Example: a grid 1000 wide with visible widths
                // totalling 850 sets the last visible column to Fill, so it takes up the spare
                // 150.
                for (int jj = colTOexpnd; jj > 0; jj--)
                {
                    if (dg.Columns[jj].Visible == true)
                    {
                        colTOexpnd = jj;
                        if (dg.Columns[jj].Width < dg.Width - actWidth + dg.Columns[jj].Width)
                        {
                            dg.Columns[jj].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                        }
                        break;
                    }
                }
            }
            // The last row is styled as the totals row, with the class's BackColor and bold maroon
            // Calibri text.
            dg.Rows[dg.Rows.Count - 1].DefaultCellStyle.BackColor = BackColor;
            dg.Rows[dg.Rows.Count - 1].DefaultCellStyle.ForeColor = Color.Maroon;
            dg.Rows[dg.Rows.Count - 1].DefaultCellStyle.Font = new Font("Calibri", 10, FontStyle.Bold);
            // Row headers were hidden earlier in this method. The final state is visible.
            dg.RowHeadersVisible = true;
            // Each call adds one more subscription, so laying out the same grid twice makes
            // control_RowPostPaint run twice per painted row.
            dg.RowPostPaint += new DataGridViewRowPostPaintEventHandler(control_RowPostPaint);
        }
        catch (System.Exception)
        {
            // The bare throw rethrows the exception with its original stack trace.
            throw;
        }
        }
    /// <summary>
    /// Recalculates a transport invoice in place. Item rows run from 1 to Count-35; row 0 is never
    /// read. The last 33 rows form the charge and summary block, starting at Count-33. Any
    /// exception stops the remaining steps, shows its message and leaves partial results in the grid.
    /// </summary>
    static void InvoiceGridCalculate_TransportOnce(ref DataGridView dg)
        {
        try
        {
            int j;
            double totPenWgfht = 0; double TPNG = 0;
            double tPenRate = 0; double tpenWghtRate = 0;
            int ibaleno = BaleNo;
            double tcess = 0; double tcshamt = 0;
            // These flags are read from the company file's Common section on every call, recursive
            // passes included. RoundOff, TDSCalculationFlag and BillAmtRoungOff act only on the
            // exact text T. TDSRoundOff also accepts H or L in either case.
            string Rndoff = INIAccess.INIRead(CmpIniPath, "Common", "RoundOff", "F");
            string tdsRndoff = INIAccess.INIRead(CmpIniPath, "Common", "TDSRoundOff", "F");
            string tdsflag = INIAccess.INIRead(CmpIniPath, "Common", "TDSCalculationFlag", "F");
            string tdsBillAmtRnd = INIAccess.INIRead(CmpIniPath, "Common", "BillAmtRoungOff", "F");
            string psign = "";
            // Every block offset counts from Count-bsn. With fewer than 33 rows, the first block
            // index goes negative and throws.
            int bsn = 33;
            double tpack = 0;
            double tBal = 0;
            double tatsnce = 0; double tatsgst = 0; double tndlgst = 0; double tscesp = 0; double tndst = 0; double titgst = 0; double tcgst = 0; double newtot = 0;
            double tIgstTot = 0; double tCgstTot = 0; double tSgstTot = 0;
            double totBasicAmt = 0;
            double nbillbankamt = 0; double netBillAmt = 0; double invTotal = 0;
            for (j = 1; j <= dg.Rows.Count - (bsn + 2); j++)
            {
                if (dg[10, j].Value != null)
                {
                    if (dg[10, j].Value.ToString() == "I")
                    {
                        double wgt = 0, frt = 0, tatst = 0, itc = 0, effWgt = 0;
                        double tBasic = 0, tHamali = 0, tExtra = 0, tCess = 0, tSurcharg = 0, tEducess = 0, tLoadUnload = 0, tSTax = 0, belleVioHamali = 0, tSanchGST = 0, tIgst = 0, tCgst = 0;
                        // Columns 28, 29, 33 and 34 feed wgt, frt, tatst and itc. TryParse leaves
                        // 0 for null or unreadable text.
                        if (dg[28, j].Value != null) double.TryParse(dg[28, j].Value.ToString(), out wgt);
                        else double.TryParse("0.00", out wgt);
                        if (dg[29, j].Value != null) double.TryParse(dg[29, j].Value.ToString(), out frt);
                        else double.TryParse("0.00", out frt);
                        if (dg[33, j].Value != null) double.TryParse(dg[33, j].Value.ToString(), out tatst);
                        else double.TryParse("0.00", out tatst);
                        // When column 28 is named KNY, frt is also taken from column 28. wgt and
                        // frt then match, so every basis except Fixed multiplies the same number.
                        if (dg.Columns[28].Name == "KNY") { if (dg[28, j].Value != null) double.TryParse(dg[28, j].Value.ToString(), out frt); }
                        // A row with an empty column 31 falls to the default basis.
                        psign = "";
                        if (dg[31, j].Value != null) psign = dg[31, j].Value.ToString();
                        if (dg[34, j].Value != null) double.TryParse(dg[34, j].Value.ToString(), out itc);
                        else double.TryParse("0.00", out itc);
                        // Column 31 picks the multiplier. P, Rate * Packgaes and any other text
                        // use wgt. M, K and Rate * Weight use frt. Fixed uses 1, so the rate
                        // itself becomes the amount. Example: wgt 12, frt 450, itc 2.5 gives 1125
                        // with M and 30 with P.
                        if (psign == "P") effWgt = wgt;
                        else if (psign == "M") effWgt = frt;
                        else if (psign == "K") effWgt = frt;
                        else if (psign == "Fixed") effWgt = (double)1;
                        else if (psign == "Rate * Weight") effWgt = frt;
                        else if (psign == "Rate * Packgaes") effWgt = wgt;
                        else effWgt = wgt;
                        double basicAmt = effWgt * itc;
                        // RoundOff T rounds to whole units, otherwise to two places. Math.Round's
                        // default sends midpoints to the even neighbour, so 1124.5 becomes 1124
                        // and 1125.5 becomes 1126.
                        if (Rndoff == "T")
                        {

                            basicAmt = System.Math.Round(basicAmt);
                        }
                        else
                        {
                            basicAmt = System.Math.Round(basicAmt, 2);
                        }
                        dg[35, j].Value = basicAmt;
                        totBasicAmt += basicAmt;
                        // These running totals of wgt, frt, itc and tatst are written to the
                        // totals rows later, alongside the basic total.
                        totPenWgfht += wgt;
                        tPenRate += frt;
                        TPNG += itc;
                        tpenWghtRate += tatst;

                        if (dg[37, j].Value != null && dg[37, j].Value.ToString() != "") { tBasic = System.Convert.ToDouble(dg[37, j].Value.ToString()); }
                        if (dg[38, j].Value != null && dg[38, j].Value.ToString() != "") { tHamali = System.Convert.ToDouble(dg[38, j].Value.ToString()); }
                        if (dg[39, j].Value != null && dg[39, j].Value.ToString() != "") { tExtra = System.Convert.ToDouble(dg[39, j].Value.ToString()); }
                        if (dg[40, j].Value != null && dg[40, j].Value.ToString() != "") { tCess = System.Convert.ToDouble(dg[40, j].Value.ToString()); }
                        if (dg[41, j].Value != null && dg[41, j].Value.ToString() != "") { tSurcharg = System.Convert.ToDouble(dg[41, j].Value.ToString()); }
                        if (dg[42, j].Value != null && dg[42, j].Value.ToString() != "") { tEducess = System.Convert.ToDouble(dg[42, j].Value.ToString()); }
                        if (dg[43, j].Value != null && dg[43, j].Value.ToString() != "") { tLoadUnload = System.Convert.ToDouble(dg[43, j].Value.ToString()); }
                        if (dg[44, j].Value != null && dg[44, j].Value.ToString() != "") { tSTax = System.Convert.ToDouble(dg[44, j].Value.ToString()); }
                        if (dg[45, j].Value != null && dg[45, j].Value.ToString() != "") { belleVioHamali = System.Convert.ToDouble(dg[45, j].Value.ToString()); }
                        if (dg[46, j].Value != null && dg[46, j].Value.ToString() != "") { tSanchGST = System.Convert.ToDouble(dg[46, j].Value.ToString()); }
                        if (dg[51, j].Value != null && dg[51, j].Value.ToString() != "") { tIgst = System.Convert.ToDouble(dg[51, j].Value.ToString()); }
                        if (dg[52, j].Value != null && dg[52, j].Value.ToString() != "") { tCgst = System.Convert.ToDouble(dg[52, j].Value.ToString()); }

                        tatsnce += tBasic;
                        tatsgst += tHamali;
                        tndlgst += tExtra;
                        tscesp += tCess;
                        tndst += tSurcharg;
                        titgst += tEducess;
                        tcgst += tLoadUnload;
                        tpack += tSTax;
                        tcshamt += belleVioHamali;
                        tcess += tSanchGST;
                        tIgstTot += tIgst;
                        tCgstTot += tCgst;
                        // The row total in column 50 adds only the ten heads from columns 37 to
                        // 46. Columns 51 and 52 feed their own totals but not this sum.
                        double totahead = tBasic + tHamali + tExtra + tCess + tSurcharg + tEducess + tLoadUnload + tSTax + belleVioHamali + tSanchGST;
                        dg[50, j].Value = totahead;
                    }
                }
            }
            // The first row of the block, Count-33, receives the item totals in the same columns
            // they were read from.
            dg[35, dg.Rows.Count - bsn].Value = totBasicAmt;
            dg[28, dg.Rows.Count - bsn].Value = totPenWgfht;
            dg[29, dg.Rows.Count - bsn].Value = tPenRate;
            dg[37, dg.Rows.Count - bsn].Value = tatsnce;
            dg[38, dg.Rows.Count - bsn].Value = tatsgst;
            dg[39, dg.Rows.Count - bsn].Value = tndlgst;
            dg[40, dg.Rows.Count - bsn].Value = tscesp;
            dg[41, dg.Rows.Count - bsn].Value = tndst;
            dg[42, dg.Rows.Count - bsn].Value = titgst;
            dg[43, dg.Rows.Count - bsn].Value = tcgst;
            dg[44, dg.Rows.Count - bsn].Value = tpack;
            dg[45, dg.Rows.Count - bsn].Value = tcshamt;
            dg[46, dg.Rows.Count - bsn].Value = tcess;
            double totaheadTotal = tatsnce + tatsgst + tndlgst + tscesp + tndst + titgst + tcgst + tpack + tcshamt + tcess;
            dg[50, dg.Rows.Count - bsn].Value = totaheadTotal;
            dg[51, dg.Rows.Count - bsn].Value = tIgstTot;
            dg[52, dg.Rows.Count - bsn].Value = tCgstTot;
            dg[53, dg.Rows.Count - bsn].Value = tSgstTot;
            dg[54, dg.Rows.Count - bsn].Value = newtot;
            j = dg.Rows.Count - bsn;

            for (j = dg.Rows.Count - bsn; j <= dg.Rows.Count - 1; j++)
            {
                if (dg[10, j].Value != null)
                {
                    // Charge rows are those whose column 10 starts with C or TX. An empty code, or
                    // a one-character code other than C, makes Substring throw and ends the run.
                    if (dg[10, j].Value.ToString().Substring(0, 1) == "C" || dg[10, j].Value.ToString().Substring(0, 2) == "TX")
                    {
                        double chrgRate = 0; double chrgWt = 0;
                        // Column 5 holds the base the rate applies to, which the T-code pass at
                        // the end of the previous run fills in. Column 2's text is the fallback
                        // operator.
                        string chhead = dg[2, j].Value.ToString();
                        string vasign = chhead;
                        if (dg[5, j].Value != null)
                        {
                            if (dg[5, j].Value.ToString().Length > 0) double.TryParse(dg[5, j].Value.ToString(), out chrgWt);
                            else chrgWt = 0;
                        }
                        if (dg[34, j].Value != null)
                        {
                            string strRte = dg[34, j].Value.ToString();
                            string lrtesn;
                            lrtesn = "#";
                            // A trailing *, x, X, = or % is stripped off and becomes the operator.
                            // Without one, the whole text is the rate and column 2's text acts as
                            // the operator, so a plain 18 yields 0 unless column 2 itself holds
                            // one of those symbols.
                            if (strRte.Length > 1)
                            {
                                lrtesn = strRte.Substring(strRte.Length - 1, 1);
                                if (lrtesn == "*" || lrtesn == "x" || lrtesn == "X" || lrtesn == "=" || lrtesn == "%")
                                {
                                    double.TryParse(strRte.Substring(0, strRte.Length - 1), out chrgRate);
                                    vasign = lrtesn;
                                }
                                else
                                {
                                    double.TryParse(strRte, out chrgRate);
                                    lrtesn = "#";
                                    vasign = chhead;
                                }
                            }
                            else if (strRte.Length == 1)
                            {
                                {
                                    double.TryParse(strRte, out chrgRate);
                                    vasign = chhead;
                                }
                            }
                            else
                            {
                                chrgRate = 0;
                                vasign = chhead;
                            }
                        }
                        double chcalAmt = 0;

                        // Examples: a base of 10000 with 2% gives 200, a base of 40 with 3.5*
                        // gives 140, and 150= gives 150 whatever the base.
                        if (chrgRate == 0)
                        {
                            chcalAmt = 0;
                        }
                        else
                        {
                            if (vasign == "*" || vasign == "x" || vasign == "X")
                            {
                                chcalAmt = chrgWt * chrgRate;
                            }
                            else if (vasign == "%")
                            {
                                chcalAmt = (chrgWt * chrgRate) / 100;
                            }
                            else if (vasign == "=")
                            {
                                chcalAmt = chrgRate;
                            }
                        }
                        if (dg[3, j].Value != null)
                        {
                            // TDS rows, matched in any case, follow TDSRoundOff instead of
                            // RoundOff.
                            if (Strings.UCase(dg[3, j].Value.ToString()) == "TDS")
                            {
                                string cAmntis = "";
                                {
                                    if (tdsRndoff == "T")
                                    {
                                        {
                                            // With TDSRoundOff T, the amount is tested through its
                                            // text, and only a single decimal digit of 5, as in
                                            // 124.5, counts as a midpoint. Such an amount is then
                                            // rounded upward: 124.5 rounds to even 124 and gets 1
                                            // added, giving 125, while 123.5 already rounds to
                                            // 124. Other amounts take Math.Round to a whole
                                            // number. The search is for '.', so under a culture
                                            // that writes a decimal comma, no midpoint is found.
                                            string cAmttostr = chcalAmt.ToString(); string cAmtisdec = "";
                                            if (cAmttostr.Contains(".")) { int decpoint = cAmttostr.IndexOf("."); int actlen = cAmttostr.Length; if (actlen - decpoint == 3) { cAmtisdec = cAmttostr.Substring(cAmttostr.IndexOf(".") + 1, 2); } else { cAmtisdec = cAmttostr.Substring(cAmttostr.IndexOf(".") + 1); } }
                                            if (cAmtisdec == "5")
                                            {
                                                string actstrrnd = chcalAmt.ToString(); double actrnd = Convert.ToDouble(actstrrnd.Substring(0, actstrrnd.IndexOf(".")));
                                                if (actrnd % 2 == 0) { chcalAmt = System.Math.Round(chcalAmt); chcalAmt = chcalAmt + 1; }
                                                else { chcalAmt = System.Math.Round(chcalAmt); }
                                            }
                                            chcalAmt = System.Math.Round(chcalAmt);
                                        }
                                    }
                                    else if (Strings.UCase(tdsRndoff) == "H")
                                    {
                                        // H drops the fraction and adds 1 whenever there is one,
                                        // so 123.01 becomes 124 while 123 stays 123.
                                        cAmntis = chcalAmt.ToString(); if (cAmntis.Contains(".")) { cAmntis = cAmntis.Substring(0, cAmntis.IndexOf(".")); chcalAmt = Convert.ToDouble(cAmntis.ToString()); chcalAmt++; }
                                    }
                                    else if (Strings.UCase(tdsRndoff) == "L") { cAmntis = chcalAmt.ToString(); if (cAmntis.Contains(".")) { cAmntis = cAmntis.Substring(0, cAmntis.IndexOf(".")); chcalAmt = Convert.ToDouble(cAmntis.ToString()); } }
                                    else { chcalAmt = System.Math.Round(chcalAmt, 2); }
                                }
                            }
                            else
                            {
                                if (Rndoff == "T")
                                {

                                    chcalAmt = System.Math.Round(chcalAmt);
                                }
                                else
                                {
                                    chcalAmt = System.Math.Round(chcalAmt, 2);
                                }
                            }
                        }
                        else
                        {
                            if (Rndoff == "T")
                            {

                                chcalAmt = System.Math.Round(chcalAmt);
                            }
                            else
                            {
                                chcalAmt = System.Math.Round(chcalAmt, 2);
                            }
                        }
                        // Charge amounts are stored as text, unlike the numbers written to item
                        // rows. The stage sums read them back with TryParse.
                        dg[35, j].Value = chcalAmt.ToString();
                    }
                }
            }
            // The block runs in five stages. Adjustment rows sit at offsets 1-5, 7-11, 13-17,
            // 19-23 and 25-29 from Count-33. Each group is followed by a subtotal row at 6, 12,
            // 18, 24 or 30 that carries the running amount into the next stage. Column 31 signs
            // each row, and only + and - count. Example: a basic total of 10000 with rows of +500
            // and -200 gives a first subtotal of 10300.
            double cssTot = totBasicAmt; double cssdrctTot = 0;
            for (j = dg.Rows.Count - bsn + 1; j <= dg.Rows.Count - bsn + 5; j++)
            {
                double da10 = 0;

                // A null cell in column 31 or 35 of any stage row makes ToString throw, so every
                // block row needs values there.
                double.TryParse(dg[35, j].Value.ToString(), out da10);
                // With TDSCalculationFlag T, cssdrctTot gathers the first-stage amounts of rows
                // not marked TDS, ignoring their signs. double.Parse throws on empty text, where
                // the TryParse above gives 0.
                if (tdsflag == "T")
                {
                    if (Strings.UCase(dg[3, j].Value.ToString()) != "TDS")
                    {
                        cssdrctTot = cssdrctTot + double.Parse(dg[35, j].Value.ToString());
                    }
                }
                if (dg[31, j].Value.ToString() == "+") cssTot += da10;
                else if (dg[31, j].Value.ToString() == "-") cssTot -= da10;
            }
            if (Rndoff == "T")
            {

                cssTot = System.Math.Round(cssTot);
            }
            else
            {
                cssTot = System.Math.Round(cssTot, 2);
            }
            dg[35, dg.Rows.Count - bsn + 6].Value = cssTot;
            tBal = cssTot;
            // The second to fifth stages repeat the pattern. Each starts from the previous
            // subtotal and is rounded before it is written.
            for (j = dg.Rows.Count - bsn + 7; j <= dg.Rows.Count - bsn + 11; j++)
            {
                double da10 = 0;
                double.TryParse(dg[35, j].Value.ToString(), out da10);
                if (dg[31, j].Value.ToString() == "+") tBal += da10;
                else if (dg[31, j].Value.ToString() == "-") tBal -= da10;
            }
            if (Rndoff == "T")
            {

                tBal = System.Math.Round(tBal);
            }
            else
            {
                tBal = System.Math.Round(tBal, 2);
            }
            dg[35, dg.Rows.Count - bsn + 12].Value = tBal;
            newtot = tBal;
            for (j = dg.Rows.Count - bsn + 13; j <= dg.Rows.Count - bsn + 17; j++)
            {
                double da10 = 0;
                double.TryParse(dg[35, j].Value.ToString(), out da10);
                if (dg[31, j].Value.ToString() == "+") newtot += da10;
                else if (dg[31, j].Value.ToString() == "-") newtot -= da10;
            }
            if (Rndoff == "T")
            {

                newtot = System.Math.Round(newtot);
            }
            else
            {
                newtot = System.Math.Round(newtot, 2);
            }
            dg[35, dg.Rows.Count - bsn + 18].Value = newtot;
            nbillbankamt = newtot;
            for (j = dg.Rows.Count - bsn + 19; j <= dg.Rows.Count - bsn + 23; j++)
            {
                double da10 = 0;
                double.TryParse(dg[35, j].Value.ToString(), out da10);
                if (dg[31, j].Value.ToString() == "+") nbillbankamt += da10;
                else if (dg[31, j].Value.ToString() == "-") nbillbankamt -= da10;
            }
            if (Rndoff == "T")
            {

                nbillbankamt = System.Math.Round(nbillbankamt);
            }
            else
            {
                nbillbankamt = System.Math.Round(nbillbankamt, 2);
            }
            dg[35, dg.Rows.Count - bsn + 24].Value = nbillbankamt;
            netBillAmt = nbillbankamt;
            for (j = dg.Rows.Count - bsn + 25; j <= dg.Rows.Count - bsn + 29; j++)
            {
                double da10 = 0;
                double.TryParse(dg[35, j].Value.ToString(), out da10);
                if (dg[31, j].Value.ToString() == "+") netBillAmt += da10;
                else if (dg[31, j].Value.ToString() == "-") netBillAmt -= da10;
            }
            if (Rndoff == "T")
            {

                netBillAmt = System.Math.Round(netBillAmt);
            }
            else
            {
                netBillAmt = System.Math.Round(netBillAmt, 2);
            }
            dg[35, dg.Rows.Count - bsn + 30].Value = netBillAmt;
            double invRndOffDifference = 0;
            // BillAmtRoungOff T keeps two places and a difference of 0. Otherwise the net amount
            // is rounded to a whole number, with midpoints going to even, and the change is kept
            // for offset 31. Example: 10300.4 gives 10300 and a difference of -0.4.
            if (tdsBillAmtRnd == "T")
            {
                invTotal = System.Math.Round(netBillAmt, 2);
            }
            else
            {
                invTotal = System.Math.Round(netBillAmt, 0);
                invRndOffDifference = System.Math.Round(invTotal - netBillAmt, 2);
            }
            for (j = 0; j < dg.Columns.Count - 1; j++)
            {
                if (dg.Columns[j].DefaultCellStyle.ForeColor == Color.DarkBlue)
                {
                    double colSumValue = 0;
                    for (int i = 1; i <= dg.Rows.Count - (bsn + 2); i++)
                    {
                        if (dg[10, i].Value != null)
                        {
                            if (dg[10, i].Value.ToString() == "I")
                            {
                                if (dg[j, i].Value != null && dg[j, i].Value.ToString() != "")
                                {
                                    colSumValue = colSumValue + Convert.ToDouble(dg[j, i].Value.ToString());
                                }
                            }
                        }
                    }
                    dg[j, dg.Rows.Count - bsn + 32].Value = colSumValue;
                }
            }
            // These writes come after the DarkBlue sums and replace them. Column 35 of the last
            // row shows the rounded invoice total rather than the sum of basic amounts, and offset
            // 31 takes the round-off difference.
            dg[28, dg.Rows.Count - bsn + 32].Value = totPenWgfht;
            dg[29, dg.Rows.Count - bsn + 32].Value = tPenRate;
            dg[35, dg.Rows.Count - bsn + 31].Value = invRndOffDifference;
            dg[34, dg.Rows.Count - bsn + 32].Value = TPNG;
            dg[33, dg.Rows.Count - bsn + 32].Value = tpenWghtRate;
            dg[35, dg.Rows.Count - bsn + 32].Value = invTotal;
            j = dg.Rows.Count - bsn;
            bool basesChanged = false;
            // Fills column 5, the base used by the charge rows, with the stage totals named by the
            // codes T-01 to T-05 in column 1. The charge amounts above were worked out from the
            // bases left by the previous run, so the calculation runs again while any base changes.
            for (j = dg.Rows.Count - bsn; j <= dg.Rows.Count - 1; j++)
            {
                if (dg[10, j].Value != null && (dg[10, j].Value.ToString().Substring(0, 1) == "C" || dg[10, j].Value.ToString().Substring(0, 2) == "TX"))
                {
                    // The old base is kept as text and compared with the new one as text. A typed
                    // base of 10000.00 against a new 10000 therefore counts as a change and costs
                    // one extra pass.
                    string oldBase = dg[5, j].Value == null ? "" : dg[5, j].Value.ToString();
                    // Only the codes T-01 to T-05 in column 1 change the base; other codes keep
                    // whatever the cell holds. A null column 1 cell on a charge row throws.
                    switch (dg[1, j].Value.ToString())
                    {
                        case "T-01":
                            // With TDSCalculationFlag T, a TDS row on T-01 takes the basic total
                            // less the non-TDS first-stage charges. For example, 10000 with 500 of
                            // such charges gives 9500.
                            if (tdsflag == "T")
                            {
                                if (Strings.UCase(dg[3, j].Value.ToString()) == "TDS")
                                {
                                    dg[5, j].Value = totBasicAmt - cssdrctTot;
                                }
                                else
                                {
                                    dg[5, j].Value = totBasicAmt;
                                }
                            }
                            else
                            {
                                dg[5, j].Value = totBasicAmt;
                            }
                            break;
                        case "T-02":
                            dg[5, j].Value = cssTot;
                            break;
                        case "T-03":
                            dg[5, j].Value = tBal;
                            break;
                        case "T-04":
                            dg[5, j].Value = newtot;
                            break;
                        case "T-05":
                            dg[5, j].Value = nbillbankamt;
                            break;
                    }
                    if (dg[5, j].Value != null && dg[5, j].Value.ToString() != oldBase) basesChanged = true;
                }
            }
            // Each rerun is a nested call that re-reads the settings and redoes every step. It
            // stops once a pass leaves all bases as they were. A failure inside a nested pass is
            // shown by that pass's own catch, and the outer pass then ends normally.
            if (basesChanged) InvoiceGridCalculate_TransportOnce(ref dg);
        }
        catch (System.Exception ex)
        {
            MessageBox.Show(ex.Message);
        }
        }
    }
}
