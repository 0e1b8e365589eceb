/*
 * Builds the sales invoice object from this form's controls and grid, and fills the form back from
 * saved invoices or from challans. Set_DataObject copies the header fields into ObjInvoice, calls
 * SetChargesAndTotal, decides the Cleared flag and rebuilds the item list from every grid row
 * marked "I" in column 10. Fillgv and Fill_DirectData_FromChallan write rows starting at grid
 * index 1, mark each with "I" so Set_DataObject will take them, and then run
 * AmiGridView.InvoiceGridCalculate. ObjInvoice, strChallanId, SaveFlag and the two log strings are
 * form state shared across these calls, and every method reports its own exceptions in a message
 * box and the exception log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ClassLibrary1;
using Weldano;
using System.Linq;
using System.Reflection;
using ABM6_Account;
using InvData = ABM6_Invoice;
using ABM6_Challan;
using ABM6_Item;


namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceGARRERELNew : Form
    {
        private System.ComponentModel.IContainer components = null;
        public string Flag = "N";
        public string SFlag = "F";
        /// <summary>
        /// Set_DataObject stamps EntryDate only while this is "New"; any other value keeps the
        /// EntryDate already on ObjInvoice.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Fillgv sets this false while it writes rows and true only after the grid recalculation,
        /// so it stays false if loading throws.
        /// </summary>
        bool blnGridChanged = false;
        /// <summary>
        /// Saved into the invoice's challan id list and passed as the key for reading challan
        /// transactions into the grid.
        /// </summary>
        public string strChallanId = "";
        public string DirectFlag = "F";
        /// <summary>
        /// Shown as the number of bales when the form is filled from challans.
        /// </summary>
        public int SelectedChallanNo = 0;
        /// <summary>
        /// Passed to the grid calculation when a saved invoice is loaded into the grid.
        /// </summary>
        public string EditDirectFlag = "F";
        /// <summary>
        /// Set_DataObject appends to this without clearing it first, so each call adds to the text
        /// left by earlier calls.
        /// </summary>
        public string MasterLogString = "";
        /// <summary>
        /// Reset at the start of the item section of Set_DataObject and then extended row by row;
        /// it is written to the log after every row, so each entry repeats the rows before it.
        /// </summary>
        public string TransactionLogString = "";

        private ABM6_Account.baseAccount ObjAccount = new ABM6_Account.baseAccount();
        private ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        /// <summary>
        /// Built when the form is constructed, so Program.MyCmp2 and Program.oGlobal are read at
        /// that moment.
        /// </summary>
        ABM6_Challan.DataLayer.ChallanDL ObjChallanDL = new ABM6_Challan.DataLayer.ChallanDL(Program.MyCmp2, Program.oGlobal);
        ABM6_Challan.Defination.Challan ObjOrder = new ABM6_Challan.Defination.Challan();
        public string stringKeyValue = "";
        public frmInvoiceGARRERELNew()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns early, leaving ObjInvoice untouched, when no customer is chosen. Otherwise it
        /// sets header fields in order and then replaces the item list. A parse or conversion
        /// failure part way through is caught and reported, and the fields already set stay on
        /// ObjInvoice.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                ABM6_Account.Account ObjAcc = new ABM6_Account.Account();

                // Checked before anything is assigned, so a missing customer changes nothing on
                // the invoice.
                if (alstcustomerNew.SelText == "")
                {
                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstcustomerNew.Focus();
                    return;
                }

                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;



                // If nothing is selected in the sales combo the cast yields null and reading Value
                // throws, which ends the method through the catch.
                Weldano.AmisysItem alstSales = (Weldano.AmisysItem)cmbSales.SelectedItem;
                long SalesAccId = alstSales.Value;
                ObjInvoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(SalesAccId.ToString());


                ObjInvoice.CustomerId__IM_CustId = alstcustomerNew.SelId;
                MasterLogString = MasterLogString + "Customer Id :" + alstcustomerNew.SelId.ToString() + " ,";
                MasterLogString = MasterLogString + "Customer Name :" + alstcustomerNew.SelText.ToString() + " ,";
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // int.Parse throws on an empty or non-numeric invoice number.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";
                ObjInvoice.OtherRef__IM_OtherRef = txtLotNo.Text.ToString();
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text.ToString();
                MasterLogString = MasterLogString + txtLrNo.Text.ToString() + " ,";
                
               
                // Taking the date part drops the time of day.
                ObjInvoice.OrderDate__IM_OrderDate = dtpOrderDate.Value.Date;
                // Any text other than exactly "Rate", including empty text, gives the 'Q' flag.
                if (cmbComm.Text == "Rate")
                {
                    ObjInvoice.CommFlag__IM_CommFlag = 'R';
                }
                else
                {
                    ObjInvoice.CommFlag__IM_CommFlag = 'Q';
                }

                // Any text other than exactly "Cash Sale" is treated as credit.
                if (cmbCashCredit.Text == "Cash Sale")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";

                }


                ObjInvoice.ChallanId__IM_ChallanIds = strChallanId;

                // The customer account is read only to copy its printing address onto the invoice.
                ObjAcc = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstcustomerNew.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = ObjAcc.AccDetails.PrintingAddress__AD_PrintingAddress;
                MasterLogString = MasterLogString + ObjInvoice.CustomerAdd__IM_CustAdd + " ,";

                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;

                }
                // ModifiedDate is refreshed on every call, new or edit.
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";

                ObjInvoice.HasteId__IM_HasteId = Convert.ToInt32(alstHaste.SelId.ToString());
                MasterLogString = MasterLogString + " Haste Id : " + ObjInvoice.HasteId__IM_HasteId + " ,";
               
                ObjInvoice.HasteName = alstHaste.SelText.ToString();
                MasterLogString = MasterLogString + " Haste Name : " + ObjInvoice.HasteName + " ,";
               
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                MasterLogString = MasterLogString + txtBaleNo.Text.ToString() + " ,";
                // With an empty bale count the invoice keeps whatever count it already had.
                if(txtNoOfBales.Text.ToString() !="")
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
                if (txtAgentComPer.Text != null && txtAgentComPer.Text.ToString() != "")
                {
                    ObjInvoice.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(txtAgentComPer.Text.ToString());
                }
                // int.Parse here throws when the payment days box is empty.
                ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());


                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                MasterLogString = MasterLogString + txtTransport.Text.ToString() + " ,";

                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                MasterLogString = MasterLogString + txtDeliveryAt.Text.ToString() + " ,";

                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;

                MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";
                ObjInvoice.Remarks2__IM_Remarks2 = txtTranRemarks.Text;
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(((Weldano.AmisysItem)(cmbSales.SelectedItem)).Value.ToString());
                // NetAmt is copied from ReceivedAmount before charges and totals are set below.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;
                Program.oGlobal.objLog.WriteLog(MasterLogString);

               
                // The Cleared flag is decided only after this call. With BillAmt 1000 and
                // ReceivedAmount 400 it becomes "F"; with both at 1000 it becomes "T", because
                // only a bill larger than the amount received counts as open.
                SetChargesAndTotal();
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }


                // Empties the item list before it is rebuilt from the grid, so calling
                // Set_DataObject again does not add the same rows twice. Items are removed from
                // the last index down to the first.
                int TTotal = ObjInvoice.InvoiceItemDetail.Count;
                if (TTotal > 0)
                {
                    for (int i = TTotal - 1; i >= 0; i--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }
                }


                TransactionLogString = "frmInvoiceGARRERELNew ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);

                // Only rows whose column 10 holds "I" become invoice items; other rows are
                // skipped. A null cell in column 10 makes ToString throw and ends the method
                // through the catch.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        ABM6_Invoice.Defination.InvoiceTransaction trnInvoice = new ABM6_Invoice.Defination.InvoiceTransaction();
                        trnInvoice.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                        TransactionLogString = TransactionLogString + dataGridView1[0, i].Value.ToString() + " ,";
                        // Column 1 is saved as the transaction Id; Fillgv fills it with the
                        // invoice Id and the challan fill with the customer id.
                        trnInvoice.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Id : " + dataGridView1[1, i].Value.ToString() + " ,";
                        trnInvoice.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Item Id : " + dataGridView1[4, i].Value.ToString() + " ,";
                        trnInvoice.ItemName = dataGridView1[5, i].Value.ToString();
                        TransactionLogString = TransactionLogString + " Item Name : " + dataGridView1[5, i].Value.ToString() + " ,";
                        // Columns 11, 28, 29, 33 and 34 are converted only when the cell is not
                        // null and not a single space; otherwise the item keeps its default value.
                        if (dataGridView1[11, i].Value != null && dataGridView1[11, i].Value.ToString() != " ")
                        {
                            trnInvoice.ChallanId__IT_ChallanId = Convert.ToInt64(dataGridView1[11, i].Value.ToString());
                        }
                        trnInvoice.Desc2__IT_Desc2 = dataGridView1[7, i].Value.ToString();
                        // Column 21 feeds both Desc3 and Size.
                        trnInvoice.Desc3__IT_Desc3 = dataGridView1[21, i].Value.ToString();
                        trnInvoice.Size__IT_Size =dataGridView1[21, i].Value.ToString();
                        trnInvoice.Desc4__IT_Desc4 = dataGridView1[23, i].Value.ToString();
                        if (dataGridView1[28, i].Value != null && dataGridView1[28, i].Value.ToString() != " ")
                        {
                            trnInvoice.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        }
                        if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString() != " ")
                        {
                            trnInvoice.Cut__IT_Cut = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                        }
                        
                        TransactionLogString = TransactionLogString + " PCS : " + dataGridView1[28, i].Value.ToString() + " ,";
                       
                        if (dataGridView1[33, i].Value != null && dataGridView1[33, i].Value.ToString() != " ")
                        {
                            trnInvoice.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                        }
                        
                        TransactionLogString = TransactionLogString + " Qty : " + dataGridView1[33, i].Value.ToString() + " ,";
                        trnInvoice.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();
                        if (dataGridView1[34, i].Value != null && dataGridView1[34, i].Value.ToString() != " ")
                        {
                            trnInvoice.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                        }
                        
                        TransactionLogString = TransactionLogString + " Rate : " + dataGridView1[34, i].Value.ToString() + " ,";
                        // The subtotal in column 35 is converted with no null or blank check.
                        trnInvoice.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " SubTotal : " + dataGridView1[35, i].Value.ToString() + " ,";
                        // The item is added only after all its fields are set, so a failure in a
                        // row leaves that row out of the list.
                        ObjInvoice.InvoiceItemDetail.Add(trnInvoice);
                        TransactionLogString = TransactionLogString + " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }

                }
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
        /// Reads the transactions of invoice Id and inserts one grid row per transaction at index n
        /// + 1, marked "I" so Set_DataObject will read it back, then recalculates the grid using
        /// EditDirectFlag. The objI argument is not read here.
        /// </summary>
        public void Fillgv(long Id, ABM6_Invoice.Defination.Invoice objI)
        {
            try
            {

                List<ABM6_Invoice.Defination.InvoiceTransaction> ar = new List<ABM6_Invoice.Defination.InvoiceTransaction>();
                // The second argument is passed as 0.
                ar = Program.ObjInvoiceDL.Read_TransactionNew(Id, 0);
                blnGridChanged = false;
                for (int n = 0; n < ar.Count; n++)
                {
                    // Rows go in from index 1 upward, so row 0 stays above them. Three
                    // transactions give rows 1, 2 and 3 with serial numbers 1, 2 and 3.
                    dataGridView1.Rows.Insert(n + 1, 1);
                    dataGridView1[0, n + 1].Value = (n + 1);
                    // Every row gets the same invoice Id in column 1, not a per-transaction id.
                    dataGridView1[1, n + 1].Value = Id;
                    dataGridView1[2, n + 1].Value = ar[n].GroupNo;
                    dataGridView1[3, n + 1].Value = ar[n].GrpName;
                    dataGridView1[4, n + 1].Value = ar[n].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, n + 1].Value = ar[n].ItemName.ToString();
                    // This "I" marker is what Set_DataObject uses to pick the row as an item.
                    dataGridView1[10, n + 1].Value = "I";
                    // The challan id goes into column 11 as text; Set_DataObject converts it back
                    // to a long.
                    dataGridView1[11, n + 1].Value = ar[n].ChallanId__IT_ChallanId.ToString();
                    dataGridView1[6, n + 1].Value = ar[n].Desc1__IT_Desc1;
                    dataGridView1[7, n + 1].Value = ar[n].Desc2__IT_Desc2;
                    dataGridView1[21, n + 1].Value = ar[n].Desc3__IT_Desc3;
                    dataGridView1[23, n + 1].Value = ar[n].Desc4__IT_Desc4;
                    dataGridView1[31, n + 1].Value = ar[n].RateType__IT_RateType.ToString(); ;
                    dataGridView1[33, n + 1].Value = Convert.ToDouble(ar[n].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, n + 1].Value = Convert.ToDouble(ar[n].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, n + 1].Value = Convert.ToDouble(ar[n].Cut__IT_Cut.ToString());
                    dataGridView1[32, n + 1].Value = ar[n].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, n + 1].Value = ar[n].Rate__IT_Rate.ToString(); ;
                    dataGridView1[35, n + 1].Value = ar[n].SubTotal__IT_SubTotal.ToString();

                }
                // Totals are computed only once, after all rows are in place.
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
        /// Lets a key through only if it is a digit, backspace (code 8) or the first decimal point.
        /// With "12" a '.' is accepted; with "12.5" a second '.' is blocked. Any other key,
        /// including '-', is blocked by setting Handled.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // The check looks at the whole current text, so a dot anywhere in it blocks
                // another one even if that text is selected and about to be replaced.
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
                        e.Handled = true;
                    else
                    e.Handled = false;
                }
                else
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '.' && e.KeyChar != 8)
                        e.Handled = true;
                    else
                        e.Handled = false;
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
        /// Reads two keys from the "SalesInvoiceNew" section of the company INI file to set up
        /// print preview and the design field.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                // This local Flag hides the form's Flag field, which this method leaves unchanged.
                // A missing key reads as "T", so preview is on by default.
                string Flag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPreview", "T");
                string DesignVisible = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "DesignVisible", "");
                // Only the exact value "T" shows the design label and box; a missing key reads as
                // empty and hides them.
                if (DesignVisible == "T")
                {
                    lblDesign.Visible = true;
                    txtDesign.Visible = true;
                }
                else
                {
                    lblDesign.Visible = false;
                    txtDesign.Visible = false;
                }
                if (Flag == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (Flag == "F")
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
        /// Reads the challans for Id and fills the header from the first one, while the challan and
        /// bale numbers of all of them are joined into one text each. The grid rows come from
        /// strChallanId, not from the Id argument, and are inserted from index 1 upward, marked
        /// "I", and then totalled.
        /// </summary>
        public void Fill_DirectData_FromChallan(string Id)
        {
            try
            {
                List<ABM6_Challan.Defination.Challan> arChallan= new List<ABM6_Challan.Defination.Challan>();
                ABM6_Challan.Defination.Challan ObjChallan = new ABM6_Challan.Defination.Challan();
                string fetchAgain = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
                // When the INI value is "T" the customer and challan number cannot be edited after
                // the fill; any other value, or a missing key, leaves them editable.
                if (fetchAgain == "T")
                {
                    alstcustomerNew.Enabled = false;
                    txtChallanNo.Enabled = false;
                }
                else
                {
                    alstcustomerNew.Enabled = true;
                    txtChallanNo.Enabled = true;
                }
                arChallan = ObjChallanDL.Read_ChallanForInvoice(Id);
                // An empty result makes this index throw, so nothing below is filled and the catch
                // reports the error.
                ObjChallan = arChallan[0];
                string strChallan = "";
                string strBale = "";
                for (int i = 0; i < arChallan.Count; i++)
                {
                    strChallan = strChallan + arChallan[i].InvoiceNumber__IM_InvoiceNo + ",";
                    strBale = strBale + arChallan[i].BaleNo__IM_BaleNo + ",";

                }
                // Drops the trailing comma left by the loop: challan numbers 12 and 15 build
                // "12,15," and end as "12,15". With no challans both strings stay empty.
                if (strChallan.Length > 0)
                {
                    strChallan = strChallan.Substring(0, strChallan.Length - 1);
                }
                if (strBale.Length > 0)
                {
                    strBale = strBale.Substring(0, strBale.Length - 1);
                }
                txtChallanNo.Text = strChallan.ToString();
                txtBaleNo.Text = strBale.ToString();
                // Customer, date, agent, transport and delivery fields all come from the first
                // challan only.
                alstcustomerNew.SelId = int.Parse(ObjChallan.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = ObjChallan.CustName.ToString() ;

                txtLrNo.Text = ObjChallan.LRNo__IM_LRNo.ToString();
                txtOrderNo.Text = ObjChallan.OrderNo__IM_OrderNo.ToString();
                // The bale count box shows SelectedChallanNo rather than a count taken from the
                // challans.
                txtNoOfBales.Text = SelectedChallanNo.ToString();


                // Both the invoice date and the challan date take the first challan's date.
                dtpDate.Value = ObjChallan.Date__IM_Date;
                dtpChallanDate.Value = ObjChallan.Date__IM_Date;
                dtpLrDate.Value = ObjChallan.LRDate__IM_LRDate;
              
              
                alstAgent.SelId = int.Parse(ObjChallan.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjChallan.AgentName.ToString();
                alstHaste.SelId= ObjChallan.HasteId__IM_HasteId ;
                alstHaste.SelText = ObjChallan.HasteName;
                alstDelivery.SelText = ObjChallan.DeliveryAt__IM_DeliveryAt.ToString();
                txtDeliveryAt.Text = ObjChallan.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjChallan.Remarks1__IM_Remarks1;
                txtTranRemarks.Text = ObjChallan.Remarks2__IM_Remarks2;


                txtTransport.Text = ObjChallan.TransportName__IM_Transport.ToString();
                alstTrasport.SelText = ObjChallan.TransportName__IM_Transport.ToString();


                ABM6_Item.ItemGroup objItemGrp = new ABM6_Item.ItemGroup();
                ABM6_Item.Item objItem = new ABM6_Item.Item();



                    List<ABM6_Challan.ChallanTransaction> ar = new List<ABM6_Challan.ChallanTransaction>();
                   ar = ObjChallanDL.Read_Transaction_Data_ForInvoice(strChallanId);
                    for (int i = 0; i < ar.Count; i++)
                    {

                        // Each challan transaction becomes a grid row at index i + 1, keeping row
                        // 0 above the loaded rows.
                        dataGridView1.Rows.Insert(i + 1, 1);
                        dataGridView1[0, i + 1].Value = (i + 1);
                        int ItemId = Convert.ToInt32(ar[i].ItemId__IT_ItemId.ToString());
                        // Each item is read one row at a time to get its group number and group
                        // name for columns 2 and 3.
                        objItem = Program.ObjItemDL.ReadItem(ItemId);
                        int grpId = Convert.ToInt32(objItem.GroupNo__IM_GrpNo.ToString());
                        // Column 1 holds the selected customer id for every row; Set_DataObject
                        // later saves it as the transaction Id.
                        dataGridView1[1, i + 1].Value = alstcustomerNew.SelId;
                        dataGridView1[2, i + 1].Value = grpId;
                        dataGridView1[3, i + 1].Value = objItem.GroupName;
                        dataGridView1[4, i + 1].Value = ar[i].ItemId__IT_ItemId.ToString();
                        dataGridView1[5, i + 1].Value = ar[i].ItemName.ToString();
                        dataGridView1[10, i + 1].Value = "I";
                        // The challan transaction's own Id goes into column 11, which
                        // Set_DataObject saves as the item's challan id.
                        dataGridView1[11, i + 1].Value = ar[i].Id__IT_Id.ToString();
                        dataGridView1[6, i + 1].Value = ar[i].Desc1__IT_Desc1;
                        dataGridView1[7, i + 1].Value = ar[i].Desc2__IT_Desc2;
                        dataGridView1[8, i + 1].Value = ar[i].Desc3__IT_Desc3;
                        dataGridView1[31, i + 1].Value = ar[i].RateType__IT_RateType.ToString();
                        dataGridView1[21, i + 1].Value = ar[i].Desc3__IT_Desc3.ToString();
                        dataGridView1[23, i + 1].Value = ar[i].Desc4__IT_Desc4;
                        dataGridView1[22, i + 1].Value = ar[i].Remark2__IT_Remark2.ToString();
                        // The quantity in column 33 is taken from the challan piece count, the
                        // same value as pieces in column 28; it is assigned again below as text.
                        dataGridView1[33, i + 1].Value = Convert.ToDouble(ar[i].Pcs__IT_Pcs.ToString());
                        dataGridView1[28, i + 1].Value = Convert.ToDouble(ar[i].Pcs__IT_Pcs.ToString());
                        dataGridView1[29, i + 1].Value = Convert.ToDouble(ar[i].Cut__IT_Cut.ToString());
                        dataGridView1[32, i + 1].Value = ar[i].StockQty__IT_StockQty.ToString();
                        dataGridView1[33, i + 1].Value = ar[i].Pcs__IT_Pcs.ToString();
                        dataGridView1[34, i + 1].Value = ar[i].Rate__IT_Rate.ToString();
                        dataGridView1[35, i + 1].Value = ar[i].SubTotal__IT_SubTotal.ToString();

                    }
                    // The grid is recalculated with the "F" flag here, whatever EditDirectFlag
                    // holds.
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    // Pieces and total are read from the grid's last row after the recalculation;
                    // a null cell there makes ToString throw into the catch.
                    int Rows = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, Rows - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, Rows - 1].Value.ToString();
                
               
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Rebuilds the rate list combo with a "------" entry of value 0 first and then each
        /// account in the rate list group, and selects that first entry by its text. With no
        /// accounts only the placeholder remains.
        /// </summary>
        public void fill_comboRateList()
        {
            try
            {
                cmbratelist.Items.Clear();
                List<ABM6_Account.Account> ARacc = new List<ABM6_Account.Account>();
                // The three empty strings are passed as the remaining filters of the account read.
                ARacc = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.RateListAcc.ToString(), "", "", "");

                cmbratelist.Items.Add(new Weldano.AmisysItem("------", 0));
                if (ARacc.Count > 0)
                {

                    for (int ctr = 0; ctr < ARacc.Count; ctr++)
                    {
                        cmbratelist.Items.Add(new Weldano.AmisysItem(ARacc[ctr].Name__AM_AccName.ToString(), ARacc[ctr].Id__AM_AccId));
                    }
                }
                cmbratelist.Text = cmbratelist.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Applies the theme and puts focus on the customer list when the form loads; the start
        /// entry goes to the form log and the end entry to the general log.
        /// </summary>
        private void frmInvoiceGARRERELNew_Load(object sender, EventArgs e)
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
        /// Places the customer list at a fixed offset of 125 and 90 from the gbWork group box and
        /// gives it the company object and the customer group number it lists from.
        /// </summary>
        private void alstcustomerNew_ShowList()
        {
            try
            {
                alstcustomerNew.X_Axis = (this.gbWork.Location.X + 125);
                this.alstcustomerNew.Y_Axis = (this.gbWork.Location.Y + 90);
                this.alstcustomerNew.objCmp = Program.MyCmp2;
                this.alstcustomerNew.GrpNo = Program.oGlobal.GrpCustomer.ToString();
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
