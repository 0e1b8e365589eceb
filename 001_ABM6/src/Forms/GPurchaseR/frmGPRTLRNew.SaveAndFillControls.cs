/*
 * Copies a purchase entry between the form's controls and the purchase and reference objects it
 * keeps as fields, and loads saved item lines back into the grid. Set_DataObject checks that a
 * customer is chosen and fills the header of ObjInvoice. It then rebuilds the item list from every
 * dataGridView1 row marked "I" and calls Set_TransactionData, which rebuilds ObjreferenceMLst from
 * the "P" rows of DataGridView2 with help from Set_reference_transactionData. The RefId field is
 * set during that call and copied onto the invoice afterwards, so the two steps must run in that
 * order. Fillgv does the reverse for a saved entry and marks each loaded row "I" so a later save
 * reads it back. Every method catches its own exceptions, shows and logs the message, and does not
 * rethrow.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using ABM6_Challan.DataLayer;
using ABM6_Invoice.DataLayer;
using Weldano;
using ABM6_Account.DataLayer;
using ABM6_reference;
using ABM6_reference.DataLayer;
using IxveRix.Defination;
using ABM6_Invoice.Defination;
using ABM6_Account;
using System.Windows.Forms;
using IxveRix.DataLayer;
using ObbeNix;
namespace ABM_6.Forms.GPurchaseR
{
    public partial class frmGPRTLRNew : Form
    {
        #region Class Level Object
        private System.ComponentModel.IContainer components = null;
        public string Flag = "N";
        public string SFlag = "F";
        /// <summary>
        /// Checked in Set_DataObject: only while it equals "New" is the entry date stamped, so an
        /// edited entry keeps the entry date already on ObjInvoice.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Set to false by Fillgv before it loads rows and to true by Set_DataGridView once the
        /// reference grid is rebuilt.
        /// </summary>
        private bool blnGridChanged = false;
        /// <summary>
        /// Copied unchanged into the invoice's challan id field by Set_DataObject.
        /// </summary>
        public string strChallanId = "";
        baseAccount ObjAccount = new baseAccount();
        public string DirectFlag = "F";
        /// <summary>
        /// Written by Set_TransactionData with the id of the last qualifying reference row, then
        /// copied onto the invoice at the end of Set_DataObject; when no row qualifies it keeps its
        /// earlier value, starting at 0.
        /// </summary>
        long RefId = 0;
        public int SelectedChallanNo = 0;
        public string EditDirectFlag = "F";
        /// <summary>
        /// Set_DataObject only appends to this text and then writes all of it to the log, so what
        /// is logged is everything added since the text was last reset.
        /// </summary>
        public string MasterLogString = "";
        /// <summary>
        /// Reset at the start of the item loop and extended once per item row; after each row the
        /// whole text is logged again, so later log lines repeat the earlier ones.
        /// </summary>
        public string TransactionLogString = "";

        /// <summary>
        /// One purchase object reused by every call of Set_DataObject: its item list is emptied
        /// each time, while header fields are overwritten one by one.
        /// </summary>
        ABM6_Invoice.Defination.Purchase ObjInvoice = new ABM6_Invoice.Defination.Purchase();
        /// <summary>
        /// Built with the program's shared company and global objects; Fillgv uses it to read saved
        /// item lines.
        /// </summary>
        ABM6_Invoice.DataLayer.PurchaseDL ObjPurchaseDL = new ABM6_Invoice.DataLayer.PurchaseDL(Program.MyCmp2, Program.oGlobal);

        /// <summary>
        /// Filled by Set_TransactionData, which clears it first, so it holds only the reference
        /// rows from the latest call.
        /// </summary>
        private List<referenceM> ObjreferenceMLst = new List<referenceM>();
        ABM6_Challan.Defination.Challan ObjOrder = new ABM6_Challan.Defination.Challan();



        #endregion
        public frmGPRTLRNew()
        {
            InitializeComponent();
        }

        #region Class Functions

        /// <summary>
        /// Fills ObjInvoice from the form before it is saved. The order is header fields, charges
        /// and totals, cleared flag, item lines, then reference rows and RefId. An early return or
        /// a caught exception leaves the object only partly filled, and the caller is not told.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // With no customer text the method warns, moves focus to the customer list and
                // stops before any field of ObjInvoice is changed.
                if (alstcustomerNew.SelText == "")
                {
                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstcustomerNew.Focus();
                    return;
                }


            

                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                // These combo values are parsed with int.Parse, so a combo with no selection or a
                // non-numeric value throws, and the catch below reports it.
                ObjInvoice.TaxTypeId__IM_TaxTypeId = int.Parse(cmbtaxtype.SelectedValue.ToString());

                ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = int.Parse(cmbInvType.SelectedValue.ToString());
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(cmbSales.SelectedValue.ToString());
                // The selected rate list entry is cast to AmisysItem and its Value is taken, so
                // the list must hold items of that type.
                ObjInvoice.RateListId__IM_RateListId = ((Weldano.AmisysItem)cmbratelist.SelectedItem).Value;
                ObjInvoice.CustomerId__IM_CustId = alstcustomerNew.SelId;
                // Customer id and name go into the master log text as label and value pairs, each
                // ended by " ,".
                MasterLogString = MasterLogString + "Customer Id :" + alstcustomerNew.SelId.ToString() + " ,";
                MasterLogString = MasterLogString + "Customer Name :" + alstcustomerNew.SelText.ToString() + " ,";
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";
                ObjInvoice.Remarks3__IM_Remarks3 = cmbRegisterd.Text.ToString();
                // Reverse charge is stored as "T" when the box is ticked and "F" when it is not.
                if (chkReverseCharge.Checked == true)
                {
                    ObjInvoice.ReverseCharge__IM_ReverseCharge = Convert.ToString("T");
                }
                else
                {
                    ObjInvoice.ReverseCharge__IM_ReverseCharge = Convert.ToString("F");
                }
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";
                ObjInvoice.CustRefNo__IM_CustRefNo = txtPurchaseInvNo.Text.ToString();
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                // Commission flag is 'R' only for the exact text "Rate"; any other text, empty
                // included, gives 'Q'.
                if (cmbComm.Text == "Rate")
                {
                    ObjInvoice.CommFlag__IM_CommFlag = char.Parse("R");
                }
                else
                {
                    ObjInvoice.CommFlag__IM_CommFlag = char.Parse("Q");
                }
                // Only the exact text "Cash Purchase" stores "Cash"; every other choice stores
                // "Credit".
                if (cmbCashCredit.Text == "Cash Purchase")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }
                ObjInvoice.ChallanId__IM_ChallanIds = strChallanId;
                // Address and GST number are first taken from the selected list item when there is
                // one.
                if (alstcustomerNew.SelectedItem != null)
                {
                    ObjInvoice.CustomerAdd__IM_CustAdd = alstcustomerNew.SelectedItem.AccDetails.PrintingAddress__AD_PrintingAddress;
                    ObjInvoice.GSTNo__IM_GSTNo = alstcustomerNew.SelectedItem.AccDetails.CGSTNo__AD_CGSTNo;

                }
                // The account is then read again by the selected id, and its address and GST
                // number overwrite those taken from the list item.
                ABM6_Account.Account objAccount1 = new ABM6_Account.Account();
                objAccount1 = Program.ObjAccountDL.Readaccount_detail(Convert.ToInt64(alstcustomerNew.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = objAccount1.AccDetails.PrintingAddress__AD_PrintingAddress;
                ObjInvoice.GSTNo__IM_GSTNo = objAccount1.AccDetails.CGSTNo__AD_CGSTNo;
                // Modified date is stamped on every call, but entry date only while SaveFlag is
                // "New".
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                // Taking the Date part of the picker value drops the time of day, leaving only
                // the date.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";

                // The Haste id is converted from its text form, so a selection id that cannot be
                // read as an integer throws here.
                ObjInvoice.HasteId__IM_HasteId = Convert.ToInt32(alstHaste.SelId.ToString());
                MasterLogString = MasterLogString + " Haste Id : " + ObjInvoice.HasteId__IM_HasteId + " ,";
                ObjInvoice.HasteName = alstHaste.SelText.ToString();
                MasterLogString = MasterLogString + " Haste Name : " + ObjInvoice.HasteName + " ,";
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";
                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                MasterLogString = MasterLogString + dtpLrDate.Value.ToString() + " ,";

                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                MasterLogString = MasterLogString + alstAgent.SelId.ToString() + " ,";
                // Commission and payment days are read from their boxes. When a box is left
                // empty, the value is set to zero on this reused object.
                if (txtAgentComPer.Text != null && txtAgentComPer.Text.ToString() != "")
                    ObjInvoice.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(txtAgentComPer.Text.ToString());
                else
                    ObjInvoice.AgentCommPer__IM_AgentCommPer = 0;
                // int.Parse rejects decimals, so a value such as "30.5" throws and ends the method
                // through the catch below.
                if (txtpymtdays.Text != null && txtpymtdays.Text.ToString() != "")
                    ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                else
                    ObjInvoice.PymtDays__IM_PymtDays = 0;
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                MasterLogString = MasterLogString + txtDeliveryAt.Text.ToString() + " ,";
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";
                if (chkReverseCharge.Checked == true)
                {
                    ObjInvoice.ReverseCharge__IM_ReverseCharge = Convert.ToString("T");
                }
                else
                {
                    ObjInvoice.ReverseCharge__IM_ReverseCharge = Convert.ToString("F");
                }

                // NetAmt takes ReceivedAmount as it stands before SetChargesAndTotal runs.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;
                Program.oGlobal.objLog.WriteLog(this.MasterLogString);


                // RefAmt is read only after SetChargesAndTotal returns, so it takes the taxable
                // total that call leaves on the invoice.
                SetChargesAndTotal();
                ObjInvoice.RefAmt__IM_RefAmt = ObjInvoice.GTaxable__IM_GTaxable;

                    // Cleared is "F" while BillAmt is above ReceivedAmount and "T" otherwise. For
                    // example, 1000 against 600 gives "F", while 1000 against 1000 or 1200 gives
                    // "T".
                    if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                    {
                        ObjInvoice.Cleared__IM_Cleared = Convert.ToString("F");
                    }
                    else
                    {
                        ObjInvoice.Cleared__IM_Cleared = Convert.ToString("T");
                    }

                // The item list is emptied from the last index down to 0. Removing from the end
                // keeps the indexes still to be visited valid, so every old line goes before the
                // grid rows are added again.
                int i = ObjInvoice.InvoiceItemDetail.Count;
                if (i > 0)
                {
                    for (int j = i - 1; j >= 0; j--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[j]);
                    }
                }


                TransactionLogString = "frmGPRTLRNew ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);


                // Every grid row is examined, but only rows carrying the item marker become lines.
                for (int i1 = 0; i1 < dataGridView1.Rows.Count; i1++)
                {
                    // Column 10 holds the row-type marker that Fillgv writes as "I". It is read
                    // without a null check, so every row is expected to carry a value there.
                    if (dataGridView1[10, i1].Value.ToString() == "I")
                    {
                        // A new transaction object is made for each row. Any optional cell that is
                        // null or empty leaves its property at the value the new object starts
                        // with.
                        PurchaseTransaction Objitemdetail = new ABM6_Invoice.Defination.PurchaseTransaction();
                        Objitemdetail.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i1].Value.ToString());
                        Objitemdetail.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i1].Value.ToString());
                        Objitemdetail.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i1].Value.ToString());
                        // Text cells that are null or blank after trimming are stored as empty
                        // strings rather than skipped.
                        if (dataGridView1[3, i1].Value != null && dataGridView1[3, i1].Value.ToString().Trim() != "")
                        {
                            Objitemdetail.Desc1__IT_Desc1 = dataGridView1[3, i1].Value.ToString();
                        }
                        else
                            Objitemdetail.Desc1__IT_Desc1 = "";
                        // Column 16 is the caption that Fillgv also uses to choose the GST
                        // routine, and it is read here without a null check.
                        Objitemdetail.Desc4__IT_Desc4 = dataGridView1[16, i1].Value.ToString();
                       
                        // From here on, each numeric cell is converted only when it is present,
                        // and a cell that is not a number throws. Some checks trim the text first
                        // and others do not.
                        if (dataGridView1[9, i1].Value != null && dataGridView1[9, i1].Value.ToString().Trim() != "")
                        {
                            Objitemdetail.MRP__IT_MRP = Convert.ToDouble(dataGridView1[9, i1].Value.ToString());
                        }
                        if (dataGridView1[7, i1].Value != null && dataGridView1[7, i1].Value.ToString().Trim() != "")
                        {
                            Objitemdetail.Remark2__IT_Remark2 = dataGridView1[7, i1].Value.ToString().Trim();
                        }
                        else
                            Objitemdetail.Remark2__IT_Remark2 = "";

                        if (dataGridView1[8, i1].Value != null && dataGridView1[8, i1].Value.ToString().Trim() != "")
                        {
                            Objitemdetail.Desc2__IT_Desc2 = dataGridView1[8, i1].Value.ToString();
                        }
                        else
                            Objitemdetail.Desc2__IT_Desc2 = "";

                        if (dataGridView1[24, i1].Value != null && dataGridView1[24, i1].Value.ToString().Trim() != "")
                        {
                            Objitemdetail.Remark3__IT_Remark3 = dataGridView1[24, i1].Value.ToString();
                        }
                        else
                            Objitemdetail.Remark3__IT_Remark3 = "";

                        if (dataGridView1[23, i1].Value != null && dataGridView1[23, i1].Value.ToString().Trim() != "")
                        {
                            Objitemdetail.Color__IT_Color = dataGridView1[23, i1].Value.ToString();
                        }
                        else
                            Objitemdetail.Color__IT_Color = "";
                        // The HSN id comes from column 12 and is parsed as a long. Column 11,
                        // filled with the HSN code by Fillgv, is not read back.
                        if (dataGridView1[12, i1].Value != null && dataGridView1[12, i1].Value.ToString() != "")
                        {
                            Objitemdetail.HSNId__IT_HSNId = long.Parse( dataGridView1[12, i1].Value.ToString());

                        }

                        if (dataGridView1[13, i1].Value != null && dataGridView1[13, i1].Value.ToString().Trim() != "")
                        {
                            Objitemdetail.PTR__IT_PTR = Convert.ToDouble(dataGridView1[13, i1].Value.ToString().Trim());
                        }
                        if (dataGridView1[14, i1].Value != null && dataGridView1[14, i1].Value.ToString().Trim() != "")
                        {
                            Objitemdetail.PTS__IT_PTS = Convert.ToDouble(dataGridView1[14, i1].Value.ToString().Trim());
                        }
                        if (dataGridView1[28, i1].Value != null && dataGridView1[28, i1].Value.ToString() != "")
                        {
                            Objitemdetail.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i1].Value.ToString());
                        }
                        if (dataGridView1[29, i1].Value != null && dataGridView1[29, i1].Value.ToString() != "")
                        {
                            Objitemdetail.Cut__IT_Cut = Convert.ToDouble(dataGridView1[29, i1].Value.ToString());
                        }

                        if (dataGridView1[33, i1].Value != null && dataGridView1[33, i1].Value.ToString() != "")
                        {
                            Objitemdetail.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, i1].Value.ToString());
                        }
                        // Rate type in column 31 and Total1 in column 35 are read without a null
                        // check, so each item row needs both.
                        Objitemdetail.RateType__IT_RateType = dataGridView1[31, i1].Value.ToString();
                        if (dataGridView1[34, i1].Value != null && dataGridView1[34, i1].Value.ToString() != "")
                        {
                            Objitemdetail.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i1].Value.ToString());
                        }
                        Objitemdetail.Total1__IT_Total1 = Convert.ToDouble(dataGridView1[35, i1].Value.ToString());


                        if (dataGridView1[41, i1].Value != null && dataGridView1[41, i1].Value.ToString() != "")
                        {
                            Objitemdetail.DiscPer__IT_DisPer = Convert.ToDouble(dataGridView1[41, i1].Value.ToString());
                        }
                        if (dataGridView1[42, i1].Value != null && dataGridView1[42, i1].Value.ToString() != "")
                        {
                            Objitemdetail.DisAmt__IT_DisAmt = Convert.ToDouble(dataGridView1[42, i1].Value.ToString());
                        }

                        if (dataGridView1[45, i1].Value != null && dataGridView1[45, i1].Value.ToString() != "")
                        {
                            Objitemdetail.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(dataGridView1[45, i1].Value.ToString());
                        }
                        if (dataGridView1[46, i1].Value != null && dataGridView1[46, i1].Value.ToString() != "")
                        {
                            Objitemdetail.CGSTPer__IT_CGSTPer = Convert.ToDouble(dataGridView1[46, i1].Value.ToString());
                        }
                        if (dataGridView1[47, i1].Value != null && dataGridView1[47, i1].Value.ToString() != "")
                        {
                            Objitemdetail.CGSTAmt__IT_CGSTAmt = Convert.ToDouble(dataGridView1[47, i1].Value.ToString());
                        }
                        if (dataGridView1[48, i1].Value != null && dataGridView1[48, i1].Value.ToString() != "")
                        {
                            Objitemdetail.SGSTPer__IT_SGSTPer = Convert.ToDouble(dataGridView1[48, i1].Value.ToString());
                        }
                        if (dataGridView1[49, i1].Value != null && dataGridView1[49, i1].Value.ToString() != "")
                        {
                            Objitemdetail.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(dataGridView1[49, i1].Value.ToString());
                        }
                        if (dataGridView1[50, i1].Value != null && dataGridView1[50, i1].Value.ToString() != "")
                        {
                            Objitemdetail.IGSTPer__IT_IGSTPer = Convert.ToDouble(dataGridView1[50, i1].Value.ToString());
                        }
                        if (dataGridView1[51, i1].Value != null && dataGridView1[51, i1].Value.ToString() != "")
                        {
                            Objitemdetail.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(dataGridView1[51, i1].Value.ToString());
                        }
                        if (dataGridView1[52, i1].Value != null && dataGridView1[52, i1].Value.ToString() != "")
                        {
                            Objitemdetail.TotalGST__IT_TotalGST = Convert.ToDouble(dataGridView1[52, i1].Value.ToString());

                        }
                        // GSTPer is the IGST rate when that is above zero and otherwise CGST plus
                        // SGST. For example, IGST 18 gives 18, and IGST 0 with CGST 9 and SGST 9
                        // also gives 18.
                        if (Objitemdetail.IGSTPer__IT_IGSTPer > 0)
                        {
                            Objitemdetail.GSTPer__IT_GSTPer = Objitemdetail.IGSTPer__IT_IGSTPer;
                        }
                        else
                        {
                            Objitemdetail.GSTPer__IT_GSTPer = Objitemdetail.SGSTPer__IT_SGSTPer + Objitemdetail.CGSTPer__IT_CGSTPer;
                        }

                        if (dataGridView1[53, i1].Value != null && dataGridView1[53, i1].Value.ToString() != "")
                        {
                            Objitemdetail.CessPer__IT_CessPer = Convert.ToDouble(dataGridView1[53, i1].Value.ToString());
                        }
                        if (dataGridView1[54, i1].Value != null && dataGridView1[54, i1].Value.ToString() != "")
                        {
                            Objitemdetail.CessAmt__IT_CessAmt = Convert.ToDouble(dataGridView1[54, i1].Value.ToString());

                        }
                        if (dataGridView1[55, i1].Value != null && dataGridView1[55, i1].Value.ToString() != "")
                        {
                            Objitemdetail.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[55, i1].Value.ToString());

                        }
                        // The line is added in grid order, so line order follows row order and not
                        // the serial number in column 0.
                        ObjInvoice.InvoiceItemDetail.Add(Objitemdetail);
                        TransactionLogString = TransactionLogString + " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        Program.oGlobal.objLog.WriteLog(this.TransactionLogString);
                    }
                }


                // Reference rows are built after the item lines because this call sets RefId,
                // which the next line copies onto the invoice.
                Set_TransactionData();

                ObjInvoice.RefId__IM_RefId = RefId;

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {

                // LogMessage joins the form name, the method name, the exception message and its
                // source; it is shown to the user and written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }



        ///  <summary> for Transactions </summary>    
        public void Set_TransactionData()
        {
            try
            {
                // The list is cleared first, so each call rebuilds it from the reference grid as
                // it is now.
                ObjreferenceMLst.Clear();

                int count = DataGridView2.Rows.Count;
                // Rows before index 3 and the last row are never examined. For example, with 10
                // rows the loop visits rows 3 to 8.
                for (int i = 3; i < count - 1; i++)
                {
                    // Only rows whose column 0 reads "P" are used; Set_DataGridView sets column 0
                    // of its label rows to 0, so those rows are never picked.
                    if (DataGridView2[0, i].Value.ToString() == "P")
                    {
                        double TotalReceipt = 0;
                        // Column 11 is the first of the amount columns that
                        // Set_reference_transactionData scans. A null or empty cell counts as 0,
                        // and the row is then skipped.
                        if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "")
                        {
                            TotalReceipt = Convert.ToDouble(DataGridView2[11, i].Value.ToString());
                        }
                        if (TotalReceipt > 0)
                        {
                            referenceM ObjreferenceM = new referenceM(Program.MyCmp2, Program.oGlobal);
                            referenceT Objreferenceitem = new referenceT(Program.MyCmp2, Program.oGlobal);
                            ObjreferenceM.Type__R_Type = "PR";
                            // The id in column 2 is also stored in the RefId field, so after the
                            // loop that field holds the id of the last row that was used.
                            ObjreferenceM.RefId__R_RefId = Convert.ToInt64(DataGridView2[2, i].Value.ToString());
                            RefId = ObjreferenceM.RefId__R_RefId;
                            ObjreferenceM.RefType__R_RefType = DataGridView2[3, i].Value.ToString();
                            ObjreferenceM.MacId__R_MacId = Program.oGlobal.MacId;
                            // RecId counts from the grid index less two. For example, row 4 gives
                            // RecId 2.
                            ObjreferenceM.RecId__R_RecId = i - 2;
                            ObjreferenceM.UserId__R_UserId = Program.UserId;
                            ObjreferenceM.Year__R_Year = Program.CurrentYear;
                            ObjreferenceM.InvoiceNo = DataGridView2[4, i].Value.ToString();
                            ObjreferenceM.No__R_No = txtInvoiceNo.Text.ToString();
                            ObjreferenceM.Date__R_Date = dtpDate.Value.Date;
                            ObjreferenceM.AccId__R_AccId = alstcustomerNew.SelId;
                            // Amount comes from column 19 with no null check, and its amount in
                            // words is built from that same number.
                            ObjreferenceM.Amount__R_Amt = Convert.ToDouble(DataGridView2[19, i].Value.ToString());
                            ObjreferenceM.AmtInWords__R_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjreferenceM.Amount__R_Amt, "");
                            // The header is always given sign 'D' and flag "PR", and each detail
                            // line built for it uses the same flag and sign.
                            ObjreferenceM.Sign__R_Sign = 'D';
                            ObjreferenceM.Flag__R_Flag = "PR";
                            // netCr stays 0 unless both column 9 and column 19 have values, in
                            // which case it is their sum.
                            double netCr = 0;
                            if (DataGridView2[9, i].Value != null && DataGridView2[9, i].Value.ToString() != "")
                            {
                                if (DataGridView2[19, i].Value != null && DataGridView2[19, i].Value.ToString() != "")
                                {
                                    netCr = Convert.ToDouble(DataGridView2[9, i].Value.ToString()) + Convert.ToDouble(DataGridView2[19, i].Value.ToString());
                                }
                            }
                            // When column 8 or column 19 is null, the row is marked not cleared
                            // without comparing.
                            if (DataGridView2[8, i].Value != null && DataGridView2[19, i].Value != null)
                            {
                                // The row is cleared when column 8 equals netCr, both rounded to
                                // two places. For example, 1000 in column 8, 600 in column 9 and
                                // 400 in column 19 give "T", and so do 1000.30 against 500.10 plus
                                // 500.20; 999.99 against 1000 gives "F".
                                if (Math.Round(Convert.ToDouble(DataGridView2[8, i].Value.ToString()), 2) == Math.Round(netCr, 2))
                                {
                                    ObjreferenceM.Clear__R_Clear = Convert.ToString("T");
                                }
                                else
                                {
                                    ObjreferenceM.Clear__R_Clear = Convert.ToString("F");
                                }
                            }
                            else
                            {
                                ObjreferenceM.Clear__R_Clear = Convert.ToString("F");
                            }

                            // Detail lines are added to the header before the header goes into the
                            // list. A failure inside that call is caught there, so the header is
                            // still added with whatever lines were made.
                            Set_reference_transactionData(ref ObjreferenceM, i);
                            ObjreferenceMLst.Add(ObjreferenceM);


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


        /// <summary>
        /// Adds one reference detail line to the given header for each filled amount cell in
        /// columns 11 to 18 of grid row i. The header is changed only through its ItemDetail list.
        /// </summary>
        public void Set_reference_transactionData(ref referenceM ObjreferenceM, int i)
        {
            try
            {
                // The columns scanned run from 11 to 18 inclusive, so a row yields at most eight
                // lines.
                for (int j = 11; j <= 18; j++)
                {
                    // The test compares text, so only a cell reading exactly "0" is skipped; a
                    // cell showing "0.00" passes and yields a line of amount 0.
                    if (DataGridView2[j, i].Value != null && DataGridView2[j, i].Value.ToString() != "0" && DataGridView2[j, i].Value.ToString() != "")
                    {

                        referenceT Objitemdetail = new referenceT(Program.MyCmp2, Program.oGlobal);


                        Objitemdetail.Type__R_Type = "PR";
                        Objitemdetail.RefId__R_RefId = Convert.ToInt64(DataGridView2[2, i].Value.ToString());
                        Objitemdetail.RefType__R_RefType = DataGridView2[3, i].Value.ToString();
                        // The serial number is the column index less ten, so column 11 gives 1 and
                        // column 18 gives 8.
                        Objitemdetail.SrNo__R_SrNo = j - 10;
                        // Every line is posted to the global cash account, whose value must parse
                        // as an int.
                        Objitemdetail.AccId__R_AccId = int.Parse(Program.oGlobal.cashAcc.ToString());
                        Objitemdetail.Flag__R_Flag = "PR";
                        if (DataGridView2[j, i].Value != null)
                        {
                            Objitemdetail.Amt__R_Amt = Convert.ToDouble(DataGridView2[j, i].Value.ToString());
                        }
                        else
                            Objitemdetail.Amt__R_Amt = 0;
                        Objitemdetail.Sign__R_Sign = "D";
                        // The line is attached to the header passed in, and a failure before this
                        // point for any column ends the scan for the rest of that row.
                        ObjreferenceM.ItemDetail.Add(Objitemdetail);

                    }
                }


            }
            catch (Exception ex)
            {
                // An exception is reported here and not passed back, so Set_TransactionData
                // carries on with the header it passed in.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// for Binding grid
        /// </summary>

        public void Fillgv(long Id, Purchase objI)
        {
            // Loads the saved item lines for the given id into dataGridView1 and then calls
            // Fill_PendingBill_Edit with the same id.
            try
            {

                List<PurchaseTransaction> objItemdetail = new List<PurchaseTransaction>();
                // The lines are read through the purchase data layer by the id passed in; the
                // second parameter is not read in this method.
                objItemdetail = ObjPurchaseDL.Read_TransactionNew_BELLEVIO(Id);

                // blnGridChanged is cleared before the rows are inserted.
                blnGridChanged = false;
                for (int i = 0; i < objItemdetail.Count; i++)
                {
                    // Each line is inserted at index i + 1, so row 0 keeps what it held and the
                    // loaded lines take rows 1 onward in read order.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;
                    // Column 1 gets the entry id passed in, which Set_DataObject later reads back
                    // as each line's id.
                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = objItemdetail[i].GroupNo;
                    dataGridView1[3, i + 1].Value = objItemdetail[i].Desc1__IT_Desc1;
                    dataGridView1[4, i + 1].Value = objItemdetail[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = objItemdetail[i].ItemName.ToString();
                    // The "I" marker is what makes Set_DataObject turn this row back into an item
                    // line when the entry is saved again.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[7, i + 1].Value = objItemdetail[i].Remark2__IT_Remark2;
                    dataGridView1[9, i + 1].Value = objItemdetail[i].MRP__IT_MRP;
                    dataGridView1[8, i + 1].Value = objItemdetail[i].Desc2__IT_Desc2;
                    dataGridView1[16, i + 1].Value = objItemdetail[i].Desc4__IT_Desc4;
                   
                    dataGridView1[13, i + 1].Value = objItemdetail[i].PTR__IT_PTR;
                    dataGridView1[14, i + 1].Value = objItemdetail[i].PTS__IT_PTS;
                    dataGridView1[11, i + 1].Value = objItemdetail[i].HSNCode;
                    dataGridView1[12, i + 1].Value = objItemdetail[i].HSNId__IT_HSNId;
                    dataGridView1[23, i + 1].Value = objItemdetail[i].Color__IT_Color;
                    dataGridView1[24, i + 1].Value = objItemdetail[i].Remark3__IT_Remark3;
                    dataGridView1[31, i + 1].Value = objItemdetail[i].RateType__IT_RateType.ToString();
                    // Quantities are stored as doubles while most other amounts are stored as
                    // text. Column 32 gets the stock quantity and column 40 the fourth remark, and
                    // Set_DataObject reads neither back.
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(objItemdetail[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(objItemdetail[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(objItemdetail[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[32, i + 1].Value = objItemdetail[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, i + 1].Value = objItemdetail[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = objItemdetail[i].Total1__IT_Total1.ToString();
                    dataGridView1[40, i + 1].Value = objItemdetail[i].Remark4__IT_Remark4.ToString();
                    dataGridView1[41, i + 1].Value = objItemdetail[i].DiscPer__IT_DisPer.ToString();
                    dataGridView1[42, i + 1].Value = objItemdetail[i].DisAmt__IT_DisAmt.ToString();

                    dataGridView1[45, i + 1].Value = objItemdetail[i].TaxablAmt__IT_TaxablAmt.ToString();
                    dataGridView1[46, i + 1].Value = objItemdetail[i].CGSTPer__IT_CGSTPer.ToString();
                    dataGridView1[47, i + 1].Value = objItemdetail[i].CGSTAmt__IT_CGSTAmt.ToString();
                    dataGridView1[48, i + 1].Value = objItemdetail[i].SGSTPer__IT_SGSTPer.ToString();
                    dataGridView1[49, i + 1].Value = objItemdetail[i].SGSTAmt__IT_SGSTAmt.ToString();
                    dataGridView1[50, i + 1].Value = objItemdetail[i].IGSTPer__IT_IGSTPer.ToString();
                    dataGridView1[51, i + 1].Value = objItemdetail[i].IGSTAmt__IT_IGSTAmt.ToString();
                    dataGridView1[52, i + 1].Value = objItemdetail[i].TotalGST__IT_TotalGST.ToString();
                    
                    dataGridView1[53, i + 1].Value = objItemdetail[i].CessPer__IT_CessPer.ToString();
                    dataGridView1[54, i + 1].Value = objItemdetail[i].CessAmt__IT_CessAmt.ToString();
                    dataGridView1[55, i + 1].Value = objItemdetail[i].SubTotal__IT_SubTotal.ToString();

                    string Caption;

                    // A null caption is treated as an empty string, which falls through to the
                    // default GST routine below.
                    if (objItemdetail[i].Desc4__IT_Desc4 != null)
                        Caption = objItemdetail[i].Desc4__IT_Desc4;
                    else
                        Caption = "";
                    // The caption picks the GST routine for the new row: "R" runs the first, "T"
                    // the third, "N" the fourth, and any other value the second.
                    if (Caption == "R")
                    {
                        GST_Function1_Gridview(i + 1);
                    }

                    else if (Caption == "T")
                    {
                        GST_Function3_Gridview(i + 1);
                    }
                    else if (Caption == "N")
                    {
                        GST_Function4_Gridview(i + 1);
                    }
                    else
                    {
                        GST_Function2_Gridview(i + 1);
                    }
                }
                // Pending bills are filled once, after every item line has been loaded.
                Fill_PendingBill_Edit(Id);

            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Rebuilds DataGridView2 from scratch and writes its fixed label rows, whose column 0 of 0
        /// keeps Set_TransactionData from treating them as "P" rows.
        /// </summary>
        public void Set_DataGridView()
        {
            try
            {
                // Rows and columns are both cleared, so any amounts typed earlier are lost and the
                // layout is built again.
                DataGridView2.Rows.Clear();
                DataGridView2.Columns.Clear();
                // With AllowUserToAddRows off, the grid has no blank new-row line at the bottom.
                DataGridView2.AllowUserToAddRows = false;
                // The columns and rows come from the shared AmiGridView helper under the layout
                // key "selesReturnBillNew"; the lines below assume it creates at least four rows
                // and five columns.
                Weldano.AmiGridView.SetGridViewRcptPymt("selesReturnBillNew", ref DataGridView2);

                // Row 0 is shown while its cells are written and hidden again at the end of the
                // block.
                DataGridView2.Rows[0].Visible = true;
                DataGridView2[0, 0].Value = 0;
                DataGridView2[1, 0].Value = "";
                // Rows 1, 2 and 3 get the labels "Total On A/c.", "On A/c." and "Total" in column
                // 4, with 0 in column 0.
                DataGridView2[0, 1].Value = 0;
                DataGridView2[4, 1].Value = "Total On A/c.";
                DataGridView2[0, 2].Value = 0;
                DataGridView2[4, 2].Value = "On A/c.";
                DataGridView2[0, 3].Value = 0;
                DataGridView2[4, 3].Value = "Total";
                DataGridView2.Rows[0].Visible = false;
                // The flag is set only when the whole rebuild has finished, since an exception
                // above skips this line.
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                // Failures are shown and logged in the same format as the other methods, and the
                // grid is left as far as the rebuild got.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
    }
}
