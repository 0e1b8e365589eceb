/*
 * Gathers a purchase entry from this form's controls into a Purchase object ready for saving,
 * along with the list of bill references it settles. Set_DataObject fills the header fields from
 * text boxes, combos and lookup grids, then calls SetChargesAndTotal and SetAddLess. It rebuilds
 * the item list from the rows of dataGridView1 marked "I" and then calls Set_TransactionData.
 * Set_TransactionData scans DataGridView2 and builds a referenceM for each "P" row with a positive
 * amount in column 11, keeping the last such row's reference id in RefId, which Set_DataObject
 * copies onto the invoice only after that call returns. Both methods catch any exception, show it
 * in a message box and write it to the exception log without rethrowing.
 */
using System;
using ABM6_Invoice.DataLayer;
using System.Windows.Forms;
using System.Data.SqlClient;
using ABM6_Invoice;
using System.Collections.Generic;
using Weldano;
using ABM6_reference;
using ABM6_Challan;
using ObbeNix;

namespace ABM_6.Forms.GPurchaseR
{
    public partial class frmGPRDressNew : Form
    {
          /// <summary>
          /// Shared by the catch blocks of both methods to build the error text that is shown and
          /// logged, so it holds only the most recent error.
          /// </summary>
          string LogMessage = "";
        public int IntRow = 0;
        
        public long GvId = 0;
        public int GrpId = 0;


        public int DesginId = 0;
        bool blnDateWiseNumber = false;



        public string Flag = "N";
        public string SFlag = "F";

        /// <summary>
        /// Purchase data-layer object, built once per form instance from the company connection and
        /// global settings held by Program.
        /// </summary>
        ABM6_Invoice.DataLayer.PurchaseDL ObjPurchaseDL = new ABM6_Invoice.DataLayer.PurchaseDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Set_DataObject stamps EntryDate only while this is exactly "New"; any other value leaves
        /// the invoice's existing entry date in place.
        /// </summary>
        public string SaveFlag = "New";
        bool blnGridChanged = false;
        double Discount = 0;
        double ClosingBal = 0;
        double CreaditLimit = 0;
        /// <summary>
        /// Read from the global settings when the form is constructed; since it is a double, a
        /// later change to Program.oGlobal.TcsPer does not reach this field.
        /// </summary>
        double TcsPer = Program.oGlobal.TcsPer;
        /// <summary>
        /// Set_DataObject appends to this without clearing it first, so a second call on the same
        /// form logs the text of the earlier call again.
        /// </summary>
        public string MasterLogString = "";
        /// <summary>
        /// Unlike MasterLogString, this is reset at the start of the item loop in Set_DataObject
        /// and then grows with every item row added.
        /// </summary>
        public string TransactionLogString = "";
        /// <summary>
        /// Copied unchanged into the invoice's ChallanIds field by Set_DataObject.
        /// </summary>
        public string strChallanId = "";
        ABM6_Account.baseAccount ObjAccount = new ABM6_Account.baseAccount();
        /// <summary>
        /// The single invoice object Set_DataObject fills; the same instance is reused across
        /// calls, which is why its item list is emptied before rows are added again.
        /// </summary>
        ABM6_Invoice.Defination.Purchase ObjInvoice = new ABM6_Invoice.Defination.Purchase();
        public string DirectFlag = "F";
        public int SelectedChallanNo = 0;
        public string EditDirectFlag = "F";
        /// <summary>
        /// Written by Set_TransactionData for each qualifying reference row and read by
        /// Set_DataObject afterwards. It is never reset, so when no row qualifies it keeps its
        /// previous value.
        /// </summary>
        long RefId = 0;
        /// <summary>
        /// Rebuilt from scratch by each call to Set_TransactionData.
        /// </summary>
        List<referenceM> ObjreferenceMLst = new List<referenceM>();
        public bool CustIndexChange = true;
        ABM6_Challan.Defination.Challan ObjOrder = new ABM6_Challan.Defination.Challan();
        public frmGPRDressNew()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Copies the whole form into ObjInvoice. Header fields come first, then the charge and
        /// add/less totals, the item lines and finally the reference list, because the reference id
        /// is only known after Set_TransactionData runs. Any parse failure stops the method at that
        /// point and leaves ObjInvoice partly filled.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name  + "() ~   Start.");
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                // int.Parse on SelectedValue throws when a combo has no selection or a non-numeric
                // value; the catch below then reports it, and the remaining fields are not set.
                ObjInvoice.TaxTypeId__IM_TaxTypeId = int.Parse(cmbtaxtype.SelectedValue.ToString());
                ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = int.Parse(cmbInvType.SelectedValue.ToString());
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(cmbSales.SelectedValue.ToString());
                ObjInvoice.CustomerId__IM_CustId = alstcustomerNew.SelId;
                MasterLogString = MasterLogString + "Customer Id :" + alstcustomerNew.SelId.ToString() + " ,";
                MasterLogString = MasterLogString + "Customer Name :" + alstcustomerNew.SelText.ToString() + " ,";

                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // A blank or non-numeric invoice number throws a FormatException here, which ends
                // the method through the catch block.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                ObjInvoice.AddInStock__IM_AddInStock = txtSuffix1.Text.ToString();
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text.ToString();
                MasterLogString = MasterLogString + txtLrNo.Text.ToString() + " ,";
                ObjInvoice.Remarks3__IM_Remarks3 = cmbRegisterd.Text.ToString();
                if (chkReverseCharge.Checked)
                {
                    ObjInvoice.ReverseCharge__IM_ReverseCharge = "T";
                }
                else
                {
                    ObjInvoice.ReverseCharge__IM_ReverseCharge = "F";
                }
                if (chkReverseCharge.Checked)
                {
                    ObjInvoice.ReverseCharge__IM_ReverseCharge = "T";
                }
                else
                {
                    ObjInvoice.ReverseCharge__IM_ReverseCharge = "F";
                }
                ObjInvoice.CustRefNo__IM_CustRefNo = txtPurchaseInvNo.Text;
                // Only the exact text "Cash Purchase" gives "Cash"; any other text, including an
                // empty combo, is stored as "Credit".
                if (cmbCashCredit.Text == "Cash Purchase")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }
                
                ObjInvoice.ChallanId__IM_ChallanIds = strChallanId;
                ObjInvoice.PaymentRemarks__IM_PaymentRemarks = cmbVoucherType.Text.ToString();
                // Any address and GST number set here are replaced a few lines below by the values
                // read from the account record, so the account record's values are what the
                // invoice keeps.
                if (alstcustomerNew.SelectedItem != null)
                {
                    ObjInvoice.CustomerAdd__IM_CustAdd = alstcustomerNew.SelectedItem.AccDetails.PrintingAddress__AD_PrintingAddress;
                    ObjInvoice.GSTNo__IM_GSTNo = alstcustomerNew.SelectedItem.AccDetails.CGSTNo__AD_CGSTNo;
                }
                ABM6_Account.Account ObjAccount1 = new ABM6_Account.Account();
                // Loads the full account record for the selected customer id to take its printing
                // address and GST number.
                ObjAccount1 = Program.ObjAccountDL.Readaccount_detail(Convert.ToInt64(alstcustomerNew.SelId));

                ObjInvoice.CustomerAdd__IM_CustAdd = ObjAccount1.AccDetails.PrintingAddress__AD_PrintingAddress;
                ObjInvoice.GSTNo__IM_GSTNo = ObjAccount1.AccDetails.CGSTNo__AD_CGSTNo;
                // Only a new entry gets a creation time; ModifiedDate below is refreshed on every
                // call.
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                // Taking the Date part drops the time of day.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";
                // Goes through ToString and Convert.ToInt32, so the lookup's selected id must be
                // numeric text within the int range.
                ObjInvoice.HasteId__IM_HasteId = Convert.ToInt32(alstHaste.SelId.ToString());
                MasterLogString = MasterLogString + " Haste Id : "+ ObjInvoice.HasteId__IM_HasteId + " ,";
                ObjInvoice.HasteName = alstHaste.SelText.ToString();
                MasterLogString = MasterLogString + " Haste Name : " + ObjInvoice.HasteName + " ,";
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                MasterLogString = MasterLogString + txtBaleNo.Text.ToString() + " ,";
                // A blank bale count leaves the invoice's previous NoOfBale untouched.
                // Convert.ToInt16 throws on values outside -32768..32767 or non-numeric text.
                if (txtNoOfBales.Text.ToString() != "")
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

                // Commission percent and payment days are parsed only when the boxes hold text;
                // when they are empty, the earlier values on ObjInvoice remain.
                if (txtAgentComPer.Text != null && txtAgentComPer.Text.ToString() != "")
                {
                    ObjInvoice.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(txtAgentComPer.Text.ToString());
                }
                if (txtpymtdays.Text != null && txtpymtdays.Text.ToString() != "")
                {
                    ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                }

               
                ObjInvoice.TransportId__IM_TransportId = alstTransport.SelId;
                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                MasterLogString = MasterLogString + txtDeliveryAt.Text.ToString() + " ,";

                ObjInvoice.Note3__IM_Note3 = txtDocNo.Text.ToString();
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                // The marker text closes the master log line, which is written out a few lines
                // below before the totals are computed.
                MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";
                ObjInvoice.Remarks2__IM_Remarks2 = txtTranRemarks.Text;
                // Only the exact text "Rate" gives 'R'; every other value, including empty, is
                // stored as 'Q'.
                if (cmbComm.Text == "Rate")
                {
                    ObjInvoice.CommFlag__IM_CommFlag = 'R';
                }
                else
                {
                    ObjInvoice.CommFlag__IM_CommFlag = 'Q';
                }

                ObjInvoice.OtherRef__IM_OtherRef = txtRefNo.Text.ToString();
                // NetAmt takes ReceivedAmount as it stands before SetChargesAndTotal and
                // SetAddLess are called.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;
                Program.oGlobal.objLog.WriteLog(MasterLogString);
                SetChargesAndTotal();
                SetAddLess();
                // RefAmt is read after SetChargesAndTotal and SetAddLess have run, so it takes
                // GTaxable as those calls leave it.
                ObjInvoice.RefAmt__IM_RefAmt = ObjInvoice.GTaxable__IM_GTaxable;
                // A bill is open only while it exceeds the amount received. For example, a bill of
                // 1000 with 600 received gives "F", and 1000 with 1000 received gives "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }
               
                // Items from an earlier call are removed so that a second save does not duplicate
                // lines. Removing from the last index down keeps the remaining indexes valid
                // during the loop.
                int RowCnt = ObjInvoice.InvoiceItemDetail.Count;
                if (RowCnt > 0)
                {
                    for (int i = RowCnt - 1; i >= 0; i--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }

                }
                TransactionLogString = "frmGPRDressNew ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                // Columns 0, 1, 4, 5, 7, 10, 21, 23, 31 and 35 are read without a null check, so
                // an empty cell in any of them throws and ends the method through the catch block.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                   // Only rows whose column 10 holds "I" become invoice items; every other row in
                   // the grid is skipped.
                   if (dataGridView1[10, i].Value.ToString() == "I")
                   {
                       ABM6_Invoice.Defination.PurchaseTransaction TrnObject = new ABM6_Invoice.Defination.PurchaseTransaction();
                       TrnObject.SrNo__IT_SrNo = Int32.Parse(dataGridView1[0, i].Value.ToString());
                       TrnObject.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                       // the item's group, which the stock save reads to leave out the GST charges group's lines
                       long grpNo;
                       // TryParse leaves GroupNo at its default when the cell is empty or not a
                       // whole number, instead of throwing.
                       if (long.TryParse(Convert.ToString(dataGridView1[2, i].Value), out grpNo)) TrnObject.GroupNo = grpNo;
                       TrnObject.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                       TrnObject.ItemName = dataGridView1[5, i].Value.ToString();
                       if (dataGridView1[6, i].Value != null && dataGridView1[6, i].Value.ToString() != "")
                       {
                           TrnObject.ChallanId__IT_ChallanId = Convert.ToInt64(dataGridView1[6, i].Value.ToString());
                       }
                       TrnObject.Desc2__IT_Desc2 = dataGridView1[7, i].Value.ToString();
                       TrnObject.Desc3__IT_Desc3 = dataGridView1[21, i].Value.ToString();
                       TrnObject.Desc4__IT_Desc4 = dataGridView1[23, i].Value.ToString();
                       if (dataGridView1[24, i].Value != null && dataGridView1[24, i].Value.ToString() != "")
                       {
                           TrnObject.Godown__IT_Godown = dataGridView1[24, i].Value.ToString();
                       }

                       if (dataGridView1[28, i].Value  != null && dataGridView1[28, i].Value.ToString() != "")
                       {
                           TrnObject.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                       }
                       if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString() != "")
                       {
                       TrnObject.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                       }

                       if (dataGridView1[33, i].Value != null && dataGridView1[33, i].Value.ToString() != "")
                       {
                           TrnObject.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                       }
                        
                        // The rate type decides which quantity drives stock. With "M", stock
                        // follows metres and InvQty keeps the column 33 value. With any other
                        // type, both stock and invoice quantity are forced to pieces; for example
                        // Pcs 10 and Mtrs 45.5 with type "P" give StockQty 10 and InvQty 10.
                        TrnObject.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();
                           if (dataGridView1[34, i].Value != null && dataGridView1[34, i].Value.ToString() != "")
                           {
                               TrnObject.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                           }
                           if (TrnObject.RateType__IT_RateType == "M")
                           {
                               TrnObject.StockQty__IT_StockQty = TrnObject.Mtrs__IT_Mtrs;
                           }
                           else { TrnObject.StockQty__IT_StockQty = TrnObject.Pcs__IT_Pcs; TrnObject.InvQty__IT_InvQty = TrnObject.Pcs__IT_Pcs; }

                           // Total1 has no empty check, so a blank column 35 throws a
                           // FormatException.
                           TrnObject.Total1__IT_Total1 = Convert.ToDouble(dataGridView1[35, i].Value.ToString());

                           if (dataGridView1[12, i].Value != null && dataGridView1[12, i].Value.ToString() != "")
                           {
                               TrnObject.HSNId__IT_HSNId = long.Parse(dataGridView1[12, i].Value.ToString());
                           }
                           if (dataGridView1[40, i].Value != null && dataGridView1[40, i].Value.ToString() != "")
                           {
                               TrnObject.Remark4__IT_Remark4 = dataGridView1[40, i].Value.ToString();
                           }
                           if (dataGridView1[41, i].Value != null && dataGridView1[41, i].Value.ToString() != "")
                           {
                               TrnObject.DiscPer__IT_DisPer = Convert.ToDouble(dataGridView1[41, i].Value.ToString());
                           }
                           if (dataGridView1[42, i].Value != null && dataGridView1[42, i].Value.ToString() != "")
                           {
                               TrnObject.DisAmt__IT_DisAmt = Convert.ToDouble(dataGridView1[42, i].Value.ToString());
                           }

                           if (dataGridView1[45, i].Value != null && dataGridView1[45, i].Value.ToString() != "")
                           {
                               TrnObject.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(dataGridView1[45, i].Value.ToString());
                           }

                           if (dataGridView1[46, i].Value != null && dataGridView1[46, i].Value.ToString() != "")
                           {
                               TrnObject.CGSTPer__IT_CGSTPer = Convert.ToDouble(dataGridView1[46, i].Value.ToString());
                           }
                           if (dataGridView1[47, i].Value != null && dataGridView1[47, i].Value.ToString() != "")
                           {
                               TrnObject.CGSTAmt__IT_CGSTAmt = Convert.ToDouble(dataGridView1[47, i].Value.ToString());
                           }
                           if (dataGridView1[48, i].Value != null && dataGridView1[48, i].Value.ToString() != "")
                           {
                               TrnObject.SGSTPer__IT_SGSTPer = Convert.ToDouble(dataGridView1[48, i].Value.ToString());
                           }
                           if (dataGridView1[49, i].Value != null && dataGridView1[49, i].Value.ToString() != "")
                           {
                               TrnObject.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(dataGridView1[49, i].Value.ToString());
                           }

                           if (dataGridView1[50, i].Value != null && dataGridView1[50, i].Value.ToString() != "")
                           {
                               TrnObject.IGSTPer__IT_IGSTPer = Convert.ToDouble(dataGridView1[50, i].Value.ToString());
                           }
                           if (dataGridView1[51, i].Value != null && dataGridView1[51, i].Value.ToString() != "")
                           {
                               TrnObject.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(dataGridView1[51, i].Value.ToString());
                           }

                           if (dataGridView1[52, i].Value != null && dataGridView1[52, i].Value.ToString() != "")
                           {
                               TrnObject.TotalGST__IT_TotalGST = Convert.ToDouble(dataGridView1[52, i].Value.ToString());
                           }

                           // A positive IGST percent is taken as the whole GST rate. Otherwise the
                           // rate is the sum of the two split rates, so CGST 2.5 plus SGST 2.5
                           // gives 5.
                           if (TrnObject.IGSTPer__IT_IGSTPer > 0)
                           {
                               TrnObject.GSTPer__IT_GSTPer = TrnObject.IGSTPer__IT_IGSTPer;
                           }
                           else
                           { TrnObject.GSTPer__IT_GSTPer =
                               TrnObject.SGSTPer__IT_SGSTPer + TrnObject.CGSTPer__IT_CGSTPer;
                           }


                           if (dataGridView1[55, i].Value != null && dataGridView1[55, i].Value.ToString() != "")
                           {
                               TrnObject.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[55, i].Value.ToString());
                           }

                           // Column 56 must hold text that Convert.ToBoolean accepts, such as
                           // "True" or "False", and it is stored as "T" or "F". An empty cell
                           // leaves Extra2 unset.
                           if (dataGridView1[56, i].Value != null && dataGridView1[56, i].Value.ToString() != "")
                           {
                               if (Convert.ToBoolean(dataGridView1[56, i].Value.ToString()))
                               {
                                   TrnObject.Extra2__IT_Extra2 = "T";
                               }
                               else
                               {
                                   TrnObject.Extra2__IT_Extra2 = "F";
                               }
                           }
                        ObjInvoice.InvoiceItemDetail.Add(TrnObject);
                        // The log string keeps growing and is written after every item, so each
                        // entry repeats the text of the previous items.
                        TransactionLogString += " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                   }
                }
                // Must run before the next line, because Set_TransactionData is what sets RefId.
                Set_TransactionData();
                ObjInvoice.RefId__IM_RefId = RefId;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception ex)
            {
                // The exception is shown and logged but not rethrown, so the method returns
                // normally to its caller after a failure.
                LogMessage="Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name  + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
           
        }

        /// <summary>
        /// Builds one referenceM per bill row in DataGridView2 that carries a positive amount in
        /// column 11. It also sets RefId to the reference id of the last such row for
        /// Set_DataObject to use.
        /// </summary>
        public void Set_TransactionData()
        {
            try
            {
                // Starts from an empty list so that repeated calls do not pile up references.
                ObjreferenceMLst.Clear();
                int j = DataGridView2.Rows.Count;
                // Starts at index 3 and stops before the last row, so the first three rows and the
                // final row are never read.
                for (int i = 3; i < j - 1; i++)
                {
                    // Only rows marked "P" in column 0 are considered; a null in that cell throws
                    // and ends the scan through the catch block.
                    if (DataGridView2[0, i].Value.ToString() == "P")
                    {
                        double cd = 0;
                        if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "")
                        {
                            cd = Convert.ToDouble(DataGridView2[11, i].Value.ToString());
                        }

                        // A zero, negative or blank column 11 value skips the row, so no reference
                        // is recorded for it.
                        if (cd > 0)
                        {
                            referenceM ObjreferenceM = new referenceM(Program.MyCmp2, Program.oGlobal);
                            referenceT ObjreferenceT = new referenceT(Program.MyCmp2, Program.oGlobal);
                            ObjreferenceM.Type__R_Type = "PR";
                            ObjreferenceM.RefId__R_RefId = Convert.ToInt64(DataGridView2[2, i].Value.ToString());
                            // Overwritten for each qualifying row, so after the loop RefId holds
                            // the id of the last one.
                            RefId = ObjreferenceM.RefId__R_RefId;
                            ObjreferenceM.RefType__R_RefType = DataGridView2[3, i].Value.ToString();
                            ObjreferenceM.MacId__R_MacId = Program.oGlobal.MacId;
                            // Numbers references relative to the first scanned row, so row index 3
                            // gets RecId 1, index 4 gets 2, and so on.
                            ObjreferenceM.RecId__R_RecId = i - 2;
                            ObjreferenceM.UserId__R_UserId = Program.UserId;
                            ObjreferenceM.Year__R_Year = Program.CurrentYear;
                            ObjreferenceM.InvoiceNo = DataGridView2[4, i].Value.ToString();
                            ObjreferenceM.No__R_No = txtInvoiceNo.Text.ToString();

                            ObjreferenceM.Date__R_Date = dtpDate.Value.Date;
                            ObjreferenceM.AccId__R_AccId = alstcustomerNew.SelId;
                            // Column 19 is parsed without an empty check; a blank cell throws, and
                            // the references already added stay in the list.
                            ObjreferenceM.Amount__R_Amt = Convert.ToDouble(DataGridView2[19, i].Value.ToString());
                            ObjreferenceM.AmtInWords__R_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjreferenceM.Amount__R_Amt, "");
                            ObjreferenceM.Sign__R_Sign = 'D';
                            ObjreferenceM.Flag__R_Flag = "PR";

                            // x is the sum of column 9 and column 19, left at 0 unless both cells
                            // have text. For example, 3000 and 2000 give 5000.
                            double x = 0;
                            if (DataGridView2[9, i].Value != null && DataGridView2[9, i].Value.ToString() != "")
                            {
                                if (DataGridView2[19, i].Value != null && DataGridView2[19, i].Value.ToString() != "")
                                {

                                    x = Convert.ToDouble(DataGridView2[9, i].Value.ToString()) + Convert.ToDouble(DataGridView2[19, i].Value.ToString());
                                }
                            }

                            // The reference counts as cleared only when column 8 equals x exactly.
                            // For example, 5000 against 3000 + 2000 gives "T", and 5000 against
                            // 3000 + 1500 gives "F". When column 9 is blank, x stays 0, so only a
                            // column 8 value of 0 gives "T".
                            if (DataGridView2[8, i].Value != null && DataGridView2[19, i].Value != null)
                            {
                                if (Convert.ToDouble(DataGridView2[8, i].Value.ToString()) == x)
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

                            // Passed by reference along with the grid row index, and the object is
                            // added to the list only after this call returns.
                            Set_reference_transactionData(ref ObjreferenceM, i);
                            ObjreferenceMLst.Add(ObjreferenceM);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // As in Set_DataObject, the error is shown and logged without rethrowing, so
                // Set_DataObject carries on to set RefId with whatever value it then holds.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Designer-declared controls of the form; Set_DataObject and Set_TransactionData read
        /// their values directly.
        /// </summary>
        private ComboBox cmbSales;
        private Button btnCancel;
        private Button btnSave;
        private Panel pnlHeader;
        private Label lblHeader;
        private GroupBox gbWork;
        /// <summary>
        /// Item grid read by Set_DataObject by column index, where column 10 marks item rows.
        /// </summary>
        private DataGridView dataGridView1;
        private TextBox txtRemarks;
        private DateTimePicker dtpChallanDate;
        private DateTimePicker dtpLrDate;
        private DateTimePicker dtpDate;
        private TextBox txtChallanNo;
        private TextBox txtLrNo;
        private TextBox txtInvNo;
        private TextBox txtInvoiceNo;
        private TextBox txtSuffix;
        private TextBox txtPrefix;
        private Label label11;
        private Label label10;
        private Label label9;
        private Label label8;
        private Label label7;
        private Label label6;
        private Label label5;
        private Label label4;
        private Label label3;
        private Label label2;
        private Label label1;
        private Panel pnlFooter;
        private GroupBox gbMain;
        private TextBox txtNoOfBales;
        private Label label19;
        private TextBox txtBaleNo;
        private Label label18;
        private Label label21;
        private TextBox txtDeliveryAt;
        private TextBox txtTransport;
        private Label label23;
        private Label label24;
        private ComboBox cmbCashCredit;
        private GroupBox groupBox1;
        private TextBox txtTrnasBaleNo;
        private Label label36;
        private Label label25;
        private TextBox txtDesign;
        private TextBox txtRate;
        private Label label16;
        private TextBox txtPcs;
        private Label label15;
        private Label label22;
        private Label lblDesign;
        private Label label12;
        private Button btnAdd;
        private TextBox txtItemRemarks;
        private ComboBox cmbGroup;
        private Label label14;
        private TextBox txtpymtdays;
        private Label label13;
        private Label label26;
        private ObbeNix.ObbeNixGrid alstcustomerNew;
        private ObbeNix.WeldanoItemListGrid weldanoItemListGrid1;
        private ObbeNix.WeldanoItemListGrid alstItem;
        private Label label43;
        private TextBox txtAgentComPer;
        private DateTimePicker dtpOrderDate;
        private TextBox txtOrderNo;
        private Label label28;
        private Label label29;
        private ObbeNix.ObbeNixGrid alstAgent;
        private ObbeNix.ObbeNixGrid alstHaste;
        private Label label37;
        private TextBox txtTaxableAmt;
        private TextBox txtDiscAmt;
        private Label label34;
        private TextBox txtDiscper;
        private Label label35;
        private Label label46;
        private Label label45;
        private TextBox txtsgstAmt;
        private Label lbltaxPer;
        private TextBox txtcgstAmt;
        private TextBox txtsgstper;
        private Label lblVatPer;
        private TextBox txtcgstper;
        private Label label30;
        private TextBox txtigstAmt;
        private Label label31;
        private TextBox txtIgstPer;
        private TextBox txtNetAmt;
        private Label label33;
        private TextBox txtTotal1;
        private Label label32;
        private TextBox txtTotalGST;
        private Label label39;
        private Label label38;
        private ComboBox cmbUnit;
        private ObbeNix.ObbeNixHSN alstHSNCode;
        private ComboBox cmbInvType;
        private ComboBox cmbtaxtype;
        private ComboBox cmbPCSMtrs;
        private Label label40;
        private Label label42;
        private TextBox txtMtrs;
        private TextBox txtGStateCode;
        private Label label44;
        private TextBox txtTranRemarks;
        private Label label20;
        private ComboBox cmbComm;
        private TextBox txtPurchaseInvNo;
        private Label label17;
        private Label label52;
        private ComboBox cmbRegisterd;
        private CheckBox chkReverseCharge;
        private Panel panel1;
        /// <summary>
        /// Bill reference grid read by Set_TransactionData by column index, where column 0 marks
        /// the rows to consider.
        /// </summary>
        private DataGridView DataGridView2;
        private TextBox txtRecAmt;
        private TextBox txtP;
        private TextBox txtTotal;
        private TextBox txtDocNo;
        private Label label27;
        private TextBox txtSuffix1;
        private TextBox txtRefNo;
        private Label label47;
        private Label label48;
        private ComboBox cmbtcs;
        private Label lblCustomerTurnover;
        private Label label41;
        private ComboBox cmbVoucherType;
        private ComboBox cmbGoDown;
        private Label lblGodown;
        private ObbeNix.ObbeNixGrid alstTransport;
        private Label label49;
        /// <summary>
        /// Container for the form's designer-created components, left null until components are
        /// added to it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
      
    }
}
