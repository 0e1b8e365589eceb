/*
 * Collects an invoice typed into this Windows form into one shared Invoice object, and loads saved
 * invoice items back into the form's item grid. Set_DataObject copies the header controls into
 * ObjInvoice and appends the values to MasterLogString. It then calls SetChargesAndTotal and
 * derives the clearing status. Last, it rebuilds ObjInvoice.InvoiceItemDetail from every grid row
 * marked "I" in column 10. Fillgv reads stored transactions for an invoice id and writes them into
 * dataGridView1 under the same column indexes that Set_DataObject reads back, so the two methods
 * must agree on the column layout. Both methods catch any exception, show it in a message box and
 * write it to the exception log, so callers see no exception.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_Invoice;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using Weldano;
using IxveRix.DataLayer;
using IxveRix.Defination;

using ClassLibrary1;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoicePrirotorNew : Form
    {
        /// <summary>
        /// Holds the text of the last caught error. Each catch block builds it, shows it and writes
        /// it to the exception log.
        /// </summary>
        string LogMessage;
        public String Flag = "N";
      
        public string SFlag = "F";
        /// <summary>
        /// Set_DataObject sets the invoice entry date only while this is "New". With any other
        /// value the entry date already in ObjInvoice is kept and only the modified date changes.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Fillgv sets this back to false before it loads rows.
        /// </summary>
        private bool blnGridChanged = false;
        public int IntRow;
        public long GvId;
        public int GrpId;
        public Int32 DesginId;
        /// <summary>
        /// Set_DataObject copies this text unchanged into the invoice's challan id list. With the
        /// default empty string, the invoice carries no challan ids.
        /// </summary>
        public string strChallanId = "";
        public string DirectFlag = "F";
        public int SelectedChallanNo = 0;
        public string EditDirectFlag = "F";
        double Discount = 0;
        double ClosingBal = 0;
        double CreaditLimit = 0;
        /// <summary>
        /// Set_DataObject appends header values to MasterLogString on each call, with no reset, and
        /// writes the whole string to the log. TransactionLogString restarts at the beginning of
        /// the item loop and grows with each item row.
        /// </summary>
        public string MasterLogString = "", TransactionLogString = "";
        private double ClosingStock = 0;

        private System.Windows.Forms.ComboBox cmbSales;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.TextBox txtRemarks;
        private System.Windows.Forms.DateTimePicker dtpChallanDate;
        private System.Windows.Forms.DateTimePicker dtpLrDate;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.TextBox txtChallanNo;
        private System.Windows.Forms.TextBox txtLrNo;
        private System.Windows.Forms.TextBox txtInvNo;
        private System.Windows.Forms.TextBox txtInvoiceNo;
        private System.Windows.Forms.TextBox txtSuffix;
        private System.Windows.Forms.TextBox txtPrefix;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox txtDeliveryAt;
        private System.Windows.Forms.TextBox txtTransport;
        private System.Windows.Forms.CheckBox chkPrintPreview;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox txtTotal;
        private System.Windows.Forms.TextBox txtP;
        private System.Windows.Forms.ComboBox cmbCashCredit;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtTrnasBaleNo;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox txtRate;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtPcs;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.TextBox txtItemRemarks;
        private System.Windows.Forms.ComboBox cmbGroup;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtpymtdays;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.ComboBox cmbratelist;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label27;
        private ObbeNix.ObbeNixGrid alstcustomerNew;
        private ObbeNix.WeldanoItemListGrid weldanoItemListGrid1;
        private ObbeNix.WeldanoItemListGrid alstItem;
        private System.Windows.Forms.Label lblRcvd;
        private System.Windows.Forms.TextBox txtRcvdAmt;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.TextBox txtAgentComPer;
        private System.Windows.Forms.DateTimePicker dtpOrderDate;
        private System.Windows.Forms.TextBox txtOrderNo;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label29;
        private ObbeNix.ObbeNixGrid alstAgent;
        private ObbeNix.ObbeNixGrid alstHaste;
        private System.Windows.Forms.TextBox txtDeliveryBy;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.CheckBox ChkWithAddress;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.TextBox txtTaxableAmt;
        private System.Windows.Forms.TextBox txtDiscAmt;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.TextBox txtDiscper;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.TextBox txtsgstAmt;
        private System.Windows.Forms.Label lbltaxPer;
        private System.Windows.Forms.TextBox txtcgstAmt;
        private System.Windows.Forms.TextBox txtsgstper;
        private System.Windows.Forms.Label lblVatPer;
        private System.Windows.Forms.TextBox txtcgstper;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.TextBox txtigstAmt;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.TextBox txtIgstPer;
        private System.Windows.Forms.TextBox txtNetAmt;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.TextBox txtTotal1;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.TextBox txtTotalGST;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.ComboBox cmbUnit;
        private ObbeNix.ObbeNixHSN alstHSNCode;
        private System.Windows.Forms.ComboBox cmbInvType;
        private System.Windows.Forms.ComboBox cmbtaxtype;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.ComboBox cmbPCSMtrs;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.TextBox txtMtrs;
        private System.Windows.Forms.TextBox txtGStateCode;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.TextBox txtTranRemarks;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.ComboBox cmbRegisterd;
        private System.Windows.Forms.CheckBox chkIsIGST;
        private ObbeNix.ObbeNixGrid alstTransport;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.TextBox txtEwayBillNo;
        private System.Windows.Forms.TextBox txtNoOfBales;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtBaleNo;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.TextBox txtStockQty;
        private System.Windows.Forms.ComboBox cmbLotNo;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.TextBox txtStrInvNo;
        private System.Windows.Forms.Label label21;
        private System.ComponentModel.IContainer components = null;

        #region Object
        ABM6_Account.baseAccount ObjAccount = new ABM6_Account.baseAccount();
       
        /// <summary>
        /// The one invoice object that Set_DataObject fills and callers then use. Its header fields
        /// are overwritten on every call, and its item list is emptied and rebuilt.
        /// </summary>
        ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        ABM6_Challan.DataLayer.ChallanDL ObjChallanDL = new ABM6_Challan.DataLayer.ChallanDL(Program.MyCmp2, Program.oGlobal);
        ABM6_Challan.Defination.Challan ObjOrder = new ABM6_Challan.Defination.Challan();

        #endregion

        public frmGInvoicePrirotorNew()
        {
            InitializeComponent();
        }

        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // An empty customer text ends the method before any field of ObjInvoice changes.
                // The method returns void, so a caller cannot tell this early return from a
                // completed fill.
                if (alstcustomerNew.SelText == "")
                {
                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstcustomerNew.Focus();
                    return;
                }

                // The entry date is stamped only for a new invoice. The same check runs again
                // further down and gives the same result.
                if (this.SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }

                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                // A combo with no selection, or with a value that is not numeric, throws here. The
                // catch block reports the error and leaves ObjInvoice only partly filled.
                ObjInvoice.TaxTypeId__IM_TaxTypeId = int.Parse(cmbtaxtype.SelectedValue.ToString());
                ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = int.Parse(cmbInvType.SelectedValue.ToString());
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(cmbSales.SelectedValue.ToString());
                // The transport id is cast to long here and assigned again near the end of the
                // method with the same value.
                ObjInvoice.TransportId__IM_TransportId = (long)alstTransport.SelId;
                // The rate list combo must hold AmisysItem entries with one selected. A null
                // selection throws here.
                ObjInvoice.RateListId__IM_RateListId = ((Weldano.AmisysItem)cmbratelist.SelectedItem).Value;

                ObjInvoice.CustomerId__IM_CustId = alstcustomerNew.SelId;
                MasterLogString += "Customer Id :" + alstcustomerNew.SelId.ToString() + " ,";
                MasterLogString += "Customer Name :" + alstcustomerNew.SelText.ToString() + " ,";
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // An empty or non-numeric invoice number throws a FormatException. The error is
                // caught below, and the item list is then not rebuilt.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterLogString += txtInvNo.Text.ToString() + " ,";
                ObjInvoice.StrInvNo__IM_StrInvNo = txtStrInvNo.Text.ToString();
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString += txtInvoiceNo.Text.ToString() + " ,";
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString += txtChallanNo.Text.ToString() + " ,";
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text.ToString();
                MasterLogString += txtLrNo.Text.ToString() + " ,";


                // Only the exact text "Cash Sale" gives "Cash". Any other text, including an empty
                // combo, gives "Credit".
                if (cmbCashCredit.Text == "Cash Sale")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }
                ObjInvoice.ChallanId__IM_ChallanIds = strChallanId;
                // The address and GST number taken from the selected grid item are overwritten a
                // few lines below by the account record read from the data layer. The stored
                // values therefore come from Readaccount_detail.
                if (alstcustomerNew.SelectedItem !=null)
                {
                    ObjInvoice.CustomerAdd__IM_CustAdd = alstcustomerNew.SelectedItem.AccDetails.PrintingAddress__AD_PrintingAddress;
                    ObjInvoice.GSTNo__IM_GSTNo = alstcustomerNew.SelectedItem.AccDetails.CGSTNo__AD_CGSTNo;
                }

                ABM6_Account.Account objAcc = new ABM6_Account.Account();
                // Reads the account by the selected customer id, converted to Int64. The invoice's
                // printing address and GST number come from this record.
                objAcc = Program.ObjAccountDL.Readaccount_detail(Convert.ToInt64(alstcustomerNew.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = objAcc.AccDetails.PrintingAddress__AD_PrintingAddress;
                ObjInvoice.GSTNo__IM_GSTNo = objAcc.AccDetails.CGSTNo__AD_CGSTNo;
                MasterLogString += ObjInvoice.CustomerAdd__IM_CustAdd + " ,";

                if (this.SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }

                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                // Taking the date part drops the time of day, independent of the current culture.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString += ObjInvoice.Date__IM_Date.ToString() + " ,";
                // The agent id goes through its string form and then into an Int32. A value that
                // does not fit in 32 bits would throw here.
                ObjInvoice.HasteId__IM_HasteId = System.Convert.ToInt32(alstHaste.SelId.ToString());
                MasterLogString += " Haste Id : " + ObjInvoice.HasteId__IM_HasteId + " ,";
                ObjInvoice.HasteName = alstHaste.SelText.ToString();
                MasterLogString += " Haste Name : " + ObjInvoice.HasteName + " ,";
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                MasterLogString += txtBaleNo.Text.ToString() + " ,";
                // The bale count is set only when the box has text. Convert.ToInt16 accepts -32768
                // to 32767; for example, 40000 throws an OverflowException, which the catch block
                // reports.
                if (txtNoOfBales.Text.ToString() != "")
                {
                    ObjInvoice.NoOFBale__IM_NoOfBale = Convert.ToInt16(txtNoOfBales.Text.ToString());
                    MasterLogString += txtNoOfBales.Text.ToString() + " ,";
                }
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                MasterLogString += ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";
                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                MasterLogString += dtpLrDate.Value.ToString() + " ,";

                ObjInvoice.OrderDate__IM_OrderDate = dtpOrderDate.Value.Date;
                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                MasterLogString += alstAgent.SelId.ToString() + " ,";

                // When the box is empty, the commission and payment-day fields keep whatever
                // ObjInvoice already held, so values from an earlier fill can remain.
                if (txtAgentComPer.Text != null && txtAgentComPer.Text.ToString() != "")
                {
                    ObjInvoice.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(txtAgentComPer.Text.ToString());
                }
                ObjInvoice.DeliverdBy__IM_DeliverdBy = txtDeliveryBy.Text.ToString();

                if (txtpymtdays.Text != null && txtpymtdays.Text.ToString() != "")
                {
                    ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                }
                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                MasterLogString += txtTransport.Text.ToString() + " ,";
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                MasterLogString += txtDeliveryAt.Text.ToString() + " ,";
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterLogString += txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";
                ObjInvoice.Remarks2__IM_Remarks2 = txtTranRemarks.Text.ToString();
                // The text of the registered combo is stored in the third remarks field.
                ObjInvoice.Remarks3__IM_Remarks3 = cmbRegisterd.Text.ToString();
                ObjInvoice.IsExportIGST__IM_IsExportIGST = chkIsIGST.Checked;
                // Transport mode and vehicle type are always written as these fixed strings,
                // whatever the form shows.
                ObjInvoice.TransMode__IM_TransMode = "Road";
                ObjInvoice.vehicleType__IM_vehicleType = "Regular";
                ObjInvoice.TransportId__IM_TransportId = (long)alstTransport.SelId;
                // The net amount is copied from ReceivedAmount as it stands before
                // SetChargesAndTotal runs below.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;
                ObjInvoice.EwayBillNo__IM_EwayBillNo = txtEwayBillNo.Text.ToString();
                Program.oGlobal.objLog.WriteLog(MasterLogString);
                // SetChargesAndTotal runs after all header fields are set. RefAmt is copied from
                // GTaxable only after this call, so it takes the value present once the call
                // returns.
                SetChargesAndTotal();
                ObjInvoice.RefAmt__IM_RefAmt = ObjInvoice.GTaxable__IM_GTaxable;
                // Resets the header discount percent to 0. Each item row with a positive discount
                // then overwrites it, so the last such row wins. For rows with 5, 0 and 3 percent,
                // the header ends at 3; with no discounted rows it stays 0.
                ObjInvoice.DiscPer__IM_DiscPer = 0;
                // The invoice is uncleared ("F") only when the bill amount is greater than the
                // received amount. For a bill of 1000, receiving 1000 gives "T" and receiving 999
                // gives "F".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }


                // Empties the item list from the last index to the first, so each removal leaves
                // the remaining indexes valid. Without this, items from an earlier call would stay
                // and be added again.
                int i = ObjInvoice.InvoiceItemDetail.Count;
                if (i > 0)
                {
                    for (int j = i - 1; j >= 0; j--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[j]);
                    }
                }

                TransactionLogString = "frmGInvoicePrirotorNew ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                // Walks every grid row. Only rows whose column 10 holds "I" become invoice items;
                // Fillgv sets that marker on each row it loads.
                for (int i1 = 0; i1 < dataGridView1.Rows.Count; i1++)
                {
                    // Columns 10, 0, 1, 4, 5, 7, 21, 23, 31 and 35 are read with no null check. A
                    // null cell in any of them throws, the catch block reports it, and the item
                    // list stays cut off at the rows added so far.
                    if (dataGridView1[10, i1].Value.ToString() == "I")
                    {
                        ABM6_Invoice.Defination.InvoiceTransaction objT = new ABM6_Invoice.Defination.InvoiceTransaction();

                        objT.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i1].Value.ToString());
                        // Column 1 becomes the item's Id. Fillgv writes the invoice id into this
                        // column for every loaded row.
                        objT.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i1].Value.ToString());
                        objT.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i1].Value.ToString());
                        objT.ItemName = dataGridView1[5, i1].Value.ToString();
                        // Optional numeric columns are parsed only when non-empty. Otherwise the
                        // new transaction keeps its default value for that field.
                        if (dataGridView1[6, i1].Value != null && dataGridView1[6, i1].Value.ToString() != "")
                        {
                            objT.ChallanId__IT_ChallanId = Convert.ToInt64(dataGridView1[6, i1].Value.ToString());
                        }

                        objT.Desc2__IT_Desc2 = dataGridView1[7, i1].Value.ToString();
                        objT.Desc3__IT_Desc3 = dataGridView1[21, i1].Value.ToString();
                        objT.Desc4__IT_Desc4 = dataGridView1[23, i1].Value.ToString();
                        if (dataGridView1[28, i1].Value != null && dataGridView1[28, i1].Value.ToString() != "")
                        {
                            objT.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i1].Value.ToString());
                        }
                        if (dataGridView1[29, i1].Value != null && dataGridView1[29, i1].Value.ToString() != "")
                        {
                            objT.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, i1].Value.ToString());
                        }
                        if (dataGridView1[33, i1].Value != null && dataGridView1[33, i1].Value.ToString() != "")
                        {
                            objT.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, i1].Value.ToString());
                        }
                        objT.RateType__IT_RateType = dataGridView1[31, i1].Value.ToString();
                        if (dataGridView1[34, i1].Value != null && dataGridView1[34, i1].Value.ToString() != "")
                        {
                            objT.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i1].Value.ToString());
                        }
                        objT.Total1__IT_Total1 = Convert.ToDouble(dataGridView1[35, i1].Value.ToString());

                        // Column 12 holds the HSN id, which Fillgv fills from the stored
                        // transaction. Column 11 holds the HSN code for display and is not read
                        // back.
                        if (dataGridView1[12, i1].Value != null && dataGridView1[12, i1].Value.ToString() != "")
                        {
                            objT.HSNId__IT_HSNId = long.Parse(dataGridView1[12, i1].Value.ToString());
                        }

                        

                        if (dataGridView1[40, i1].Value != null && dataGridView1[40, i1].Value.ToString() != "")
                        {
                            objT.Remark4__IT_Remark4 = dataGridView1[40, i1].Value.ToString();
                        }
                        if (dataGridView1[41, i1].Value != null && dataGridView1[41, i1].Value.ToString() != "")
                        {
                            objT.DiscPer__IT_DisPer = Convert.ToDouble(dataGridView1[41, i1].Value.ToString());
                        }
                        // A row discount above zero overwrites the header discount percent that
                        // was reset to 0 before the loop.
                        if (objT.DiscPer__IT_DisPer > 0)
                        {
                            ObjInvoice.DiscPer__IM_DiscPer = objT.DiscPer__IT_DisPer;
                        }
                        if (dataGridView1[42, i1].Value != null && dataGridView1[42, i1].Value.ToString() != "")
                        {
                            objT.DisAmt__IT_DisAmt = Convert.ToDouble(dataGridView1[42, i1].Value.ToString());
                        }


                        if (dataGridView1[45, i1].Value != null && dataGridView1[45, i1].Value.ToString() != "")
                        {
                            objT.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(dataGridView1[45, i1].Value.ToString());
                        }
                        if (dataGridView1[46, i1].Value != null && dataGridView1[46, i1].Value.ToString() != "")
                        {
                            objT.CGSTPer__IT_CGSTPer = Convert.ToDouble(dataGridView1[46, i1].Value.ToString());
                        }
                        if (dataGridView1[47, i1].Value != null && dataGridView1[47, i1].Value.ToString() != "")
                        {
                            objT.CGSTAmt__IT_CGSTAmt = Convert.ToDouble(dataGridView1[47, i1].Value.ToString());
                        }
                        if (dataGridView1[48, i1].Value != null && dataGridView1[48, i1].Value.ToString() != "")
                        {
                            objT.SGSTPer__IT_SGSTPer = Convert.ToDouble(dataGridView1[48, i1].Value.ToString());
                        }
                        if (dataGridView1[49, i1].Value != null && dataGridView1[49, i1].Value.ToString() != "")
                        {
                            objT.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(dataGridView1[49, i1].Value.ToString());
                        }
                        if (dataGridView1[50, i1].Value != null && dataGridView1[50, i1].Value.ToString() != "")
                        {
                            objT.IGSTPer__IT_IGSTPer = Convert.ToDouble(dataGridView1[50, i1].Value.ToString());
                        }
                        if (dataGridView1[51, i1].Value != null && dataGridView1[51, i1].Value.ToString() != "")
                        {
                            objT.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(dataGridView1[51, i1].Value.ToString());
                        }
                        if (dataGridView1[52, i1].Value != null && dataGridView1[52, i1].Value.ToString() != "")
                        {
                            objT.TotalGST__IT_TotalGST = Convert.ToDouble(dataGridView1[52, i1].Value.ToString());
                        }
                        // A positive IGST percent becomes the row's GST percent. Otherwise the
                        // row's GST percent is CGST plus SGST; for example, 2.5 and 2.5 give 5.
                        if (objT.IGSTPer__IT_IGSTPer > 0)
                        {
                            objT.GSTPer__IT_GSTPer = objT.IGSTPer__IT_IGSTPer;
                        }
                        else
                        {
                            objT.GSTPer__IT_GSTPer = objT.SGSTPer__IT_SGSTPer + objT.CGSTPer__IT_CGSTPer;
                        }
                        if (dataGridView1[55, i1].Value != null && dataGridView1[55, i1].Value.ToString() != "")
                        {
                            objT.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[55, i1].Value.ToString());
                        }
                        // Every item takes the export IGST flag from the form's check box, not
                        // from the grid.
                        objT.IsExportIGST__IT_IsExportIGST = chkIsIGST.Checked;
                        ObjInvoice.InvoiceItemDetail.Add(objT);
                        // The marker is appended for each item, and the whole growing string is
                        // logged each time. After three items, the third log entry holds the start
                        // text followed by three end markers.
                        TransactionLogString += " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (System.Exception e1)
            {
                // Errors are reported and swallowed here. A caller that goes on to save after this
                // method returns may be working with a partly filled ObjInvoice.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e1.Message + " Source : " + e1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Loads the stored transactions for invoice Id into the grid. Column 10 is marked "I" and
        /// columns 1 and 12 are filled, so Set_DataObject can read the rows back unchanged.
        /// </summary>
        public void Fillgv(Int64 Id,ABM6_Invoice.Defination.Invoice objI)
        {
            try
            {
                List<ABM6_Invoice.Defination.InvoiceTransaction> lstTr = new List<ABM6_Invoice.Defination.InvoiceTransaction>();
                // Reads the transactions for this invoice id through the shared invoice data
                // layer. The second argument is passed as 0.
                lstTr = Program.ObjInvoiceDL.Read_TransactionNew(Id,0);
                blnGridChanged = false;
                for (int i = 0; i < lstTr.Count; i++)
                {
                    // Inserts one row at index i + 1, so row 0 stays above the loaded items. Index
                    // 1 must not exceed the current row count, so the grid must already hold at
                    // least one row. Rows already in the grid stay in place and shift down below
                    // the inserted ones. With three transactions, rows 1 to 3 get serial numbers 1
                    // to 3.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;
                    // Column 1 receives the invoice id, not a per-item id. Set_DataObject later
                    // reads this column into each item's Id field.
                    dataGridView1[1, i + 1].Value = Id;  
                    // Group number and group name, in columns 2 and 3, are shown only.
                    // Set_DataObject does not read them back.
                    dataGridView1[2, i + 1].Value = lstTr[i].GroupNo;
                    dataGridView1[3, i + 1].Value = lstTr[i].GrpName;
                    dataGridView1[4, i + 1].Value = lstTr[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = lstTr[i].ItemName.ToString();
                    dataGridView1[6, i + 1].Value = lstTr[i].ChallanId__IT_ChallanId.ToString();
                    // The "I" marker is what lets Set_DataObject turn this row into an invoice
                    // item again.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[7, i + 1].Value = lstTr[i].Desc2__IT_Desc2;
                    dataGridView1[21, i + 1].Value = lstTr[i].Desc3__IT_Desc3;
                    dataGridView1[23, i + 1].Value = lstTr[i].Desc4__IT_Desc4;
                    dataGridView1[31, i + 1].Value = lstTr[i].RateType__IT_RateType.ToString();
                    // Quantity, pieces and metres are stored as doubles, while most other cells
                    // hold strings. Set_DataObject converts every cell back through ToString and a
                    // number conversion, so both forms read back the same way.
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(lstTr[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(lstTr[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(lstTr[i].Mtrs__IT_Mtrs.ToString());
                    // Stock quantity goes into column 32, which Set_DataObject does not read.
                    dataGridView1[32, i + 1].Value = lstTr[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, i + 1].Value = lstTr[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = lstTr[i].Total1__IT_Total1.ToString();
                    dataGridView1[11, i + 1].Value = lstTr[i].HSNCode;
                    dataGridView1[12, i + 1].Value = lstTr[i].HSNId__IT_HSNId;
                    // Calling ToString on Remark4 throws if the stored remark is null. The catch
                    // block then reports the error, and the rows inserted before that point stay
                    // in the grid.
                    dataGridView1[40, i + 1].Value = lstTr[i].Remark4__IT_Remark4.ToString();
                    dataGridView1[41, i + 1].Value = lstTr[i].DiscPer__IT_DisPer.ToString();
                    dataGridView1[42, i + 1].Value = lstTr[i].DisAmt__IT_DisAmt.ToString();

                    // The tax columns 45 to 52 and the subtotal column 55 mirror the indexes
                    // Set_DataObject parses. Changing a column position here requires the same
                    // change there.
                    dataGridView1[45, i + 1].Value =lstTr[i].TaxablAmt__IT_TaxablAmt .ToString();
                    dataGridView1[46, i + 1].Value =lstTr[i].CGSTPer__IT_CGSTPer .ToString();
                    dataGridView1[47, i + 1].Value =lstTr[i].CGSTAmt__IT_CGSTAmt .ToString();
                    dataGridView1[48, i + 1].Value =lstTr[i].SGSTPer__IT_SGSTPer.ToString();
                    dataGridView1[49, i + 1].Value =lstTr[i].SGSTAmt__IT_SGSTAmt.ToString();
                    dataGridView1[50, i + 1].Value =lstTr[i].IGSTPer__IT_IGSTPer .ToString();
                    dataGridView1[51, i + 1].Value =lstTr[i].IGSTAmt__IT_IGSTAmt .ToString();
                    dataGridView1[52, i + 1].Value =lstTr[i].TotalGST__IT_TotalGST .ToString();
                    dataGridView1[55, i + 1].Value = lstTr[i].SubTotal__IT_SubTotal.ToString();
                }
            }
            catch (System.Exception e1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e1.Message + " Source : " + e1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
