/*
 * Turns the invoice form's controls and two grids into an invoice object plus a list of settlement
 * reference records. Set_DataObject checks that a customer is chosen, copies header fields into
 * ObjInvoice, calls SetChargesAndTotal, sets the cleared flag, rebuilds the item lines from
 * dataGridView1 and then calls Set_TransactionData. Set_TransactionData rebuilds ObjreferenceMLst
 * from DataGridView2 and hands each record to Set_reference_transactionData to add its amount
 * lines. All three methods share ObjInvoice, ObjreferenceMLst and the log strings, and each
 * catches its own exceptions, shows the message and writes it to the exception log instead of
 * rethrowing.
 */
using Weldano;
using ABM6_Challan;
using Microsoft.VisualBasic;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_Invoice;
using ObbeNix;
using System.Reflection;

using ABM6_Account;
using MySqlX.XDevAPI.Relational;
using System.Linq;
using System.Web;
namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGRBarcodeNew : Form
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Holds the text of the most recent error; each catch block overwrites it before showing
        /// and logging it.
        /// </summary>
        private string LogMessage;
        public int IntRow = 0;
        public Int64 GvId = 0;
        public int GrpId = 0;
        public int DesginId = 0;
        private System.Windows.Forms.ComboBox cmbSales;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.DataGridView dataGridView1;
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
        private System.Windows.Forms.TextBox txtNoOfBales;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtBaleNo;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox txtDeliveryAt;
        private System.Windows.Forms.TextBox txtTransport;
        private System.Windows.Forms.CheckBox chkPrintPreview;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.ComboBox cmbCashCredit;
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
        private System.Windows.Forms.TextBox txtpymtdays;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.ComboBox cmbratelist;
        private System.Windows.Forms.Label label26;
        private ObbeNix.ObbeNixGrid alstcustomerNew;
        private ObbeNix.WeldanoItemListGrid weldanoItemListGrid1;
        private ObbeNix.WeldanoItemListGrid alstItem;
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
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.DataGridView DataGridView2;
        private System.Windows.Forms.TextBox txtRecAmt;
        private System.Windows.Forms.TextBox txtP;
        private System.Windows.Forms.TextBox txtTotal;
        private System.Windows.Forms.TextBox txtDocNo;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox txtSuffix1;
        private System.Windows.Forms.TextBox txtRefNo;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.DateTimePicker dtpRefDate;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtBarCode;
        private TeldeRia.TeldeRia alstColorNew;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.TextBox txtsize;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.TextBox txtBranch;
        private System.Windows.Forms.Label label51;
        /// <summary>
        /// Challan ids that Set_DataObject copies unchanged into the invoice's ChallanIds field.
        /// </summary>
        public string strChallanId = "";
        public string DirectFlag = "F";
        public int SelectedChallanNo = 0;
        public string EditDirectFlag = "F";

        #region "  Reference"
        /// <summary>
        /// Reference records for settled bills; Set_TransactionData clears and refills this list
        /// from DataGridView2 on every call.
        /// </summary>
        List<ABM6_reference.referenceM> ObjreferenceMLst = new List<ABM6_reference.referenceM>();
        #endregion
        public String Flag = "N";
        public string SFlag = "F";
        /// <summary>
        /// When this equals "New", Set_DataObject stamps an entry date on the invoice; any other
        /// value keeps the entry date the invoice already has.
        /// </summary>
        public String SaveFlag = "New";
        bool blnGridChanged = false;
        double Discount = 0.00;
        double ClosingBal = 0.00;
        double CreaditLimit = 0.00;
        /// <summary>
        /// Header values written to the log; Set_DataObject appends to this text without clearing
        /// it first, so repeated saves accumulate.
        /// </summary>
        public string MasterLogString = "";
        /// <summary>
        /// Item-line log text; Set_DataObject resets it at the start of the item loop and appends
        /// one marker per item row.
        /// </summary>
        public string TransactionLogString = "";
        #region "  Account and Invoice"

        ABM6_Account.baseAccount ObjAccount = new ABM6_Account.baseAccount();

        /// <summary>
        /// The invoice being built; Set_DataObject overwrites its header fields and replaces its
        /// item list on each call.
        /// </summary>
        ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        #endregion
        #region "  Order"
        ABM6_Challan.Defination.Challan ObjOrder = new ABM6_Challan.Defination.Challan();
        #endregion
        #region "  Functions and Procedure"
        public frmGRBarcodeNew()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Fills ObjInvoice from the form: header fields, totals, the cleared flag, the item lines,
        /// and finally the reference list via Set_TransactionData.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");

                #region "Master Data"

                // Without a customer the method stops here before touching ObjInvoice, so nothing
                // is set and no end entry is logged.
                if (alstcustomerNew.SelText == "")
                {
                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstcustomerNew.Focus();
                    return;
                }

                #region Master Data
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                
                // These parses need a selected value in each combo box; a null SelectedValue
                // throws, and the catch below ends the method with the header only partly filled.
                ObjInvoice.TaxTypeId__IM_TaxTypeId = int.Parse(cmbtaxtype.SelectedValue.ToString());
                ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = int.Parse(cmbInvType.SelectedValue.ToString());
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(cmbSales.SelectedValue.ToString());
                // The rate list is read from the selected item as a Weldano.AmisysItem, so the
                // combo box must hold items of that type or the cast throws.
                ObjInvoice.RateListId__IM_RateListId = ((Weldano.AmisysItem)(cmbratelist.SelectedItem)).Value;

                // The customer id comes from SelId and goes through a string parse, so it must be
                // numeric.
                ObjInvoice.CustomerId__IM_CustId = int.Parse(alstcustomerNew.SelId.ToString());
                MasterLogString = MasterLogString + "Customer Id :" + alstcustomerNew.SelId.ToString() + " ,";
                MasterLogString = MasterLogString + "Customer Name :" + alstcustomerNew.SelText.ToString() + " ,";

                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // The invoice number box must hold a whole number; empty or non-numeric text
                // throws and ends the method through the catch.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                ObjInvoice.AddInStock__IM_AddInStock = txtSuffix1.Text.ToString();
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text.ToString();

                // Only the exact text "Cash Sale" maps to "Cash"; any other selection, including
                // an empty one, is stored as "Credit".
                if (cmbCashCredit.Text == "Cash Sale")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }
                ObjInvoice.ChallanId__IM_ChallanIds = strChallanId;

                // Address and GST number are first taken from the selected list item, but the
                // account-detail read just below assigns both again, so the values read from the
                // account record are what the invoice keeps.
                if (alstcustomerNew.SelectedItem != null)
                {
                    ObjInvoice.CustomerAdd__IM_CustAdd = alstcustomerNew.SelectedItem.AccDetails.PrintingAddress__AD_PrintingAddress;
                    ObjInvoice.GSTNo__IM_GSTNo = alstcustomerNew.SelectedItem.AccDetails.CGSTNo__AD_CGSTNo;
                }

                ABM6_Account.Account objAccount = new ABM6_Account.Account();
                objAccount = Program.ObjAccountDL.Readaccount_detail(Convert.ToInt64(alstcustomerNew.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = objAccount.AccDetails.PrintingAddress__AD_PrintingAddress;
                ObjInvoice.GSTNo__IM_GSTNo = objAccount.AccDetails.CGSTNo__AD_CGSTNo;


                // The entry date is set only for a new invoice, while the modified date below is
                // refreshed on every call.
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;

                // Taking the date part drops the time of day.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;

                // The haste selection's id is converted to an integer and its display text is
                // stored as the name, and both go into the master log.
                ObjInvoice.HasteId__IM_HasteId = Convert.ToInt32(alstHaste.SelId.ToString());
                MasterLogString = MasterLogString + " Haste Id : " + ObjInvoice.HasteId__IM_HasteId + " ,";
                ObjInvoice.HasteName = alstHaste.SelText.ToString();
                MasterLogString = MasterLogString + " Haste Name : " + ObjInvoice.HasteName + " ,";
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                MasterLogString = MasterLogString + txtBaleNo.Text.ToString() + " ,";

                // When the bale count box is empty, the invoice keeps whatever bale count it held
                // before; a value outside the Int16 range of -32768 to 32767 throws.
                if (txtNoOfBales.Text.ToString() != "")
                {
                    ObjInvoice.NoOFBale__IM_NoOfBale = Convert.ToInt16(txtNoOfBales.Text.ToString());
                    MasterLogString = MasterLogString + txtNoOfBales.Text.ToString() + " ,";
                }

                // Challan, LR and order dates are stored without their time of day, matching the
                // invoice date above.
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";
                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                MasterLogString = MasterLogString + dtpLrDate.Value.ToString() + " ,";

                ObjInvoice.OrderDate__IM_OrderDate = dtpOrderDate.Value.Date;
                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                MasterLogString = MasterLogString + alstAgent.SelId.ToString() + " ,";

                // Agent commission and payment days are set to 0 when their boxes are empty.
                if (txtAgentComPer.Text != null && txtAgentComPer.Text.ToString() != "")
                {

                    ObjInvoice.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(txtAgentComPer.Text.ToString());
                }
                else
                {
                    ObjInvoice.AgentCommPer__IM_AgentCommPer = 0;
                }
                ObjInvoice.DeliverdBy__IM_DeliverdBy = txtDeliveryBy.Text.ToString();

                // Payment days must be a whole number when filled in; a decimal such as "30.5"
                // makes int.Parse throw.
                if (txtpymtdays.Text != null && txtpymtdays.Text.ToString() != "")
                {
                    ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                }
                else
                {
                    ObjInvoice.PymtDays__IM_PymtDays = 0;
                }


                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                MasterLogString = MasterLogString + txtTransport.Text.ToString() + " ,";
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                MasterLogString = MasterLogString + txtDeliveryAt.Text.ToString() + " ,";

                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";
                // The registered combo's text, the document number and the reference number are
                // stored in the Remarks3, Note3 and OtherRef fields, and the reference date keeps
                // only its date part.
                ObjInvoice.Remarks3__IM_Remarks3 = cmbRegisterd.Text.ToString();
                ObjInvoice.Note3__IM_Note3= txtDocNo.Text.ToString();
                ObjInvoice.OtherRef__IM_OtherRef = txtRefNo.Text.ToString();
                ObjInvoice.GRDate__IM_GRDate = dtpRefDate.Value.Date;
                // The net amount is taken from ReceivedAmount here, before SetChargesAndTotal
                // runs, so it holds whatever ReceivedAmount was at this point.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;

                Program.oGlobal.objLog.WriteLog(MasterLogString);
                #endregion
                SetChargesAndTotal();
                // This reads GTaxable only after SetChargesAndTotal, so the reference amount
                // reflects the totals as that call leaves them.
                ObjInvoice.RefAmt__IM_RefAmt = ObjInvoice.GTaxable__IM_GTaxable;
                // The invoice discount percent is reset so that the item loop below can set it
                // from the rows.
                ObjInvoice.DiscPer__IM_DiscPer = 0.00;

                // The invoice counts as cleared only when the received amount covers the bill:
                // bill 1000 with 600 received gives "F", and 1000 received gives "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }
                #endregion

                #region "  ItemDetail"
                // Every existing item line is removed before the grid is read again, so repeated
                // saves do not duplicate lines.
                Int32 total = ObjInvoice.InvoiceItemDetail.Count;
                if (total > 0)
                {
                    // Walking from the last index down keeps the remaining indexes valid while
                    // items are removed.
                    for (Int32 i = total - 1; i >= 0; i += -1)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }
                }
                TransactionLogString = "frmGRBarcodeNew ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                // Only rows whose column 10 is "I" become item lines, and columns are read by
                // fixed position, so reordering or inserting grid columns changes which value
                // lands in which field.
                for (int Rows = 0; Rows <= dataGridView1.Rows.Count - 1; Rows++)
                {
                    if (dataGridView1[10, Rows].Value.ToString() == "I")
                    {
                        ABM6_Invoice.Defination.InvoiceTransaction ObjInvocieTransaction = new ABM6_Invoice.Defination.InvoiceTransaction();
                        // Serial number, id, item id and name are read without a null check, so
                        // these cells must hold values; a null throws and the catch ends the
                        // method with the item list partly rebuilt.
                        ObjInvocieTransaction.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, Rows].Value.ToString());
                        ObjInvocieTransaction.Id__IT_Id = Convert.ToInt64(dataGridView1[1, Rows].Value.ToString());
                        ObjInvocieTransaction.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, Rows].Value.ToString());
                        ObjInvocieTransaction.ItemName = dataGridView1[5, Rows].Value.ToString();

                        // An empty challan cell leaves the line's challan id at its default
                        // instead of failing the conversion.
                        if (dataGridView1[6, Rows].Value != null && dataGridView1[6, Rows].Value.ToString() != "")
                        {
                            ObjInvocieTransaction.ChallanId__IT_ChallanId = Convert.ToInt64(dataGridView1[6, Rows].Value.ToString());
                        }

                        // The color text and color ids come from columns 16 and 15 and, like size
                        // and Desc4 below, are read without a null check.
                        ObjInvocieTransaction.Color__IT_Color = dataGridView1[16, Rows].Value.ToString();
                        ObjInvocieTransaction.ColorIds__IT_ColorIds = dataGridView1[15, Rows].Value.ToString();

                        // Keeps only the text two characters past the first dash: "12 - Red" has
                        // the dash at index 3, so the text from index 5, "Red", is kept. With no
                        // dash IndexOf returns -1 and the text from index 1 on is kept.
                        if (ObjInvocieTransaction.Color__IT_Color.Length > 0)
                        {
                            int pos = ObjInvocieTransaction.Color__IT_Color.IndexOf("-");
                            string returnvalue = ObjInvocieTransaction.Color__IT_Color.Substring(pos + 2);
                            ObjInvocieTransaction.Color__IT_Color = returnvalue;
                        }


                        ObjInvocieTransaction.Size__IT_Size = dataGridView1[17, Rows].Value.ToString();
                        ObjInvocieTransaction.Desc4__IT_Desc4 = dataGridView1[18, Rows].Value.ToString();

                        // Pieces, metres and invoice quantity are set only when their cells hold
                        // text; otherwise each keeps the new object's default.
                        if (dataGridView1[28, Rows].Value != null && dataGridView1[28, Rows].Value.ToString() != "")
                        {
                            ObjInvocieTransaction.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, Rows].Value.ToString());
                        }

                        if (dataGridView1[29, Rows].Value != null && dataGridView1[29, Rows].Value.ToString() != "")
                        {
                            ObjInvocieTransaction.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, Rows].Value.ToString());
                        }

                        if (dataGridView1[33, Rows].Value != null && dataGridView1[33, Rows].Value.ToString() != "")
                        {
                            ObjInvocieTransaction.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, Rows].Value.ToString());
                        }

                        // The rate type and the Total1 value in column 35 are read without a null
                        // check, unlike the rate in column 34.
                        ObjInvocieTransaction.RateType__IT_RateType = dataGridView1[31, Rows].Value.ToString();
                        if (dataGridView1[34, Rows].Value != null && dataGridView1[34, Rows].Value.ToString() != "")
                        {
                            ObjInvocieTransaction.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, Rows].Value.ToString());
                        }
                        ObjInvocieTransaction.Total1__IT_Total1 = Convert.ToDouble(dataGridView1[35, Rows].Value.ToString());
                        // The HSN id is parsed as a long only when column 12 is filled.
                        if (dataGridView1[12, Rows].Value != null && dataGridView1[12, Rows].Value.ToString() != "")
                        {
                            ObjInvocieTransaction.HSNId__IT_HSNId = long.Parse(dataGridView1[12, Rows].Value.ToString());
                        }

                        if (dataGridView1[40, Rows].Value != null && dataGridView1[40, Rows].Value.ToString() != "")
                        {
                            ObjInvocieTransaction.Remark4__IT_Remark4 = dataGridView1[40, Rows].Value.ToString();

                        }
                        //Discount
                        if (dataGridView1[41, Rows].Value != null && dataGridView1[41, Rows].Value.ToString() != "")
                        {
                            ObjInvocieTransaction.DiscPer__IT_DisPer = Convert.ToDouble(dataGridView1[41, Rows].Value.ToString());
                        }

                        // Every row with a positive discount overwrites the invoice-level percent,
                        // so the last such row wins: rows at 5%, 0% and 3% leave 3% on the
                        // invoice.
                        if (ObjInvocieTransaction.DiscPer__IT_DisPer > 0)
                        {
                            ObjInvoice.DiscPer__IM_DiscPer = ObjInvocieTransaction.DiscPer__IT_DisPer;
                        }


                        if (dataGridView1[42, Rows].Value != null && dataGridView1[42, Rows].Value.ToString() != "")
                        {
                            ObjInvocieTransaction.DisAmt__IT_DisAmt = Convert.ToDouble(dataGridView1[42, Rows].Value.ToString());
                        }
                        // Taxable amount and the CGST, SGST and IGST percents and amounts are each
                        // copied only when their cells hold text.
                        if (dataGridView1[45, Rows].Value != null && dataGridView1[45, Rows].Value.ToString() != "")
                        {
                            ObjInvocieTransaction.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(dataGridView1[45, Rows].Value.ToString());
                        }

                        if (dataGridView1[46, Rows].Value != null && dataGridView1[46, Rows].Value.ToString() != "")
                        {
                            ObjInvocieTransaction.CGSTPer__IT_CGSTPer = Convert.ToDouble(dataGridView1[46, Rows].Value.ToString());
                        }

                        if (dataGridView1[47, Rows].Value != null && dataGridView1[47, Rows].Value.ToString() != "")
                        {
                            ObjInvocieTransaction.CGSTAmt__IT_CGSTAmt = Convert.ToDouble(dataGridView1[47, Rows].Value.ToString());
                        }
                        if (dataGridView1[48, Rows].Value != null && dataGridView1[48, Rows].Value.ToString() != "")
                        {
                            ObjInvocieTransaction.SGSTPer__IT_SGSTPer = Convert.ToDouble(dataGridView1[48, Rows].Value.ToString());
                        }
                        if (dataGridView1[49, Rows].Value != null && dataGridView1[49, Rows].Value.ToString() != "")
                        {
                            ObjInvocieTransaction.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(dataGridView1[49, Rows].Value.ToString());
                        }

                        if (dataGridView1[50, Rows].Value != null && dataGridView1[50, Rows].Value.ToString() != "")
                        {
                            ObjInvocieTransaction.IGSTPer__IT_IGSTPer = Convert.ToDouble(dataGridView1[50, Rows].Value.ToString());
                        }
                        if (dataGridView1[51, Rows].Value != null && dataGridView1[51, Rows].Value.ToString() != "")
                        {
                            ObjInvocieTransaction.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(dataGridView1[51, Rows].Value.ToString());
                        }
                        if (dataGridView1[52, Rows].Value != null && dataGridView1[52, Rows].Value.ToString() != "")
                        {
                            ObjInvocieTransaction.TotalGST__IT_TotalGST = Convert.ToDouble(dataGridView1[52, Rows].Value.ToString());
                        }

                        // The combined GST rate is IGST when it is positive, otherwise SGST plus
                        // CGST: 6% and 6% give 12%, and IGST of 12% also gives 12%.
                        if (ObjInvocieTransaction.IGSTPer__IT_IGSTPer > 0)
                        {
                            ObjInvocieTransaction.GSTPer__IT_GSTPer = ObjInvocieTransaction.IGSTPer__IT_IGSTPer;
                        }
                        else
                        {
                            ObjInvocieTransaction.GSTPer__IT_GSTPer = ObjInvocieTransaction.SGSTPer__IT_SGSTPer + ObjInvocieTransaction.CGSTPer__IT_CGSTPer;
                        }

                        if (dataGridView1[55, Rows].Value != null && dataGridView1[55, Rows].Value.ToString() != "")
                        {
                            ObjInvocieTransaction.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[55, Rows].Value.ToString());
                        }
                        // Each line goes into the invoice's item list in grid order.
                        ObjInvoice.InvoiceItemDetail.Add(ObjInvocieTransaction);

                        // The marker is appended and then the whole accumulated string is written
                        // again, so the log entry for the third item repeats the markers of the
                        // first two.
                        TransactionLogString = TransactionLogString + " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);

                    }
                }

                #endregion
                #region "Transaction Data"
                // Reference records are built only after the item lines, and only if nothing above
                // has thrown.
                Set_TransactionData();
                #endregion
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception exc)
            {
                // On any failure ObjInvoice stays as far as it got; the error is shown to the user
                // and written to the exception log, and no exception reaches the caller.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds ObjreferenceMLst from DataGridView2: each qualifying row becomes one header
        /// record, with its amount lines added by Set_reference_transactionData.
        /// </summary>
        public void Set_TransactionData()
        {
            try
            {
                // The list is cleared first so that each call reflects only the grid's current
                // rows.
                ObjreferenceMLst.Clear();

                // The loop skips the first three rows and the last row: with 10 rows it reads
                // indexes 3 to 8, and with four rows or fewer it reads none.
                for (int Rows = DataGridView2.Rows.Count, i = 3; i < Rows - 1; i++)
                {
                    // Only rows marked "I" in column 0 are considered, and of these only rows with
                    // a positive amount in column 11.
                    if (DataGridView2[0, i].Value.ToString() == "I")
                    {
                        double Amt = 0.00;
                        if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "")
                        {
                            Amt = Convert.ToDouble(DataGridView2[11, i].Value.ToString());
                        }
                        if (Amt > 0)
                        {
                            ABM6_reference.referenceM ObjreferenceM = new ABM6_reference.referenceM(Program.MyCmp2, Program.oGlobal);
                            ABM6_reference.referenceT ObjreferenceT = new ABM6_reference.referenceT(Program.MyCmp2, Program.oGlobal);
                            // The record's reference id, reference type and bill number come from
                            // columns 2, 3 and 4, which must hold values.
                            ObjreferenceM.Type__R_Type = "SR";
                            ObjreferenceM.RefId__R_RefId = System.Convert.ToInt64(DataGridView2[2, i].Value.ToString());
                            ObjreferenceM.RefType__R_RefType = DataGridView2[3, i].Value.ToString();
                            ObjreferenceM.MacId__R_MacId = Program.oGlobal.MacId;
                            // The record id counts from 1, because the first row read has index 3.
                            ObjreferenceM.RecId__R_RecId = i - 2;
                            ObjreferenceM.UserId__R_UserId = Program.UserId;
                            ObjreferenceM.Year__R_Year = Program.CurrentYear;
                            ObjreferenceM.InvoiceNo = DataGridView2[4, i].Value.ToString();
                            // Number and date link the record to the invoice being saved, and the
                            // account is the selected customer.
                            ObjreferenceM.No__R_No = txtInvoiceNo.Text.ToString();
                            ObjreferenceM.Date__R_Date = dtpDate.Value.Date;
                            ObjreferenceM.AccId__R_AccId = alstcustomerNew.SelId;
                            // The amount is repeated from column 11 and then spelled out in words
                            // through CurrencyToWord.
                            if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "")
                            {
                                ObjreferenceM.Amount__R_Amt = Convert.ToDouble(DataGridView2[11, i].Value.ToString());
                            }
                            ObjreferenceM.AmtInWords__R_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjreferenceM.Amount__R_Amt, "");
                            ObjreferenceM.Sign__R_Sign = 'D';
                            ObjreferenceM.Flag__R_Flag = "SR";
                            double Amt1 = 0.00;
                            // Amt1 is column 9 plus column 11 only when both are filled; otherwise
                            // it stays 0.
                            if (DataGridView2[9, i].Value != null && DataGridView2[9, i].Value.ToString() != "")
                            {
                                if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "")
                                {
                                    Amt1 = Convert.ToDouble(DataGridView2[9, i].Value.ToString()) + Convert.ToDouble(DataGridView2[11, i].Value.ToString());
                                }
                            }
                            // The record is cleared when column 8 equals Amt1 exactly: 500 in
                            // column 8 with 300 and 200 in columns 9 and 11 gives "T", and a null
                            // in column 8 or 11 gives "F".
                            if (DataGridView2[8, i].Value != null && DataGridView2[11, i].Value != null)
                            {
                                // The comparison is exact equality of doubles, so amounts that
                                // differ only in rounding give "F".
                                if (Convert.ToDouble(DataGridView2[8, i].Value.ToString()) == Amt1)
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
                            // The record is passed by reference, and the called method sets it to
                            // null if building its lines fails.
                            Set_reference_transactionData(ref ObjreferenceM, i);
                            // A record nulled by a failure inside Set_reference_transactionData is
                            // left out of the list, while the other rows are still processed.
                            if (ObjreferenceM != null)
                            {
                                ObjreferenceMLst.Add(ObjreferenceM);
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // A failure here stops the loop and leaves ObjreferenceMLst holding only the
                // records added before it.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Adds one amount line to the given record for each filled cell in columns 11 to 18 of row
        /// i, and nulls the caller's record if anything throws.
        /// </summary>
        public void Set_reference_transactionData(ref ABM6_reference.referenceM ObjreferenceM, int i)
        {
            try
            {
                // Eight columns are scanned, and each line's serial number is its column minus 10,
                // so 11 gives 1 and 18 gives 8.
                for (int Col = 11; Col <= 18; Col++)
                {
                    if (DataGridView2[Col, i].Value != null && DataGridView2[Col, i].Value.ToString() != "0" && DataGridView2[Col, i].Value.ToString() != "0" && DataGridView2[Col, i].Value.ToString() != "" && DataGridView2[Col, i].Value.ToString() != "")
                    {
                        ABM6_reference.referenceT objreferenceT = new ABM6_reference.referenceT(Program.MyCmp2, Program.oGlobal);
                        objreferenceT.Type__R_Type = "SR";
                        // Each line repeats the row's reference id and type from columns 2 and 3.
                        objreferenceT.RefId__R_RefId = System.Convert.ToInt64(DataGridView2[2, i].Value.ToString());
                        objreferenceT.RefType__R_RefType = DataGridView2[3, i].Value.ToString();
                        objreferenceT.SrNo__R_SrNo = (Col - 10);
                        // Every line posts to the global cash account, which must parse as an
                        // integer.
                        objreferenceT.AccId__R_AccId = int.Parse(Program.oGlobal.cashAcc.ToString());
                        objreferenceT.Flag__R_Flag = "SR";

                        if (DataGridView2[Col, i].Value != null)
                        {
                            // The cell text must convert to a double; text such as "abc" throws,
                            // and the catch then nulls the record.
                            objreferenceT.Amt__R_Amt = Convert.ToDouble(DataGridView2[Col, i].Value.ToString());
                        }
                        else
                        {
                            objreferenceT.Amt__R_Amt = 0.0;
                        }
                        // The lines use the string "D" for their sign, while the header record
                        // uses the character 'D'.
                        objreferenceT.Sign__R_Sign = "D";
                        ObjreferenceM.ItemDetail.Add(objreferenceT);
                    }
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Setting the ref parameter to null is what tells Set_TransactionData to leave
                // this record out of the list.
                ObjreferenceM = null;
            }
        }

        #endregion
    }
}
