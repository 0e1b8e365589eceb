/*
 * A Windows Forms screen for purchase returns that moves data between grids, header controls and a
 * Purchase object. Fillgv loads the stock lines that can be returned for an id into the item grid
 * and lists the supplier's pending bills in the second grid. Set_DataObject later reads the header
 * controls and the item grid back into ObjInvoice, rebuilding its item and stock lists each time.
 * AddColumns must define the item grid's columns before either fill runs, because every method
 * addresses grid cells by fixed column index. Each method catches its own exceptions, shows the
 * message and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using ABM6_Item;
using ABM6_Challan.Defination;
using ABM6_Account;
using ABM6_Voucher.Defination;
using ClassLibrary1;
using ABM6_Invoice.Defination;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnNewCALSALOR : Form
    {
        #region Veriables


        private System.Collections.Generic.List<InvoiceTransaction> lstPendingInvoiceTran = new List<InvoiceTransaction>();
        private System.Collections.Generic.List<InvoiceTransaction> TemplstPendingInvoiceTran = new List<InvoiceTransaction>();

        /// <summary>
        /// Data layers built once per form from the program-wide company and global settings;
        /// Fillgv reads returnable lines through ObjPurchaseDL.
        /// </summary>
        private ABM6_Challan.DataLayer.PChallanDL ObjChallanPDL = new ABM6_Challan.DataLayer.PChallanDL(Program.MyCmp2, Program.oGlobal);
        private ABM6_Invoice.DataLayer.PurchaseDL ObjPurchaseDL = new ABM6_Invoice.DataLayer.PurchaseDL(Program.MyCmp2, Program.oGlobal);
        private baseAccount ObjAccount = new baseAccount();
        /// <summary>
        /// The one Purchase object that Set_DataObject fills; it lives as long as the form, so its
        /// detail lists are emptied before each rebuild.
        /// </summary>
        private ABM6_Invoice.Defination.Purchase ObjInvoice = new ABM6_Invoice.Defination.Purchase();

        private List<ABM6_reference.referenceM> ObjreferenceMLst = new List<ABM6_reference.referenceM>();
        /// <summary>
        /// Scratch text for the error message that each catch block shows and logs.
        /// </summary>
        private string LogMessage;
        public int IntRow;
        public long GvId;
        public long ItemId;
        public int GrpId;
        public int DesginId;

        public string Flag = "N";
        /// <summary>
        /// Only the value "New" makes Set_DataObject stamp a fresh entry date; any other value
        /// keeps the entry date already held by ObjInvoice.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Held false while the item grid is cleared or filled in code and set back to true once
        /// filling ends.
        /// </summary>
        private bool blnGridChanged = false;
        /// <summary>
        /// Not reset by Set_DataObject, so each call appends its header values to whatever text is
        /// already here.
        /// </summary>
        public string MasterLogString = "";
        public string TransactionLogString = "";

        /// <summary>
        /// Copied unchanged into the invoice's challan id list by Set_DataObject.
        /// </summary>
        public string strChallanId = "";

        public string DirectFlag = "F";
        private string PurchaseIds = "";
        public int SelectedChallanNo = 0;
        #endregion Enum && Variables

        #region Controls
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.Panel pnlFooter;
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
        private ObbeNix.ObbeNixGrid alstCustomer;
        private System.Windows.Forms.DataGridView DataGridView2;
        private ObbeNix.WeldanoItemListGrid alstGrpItem;
        private System.Windows.Forms.Button btnAdd;
        #endregion Controls

        public frmPurchaseReturnNewCALSALOR()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Copies the header controls and the item grid into ObjInvoice, then calls
        /// Set_TransactionData once the item and stock lists are rebuilt. If no supplier is chosen
        /// it warns, focuses the supplier list and returns with ObjInvoice untouched apart from
        /// user and year. A parse failure, such as a non-numeric invoice number, lands in the catch
        /// with ObjInvoice only partly filled.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;

                ABM6_Account.Account ObjAccountSet = new ABM6_Account.Account();

                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    MasterLogString = "Please Select Supplier";
                    alstCustomer.Focus();
                    return;
                }
                MasterLogString += "Master Set_DataObject Start : ";
                // Every record built here gets the suffix "PR", whatever txtSuffix holds.
                ObjInvoice.Suffix__IM_Suffix = "PR";
                ObjInvoice.CustomerId__IM_CustId = alstCustomer.SelId;
                MasterLogString = MasterLogString + "Customer Id :" + alstCustomer.SelId.ToString() + " ,";
                MasterLogString = MasterLogString + "Customer Name :" + alstCustomer.SelText.ToString() + " ,";
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // int.Parse throws on an empty or non-numeric invoice number, which ends the
                // method in the catch block.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                // Only the date part of the picked value is kept.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";

                ObjInvoice.CustRefNo__IM_CustRefNo = txtPurchaseInvNo.Text;
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                MasterLogString = MasterLogString + txtLrNo.Text.ToString() + " ,";
                ObjInvoice.ChallanId__IM_ChallanIds = strChallanId;
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";
                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                MasterLogString = MasterLogString + dtpLrDate.Value.ToString() + " ,";
                // Payment days are parsed only when the box has text; when it is blank, ObjInvoice
                // keeps its previous value.
                if (txtpymtdays.Text != null && txtpymtdays.Text.ToString() != "")
                {
                    ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                }
                // The supplier's printing address is read fresh from the account record rather
                // than from any control on the form.
                ObjAccountSet = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstCustomer.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = ObjAccountSet.AccDetails.PrintingAddress__AD_PrintingAddress;
                MasterLogString = MasterLogString + ObjInvoice.CustomerAdd__IM_CustAdd + " ,";
                // Only the exact text "Cash Purchase" gives "Cash"; any other text, including an
                // empty one, gives "Credit".
                if (cmbCashCredit.Text == "Cash Purchase")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }
                // Throws if no sales account is selected, since SelectedItem would then be null.
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                MasterLogString = MasterLogString + txtBaleNo.Text.ToString() + " ,";
                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                MasterLogString = MasterLogString + alstAgent.SelId.ToString() + " ,";
                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                MasterLogString = MasterLogString + txtTransport.Text.ToString() + " ,";
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                MasterLogString = MasterLogString + txtDeliveryAt.Text.ToString() + " ,";
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";
                // Net amount is taken from the received amount already on the object, not from the
                // grid total.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                Program.oGlobal.objLog.WriteLog(MasterLogString);
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(txtTotal.Text.ToString());
                // Cleared is "F" while the bill amount exceeds what was received. For example, a
                // bill of 1000 with 600 received gives "F", and 1000 received gives "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }
                // The old item lines are removed from last to first so each removal leaves the
                // indexes still to visit unchanged; an empty list skips the loop.
                int columquantitysum = ObjInvoice.InvoiceItemDetail.Count;
                if (columquantitysum > 0)
                {
                    for (int i = columquantitysum - 1; i >= 0; --i)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }
                }

                TransactionLogString = "frmPurchaseReturnNewCALSALOR ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                PurchaseTransaction ObjInvTrn;
                // The grid's last row is left out. Fill_ControlsForInvoice reads that row as the
                // totals row (columns 28 and 35).
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    // Only rows with "I" in column 10 become item lines. Fillgv writes "I" into
                    // that column for every row it loads.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        ObjInvTrn = new PurchaseTransaction();
                        // The line serial follows the grid position (row 0 gives 1), while the
                        // stock serial in column 16 goes into Flag.
                        ObjInvTrn.SrNo__IT_SrNo = i + 1;
                        ObjInvTrn.Desc1__IT_Desc1 = dataGridView1[12, i].Value.ToString();
                        ObjInvTrn.ItemId__IT_ItemId = int.Parse(dataGridView1[6, i].Value.ToString());
                        if (dataGridView1[13, i].Value != null)
                        {
                            ObjInvTrn.Desc4__IT_Desc4 = dataGridView1[13, i].Value.ToString();
                        }
                        ObjInvTrn.Extra1__IT_Extra1 = "M";
                        // Pieces, cut, metres and rate are filled only when column 20 holds a
                        // non-zero metre value. Otherwise the line keeps the defaults of a new
                        // PurchaseTransaction.
                        if (dataGridView1[20, i].Value.ToString() != "" && dataGridView1[20, i].Value.ToString() != "0")
                        {
                            ObjInvTrn.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[17, i].Value.ToString());
                            ObjInvTrn.Cut__IT_Cut = Convert.ToDouble(dataGridView1[19, i].Value.ToString());
                            ObjInvTrn.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[20, i].Value.ToString());
                            ObjInvTrn.StockQty__IT_StockQty = Convert.ToDouble(dataGridView1[20, i].Value.ToString());
                            ObjInvTrn.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[20, i].Value.ToString());
                            ObjInvTrn.Rate__IT_Rate = Convert.ToDouble(dataGridView1[18, i].Value.ToString());
                        }
                        ObjInvTrn.Extra3__IT_Extra3 = "Self";
                        ObjInvTrn.Flag__IT_Flag = int.Parse(dataGridView1[16, i].Value.ToString());
                        // RefId and RefType from columns 1 and 11 point back to the stock
                        // reference that Fillgv loaded the row from.
                        ObjInvTrn.RefId__IT_refId = long.Parse(dataGridView1[1, i].Value.ToString());
                        ObjInvTrn.RefType__IT_RefType = dataGridView1[11, i].Value.ToString();
                        ObjInvTrn.PTR__IT_PTR = Convert.ToDouble(dataGridView1[21, i].Value.ToString());
                        if (dataGridView1[22, i].Value != null)
                        {
                            ObjInvTrn.Remark1__IT_Remark1 = dataGridView1[22, i].Value.ToString();
                        }
                        // A non-zero rate in column 23, which Fillgv fills from TRate, overrides
                        // the column 18 rate set above.
                        if (dataGridView1[23, i].Value.ToString() != "" && dataGridView1[23, i].Value.ToString() != "0")
                        {
                            ObjInvTrn.Rate__IT_Rate = Convert.ToDouble(dataGridView1[23, i].Value.ToString());
                        }
                        // Subtotal is cut times the final rate. For example, cut 2 at rate 150
                        // gives 300, and a row with no metres gives the default cut times the
                        // rate.
                        ObjInvTrn.SubTotal__IT_SubTotal = (ObjInvTrn.Cut__IT_Cut * ObjInvTrn.Rate__IT_Rate);
                        ObjInvoice.InvoiceItemDetail.Add(ObjInvTrn);
                    }
                }

                columquantitysum = ObjInvoice.StockSummory.Count;
                if (columquantitysum > 0)
                {
                    ObjInvoice.StockSummory.Clear();
                }
                // A second pass over the same rows builds one stock reference per item row that
                // has non-zero metres. Rows without metres get no stock entry.
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        if (dataGridView1[20, i].Value != null)
                        {
                            if (dataGridView1[20, i].Value.ToString() != "" && dataGridView1[20, i].Value.ToString() != "0")
                            {
                                Stockreference ObjInvTrn1 = new Stockreference();
                                ObjInvTrn1.UserId__SR_UserId = Program.UserId;
                                ObjInvTrn1.Year__SR_Year = Program.CurrentYear;
                                // Date, invoice number, supplier and type come from the header, so
                                // every stock entry of one save shares them.
                                ObjInvTrn1.Date__SR_Date = dtpDate.Value.Date;
                                ObjInvTrn1.InvNo__SR_InvNo = txtInvoiceNo.Text.ToString();
                                ObjInvTrn1.AccId__SR_AccId = (long)alstCustomer.SelId;
                                ObjInvTrn1.Type__SR_Type = txtPrefix.Text.ToString();
                                ObjInvTrn1.SrNo__SR_SRNo = int.Parse(dataGridView1[16, i].Value.ToString());
                                ObjInvTrn1.BaleNo__SR_BaleNo = dataGridView1[12, i].Value.ToString();
                                ObjInvTrn1.StockFlag = "T";
                                ObjInvTrn1.ItemId__SR_ItemId = Convert.ToInt64(dataGridView1[6, i].Value.ToString());
                                if (dataGridView1[20, i].Value.ToString() != "" && dataGridView1[20, i].Value.ToString() != "0")
                                {
                                    ObjInvTrn1.Mtrs__SR_Mtrs = Convert.ToDouble(dataGridView1[20, i].Value.ToString());
                                    ObjInvTrn1.Qty__SR_Qty = Convert.ToDouble(dataGridView1[17, i].Value.ToString());
                                    ObjInvTrn1.Rate__SR_Rate = Convert.ToDouble(dataGridView1[18, i].Value.ToString());
                                    // Column 19 holds either the cut or, when Fillgv found a cut
                                    // of 0, the stored RefNo, and that text is written back as
                                    // RefNo.
                                    ObjInvTrn1.RefNo__SR_RefNo = dataGridView1[19, i].Value.ToString();
                                }
                                if (dataGridView1[22, i].Value != null)
                                {
                                    ObjInvTrn1.Remarks__SR_Remarks = dataGridView1[22, i].Value.ToString();
                                }
                                ObjInvTrn1.RefId__SR_RefId = long.Parse(dataGridView1[1, i].Value.ToString());
                                ObjInvTrn1.RefType__SR_RefType = dataGridView1[11, i].Value.ToString();
                                // Column 15 holds the pending metres loaded by Fillgv and is
                                // compared with the metres returned now.
                                double temp = Convert.ToDouble(dataGridView1[15, i].Value.ToString());
                                double temp2 = ObjInvTrn1.Mtrs__SR_Mtrs;
                                // The entry is marked cleared only when the returned metres equal
                                // the pending metres exactly. For example, 50 pending and 50
                                // returned gives "T", while 20 returned gives "F".
                                if ((temp - temp2) == 0)
                                {
                                    ObjInvTrn1.Clear__SR_Clear = "T";
                                }
                                else
                                {
                                    ObjInvTrn1.Clear__SR_Clear = "F";
                                }

                                ObjInvoice.StockSummory.Add(ObjInvTrn1);
                            }
                        }
                    }
                }
                // Runs after both ObjInvoice lists are rebuilt, so it sees the current grid
                // contents.
                Set_TransactionData();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills the item grid with the returnable stock lines for Id and then, if a supplier is
        /// chosen, lists that supplier's pending bills in DataGridView2. Rows are written by fixed
        /// column index, and Set_DataObject reads the same indexes back.
        /// </summary>
        public void Fillgv(long Id)
        {
            try
            {
                List<ABM6_Voucher.Defination.Stockreference> ObjBseTrns = new List<ABM6_Voucher.Defination.Stockreference>();
                ObjBseTrns = ObjPurchaseDL.Read_PurchaseReturnTransaction_Item_CALSALOR(Id);
                blnGridChanged = false;
                // Old rows are dropped so the grid shows only the lines for this Id; an empty
                // result leaves the grid empty before the totals calculation.
                dataGridView1.Rows.Clear();
                int count = 0;
                for (count = 0; count < ObjBseTrns.Count; count++)
                {
                    dataGridView1.Rows.Add();
                    // Column 0 is a display serial starting at 1; the stored serial goes to column
                    // 16.
                    dataGridView1[0, count].Value = count + 1;
                    dataGridView1[1, count].Value = ObjBseTrns[count].RefId__SR_RefId.ToString();
                    dataGridView1[4, count].Value = ObjBseTrns[count].InvNo__SR_InvNo.ToString();
                    // The date is stored as dd/MM/yyyy text, for example 05/03/2024 style, not as
                    // a DateTime.
                    dataGridView1[5, count].Value = ObjBseTrns[count].Date__SR_Date.ToString("dd/MM/yyyy");
                    dataGridView1[6, count].Value = ObjBseTrns[count].ItemId__SR_ItemId.ToString();
                    dataGridView1[7, count].Value = ObjBseTrns[count].ItemName.ToString();
                    dataGridView1[8, count].Value = ObjBseTrns[count].AccId__SR_AccId.ToString();
                    dataGridView1[9, count].Value = ObjBseTrns[count].AccName.ToString();
                    // Every loaded row is marked "I", which is the marker Set_DataObject uses to
                    // pick item rows.
                    dataGridView1[10, count].Value = "I";
                    dataGridView1[11, count].Value = ObjBseTrns[count].RefType__SR_RefType.ToString();
                    dataGridView1[12, count].Value = ObjBseTrns[count].BaleNo__SR_BaleNo.ToString();
                    if (ObjBseTrns[count].ItRemarks != null)
                    {
                        dataGridView1[13, count].Value = ObjBseTrns[count].ItRemarks.ToString();
                    }
                    dataGridView1[15, count].Value = ObjBseTrns[count].PendingMtrs;
                    dataGridView1[16, count].Value = ObjBseTrns[count].SrNo__SR_SRNo;
                    dataGridView1[17, count].Value = ObjBseTrns[count].Qty__SR_Qty;
                    dataGridView1[18, count].Value = ObjBseTrns[count].Rate__SR_Rate;
                    dataGridView1[19, count].Value = ObjBseTrns[count].Cut;
                    // A cut shown as "0" is replaced by the stored RefNo, so column 19 can hold
                    // either value.
                    if (dataGridView1[19, count].Value.ToString() == "0")
                    {
                        dataGridView1[19, count].Value = ObjBseTrns[count].RefNo__SR_RefNo;
                    }
                    dataGridView1[20, count].Value = ObjBseTrns[count].Mtrs__SR_Mtrs;
                    dataGridView1[22, count].Value = ObjBseTrns[count].Remarks__SR_Remarks;
                    // TRate in column 23, when non-zero, becomes the rate Set_DataObject saves;
                    // column 24 carries the stored total amount.
                    dataGridView1[23, count].Value = ObjBseTrns[count].TRate;
                    dataGridView1[24, count].Value = ObjBseTrns[count].TotalAmt;
                }

                blnGridChanged = true;
                // The flag is true again before Grig_Calculat runs on the filled grid.
                Grig_Calculat(ref dataGridView1);

                int AccId = 0;
                AccId = alstCustomer.SelId;

                // Pending bills are fetched only for a chosen supplier (SelId above 0); without
                // one the second grid is left as it was.
                if (AccId > 0)
                {
                    List<ABM6_reference.referenceM> ObjPendingInvoice = new List<ABM6_reference.referenceM>();
                    ABM6_reference.referenceM refMClass = new ABM6_reference.referenceM(Program.MyCmp2, Program.oGlobal);

                    // Read with type "P" and "PR" for this Id, so the list can also include bills
                    // already matched to this return.
                    ObjPendingInvoice = refMClass.Read_Pending_references_RCPTPYMT_Edit_July_18(AccId, "P", Id, "", "PR");

                    int icount = ObjPendingInvoice.Count;
                    // Set_DataGridView runs before row 1, column 11 is written, so that cell must
                    // exist once it returns.
                    Set_DataGridView();

                    // An empty total writes 0; a non-numeric total makes double.Parse throw into
                    // the catch block.
                    if (txtTotal.Text.Length > 0)
                        DataGridView2[11, 1].Value = double.Parse(txtTotal.Text);
                    else
                        DataGridView2[11, 1].Value = 0;

                    for (count = 0; count < icount; count++)
                    {
                        // Each bill is inserted above the current last row, so the last row stays
                        // at the bottom and bills keep their fetch order above it.
                        int intRow1 = DataGridView2.Rows.Count - 1;
                        DataGridView2.Rows.Insert(intRow1, 1);
                        DataGridView2[0, intRow1].Value = "P";
                        // Column 1 of each inserted row is swapped for a checkbox cell that starts
                        // unticked.
                        DataGridViewCheckBoxCell cell = new DataGridViewCheckBoxCell();
                        DataGridView2.Rows[intRow1].Cells[1] = cell;
                        DataGridView2[1, intRow1].Value = false;
                        DataGridView2[2, intRow1].Value = ObjPendingInvoice[count].Id__R_Id;
                        DataGridView2[3, intRow1].Value = ObjPendingInvoice[count].Type__R_Type;
                        DataGridView2[4, intRow1].Value = ObjPendingInvoice[count].No__R_No;
                        DataGridView2[5, intRow1].Value = "";
                        // The date uses the short date format of the current culture, unlike the
                        // fixed dd/MM/yyyy of the item grid.
                        DataGridView2[6, intRow1].Value = ObjPendingInvoice[count].Date__R_Date.ToShortDateString();
                        DataGridView2[7, intRow1].Value = "";
                        DataGridView2[8, intRow1].Value = ObjPendingInvoice[count].Amount__R_Amt;
                        DataGridView2[9, intRow1].Value = ObjPendingInvoice[count].TotalAmountRcvd;
                        DataGridView2[10, intRow1].Value = ObjPendingInvoice[count].AmountPending;
                        // Pink rows mark the bills inserted here.
                        DataGridView2.Rows[intRow1].DefaultCellStyle.BackColor = Color.Pink;
                        // A bill with item details is ticked. Each detail's amount goes back to the
                        // column its serial came from (serial 1 is column 11).
                        for (int i = 0; i < ObjPendingInvoice[count].ItemDetail.Count; i++)
                        {
                            // A bill with no item details stays unticked. For example, a detail
                            // with serial 2 puts its amount in column 12.
                            DataGridView2[10 + Convert.ToInt32(ObjPendingInvoice[count].ItemDetail[i].SrNo__R_SrNo), intRow1].Value = ObjPendingInvoice[count].ItemDetail[i].Amt__R_Amt;
                            DataGridView2[1, intRow1].Value = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Lets through only digits (48 to 57) and backspace (8), plus one period (46) while the
        /// text has none. With "12.5" already typed, a second '.' is blocked. Setting Handled to
        /// true discards the key.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) & e.KeyChar != 8)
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
                    // The period is allowed only in this branch, which is taken while the text has
                    // no period yet.
                    if ((e.KeyChar < 48 || e.KeyChar > 57) & e.KeyChar != 8 & e.KeyChar != 46)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sets the print preview box from the company INI file. A missing key reads as "T", which
        /// ticks it.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string ChkPrintPreview;
                ChkPrintPreview = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "PrintPreview", "T");
                // Only "T" and "F" change the box; any other stored value leaves it as it was.
                if (ChkPrintPreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (ChkPrintPreview == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Lists the item groups under a leading "--ALL--" entry with value 0 and selects the group
        /// stored in Program.oGlobal.ItemGroupP.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                cmbGroup.Items.Clear();
                List<ItemGroup> ObjitemList = new List<ItemGroup>();
                ObjitemList = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                // Because "--ALL--" sits at index 0, the group at list index i is combo item i +
                // 1.
                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));
                if (ObjitemList.Count > 0)
                {
                    for (int i = 0; i < ObjitemList.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(ObjitemList[i].Name__IM_ItemName.ToString(), ObjitemList[i].Id__IM_ItemId));
                        if (ObjitemList[i].Id__IM_ItemId == Program.oGlobal.ItemGroupP)
                        {
                            // For example, if the stored group is the third in the list (i = 2),
                            // combo item 3 becomes the text.
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }
                    }
                    // A stored group of 0 selects "--ALL--". A non-zero group that matches no list
                    // entry leaves the text unset, and an empty group list skips both steps.
                    if (Program.oGlobal.ItemGroupP == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Rebuilds the item grid from the saved "PurchaseReturnNew" layout, so the fixed column
        /// indexes used elsewhere depend on that layout.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // With no new-row placeholder, every row in the grid is one added by code.
                dataGridView1.AllowUserToAddRows = false;
                AmiGridView.SetGridViewList("PurchaseReturnNew", ref dataGridView1);
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Duplicate_ItemEntry()
        {
            try
            {
                DialogResult dlgResult = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dlgResult == DialogResult.No)
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Copies header fields from the first challan in the list and joins the numbers of all
        /// challans, then fills the grid and reads the totals from its last row. An empty list
        /// throws on index 0 and ends in the catch block.
        /// </summary>
        public void Fill_ControlsForInvoice(ref List<ABM6_Challan.Defination.Challan> ObjChallan)
        {
            try
            {
                int count = ObjChallan.Count;
                string tmpchallan = "";
                txtid.Text = ObjChallan[0].Id__IM_Id.ToString();
                alstCustomer.SelId = int.Parse(ObjChallan[0].CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjChallan[0].CustName.ToString();
                txtPrefix.Text = ObjChallan[0].Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjChallan[0].InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjChallan[0].InvoiceNumber__IM_InvoiceNo.ToString();
                // For example, challans 12 and 15 give "12,15,", and TrimEnd drops the final
                // comma.
                for (int i = 0; i < count; i++)
                {
                    tmpchallan = tmpchallan + ObjChallan[i].ChallanNo__IM_ChallanNo.ToString() + ",";
                }
                txtChallanNo.Text = tmpchallan.TrimEnd(',');
                txtLrNo.Text = ObjChallan[0].LRNo__IM_LRNo.ToString();
                // Challan date, LR date, agent and remarks come only from the first challan, even
                // when several are given.
                dtpChallanDate.Value = ObjChallan[0].ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ObjChallan[0].LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(ObjChallan[0].AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjChallan[0].AgentName.ToString();
                txtRemarks.Text = ObjChallan[0].Remarks1__IM_Remarks1;
                // The item grid must be filled before the totals are read, since they come from
                // its last row.
                Fill_TransactionINvoice(ObjChallan);
                int rows = dataGridView1.Rows.Count;
                // Columns 28 and 35 of the last row are read as totals, so the grid layout must
                // have at least 36 columns and one row, or this throws into the catch block.
                txtP.Text = dataGridView1[28, rows - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, rows - 1].Value.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
