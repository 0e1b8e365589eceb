/*
 * A Windows Forms purchase-entry form that moves one purchase between its controls and a Purchase
 * object. Set_DataObject copies the header controls into ObjInvoice, reads the customer's account
 * record, calls SetChargesAndTotal and SetAddLess, and then rebuilds ObjInvoice.InvoiceItemDetail
 * from every grid row whose column 10 holds "I". Fillgv goes the other way: it reads stored lines
 * for a purchase Id through ObjPurchaseDL and inserts them into the grid from row index 1, marking
 * each with "I". Both methods rely on the same fixed grid column indexes, so a column moved in one
 * must be moved in the other.
 */
using System;
using System.Windows.Forms;
using ABM6_Challan.DataLayer;
using ABM6_Invoice.DataLayer;
using ABM6_Account.DataLayer;
using ABM6_Challan.Defination;
using ABM6_Invoice.Defination;
using ABM6_Item.DataLayer;
using ABM6_Item.Defination;
using ABM6_Account;
using System.Drawing.Drawing2D;
using System.Data.SqlClient;
using System.Collections.Generic;
using IxveRix.DataLayer;
using IxveRix.Defination;
using MySql.Data.MySqlClient;


namespace ABM_6.Forms.GPurchase
{
    public partial class frmGPurchaseZENVATECNew : System.Windows.Forms.Form
    {
        /// <summary>
        /// Holds the text of the last error built in a catch block, which is then written to the
        /// exception log and, in Fillgv, shown to the user.
        /// </summary>
        String LogMessage;
        public int IntRow;

        

        public string Flag = "N";

        bool blnDateWiseNumber = false;
        public string EntryNumberFlag = "F";
        public string SFlag = "F";

        /// <summary>
        /// The single purchase object Set_DataObject fills on each call; header fields it skips
        /// keep whatever an earlier call or other code left in them.
        /// </summary>
        ABM6_Invoice.Defination.Purchase ObjInvoice = new ABM6_Invoice.Defination.Purchase();
        /// <summary>
        /// Data layer built with Program.MyCmp2 and Program.oGlobal; Fillgv reads stored purchase
        /// lines through it.
        /// </summary>
        ABM6_Invoice.DataLayer.PurchaseDL ObjPurchaseDL = new ABM6_Invoice.DataLayer.PurchaseDL(Program.MyCmp2, Program.oGlobal);
        
        /// <summary>
        /// When this is "New", Set_DataObject stamps EntryDate with the current time; any other
        /// value leaves EntryDate untouched, while ModifiedDate is stamped on every call.
        /// </summary>
        public string SaveFlag = "New";
        private bool blnFirstActivation = true;

        public long GvId;
        public int GrpId;
        /// <summary>
        /// Fillgv sets this to false before it starts inserting rows.
        /// </summary>
        bool blnGridChanged = false;
        public int DesginId;
        /// <summary>
        /// Copied from Program.oGlobal.TcsPer once, when the form is constructed, so a later change
        /// to the global value is not seen here.
        /// </summary>
        double TcsPer = Program.oGlobal.TcsPer;

        ABM6_Challan.DataLayer.PChallanDL ObjChallanPDL = new ABM6_Challan.DataLayer.PChallanDL(Program.MyCmp2, Program.oGlobal);
        ABM6_Challan.Defination.Challan ObjOrder = new ABM6_Challan.Defination.Challan();
        /// <summary>
        /// Passed as it stands into ObjInvoice.ChallanId__IM_ChallanIds by Set_DataObject; it stays
        /// empty unless something assigns it.
        /// </summary>
        public string strChallanId = "";

        public string DirectFlag = "F";

        public int SelectedChallanNo = 0;
        public string EditDirectFlag = "F";

        double Discount = 0;

        ABM6_Account.baseAccount ObjAccount = new ABM6_Account.baseAccount();


        double ClosingBal, CreaditLimit;


        /// <summary>
        /// Set_DataObject appends header values to this and writes it to the log, but it is never
        /// cleared here, so each further call adds to the text already present.
        /// </summary>
        public string MasterLogString = "";
        /// <summary>
        /// Reset at the start of Set_DataObject's line loop and then extended once per item row.
        /// </summary>
        public string TransactionLogString = "";



        private System.Windows.Forms.ComboBox cmbSales;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.GroupBox gbWork;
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
        private TextBox txtDeliveryAt;
        private TextBox txtTransport;
        private Label label23;
        private TextBox txtTotal;
        private TextBox txtP;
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
        private Label label27;
        private ObbeNix.ObbeNixGrid alstcustomerNew;
        private ObbeNix.WeldanoItemListGrid amisysItemListGrid1;
        private ObbeNix.WeldanoItemListGrid alstItem;
        private Label lblRcvd;
        private TextBox txtRcvdAmt;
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
        private Label label41;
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
        private TextBox txtColorId;
        private TextBox txtColor;
        private Label label47;
        private Button btnTransaction;
        private TextBox txtsize;
        private Label label48;
        private Label label49;
        private TextBox txtGoDown;
        private Label label50;
        private TextBox txtRackNo;
        private Label lblCustomerTurnover;
        private Label label21;
        private ComboBox cmbtcs;
        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// The control fields above are null until InitializeComponent runs, so it must come before
        /// any code that touches them.
        /// </summary>
        public frmGPurchaseZENVATECNew()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Copies the header controls and every grid line marked "I" into ObjInvoice so it is ready
        /// to save. Any exception is logged below and passed on, so btnSave_Click shows it once and
        /// saves nothing.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                // Logs the start of the method, using the form name and the method name found
                // through reflection.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // Set to true on every call, whatever the earlier value was.
                ObjInvoice.StockSerialNoFlag = true;

                // With no customer text the method warns, moves focus to the customer list and
                // returns normally before any field is set, so ObjInvoice keeps its earlier
                // contents and the catch below is not reached.
                if (alstcustomerNew.SelText == "")
                {
                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstcustomerNew.Focus();
                    return;
                }

                // The user and year come from Program, not from any control on this form.
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                // int.Parse on SelectedValue throws when a combo has no selection; the catch below
                // logs it and passes it on.
                ObjInvoice.TaxTypeId__IM_TaxTypeId = int.Parse(cmbtaxtype.SelectedValue.ToString());
                ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = int.Parse(cmbInvType.SelectedValue.ToString());
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(cmbSales.SelectedValue.ToString());

                // Each assignment that is followed by a MasterLogString append also records that
                // value in the header log, with " ," as the separator.
                ObjInvoice.CustomerId__IM_CustId = alstcustomerNew.SelId; MasterLogString = MasterLogString + "Customer Id :" + alstcustomerNew.SelId.ToString() + " ,";
                MasterLogString = MasterLogString + "Customer Name :" + alstcustomerNew.SelText.ToString() + " ,";
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // int.Parse throws on an empty or non-numeric number box; the catch logs the error
                // and passes it on.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text); MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text; MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";

                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text; MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";


                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text.ToString();

                
                MasterLogString = MasterLogString + txtLrNo.Text.ToString() + " ,";

                // The text of the registered combo is stored as the third remark.
                ObjInvoice.Remarks3__IM_Remarks3 = cmbRegisterd.Text.ToString();
                // The check box becomes the one-letter flag "T" when ticked and "F" when not.
                if (chkReverseCharge.Checked == true)
                {
                    ObjInvoice.ReverseCharge__IM_ReverseCharge = "T";
                }
                else
                {
                    ObjInvoice.ReverseCharge__IM_ReverseCharge = "F";
                }
              

              
                ObjInvoice.CustRefNo__IM_CustRefNo = txtPurchaseInvNo.Text;

                // Only the exact text "Cash Purchase" gives "Cash"; any other text, including an
                // empty combo, gives "Credit".
                if (cmbCashCredit.Text == "Cash Purchase")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }

                ObjInvoice.ChallanId__IM_ChallanIds = strChallanId;

                // These values are set only while a list item is selected, and the account record
                // read below replaces both of them.
                if (alstcustomerNew.SelectedItem != null)
                {
                    ObjInvoice.CustomerAdd__IM_CustAdd = alstcustomerNew.SelectedItem.AccDetails.PrintingAddress__AD_PrintingAddress;
                    ObjInvoice.GSTNo__IM_GSTNo = alstcustomerNew.SelectedItem.AccDetails.CGSTNo__AD_CGSTNo;
                }

                ABM6_Account.Account accdetails = new ABM6_Account.Account();
               
                // Reads the customer's account record by id; the printing address and GST number
                // stored on the invoice come from this record.
                accdetails = Program.ObjAccountDL.Readaccount_detail(Convert.ToInt64(alstcustomerNew.SelId));

                ObjInvoice.CustomerAdd__IM_CustAdd = accdetails.AccDetails.PrintingAddress__AD_PrintingAddress;
                ObjInvoice.GSTNo__IM_GSTNo = accdetails.AccDetails.CGSTNo__AD_CGSTNo;

                // Keeps the first entry time of an existing purchase while still stamping
                // ModifiedDate below.
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                }

                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;

                // Taking the Date part drops the time of day.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date; MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,"; ;
                // The id is turned into text and then parsed back to an int, so a value outside
                // the Int32 range throws.
                ObjInvoice.HasteId__IM_HasteId = Convert.ToInt32(alstHaste.SelId.ToString()); MasterLogString = MasterLogString + " Haste Id : " + ObjInvoice.HasteId__IM_HasteId + " ,";
                ObjInvoice.HasteName = alstHaste.SelText.ToString(); MasterLogString = MasterLogString + " Haste Name : " + ObjInvoice.HasteName + " ,";
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString(); MasterLogString = MasterLogString + txtBaleNo.Text.ToString() + " ,";
                // The bale count is set only when the box holds text; Convert.ToInt16 throws on
                // text that is not a number or on a value above 32767.
                if (txtNoOfBales.Text.ToString() != "")
                {
                    ObjInvoice.NoOFBale__IM_NoOfBale = Convert.ToInt16(txtNoOfBales.Text.ToString());
                }

                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date; MasterLogString = MasterLogString + ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";
                // The stored LR date drops the time, but the log line writes the full picker
                // value, time included.
                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date; MasterLogString = MasterLogString + dtpLrDate.Value.ToString() + " ,";
                ObjInvoice.OrderDate__IM_OrderDate = dtpOrderDate.Value.Date;
                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId; MasterLogString = MasterLogString + alstAgent.SelId.ToString() + " ,";

                // Commission percent and payment days are parsed only when their boxes hold text;
                // an empty box leaves the earlier value in ObjInvoice.
                if (txtAgentComPer.Text != null && txtAgentComPer.Text.ToString() != "")
                {
                    ObjInvoice.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(txtAgentComPer.Text.ToString());

                }
                if (txtpymtdays.Text != null && txtpymtdays.Text.ToString() != "")
                {
                    ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                }
                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString(); MasterLogString = MasterLogString + txtTransport.Text.ToString() + " ,";
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString(); MasterLogString = MasterLogString + txtDeliveryAt.Text.ToString() + " ,";
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text; MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";
                ObjInvoice.Remarks2__IM_Remarks2 = txtTranRemarks.Text;



                // Only the exact text "Rate" gives 'R'; every other text, including empty, gives
                // 'Q'.
                if (cmbComm.Text == "Rate")
                {
                    ObjInvoice.CommFlag__IM_CommFlag = 'R';
                }
                else
                {
                    ObjInvoice.CommFlag__IM_CommFlag = 'Q';
                }



                // NetAmt takes ReceivedAmount as it stands at this point; nothing earlier in this
                // method sets ReceivedAmount.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;

                // Writes the header values gathered so far as one log entry.
                Program.oGlobal.objLog.WriteLog(MasterLogString);

                // RefAmt and the cleared flag below read GTaxable and BillAmt after these two
                // calls, so the two calls must stay ahead of them.
                SetChargesAndTotal();
                SetAddLess();

                ObjInvoice.RefAmt__IM_RefAmt = ObjInvoice.GTaxable__IM_GTaxable;

                // A bill larger than the amount received leaves the purchase open. For example,
                // bill 1000 with 600 received gives "F", and bill 1000 with 1000 received gives
                // "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }
                // Empties the line list before it is rebuilt from the grid, so calling the method
                // twice does not duplicate lines; removing from the last index down keeps the
                // remaining indexes valid.
                int cnt = ObjInvoice.InvoiceItemDetail.Count;
                if (cnt > 0)
                {
                    for (int i = cnt - 1; i >= 0; i--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }

                }

                TransactionLogString = "frmGPurchaseZENVATECNew ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                // Walks every grid row but builds lines only from rows whose column 10 is "I"; a
                // row whose column 10 cell is null throws here, and the catch passes the error on.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        ABM6_Invoice.Defination.PurchaseTransaction objIT = new ABM6_Invoice.Defination.PurchaseTransaction();
                        // Columns 0, 1, 4 and 5 give serial number, id, item id and item name.
                        // These cells are read without a null check, so an empty cell throws.
                        objIT.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                        objIT.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                        objIT.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        objIT.ItemName = dataGridView1[5, i].Value.ToString();
                        // Item-detail columns 7 and 8 are copied only when they hold text, so a
                        // blank cell leaves the line's default value.
                        if (dataGridView1[7, i].Value != null && dataGridView1[7, i].Value.ToString() != "")
                        {
                            objIT.Extra4__IT_Extra4 = dataGridView1[7, i].Value.ToString();
                        }
                        if (dataGridView1[8, i].Value != null && dataGridView1[8, i].Value.ToString() != "")
                        {
                            objIT.UnitId__IT_UnitId = Convert.ToInt32(dataGridView1[8, i].Value.ToString());
                        }

                        // Columns 6, 16, 18, 19 and 23 are read with no null check, which is why
                        // Add and Fillgv store empty text rather than leaving these cells null.
                        objIT.Desc2__IT_Desc2 = dataGridView1[6, i].Value.ToString();

                        // The colour columns are copied only when column 21 is set, and then
                        // column 22 must be set too, or its ToString call throws.
                        if (dataGridView1[21, i].Value != null)
                        {
                            objIT.Color__IT_Color = dataGridView1[21, i].Value.ToString();
                            objIT.ColorIds__IT_ColorIds = dataGridView1[22, i].Value.ToString();
                        }

                        objIT.Extra3__IT_Extra3 = dataGridView1[18, i].Value.ToString();
                        objIT.Size__IT_Size = dataGridView1[19, i].Value.ToString();
                      
                        objIT.Desc3__IT_Desc3 = dataGridView1[16, i].Value.ToString();
                        objIT.Desc4__IT_Desc4 = dataGridView1[23, i].Value.ToString();


                        // Pieces, meters and invoice quantity are parsed only when their cells
                        // hold text; a blank cell leaves the field at its default.
                        if (dataGridView1[28, i].Value != null && dataGridView1[28, i].Value.ToString() != "")
                        {
                            objIT.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        }

                        if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString() != "")
                        {
                            objIT.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                        }

                        if (dataGridView1[33, i].Value != null && dataGridView1[33, i].Value.ToString() != "")
                        {
                            objIT.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                        }

                        // The rate type must be present in column 31; the quantity choice below
                        // depends on it.
                        objIT.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();
                        // For rate type "M", StockQty takes the meters and InvQty keeps the value
                        // from column 33. For any other type, StockQty and InvQty take the
                        // pieces. For example, 10 pcs and 25.5 mtrs give InvQty 25.5 under type
                        // "M" if column 33 holds 25.5, and InvQty 10 otherwise.
                        if (objIT.RateType__IT_RateType == "M")
                        {
                            objIT.StockQty__IT_StockQty = objIT.Mtrs__IT_Mtrs;
                        }
                        else
                        {
                            objIT.StockQty__IT_StockQty = objIT.Pcs__IT_Pcs;
                            objIT.InvQty__IT_InvQty = objIT.Pcs__IT_Pcs;
                        }

                        // A blank rate cell leaves the rate unset, while column 35 below is parsed
                        // with no blank check, so an empty total throws a FormatException.
                        if (dataGridView1[34, i].Value != null && dataGridView1[34, i].Value.ToString() != "")
                        {
                            objIT.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                        }
                        objIT.Total1__IT_Total1 = Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                        
                        // HSN id, remark, discount, taxable amount and the three tax percent and
                        // amount pairs are each copied only when their column holds text.
                        if (dataGridView1[12, i].Value != null && dataGridView1[12, i].Value.ToString() != "")
                        {
                            objIT.HSNId__IT_HSNId = Int64.Parse(dataGridView1[12, i].Value.ToString());
                        }
                        if (dataGridView1[40, i].Value != null && dataGridView1[40, i].Value.ToString() != "")
                        {
                            objIT.Remark4__IT_Remark4 = dataGridView1[40, i].Value.ToString();
                        }
                        if (dataGridView1[41, i].Value != null && dataGridView1[41, i].Value.ToString() != "")
                        {
                            objIT.DiscPer__IT_DisPer = Convert.ToDouble(dataGridView1[41, i].Value.ToString());
                        }
                        if (dataGridView1[42, i].Value != null && dataGridView1[42, i].Value.ToString() != "")
                        {
                            objIT.DisAmt__IT_DisAmt = Convert.ToDouble(dataGridView1[42, i].Value.ToString());
                        }
                        if (dataGridView1[45, i].Value != null && dataGridView1[45, i].Value.ToString() != "")
                        {
                            objIT.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(dataGridView1[45, i].Value.ToString());
                        }
                        if (dataGridView1[46, i].Value != null && dataGridView1[46, i].Value.ToString() != "")
                        {
                            objIT.CGSTPer__IT_CGSTPer = Convert.ToDouble(dataGridView1[46, i].Value.ToString());
                        }
                        if (dataGridView1[47, i].Value != null && dataGridView1[47, i].Value.ToString() != "")
                        {
                            objIT.CGSTAmt__IT_CGSTAmt = Convert.ToDouble(dataGridView1[47, i].Value.ToString());
                        }
                        if (dataGridView1[48, i].Value != null && dataGridView1[48, i].Value.ToString() != "")
                        {
                            objIT.SGSTPer__IT_SGSTPer = Convert.ToDouble(dataGridView1[48, i].Value.ToString());
                        }
                        if (dataGridView1[49, i].Value != null && dataGridView1[49, i].Value.ToString() != "")
                        {
                            objIT.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(dataGridView1[49, i].Value.ToString());
                        }
                        if (dataGridView1[50, i].Value != null && dataGridView1[50, i].Value.ToString() != "")
                        {
                            objIT.IGSTPer__IT_IGSTPer = Convert.ToDouble(dataGridView1[50, i].Value.ToString());
                        }
                        if (dataGridView1[51, i].Value != null && dataGridView1[51, i].Value.ToString() != "")
                        {
                            objIT.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(dataGridView1[51, i].Value.ToString());
                        }
                        // A line with a positive IGST percent takes IGST as its whole tax;
                        // otherwise CGST and SGST are added. For example, CGST 2.5% with 25 and
                        // SGST 2.5% with 25 give GSTPer 5 and TotalGST 50, while IGST 5% with 50
                        // gives the same 5 and 50 taken straight from IGST.
                        if (objIT.IGSTPer__IT_IGSTPer > 0)
                        {
                            objIT.GSTPer__IT_GSTPer = objIT.IGSTPer__IT_IGSTPer;
                            objIT.TotalGST__IT_TotalGST = objIT.IGSTAmt__IT_IGSTAmt;
                        }
                        else
                        {
                            objIT.GSTPer__IT_GSTPer = objIT.SGSTPer__IT_SGSTPer + objIT.CGSTPer__IT_CGSTPer;
                            objIT.TotalGST__IT_TotalGST = objIT.SGSTAmt__IT_SGSTAmt + objIT.CGSTAmt__IT_CGSTAmt;
                        }
                       
                        // A blank subtotal cell leaves the subtotal at its default rather than
                        // working it out from the other amounts.
                        if (dataGridView1[55, i].Value != null && dataGridView1[55, i].Value.ToString() != "")
                        {
                            objIT.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[55, i].Value.ToString());
                        }

                        ObjInvoice.InvoiceItemDetail.Add(objIT);

                        // The same string is extended and written out again for each row, so every
                        // log entry repeats the earlier ones; after three item rows the last entry
                        // holds the start text and three end markers.
                        TransactionLogString = TransactionLogString + " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception e3)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e3.Message + " Source : " + e3.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // A bare throw passes on the original exception with its stack trace, after it has
                // been logged.
                throw;
            }
        }



        /// <summary>
        /// Inserts one grid row per stored line at index i + 1, so lines fill rows 1, 2, 3 and on,
        /// numbered from 1, and row 0 keeps whatever it held. Rows.Insert needs an index no larger
        /// than the row count, so the grid must already hold row 0. Any error is shown in a message
        /// box and logged but not passed on, and rows inserted before the error stay in the grid.
        /// </summary>
        public void Fillgv(long Id, ABM6_Invoice.Defination.Purchase objI)
        {
            try
            {
                List<ABM6_Invoice.Defination.PurchaseTransaction> objIT = new List<ABM6_Invoice.Defination.PurchaseTransaction>();

                // Reads the stored transaction lines of purchase Id from the data layer.
                objIT = ObjPurchaseDL.Read_TransactionNew_ZENVATEC(Id);

                // Cleared before any rows are added, so filling the grid here is not counted as a
                // user change.
                blnGridChanged = false;

                for (int i = 0; i < objIT.Count; i++)
                {
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;
                    // Column 1 gets the purchase Id passed in for every row, and Set_DataObject
                    // reads column 1 back as each line's Id.
                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = objIT[i].GroupNo;
                    dataGridView1[3, i + 1].Value = objIT[i].GrpName;
                    dataGridView1[4, i + 1].Value = objIT[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = objIT[i].ItemName.ToString();
                    // ToString on a null item detail, item name, rate type or remark throws, and
                    // the catch below stops the fill at that line.
                    dataGridView1[7, i + 1].Value = objIT[i].Extra4__IT_Extra4.ToString();
                    dataGridView1[8, i + 1].Value = objIT[i].UnitId__IT_UnitId.ToString();
                    // Marks every loaded row as an item line, so Set_DataObject includes it on the
                    // next save.
                    dataGridView1[10, i + 1].Value = "I";

                    dataGridView1[6, i + 1].Value = objIT[i].Desc2__IT_Desc2;
                    // The read leaves an empty colour and size unset; they go in as the empty
                    // text Add puts there, which Set_DataObject and a row's reopening read.
                    dataGridView1[21, i + 1].Value = objIT[i].Color__IT_Color ?? "";
                    dataGridView1[22, i + 1].Value = objIT[i].ColorIds__IT_ColorIds ?? "";
                    dataGridView1[16, i + 1].Value = objIT[i].Desc3__IT_Desc3;
                    dataGridView1[23, i + 1].Value = objIT[i].Desc4__IT_Desc4;
                    dataGridView1[18, i + 1].Value = objIT[i].Extra3__IT_Extra3;
                    dataGridView1[19, i + 1].Value = objIT[i].Size__IT_Size ?? "";
              
                    dataGridView1[31, i + 1].Value = objIT[i].RateType__IT_RateType.ToString();
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(objIT[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(objIT[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(objIT[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[32, i + 1].Value = objIT[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, i + 1].Value = objIT[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = objIT[i].Total1__IT_Total1.ToString();
                    // Column 11 gets the HSN code for display and column 12 gets its id, which
                    // Set_DataObject parses back as an Int64.
                    dataGridView1[11, i + 1].Value = objIT[i].HSNCode;
                    dataGridView1[12, i + 1].Value = objIT[i].HSNId__IT_HSNId;
                    dataGridView1[40, i + 1].Value = objIT[i].Remark4__IT_Remark4.ToString();
                    dataGridView1[41, i + 1].Value = objIT[i].DiscPer__IT_DisPer.ToString();
                    dataGridView1[42, i + 1].Value = objIT[i].DisAmt__IT_DisAmt.ToString();
                    dataGridView1[45, i + 1].Value = objIT[i].TaxablAmt__IT_TaxablAmt.ToString();
                    dataGridView1[46, i + 1].Value = objIT[i].CGSTPer__IT_CGSTPer.ToString();
                    dataGridView1[47, i + 1].Value = objIT[i].CGSTAmt__IT_CGSTAmt.ToString();
                    dataGridView1[48, i + 1].Value = objIT[i].SGSTPer__IT_SGSTPer.ToString();
                    dataGridView1[49, i + 1].Value = objIT[i].SGSTAmt__IT_SGSTAmt.ToString();
                    dataGridView1[50, i + 1].Value = objIT[i].IGSTPer__IT_IGSTPer.ToString();
                    dataGridView1[51, i + 1].Value = objIT[i].IGSTAmt__IT_IGSTAmt.ToString();
                    dataGridView1[52, i + 1].Value = objIT[i].TotalGST__IT_TotalGST.ToString();
                    dataGridView1[55, i + 1].Value = objIT[i].SubTotal__IT_SubTotal.ToString();
                }

            }
            catch (Exception e)
            {

                // Unlike Set_DataObject, this catch shows the message to the user and swallows the
                // exception, so the caller carries on with a partly filled grid.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }





    }
}
