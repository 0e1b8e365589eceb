/*
 * Copies lists of pending roll transactions into six grids and reads the "I" rows of the sixth
 * grid back into transaction objects. Each Fillgv_FromPendingRoll variant inserts one row per
 * InvoiceTransaction into its own grid, just after the rows already marked "I" in column 10, and
 * fills fixed column positions from the transaction and from a group-item selection. It also
 * records the inserted Ids in the shared PurchaseIds string and then calls Grig_Calculat on that
 * grid. The variants differ only in which grid, change flag and group-item selection they use.
 * Set_Existing_Value6 works in the other direction on grid 6, so the date text in column 5 and the
 * numbers in columns 1, 16 and 20 must stay in the form the fill methods write.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using ABM6_Invoice.Defination;

namespace ABM_6.Forms.Process
{
    public partial class frmJobworkOutNewForBELSAREX : Form
    {

        /// <summary>
        /// Builds one InvoiceTransaction for each row of dataGridView6 whose column 10 holds "I"
        /// and appends it to TemplstPendingInvoiceTran. The list is not cleared first and Ids are
        /// not checked for duplicates, so two calls add each row twice. There is no catch here, so
        /// any exception reaches the caller and leaves the list partly filled.
        /// </summary>
        public void Set_Existing_Value6()
        {

            // Rows.Count - 1 stops before the last row, so the last row is never read, whatever it
            // holds. For example, with 5 rows only indexes 0 to 3 are visited.
            for (int i = 0; i < dataGridView6.Rows.Count - 1; i++)
            {
                // Only columns 5, 13 and 20 are checked for null. A null in column 10, 16, 1, 12,
                // 4, 6, 9 or 11 of a visited row throws a NullReferenceException.
                if (dataGridView6[10, i].Value.ToString() == "I")
                {
                    InvoiceTransaction ObjInvoiceTran = new InvoiceTransaction();
                    // Column 16 is where the fill methods put SrNo__IT_SrNo, so the serial number
                    // round-trips. Convert.ToInt32 throws FormatException on text that is not an
                    // integer.
                    ObjInvoiceTran.SrNo__IT_SrNo = Convert.ToInt32(dataGridView6[16, i].Value.ToString());
                    // Column 1 holds the Id as text. The same cell is converted again below to
                    // fill RefId, so both fields always get the same value.
                    ObjInvoiceTran.Id__IT_Id = Convert.ToInt64(dataGridView6[1, i].Value.ToString());
                    // When the date cell is null or empty, MfgDate is simply not assigned.
                    if (dataGridView6[5, i].Value != null && dataGridView6[5, i].Value.ToString() != "")
                    {
                        // The cell was written as "dd/MM/yyyy" text with the current culture, so it
                        // is parsed back with that same exact format and culture.
                        ObjInvoiceTran.MfgDate__IT_MfgDate = DateTime.ParseExact(dataGridView6[5, i].Value.ToString(), "dd/MM/yyyy", CultureInfo.CurrentCulture);
                    }
                    ObjInvoiceTran.Desc1__IT_Desc1 = dataGridView6[12, i].Value.ToString();
                    ObjInvoiceTran.Extra3__IT_Extra3 = dataGridView6[4, i].Value.ToString();
                    ObjInvoiceTran.ItemId__IT_ItemId = Convert.ToInt32(dataGridView6[6, i].Value.ToString());
                    ObjInvoiceTran.ItemName = dataGridView6[9, i].Value.ToString();
                    // An empty-string cell is still copied, so a Desc4 that the fill methods wrote
                    // as "" comes back as "", not null.
                    if (dataGridView6[13, i].Value != null)
                    {
                        ObjInvoiceTran.Desc4__IT_Desc4 = dataGridView6[13, i].Value.ToString();
                    }
                    ObjInvoiceTran.RefId__IT_refId = Convert.ToInt64(dataGridView6[1, i].Value.ToString());
                    ObjInvoiceTran.RefType__IT_RefType = dataGridView6[11, i].Value.ToString();
                    if (dataGridView6[20, i].Value != null && dataGridView6[20, i].Value.ToString() != "")
                    {
                        ObjInvoiceTran.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView6[20, i].Value.ToString());
                    }
                    TemplstPendingInvoiceTran.Add(ObjInvoiceTran);
                }
            }
        }

        /// <summary>
        /// Inserts one row into dataGridView1 per transaction, using alstGrpItem for the group
        /// columns, then recalculates the grid. With an empty list no rows are inserted,
        /// PurchaseIds ends as "" and Grig_Calculat still runs.
        /// </summary>
        public void Fillgv_FromPendingRoll(List<InvoiceTransaction> ObjlstInvoiceTran)
        {
            try
            {
                // PurchaseIds is one field shared by all six fill methods. Each call resets it, so
                // only the Ids from the latest call remain.
                PurchaseIds = "";
                // i ends as the number of existing "I" rows, and it is used as the insertion
                // index. New rows therefore land right after the existing "I" rows only when those
                // rows form a block at the top of the grid. For example, rows I, I, X plus the
                // last row give i = 2, so the new rows go ahead of X.
                int i = 0;
                for (int k = 0; k < dataGridView1.Rows.Count - 1; k++)
                {
                    // A null column 10 throws here, before any row is inserted, and the exception
                    // is handled by the catch below.
                    if (dataGridView1[10, k].Value.ToString() == "I")
                    {
                        i = i + 1;
                    }
                }
                // The flag is held false while rows are inserted and cells are set. It is set back
                // to true only after the loop finishes, so an exception inside the loop leaves it
                // false.
                blnGridChanged = false;
                for (int j = 0; j < ObjlstInvoiceTran.Count; j++)
                {
                    PurchaseIds = PurchaseIds + ObjlstInvoiceTran[j].Id__IT_Id.ToString() + ",";
                    // Insert at i pushes the row at i and every row below it down by one. Because
                    // i is increased at the end of each pass, each transaction goes below the
                    // previous one and the list order is kept.
                    dataGridView1.Rows.Insert(i, 1);
                    // Column 0 gets the 1-based position, so a row inserted at index 2 shows 3.
                    // Rows pushed down keep their old column 0 values, because they are not
                    // renumbered here.
                    dataGridView1[0, i].Value = i + 1;
                    dataGridView1[1, i].Value = ObjlstInvoiceTran[j].Id__IT_Id.ToString();
                    // Extra3, ItemName and RefType are converted with no null guard. A null one
                    // throws; the rows already inserted stay, while Grig_Calculat and the flag
                    // reset are skipped.
                    dataGridView1[4, i].Value = ObjlstInvoiceTran[j].Extra3__IT_Extra3.ToString();
                    dataGridView1[5, i].Value = ObjlstInvoiceTran[j].MfgDate__IT_MfgDate.ToString("dd/MM/yyyy");
                    // Columns 6 and 7 take the current selection of alstGrpItem. Every row
                    // inserted in one call therefore gets the same group id and text, whichever
                    // transaction it comes from.
                    dataGridView1[6, i].Value = alstGrpItem.SelId;
                    dataGridView1[7, i].Value = alstGrpItem.SelText;
                    // The transaction's own ItemId goes to column 8 as text.
                    dataGridView1[8, i].Value = ObjlstInvoiceTran[j].ItemId__IT_ItemId.ToString();
                    dataGridView1[9, i].Value = ObjlstInvoiceTran[j].ItemName.ToString();
                    dataGridView1[10, i].Value = "I";
                    dataGridView1[11, i].Value = ObjlstInvoiceTran[j].RefType__IT_RefType.ToString();
                    // A null Desc1 or Desc4 is written as "", so later ToString reads of columns
                    // 12 and 13 do not meet a null.
                    if (ObjlstInvoiceTran[j].Desc1__IT_Desc1 != null)
                    {
                        dataGridView1[12, i].Value = ObjlstInvoiceTran[j].Desc1__IT_Desc1.ToString();
                    }
                    else
                    {
                        dataGridView1[12, i].Value = "";
                    }
                    if (ObjlstInvoiceTran[j].Desc4__IT_Desc4 != null)
                    {
                        dataGridView1[13, i].Value = ObjlstInvoiceTran[j].Desc4__IT_Desc4.ToString();
                    }
                    else
                    {
                        dataGridView1[13, i].Value = "";
                    }
                    // Mtrs is stored as a double in both column 15 and column 20. Columns 17 to 19
                    // start as the string "0".
                    dataGridView1[15, i].Value = ObjlstInvoiceTran[j].Mtrs__IT_Mtrs;
                    dataGridView1[16, i].Value = ObjlstInvoiceTran[j].SrNo__IT_SrNo;
                    dataGridView1[17, i].Value = "0";
                    dataGridView1[18, i].Value = "0";
                    dataGridView1[19, i].Value = "0";
                    dataGridView1[20, i].Value = ObjlstInvoiceTran[j].Mtrs__IT_Mtrs;
                    // Rate goes to column 23. Columns 2, 3, 14, 21 and 22 are not set, so they
                    // keep whatever a newly inserted row holds.
                    dataGridView1[23, i].Value = ObjlstInvoiceTran[j].Rate__IT_Rate;
                    i = i + 1;
                }
                blnGridChanged = true;
                // Removes the trailing comma: Ids 101 and 102 build "101,102," and become
                // "101,102". The length check avoids calling Substring(0, -1) when nothing was
                // added.
                if (PurchaseIds.Length > 0)
                {
                    PurchaseIds = PurchaseIds.Substring(0, PurchaseIds.Length - 1);
                }
                // Runs once, after all rows are in place and the flag is back to true.
                Grig_Calculat(ref dataGridView1);
            }
            catch (Exception ex)
            {
                // The message is built from the form name, the current method name found by
                // reflection, and the exception message and source. It is shown and then written
                // to the exception log. The method returns normally, so the caller is not told
                // that the fill failed.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Same steps as Fillgv_FromPendingRoll, but on dataGridView2, with blnGridChanged2 as the
        /// flag and alstGrpItem1 as the group selection.
        /// </summary>
        public void Fillgv_FromPendingRoll2(List<InvoiceTransaction> ObjlstInvoiceTran)
        {
            try
            {
                PurchaseIds = "";
                int i = 0;
                // The count and the inserts both use dataGridView2, so the insertion point depends
                // only on this grid's rows.
                for (int k = 0; k < dataGridView2.Rows.Count - 1; k++)
                {
                    if (dataGridView2[10, k].Value.ToString() == "I")
                    {
                        i = i + 1;
                    }
                }
                blnGridChanged2 = false;
                for (int j = 0; j < ObjlstInvoiceTran.Count; j++)
                {
                    // This overwrites any PurchaseIds left by another variant, so after this call
                    // it lists only the Ids placed in dataGridView2.
                    PurchaseIds = PurchaseIds + ObjlstInvoiceTran[j].Id__IT_Id.ToString() + ",";
                    dataGridView2.Rows.Insert(i, 1);
                    dataGridView2[0, i].Value = i + 1;
                    dataGridView2[1, i].Value = ObjlstInvoiceTran[j].Id__IT_Id.ToString();
                    dataGridView2[4, i].Value = ObjlstInvoiceTran[j].Extra3__IT_Extra3.ToString();
                    dataGridView2[5, i].Value = ObjlstInvoiceTran[j].MfgDate__IT_MfgDate.ToString("dd/MM/yyyy");
                    // In this variant the group id and text come from alstGrpItem1.
                    dataGridView2[6, i].Value = alstGrpItem1.SelId;
                    dataGridView2[7, i].Value = alstGrpItem1.SelText;
                    dataGridView2[8, i].Value = ObjlstInvoiceTran[j].ItemId__IT_ItemId.ToString();
                    dataGridView2[9, i].Value = ObjlstInvoiceTran[j].ItemName.ToString();
                    dataGridView2[10, i].Value = "I";
                    dataGridView2[11, i].Value = ObjlstInvoiceTran[j].RefType__IT_RefType.ToString();
                    if (ObjlstInvoiceTran[j].Desc1__IT_Desc1 != null)
                    {
                        dataGridView2[12, i].Value = ObjlstInvoiceTran[j].Desc1__IT_Desc1.ToString();
                    }
                    else
                    {
                        dataGridView2[12, i].Value = "";
                    }
                    if (ObjlstInvoiceTran[j].Desc4__IT_Desc4 != null)
                    {
                        dataGridView2[13, i].Value = ObjlstInvoiceTran[j].Desc4__IT_Desc4.ToString();
                    }
                    else
                    {
                        dataGridView2[13, i].Value = "";
                    }
                    dataGridView2[15, i].Value = ObjlstInvoiceTran[j].Mtrs__IT_Mtrs;
                    dataGridView2[16, i].Value = ObjlstInvoiceTran[j].SrNo__IT_SrNo;
                    dataGridView2[17, i].Value = "0";
                    dataGridView2[18, i].Value = "0";
                    dataGridView2[19, i].Value = "0";
                    dataGridView2[20, i].Value = ObjlstInvoiceTran[j].Mtrs__IT_Mtrs;
                    dataGridView2[23, i].Value = ObjlstInvoiceTran[j].Rate__IT_Rate;
                    i = i + 1;
                }
                // Set back only on the success path; an exception in the loop leaves
                // blnGridChanged2 false.
                blnGridChanged2 = true;
                if (PurchaseIds.Length > 0)
                {
                    PurchaseIds = PurchaseIds.Substring(0, PurchaseIds.Length - 1);
                }
                Grig_Calculat(ref dataGridView2);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Same steps as Fillgv_FromPendingRoll, but on dataGridView3, with blnGridChanged3 as the
        /// flag and alstGrpItem2 as the group selection.
        /// </summary>
        public void Fillgv_FromPendingRoll3(List<InvoiceTransaction> ObjlstInvoiceTran)
        {
            try
            {
                PurchaseIds = "";
                int i = 0;
                for (int k = 0; k < dataGridView3.Rows.Count - 1; k++)
                {
                    if (dataGridView3[10, k].Value.ToString() == "I")
                    {
                        i = i + 1;
                    }
                }
                blnGridChanged3 = false;
                for (int j = 0; j < ObjlstInvoiceTran.Count; j++)
                {
                    PurchaseIds = PurchaseIds + ObjlstInvoiceTran[j].Id__IT_Id.ToString() + ",";
                    dataGridView3.Rows.Insert(i, 1);
                    // Example: when the grid holds only its last row, i starts at 0, and three
                    // transactions are inserted at indexes 0, 1 and 2 with serials 1, 2 and 3.
                    dataGridView3[0, i].Value = i + 1;
                    dataGridView3[1, i].Value = ObjlstInvoiceTran[j].Id__IT_Id.ToString();
                    dataGridView3[4, i].Value = ObjlstInvoiceTran[j].Extra3__IT_Extra3.ToString();
                    dataGridView3[5, i].Value = ObjlstInvoiceTran[j].MfgDate__IT_MfgDate.ToString("dd/MM/yyyy");
                    // The group columns come from alstGrpItem2 in this variant.
                    dataGridView3[6, i].Value = alstGrpItem2.SelId;
                    dataGridView3[7, i].Value = alstGrpItem2.SelText;
                    dataGridView3[8, i].Value = ObjlstInvoiceTran[j].ItemId__IT_ItemId.ToString();
                    dataGridView3[9, i].Value = ObjlstInvoiceTran[j].ItemName.ToString();
                    dataGridView3[10, i].Value = "I";
                    dataGridView3[11, i].Value = ObjlstInvoiceTran[j].RefType__IT_RefType.ToString();
                    if (ObjlstInvoiceTran[j].Desc1__IT_Desc1 != null)
                    {
                        dataGridView3[12, i].Value = ObjlstInvoiceTran[j].Desc1__IT_Desc1.ToString();
                    }
                    else
                    {
                        dataGridView3[12, i].Value = "";
                    }
                    if (ObjlstInvoiceTran[j].Desc4__IT_Desc4 != null)
                    {
                        dataGridView3[13, i].Value = ObjlstInvoiceTran[j].Desc4__IT_Desc4.ToString();
                    }
                    else
                    {
                        dataGridView3[13, i].Value = "";
                    }
                    dataGridView3[15, i].Value = ObjlstInvoiceTran[j].Mtrs__IT_Mtrs;
                    dataGridView3[16, i].Value = ObjlstInvoiceTran[j].SrNo__IT_SrNo;
                    dataGridView3[17, i].Value = "0";
                    dataGridView3[18, i].Value = "0";
                    dataGridView3[19, i].Value = "0";
                    dataGridView3[20, i].Value = ObjlstInvoiceTran[j].Mtrs__IT_Mtrs;
                    dataGridView3[23, i].Value = ObjlstInvoiceTran[j].Rate__IT_Rate;
                    i = i + 1;
                }
                blnGridChanged3 = true;
                if (PurchaseIds.Length > 0)
                {
                    PurchaseIds = PurchaseIds.Substring(0, PurchaseIds.Length - 1);
                }
                // Skipped if any row assignment above throws, since control then jumps to the
                // catch.
                Grig_Calculat(ref dataGridView3);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Same steps as Fillgv_FromPendingRoll, but on dataGridView4, with blnGridChanged4 as the
        /// flag and alstGrpItem4 as the group selection.
        /// </summary>
        public void Fillgv_FromPendingRoll4(List<InvoiceTransaction> ObjlstInvoiceTran)
        {
            try
            {
                PurchaseIds = "";
                int i = 0;
                for (int k = 0; k < dataGridView4.Rows.Count - 1; k++)
                {
                    if (dataGridView4[10, k].Value.ToString() == "I")
                    {
                        i = i + 1;
                    }
                }
                blnGridChanged4 = false;
                for (int j = 0; j < ObjlstInvoiceTran.Count; j++)
                {
                    // Example: Ids 7, 8 and 9 build "7,8,9," across the loop, and the step after
                    // the loop trims it to "7,8,9".
                    PurchaseIds = PurchaseIds + ObjlstInvoiceTran[j].Id__IT_Id.ToString() + ",";
                    dataGridView4.Rows.Insert(i, 1);
                    dataGridView4[0, i].Value = i + 1;
                    dataGridView4[1, i].Value = ObjlstInvoiceTran[j].Id__IT_Id.ToString();
                    dataGridView4[4, i].Value = ObjlstInvoiceTran[j].Extra3__IT_Extra3.ToString();
                    dataGridView4[5, i].Value = ObjlstInvoiceTran[j].MfgDate__IT_MfgDate.ToString("dd/MM/yyyy");
                    // The group columns come from alstGrpItem4 in this variant.
                    dataGridView4[6, i].Value = alstGrpItem4.SelId;
                    dataGridView4[7, i].Value = alstGrpItem4.SelText;
                    dataGridView4[8, i].Value = ObjlstInvoiceTran[j].ItemId__IT_ItemId.ToString();
                    dataGridView4[9, i].Value = ObjlstInvoiceTran[j].ItemName.ToString();
                    dataGridView4[10, i].Value = "I";
                    dataGridView4[11, i].Value = ObjlstInvoiceTran[j].RefType__IT_RefType.ToString();
                    if (ObjlstInvoiceTran[j].Desc1__IT_Desc1 != null)
                    {
                        dataGridView4[12, i].Value = ObjlstInvoiceTran[j].Desc1__IT_Desc1.ToString();
                    }
                    else
                    {
                        dataGridView4[12, i].Value = "";
                    }
                    if (ObjlstInvoiceTran[j].Desc4__IT_Desc4 != null)
                    {
                        dataGridView4[13, i].Value = ObjlstInvoiceTran[j].Desc4__IT_Desc4.ToString();
                    }
                    else
                    {
                        dataGridView4[13, i].Value = "";
                    }
                    dataGridView4[15, i].Value = ObjlstInvoiceTran[j].Mtrs__IT_Mtrs;
                    dataGridView4[16, i].Value = ObjlstInvoiceTran[j].SrNo__IT_SrNo;
                    dataGridView4[17, i].Value = "0";
                    dataGridView4[18, i].Value = "0";
                    dataGridView4[19, i].Value = "0";
                    dataGridView4[20, i].Value = ObjlstInvoiceTran[j].Mtrs__IT_Mtrs;
                    dataGridView4[23, i].Value = ObjlstInvoiceTran[j].Rate__IT_Rate;
                    i = i + 1;
                }
                blnGridChanged4 = true;
                if (PurchaseIds.Length > 0)
                {
                    PurchaseIds = PurchaseIds.Substring(0, PurchaseIds.Length - 1);
                }
                // Recalculates dataGridView4 only; the other grids are not touched.
                Grig_Calculat(ref dataGridView4);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same steps as Fillgv_FromPendingRoll, but on dataGridView5, with blnGridChanged5 as the
        /// flag and alstGrpItem5 as the group selection.
        /// </summary>
        public void Fillgv_FromPendingRoll5(List<InvoiceTransaction> ObjlstInvoiceTran)
        {
            try
            {
                PurchaseIds = "";
                int i = 0;
                // The last row is left out of the count, the same way as in the other variants.
                for (int k = 0; k < dataGridView5.Rows.Count - 1; k++)
                {
                    if (dataGridView5[10, k].Value.ToString() == "I")
                    {
                        i = i + 1;
                    }
                }
                blnGridChanged5 = false;
                for (int j = 0; j < ObjlstInvoiceTran.Count; j++)
                {
                    PurchaseIds = PurchaseIds + ObjlstInvoiceTran[j].Id__IT_Id.ToString() + ",";
                    dataGridView5.Rows.Insert(i, 1);
                    dataGridView5[0, i].Value = i + 1;
                    dataGridView5[1, i].Value = ObjlstInvoiceTran[j].Id__IT_Id.ToString();
                    dataGridView5[4, i].Value = ObjlstInvoiceTran[j].Extra3__IT_Extra3.ToString();
                    dataGridView5[5, i].Value = ObjlstInvoiceTran[j].MfgDate__IT_MfgDate.ToString("dd/MM/yyyy");
                    // The group columns come from alstGrpItem5 in this variant.
                    dataGridView5[6, i].Value = alstGrpItem5.SelId;
                    dataGridView5[7, i].Value = alstGrpItem5.SelText;
                    dataGridView5[8, i].Value = ObjlstInvoiceTran[j].ItemId__IT_ItemId.ToString();
                    dataGridView5[9, i].Value = ObjlstInvoiceTran[j].ItemName.ToString();
                    dataGridView5[10, i].Value = "I";
                    dataGridView5[11, i].Value = ObjlstInvoiceTran[j].RefType__IT_RefType.ToString();
                    if (ObjlstInvoiceTran[j].Desc1__IT_Desc1 != null)
                    {
                        dataGridView5[12, i].Value = ObjlstInvoiceTran[j].Desc1__IT_Desc1.ToString();
                    }
                    else
                    {
                        dataGridView5[12, i].Value = "";
                    }
                    if (ObjlstInvoiceTran[j].Desc4__IT_Desc4 != null)
                    {
                        dataGridView5[13, i].Value = ObjlstInvoiceTran[j].Desc4__IT_Desc4.ToString();
                    }
                    else
                    {
                        dataGridView5[13, i].Value = "";
                    }
                    dataGridView5[15, i].Value = ObjlstInvoiceTran[j].Mtrs__IT_Mtrs;
                    dataGridView5[16, i].Value = ObjlstInvoiceTran[j].SrNo__IT_SrNo;
                    dataGridView5[17, i].Value = "0";
                    dataGridView5[18, i].Value = "0";
                    dataGridView5[19, i].Value = "0";
                    dataGridView5[20, i].Value = ObjlstInvoiceTran[j].Mtrs__IT_Mtrs;
                    dataGridView5[23, i].Value = ObjlstInvoiceTran[j].Rate__IT_Rate;
                    i = i + 1;
                }
                blnGridChanged5 = true;
                if (PurchaseIds.Length > 0)
                {
                    PurchaseIds = PurchaseIds.Substring(0, PurchaseIds.Length - 1);
                }
                // Recalculates dataGridView5 only, after blnGridChanged5 is true again.
                Grig_Calculat(ref dataGridView5);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Same steps as Fillgv_FromPendingRoll, but on dataGridView6, with blnGridChanged6 as the
        /// flag and alstGrpItem6 as the group selection. The rows it writes are the ones
        /// Set_Existing_Value6 later reads back.
        /// </summary>
        public void Fillgv_FromPendingRoll6(List<InvoiceTransaction> ObjlstInvoiceTran)
        {
            try
            {
                PurchaseIds = "";
                int i = 0;
                for (int k = 0; k < dataGridView6.Rows.Count - 1; k++)
                {
                    if (dataGridView6[10, k].Value.ToString() == "I")
                    {
                        i = i + 1;
                    }
                }
                blnGridChanged6 = false;
                for (int j = 0; j < ObjlstInvoiceTran.Count; j++)
                {
                    PurchaseIds = PurchaseIds + ObjlstInvoiceTran[j].Id__IT_Id.ToString() + ",";
                    dataGridView6.Rows.Insert(i, 1);
                    dataGridView6[0, i].Value = i + 1;
                    // Set_Existing_Value6 reads this Id text back into both Id and RefId.
                    dataGridView6[1, i].Value = ObjlstInvoiceTran[j].Id__IT_Id.ToString();
                    dataGridView6[4, i].Value = ObjlstInvoiceTran[j].Extra3__IT_Extra3.ToString();
                    // This is the same dd/MM/yyyy text that Set_Existing_Value6 parses with
                    // ParseExact. Changing the format here without changing it there would make
                    // that parse throw.
                    dataGridView6[5, i].Value = ObjlstInvoiceTran[j].MfgDate__IT_MfgDate.ToString("dd/MM/yyyy");
                    // The group columns come from alstGrpItem6 in this variant.
                    dataGridView6[6, i].Value = alstGrpItem6.SelId;
                    dataGridView6[7, i].Value = alstGrpItem6.SelText;
                    dataGridView6[8, i].Value = ObjlstInvoiceTran[j].ItemId__IT_ItemId.ToString();
                    dataGridView6[9, i].Value = ObjlstInvoiceTran[j].ItemName.ToString();
                    dataGridView6[10, i].Value = "I";
                    dataGridView6[11, i].Value = ObjlstInvoiceTran[j].RefType__IT_RefType.ToString();
                    if (ObjlstInvoiceTran[j].Desc1__IT_Desc1 != null)
                    {
                        dataGridView6[12, i].Value = ObjlstInvoiceTran[j].Desc1__IT_Desc1.ToString();
                    }
                    else
                    {
                        dataGridView6[12, i].Value = "";
                    }
                    if (ObjlstInvoiceTran[j].Desc4__IT_Desc4 != null)
                    {
                        dataGridView6[13, i].Value = ObjlstInvoiceTran[j].Desc4__IT_Desc4.ToString();
                    }
                    else
                    {
                        dataGridView6[13, i].Value = "";
                    }
                    // Set_Existing_Value6 reads Mtrs back from column 20, not from column 15.
                    dataGridView6[15, i].Value = ObjlstInvoiceTran[j].Mtrs__IT_Mtrs;
                    // Column 16 is converted back to SrNo by Set_Existing_Value6 with
                    // Convert.ToInt32.
                    dataGridView6[16, i].Value = ObjlstInvoiceTran[j].SrNo__IT_SrNo;
                    dataGridView6[17, i].Value = "0";
                    dataGridView6[18, i].Value = "0";
                    dataGridView6[19, i].Value = "0";
                    dataGridView6[20, i].Value = ObjlstInvoiceTran[j].Mtrs__IT_Mtrs;
                    dataGridView6[23, i].Value = ObjlstInvoiceTran[j].Rate__IT_Rate;
                    i = i + 1;
                }
                blnGridChanged6 = true;
                if (PurchaseIds.Length > 0)
                {
                    PurchaseIds = PurchaseIds.Substring(0, PurchaseIds.Length - 1);
                }
                Grig_Calculat(ref dataGridView6);
            }
            catch (Exception ex)
            {
                // As in the other variants, the error is shown and logged, and rows inserted
                // before the failure stay in dataGridView6.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
