/*
 * A Windows Forms screen for entering a sales invoice. It fills its header controls and item grid
 * either from an invoice object or from one or more challans, and copies the controls and grid
 * back into the ObjInvoice field when Set_DataObject runs. Fillgv and Fill_DirectData_FromChallan
 * both insert rows into dataGridView1 from index 1 and then call AmiGridView.InvoiceGridCalculate.
 * Set_DataObject reads back every row whose column 10 holds "I". The fixed column indexes (28
 * pieces, 26 cut, 29 meters, 31 rate type, 33 quantity, 34 rate, 35 subtotal) are the contract
 * shared by these methods. Each method catches its own exceptions, shows the message and writes it
 * to the exception log rather than throwing to its caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using ObbeNix;
using MySql.Data.MySqlClient;
using ABM6_Account;
using ABM6_Item;
using Excel = Microsoft.Office.Interop.Excel;
using ABM6_Challan;

namespace ABM_6.Forms.Invoice
{
    public partial class frmNewInvoiceZALMEVEL : Form
    {
        private System.ComponentModel.IContainer components = null;
        public string Flag = "N";
        public string SFlag = "F";
        /// <summary>
        /// Set_DataObject stamps EntryDate only while this holds "New"; with any other value the
        /// entry date already on ObjInvoice is kept and only ModifiedDate is refreshed.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Fillgv sets this to false before writing rows and back to true only after the grid is
        /// recalculated. If an exception interrupts the fill, it stays false.
        /// </summary>
        bool blnGridChanged = false;
        /// <summary>
        /// Holds the challan ids for the invoice. Set_DataObject copies it into
        /// ChallanId__IM_ChallanIds, and Fill_DirectData_FromChallan reads the grid transactions
        /// from it rather than from its own Id argument, so it must be set before either runs.
        /// </summary>
        public string strChallanId = "";
        public string DirectFlag = "F";
        public int SelectedChallanNo = 0;
        public string MasterLogString = "";
        public string TransactionLogString = "";
        /// <summary>
        /// Set_DataObject declares a local ABM6_Account.Account with this same name, so that method
        /// reads the customer into the local and leaves this baseAccount field untouched.
        /// </summary>
        ABM6_Account.baseAccount ObjAccount = new ABM6_Account.baseAccount();
        /// <summary>
        /// The invoice being built lives as long as the form. Any property that Set_DataObject
        /// skips, such as a blank bale count, commission or tax box, keeps whatever value it held
        /// before the call.
        /// </summary>
        ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        /// <summary>
        /// Field initialisers run before the constructor body, so this data layer is built from
        /// Program.MyCmp2 and Program.oGlobal before InitializeComponent creates any control.
        /// </summary>
        ABM6_Challan.DataLayer.ChallanDL ObjChallanDL = new ABM6_Challan.DataLayer.ChallanDL(Program.MyCmp2, Program.oGlobal);
        public string stringKeyValue = "";
        /// <summary>
        /// Fill_DirectData_FromChallan declares a local with this name, so the challan it reads is
        /// not stored in this field.
        /// </summary>
        ABM6_Challan.Defination.Challan ObjOrder = new ABM6_Challan.Defination.Challan();

        public frmNewInvoiceZALMEVEL()
        {
            InitializeComponent();
        }

        #region " Fill Data"
        /// <summary>
        /// Copies the header controls into ObjInvoice, writing a running summary to MasterLogString
        /// and the log. It then calls SetChargesAndTotal, sets the cleared flag, and rebuilds
        /// InvoiceItemDetail from the grid. If any step throws, the catch block reports it and
        /// leaves ObjInvoice partly updated, since nothing is rolled back.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                ABM6_Account.Account ObjAccount = new ABM6_Account.Account();
                // Validation comes first, so an empty customer returns before ObjInvoice or either
                // log string is changed; the caller gets no return value to tell this case apart.
                if (alstcustomerNew.SelText == "")
                {
                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstcustomerNew.Focus();
                    return;
                }

                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;


                // The cast assumes cmbSales has a selected AmisysItem. The sales account id is
                // written again further down from the same combo box, with the same result.
                AmisysItem tempItem = (AmisysItem)cmbSales.SelectedItem;
                long tempsalesAccountId = tempItem.Value;
                ObjInvoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(tempsalesAccountId.ToString());

                ObjInvoice.CustomerId__IM_CustId = alstcustomerNew.SelId;
                MasterLogString = MasterLogString + "Customer Id :" + alstcustomerNew.SelId.ToString() + " ,";

                MasterLogString = MasterLogString + "Customer Name :" + alstcustomerNew.SelText.ToString() + " ,";
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // int.Parse throws on an empty or non-numeric invoice number. That ends the method
                // in the catch block with only the earlier header fields copied.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);

                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text.ToString();
                MasterLogString = MasterLogString + txtLrNo.Text.ToString() + " ,";

                // Only the exact text "Cash Sale" gives "Cash"; any other text, including an empty
                // box, is stored as "Credit".
                if (cmbCashCredit.Text == "Cash Sale")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }
                ObjInvoice.ChallanId__IM_ChallanIds = strChallanId;

                // The printing address is read fresh from the account data layer on each call. A
                // change to the customer's stored address therefore reaches the invoice on the
                // next save.
                ObjAccount = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstcustomerNew.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = ObjAccount.AccDetails.PrintingAddress__AD_PrintingAddress;
                MasterLogString = MasterLogString + ObjInvoice.CustomerAdd__IM_CustAdd + " ,";
                // For example, editing an invoice with SaveFlag "Edit" keeps its original
                // EntryDate while ModifiedDate moves to the current time.
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                // Taking the date part of the picker value drops the time of day.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";
                // The selection id goes through its string form into an int. A value outside the
                // Int32 range raises an OverflowException, which the catch block reports.
                ObjInvoice.HasteId__IM_HasteId = Convert.ToInt32(alstHaste.SelId.ToString());
                MasterLogString = MasterLogString + " Haste Id : " + ObjInvoice.HasteId__IM_HasteId + " ,";
                ObjInvoice.HasteName = alstHaste.SelText.ToString();
                MasterLogString = MasterLogString + " Haste Name : " + ObjInvoice.HasteName + " ,";
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                MasterLogString = MasterLogString + txtBaleNo.Text.ToString() + " ,";
                // The bale count is stored as a 16-bit value, so "40000" overflows and throws. A
                // blank box skips the assignment and keeps the previous count.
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
                // A blank commission box leaves AgentCommPer at its previous value instead of
                // setting it to zero.
                if (txtAgentComPer.Text != null && txtAgentComPer.Text.ToString() != "")
                {
                    ObjInvoice.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(txtAgentComPer.Text.ToString());

                }
                // Payment days has no blank check, so an empty box makes int.Parse throw and stops
                // the method before the tax and grid data are copied.
                ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                MasterLogString = MasterLogString + txtTransport.Text.ToString() + " ,";
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                MasterLogString = MasterLogString + txtDeliveryAt.Text.ToString() + " ,";
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";
                ObjInvoice.Remarks2__IM_Remarks2 = txtTranRemarks.Text;

                // These casts expect each combo box to hold a selected AmisysItem. With no
                // selection, the cast or the .Value read throws.
                ObjInvoice.TaxTypeId__IM_TaxTypeId = int.Parse(((AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());
                ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = int.Parse(((AmisysItem)cmbInvType.SelectedItem).Value.ToString());
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(((AmisysItem)cmbSales.SelectedItem).Value.ToString());
                // Tax accounts are optional: the cast runs only when the combo shows text, and
                // with no text the earlier account id stays on ObjInvoice.
                if (cmbTax1.Text != null && cmbTax1.Text.ToString() != "")
                {
                    ObjInvoice.Tax1AccId__IM_Tax1AccId = int.Parse(((AmisysItem)cmbTax1.SelectedItem).Value.ToString());

                }
                if (cmbTax2.Text != null && cmbTax2.Text.ToString() != "")
                {
                    ObjInvoice.Tax2AccId__IM_Tax2AccId = int.Parse(((AmisysItem)cmbTax2.SelectedItem).Value.ToString());
                }
                // NetAmt is taken from ReceivedAmount before SetChargesAndTotal runs, so it does
                // not reflect any totals that call works out.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;
                Program.oGlobal.objLog.WriteLog(MasterLogString);
                SetChargesAndTotal();
                // The comparison uses whatever BillAmt SetChargesAndTotal leaves. For example, a
                // bill of 1000 with 400 received gives "F", and 1000 with 1000 received gives "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {

                    ObjInvoice.Cleared__IM_Cleared = "T";
                }

                // Emptying the list from the last index down keeps each index valid while items
                // are removed, so the grid rows below replace rather than add to the old lines.
                int Total_Transactions = ObjInvoice.InvoiceItemDetail.Count;
                if (Total_Transactions > 0)
                {

                    for (int i = Total_Transactions - 1; i >= 0; i--)
                    {
                        {
                            ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                        }
                    }
                }

                TransactionLogString = "frmNewInvoiceZALMEVEL ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                // Every grid row is scanned, but only rows marked "I" in column 10 become
                // transactions. Column 10's value must not be null, or its ToString call throws.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        ABM6_Invoice.Defination.InvoiceTransaction row = new ABM6_Invoice.Defination.InvoiceTransaction();
                        row.SrNo__IT_SrNo = System.Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                        TransactionLogString = TransactionLogString + dataGridView1[0, i].Value.ToString() + " ,";
                        row.Id__IT_Id = System.Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Id : " + dataGridView1[1, i].Value.ToString() + " ,";
                        row.ItemId__IT_ItemId = System.Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Item Id : " + dataGridView1[4, i].Value.ToString() + " ,";
                        row.ItemName = dataGridView1[5, i].Value.ToString();
                        TransactionLogString = TransactionLogString + " Item Name : " + dataGridView1[5, i].Value.ToString() + " ,";
                        row.Desc2__IT_Desc2 = dataGridView1[7, i].Value.ToString();

                        row.Desc3__IT_Desc3 = dataGridView1[21, i].Value.ToString();
                        row.Desc4__IT_Desc4 = dataGridView1[23, i].Value.ToString();
                        if (dataGridView1[28, i].Value != null && dataGridView1[28, i].Value.ToString() != " ")
                        {
                            row.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        }
                        if (dataGridView1[26, i].Value != null && dataGridView1[26, i].Value.ToString() != " ")
                        {
                            row.Cut__IT_Cut = Convert.ToDouble(dataGridView1[26, i].Value.ToString());
                        }
                        if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString() != " ")
                        {
                            row.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                        }
                        TransactionLogString = TransactionLogString + " PCS : " + dataGridView1[28, i].Value.ToString() + " ,";

                        if (dataGridView1[33, i].Value != null && dataGridView1[33, i].Value.ToString() != " ")
                        {
                            row.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                        }
                        TransactionLogString = TransactionLogString + " Qty : " + dataGridView1[33, i].Value.ToString() + " ,";

                        row.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();
                        if (dataGridView1[34, i].Value != null && dataGridView1[34, i].Value.ToString() != " ")
                        {
                            row.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                        }
                        // Stock quantity follows the rate type. With rate type "M", 4 pieces and
                        // 120.5 meters, the stock quantity is 120.5; with any other rate type it
                        // would be 4.
                        if (row.RateType__IT_RateType == "M")
                        {
                            row.StockQty__IT_StockQty = row.Mtrs__IT_Mtrs;
                        }
                        else
                        {
                            row.StockQty__IT_StockQty = row.Pcs__IT_Pcs;
                        }

                        TransactionLogString = TransactionLogString + " Rate : " + dataGridView1[34, i].Value.ToString() + " ,";


                        // Unlike the other numeric cells, the subtotal has no null check, so every
                        // row marked "I" needs column 35 filled.
                        row.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " SubTotal : " + dataGridView1[35, i].Value.ToString() + " ,";
                        ObjInvoice.InvoiceItemDetail.Add(row);
                        TransactionLogString = TransactionLogString + " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        // TransactionLogString is reset once before the loop and only appended to.
                        // Each per-row write therefore repeats the text of all earlier rows.
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);

                    }
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ frmNewInvoiceZALMEVEL ~ Set_DataObject " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Writes the lines of objI into dataGridView1, one inserted row per transaction starting
        /// at index 1, then has AmiGridView recalculate the grid. Inserting at index i + 1 needs at
        /// least one existing row, or the first insert throws. Each line costs one item lookup to
        /// find its group id and group name.
        /// </summary>
        public void Fillgv(long Id, ABM6_Invoice.Defination.Invoice objI)
        {
            try
            {
                int grpId;
                ABM6_Item.ItemGroup itemsGroup = new ABM6_Item.ItemGroup();
                ABM6_Item.Item item = new ABM6_Item.Item();
                int itemId;
                List<ABM6_Invoice.Defination.InvoiceTransaction> objITrans = new List<ABM6_Invoice.Defination.InvoiceTransaction>();
                // The new list is thrown away: objITrans now refers to objI.InvoiceItemDetail
                // itself, and the loop only reads from it.
                objITrans = objI.InvoiceItemDetail;
                blnGridChanged = false;
                for (int i = 0; i < objITrans.Count; i++)
                {
                    dataGridView1.Rows.Insert(i + 1, 1);
                    // Serial numbers run 1, 2, 3 and so on, matching the row index because rows
                    // are inserted from index 1.
                    dataGridView1[0, i + 1].Value = i + 1;
                    itemId = Convert.ToInt32(objITrans[i].ItemId__IT_ItemId.ToString());
                    item = Program.ObjItemDL.ReadItem(itemId);
                    grpId = Convert.ToInt32(item.GroupNo__IM_GrpNo.ToString());

                    // Every row gets the same Id argument in column 1, and Set_DataObject reads it
                    // back as the transaction Id.
                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = grpId;
                    dataGridView1[3, i + 1].Value = item.GroupName;
                    dataGridView1[4, i + 1].Value = objITrans[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = objITrans[i].ItemName.ToString();
                    // The "I" marker is what makes Set_DataObject pick this row up again on save.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[6, i + 1].Value = objITrans[i].Desc1__IT_Desc1;
                    dataGridView1[7, i + 1].Value = objITrans[i].Desc2__IT_Desc2;
                    dataGridView1[21, i + 1].Value = objITrans[i].Desc3__IT_Desc3;
                    dataGridView1[23, i + 1].Value = objITrans[i].Desc4__IT_Desc4;
                    dataGridView1[31, i + 1].Value = objITrans[i].RateType__IT_RateType.ToString();
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(objITrans[i].InvQty__IT_InvQty.ToString());

                    dataGridView1[28, i + 1].Value = Convert.ToDouble(objITrans[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[26, i + 1].Value = Convert.ToDouble(objITrans[i].Cut__IT_Cut.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(objITrans[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[32, i + 1].Value = objITrans[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, i + 1].Value = objITrans[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = objITrans[i].SubTotal__IT_SubTotal.ToString();
                }
                // The grid is recalculated once after all rows are in, then the flag is set back
                // to true.
                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                blnGridChanged = true;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Lets through only digits (codes 48 to 57), backspace (8) and a decimal point (46), and
        /// allows the point only while the box has none yet. For example, with "12.5" in the box a
        /// typed "." is rejected, while with "12" it is accepted. Minus signs and all other
        /// characters are rejected.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Reads two switches from the company INI file's SalesInvoiceNew section. One shows or
        /// hides the design label and box, and the other sets the print preview check box.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                // Print preview defaults to "T" when the key is absent, so the box is checked. The
                // design switch defaults to empty, so the design controls stay hidden unless it is
                // exactly "T".
                string PrintPreview = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPreview", "T");
                string designFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "DesignVisible", "");
                if (designFlag == "T")
                {
                    lblDesign.Visible = true;
                    txtDesign.Visible = true;
                }
                else
                {
                    lblDesign.Visible = false;
                    txtDesign.Visible = false;
                }
                // Only "T" or "F" change the check box; any other value leaves it as the designer
                // set it.
                if (PrintPreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (PrintPreview == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the header from the challans found for Id, using the first one for single-valued
        /// fields and joining challan numbers and bale numbers across all of them. It then fills
        /// the grid from the challan transactions, recalculates it, and copies the last row's
        /// pieces and subtotal into txtP and txtTotal.
        /// </summary>
        public void Fill_DirectData_FromChallan(string Id)
        {
            try
            {
                List<ABM6_Challan.Defination.Challan> objList = new List<ABM6_Challan.Defination.Challan>();
                string custmoreFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
                ABM6_Challan.Defination.Challan ObjOrder = new ABM6_Challan.Defination.Challan();
                // With the INI switch set to "T" the customer picker is disabled, so the customer
                // stays as taken from the challan.
                if (custmoreFlag == "T")
                {
                    alstcustomerNew.Enabled = false;
                }
                else
                {
                    alstcustomerNew.Enabled = true;
                }
                // The first challan supplies all single-valued header fields. An empty result
                // makes objList[0] throw, and the catch block reports it before any control is
                // changed.
                objList = ObjChallanDL.Read_ChallanForInvoice(Id);
                ObjOrder = objList[0];
                string InvNo = "";
                string BaleNo = "";
                // For example, two challans numbered "C1" and "C2" with bales "5" and "6" give
                // "C1,C2" and "5,6" once the trailing comma is cut off.
                for (int i = 0; i < objList.Count; i++)
                {
                    InvNo = InvNo + objList[i].InvoiceNumber__IM_InvoiceNo + ",";
                    BaleNo = BaleNo + objList[i].BaleNo__IM_BaleNo + ",";
                }
                if (InvNo.Length > 0)
                {
                    InvNo = InvNo.Substring(0, InvNo.Length - 1);
                }
                if (BaleNo.Length > 0)
                {
                    BaleNo = BaleNo.Substring(0, BaleNo.Length - 1);
                }
                txtChallanNo.Text = InvNo.ToString();
                txtBaleNo.Text = BaleNo.ToString();
                alstcustomerNew.SelId = int.Parse(ObjOrder.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = ObjOrder.CustName.ToString();
                txtLrNo.Text = ObjOrder.LRNo__IM_LRNo.ToString();
                txtOrderNo.Text = ObjOrder.OrderNo__IM_OrderNo.ToString();
                txtNoOfBales.Text = ObjOrder.NoOFBale__IM_NoOfBale.ToString();
                // Both the invoice date and the challan date take the first challan's date.
                dtpDate.Value = ObjOrder.Date__IM_Date;
                dtpChallanDate.Value = ObjOrder.Date__IM_Date;
                dtpLrDate.Value = ObjOrder.LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(ObjOrder.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjOrder.AgentName.ToString();
                alstHaste.SelId = ObjOrder.HasteId__IM_HasteId;
                alstHaste.SelText = ObjOrder.HasteName;
                alstTrasport.SelText = ObjOrder.TransportName__IM_Transport.ToString();
                txtTransport.Text = ObjOrder.TransportName__IM_Transport.ToString();
                alstDelivery.SelText = ObjOrder.DeliveryAt__IM_DeliveryAt.ToString();
                txtDeliveryAt.Text = ObjOrder.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjOrder.Remarks1__IM_Remarks1;
                txtTranRemarks.Text = ObjOrder.Remarks2__IM_Remarks2;
                //Now Fill Data in grid
                ABM6_Item.ItemGroup itemGroup = new ABM6_Item.ItemGroup();
                ABM6_Item.Item item = new ABM6_Item.Item();
                List<ABM6_Challan.ChallanTransaction> objchallantrans = new List<ABM6_Challan.ChallanTransaction>();
                // The transactions come from strChallanId, not from the Id argument, so the two
                // must name the same challans for the grid to match the header.
                objchallantrans = ObjChallanDL.Read_Transaction_Data_ForInvoice(strChallanId);
                int itemId;
                int grpId;
                for (int i = 0; i < objchallantrans.Count; i++)
                {
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;
                    itemId = Convert.ToInt32(objchallantrans[i].ItemId__IT_ItemId.ToString());
                    item = Program.ObjItemDL.ReadItem(itemId);
                    grpId = Convert.ToInt32(item.GroupNo__IM_GrpNo.ToString());
                    // Here column 1 gets the customer id, while Fillgv puts its Id argument there;
                    // Set_DataObject reads this column as the transaction Id either way.
                    dataGridView1[1, i + 1].Value = alstcustomerNew.SelId;
                    dataGridView1[2, i + 1].Value = grpId;
                    dataGridView1[3, i + 1].Value = item.GroupName;
                    dataGridView1[4, i + 1].Value = objchallantrans[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = objchallantrans[i].ItemName.ToString();
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[6, i + 1].Value = objchallantrans[i].Desc1__IT_Desc1;
                    dataGridView1[7, i + 1].Value = objchallantrans[i].Desc2__IT_Desc2;
                    // Desc3 goes into column 8 as well as column 21. Set_DataObject reads Desc3
                    // from column 21 only.
                    dataGridView1[8, i + 1].Value = objchallantrans[i].Desc3__IT_Desc3;
                    dataGridView1[31, i + 1].Value = objchallantrans[i].RateType__IT_RateType.ToString();
                    dataGridView1[21, i + 1].Value = objchallantrans[i].Desc3__IT_Desc3.ToString();
                    dataGridView1[23, i + 1].Value = objchallantrans[i].Desc4__IT_Desc4;
                    dataGridView1[22, i + 1].Value = objchallantrans[i].Remark2__IT_Remark2.ToString();
                    // Pieces fill both the quantity column (33) and the pieces column (28). Column
                    // 26 gets the challan's cut value, and column 33 is set again as text at line
                    // 445.
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(objchallantrans[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(objchallantrans[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[26, i + 1].Value = Convert.ToDouble(objchallantrans[i].Cut__IT_Cut.ToString());
                    dataGridView1[32, i + 1].Value = objchallantrans[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[33, i + 1].Value = objchallantrans[i].Pcs__IT_Pcs.ToString();
                    dataGridView1[34, i + 1].Value = objchallantrans[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = objchallantrans[i].SubTotal__IT_SubTotal.ToString();
                }
                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");

                // After recalculation the last grid row is read for the piece and amount figures.
                // With no rows, RowCount - 1 is -1 and the indexer throws.
                int RowCount = dataGridView1.Rows.Count;
                txtP.Text = dataGridView1[28, RowCount - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, RowCount - 1].Value.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

       /// <summary>
       /// Rebuilds the rate list combo from the accounts under the group held in
       /// Program.oGlobal.RateListAcc. A "------" entry with value 0 is placed first so that "no
       /// rate list" is always selectable.
       /// </summary>
       public void fill_comboRateList()
        {
            try
            {
                
                cmbratelist.Items.Clear();
                List<ABM6_Account.Account> objList = new List<ABM6_Account.Account>();
                objList = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.RateListAcc.ToString(), "", "", "");
                cmbratelist.Items.Add(new AmisysItem("------", 0));
                if (objList.Count > 0)
                {
                    for (int i = 0; i < objList.Count; i++)
                    {
                        cmbratelist.Items.Add(new AmisysItem(objList[i].Name__AM_AccName.ToString(), objList[i].Id__AM_AccId));
                    }
                }
                // The displayed text is set to the first entry's string form, so after each refill
                // the combo starts on the placeholder.
                cmbratelist.Text = cmbratelist.Items[0].ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion


        #region Form Events

        /// <summary>
        /// On load, the theme is applied, user rights are set on the form's controls through
        /// Program.oGlobal.UserStatus, and focus is put on the customer picker.
        /// </summary>
        private void frmNewInvoiceZALMEVEL_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                alstcustomerNew.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Control Events

        /// <summary>
        /// Places the customer picker's list 30 pixels right of the control's own location, at the
        /// same vertical position, with a fixed 500 by 500 size. Location is relative to the
        /// control's parent, so the list follows the picker if the layout moves it.
        /// </summary>
        private void alstcustomerNew_ShowList()
        {
            try
            {
                alstcustomerNew.X_Axis = alstcustomerNew.Location.X + 30;
                alstcustomerNew.Y_Axis = alstcustomerNew.Location.Y;
                alstcustomerNew.W_Width = 500;
                alstcustomerNew.H_Height = 500;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        #endregion





    }
}
