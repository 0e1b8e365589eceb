/*
 * Moves a GST sales challan between a Windows form and a Challan object, in both directions.
 * Set_DataObject copies the header controls, the chosen customer's account details and every item
 * row of dataGridView1 onto the shared ObjInvoice field. It then runs SetChargesAndTotal and
 * SetAddLess and works out the cleared flag and the GST totals for each line. Fillgv goes the
 * other way: it reads saved transaction rows through ObjChallanPDL and writes them into the same
 * grid column positions that Set_DataObject later reads, so the two methods must keep one column
 * map. SaveFlag ("New" or "Edit") decides whether the entry date is stamped and whether row Ids
 * are carried onto items.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using ABM6_Account;
using ObbeNix;
using ABM6_Challan;
using ABM6_Challan.Defination;
using ABM6_Challan.DataLayer;
using ABM_6.Forms.Order;
using IxveRix.DataLayer;

using Microsoft.Office.Interop.Excel;

using System.Data.SqlClient;
using System.Net.NetworkInformation;
using IxveRix.Defination;
using ABM6_Item;

namespace ABM_6.Forms.Challan
{
    public partial class frmSalesChallanGSTNew : Form
    {
        public int IntRow = 0;
        public long GvId = 0;
        public int GrpId = 0;
        public int DesginId = 0;
        private bool blnDateWiseNumber = false;
        private String LogMessage;
        public string Flag = "N";
        public string EntryNumberFlag = "F";
        public string SFlag = "F";
        /// <summary>
        /// Set_DataObject compares this with "New" and "Edit". "New" stamps EntryDate and "Edit"
        /// copies grid column 1 into each item's Id. Any other value does neither.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Fillgv clears this before it inserts the loaded rows.
        /// </summary>
        private bool blnGridChanged = false;
        public string strChallanId = "";
        public string DirectFlag = "F";
        public int SelectedChallanNo = 0;
        public String EditDirectFlag = "F";
        Double Discount = 0;
        Double ClosingBal = 0;
        Double CreaditLimit = 0;
        /// <summary>
        /// Set_DataObject appends header values to this, each followed by " ,", and writes it to
        /// the log in one call once the header is set.
        /// </summary>
        public string MasterLogString = "";
        /// <summary>
        /// Set_DataObject resets this at the start of its item pass and adds a marker once for each
        /// item row it takes.
        /// </summary>
        public string TransactionLogString = "";
        baseAccount ObjAccount = new baseAccount();
        /// <summary>
        /// Set_DataObject fills this single object in place on every call. Because it lives on the
        /// form, any property a call does not assign keeps its value from the previous call, for
        /// example PymtDays when its box is blank.
        /// </summary>
        ABM6_Challan.Defination.Challan ObjInvoice = new ABM6_Challan.Defination.Challan();

        /// <summary>
        /// Built from Program.MyCmp2 and Program.oGlobal when the form is constructed. Fillgv reads
        /// the transaction lines through it.
        /// </summary>
        ChallanDL ObjChallanPDL = new ChallanDL(Program.MyCmp2, Program.oGlobal);
        OrderDL ObjOrderDL = new OrderDL(Program.MyCmp2, Program.oGlobal);
        ABM6_Challan.Defination.Challan ObjOrder = new ABM6_Challan.Defination.Challan();
        ABM_6.Forms.Order.frmPendingSalesOrderList frm = new ABM_6.Forms.Order.frmPendingSalesOrderList();
        public string SelectedOrderNo = "";
        /// <summary>
        /// Set_DataObject copies this into the challan's OrderId as it stands, so it stays 0 unless
        /// something assigns it first.
        /// </summary>
        public long SelectedOrderId = 0;
        public long EdityOrderId = 0;
        public long OldSelectedOrderId = 0;
        public String selectOANo = "";

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.TextBox txtRemarks;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.TextBox txtInvNo;
        private System.Windows.Forms.TextBox txtInvoiceNo;
        private System.Windows.Forms.TextBox txtSuffix;
        private System.Windows.Forms.TextBox txtPrefix;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.TextBox txtDeliveryAt;
        private System.Windows.Forms.TextBox txtTransport;
        private System.Windows.Forms.TextBox txtTotal;
        private System.Windows.Forms.TextBox txtP;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox txtRate;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtPcs;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.ComboBox cmbGroup;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label27;
        private ObbeNix.ObbeNixGrid alstcustomerNew;
        private ObbeNix.WeldanoItemListGrid amisysItemListGrid1;
        private ObbeNix.WeldanoItemListGrid alstItem;
        private System.Windows.Forms.Label lblRcvd;
        private System.Windows.Forms.TextBox txtRcvdAmt;
        private System.Windows.Forms.DateTimePicker dtpOrderDate;
        private System.Windows.Forms.TextBox txtOrderNo;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label29;
        private ObbeNix.ObbeNixGrid alstAgent;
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
        private System.Windows.Forms.ComboBox cmbPCSMtrs;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.TextBox txtMtrs;
        private System.Windows.Forms.TextBox txtGStateCode;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.TextBox txtPurchaseInvNo;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.ComboBox cmbRegisterd;
        private System.Windows.Forms.CheckBox chkReverseCharge;
        private System.Windows.Forms.TextBox txtAttn;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.TextBox txtNote1;
        private System.Windows.Forms.TextBox txtpartyname;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.TextBox txtNote2;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.TextBox txtPartNo;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.DateTimePicker dtpcustrefdate;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox txtpymtdays;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtPaymentTerms;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnOrde;
        private System.Windows.Forms.TextBox txteditOrderId;
        private System.Windows.Forms.TextBox txtid;
        private System.Windows.Forms.DateTimePicker dtpChallanDate;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtChallanNo;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.DateTimePicker dtpAODate;
        private System.Windows.Forms.TextBox txtAONo;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.DateTimePicker dtpCustPOdateT;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox txtCustPONoT;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox txtDeliveryschedule;
        private System.Windows.Forms.Label label49;

        public frmSalesChallanGSTNew()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills ObjInvoice in a fixed order: header text and flags, then the customer's account
        /// details, then dates and transport, then SetChargesAndTotal and SetAddLess, then the
        /// cleared flag, and last the item list rebuilt from the grid. Any exception is shown,
        /// logged and rethrown.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                ABM6_Account.Account acc = new ABM6_Account.Account();
                // A blank customer stops the method with a warning and puts focus on the picker.
                // The method returns normally rather than throwing, so none of the steps below run
                // and ObjInvoice keeps whatever it already held.
                if (alstcustomerNew.SelText == "")
                {

                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstcustomerNew.Focus();
                    return;
                }

                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                // Only a new challan gets the current time as its entry date. In Edit mode
                // EntryDate keeps the value ObjInvoice already has, while ModifiedDate is
                // refreshed on every call.
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                ObjInvoice.CustomerId__IM_CustId = alstcustomerNew.SelId;
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // int.Parse throws a FormatException when the box is blank or not a whole number.
                // The catch below shows it, logs it and rethrows it, so the rest of the object is
                // not filled.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;

                ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text.ToString();
                ObjInvoice.Remarks3__IM_Remarks3 = cmbRegisterd.Text.ToString();
                ObjInvoice.Note1__IM_Note1 = txtNote1.Text.ToString();
                ObjInvoice.Note2__IM_Note2 = txtNote2.Text.ToString();
                ObjInvoice.Note3__IM_Note3 = txtAttn.Text.ToString();
                ObjInvoice.OrderId__IM_OrderId = SelectedOrderId;
                // The reverse-charge check box is stored as the text "T" or "F", the same
                // two-letter convention used for Cleared further down.
                if (chkReverseCharge.Checked)
                {
                    ObjInvoice.ReverseCharge__IM_ReverseCharge = "T";
                }
                else
                {
                    ObjInvoice.ReverseCharge__IM_ReverseCharge = "F";
                }
                ObjInvoice.CustRefNo__IM_CustRefNo = txtPurchaseInvNo.Text;

                // The customer's GST number and printing address come from the account record
                // found by SelId, not from anything typed on the form. This runs only after the
                // blank-customer check has passed.
                acc = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstcustomerNew.SelId));
                ObjInvoice.GSTNo__IM_GSTNo = acc.AccDetails.CGSTNo__AD_CGSTNo;
                ObjInvoice.CustomerAdd__IM_CustAdd = acc.AccDetails.PrintingAddress__AD_PrintingAddress;
                MasterLogString = MasterLogString + ObjInvoice.CustomerAdd__IM_CustAdd + " ,";

                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }

                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                // Taking the Date part drops the time of day, so only the date is stored. No text
                // round trip is involved, so the current culture's date order does not matter.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";
                // The AO, customer reference, challan and order dates also drop their time part,
                // so two pickers showing the same day compare equal.
                ObjInvoice.AODate__IM_AODate = dtpAODate.Value.Date;
                ObjInvoice.AONo__IM_AONo = txtAONo.Text.ToString();
                ObjInvoice.CustRefDate__IM_CustRefDate = dtpcustrefdate.Value.Date;
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";
                ObjInvoice.OrderDate__IM_OrderDate = dtpOrderDate.Value.Date;
                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                MasterLogString = MasterLogString + alstAgent.SelId.ToString() + " ,";
                // A blank payment-days box skips the parse, so PymtDays keeps its earlier value. A
                // non-numeric entry throws and ends in the catch.
                if (txtpymtdays.Text != null && txtpymtdays.Text.ToString() != "")
                {
                    ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                }
                ObjInvoice.PaymentRemarks__IM_PaymentRemarks = txtPaymentTerms.Text.ToString();
                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                MasterLogString = MasterLogString + txtTransport.Text.ToString() + " ,";
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                MasterLogString = MasterLogString + txtDeliveryAt.Text.ToString() + " ,";
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";

                // NetAmt is given ReceivedAmount here, before SetChargesAndTotal and SetAddLess
                // run, so any value those calls assign to it takes the place of this one.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;
                Program.oGlobal.objLog.WriteLog(MasterLogString);

                // These two calls run after every header field is set and before RefAmt, Cleared
                // and the item list are worked out. Those later steps read whatever totals the two
                // calls leave on ObjInvoice.
                SetChargesAndTotal();

                SetAddLess();
               
                // RefAmt copies GTaxable as it stands after the two calls above.
                ObjInvoice.RefAmt__IM_RefAmt = ObjInvoice.GTaxable__IM_GTaxable;
                // The header discount is reset here, and then the item loop sets it again from the
                // rows. A pass with no discounted row therefore leaves it at 0 rather than at a
                // stale value.
                ObjInvoice.DiscPer__IM_DiscPer = 0;

                // The challan counts as cleared once the received amount covers the bill. For
                // example, a bill of 1000 with 600 received gives "F", and 1000 with 1000 received
                // gives "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }

                // The item list is emptied before it is rebuilt from the grid, so a second call
                // replaces lines instead of adding to them. Removing from the last index down
                // keeps the remaining indices valid while items are removed.
                int ItemCount = ObjInvoice.ItemDetail.Count;

                if (ItemCount > 0)
                {
                    for (int j = ItemCount - 1; j >= 0; j--)
                    {
                        ObjInvoice.ItemDetail.Remove(ObjInvoice.ItemDetail[j]);
                    }
                }
                TransactionLogString = "frmSalesChallanGSTNew ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                // Every grid row is visited, starting at index 0. Column 10 is read without a null
                // check on each row, so every row must hold a value there or the call throws into
                // the catch.
                for (int k = 0; k < dataGridView1.Rows.Count; k++)
                {
                    // Only rows marked "I" in column 10 become transaction lines. Fillgv marks
                    // each loaded row this way, and rows with any other mark are passed over.
                    if (dataGridView1[10, k].Value.ToString() == "I")
                    {
                        ChallanTransaction item = new ChallanTransaction();
                        // Column 0 holds the serial number. For rows loaded by Fillgv this is 1,
                        // 2, 3 and so on, in the order the data layer returned them.
                        item.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, k].Value.ToString());
                        if (SaveFlag == "Edit")
                        {
                            item.Id__IT_Id = Convert.ToInt64(dataGridView1[1, k].Value.ToString());
                        }


                        // Columns 4, 5, 16, 19, 23, 31 and 35 are read without a null check on
                        // every "I" row, so a blank cell in any of them throws. The columns
                        // wrapped in null-or-empty checks instead leave the item property at its
                        // default when blank.
                        item.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, k].Value.ToString());
                        if (dataGridView1[20, k].Value != null && dataGridView1[20, k].Value.ToString() != "")
                        {
                            item.OrderId__IT_OrderId = Convert.ToInt64(dataGridView1[20, k].Value.ToString());
                        }
                        if (dataGridView1[21, k].Value != null && dataGridView1[21, k].Value.ToString() != "")
                        {
                            item.Flag__IT_Flag = Convert.ToInt32(dataGridView1[21, k].Value.ToString());
                        }
                        item.ItemName = dataGridView1[5, k].Value.ToString();
                        if (dataGridView1[8, k].Value != null && dataGridView1[8, k].Value.ToString() != "")
                        {
                            item.UnitId__IT_UnitId = Convert.ToInt32(dataGridView1[8, k].Value.ToString());
                        }
                        item.Desc2__IT_Desc2 = dataGridView1[16, k].Value.ToString();


                        if (dataGridView1[17, k].Value != null && dataGridView1[17, k].Value.ToString() != "")
                        {
                            item.CustRefNo__IT_CustRefNo = dataGridView1[17, k].Value.ToString();
                        }
                        if (dataGridView1[18, k].Value != null && dataGridView1[18, k].Value.ToString() != "")
                        {
                            // The cell text is parsed with the current culture. Fillgv puts
                            // DateTime values into these cells, and their ToString uses the same
                            // culture, so the round trip stays within one date order.
                            item.CustRefDate__IT_CustRefDate = Convert.ToDateTime(dataGridView1[18, k].Value.ToString());
                        }
                        item.Desc3__IT_Desc3 = dataGridView1[19, k].Value.ToString();
                        item.Desc4__IT_Desc4 = dataGridView1[23, k].Value.ToString();
                        if (dataGridView1[22, k].Value != null && dataGridView1[22, k].Value.ToString() != "")
                        {
                            item.ExpDate__IT_ExpDate = Convert.ToDateTime(dataGridView1[22, k].Value.ToString());
                        }
                        if (dataGridView1[28, k].Value != null && dataGridView1[28, k].Value.ToString() != "")
                        {
                            item.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, k].Value.ToString());
                        }
                        if (dataGridView1[29, k].Value != null && dataGridView1[29, k].Value.ToString() != "")
                        {
                            item.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, k].Value.ToString());
                        }
                        if (dataGridView1[33, k].Value != null && dataGridView1[33, k].Value.ToString() != "")
                        {
                            item.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, k].Value.ToString());
                        }
                        item.RateType__IT_RateType = dataGridView1[31, k].Value.ToString();
                        // The rate type chooses which quantity counts as stock. "M" takes the
                        // metres, for example 12.5 metres for 3 pieces gives 12.5. Any other
                        // value, blank included, takes the piece count, which gives 3 in the same
                        // case.
                        if (item.RateType__IT_RateType == "M")
                        {
                            item.StockQty__IT_StockQty = item.Mtrs__IT_Mtrs;

                        }
                        else
                        {
                            item.StockQty__IT_StockQty = item.Pcs__IT_Pcs;

                        }
                        if (dataGridView1[34, k].Value != null && dataGridView1[34, k].Value.ToString() != "")
                        {
                            item.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, k].Value.ToString());
                        }

                        // Total1 has no blank check, so each item row needs a numeric line total
                        // in column 35.
                        item.Total1__IT_Total1 = Convert.ToDouble(dataGridView1[35, k].Value.ToString());
                        if (dataGridView1[12, k].Value != null && dataGridView1[12, k].Value.ToString() != "")
                        {
                            item.HSNId__IT_HSNId = long.Parse(dataGridView1[12, k].Value.ToString());
                        }

                        if (dataGridView1[40, k].Value != null && dataGridView1[40, k].Value.ToString() != "")
                        {
                            item.Remark4__IT_Remark4 = dataGridView1[40, k].Value.ToString();
                        }
                        if (dataGridView1[41, k].Value != null && dataGridView1[41, k].Value.ToString() != "")
                        {
                            item.DiscPer__IT_DisPer = Convert.ToDouble(dataGridView1[41, k].Value.ToString());
                        }
                        // Only a positive line discount updates the header, so the last discounted
                        // row wins. With row discounts of 5, 0 and 10 in order, the header ends at
                        // 10, and if every row is 0 it stays at the 0 set earlier.
                        if (item.DiscPer__IT_DisPer > 0)
                        {
                            ObjInvoice.DiscPer__IM_DiscPer = item.DiscPer__IT_DisPer;
                        }
                        if (dataGridView1[42, k].Value != null && dataGridView1[42, k].Value.ToString() != "")
                        {
                            item.DisAmt__IT_DisAmt = Convert.ToDouble(dataGridView1[42, k].Value.ToString());
                        }
                        if (dataGridView1[45, k].Value != null && dataGridView1[45, k].Value.ToString() != "")
                        {
                            item.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(dataGridView1[45, k].Value.ToString());
                        }
                        if (dataGridView1[46, k].Value != null && dataGridView1[46, k].Value.ToString() != "")
                        {
                            item.CGSTPer__IT_CGSTPer = Convert.ToDouble(dataGridView1[46, k].Value.ToString());
                        }
                        if (dataGridView1[47, k].Value != null && dataGridView1[47, k].Value.ToString() != "")
                        {
                            item.CGSTAmt__IT_CGSTAmt = Convert.ToDouble(dataGridView1[47, k].Value.ToString());
                        }
                        if (dataGridView1[48, k].Value != null && dataGridView1[48, k].Value.ToString() != "")
                        {
                            item.SGSTPer__IT_SGSTPer = Convert.ToDouble(dataGridView1[48, k].Value.ToString());
                        }
                        if (dataGridView1[49, k].Value != null && dataGridView1[49, k].Value.ToString() != "")
                        {
                            item.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(dataGridView1[49, k].Value.ToString());
                        }
                        if (dataGridView1[50, k].Value != null && dataGridView1[50, k].Value.ToString() != "")
                        {
                            item.IGSTPer__IT_IGSTPer = Convert.ToDouble(dataGridView1[50, k].Value.ToString());
                        }
                        if (dataGridView1[51, k].Value != null && dataGridView1[51, k].Value.ToString() != "")
                        {
                            item.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(dataGridView1[51, k].Value.ToString());
                        }

                        // A positive IGST rate means the line is taxed by IGST alone. For example,
                        // 18% with 180 gives GSTPer 18 and TotalGST 180. Otherwise CGST and SGST
                        // are added together, so 9% plus 9% with 90 plus 90 gives GSTPer 18 and
                        // TotalGST 180.
                        if (item.IGSTPer__IT_IGSTPer > 0)
                        {
                            item.GSTPer__IT_GSTPer = item.IGSTPer__IT_IGSTPer;
                            item.TotalGST__IT_TotalGST = item.IGSTAmt__IT_IGSTAmt;
                        }
                        else
                        {
                            item.GSTPer__IT_GSTPer = item.SGSTPer__IT_SGSTPer + item.CGSTPer__IT_CGSTPer;
                            item.TotalGST__IT_TotalGST = item.SGSTAmt__IT_SGSTAmt + item.CGSTAmt__IT_CGSTAmt;
                        }

                        if (dataGridView1[55, k].Value != null && dataGridView1[55, k].Value.ToString() != "")
                        {
                            item.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[55, k].Value.ToString());
                        }

                        // Each line is added in grid order, so ItemDetail follows the row order on
                        // screen. The whole accumulated transaction log string is written again
                        // after each addition.
                        ObjInvoice.ItemDetail.Add(item);
                        TransactionLogString = TransactionLogString + " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // The same handling is used for every failure: message box, then exception log,
                // then rethrow, so btnSave_Click stops before saving a partly filled challan.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                throw;
            }
        }

        /// <summary>
        /// Fills the gv from Read_PurchaseChallanTransactionNew
        /// </summary>
        /// <param name="Id">Id.</param>
        public void Fillgv(long Id)
        {
            // The grid's columns are set up before any rows go in. Rows are then inserted at index
            // i + 1, so the loaded lines take indices 1 onward. Because DataGridView rejects an
            // insert index above the current row count, at least one row must already be present
            // at index 0 when the loop starts.
            try
            {

                AddColumns();
                List<ChallanTransaction> ChallanTransaction = new List<ChallanTransaction>();
                // The saved lines for this challan Id come back as a list. An empty list leaves
                // only the rows already in the grid.
                ChallanTransaction = ObjChallanPDL.Read_PurchaseChallanTransactionNew(Id);
                blnGridChanged = false;
                for (int i = 0; i < ChallanTransaction.Count; i++)
                {
                    dataGridView1.Rows.Insert(i + 1, 1);
                    // The serial number is written 1-based, matching the line's grid index, and
                    // Set_DataObject reads it back from column 0.
                    dataGridView1[0, i + 1].Value = i + 1;
                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[3, i + 1].Value = ChallanTransaction[i].GrpName;
                    dataGridView1[4, i + 1].Value = ChallanTransaction[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = ChallanTransaction[i].ItemName.ToString();
                    dataGridView1[8, i + 1].Value = ChallanTransaction[i].UnitId__IT_UnitId.ToString();
                    // Marking the row "I" is what lets Set_DataObject pick the loaded line up
                    // again when the challan is saved.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[16, i + 1].Value = ChallanTransaction[i].Desc2__IT_Desc2;


                    dataGridView1[17, i + 1].Value = ChallanTransaction[i].CustRefNo__IT_CustRefNo;
                    dataGridView1[18, i + 1].Value = ChallanTransaction[i].CustRefDate__IT_CustRefDate;
                    dataGridView1[19, i + 1].Value = ChallanTransaction[i].Desc3__IT_Desc3;
                    dataGridView1[22, i + 1].Value = ChallanTransaction[i].ExpDate__IT_ExpDate;
                    dataGridView1[23, i + 1].Value = ChallanTransaction[i].Desc4__IT_Desc4;
                    dataGridView1[20, i + 1].Value = ChallanTransaction[i].OrderId__IT_OrderId;
                    dataGridView1[21, i + 1].Value = ChallanTransaction[i].Flag__IT_Flag;
                    dataGridView1[31, i + 1].Value = ChallanTransaction[i].RateType__IT_RateType.ToString();
                    // Columns 33, 28 and 29 receive double values, while most other numeric
                    // columns receive strings. Set_DataObject reads both kinds through ToString
                    // followed by a conversion.
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(ChallanTransaction[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(ChallanTransaction[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(ChallanTransaction[i].Mtrs__IT_Mtrs.ToString());
                    // Column 32 is filled for display only. Set_DataObject does not read it and
                    // works out StockQty again from the rate type.
                    dataGridView1[32, i + 1].Value = ChallanTransaction[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, i + 1].Value = ChallanTransaction[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = ChallanTransaction[i].Total1__IT_Total1.ToString();

                    // Column 11 shows the HSN code text, but only the HSN Id in column 12 is read
                    // back into the item.
                    dataGridView1[11, i + 1].Value = ChallanTransaction[i].HSNCode;
                    dataGridView1[12, i + 1].Value = ChallanTransaction[i].HSNId__IT_HSNId;


                    dataGridView1[40, i + 1].Value = ChallanTransaction[i].Remark4__IT_Remark4.ToString();
                    dataGridView1[41, i + 1].Value = ChallanTransaction[i].DiscPer__IT_DisPer.ToString();
                    dataGridView1[42, i + 1].Value = ChallanTransaction[i].DisAmt__IT_DisAmt.ToString();
                    dataGridView1[45, i + 1].Value = ChallanTransaction[i].TaxablAmt__IT_TaxablAmt.ToString();
                    dataGridView1[46, i + 1].Value = ChallanTransaction[i].CGSTPer__IT_CGSTPer.ToString();
                    dataGridView1[47, i + 1].Value = ChallanTransaction[i].CGSTAmt__IT_CGSTAmt.ToString();
                    dataGridView1[48, i + 1].Value = ChallanTransaction[i].SGSTPer__IT_SGSTPer.ToString();
                    dataGridView1[49, i + 1].Value = ChallanTransaction[i].SGSTAmt__IT_SGSTAmt.ToString();
                    dataGridView1[50, i + 1].Value = ChallanTransaction[i].IGSTPer__IT_IGSTPer.ToString();
                    dataGridView1[51, i + 1].Value = ChallanTransaction[i].IGSTAmt__IT_IGSTAmt.ToString();

                    // Column 52 is not read back. Set_DataObject works out TotalGST again from the
                    // IGST, CGST and SGST columns.
                    dataGridView1[52, i + 1].Value = ChallanTransaction[i].TotalGST__IT_TotalGST.ToString();


                    dataGridView1[55, i + 1].Value = ChallanTransaction[i].SubTotal__IT_SubTotal.ToString();

                }
            }
            catch (Exception ex)
            {
                // Unlike Set_DataObject, this handler does not rethrow. The caller carries on, and
                // any rows inserted before the failure stay in the grid.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }
    }
}
