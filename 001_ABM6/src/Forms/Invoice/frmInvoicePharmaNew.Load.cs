/*
 * Windows Forms screen for entering a pharma sales invoice. It loads lookup lists into combo
 * boxes, fills header fields from the chosen customer's account, shows stored item lines in
 * dataGridView1, and copies the header plus every grid row marked "I" into the shared ObjInvoice
 * object. Activated builds the grid columns and clears the controls once, guarded by
 * blnFormInitialised, and reapplies theme, rights and the print-preview setting on every
 * activation. Fill_CmbTaxType must run before Fill_CmbInvType, because invoice types are read for
 * the selected tax type. Fillgv and Set_DataObject use the same grid column positions in opposite
 * directions, so a column moved in one must move in the other. Each method except the constructor
 * catches its own exceptions, shows the message and writes it to the exception log instead of
 * rethrowing.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Weldano;
using ABM6_Account;
using ABM6_Invoice;
using ABM6_reference;
using ObbeNix;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;


namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoicePharmaNew : Form
    {
        public frmInvoicePharmaNew()
        {
            // Creates the designer controls. The grid columns that the methods below address by
            // index are added by AddColumns on the first Activated event.
            InitializeComponent();
        }
        #region "Private Variable"
        private System.ComponentModel.IContainer components = null;
        public string Flag = "N";
        /// <summary>
        /// Set_DataObject stamps EntryDate only while this is "New". Any other value keeps the
        /// existing entry date and only updates ModifiedDate.
        /// </summary>
        public string SaveFlag = "New";
       
        /// <summary>
        /// Emptied on every Activated event.
        /// </summary>
        private List<ABM6_reference.referenceM> ObjreferenceMLst = new List<referenceM>();
        private ABM6_Account.baseAccount ObjAccount = new ABM6_Account.baseAccount();
        /// <summary>
        /// The single invoice object that Set_DataObject fills in place. Its InvoiceItemDetail list
        /// is emptied and rebuilt from the grid on each call, while header fields that are skipped
        /// keep their values from earlier calls.
        /// </summary>
        private ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();

        private List<ABM6_Invoice.Defination.Invoice> ObjlstInvoice = new List<ABM6_Invoice.Defination.Invoice>();
       
        bool blnGridChanged = false;
        /// <summary>
        /// Set true by the first Activated event, so building columns, clearing controls and
        /// filling the sale-type list happen once per form instance.
        /// </summary>
        bool blnFormInitialised = false;
        

        /// <summary>
        /// Set_DataObject appends header values to this without clearing it first, so the text
        /// grows over repeated calls on one form instance.
        /// </summary>
        public string MasterLogString="";
        /// <summary>
        /// Reset at the start of each transaction pass in Set_DataObject, then extended row by row
        /// and logged after every row.
        /// </summary>
        public string TransactionLogString="";

        public string PFlag = "F";

        int SelectedItemId = 0;

        #endregion

        
        #region "Methods"

        /// <summary>
        /// Copies the header controls and every grid row marked "I" in column 10 into ObjInvoice,
        /// ready for saving. Header fields are set first, then SetChargesAndTotal runs, then the
        /// item list is cleared and rebuilt from the grid.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
               
                    Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                                  
                    ABM6_Account.Account objAccount = new ABM6_Account.Account();
                    //#Set Invoice Master detail in Invoice Objec
                    ObjInvoice.UserId__IM_UserId = Program.UserId;
                    ObjInvoice.Year__IM_Year = Program.CurrentYear;
                    // A blank customer stops here with a warning and moves focus to the list. User
                    // id and year are already set on ObjInvoice; every other field keeps its older
                    // value.
                    if (alstCustomer.SelText == "")
                    {
                        MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.alstCustomer.Focus();
                        return;
                    }
                    ObjInvoice.CustomerId__IM_CustId = this.alstCustomer.SelId;
                    // Header values are logged as they are assigned, separated by commas, and the
                    // whole header log is written once below.
                    MasterLogString += "Customer Id :" + this.alstCustomer.SelId.ToString() + " ,";
                    MasterLogString += "Customer Name :" + this.alstCustomer.SelText.ToString() + " ,";
                   

                    // Each combo holds AmisysItem entries whose Value is the database id. When
                    // nothing is selected, the cast item is null and reading Value throws, which
                    // the catch below reports.
                    ObjInvoice.TaxTypeId__IM_TaxTypeId = int.Parse(((Weldano.AmisysItem)this.cmbtaxtype.SelectedItem).Value.ToString());
                    ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = int.Parse(((AmisysItem)cmbInvType.SelectedItem).Value.ToString());
                    ObjInvoice.OrderNo__IM_OrderNo = this.txtorderNo.Text.ToString();
                    if (txtRcvdAmt.Text.ToString().Length > 0)
                    {
                        ObjInvoice.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(txtRcvdAmt.Text.ToString());
                        ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.Chrg1Amt__IM_Chrg1Amt;
                        ObjInvoice.RcvdDate__IM_RcvdDate = this.dtpDate.Value.Date;
                    }
                    ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text;
                    ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                    // int.Parse throws on an empty or non-numeric invoice number, which ends the
                    // method before any grid row is read.
                    ObjInvoice.InvNo__IM_InvNo =Int32.Parse(txtInvNo.Text);
                    MasterLogString += txtInvNo.Text.ToString() + " ,";
                    ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                    MasterLogString += txtInvoiceNo.Text.ToString() + " ,";
                    ObjInvoice.ChallanNo__IM_ChallanNo = this.txtChallanNo.Text;
                    MasterLogString += txtChallanNo.Text.ToString() + " ,";
                    ObjInvoice.LRNo__IM_LRNo = this.txtLrNo.Text;                
                    MasterLogString += txtLrNo.Text.ToString() + " ,";
                    // The printing address is read fresh from the selected customer's account on
                    // every call, so account edits show up on the next save.
                    objAccount = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(this.alstCustomer.SelId));
                    ObjInvoice.CustomerAdd__IM_CustAdd = objAccount.AccDetails.PrintingAddress__AD_PrintingAddress;
                    MasterLogString += ObjInvoice.CustomerAdd__IM_CustAdd + " ,";

                    if (SaveFlag == "New")
                    {
                        ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                    }
                    ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                    // Only the calendar date is kept, with the time at midnight, as for the received,
                    // challan and LR dates.
                    ObjInvoice.Date__IM_Date = this.dtpDate.Value.Date;
                    MasterLogString += ObjInvoice.Date__IM_Date.ToString() + " ,";
                    ObjInvoice.HasteId__IM_HasteId = Convert.ToInt32(this.alstHaste.SelId.ToString());
                    MasterLogString += " Haste Id : " + ObjInvoice.HasteId__IM_HasteId + " ,";
                    ObjInvoice.HasteName = this.alstHaste.SelText.ToString();
                    MasterLogString += " Haste Name : " + ObjInvoice.HasteName + " ,";
                    ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                    MasterLogString += txtBaleNo.Text.ToString() + " ,";
                    // The number of bales is left untouched when the box is blank. Convert.ToInt16
                    // accepts -32768 to 32767 and throws an OverflowException beyond that, for
                    // example on 40000.
                    if (txtNoOfBales.Text.ToString() != "")
                    {
                        ObjInvoice.NoOFBale__IM_NoOfBale = Convert.ToInt16(txtNoOfBales.Text.ToString());
                        MasterLogString += txtNoOfBales.Text.ToString() + " ,";
                    }
                    
                    ObjInvoice.ChallanDate__IM_ChallanDate = this.dtpChallanDate.Value.Date;
                    MasterLogString += ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";
                    ObjInvoice.LRDate__IM_LRDate = this.dtpLrDate.Value.Date;
                    MasterLogString += this.dtpLrDate.Value.ToString() + " ,";
                    ObjInvoice.AgentId__IM_AgentId = this.alstAgent.SelId;
                    MasterLogString += this.alstAgent.SelId.ToString() + " ,";
                    ObjInvoice.TransportName__IM_Transport = this.txtTransport.Text.ToString();
                    MasterLogString += txtTransport.Text.ToString() + " ,";
                    ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                    MasterLogString += txtDeliveryAt.Text.ToString() + " ,";
                    ObjInvoice.Remarks1__IM_Remarks1 = this.txtRemarks.Text;
                    MasterLogString += this.txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";
                    ObjInvoice.Remarks2__IM_Remarks2 = this.txtTranRemarks.Text;
                    // Only the exact text "Cash Sale" yields "Cash". "Credit Sale", an empty box
                    // or any other text gives "Credit".
                    if (cmbCashCredit.Text == "Cash Sale")
                    {
                        ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                    }
                    else
                    {
                       ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                    }
                    
                    // The sales, tax 1 and tax 2 account ids come from the combos' Value fields,
                    // and an empty selection throws here.
                    ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(((AmisysItem)this.cmbSales.SelectedItem).Value.ToString());
                    ObjInvoice.Tax1AccId__IM_Tax1AccId = int.Parse(((AmisysItem)this.cmbTax1.SelectedItem).Value.ToString());
                    ObjInvoice.Tax2AccId__IM_Tax2AccId = int.Parse(((AmisysItem)this.cmbTax2.SelectedItem).Value.ToString());
                  
                    Program.oGlobal.objLog.WriteLog(MasterLogString);
                    //#Set The Charges and Tax detail and Basic Value ,Net Amount etc.
                    SetChargesAndTotal();

                    //#Remove The Transaction if Exist
                    int i = ObjInvoice.InvoiceItemDetail.Count;
                    // Items are removed from the last index down, so each removal does not shift
                    // the indexes still to be visited. After this loop the list is empty.
                    if (i > 0)
                    {
                        for (i = ObjInvoice.InvoiceItemDetail.Count - 1; i >= 0; i--)
                        {
                            ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                        }
                    }
                    #region Set Transaction Object 
                    TransactionLogString = "";
                    TransactionLogString = "frmInvoicePharmaNewNew ~ Set_DataObject Set Transaction Data   Start. ";
                    Program.oGlobal.objLog.WriteLog(TransactionLogString);

                    // Rows.Count covers every grid row, and rows without "I" in column 10 are
                    // passed over by the check below.
                    for (int Cnt = 0; Cnt < dataGridView1.Rows.Count; Cnt++)
                    {
                        // A null in column 10 throws a NullReferenceException that the catch
                        // reports. At that point ObjInvoice holds only the rows converted before
                        // it.
                        if (dataGridView1[10, Cnt].Value.ToString() == "I")
                        {
                            ABM6_Invoice.Defination.InvoiceTransaction objInvoiceTransaction = new ABM6_Invoice.Defination.InvoiceTransaction();

                            // Column layout read here: 0 serial, 1 id, 6 item id, 7 item name, 8
                            // Extra1, 9 manufacturing date, 11 to 13 MRP, PTS and PTR, 14 pieces,
                            // 16 free quantity, 17 rate. Fillgv writes the same positions.
                            objInvoiceTransaction.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, Cnt].Value.ToString());
                            TransactionLogString = TransactionLogString + dataGridView1[0, Cnt].Value.ToString() + " ,";
                            objInvoiceTransaction.Id__IT_Id = Convert.ToInt64(dataGridView1[1, Cnt].Value.ToString());
                            TransactionLogString = TransactionLogString + " Id : " + dataGridView1[1, Cnt].Value.ToString() + " ,";
                            objInvoiceTransaction.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[6, Cnt].Value.ToString());
                            TransactionLogString = TransactionLogString + " Item Id : " + dataGridView1[7, Cnt].Value.ToString() + " ,";
                            objInvoiceTransaction.ItemName = dataGridView1[7, Cnt].Value.ToString();
                            
                            objInvoiceTransaction.Extra1__IT_Extra1 = dataGridView1[8, Cnt].Value.ToString();
         
                               
                            // Column 9 must hold text that Convert.ToDateTime can parse in the
                            // current culture. Fillgv writes it with DateTime.ToString in that
                            // same culture.
                            objInvoiceTransaction.MfgDate__IT_MfgDate = Convert.ToDateTime(dataGridView1[9, Cnt].Value.ToString());

                            // This is an optional numeric cell: a null or empty value becomes 0
                            // instead of throwing. The same pattern is repeated for the other
                            // optional columns below.
                            if (dataGridView1[11, Cnt].Value != null && dataGridView1[11, Cnt].Value.ToString() != "")
                            {
                                objInvoiceTransaction.MRP__IT_MRP = Convert.ToDouble(dataGridView1[11, Cnt].Value.ToString());
                            }
                            else
                            {
                                 objInvoiceTransaction.MRP__IT_MRP = 0;
                            }
                           
                            if (dataGridView1[12, Cnt].Value != null && dataGridView1[12, Cnt].Value.ToString() != "")
                            {
                                objInvoiceTransaction.PTS__IT_PTS = Convert.ToDouble(dataGridView1[12, Cnt].Value.ToString());
                            }
                            else
                            {
                                objInvoiceTransaction.PTS__IT_PTS = 0;
                            }
                            if (dataGridView1[13, Cnt].Value != null && dataGridView1[13, Cnt].Value.ToString() != "")
                            {
                                objInvoiceTransaction.PTR__IT_PTR = Convert.ToDouble(dataGridView1[13, Cnt].Value.ToString());
                            }
                            else
                            {
                                objInvoiceTransaction.PTR__IT_PTR = 0;
                            }

                                // Unlike the optional columns, pieces has no empty check, so a
                                // null or empty cell throws and stops the whole pass.
                                objInvoiceTransaction.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[14, Cnt].Value.ToString());

                             if (dataGridView1[16, Cnt].Value != null && dataGridView1[16, Cnt].Value.ToString() != "")
                            {
                                objInvoiceTransaction.FreeQty__IT_FreeQty = Convert.ToDouble(dataGridView1[16, Cnt].Value.ToString());
                            }
                            else
                            {
                                objInvoiceTransaction.FreeQty__IT_FreeQty = 0 ;
                            }
                             
                             if (dataGridView1[17, Cnt].Value != null && dataGridView1[17, Cnt].Value.ToString() != "")
                            {
                                 objInvoiceTransaction.Rate__IT_Rate = Convert.ToDouble(dataGridView1[17, Cnt].Value.ToString());
                            }
                             else
                            {
                                objInvoiceTransaction.Rate__IT_Rate = 0 ;
                            }
                                
                             // Column 22 is read between rate and discount. The order is 22 first
                             // total, 18 discount percent, 21 discount amount, then 23 second
                             // total.
                             if (dataGridView1[22, Cnt].Value != null && dataGridView1[22, Cnt].Value.ToString() != "")
                            {
                                 objInvoiceTransaction.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(dataGridView1[22, Cnt].Value.ToString());
                           }
                             else
                            {
                                objInvoiceTransaction.ToatalRare1__IT_ToatalRare1 = 0  ;
                            }

                             if (dataGridView1[18, Cnt].Value != null && dataGridView1[18, Cnt].Value.ToString() != "")
                            {
                                 objInvoiceTransaction.DiscPer__IT_DisPer = Convert.ToDouble(dataGridView1[18, Cnt].Value.ToString());
                            }
                             else
                            {
                                objInvoiceTransaction.DiscPer__IT_DisPer =  0 ;
                            }
                           
                             if (dataGridView1[21, Cnt].Value != null && dataGridView1[21, Cnt].Value.ToString() != "")
                            {
                                 objInvoiceTransaction.DisAmt__IT_DisAmt = Convert.ToDouble(dataGridView1[21, Cnt].Value.ToString());
                            }
                             else
                            {
                                objInvoiceTransaction.DisAmt__IT_DisAmt = 0  ;
                            }
                                
                                // Columns 23, 28, 31, 38 and 40 are required. Each is converted
                                // directly, so a null cell throws.
                                objInvoiceTransaction.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(dataGridView1[23, Cnt].Value.ToString());

                               

                             // Columns 26 and 27 hold the VAT percent and amount, 28 the third
                             // total, and 30 and 32 the additional-tax percent and amount.
                             if (dataGridView1[26, Cnt].Value != null && dataGridView1[26, Cnt].Value.ToString() != "")
                            {
                                 objInvoiceTransaction.VatPer__IT_VatPer = Convert.ToDouble(dataGridView1[26, Cnt].Value.ToString());
                            }
                             else
                            {
                                objInvoiceTransaction.VatPer__IT_VatPer =  0 ;
                            }
                             if (dataGridView1[27, Cnt].Value != null && dataGridView1[27, Cnt].Value.ToString() != "")
                            {
                                 objInvoiceTransaction.VatAmt__IT_VatAmt = Convert.ToDouble(dataGridView1[27, Cnt].Value.ToString());
                            }
                             else
                            {
                                objInvoiceTransaction.VatAmt__IT_VatAmt =0 ;
                            }

                                objInvoiceTransaction.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(dataGridView1[28, Cnt].Value.ToString());

                             if (dataGridView1[30, Cnt].Value != null && dataGridView1[30, Cnt].Value.ToString() != "")
                            {
                                 objInvoiceTransaction.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(dataGridView1[30, Cnt].Value.ToString());
                            }
                             else
                            {
                                objInvoiceTransaction.AddTaxPer__IT_AddTaxPer =  0 ;
                            }
                            
                             if (dataGridView1[32, Cnt].Value != null && dataGridView1[32, Cnt].Value.ToString() != "")
                            {
                                 objInvoiceTransaction.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(dataGridView1[32, Cnt].Value.ToString());
                            }
                             else
                            {
                                objInvoiceTransaction.AddtaxAmt__IT_AddtaxAmt =0 ;
                            }

                                objInvoiceTransaction.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[40, Cnt].Value.ToString());
                                // Invoice quantity comes from column 38 and is kept apart from
                                // pieces in column 14. Fillgv fills both from the stored InvQty.
                                objInvoiceTransaction.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[38, Cnt].Value.ToString());
                                objInvoiceTransaction.RateType__IT_RateType = dataGridView1[31, Cnt].Value.ToString();
                                objInvoiceTransaction.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[40, Cnt].Value.ToString());

                            // A row is added only after all its columns convert, so a failing row
                            // is never half added.
                            ObjInvoice.InvoiceItemDetail.Add(objInvoiceTransaction);
                            TransactionLogString = TransactionLogString + " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                            Program.oGlobal.objLog.WriteLog(TransactionLogString);
                        }
                    }

                    #endregion
                    Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
                
            }
            catch (Exception ex)
            {
                // A failure above leaves ObjInvoice partly filled. The caller is not told, because
                // the exception is only shown and logged.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Loads the stored item lines of invoice Id into dataGridView1, one new row per line. It
        /// then sets the pieces and total boxes from the last grid row.
        /// </summary>
        public void Fillgv(long Id)
        {
            try
            {
                int BrandId;
                int GroupId;

                ABM6_Item.ItemGroup objItemGroup = new ABM6_Item.ItemGroup();
                ABM6_Item.Item objItem = new ABM6_Item.Item();

                List<ABM6_Invoice.Defination.InvoiceTransaction> lstInvoicetran = new List<ABM6_Invoice.Defination.InvoiceTransaction>();
                lstInvoicetran = Program.ObjInvoiceDL.ReadInvoiceItem(Id,0);
                for (int Cnt = 0; Cnt < lstInvoicetran.Count; Cnt++)
                {
                    // Rows are inserted from index 1, so row 0 stays above them. With three lines
                    // they land at rows 1, 2 and 3 with serial numbers 1 to 3. Inserting at Cnt +
                    // 1 needs at least Cnt + 1 rows already in the grid.
                    dataGridView1.Rows.Insert(Cnt + 1, 1);

                    dataGridView1[0, Cnt + 1].Value = Cnt + 1;
                    BrandId = Convert.ToInt32(lstInvoicetran[Cnt].ItemId__IT_ItemId.ToString());  //1 Should Be Typically Item Id

                    // The item is read with the "P" argument, and its BrandId field is then used
                    // as the group id for the group lookup. Column 2 gets that id and column 3 the
                    // group's name.
                    objItem = Program.ObjItemDL.ReadItem(BrandId, "P");
                    GroupId = Convert.ToInt32(objItem.BrandId__IM_BrandId.ToString());
                   
                    objItemGroup = Program.ObjItemDL.ReadGrpItem(GroupId);

                    // Column 1 receives the invoice id passed in, and Set_DataObject reads it back
                    // into each transaction's Id.
                    dataGridView1[1, Cnt + 1].Value = Id;
                    dataGridView1[2, Cnt + 1].Value = GroupId;
                    dataGridView1[3, Cnt + 1].Value = objItemGroup.Name__IM_ItemName;
                    dataGridView1[4, Cnt + 1].Value = objItem.GroupNo__IM_GrpNo.ToString();
                    dataGridView1[5, Cnt + 1].Value = objItem.GroupName.ToString();

                    dataGridView1[6, Cnt + 1].Value = lstInvoicetran[Cnt].ItemId__IT_ItemId.ToString();
                    dataGridView1[7, Cnt + 1].Value = lstInvoicetran[Cnt].ItemName.ToString();

                    dataGridView1[8, Cnt + 1].Value = lstInvoicetran[Cnt].Extra1__IT_Extra1.ToString();
                    dataGridView1[9, Cnt + 1].Value = lstInvoicetran[Cnt].MfgDate__IT_MfgDate.ToString();
                    // Marks the row as an item line so Set_DataObject picks it up.
                    dataGridView1[10, Cnt + 1].Value = "I";
                    dataGridView1[11, Cnt + 1].Value = lstInvoicetran[Cnt].MRP__IT_MRP.ToString();
                    dataGridView1[12, Cnt + 1].Value = lstInvoicetran[Cnt].PTS__IT_PTS.ToString();
                    dataGridView1[13, Cnt + 1].Value = lstInvoicetran[Cnt].PTR__IT_PTR.ToString();

                    // Columns 14 and 38 both get the stored invoice quantity, column 14 as a
                    // double and column 38 as text.
                    dataGridView1[14, Cnt + 1].Value = Convert.ToDouble(lstInvoicetran[Cnt].InvQty__IT_InvQty.ToString());

                    dataGridView1[16, Cnt + 1].Value = Convert.ToDouble(lstInvoicetran[Cnt].FreeQty__IT_FreeQty.ToString());

                    dataGridView1[17, Cnt + 1].Value = Convert.ToDouble(lstInvoicetran[Cnt].Rate__IT_Rate.ToString());

                    dataGridView1[22, Cnt + 1].Value = Convert.ToDouble(lstInvoicetran[Cnt].ToatalRare1__IT_ToatalRare1.ToString());

                    dataGridView1[18, Cnt + 1].Value = Convert.ToDouble(lstInvoicetran[Cnt].DiscPer__IT_DisPer.ToString());
                  
                    dataGridView1[21, Cnt + 1].Value = Convert.ToDouble(lstInvoicetran[Cnt].DisAmt__IT_DisAmt.ToString());

                    dataGridView1[23, Cnt + 1].Value = Convert.ToDouble(lstInvoicetran[Cnt].ToatalRare2__IT_ToatalRare2.ToString());

                    dataGridView1[26, Cnt + 1].Value = Convert.ToDouble(lstInvoicetran[Cnt].VatPer__IT_VatPer.ToString());

                    dataGridView1[27, Cnt + 1].Value = Convert.ToDouble(lstInvoicetran[Cnt].VatAmt__IT_VatAmt.ToString());

                    dataGridView1[28, Cnt + 1].Value = Convert.ToDouble(lstInvoicetran[Cnt].ToatalRare3__IT_ToatalRare3.ToString());

                    dataGridView1[30, Cnt + 1].Value = Convert.ToDouble(lstInvoicetran[Cnt].AddTaxPer__IT_AddTaxPer.ToString());
                    
                    dataGridView1[32, Cnt + 1].Value = Convert.ToDouble(lstInvoicetran[Cnt].AddtaxAmt__IT_AddtaxAmt.ToString());
                   
                    // The stored subtotal is written to columns 33, 39 and 40, but Set_DataObject
                    // reads only column 40.
                    dataGridView1[33, Cnt + 1].Value = Convert.ToDouble(lstInvoicetran[Cnt].SubTotal__IT_SubTotal.ToString());

                    dataGridView1[31, Cnt + 1].Value = lstInvoicetran[Cnt].RateType__IT_RateType.ToString();

                    dataGridView1[38, Cnt + 1].Value = lstInvoicetran[Cnt].InvQty__IT_InvQty.ToString();

                    dataGridView1[39, Cnt + 1].Value = lstInvoicetran[Cnt].SubTotal__IT_SubTotal.ToString();

                    dataGridView1[40, Cnt + 1].Value = lstInvoicetran[Cnt].SubTotal__IT_SubTotal.ToString();

                   
                }
                // Reads the last grid row after the inserts. With an empty grid, cnt - 1 is -1 and
                // the indexer throws, which the catch reports.
                int cnt = dataGridView1.Rows.Count;
                txtP.Text = (dataGridView1[14, cnt - 1].Value.ToString());
                txtTotal.Text = (dataGridView1[40, cnt - 1].Value.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// KeyPress filter for numeric text boxes. Digits and backspace are always allowed, a dot
        /// only while the text has none, and everything else is swallowed by setting Handled. For
        /// "12" a '.' passes, for "12.5" a second '.' is blocked, and '-' is blocked either way.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {

            const char BACKSPACE = (char)8;
            try
            {
                // Checks the current text, not the caret or selection, so a dot inside selected
                // text still blocks typing a new one.
                if (t.Text.Contains('.'))
                {
                    if (((e.KeyChar < '0') || (e.KeyChar > '9')) && (e.KeyChar != BACKSPACE))
                        e.Handled = true;
                    else
                        e.Handled = false;
                }
                else
                {

                    if (((e.KeyChar < '0') || (e.KeyChar > '9')) && (e.KeyChar != BACKSPACE) && (e.KeyChar != '.'))
                        e.Handled = true;
                    else
                        e.Handled = false;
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
        /// Sets the print-preview box from the company INI file: section SalesPharmaInvoiceNew, key
        /// PrintPreview, with "T" passed as the default.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string InValString = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesPharmaInvoiceNew", "PrintPreview", "T");
                string DesignVisible = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesPharmaInvoiceNew", "DesignVisible", "");
                if (DesignVisible == "T") { }
                else
                {
                }

                // Only "T" and "F" change the box; any other value leaves it as it was.
                if (InValString == "T")
                {
                    this.chkPrintPreview.Checked = true;
                }
                else if (InValString == "F")
                {
                    this.chkPrintPreview.Checked = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region "For the Form Binding Purpose"

        /// <summary>
        /// Applies the theme and user rights when the form first loads. Activated repeats both on
        /// each activation.
        /// </summary>
        private void frmInvoicePharmaNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads cmbtaxtype from all tax types, each entry carrying its id as Value, and selects
        /// the first by its displayed text. An empty list leaves the combo without a selection,
        /// which makes Fill_CmbInvType and Set_DataObject throw when they read it.
        /// </summary>
        public void Fill_CmbTaxType()
        {
            try
            {
                ABM6_Account.Defination.TaxType Tax;
                List<ABM6_Account.Defination.TaxType> ObjList;
                Tax = new ABM6_Account.Defination.TaxType(Program.MyCmp2);
                cmbtaxtype.Items.Clear();
                ObjList = new List<ABM6_Account.Defination.TaxType>();
                ObjList = Tax.ReadAllTaxType();
                if (ObjList.Count > 0)
                {
                    for (int i = 0; i < ObjList.Count; i++)
                    {
                        cmbtaxtype.Items.Add(new AmisysItem(ObjList[i].TaxType__z_taxtype.ToString(), ObjList[i].Id__Z_Id ));
                    }
                    if (cmbtaxtype.Items.Count > 0)
                    {
                        cmbtaxtype.Text = cmbtaxtype.Items[0].ToString();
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
        /// Lists the invoice types for the tax type now selected in cmbtaxtype. It therefore has to
        /// run after Fill_CmbTaxType, and again whenever the tax type changes, to keep the two
        /// lists in step.
        /// </summary>
        public void Fill_CmbInvType()
        {
            try
            {
                int TaxTypeId;
                TaxTypeId = int.Parse(((AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());

                ABM6_Account.Defination.InvoiceType Iv;
                List<ABM6_Account.Defination.InvoiceType> ObjList;
                // The combo is cleared before the read, so a failure or an empty result leaves
                // cmbInvType empty.
                cmbInvType.Items.Clear();
                Iv = new ABM6_Account.Defination.InvoiceType(Program.MyCmp2);
                ObjList = new List<ABM6_Account.Defination.InvoiceType>();
                ObjList = Iv.Read(TaxTypeId);
                if (ObjList.Count > 0)
                {
                    for (int i = 0; i < ObjList.Count; i++)
                    {
                        cmbInvType.Items.Add(new AmisysItem(ObjList[i].InvType__Z_InvType.ToString(), ObjList[i].Id__Z_Id ));
                    }
                    if (cmbInvType.Items.Count > 0)
                    {
                        cmbInvType.Text = cmbInvType.Items[0].ToString();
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
        /// This runs each time the form gains focus, not only once. Columns are built, the
        /// controls cleared and the sale type set to "Credit Sale" at index 1 only the first time.
        /// </summary>
        private void frmInvoicePharmaNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                // Makes the Esc key press btnCancel.
                CancelButton = btnCancel;

                if (!blnFormInitialised)
                {
                    blnFormInitialised = true;
                    AddColumns();
                    Clear_Controls();

                    cmbCashCredit.Items.Clear();
                    cmbCashCredit.Items.Add("Cash Sale");
                    cmbCashCredit.Items.Add("Credit Sale");
                    // Index 1 is "Credit Sale", so a new form defaults to credit.
                    cmbCashCredit.Text = cmbCashCredit.Items[1].ToString();
                }
             
                // Runs on every activation, so INI edits made while the form is open take effect
                // when it regains focus.
                Fill_PrintPreview_CheckBox();
               
                ObjreferenceMLst.Clear();
                
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "For Any Weldano List Control"

        /// <summary>
        /// Places the customer pop-up list at a fixed offset of 125 and 90 pixels from
        /// gbContainer's top-left corner. It also limits the list to the customer account group of
        /// the current company.
        /// </summary>
        private void alstCustomer_ShowList()
        {
            try
            {
                this.alstCustomer.X_Axis = gbContainer.Location.X + 125;
                this.alstCustomer.Y_Axis = gbContainer.Location.Y + 90;
                this.alstCustomer.objCmp = Program.MyCmp2;
                alstCustomer.GrpNo = Program.oGlobal.GrpCustomer.ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills agent, transport and city from the chosen customer's account and selects the
        /// account's default tax and invoice types. An id of 0 or less changes nothing.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                string sText = this.alstCustomer.SelText;
                long id = this.alstCustomer.SelId;
                if (id > 0)
                {
                    ABM6_Account.Account objAcc = new ABM6_Account.Account();
                    objAcc = Program.ObjAccountDL.ReadAccountNew(id);
                    // Int32.Parse of the account's first agent id. A non-numeric value throws, and
                    // the remaining fields are then not filled.
                    alstAgent.SelId = Int32.Parse(objAcc.AccDetails.AgentId1__AD_AgentId1.ToString());
                    alstAgent.SelText = objAcc.AccDetails.AgentName1;
                    txtTransport.Text = objAcc.AccDetails.Transport__AD_Transport.ToString();
                    txtCity.Text = objAcc.AccDetails.City__AD_City;

                    int Cnt = 0; AmisysItem tempWeldanoItem;
                    // The loops do not stop at a match, so the last matching item wins. With no
                    // match, the combo keeps its current text.
                    for (Cnt = 0; Cnt < cmbtaxtype.Items.Count; Cnt++)
                    {
                        tempWeldanoItem = new AmisysItem();
                        tempWeldanoItem = (AmisysItem)cmbtaxtype.Items[Cnt];
                        if (tempWeldanoItem.Value == objAcc.AccDetails.TaxTypeId__AD_TaxTypeId)
                        {
                            cmbtaxtype.Text = tempWeldanoItem.Text;
                        }
                    }
                    // cmbInvType is not refilled here, so the account's invoice type is found only
                    // if it is already in the loaded list.
                    for (Cnt = 0; Cnt < cmbInvType.Items.Count; Cnt++)
                    {
                        tempWeldanoItem = new AmisysItem();
                        tempWeldanoItem = (AmisysItem)cmbInvType.Items[Cnt];
                        if (tempWeldanoItem.Value == objAcc.AccDetails.InvTypeId__AD_InvTypeId)
                        {
                            cmbInvType.Text = tempWeldanoItem.Text;
                        }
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
        #endregion
    }
}
