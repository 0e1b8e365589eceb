/*
 * Builds and edits a purchase-return document from a form with an item grid (dataGridView1) and a
 * reference grid (DataGridView2). Set_DataObject copies header controls into the shared
 * ObjInvoice, rebuilds its item list from grid rows whose column 10 is "I", and then calls
 * SetChargesAndTotal and Set_TransactionData. Fillgv loads saved items for a document Id and, when
 * a supplier is selected, lists that supplier's pending references with any amounts already
 * allocated. SetAddItemNew checks the entry boxes and then appends a row or overwrites row IntRow,
 * depending on Flag. AddColumns rebuilds the grid layout and hides row 0, so the row-writing
 * methods put items at index 1 and above.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ABM6_Challan.Defination;
using ABM6_Invoice.Defination;
using ABM6_Account;
using ABM6_Item;
using IxveRix;
using ABM6_Complaint;
using ABM6_reference;
using ABM6_Complaint.DataLayer;
using ABM6_Complaint.Defination;
using Weldano;
using ABM6_Attendence.Defination;
using ABM6_Invoice.DataLayer;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnVATNew : Form
    {
        #region DataMembers


        /// <summary>
        /// "N" makes SetAddItemNew insert a new item row; any other value makes it overwrite row
        /// IntRow. SetAddItemNew sets it back to "N" after every successful add.
        /// </summary>
        public string Flag = "N";
        /// <summary>
        /// Only the value "New" makes Set_DataObject stamp EntryDate, so any other value keeps the
        /// entry date already on ObjInvoice and updates only ModifiedDate.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Set to false while code fills a grid and back to true once the fill is done. Fillgv,
        /// AddColumns and the reference-row loop all follow this pattern.
        /// </summary>
        private bool blnGridChanged = false;

        /// <summary>
        /// Built up by Set_DataObject from the header values and written to the log in one call
        /// before the totals are computed.
        /// </summary>
        public string MasterLogString = "";
        /// <summary>
        /// Set_DataObject resets this at the start of the item pass and then appends to it for each
        /// item row.
        /// </summary>
        public string TransactionLogString = "";

        baseAccount ObjAccount = new ABM6_Account.baseAccount();
        /// <summary>
        /// The single document object that Set_DataObject fills. It is reused across calls, which
        /// is why its item list is emptied before the grid rows are copied in.
        /// </summary>
        Purchase ObjInvoice = new ABM6_Invoice.Defination.Purchase();

        ABM6_Challan.DataLayer.PChallanDL ObjChallanPDL = new ABM6_Challan.DataLayer.PChallanDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Used by Fillgv to read the saved item lines of a document.
        /// </summary>
        PurchaseDL ObjPurchaseDL = new ABM6_Invoice.DataLayer.PurchaseDL(Program.MyCmp2, Program.oGlobal);

        List<referenceM> ObjreferenceMLst = new List<referenceM>();

        /// <summary>
        /// Copied unchanged into ChallanId__IM_ChallanIds by Set_DataObject.
        /// </summary>
        public string strChallanId = "";
        public string DirectFlag = "F";
        public int SelectedChallanNo = 0;
        string UnitType = "";
        private string AllowExtraInterest = "F";
        public int SelectedChallanNo1
        {
            get;
            set;
        }

        #endregion

        #region Constructor

        public frmPurchaseReturnVATNew()
        {
            InitializeComponent();
        }

        #endregion

        #region Set_DataObject

        /// <summary>
        /// Moves the form's values into ObjInvoice in a fixed order: header fields, account
        /// address, tax and account combos, totals, then item lines, and finally
        /// Set_TransactionData. Any exception (a non-numeric number box, an empty combo, an empty
        /// grid cell) jumps to the catch. The catch shows and logs the error, and the remaining
        /// steps are skipped, so ObjInvoice is left partly filled.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                ABM6_Account.Account Obj = new ABM6_Account.Account();
                // With no supplier chosen, the method returns after setting only the user and
                // year, and it never reaches the item or transaction steps.
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    MasterLogString = "Please Select Supplier";
                    alstCustomer.Focus();
                    return;
                }

                MasterLogString += "Master Set_DataObject Start : ";
                ObjInvoice.Suffix__IM_Suffix = "PR";
                ObjInvoice.CustomerId__IM_CustId = alstCustomer.SelId;
                MasterLogString = MasterLogString + "Customer Id :" + alstCustomer.SelId.ToString() + " ,";
                MasterLogString = MasterLogString + "Customer Name :" + alstCustomer.SelText.ToString() + " ,";
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;

                // int.Parse throws on an empty or non-numeric invoice number. That ends the method
                // through the catch before any later field is set.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                }

                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                // Taking the date part drops the time of day, so only the
                // calendar date is stored.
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

                // An empty payment-days box leaves PymtDays at whatever value ObjInvoice already
                // holds.
                if (txtpymtdays.Text != null && txtpymtdays.Text.ToString() != "")
                {
                    ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                }
                // The supplier's account record is read again on every call, only to take its
                // printing address for the document.
                Obj = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstCustomer.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = Obj.AccDetails.PrintingAddress__AD_PrintingAddress;

                MasterLogString = MasterLogString + ObjInvoice.CustomerAdd__IM_CustAdd + " ,";
                // Only the exact text "Cash Purchase" gives "Cash". Any other text, including an
                // empty combo, gives "Credit".
                if (cmbCashCredit.Text == "Cash Purchase")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }
                // Each combo must have a AmisysItem selected. A null selection throws here and
                // ends the method through the catch.
                ObjInvoice.TaxTypeId__IM_TaxTypeId = int.Parse(((AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());

                ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = int.Parse(((AmisysItem)cmbInvType.SelectedItem).Value.ToString());
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
                ObjInvoice.Tax1AccId__IM_Tax1AccId = int.Parse(((AmisysItem)cmbTax1.SelectedItem).Value.ToString());
                ObjInvoice.Tax2AccId__IM_Tax2AccId = int.Parse(((AmisysItem)cmbTax2.SelectedItem).Value.ToString());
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
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                Program.oGlobal.objLog.WriteLog(MasterLogString);

                SetChargesAndTotal();


                // Runs after SetChargesAndTotal. A bill of 1000 with 400 received gives "F"; with
                // 1000 received, the values are equal and it gives "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }
                // Removing from the last index down keeps each remaining index valid. With 3 lines
                // it removes [2], then [1], then [0], leaving the list empty.
                int iCount = ObjInvoice.InvoiceItemDetail.Count;

                if (iCount > 0)
                {
                    for (int i = iCount - 1; i >= 0; i--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }
                }
                TransactionLogString = "frmPurchaseReturnVATNew ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                // Every grid row is visited, but only rows marked "I" in column 10 become item
                // lines. Column map: 0 SrNo, 1 Id, 4 ItemId, 5 name, 11 Desc1, 7 Desc2, 23 Desc3,
                // 24 Desc4, 28 Pcs, 29 Mtrs, 31 RateType, 32 StockQty, 33 InvQty, 34 Rate, 35
                // SubTotal. Fillgv and SetAddItemNew write the same positions.
                for (int j = 0; j < dataGridView1.Rows.Count; j++)
                {
                    // An empty cell here has a null Value, so ToString throws. The catch then ends
                    // the method with the item list only partly rebuilt.
                    if (dataGridView1[10, j].Value.ToString() == "I")
                    {
                        PurchaseTransaction ObjChT = new PurchaseTransaction();

                        ObjChT.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, j].Value.ToString());
                        TransactionLogString = TransactionLogString + dataGridView1[0, j].Value.ToString() + " ,";
                        ObjChT.Id__IT_Id = Convert.ToInt64(dataGridView1[1, j].Value.ToString());
                        TransactionLogString = TransactionLogString + " Id : " + dataGridView1[1, j].Value.ToString() + " ,";
                        ObjChT.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, j].Value.ToString());
                        TransactionLogString = TransactionLogString + " Item Id : " + dataGridView1[4, j].Value.ToString() + " ,";
                        ObjChT.ItemName = dataGridView1[5, j].Value.ToString();
                        TransactionLogString = TransactionLogString + " Item Name : " + dataGridView1[5, j].Value.ToString() + " ,";
                        ObjChT.Desc1__IT_Desc1 = dataGridView1[11, j].Value.ToString();
                        TransactionLogString = TransactionLogString + " Item Description : " + dataGridView1[6, j].Value.ToString() + " ,";
                        ObjChT.Desc2__IT_Desc2 = dataGridView1[7, j].Value.ToString();
                        ObjChT.Desc3__IT_Desc3 = dataGridView1[23, j].Value.ToString();   //Trans Bale No Hidden colout
                        ObjChT.Desc4__IT_Desc4 = dataGridView1[24, j].Value.ToString();    // Item Remrks Hidden
                        ObjChT.Remark1__IT_Remark1 = ObjChT.Desc4__IT_Desc4.ToString();  //Item Remrks Table History Entry
                        ObjChT.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, j].Value.ToString());
                        TransactionLogString = TransactionLogString + " PCS : " + dataGridView1[28, j].Value.ToString() + " ,";
                        ObjChT.StockQty__IT_StockQty = Convert.ToDouble(dataGridView1[32, j].Value.ToString());
                        // Meters are optional. A null or empty cell leaves Mtrs at the new
                        // object's default, while every other numeric column must hold a number.
                        if (dataGridView1[29, j].Value != null && dataGridView1[29, j].Value.ToString() != "")
                        {
                            ObjChT.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, j].Value.ToString());
                        }
                        TransactionLogString = TransactionLogString + " MTR : " + dataGridView1[33, j].Value.ToString() + " ,";
                        ObjChT.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, j].Value.ToString());
                        TransactionLogString = TransactionLogString + " Qty : " + dataGridView1[33, j].Value.ToString() + " ,";
                        ObjChT.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, j].Value.ToString());
                        TransactionLogString = TransactionLogString + " Rate : " + dataGridView1[34, j].Value.ToString() + " ,";
                        ObjChT.RateType__IT_RateType = dataGridView1[31, j].Value.ToString();
                        ObjChT.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, j].Value.ToString());
                        TransactionLogString = TransactionLogString + " SubTotal : " + dataGridView1[35, j].Value.ToString() + " ,";
                        ObjInvoice.InvoiceItemDetail.Add(ObjChT);
                        TransactionLogString = TransactionLogString + " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        // The log string is not reset between rows, so each write repeats the text
                        // of all earlier rows plus the current one.
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);

                    }
                }

                // Called only after the item list has been rebuilt, so it works on the current
                // grid rows rather than on lines left from an earlier call.
                Set_TransactionData();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Fillgrid
        /// <summary>
        /// Loads the saved item lines of document Id into dataGridView1. When a supplier is
        /// selected, it then rebuilds DataGridView2 with that supplier's pending references and
        /// sets the received amount from the reference totals.
        /// </summary>
        public void Fillgv(long Id)
        {
            try
            {
                List<PurchaseTransaction> AL = new List<PurchaseTransaction>();

                AL = ObjPurchaseDL.Read_TransactionNew(Id);

                blnGridChanged = false;
                for (int i = 0; i < AL.Count; i++)
                {
                    // Rows go in at i + 1 so the hidden row 0 stays first. The first loaded line
                    // gets serial number 1 and lands at index 1.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;
                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = AL[i].GroupNo;
                    dataGridView1[3, i + 1].Value = AL[i].GrpName;
                    dataGridView1[4, i + 1].Value = AL[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = AL[i].ItemName.ToString();
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[11, i + 1].Value = AL[i].Desc1__IT_Desc1;
                    // Desc1 is written to both column 11 and column 6. Set_DataObject reads Desc1
                    // back from column 11.
                    dataGridView1[6, i + 1].Value = AL[i].Desc1__IT_Desc1;
                    dataGridView1[7, i + 1].Value = AL[i].Desc2__IT_Desc2;
                    dataGridView1[23, i + 1].Value = AL[i].Desc3__IT_Desc3;
                    dataGridView1[24, i + 1].Value = AL[i].Desc4__IT_Desc4;
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(AL[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(AL[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(AL[i].Mtrs__IT_Mtrs.ToString());

                    dataGridView1[31, i + 1].Value = AL[i].RateType__IT_RateType.ToString();

                    dataGridView1[32, i + 1].Value = AL[i].InvQty__IT_InvQty.ToString();
                    dataGridView1[32, i + 1].Value = AL[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, i + 1].Value = AL[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = AL[i].SubTotal__IT_SubTotal.ToString();
                    // The row count is read again on each pass, so after the loop txtP and
                    // txtTotal hold columns 28 and 35 of whatever row is last in the grid.
                    int ChRows = dataGridView1.Rows.Count;

                    txtP.Text = dataGridView1[28, ChRows - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, ChRows - 1].Value.ToString();
                }
                // The grid is recalculated once, after all loaded rows are in and while
                // blnGridChanged is still false.
                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                blnGridChanged = true;

                int intAccId = 0;
                intAccId = alstCustomer.SelId;

                // References are loaded only when a supplier is selected (SelId above 0).
                // Otherwise the reference grid is left as it was.
                if (intAccId > 0)
                {
                    List<referenceM> ObjreferenceMLstNew = new List<referenceM>();
                    referenceM refM = new referenceM(Program.MyCmp2, Program.oGlobal);

                    // The call passes the account, "P", this document's Id, an empty string and
                    // "PR".
                    ObjreferenceMLstNew = refM.Read_Pending_references_RCPTPYMT_Edit_July_18(Convert.ToInt64(intAccId), "P", Id, "", "PR");
                    int Refcount = ObjreferenceMLstNew.Count;
                    // The reference grid is rebuilt before cell [11, 1] is written, so that cell
                    // is there to receive the item total. An empty total box gives 0.
                    Set_DataGridView();

                    if (txtTotal.Text.Length > 0)
                        DataGridView2[11, 1].Value = Double.Parse(txtTotal.Text);
                    else
                        DataGridView2[11, 1].Value = 0;

                    blnGridChanged = false;
                    for (int i = 0; i < Refcount; i++)
                    {
                        // Each reference is inserted just above the current last row, so that row
                        // stays at the bottom. With 3 rows, the first reference goes in at index 2
                        // and the next at index 3.
                        int rowNo = DataGridView2.Rows.Count - 1;
                        DataGridView2.Rows.Insert(rowNo, 1);
                        DataGridView2[0, rowNo].Value = "P";
                        // Column 1 gets a fresh checkbox cell that starts unticked. It becomes
                        // ticked only if the inner loop finds allocated amounts.
                        DataGridViewCheckBoxCell chk = new DataGridViewCheckBoxCell();
                        DataGridView2.Rows[rowNo].Cells[1] = chk;
                        DataGridView2[1, rowNo].Value = false;
                        DataGridView2[2, rowNo].Value = ObjreferenceMLstNew[i].Id__R_Id;
                        DataGridView2[3, rowNo].Value = ObjreferenceMLstNew[i].Type__R_Type;
                        DataGridView2[4, rowNo].Value = ObjreferenceMLstNew[i].No__R_No;
                        DataGridView2[5, rowNo].Value = "";
                        DataGridView2[6, rowNo].Value = ObjreferenceMLstNew[i].Date__R_Date.ToShortDateString();
                        DataGridView2[7, rowNo].Value = "";
                        DataGridView2[8, rowNo].Value = ObjreferenceMLstNew[i].Amount__R_Amt;
                        DataGridView2[9, rowNo].Value = ObjreferenceMLstNew[i].TotalAmountRcvd;
                        DataGridView2[10, rowNo].Value = ObjreferenceMLstNew[i].AmountPending;
                        DataGridView2.Rows[rowNo].DefaultCellStyle.BackColor = System.Drawing.Color.Pink;
                        // A bill that already has amounts allocated to this document is ticked.
                        // Each amount goes to the column given by its SrNo (1 to 8 map to columns
                        // 11 to 18).
                        for (int j = 0; j < ObjreferenceMLstNew[i].ItemDetail.Count; j++)
                        {
                            DataGridView2[10 + ObjreferenceMLstNew[i].ItemDetail[j].SrNo__R_SrNo, rowNo].Value = ObjreferenceMLstNew[i].ItemDetail[j].Amt__R_Amt;
                            DataGridView2[1, rowNo].Value = true;
                        }
                    }
                    blnGridChanged = true;
                    // The received amount is taken from column 11 of the last row after
                    // recalculation. If that cell is null, txtRecAmt keeps its old text.
                    AmiGridView.RcptPymtGridCalculate(ref DataGridView2);
                    if (DataGridView2[11, DataGridView2.Rows.Count - 1].Value != null)
                    {
                        txtRecAmt.Text = DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString();
                    }
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region KeyPress Validation
        /// <summary>
        /// Accepts digits and backspace (character 8) and rejects every other key by setting
        /// Handled. A '.' is allowed only while the text has none yet. For example, typing '.' into
        /// "12" is accepted, but typing '.' into "12.5" is rejected.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.') == true)
                {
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
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Fill_PrintPreview_CheckBox

        /// <summary>
        /// Reads the PrintPreview key in the PurchaseInvoiceNew section of the company INI, with
        /// "T" as the default. "T" ticks the box and "F" clears it; any other value leaves the box
        /// as it was.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string prn1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "PrintPreview", "T");
                if (prn1 == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (prn1 == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Combo
        /// <summary>
        /// Fills the group combo with "--ALL--" (value 0) first and then one entry per item group.
        /// Because of that first entry, group i sits at index i + 1. The group whose Id equals
        /// Program.oGlobal.ItemGroupP is selected, and a setting of 0 selects "--ALL--". If the
        /// list is empty, only "--ALL--" is added and nothing is selected.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                cmbGroup.Items.Clear();
                List<ItemGroup> ObjItemGrpL = new List<ItemGroup>();
                ObjItemGrpL = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));
                if (ObjItemGrpL.Count > 0)
                {
                    for (int i = 0; i < ObjItemGrpL.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(ObjItemGrpL[i].Name__IM_ItemName.ToString(), ObjItemGrpL[i].Id__IM_ItemId));
                        if (ObjItemGrpL[i].Id__IM_ItemId == Program.oGlobal.ItemGroupP)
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
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Grid
        /// <summary>
        /// Clears all rows and columns, rebuilds the layout named "PurchaseInvoiceNew", and hides
        /// row 0. If the layout creates no rows, Rows[0] throws and the catch reports it.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();

                dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
                dataGridView1.AllowUserToAddRows = false;
                AmiGridView.SetGridViewInvoice("PurchaseInvoiceNew", ref dataGridView1);
                blnGridChanged = true;
                dataGridView1.Rows[0].Visible = false;
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Duplicate_ItemEntry
        public void Duplicate_ItemEntry()
        {
            try
            {
                DialogResult dlgresult = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dlgresult == DialogResult.No)
                {
                    return;
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region SetAddItemNew
        /// <summary>
        /// Checks the entry boxes and asks about zero quantities, zero rates and duplicates. It
        /// then writes one item row, computes its amount, updates the total boxes and clears the
        /// entry boxes. Answering No to any question returns with focus on the box concerned, and
        /// nothing is written to the grid.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                if (alstItem.SelText == "")
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstItem.Focus();
                    return;
                }

                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";
                }

                if (txtRate.Text.ToString() == "")
                {
                    txtRate.Text = "0";
                }

                if (txtMeterQty.Text.ToString() == "")
                {
                    txtMeterQty.Text = "0";
                }

                // The zero check covers meters when the combo reads "MTRS" (in any letter case)
                // and pieces otherwise. The rate check that follows always runs.
                if (cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS")
                {
                    if (Convert.ToDouble(txtMeterQty.Text.ToString()) <= 0)
                    {
                        DialogResult dlgresult = MessageBox.Show("Do You want to allow Zero Meters ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dlgresult == DialogResult.No)
                        {
                            txtMeterQty.Focus();
                            return;
                        }
                    }
                }
                else
                {
                    if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                    {
                        DialogResult dlgresult = MessageBox.Show("Do You want to allow Zero Pcs ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dlgresult == DialogResult.No)
                        {
                            txtPcs.Focus();
                            return;
                        }
                    }
                }
                if (Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult dlgresult = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlgresult == DialogResult.No)
                    {
                        txtRate.Focus();
                        return;
                    }
                }
                int k = 1;
                string strt = "";
                int ct = dataGridView1.Rows.Count;
                // Row IntRow is skipped, so a row being edited is not counted as a duplicate of
                // itself.
                for (int i = 0; i < ct; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I" && i != IntRow)
                    {
                        if (dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString())
                        {
                            strt = "T";
                        }
                    }
                }

                if (strt.ToString() == "T")
                {
                    DialogResult dlgresult = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlgresult == DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
                    }
                }
                if (Flag == "N")
                {
                    // k starts at 1 and goes up once per item row. With 3 item rows k becomes 4,
                    // the new row is inserted at index 4, and its serial number is 4.
                    for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                    {
                        if (dataGridView1[10, i].Value.ToString() == "I")
                        {
                            k++;
                        }
                    }

                    dataGridView1.Rows.Insert(k, 1);
                }
                else
                {
                    // In edit mode the row at IntRow is overwritten in place, and its serial
                    // number becomes IntRow.
                    k = IntRow;
                }

                dataGridView1[0, k].Value = k;
                dataGridView1[1, k].Value = alstCustomer.SelId;
                dataGridView1[2, k].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, k].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, k].Value = alstItem.SelId;
                dataGridView1[5, k].Value = alstItem.SelText;
                dataGridView1[6, k].Value = alstDesign.SelId;
                dataGridView1[7, k].Value = alstDesign.SelText;
                dataGridView1[10, k].Value = "I";
                dataGridView1[11, k].Value = txtColour.Text;

                dataGridView1[23, k].Value = txtTrnasBaleNo.Text.ToString();
                dataGridView1[24, k].Value = txtItemRemarks.Text.ToString();

                dataGridView1[28, k].Value = txtPcs.Text.ToString();
                dataGridView1[29, k].Value = txtMeterQty.Text.ToString();
                // Only the exact text "PCS" gives rate type "P" and puts pieces into the stock
                // quantity. Any other text gives "M" and uses meters.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, k].Value = "P";
                }
                else
                {
                    dataGridView1[31, k].Value = "M";
                }

                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[32, k].Value = txtPcs.Text.ToString();
                }
                else
                {
                    dataGridView1[32, k].Value = txtMeterQty.Text.ToString();
                }
                // The invoice quantity column always gets pieces, in both modes.
                dataGridView1[33, k].Value = txtPcs.Text.ToString();
                dataGridView1[34, k].Value = Double.Parse(txtRate.Text.ToString());
                // Amount is quantity times rate, where the quantity is pieces or meters depending
                // on the mode. For example, 12.5 meters at a rate of 40 gives 500.
                double pcs = 0;
                if (cmbPCSMtrs.Text == "PCS")
                {
                    pcs = Convert.ToDouble(txtPcs.Text);
                    double rt = Convert.ToDouble(txtRate.Text);
                    double amt = pcs * rt;
                    dataGridView1[35, k].Value = amt.ToString();
                }
                else
                {
                    if (txtMeterQty.Text != null && txtMeterQty.Text.ToString() != "")
                    {
                        pcs = Convert.ToDouble(txtMeterQty.Text);
                    }
                    double rt = Convert.ToDouble(txtRate.Text);
                    double amt = pcs * rt;
                    dataGridView1[35, k].Value = amt.ToString();
                }

                dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.Rows.Count - 1];
                // Row k ends up as the current cell.
                dataGridView1.CurrentCell = dataGridView1[0, k];

                // The total boxes take the last grid row's pieces and amount, read the same way
                // Fillgv does.
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString();

                // Returns the form to add mode so that the next call inserts a new row.
                Flag = "N";
                btnAdd.Text = "&Add";
                Clear_GridTextBoxes();
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}
