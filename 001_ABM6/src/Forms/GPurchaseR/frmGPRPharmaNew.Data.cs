// The fields of the pharma purchase return and the object it saves: no piece held them. Declared as
// its twin purchase return frmGPRMGMNew has them; Set_DataObject reads the header as
// Fill_ControlsWithData writes it back and the batch lines as Fillgv writes them (the columns of
// frmGSRPharmaNew's lines), Set_TransactionData the settled bills of DataGridView2 as frmGPRMGMNew.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using ABM6_Challan.DataLayer;
using ABM6_reference;
using Weldano;

namespace ABM_6.Forms.GPurchaseR
{
    public partial class frmGPRPharmaNew
    {
        /// <summary>
        /// Holds "E" while a grid item line is loaded into the edit fields, and the row-delete
        /// handler refuses deletions while it has that value; "N" is the starting value.
        /// </summary>
        public string Flag = "N";
        /// <summary>
        /// Only the value "New" makes Set_DataObject stamp the entry date; any other value keeps
        /// whatever entry date ObjInvoice already carries.
        /// </summary>
        public string SaveFlag = "New";
        public long GvId = 0;
        /// <summary>
        /// Index of the grid line loaded for editing; -1 means no line has been loaded yet.
        /// </summary>
        public int IntRow = -1;
        public int GrpId = 0;
        /// <summary>
        /// Starts false, so cell edits do not start the whole-grid recalculation until Calculate
        /// finishes a row or a row deletion completes and sets it to true.
        /// </summary>
        bool blnGridChanged = false;
        string LogMessage = "";
        double Discount = 0.00;
        double ClosingBal = 0;
        double CreaditLimit = 0;
        public string strChallanId = "";
        public int SelectedChallanNo = 0;
        public string EditDirectFlag = "F";
        /// <summary>
        /// One object reused across every save: fields that Set_DataObject writes only
        /// conditionally (bale count, agent commission, payment days, entry date) keep their
        /// earlier values when their boxes are empty or the form is not new.
        /// </summary>
        Purchase ObjInvoice = new Purchase();
        /// <summary>
        /// Source of the charge, tax, total, round-off and bill figures that
        /// FillSetChargesAndTotalNew writes into the fixed bottom rows of the item grid.
        /// </summary>
        ABM6_Challan.Defination.Challan ObjOrder = new ABM6_Challan.Defination.Challan();
        ChallanDL ObjChallanDL = new ChallanDL(Program.MyCmp2, Program.oGlobal);
        PurchaseDL ObjPurchaseDL = new PurchaseDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Emptied and refilled on each Set_TransactionData call, so it only ever holds the
        /// settlements from the latest read of DataGridView2.
        /// </summary>
        List<referenceM> ObjreferenceMLst = new List<referenceM>();

        public frmGPRPharmaNew()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Copies the header controls into ObjInvoice, then the totals, then the item lines from
        /// dataGridView1, and last the settled bills. An exception at any step skips the rest, so
        /// ObjInvoice can be left partly filled after the error is shown and logged.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                // A combo with nothing selected gives a null SelectedValue, so ToString throws and
                // the catch below reports it.
                ObjInvoice.TaxTypeId__IM_TaxTypeId = Int32.Parse(cmbtaxtype.SelectedValue.ToString());
                ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = Int32.Parse(cmbInvType.SelectedValue.ToString());
                ObjInvoice.SalesAccId__IM_SalesAccId = Int32.Parse(cmbSales.SelectedValue.ToString());
                ObjInvoice.CustomerId__IM_CustId = alstSupplierNew.SelId;
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // The invoice number box must hold an integer; other text raises a FormatException
                // here.
                ObjInvoice.InvNo__IM_InvNo = Int32.Parse(txtInvNo.Text);
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                ObjInvoice.CustRefNo__IM_CustRefNo = txtPurchaseInvNo.Text;
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                ObjInvoice.ChallanId__IM_ChallanIds = strChallanId;
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text;
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text;
                // Convert.ToInt16 caps the bale count at 32767; a larger number throws
                // OverflowException.
                if (txtNoOfBales.Text.ToString() != "")
                {
                    ObjInvoice.NoOFBale__IM_NoOfBale = Convert.ToInt16(txtNoOfBales.Text.ToString());
                }
                // Only the exact text "Cash Purchase" counts as cash; any other text, including an
                // empty box, is stored as "Credit".
                if (cmbCashCredit.Text == "Cash Purchase")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }
                // The supplier account is read again on every save, so the address and GST number
                // reflect the account as it is at save time.
                ABM6_Account.Account c = Program.ObjAccountDL.Readaccount_detail(Convert.ToInt64(alstSupplierNew.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = c.AccDetails.PrintingAddress__AD_PrintingAddress;
                ObjInvoice.GSTNo__IM_GSTNo = c.AccDetails.CGSTNo__AD_CGSTNo;
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                ObjInvoice.OrderDate__IM_OrderDate = dtpOrderDate.Value.Date;
                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                ObjInvoice.HasteId__IM_HasteId = Convert.ToInt32(alstHaste.SelId.ToString());
                ObjInvoice.HasteName = alstHaste.SelText.ToString();
                if (txtAgentComPer.Text != "")
                {
                    ObjInvoice.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(txtAgentComPer.Text.ToString());
                }
                if (txtpymtdays.Text != "")
                {
                    ObjInvoice.PymtDays__IM_PymtDays = Convert.ToInt32(txtpymtdays.Text.ToString());
                }
                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                ObjInvoice.DeliverdBy__IM_DeliverdBy = txtDeliveryBy.Text.ToString();
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                ObjInvoice.Remarks2__IM_Remarks2 = txtTranRemarks.Text;
                ObjInvoice.Remarks3__IM_Remarks3 = cmbRegisterd.Text.ToString();
                ObjInvoice.ReverseCharge__IM_ReverseCharge = chkReverseCharge.Checked ? "T" : "F";
                // Takes ReceivedAmount as it stands before SetChargesAndTotal runs.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;

                SetChargesAndTotal();
                // Reads the taxable total after SetChargesAndTotal, so this line must stay after
                // that call.
                ObjInvoice.RefAmt__IM_RefAmt = ObjInvoice.GTaxable__IM_GTaxable;
                // For example, a bill of 1000 with 400 received is "F"; a bill of 1000 with 1000
                // received is "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }

                // The lines are rebuilt from the grid on every call.
                ObjInvoice.InvoiceItemDetail.Clear();
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // Rows whose type is empty or anything but "I" are charge, tax or total rows
                    // and add no line.
                    if (dataGridView1[10, i].Value == null || dataGridView1[10, i].Value.ToString() != "I")
                    {
                        continue;
                    }
                    PurchaseTransaction objTran = new PurchaseTransaction();
                    // Serial number, item id and item name are read without an empty check, so a
                    // blank cell here throws and aborts the rest of the save.
                    objTran.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                    objTran.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                    objTran.ItemName = dataGridView1[5, i].Value.ToString();
                    if (Cell(6, i) != "")
                    {
                        objTran.ItemId1__IT_ItemId1 = Convert.ToInt32(Cell(6, i));
                    }
                    objTran.Extra1__IT_Extra1 = Cell(16, i);
                    if (Cell(17, i) != "")
                    {
                        objTran.MfgDate__IT_MfgDate = Convert.ToDateTime(Cell(17, i));
                    }
                    objTran.MRP__IT_MRP = Number(18, i);
                    objTran.PTS__IT_PTS = Number(19, i);
                    objTran.PTR__IT_PTR = Number(20, i);
                    objTran.Packing__IT_Packing = Number(14, i);
                    objTran.FreeQty__IT_FreeQty = Number(15, i);
                    // Column 28 is the quantity column that Calculate prices, not the packing
                    // value in column 14.
                    objTran.Pcs__IT_Pcs = Number(28, i);
                    // Invoice and stock quantity count the free quantity too, as the twin's lines do.
                    objTran.InvQty__IT_InvQty = objTran.Pcs__IT_Pcs + objTran.FreeQty__IT_FreeQty;
                    objTran.StockQty__IT_StockQty = objTran.Pcs__IT_Pcs + objTran.FreeQty__IT_FreeQty;
                    objTran.RateType__IT_RateType = Cell(31, i);
                    // Column 34 holds the tax-exclusive base rate that Calculate derives from the
                    // inclusive amount.
                    objTran.Rate__IT_Rate = Number(34, i);
                    objTran.Total1__IT_Total1 = Number(35, i);
                    if (Cell(12, i) != "")
                    {
                        objTran.HSNId__IT_HSNId = long.Parse(Cell(12, i));
                    }
                    objTran.Remark4__IT_Remark4 = Cell(40, i);
                    // Every line of this return is tagged "PR".
                    objTran.Remark3__IT_Remark3 = "PR";
                    objTran.DiscPer__IT_DisPer = Number(41, i);
                    objTran.DisAmt__IT_DisAmt = Number(42, i);
                    objTran.TaxablAmt__IT_TaxablAmt = Number(45, i);
                    objTran.CGSTPer__IT_CGSTPer = Number(46, i);
                    objTran.CGSTAmt__IT_CGSTAmt = Number(47, i);
                    objTran.SGSTPer__IT_SGSTPer = Number(48, i);
                    objTran.SGSTAmt__IT_SGSTAmt = Number(49, i);
                    objTran.IGSTPer__IT_IGSTPer = Number(50, i);
                    objTran.IGSTAmt__IT_IGSTAmt = Number(51, i);
                    objTran.TotalGST__IT_TotalGST = Number(52, i);
                    // IGST stands alone when it is positive; otherwise the rate is CGST plus SGST,
                    // e.g. 6 + 6 gives 12.
                    if (objTran.IGSTPer__IT_IGSTPer > 0)
                    {
                        objTran.GSTPer__IT_GSTPer = objTran.IGSTPer__IT_IGSTPer;
                    }
                    else
                    {
                        objTran.GSTPer__IT_GSTPer = objTran.SGSTPer__IT_SGSTPer + objTran.CGSTPer__IT_CGSTPer;
                    }
                    // Column 55 is the net amount, which Calculate builds as the basic amount plus
                    // total GST.
                    objTran.SubTotal__IT_SubTotal = Number(55, i);
                    ObjInvoice.InvoiceItemDetail.Add(objTran);
                }
                // The settled bills are rebuilt after the item lines, using the same date and
                // supplier read above.
                Set_TransactionData();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        // The text of an item grid cell, "" when empty.
        private string Cell(int col, int row)
        {
            // The text is not trimmed here; only Number trims it.
            return dataGridView1[col, row].Value == null ? "" : dataGridView1[col, row].Value.ToString();
        }

        // The number in an item grid cell, 0 when empty.
        private double Number(int col, int row)
        {
            // Whitespace-only text counts as zero; any other non-numeric text throws
            // FormatException under the current culture.
            string s = Cell(col, row).Trim();
            return s == "" ? 0 : Convert.ToDouble(s);
        }

        // The bills settled against this return (rows marked "P" of DataGridView2 with an amount).
        public void Set_TransactionData()
        {
            try
            {
                ObjreferenceMLst.Clear();
                // The first three rows and the last row are never read; with 10 rows, rows 3 to 8
                // are visited.
                for (int i = 3; i < DataGridView2.Rows.Count - 1; i++)
                {
                    if (DataGridView2[0, i].Value == null || DataGridView2[0, i].Value.ToString() != "P")
                    {
                        continue;
                    }
                    double Total = 0;
                    if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "")
                    {
                        Total = Convert.ToDouble(DataGridView2[11, i].Value.ToString());
                    }
                    // Rows with an empty, zero or negative value in column 11 are skipped, so only
                    // bills given a positive amount become settlements.
                    if (Total <= 0)
                    {
                        continue;
                    }
                    referenceM ObjreferenceM = new referenceM(Program.MyCmp2, Program.oGlobal);
                    ObjreferenceM.Type__R_Type = "PR";
                    ObjreferenceM.RefId__R_RefId = Convert.ToInt64(DataGridView2[2, i].Value.ToString());
                    ObjreferenceM.RefType__R_RefType = DataGridView2[3, i].Value.ToString();
                    ObjreferenceM.MacId__R_MacId = Program.oGlobal.MacId;
                    // Numbers settlements from the grid position, so row 3 gets 1; skipped rows
                    // leave gaps in the numbering.
                    ObjreferenceM.RecId__R_RecId = i - 2;
                    ObjreferenceM.UserId__R_UserId = Program.UserId;
                    ObjreferenceM.Year__R_Year = Program.CurrentYear;
                    ObjreferenceM.InvoiceNo = DataGridView2[4, i].Value.ToString();
                    ObjreferenceM.Date__R_Date = dtpDate.Value.Date;
                    ObjreferenceM.AccId__R_AccId = alstSupplierNew.SelId;
                    // Column 19 must hold a number for a row that passed the checks, or the
                    // exception ends the whole list build.
                    ObjreferenceM.Amount__R_Amt = Convert.ToDouble(DataGridView2[19, i].Value.ToString());
                    ObjreferenceM.AmtInWords__R_AmtInWords = AmiGridView.CurrencyToWord(ObjreferenceM.Amount__R_Amt, "");
                    ObjreferenceM.Sign__R_Sign = 'D';
                    ObjreferenceM.Flag__R_Flag = "PR";
                    // Defaults to the column 19 amount alone; when both column 9 and column 19 are
                    // filled, it is their sum.
                    double totalamt = ObjreferenceM.Amount__R_Amt;
                    if (DataGridView2[9, i].Value != null && DataGridView2[9, i].Value.ToString() != "" && DataGridView2[19, i].Value != null && DataGridView2[19, i].Value.ToString() != "")
                    {
                        totalamt = Convert.ToDouble(DataGridView2[9, i].Value.ToString()) + Convert.ToDouble(DataGridView2[19, i].Value.ToString());
                    }
                    // "T" only when column 8 matches totalamt at two places; e.g. column 8 = 500,
                    // column 9 = 300 and column 19 = 200 gives 500 = 500, so "T". A null column 8
                    // gives "F".
                    ObjreferenceM.Clear__R_Clear = DataGridView2[8, i].Value != null && Math.Round(Convert.ToDouble(DataGridView2[8, i].Value.ToString()), 2) == Math.Round(totalamt, 2) ? "T" : "F";
                    // Receives the row index so that it can read further cells of the same
                    // DataGridView2 row into the settlement.
                    Set_reference_transactionData(ref ObjreferenceM, i);
                    ObjreferenceMLst.Add(ObjreferenceM);
                }
            }
            catch (Exception ex)
            {
                // The list keeps the settlements added before the failing row.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
