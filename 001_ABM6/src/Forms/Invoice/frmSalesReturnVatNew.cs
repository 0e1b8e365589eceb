/*
 * Serves a sales-return invoice form. It copies the header controls and the item grid into an
 * invoice object for saving, and it refills the grid either from a stored invoice or from one or
 * more challans. The item grid uses fixed column indexes that the loading and saving methods
 * share, with column 10 set to "I" on item rows. The loaders write item rows from index 1 onward,
 * and the grid recalculation leaves totals in the last row. Each method after the constructor
 * catches its own errors, shows the message and writes it to the exception log, so callers never
 * receive an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using System.Drawing;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using MySql.Data.MySqlClient;
using ClassLibrary1;
using System.Reflection;

namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesReturnVatNew : Form
    {
        private System.ComponentModel.IContainer components = null;
        public string Flag = "N";
        public string SFlag = "F";
        /// <summary>
        /// Set_DataObject stamps EntryDate only while this holds "New". ModifiedDate is stamped on
        /// every call.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Fillgv keeps this false while it writes item rows and sets it to true only after the
        /// grid is recalculated.
        /// </summary>
        bool blnGridChanged = false;
        bool blnActivatedOnce = false;
        /// <summary>
        /// Stores the challan ids that are saved on the invoice. Fill_DirectData_FromChallan also
        /// reads the challan line items through this field, so it must be set before that call.
        /// </summary>
        public string strChallanId = "";
        public string DirectFlag = "F";
        public int SelectedChallanNo = 0;
        /// <summary>
        /// Header values are appended here with " ," separators and then logged. Set_DataObject
        /// appends without clearing first, so text from earlier calls stays at the front.
        /// </summary>
        public string MasterLogString = "";
        public string TransactionLogString = "";
        ABM6_Account.baseAccount ObjAccount = new ABM6_Account.baseAccount();
        /// <summary>
        /// Invoice that Set_DataObject fills for saving. Fillgv reads its BillAmt after the charges
        /// are refilled.
        /// </summary>
        ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        ABM6_Challan.DataLayer.ChallanDL ObjChallanDL = new ABM6_Challan.DataLayer.ChallanDL(Program.MyCmp2, Program.oGlobal);
        List<ABM6_reference.referenceM> ObjreferenceMLst = new List<ABM6_reference.referenceM>();
        ABM6_Challan.Defination.Challan ObjOrder = new ABM6_Challan.Defination.Challan();
        public string stringKeyValue = "";
        public frmSalesReturnVatNew()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Checks that a customer is chosen, then copies the header, charges and item rows into
        /// ObjInvoice and ends with Set_TransactionData. If no customer is selected it warns,
        /// focuses the picker and returns with ObjInvoice unchanged.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                ABM6_Account.Account ObjAccDetails = new ABM6_Account.Account();
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustomer.Focus();
                    return;
                }
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                // Assumes cmbSales holds an AmisysItem. A null selection or an item of another
                // type throws, and the catch block reports it.
                AmisysItem selValue = (AmisysItem)cmbSales.SelectedItem;
                Int64 intID = selValue.Value;
                ObjInvoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(intID.ToString());
                ObjInvoice.CustomerId__IM_CustId = alstCustomer.SelId;
                MasterLogString = MasterLogString + "Customer Id :" + alstCustomer.SelId.ToString() + " ,";
                MasterLogString = MasterLogString + "Customer Name :" + alstCustomer.SelText.ToString() + " ,";
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // int.Parse throws on an empty or non-numeric invoice number. This exits the whole
                // method through the catch block, leaving ObjInvoice partly filled.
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
                // Only the exact text "Cash Sale" maps to "Cash". Every other text, including an
                // empty one, is stored as "Credit".
                if (cmbCashCredit.Text == "Cash Sale")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }
                ObjInvoice.ChallanId__IM_ChallanIds = strChallanId;
                // Looks up the customer account by the picker id so the account's printing address
                // is saved as the invoice address.
                ObjAccDetails = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstCustomer.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = ObjAccDetails.AccDetails.PrintingAddress__AD_PrintingAddress;
                MasterLogString = MasterLogString + ObjInvoice.CustomerAdd__IM_CustAdd + " ,";
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                // Only the date part is kept, so the stored date is midnight of the picked day
                // under any culture.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";

                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                MasterLogString = MasterLogString + txtBaleNo.Text.ToString() + " ,";
                // The bale count is set only when the box has text. Otherwise the object keeps
                // whatever value it held before.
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
                // An empty payment-days box makes int.Parse throw, so a number is needed here.
                ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                MasterLogString = MasterLogString + txtTransport.Text.ToString() + " ,";
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                MasterLogString = MasterLogString + txtDeliveryAt.Text.ToString() + " ,";
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";
                ObjInvoice.Remarks2__IM_Remarks2 = txtTranRemarks.Text;
                // The tax type, invoice type and sales account are all read from the selected
                // AmisysItem values. The sales account is assigned a second time here with the
                // same value.
                ObjInvoice.TaxTypeId__IM_TaxTypeId = int.Parse((((AmisysItem)cmbtaxtype.SelectedItem).Value).ToString());
                ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = int.Parse((((AmisysItem)cmbInvType.SelectedItem).Value).ToString());
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse((((AmisysItem)cmbSales.SelectedItem).Value).ToString());
                // A tax account is set only when its combo shows text, so an empty combo leaves
                // the earlier Tax1 or Tax2 id in place.
                if (cmbTax1.Text != null && cmbTax1.Text.ToString() != "")
                {
                    ObjInvoice.Tax1AccId__IM_Tax1AccId = int.Parse((((AmisysItem)cmbTax1.SelectedItem).Value).ToString());
                }
                if (cmbTax2.Text != null && cmbTax2.Text.ToString() != "")
                {
                    ObjInvoice.Tax2AccId__IM_Tax2AccId = int.Parse((((AmisysItem)cmbTax2.SelectedItem).Value).ToString());
                }
                // NetAmt takes ReceivedAmount before SetChargesAndTotal runs. The cleared flag
                // below is then based on whatever that call leaves in BillAmt.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;
                Program.oGlobal.objLog.WriteLog(MasterLogString);

                SetChargesAndTotal();

                // Marks the invoice cleared only when the received amount covers the bill. For
                // example, a bill of 1000 with 400 received gives "F", while 1000 received gives
                // "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }

                // Empties the item list from the last index down to zero, so the rows rebuilt from
                // the grid replace, rather than add to, earlier ones.
                int i = ObjInvoice.InvoiceItemDetail.Count;

                if (i > 0)
                {
                    for (int j = i - 1; j >= 0; j--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[j]);
                    }
                }


                // This log text is reset once, then grows with each item row and is written after
                // every row. Each later log entry therefore repeats the rows already written.
                TransactionLogString = "frmNewInvoiceBELSAREX ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                for (int j = 0; j < dataGridView1.Rows.Count; j++)
                {
                    // Only rows marked "I" in column 10 become invoice lines; rows with another
                    // mark are skipped. A null cell in column 10 throws here.
                    if (dataGridView1[10, j].Value.ToString() == "I")
                    {
                        ABM6_Invoice.Defination.InvoiceTransaction ObjTransaction = new ABM6_Invoice.Defination.InvoiceTransaction();

                        ObjTransaction.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, j].Value.ToString());
                        TransactionLogString = TransactionLogString + dataGridView1[0, j].Value.ToString() + " ,";
                        ObjTransaction.Id__IT_Id = Convert.ToInt64(dataGridView1[1, j].Value.ToString());
                        TransactionLogString = TransactionLogString + " Id : " + dataGridView1[1, j].Value.ToString() + " ,";
                        ObjTransaction.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, j].Value.ToString());
                        TransactionLogString = TransactionLogString + " Item Id : " + dataGridView1[4, j].Value.ToString() + " ,";  //Item Details

                        ObjTransaction.ItemName = dataGridView1[5, j].Value.ToString();
                        TransactionLogString = TransactionLogString + " Item Name : " + dataGridView1[5, j].Value.ToString() + " ,";
                        ObjTransaction.Desc2__IT_Desc2 = dataGridView1[7, j].Value.ToString();
                        //EnquiryNo
                        ObjTransaction.Desc3__IT_Desc3 = dataGridView1[21, j].Value.ToString();
                        // The numeric cells for PCS, cut, meters, quantity and rate are parsed
                        // only when they are non-null and not a single space. A skipped cell
                        // leaves that field at the new object's default.
                        if (dataGridView1[28, j].Value != null && dataGridView1[28, j].Value.ToString() != " ")
                        {
                            ObjTransaction.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, j].Value.ToString());
                        }
                        if (dataGridView1[26, j].Value != null && dataGridView1[26, j].Value.ToString() != " ")
                        {
                            ObjTransaction.Cut__IT_Cut = Convert.ToDouble(dataGridView1[26, j].Value.ToString());
                        }
                        if (dataGridView1[29, j].Value != null && dataGridView1[29, j].Value.ToString() != " ")
                        {
                            ObjTransaction.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, j].Value.ToString());
                        }

                        // This log line reads column 28 through Convert.ToString, so a null PCS
                        // cell logs as empty, as the assignment above allows.
                        TransactionLogString = TransactionLogString + " PCS : " + Convert.ToString(dataGridView1[28, j].Value) + " ,";
                        if (dataGridView1[33, j].Value != null && dataGridView1[33, j].Value.ToString() != " ")
                        {
                            ObjTransaction.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, j].Value.ToString());
                        }

                        TransactionLogString = TransactionLogString + " Qty : " + dataGridView1[33, j].Value.ToString() + " ,";
                        ObjTransaction.RateType__IT_RateType = dataGridView1[31, j].Value.ToString();
                        if (dataGridView1[34, j].Value != null && dataGridView1[34, j].Value.ToString() != " ")
                        {
                            ObjTransaction.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, j].Value.ToString());
                        }

                        // Stock quantity follows the rate type: "M" takes meters and any other
                        // type takes pieces. For example, with 120.5 meters and 10 pieces, type
                        // "M" stores 120.5 and type "P" stores 10.
                        if (ObjTransaction.RateType__IT_RateType == "M")
                        {
                            ObjTransaction.StockQty__IT_StockQty = ObjTransaction.Mtrs__IT_Mtrs;
                        }
                        else
                        {
                            ObjTransaction.StockQty__IT_StockQty = ObjTransaction.Pcs__IT_Pcs;
                        }
                        TransactionLogString = TransactionLogString + " Rate : " + dataGridView1[34, j].Value.ToString() + " ,";
                        ObjTransaction.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, j].Value.ToString());

                        TransactionLogString = TransactionLogString + " SubTotal : " + dataGridView1[35, j].Value.ToString() + " ,";
                        // The line is added only after every column has parsed, so a row that
                        // throws partway through is never added.
                        ObjInvoice.InvoiceItemDetail.Add(ObjTransaction);
                        TransactionLogString += " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }

                }
                // Runs only after the item list has been rebuilt from the grid.
                Set_TransactionData();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ frmNewInvoiceBELSAREX ~ Set_DataObject " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills the item grid from objI's lines and recalculates it, then refills the charges and
        /// total from ObjInvoice. When a customer is selected, it lists that customer's pending
        /// references in DataGridView2.
        /// </summary>
        public void Fillgv(Int64 Id, ABM6_Invoice.Defination.Invoice objI)
        {
            try
            {
                int ItemGrpID = 0;
                int ItemGrpName = 0;
                ABM6_Item.ItemGroup objItemGrpDL = new ABM6_Item.ItemGroup();
                ABM6_Item.Item objItemDL = new ABM6_Item.Item();
                List<ABM6_Invoice.Defination.InvoiceTransaction> objTransList = new List<ABM6_Invoice.Defination.InvoiceTransaction>();
                objTransList = objI.InvoiceItemDetail;
                // The flag stays false until the rows and totals below are in place.
                blnGridChanged = false;
                for (int i = 0; i < objTransList.Count; i++)
                {
                    // Inserts each line at index i + 1, so the grid must already have at least one
                    // row, and row 0 stays ahead of the items.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;

                    // Each line's item is read to get its group number and group name. The
                    // variable names suggest a group, but this value is the item id.
                    ItemGrpID = Convert.ToInt32(objTransList[i].ItemId__IT_ItemId.ToString());
                    objItemDL = Program.ObjItemDL.ReadItem(ItemGrpID);
                    ItemGrpName = Convert.ToInt32(objItemDL.GroupNo__IM_GrpNo.ToString());
                    // Column 1 receives the Id argument, which Set_DataObject later reads back as
                    // the transaction id.
                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = ItemGrpName;
                    dataGridView1[3, i + 1].Value = objItemDL.GroupName;
                    dataGridView1[4, i + 1].Value = objTransList[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = objTransList[i].ItemName.ToString();
                    // Marks the row as an item row so that Set_DataObject picks it up again.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[6, i + 1].Value = objTransList[i].Desc1__IT_Desc1;
                    dataGridView1[7, i + 1].Value = objTransList[i].Desc2__IT_Desc2;
                    dataGridView1[21, i + 1].Value = objTransList[i].Desc3__IT_Desc3;
                    dataGridView1[23, i + 1].Value = objTransList[i].Desc4__IT_Desc4;

                    dataGridView1[31, i + 1].Value = objTransList[i].RateType__IT_RateType.ToString();
                    //Billed
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(objTransList[i].InvQty__IT_InvQty.ToString());
                    //PCS
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(objTransList[i].Pcs__IT_Pcs.ToString());
                    //cut
                    dataGridView1[26, i + 1].Value = Convert.ToDouble(objTransList[i].Cut__IT_Cut.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(objTransList[i].Mtrs__IT_Mtrs.ToString());

                    dataGridView1[32, i + 1].Value = objTransList[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, i + 1].Value = objTransList[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = objTransList[i].SubTotal__IT_SubTotal.ToString();
                }
                // Recalculates the grid after all rows are written. Fill_DirectData_FromChallan
                // reads totals from the last row after this same call.
                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");

                blnGridChanged = true;
                FillSetChargesAndTotal();
                // The total comes from ObjInvoice after FillSetChargesAndTotal, not from the objI
                // argument.
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();

                int i1 = 0;
                i1 = alstCustomer.SelId;
                // A SelId of zero or less means no customer is selected, so no references are
                // loaded.
                if (i1 > 0)
                {
                    List<ABM6_reference.referenceM> LstReference = new List<ABM6_reference.referenceM>();
                    ABM6_reference.referenceM ObjReference = new ABM6_reference.referenceM(Program.MyCmp2, Program.oGlobal);

                    // Reads pending references for this customer and invoice id, with "I" and "SR"
                    // as the type arguments.
                    LstReference = ObjReference.Read_Pending_references_RCPTPYMT_Edit_July_18(i1, "I", Convert.ToInt64(Id), "", "SR");

                    int DataGridViewReferenceRowsCount = LstReference.Count;
                    Set_DataGridView();
                    // Row 1, column 11 of the reference grid receives the invoice total, or 0 when
                    // the total box is empty.
                    if (txtTotal.Text.Length > 0)
                        DataGridView2[11, 1].Value = double.Parse(txtTotal.Text);
                    else
                        DataGridView2[11, 1].Value = 0;
                    for (int j = 0; j < DataGridViewReferenceRowsCount; j++)
                    {
                        // Each reference is inserted just above the current last row, so that row
                        // stays at the bottom. For example, with 3 rows, the first reference goes
                        // to index 2.
                        int RowNo = DataGridView2.Rows.Count - 1;
                        DataGridView2.Rows.Insert(RowNo, 1);

                        DataGridView2[0, RowNo].Value = "I";
                        DataGridViewCheckBoxCell chk = new DataGridViewCheckBoxCell();
                        // Column 1 is replaced with a new checkbox cell and starts unchecked.
                        DataGridView2.Rows[RowNo].Cells[1] = chk;
                        DataGridView2[1, RowNo].Value = false;
                        DataGridView2[2, RowNo].Value = LstReference[j].Id__R_Id; ;
                        DataGridView2[3, RowNo].Value = LstReference[j].Type__R_Type;
                        DataGridView2[4, RowNo].Value = LstReference[j].No__R_No;
                        DataGridView2[5, RowNo].Value = "";
                        DataGridView2[6, RowNo].Value = LstReference[j].Date__R_Date.ToShortDateString();
                        DataGridView2[7, RowNo].Value = "";
                        DataGridView2[8, RowNo].Value = LstReference[j].Amount__R_Amt;
                        DataGridView2[9, RowNo].Value = LstReference[j].TotalAmountRcvd;
                        DataGridView2[10, RowNo].Value = LstReference[j].AmountPending;
                        DataGridView2.Rows[RowNo].DefaultCellStyle.BackColor = Color.Pink;

                        // Each detail overwrites column 11, so the last detail's amount remains.
                        // The box is checked if any detail exists. For example, details of 300 and
                        // 200 leave 200 and a checked box.
                        for (int k = 0; k < LstReference[j].ItemDetail.Count; k++)
                        {
                            DataGridView2[11, RowNo].Value = LstReference[j].ItemDetail[k].Amt__R_Amt;
                            DataGridView2[1, RowNo].Value = true;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Filters key presses in a decimal text box by setting e.Handled. It only reads the box's
        /// text.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                //Decimal textbox allows only decimal values

                if (t.Text.Contains('.'))
                {
                    // The text already has a dot, so only digits and backspace (8) are accepted.
                    // Typing '.' into "12.5" is rejected.
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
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
                    // With no dot yet, one '.' is also accepted. Typing '.' into "12" gives "12.";
                    // '-' and other keys are rejected.
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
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
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Applies company INI settings from the "SalesInvoiceNew" section to the design fields and
        /// the print-preview box.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string strPrintPreview = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPreview", "T");
                // The default here is empty, so the design label and box are hidden unless the key
                // is exactly "T".
                string strdesignvisible = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "DesignVisible", "");
                if (strdesignvisible == "T")
                {
                    lblDesign.Visible = true;
                    txtDesign.Visible = true;
                }
                else
                {
                    lblDesign.Visible = false;
                    txtDesign.Visible = false;
                }
                // Only "T" or "F" changes the checkbox. Any other value leaves it as it was, and a
                // missing key reads as "T".
                if (strPrintPreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (strPrintPreview == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills the header from the first challan that Id returns, joins every challan's number
        /// and bale number, and loads the challan line items into the grid.
        /// </summary>
        public void Fill_DirectData_FromChallan(string Id)
        {
            try
            {

                List<ABM6_Challan.Defination.Challan> ChallanListDetailForInvoice = new List<ABM6_Challan.Defination.Challan>();
                ABM6_Challan.Defination.Challan OrderData = new ABM6_Challan.Defination.Challan();
                // When the INI flag is "T", the customer picker is disabled so the challan's
                // customer stays fixed.
                string strCustomerFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
                if (strCustomerFlag == "T")
                {
                    alstCustomer.Enabled = false;
                }
                else
                {
                    alstCustomer.Enabled = true;
                }
                ChallanListDetailForInvoice = ObjChallanDL.Read_ChallanForInvoice(Id);

                // An empty challan list makes this index throw, and the catch block reports it.
                OrderData = ChallanListDetailForInvoice[0];
                string strChallanNo = "";
                string strBaleNo = "";
                // Each value gets a trailing comma, and the last one is trimmed below. For
                // example, "C1" and "C2" become "C1,C2".
                for (int i = 0; i < ChallanListDetailForInvoice.Count; i++)
                {
                    strChallanNo += ChallanListDetailForInvoice[i].InvoiceNumber__IM_InvoiceNo + ",";
                    strBaleNo += ChallanListDetailForInvoice[i].BaleNo__IM_BaleNo + ",";


                }
                if (strChallanNo.Length > 0)
                {
                    strChallanNo = strChallanNo.Substring(0, strChallanNo.Length - 1);
                }
                if (strBaleNo.Length > 0)
                {
                    strBaleNo = strBaleNo.Substring(0, strBaleNo.Length - 1);
                }
                txtChallanNo.Text = strChallanNo.ToString();
                txtBaleNo.Text = strBaleNo.ToString();

                // The customer, agent, transport, delivery and remarks fields all come from the
                // first challan only.
                alstCustomer.SelId = int.Parse((OrderData.CustomerId__IM_CustId).ToString());
                alstCustomer.SelText = OrderData.CustName.ToString();
                txtLrNo.Text = OrderData.LRNo__IM_LRNo.ToString();
                txtOrderNo.Text = OrderData.OrderNo__IM_OrderNo.ToString();
                txtNoOfBales.Text = OrderData.NoOFBale__IM_NoOfBale.ToString();
                dtpDate.Value = OrderData.Date__IM_Date;
                // The challan date box is set from the challan's Date field, the same value as the
                // invoice date.
                dtpChallanDate.Value = OrderData.Date__IM_Date;
                dtpLrDate.Value = OrderData.LRDate__IM_LRDate;

                alstAgent.SelId = int.Parse((OrderData.AgentId__IM_AgentId).ToString());
                alstAgent.SelText = OrderData.AgentName.ToString();
                alstTrasport.SelText = OrderData.TransportName__IM_Transport.ToString();
                txtTransport.Text = OrderData.TransportName__IM_Transport.ToString();
                alstDelivery.SelText = OrderData.DeliveryAt__IM_DeliveryAt.ToString();
                txtDeliveryAt.Text = OrderData.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = OrderData.Remarks1__IM_Remarks1;
                txtTranRemarks.Text = OrderData.Remarks2__IM_Remarks2;
                ABM6_Item.ItemGroup objItemGrpDL = new ABM6_Item.ItemGroup();
                ABM6_Item.Item objItemDL = new ABM6_Item.Item();
                List<ABM6_Challan.ChallanTransaction> objTransList = new List<ABM6_Challan.ChallanTransaction>();
                // The items are read by strChallanId, not by the Id argument.
                objTransList = ObjChallanDL.Read_Transaction_Data_ForInvoice(strChallanId);
                for (int i = 0; i < objTransList.Count; i++)
                {
                    // As in Fillgv, rows go in from index 1, and column 10 marks them "I" for
                    // Set_DataObject.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;

                    int ItemGrpID = Convert.ToInt32(objTransList[i].ItemId__IT_ItemId.ToString());
                    objItemDL = Program.ObjItemDL.ReadItem(ItemGrpID);
                    int ItemGrpName = Convert.ToInt32(objItemDL.GroupNo__IM_GrpNo.ToString());
                    // Here column 1 holds the customer id, which Set_DataObject later reads as the
                    // transaction id.
                    dataGridView1[1, i + 1].Value = alstCustomer.SelId;
                    dataGridView1[2, i + 1].Value = ItemGrpName;
                    dataGridView1[3, i + 1].Value = objItemDL.GroupName;
                    dataGridView1[4, i + 1].Value = objTransList[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = objTransList[i].ItemName.ToString();
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[6, i + 1].Value = objTransList[i].Desc1__IT_Desc1;
                    dataGridView1[7, i + 1].Value = objTransList[i].Desc2__IT_Desc2;
                    dataGridView1[8, i + 1].Value = objTransList[i].Desc3__IT_Desc3;
                    dataGridView1[31, i + 1].Value = objTransList[i].RateType__IT_RateType.ToString();
                    //EnquiryNo
                    dataGridView1[21, i + 1].Value = objTransList[i].Desc3__IT_Desc3.ToString();
                    dataGridView1[23, i + 1].Value = objTransList[i].Desc4__IT_Desc4;
                    dataGridView1[22, i + 1].Value = objTransList[i].Remark2__IT_Remark2.ToString();

                    dataGridView1[33, i + 1].Value = Convert.ToDouble(objTransList[i].Pcs__IT_Pcs.ToString());
                    // PCS fills both column 33 and column 28. Column 29, which Set_DataObject
                    // reads as meters, receives the challan's Cut value.
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(objTransList[i].Pcs__IT_Pcs.ToString());
                    //mtrs
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(objTransList[i].Cut__IT_Cut.ToString());
                    dataGridView1[32, i + 1].Value = objTransList[i].StockQty__IT_StockQty.ToString();
                    // Column 33 is overwritten with the pieces value as a string, replacing the
                    // double set above.
                    dataGridView1[33, i + 1].Value = objTransList[i].Pcs__IT_Pcs.ToString();
                    dataGridView1[34, i + 1].Value = objTransList[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = objTransList[i].SubTotal__IT_SubTotal.ToString();
                }

                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");

                // After the recalculation, the last row holds the totals. Its PCS goes to txtP and
                // its subtotal to txtTotal.
                int i1 = dataGridView1.Rows.Count;

                txtP.Text = dataGridView1[28, i1 - 1].Value.ToString();
               txtTotal.Text = dataGridView1[35, i1 - 1].Value.ToString();
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }

        /// <summary>
        /// Applies the theme and then the user-rights settings for this form. The start is written
        /// to the form log and the end to the general log.
        /// </summary>
        private void frmSalesReturnVatNew_Load(object sender, EventArgs e)
        {


            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                 Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstcustomerNew_ShowList()
        {
            try
            {
                // Places the customer list 30 pixels to the right of the picker's X position and
                // level with its Y position, in a 500 by 500 box.
                alstCustomer.X_Axis = alstCustomer.Location.X + 30;
                alstCustomer.Y_Axis = alstCustomer.Location.Y;
                alstCustomer.W_Width = 500;
                alstCustomer.H_Height = 500;
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
