/*
 * Builds and loads a supplier return document on a Windows form. Set_DataObject copies the header
 * controls and every item row marked "I" in dataGridView1 into the shared Purchase object. It then
 * calls Set_TransactionData, which turns pending-bill rows of DataGridView2 into reference
 * records, each with detail lines from Set_reference_transactionData. Fillgv works the other way
 * for a stored document: it reads the document's lines into dataGridView1 and rebuilds
 * DataGridView2 with the supplier's pending bills and any amounts already set against them.
 * AddColumns must build the item grid, with its hidden row 0, before Fillgv inserts rows. Each
 * method catches its own exceptions, shows and logs them, and keeps any fields already assigned.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Web;
using System.Windows.Forms;
using ObbeNix;
using ABM6_Invoice.DataLayer;
using ABM6_reference;
using ABM6_Account;
using System.Reflection;
using Weldano;
using ABM6_Invoice.Defination;
using ClassLibrary1;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnNew : Form
    {
        public string Flag = "N";
        /// <summary>
        /// When this is "New", Set_DataObject stamps EntryDate with the current time. Any other
        /// value keeps the entry date already on the invoice object and only refreshes
        /// ModifiedDate.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Data-layer object that Fillgv uses to read the item lines of a stored document by its
        /// Id.
        /// </summary>
        PurchaseDL ObjPurchaseDL = new PurchaseDL(Program.MyCmp2, Program.oGlobal);
        baseAccount ObjAccount = new baseAccount();
        /// <summary>
        /// Output of Set_TransactionData: cleared at the start of each call and then refilled with
        /// one record per qualifying bill row. Fillgv declares a local list of the same name, so
        /// loading does not change this field.
        /// </summary>
        List<referenceM> ObjreferenceMLst = new List<referenceM>();
        public bool CustIndexChange = true;
        /// <summary>
        /// One Purchase object is reused for every save: Set_DataObject overwrites its header
        /// fields and empties and refills InvoiceItemDetail on each call.
        /// </summary>
        Purchase ObjInvoice = new Purchase();
        bool blnDateWiseNumber = false;
        /// <summary>
        /// Set to false while AddColumns and Fillgv fill dataGridView1 from code, and back to true
        /// once the bulk fill is done.
        /// </summary>
        bool blnGridChanged = false;
        /// <summary>
        /// Set_DataObject appends to this with += and does not reset it, so repeated calls keep
        /// adding text. A missing supplier replaces the whole value with the warning.
        /// </summary>
        public string MasterLogString = "";
        /// <summary>
        /// Reset at the start of the item loop in Set_DataObject and then appended for each row.
        /// Each per-row log write therefore repeats the text of all earlier rows.
        /// </summary>
        public string TransactionLogString = "";
        /// <summary>
        /// Set_TransactionData overwrites this once for each qualifying bill, so it ends up holding
        /// the last one's reference id, or keeps its old value if no bill qualifies.
        /// </summary>
        public long RefId = 0;

        public frmPurchaseReturnNew()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Copies the form into ObjInvoice. Order: header fields, then the item lines rebuilt from
        /// dataGridView1, then Set_TransactionData, whose RefId is copied last. Any exception stops
        /// the rest of the copy and leaves the fields already set in place.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                ABM6_Account.Account ObjA = new ABM6_Account.Account();
                // An empty supplier stops here. At this point only the user id and year have been
                // written to the invoice, and MasterLogString holds the warning.
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    MasterLogString = "Please Select Supplier";
                    alstCustomer.Focus();
                    return;
                }

                MasterLogString += "Master Set_DataObject Start : ";
                ObjInvoice.CustomerId__IM_CustId = alstCustomer.SelId;
                MasterLogString += "Customer Id :" + alstCustomer.SelId + " ,";
                MasterLogString += "Customer Name :" + alstCustomer.SelText + " ,";
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // int.Parse throws on empty or non-numeric invoice-number text. The catch below
                // then shows the error, and none of the later fields are set.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterLogString += txtInvNo.Text + " ,";
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString += txtInvoiceNo.Text + " ,";
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                // Taking the date part of the picker value drops the time of day, so only the
                // calendar date is stored.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString += ObjInvoice.Date__IM_Date + " ,";
                ObjInvoice.CustRefNo__IM_CustRefNo = txtPurchaseInvNo.Text;
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString += txtChallanNo.Text + " ,";
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                MasterLogString += txtLrNo.Text + " ,";
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                MasterLogString += ObjInvoice.ChallanDate__IM_ChallanDate + " ,";
                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                MasterLogString += dtpLrDate.Value + " ,";
                // Reads the supplier's account by the selected id so its printing address can be
                // copied onto the invoice.
                ObjA = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstCustomer.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = ObjA.AccDetails.PrintingAddress__AD_PrintingAddress;
                MasterLogString += ObjInvoice.CustomerAdd__IM_CustAdd + " ,";
                ObjInvoice.OtherRef__IM_OtherRef = txtLotNo.Text.ToString();
                // Any text other than "Cash Purchase", including empty text, is stored as
                // "Credit".
                if (cmbCashCredit.Text == "Cash Purchase")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }
                // If nothing is selected, the cast gives null and reading Value throws, which ends
                // the method in the catch. fill_comboSales selects the first entry so that a value
                // is normally present.
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                MasterLogString += txtBaleNo.Text.ToString() + " ,";
                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                MasterLogString += alstAgent.SelId + " ,";
                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                MasterLogString += txtTransport.Text.ToString() + " ,";
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                MasterLogString += txtDeliveryAt.Text.ToString() + " ,";
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterLogString += txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();

                Program.oGlobal.objLog.WriteLog(MasterLogString);

                this.SetChargesAndTotal();
                // The lines are removed by index from the end backwards, which empties the list.
                // This keeps a second save from adding the same grid rows twice.
                int Cnt = ObjInvoice.InvoiceItemDetail.Count;
                if (Cnt > 0)
                {
                    for (int i = Cnt - 1; i >= 0; i--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }
                }
                TransactionLogString = "frmPurchaseReturnNew ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                // Only rows whose column 10 is "I" become lines, and Fillgv writes "I" into every
                // row it loads. A null in column 10 throws on ToString and stops the whole copy.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        PurchaseTransaction trans = new PurchaseTransaction();

                        // Columns 0, 1 and 4 are parsed with no null or empty check. An empty cell
                        // in any of them throws and aborts the save of all later rows.
                        trans.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                        TransactionLogString += dataGridView1[0, i].Value.ToString() + " ,";

                        trans.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                        TransactionLogString += " Id : " + dataGridView1[1, i].Value.ToString() + " ,";

                        trans.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        TransactionLogString += " Item Id : " + dataGridView1[4, i].Value.ToString() + " ,";

                        // the item's group, which the stock save reads to leave out the GST charges group's lines
                        long grpNo;
                        // TryParse leaves GroupNo unassigned when column 2 is empty or not a
                        // number, instead of throwing.
                        if (long.TryParse(Convert.ToString(dataGridView1[2, i].Value), out grpNo)) trans.GroupNo = grpNo;

                        trans.ItemName = dataGridView1[5, i].Value.ToString();
                        TransactionLogString += " Item Name : " + dataGridView1[5, i].Value.ToString() + " ,";

                        // The godown, pieces, metres, quantities and rate columns are optional: a
                        // null or empty cell leaves that field unassigned on the new line.
                        if (dataGridView1[24, i].Value != null)
                        {
                            if (dataGridView1[24, i].Value.ToString() != "")
                            {
                                trans.Godown__IT_Godown = dataGridView1[24, i].Value.ToString();
                            }
                        }

                        if (dataGridView1[28, i].Value != null)
                        {
                            if (dataGridView1[28, i].Value.ToString() != "")
                            {
                                trans.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                            }
                        }

                        if (dataGridView1[29, i].Value != null)
                        {
                            if (dataGridView1[29, i].Value.ToString() != "")
                            {
                                trans.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                                TransactionLogString += " MTR : " + dataGridView1[29, i].Value.ToString() + " ,";
                            }
                        }

                        if (dataGridView1[33, i].Value != null)
                        {
                            if (dataGridView1[33, i].Value.ToString() != "")
                            {
                                trans.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                                TransactionLogString += " Qty : " + dataGridView1[33, i].Value.ToString() + " ,";
                            }
                        }


                        if (dataGridView1[32, i].Value != null)
                        {
                            if (dataGridView1[32, i].Value.ToString() != "")
                            {
                                trans.StockQty__IT_StockQty = Convert.ToDouble(dataGridView1[32, i].Value.ToString());
                            }
                        }

                        if (dataGridView1[34, i].Value != null)
                        {
                            if (dataGridView1[34, i].Value.ToString() != "")
                            {
                                trans.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                            }
                        }
                        // The rate type in column 31 and the subtotal in column 35 are read with
                        // no check, so both must be filled in on every "I" row.
                        trans.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();
                        trans.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                        TransactionLogString += " SubTotal : " + dataGridView1[35, i].Value.ToString() + " ,";

                        // Column 36 exists only when AddColumns added the checkbox column from the
                        // INI setting. A ticked box stores "T", an unticked one stores "F", and an
                        // empty cell leaves the field unset. Fillgv turns "F" back into unticked
                        // and any other value into ticked.
                        if (dataGridView1.Columns.Count > 36)
                            if (dataGridView1[36, i].Value != null)
                            {
                                if (dataGridView1[36, i].Value.ToString() != "")
                                {
                                    if (Convert.ToBoolean(dataGridView1[36, i].Value.ToString()))
                                    {
                                        trans.Extra2__IT_Extra2 = "T";
                                    }
                                    else
                                    {
                                        trans.Extra2__IT_Extra2 = "F";
                                    }
                                }
                            }

                        ObjInvoice.InvoiceItemDetail.Add(trans);

                        TransactionLogString += " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }
                    Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
                }

                // This must run before RefId is copied below, because Set_TransactionData is what
                // sets RefId from the bill rows.
                this.Set_TransactionData();

                ObjInvoice.RefId__IM_RefId = RefId;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds ObjreferenceMLst from DataGridView2. Each row marked "P" with a positive amount
        /// in column 11 becomes one reference record, with a serial, amount, words, sign and
        /// cleared flag. Its detail lines are added by Set_reference_transactionData.
        /// </summary>
        public void Set_TransactionData()
        {
            try
            {
                ObjreferenceMLst.Clear();
                int Rows = DataGridView2.Rows.Count;
                // Rows 0 to 2 and the last row are skipped. Fillgv writes the document total into
                // row 1 and inserts bill rows just above the last row, so bills start at row 3.
                for (int i = 3; i < Rows - 1; i++)
                {
                    if (DataGridView2[0, i].Value.ToString() == "P")
                    {
                        double ReceiptAmount2 = 0;
                        if (DataGridView2[11, i].Value != null)
                        {
                            if (DataGridView2[11, i].Value.ToString() != "")
                            {
                                ReceiptAmount2 = Convert.ToDouble(DataGridView2[11, i].Value.ToString());
                            }
                        }
                        // Only the amount in column 11, the first of the detail columns 11 to 18,
                        // decides whether a bill is recorded. A bill with amounts only in columns
                        // 12 to 18 is left out.
                        if (ReceiptAmount2 > 0)
                        {
                            referenceM ObjreferenceM = new referenceM(Program.MyCmp2, Program.oGlobal);
                            referenceT ObjreferenceT = new referenceT(Program.MyCmp2, Program.oGlobal);
                            ObjreferenceM.Type__R_Type = "PR";
                            ObjreferenceM.RefId__R_RefId = Convert.ToInt64(DataGridView2[2, i].Value.ToString());
                            // Overwritten for every qualifying row, so after the loop RefId holds
                            // the last recorded bill's id.
                            this.RefId = ObjreferenceM.RefId__R_RefId;
                            ObjreferenceM.RefType__R_RefType = DataGridView2[3, i].Value.ToString();
                            ObjreferenceM.MacId__R_MacId = Program.oGlobal.MacId;
                            // The serial counts from the first bill row: row 3 gives 1, row 4
                            // gives 2.
                            ObjreferenceM.RecId__R_RecId = i - 2;
                            ObjreferenceM.UserId__R_UserId = Program.UserId;
                            ObjreferenceM.Year__R_Year = Program.CurrentYear;
                            ObjreferenceM.InvoiceNo = DataGridView2[4, i].Value.ToString();
                            ObjreferenceM.No__R_No = txtInvoiceNo.Text.ToString();
                            ObjreferenceM.Date__R_Date = dtpDate.Value.Date;
                            ObjreferenceM.AccId__R_AccId = alstCustomer.SelId;
                            // Column 19 is parsed with no check, so a null there throws and ends
                            // the loop for this and all later rows.
                            ObjreferenceM.Amount__R_Amt = Convert.ToDouble(DataGridView2[19, i].Value.ToString());
                            ObjreferenceM.AmtInWords__R_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjreferenceM.Amount__R_Amt, "");
                            ObjreferenceM.Sign__R_Sign = 'D';
                            ObjreferenceM.Flag__R_Flag = "PR";
                            // TotalAmtRec stays 0 unless both column 9 and column 19 hold text.
                            // For example, with column 9 empty, the bill amount is compared with
                            // 0.
                            double TotalAmtRec = 0;
                            if (DataGridView2[9, i].Value != null)
                            {
                                if (DataGridView2[9, i].Value.ToString() != "")
                                {
                                    if (DataGridView2[19, i].Value != null)
                                    {
                                        if (DataGridView2[19, i].Value.ToString() != "")
                                        {
                                            TotalAmtRec = Convert.ToDouble(DataGridView2[9, i].Value.ToString()) + Convert.ToDouble(DataGridView2[19, i].Value.ToString());
                                        }
                                    }
                                }
                            }
                            if (DataGridView2[8, i].Value != null && DataGridView2[19, i].Value != null)
                            {
                                // The bill counts as cleared only when its amount in column 8
                                // equals received plus returned, compared to the paisa. Example: bill 1000,
                                // received 600, returned 400 gives 1000, so "T". Returned 300
                                // gives 900, so "F".
                                if (Math.Round(Convert.ToDouble(DataGridView2[8, i].Value.ToString()), 2) == Math.Round(TotalAmtRec, 2))
                                {
                                    ObjreferenceM.Clear__R_Clear = "T";
                                }
                                else
                                {
                                    ObjreferenceM.Clear__R_Clear = "F";
                                }
                            }
                            else
                            {
                                ObjreferenceM.Clear__R_Clear = "F";
                            }


                            // Adds the detail lines to this record before it joins the list. That
                            // method catches its own errors, so the record is still added even if
                            // only some lines were built.
                            Set_reference_transactionData(ref ObjreferenceM, i);
                            ObjreferenceMLst.Add(ObjreferenceM);
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Walks columns 11 to 18 of bill row i. Each cell that is not null, not the text "0" and
        /// not empty becomes one detail line, with serial j - 10: column 11 gives 1 and column 18
        /// gives 8. Fillgv maps a serial back to column 10 + serial. Every line is posted to the
        /// global cash account with sign "D".
        /// </summary>
        public void Set_reference_transactionData(ref referenceM ObjreferenceM, int i)
        {
            try
            {
                for (int j = 11; j <= 18; j++)
                {
                    if (DataGridView2[j, i].Value != null)
                    {
                        if (DataGridView2[j, i].Value.ToString() != "0" && DataGridView2[j, i].Value.ToString() != "")
                        {
                            referenceT ObjreferenceT = new referenceT(Program.MyCmp2, Program.oGlobal);
                            ObjreferenceT.Type__R_Type = "PR";
                            ObjreferenceT.RefId__R_RefId = Convert.ToInt64(DataGridView2[2, i].Value.ToString());
                            ObjreferenceT.RefType__R_RefType = DataGridView2[3, i].Value.ToString();
                            ObjreferenceT.SrNo__R_SrNo = j - 10;
                            // The cash account id goes through ToString and int.Parse, so a value
                            // outside the int range throws and stops the remaining columns.
                            ObjreferenceT.AccId__R_AccId = int.Parse(Program.oGlobal.cashAcc.ToString());
                            ObjreferenceT.Flag__R_Flag = "PR";
                            if (DataGridView2[j, i].Value != null)
                            {
                                ObjreferenceT.Amt__R_Amt = Convert.ToDouble(DataGridView2[j, i].Value.ToString());
                            }
                            else
                            {
                                ObjreferenceT.Amt__R_Amt = 0;
                            }
                            ObjreferenceT.Sign__R_Sign = "D";
                            ObjreferenceM.ItemDetail.Add(ObjreferenceT);
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads stored document Id for editing. Its lines go into dataGridView1 starting at row 1,
        /// because AddColumns hides row 0. Then, if a supplier is selected, the supplier's pending
        /// bills are placed into DataGridView2.
        /// </summary>
        public void Fillgv(Int64 Id)
        {
            try
            {
                List<PurchaseTransaction> rptList = new List<PurchaseTransaction>();
                rptList = ObjPurchaseDL.Read_TransactionNew(Id);
                blnGridChanged = false;
                for (int i = 0; i < rptList.Count; i++)
                {
                    // Inserting at i + 1 keeps each new line below the hidden row 0 and in the
                    // order the data layer returns them.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;
                    // Column 1 gets the document Id, not a per-line id. Set_DataObject reads this
                    // column back into each line's Id.
                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = rptList[i].GroupNo;
                    dataGridView1[3, i + 1].Value = rptList[i].GrpName;
                    dataGridView1[4, i + 1].Value = rptList[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = rptList[i].ItemName.ToString();
                    // Marking each loaded row "I" is what makes Set_DataObject treat it as an item
                    // line on the next save.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[6, i + 1].Value = rptList[i].Desc1__IT_Desc1;
                    dataGridView1[7, i + 1].Value = rptList[i].Desc2__IT_Desc2;
                    dataGridView1[24, i + 1].Value = rptList[i].Godown__IT_Godown;
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(rptList[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(rptList[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(rptList[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[31, i + 1].Value = rptList[i].RateType__IT_RateType.ToString();
                    dataGridView1[32, i + 1].Value = rptList[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, i + 1].Value = rptList[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = rptList[i].SubTotal__IT_SubTotal.ToString();
                    if (dataGridView1.Columns.Count > 36)
                    {
                        dataGridView1[36, i + 1].Value = true;
                        if (rptList[i].Extra2__IT_Extra2 == "F")
                        {
                            dataGridView1[36, i + 1].Value = false;
                        }
                    }
                }
                // The grid recalculation runs once after all rows are in, while blnGridChanged is
                // still false, and the flag is turned back on only afterwards.
                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                blnGridChanged = true;
                // Bills are loaded only when a supplier is selected (SelId above 0), so the
                // supplier has to be set before Fillgv is called.
                int CustId = alstCustomer.SelId;
                if (CustId > 0)
                {
                    List<referenceM> ObjreferenceMLst = new List<referenceM>();
                    referenceM ObjreferenceM = new referenceM(Program.MyCmp2, Program.oGlobal);
                    ObjreferenceMLst = ObjreferenceM.Read_Pending_references_RCPTPYMT_Edit_July_18(CustId, "P", Id, "", "PR");
                    int Cnt = ObjreferenceMLst.Count;
                    // Set_DataGridView rebuilds the second grid before any bill rows are inserted.
                    // Row 1 column 11 then takes the document total: 0 for empty text, and an
                    // exception for text that is not a number.
                    Set_DataGridView();
                    if (txtTotal.Text.Length > 0)
                        DataGridView2[11, 1].Value = double.Parse(txtTotal.Text);
                    else
                        DataGridView2[11, 1].Value = 0;
                    for (int j = 0; j < Cnt; j++)
                    {
                        // Each bill is inserted just above the current last row, so that row stays
                        // last and bills appear in the order they were read.
                        int RowIndex = DataGridView2.Rows.Count - 1;
                        DataGridView2.Rows.Insert(RowIndex, 1);
                        DataGridView2[0, RowIndex].Value = "P";
                        // Column 1 of each bill row gets its own checkbox cell, which starts
                        // unticked.
                        DataGridViewCheckBoxCell CELL = new DataGridViewCheckBoxCell();
                        DataGridView2.Rows[RowIndex].Cells[1] = CELL;
                        DataGridView2[1, RowIndex].Value = false;
                        DataGridView2[2, RowIndex].Value = ObjreferenceMLst[j].Id__R_Id;
                        DataGridView2[3, RowIndex].Value = ObjreferenceMLst[j].Type__R_Type;
                        DataGridView2[4, RowIndex].Value = ObjreferenceMLst[j].No__R_No;
                        DataGridView2[5, RowIndex].Value = "";
                        DataGridView2[6, RowIndex].Value = ObjreferenceMLst[j].Date__R_Date.ToShortDateString();
                        DataGridView2[7, RowIndex].Value = "";
                        DataGridView2[8, RowIndex].Value = ObjreferenceMLst[j].Amount__R_Amt;
                        DataGridView2[9, RowIndex].Value = ObjreferenceMLst[j].TotalAmountRcvd;
                        DataGridView2[10, RowIndex].Value = ObjreferenceMLst[j].AmountPending;
                        DataGridView2.Rows[RowIndex].DefaultCellStyle.BackColor = Color.Pink;
                        // A bill that already has detail lines is ticked, and each line's amount
                        // goes back to the column its serial came from (serial 1 is column 11).
                        for (int k = 0; k < ObjreferenceMLst[j].ItemDetail.Count; k++)
                        {
                            DataGridView2[10 + Convert.ToInt32(ObjreferenceMLst[j].ItemDetail[k].SrNo__R_SrNo), RowIndex].Value = ObjreferenceMLst[j].ItemDetail[k].Amt__R_Amt;
                            DataGridView2[1, RowIndex].Value = true;
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lets through only digits and backspace (char 8), plus a dot while the box does not yet
        /// contain one. Setting Handled to true drops the key. For example, in "12" a dot is
        /// accepted, and in "12.5" a second dot is dropped.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reads PrintPreview from the PurchaseInvoiceNew section of the company INI, with "T" as
        /// the default. Any value other than "T" or "F" leaves the checkbox as it was.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string strSPrintPreview = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "PrintPreview", "T");
                if (strSPrintPreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (strSPrintPreview == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the return-account combo from the global purchase-returned account setting. It
        /// keeps only accounts with an id above 0 whose id text equals that setting, then selects
        /// the first one. If none match, it warns, which leaves Set_DataObject with no selected
        /// account.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                cmbsales.Items.Clear();
                string SLst = "0";
                SLst = Program.oGlobal.PurchaseReturnedAcc.ToString();
                List<ABM6_Account.Account> obj = new List<ABM6_Account.Account>();
                obj = Program.ObjAccountDL.ReadAccountAll(SLst);
                if (obj.Count > 0)
                {
                    for (int i = 0; i < obj.Count; i++)
                    {
                        if (obj[i].Id__AM_AccId > 0)
                        {
                            if (obj[i].Id__AM_AccId.ToString() == SLst)
                            {
                                cmbsales.Items.Add(new AmisysItem(obj[i].Name__AM_AccName.ToString(), obj[i].Id__AM_AccId));
                            }
                        }
                    }
                }
                if (cmbsales.Items.Count > 0)
                {
                    // Setting Text to the first item's text selects that item, so Set_DataObject's
                    // cast of SelectedItem has an entry to read.
                    cmbsales.Text = cmbsales.Items[0].ToString();
                }
                else
                {
                   MessageBox.Show("Set Variable - Purchase Return Account ", "Warning Message", MessageBoxButtons.OK,MessageBoxIcon.Warning);
                   return;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the group combo with "---All---" (value 0) at index 0, followed by each item
        /// group. Because "---All---" takes index 0, group i is stored at index i + 1.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ABM6_Item.ItemGroup> ObjItemList = new List<ABM6_Item.ItemGroup>();
                cmbGroup.Items.Clear();
                ObjItemList = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Add(new AmisysItem("---All---", 0));
                if (ObjItemList.Count > 0)
                {
                    for (int i = 0; i < ObjItemList.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(ObjItemList[i].Name__IM_ItemName.ToString(), ObjItemList[i].Id__IM_ItemId));
                        // The group matching the global ItemGroup is selected. A global value of 0
                        // selects "---All---", and a nonzero id that is not in the list leaves no
                        // group chosen.
                        if (ObjItemList[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }
                    }
                    if (Program.oGlobal.ItemGroup == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
                    }
                    else
                    {

                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears dataGridView1 and rebuilds its columns from the PurchaseInvoiceNew layout, then
        /// hides row 0. When the INI key Stockglag is "T", it also appends a checkbox column.
        /// Set_DataObject and Fillgv detect that column by testing for more than 36 columns. This
        /// must run before Fillgv, which inserts rows below the hidden row 0.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                blnGridChanged = false;
                // Rows are cleared before columns so the grid is empty when its layout is
                // replaced.
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dataGridView1.AllowUserToAddRows = false;
                AmiGridView.SetGridViewInvoice("PurchaseInvoiceNew", ref dataGridView1);
                blnGridChanged = true;
                dataGridView1.Rows[0].Visible = false;
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "Stockglag", "F") == "T")
                {
                    DataGridViewCheckBoxColumn chkPrint = new DataGridViewCheckBoxColumn();
                    dataGridView1.Columns.Add(chkPrint);
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Duplicate_ItemEntry()
        {

            try
            {
                DialogResult ans = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (ans == DialogResult.No)
                {
                    return;

                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
