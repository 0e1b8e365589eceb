// The members of the MAT purchase bill that no piece holds and its other pieces call (its state,
// constructor, Set_DataObject, Fillgv, AddColumns, fill_comboSales, Fill_ComboItemGrp,
// Fill_PrintPreview_CheckBox, KeyPressValidation, GetMaxNo_srno), as its sales twin
// frmInvoiceMATNew has them, on the purchase objects (Purchase, PurchaseDL) and with the grid
// columns its own Add and challan fill write.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ClassLibrary1;
using Weldano;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseMATNew : Form
    {
        /// <summary>
        /// InitializeComponent assigns a new Container to this before it creates any control.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Each catch block in these methods builds the same text here: form name, method name,
        /// error message and error source. It then shows that text in a message box and writes it
        /// to the exception log.
        /// </summary>
        private string LogMessage;
        public int IntRow = 0;
        public long GvId = 0;
        public long ItemId = 0;
        public int GrpId = 0;
        public string Flag = "N";
        public int SRFlag = 0;
        /// <summary>
        /// Set_DataObject stamps EntryDate only while this is "New", so a bill loaded for editing
        /// keeps its first entry date. ModifiedDate is rewritten on every call.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// AddColumns and Fillgv set this false before they touch the grid and true when they
        /// finish. An exception between the two leaves it false, because the catch blocks do not
        /// reset it.
        /// </summary>
        private bool blnGridChanged = false;
        /// <summary>
        /// Set_DataObject copies this unchanged into ChallanId__IM_ChallanIds. It starts empty.
        /// </summary>
        public string strChallanId = "";
        public string DirectFlag = "F";
        /// <summary>
        /// Set_DataObject appends each header value here, followed by " ,", and writes the whole
        /// string to the log once, after the last header field.
        /// </summary>
        public string MasterLogString = "";
        /// <summary>
        /// Set_DataObject resets this when it reaches the item rows and then appends every item row
        /// to it. The string is written after each row, so each write repeats the text of the rows
        /// before it.
        /// </summary>
        public string TransactionLogString = "";
        string UnitType = "";
        /// <summary>
        /// ObjInvoice is a single bill object that lives as long as the form. Each Set_DataObject
        /// call overwrites its header fields and empties and refills its item list. A field that a
        /// call skips, such as the bale count when its box is blank, keeps its earlier value.
        /// </summary>
        ABM6_Invoice.Defination.Purchase ObjInvoice = new ABM6_Invoice.Defination.Purchase();
        /// <summary>
        /// Field initializers run before the constructor body, so this data layer is built from
        /// Program.MyCmp2 and Program.oGlobal before InitializeComponent creates any control.
        /// </summary>
        ABM6_Invoice.DataLayer.PurchaseDL ObjPurchaseDL = new ABM6_Invoice.DataLayer.PurchaseDL(Program.MyCmp2, Program.oGlobal);
        ABM6_Challan.DataLayer.PChallanDL ObjChallanPDL = new ABM6_Challan.DataLayer.PChallanDL(Program.MyCmp2, Program.oGlobal);

        public frmPurchaseMATNew()
        {
            // The constructor only creates controls and does not build grid columns. AddColumns
            // must run before Fillgv, GetMaxNo_srno or Set_DataObject index grid cells.
            InitializeComponent();
        }

        /// <summary>
        /// Fills ObjInvoice in a fixed order: header fields from the controls, then
        /// SetChargesAndTotal, then the Cleared flag, then the item list rebuilt from grid rows.
        /// Without a supplier it warns and returns before changing anything. Any exception is shown
        /// and logged, and the method returns normally with ObjInvoice only partly filled.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                ABM6_Account.Account ObjAc1 = new ABM6_Account.Account();

                // When the check fails, the warning and focus are the only effects; ObjInvoice is
                // untouched.
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustomer.Focus();
                    return;
                }

                // Set Master Object Detail
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                // When nothing is selected, SelectedItem is null and the cast gives null. Reading
                // Value then throws, which ends in the catch below.
                AmisysItem items = (AmisysItem)cmbsales.SelectedItem;
                Int64 CC = items.Value;

                // The long goes through a string to an Int32. A value above Int32.MaxValue makes
                // Convert.ToInt32 throw an OverflowException.
                ObjInvoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(CC.ToString());
                ObjInvoice.CustomerId__IM_CustId = alstCustomer.SelId;
                MasterLogString = MasterLogString + "Customer Id :" + alstCustomer.SelId.ToString() + " ,";
                MasterLogString = MasterLogString + "Customer Name :" + alstCustomer.SelText.ToString() + " ,";
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // int.Parse throws on blank or non-digit text, for example "A12". The fields
                // assigned above stay set on ObjInvoice.
                ObjInvoice.InvNo__IM_InvNo = (int.Parse(txtInvNo.Text));
                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";
                ObjInvoice.CustRefNo__IM_CustRefNo = txtPurchaseInvNo.Text;
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                MasterLogString = MasterLogString + txtLrNo.Text.ToString() + " ,";
                // Only the exact text "Rate" gives 'R'. Any other text, including an empty box,
                // gives 'Q'.
                if (cmbComm.Text == "Rate")
                {
                    ObjInvoice.CommFlag__IM_CommFlag = Convert.ToChar("R");
                }
                else
                {
                    ObjInvoice.CommFlag__IM_CommFlag = Convert.ToChar("Q");
                }
                // Only the exact text "Cash Purchase" gives "Cash"; any other text, blank
                // included, gives "Credit".
                if (cmbCashCredit.Text == "Cash Purchase")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }
                ObjInvoice.ChallanId__IM_ChallanIds = strChallanId;
                // The supplier's full account record is read again here only to copy its printing
                // address onto the bill.
                ObjAc1 = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstCustomer.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = ObjAc1.AccDetails.PrintingAddress__AD_PrintingAddress;
                MasterLogString = MasterLogString + ObjInvoice.CustomerAdd__IM_CustAdd + " ,";
                // This check compares strings and is case-sensitive, so "new" would not count as a
                // new bill.
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                // .Date drops the time of day, so the bill date is stored at midnight. The challan
                // and LR dates below do the same.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";
                // alstHaste.SelId goes through a string to an Int32 in the same way as the account
                // id above.
                ObjInvoice.HasteId__IM_HasteId = Convert.ToInt32(alstHaste.SelId.ToString());
                ObjInvoice.HasteName = alstHaste.SelText.ToString();
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                MasterLogString = MasterLogString + txtBaleNo.Text.ToString() + " ,";
                // A blank box leaves the bale count from an earlier call in place. Convert.ToInt16
                // accepts only -32768 to 32767, so 40000 would throw.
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
                if (txtAgentComPer.Text != null)
                {
                    if (txtAgentComPer.Text.ToString() != "")
                    {
                        ObjInvoice.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(txtAgentComPer.Text.ToString());
                    }
                }
                // Payment days has no blank check, so an empty box throws a FormatException here.
                ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                MasterLogString = MasterLogString + txtTransport.Text.ToString() + " ,";
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                MasterLogString = MasterLogString + txtDeliveryAt.Text.ToString() + " ,";
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;
                ObjInvoice.OtherRef__IM_OtherRef = txtTempo.Text;
                ObjInvoice.Note1__IM_Note1 = txtMarketing.Text;
                ObjInvoice.Weight__IM_Weight = txtBaleWeight.Text;

                // This is the only point where the header log string is written.
                Program.oGlobal.objLog.WriteLog(MasterLogString);

                // Set Charge and Total
                SetChargesAndTotal();

                // This test runs after SetChargesAndTotal, so it compares the BillAmt left by that
                // call. For example, a bill of 1000 with 400 received gives "F", and 1000 with
                // 1000 received gives "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }
                //Set Invoice Item
                int Cout = ObjInvoice.InvoiceItemDetail.Count;
                // The loop walks backwards so each removal leaves the lower indices valid. With
                // three items it removes index 2, then 1, then 0.
                if (Cout > 0)
                {
                    for (int i = Cout - 1; i >= 0; i--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }
                }
                TransactionLogString = "frmPurchaseMATNew ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                ABM6_Invoice.Defination.PurchaseTransaction objInvoiceItem;
                // Item rows ("I" in column 10) hold: 1 bill or challan id, 4 item, 5 name, 6 serial,
                // 11 colour, 21 / 24 remarks, 22 second remark, 28 pieces, 29 metres, 30 challan
                // flag, 31 unit, 32 stock quantity, 33 quantity, 34 rate, 35 amount.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // The loop visits every row, hidden row 0 included. A null in column 10 throws
                    // here and stops the item rebuild; rows already added stay in the list.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        objInvoiceItem = new ABM6_Invoice.Defination.PurchaseTransaction();
                        objInvoiceItem.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[6, i].Value.ToString());
                        // A single space counts as a blank cell here and in the checks below. A
                        // null skips the assignment.
                        if (dataGridView1[1, i].Value != null && dataGridView1[1, i].Value.ToString() != " ")
                        {
                            objInvoiceItem.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                        }
                        // The item id in column 4, the unit in column 31 and the amount in column
                        // 35 have no blank check, so a null in any of them throws.
                        objInvoiceItem.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Item Id : " + dataGridView1[4, i].Value.ToString() + " ,";
                        objInvoiceItem.ItemName = dataGridView1[5, i].Value.ToString();
                        TransactionLogString = TransactionLogString + " Item Name : " + dataGridView1[5, i].Value.ToString() + " ,";
                        if (dataGridView1[11, i].Value != null)
                        {
                            objInvoiceItem.Desc1__IT_Desc1 = dataGridView1[11, i].Value.ToString();
                        }
                        if (dataGridView1[21, i].Value != null)
                        {
                            objInvoiceItem.Desc3__IT_Desc3 = dataGridView1[21, i].Value.ToString();
                        }
                        if (dataGridView1[22, i].Value != null)
                        {
                            objInvoiceItem.Remark2__IT_Remark2 = dataGridView1[22, i].Value.ToString();
                        }
                        if (dataGridView1[24, i].Value != null)
                        {
                            objInvoiceItem.Remark1__IT_Remark1 = dataGridView1[24, i].Value.ToString();
                        }
                        if (dataGridView1[28, i].Value != null && dataGridView1[28, i].Value.ToString() != " ")
                        {
                            objInvoiceItem.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        }
                        if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString() != " ")
                        {
                            objInvoiceItem.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                        }
                        // The log lines read columns 28, 33, 34 and 35 directly. A null there
                        // throws even when the guarded assignment above skipped that cell.
                        TransactionLogString = TransactionLogString + " PCS : " + dataGridView1[28, i].Value.ToString() + " ,";
                        if (dataGridView1[32, i].Value != null && dataGridView1[32, i].Value.ToString() != " ")
                        {
                            objInvoiceItem.StockQty__IT_StockQty = Convert.ToDouble(dataGridView1[32, i].Value.ToString());
                        }
                        if (dataGridView1[33, i].Value != null && dataGridView1[33, i].Value.ToString() != " ")
                        {
                            objInvoiceItem.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                        }
                        TransactionLogString = TransactionLogString + " Qty : " + dataGridView1[33, i].Value.ToString() + " ,";
                        if (dataGridView1[30, i].Value != null && dataGridView1[30, i].Value.ToString() != " ")
                        {
                            // Fillgv writes this cell as a double. A whole value such as 1.0
                            // prints as "1" and parses; 1.5 would make int.Parse throw.
                            objInvoiceItem.Flag__IT_Flag = int.Parse(dataGridView1[30, i].Value.ToString());
                        }
                        objInvoiceItem.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();
                        if (dataGridView1[34, i].Value != null && dataGridView1[34, i].Value.ToString() != " ")
                        {
                            objInvoiceItem.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                        }
                        TransactionLogString = TransactionLogString + " Rate : " + dataGridView1[34, i].Value.ToString() + " ,";
                        objInvoiceItem.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " SubTotal : " + dataGridView1[35, i].Value.ToString() + " ,";
                        // Each row is added only after all its columns are read, so a row that
                        // throws midway is never added.
                        ObjInvoice.InvoiceItemDetail.Add(objInvoiceItem);
                        TransactionLogString = TransactionLogString + " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception error)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + error.Message + " Source : " + error.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reads the saved lines of the bill with this Id and inserts them from row 1 down, below
        /// the hidden row 0. Nothing is cleared first, so any rows already after row 0 move down.
        /// The method is meant to follow AddColumns.
        /// </summary>
        public void Fillgv(Int64 Id)
        {
            try
            {
                List<ABM6_Invoice.Defination.PurchaseTransaction> list = new List<ABM6_Invoice.Defination.PurchaseTransaction>();
                list = ObjPurchaseDL.Read_TransactionNew(Id);
                // The flag stays false for the whole fill and is set back only after the grid
                // total is recalculated.
                blnGridChanged = false;
                for (int mCount = 0; mCount < list.Count; mCount++)
                {
                    // Saved lines go back into the columns Set_DataObject reads them from.
                    dataGridView1.Rows.Insert(mCount + 1, 1);
                    dataGridView1[0, mCount + 1].Value = (mCount + 1);
                    // Every line gets the bill's Id in column 1, and Set_DataObject later copies
                    // that column into each item's Id.
                    dataGridView1[1, mCount + 1].Value = Id;
                    dataGridView1[2, mCount + 1].Value = list[mCount].GroupNo;
                    dataGridView1[3, mCount + 1].Value = list[mCount].GrpName;
                    dataGridView1[4, mCount + 1].Value = list[mCount].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, mCount + 1].Value = list[mCount].ItemName.ToString();
                    dataGridView1[10, mCount + 1].Value = "I";
                    dataGridView1[6, mCount + 1].Value = list[mCount].SrNo__IT_SrNo;
                    dataGridView1[11, mCount + 1].Value = list[mCount].Desc1__IT_Desc1;
                    dataGridView1[21, mCount + 1].Value = list[mCount].Desc3__IT_Desc3;
                    dataGridView1[22, mCount + 1].Value = list[mCount].Remark2__IT_Remark2;
                    dataGridView1[24, mCount + 1].Value = list[mCount].Remark1__IT_Remark1;
                    dataGridView1[31, mCount + 1].Value = list[mCount].RateType__IT_RateType.ToString();
                    dataGridView1[33, mCount + 1].Value = System.Convert.ToDouble(list[mCount].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, mCount + 1].Value = System.Convert.ToDouble(list[mCount].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, mCount + 1].Value = System.Convert.ToDouble(list[mCount].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[30, mCount + 1].Value = System.Convert.ToDouble(list[mCount].Flag__IT_Flag.ToString());
                    dataGridView1[32, mCount + 1].Value = list[mCount].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, mCount + 1].Value = list[mCount].Rate__IT_Rate.ToString();
                    dataGridView1[35, mCount + 1].Value = list[mCount].SubTotal__IT_SubTotal.ToString();
                }
                // The grid is recalculated once, after all lines are in, rather than after each
                // line.
                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                blnGridChanged = true;
            }
            catch (Exception error)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + error.Message + " Source : " + error.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lets through only digits, backspace (0x08) and a first decimal point. With "12", a '.'
        /// is accepted; with "12.5", a second '.' is refused; letters and '-' are always refused.
        /// The test looks at the whole text, so a selected dot being typed over still blocks a new
        /// one. The box is passed by ref but only read.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 0x08)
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 0x08 && e.KeyChar != '.')
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception error)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + error.Message + " Source : " + error.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                // The value comes from the company INI file, section "PurchaseInvoiceNew", key
                // "PrintPreview", and defaults to "T" when missing.
                string i = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "PrintPreview", "T");
                // Any value other than "T" or "F", such as "Y", leaves the checkbox as it was.
                if (i == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (i == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception error)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + error.Message + " Source : " + error.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lists the purchase group's accounts, with each one's bill prefix, and selects the
        /// [Global] purchase account (the first one when it is not among them).
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                cmbsales.Items.Clear();
                long Id = Program.oGlobal.PurchaseAcc;
                int counter = 0;
                List<ABM6_Account.Account> oAList = new List<ABM6_Account.Account>();
                oAList = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpPurchase.ToString(), "", "", "");
                if (oAList.Count > 0)
                {
                    for (int i = 0; i < oAList.Count; i++)
                    {
                        // counter keeps the last index whose id matches and stays 0 when none
                        // match, which falls back to the first account.
                        if (Id == oAList[i].Id__AM_AccId)
                        {
                            counter = i;
                        }
                        cmbsales.Items.Add(new AmisysItem(oAList[i].Name__AM_AccName.ToString(), oAList[i].Id__AM_AccId, oAList[i].AccDetails.ContactPerson1__AD_CtPerson1, 0));
                    }
                    // Setting Text selects the first item with matching text. If two accounts show
                    // the same text, the earlier one wins even when counter points at the later
                    // one. An empty list leaves the combo empty, and Set_DataObject later fails on
                    // the null selection.
                    cmbsales.Text = cmbsales.Items[counter].ToString();
                }
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ABM6_Item.ItemGroup> ObjList = new List<ABM6_Item.ItemGroup>();
                ObjList = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                // The "--ALL--" entry takes index 0, so group i sits at index i + 1, which is why
                // the match below selects Items[i + 1].
                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));
                if (ObjList.Count > 0)
                {
                    for (int i = 0; i < ObjList.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(ObjList[i].Name__IM_ItemName.ToString(), ObjList[i].Id__IM_ItemId));
                        if (ObjList[i].Id__IM_ItemId == Program.oGlobal.ItemGroupP)
                        {
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }
                    }
                    // A setting of 0 selects "--ALL--". A nonzero setting that matches no group
                    // selects nothing here. An empty group list skips both steps, leaving only
                    // "--ALL--" unselected.
                    if (Program.oGlobal.ItemGroupP == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
                    }
                }
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void AddColumns()
        {
            try
            {
                blnGridChanged = false;
                // Rows are cleared before columns, and both are cleared before SetGridViewInvoice
                // rebuilds the layout, so no old line survives a call.
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
                // With AllowUserToAddRows off, the grid holds only rows that code adds. Row 0
                // below must therefore come from SetGridViewInvoice; with no rows, Rows[0] throws
                // and the catch reports it.
                dataGridView1.AllowUserToAddRows = false;
                AmiGridView.SetGridViewInvoice("PurchaseInvoiceNew", ref dataGridView1);
                blnGridChanged = true;
                // Row 0 is hidden, and item rows start at index 1.
                dataGridView1.Rows[0].Visible = false;
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>One more than the highest serial (column 6) of the item rows, 1 when none.</summary>
        public int GetMaxNo_srno()
        {
            try
            {
                int numRow = dataGridView1.Rows.Count;
                int SRNo = 1;

                for (int iCntr = 0; iCntr < numRow; iCntr++)
                {
                    // Only rows marked "I" count. A null flag is skipped here, unlike in
                    // Set_DataObject.
                    if (dataGridView1[10, iCntr].Value != null && dataGridView1[10, iCntr].Value.ToString() == "I")
                    {
                        int SerialNo = 0;
                        // A null serial counts as 0. Serials 1, 2 and 5 give 6, and an empty grid
                        // gives 1.
                        if (dataGridView1[6, iCntr].Value != null)
                            SerialNo = int.Parse(dataGridView1[6, iCntr].Value.ToString());
                        if (SRNo <= SerialNo)
                        {
                            SRNo = SerialNo + 1;
                        }
                    }
                }
                return SRNo;
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // A failure, such as serial text "x", returns 0. Callers can tell this apart from
                // a real result, which is always at least 1.
                return 0;
            }
        }
    }
}
