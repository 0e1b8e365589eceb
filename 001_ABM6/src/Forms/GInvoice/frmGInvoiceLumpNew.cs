/*
 * Collects a lump sales invoice from the form's controls and grid into one shared invoice object,
 * and loads saved invoice lines back into the grid. Set_DataObject copies the header fields, calls
 * SetChargesAndTotal, derives the clearance flag and then rebuilds the invoice's item list from
 * every grid row marked "I" in column 10. Fillgv writes saved lines into the grid using the same
 * column layout and the same "I" marker, so grid data can pass back through Set_DataObject. The
 * remaining methods set up input controls: numeric key filtering, print-preview and design
 * visibility read from the company INI file, the rate list combo and the customer list popup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;
using System.Net.NetworkInformation;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceLumpNew : Form
    {

        #region property

        private System.ComponentModel.IContainer components = null;
        private string BlockCustomerMaster = "";
        public string Flag = "N";
        public string SFlag = "F";
        /// <summary>
        /// Set_DataObject stamps EntryDate only while this is "New", so edited invoices keep the
        /// entry date they were loaded with.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Fillgv resets this to false before it writes rows into the grid.
        /// </summary>
        private bool blnGridChanged = false;

        /// <summary>
        /// Read once from the global settings when the form is constructed, so later changes to the
        /// global value do not reach an open form.
        /// </summary>
        double TcsPer = Program.oGlobal.TcsPer;
        /// <summary>
        /// Copied into the invoice's challan ids by Set_DataObject; a non-empty value makes it set
        /// AddInStock to "F".
        /// </summary>
        public string strChallanId = "";
        public string DirectFlag = "F";
        public int SelectedChallanNo = 0;
        public string EditDirectFlag = "F";
        //variable to store the discount %
        double Discount = 0;
        //variable to store the closing balance of the customer
        
        double ClosingBal = 0;
        double CreaditLimit = 0;
        public string MasterLogString = "";
        public string TransactionLogString = "";

        //For new Invoice
        ABM6_Account.baseAccount ObjAccount = new ABM6_Account.baseAccount();
        /// <summary>
        /// One invoice object is reused for the life of the form; Set_DataObject overwrites its
        /// header and empties and refills its item list on every call.
        /// </summary>
        ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        ABM6_Challan.DataLayer.ChallanDL ObjChallanDL = new ABM6_Challan.DataLayer.ChallanDL(Program.MyCmp2, Program.oGlobal);
        ABM6_Challan.Defination.Challan ObjOrder = new ABM6_Challan.Defination.Challan();
        
        #endregion


        public frmGInvoiceLumpNew()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Must run before the invoice is saved; on any exception the message is shown and logged
        /// and ObjInvoice is left with only the fields set before the failure.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // With no customer chosen the method returns before touching ObjInvoice, so the
                // invoice keeps whatever values it had.
                if (alstcustomerNew.SelText == "")
                {
                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstcustomerNew.Focus();
                    return;
                }

                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                // A combo with nothing selected has a null SelectedValue, so ToString throws and
                // control jumps to the catch block.
                ObjInvoice.TaxTypeId__IM_TaxTypeId = int.Parse(cmbtaxtype.SelectedValue.ToString());
                ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = int.Parse(cmbInvType.SelectedValue.ToString());
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(cmbSales.SelectedValue.ToString());
                // The rate list combo holds AmisysItem entries built by fill_comboRateList, so the
                // "------" placeholder yields a rate list id of 0.
                ObjInvoice.RateListId__IM_RateListId = ((Weldano.AmisysItem)cmbratelist.SelectedItem).Value;
                ObjInvoice.CustomerId__IM_CustId = alstcustomerNew.SelId;
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // int.Parse throws on an empty or non-numeric invoice number, ending the method in
                // the catch block.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                ObjInvoice.StrInvNo__IM_StrInvNo = txtStrInvNo.Text.ToString();
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                ObjInvoice.TransportId__IM_TransportId = alstTransport.SelId;
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text.ToString();

                //Registerd, unregisterd

                ObjInvoice.Remarks3__IM_Remarks3 = cmbRegisterd.Text.ToString();
                // Only the exact text "Cash Sale" maps to "Cash"; any other text, including an
                // empty combo, is stored as "Credit".
                if (cmbCashCredit.Text == "Cash Sale")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else { ObjInvoice.CashCredit__IM_CashCredit = "Credit"; };
                ObjInvoice.ChallanId__IM_ChallanIds = strChallanId;

                // Address and GST number are first taken from the selected list item, then
                // replaced below by a fresh read of the account, so the stored account details are
                // what the invoice ends up with.
                if (alstcustomerNew.SelectedItem != null)
                {
                    ObjInvoice.CustomerAdd__IM_CustAdd = alstcustomerNew.SelectedItem.AccDetails.PrintingAddress__AD_PrintingAddress;
                    ObjInvoice.GSTNo__IM_GSTNo = alstcustomerNew.SelectedItem.AccDetails.CGSTNo__AD_CGSTNo;
                }

                ABM6_Account.Account accdetails = new ABM6_Account.Account();
                // Reads the account by the selected customer id; the two assignments after it
                // dereference AccDetails directly.
                accdetails = Program.ObjAccountDL.Readaccount_detail(Convert.ToInt64(alstcustomerNew.SelId));

                ObjInvoice.CustomerAdd__IM_CustAdd = accdetails.AccDetails.PrintingAddress__AD_PrintingAddress;
                ObjInvoice.GSTNo__IM_GSTNo = accdetails.AccDetails.CGSTNo__AD_CGSTNo;

                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                }

                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                ObjInvoice.Date__IM_Date = dtpDate.Value;
                ObjInvoice.HasteId__IM_HasteId = Convert.ToInt32(alstHaste.SelId.ToString());
                ObjInvoice.HasteName = alstHaste.SelText.ToString();
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                ObjInvoice.Remarks3__IM_Remarks3 = cmbRegisterd.Text.ToString();
                // A blank bale count leaves the previous NoOfBale value in place; Convert.ToInt16
                // throws for text outside the Int16 range, for example 40000.
                if (txtNoOfBales.Text.ToString() != "")
                {
                    ObjInvoice.NoOFBale__IM_NoOfBale = Convert.ToInt16(txtNoOfBales.Text.ToString());
                }
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value;
                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value;
                ObjInvoice.OrderDate__IM_OrderDate = dtpOrderDate.Value;
                ObjInvoice.PackedBy__IM_PackedBy = txtstrType.Text;
                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                // Commission percent and payment days are only overwritten when their boxes hold
                // text, so blank boxes keep the earlier values.
                if ((txtAgentComPer.Text != null) && (txtAgentComPer.Text.ToString() != ""))
                {
                    ObjInvoice.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(txtAgentComPer.Text.ToString());
                }

                ObjInvoice.DeliverdBy__IM_DeliverdBy = txtDeliveryBy.Text.ToString();
                if ((txtpymtdays.Text != null) && (txtpymtdays.Text.ToString() != ""))
                {
                    ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                }
                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                // Any attached challan ids make AddInStock "F"; with none, the field keeps its
                // current value.
                if (ObjInvoice.ChallanId__IM_ChallanIds.Length > 0)
                {
                    ObjInvoice.AddInStock__IM_AddInStock = "F";
                }
                // NetAmt takes ReceivedAmount as it stands here, before SetChargesAndTotal runs.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;

                Program.oGlobal.objLog.WriteLog(MasterLogString);

                // RefAmt and Cleared below read GTaxable and BillAmt after this call, so whatever
                // the call sets there is what they see; moving it later changes both results.
                SetChargesAndTotal();

                ObjInvoice.RefAmt__IM_RefAmt = ObjInvoice.GTaxable__IM_GTaxable;
                // Reset to 0 so the header discount comes only from the rows read below; the row
                // loop leaves it at the last positive row discount, for example rows with 0, 5, 0
                // and 3 give 3.
                ObjInvoice.DiscPer__IM_DiscPer = 0;

                // A bill of 1000 with 900 received gives "F"; with 1000 or more received it gives
                // "T", since equality counts as cleared.
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else { ObjInvoice.Cleared__IM_Cleared = "T"; };

                //For New
                //Remove all items from ObjInvoice.TransactionDetails List
                int TCount = ObjInvoice.InvoiceItemDetail.Count;
                // Removing from the last index down keeps the remaining indexes valid while the
                // list empties, so rows from an earlier call are never kept twice.
                if (TCount > 0)
                {
                    for (int i = TCount - 1; i >= 0; i--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }
                }
                TransactionLogString = "frmGInvoiceLumpNew ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                // Every grid row is visited, but only rows whose column 10 holds "I" become
                // invoice lines; column 10 must hold a value in every row, because a null there
                // throws and leaves the item list only partly rebuilt.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        ABM6_Invoice.Defination.InvoiceTransaction TD = new ABM6_Invoice.Defination.InvoiceTransaction();

                        // Columns 0, 1, 4, 5, 7, 13, 21, 23, 31 and 35 are read without a null
                        // check and must be filled in every item row; the remaining numeric
                        // columns are optional and leave the field at its default when blank.
                        TD.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                        TD.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                        TD.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        TD.ItemName = dataGridView1[5, i].Value.ToString();
                        if ((dataGridView1[6, i].Value != null) && (dataGridView1[6, i].Value.ToString() != ""))
                        {
                            TD.ChallanId__IT_ChallanId = Convert.ToInt64(dataGridView1[6, i].Value.ToString());
                        }
                        TD.Extra1__IT_Extra1 = dataGridView1[13, i].Value.ToString();
                        TD.Desc2__IT_Desc2 = dataGridView1[7, i].Value.ToString();
                        TD.Desc3__IT_Desc3 = dataGridView1[21, i].Value.ToString();
                        TD.Desc4__IT_Desc4 = dataGridView1[23, i].Value.ToString();
                        if ((dataGridView1[28, i].Value != null) && (dataGridView1[28, i].Value.ToString() != ""))
                        {
                            TD.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        }
                        if ((dataGridView1[29, i].Value != null) && (dataGridView1[29, i].Value.ToString() != ""))
                        {
                            TD.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                        }
                        if ((dataGridView1[33, i].Value != null) && (dataGridView1[33, i].Value.ToString() != ""))
                        {
                            TD.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                        }
                        TD.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();
                        if ((dataGridView1[34, i].Value != null) && (dataGridView1[34, i].Value.ToString() != ""))
                        {
                            TD.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                        }
                        TD.Total1__IT_Total1 = Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                        if ((dataGridView1[12, i].Value != null) && (dataGridView1[12, i].Value.ToString() != ""))
                        {
                            TD.HSNId__IT_HSNId = long.Parse(dataGridView1[12, i].Value.ToString());
                        }
                        if ((dataGridView1[40, i].Value != null) && (dataGridView1[40, i].Value.ToString() != ""))
                        {
                            TD.Remark4__IT_Remark4 = dataGridView1[40, i].Value.ToString();
                        }
                        if ((dataGridView1[41, i].Value != null) && (dataGridView1[41, i].Value.ToString() != ""))
                        {
                            TD.DiscPer__IT_DisPer = Convert.ToDouble(dataGridView1[41, i].Value.ToString());
                        }
                        if (TD.DiscPer__IT_DisPer > 0)
                        {
                            ObjInvoice.DiscPer__IM_DiscPer = TD.DiscPer__IT_DisPer;
                        }
                        if (TD.DiscPer__IT_DisPer > 0)
                        {
                            ObjInvoice.DiscPer__IM_DiscPer = TD.DiscPer__IT_DisPer;
                        }
                        if ((dataGridView1[42, i].Value != null) && (dataGridView1[42, i].Value.ToString() != ""))
                        {
                            TD.DisAmt__IT_DisAmt = Convert.ToDouble(dataGridView1[42, i].Value.ToString());
                        }
                        if ((dataGridView1[45, i].Value != null) && (dataGridView1[45, i].Value.ToString() != ""))
                        {
                            TD.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(dataGridView1[45, i].Value.ToString());
                        }
                        if ((dataGridView1[46, i].Value != null) && (dataGridView1[46, i].Value.ToString() != ""))
                        {
                            TD.CGSTPer__IT_CGSTPer = Convert.ToDouble(dataGridView1[46, i].Value.ToString());
                        }
                        if ((dataGridView1[47, i].Value != null) && (dataGridView1[47, i].Value.ToString() != ""))
                        {
                            TD.CGSTAmt__IT_CGSTAmt = Convert.ToDouble(dataGridView1[47, i].Value.ToString());
                        }
                        if ((dataGridView1[48, i].Value != null) && (dataGridView1[48, i].Value.ToString() != ""))
                        {
                            TD.SGSTPer__IT_SGSTPer = Convert.ToDouble(dataGridView1[48, i].Value.ToString());
                        }
                        if ((dataGridView1[49, i].Value != null) && (dataGridView1[49, i].Value.ToString() != ""))
                        {
                            TD.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(dataGridView1[49, i].Value.ToString());
                        }
                        if ((dataGridView1[50, i].Value != null) && (dataGridView1[50, i].Value.ToString() != ""))
                        {
                            TD.IGSTPer__IT_IGSTPer = Convert.ToDouble(dataGridView1[50, i].Value.ToString());
                        }
                        if ((dataGridView1[51, i].Value != null) && (dataGridView1[51, i].Value.ToString() != ""))
                        {
                            TD.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(dataGridView1[51, i].Value.ToString());
                        }
                        if ((dataGridView1[52, i].Value != null) && (dataGridView1[52, i].Value.ToString() != ""))
                        {
                            TD.TotalGST__IT_TotalGST = Convert.ToDouble(dataGridView1[52, i].Value.ToString());
                        }
                        // With IGST present the line rate is the IGST rate, for example 12;
                        // otherwise it is CGST plus SGST, for example 2.5 plus 2.5 gives 5.
                        if (TD.IGSTPer__IT_IGSTPer > 0)
                        {
                            TD.GSTPer__IT_GSTPer = TD.IGSTPer__IT_IGSTPer;
                        }
                        else
                        {
                            TD.GSTPer__IT_GSTPer = TD.SGSTPer__IT_SGSTPer + TD.CGSTPer__IT_CGSTPer;
                        }
                        if ((dataGridView1[55, i].Value != null) && (dataGridView1[55, i].Value.ToString() != ""))
                        {
                            TD.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[55, i].Value.ToString());
                        }
                        // Each line is added in grid order, so its position in the list follows
                        // the grid, not its SrNo value.
                        ObjInvoice.InvoiceItemDetail.Add(TD);
                        // The log string keeps growing, so each write repeats the whole text
                        // logged so far for this call.
                        TransactionLogString += " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception error)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + error.Message + " Source : " + error.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reads the saved lines for Id and inserts one grid row per line starting at row index 1,
        /// so row 0 stays above them; the grid must already have at least one row, or inserting at
        /// index 1 throws.
        /// </summary>
        public void Fillgv(long Id, ABM6_Invoice.Defination.Invoice objI)
        {
            try
            {
                List<ABM6_Invoice.Defination.InvoiceTransaction> lstId = new List<ABM6_Invoice.Defination.InvoiceTransaction>();

                // The second argument is passed as 0 to the data layer read; the returned list
                // order decides the grid order and the serial numbers written below.
                lstId = Program.ObjInvoiceDL.Read_TransactionNew(Id, 0);
                blnGridChanged = false;
                for (int i = 0; i < lstId.Count; i++)
                {
                    // Inserting at i + 1 pushes any rows that already followed row 0 further down,
                    // so calling this twice without clearing the grid leaves both sets of lines in
                    // it.
                    dataGridView1.Rows.Insert(i + 1, 1);

                    // Serial numbers restart at 1 for the loaded lines whatever SrNo they were
                    // saved with.
                    dataGridView1[0, i + 1].Value = i + 1;
                    // Every loaded row gets the Id passed in, which Set_DataObject later reads
                    // from column 1 as the line's Id.
                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = lstId[i].GroupNo;
                    dataGridView1[3, i + 1].Value = lstId[i].GrpName;
                    dataGridView1[4, i + 1].Value = lstId[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = lstId[i].ItemName.ToString();
                    dataGridView1[6, i + 1].Value = lstId[i].ChallanId__IT_ChallanId.ToString();                    //ChallanId
                    // The "I" marker is what Set_DataObject filters on, so rows loaded here are
                    // included the next time the invoice is collected.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[7, i + 1].Value = lstId[i].Desc2__IT_Desc2;
                    dataGridView1[13, i + 1].Value = lstId[i].Extra1__IT_Extra1;
                    dataGridView1[21, i + 1].Value = lstId[i].Desc3__IT_Desc3;
                    dataGridView1[23, i + 1].Value = lstId[i].Desc4__IT_Desc4;
                    dataGridView1[31, i + 1].Value = lstId[i].RateType__IT_RateType.ToString();
                    // Most amounts are stored as text and Set_DataObject parses them back with
                    // Convert, so the text form must stay parseable in the current culture.
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(lstId[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(lstId[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(lstId[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[32, i + 1].Value = lstId[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, i + 1].Value = lstId[i].Rate__IT_Rate.ToString();       //rate
                    dataGridView1[35, i + 1].Value = lstId[i].Total1__IT_Total1.ToString();
                    dataGridView1[11, i + 1].Value = lstId[i].HSNCode;                  //HSNCode
                    dataGridView1[12, i + 1].Value = lstId[i].HSNId__IT_HSNId;
                    dataGridView1[40, i + 1].Value = lstId[i].Remark4__IT_Remark4.ToString();
                    dataGridView1[41, i + 1].Value = lstId[i].DiscPer__IT_DisPer.ToString();



                    dataGridView1[42, i + 1].Value = lstId[i].DisAmt__IT_DisAmt.ToString();

                    dataGridView1[45, i + 1].Value = lstId[i].TaxablAmt__IT_TaxablAmt.ToString();
                    dataGridView1[46, i + 1].Value = lstId[i].CGSTPer__IT_CGSTPer.ToString();
                    dataGridView1[47, i + 1].Value = lstId[i].CGSTAmt__IT_CGSTAmt.ToString();
                    dataGridView1[48, i + 1].Value = lstId[i].SGSTPer__IT_SGSTPer.ToString();
                    dataGridView1[49, i + 1].Value = lstId[i].SGSTAmt__IT_SGSTAmt.ToString();
                    dataGridView1[50, i + 1].Value = lstId[i].IGSTPer__IT_IGSTPer.ToString();
                    dataGridView1[51, i + 1].Value = lstId[i].IGSTAmt__IT_IGSTAmt.ToString();
                    dataGridView1[52, i + 1].Value = lstId[i].TotalGST__IT_TotalGST.ToString();

                    dataGridView1[55, i + 1].Value = lstId[i].SubTotal__IT_SubTotal.ToString();

                    // The HSN code is shown as a tooltip on the pieces and metres cells; a null
                    // HSN code makes ToString throw and stops the load at this row.
                    dataGridView1.Rows[i + 1].Cells[28].ToolTipText = dataGridView1[11, i + 1].Value.ToString(); ;
                    dataGridView1.Rows[i + 1].Cells[29].ToolTipText = dataGridView1[11, i + 1].Value.ToString(); ;
                }
            }
            catch (Exception error)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + error.Message + " Source : " + error.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sets e.Handled for a key press so the box accepts only digits (codes 48 to 57),
        /// backspace (code 8) and one decimal point.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // The check looks at the whole current text, so with "12.5" in the box a second
                // '.' is rejected while digits and backspace still pass.
                if (t.Text.Contains(".") == true)
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                        e.Handled = true;
                    else
                        e.Handled = false;
                }
                else
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != '.')
                        e.Handled = true;
                    else
                        e.Handled = false;
                }
            }
            catch (Exception error)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + error.Message + " Source : " + error.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Both settings come from the "SalesInvoiceNew" section of the company INI file;
        /// PrintPreview defaults to "T" and DesignVisible to an empty value, which hides the design
        /// controls.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string str = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPreview", "T");
                string Design = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "DesignVisible", "");
                // Only the exact value "T" shows the design label and text box; anything else
                // hides them.
                if (Design == "T")
                {
                    lblDesign.Visible = true;
                    txtDesign.Visible = true;
                }
                else
                {
                    lblDesign.Visible = false;
                    txtDesign.Visible = false;
                }
                // A PrintPreview value other than "T" or "F" leaves the checkbox as it was.
                if (str == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (str == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception error)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + error.Message + " Source : " + error.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Clearing first lets this run more than once without repeating entries; the placeholder
        /// always sits at index 0 with value 0, ahead of one entry per account in the configured
        /// rate list group.
        /// </summary>
        public void fill_comboRateList()
        {
            try
            {
                cmbratelist.Items.Clear();
                List<ABM6_Account.Account> objratelistAcc = new List<ABM6_Account.Account>();
                // The rate list accounts are read by the group number held in the global
                // RateListAcc setting, with the three other filter arguments left empty.
                objratelistAcc = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.RateListAcc.ToString(), "", "", "");
                cmbratelist.Items.Add(new Weldano.AmisysItem("------", 0));
                if (objratelistAcc.Count > 0)
                {
                    for (int i = 0; i < objratelistAcc.Count; i++)
                    {
                        cmbratelist.Items.Add(new Weldano.AmisysItem(objratelistAcc[i].Name__AM_AccName.ToString(), objratelistAcc[i].Id__AM_AccId));
                    }
                }
                // Setting Text to the first item selects the placeholder, so Set_DataObject stores
                // a rate list id of 0 until the user picks a real entry.
                cmbratelist.Text = cmbratelist.Items[0].ToString();
            }
            catch (Exception error)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + error.Message + " Source : " + error.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Applies the theme and moves focus to the customer selector, which Set_DataObject also
        /// requires to be filled before it collects anything.
        /// </summary>
        private void frmGInvoiceLumpNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                Weldano.AmiTheme2016.ApplyTheme(this);
                alstcustomerNew.Focus();

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception error)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + error.Message + " Source : " + error.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prepares the customer popup before it opens: it is placed at fixed offsets from the work
        /// group box and bound to the current company and the global customer group number.
        /// </summary>
        private void alstcustomerNew_ShowList()
        {
            try
            {
                alstcustomerNew.X_Axis = gbWork.Location.X + 125;
                alstcustomerNew.Y_Axis = gbWork.Location.Y + 90;
                alstcustomerNew.objCmp = Program.MyCmp2;
                alstcustomerNew.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception error)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + error.Message + " Source : " + error.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }

}
