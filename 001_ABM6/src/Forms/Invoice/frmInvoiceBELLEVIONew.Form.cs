// The members of the sales bill frmInvoiceBELLEVIONew that its pieces use and none of them holds
// (its state, grid layout, combos, the customer and agent lists, the line add, the bill's lines
// read back into the grid and the object its save hands to InvoiceDL.Save_BELLEVIO), written as
// its twin frmInvoiceMDSNew has them, on the line columns its own Fill_Controls_From_GridView
// reads, as its purchase twin frmPurchaseBELLEVIONew writes them (the rate typed with its taxes
// kept in column 12, IT_ToatalRare3).
using ABM6_Invoice.Defination;
using Weldano;
using ClassLibrary1;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceBELLEVIONew
    {
        /// <summary>
        /// Decides what SetAddItemNew does with the line boxes. With "N" it inserts a new grid row;
        /// with any other value it overwrites the row in IntRow. SetAddItemNew puts it back to "N"
        /// after every successful add.
        /// </summary>
        public string Flag = "N";
        /// <summary>
        /// Set_DataObject stamps EntryDate only while this is "New". Fill_ControlsWithData disables
        /// the save button when it is "View".
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Held false while AddColumns and Fillgv rebuild or fill the grid, and set back to true
        /// once they finish.
        /// </summary>
        bool blnGridChanged = false;
        /// <summary>
        /// The challan ids the bill carries. Set_DataObject writes it to ChallanId, and
        /// Fill_ControlsWithData loads it from the saved bill so an edit saves the same ids again.
        /// </summary>
        public string strChallanId = "";
        public string DirectFlag = "F";
        public string EditDirectFlag = "F";
        public string EditLogString = "";
        /// <summary>
        /// Set_DataObject appends the header values to this text without clearing it first, so each
        /// call adds onto whatever earlier calls left.
        /// </summary>
        public string MasterLogString = "";
        /// <summary>
        /// Set_DataObject resets this before its item loop, so it holds only the lines of the
        /// latest call.
        /// </summary>
        public string TransactionLogString = "";
        /// <summary>
        /// The object Set_DataObject fills for the save. Fill_ControlsWithData replaces it with the
        /// bill it reads, so fields Set_DataObject never sets, such as the bill's Id, stay as read.
        /// </summary>
        ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        ABM6_Challan.Defination.Challan ObjOrder = new ABM6_Challan.Defination.Challan();
        public string stringKeyValue = "";
        private string LogMessage;
        /// <summary>
        /// Grid row that SetAddItemNew overwrites when Flag is not "N". Clear_GridTextBoxes sets it
        /// back to -1.
        /// </summary>
        public int IntRow = -1;
        public long GvId = 0;
        public long ItemId;

        public frmInvoiceBELLEVIONew()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Copies the header and every item row ("I" in column 10) into ObjInvoice for the save.
        /// False when no customer is picked or a value cannot be read.
        /// </summary>
        public bool Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                ABM6_Account.Account ACC = new ABM6_Account.Account();

                // The customer check comes first, so a missing customer returns false before
                // ObjInvoice is changed.
                if (alstcustomerNew.SelText == "")
                {
                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstcustomerNew.Focus();
                    return false;
                }

                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                ObjInvoice.CustomerId__IM_CustId = (int)alstcustomerNew.SelId;
                MasterLogString = MasterLogString + "Customer Id :" + alstcustomerNew.SelId.ToString() + " ,";
                MasterLogString = MasterLogString + "Customer Name :" + alstcustomerNew.SelText.ToString() + " ,";

                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // Int32.Parse throws on an empty or non-numeric bill number. The catch below then
                // shows the error and returns false.
                ObjInvoice.InvNo__IM_InvNo = Int32.Parse(txtInvNo.Text);
                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                MasterLogString = MasterLogString + txtLrNo.Text.ToString() + " ,";

                // Any other text, including an empty combo, is saved as "Credit".
                // Fill_ControlsWithData maps the two values back to "Cash Sale" and "Credit Sale".
                if (cmbCashCredit.Text == "Cash Sale")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }

                ObjInvoice.ChallanId__IM_ChallanIds = strChallanId;

                // The account is read again here only for its printing address.
                ACC = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstcustomerNew.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = ACC.AccDetails.PrintingAddress__AD_PrintingAddress;

                // On an edit the entry date read by Fill_ControlsWithData is kept, and only the
                // modified date moves.
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";

                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                // An empty bales box leaves the previous NoOfBale in place. Convert.ToInt16 throws
                // past 32767, which makes the call return false.
                if (txtNoOfBales.Text.ToString() != "")
                {
                    ObjInvoice.NoOFBale__IM_NoOfBale = Convert.ToInt16(txtNoOfBales.Text.ToString());
                }

                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;

                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                MasterLogString = MasterLogString + alstAgent.SelId.ToString() + " ,";

                // An empty payment-days box leaves PymtDays as it was.
                if (txtpymtdays.Text != null && txtpymtdays.Text.ToString() != "")
                {
                    ObjInvoice.PymtDays__IM_PymtDays = Int32.Parse(txtpymtdays.Text.ToString());
                }

                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";

                // A combo with no selection has a null SelectedValue, so ToString throws here and
                // the method returns false.
                ObjInvoice.TaxTypeId__IM_TaxTypeId = Int32.Parse(cmbtaxtype.SelectedValue.ToString());
                ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = Int32.Parse(cmbInvType.SelectedValue.ToString());
                ObjInvoice.SalesAccId__IM_SalesAccId = Int32.Parse(cmbSales.SelectedValue.ToString());
                // Each tax account is set only when its combo shows text; otherwise the value
                // already in ObjInvoice stays.
                if (cmbTax1.Text != null && cmbTax1.Text.ToString() != "")
                {
                    ObjInvoice.Tax1AccId__IM_Tax1AccId = Int32.Parse(cmbTax1.SelectedValue.ToString());
                }
                if (cmbTax2.Text != null && cmbTax2.Text.ToString() != "")
                {
                    ObjInvoice.Tax2AccId__IM_Tax2AccId = Int32.Parse(cmbTax2.SelectedValue.ToString());
                }

                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;
                Program.oGlobal.objLog.WriteLog(MasterLogString);

                // Runs after every header field is set and before Cleared is decided, because
                // Cleared compares BillAmt with ReceivedAmount.
                SetChargesAndTotal();

                // The bill counts as cleared only when the received amount covers it. For example,
                // bill 1000 with 400 received gives "F", while 1000 received gives "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }

                // The lines are built afresh on every call.
                for (int i = ObjInvoice.InvoiceItemDetail.Count - 1; i >= 0; i--)
                {
                    // Removing from the last index down keeps the remaining indexes valid while
                    // the list shrinks.
                    ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                }

                TransactionLogString = "frmInvoiceBELLEVIONew ~ Set_DataObject Set Transaction Data   Start. ";
                // Every row is checked, the hidden row 0 included. A row whose column 10 is null
                // throws on ToString, and the whole call returns false.
                for (int j = 0; j < dataGridView1.Rows.Count; j++)
                {
                    if (dataGridView1[10, j].Value.ToString() == "I")
                    {
                        InvoiceTransaction item = new InvoiceTransaction();
                        // Column 0 holds the number Fill_SrNo wrote, which is the row index, so
                        // the first line is 1.
                        item.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, j].Value.ToString());
                        // Lines added by SetAddItemNew carry 0 here, and lines loaded by Fillgv
                        // carry the bill Id.
                        item.Id__IT_Id = Convert.ToInt64(dataGridView1[1, j].Value.ToString());
                        item.Desc1__IT_Desc1 = dataGridView1[3, j].Value.ToString();
                        item.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, j].Value.ToString());
                        item.ItemName = dataGridView1[5, j].Value.ToString();
                        TransactionLogString = TransactionLogString + " Item Id : " + dataGridView1[4, j].Value.ToString() + " ,";
                        // Numeric columns are checked for null and empty first; a skipped value
                        // keeps the InvoiceTransaction default.
                        if ((dataGridView1[9, j].Value != null) && (dataGridView1[9, j].Value.ToString() != ""))
                        {
                            item.MRP__IT_MRP = Convert.ToDouble(dataGridView1[9, j].Value.ToString());
                        }
                        // These text columns have no check. A null cell throws, so SetAddItemNew
                        // and Fillgv fill all four for every line.
                        item.Remark1__IT_Remark1 = dataGridView1[13, j].Value.ToString();
                        item.Remark2__IT_Remark2 = dataGridView1[7, j].Value.ToString();
                        item.Remark3__IT_Remark3 = dataGridView1[24, j].Value.ToString();
                        item.Desc2__IT_Desc2 = dataGridView1[8, j].Value.ToString();
                        // Column 12 is the rate typed with its taxes, which SetAddItemNew takes
                        // from txtRateNetAmt.
                        if ((dataGridView1[12, j].Value != null) && (dataGridView1[12, j].Value.ToString() != ""))
                        {
                            item.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(dataGridView1[12, j].Value.ToString());
                        }
                        if ((dataGridView1[14, j].Value != null) && (dataGridView1[14, j].Value.ToString() != ""))
                        {
                            item.PTR__IT_PTR = Convert.ToDouble(dataGridView1[14, j].Value.ToString());
                        }
                        if ((dataGridView1[15, j].Value != null) && (dataGridView1[15, j].Value.ToString() != ""))
                        {
                            item.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(dataGridView1[15, j].Value.ToString());
                        }
                        if ((dataGridView1[16, j].Value != null) && (dataGridView1[16, j].Value.ToString() != ""))
                        {
                            item.VatPer__IT_VatPer = Convert.ToDouble(dataGridView1[16, j].Value.ToString());
                        }
                        if ((dataGridView1[17, j].Value != null) && (dataGridView1[17, j].Value.ToString() != ""))
                        {
                            item.VatAmt__IT_VatAmt = Convert.ToDouble(dataGridView1[17, j].Value.ToString());
                        }
                        if ((dataGridView1[18, j].Value != null) && (dataGridView1[18, j].Value.ToString() != ""))
                        {
                            item.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(dataGridView1[18, j].Value.ToString());
                        }
                        if ((dataGridView1[19, j].Value != null) && (dataGridView1[19, j].Value.ToString() != ""))
                        {
                            item.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(dataGridView1[19, j].Value.ToString());
                        }
                        if ((dataGridView1[20, j].Value != null) && (dataGridView1[20, j].Value.ToString() != ""))
                        {
                            item.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(dataGridView1[20, j].Value.ToString());
                        }
                        if ((dataGridView1[21, j].Value != null) && (dataGridView1[21, j].Value.ToString() != ""))
                        {
                            item.DiscPer__IT_DisPer = Convert.ToDouble(dataGridView1[21, j].Value.ToString());
                        }
                        if ((dataGridView1[22, j].Value != null) && (dataGridView1[22, j].Value.ToString() != ""))
                        {
                            item.DisAmt__IT_DisAmt = Convert.ToDouble(dataGridView1[22, j].Value.ToString());
                        }
                        if ((dataGridView1[28, j].Value != null) && (dataGridView1[28, j].Value.ToString() != ""))
                        {
                            // One quantity feeds three fields. For example, 5 in column 28 gives
                            // Pcs, InvQty and StockQty all equal to 5; column 33 is not read.
                            item.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, j].Value.ToString());
                            item.InvQty__IT_InvQty = item.Pcs__IT_Pcs;
                            item.StockQty__IT_StockQty = item.Pcs__IT_Pcs;
                        }
                        if ((dataGridView1[32, j].Value != null) && (dataGridView1[32, j].Value.ToString() != ""))
                        {
                            item.FreeQty__IT_FreeQty = Convert.ToDouble(dataGridView1[32, j].Value.ToString());
                        }
                        // Column 31 carries the rate type; SetAddItemNew always writes "P".
                        item.RateType__IT_RateType = dataGridView1[31, j].Value.ToString();
                        if ((dataGridView1[34, j].Value != null) && (dataGridView1[34, j].Value.ToString() != ""))
                        {
                            item.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, j].Value.ToString());
                        }
                        item.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, j].Value.ToString());
                        TransactionLogString = TransactionLogString + " SubTotal : " + dataGridView1[35, j].Value.ToString() + " ,";
                        ObjInvoice.InvoiceItemDetail.Add(item);
                    }
                }
                // The item log is written only after every line has converted, so a failed line
                // leaves no item log for this call.
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
                return true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }

        /// <summary>
        /// Reloads the saved lines of bill Id below the hidden first row, on the columns
        /// SetAddItemNew writes.
        /// </summary>
        public void Fillgv(long Id)
        {
            try
            {
                // Each returned transaction becomes one grid line, in the order of the list.
                List<InvoiceTransaction> list = Program.ObjInvoiceDL.Read_TransactionNew_BELLEVIO(Id, 0);
                blnGridChanged = false;
                for (int i = 0; i < list.Count; i++)
                {
                    // Inserting at i + 1 keeps the hidden row 0 first. Rows already in the grid
                    // are not removed; the loaded lines go in ahead of them.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    // The first line gets 1, matching what Fill_SrNo would write for row 1.
                    dataGridView1[0, i + 1].Value = i + 1;
                    // Column 1 gets the bill Id, which Set_DataObject later reads back into each
                    // line's Id.
                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = list[i].GroupNo;
                    dataGridView1[3, i + 1].Value = list[i].Desc1__IT_Desc1;
                    dataGridView1[4, i + 1].Value = list[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = list[i].ItemName.ToString();
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[9, i + 1].Value = list[i].MRP__IT_MRP;
                    dataGridView1[13, i + 1].Value = list[i].Remark1__IT_Remark1.ToString();
                    dataGridView1[7, i + 1].Value = list[i].Remark2__IT_Remark2.ToString();
                    dataGridView1[24, i + 1].Value = list[i].Remark3__IT_Remark3.ToString();
                    dataGridView1[8, i + 1].Value = list[i].Desc2__IT_Desc2;
                    // Pcs goes into both column 11 and column 28, as SetAddItemNew writes txtPcs
                    // into both.
                    dataGridView1[11, i + 1].Value = list[i].Pcs__IT_Pcs;
                    dataGridView1[12, i + 1].Value = list[i].ToatalRare3__IT_ToatalRare3;
                    dataGridView1[14, i + 1].Value = list[i].PTR__IT_PTR;
                    dataGridView1[15, i + 1].Value = list[i].ToatalRare1__IT_ToatalRare1;
                    dataGridView1[16, i + 1].Value = list[i].VatPer__IT_VatPer;
                    dataGridView1[17, i + 1].Value = list[i].VatAmt__IT_VatAmt;
                    dataGridView1[18, i + 1].Value = list[i].AddTaxPer__IT_AddTaxPer;
                    dataGridView1[19, i + 1].Value = list[i].AddtaxAmt__IT_AddtaxAmt;
                    dataGridView1[20, i + 1].Value = list[i].ToatalRare2__IT_ToatalRare2;
                    dataGridView1[21, i + 1].Value = list[i].DiscPer__IT_DisPer;
                    dataGridView1[22, i + 1].Value = list[i].DisAmt__IT_DisAmt;
                    dataGridView1[28, i + 1].Value = list[i].Pcs__IT_Pcs;
                    dataGridView1[31, i + 1].Value = list[i].RateType__IT_RateType.ToString();
                    dataGridView1[32, i + 1].Value = list[i].FreeQty__IT_FreeQty;
                    dataGridView1[33, i + 1].Value = list[i].InvQty__IT_InvQty;
                    dataGridView1[34, i + 1].Value = list[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = list[i].SubTotal__IT_SubTotal.ToString();
                }
                // The grid is recalculated once after all lines are in, rather than once per row.
                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lets through digits and Backspace, and a decimal point only while the box has none yet.
        /// For example, "12" accepts "." but "12.5" rejects a second ".". Letters and a minus sign
        /// are always rejected. Only typed characters pass through here.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != (char)Keys.Back)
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != (char)Keys.Back && e.KeyChar != '.')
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The customer picked fills its agent, transport, city, credit days and closing balance,
        /// and warns when the balance is over its credit limit.
        /// </summary>
        private void alstcustomerNew_SelIndexChanged()
        {
            try
            {
                Int64 CACCId = alstcustomerNew.SelId;
                DataTable dt = new DataTable();
                // A SelId of 0 or below leaves every field as it is.
                if (CACCId > 0)
                {
                    // Only the first row of the table is used. An empty table throws on Rows[0],
                    // and the catch shows the error.
                    Program.ObjAccountDL.ReadAccountNew_DataTable(CACCId, ref dt);

                    // A database null reads as empty text, so Int32.Parse throws here and the
                    // fields after it are not filled.
                    alstAgent.SelId = Int32.Parse(dt.Rows[0]["AD_AgentId1"].ToString());
                    // A database null comes back as DBNull, not null, so this check passes and the
                    // box gets DBNull's empty text.
                    if (dt.Rows[0]["SubAgent"] != null)
                    {
                        alstAgent.SelText = dt.Rows[0]["SubAgent"].ToString();
                    }
                    if (dt.Rows[0]["AD_Transport"] != null)
                    {
                        txtTransport.Text = dt.Rows[0]["AD_Transport"].ToString();
                    }
                    if (dt.Rows[0]["AD_City"] != null)
                    {
                        txtCity.Text = dt.Rows[0]["AD_City"].ToString();
                    }
                    txtpymtdays.Text = dt.Rows[0]["AD_CreditDays"].ToString();

                    // The closing balance is shown with its sign text after it, for example "62000
                    // Dr".
                    double db = double.Parse(dt.Rows[0]["AM_Closing"].ToString());
                    txtCustClosing.Text = db.ToString() + " " + dt.Rows[0]["AM_ClosingSign"].ToString();

                    double dblCreditLimit = double.Parse(dt.Rows[0]["AD_CreditLimit"].ToString());
                    // Warns only when a limit is set, the balance is above it, and the trimmed
                    // sign does not start with "C" in any case. For example, limit 50000 with
                    // 62000 "Dr" warns, 62000 "Cr" does not, and a limit of 0 never warns.
                    if (dblCreditLimit > 0 && db > dblCreditLimit && !dt.Rows[0]["AM_ClosingSign"].ToString().Trim().ToUpper().StartsWith("C"))
                    {
                        string messageBoxText = "Credit Limit exceeds...!!!" + Environment.NewLine + "Credit Limit : " + dblCreditLimit + " " + Environment.NewLine + "Outstanding Amount : " + db + " ";
                        // The warning does not block anything; the customer stays selected.
                        MessageBox.Show(messageBoxText, "Message", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstAgent_ShowList()
        {
            try
            {
                // The popup is placed at a fixed offset from the gbWork group box, so it follows
                // that box if it moves.
                alstAgent.X_Axis = this.gbWork.Location.X + ((int)650);
                alstAgent.Y_Axis = this.gbWork.Location.Y + ((int)68);
                alstAgent.W_Width = 300;
                alstAgent.H_Height = 350;
                // The agent list is read again from the account data every time the list is shown.
                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpAgent.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ABM6_Item.ItemGroup> objGrp = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                // Entry 0 is always "--ALL--" with id 0, so each group sits one place after its
                // index in objGrp.
                cmbGroup.Items.Add(new Weldano.AmisysItem("--ALL--", 0));
                if (objGrp.Count > 0)
                {
                    for (int i = 0; i < objGrp.Count; i++)
                    {
                        cmbGroup.Items.Add(new Weldano.AmisysItem(objGrp[i].Name__IM_ItemName.ToString(), objGrp[i].Id__IM_ItemId));
                        if (objGrp[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            // Uses i + 1 because of the "--ALL--" entry at index 0.
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }
                    }
                    // An ItemGroup of 0 selects "--ALL--". When there are no groups at all, this
                    // block is skipped and no text is set.
                    if (Program.oGlobal.ItemGroup == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the grid from the layout SalesInvoiceNew (the section its column reorder writes);
        /// its first row is hidden, so item lines start at row 1.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                blnGridChanged = false;
                // Clears both rows and columns, so every line in the grid is lost.
                // Fill_ControlsWithData's lines have to be loaded after this.
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // With the extra new-row off, Rows.Count holds only real rows. SetAddItemNew
                // relies on this to read the last row.
                dataGridView1.AllowUserToAddRows = false;
                AmiGridView.SetGridViewInvoice("SalesInvoiceNew", ref dataGridView1);
                blnGridChanged = true;
                // Row 0 must exist after the layout is applied; if it does not, Rows[0] throws and
                // the catch reports it.
                dataGridView1.Rows[0].Visible = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Adds the line boxes as a new line after the last item line (or over the line being
        /// edited): quantity and the rate typed with its taxes must be above 0. Its amount is the
        /// net of taxes and discount, its rate that amount per piece.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                if (alstItem.SelId == 0)
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstItem.Focus();
                    return;
                }
                if (txtPcs.Text.ToString() == "" || txtPcs.Text == ".")
                {
                    txtPcs.Text = "0";
                }
                if (txtRateNetAmt.Text.ToString() == "" || txtRateNetAmt.Text == ".")
                {
                    txtRateNetAmt.Text = "0";
                }
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                {
                    MessageBox.Show("Add Qty ", " ", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPcs.Focus();
                    return;
                }
                if (Convert.ToDouble(txtRateNetAmt.Text.ToString()) <= 0)
                {
                    MessageBox.Show("Add Rate ", " ", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtRateNetAmt.Focus();
                    return;
                }

                // With no item lines yet, the new line goes in at row 1, right after the hidden
                // row.
                int intRow1 = 1;
                if (Flag == "N")
                {
                    // Finds the last item row. For example, with items in rows 1 and 2 and another
                    // row at 3, intRow1 becomes 3 and the line goes in after row 2, ahead of that
                    // row.
                    for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                    {
                        if (dataGridView1[10, i].Value.ToString() == "I")
                        {
                            intRow1 = i + 1;
                        }
                    }
                    dataGridView1.Rows.Insert(intRow1, 1);
                }
                else
                {
                    // IntRow is -1 after Clear_GridTextBoxes, so an edit needs IntRow set first;
                    // otherwise the cell access throws and the catch reports it.
                    intRow1 = IntRow;
                }

                // Column 1 is set to 0 for edited lines too, replacing the bill Id that Fillgv put
                // there.
                dataGridView1[1, intRow1].Value = 0;
                dataGridView1[3, intRow1].Value = txtBarCode.Text.ToString();
                dataGridView1[4, intRow1].Value = alstItem.SelId;
                dataGridView1[5, intRow1].Value = alstItem.SelText;
                dataGridView1[6, intRow1].Value = txtSrNo.Text;
                dataGridView1[7, intRow1].Value = txtGodown.Text;
                dataGridView1[8, intRow1].Value = txtIPacking.Text;
                dataGridView1[9, intRow1].Value = cmbMRP.Text;
                dataGridView1[10, intRow1].Value = "I";
                dataGridView1[11, intRow1].Value = txtPcs.Text.ToString();
                dataGridView1[13, intRow1].Value = txtColor.Text;
                // The rate typed with its taxes goes into column 12, and the plain rate (txtRate)
                // into column 14, which Set_DataObject reads as PTR.
                dataGridView1[12, intRow1].Value = txtRateNetAmt.Text;
                dataGridView1[14, intRow1].Value = txtRate.Text;
                dataGridView1[24, intRow1].Value = txtOffer.Text;
                dataGridView1[32, intRow1].Value = txtfreeqty.Text;
                dataGridView1[33, intRow1].Value = txtPcs.Text.ToString();
                dataGridView1[15, intRow1].Value = txtTotal1.Text;
                dataGridView1[21, intRow1].Value = txtDiscper.Text;
                dataGridView1[22, intRow1].Value = txtDiscAmt.Text;
                dataGridView1[20, intRow1].Value = txtNetAmt.Text;
                dataGridView1[16, intRow1].Value = txtVatPer.Text;
                dataGridView1[17, intRow1].Value = txtVatAmt.Text;
                dataGridView1[18, intRow1].Value = txtAddTaxper.Text;
                dataGridView1[19, intRow1].Value = txtAddTaxAmt.Text;
                // Marks in pink the cells filled from the entry boxes the user types.
                dataGridView1[9, intRow1].Style.BackColor = Color.LightPink;
                dataGridView1[11, intRow1].Style.BackColor = Color.LightPink;
                dataGridView1[12, intRow1].Style.BackColor = Color.LightPink;
                dataGridView1[21, intRow1].Style.BackColor = Color.LightPink;
                dataGridView1[16, intRow1].Style.BackColor = Color.LightPink;
                dataGridView1[18, intRow1].Style.BackColor = Color.LightPink;
                dataGridView1[31, intRow1].Value = "P";

                double netAt = 0, qty = 0;
                if (txtNetAt.Text != "") { netAt = Convert.ToDouble(txtNetAt.Text.ToString()); }
                if (txtPcs.Text != "") { qty = Convert.ToDouble(txtPcs.Text.ToString()); }
                // Rate per piece is the net amount divided by the quantity, rounded to 2 places.
                // For example, 1180 over 3 pieces gives 393.33. The quantity is above 0 by the
                // check above, and an empty net box gives a rate of 0.
                double dblRate = Math.Round(netAt / qty, 2);

                dataGridView1[28, intRow1].Value = txtPcs.Text.ToString();
                dataGridView1[34, intRow1].Value = dblRate.ToString();
                // Set_DataObject parses this column without an empty check, so an empty txtNetAt
                // here makes the save fail.
                dataGridView1[35, intRow1].Value = txtNetAt.Text;

                dataGridView1.CurrentCell = dataGridView1[0, intRow1];

                // These read the grid's last row, not intRow1. That is the line just added only
                // when no other row sits below the item lines.
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString();

                // Renumbers before Clear_GridTextBoxes, which also resets IntRow to -1 for the
                // next add.
                Fill_SrNo();
                Flag = "N";
                Clear_GridTextBoxes();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets each item line's number to its row index, so with the hidden row 0 the lines run 1,
        /// 2, 3. A non-item row between lines leaves a gap. With no try block here, an exception
        /// goes to the caller's handler.
        /// </summary>
        public void Fill_SrNo()
        {
            for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
            {
                if (dataGridView1[10, i].Value.ToString() == "I")
                {
                    dataGridView1[0, i].Value = i;
                }
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                SetAddItemNew();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Clear_GridTextBoxes()
        {
            try
            {
                IntRow = -1;
                txtPcs.Text = "";
                alstItem.SelId = 0; alstItem.SelText = "";
                // The rate box is reset to "0" rather than emptied, unlike the other line boxes.
                txtRateNetAmt.Text = "0";
                txtIPacking.Text = "";
                txtGodown.Text = "";
                txtColor.Text = "";
                txtSrNo.Text = "";
                txtfreeqty.Text = "";
                cmbMRP.Text = "";
                txtDiscper.Text = "";
                txtDiscAmt.Text = "";
                txtBarCode.Text = "";
                txtVatPer.Text = "";
                txtVatAmt.Text = "";
                txtAddTaxAmt.Text = "";
                txtAddTaxper.Text = "";
                txtOffer.Text = "";
                // The focus target comes from the company INI file, section SalesInvoiceNew, with
                // "G" as the default. "B" focuses the barcode box, "I" the item list, and any
                // other value the group combo.
                string strFocus = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "FocusFlag", "G");
                if (strFocus == "B")
                {
                    txtBarCode.Focus();
                }
                else if (strFocus == "I")
                {
                    alstItem.Focus();
                }
                else
                {
                    cmbGroup.Focus();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>Reads bill Id back into the screen, its lines into the grid.</summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                // ObjInvoice is replaced with the bill read here, so a later Set_DataObject starts
                // from this bill's values.
                ObjInvoice = Program.ObjInvoiceDL.Read_Invoice_BELLEVIO(Id, "I");

                txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();
                alstcustomerNew.SelText = ObjInvoice.CustName.ToString();
                // The customer id is passed through its text and parsed back as int.
                alstcustomerNew.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                dtpDate.Value = ObjInvoice.Date__IM_Date;

                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Sale";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Sale";
                }
                // Kept so a save of this bill writes the same challan ids back.
                strChallanId = ObjInvoice.ChallanId__IM_ChallanIds;

                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();

                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                // The combos pick the stored ids; a value not in a combo's list leaves no
                // selection, and Set_DataObject then fails on it.
                cmbtaxtype.SelectedValue = ObjInvoice.TaxTypeId__IM_TaxTypeId;
                cmbInvType.SelectedValue = ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId;
                cmbSales.SelectedValue = ObjInvoice.SalesAccId__IM_SalesAccId;
                cmbTax1.SelectedValue = ObjInvoice.Tax1AccId__IM_Tax1AccId;
                cmbTax2.SelectedValue = ObjInvoice.Tax2AccId__IM_Tax2AccId;

                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                txtNoOfBales.Text = ObjInvoice.NoOFBale__IM_NoOfBale.ToString();
                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ObjInvoice.LRDate__IM_LRDate;

                // Fillgv needs the grid laid out by AddColumns with its hidden row 0, and it does
                // not remove rows already there. The lines are loaded before
                // FillSetChargesAndTotal runs.
                Fillgv(Id);
                FillSetChargesAndTotal();
                blnGridChanged = true;

                // The received box is shown only for a bill with some amount received.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                }

                // The total box shows the stored bill amount, set after the grid and charges are
                // filled.
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();

                // View mode only disables saving; the screen is otherwise filled as for an edit.
                if (SaveFlag == "View")
                {
                    btnSave.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Clear_Controls()
        {
            try
            {
                // The explicit resets after ClearFormControls set values that call does not, such
                // as the bale count of "1" below.
                AmiTheme.ClearFormControls(this);
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                alstcustomerNew.SelId = 0;
                alstcustomerNew.SelText = "";
                txtChallanNo.Text = "";
                txtBaleNo.Text = "";
                txtRemarks.Text = "";
                txtTransport.Text = "";
                txtDeliveryAt.Text = "";
                txtLrNo.Text = "";
                txtNoOfBales.Text = "1";
                txtCity.Text = "";

                // The unit combo is rebuilt with PCS and MTRS, and PCS is selected. The grid is
                // not touched here.
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");
                cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void fill_comboRateList()
        {
            try
            {
                cmbratelist.Items.Clear();
                List<ABM6_Account.Account> ls = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.RateListAcc.ToString(), "", "", "");
                // Entry 0 is always the "------" placeholder with id 0, and it stays selected
                // after the accounts of the rate-list group are added.
                cmbratelist.Items.Add(new AmisysItem("------", 0));
                for (int i = 0; i < ls.Count; i++)
                {
                    cmbratelist.Items.Add(new AmisysItem(ls[i].Name__AM_AccName.ToString(), ls[i].Id__AM_AccId));
                }
                cmbratelist.Text = cmbratelist.Items[0].ToString();
            }
            catch (Exception error)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + error.Message + " Source : " + error.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
