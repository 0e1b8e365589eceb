/*
 * Windows Forms invoice entry form that moves data between its header controls, an item grid and
 * the ABM6_Invoice.Defination.Invoice object held in ObjInvoice. Fillgv loads saved invoice lines
 * into the grid, and Fill_DirectData_FromChallan fills both the header and the grid from challan
 * data looked up by id. Both fill methods insert rows starting at grid index 1 and then pass the
 * grid to Weldano.AmiGridView.InvoiceGridCalculate. Set_DataObject goes the other way: it copies
 * the header controls into ObjInvoice, rebuilds InvoiceItemDetail from grid rows marked "I" in
 * column 10, and logs and rethrows any failure. The grid column numbers are shared by all three
 * methods, so moving a column means changing each of them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using ABM6_Reports.Defination;
using Weldano;
using ABM6_Invoice;
using ABM6_Invoice.Defination;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceRSHNew : Form
    {
        public string Flag = "N";
        public string SFlag = "F";
        /// <summary>
        /// Set_DataObject compares SaveFlag with "New" to decide whether to stamp EntryDate; any
        /// other value keeps the entry date already on ObjInvoice and only refreshes ModifiedDate.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Set false while Fillgv and Fill_DirectData_FromChallan write rows and true once they
        /// finish, so code that reads it can tell a bulk load apart from later edits.
        /// </summary>
        bool blnGridChanged = false;
        /// <summary>
        /// Copied unchanged into ObjInvoice.ChallanId__IM_ChallanIds by Set_DataObject.
        /// </summary>
        public string strChallanId = "";
        public string DirectFlag = "F";
        public int SelectedChallanNo = 0;
        /// <summary>
        /// Passed as the second argument to InvoiceGridCalculate in Fillgv, while
        /// Fill_DirectData_FromChallan always passes "F".
        /// </summary>
        public string EditDirectFlag = "F";
        /// <summary>
        /// Appended to with a comma-separated trace of header values in Set_DataObject, then
        /// written to the log in one call.
        /// </summary>
        public string MasterLogString = "";
        public string TransactionLogString = "";
        private string LogMessage;
        ABM6_Account.baseAccount ObjAccount = new ABM6_Account.baseAccount();
        /// <summary>
        /// The single invoice object that Set_DataObject fills in place; its item list is emptied
        /// and rebuilt on each call, while header fields that a call skips keep earlier values.
        /// </summary>
        ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        public string stringKeyValue = "";
        public int IntRow;
        public long GvId;
        public int GrpId;
        public int DesginId;
        public string[] itemType;
        ABM6_Challan.Defination.Challan ObjOrder = new ABM6_Challan.Defination.Challan();
        public string[] ReportNameInvoice;
        public frmInvoiceRSHNew()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Copies the form into ObjInvoice in a fixed order: it checks the customer, sets header
        /// fields, calls SetChargesAndTotal, derives the cleared flag, then replaces the item lines
        /// from the grid. A blank customer shows a warning and returns before anything is written.
        /// Non-numeric text in txtInvNo or txtpymtdays makes int.Parse throw, which reaches the
        /// catch and is rethrown.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                ABM6_Account.Account obj = new ABM6_Account.Account();
                if (alstcustomerNew.SelText == "")
                {
                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstcustomerNew.Focus();
                    return;
                }
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                // The selected sales item is cast to Weldano.AmisysItem, so nothing selected or an
                // item of another type throws here before any header field is set.
                var item = (Weldano.AmisysItem)this.cmbSales.SelectedItem;
                long val = item.Value;
                ObjInvoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(val.ToString());
                ObjInvoice.CustomerId__IM_CustId = this.alstcustomerNew.SelId;
                MasterLogString += "Customer Id :" + this.alstcustomerNew.SelId.ToString() + " ,";
                MasterLogString += "Customer Name :" + this.alstcustomerNew.SelText.ToString() + " ,";
                ObjInvoice.Suffix__IM_Suffix = this.txtSuffix.Text.ToString();
                ObjInvoice.Prefix__IM_Prefix = this.txtPrefix.Text;
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";

                ObjInvoice.InvoiceNumber__IM_InvoiceNo = this.txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";
                ObjInvoice.ChallanId__IM_ChallanIds = strChallanId.ToString();
                ObjInvoice.ChallanNo__IM_ChallanNo = this.txtChallanNo.Text;
                MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";
                // The challan date is stored only when a challan number is present; a blank number
                // leaves ChallanDate as it already was on ObjInvoice. The LR date below follows
                // the same rule.
                if (ObjInvoice.ChallanNo__IM_ChallanNo.ToString().Trim() != "")
                {
                    // Taking the date part drops the time part.
                    ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                    MasterLogString = MasterLogString + ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";
                }
                ObjInvoice.LRNo__IM_LRNo = this.txtLrNo.Text;
                if (ObjInvoice.LRNo__IM_LRNo.ToString().Trim() != "")
                {
                    ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                }
                MasterLogString = MasterLogString + txtLrNo.Text.ToString() + " ,";

                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                // Only the exact text "Rate" gives 'R'; every other text, blank included, gives
                // 'Q'.
                if (this.cmbComm.Text == "Rate")
                {
                    ObjInvoice.CommFlag__IM_CommFlag = 'R';
                }
                else
                {
                    ObjInvoice.CommFlag__IM_CommFlag = 'Q';
                }
                // Only the exact text "Cash Sale" gives "Cash"; anything else is stored as
                // "Credit".
                if (this.cmbCashCredit.Text == "Cash Sale")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }
                // The customer account is read again by id so the stored address is the printing
                // address from the account record rather than any text on the form.
                obj = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(this.alstcustomerNew.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = obj.AccDetails.PrintingAddress__AD_PrintingAddress;
                MasterLogString = MasterLogString + ObjInvoice.CustomerAdd__IM_CustAdd + " ,";
                if (this.SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                ObjInvoice.Date__IM_Date =  dtpDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";
                ObjInvoice.HasteId__IM_HasteId = alstQuality.SelId;
                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                MasterLogString = MasterLogString + alstAgent.SelId.ToString() + " ,";
                if (this.txtAgentComPer.Text != null && this.txtAgentComPer.Text.ToString() != "")
                {
                    ObjInvoice.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(this.txtAgentComPer.Text.ToString());
                }
                ObjInvoice.PymtDays__IM_PymtDays = int.Parse(this.txtpymtdays.Text.ToString());
                ObjInvoice.TransportName__IM_Transport = this.txtTransport.Text.ToString();
                MasterLogString = MasterLogString + txtTransport.Text.ToString() + " ,";
                ObjInvoice.DeliveryAt__IM_DeliveryAt = this.txtDeliveryAt.Text.ToString();
                MasterLogString = MasterLogString + txtDeliveryAt.Text.ToString() + " ,";
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";
                ObjInvoice.CustRefNo__IM_CustRefNo = this.txtLotNo.Text.ToString();
                ObjInvoice.OtherRef__IM_OtherRef = this.txtJobNo.Text.ToString();
                ObjInvoice.Rno__IM_RNo = this.txtReportNo.Text.ToString();
                // Sets the sales account a second time from the same combo item, giving the same
                // value as at the top of the method.
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(((Weldano.AmisysItem)this.cmbSales.SelectedItem).Value.ToString());
                // NetAmt takes ObjInvoice.ReceivedAmount as it stands at this point, before
                // SetChargesAndTotal runs.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;
                Program.oGlobal.objLog.WriteLog(MasterLogString);
                // Both notes default to "F" and become "T" only when their check box is ticked,
                // which is the same "T"/"F" coding that Fill_DirectData_FromChallan reads back
                // from IM_Note2 and IM_Note3.
                ObjInvoice.Note3__IM_Note3 = "F";
                ObjInvoice.Note2__IM_Note2 = "F";
                if (chkdetailsummory.Checked)
                {
                    ObjInvoice.Note3__IM_Note3 = "T";
                }
                if (chkItemwise.Checked)
                {
                    ObjInvoice.Note2__IM_Note2 = "T";
                }

                // SetChargesAndTotal runs before the comparison below, so the cleared flag is
                // based on BillAmt as it stands after that call.
                SetChargesAndTotal();
                // A bill larger than the amount received stays uncleared. For example, a bill of
                // 1000 with 400 received gives "F", while 1000 received gives "T", and so does any
                // overpayment.
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }

                // The existing lines are removed from the last index down to 0 so that removing
                // one never shifts the index of a line still waiting to be removed. Each call
                // therefore starts from an empty list and adds no duplicates.
                int intCount = ObjInvoice.InvoiceItemDetail.Count;

                if (intCount > 0)
                {
                    for (int i = intCount - 1; i >= 0; i--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }

                }

                TransactionLogString = "frmInvoiceRSHNew ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                // Only rows whose column 10 holds "I" become invoice lines; other rows are
                // skipped. Column map: 0 SrNo, 1 Id, 4 ItemId, 5 ItemName, 7 Desc2, 8 ChallanId,
                // 21 Desc3, 23 Desc4, 28 Pcs, 29 Cut, 31 RateType, 33 InvQty, 34 Rate, 35
                // SubTotal.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {

                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        ABM6_Invoice.Defination.InvoiceTransaction objIT = new ABM6_Invoice.Defination.InvoiceTransaction();
                        objIT.SrNo__IT_SrNo = Convert.ToInt32(this.dataGridView1[0, i].Value.ToString());
                        TransactionLogString += this.dataGridView1[0, i].Value.ToString() + " ,";
                        objIT.Id__IT_Id = Convert.ToInt64(this.dataGridView1[1, i].Value.ToString());
                        TransactionLogString += " Id : " + this.dataGridView1[1, i].Value.ToString() + " ,";
                        objIT.ItemId__IT_ItemId = Convert.ToInt32(this.dataGridView1[4, i].Value.ToString());
                        TransactionLogString += " Item Id : " + this.dataGridView1[4, i].Value.ToString() + " ,";
                        objIT.ItemName = this.dataGridView1[5, i].Value.ToString();
                        TransactionLogString += " Item Name : " + this.dataGridView1[5, i].Value.ToString() + " ,";

                        // Optional cells that are null or blank are skipped, so the matching
                        // property keeps the default from the new InvoiceTransaction.
                        if (this.dataGridView1[8, i].Value != null && this.dataGridView1[8, i].Value.ToString() != "")
                        {
                            objIT.ChallanId__IT_ChallanId = long.Parse(this.dataGridView1[8, i].Value.ToString());
                        }
                        if (this.dataGridView1[7, i].Value != null && this.dataGridView1[7, i].Value.ToString() != "")
                        {
                            objIT.Desc2__IT_Desc2 = this.dataGridView1[7, i].Value.ToString();
                        }

                        if (this.dataGridView1[21, i].Value != null && this.dataGridView1[21, i].Value.ToString() != "")
                        {
                            objIT.Desc3__IT_Desc3 = this.dataGridView1[21, i].Value.ToString();

                        }

                        if (this.dataGridView1[23, i].Value != null && this.dataGridView1[23, i].Value.ToString() != "")
                        {
                            objIT.Desc4__IT_Desc4 = this.dataGridView1[23, i].Value.ToString();
                        }
                        if (this.dataGridView1[28, i].Value != null && this.dataGridView1[28, i].Value.ToString().Trim() != "")
                        {
                            objIT.Pcs__IT_Pcs = Convert.ToDouble(this.dataGridView1[28, i].Value.ToString());
                        }
                        // Column 29 supplies both Cut and Mtrs, so the two always carry the same
                        // number for a line.
                        if (this.dataGridView1[29, i].Value != null && this.dataGridView1[29, i].Value.ToString().Trim() != "")
                        {
                            objIT.Cut__IT_Cut = Convert.ToDouble(this.dataGridView1[29, i].Value.ToString());
                            objIT.Mtrs__IT_Mtrs = Convert.ToDouble(this.dataGridView1[29, i].Value.ToString());
                        }
                        TransactionLogString += " PCS : " + this.dataGridView1[28, i].Value.ToString() + " ,";



                        if (this.dataGridView1[33, i].Value != null && this.dataGridView1[33, i].Value.ToString().Trim() != "")
                        {
                            objIT.InvQty__IT_InvQty = Convert.ToDouble(this.dataGridView1[33, i].Value.ToString());

                        }

                        // RateType and SubTotal are read without a blank check, so a null in
                        // column 31 or 35 throws and stops the whole save.
                        objIT.RateType__IT_RateType = this.dataGridView1[31, i].Value.ToString();


                        if (this.dataGridView1[34, i].Value != null && this.dataGridView1[34, i].Value.ToString().Trim() != "")
                        {
                            objIT.Rate__IT_Rate = Convert.ToDouble(this.dataGridView1[34, i].Value.ToString());

                        }
                        objIT.SubTotal__IT_SubTotal = Convert.ToDouble(this.dataGridView1[35, i].Value.ToString());

                        this.ObjInvoice.InvoiceItemDetail.Add(objIT);
                        TransactionLogString += " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        // The transaction trace keeps growing, so each write repeats every earlier
                        // line's text followed by the new one.
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // The error is logged and rethrown, so btnSave_Click shows it once and saves
                // nothing from a partly filled ObjInvoice.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                throw;
            }
        }

        /// <summary>
        /// Reads the saved lines of invoice Id and inserts one grid row per line at index i + 1,
        /// numbering them from 1. Column 1 gets the invoice Id on every row, and column 10 gets "I"
        /// so Set_DataObject will read the row back. The objI parameter is not used. If the read or
        /// the fill throws, the error is shown and logged, not rethrown.
        /// </summary>
        public void Fillgv(long Id, ABM6_Invoice.Defination.Invoice objI)
        {
            try
            {
                List<InvoiceTransaction> ill = new List<InvoiceTransaction>();
                ill = Program.ObjInvoiceDL.Read_TransactionNew(Id, 0);

                blnGridChanged = false;
                for (int i = 0; i < ill.Count; i++)
                {
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;
                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = ill[i].GroupNo;
                    dataGridView1[3, i + 1].Value = ill[i].GrpName;
                    dataGridView1[4, i + 1].Value = ill[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = ill[i].ItemName.ToString();
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[6, i + 1].Value = ill[i].Desc1__IT_Desc1;
                    dataGridView1[7, i + 1].Value = ill[i].Desc2__IT_Desc2;
                    dataGridView1[8, i + 1].Value = (ill[i].ChallanId__IT_ChallanId).ToString();
                    dataGridView1[21, i + 1].Value = ill[i].Desc3__IT_Desc3;
                    dataGridView1[23, i + 1].Value = ill[i].Desc4__IT_Desc4;

                    // Numeric values are turned into strings and parsed again, so the grid cells
                    // for InvQty, Pcs and Cut hold doubles, while StockQty, Rate and SubTotal are
                    // stored as strings.
                    dataGridView1[31, i + 1].Value = ill[i].RateType__IT_RateType.ToString();
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(ill[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(ill[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(ill[i].Cut__IT_Cut.ToString());
                    dataGridView1[31, i + 1].Value = ill[i].RateType__IT_RateType.ToString();

                    dataGridView1[32, i + 1].Value = ill[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, i + 1].Value = ill[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = ill[i].SubTotal__IT_SubTotal.ToString();
                }
                
                // The grid calculation runs once, after all rows are in place, rather than once
                // per inserted row.
                Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, EditDirectFlag);
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Allows digits, backspace and a single decimal point in a text box. Once the text already
        /// holds a '.', a second '.' is rejected. For example, in "12.5" typing '.' is blocked,
        /// while in "12" it is accepted. The check looks only at the current text, not at where the
        /// caret is.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // 48 to 57 are the character codes of '0' to '9' and 8 is backspace; setting
                // Handled to true drops the key.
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != '.')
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
        /// Reads the SalesInvoiceNew section of the company INI file. The design label and text box
        /// are shown only when DesignVisible is exactly "T", and a missing key reads as "" and
        /// hides them. PrintPreview defaults to "T" when the key is missing. A value other than "T"
        /// or "F" leaves the check box as it was.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string result = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPreview", "T");

                string ResultDesginVisibility = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "DesignVisible", "");
                if (ResultDesginVisibility == "T")
                {
                    lblDesign.Visible = true;
                    txtColor.Visible = true;
                }
                else
                {
                    lblDesign.Visible = false;
                    txtColor.Visible = false;
                }
                if (result == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (result == "F")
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
        /// Fills the form from the challan data for Id in two reads: header values from the first
        /// row of one table, and grid lines from a second table. When the header table has rows,
        /// the customer, quality, challan, LR, lot, job and report fields are locked so they keep
        /// the challan's values. If the header table is empty, only the grid lines are loaded.
        /// </summary>
        public void Fill_DirectData_FromChallan(string Id)
        {
            try
            {
                DataTable dt = new DataTable();
                Program.ObjInvoiceDL.Read_DirectChallanToInvoiceRSH(Id, ref dt);
                if (dt.Rows.Count > 0)
                {
                    alstQuality.Enabled = false;
                    alstcustomerNew.Enabled = false;
                    txtChallanNo.Enabled = false;
                    dtpChallanDate.Enabled = false;
                    txtLrNo.Enabled = false;
                    dtpLrDate.Enabled = false;
                    txtLotNo.Enabled = false;
                    txtJobNo.Enabled = false;
                    txtReportNo.Enabled = false;
                    // The customer and quality ids come through int.Parse, so an empty or
                    // non-numeric column value throws here, and the rest of the fill is skipped by
                    // the catch.
                    this.alstcustomerNew.SelId = int.Parse(dt.Rows[0]["IM_CustId"].ToString());
                    this.alstcustomerNew.SelText = dt.Rows[0]["CustName"].ToString();
                    this.txtChallanNo.Text = dt.Rows[0]["ChallanNo"].ToString();
                    this.txtLrNo.Text = dt.Rows[0]["LrNo"].ToString();
                    this.txtBaleNo.Text = dt.Rows[0]["BaleNo"].ToString();
                    this.alstQuality.SelText = dt.Rows[0]["Quality"].ToString();
                    this.alstQuality.SelId = int.Parse(dt.Rows[0]["IM_HasteId"].ToString());
                    this.ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(dt.Rows[0]["IM_SalesAccId"].ToString());

                    // Picks the sales combo text whose item value equals the challan's sales
                    // account. If no item matches, the text stays unchanged; if several match, the
                    // last one wins.
                    for (int i = 0; i < this.cmbSales.Items.Count; i++)
                    {
                        Weldano.AmisysItem amitem = new AmisysItem();
                        amitem = (Weldano.AmisysItem)this.cmbSales.Items[i];
                        if (amitem.Value == this.ObjInvoice.SalesAccId__IM_SalesAccId)
                        {
                            cmbSales.Text = amitem.Text;
                        }
                    }


                    this.txtLotNo.Text = dt.Rows[0]["LotNo"].ToString();
                    this.txtJobNo.Text = dt.Rows[0]["JobNo"].ToString();
                    this.txtReportNo.Text = dt.Rows[0]["ReportNo"].ToString();
                    // The invoice date and the challan date both take the challan's IM_Date, while
                    // the LR date is set only when IM_LRDate is non-empty.
                    this.dtpDate.Value = DateTime.Parse(dt.Rows[0]["IM_Date"].ToString());
                    this.dtpChallanDate.Value = DateTime.Parse(dt.Rows[0]["IM_Date"].ToString());
                    if (dt.Rows[0]["IM_LRDate"] != null && dt.Rows[0]["IM_LRDate"].ToString() != "")
                    {
                        this.dtpLrDate.Value = DateTime.Parse(dt.Rows[0]["IM_LRDate"].ToString());
                    }

                    this.txtTransport.Text = dt.Rows[0]["IM_Transport"].ToString();
                    this.txtDeliveryAt.Text = dt.Rows[0]["IM_DeliveryAt"].ToString();
                    if (dt.Rows[0]["IM_Note2"].ToString() == "T")
                    {
                        chkItemwise.Checked = true;
                    }
                    else
                    {
                        chkItemwise.Checked = false;
                    }
                    if (dt.Rows[0]["IM_Note3"].ToString() == "T")
                    {
                        chkdetailsummory.Checked = true;
                    }
                    else
                    {
                        chkdetailsummory.Checked = false;
                    }

                }
                DataTable dtdetails = new DataTable();
                Program.ObjInvoiceDL.Read_DirectChallanToinvoice_transaction_RSH(Id, ref dtdetails);
                blnGridChanged = false;
                if (dtdetails.Rows.Count > 0)
                {
                    for (int i = 0; i < dtdetails.Rows.Count; i++)
                    {
                        // Rows are inserted from index 1, as in Fillgv. Column 1 is 0 because
                        // these lines belong to no saved invoice yet. Column 8 takes the challan
                        // line's IT_Id, which Set_DataObject later reads as the line's ChallanId.
                        dataGridView1.Rows.Insert(i + 1, 1);
                        dataGridView1[0, i + 1].Value = i + 1;
                        dataGridView1[1, i + 1].Value = 0;
                        dataGridView1[2, i + 1].Value = dtdetails.Rows[i]["GrpId"].ToString();
                        dataGridView1[3, i + 1].Value = dtdetails.Rows[i]["GrpName"].ToString();
                        dataGridView1[4, i + 1].Value = dtdetails.Rows[i]["IT_ItemId"].ToString();
                        dataGridView1[5, i + 1].Value = dtdetails.Rows[i]["ItemName"].ToString();
                        // The challan's IT_Desc1 goes into column 7, which Set_DataObject saves as
                        // Desc2.
                        dataGridView1[7, i + 1].Value = dtdetails.Rows[i]["IT_Desc1"].ToString();

                        dataGridView1[8, i + 1].Value = dtdetails.Rows[i]["IT_Id"].ToString();
                        dataGridView1[10, i + 1].Value = "I";
                        dataGridView1[28, i + 1].Value = dtdetails.Rows[i]["IT_Pcs"].ToString();
                        // The challan's stock quantity fills column 29, which Set_DataObject saves
                        // as both Cut and Mtrs, and every line gets rate type "M".
                        dataGridView1[29, i + 1].Value = dtdetails.Rows[i]["IT_StockQty"].ToString();
                        dataGridView1[31, i + 1].Value = "M";
                        dataGridView1[34, i + 1].Value = dtdetails.Rows[i]["IT_Rate"].ToString();

                    }
                }
                blnGridChanged = true;
                Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                // After the calculation, the pieces and subtotal cells of the last grid row are
                // copied into txtP and txtTotal.
                int q = dataGridView1.Rows.Count;
                txtP.Text = dataGridView1[28, q - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, q - 1].Value.ToString();

                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Applies the shared theme to every control and puts focus on the customer picker so
        /// typing starts there.
        /// </summary>
        private void frmInvoiceRSHNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                alstcustomerNew.Focus();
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
        /// Places the customer popup 30 pixels to the right of the picker, level with its top, at
        /// 500 by 500 pixels.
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Holds the form's disposable components; the fields below are the controls that the
        /// methods above read and fill.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private ObbeNix.ObbeNix alstAgent;
        private System.Windows.Forms.ComboBox cmbSales;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.TextBox txtid;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;

        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.GroupBox gbWork;

        private System.Windows.Forms.GroupBox groupBox2;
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
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox txtDeliveryAt;

        private System.Windows.Forms.CheckBox chkPrintPreview;
        private System.Windows.Forms.TextBox txtTotal;
        private System.Windows.Forms.TextBox txtP;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.ComboBox cmbCashCredit;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox txtMtrs;
        private System.Windows.Forms.TextBox txtColor;
        private System.Windows.Forms.TextBox txtRate;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtPcs;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label lblDesign;
        private System.Windows.Forms.Label label12;

        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.TextBox txtItemRemarks;
        private System.Windows.Forms.ComboBox cmbGroup;
        private System.Windows.Forms.Label label14;

        private System.Windows.Forms.TextBox txtpymtdays;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtCustClosing;
        private System.Windows.Forms.ComboBox cmbPCSMtrs;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label27;
        /// <summary>
        /// Customer picker: SelId and SelText are the chosen id and name that Set_DataObject checks
        /// and stores.
        /// </summary>
        private ObbeNix.ObbeNixGrid alstcustomerNew;
        private ObbeNix.WeldanoItemListGrid amisysItemListGrid1;
        private ObbeNix.WeldanoItemListGrid alstItem;
        private System.Windows.Forms.Label lblRcvd;
        private System.Windows.Forms.TextBox txtRcvdAmt;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.TextBox txtAgentComPer;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.ComboBox cmbComm;
        private System.Windows.Forms.TextBox txtTransport;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtReportNo;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtJobNo;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label1121;
        private System.Windows.Forms.TextBox txtLotNo;

        /// <summary>
        /// Quality picker: its SelId is stored as the invoice's HasteId.
        /// </summary>
        private ObbeNix.WeldanoItemListGrid alstQuality;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtBaleNo;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Panel panel2;
        /// <summary>
        /// Ticked state is saved as Note3 ("T" or "F") and restored from IM_Note3 when filling from
        /// a challan.
        /// </summary>
        private System.Windows.Forms.CheckBox chkdetailsummory;
        /// <summary>
        /// Ticked state is saved as Note2 ("T" or "F") and restored from IM_Note2 when filling from
        /// a challan.
        /// </summary>
        private System.Windows.Forms.CheckBox chkItemwise;
    }

}
