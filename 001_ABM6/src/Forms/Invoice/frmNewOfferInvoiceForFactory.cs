/*
 * The form gathers an invoice's header fields and its item rows and copies them into one Invoice
 * object. Fill_DirectData_FromChallan loads challan headers and transactions into the controls and
 * grid, and Fillgv loads an existing invoice's items into the grid. Set_DataObject reads the
 * controls and grid back into ObjInvoice and rebuilds its item list. The grid columns are shared
 * by position: column 10 set to "I" marks an item row, 4 holds the item id, 28 pcs, 33 quantity,
 * 34 rate and 35 subtotal. Every method but the constructor catches exceptions, shows the message
 * and writes it to the exception log.
 */
#region Using Derective

using ABM6_Item;
using ClassLibrary1;
using Weldano;
using ABM6_Challan.Defination;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.OleDb;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using MySql.Data.MySqlClient;
using ABM6_Account;
using ABM6_Invoice.Defination;
using ABM6_Invoice.DataLayer;
using ABM6_Challan.DataLayer;



#endregion

namespace ABM_6.Forms.Invoice
{
    public partial class frmNewOfferInvoiceForFactory : Form
    {
        public string Flag = "N"; //it is used to know that invtodirectinv has been called from createinv from challan for direct invoicing
        public string SaveFlag = "New"; //Saveflag store value New and Edit in variable
        private bool blnGridChanged = false;  //it is used to active the add button when user is in new state or when user is in grid change state
        /// <summary>
        /// Fill_DirectData_FromChallan loads the challan transactions from this field rather than
        /// from its Id parameter, so it must be set before that method is called.
        /// </summary>
        public string strChallanId = "";
        public string DirectFlag = "F";
        public int SelectedChallanNo = 0;
        /// <summary>
        /// Each catch block builds the error text here, then shows it and logs it, so the field
        /// holds only the most recent error.
        /// </summary>
        string LogMessage;
        public int IntRow = 0;
        public long GvId = 0;
        public long ItemId = 0;
        /// <summary>
        /// Fillgv and Fill_DirectData_FromChallan declare a local GrpId that hides this field, so
        /// neither of them changes it.
        /// </summary>
        public int GrpId = 0;
        public int DesginId = 0;

        /// <summary>
        /// Built when the form is created, from Program.MyCmp2 and Program.oGlobal;
        /// Fill_DirectData_FromChallan uses it to read both the challan header list and the challan
        /// transaction list.
        /// </summary>
        ChallanDL ObjChallanDL = new ChallanDL(Program.MyCmp2, Program.oGlobal);// var for ChallanDL class

        baseAccount ObjAccount = new baseAccount(); //var for baseAccount class named as obAccount
        /// <summary>
        /// One instance serves the whole form: Set_DataObject overwrites its header fields and
        /// rebuilds its item list on every call, and fields it skips keep whatever they held
        /// before.
        /// </summary>
        ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        string RD = "RD";
        /// <summary>
        /// Set_DataObject appends to this without clearing it first, so text from earlier calls
        /// stays in front of the new text.
        /// </summary>
        public string MasterLogString = "";
        /// <summary>
        /// Set_DataObject resets this once before the grid loop and then appends to it for each
        /// item row, so each row's log write also repeats the text of the rows before it.
        /// </summary>
        public string TransactionLogString = "";
        ABM6_Challan.Defination.Challan ObjOrder = new ABM6_Challan.Defination.Challan();

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.TextBox txtid;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private ObbeNix.ObbeNix alstDelivery;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.Button btnDeliveryAt;
        private System.Windows.Forms.Button btnTransport;
        private System.Windows.Forms.CheckBox chkPrintPreview;
        private System.Windows.Forms.TextBox txtTotal;
        private System.Windows.Forms.TextBox txtP;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.ComboBox cmbCashCredit;
        private System.Windows.Forms.GroupBox gbContainer;
        private System.Windows.Forms.ComboBox cmbTax2;
        private System.Windows.Forms.ComboBox cmbTax1;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ComboBox cmbInvType;
        private System.Windows.Forms.ComboBox cmbtaxtype;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.ComboBox cmbSales;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtBagsItem;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.TextBox txtRate;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtPcs;
        private System.Windows.Forms.Label label15;
        private ObbeNix.ObbeNix alstItem;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label lblDesign;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.ComboBox cmbGroup;
        private System.Windows.Forms.Label label14;
        private ObbeNix.ObbeNix alstCustomer;
        private System.Windows.Forms.TextBox txtDeliveryAt;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.TextBox txtRemarks;
        private System.Windows.Forms.DateTimePicker dtpLrDate;
        private System.Windows.Forms.TextBox txtInvNo;
        private System.Windows.Forms.TextBox txtInvoiceNo;
        private System.Windows.Forms.TextBox txtSuffix;
        private System.Windows.Forms.TextBox txtPrefix;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtPurchaseInvNo;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.DateTimePicker dtpOrderDate;
        private System.Windows.Forms.TextBox txtOrderNo;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.TextBox txtAgentComPer;
        private System.Windows.Forms.TextBox txtlrno;
        private System.Windows.Forms.TextBox txtChallanNo;
        private ObbeNix.ObbeNix alstAgent;
        private System.Windows.Forms.TextBox txtTermsOfPayment;
        private System.Windows.Forms.TextBox txtpymtdays;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label19;
        private ObbeNix.ObbeNix alstBags;
        private System.Windows.Forms.TextBox txtitemremarks2;
        private System.Windows.Forms.TextBox txtItemRemarks;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.TextBox txtTransport;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox txtOtherRefNo;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.TextBox txtFrom;
        private System.Windows.Forms.TextBox txtFlightNo;
        private System.Windows.Forms.TextBox txtDeliveryBy;
        private System.Windows.Forms.TextBox txtTo;
        private System.Windows.Forms.TextBox txtItemRemarksE;
        private System.Windows.Forms.Label label29;

        public frmNewOfferInvoiceForFactory()
        {
            InitializeComponent();
        }

        #region Method For Set Object

        /// <summary>
        /// Copies the header controls into ObjInvoice, calls SetChargesAndTotal, then replaces
        /// InvoiceItemDetail with one InvoiceTransaction per grid row marked "I". The method
        /// returns nothing, so a caller sees the same outcome whether it stopped at the customer
        /// check, failed into the catch or finished. If an exception occurs partway, the fields set
        /// before it stay set, and the item list may already be cleared or partly rebuilt.
        /// </summary>
        public void Set_DataObject()
        {

            try
            {

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~" + "   Start.");
                // User and year come from Program statics and are set before the customer check,
                // so they are written even when the method returns early.
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;



                ABM6_Account.Account acc = new ABM6_Account.Account();
                // An empty SelText counts as no customer chosen: a warning is shown, focus moves
                // back to the picker, and the method returns before any other field is set.
                if (alstCustomer.SelText == "")
                {

                    MessageBox.Show("Please Select customer", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    alstCustomer.Focus();
                    return;
                }
                ObjInvoice.CustomerId__IM_CustId = alstCustomer.SelId;
                MasterLogString = MasterLogString + "Customer Id :" + alstCustomer.SelId.ToString() + " ,";
                MasterLogString = MasterLogString + "Customer Name :" + alstCustomer.SelText.ToString() + " ,";
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // Int32.Parse throws on an empty or non-numeric invoice number; the catch below
                // then reports it, and none of the later fields are set.
                ObjInvoice.InvNo__IM_InvNo = Int32.Parse(txtInvNo.Text);
                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text;
                ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text.ToString();
                // Only the calendar date is kept and the time of day is dropped.
                ObjInvoice.OrderDate__IM_OrderDate = dtpOrderDate.Value.Date;

                // Reads the customer's account so its printing address can be copied into the
                // invoice a few lines below.
                acc = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstCustomer.SelId));
                if (txtAgentComPer.Text != null && txtAgentComPer.Text.ToString() != "")
                {
                    ObjInvoice.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(txtAgentComPer.Text.ToString());
                }
                ObjInvoice.CustomerAdd__IM_CustAdd = acc.AccDetails.PrintingAddress__AD_PrintingAddress;
                // The entry date is stamped only for a new invoice, so an edit keeps the entry
                // date already on the object; the modified date is stamped on every call.
                if (SaveFlag == "New")
                { ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now; }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";

                ObjInvoice.LRNo__IM_LRNo = txtlrno.Text.ToString();
                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";
                // Only the exact text "Cash Sale" maps to Cash; any other text, including empty,
                // is stored as Credit.
                if (cmbCashCredit.Text == "Cash Sale")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }

                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                MasterLogString = MasterLogString + alstAgent.SelId.ToString() + " ,";
                ObjInvoice.CustRefNo__IM_CustRefNo = txtPurchaseInvNo.Text.ToString();
                // Same pattern as the commission: credit days are parsed only when present, and
                // alstCustomer_SelIndexChanged fills this box from the customer's account.
                if (txtpymtdays.Text != null && txtpymtdays.Text.ToString() != "")
                {
                    ObjInvoice.PymtDays__IM_PymtDays = Int32.Parse(txtpymtdays.Text.ToString());
                }

                ObjInvoice.Remarks2__IM_Remarks2 = txtTermsOfPayment.Text.ToString();
                ObjInvoice.OtherRef__IM_OtherRef = txtOtherRefNo.Text.ToString();

                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                MasterLogString = MasterLogString + txtDeliveryAt.Text.ToString() + " ,";
                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                
                MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject" + "   End. ,";
                // Each combo's SelectedItem is cast to AmisysItem and its Value is parsed as an
                // int; a combo with nothing selected throws here, and the catch then stops the
                // rest of the fill, including the item rows.
                ObjInvoice.TaxTypeId__IM_TaxTypeId = Int32.Parse(((AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());
                ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = Int32.Parse(((AmisysItem)cmbInvType.SelectedItem).Value.ToString());
                ObjInvoice.SalesAccId__IM_SalesAccId = Int32.Parse(((AmisysItem)cmbSales.SelectedItem).Value.ToString());
                ObjInvoice.Tax1AccId__IM_Tax1AccId = Int32.Parse(((AmisysItem)cmbTax1.SelectedItem).Value.ToString());
                ObjInvoice.Tax2AccId__IM_Tax2AccId = Int32.Parse(((AmisysItem)cmbTax2.SelectedItem).Value.ToString());
                ObjInvoice.From__IM_From = txtFrom.Text.ToString();
                ObjInvoice.To__IM_To = txtTo.Text.ToString();
                ObjInvoice.DeliverdBy__IM_DeliverdBy = txtDeliveryBy.Text.ToString();
              
                ObjInvoice.BaleNo__IM_BaleNo = txtFlightNo.Text.ToString();

                Program.oGlobal.objLog.WriteLog(MasterLogString);
                // The item list is still in its state from before this call; it is cleared and
                // rebuilt only after SetChargesAndTotal returns.
                SetChargesAndTotal();

                // Removes every existing item, walking from the last index down, so that repeated
                // calls rebuild the list from the grid instead of appending duplicates.
                int MaxCounter = ObjInvoice.InvoiceItemDetail.Count;
                if (MaxCounter > 0)
                {
                    for (int I = MaxCounter - 1; I >= 0; I--)
                    { ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[I]); }
                }

                TransactionLogString = "frmNewOfferInvoiceForFactory ~ Set_DataObject Set Transaction Data" + "   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);

                // Every grid row is visited, but only rows whose column 10 reads "I" become items.
                // A row whose column 10 cell is null throws on ToString, which ends the loop with
                // only the earlier rows added.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        InvoiceTransaction InvoiceTrans = new InvoiceTransaction();
                        // Column map read here: 0 serial number, 1 Id, 4 item id, 5 item name, 6
                        // ItemId1, 7 Desc2, 8 Mtrs, 21 and 22 remarks, 28 pcs, 31 rate type, 33
                        // quantity, 34 rate, 35 subtotal. Fillgv writes the same positions.
                        InvoiceTrans.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                       
                        TransactionLogString = TransactionLogString + dataGridView1[0, i].Value.ToString() + " ,";
                        InvoiceTrans.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                      
                        TransactionLogString = TransactionLogString + " Id : " + dataGridView1[1, i].Value.ToString() + " ,";
                        InvoiceTrans.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        InvoiceTrans.ItemId1__IT_ItemId1 = Convert.ToInt64(dataGridView1[6, i].Value.ToString());
                        InvoiceTrans.Desc2__IT_Desc2 = dataGridView1[7, i].Value.ToString();  
                        InvoiceTrans.ItemName = dataGridView1[5, i].Value.ToString();
                        TransactionLogString = TransactionLogString + " Item Name : " + dataGridView1[5, i].Value.ToString() + " ,";
                        InvoiceTrans.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[8,i].Value.ToString());
                        InvoiceTrans.Remark1__IT_Remark1 = dataGridView1[21, i].Value.ToString();
                        InvoiceTrans.Remark2__IT_Remark2 = dataGridView1[22, i].Value.ToString();
                        InvoiceTrans.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " PCS : " + dataGridView1[28, i].Value.ToString() + " ,";
                        InvoiceTrans.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Qty : " + dataGridView1[33, i].Value.ToString() + " ,";
                        
                        InvoiceTrans.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();
                        InvoiceTrans.Rate__IT_Rate  = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Rate : " + dataGridView1[34, i].Value.ToString() + " ,";
                       
                        // The subtotal is taken as it stands in the grid and is not recomputed
                        // from quantity and rate here.
                        InvoiceTrans.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " SubTotal : " + dataGridView1[35, i].Value.ToString() + " ,";
                      
                        ObjInvoice.InvoiceItemDetail.Add(InvoiceTrans);
                        TransactionLogString = TransactionLogString + " Set To the ObjInvoie.ItemDetail.Add Transaction" + "   End. ";
                       // The log is written once per item row, inside the loop.
                       Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }
                }


                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~" + "   End.");
            }

            catch (Exception SDEX)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + SDEX.Message + " Source : " + SDEX.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        #endregion

        /// <summary>
        /// Adds one grid row per item of objI, inserting the rows at index ik+1 so the first item
        /// lands at row 1 and row 0 stays on top. Inserting at index 1 needs at least one row
        /// already in the grid. For three items, rows 1, 2 and 3 get serial numbers 1, 2 and 3, and
        /// each gets Id in column 1.
        /// </summary>
        public void Fillgv(long Id, ABM6_Invoice.Defination.Invoice objI)
        {

            try
            {
            int itemGrpId;
            int GrpId;
            ABM6_Item.ItemGroup ObjItemGroup = new ABM6_Item.ItemGroup();
            ABM6_Item.Item ObjItem = new ABM6_Item.Item();
            List<InvoiceTransaction> Obj = new List<InvoiceTransaction>();

            Obj = objI.InvoiceItemDetail;

            for (int ik = 0; ik < Obj.Count; ik++)
            { dataGridView1.Rows.Insert(ik + 1, 1);
            dataGridView1[0, ik + 1].Value = ik + 1;
            // Each item is read again through ReadItem to get its group number and group name,
            // which means one item read per row.
            itemGrpId = Convert.ToInt32(Obj[ik].ItemId__IT_ItemId.ToString());
            ObjItem = Program.ObjItemDL.ReadItem(itemGrpId);
            GrpId = Convert.ToInt32(ObjItem.GroupNo__IM_GrpNo.ToString());
            
            dataGridView1[1, ik + 1].Value = Id;
            dataGridView1[2, ik + 1].Value = GrpId;
            dataGridView1[3, ik + 1].Value = ObjItem.GroupName;
            dataGridView1[4, ik + 1].Value = Obj[ik].ItemId__IT_ItemId.ToString();
            dataGridView1[5, ik + 1].Value = Obj[ik].ItemName.ToString();
            // Marking the row "I" is what lets Set_DataObject turn it back into an
            // InvoiceTransaction.
            dataGridView1[10, ik + 1].Value = "I";
            dataGridView1[6, ik + 1].Value = Obj[ik].ItemId1__IT_ItemId1.ToString();
            dataGridView1[7, ik + 1].Value = Obj[ik].Desc2__IT_Desc2.ToString();
            dataGridView1[21, ik + 1].Value = Obj[ik].Remark1__IT_Remark1;
            dataGridView1[22, ik + 1].Value = Obj[ik].Remark2__IT_Remark2;
            dataGridView1[8, ik + 1].Value = Obj[ik].Mtrs__IT_Mtrs;
            // An IT_Flag of exactly 1 shows as "Y" in column 9; any other value shows as "N".
            if (Obj[ik].Flag__IT_Flag == 1)
            {
               dataGridView1[9, ik + 1].Value = "Y";
            }
            else
            {
              dataGridView1[9, ik + 1].Value = "N";
            }

            dataGridView1[31, ik + 1].Value = Obj[ik].RateType__IT_RateType.ToString();
            // Quantity and pcs are stored as doubles, while rate and subtotal are stored as
            // strings; Set_DataObject calls ToString before converting, so it accepts either form.
            dataGridView1[33, ik + 1].Value = Convert.ToDouble(Obj[ik].InvQty__IT_InvQty.ToString());
            dataGridView1[28, ik + 1].Value = Convert.ToDouble(Obj[ik].Pcs__IT_Pcs.ToString());
            dataGridView1[34, ik + 1].Value = Obj[ik].Rate__IT_Rate.ToString();
            dataGridView1[35, ik + 1].Value = Obj[ik].SubTotal__IT_SubTotal.ToString();
          
            }

          }

         catch (Exception SDEX)
        {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + SDEX.Message + " Source : " + SDEX.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
        }
        
        }


        //KeyPressValidation Used To Check Text Is Not Enter And  Also Multiple Dot Not Enter 
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // Digits and backspace are always let through. A '.' is allowed only while the
                // text has no dot yet: typing '.' after "12." is rejected, while "12" followed by
                // '.' is accepted. The minus sign and letters are always rejected.
                if (t.Text.Contains('.'))
                {
                    // This check looks at the whole text, not at the selection, so a '.' stays
                    // blocked even when the selected text that would be replaced holds the
                    // existing dot.
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b')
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b' && e.KeyChar != '.')
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception SDEX)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + SDEX.Message + " Source : " + SDEX.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_PrintPreview_CheckBox()
        {

            try
            {
                // The PrintPreview key in the SalesOfferInvoiceNew section defaults to "T", so
                // with no setting the checkbox ends up checked.
                string iniPrintpreview = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesOfferInvoiceNew", "PrintPreview", "T");
                string iniDesignVisible = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "DesignVisible", "");
                // Only "T" and "F" change the checkbox; any other value leaves it as it was.
                if (iniPrintpreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else
                    if (iniPrintpreview == "F")
                    {
                        chkPrintPreview.Checked = false;

                    }

            }
            catch (Exception SDEX)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + SDEX.Message + " Source : " + SDEX.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        //this method is called when directInvoicing call 
        public void Fill_DirectData_FromChallan(string Id)
        {
            // Fills the header controls from the first challan returned for Id and joins the
            // numbers of all returned challans into txtChallanNo. It then inserts one grid row per
            // transaction, read by strChallanId, and copies pcs and total from the final grid row
            // into the footer boxes.
            try
            {
                List<ABM6_Challan.Defination.Challan> objOrderlist = new List<ABM6_Challan.Defination.Challan>();
                ABM6_Challan.Defination.Challan objOrder = new ABM6_Challan.Defination.Challan();

                string custflag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
                // When custmoreFlag is "T", the customer picker is disabled, so the customer taken
                // from the challan cannot be changed here.
                if (custflag == "T")
                {
                    alstCustomer.Enabled = false;
                }
                else { alstCustomer.Enabled = true; }

                objOrderlist = ObjChallanDL.Read_ChallanForInvoice(Id);
                // An empty list throws here, after the picker's enabled state has already been set
                // but before any other control is filled.
                objOrder = objOrderlist[0];
                String ch = "";
                String BaleNo = "";
                for (int i = 0; i < objOrderlist.Count; i++)
                {
                    ch = ch + objOrderlist[i].InvoiceNumber__IM_InvoiceNo + ",";
                    BaleNo = BaleNo + objOrderlist[i].BaleNo__IM_BaleNo + ",";
                }
                // Removes the trailing comma: challans numbered "C1" and "C2" give "C1,C2", and
                // with no challans the text stays empty.
                if (ch.Length > 0)
                {
                    ch = ch.Substring(0, ch.Length - 1);
                }

                if (BaleNo.Length > 0)
                {
                   BaleNo = BaleNo.Substring(0, BaleNo.Length - 1);
                }

                txtChallanNo.Text = ch.ToString();
                // The customer, agent, dates, delivery place and remarks all come from the first
                // challan only, even when several challans are joined.
                alstCustomer.SelId = Int32.Parse(objOrder.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = objOrder.CustName.ToString();
                txtlrno.Text = objOrder.LRNo__IM_LRNo.ToString();
                dtpDate.Value = objOrder.Date__IM_Date;
                dtpLrDate.Value = objOrder.LRDate__IM_LRDate;
                alstAgent.SelId = Int32.Parse(objOrder.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = objOrder.AgentName.ToString();
                alstDelivery.SelText = objOrder.DeliveryAt__IM_DeliveryAt.ToString();
                txtDeliveryAt.Text = objOrder.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = objOrder.Remarks1__IM_Remarks1;

                

                ABM6_Item.ItemGroup ObjItemGroup = new ABM6_Item.ItemGroup();
                ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                List<ABM6_Challan.ChallanTransaction> TRList = new List<ABM6_Challan.ChallanTransaction>();
                // Uses the strChallanId field and not the Id parameter, so the rows come from
                // whatever challan id the caller stored in that field.
                TRList = ObjChallanDL.Read_Transaction_Data_ForInvoice(strChallanId);

                int itemGrpId;
                int GrpId;
                for (int ik = 0; ik < TRList.Count; ik++)
                {
                   // Rows are inserted at ik+1 as in Fillgv, so this needs at least one existing
                   // grid row and keeps row 0 on top.
                   dataGridView1.Rows.Insert(ik + 1, 1);
                    dataGridView1[0, ik + 1].Value = ik + 1;
                    itemGrpId = Convert.ToInt32(TRList[ik].ItemId__IT_ItemId.ToString());
                    ObjItem = Program.ObjItemDL.ReadItem(itemGrpId);
                    GrpId = Convert.ToInt32(ObjItem.GroupNo__IM_GrpNo.ToString());
                    // Column 1 gets the customer id here, whereas Fillgv puts the invoice Id
                    // there; Set_DataObject parses either one as the item's IT_Id.
                    dataGridView1[1, ik + 1].Value = alstCustomer.SelId;
                    dataGridView1[2, ik + 1].Value = GrpId;
                    dataGridView1[3, ik + 1].Value = ObjItem.GroupName;
                    dataGridView1[4, ik + 1].Value = TRList[ik].ItemId__IT_ItemId.ToString();


                    dataGridView1[5, ik + 1].Value = TRList[ik].ItemName.ToString();
                    dataGridView1[10, ik + 1].Value = "I";
                    dataGridView1[6, ik + 1].Value = TRList[ik].Desc1__IT_Desc1;
                    dataGridView1[7, ik + 1].Value = TRList[ik].Desc2__IT_Desc2;
                    // Desc3 goes into column 8, which Set_DataObject reads as Mtrs, and also into
                    // column 21, which it reads as Remark1.
                    dataGridView1[8, ik + 1].Value = TRList[ik].Desc3__IT_Desc3;
                    dataGridView1[31, ik + 1].Value = TRList[ik].RateType__IT_RateType.ToString();
                    dataGridView1[21, ik + 1].Value = TRList[ik].Desc3__IT_Desc3.ToString();
                    dataGridView1[23, ik + 1].Value = TRList[ik].Desc4__IT_Desc4;
                    dataGridView1[22, ik + 1].Value = TRList[ik].Remark2__IT_Remark2.ToString();
                    // Column 33 is assigned twice from Pcs, first as a double and then as a string
                    // at the later line, so quantity ends up equal to pcs and is stored as a
                    // string.
                    dataGridView1[33, ik + 1].Value = Convert.ToDouble(TRList[ik].Pcs__IT_Pcs.ToString());
                    dataGridView1[28, ik + 1].Value = Convert.ToDouble(TRList[ik].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, ik + 1].Value = Convert.ToDouble(TRList[ik].Cut__IT_Cut.ToString());
                    dataGridView1[32, ik + 1].Value = TRList[ik].StockQty__IT_StockQty.ToString();
                    dataGridView1[33, ik + 1].Value = TRList[ik].Pcs__IT_Pcs.ToString();
                    dataGridView1[34, ik + 1].Value = TRList[ik].Rate__IT_Rate.ToString();
                    dataGridView1[35, ik + 1].Value = TRList[ik].SubTotal__IT_SubTotal.ToString();
                }
                // The footer values come from the final grid row. Because the inserts go in above
                // any row that was already at index 1 or later, that final row is the last
                // transaction only when the grid held a single row before the loop. A null cell
                // there throws, and the catch reports it.
                int CountRecord = dataGridView1.Rows.Count;
                txtP.Text = dataGridView1[28, CountRecord - 1].Value.ToString(); // Pcs
                txtTotal.Text = dataGridView1[35, CountRecord - 1].Value.ToString(); // Total

            }
            catch (Exception SDEX)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + SDEX.Message + " Source : " + SDEX.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// The form is themed and the user rights are applied before the grid columns are added and
        /// the controls are cleared. The fill methods index columns up to 35, so those columns must
        /// exist before either of them runs.
        /// </summary>
        private void frmNewOfferInvoiceForFactory_Load(object sender, EventArgs e)
        {

            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~" + "   Start.");
                AmiTheme.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                AddColumns();
                Clear_Controls();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~" + "   End.");

            }
            catch (Exception SDEX)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + SDEX.Message + " Source : " + SDEX.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Places the customer drop-down 120 pixels right of and 23 pixels below the picker's
        /// location, sized 300 by 350. Its items are reloaded from the accounts in the customer
        /// group each time this runs.
        /// </summary>
        private void alstCustomer_ShowList()
        {
            try
            {
                alstCustomer.X_Axis = (this.alstCustomer.Location.X) + 120;
                alstCustomer.Y_Axis = (this.alstCustomer.Location.Y) + 23;
                alstCustomer.W_Width = 300;
                alstCustomer.H_Height = 350;

                alstCustomer.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpCustomer.ToString());
            }
            catch (Exception SDEX)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + SDEX.Message + " Source : " + SDEX.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// When a customer with a positive id is chosen, its account is read and the default agent,
        /// city and credit days are copied into the form. An id of zero or less leaves those
        /// controls unchanged.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                ABM6_Account.Account acc = new ABM6_Account.Account();
                // A null SelectedItem makes the Text read below throw before the id check, and the
                // catch then reports it.
                AmisysItem SelItem = alstCustomer.SelectedItem;
                string txt = SelItem.Text;
                long value = alstCustomer.SelId;
                if (value > 0)
                {
                    acc = Program.ObjAccountDL.ReadAccountNew(value);
                    alstAgent.SelId = Int32.Parse(acc.AccDetails.AgentId1__AD_AgentId1.ToString());
                    alstAgent.SelText = acc.AccDetails.AgentName1;
                    txtCity.Text = acc.AccDetails.City__AD_City;
                    // Credit days fill txtpymtdays, which Set_DataObject later parses into the
                    // invoice's payment days.
                    txtpymtdays.Text = acc.AccDetails.creditDays__AD_CreditDays.ToString();
                }
            }
            catch (Exception SDEX)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + SDEX.Message + " Source : " + SDEX.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
