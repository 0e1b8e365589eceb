/*
 * Builds a sales invoice from a Windows Forms entry screen and loads saved invoice lines back into
 * its item grid. Set_DataObject checks that a customer is chosen, copies the header controls into
 * the form-level invoice object, then rebuilds that object's item list from the grid rows marked
 * "I". Fillgv fills those grid rows from stored invoice lines, so the two methods share one
 * column-index layout: what Fillgv writes at a given index is read back from the same index.
 * KeyPressValidation filters keystrokes so a text box accepts only an unsigned decimal number.
 * Each method catches its own exceptions, shows the message and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;

using ObbeNix;
using Weldano;


using ABM6_Invoice.Defination;
using ABM6_Challan.Defination;
using ABM6_Account;



namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceNew : Form
    {
        /// <summary>
        /// Holds the error text built in each catch block; it is shown and logged, then left for
        /// the next failure to overwrite.
        /// </summary>
        private string LogMessage;

        #region Declaration

        public string Flag = "N";
        public string SFlag = "F";
        /// <summary>
        /// Set_DataObject compares this with "New" and stamps the entry date only in that case, so
        /// any other value leaves the invoice's existing entry date in place.
        /// </summary>
        public string SaveFlag = "New";
        public int IntRow;

        /// <summary>
        /// Fillgv clears this before it loads rows, so rows loaded from storage do not count as
        /// user changes.
        /// </summary>
        private bool blnGridChanged = false;

        /// <summary>
        /// Copied as is into the invoice's challan-id field by Set_DataObject.
        /// </summary>
        public string strChallanId = "";
        public string DirectFlag = "F";
        public int SelectedChallanNo = 0;
        public string EditDirectFlag = "F";


        baseAccount ObjAccount = new baseAccount();
        /// <summary>
        /// One invoice object serves the whole life of the form. Each call to Set_DataObject
        /// overwrites its header fields and replaces its item lines instead of creating a new
        /// invoice.
        /// </summary>
        ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        ABM6_Challan.Defination.Challan ObjOrder = new ABM6_Challan.Defination.Challan();

        double Discount = 0;
        double ClosingBal = 0;
        double CreaditLimit = 0;
        /// <summary>
        /// Set_DataObject appends to this on every call and no shown code clears it. A second call
        /// therefore logs the earlier values again ahead of the new ones.
        /// </summary>
        public string MasterLogString = "";
        /// <summary>
        /// Set_DataObject resets this at the start of its item loop and then appends to it once for
        /// each line it adds.
        /// </summary>
        public string TransactionLogString = "";
        public long GvId;

        #endregion

        public int GrpId;
        public int DesginId;

        #region Controls

        private ComboBox cmbSales;
        private Button btnCancel;
        private Button btnSave;
        private Panel pnlHeader;
        private Label lblHeader;
        private GroupBox gbWork;
        private DataGridView dataGridView1;
        private TextBox txtRemarks;
        private DateTimePicker dtpChallanDate;
        private DateTimePicker dtpLrDate;
        private DateTimePicker dtpDate;
        private TextBox txtChallanNo;
        private TextBox txtLrNo;
        private TextBox txtInvNo;
        private TextBox txtInvoiceNo;
        private TextBox txtSuffix;
        private TextBox txtPrefix;
        private Label label9;
        private Label label8;
        private Label label7;
        private Label label6;
        private Label label5;
        private Label label4;
        private Label label3;
        private Label label2;
        private Label label1;
        private Panel pnlFooter;
        private GroupBox gbMain;
        private TextBox txtNoOfBales;
        private Label label19;
        private TextBox txtBaleNo;
        private Label label18;
        private Label label21;
        private CheckBox chkPrintPreview;
        private TextBox txtTotal;
        private TextBox txtP;
        private Label label24;
        private ComboBox cmbCashCredit;
        private GroupBox groupBox1;
        private TextBox txtTrnasBaleNo;
        private Label label36;
        private Label label25;
        private TextBox txtRate;
        private Label label16;
        private TextBox txtPcs;
        private Label label15;
        private Label label22;
        private Label label12;
        private Button btnAdd;
        private TextBox txtItemRemarks;
        private ComboBox cmbGroup;
        private Label label14;
        private TextBox txtpymtdays;
        private Label label13;
        private Label label26;
        private Label label27;
        private ObbeNixGrid alstcustomerNew;
        private WeldanoItemListGrid weldanoItemListGrid1;
        private WeldanoItemListGrid alstItem;
        private Label lblRcvd;
        private TextBox txtRcvdAmt;
        private Label label43;
        private TextBox txtAgentComPer;
        private DateTimePicker dtpOrderDate;
        private TextBox txtOrderNo;
        private Label label28;
        private Label label29;
        private ObbeNixGrid alstAgent;
        private CheckBox ChkWithAddress;
        private Label label37;
        private TextBox txtTaxableAmt;
        private TextBox txtDiscAmt;
        private Label label34;
        private TextBox txtDiscper;
        private Label label35;
        private Label label46;
        private Label label45;
        private TextBox txtsgstAmt;
        private Label lbltaxPer;
        private TextBox txtcgstAmt;
        private TextBox txtsgstper;
        private Label lblVatPer;
        private TextBox txtcgstper;
        private Label label30;
        private TextBox txtigstAmt;
        private Label label31;
        private TextBox txtIgstPer;
        private TextBox txtNetAmt;
        private Label label33;
        private TextBox txtTotal1;
        private Label label32;
        private TextBox txtTotalGST;
        private Label label39;
        private Label label38;
        private ComboBox cmbUnit;
        private ObbeNixHSN alstHSNCode;
        private ComboBox cmbInvType;
        private ComboBox cmbtaxtype;
        private Label label41;
        private ComboBox cmbPCSMtrs;
        private Label label40;
        private Label label42;
        private TextBox txtMtrs;
        private TextBox txtGStateCode;
        private Label label52;
        private ComboBox cmbRegisterd;
        private CheckBox chkIsIGST;
        private TextBox txtAdvance;
        private Panel unusedpannel;
        private Label label44;
        private TextBox txtDeliveryAt;
        private TextBox txtTranRemarks;
        private TextBox txtTransport;
        private Label label11;
        private Label label20;
        private ComboBox cmbratelist;
        private Label label10;
        private TextBox txtDeliveryBy;
        private Label label17;
        private ObbeNixGrid alstHaste;
        private Label label23;
        private TextBox txtDesign;
        private Label lblDesign;
        private Label label47;
        private CheckBox chkGSTApply;
        private Button btnCustomer;
        private TextBox txtStrInvNo;

        /// <summary>
        /// Designer container for components that need disposal along with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion

        /// <summary>
        /// The form's controls exist only after InitializeComponent runs. No other setup happens
        /// here, so the combos and grids are empty until other code fills them.
        /// </summary>
        public frmGInvoiceNew()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the shared invoice object from the form and returns nothing. A missing customer
        /// ends the call early with a warning and leaves the object unchanged. Any parse or
        /// conversion error is caught, shown and logged instead of being passed up. The object can
        /// then hold a mix of new and old values, and the caller gets no signal that this happened.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // An empty customer text is the only check made before the object is touched. The
                // focus moves back to the customer list so the user can pick one.
                if (alstcustomerNew.SelText == "")
                {
                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstcustomerNew.Focus();
                    return;
                }


                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                // The tax type, invoice type and sales account combos must each have a selected
                // value. A null SelectedValue throws, and a value that is not an integer makes
                // int.Parse throw. Either way the catch block handles it.
                ObjInvoice.TaxTypeId__IM_TaxTypeId = int.Parse(cmbtaxtype.SelectedValue.ToString());
                ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = int.Parse(cmbInvType.SelectedValue.ToString());
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(cmbSales.SelectedValue.ToString());
                // The rate list combo holds AmisysItem objects, and the item's Value is stored
                // as the id. An empty selection makes the cast result null and the access throws.
                ObjInvoice.RateListId__IM_RateListId = ((Weldano.AmisysItem)cmbratelist.SelectedItem).Value;

                ObjInvoice.CustomerId__IM_CustId = alstcustomerNew.SelId;
                MasterLogString += "Customer Id :" + alstcustomerNew.SelId.ToString() + " ,";
                MasterLogString += "Customer Name :" + alstcustomerNew.SelText.ToString() + " ,";

                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.Prefix__IM_Prefix =txtPrefix.Text;
                // The numeric invoice number must be a whole number. Text such as "12A" or an
                // empty box throws here and stops every step that follows.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterLogString += txtInvNo.Text.ToString() + " ,";
                ObjInvoice.StrInvNo__IM_StrInvNo = txtStrInvNo.Text.ToString();

                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString += txtInvoiceNo.Text.ToString() + " ,";
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString += txtChallanNo.Text.ToString() + " ,";
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text.ToString();
                MasterLogString += txtLrNo.Text.ToString() + " ,";

                // The GST-apply check box is stored as the letter "T" or "F", not as a bool.
                if(chkGSTApply.Checked)
                    ObjInvoice.Note2__IM_Note2 = "T";
                else
                    ObjInvoice.Note2__IM_Note2 = "F";

                // Only the exact text "Cash Sale" is saved as Cash. Any other combo text, empty
                // text included, is saved as Credit.
                if (cmbCashCredit.Text == "Cash Sale")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }

                
                ObjInvoice.ChallanId__IM_ChallanIds = strChallanId;
                // The address and GST number from the selected list item are set first. They are
                // then replaced by the account read by id just below, so the values from the
                // account record are the ones kept.
                if(alstcustomerNew.SelectedItem != null)
                {
                    ObjInvoice.CustomerAdd__IM_CustAdd = alstcustomerNew.SelectedItem.AccDetails.PrintingAddress__AD_PrintingAddress;
                    ObjInvoice.GSTNo__IM_GSTNo = alstcustomerNew.SelectedItem.AccDetails.CGSTNo__AD_CGSTNo;
                }

                ABM6_Account.Account A = new ABM6_Account.Account();
                // The account is read again by the selected customer id. Its printing address and
                // GST number become the invoice's customer address and GST number.
                A = Program.ObjAccountDL.Readaccount_detail(Convert.ToInt64(alstcustomerNew.SelId));

                ObjInvoice.CustomerAdd__IM_CustAdd = A.AccDetails.PrintingAddress__AD_PrintingAddress;
                ObjInvoice.GSTNo__IM_GSTNo = A.AccDetails.CGSTNo__AD_CGSTNo;
                MasterLogString += ObjInvoice.CustomerAdd__IM_CustAdd + " ,";

                // Only a new invoice gets an entry date. The modified date on the next line is
                // updated on every call, so an edited invoice keeps its first entry time and
                // records the latest change.
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                // Taking only the date part drops the time of day, whatever the culture's date
                // order. For example, 14:35 on the chosen day becomes midnight of that day. The
                // same is done for the challan, LR and order dates.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString += ObjInvoice.Date__IM_Date.ToString() + " ,";
                // The haste selection's id is turned into a string and parsed back to an int. An
                // id above Int32.MaxValue would throw an OverflowException here.
                ObjInvoice.HasteId__IM_HasteId = Convert.ToInt32(alstHaste.SelId.ToString());
                MasterLogString += " Haste Id : " + ObjInvoice.HasteId__IM_HasteId + " ,";
                ObjInvoice.HasteName = alstHaste.SelText.ToString();
                MasterLogString += " Haste Name : " + ObjInvoice.HasteName + " ,";
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                MasterLogString += txtBaleNo.Text.ToString() + " ,";
                // The number of bales is optional. An empty box keeps whatever value the object
                // already had. Text over 32767 or below -32768 overflows Int16, which the catch
                // block handles.
                if (txtNoOfBales.Text.ToString() != "")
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
                // The commission percent and the payment days are set only when their boxes are
                // not empty. Otherwise the earlier values stay, as with the bales count.
                if (txtAgentComPer.Text != null && txtAgentComPer.Text.ToString() != "")
                {
                    ObjInvoice.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(txtAgentComPer.Text.ToString());
                }
                
                ObjInvoice.DeliverdBy__IM_DeliverdBy  = txtDeliveryBy.Text.ToString();
               
                if (txtpymtdays.Text != null && txtpymtdays.Text.ToString() != "")
                {
                    ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                }

                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                MasterLogString += txtTransport.Text.ToString() + " ,";
                ObjInvoice.DeliveryAt__IM_DeliveryAt  = txtDeliveryAt.Text.ToString();
                MasterLogString += txtDeliveryAt.Text.ToString() + " ,";
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterLogString += txtRemarks.Text.ToString() + " Set_MasterObject   End. ,"; 
                ObjInvoice.Remarks2__IM_Remarks2  = txtTranRemarks.Text.ToString();
                // The registered or unregistered combo text is stored in the third remarks field.
                ObjInvoice.Remarks3__IM_Remarks3 = cmbRegisterd.Text.ToString();

                ObjInvoice.IsExportIGST__IM_IsExportIGST = chkIsIGST.Checked;

                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;

                // Trimming means a box with only spaces counts as empty. The advance amount is
                // stored in the invoice's commission amount field.
                if (txtAdvance.Text.ToString().Trim() != "")
                {
                    ObjInvoice.CommAmt__IM_CommAmt = Convert.ToDouble(txtAdvance.Text.ToString());
                }

                Program.oGlobal.objLog.WriteLog(MasterLogString);

                // SetChargesAndTotal must run before the next line, because the reference amount
                // is copied from the taxable total this call leaves behind. The bill amount
                // compared just below is likewise read after this call.
                SetChargesAndTotal();
                ObjInvoice.RefAmt__IM_RefAmt = ObjInvoice.GTaxable__IM_GTaxable;
                // The header discount percent is reset here, then set again from the item lines in
                // the loop below. The last line with a positive discount wins: with lines at 5%
                // and then 10%, the header ends at 10.
                ObjInvoice.DiscPer__IM_DiscPer = 0;

                // The invoice counts as cleared only when the amount received covers the bill. For
                // a bill of 1000, receiving 400 gives "F", while receiving 1000 or 1200 gives "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }


                // Every existing item line is removed before the grid is read again, so repeated
                // calls do not duplicate lines. Removing from the last index down means no
                // remaining item shifts under the loop counter.
                int cnt = ObjInvoice.InvoiceItemDetail.Count;
                if (cnt > 0)
                {
                    for (int i = cnt - 1; i >= 0; i--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }
                }



                TransactionLogString = "frmGInvoiceNew ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);

                // Only rows whose column 10 holds "I" become invoice lines; other rows are
                // skipped. Fillgv marks every row it loads with "I".
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {

                        InvoiceTransaction ObjInvoiceTranstion = new InvoiceTransaction();

                        // Columns 0, 1, 4, 5, 7, 21, 23, 31 and 35 are read with no null check, so
                        // every "I" row must have values in them. Fillgv fills each of these
                        // columns.
                        ObjInvoiceTranstion.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                        ObjInvoiceTranstion.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                        // The item's group, which the stock save reads to leave out the GST charges group's lines.
                        if (dataGridView1[2, i].Value != null && dataGridView1[2, i].Value.ToString() != "")
                            ObjInvoiceTranstion.GroupNo = Convert.ToInt64(dataGridView1[2, i].Value.ToString());
                        ObjInvoiceTranstion.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        ObjInvoiceTranstion.ItemName = dataGridView1[5, i].Value.ToString();
                        
                        // The challan id is optional per line. A blank cell leaves the id at the
                        // value a new InvoiceTransaction starts with.
                        if (dataGridView1[6, i].Value != null && dataGridView1[6, i].Value.ToString() != "")
                        {
                          ObjInvoiceTranstion.ChallanId__IT_ChallanId = Convert.ToInt64(dataGridView1[6, i].Value.ToString());
                        }
                       
                        ObjInvoiceTranstion.Desc2__IT_Desc2 = dataGridView1[7, i].Value.ToString();
                        ObjInvoiceTranstion.Desc3__IT_Desc3 = dataGridView1[21, i].Value.ToString();
                        ObjInvoiceTranstion.Desc4__IT_Desc4 = dataGridView1[23, i].Value.ToString();
                        // Pieces, metres, invoice quantity and rate are each read only when their
                        // cell is filled. This lets a line carry, say, metres with no pieces.
                        if (dataGridView1[28, i].Value != null && dataGridView1[28, i].Value.ToString() != "")
                        {
                            ObjInvoiceTranstion.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        }
                        if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString() != "")
                        {
                            ObjInvoiceTranstion.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                        }
                        if (dataGridView1[33, i].Value != null && dataGridView1[33, i].Value.ToString() != "")
                        {
                            ObjInvoiceTranstion.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                        }
                        ObjInvoiceTranstion.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();
                        if (dataGridView1[34, i].Value != null && dataGridView1[34, i].Value.ToString() != "")
                        {
                            ObjInvoiceTranstion.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                        }
                        ObjInvoiceTranstion.Total1__IT_Total1 = Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                        // The HSN id is read from the hidden id column 12, not from the code text
                        // that Fillgv puts in column 11.
                        if (dataGridView1[12, i].Value != null && dataGridView1[12, i].Value.ToString() != "")
                        {
                            ObjInvoiceTranstion.HSNId__IT_HSNId = long.Parse(dataGridView1[12, i].Value.ToString());
                        }
                        if (dataGridView1[40, i].Value != null && dataGridView1[40, i].Value.ToString() != "")
                        {
                            ObjInvoiceTranstion.Remark4__IT_Remark4 = dataGridView1[40, i].Value.ToString();
                        }

                        if (dataGridView1[41, i].Value != null && dataGridView1[41, i].Value.ToString() != "")
                        {
                            ObjInvoiceTranstion.DiscPer__IT_DisPer = Convert.ToDouble(dataGridView1[41, i].Value.ToString());
                        }

                        // A line's positive discount percent is copied up to the invoice header,
                        // which was reset to 0 before this loop.
                        if (ObjInvoiceTranstion.DiscPer__IT_DisPer > 0)
                        {
                            ObjInvoice.DiscPer__IM_DiscPer = ObjInvoiceTranstion.DiscPer__IT_DisPer;
                        }

                        if (dataGridView1[42, i].Value != null && dataGridView1[42, i].Value.ToString() != "")
                        {
                            ObjInvoiceTranstion.DisAmt__IT_DisAmt = Convert.ToDouble(dataGridView1[42, i].Value.ToString());
                        }

                        if (dataGridView1[45, i].Value != null && dataGridView1[45, i].Value.ToString() != "")
                        {
                            ObjInvoiceTranstion.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(dataGridView1[45, i].Value.ToString());
                        }

                        if (dataGridView1[46, i].Value != null && dataGridView1[46, i].Value.ToString() != "")
                        {
                            ObjInvoiceTranstion.CGSTPer__IT_CGSTPer = Convert.ToDouble(dataGridView1[46, i].Value.ToString());
                        }

                        if (dataGridView1[47, i].Value != null && dataGridView1[47, i].Value.ToString() != "")
                        {
                            ObjInvoiceTranstion.CGSTAmt__IT_CGSTAmt = Convert.ToDouble(dataGridView1[47, i].Value.ToString());
                        }

                        if (dataGridView1[48, i].Value != null && dataGridView1[48, i].Value.ToString() != "")
                        {
                            ObjInvoiceTranstion.SGSTPer__IT_SGSTPer = Convert.ToDouble(dataGridView1[48, i].Value.ToString());
                        }

                        if (dataGridView1[49, i].Value != null && dataGridView1[49, i].Value.ToString() != "")
                        {
                            ObjInvoiceTranstion.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(dataGridView1[49, i].Value.ToString());
                        }

                        if (dataGridView1[50, i].Value != null && dataGridView1[50, i].Value.ToString() != "")
                        {
                            ObjInvoiceTranstion.IGSTPer__IT_IGSTPer = Convert.ToDouble(dataGridView1[50, i].Value.ToString());
                        }

                        if (dataGridView1[51, i].Value != null && dataGridView1[51, i].Value.ToString() != "")
                        {
                            ObjInvoiceTranstion.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(dataGridView1[51, i].Value.ToString());
                        }

                        if (dataGridView1[52, i].Value != null && dataGridView1[52, i].Value.ToString() != "")
                        {
                            ObjInvoiceTranstion.TotalGST__IT_TotalGST = Convert.ToDouble(dataGridView1[52, i].Value.ToString());
                        }

                        // A line's GST percent is its IGST percent when that is above zero, or
                        // else CGST plus SGST. For example, CGST 9 and SGST 9 with IGST 0 give 18,
                        // and IGST 12 gives 12.
                        if (ObjInvoiceTranstion.IGSTPer__IT_IGSTPer > 0)
                        {
                            ObjInvoiceTranstion.GSTPer__IT_GSTPer = ObjInvoiceTranstion.IGSTPer__IT_IGSTPer;
                        }
                        else
                        {
                            ObjInvoiceTranstion.GSTPer__IT_GSTPer = ObjInvoiceTranstion.SGSTPer__IT_SGSTPer + ObjInvoiceTranstion.CGSTPer__IT_CGSTPer;
                        }


                        if (dataGridView1[55, i].Value != null && dataGridView1[55, i].Value.ToString() != "")
                        {
                            ObjInvoiceTranstion.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[55, i].Value.ToString());
                        }

                        // Every line gets the same export-IGST flag as the header, taken from the
                        // one check box.
                        ObjInvoiceTranstion.IsExportIGST__IT_IsExportIGST = chkIsIGST.Checked;


                        ObjInvoice.InvoiceItemDetail.Add(ObjInvoiceTranstion);
                        TransactionLogString += " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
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
        /// Loads the stored lines of invoice Id into the grid, one new row per line, in the order
        /// the read returns them. Rows go in at index i + 1. The grid must therefore already hold
        /// at least one row, and the loaded lines sit below the existing first row in their
        /// original order. Rows are only inserted, never removed, so calling this twice adds the
        /// lines twice. The objI parameter is not read here.
        /// </summary>
        public void Fillgv(long Id, ABM6_Invoice.Defination.Invoice objI)
        {
            try
            {
                List<InvoiceTransaction> LstItm_Invoice = new List<InvoiceTransaction>();

                // The second argument passed to Read_TransactionNew is always 0 in this method.
                LstItm_Invoice = Program.ObjInvoiceDL.Read_TransactionNew(Id, 0);

                // The flag is cleared before any row goes in, so filling the grid here is not
                // counted as a user change.
                blnGridChanged = false;
                for (int i = 0; i < LstItm_Invoice.Count; i++)
                {
                    dataGridView1.Rows.Insert(i + 1, 1);
                    // Column 0 gets a serial number starting at 1, which Set_DataObject reads back
                    // as the line number. Column 1 gets the invoice id itself on every row, which
                    // Set_DataObject reads back as each line's Id.
                    dataGridView1[0, i + 1].Value = i + 1;
                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = LstItm_Invoice[i].GroupNo;
                    dataGridView1[3, i + 1].Value = LstItm_Invoice[i].GrpName;
                    dataGridView1[4, i + 1].Value = LstItm_Invoice[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = LstItm_Invoice[i].ItemName.ToString();
                    dataGridView1[6, i + 1].Value = LstItm_Invoice[i].ChallanId__IT_ChallanId.ToString();
                    // The "I" marker is what makes Set_DataObject turn this row back into an
                    // invoice line.
                    dataGridView1[10, i + 1].Value = "I";

                        dataGridView1[7, i + 1].Value = LstItm_Invoice[i].Desc2__IT_Desc2;
                        dataGridView1[21, i + 1].Value = LstItm_Invoice[i].Desc3__IT_Desc3;
                        dataGridView1[23, i + 1].Value = LstItm_Invoice[i].Desc4__IT_Desc4;
                        dataGridView1[31, i + 1].Value = LstItm_Invoice[i].RateType__IT_RateType.ToString();
                        // Invoice quantity, pieces and metres go into the grid as doubles, while
                        // most other numeric columns go in as strings. Set_DataObject parses both
                        // kinds through ToString.
                        dataGridView1[33, i + 1].Value = Convert.ToDouble(LstItm_Invoice[i].InvQty__IT_InvQty.ToString());
                        dataGridView1[28, i + 1].Value = Convert.ToDouble(LstItm_Invoice[i].Pcs__IT_Pcs.ToString());
                        dataGridView1[29, i + 1].Value = Convert.ToDouble(LstItm_Invoice[i].Mtrs__IT_Mtrs.ToString());
                        // Column 32 holds the stock quantity for display. Set_DataObject does not
                        // read it back.
                        dataGridView1[32, i + 1].Value = LstItm_Invoice[i].StockQty__IT_StockQty.ToString();
                        dataGridView1[34, i + 1].Value = LstItm_Invoice[i].Rate__IT_Rate.ToString();

                        dataGridView1[35, i + 1].Value = LstItm_Invoice[i].Total1__IT_Total1.ToString();
                        dataGridView1[11, i + 1].Value = LstItm_Invoice[i].HSNCode;
                        dataGridView1[12, i + 1].Value = LstItm_Invoice[i].HSNId__IT_HSNId;

                        // Calling ToString on the remark means a null remark from storage throws
                        // here. The catch block then stops the load, leaving only the rows
                        // inserted so far.
                        dataGridView1[40, i + 1].Value = LstItm_Invoice[i].Remark4__IT_Remark4.ToString();

                        dataGridView1[41, i + 1].Value = LstItm_Invoice[i].DiscPer__IT_DisPer.ToString();
                        dataGridView1[42, i + 1].Value = LstItm_Invoice[i].DisAmt__IT_DisAmt.ToString();
                        dataGridView1[45, i + 1].Value = LstItm_Invoice[i].TaxablAmt__IT_TaxablAmt.ToString();
                        dataGridView1[46, i + 1].Value = LstItm_Invoice[i].CGSTPer__IT_CGSTPer.ToString();
                        dataGridView1[47, i + 1].Value = LstItm_Invoice[i].CGSTAmt__IT_CGSTAmt.ToString();
                        dataGridView1[48, i + 1].Value = LstItm_Invoice[i].SGSTPer__IT_SGSTPer.ToString();
                        dataGridView1[49, i + 1].Value = LstItm_Invoice[i].SGSTAmt__IT_SGSTAmt.ToString();
                        dataGridView1[50, i + 1].Value = LstItm_Invoice[i].IGSTPer__IT_IGSTPer.ToString();
                        dataGridView1[51, i + 1].Value = LstItm_Invoice[i].IGSTAmt__IT_IGSTAmt.ToString();
                        dataGridView1[52, i + 1].Value = LstItm_Invoice[i].TotalGST__IT_TotalGST.ToString();

                        dataGridView1[55, i + 1].Value = LstItm_Invoice[i].SubTotal__IT_SubTotal.ToString();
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
        /// Decides whether the key in e reaches the text box t, so that the box builds only an
        /// unsigned decimal number. Digits 0 to 9 (codes 48 to 57) and backspace (8) are always
        /// allowed. A point (46) is allowed only while the text has none yet. Setting e.Handled to
        /// true drops the key.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // A second point is refused: with "12.5" in the box, pressing "." is dropped,
                // while with "12" it is accepted. Minus signs, spaces and letters are always
                // dropped.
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
                    // This branch is the same test as above, except that the point is also allowed
                    // because the text has no point yet.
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}
