/*
 * Builds the purchase-return document object from the form's controls so that it can be saved.
 * Set_DataObject first checks that a supplier is chosen. It then copies the header fields into
 * ObjInvoice, including the address read from the account store, and adds each value to
 * MasterLogString. Next it calls SetChargesAndTotal and SetAddLess, empties
 * ObjInvoice.InvoiceItemDetail, rebuilds it from the item rows of dataGridView1 and ends with
 * Set_TransactionData. Any exception is shown in a message box and written to the exception log,
 * not rethrown, so the caller gets no signal that it failed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnVNTNew : Form
    {
        /// <summary>
        /// Holds the error text built in the catch block of Set_DataObject, which is both shown to
        /// the user and logged.
        /// </summary>
        string LogMessage;
        public string Flag = "N";
        /// <summary>
        /// Set_DataObject compares this with "New". Only then is EntryDate stamped, while
        /// ModifiedDate is refreshed on every call.
        /// </summary>
        public string SaveFlag = "New";

        bool blnGridChanged = false;
        public int IntRow;
        public long GvId;
        public long ItemId;
        public int GrpId, DesginId;
        /// <summary>
        /// Set_DataObject appends to this and never clears it, so repeated calls pile up text from
        /// earlier calls. The missing-supplier path replaces it with the warning text.
        /// </summary>
        public string MasterLogString = "";
        /// <summary>
        /// Set_DataObject resets this at the start of the grid pass and appends to it for every
        /// item row. Each log write therefore repeats all earlier rows as well.
        /// </summary>
        public string TransactionLogString = "";

        /// <summary>
        /// This is created during field initialisation from Program.MyCmp2 and Program.oGlobal, so
        /// both must be set before the form is constructed.
        /// </summary>
        ABM6_Invoice.DataLayer.PurchaseDL ObjPurchaseDL = new ABM6_Invoice.DataLayer.PurchaseDL(Program.MyCmp2, Program.oGlobal);
        ABM6_Account.baseAccount ObjAccount = new ABM6_Account.baseAccount();
        /// <summary>
        /// Set_DataObject fills this one object on every call. It is reused across calls, which is
        /// why its item list is emptied before the rows are read again.
        /// </summary>
        ABM6_Invoice.Defination.Purchase ObjInvoice = new ABM6_Invoice.Defination.Purchase();
        List<ABM6_reference.referenceM> ObjreferenceMLst = new List<ABM6_reference.referenceM>();

        public bool CustIndexChange = true;

        private System.ComponentModel.IContainer components = null;

        private GroupBox gbMain;
        private Panel pnlFooter;
        private CheckBox chkPrintPreview;
        private Button btnCancel;
        private Button btnSave;
        private GroupBox gbWork;
        private TextBox txtDeliveryAt;
        private Label label21;
        private TextBox txtCity;
        private TextBox txtid;
        private GroupBox groupBox2;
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
        private ObbeNix.ObbeNix alstAgent;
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
        private Panel pnlHeader;
        private Label lblHeader;
        private TextBox txtPurchaseInvNo;
        private TextBox txtTotal;
        private TextBox txtP;
        private ComboBox cmbsales;
        private ComboBox cmbCashCredit;
        private Label label40;
        private Label label25;
        private DataGridView DataGridView2;
        private Label label23;
        private Label label19;
        private TextBox txtBaleNo;
        private Label label13;
        private TextBox txtRecAmt;
        private ObbeNix.ObbeNixGrid alstCustomer;
        private ObbeNix.ObbeNixGrid alstTransport;
        private TextBox txtItemRemarks;
        private TextBox txtPcsHistory;
        private Label label32;
        private CheckedListBox lstBaleNo;
        private Label label31;
        private TextBox txtHistory;
        private Label label30;
        private Label label22;
        private TextBox txtNoOfBale;
        private Label label26;
        private Label label16;
        private Label label34;
        private ComboBox cmbGroup;
        private TextBox txtBales;
        private TextBox txtRate;
        private ObbeNix.WeldanoItemListGrid alstItem;
        private Button btnAdd;
        private Label label17;
        private Label label12;
        private ComboBox cmbPCSMtrs;
        private Label label15;
        private TextBox txtMeterQty;
        private TextBox txtPcs;
        private Label label14;

        public frmPurchaseReturnVNTNew()
        {
            InitializeComponent();
        }

        #region Set_DataObject

        /// <summary>
        /// Fills ObjInvoice from the controls in a fixed order: header fields, then charges and
        /// add/less, then item rows, then transaction data. An early return or a caught exception
        /// leaves the object partly filled, holding whatever fields were assigned before the stop.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");


                ObjInvoice.UserId__IM_UserId = Program.UserId;

                ObjInvoice.Year__IM_Year = Program.CurrentYear;

                ABM6_Account.Account Acc = new ABM6_Account.Account();

                // With no supplier the method stops here. UserId and Year have already been
                // written, but nothing after this point is.
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    MasterLogString = "Please Select Supplier";
                    alstCustomer.Focus();
                    return;
                }

                MasterLogString = MasterLogString + "Master Set_DataObject Start : ";
                

                ObjInvoice.CustomerId__IM_CustId = alstCustomer.SelId;


                MasterLogString = MasterLogString + "Customer Id :" + alstCustomer.SelId.ToString() + " ,";
                MasterLogString = MasterLogString + "Customer Name :" + alstCustomer.SelText.ToString() + " ,";

                ObjInvoice.Suffix__IM_Suffix = "PR";

                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;

                // Int32.Parse throws a FormatException for empty or non-numeric text. The catch
                // below handles it, and the header fields set before this line stay assigned.
                ObjInvoice.InvNo__IM_InvNo = Int32.Parse(txtInvNo.Text);
                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";

                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";

                // For a record that is not new, EntryDate keeps whatever value ObjInvoice already
                // held.
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }

                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                // Taking the Date part of the picker value drops the time of day. The result does
                // not depend on the current culture.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";

                ObjInvoice.CustRefNo__IM_CustRefNo = txtPurchaseInvNo.Text;


                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";

                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                MasterLogString = MasterLogString + txtLrNo.Text.ToString() + " ,";

                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";

                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                MasterLogString = MasterLogString + dtpLrDate.Value.ToString() + " ,";



                // The supplier's printing address is read from the stored account each time, not
                // taken from a form field.
                Acc = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstCustomer.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = Acc.AccDetails.PrintingAddress__AD_PrintingAddress;
                MasterLogString = MasterLogString + ObjInvoice.CustomerAdd__IM_CustAdd + " ,";


                // Only the exact text "Cash Purchase" maps to Cash. Any other text, including an
                // empty combo, is stored as Credit.
                if (cmbCashCredit.Text == "Cash Purchase")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }

                // The selected item is cast to AmisysItem and its Value is parsed as an int. With
                // no selection, SelectedItem is null and the call throws into the catch block.
                ObjInvoice.SalesAccId__IM_SalesAccId = Int32.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                MasterLogString = MasterLogString + txtBaleNo.Text.ToString() + " ,";

                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                MasterLogString = MasterLogString + alstAgent.SelId.ToString() + " ,";

                ObjInvoice.TransportId__IM_TransportId = alstTransport.SelId;

                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                MasterLogString = MasterLogString + txtDeliveryAt.Text.ToString() + " ,";


                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";



                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();




                

                Program.oGlobal.objLog.WriteLog(MasterLogString);


                // Charges and totals, then add/less, are set before the item list below is cleared
                // and rebuilt.
                SetChargesAndTotal();

               
                SetAddLess();


                // Items are removed from the last index down so the indexes still to be visited
                // stay valid. For example, with a count of 3 the loop removes index 2, then 1,
                // then 0.
                int cnt = ObjInvoice.InvoiceItemDetail.Count;
                if (cnt > 0)
                {
                    for (int i = cnt - 1; i >= 0; i--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }
                }



                TransactionLogString = "frmPurchaseReturnVNTNew ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                // Only rows whose column 10 reads "I" become item lines, and all other rows are
                // skipped. Their serial number comes from column 0 as it stands; no renumbering is
                // done.
                for (int c = 0; c < dataGridView1.Rows.Count; c++)
                {
                    if (dataGridView1[10, c].Value.ToString() == "I")
                    {

                        ABM6_Invoice.Defination.PurchaseTransaction ObjInvoiceTransaction = new ABM6_Invoice.Defination.PurchaseTransaction();
                        ObjInvoiceTransaction.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, c].Value.ToString());
                        TransactionLogString = TransactionLogString + dataGridView1[0, c].Value.ToString() + " ,";
                        ObjInvoiceTransaction.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, c].Value.ToString());
                        TransactionLogString = TransactionLogString + " Item Id : " + dataGridView1[4, c].Value.ToString() + " ,";
                        ObjInvoiceTransaction.ItemName = dataGridView1[5, c].Value.ToString();
                        TransactionLogString = TransactionLogString + " Item Name : "  + dataGridView1[5, c].Value.ToString() + " ,";
                        if ((dataGridView1[24, c].Value != null) && (dataGridView1[24, c].Value.ToString() != ""))
                        {
                            ObjInvoiceTransaction.Remark3__IT_Remark3 = dataGridView1[24, c].Value.ToString();
                        }
                        if ((dataGridView1[23, c].Value != null) && (dataGridView1[23, c].Value.ToString() != ""))
                        {
                            ObjInvoiceTransaction.Desc3__IT_Desc3 = dataGridView1[23, c].Value.ToString();
                            ObjInvoiceTransaction.Remark1__IT_Remark1 = dataGridView1[23, c].Value.ToString();
                        }
                        // Column 29 seeds both Mtrs and Pcs, and InvQty and StockQty then default
                        // to that Mtrs value. Later columns override these. For example, if column
                        // 29 is 50, column 28 is 2, column 33 is empty and column 32 is 48, the
                        // result is Mtrs 50, Pcs 2, InvQty 50 and StockQty 48.
                        if ((dataGridView1[29, c].Value != null) && (dataGridView1[29, c].Value.ToString() != ""))
                        {
                            ObjInvoiceTransaction.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, c].Value.ToString());
                            ObjInvoiceTransaction.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[29, c].Value.ToString());
                        }
                        ObjInvoiceTransaction.InvQty__IT_InvQty = ObjInvoiceTransaction.Mtrs__IT_Mtrs;
                        ObjInvoiceTransaction.StockQty__IT_StockQty = ObjInvoiceTransaction.Mtrs__IT_Mtrs;

                        if ((dataGridView1[28, c].Value != null) && (dataGridView1[28, c].Value.ToString() != ""))
                        {
                            ObjInvoiceTransaction.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, c].Value.ToString());
                        }

                        // This reads column 29 a second time and gives the same Mtrs value already
                        // set above.
                        if ((dataGridView1[29, c].Value != null) && (dataGridView1[29, c].Value.ToString() != ""))
                        {
                            ObjInvoiceTransaction.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, c].Value.ToString());
                        }

                        if ((dataGridView1[33, c].Value != null) && (dataGridView1[33, c].Value.ToString() != ""))
                        {
                            ObjInvoiceTransaction.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, c].Value.ToString());
                        }

                        if ((dataGridView1[32, c].Value != null) && (dataGridView1[32, c].Value.ToString() != ""))
                        {
                            ObjInvoiceTransaction.StockQty__IT_StockQty = Convert.ToDouble(dataGridView1[32, c].Value.ToString());
                        }

                        if ((dataGridView1[34, c].Value != null) && (dataGridView1[34, c].Value.ToString() != ""))
                        {
                            ObjInvoiceTransaction.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, c].Value.ToString());
                        }

                        // RateType and SubTotal are read without the empty check used for the
                        // other columns. An empty or null cell throws into the catch block, and
                        // the rows added so far stay in InvoiceItemDetail.
                        ObjInvoiceTransaction.RateType__IT_RateType = dataGridView1[31, c].Value.ToString();

                        ObjInvoiceTransaction.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, c].Value.ToString());
                        TransactionLogString = TransactionLogString + " SubTotal : " + dataGridView1[35, c].Value.ToString() + " ,";

                        ObjInvoice.InvoiceItemDetail.Add(ObjInvoiceTransaction);
                        TransactionLogString = TransactionLogString + " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }

                    // This sits inside the row loop, so the "End." line is written once for every
                    // grid row, not once per call.
                    Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
                }


                // Set_TransactionData runs only after every grid row has been processed without an
                // exception.
                Set_TransactionData();
            }

            catch (Exception ex)
            {
                // The message combines the form name, the method name, the exception message and
                // its source, and the same text goes to the user and the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}
