/*
 * Fills a VAT sales invoice form and turns it back into an invoice object for saving.
 * Set_DataObject validates the customer, copies the header controls into the shared ObjInvoice and
 * rebuilds its item list from grid rows marked "I", logging as it goes. Fillgv and
 * Fill_DirectData_FromChallan go the other way: they load lines from an existing invoice or from
 * challans into dataGridView1, inserting from row 1 onward, then call
 * AmiGridView.InvoiceGridCalculate to refresh the grid. Settings in the company INI file switch
 * optional fields, print preview, customer locking and discount defaults, and the customer
 * picker's selection handler pulls agent, transport, credit days and balance from the account
 * record.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ABM6_Invoice;
using Weldano;
using ClassLibrary1;
using ABM6_Account;
using ABM6_Invoice.Defination;
using ABM6_Invoice.DataLayer;
using ABM6_Challan;
using ABM6_Challan.Defination;
using System.Data.SqlClient;
using ABM6_Challan.DataLayer;
using ABM6_Item;
using System.Reflection;
using ABM6_Item.DataLayer;
using ABM6_Item.Defination;

namespace ABM_6.Forms.Invoice
{
    public partial class frmNewInvoiceVAT : Form
    {
        #region Declaration

        /// <summary>
        /// Public flag strings that outside callers can set; the code here never reads them.
        /// </summary>
        public string Flag = "N";
        public string SFlag = "F";

        /// <summary>
        /// ObjInvoice is the one invoice object that Set_DataObject fills in place, so a second
        /// call overwrites the header fields and rebuilds the item list on the same instance.
        /// </summary>
        baseAccount ObjAccount = new baseAccount();
        ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        /// <summary>
        /// The challan data layer is built with the program-wide company and global settings, and
        /// Fill_DirectData_FromChallan uses it for both the challan headers and their lines.
        /// </summary>
        ABM6_Challan.DataLayer.ChallanDL ObjChallanDL = new ABM6_Challan.DataLayer.ChallanDL(Program.MyCmp2, Program.oGlobal);
        ABM6_Challan.Defination.Challan ObjOrder = new ABM6_Challan.Defination.Challan();

        /// <summary>
        /// When this is "New", Set_DataObject stamps a fresh entry date. Any other value keeps the
        /// entry date already on ObjInvoice and only updates the modified date.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Cleared while Fillgv writes rows and set again after the grid has been recalculated, so
        /// it is false during programmatic filling.
        /// </summary>
        bool blnGridChanged = false;

        /// <summary>
        /// Comma-separated challan ids. They are stored on the invoice as its challan list and
        /// passed to the challan data layer when reading the transaction lines for a direct
        /// invoice.
        /// </summary>
        public string strChallanId = "";

        public string DirectFlag = "F";

        public int SelectedChallanNo = 0;

        /// <summary>
        /// Both log strings are appended to rather than replaced, so MasterLogString keeps growing
        /// across repeated Set_DataObject calls on the same form.
        /// </summary>
        public string MasterLogString = "";
        public string TransactionLogString = "";

        public string stringKeyValue = "";
        
        #endregion
        public frmNewInvoiceVAT()
        {
            InitializeComponent();
            
        }
        /// <summary>
        /// Copies the form into ObjInvoice: header fields first, then charges and totals, then the
        /// cleared flag, and finally the item lines rebuilt from the grid. Any parse failure, such
        /// as an empty invoice-number or payment-days box, jumps to the catch block, which shows
        /// and logs the error. ObjInvoice is then left partly updated.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                ABM6_Account.Account objAc = new ABM6_Account.Account();
                // A blank customer name stops the method before any field of ObjInvoice is
                // touched, so the object keeps whatever it held before.
                if (alstcustomerNew.SelText == "")
                {
                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstcustomerNew.Focus();
                    return;
                }
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                // int.Parse on SelectedValue throws if no sales account is selected, and the catch
                // below reports it. The same value is assigned again further down.
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(cmbSales.SelectedValue.ToString());
                ObjInvoice.CustomerId__IM_CustId = alstcustomerNew.SelId;
                MasterLogString += "Customer Id :" + alstcustomerNew.SelId.ToString() + " ,";
                MasterLogString += "Customer Name :" + alstcustomerNew.SelText.ToString() + " ,";
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterLogString += txtInvNo.Text.ToString() + " ,";
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString += txtInvoiceNo.Text.ToString() + " ,";
                ObjInvoice.CustRefNo__IM_CustRefNo = txtCustRefNo.Text.ToString();

                ObjInvoice.OtherRef__IM_OtherRef = txtOthersRefNo.Text.ToString();

                ObjInvoice.From__IM_From = cmbformreq.Text.ToString();
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString += txtChallanNo.Text.ToString() + " ,";
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text.ToString();
                MasterLogString += txtLrNo.Text.ToString() + " ,";
                // Only the exact text "Cash Sale" gives "Cash". Every other combo text, including
                // an empty one, is stored as "Credit".
                if (cmbCashCredit.Text == "Cash Sale")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }

                ObjInvoice.ChallanId__IM_ChallanIds = strChallanId;
                // The printing address is taken from the stored account record rather than from
                // the form, so the invoice carries the address as saved on the customer's account.
                objAc = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstcustomerNew.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = objAc.AccDetails.PrintingAddress__AD_PrintingAddress;
                MasterLogString += ObjInvoice.CustomerAdd__IM_CustAdd + " ,";

                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                // Taking the Date part drops the time of day, so only the
                // calendar date is stored.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString += ObjInvoice.Date__IM_Date.ToString() + " ,";
                ObjInvoice.HasteId__IM_HasteId = alstHaste.SelId;
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                MasterLogString += txtBaleNo.Text.ToString() + " ,";

                // A blank bale-count box leaves the previous NoOfBale value on ObjInvoice
                // unchanged. Non-numeric text makes Convert.ToInt16 throw.
                if (txtNoOfBales.Text.ToString().Trim() != "")
                {
                    ObjInvoice.NoOFBale__IM_NoOfBale = Convert.ToInt16(txtNoOfBales.Text.ToString());
                    MasterLogString += txtNoOfBales.Text.ToString() + " ,";
                }
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                MasterLogString += ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";
                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                MasterLogString += dtpLrDate.Value.ToString() + " ,";
                ObjInvoice.OrderDate__IM_OrderDate = dtpOrderDate.Value.Date;
                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                MasterLogString += alstAgent.SelId.ToString() + " ,";
                ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                MasterLogString += txtTransport.Text.ToString() + " ,";
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                MasterLogString += txtDeliveryAt.Text.ToString() + " ,";
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterLogString += txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";
                ObjInvoice.Remarks2__IM_Remarks2 = txtTranRemarks.Text;
                ObjInvoice.TaxTypeId__IM_TaxTypeId = int.Parse(cmbtaxtype.SelectedValue.ToString());
                ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = int.Parse(cmbInvType.SelectedValue.ToString());
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(cmbSales.SelectedValue.ToString());
                // Tax accounts are set only when their combo shows text. With an empty combo the
                // earlier tax account id on ObjInvoice is kept.
                if (cmbTax1.Text != null && cmbTax1.Text.ToString().Trim() != "")
                {
                    ObjInvoice.Tax1AccId__IM_Tax1AccId = int.Parse(cmbTax1.SelectedValue.ToString());
                }
                if (cmbTax2.Text != null && cmbTax2.Text.ToString().Trim() != "")
                {
                    ObjInvoice.Tax2AccId__IM_Tax2AccId = int.Parse(cmbTax2.SelectedValue.ToString());
                }
                // The net amount is taken from ReceivedAmount before SetChargesAndTotal runs, so
                // it reflects the received amount as it stood at this point.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;
                Program.oGlobal.objLog.WriteLog(MasterLogString);
                SetChargesAndTotal();
                // This runs after SetChargesAndTotal. If the bill amount is greater than the
                // amount received, the invoice is marked open ("F"); an equal or smaller bill is
                // marked cleared ("T"). For example, a bill of 1200 with 1000 received gives "F",
                // and 1000 against 1000 gives "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }

                // Empties the item list from its last index down to zero, so the loop below can
                // rebuild it from the grid without keeping old lines.
                int ido = ObjInvoice.InvoiceItemDetail.Count;

                if (ido > 0)
                {
                    for (int io = ido - 1; io >= 0; io--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[io]);
                    }
                }
                // The transaction log is reset here and grows with each item row. It is written
                // after every row, so each log entry repeats the text of the rows before it.
                TransactionLogString = "frmNewInvoiceBELSAREX ~ Set_DataObject Set Transaction Data   Start. ";

                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                // Only rows whose column 10 holds "I" become invoice lines, and every other row is
                // skipped. The cell must not be null, or ToString throws and the catch block ends
                // the whole method.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        InvoiceTransaction objIt = new InvoiceTransaction();
                        objIt.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                        TransactionLogString += dataGridView1[0, i].Value.ToString() + " ,";
                        objIt.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                        TransactionLogString += " Id : " + dataGridView1[1, i].Value.ToString() + " ,";
                        objIt.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        TransactionLogString += " Item Id : " + dataGridView1[4, i].Value.ToString() + " ,";
                        objIt.ItemName = dataGridView1[5, i].Value.ToString();
                        TransactionLogString += " Item Name : " + dataGridView1[5, i].Value.ToString() + " ,";
                        objIt.Desc2__IT_Desc2 = dataGridView1[7, i].Value.ToString();
                        objIt.Desc3__IT_Desc3 = dataGridView1[21, i].Value.ToString();
                        // The optional numeric cells (MRP, pieces, cut, metres, quantity, rate)
                        // are parsed only when they hold non-blank text. A blank cell leaves that
                        // property at the value a new InvoiceTransaction starts with.
                        if (dataGridView1[22, i].Value != null && dataGridView1[22, i].Value.ToString().Trim() != "")
                        {
                            objIt.MRP__IT_MRP = Convert.ToDouble(dataGridView1[22, i].Value.ToString());
                        }
                        if (dataGridView1[28, i].Value != null && dataGridView1[28, i].Value.ToString().Trim() != "")
                        {
                            objIt.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        }
                        if (dataGridView1[26, i].Value != null && dataGridView1[26, i].Value.ToString().Trim() != "")
                        {
                            objIt.Cut__IT_Cut = Convert.ToDouble(dataGridView1[26, i].Value.ToString());
                        }
                        if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString().Trim() != "")
                        {
                            objIt.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                        }
                        TransactionLogString += " PCS : " + Convert.ToString(dataGridView1[28, i].Value) + " ,";
                        if (dataGridView1[33, i].Value != null && dataGridView1[33, i].Value.ToString().Trim() != "")
                        {
                            objIt.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                        }
                        TransactionLogString += " Qty : " + Convert.ToString(dataGridView1[33, i].Value) + " ,";
                        objIt.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();
                        if (dataGridView1[34, i].Value != null && dataGridView1[34, i].Value.ToString().Trim() != "")
                        {
                            objIt.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                        }
                        // The stock quantity follows the rate type. "M" books metres, and any
                        // other type books pieces. For example, a row with 3 pieces and 45 metres
                        // stocks 45 when the type is "M" and 3 otherwise.
                        if (objIt.RateType__IT_RateType == "M")
                        {
                            objIt.StockQty__IT_StockQty = objIt.Mtrs__IT_Mtrs;
                        }
                        else
                        {
                            objIt.StockQty__IT_StockQty = objIt.Pcs__IT_Pcs;
                        }
                        TransactionLogString += " Rate : " + Convert.ToString(dataGridView1[34, i].Value) + " ,";
                        // Unlike the optional cells above, the subtotal is parsed without a blank
                        // check, so an empty subtotal cell throws and stops the rebuild partway
                        // through the list.
                        objIt.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                        TransactionLogString += " SubTotal : " + dataGridView1[35, i].Value.ToString() + " ,";
                        ObjInvoice.InvoiceItemDetail.Add(objIt);
                        TransactionLogString += " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ frmNewInvoiceBELSAREX ~ Set_DataObject " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Loads an invoice's item lines into the grid, writing the given id into column 1 of every
        /// row. Rows are inserted at index i + 1, so the row already at index 0 stays on top and
        /// the first line lands at row 1. The grid is then recalculated.
        /// </summary>
        public void Fillgv(long Id, ABM6_Invoice.Defination.Invoice objI)
        {
            try
            {
                List<InvoiceTransaction> lstIT = new List<InvoiceTransaction>();
                // lstIT is pointed at the invoice's own list, so the list created on the line
                // above is never used.
                lstIT = objI.InvoiceItemDetail;
                blnGridChanged = false;
                for (int i = 0; i < lstIT.Count; i++)
                {
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;
                    dataGridView1[1, i + 1].Value = Id;
                    // GroupNo, GrpName, ItemName and RateType are converted with ToString, so a
                    // null value in any of them throws and skips the rest of the fill, including
                    // the recalculation.
                    dataGridView1[2, i + 1].Value = lstIT[i].GroupNo.ToString();
                    dataGridView1[3, i + 1].Value = lstIT[i].GrpName.ToString();
                    dataGridView1[4, i + 1].Value = lstIT[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = lstIT[i].ItemName.ToString();
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[6, i + 1].Value = lstIT[i].Desc1__IT_Desc1;
                    dataGridView1[7, i + 1].Value = lstIT[i].Desc2__IT_Desc2;
                    dataGridView1[21, i + 1].Value = lstIT[i].Desc3__IT_Desc3;
                    dataGridView1[23, i + 1].Value = lstIT[i].Desc4__IT_Desc4;
                    dataGridView1[22, i + 1].Value = lstIT[i].MRP__IT_MRP;
                    dataGridView1[31, i + 1].Value = lstIT[i].RateType__IT_RateType.ToString();
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(lstIT[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(lstIT[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[26, i + 1].Value = Convert.ToDouble(lstIT[i].Cut__IT_Cut.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(lstIT[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[32, i + 1].Value = lstIT[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, i + 1].Value = lstIT[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = lstIT[i].SubTotal__IT_SubTotal.ToString();
                }
                // The grid is recalculated once, after all rows are in, with the "F" argument.
                // blnGridChanged goes back to true only if this finishes without an exception.
                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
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
        /// Filters key presses on a numeric text box. Digits and backspace (character 8) are always
        /// allowed, and a decimal point is allowed only while the text has none. For example,
        /// typing '.' into "12" is accepted, but typing it into "12.5" is blocked.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // The test looks at the whole current text, not the selection, so a '.' is still
                // blocked when the existing point is selected and about to be replaced.
                if ((t.Text).Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8))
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8) && (e.KeyChar != '.'))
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

        /// <summary>
        /// Reads two display settings from the SalesInvoiceNew section of the company INI file and
        /// applies them to the form.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                // Only the exact value "T" shows the design label and box. A missing key falls
                // back to a default that is not "T", so the design fields stay hidden.
                string strDesignVisible = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "DesignVisible", "");
                if(strDesignVisible=="T")
                {
                    lblDesign.Visible = true;
                    txtDesign.Visible = true;
                }
                else
                    {
                        lblDesign.Visible = false;
                        txtDesign.Visible = false;
                    }
                    
                // Print preview defaults to "T", so the box is checked unless the INI file holds
                // some other value.
                string printPreview= INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPriview", "T");
                if (printPreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else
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
        /// <summary>
        /// Builds a direct invoice from one or more challans. The header comes from the first
        /// challan returned for Id, challan and bale numbers are joined from all of them, and the
        /// item rows come from the challan lines read for strChallanId. The totals boxes are then
        /// taken from the recalculated grid.
        /// </summary>
        public void Fill_DirectData_FromChallan(string Id)
        {
            try
            {
                List<ABM6_Challan.Defination.Challan> lstT = new List<ABM6_Challan.Defination.Challan>();
                ABM6_Challan.Defination.Challan objCh = new ABM6_Challan.Defination.Challan();
                // With custmoreFlag set to "T" the customer picker is disabled, so the customer
                // loaded from the challan cannot be changed on the form.
                string strAddFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
                if (strAddFlag == "T")
                {
                    alstcustomerNew.Enabled = false;
                }
                else
                {
                    alstcustomerNew.Enabled = true;
                }
                lstT = ObjChallanDL.Read_ChallanForInvoice(Id);
                // An empty result makes lstT[0] throw, which sends control to the catch block
                // before any field is filled.
                objCh = lstT[0];

                string strChallanNoList = "";
                string strBaleNoList = "";

                // Collects each challan's number and bale number with a trailing comma, which is
                // then trimmed. For example, challans 12 and 15 give "12,15," and then "12,15".
                for (int i = 0; i < lstT.Count; i++)
                {
                    strChallanNoList += lstT[i].InvoiceNumber__IM_InvoiceNo + ",";
                    strBaleNoList += lstT[i].BaleNo__IM_BaleNo + ",";
                }

                if (strChallanNoList.Length > 0)
                {
                    strChallanNoList = strChallanNoList.Substring(0, strChallanNoList.Length - 1);

                }
                if (strBaleNoList.Length > 0)
                {
                    strBaleNoList = strBaleNoList.Substring(0, strBaleNoList.Length - 1);

                }
                txtChallanNo.Text = strChallanNoList.ToString();
                txtBaleNo.Text = strBaleNoList.ToString();
                
                // The customer, LR number, order number, dates, agent and transport all come from
                // the first challan only, even when several challans are merged.
                alstcustomerNew.SelId = int.Parse(objCh.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = objCh.CustName.ToString();

                txtLrNo.Text = objCh.LRNo__IM_LRNo.ToString();
                txtOrderNo.Text = objCh.OrderNo__IM_OrderNo.ToString();
                
                txtNoOfBales.Text = objCh.NoOFBale__IM_NoOfBale.ToString();
                dtpDate.Value = objCh.Date__IM_Date;
                // The invoice date and the challan date are both set from the first challan's own
                // date.
                dtpChallanDate.Value = objCh.Date__IM_Date;
                dtpLrDate.Value = objCh.LRDate__IM_LRDate;
                
                alstAgent.SelId = int.Parse(objCh.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = objCh.AgentName.ToString();
                
                txtTransport.Text = objCh.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = objCh.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = objCh.Remarks1__IM_Remarks1;
                txtTranRemarks.Text = objCh.Remarks2__IM_Remarks2;
                ItemGroup objIgrp = new ItemGroup();
                ABM6_Item.Item objItem = new ABM6_Item.Item();

                List<ChallanTransaction> lstIT = new List<ChallanTransaction>();
                // Lines are read by the strChallanId field, not by the Id parameter, so the field
                // must already hold the challan ids before this method is called.
                lstIT = ObjChallanDL.Read_Transaction_Data_ForInvoice(strChallanId);
                Int32 iItemID, iGroupNo;
                for (int i = 0; i < lstIT.Count; i++)
                {
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;
                    iItemID = Convert.ToInt32(lstIT[i].ItemId__IT_ItemId.ToString());                    
                    // Each line triggers a separate item lookup to get the group number and group
                    // name, which the challan line does not carry.
                    objItem = Program.ObjItemDL.ReadItem(iItemID);
                    iGroupNo = Convert.ToInt32(objItem.GroupNo__IM_GrpNo.ToString());
                    // Column 1 holds the customer id here, while Fillgv puts the invoice id in the
                    // same column.
                    dataGridView1[1, i + 1].Value = alstcustomerNew.SelId;
                    dataGridView1[2, i + 1].Value = iGroupNo;
                    dataGridView1[3, i + 1].Value = objItem.GroupName;
                    dataGridView1[4, i + 1].Value = lstIT[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = lstIT[i].ItemName.ToString();
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[6, i + 1].Value = lstIT[i].Desc1__IT_Desc1;
                    dataGridView1[7, i + 1].Value = lstIT[i].Desc2__IT_Desc2;
                    dataGridView1[8, i + 1].Value = lstIT[i].Desc3__IT_Desc3;
                    dataGridView1[31, i + 1].Value = lstIT[i].RateType__IT_RateType.ToString();
                    dataGridView1[21, i + 1].Value = lstIT[i].Desc3__IT_Desc3.ToString();
                    dataGridView1[23, i + 1].Value = lstIT[i].Desc4__IT_Desc4;
                    // Column 22 receives the line's Remark2 text. Set_DataObject later parses this
                    // column as a number for MRP, so non-numeric text there makes it throw.
                    dataGridView1[22, i + 1].Value = lstIT[i].Remark2__IT_Remark2.ToString();
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(lstIT[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(lstIT[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[26, i + 1].Value = Convert.ToDouble(lstIT[i].Cut__IT_Cut.ToString());
                    dataGridView1[32, i + 1].Value = lstIT[i].StockQty__IT_StockQty.ToString();
                    // Column 33 is first set to the pieces as a number and then overwritten with
                    // the same pieces as text, so the quantity shown equals the pieces.
                    dataGridView1[33, i + 1].Value = lstIT[i].Pcs__IT_Pcs.ToString();
                    dataGridView1[34, i + 1].Value = lstIT[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = lstIT[i].SubTotal__IT_SubTotal.ToString();
                }
                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                // After recalculation the pieces and total boxes are read from columns 28 and 35
                // of the last grid row.
                Int32 iCnt = dataGridView1.Rows.Count;
                txtP.Text = dataGridView1[28, iCnt - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, iCnt - 1].Value.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Rebuilds the rate-list combo with a "------" placeholder of value 0 followed by every
        /// account in the group named by Program.oGlobal.RateListAcc, then selects the placeholder.
        /// </summary>
        public void fill_comboRateList()
        {
            try
            {
                #region Rate list   
                cmbratelist.Items.Clear();
                List<ABM6_Account.Account> lstobjAccount = new List<ABM6_Account.Account>();
                lstobjAccount = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.RateListAcc.ToString(), "", "", "");
                cmbratelist.Items.Add(new AmisysItem("------", 0));
                if (lstobjAccount.Count > 0)
                {
                    for (int i = 0; i < lstobjAccount.Count; i++)
                    {
                        cmbratelist.Items.Add(new AmisysItem(lstobjAccount[i].Name__AM_AccName.ToString(), lstobjAccount[i].Id__AM_AccId));
                    }
                }
                // Selecting the first item by its text leaves the placeholder chosen even when
                // accounts were added.
                cmbratelist.Text = cmbratelist.Items[0].ToString();
                #endregion
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void frmNewInvoiceVAT_Load(object sender, EventArgs e)
        {
            try
            {
                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sets where the customer drop-down list appears: 30 pixels to the right of the control,
        /// level with it, and 500 by 500 pixels in size.
        /// </summary>
        private void alstcustomerNew_ShowList()
        {
            try
            {
                alstcustomerNew.X_Axis = this.alstcustomerNew.Location.X + 30;
                alstcustomerNew.Y_Axis = this.alstcustomerNew.Location.Y;
                alstcustomerNew.W_Width = 500;
                alstcustomerNew.H_Height = 500;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// When a customer is picked, copies the agent, transport, city and credit days from the
        /// account record and shows the closing balance with its sign. It warns if a debit balance
        /// is over the credit limit and can put the customer's discount into the grid.
        /// </summary>
        private void alstcustomerNew_SelIndexChanged()
        {
            try
            {
                string strname = alstcustomerNew.SelText;
                long Id = alstcustomerNew.SelId;
                // An id of zero or less, for example after the selection is cleared, skips every
                // lookup and leaves the fields as they are.
                if (Id > 0)
                {
                    DataTable dtt = new DataTable();
                    Program.ObjAccountDL.ReadAccountNew_DataTable(Id, ref dtt);
                    // Only the first row of the returned table is used. A customer with no row
                    // makes Rows[0] throw, which ends up in the catch block.
                    alstAgent.SelId = Int32.Parse(dtt.Rows[0]["AD_AgentId1"].ToString());
                    if (dtt.Rows[0]["SubAgent"] != null)
                    {
                        alstAgent.SelText = dtt.Rows[0]["SubAgent"].ToString();
                    }
                    if (dtt.Rows[0]["AD_Transport"] != null)
                    {
                        txtTransport.Text = dtt.Rows[0]["AD_Transport"].ToString();
                    }
                    if (dtt.Rows[0]["AD_City"] != null)
                    {
                        txtCity.Text = dtt.Rows[0]["AD_City"].ToString();
                    }
                    txtpymtdays.Text = dtt.Rows[0]["AD_CreditDays"].ToString();
                    double dCurBal = double.Parse(dtt.Rows[0]["AM_Closing"].ToString());
                    txtCustClosing.Text = dCurBal.ToString() + " " + dtt.Rows[0]["AM_ClosingSign"].ToString();
                    double dCreditLimit = double.Parse(dtt.Rows[0]["AD_CreditLimit"].ToString());
                    string strMsg;
                    // A credit limit of zero or less disables the check. Otherwise the warning
                    // shows only when the closing balance is above the limit and the closing sign
                    // does not start with "C". For example, with a limit of 50000, a closing of
                    // 62000 "Dr" warns, and 62000 "Cr" does not.
                    if (dCreditLimit > 0)
                    {
                        if (dCurBal > dCreditLimit && !dtt.Rows[0]["AM_ClosingSign"].ToString().Trim().ToUpper().StartsWith("C"))
                        {
                            strMsg = "Credit Limit exceeds...!!!" + Environment.NewLine +
                     "Credit Limit : " + dCreditLimit + " " + Environment.NewLine +
                     "Outstanding Amount : " + dCurBal + " ";
                            System.Windows.Forms.MessageBox.Show(strMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    // With CustDiscoutFlag set to "T", the customer's discount is written into
                    // column 34 of the row twenty rows from the end of the grid, but only while
                    // that cell is visible. A grid with fewer than twenty rows makes the index
                    // negative, which throws.
                    string fl = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "CustDiscoutFlag", "F");
                    double cd = double.Parse(dtt.Rows[0]["AD_Discount"].ToString());
                    if (fl == "T")
                    {
                        if (dataGridView1[34, dataGridView1.Rows.Count - 20].Visible == true)
                        {
                            dataGridView1[34, dataGridView1.Rows.Count - 20].Value = cd;
                        }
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

    }
}
