/*
 * Reloads the form's grids and pick lists from stored data. Fillgv4, Fillgv5 and Fillgv6 rebuild
 * dataGridView4, 5 and 6 for one transaction id, in the same way. Each clears its grid and writes
 * one row per stock reference. It then inserts more rows from
 * Read_Transaction_For_JobOutUnstiched_Pcs_BELSAREX and passes the finished grid to Grig_Calculat
 * after restoring its change flag. FillGv_Temp appends one dg1 row per positive tax amount on
 * ObjInvoice and writes their sum, and fill_comboSales fills six account combos from a single
 * account query. The remaining routines filter numeric key presses and set the print-preview
 * checkbox from the company INI file; every routine catches its own exceptions, shows and logs
 * them, and rethrows none.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using System.Reflection;

using ABM6_Invoice.Defination;
using ABM6_Voucher.Defination;
using System.Data.SqlClient;
using ClassLibrary1;
using ExpandableGridView;
using ObbeNix;
using ABM6_Invoice.DataLayer;
using ExpandableGridView;
using CrystalDecisions.CrystalReports.Engine;
using System.Web.UI;
using ObbeNix;
using System.Data.Odbc;
using System.Diagnostics;
using ABM_6.Forms.Process;






namespace ABM_6.Forms.Process
{
    public partial class frmJobworkOutNewForBELSAREX : Form
    {
        #region DeclareVariable
        /// <summary>
        /// Rebuilds dataGridView4 for transaction Id in two passes over ObjJobworkDL data. Layout
        /// shared with Fillgv5 and Fillgv6: column 0 serial, 1 reference id, 4 invoice no, 5 date,
        /// 6/7 item id and name, 8/9 account id and name, 10 fixed "I", 11 ref type, 12 bale no, 13
        /// item remarks, 15 pending metres, 16 serial no, 17 qty, 18 rate, 19 cut, 20 metres, 22
        /// remarks, 23/24 TRate and TotalAmt. Columns 2, 3 and 14 are never written here.
        /// </summary>
        public void Fillgv4(long Id)
        {
            try
            {

                List<Stockreference> objstockrefer = new List<Stockreference>();

                // Both reads in this method use the same Id, so the two passes describe the same
                // transaction.
                objstockrefer = ObjJobworkDL.Read_Transaction_Item_BELSAREX(Id);
                // The flag stays false for the whole rebuild; if anything throws before the end,
                // the catch block does not restore it and it remains false.
                blnGridChanged4 = false;
                 // Clearing first means repeated calls replace the grid's rows rather than adding
                 // to them.
                 dataGridView4.Rows.Clear();

                // After the clear, Rows.Add returns index i on each pass, so the [column, i]
                // writes below land on the row just created.
                for (int i = 0; i < objstockrefer.Count; i++)
                {
                    dataGridView4.Rows.Add();
                    // The serial is 1-based, so the third reference row shows 3.
                    dataGridView4[0, i].Value = (i + 1);
                    dataGridView4[1, i].Value = (objstockrefer[i].RefId__SR_RefId.ToString());
                    dataGridView4[4, i].Value = (objstockrefer[i].InvNo__SR_InvNo.ToString());
                    // The date is stored as day/month/four-digit-year text, not as a DateTime
                    // value.
                    dataGridView4[5, i].Value = (objstockrefer[i].Date__SR_Date.ToString("dd/MM/yyyy"));
                    dataGridView4[6, i].Value = (objstockrefer[i].ItemId__SR_ItemId.ToString());
                    dataGridView4[7, i].Value = (objstockrefer[i].ItemName.ToString());
                    dataGridView4[8, i].Value = (objstockrefer[i].AccId__SR_AccId.ToString());
                    dataGridView4[9, i].Value = (objstockrefer[i].AccName.ToString());
                    dataGridView4[10, i].Value = ("I");
                    dataGridView4[11, i].Value = (objstockrefer[i].RefType__SR_RefType.ToString());
                    dataGridView4[12, i].Value = (objstockrefer[i].BaleNo__SR_BaleNo.ToString());
                    // A null ItRemarks leaves column 13 unset on that row instead of making
                    // ToString throw.
                    if (objstockrefer[i].ItRemarks != null)
                    {
                        dataGridView4[13, i].Value = (objstockrefer[i].ItRemarks.ToString());
                    }

                    // On this pass pending metres and metres come from different fields; the
                    // second pass writes the same Mtrs value into both.
                    dataGridView4[15, i].Value = (objstockrefer[i].PendingMtrs);
                    dataGridView4[16, i].Value = (objstockrefer[i].SrNo__SR_SRNo);
                    dataGridView4[17, i].Value = (objstockrefer[i].Qty__SR_Qty);
                    dataGridView4[18, i].Value = (objstockrefer[i].Rate__SR_Rate);
                    dataGridView4[19, i].Value = (objstockrefer[i].Cut);
                    // The cut column falls back to RefNo only when its text is exactly "0".
                    // Example: Cut 0 with RefNo 17 shows 17, while Cut 2 stays 2; a value whose
                    // text is "0.00" does not match and is kept.
                    if (dataGridView4[19, i].Value.ToString() == "0")
                    {
                        dataGridView4[19, i].Value = (objstockrefer[i].RefNo__SR_RefNo);
                    }
                    dataGridView4[20, i].Value = (objstockrefer[i].Mtrs__SR_Mtrs);
                    dataGridView4[22, i].Value = (objstockrefer[i].Remarks__SR_Remarks);
                    dataGridView4[23, i].Value = (objstockrefer[i].TRate);
                    dataGridView4[24, i].Value = (objstockrefer[i].TotalAmt);

                }

                List<JobworkTransaction> objJob = new List<JobworkTransaction>();
                // The second pass takes its rows from a different read and fills only some
                // columns, leaving 23 and 24 empty.
                objJob = ObjJobworkDL.Read_Transaction_For_JobOutUnstiched_Pcs_BELSAREX(Id);

                for (int i = 0; i < objJob.Count; i++)
                {
                    // New rows go in at the current last index, which pushes the last row down.
                    // Example: rows 0 to 2 exist, so the insert is at 2, the new row becomes index
                    // 2 and the old last row moves to 3. With no rows at all the index is -1,
                    // Insert throws, and control jumps to the catch.
                    int RowcountA4 = dataGridView4.Rows.Count - 1;
                    dataGridView4.Rows.Insert(RowcountA4, 1);

                    // Column 0 here takes the transaction's own SrNo instead of continuing the
                    // 1-based count of the first pass.
                    dataGridView4[0, RowcountA4].Value = (objJob[i].SrNo__IT_SrNo.ToString());
                    // These filler values are strings, such as "0" for the reference id and
                    // columns 16, 17, 19 and 21, and "1" for the rate in 18. The first pass stores
                    // the raw field values instead.
                    dataGridView4[1, RowcountA4].Value = ("0");
                    dataGridView4[4, RowcountA4].Value = ("");
                    dataGridView4[5, RowcountA4].Value = ("");
                    dataGridView4[6, RowcountA4].Value = (objJob[i].ItemId__IT_ItemId.ToString());
                    dataGridView4[7, RowcountA4].Value = (objJob[i].ItemName.ToString());
                    dataGridView4[8, RowcountA4].Value = ("");
                    dataGridView4[9, RowcountA4].Value = ("");
                    dataGridView4[10, RowcountA4].Value = ("I");
                    dataGridView4[11, RowcountA4].Value = ("");
                    dataGridView4[12, RowcountA4].Value = ("");
                    dataGridView4[13, RowcountA4].Value = ("");
                    dataGridView4[16, RowcountA4].Value = ("0");
                    dataGridView4[17, RowcountA4].Value = ("0");
                    dataGridView4[18, RowcountA4].Value = ("1");
                    dataGridView4[19, RowcountA4].Value = ("0");
                    dataGridView4[20, RowcountA4].Value = (objJob[i].Mtrs__IT_Mtrs);
                    // Pending metres are set equal to the full metres for these rows.
                    dataGridView4[15, RowcountA4].Value = (objJob[i].Mtrs__IT_Mtrs);
                    dataGridView4[22, RowcountA4].Value = (objJob[i].Remark1__IT_Remark1);
                    dataGridView4[21, RowcountA4].Value = ("0");

                }
                // The flag is restored only after both passes finish, just before Grig_Calculat
                // receives the grid by ref.
                blnGridChanged4 = true;
                Grig_Calculat(ref dataGridView4);
            }
            catch (Exception ex)
            {
                // The message has the form "Err ~ form name ~ method name() : message Source :
                // source". The method name comes from reflection, so it names the failing routine.
                // The text is shown in a box, written to the exception log, and kept in the shared
                // LogMessage field.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }

        /// <summary>
        /// Performs the same two-pass rebuild as Fillgv4, with the same reads and column layout,
        /// but on dataGridView5 and blnGridChanged5. The three routines keep matching columns only
        /// if they are edited together.
        /// </summary>
        public void Fillgv5(long Id)
        {

            try
            {

                List<Stockreference> objstockrefer = new List<Stockreference>();

                objstockrefer = ObjJobworkDL.Read_Transaction_Item_BELSAREX(Id);
                // This flag is cleared before the rows are removed and set again only after both
                // passes succeed.
                blnGridChanged5 = false;
                dataGridView5.Rows.Clear();

                for (int i = 0; i < objstockrefer.Count; i++)
                {
                    dataGridView5.Rows.Add();
                    dataGridView5[0, i].Value = (i + 1);
                    dataGridView5[1, i].Value = (objstockrefer[i].RefId__SR_RefId.ToString());
                    dataGridView5[4, i].Value = (objstockrefer[i].InvNo__SR_InvNo.ToString());
                    dataGridView5[5, i].Value = (objstockrefer[i].Date__SR_Date.ToString("dd/MM/yyyy"));
                    dataGridView5[6, i].Value = (objstockrefer[i].ItemId__SR_ItemId.ToString());
                    dataGridView5[7, i].Value = (objstockrefer[i].ItemName.ToString());
                    dataGridView5[8, i].Value = (objstockrefer[i].AccId__SR_AccId.ToString());
                    dataGridView5[9, i].Value = (objstockrefer[i].AccName.ToString());
                    dataGridView5[10, i].Value = ("I");
                    dataGridView5[11, i].Value = (objstockrefer[i].RefType__SR_RefType.ToString());
                    dataGridView5[12, i].Value = (objstockrefer[i].BaleNo__SR_BaleNo.ToString());
                    if (objstockrefer[i].ItRemarks != null)
                    {
                        dataGridView5[13, i].Value = (objstockrefer[i].ItRemarks.ToString());
                    }

                    dataGridView5[15, i].Value = (objstockrefer[i].PendingMtrs);
                    dataGridView5[16, i].Value = (objstockrefer[i].SrNo__SR_SRNo);
                    dataGridView5[17, i].Value = (objstockrefer[i].Qty__SR_Qty);
                    dataGridView5[18, i].Value = (objstockrefer[i].Rate__SR_Rate);
                    dataGridView5[19, i].Value = (objstockrefer[i].Cut);
                    // Same rule as in Fillgv4: only the exact text "0" in the cut column is
                    // replaced by RefNo.
                    if (dataGridView5[19, i].Value.ToString() == "0")
                    {
                        dataGridView5[19, i].Value = (objstockrefer[i].RefNo__SR_RefNo);
                    }
                    dataGridView5[20, i].Value = (objstockrefer[i].Mtrs__SR_Mtrs);
                    dataGridView5[22, i].Value = (objstockrefer[i].Remarks__SR_Remarks);
                    dataGridView5[23, i].Value = (objstockrefer[i].TRate);
                    dataGridView5[24, i].Value = (objstockrefer[i].TotalAmt);

                }

                List<JobworkTransaction> objJob = new List<JobworkTransaction>();
                objJob = ObjJobworkDL.Read_Transaction_For_JobOutUnstiched_Pcs_BELSAREX(Id);

                for (int i = 0; i < objJob.Count; i++)
                {
                    // New rows are inserted at the last index, so each one goes in just above the
                    // row that currently ends the grid; an empty grid gives -1 and throws.
                    int RowcountA4 = dataGridView5.Rows.Count - 1;
                    dataGridView5.Rows.Insert(RowcountA4, 1);

                    dataGridView5[0, RowcountA4].Value = (objJob[i].SrNo__IT_SrNo.ToString());
                    dataGridView5[1, RowcountA4].Value = ("0");
                    dataGridView5[4, RowcountA4].Value = ("");
                    dataGridView5[5, RowcountA4].Value = ("");
                    dataGridView5[6, RowcountA4].Value = (objJob[i].ItemId__IT_ItemId.ToString());
                    dataGridView5[7, RowcountA4].Value = (objJob[i].ItemName.ToString());
                    dataGridView5[8, RowcountA4].Value = ("");
                    dataGridView5[9, RowcountA4].Value = ("");
                    dataGridView5[10, RowcountA4].Value = ("I");
                    dataGridView5[11, RowcountA4].Value = ("");
                    dataGridView5[12, RowcountA4].Value = ("");
                    dataGridView5[13, RowcountA4].Value = ("");
                    dataGridView5[16, RowcountA4].Value = ("0");
                    dataGridView5[17, RowcountA4].Value = ("0");
                    dataGridView5[18, RowcountA4].Value = ("1");
                    dataGridView5[19, RowcountA4].Value = ("0");
                    dataGridView5[20, RowcountA4].Value = (objJob[i].Mtrs__IT_Mtrs);
                    dataGridView5[15, RowcountA4].Value = (objJob[i].Mtrs__IT_Mtrs);
                    dataGridView5[22, RowcountA4].Value = (objJob[i].Remark1__IT_Remark1);
                    dataGridView5[21, RowcountA4].Value = ("0");

                }
                blnGridChanged5 = true;
                Grig_Calculat(ref dataGridView5);
            }
            catch (Exception ex)
            {
                // If the method fails partway, the grid keeps whatever rows were already written
                // and blnGridChanged5 stays false.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Performs the same two-pass rebuild as Fillgv4 and Fillgv5, but on dataGridView6 and its
        /// flag blnGridChanged6, and the same column numbers apply.
        /// </summary>
        public void Fillgv6(long Id)
        {
            try
            {

                List<Stockreference> objstockrefer = new List<Stockreference>();

                objstockrefer = ObjJobworkDL.Read_Transaction_Item_BELSAREX(Id);
                // The flag is false during the rebuild and becomes true only just before
                // Grig_Calculat runs.
                blnGridChanged6 = false;
                dataGridView6.Rows.Clear();

                for (int i = 0; i < objstockrefer.Count; i++)
                {
                    dataGridView6.Rows.Add();
                    dataGridView6[0, i].Value = (i + 1);
                    dataGridView6[1, i].Value = (objstockrefer[i].RefId__SR_RefId.ToString());
                    dataGridView6[4, i].Value = (objstockrefer[i].InvNo__SR_InvNo.ToString());
                    dataGridView6[5, i].Value = (objstockrefer[i].Date__SR_Date.ToString("dd/MM/yyyy"));
                    dataGridView6[6, i].Value = (objstockrefer[i].ItemId__SR_ItemId.ToString());
                    dataGridView6[7, i].Value = (objstockrefer[i].ItemName.ToString());
                    dataGridView6[8, i].Value = (objstockrefer[i].AccId__SR_AccId.ToString());
                    dataGridView6[9, i].Value = (objstockrefer[i].AccName.ToString());
                    dataGridView6[10, i].Value = ("I");
                    dataGridView6[11, i].Value = (objstockrefer[i].RefType__SR_RefType.ToString());
                    dataGridView6[12, i].Value = (objstockrefer[i].BaleNo__SR_BaleNo.ToString());
                    if (objstockrefer[i].ItRemarks != null)
                    {
                        dataGridView6[13, i].Value = (objstockrefer[i].ItRemarks.ToString());
                    }

                    dataGridView6[15, i].Value = (objstockrefer[i].PendingMtrs);
                    dataGridView6[16, i].Value = (objstockrefer[i].SrNo__SR_SRNo);
                    dataGridView6[17, i].Value = (objstockrefer[i].Qty__SR_Qty);
                    dataGridView6[18, i].Value = (objstockrefer[i].Rate__SR_Rate);
                    dataGridView6[19, i].Value = (objstockrefer[i].Cut);
                    // If Cut's text is exactly "0", the cell shows RefNo instead; any other text
                    // is kept.
                    if (dataGridView6[19, i].Value.ToString() == "0")
                    {
                        dataGridView6[19, i].Value = (objstockrefer[i].RefNo__SR_RefNo);
                    }
                    dataGridView6[20, i].Value = (objstockrefer[i].Mtrs__SR_Mtrs);
                    dataGridView6[22, i].Value = (objstockrefer[i].Remarks__SR_Remarks);
                    dataGridView6[23, i].Value = (objstockrefer[i].TRate);
                    dataGridView6[24, i].Value = (objstockrefer[i].TotalAmt);

                }

                List<JobworkTransaction> objJob = new List<JobworkTransaction>();
                objJob = ObjJobworkDL.Read_Transaction_For_JobOutUnstiched_Pcs_BELSAREX(Id);

                for (int i = 0; i < objJob.Count; i++)
                {
                    // Each inserted row takes the last index and pushes the previous last row down
                    // one place.
                    int RowcountA4 = dataGridView6.Rows.Count - 1;
                    dataGridView6.Rows.Insert(RowcountA4, 1);

                    dataGridView6[0, RowcountA4].Value = (objJob[i].SrNo__IT_SrNo.ToString());
                    dataGridView6[1, RowcountA4].Value = ("0");
                    dataGridView6[4, RowcountA4].Value = ("");
                    dataGridView6[5, RowcountA4].Value = ("");
                    dataGridView6[6, RowcountA4].Value = (objJob[i].ItemId__IT_ItemId.ToString());
                    dataGridView6[7, RowcountA4].Value = (objJob[i].ItemName.ToString());
                    dataGridView6[8, RowcountA4].Value = ("");
                    dataGridView6[9, RowcountA4].Value = ("");
                    dataGridView6[10, RowcountA4].Value = ("I");
                    dataGridView6[11, RowcountA4].Value = ("");
                    dataGridView6[12, RowcountA4].Value = ("");
                    dataGridView6[13, RowcountA4].Value = ("");
                    dataGridView6[16, RowcountA4].Value = ("0");
                    dataGridView6[17, RowcountA4].Value = ("0");
                    dataGridView6[18, RowcountA4].Value = ("1");
                    dataGridView6[19, RowcountA4].Value = ("0");
                    dataGridView6[20, RowcountA4].Value = (objJob[i].Mtrs__IT_Mtrs);
                    dataGridView6[15, RowcountA4].Value = (objJob[i].Mtrs__IT_Mtrs);
                    dataGridView6[22, RowcountA4].Value = (objJob[i].Remark1__IT_Remark1);
                    dataGridView6[21, RowcountA4].Value = ("0");

                }
                blnGridChanged6 = true;
                Grig_Calculat(ref dataGridView6);
            }
            catch (Exception ex)
            {
                // The error is shown and logged like the other routines, and the method returns
                // normally to its caller.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        

        /// <summary>
        /// Appends rows to dg1 from ObjInvoice's ten tax slots, in order 01 to 10, and skips any
        /// slot whose amount is zero or negative. Each added row carries its serial in column 0,
        /// amount text in 2, description in 3, and alstItem's SelId and SelText in 4 and 5, so
        /// every tax row gets the same selection. dg1 is not cleared first, so a second call
        /// appends a second set of rows.
        /// </summary>
        public void FillGv_Temp()
        {
            try
            {
                // This running total sums only the included amounts. Example: Tax01 100, Tax02 0
                // and Tax03 50 give two rows and a total of 150.
                double taxAmt = 0;
                // Because i comes from Rows.Add, numbering continues after any rows dg1 already
                // had. Example: with two existing rows, the first tax row is numbered 3.
                int i = 0;

                if (ObjInvoice.Tax01Amt__IM_Tax01Amt > 0)
                {
                    // The row to write is the one just added, and i holds its 1-based position,
                    // so the row used depends on how many taxes came before.
                    i = dg1.Rows.Add() + 1;
                    dg1[0, i - 1].Value = i;
                    dg1[2, i - 1].Value = ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();
                    // A null description makes ToString throw. The catch then reports the error,
                    // and the rows already added stay in dg1.
                    dg1[3, i - 1].Value = ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
                    dg1[4, i - 1].Value = alstItem.SelId;
                    dg1[5, i - 1].Value = (alstItem.SelText);
                    taxAmt = taxAmt + ObjInvoice.Tax01Amt__IM_Tax01Amt;
                }
                if (ObjInvoice.Tax02Amt__IM_Tax02Amt > 0)
                {
                    i = dg1.Rows.Add() + 1;
                    dg1[0, i - 1].Value = i;
                    dg1[2, i - 1].Value = ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();
                    dg1[3, i - 1].Value = ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
                    dg1[4, i - 1].Value = alstItem.SelId;
                    dg1[5, i - 1].Value = (alstItem.SelText);
                    taxAmt = taxAmt + ObjInvoice.Tax02Amt__IM_Tax02Amt;
                }
                if (ObjInvoice.Tax03Amt__IM_Tax03Amt > 0)
                {
                    i = dg1.Rows.Add() + 1;
                    dg1[0, i - 1].Value = i;
                    dg1[2, i - 1].Value = ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();
                    dg1[3, i - 1].Value = ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
                    dg1[4, i - 1].Value = alstItem.SelId;
                    dg1[5, i - 1].Value = (alstItem.SelText);
                    taxAmt = taxAmt + ObjInvoice.Tax03Amt__IM_Tax03Amt;
                }
                if (ObjInvoice.Tax04Amt__IM_Tax04Amt > 0)
                {
                    i = dg1.Rows.Add() + 1;
                    dg1[0, i - 1].Value = i;
                    dg1[2, i - 1].Value = ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();
                    dg1[3, i - 1].Value = ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
                    dg1[4, i - 1].Value = alstItem.SelId;
                    dg1[5, i - 1].Value = (alstItem.SelText);
                    taxAmt = taxAmt + ObjInvoice.Tax04Amt__IM_Tax04Amt;
                }
                if (ObjInvoice.Tax05Amt__IM_Tax05Amt > 0)
                {
                    i = dg1.Rows.Add() + 1;
                    dg1[0, i - 1].Value = i;
                    dg1[2, i - 1].Value = ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();
                    dg1[3, i - 1].Value = ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
                    dg1[4, i - 1].Value = alstItem.SelId;
                    dg1[5, i - 1].Value = (alstItem.SelText);
                    taxAmt = taxAmt + ObjInvoice.Tax05Amt__IM_Tax05Amt;
                }
                if (ObjInvoice.Tax06Amt__IM_Tax06Amt > 0)
                {
                    i = dg1.Rows.Add() + 1;
                    dg1[0, i - 1].Value = i;
                    dg1[2, i - 1].Value = ObjInvoice.Tax06Amt__IM_Tax06Amt.ToString();
                    dg1[3, i - 1].Value = ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
                    dg1[4, i - 1].Value = alstItem.SelId;
                    dg1[5, i - 1].Value = (alstItem.SelText);
                    taxAmt = taxAmt + ObjInvoice.Tax06Amt__IM_Tax06Amt;
                }
                if (ObjInvoice.Tax07Amt__IM_Tax07Amt > 0)
                {
                    i = dg1.Rows.Add() + 1;
                    dg1[0, i - 1].Value = i;
                    dg1[2, i - 1].Value = ObjInvoice.Tax07Amt__IM_Tax07Amt.ToString();
                    dg1[3, i - 1].Value = ObjInvoice.tax07Desc__IM_Tax07Desc.ToString();
                    dg1[4, i - 1].Value = alstItem.SelId;
                    dg1[5, i - 1].Value = (alstItem.SelText);
                    taxAmt = taxAmt + ObjInvoice.Tax07Amt__IM_Tax07Amt;
                }
                if (ObjInvoice.Tax08Amt__IM_Tax08Amt > 0)
                {
                    i = dg1.Rows.Add() + 1;
                    dg1[0, i - 1].Value = i;
                    dg1[2, i - 1].Value = ObjInvoice.Tax08Amt__IM_Tax08Amt.ToString();
                    dg1[3, i - 1].Value = ObjInvoice.tax08Desc__IM_Tax08Desc.ToString();
                    dg1[4, i - 1].Value = alstItem.SelId;
                    dg1[5, i - 1].Value = (alstItem.SelText);
                    taxAmt = taxAmt + ObjInvoice.Tax08Amt__IM_Tax08Amt;
                }
                if (ObjInvoice.Tax09Amt__IM_Tax09Amt > 0)
                {
                    i = dg1.Rows.Add() + 1;
                    dg1[0, i - 1].Value = i;
                    dg1[2, i - 1].Value = ObjInvoice.Tax09Amt__IM_Tax09Amt.ToString();
                    dg1[3, i - 1].Value = ObjInvoice.tax09Desc__IM_Tax09Desc.ToString();
                    dg1[4, i - 1].Value = alstItem.SelId;
                    dg1[5, i - 1].Value = (alstItem.SelText);
                    taxAmt = taxAmt + ObjInvoice.Tax09Amt__IM_Tax09Amt;
                }
                if (ObjInvoice.Tax10Amt__IM_Tax10Amt > 0)
                {
                    i = dg1.Rows.Add() + 1;
                    dg1[0, i - 1].Value = i;
                    dg1[2, i - 1].Value = ObjInvoice.Tax10Amt__IM_Tax10Amt.ToString();
                    dg1[3, i - 1].Value = ObjInvoice.tax10Desc__IM_Tax10Desc.ToString();
                    dg1[4, i - 1].Value = alstItem.SelId;
                    dg1[5, i - 1].Value = (alstItem.SelText);
                    taxAmt = taxAmt + ObjInvoice.Tax10Amt__IM_Tax10Amt;
                }

                // The total goes into column 2 of whatever row is last in dg1 when the method
                // ends. If that is the last tax row added, its amount text becomes the sum; in the
                // example above, the Tax03 row would show 150. If dg1 has no rows at all, the
                // index is -1 and the write throws into the catch.
                dg1[2, dg1.Rows.Count - 1].Value = taxAmt.ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Filters typed characters for a numeric text box. It accepts digits, backspace (character
        /// 8) and at most one decimal point, and rejects everything else, including a minus sign.
        /// Setting Handled to true stops the TextBox from inserting the character.
        /// </summary>
        public void KeyPressValidation(ref System.Windows.Forms.TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // The check looks at the whole current text. Example: in "12" a '.' is accepted,
                // giving "12.", but a second '.' is rejected, even if the existing dot is selected
                // and would be replaced.
                if (t.Text.Contains('.'))
                {
                    // Once a dot is present, only digits and backspace get through.
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
                    { e.Handled = true; }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    // Before a dot is present, a single '.' is allowed as well as digits and
                    // backspace.
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
                    { e.Handled = true; }
                    else
                    { e.Handled = false; }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sets chkPrintPreview from the PrintPreview key in the JobworkOutNew section of the
        /// company INI file.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {

                string a = INIAccess.INIRead(Program.oGlobal.CompanyIni, "JobworkOutNew", "PrintPreview", "");
                // The match is exact and case-sensitive. Only "T" checks the box and only "F"
                // clears it; any other value, such as "t" or an empty string, leaves the box as it
                // was.
                if (a == "T")
                {
                    chkPrintPreview.Checked = true;

                }
                else if (a == "F")
                {
                    chkPrintPreview.Checked = false;
                }


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }
        /// <summary>
        /// Fills six account combos from a single account read, one combo per configured account
        /// id, and preselects the first item in each combo that received one.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                // Every combo is cleared first, so repeated calls do not duplicate items.
                cmbsales.Items.Clear();
                cmbsales1.Items.Clear();
                cmbsales2.Items.Clear();
                cmbsales4.Items.Clear();
                cmbsales5.Items.Clear();
                cmbsales6.Items.Clear();

                // This starting value is always replaced on the next assignment, before it is
                // used.
                string accountIds = "0";

                List<ABM6_Account.Account> ListObjsales = new List<ABM6_Account.Account>();
                // The ids are joined in a fixed order with commas, for example "3,7,9,11,12,14",
                // and passed to a single ReadAccountAll call.
                accountIds = Program.oGlobal.Jobout + "," + Program.oGlobal.Process1OutAcc + "," + Program.oGlobal.Process2OutAcc + "," + Program.oGlobal.Process3OutAcc + "," + Program.oGlobal.Process4OutAcc + "," + Program.oGlobal.Process5OutAcc;


                ListObjsales = Program.ObjAccountDL.ReadAccountAll(accountIds.ToString());

                if (ListObjsales.Count > 0)
                {
                    for (int i = 0; i < ListObjsales.Count; i++)
                    {

                        // This else-if chain puts each account into at most one combo: the first
                        // one whose configured id matches. Process3OutAcc feeds cmbsales4,
                        // Process4OutAcc feeds cmbsales5 and Process5OutAcc feeds cmbsales6.
                        // Example: if Jobout and Process1OutAcc are both 5, account 5 appears only
                        // in cmbsales and cmbsales1 stays empty.
                        if (ListObjsales[i].Id__AM_AccId == Program.oGlobal.Jobout)
                        {
                            // Each item is built from the account name, id, ContactPerson1 and 0.
                            // A null AccDetails throws here, which leaves the combos partly filled
                            // when the catch runs.
                            cmbsales.Items.Add(new AmisysItem(ListObjsales[i].Name__AM_AccName.ToString(), ListObjsales[i].Id__AM_AccId, ListObjsales[i].AccDetails.ContactPerson1__AD_CtPerson1, 0));
                        }
                        else if (ListObjsales[i].Id__AM_AccId == Program.oGlobal.Process1OutAcc)
                        {
                            cmbsales1.Items.Add(new AmisysItem(ListObjsales[i].Name__AM_AccName.ToString(), ListObjsales[i].Id__AM_AccId, ListObjsales[i].AccDetails.ContactPerson1__AD_CtPerson1, 0));
                        }
                        else if (ListObjsales[i].Id__AM_AccId == Program.oGlobal.Process2OutAcc)
                        {
                            cmbsales2.Items.Add(new AmisysItem(ListObjsales[i].Name__AM_AccName.ToString(), ListObjsales[i].Id__AM_AccId, ListObjsales[i].AccDetails.ContactPerson1__AD_CtPerson1, 0));
                        }
                        else if (ListObjsales[i].Id__AM_AccId == Program.oGlobal.Process3OutAcc)
                        {
                            cmbsales4.Items.Add(new AmisysItem(ListObjsales[i].Name__AM_AccName.ToString(), ListObjsales[i].Id__AM_AccId, ListObjsales[i].AccDetails.ContactPerson1__AD_CtPerson1, 0));
                        }
                        else if (ListObjsales[i].Id__AM_AccId == Program.oGlobal.Process4OutAcc)
                        {
                            cmbsales5.Items.Add(new AmisysItem(ListObjsales[i].Name__AM_AccName.ToString(), ListObjsales[i].Id__AM_AccId, ListObjsales[i].AccDetails.ContactPerson1__AD_CtPerson1, 0));
                        }
                        else if (ListObjsales[i].Id__AM_AccId == Program.oGlobal.Process5OutAcc)
                        {
                            cmbsales6.Items.Add(new AmisysItem(ListObjsales[i].Name__AM_AccName.ToString(), ListObjsales[i].Id__AM_AccId, ListObjsales[i].AccDetails.ContactPerson1__AD_CtPerson1, 0));
                        }
                    }

                }
                // Each non-empty combo gets its Text set to its first item's text, while empty
                // combos are skipped.
                if (cmbsales.Items.Count > 0)
                {
                    cmbsales.Text = cmbsales.Items[0].ToString();
                }
                if (cmbsales1.Items.Count > 0)
                {
                    cmbsales1.Text = cmbsales1.Items[0].ToString();
                }
                if (cmbsales2.Items.Count > 0)
                {
                    cmbsales2.Text = cmbsales2.Items[0].ToString();
                }
                if (cmbsales4.Items.Count > 0)
                {
                    cmbsales4.Text = cmbsales4.Items[0].ToString();
                }
                if (cmbsales5.Items.Count > 0)
                {
                    cmbsales5.Text = cmbsales5.Items[0].ToString();
                }
                if (cmbsales6.Items.Count > 0)
                {
                    cmbsales6.Text = cmbsales6.Items[0].ToString();
                }

            }
            catch (Exception ex)
            {
                // The error is shown and logged like in the other routines; combos filled before
                // the failure keep their items.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

    }
}
