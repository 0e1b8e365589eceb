/*
 * Moves an income voucher between the form's controls and one shared ABM6_Invoice Invoice object,
 * in both directions. Set_DataObject copies the header controls and each grid row marked "I" into
 * ObjInvoice. Between the header and the lines it calls SetChargesAndTotal and SetAddLess, then
 * works out the reference amount and the cleared flag from the totals. Fillgv goes the other way:
 * it reads an invoice's lines through ObjInvoiceDL and writes them into grid rows at the same
 * column positions that Set_DataObject reads, so those column indexes are a contract between the
 * two methods. SaveFlag decides whether values set only at creation are filled, and
 * KeyPressValidation filters typing in decimal text boxes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.Linq;

namespace ABM_6.Forms.GVoucher
{
    // The fields and the three methods (Set_DataObject, Fillgv, KeyPressValidation) that the
    // income voucher's pieces call and no piece holds, written after its twin, the expense
    // voucher (frmGExpenseVoucherNew.cs), on the sales side: the ABM6_Invoice Invoice and its
    // InvoiceTransaction lines, saved by InvoiceDL.Save_Income and read back by
    // InvoiceDL.Read_Invoice(Id, "I") in Fill_ControlsWithData ("Cash Sale" / "Credit Sale").
    public partial class frmGIncomeVoucherNew : Form
    {
        private System.ComponentModel.IContainer components = null;
        private string TDSRoundOffFlag = "";

        bool blnDateWiseNumber = false;
        public string Flag = "N";
        /// <summary>
        /// Set_DataObject sets the entry date and the TDS round-off flag only while this is "New";
        /// for any other value those two fields keep whatever ObjInvoice already holds.
        /// </summary>
        public string SaveFlag = "New";

        /// <summary>
        /// Fillgv sets this to false before it writes loaded lines into the grid; nothing in this
        /// file sets it to true.
        /// </summary>
        private bool blnGridChanged = false;
        /// <summary>
        /// Set_DataObject copies this as is into ObjInvoice's challan id field, so whatever it
        /// holds at save time is stored, an empty string included.
        /// </summary>
        public string strChallanId = "";
        public string DirectFlag = "F";
        public string EditDirectFlag = "F";
        private double Discount = 0.0;
        private double ClosingBal = 0;
        private double CreaditLimit = 0;
        public string MasterLogString = "";
        public string TransactionLogString = "";
        /// <summary>
        /// One Invoice instance lives as long as the form and is refilled by every Set_DataObject
        /// call. Fields that are set only when their input has text (agent commission, payment
        /// days, number of bales, TDS account) keep their earlier values when that input is blank.
        /// </summary>
        private ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        /// <summary>
        /// This data layer is built once, when the field is initialized, from Program's shared
        /// company and global objects; Fillgv reads invoice lines through it.
        /// </summary>
        private ABM6_Invoice.DataLayer.InvoiceDL ObjInvoiceDL = new ABM6_Invoice.DataLayer.InvoiceDL(Program.MyCmp2, Program.oGlobal);

        /// <summary>
        /// Builds the controls, which every method in this file reads or writes, so none of those
        /// methods may run before the constructor has finished.
        /// </summary>
        public frmGIncomeVoucherNew()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills ObjInvoice in a fixed order: header fields, then SetChargesAndTotal and
        /// SetAddLess, then the reference amount and cleared flag, and last the item lines rebuilt
        /// from the grid. It returns early, with ObjInvoice untouched, when no customer is chosen.
        /// Any parse failure on the way ends in the catch, with ObjInvoice only partly updated. The
        /// caller gets no return value that tells these cases apart.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
              
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // An empty SelText means no customer was chosen; focus goes back to the customer
                // list so the user can pick one.
                if (alstcustomerNew.SelText == "")
                {
                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstcustomerNew.Focus();
                    return;
                }

                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                if (SaveFlag == "New")
                {
                    // Only new invoices take this flag. It is read from the company INI's Common
                    // section under GSTTDSRoundOff, with "T" passed as the last argument.
                    ObjInvoice.TDSRndFlag__IM_TDSRndFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "GSTTDSRoundOff", "T");
                }

                // Each SelectedValue must be non-null and must parse as an int; with nothing
                // selected, ToString throws and the catch reports it.
                ObjInvoice.TaxTypeId__IM_TaxTypeId = int.Parse(cmbtaxtype.SelectedValue.ToString());
                ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = int.Parse(cmbInvType.SelectedValue.ToString());
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(cmbSales.SelectedValue.ToString());

                ObjInvoice.CustomerId__IM_CustId = alstcustomerNew.SelId;
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // int.Parse throws on an empty or non-numeric invoice number, which ends the
                // method in the catch with the header only half set.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                // MasterLogString collects chosen header values, each followed by " ,", and is
                // written to the log once the header is set. This method appends to it and does
                // not clear it.
                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";
                ObjInvoice.Note3__IM_Note3 = cmbVoucherType.Text.ToString();
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";
                ObjInvoice.OtherRef__IM_OtherRef = txtOtherRefNo.Text.ToString();
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text.ToString();               
                MasterLogString = MasterLogString + txtLrNo.Text.ToString() + " ,";
                ObjInvoice.Remarks3__IM_Remarks3 = cmbRegisterd.Text.ToString();

                // Reverse charge and cash/credit are stored as text flags. The checkbox gives "T"
                // or "F". "Cash" is stored only for the exact text "Cash Sale"; every other text,
                // empty included, becomes "Credit".
                if (chkReverseCharge.Checked)
                {
                    ObjInvoice.ReverseCharge__IM_ReverseCharge = "T";
                }
                else
                {
                    ObjInvoice.ReverseCharge__IM_ReverseCharge = "F";
                }

                ObjInvoice.CustRefNo__IM_CustRefNo = txtPurchaseInvNo.Text;
                if (cmbCashCredit.Text == "Cash Sale")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";

                }

                ObjInvoice.ChallanId__IM_ChallanIds = strChallanId;

                if (alstcustomerNew.SelectedItem != null)
                {
                    ObjInvoice.CustomerAdd__IM_CustAdd = alstcustomerNew.SelectedItem.AccDetails.PrintingAddress__AD_PrintingAddress;                    
                    ObjInvoice.GSTNo__IM_GSTNo = alstcustomerNew.SelectedItem.AccDetails.CGSTNo__AD_CGSTNo;

                    
                }

                // The account record read by customer id supplies the printing address and CGST
                // number that the invoice finally keeps, replacing the ones taken from the
                // selected list item above.
                ABM6_Account.Account oAccount = new ABM6_Account.Account();
                oAccount = Program.ObjAccountDL.Readaccount_detail(Convert.ToInt64(alstcustomerNew.SelId));

                ObjInvoice.CustomerAdd__IM_CustAdd = oAccount.AccDetails.PrintingAddress__AD_PrintingAddress;
                ObjInvoice.GSTNo__IM_GSTNo = oAccount.AccDetails.CGSTNo__AD_CGSTNo;
                 
                // EntryDate is stamped only on a new invoice, while ModifiedDate changes on every
                // call, so an edit keeps the entry time ObjInvoice already holds.
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                // Taking the Date part keeps only the date and drops the time of day.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                ObjInvoice.HasteId__IM_HasteId = Convert.ToInt32(alstHaste.SelId.ToString());
                ObjInvoice.HasteName = alstHaste.SelText.ToString();
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                // The bale count is stored only when entered. Convert.ToInt16 limits it to 32767,
                // and a larger or non-numeric value throws into the catch.
                if (txtNoOfBales.Text.ToString()!="")
                {
                    ObjInvoice.NoOFBale__IM_NoOfBale = Convert.ToInt16(txtNoOfBales.Text.ToString());
                    MasterLogString = MasterLogString + txtNoOfBales.Text.ToString() + " ,";
                }
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";
                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                MasterLogString = MasterLogString + dtpLrDate.Value.ToString() + " ,";
                ObjInvoice.OrderDate__IM_OrderDate = dtpOrderDate.Value.Date;
                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                 MasterLogString = MasterLogString + alstAgent.SelId.ToString() + " ,";
                // Agent commission and payment days are parsed only when their boxes hold text, so
                // blank boxes leave ObjInvoice's earlier values in place.
                if (txtAgentComPer.Text != null && txtAgentComPer.Text.ToString() != "")
                {
                     ObjInvoice.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(txtAgentComPer.Text.ToString());                   
                }

                if (txtpymtdays.Text != null && txtpymtdays.Text.ToString() != "")
                {
                     ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                }

                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                 MasterLogString = MasterLogString + txtTransport.Text.ToString() + " ,";
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                 MasterLogString = MasterLogString + txtDeliveryAt.Text.ToString() + " ,";
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";
                ObjInvoice.Remarks2__IM_Remarks2 = txtTranRemarks.Text;
                // The TDS selection is taken only when the combo has items, and the selected item
                // must be a Weldano.AmisysItem for the cast to work.
                if (cmbTDS.Items.Count > 0)
                {
                    ObjInvoice.TDSAccId = ((Weldano.AmisysItem)cmbTDS.SelectedItem).Value;
                    ObjInvoice.OrderId__IM_OrderId = ((Weldano.AmisysItem)cmbTDS.SelectedItem).Value;
                }
                // The commission flag is 'R' only for the exact text "Rate" and 'Q' for any other
                // text.
                if (cmbComm.Text=="Rate")
                    ObjInvoice.CommFlag__IM_CommFlag = 'R';
                else
                    ObjInvoice.CommFlag__IM_CommFlag = 'Q';

                // NetAmt is taken from ReceivedAmount before the charge and add/less calls run.
                // RefAmt and Cleared below are worked out after those calls, from whatever totals
                // ObjInvoice then holds.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;
                Program.oGlobal.objLog.WriteLog(MasterLogString);
                SetChargesAndTotal();
                SetAddLess();
                // RefAmt is GTaxable, reduced by Charges05Amt and the round-off only when
                // Charges05Amt is positive. For example, GTaxable 1000, Charges05Amt 50 and
                // RoundOff 0.40 give 949.60; with Charges05Amt 0 it stays 1000.
                ObjInvoice.RefAmt__IM_RefAmt = ObjInvoice.GTaxable__IM_GTaxable;
                if (ObjInvoice.Charges05Amt__IM_Charges05Amt > 0)
                {
                    ObjInvoice.RefAmt__IM_RefAmt = ObjInvoice.GTaxable__IM_GTaxable - ObjInvoice.Charges05Amt__IM_Charges05Amt - ObjInvoice.RoundOff__IM_RndOff;
                }
                // Cleared is "F" while the bill amount is more than the amount received and "T"
                // otherwise. A bill of 1180 with 1000 received gives "F"; with 1180 or more
                // received it gives "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }

                // The item list is emptied from the last index down, so each call rebuilds it from
                // the grid alone; without this, lines from an earlier call would be added a second
                // time.
                if (ObjInvoice.InvoiceItemDetail.Count > 0)
                {
                    for (int k = ObjInvoice.InvoiceItemDetail.Count - 1; k >= 0; k--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[k]);
                    }
                }

                TransactionLogString = "frmGIncomeVoucherNew ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                // Every grid row is checked, and only rows whose column 10 holds "I" become
                // invoice lines. Column 10 must not be null on any row, or ToString throws and the
                // list stays partly filled.
                for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
                {                   
                    if (this.dataGridView1[10, i].Value.ToString() == "I")
                    {
                        ABM6_Invoice.Defination.InvoiceTransaction oItem = new ABM6_Invoice.Defination.InvoiceTransaction();
                        // Columns 0, 1, 4, 5, 7, 21, 23, 31 and 35 are read without a null check
                        // and must hold values. The other columns are optional; when they are
                        // blank, that property stays as the new InvoiceTransaction set it.
                        oItem.SrNo__IT_SrNo = Convert.ToInt32(this.dataGridView1[0, i].Value.ToString());
                        oItem.Id__IT_Id = Convert.ToInt64(this.dataGridView1[1, i].Value.ToString());
                        oItem.ItemId__IT_ItemId = Convert.ToInt32(this.dataGridView1[4, i].Value.ToString());
                        oItem.ItemName = this.dataGridView1[5, i].Value.ToString();
                        if (this.dataGridView1[6, i].Value != null && this.dataGridView1[6, i].Value.ToString() != "")
                        {
                            oItem.ChallanId__IT_ChallanId = Convert.ToInt64(this.dataGridView1[6, i].Value.ToString());
                        }
                        oItem.Desc2__IT_Desc2 = this.dataGridView1[7, i].Value.ToString();
                        oItem.Desc3__IT_Desc3 = this.dataGridView1[21, i].Value.ToString();
                        oItem.Desc4__IT_Desc4 = this.dataGridView1[23, i].Value.ToString();

                        if (this.dataGridView1[28, i].Value != null && this.dataGridView1[28, i].Value.ToString() != "")
                        {
                            oItem.Pcs__IT_Pcs = Convert.ToDouble(this.dataGridView1[28, i].Value.ToString());
                        }
                        if (this.dataGridView1[29, i].Value != null && this.dataGridView1[29, i].Value.ToString() != "")
                        {
                            oItem.Mtrs__IT_Mtrs = Convert.ToDouble(this.dataGridView1[29, i].Value.ToString());
                        }
                        if (this.dataGridView1[33, i].Value != null && this.dataGridView1[33, i].Value.ToString() != "")
                        {
                            oItem.InvQty__IT_InvQty= Convert.ToDouble(this.dataGridView1[33, i].Value.ToString());
                        } 
                        
                        // Rate type "M" copies the metres into the stock quantity. Any other rate
                        // type sets the invoice quantity to the pieces, replacing the column 33
                        // value read above.
                        oItem.RateType__IT_RateType = this.dataGridView1[31, i].Value.ToString();
                        if (oItem.RateType__IT_RateType == "M")
                        {
                            oItem.StockQty__IT_StockQty = oItem.Mtrs__IT_Mtrs;
                        }
                        else
                        {
                            oItem.InvQty__IT_InvQty = oItem.Pcs__IT_Pcs;
                        }

                        if (this.dataGridView1[34, i].Value != null && this.dataGridView1[34, i].Value.ToString() != "")
                        {
                            oItem.Rate__IT_Rate = Convert.ToDouble(this.dataGridView1[34, i].Value.ToString());
                        }
                        oItem.Total1__IT_Total1 = Convert.ToDouble(this.dataGridView1[35, i].Value.ToString());
                        if (this.dataGridView1[12, i].Value != null && this.dataGridView1[12, i].Value.ToString() != "")
                        {
                            oItem.HSNId__IT_HSNId = long.Parse(this.dataGridView1[12, i].Value.ToString());
                        }
                        if (this.dataGridView1[40, i].Value != null && this.dataGridView1[40, i].Value.ToString() != "")
                        {
                            oItem.Remark4__IT_Remark4 = this.dataGridView1[40, i].Value.ToString();
                        }
                        if (this.dataGridView1[41, i].Value != null && this.dataGridView1[41, i].Value.ToString() != "")
                        {
                            oItem.DiscPer__IT_DisPer = Convert.ToDouble(this.dataGridView1[41, i].Value.ToString());
                        }
                        if (this.dataGridView1[42, i].Value != null && this.dataGridView1[42, i].Value.ToString() != "")
                        {
                            oItem.DisAmt__IT_DisAmt = Convert.ToDouble(this.dataGridView1[42, i].Value.ToString());
                        }

                        if (this.dataGridView1[45, i].Value != null && this.dataGridView1[45, i].Value.ToString() != "")
                        {
                            oItem.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(this.dataGridView1[45, i].Value.ToString());
                        }
                        if (this.dataGridView1[46, i].Value != null && this.dataGridView1[46, i].Value.ToString() != "")
                        {
                            oItem.CGSTPer__IT_CGSTPer = Convert.ToDouble(this.dataGridView1[46, i].Value.ToString());
                        }
                        if (this.dataGridView1[47, i].Value != null && this.dataGridView1[47, i].Value.ToString() != "")
                        {
                            oItem.CGSTAmt__IT_CGSTAmt = Convert.ToDouble(this.dataGridView1[47, i].Value.ToString());
                        }
                        if (this.dataGridView1[48, i].Value != null && this.dataGridView1[48, i].Value.ToString() != "")
                        {
                            oItem.SGSTPer__IT_SGSTPer = Convert.ToDouble(this.dataGridView1[48, i].Value.ToString());
                        }
                        if (this.dataGridView1[49, i].Value != null && this.dataGridView1[49, i].Value.ToString() != "")
                        {
                            oItem.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(this.dataGridView1[49, i].Value.ToString());
                        }
                        if (this.dataGridView1[50, i].Value != null && this.dataGridView1[50, i].Value.ToString() != "")
                        {
                            oItem.IGSTPer__IT_IGSTPer = Convert.ToDouble(this.dataGridView1[50, i].Value.ToString());
                        }
                        if (this.dataGridView1[51, i].Value != null && this.dataGridView1[51, i].Value.ToString() != "")
                        {
                            oItem.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(this.dataGridView1[51, i].Value.ToString());
                        }
                        if (this.dataGridView1[52, i].Value != null && this.dataGridView1[52, i].Value.ToString() != "")
                        {
                            oItem.TotalGST__IT_TotalGST = Convert.ToDouble(this.dataGridView1[52, i].Value.ToString());
                        }
                        // The total GST rate is IGST when that is above zero, otherwise CGST plus
                        // SGST. CGST 9 and SGST 9 give 18, and IGST 18 with the other two at 0
                        // also gives 18.
                        if (oItem.IGSTPer__IT_IGSTPer > 0)
                        {
                            oItem.GSTPer__IT_GSTPer = oItem.IGSTPer__IT_IGSTPer;
                        }
                        else
                        {
                            oItem.GSTPer__IT_GSTPer = oItem.SGSTPer__IT_SGSTPer + oItem.CGSTPer__IT_CGSTPer;
                        }
                        if (this.dataGridView1[55, i].Value != null && this.dataGridView1[55, i].Value.ToString() != "")
                        {
                            oItem.SubTotal__IT_SubTotal = Convert.ToDouble(this.dataGridView1[55, i].Value.ToString());
                        }
                        ObjInvoice.InvoiceItemDetail.Add(oItem);
                        // TransactionLogString grows by one marker for each added line, and the
                        // whole string is logged each time, so three lines produce log entries
                        // holding one, two and three markers.
                        TransactionLogString = TransactionLogString + " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");                
            }
           catch (Exception ex)
            {
                // LogMessage names the form, the method and the exception. It is shown to the user
                // and written to the exception log, and then the method returns normally, so
                // callers see no exception.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        
        }

        /// <summary>
        /// Writes the stored lines of invoice Id into the grid, one new row per line, starting at
        /// row index 1 and using the column positions Set_DataObject reads back. The grid must
        /// already have at least one row, because Rows.Insert rejects an index larger than
        /// Rows.Count; with an empty grid the first insert throws and the catch reports it.
        /// </summary>
        public void Fillgv(long Id, ABM6_Invoice.Defination.Invoice objI)
        {
            try
            {
                List<ABM6_Invoice.Defination.InvoiceTransaction> li1 = new List<ABM6_Invoice.Defination.InvoiceTransaction>();
                // The invoice side's Read_TransactionNew (its ItemId is unused). Its inner joins
                // on IT_ItemId1 and IT_UnitId leave out lines saved without a second item or unit.
                li1 = ObjInvoiceDL.Read_TransactionNew(Id, 0);
                blnGridChanged = false;
                for (int i = 0; i < li1.Count; i++)
                {
                    // Each insert goes at i + 1, so loaded lines follow row 0, and rows that were
                    // already at index 1 or later are pushed down below them. The serial numbers
                    // in column 0 start at 1.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;
                    // Column 1 gets the invoice Id passed in, the same value on every line, not an
                    // id of its own for each line.
                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = li1[i].GroupNo;
                    dataGridView1[3, i + 1].Value = li1[i].GrpName;
                    dataGridView1[4, i + 1].Value = li1[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = li1[i].ItemName.ToString();
                    dataGridView1[6, i + 1].Value = li1[i].ChallanId__IT_ChallanId.ToString();
                    // Marks the row as an item line, which is the value Set_DataObject requires in
                    // column 10 before it reads a row back.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[7, i + 1].Value = li1[i].Desc2__IT_Desc2;
                    dataGridView1[21, i + 1].Value = li1[i].Desc3__IT_Desc3;
                    dataGridView1[23, i + 1].Value = li1[i].Desc4__IT_Desc4;
                    dataGridView1[31, i + 1].Value = li1[i].RateType__IT_RateType.ToString();

                    // Quantities go in as doubles while most other cells get strings.
                    // Set_DataObject reads every cell through ToString before converting, so both
                    // forms parse back the same way.
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(li1[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(li1[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value =Convert.ToDouble( li1[i].Mtrs__IT_Mtrs.ToString());
                    // Set_DataObject never reads column 32 back; for rate type "M" it sets the
                    // stock quantity from the metres instead.
                    dataGridView1[32, i + 1].Value = li1[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, i + 1].Value = li1[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = li1[i].Total1__IT_Total1.ToString();

                   
                    dataGridView1[11, i + 1].Value = li1[i].HSNCode;
                    dataGridView1[12, i + 1].Value = li1[i].HSNId__IT_HSNId;


                    dataGridView1[40, i + 1].Value = li1[i].Remark4__IT_Remark4.ToString();
                    dataGridView1[41, i + 1].Value = li1[i].DiscPer__IT_DisPer.ToString();
                    dataGridView1[42, i + 1].Value = li1[i].DisAmt__IT_DisAmt.ToString();

                    dataGridView1[45, i + 1].Value = li1[i].TaxablAmt__IT_TaxablAmt.ToString();
                    dataGridView1[46, i + 1].Value = li1[i].CGSTPer__IT_CGSTPer.ToString();
                    dataGridView1[47, i + 1].Value = li1[i].CGSTAmt__IT_CGSTAmt.ToString();
                    dataGridView1[48, i + 1].Value = li1[i].SGSTPer__IT_SGSTPer.ToString();
                    dataGridView1[49, i + 1].Value = li1[i].SGSTAmt__IT_SGSTAmt.ToString();
                    dataGridView1[50, i + 1].Value = li1[i].IGSTPer__IT_IGSTPer.ToString();
                    dataGridView1[51, i + 1].Value = li1[i].IGSTAmt__IT_IGSTAmt.ToString();
                    dataGridView1[52, i + 1].Value = li1[i].TotalGST__IT_TotalGST.ToString();                   
                    dataGridView1[55, i + 1].Value = li1[i].SubTotal__IT_SubTotal.ToString();

                }
            }
            catch (Exception ex)
            {               
                // As in Set_DataObject, the error is shown and logged, and any rows inserted
                // before it stay in the grid.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Filters key presses for a decimal text box. Digits and backspace (character 8) always
        /// pass, and a '.' passes only while the text has no '.' yet; setting Handled to true drops
        /// the key. With "12", a '.' is accepted; with "12.5", a second '.' or a letter is dropped.
        /// </summary>
        public void KeyPressValidation(ref  TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8))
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
                    // Control keys other than backspace that reach KeyPress, such as Enter, are
                    // dropped as well, since only digits, backspace and the point get through.
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8) && e.KeyChar != '.')
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
