// The members of the WGT sales invoice that its pieces call and no piece holds (its fields, the
// constructor, Set_DataObject, Fillgv, Fillgv_RowMaterial, KeyPressValidation and
// Fill_PrintPreview_CheckBox), as its twin frmNewInvoiceBELSAREX1 has them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using ABM6_Challan.DataLayer;
using ABM6_Account;
using ABM6_Item;
using ABM6_Invoice.Defination;
using ABM6_Challan.Defination;
using ClassLibrary1;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceWGTNew : Form
    {
        #region members

        /// <summary>
        /// Copies a WGT sales invoice between the form and one shared Invoice object.
        /// Set_DataObject moves the header controls and the item rows of dataGridView1 into
        /// ObjInvoice, and Fillgv and Fillgv_RowMaterial put a loaded invoice's lines back into the
        /// grid. chkRawMaterial decides which grid column layout Set_DataObject reads:
        /// Fillgv_RowMaterial writes the raw-material layout and Fillgv writes the other, so a
        /// column moved on one side must move on the other. ObjInvoice, MasterLogString and
        /// blnGridChanged are form-level state shared across calls. KeyPressValidation filters keys
        /// for numeric text boxes, and Fill_PrintPreview_CheckBox sets the print-preview and design
        /// controls from the company INI file.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        //Creating object of Challan Transaction Data layer
        ChallanDL ObjChallanDL = new ChallanDL(Program.MyCmp2, Program.oGlobal);
        baseAccount ObjAccount = new baseAccount();
        public string Flag = "N";
        public string SFlag = "F";
        /// <summary>
        /// When this holds "New", Set_DataObject stamps EntryDate with the current time; any other
        /// value leaves EntryDate as it already stands on ObjInvoice, while ModifiedDate is set on
        /// every call.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Both fill methods set this to false before inserting rows and back to true only after
        /// the grid calculation; if an exception is caught partway through, it stays false.
        /// </summary>
        bool blnGridChanged = false;
        /// <summary>
        /// Copied unchanged into ChallanId__IM_ChallanIds by Set_DataObject, so it must already
        /// hold the challan id text in the form the invoice stores.
        /// </summary>
        public string strChallanId = "";
        public string  DirectFlag = "F";
        public int SelectedChallanNo = 0;
        string PurchaseIds = "";
        /// <summary>
        /// Set_DataObject only appends to this and never resets it, so each call adds its values
        /// after the text left by earlier calls.
        /// </summary>
        public string MasterLogString = "";
        /// <summary>
        /// Set_DataObject resets this to a fixed start text before logging the rows, unlike
        /// MasterLogString.
        /// </summary>
        public string TransactionLogString = "";


        /// <summary>
        /// A single invoice object reused by every Set_DataObject call. Members that a call does
        /// not assign keep their earlier values. For example, NoOFBale stays unchanged when
        /// txtNoOfBales is empty, and Tax1AccId and Tax2AccId stay unchanged when their combos are
        /// blank.
        /// </summary>
        ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        List<InvoiceTransaction> lstPendingInvoiceTran = new List<InvoiceTransaction>();
        List<InvoiceTransaction> TemplstPendingInvoiceTran = new List<InvoiceTransaction>();

        ABM6_Challan.Defination.Challan ObjOrder = new ABM6_Challan.Defination.Challan();
        public string stringKeyValue = "";

        #endregion

        #region constructor

        /// <summary>
        /// Field initializers such as the ChallanDL built from Program.MyCmp2 and Program.oGlobal
        /// run before this body, so those globals must be set before the form is created.
        /// </summary>
        public frmInvoiceWGTNew()
        {
            InitializeComponent();
        }

        #endregion

        #region methods

        /// <summary>
        /// This methods sets master & transaction variables of Invoice Class
        /// </summary>
        public void Set_DataObject()
        {
            // Every exception below is caught, shown and logged, and the method then returns
            // normally. A failure partway leaves ObjInvoice with some fields from this call and
            // the rest from before, and the caller is not told.
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");

                ABM6_Account.Account ObjAcBO = new ABM6_Account.Account();
                // The customer check comes before any field is written, so an empty selection
                // returns with ObjInvoice untouched after focusing the customer control.
                if (alstcustomerNew.SelText == "")
                {
                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning); alstcustomerNew.Focus(); return;
                }


                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;

                // With nothing selected in cmbSales, SelectedItem is null, so reading Value throws
                // and control goes to the catch block.
                AmisysItem ai = (AmisysItem)cmbSales.SelectedItem;
                long i = ai.Value;

                // Convert.ToInt32 on the long value throws OverflowException if the value lies
                // outside the int range.
                ObjInvoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(i);

                ObjInvoice.CustomerId__IM_CustId = alstcustomerNew.SelId;

                MasterLogString = MasterLogString + "Customer Id :" + alstcustomerNew.SelId.ToString() + " ,";

                MasterLogString = MasterLogString + "Customer Name :" + alstcustomerNew.SelText.ToString() + " ,";

                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();

                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;

                // txtInvNo must hold a whole number; text such as "12A" makes int.Parse throw
                // FormatException, and the fields after this line are not set.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);

                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";

                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;

                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";

                ObjInvoice.CustRefNo__IM_CustRefNo = txtCustRefNo.Text.ToString();
                ObjInvoice.OtherRef__IM_OtherRef = txtOthersRefNo.Text.ToString();
                ObjInvoice.From__IM_From = cmbformreq.Text.ToString();
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;

                MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";

                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text.ToString();

                MasterLogString = MasterLogString + txtLrNo.Text.ToString() + " ,";

                // Only the exact text "Cash" selects cash; any other text, including an empty
                // combo, stores "Credit".
                if (cmbCashCredit.Text == "Cash")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }

                ObjInvoice.ChallanId__IM_ChallanIds = strChallanId;

                // The customer's account record is read by id only to take its printing address
                // for the invoice.
                ObjAcBO = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstcustomerNew.SelId));

                ObjInvoice.CustomerAdd__IM_CustAdd = ObjAcBO.AccDetails.PrintingAddress__AD_PrintingAddress;

                MasterLogString = MasterLogString + ObjInvoice.CustomerAdd__IM_CustAdd + " ,";

                if (SaveFlag == "New")
                {
                    //Date And Time Of Data Entry
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }

                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;

                // Taking the date part drops the time of day.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;

                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";

                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();

                MasterLogString = MasterLogString + txtBaleNo.Text.ToString() + " ,";

                // An empty box skips the field. Convert.ToInt16 accepts -32768 to 32767, so a
                // value such as 40000 throws and ends the method in the catch block.
                if (txtNoOfBales.Text.ToString() != "")
                {
                    ObjInvoice.NoOFBale__IM_NoOfBale = Convert.ToInt16(txtNoOfBales.Text.ToString());

                    MasterLogString = MasterLogString + txtNoOfBales.Text.ToString() + " ,";
                }


                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;

                MasterLogString = MasterLogString + ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";

                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;


                MasterLogString = MasterLogString + dtpLrDate.Value.ToString() + " ,";

                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;

                MasterLogString = MasterLogString + alstAgent.SelId.ToString() + " ,";

                // Payment days must be a whole number; an empty box makes int.Parse throw.
                ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());

                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();

                MasterLogString = MasterLogString + txtTransport.Text.ToString() + " ,";

                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();

                MasterLogString = MasterLogString + txtDeliveryAt.Text.ToString() + " ,";

                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;



                MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";

                ObjInvoice.Remarks2__IM_Remarks2 = txtTranRemarks.Text;

                // Note1 stores the raw-material mode as "T" or "F". The same check box later
                // chooses which column layout the grid rows are read with.
                if (chkRawMaterial.Checked == true)
                {
                    ObjInvoice.Note1__IM_Note1 = "T";
                }
                else
                {
                    ObjInvoice.Note1__IM_Note1 = "F";
                }

                // Each combo's selected item value is turned to text and parsed back to int, so a
                // combo with no selection throws here.
                ObjInvoice.TaxTypeId__IM_TaxTypeId = Int32.Parse(((AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());
                ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = Int32.Parse(((AmisysItem)cmbInvType.SelectedItem).Value.ToString());
                ObjInvoice.SalesAccId__IM_SalesAccId = Int32.Parse(((AmisysItem)cmbSales.SelectedItem).Value.ToString());

                // The tax accounts are optional: a blank combo text skips the assignment and keeps
                // the previous account id on ObjInvoice.
                if (cmbTax1.Text != null && cmbTax1.Text.ToString() != "")
                {
                    ObjInvoice.Tax1AccId__IM_Tax1AccId = Int32.Parse(((AmisysItem)cmbTax1.SelectedItem).Value.ToString());
                }

                if (cmbTax2.Text != null && cmbTax2.Text.ToString() != "")
                {
                    ObjInvoice.Tax2AccId__IM_Tax2AccId = Int32.Parse(((AmisysItem)cmbTax2.SelectedItem).Value.ToString());
                }

                // NetAmt takes ReceivedAmount as it stands before SetChargesAndTotal runs below.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;



                Program.oGlobal.objLog.WriteLog(MasterLogString);
                // The charges are set before Cleared is decided, so the comparison below sees
                // BillAmt and ReceivedAmount as they are after this call.
                SetChargesAndTotal();


                // Example: BillAmt 1000 with ReceivedAmount 600 gives "F" (not cleared); 1000 with
                // 1000, or 1000 with 1200, gives "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }

                // The line list is emptied before it is rebuilt from the grid, so saving twice
                // does not duplicate lines. Removing from the last index down keeps each remaining
                // index valid while the loop runs.
                int iRowCount = ObjInvoice.InvoiceItemDetail.Count;
                if (iRowCount > 0)
                {
                    for (int i1 = iRowCount - 1; i1 >= 0; i1--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i1]);
                    }
                }


                TransactionLogString = "frmInvoiceWGTNew ~ Set_DataObject Set Transaction Data   Start. ";

                Program.oGlobal.objLog.WriteLog(TransactionLogString);

                //Create InvoiceTransaction Object

                if (chkRawMaterial.Checked == true)
                {
                    // Raw-material layout: column 1 holds the order id, 2 Desc2, 3 the
                    // manufacturing date, 11 Desc1, 14 the flag and 22 ItemId1, matching what
                    // Fillgv_RowMaterial writes.
                    for (int i1 = 0; i1 < dataGridView1.Rows.Count; i1++)
                    {
                        // Only rows whose column 10 is "I" become invoice lines; the fill methods
                        // mark every row they insert this way. A null cell here throws.
                        if (dataGridView1[10, i1].Value.ToString() == "I")
                        {
                            InvoiceTransaction ObjInvoiceTransaction = new InvoiceTransaction();
                            ObjInvoiceTransaction.OrderId__IT_OrderId = Convert.ToInt64(dataGridView1[1, i1].Value.ToString());
                            ObjInvoiceTransaction.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i1].Value.ToString());

                            ObjInvoiceTransaction.Desc2__IT_Desc2 = dataGridView1[2, i1].Value.ToString();
                            // Fillgv_RowMaterial writes this cell as a short date string, so the
                            // parse depends on the same culture being current in both places.
                            ObjInvoiceTransaction.MfgDate__IT_MfgDate = Convert.ToDateTime(dataGridView1[3, i1].Value.ToString());
                            ObjInvoiceTransaction.ItemId1__IT_ItemId1 = Convert.ToInt32(dataGridView1[22, i1].Value.ToString());
                            ObjInvoiceTransaction.Desc1__IT_Desc1 = dataGridView1[11, i1].Value.ToString();
                            ObjInvoiceTransaction.Flag__IT_Flag = Convert.ToInt32(dataGridView1[14, i1].Value.ToString());
                            ObjInvoiceTransaction.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i1].Value.ToString());

                            ObjInvoiceTransaction.Desc3__IT_Desc3 = dataGridView1[21, i1].Value.ToString();

                            // Column 28 supplies both Pcs and Mtrs in this layout, matching
                            // Fillgv_RowMaterial, which writes Mtrs into column 28. A null cell or
                            // a single space skips both.
                            if (dataGridView1[28, i1].Value != null && dataGridView1[28, i1].Value.ToString() != " ")
                            {
                                ObjInvoiceTransaction.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i1].Value.ToString());
                                ObjInvoiceTransaction.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[28, i1].Value.ToString());
                            }
                            

                            if (dataGridView1[33, i1].Value != null && dataGridView1[33, i1].Value.ToString() != " ")
                            {
                                ObjInvoiceTransaction.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, i1].Value.ToString());
                            }
                            // Raw-material lines are always metre-rated, so StockQty below is
                            // taken from Mtrs.
                            ObjInvoiceTransaction.RateType__IT_RateType = "M";

                            // Column 24 holds the quantity that Fillgv_RowMaterial loaded from
                            // StockQty. It stays 0 when the cell is null or empty.
                            double agentissqty = 0;

                            if (dataGridView1[24, i1].Value != null && dataGridView1[24, i1].Value.ToString() != "")
                            {
                                agentissqty = Convert.ToDouble(dataGridView1[24, i1].Value.ToString());
                            }

                            double newissuqty = Convert.ToDouble(ObjInvoiceTransaction.Mtrs__IT_Mtrs);
                        


                            // A line is marked cleared only when the whole loaded quantity is
                            // invoiced. For example, 50 loaded and 50 in column 28 gives "T",
                            // while 50 loaded and 30 invoiced gives "F".
                            if ((agentissqty - newissuqty) == 0)
                            {
                                ObjInvoiceTransaction.Cleard = "T";
                            }
                            else
                            {
                                ObjInvoiceTransaction.Cleard = "F";
                            }


                            if (dataGridView1[34, i1].Value != null && dataGridView1[34, i1].Value.ToString() != " ")
                            {
                                ObjInvoiceTransaction.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i1].Value.ToString());
                            }

                            ObjInvoiceTransaction.StockQty__IT_StockQty = ObjInvoiceTransaction.Mtrs__IT_Mtrs;

                            // Column 35 is read without a null check, so every item row must carry
                            // a subtotal.
                            ObjInvoiceTransaction.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, i1].Value.ToString());
                            ObjInvoice.InvoiceItemDetail.Add(ObjInvoiceTransaction);
                        }
                    }
                }
                else
                {
                    // Standard layout: column 1 holds the line id, 5 the item name, 7 Desc2, 21
                    // and 22 Desc3 and Desc4, 26 the cut, 28 the pieces, 29 the metres and 31 the
                    // rate type, as Fillgv writes them.
                    for (int i1 = 0; i1 < dataGridView1.Rows.Count; i1++)
                    {
                        if (dataGridView1[10, i1].Value.ToString() == "I")
                        {
                            InvoiceTransaction ObjInvoiceTransaction = new InvoiceTransaction();

                            ObjInvoiceTransaction.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i1].Value.ToString());
                            TransactionLogString = TransactionLogString + dataGridView1[0, i1].Value.ToString() + " ,";

                            ObjInvoiceTransaction.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i1].Value.ToString());
                            TransactionLogString = TransactionLogString + " Id : " + dataGridView1[1, i1].Value.ToString() + " ,";

                            ObjInvoiceTransaction.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i1].Value.ToString());

                            TransactionLogString = TransactionLogString + " Item Id : " + dataGridView1[4, i1].Value.ToString() + " ,";

                            ObjInvoiceTransaction.ItemName = dataGridView1[5, i1].Value.ToString();

                            TransactionLogString = TransactionLogString + " Item Name : " + dataGridView1[5, i1].Value.ToString() + " ,";

                            ObjInvoiceTransaction.Desc2__IT_Desc2 = dataGridView1[7, i1].Value.ToString();


                            ObjInvoiceTransaction.Desc3__IT_Desc3 = dataGridView1[21, i1].Value.ToString();
                            ObjInvoiceTransaction.Desc4__IT_Desc4 = dataGridView1[22, i1].Value.ToString();

                            if (dataGridView1[28, i1].Value != null && dataGridView1[28, i1].Value.ToString() != " ")
                            {
                                ObjInvoiceTransaction.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i1].Value.ToString());
                            }

                            if (dataGridView1[26, i1].Value != null && dataGridView1[26, i1].Value.ToString() != " ")
                            {
                                ObjInvoiceTransaction.Cut__IT_Cut = Convert.ToDouble(dataGridView1[26, i1].Value.ToString());
                            }

                            if (dataGridView1[29, i1].Value != null && dataGridView1[29, i1].Value.ToString() != " ")
                            {
                                ObjInvoiceTransaction.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, i1].Value.ToString());
                            }

                            TransactionLogString = TransactionLogString + " PCS : " + dataGridView1[28, i1].Value.ToString() + " ,";

                            
                            if (dataGridView1[33, i1].Value != null && dataGridView1[33, i1].Value.ToString() != " ")
                            {
                                ObjInvoiceTransaction.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, i1].Value.ToString());
                            }

                            TransactionLogString = TransactionLogString + " Qty : " + dataGridView1[33, i1].Value.ToString() + " ,";

                            ObjInvoiceTransaction.RateType__IT_RateType = dataGridView1[31, i1].Value.ToString();

                            if (dataGridView1[34, i1].Value != null && dataGridView1[34, i1].Value.ToString() != " ")
                            {
                                ObjInvoiceTransaction.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i1].Value.ToString());
                            }

                            // Stock is counted in the unit the line is rated in. Rate type "M"
                            // with 120 metres and 4 pieces gives StockQty 120; any other rate type
                            // gives 4.
                            if (ObjInvoiceTransaction.RateType__IT_RateType == "M")
                            {
                                ObjInvoiceTransaction.StockQty__IT_StockQty = ObjInvoiceTransaction.Mtrs__IT_Mtrs;
                            }
                            else
                            {
                                ObjInvoiceTransaction.StockQty__IT_StockQty = ObjInvoiceTransaction.Pcs__IT_Pcs;
                            }

                            TransactionLogString = TransactionLogString + " Rate : " + dataGridView1[34, i1].Value.ToString() + " ,";

                            ObjInvoiceTransaction.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, i1].Value.ToString());

                            TransactionLogString = TransactionLogString + " SubTotal : " + dataGridView1[35, i1].Value.ToString() + " ,";

                            ObjInvoice.InvoiceItemDetail.Add(ObjInvoiceTransaction);

                            TransactionLogString = TransactionLogString + " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";

                            // This write happens once per row, and the string keeps growing, so
                            // each write repeats the text of the earlier rows as well.
                            Program.oGlobal.objLog.WriteLog(TransactionLogString);

                        }
                    }
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // The message is shown and logged, but nothing is rethrown, so the caller
                // continues as if the method had finished.
                LogMessage = "Err ~ frmInvoiceWGTNew ~ Set_DataObject " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// To fill data In Edit Mode
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="objI"></param>
        public void Fillgv(Int64 Id, ABM6_Invoice.Defination.Invoice objI)
        {
            // Failures are shown and logged, not thrown, and rows inserted before the failure stay
            // in the grid.
            try
            {
                int itemid;
                int itemgroupid;

                ItemGroup ObjGroup = new ItemGroup();
                ABM6_Item.Item ObjItem = new ABM6_Item.Item();

                List<InvoiceTransaction> lstinvoicetrans = new List<InvoiceTransaction>();

                // This points at objI's own list rather than a copy, so the loop reads the lines
                // exactly as objI holds them.
                lstinvoicetrans = objI.InvoiceItemDetail;
                blnGridChanged = false;

                for (int i = 0; i < lstinvoicetrans.Count; i++)
                {
                    // Rows go in from index 1 onward, which needs at least one row already in the
                    // grid. That row stays first, and the invoice lines follow it in list order.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    // Column 0 is renumbered 1, 2, 3 in list order; the stored SrNo is not used
                    // here.
                    dataGridView1[0, i + 1].Value = i + 1;

                    itemid = Convert.ToInt32(lstinvoicetrans[i].ItemId__IT_ItemId.ToString());
                    // The item is read once per line to get its group id and group name for
                    // columns 2 and 3.
                    ObjItem = Program.ObjItemDL.ReadItem(itemid);

                    itemgroupid = Convert.ToInt32(ObjItem.GroupNo__IM_GrpNo.ToString());

                    // Every row gets the same Id passed in. The standard branch of Set_DataObject
                    // reads column 1 back into each line's Id__IT_Id.
                    dataGridView1[1, i + 1].Value = Id;

                    dataGridView1[2, i + 1].Value = itemgroupid;

                    dataGridView1[3, i + 1].Value = ObjItem.GroupName;
                    dataGridView1[4, i + 1].Value = lstinvoicetrans[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = lstinvoicetrans[i].ItemName.ToString();
                    // The "I" mark in column 10 is what makes Set_DataObject pick this row up as
                    // an item line.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[6, i + 1].Value = lstinvoicetrans[i].Desc1__IT_Desc1;
                    dataGridView1[7, i + 1].Value = lstinvoicetrans[i].Desc2__IT_Desc2;
                    dataGridView1[21, i + 1].Value = lstinvoicetrans[i].Desc3__IT_Desc3;
                    dataGridView1[22, i + 1].Value = lstinvoicetrans[i].Desc4__IT_Desc4;
                    dataGridView1[31, i + 1].Value = lstinvoicetrans[i].RateType__IT_RateType.ToString();
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(lstinvoicetrans[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(lstinvoicetrans[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[26, i + 1].Value = Convert.ToDouble(lstinvoicetrans[i].Cut__IT_Cut.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(lstinvoicetrans[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[32, i + 1].Value = lstinvoicetrans[i].StockQty__IT_StockQty.ToString();                                
                    dataGridView1[34, i + 1].Value = lstinvoicetrans[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = lstinvoicetrans[i].SubTotal__IT_SubTotal.ToString();

                }

                // The grid calculation runs once, after all rows are in place and while
                // blnGridChanged is still false.
                Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                blnGridChanged = true;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// To fill data In Edit Mode
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="objI"></param>
        public void Fillgv_RowMaterial(Int64 Id, ABM6_Invoice.Defination.Invoice objI)
        {
            try
            {


                // The existing lines are cleared before the invoice data layer reloads them into
                // objI by ref, so a second call does not double them. The loop then reads
                // objI.InvoiceItemDetail as it is after that call.
                objI.InvoiceItemDetail.Clear();

                // To Fill Transaction
                Program.ObjInvoiceDL.Read_Transaction_Data_Invoice_BELSAREX(ref objI);
                List<InvoiceTransaction> lstinvoicetrans = new List<InvoiceTransaction>();

                lstinvoicetrans = objI.InvoiceItemDetail;
                blnGridChanged = false;

                for (int i = 0; i < lstinvoicetrans.Count; i++)
                {
                    dataGridView1.Rows.Insert(i + 1, 1);
                    // Unlike Fillgv, the stored serial number is kept in column 0 rather than
                    // renumbered.
                    dataGridView1[0, i + 1].Value = lstinvoicetrans[i].SrNo__IT_SrNo;
                    dataGridView1[1, i + 1].Value = lstinvoicetrans[i].OrderId__IT_OrderId;
                    dataGridView1[2, i + 1].Value = lstinvoicetrans[i].Desc2__IT_Desc2;
                    // The date goes in as a short date string; Set_DataObject parses it back with
                    // Convert.ToDateTime.
                    dataGridView1[3, i + 1].Value = lstinvoicetrans[i].MfgDate__IT_MfgDate.ToShortDateString();
                    dataGridView1[4, i + 1].Value = lstinvoicetrans[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = lstinvoicetrans[i].ItemName.ToString();
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[14, i + 1].Value = lstinvoicetrans[i].Flag__IT_Flag.ToString();
                    // An empty or null Desc3 leaves column 21 as the new row has it.
                    if (lstinvoicetrans[i].Desc3__IT_Desc3 != null && lstinvoicetrans[i].Desc3__IT_Desc3.ToString() != "")
                    {
                        dataGridView1[21, i + 1].Value = lstinvoicetrans[i].Desc3__IT_Desc3.ToString();
                    }
                    dataGridView1[22, i + 1].Value = lstinvoicetrans[i].ItemId1__IT_ItemId1;

                    // ItemId1 is used as the vendor id to look up the agent name shown in column
                    // 7; the id itself goes in column 22.
                    long VendorId = long.Parse(lstinvoicetrans[i].ItemId1__IT_ItemId1.ToString());

                    dataGridView1[7, i + 1].Value = Program.ObjInvoiceDL.GetAgentName(VendorId);

                    // The rate type is fixed to "M" here, matching the fixed "M" that
                    // Set_DataObject stores for raw-material lines.
                    dataGridView1[31, i + 1].Value = "M";

                    dataGridView1[11, i + 1].Value = lstinvoicetrans[i].Desc1__IT_Desc1;
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(lstinvoicetrans[i].InvQty__IT_InvQty.ToString());

                    // The stored StockQty goes into column 24; Set_DataObject compares it with the
                    // invoiced metres to decide whether the line is cleared.
                    dataGridView1[24, i + 1].Value = Convert.ToDouble(lstinvoicetrans[i].StockQty__IT_StockQty.ToString());

                    // Metres fill both column 28 and column 29; Set_DataObject's raw-material
                    // branch reads column 28 for both pieces and metres.
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(lstinvoicetrans[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(lstinvoicetrans[i].Mtrs__IT_Mtrs.ToString());

                    dataGridView1[34, i + 1].Value = lstinvoicetrans[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = lstinvoicetrans[i].SubTotal__IT_SubTotal.ToString();
                }

                Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                blnGridChanged = true;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Key press Validation For Numeric Textbox.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {


                // Once the text already has a decimal point, only digits and Backspace pass. For
                // example, with "12.5" typed, a second '.' is blocked.
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != (char)Keys.Back))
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
                    // Without a point yet, digits, Backspace and a single '.' pass; letters,
                    // spaces and '-' are all blocked by setting Handled.
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != (char)Keys.Back) && (e.KeyChar != '.'))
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                // When the key is missing, the default "T" applies, so print preview starts
                // checked.
                string Check_Print = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPreview", "T");

                // When the key is missing, the empty default hides the design label and box,
                // because only the exact text "T" shows them.
                string DSGN = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "DesignVisible", "");

                

                if (DSGN == "T")
                {
                    lblDesign.Visible = true;
                    txtDesign.Visible = true;
                }
                else
                {
                    lblDesign.Visible = false;
                    txtDesign.Visible = false;
                }



                // Values other than "T" or "F", such as "t", leave the check box as it already
                // was; the comparison is case-sensitive.
                if (Check_Print == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (Check_Print == "F")
                {
                    chkPrintPreview.Checked = false;
                }
                
                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #endregion

        #region events

        #endregion
    }
}
