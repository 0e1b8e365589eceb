/*
 * Builds and reloads a purchase return for the chosen supplier. Set_DataObject copies the header
 * controls into the shared ObjInvoice and turns each grid row marked "I" into both an item line
 * and a stock reference, then hands off to Set_TransactionData. Fillgv loads a saved return's item
 * rows into dataGridView1 and the supplier's pending bills into DataGridView2. Both grid methods
 * read and write fixed column positions, so the layout AddColumns loads under the
 * "PurchaseReturnNew" key must keep those positions. ObjInvoice is one object kept across calls,
 * so any value Set_DataObject does not overwrite carries over from earlier use. Each method but
 * the constructor catches its own errors, shows them in a message box and writes them to the
 * exception log instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic.ApplicationServices;
using ABM6_Invoice.Defination;
using Weldano;
using ClassLibrary1;
using CrystalDecisions.CrystalReports.Engine;
using System.Linq;
using CrystalDecisions.Shared;
using ABM_6.Forms.Challan;



namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnNewBELSAREX : Form
    {
        #region Controls
        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.CheckBox chkPrintPreview;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.TextBox txtDeliveryAt;
        private System.Windows.Forms.Label label21;
        private ObbeNix.ObbeNix alstHaste;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtBaleNo;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.TextBox txtid;
        private System.Windows.Forms.GroupBox groupBox2;
        /// <summary>
        /// Item grid for the return. Column 10 holds "I" for item rows, and columns 1 and 6 through
        /// 24 carry reference id, item id, bale number, pending metres, serial, pieces, rate, cut,
        /// metres, remark and override rate at fixed positions.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ComboBox cmbGroup;
        private ObbeNix.ObbeNix alstDesign;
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
        private ObbeNix.ObbeNix alstAgent;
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
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.TextBox txtPurchaseInvNo;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox txtTotal;
        private System.Windows.Forms.TextBox txtP;
        private System.Windows.Forms.ComboBox cmbsales;
        private System.Windows.Forms.ComboBox cmbCashCredit;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.TextBox txtTransport;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox txtpymtdays;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label lblRcvd;
        private System.Windows.Forms.TextBox txtRecAmt;
        /// <summary>
        /// Supplier picker. An empty SelText stops Set_DataObject, and SelId is the account key for
        /// the address read, each stock reference and the pending-bill lookup in Fillgv.
        /// </summary>
        private ObbeNix.ObbeNixGrid alstCustomer;
        private System.Windows.Forms.ComboBox cmbTax2;
        private System.Windows.Forms.ComboBox cmbTax1;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.ComboBox cmbInvType;
        private System.Windows.Forms.ComboBox cmbtaxtype;
        private System.Windows.Forms.Label label29;
        /// <summary>
        /// Grid of the supplier's pending bills. Row 1, column 11 receives the return total, and
        /// one pink row per pending bill is inserted above its last row.
        /// </summary>
        private System.Windows.Forms.DataGridView DataGridView2;
        private ObbeNix.WeldanoItemListGrid alstGrpItem;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Panel pnlFooter;
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Data Member
        /// <summary>
        /// Error text built in each catch block; it is both shown to the user and written to the
        /// exception log.
        /// </summary>
        private string LogMessage;
        public string Flag = "N";
        /// <summary>
        /// Only the value "New" makes Set_DataObject stamp a fresh EntryDate; any other value keeps
        /// the entry date already held by ObjInvoice.
        /// </summary>
        public string SaveFlag = "New";
        public int IntRow;
        public long GvId;
        public long ItemId;
        public int GrpId;
        public int DesginId;
        /// <summary>
        /// Lowered while Fillgv and AddColumns rebuild dataGridView1 and raised again once the rows
        /// or columns are in place.
        /// </summary>
        private bool blnGridChanged = false;
        /// <summary>
        /// Set_DataObject appends to this on each run without clearing it first, so it grows across
        /// saves. The missing-supplier path replaces it with the warning text instead.
        /// </summary>
        public string MasterLogString = "";
        public string TransactionLogString = "";
        /// <summary>
        /// Copied as-is into the invoice's ChallanIds field by Set_DataObject.
        /// </summary>
        public string strChallanId = "";

        public string DirectFlag = "F";
        private string PurchaseIds = "";
        public int SelectedChallanNo = 0;

        private List<InvoiceTransaction> lstPendingInvoiceTran = new List<InvoiceTransaction>();
        private List<InvoiceTransaction> TemplstPendingInvoiceTran = new List<InvoiceTransaction>();
        /// <summary>
        /// Both data layers are built from Program.MyCmp2 and Program.oGlobal when the form object
        /// is created, so those must already be set up by then.
        /// </summary>
        private ABM6_Invoice.DataLayer.PurchaseDL ObjPurchaseDL = new ABM6_Invoice.DataLayer.PurchaseDL(Program.MyCmp2,Program.oGlobal);
        private ABM6_Challan.DataLayer.PChallanDL ObjChallanPDL = new ABM6_Challan.DataLayer.PChallanDL(Program.MyCmp2,Program.oGlobal);
        private ABM6_Account.baseAccount ObjAccount = new ABM6_Account.baseAccount();
        /// <summary>
        /// The one purchase object this form fills. Set_DataObject empties its item detail and
        /// stock summary lists before refilling them, so saving twice does not double the lines.
        /// </summary>
        private ABM6_Invoice.Defination.Purchase ObjInvoice = new ABM6_Invoice.Defination.Purchase();
        private List<ABM6_reference.referenceM> ObjreferenceMLst = new List<ABM6_reference.referenceM>();
        #endregion

        #region Constructor
        public frmPurchaseReturnNewBELSAREX()
        {
            InitializeComponent();
        }

        #endregion

        #region Set_DataObject
        /// <summary>
        /// Copies the header controls into ObjInvoice, then rebuilds its item detail and stock
        /// summary from the grid, then calls Set_TransactionData. UserId and Year are set before
        /// the supplier check, so they change even when the method stops early.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                ABM6_Account.Account oACOD = new ABM6_Account.Account();
                // The supplier check runs before any header field is copied; on failure the method
                // returns after focusing the picker.
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier", "Message",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                    MasterLogString = "Please Select Supplier";
                    alstCustomer.Focus();
                    return;
                }

                this.MasterLogString = this.MasterLogString + "Master Set_DataObject Start : ";


                // The suffix is always "PR" here, whatever txtSuffix holds.
                ObjInvoice.Suffix__IM_Suffix = "PR";


                ObjInvoice.CustomerId__IM_CustId = alstCustomer.SelId;
                this.MasterLogString = this.MasterLogString + "Customer Id :" + alstCustomer.SelId.ToString() + " ,";
                this.MasterLogString = this.MasterLogString + "Customer Name :" + alstCustomer.SelText.ToString() + " ,";



                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;

                // int.Parse throws on a blank or non-numeric invoice number, which sends control
                // to the catch block with only the earlier fields set.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                this.MasterLogString = this.MasterLogString + txtInvNo.Text.ToString() + " ,";
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                this.MasterLogString = this.MasterLogString + txtInvoiceNo.Text.ToString() + " ,";

                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                // Taking the Date part drops the time part.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                this.MasterLogString = this.MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";


                ObjInvoice.CustRefNo__IM_CustRefNo = txtPurchaseInvNo.Text;

                ObjInvoice.ChallanNo__IM_ChallanNo  = txtChallanNo.Text;
                this.MasterLogString = this.MasterLogString + txtChallanNo.Text.ToString() + " ,";
                ObjInvoice.LRNo__IM_LRNo  = txtLrNo.Text;
                this.MasterLogString = this.MasterLogString + txtLrNo.Text.ToString() + " ,";
                ObjInvoice.ChallanId__IM_ChallanIds = strChallanId;

                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                this.MasterLogString = this.MasterLogString + ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";
                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                this.MasterLogString = this.MasterLogString + dtpLrDate.Value.ToString() + " ,";



                // An empty box leaves PymtDays as it was on ObjInvoice, so an earlier value
                // survives. Non-numeric text makes int.Parse throw.
                if (txtpymtdays.Text != null && txtpymtdays.Text.ToString() != "")
                {
                    ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                }

                // The supplier's account is read again by id only to copy its printing address
                // onto the invoice.
                oACOD = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstCustomer.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = oACOD.AccDetails.PrintingAddress__AD_PrintingAddress;
                this.MasterLogString = this.MasterLogString + ObjInvoice.CustomerAdd__IM_CustAdd + " ,";

                // Only the exact text "Cash Purchase" gives "Cash"; any other text, including
                // empty, is stored as "Credit".
                if (cmbCashCredit.Text == "Cash Purchase")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }

                // Each combo must have a AmisysItem selected; a null selection throws here and
                // the catch block ends the method with the invoice only partly filled.
                ObjInvoice.TaxTypeId__IM_TaxTypeId = int.Parse(((AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());
                ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = int.Parse(((AmisysItem)cmbInvType.SelectedItem).Value.ToString());

                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
                ObjInvoice.Tax1AccId__IM_Tax1AccId = int.Parse(((AmisysItem)cmbTax1.SelectedItem).Value.ToString());
                ObjInvoice.Tax2AccId__IM_Tax2AccId = int.Parse(((AmisysItem)cmbTax2.SelectedItem).Value.ToString());

                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                this.MasterLogString = this.MasterLogString + txtBaleNo.Text.ToString() + " ,";
                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                this.MasterLogString = this.MasterLogString + alstAgent.SelId.ToString() + " ,";
                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                this.MasterLogString = this.MasterLogString + txtTransport.Text.ToString() + " ,";
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                this.MasterLogString = this.MasterLogString + txtDeliveryAt.Text.ToString() + " ,";
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                this.MasterLogString = this.MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";

                // NetAmt takes ReceivedAmount, which this method does not set, so it reflects
                // whatever ObjInvoice already held.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;


                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                Program.oGlobal.objLog.WriteLog(this.MasterLogString);


                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(txtTotal.Text.ToString());

                

                // For example, a bill of 5000 against 3000 received gives "F". A bill of 3000
                // against 3000 or more received gives "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }
                
                if (ObjInvoice.InvoiceItemDetail.Count > 0)
                {
                    // Walking from the last index down keeps the indexes still to be visited from
                    // shifting as items are removed.
                    for (int I = ObjInvoice.InvoiceItemDetail.Count - 1; I >= 0; I--)
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[I]);
                }

                TransactionLogString = "frmPurchaseReturnNewBELSAREX ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                // The bound Rows.Count - 1 leaves the last grid row out of this loop and of the
                // stock loop below.
                for (int i = 0; i < this.dataGridView1.Rows.Count - 1; i++)
                {
                    // Only rows whose column 10 reads "I" become lines; Fillgv writes "I" into
                    // every row it loads.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        PurchaseTransaction objtemp2 = new PurchaseTransaction();

                        // The serial is the grid position plus one, not a running count. Item rows
                        // at positions 0 and 2 get serials 1 and 3.
                        objtemp2.SrNo__IT_SrNo = i + 1;

                        objtemp2.Desc1__IT_Desc1 = dataGridView1[12, i].Value.ToString();

                        objtemp2.ItemId__IT_ItemId = int.Parse(dataGridView1[6, i].Value.ToString());
                        if (dataGridView1[13, i].Value != null)
                        {
                            objtemp2.Desc4__IT_Desc4 = dataGridView1[13, i].Value.ToString();
                        }
                        objtemp2.Extra1__IT_Extra1 = "M";

                        // Pieces, cut, metres, stock and invoice quantity and rate are copied only
                        // when column 20 (metres) is neither empty nor "0"; otherwise they are
                        // left unset on the new line.
                        if (dataGridView1[20, i].Value.ToString() != "" && dataGridView1[20, i].Value.ToString() != "0")
                        {
                            objtemp2.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[17, i].Value.ToString());
                            objtemp2.Cut__IT_Cut = Convert.ToDouble(dataGridView1[19, i].Value.ToString());
                            objtemp2.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[20, i].Value.ToString());
                            objtemp2.StockQty__IT_StockQty = Convert.ToDouble(dataGridView1[20, i].Value.ToString());
                            objtemp2.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[20, i].Value.ToString());
                            objtemp2.Rate__IT_Rate = Convert.ToDouble(dataGridView1[18, i].Value.ToString());
                        }
                        objtemp2.Extra3__IT_Extra3 = "Self";

                        // Column 16 holds the stock serial that Fillgv loaded, which also becomes
                        // the stock reference's SrNo below.
                        objtemp2.Flag__IT_Flag = int.Parse(dataGridView1[16, i].Value.ToString());
                        objtemp2.RefId__IT_refId = long.Parse(dataGridView1[1, i].Value.ToString());
                        objtemp2.RefType__IT_RefType = dataGridView1[11, i].Value.ToString();

                        objtemp2.PTR__IT_PTR = Convert.ToDouble(dataGridView1[21, i].Value.ToString());
                        if (dataGridView1[22, i].Value != null)
                        {
                            objtemp2.Remark1__IT_Remark1 = dataGridView1[22, i].Value.ToString();
                        }

                        // A non-empty, non-zero rate in column 23 replaces the column 18 rate set
                        // above.
                        if (dataGridView1[23, i].Value.ToString() != "" && dataGridView1[23, i].Value.ToString() != "0")
                        {
                            objtemp2.Rate__IT_Rate = Convert.ToDouble(dataGridView1[23, i].Value.ToString());
                        }

                        // The subtotal multiplies cut, not metres, by the final rate. A cut of
                        // 12.5 at rate 80 gives 1000, and the column 23 rate is used when present.
                        objtemp2.SubTotal__IT_SubTotal = objtemp2.Cut__IT_Cut * objtemp2.Rate__IT_Rate;
                        ObjInvoice.InvoiceItemDetail.Add(objtemp2);
                    }
                }
                if (ObjInvoice.StockSummory.Count > 0)
                {
                    ObjInvoice.StockSummory.Clear();
                }
                // A second pass over the same rows builds one stock reference for each item row
                // with non-zero metres, dated and numbered from the header controls.
                for (var i = 0; i < this.dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        if (dataGridView1[20, i].Value != null)
                        {
                            if (dataGridView1[20, i].Value.ToString() != "" && dataGridView1[20, i].Value.ToString() != "0")
                            {

                                ABM6_Voucher.Defination.Stockreference objtemp = new ABM6_Voucher.Defination.Stockreference();
                                objtemp.UserId__SR_UserId = Program.UserId;
                                objtemp.Year__SR_Year = Program.CurrentYear;
                                objtemp.Date__SR_Date = dtpDate.Value.Date;
                                objtemp.InvNo__SR_InvNo = txtInvoiceNo.Text.ToString();
                                objtemp.AccId__SR_AccId = alstCustomer.SelId;
                                // The stock reference type comes from the prefix box, and the
                                // account from the selected supplier.
                                objtemp.Type__SR_Type = txtPrefix.Text.ToString();
                                objtemp.SrNo__SR_SRNo = int.Parse(dataGridView1[16, i].Value.ToString());
                                objtemp.BaleNo__SR_BaleNo = dataGridView1[12, i].Value.ToString();
                                objtemp.StockFlag = "T";
                                objtemp.ItemId__SR_ItemId = Convert.ToInt64(dataGridView1[6, i].Value.ToString());
                                
                                if (dataGridView1[20, i].Value.ToString() != "" && dataGridView1[20, i].Value.ToString() != "0")
                                {

                                    objtemp.Mtrs__SR_Mtrs = Convert.ToDouble(dataGridView1[20, i].Value.ToString());
                                    objtemp.Qty__SR_Qty = Convert.ToDouble(dataGridView1[17, i].Value.ToString());
                                    objtemp.Rate__SR_Rate = Convert.ToDouble(dataGridView1[18, i].Value.ToString());
                                    // Column 19 is the cut, or the reference number when Fillgv
                                    // found a cut of 0.
                                    objtemp.RefNo__SR_RefNo = dataGridView1[19, i].Value.ToString();
                                }
                                
                                if (dataGridView1[22, i].Value != null)
                                {
                                    objtemp.Remarks__SR_Remarks = dataGridView1[22, i].Value.ToString();


                                }
                                objtemp.RefId__SR_RefId = long.Parse(dataGridView1[1, i].Value.ToString());
                                objtemp.RefType__SR_RefType = dataGridView1[11, i].Value.ToString();

                                // Column 15 holds the pending metres that Fillgv loaded. The
                                // reference is marked cleared only when the billed metres match it
                                // exactly: 100 pending and 100 billed gives "T", while 100 pending
                                // and 60 billed gives "F".
                                double Pending = Convert.ToDouble(dataGridView1[15, i].Value.ToString());
                                double BillMtr = objtemp.Mtrs__SR_Mtrs;
                                if ((Pending - BillMtr) == 0)
                                {
                                    objtemp.Clear__SR_Clear = "T";
                                }
                                else
                                {
                                    objtemp.Clear__SR_Clear = "F";
                                }
                                ObjInvoice.StockSummory.Add(objtemp);

                            }
                        }


                    }
                }


                // Runs only after both lists are rebuilt and only if no earlier step threw.
                this.Set_TransactionData();

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // The exception is not rethrown, so the caller gets a normal return with
                // ObjInvoice possibly half filled.
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        #endregion

        #region Fillgv
        /// <summary>
        /// Loads the saved return with the given id. Items are read into dataGridView1 and
        /// Grig_Calculat runs over them; then, when a supplier is picked, the supplier's pending
        /// bills are listed in DataGridView2 with any amounts already adjusted against this return.
        /// </summary>
        public void Fillgv(Int64 Id)
        {
            try
            {

                List<ABM6_Voucher.Defination.Stockreference> objStockLst = new List<ABM6_Voucher.Defination.Stockreference>();
                objStockLst = ObjPurchaseDL.Read_PurchaseReturnTransaction_Item_BELSAREX(Id);
                // The flag stays down while rows are added one by one and is raised only after the
                // last row is filled.
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                int i = 0;
                for (i = 0; i < objStockLst.Count; i++)
                {
                    dataGridView1.Rows.Add();

                    dataGridView1[0, i].Value = (i + 1);
                    dataGridView1[1, i].Value = objStockLst[i].RefId__SR_RefId.ToString();
                    dataGridView1[4, i].Value = objStockLst[i].InvNo__SR_InvNo.ToString();
                    // The date is stored as dd/MM/yyyy text, not as a DateTime.
                    dataGridView1[5, i].Value = objStockLst[i].Date__SR_Date.ToString("dd/MM/yyyy");
                    dataGridView1[6, i].Value = objStockLst[i].ItemId__SR_ItemId.ToString();
                    dataGridView1[7, i].Value = objStockLst[i].ItemName.ToString();
                    dataGridView1[8, i].Value = objStockLst[i].AccId__SR_AccId.ToString();
                    dataGridView1[9, i].Value = objStockLst[i].AccName.ToString();
                    dataGridView1[10, i].Value = "I";
                    dataGridView1[11, i].Value = objStockLst[i].RefType__SR_RefType.ToString();
                    dataGridView1[12, i].Value = objStockLst[i].BaleNo__SR_BaleNo.ToString();
                    if (objStockLst[i].ItRemarks != null)
                    {
                        dataGridView1[13, i].Value = objStockLst[i].ItRemarks.ToString();
                    }
                    // Pending metres go to column 15, where Set_DataObject compares them with
                    // billed metres to set the clear flag.
                    dataGridView1[15, i].Value = objStockLst[i].PendingMtrs;
                    dataGridView1[16, i].Value = objStockLst[i].SrNo__SR_SRNo;
                    dataGridView1[17, i].Value = objStockLst[i].Qty__SR_Qty;
                    dataGridView1[18, i].Value = objStockLst[i].Rate__SR_Rate;
                    dataGridView1[19, i].Value = objStockLst[i].Cut;
                    // A cut shown as "0" is replaced by the reference number. A row with cut 0 and
                    // reference "R5" ends up with "R5" in column 19.
                    if (dataGridView1[19, i].Value.ToString() == "0")
                    {
                        dataGridView1[19, i].Value = objStockLst[i].RefNo__SR_RefNo;
                    }
                    dataGridView1[20, i].Value = objStockLst[i].Mtrs__SR_Mtrs;
                    dataGridView1[22, i].Value = objStockLst[i].Remarks__SR_Remarks;
                    dataGridView1[23, i].Value = objStockLst[i].TRate;
                    dataGridView1[24, i].Value = objStockLst[i].TotalAmt;
                }
                blnGridChanged = true;
                Grig_Calculat(ref dataGridView1);
                Int32 SelectedAccount = 0;
                SelectedAccount = alstCustomer.SelId;
                // With no supplier selected (SelId 0 or less) the pending-bill grid is not filled.
                if (SelectedAccount > 0)
                {
                    // pending Voucher
                    List<ABM6_reference.referenceM> Lst = new List<ABM6_reference.referenceM>();
                    ABM6_reference.referenceM obj = new ABM6_reference.referenceM(Program.MyCmp2, Program.oGlobal);
                    // Reads the supplier's pending references of type "P" for this id under "PR".
                    Lst = obj.Read_Pending_references_RCPTPYMT_Edit_July_18((Int64)SelectedAccount,"P",Id,"","PR");

                    int LstCount;
                    LstCount = Lst.Count;
                    Set_DataGridView();
                    // Set_DataGridView runs before row 1 is written, so it must leave at least two
                    // rows; non-numeric total text makes double.Parse throw.
                    if (txtTotal.Text.Length > 0)
                        DataGridView2[11, 1].Value = double.Parse(txtTotal.Text);
                    else
                        DataGridView2[11, 1].Value = 0;
                    for (i = 0; i < LstCount; i++)
                    {
                        // Each bill is inserted at the current last index, which pushes the final
                        // row down. With 3 rows, a bill goes in at index 2 and the old last row
                        // moves to index 3.
                        int r = DataGridView2.Rows.Count - 1;
                        DataGridView2.Rows.Insert(r, 1);
                        DataGridView2[0, r].Value = "P";
                        // Column 1 of each inserted bill row gets its own checkbox cell, unticked
                        // until a saved adjustment is found below.
                        DataGridViewCheckBoxCell checkbox = new DataGridViewCheckBoxCell();
                        DataGridView2.Rows[r].Cells[1] = checkbox;
                        DataGridView2[1, r].Value = false;
                        DataGridView2[2, r].Value = Lst[i].Id__R_Id;

                        DataGridView2[3, r].Value = Lst[i].Type__R_Type;
                        DataGridView2[4, r].Value = Lst[i].No__R_No;
                        DataGridView2[5, r].Value = "";
                        DataGridView2[6, r].Value = Lst[i].Date__R_Date.ToShortDateString();
                        DataGridView2[7, r].Value = "";
                        DataGridView2[8, r].Value = Lst[i].Amount__R_Amt;
                        DataGridView2[9, r].Value = Lst[i].TotalAmountRcvd;
                        DataGridView2[10, r].Value = Lst[i].AmountPending;
                        DataGridView2.Rows[r].DefaultCellStyle.BackColor = Color.Pink;
                        // A bill with any saved adjustment is ticked, and each detail entry's
                        // amount goes back to the column its serial came from (serial 1 is column 11).
                        for (int j = 0; j < Lst[i].ItemDetail.Count; j++)
                        {
                            DataGridView2[10 + Convert.ToInt32(Lst[i].ItemDetail[j].SrNo__R_SrNo), r].Value = Lst[i].ItemDetail[j].Amt__R_Amt;
                            DataGridView2[1, r].Value = true;

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        #endregion

        #region KeyPressValidation
        /// <summary>
        /// Lets through digits 0 to 9 and backspace (char 8) in all cases, and one decimal point.
        /// Once the text holds ".", a further "." is blocked; any other key, including a minus
        /// sign, is always blocked.
        /// </summary>
        public void KeyPressValidation(ref System.Windows.Forms.TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains("."))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != (char)(8)))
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != (char)(8)) && (e.KeyChar != '.'))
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
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        #endregion

        #region Fill_PrintPreview_CheckBox

        /// <summary>
        /// Reads PrintPreview from the PurchaseInvoiceNew section of the company INI, defaulting to
        /// "T". Only "T" or "F" change the box; any other value leaves it as it was.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string chkPrintPvw = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "PrintPreview", "T");
                if (chkPrintPvw == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (chkPrintPvw == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        #endregion

        #region Fill_ComboItemGrp

        /// <summary>
        /// "--ALL--" with id 0 goes in first, so the group at list index i sits at combo index i +
        /// 1. The group matching Program.oGlobal.ItemGroupP is selected, and a value of 0 selects
        /// "--ALL--". With an empty list only "--ALL--" is added and no text is set.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                cmbGroup.Items.Clear();
                List<ABM6_Item.ItemGroup> Lst = new List<ABM6_Item.ItemGroup>();
                Lst = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0L));

                if (Lst.Count > 0)
                {
                    for (int i = 0; i < Lst.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(Lst[i].Name__IM_ItemName.ToString(), Lst[i].Id__IM_ItemId));

                        if (Lst[i].Id__IM_ItemId == Program.oGlobal.ItemGroupP)
                        {
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }
                    }
                    if (Program.oGlobal.ItemGroupP == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        #endregion

        #region AddColumns

        /// <summary>
        /// Clears rows and columns and then loads the saved column layout named
        /// "PurchaseReturnNew". The fixed column indexes in Set_DataObject and Fillgv depend on
        /// that layout.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                blnGridChanged = false;
                this.dataGridView1.Rows.Clear();
                this.dataGridView1.Columns.Clear();
                this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                this.dataGridView1.AllowUserToAddRows = false;

                AmiGridView.SetGridViewList("PurchaseReturnNew", ref this.dataGridView1);

                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        #endregion

        #region Duplicate_ItemEntry
        public void Duplicate_ItemEntry()
        {
            try
            {
                DialogResult dr = MessageBox.Show("Do You want to allow Duplicate Item ", " ",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question);

                if (dr == DialogResult.No)
                {
                    return;

                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        #endregion

    }
}
