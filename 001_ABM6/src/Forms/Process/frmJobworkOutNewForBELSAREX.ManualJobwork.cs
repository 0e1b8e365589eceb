/*
 * Copies the two manual-process sections of the job work form into two invoice objects and queues
 * them for saving. Set_DataObject4 reads the controls and grid whose names end in 4 into
 * ObjInvoice3, and Set_DataObject5 reads those ending in 5 into ObjInvoice5. Both follow the same
 * steps: header fields, then charge amounts, then one item line per grid row marked "I", then one
 * stock entry per such row that has metres. They share the form-wide SaveFlag, prefix, invoice
 * number and item picker, and both append their object to ObjInvoiceList. Each returns true when
 * the caller should stop (missing worker, or any exception, which is shown and logged) and false
 * once its object is queued.
 */
using System;
using System.Windows.Forms;
using ABM6_Invoice;
using ABM6_Voucher.Defination;
using ABM6_Invoice.Defination;

namespace ABM_6.Forms.Process
{
    public partial class frmJobworkOutNewForBELSAREX : Form
    {
        #region DataManupulation


         /// <summary>
         /// Fills ObjInvoice3 from the section-4 controls and dataGridView4. Returns true when the
         /// caller should stop, either after the worker warning or after an exception has been
         /// shown and logged. Returns false once the object is added to ObjInvoiceList.
         /// </summary>
         public bool Set_DataObject4()
                {
                    try
                    {

                        // The form-wide flag is copied first; the id check below can still switch
                        // this object alone to "New".
                        ObjInvoice3.SaveFlag = SaveFlag;

                        // The loops below stop at Rows.Count - 1, so the last grid row is never
                        // read. A count of 1 therefore means there are no rows to save, and no
                        // worker is required.
                        if (dataGridView4.Rows.Count > 1)
                        {
                            if (alstWorker4.SelId == 0)
                            {
                                MessageBox.Show("Select worker in Manual Process", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                alstWorker4.Focus();
                                // True here means stop: this call has not added anything to
                                // ObjInvoiceList yet, and the worker picker has focus so the user
                                // can fix it.
                                return true;
                            }

                        }






                        // An empty id box marks the object as new. A filled one is parsed as the
                        // existing record id, and non-numeric text throws into the catch block.
                        if ((txtid4.Text != null) && (txtid4.Text.ToString() != ""))
                            ObjInvoice3.Id__IM_Id = long.Parse(txtid4.Text.ToString());
                        else
                            ObjInvoice3.SaveFlag = "New";

                        ObjInvoice3.UserId__IM_UserId = Program.UserId;
                        ObjInvoice3.Year__IM_Year = Program.CurrentYear;

                        // The worker picked for this section is stored as the customer. With only
                        // one grid row the check above is skipped, so SelId 0 can reach this
                        // point.
                        ObjInvoice3.CustomerId__IM_CustId = alstWorker4.SelId;
                        ObjInvoice3.Prefix__IM_Prefix = txtPrefix.Text;
                        // int.Parse throws on an empty or non-numeric invoice number, which ends
                        // the method through the catch block with true.
                        ObjInvoice3.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                        ObjInvoice3.Suffix__IM_Suffix = txtSuffix4.Text.ToString();
                        ObjInvoice3.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoice3.To__IM_To = txtInvSuffix4.Text.ToString();
                        // Tests the form-wide SaveFlag, not the object's flag, so an empty id box
                        // alone does not set the entry date.
                        if (SaveFlag == "New")
                            ObjInvoice3.EntryDate__IM_EntryDate = System.DateTime.Now;
                        ObjInvoice3.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                        // Taking the date part drops the time of day.
                        ObjInvoice3.Date__IM_Date = dtpDate4.Value.Date;
                        ObjInvoice3.LRNo__IM_LRNo = txtLrNo4.Text.ToString();


                        ObjInvoice3.LRDate__IM_LRDate = dtpLrDate4.Value.Date;
                        // alstItem has no section suffix, so this method and Set_DataObject5 store
                        // the same selected id.
                        ObjInvoice3.HasteId__IM_HasteId = alstItem.SelId;
                        // Reads the Value of the selected combo entry. With nothing selected the
                        // cast gives null and the member access throws into the catch block.
                        ObjInvoice3.SalesAccId__IM_SalesAccId = int.Parse(((Weldano.AmisysItem)cmbsales4.SelectedItem).Value.ToString());
                        ObjInvoice3.Remarks1__IM_Remarks1 = txtRemarks4.Text;

                        // Each charge is reset to zero first and empty charge boxes are skipped,
                        // so an empty box saves zero.
                        ObjInvoice3.Chrg1Amt__IM_Chrg1Amt = 0;
                        ObjInvoice3.Chrg2Amt__IM_Chrg2Amt = 0;
                        ObjInvoice3.Chrg3Amt__IM_Chrg3Amt = 0;
                        ObjInvoice3.Chrg4Amt__IM_Chrg4Amt = 0;
                        ObjInvoice3.Chrg5Amt__IM_Chrg5Amt = 0;
                        ObjInvoice3.Chrg9Amt__IM_Chrg9Amt = 0;
                        if ((txtrequiredPcs4.Text != null) && (txtrequiredPcs4.Text.ToString() != ""))
                            ObjInvoice3.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(txtrequiredPcs4.Text.ToString());

                        if ((txtCutM4.Text != null) && (txtCutM4.Text.ToString() != ""))
                            ObjInvoice3.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(txtCutM4.Text.ToString());

                        if ((txtMtrsM4.Text != null) && (txtMtrsM4.Text.ToString() != ""))
                            ObjInvoice3.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(txtMtrsM4.Text.ToString());
                        if ((txtOPQty4.Text != null) && (txtOPQty4.Text.ToString() != ""))
                            ObjInvoice3.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(txtOPQty4.Text.ToString());
                        if ((txtRate4.Text != null) && (txtRate4.Text.ToString() != ""))
                            ObjInvoice3.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(txtRate4.Text.ToString());
                        if ((txtEXRate4.Text != null) && (txtEXRate4.Text.ToString() != ""))
                            ObjInvoice3.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(txtEXRate4.Text.ToString());

                        ObjInvoice3.PaymentRemarks__IM_PaymentRemarks = txtJobRemarks4.Text.ToString();
                        ObjInvoice3.DeliverDate__IM_DeliverDate = dtpJobIn4.Value.Date;
                        // Runs after all charges are parsed, so it uses their values: 10 required
                        // pieces at a rate of 25 give 250, and an empty rate box gives 0.
                        ObjInvoice3.BillAmt__IM_BillAmt = ObjInvoice3.Chrg1Amt__IM_Chrg1Amt * ObjInvoice3.Chrg5Amt__IM_Chrg5Amt;

                        int i = 0;
                        // Clearing first means a repeated call rebuilds the item lines instead of
                        // adding them a second time.
                        if (ObjInvoice3.InvoiceItemDetail.Count > 0)
                        {
                            ObjInvoice3.InvoiceItemDetail.Clear();
                        }

                        TransactionLogString = "frmJobworkOutNewForBELSAREX ~ Set_DataObject Set Transaction Data Start().";
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                        // Only rows whose column 10 reads "I" become item lines; other rows are
                        // passed over but still count toward the index.
                        for (i = 0; i < dataGridView4.Rows.Count - 1; i++)
                        {

                            // A null in column 10 makes ToString throw, which the catch block
                            // turns into a true result.
                            if (dataGridView4[10, i].Value.ToString() == "I")
                            {
                                JobworkTransaction TransNode = new JobworkTransaction();
                                // The serial number follows grid position, so skipped rows leave
                                // gaps: "I" rows at positions 0 and 2 get SrNo 1 and 3.
                                TransNode.SrNo__IT_SrNo = i + 1;
                                TransNode.ItemId__IT_ItemId = Convert.ToInt64(dataGridView4[6, i].Value.ToString());
                                TransNode.Desc1__IT_Desc1 = dataGridView4[12, i].Value.ToString();
                                TransNode.RMExtra1__IT_RMExtra1 = "M";
                                if (dataGridView4[13, i].Value != null)
                                {
                                    TransNode.Desc4__IT_Desc4 = dataGridView4[13, i].Value.ToString();
                                }
                                // Column 20 must hold something other than "" or "0" for pieces,
                                // cut, metres and rate to be copied. Otherwise those fields keep
                                // whatever a new JobworkTransaction holds. Unlike the stock loop,
                                // this test has no null check, so an empty cell throws.
                                if (dataGridView4[20, i].Value.ToString() != "" && dataGridView4[20, i].Value.ToString() != "0")

                                {
                                    TransNode.Pcs__IT_Pcs = Convert.ToDouble(dataGridView4[17, i].Value.ToString());
                                    TransNode.Cut__IT_Cut = Convert.ToDouble(dataGridView4[19, i].Value.ToString());
                                    TransNode.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView4[20, i].Value.ToString());
                                    TransNode.Rate__IT_Rate = Convert.ToDouble(dataGridView4[18, i].Value.ToString());
                                    // Stock quantity and invoice quantity both take the metres
                                    // value from column 20.
                                    TransNode.StockQty__IT_StockQty = Convert.ToDouble(dataGridView4[20, i].Value.ToString());
                                    TransNode.InvQty__IT_InvQty = Convert.ToDouble(dataGridView4[20, i].Value.ToString());

                                }
                                TransNode.RMExtra3__IT_RMExtra3 = "Self";
                                // Columns 16, 1 and 11 are parsed for every "I" row, even when
                                // column 20 is empty, so they must hold valid values on each such
                                // row.
                                TransNode.RefSrNo__IT_RefSrNo = int.Parse(dataGridView4[16, i].Value.ToString());
                                TransNode.RefId__IT_refId = long.Parse(dataGridView4[1, i].Value.ToString());
                                TransNode.RefType__IT_RefType = dataGridView4[11, i].Value.ToString();
                                // Column 21 is read with no null or empty check, so it must hold a
                                // number on every "I" row.
                                TransNode.PTR__IT_PTR = Convert.ToDouble(dataGridView4[21, i].Value.ToString());
                                if (dataGridView4[22, i].Value != null)
                                {
                                    TransNode.Remark1__IT_Remark1 = dataGridView4[22, i].Value.ToString();
                                }
                                // A non-empty column 23 replaces the rate taken from column 18:
                                // with column 18 at 12 and column 23 at 14, the line uses 14.
                                if (dataGridView4[23, i].Value != null && dataGridView4[23, i].Value.ToString() != "")
                                {
                                    TransNode.Rate__IT_Rate = Convert.ToDouble(dataGridView4[23, i].Value.ToString());

                                }
                                // Subtotal is cut times rate, not metres times rate: a cut of 5.5
                                // at rate 14 gives 77. When column 20 was empty, Cut keeps its
                                // initial value and only column 23 can set the rate.
                                TransNode.SubTotal__IT_SubTotal = TransNode.Cut__IT_Cut * TransNode.Rate__IT_Rate;

                                ObjInvoice3.InvoiceItemDetail.Add(TransNode);
                            }
                        }
                        // Cleared for the same reason as the item lines, so each call rebuilds the
                        // stock entries from the grid.
                        if (ObjInvoice3.StockSummory.Count > 0)
                        {
                            ObjInvoice3.StockSummory.Clear();
                        }
                        // A second pass over the same rows. A stock entry is made only for "I"
                        // rows whose column 20 is non-null and not "" or "0", so there can be
                        // fewer stock entries than item lines.
                        for (i = 0; i < dataGridView4.Rows.Count - 1; i++)
                        {

                            if (dataGridView4[10, i].Value.ToString() == "I")
                            {
                                if (dataGridView4[20, i].Value != null)
                                {
                                    if (dataGridView4[20, i].Value.ToString() != "" && dataGridView4[20, i].Value.ToString() != "0")

                                    {
                                        // Header values (user, year, date, invoice number, worker,
                                        // and prefix as type) are repeated on every stock entry.
                                        Stockreference StockNode = new Stockreference();
                                        StockNode.UserId__SR_UserId = Program.UserId;
                                        StockNode.Year__SR_Year = Program.CurrentYear;
                                        StockNode.Date__SR_Date = dtpDate4.Value.Date;
                                        StockNode.InvNo__SR_InvNo = txtInvoiceNo.Text.ToString();
                                        StockNode.AccId__SR_AccId = alstWorker4.SelId;
                                        StockNode.Type__SR_Type = txtPrefix.Text.ToString();
                                        // The stock serial number comes from column 16, the same
                                        // value stored as RefSrNo on the item line, not from the
                                        // grid position.
                                        StockNode.SrNo__SR_SRNo = int.Parse(dataGridView4[16, i].Value.ToString());
                                        StockNode.BaleNo__SR_BaleNo = (dataGridView4[12, i].Value.ToString());
                                        StockNode.StockFlag = "T";
                                        StockNode.ItemId__SR_ItemId = Convert.ToInt64(dataGridView4[6, i].Value.ToString());
                                        // Repeats the test of the enclosing if, so these four
                                        // fields are always filled on this path.
                                        if (dataGridView4[20, i].Value.ToString() != "" && dataGridView4[20, i].Value.ToString() != "0")
                                        {
                                            StockNode.Mtrs__SR_Mtrs = Convert.ToDouble(dataGridView4[20, i].Value.ToString());
                                            StockNode.Qty__SR_Qty = Convert.ToDouble(dataGridView4[17, i].Value.ToString());
                                            StockNode.Rate__SR_Rate = Convert.ToDouble(dataGridView4[18, i].Value.ToString());
                                            // RefNo takes column 19 as text, the same column the
                                            // item line parses as Cut.
                                            StockNode.RefNo__SR_RefNo = dataGridView4[19, i].Value.ToString();

                                        }
                                        if (dataGridView4[22, i].Value != null)
                                        {
                                            StockNode.Remarks__SR_Remarks = dataGridView4[22, i].Value.ToString();
                                        }
                                        StockNode.RefId__SR_RefId = long.Parse(dataGridView4[1, i].Value.ToString());
                                        StockNode.RefType__SR_RefType = dataGridView4[11, i].Value.ToString();

                                        // Column 15 is compared with the metres being issued to
                                        // decide the clear flag.
                                        Double qty = Convert.ToDouble(dataGridView4[15, i].Value.ToString());
                                        Double clear = StockNode.Mtrs__SR_Mtrs;
                                        // Exact floating-point equality: 100 in column 15 against
                                        // 100 metres gives "T", while 100 against 60 gives "F".
                                        if (qty - clear == 0)
                                            StockNode.Clear__SR_Clear = "T";
                                        else
                                            StockNode.Clear__SR_Clear = "F";

                                        ObjInvoice3.StockSummory.Add(StockNode);
                                    }
                                }
                            }
                        }


                        // Appends the object. This method does not clear ObjInvoiceList, so each
                        // successful call adds the object once more.
                        ObjInvoiceList.Add(ObjInvoice3);

                        // False tells the caller the object is filled and queued.
                        return false;
                    }
                    catch (Exception err)
                    {

                        // The message carries the form name, this method's name, the exception
                        // text and its source. It is both shown to the user and written to the
                        // exception log.
                        LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                        MessageBox.Show(LogMessage);
                        Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                        // True makes the caller stop, as it does for the worker check. ObjInvoice3
                        // may be partly filled, since fields set before the exception are not
                        // undone.
                        return true;
                    }
                }

        /// <summary>
        /// Same steps as Set_DataObject4, but reads the section-5 controls and dataGridView5 into
        /// ObjInvoice5. Prefix, invoice number, SaveFlag and alstItem are shared with section 4, so
        /// both objects carry the same invoice number.
        /// </summary>
        public bool Set_DataObject5()
        {
            try
            {
                ObjInvoice5.SaveFlag = SaveFlag;

                // Same threshold as in section 4: the loops skip the last row, so a count of 1
                // needs no worker.
                if (dataGridView5.Rows.Count > 1)
                {
                    if (alstWorker5.SelId == 0)
                    {
                        MessageBox.Show("Select worker in Manual Process", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstWorker5.Focus();
                        return true;
                    }

                }

                // An empty id box makes only ObjInvoice5 new; the form-wide SaveFlag still decides
                // the entry date below.
                if ((txtid5.Text != null) && (txtid5.Text.ToString() != ""))
                    ObjInvoice5.Id__IM_Id = long.Parse(txtid5.Text.ToString());
                else
                    ObjInvoice5.SaveFlag = "New";

                ObjInvoice5.UserId__IM_UserId = Program.UserId;
                ObjInvoice5.Year__IM_Year = Program.CurrentYear;
                ObjInvoice5.CustomerId__IM_CustId = alstWorker5.SelId;
                ObjInvoice5.Prefix__IM_Prefix = txtPrefix.Text;
                // Uses the shared invoice number box; empty or non-numeric text throws and returns
                // true from the catch block.
                ObjInvoice5.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                ObjInvoice5.Suffix__IM_Suffix = txtSuffix5.Text.ToString();
                ObjInvoice5.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                ObjInvoice5.To__IM_To = txtInvSuffix5.Text.ToString();
                if (SaveFlag == "New")
                    ObjInvoice5.EntryDate__IM_EntryDate = System.DateTime.Now;
                ObjInvoice5.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                // Taking the date part strips the time.
                ObjInvoice5.Date__IM_Date = dtpDate5.Value.Date;
                ObjInvoice5.LRNo__IM_LRNo = txtLrNo5.Text.ToString();


                ObjInvoice5.LRDate__IM_LRDate = dtpLrDate5.Value.Date;
                ObjInvoice5.HasteId__IM_HasteId = alstItem.SelId;
                // A null selection in cmbsales5 throws here and ends in the catch block.
                ObjInvoice5.SalesAccId__IM_SalesAccId = int.Parse(((Weldano.AmisysItem)cmbsales5.SelectedItem).Value.ToString());
                ObjInvoice5.Remarks1__IM_Remarks1 = txtRemarks5.Text;

                ObjInvoice5.Chrg1Amt__IM_Chrg1Amt = 0;
                ObjInvoice5.Chrg2Amt__IM_Chrg2Amt = 0;
                ObjInvoice5.Chrg3Amt__IM_Chrg3Amt = 0;
                ObjInvoice5.Chrg4Amt__IM_Chrg4Amt = 0;
                ObjInvoice5.Chrg5Amt__IM_Chrg5Amt = 0;
                ObjInvoice5.Chrg9Amt__IM_Chrg9Amt = 0;
                if ((txtrequiredPcs5.Text != null) && (txtrequiredPcs5.Text.ToString() != ""))
                    ObjInvoice5.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(txtrequiredPcs5.Text.ToString());

                if ((txtCutM5.Text != null) && (txtCutM5.Text.ToString() != ""))
                    ObjInvoice5.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(txtCutM5.Text.ToString());

                if ((txtMtrsM5.Text != null) && (txtMtrsM5.Text.ToString() != ""))
                    ObjInvoice5.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(txtMtrsM5.Text.ToString());
                if ((txtOPQty5.Text != null) && (txtOPQty5.Text.ToString() != ""))
                    ObjInvoice5.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(txtOPQty5.Text.ToString());
                if ((txtRate5.Text != null) && (txtRate5.Text.ToString() != ""))
                    ObjInvoice5.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(txtRate5.Text.ToString());
                if ((txtEXRate5.Text != null) && (txtEXRate5.Text.ToString() != ""))
                    ObjInvoice5.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(txtEXRate5.Text.ToString());

                ObjInvoice5.PaymentRemarks__IM_PaymentRemarks = txtJobRemarks5.Text.ToString();
                ObjInvoice5.DeliverDate__IM_DeliverDate = dtpJobIn5.Value.Date;
                // Required pieces times rate, e.g. 8 pieces at 30 give 240; if either box is empty
                // the result is 0.
                ObjInvoice5.BillAmt__IM_BillAmt = ObjInvoice5.Chrg1Amt__IM_Chrg1Amt * ObjInvoice5.Chrg5Amt__IM_Chrg5Amt;

                int i = 0;
                // Clearing keeps repeated calls from duplicating the item lines.
                if (ObjInvoice5.InvoiceItemDetail.Count > 0)
                {
                    ObjInvoice5.InvoiceItemDetail.Clear();
                }

                TransactionLogString = "frmJobworkOutNewForBELSAREX ~ Set_DataObject Set Transaction Data Start().";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                for (i = 0; i < dataGridView5.Rows.Count - 1; i++)
                {

                    // Only rows marked "I" in column 10 are read; a null cell there throws into
                    // the catch block.
                    if (dataGridView5[10, i].Value.ToString() == "I")
                    {
                        JobworkTransaction TransNode = new JobworkTransaction();
                        // Grid position plus one, so non-"I" rows leave gaps in the numbering.
                        TransNode.SrNo__IT_SrNo = i + 1;
                        TransNode.ItemId__IT_ItemId = Convert.ToInt64(dataGridView5[6, i].Value.ToString());
                        TransNode.Desc1__IT_Desc1 = dataGridView5[12, i].Value.ToString();
                        TransNode.RMExtra1__IT_RMExtra1 = "M";
                        if (dataGridView5[13, i].Value != null)
                        {
                            TransNode.Desc4__IT_Desc4 = dataGridView5[13, i].Value.ToString();
                        }
                        // With no null check, an empty cell in column 20 throws. A value of "" or
                        // "0" leaves pieces, cut, metres and rate unset.
                        if (dataGridView5[20, i].Value.ToString() != "" && dataGridView5[20, i].Value.ToString() != "0")

                        {
                            TransNode.Pcs__IT_Pcs = Convert.ToDouble(dataGridView5[17, i].Value.ToString());
                            TransNode.Cut__IT_Cut = Convert.ToDouble(dataGridView5[19, i].Value.ToString());
                            TransNode.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView5[20, i].Value.ToString());
                            TransNode.Rate__IT_Rate = Convert.ToDouble(dataGridView5[18, i].Value.ToString());
                            TransNode.StockQty__IT_StockQty = Convert.ToDouble(dataGridView5[20, i].Value.ToString());
                            TransNode.InvQty__IT_InvQty = Convert.ToDouble(dataGridView5[20, i].Value.ToString());

                        }
                        TransNode.RMExtra3__IT_RMExtra3 = "Self";
                        TransNode.RefSrNo__IT_RefSrNo = int.Parse(dataGridView5[16, i].Value.ToString());
                        TransNode.RefId__IT_refId = long.Parse(dataGridView5[1, i].Value.ToString());
                        TransNode.RefType__IT_RefType = dataGridView5[11, i].Value.ToString();
                        TransNode.PTR__IT_PTR = Convert.ToDouble(dataGridView5[21, i].Value.ToString());
                        if (dataGridView5[22, i].Value != null)
                        {
                            TransNode.Remark1__IT_Remark1 = dataGridView5[22, i].Value.ToString();

                        }
                        // A non-empty column 23 overrides the column 18 rate used in the subtotal
                        // below.
                        if (dataGridView5[23, i].Value != null && dataGridView5[23, i].Value.ToString() != "")
                        {
                            TransNode.Rate__IT_Rate = Convert.ToDouble(dataGridView5[23, i].Value.ToString());

                        }
                        // Cut times rate: a cut of 4 at rate 20 gives 80.
                        TransNode.SubTotal__IT_SubTotal = TransNode.Cut__IT_Cut * TransNode.Rate__IT_Rate;

                        ObjInvoice5.InvoiceItemDetail.Add(TransNode);
                    }
                }
                // Rebuilt on each call, like the item lines.
                if (ObjInvoice5.StockSummory.Count > 0)
                {
                    ObjInvoice5.StockSummory.Clear();
                }
                // Stock entries are made only for "I" rows with metres in column 20, so there may
                // be fewer of them than item lines.
                for (i = 0; i < dataGridView5.Rows.Count - 1; i++)
                {

                    if (dataGridView5[10, i].Value.ToString() == "I")
                    {
                        if (dataGridView5[20, i].Value != null)
                        {
                            if (dataGridView5[20, i].Value.ToString() != "" && dataGridView5[20, i].Value.ToString() != "0")

                            {
                                Stockreference StockNode = new Stockreference();
                                StockNode.UserId__SR_UserId = Program.UserId;
                                StockNode.Year__SR_Year = Program.CurrentYear;
                                StockNode.Date__SR_Date = dtpDate5.Value.Date;
                                StockNode.InvNo__SR_InvNo = txtInvoiceNo.Text.ToString();
                                StockNode.AccId__SR_AccId = alstWorker5.SelId;
                                StockNode.Type__SR_Type = txtPrefix.Text.ToString();
                                StockNode.SrNo__SR_SRNo = int.Parse(dataGridView5[16, i].Value.ToString());
                                StockNode.BaleNo__SR_BaleNo = (dataGridView5[12, i].Value.ToString());
                                StockNode.StockFlag = "T";
                                StockNode.ItemId__SR_ItemId = Convert.ToInt64(dataGridView5[6, i].Value.ToString());
                                // Same test as the enclosing if, so this block always runs on this
                                // path.
                                if (dataGridView5[20, i].Value.ToString() != "" && dataGridView5[20, i].Value.ToString() != "0")
                                {
                                    StockNode.Mtrs__SR_Mtrs = Convert.ToDouble(dataGridView5[20, i].Value.ToString());
                                    StockNode.Qty__SR_Qty = Convert.ToDouble(dataGridView5[17, i].Value.ToString());
                                    StockNode.Rate__SR_Rate = Convert.ToDouble(dataGridView5[18, i].Value.ToString());
                                    StockNode.RefNo__SR_RefNo = dataGridView5[19, i].Value.ToString();

                                }
                                if (dataGridView5[22, i].Value != null)
                                {
                                    StockNode.Remarks__SR_Remarks = dataGridView5[22, i].Value.ToString();
                                }
                                StockNode.RefId__SR_RefId = long.Parse(dataGridView5[1, i].Value.ToString());
                                StockNode.RefType__SR_RefType = dataGridView5[11, i].Value.ToString();

                                // Column 15 checked against the issued metres decides the clear
                                // flag.
                                Double qty = Convert.ToDouble(dataGridView5[15, i].Value.ToString());
                                Double clear = StockNode.Mtrs__SR_Mtrs;
                                // Exact comparison: 50 against 50 gives "T", while 50 against 49.5
                                // gives "F".
                                if (qty - clear == 0)
                                    StockNode.Clear__SR_Clear = "T";
                                else
                                    StockNode.Clear__SR_Clear = "F";

                                ObjInvoice5.StockSummory.Add(StockNode);
                            }
                        }
                    }
                }


                // Added to the same list as ObjInvoice3 when both methods succeed; the list is not
                // cleared here.
                ObjInvoiceList.Add(ObjInvoice5);

                return false;
            }
            catch (Exception err)
            {

                // Same logging as in Set_DataObject4. Fields set before the failure stay on
                // ObjInvoice5.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }
        #endregion
    }
}
