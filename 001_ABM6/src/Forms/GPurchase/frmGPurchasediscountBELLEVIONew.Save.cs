/*
 * Builds and reloads a purchase bill on a Windows form. Set_DataObject copies the header controls
 * into the shared ObjInvoice, calls SetChargesAndTotal, and then rebuilds the item list from grid
 * rows marked "I" in column 10. Fillgv does the reverse: it loads stored transaction rows into the
 * grid using the same column indexes, so both methods must change together when a column moves.
 * fill_comboRateList supplies the AmisysItem entries that Set_DataObject casts when it reads the
 * rate list, and the first Activated event builds the grid columns and clears the entry before any
 * of this runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Data.OleDb;
using Weldano;
using ABM6_Account;
using ABM6_Invoice;
using ABM6_Challan;
using System.Reflection;
namespace ABM_6.Forms.GPurchase
{
    public partial class frmGPurchasediscountBELLEVIONew : Form
    {
        #region DataMembers.
        /// <summary>
        /// Public mode strings that callers set. Of these, only SaveFlag is read in the code here:
        /// at its default "New", Set_DataObject stamps an entry date.
        /// </summary>
        public string Flag = "N";
        public string SFlag = "F";
        public string SaveFlag = "New";
        /// <summary>
        /// Set to false while Fillgv writes rows and back to true afterwards. Code that checks it
        /// can then tell a bulk load apart from an edit made by the user.
        /// </summary>
        bool blnGridChanged = false;
        /// <summary>
        /// Copied as is into ObjInvoice.ChallanId__IM_ChallanIds by Set_DataObject; an empty string
        /// is passed through unchanged.
        /// </summary>
        public string strChallanId = "";
        public string DirectFlag = "F";
        /// <summary>
        /// Read once from the global settings when the form is constructed, so a later change to
        /// Program.oGlobal.TcsPer does not reach a form that is already open.
        /// </summary>
        double TcsPer = Program.oGlobal.TcsPer;
        public int SelectedChallanNo = 0;
        public string EditDirectFlag = "F";

        /// <summary>
        /// Set_DataObject appends to this and never resets it, so each call adds its fields after
        /// the text left by earlier calls before writing the whole string to the log.
        /// </summary>
        public string MasterLogString = "";
        public string TransactionLogString = "";
        /// <summary>
        /// Inside Set_DataObject a local variable with this same name hides this field, so the
        /// account read there never touches it.
        /// </summary>
        baseAccount ObjAccount = new baseAccount();
        /// <summary>
        /// The single invoice object that Set_DataObject fills. It is reused across calls, so any
        /// field a call does not assign keeps the value from the previous call.
        /// </summary>
        ABM6_Invoice.Defination.Purchase ObjInvoice = new ABM6_Invoice.Defination.Purchase();
        /// <summary>
        /// Data layer built from the shared company connection; Fillgv reads stored transaction
        /// rows through it.
        /// </summary>
        ABM6_Invoice.DataLayer.PurchaseDL ObjPurchaseDL = new ABM6_Invoice.DataLayer.PurchaseDL(Program.MyCmp2, Program.oGlobal);
        ABM6_Challan.Defination.Challan ObjOrder = new ABM6_Challan.Defination.Challan();
        #endregion
        public frmGPurchasediscountBELLEVIONew()
        {
            InitializeComponent();
        }

        #region Methods.
        /// <summary>
        /// Copies the header fields, charges and every item row of the grid into ObjInvoice, ready
        /// to be saved. Failures are logged and rethrown, so btnSave_Click shows them once and saves
        /// nothing.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // Stops before any field is set when no customer is chosen. This is a plain
                // return, not an exception, so ObjInvoice keeps its earlier values and the caller
                // gets no error.
                if (alstcustomerNew.SelText == "")
                {
                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstcustomerNew.Focus();
                    return;
                }
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                #region Master Base
                // int.Parse on a SelectedValue that is null or not numeric throws. The catch below
                // logs it and rethrows it.
                ObjInvoice.TaxTypeId__IM_TaxTypeId = int.Parse(cmbtaxtype.SelectedValue.ToString());
                ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = int.Parse(cmbInvType.SelectedValue.ToString());
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(cmbSales.SelectedValue.ToString());
                // Only AmisysItem entries are in this combo, from fill_comboRateList. Choosing the
                // "------" placeholder stores 0 as the rate list id.
                ObjInvoice.RateListId__IM_RateListId = ((AmisysItem)cmbratelist.SelectedItem).Value;

                ObjInvoice.CustomerId__IM_CustId = (alstcustomerNew.SelId);
                MasterLogString += "Customer Id :" + alstcustomerNew.SelId.ToString() + " ,";
                MasterLogString += "Customer Name :" + alstcustomerNew.SelText.ToString() + " ,";
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // The invoice number must be a whole number; blank or other text throws into the
                // catch.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterLogString += txtInvNo.Text.ToString() + " ,";

                ObjInvoice.Remarks3__IM_Remarks3 = cmbRegisterd.Text.ToString();

                if (chkReverseCharge.Checked)
                {
                    ObjInvoice.ReverseCharge__IM_ReverseCharge = "T";
                }
                else
                {
                    ObjInvoice.ReverseCharge__IM_ReverseCharge = "F";
                }
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString += txtInvoiceNo.Text.ToString() + " ,";
                ObjInvoice.CustRefNo__IM_CustRefNo = txtPurchaseInvNo.Text.ToString();
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString += txtChallanNo.Text.ToString() + " ,";
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;



                // Any text other than exactly "Rate", including an empty box, is stored as 'Q'.
                if (cmbComm.Text == "Rate")
                { ObjInvoice.CommFlag__IM_CommFlag = 'R'; }
                else
                { ObjInvoice.CommFlag__IM_CommFlag = 'Q'; }

                // Only the exact text "Cash Purchase" gives "Cash"; every other value is stored as
                // "Credit".
                if (cmbCashCredit.Text == "Cash Purchase")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }

                #region SalesChallan

                ObjInvoice.ChallanId__IM_ChallanIds = strChallanId;

                #endregion SalesChallan

                // The address and GST number from the list item are set first, then overwritten by
                // the account record read just below. The stored account therefore wins whenever
                // that read succeeds.
                if (alstcustomerNew.SelectedItem != null)
                {
                    ObjInvoice.CustomerAdd__IM_CustAdd = alstcustomerNew.SelectedItem.AccDetails.PrintingAddress__AD_PrintingAddress;
                    ObjInvoice.GSTNo__IM_GSTNo = alstcustomerNew.SelectedItem.AccDetails.CGSTNo__AD_CGSTNo;
                }
                ABM6_Account.Account ObjAccount = new ABM6_Account.Account();
                // Reads the full account record by the chosen customer id. If nothing usable comes
                // back, the AccDetails access on the next line throws into the catch.
                ObjAccount = Program.ObjAccountDL.Readaccount_detail(Convert.ToInt64(alstcustomerNew.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = ObjAccount.AccDetails.PrintingAddress__AD_PrintingAddress;
                ObjInvoice.GSTNo__IM_GSTNo = ObjAccount.AccDetails.CGSTNo__AD_CGSTNo;

                // The entry date is set only for a new bill, so an edited bill keeps its first
                // entry date while the modified date below moves forward on every call.
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                // Taking the Date part drops the time of day.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString += ObjInvoice.Date__IM_Date.ToString() + " ,";

                // SelId is turned into text and then parsed, so the haste id must fit an Int32.
                ObjInvoice.HasteId__IM_HasteId = Convert.ToInt32(alstHaste.SelId.ToString());
                MasterLogString += " Haste Id : " + ObjInvoice.HasteId__IM_HasteId + " ,";
                ObjInvoice.HasteName = alstHaste.SelText.ToString();
                MasterLogString += " Haste Name : " + ObjInvoice.HasteName + " ,";
                // As with the bill date, only the date part is stored here and for the LR date.
                // The log line for the LR date still writes the full value, including the time.
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                MasterLogString += ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";
                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                MasterLogString += dtpLrDate.Value.ToString() + " ,";
                ObjInvoice.AgentId__IM_AgentId = (alstAgent.SelId);
                MasterLogString += alstAgent.SelId.ToString() + " ,";
                // When the box is blank the commission percent is not assigned, so ObjInvoice
                // keeps whatever it held before.
                if (txtAgentComPer.Text != null && txtAgentComPer.Text.ToString() != "")
                {
                    ObjInvoice.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(txtAgentComPer.Text.ToString());
                }
                // Blank payment days are skipped in the same way; any other text must parse as an
                // int or the call throws.
                if (txtpymtdays.Text != null && txtpymtdays.Text.ToString() != "")
                {
                    ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                }
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                MasterLogString += txtDeliveryAt.Text.ToString() + " ,";
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterLogString += txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";


                if (chkReverseCharge.Checked)
                {
                    ObjInvoice.ReverseCharge__IM_ReverseCharge = "T";
                }
                else
                {
                    ObjInvoice.ReverseCharge__IM_ReverseCharge = "F";
                }

                // The net amount takes ReceivedAmount as it stands before SetChargesAndTotal runs.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;
                Program.oGlobal.objLog.WriteLog(MasterLogString);

                // Charges and totals are computed at this point. RefAmt and the cleared flag below
                // read their values only after this call, so moving them above it would use stale
                // totals.
                SetChargesAndTotal();
                ObjInvoice.RefAmt__IM_RefAmt = ObjInvoice.GTaxable__IM_GTaxable;
                // Example: a bill amount of 1000 with 400 received stores "F". With 1000 received,
                // or any amount of at least 1000, it stores "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }

                #endregion Master Base
                // Empties the item list before refilling it, so calling this again does not
                // duplicate rows. Removing from the last index down keeps each index valid while
                // the list shrinks.
                int count = ObjInvoice.InvoiceItemDetail.Count;
                if (count > 0)
                {
                    for (int i = count - 1; i >= 0; i--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }
                }


                TransactionLogString = "frmGPurchasediscountBELLEVIONew ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                #region Transaction Set
                // Every grid row is visited, but only rows whose column 10 holds "I" become items.
                // Fillgv writes that marker to each row it loads.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // A null in column 10 throws here. The same holds for columns 0, 1, 4, 16, 31
                    // and 35, which are read without a null check.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        ABM6_Invoice.Defination.PurchaseTransaction obj = new ABM6_Invoice.Defination.PurchaseTransaction();
                        // Column 1 holds the purchase id that Fillgv writes into every row it
                        // loads; it is read back as the transaction Id.
                        obj.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                        obj.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                        obj.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());

                        // A null or whitespace-only description is stored as an empty string,
                        // never as null. The same rule applies to columns 7, 8, 24 and 23 below.
                        if ((dataGridView1[3, i].Value != null) && dataGridView1[3, i].Value.ToString().Trim() != "")
                        {
                            obj.Desc1__IT_Desc1 = dataGridView1[3, i].Value.ToString();
                        }
                        else
                        {
                            obj.Desc1__IT_Desc1 = "";
                        }

                        obj.Desc4__IT_Desc4 = dataGridView1[16, i].Value.ToString();

                        // Numeric cells that are empty are skipped, so those properties keep the
                        // default of the new transaction object, which is zero for doubles.
                        if ((dataGridView1[9, i].Value != null) && dataGridView1[9, i].Value.ToString().Trim() != "")
                        {
                            obj.MRP__IT_MRP = Convert.ToDouble(dataGridView1[9, i].Value.ToString());
                        }
                        if ((dataGridView1[7, i].Value != null) && dataGridView1[7, i].Value.ToString().Trim() != "")
                        {
                            obj.Remark2__IT_Remark2 = dataGridView1[7, i].Value.ToString().Trim();
                        }
                        else
                        {
                            obj.Remark2__IT_Remark2 = "";
                        }

                        if ((dataGridView1[8, i].Value != null) && dataGridView1[8, i].Value.ToString().Trim() != "")
                        {
                            obj.Desc2__IT_Desc2 = dataGridView1[8, i].Value.ToString();
                        }
                        else
                        {
                            obj.Desc2__IT_Desc2 = "";
                        }
                        if ((dataGridView1[24, i].Value != null) && dataGridView1[24, i].Value.ToString().Trim() != "")
                        {
                            obj.Remark3__IT_Remark3 = dataGridView1[24, i].Value.ToString();
                        }
                        else
                        {
                            obj.Remark3__IT_Remark3 = "";
                        }
                        if ((dataGridView1[23, i].Value != null) && dataGridView1[23, i].Value.ToString().Trim() != "")
                        {
                            obj.Color__IT_Color = dataGridView1[23, i].Value.ToString();
                        }
                        else
                        {
                            obj.Color__IT_Color = "";
                        }

                        if (dataGridView1[12, i].Value != null && dataGridView1[12, i].Value.ToString() != "")
                        {
                            obj.HSNId__IT_HSNId = long.Parse(dataGridView1[12, i].Value.ToString());
                        }
                        if ((dataGridView1[13, i].Value != null) && dataGridView1[13, i].Value.ToString().Trim() != "")
                        {
                            obj.PTR__IT_PTR = Convert.ToDouble(dataGridView1[13, i].Value.ToString().Trim());
                        }
                        if ((dataGridView1[14, i].Value != null) && dataGridView1[14, i].Value.ToString().Trim() != "")
                        {
                            obj.PTS__IT_PTS = Convert.ToDouble(dataGridView1[14, i].Value.ToString().Trim());
                        }
                        // Column 29 is read into Cut, while Fillgv fills that same column from
                        // Mtrs.
                        if (dataGridView1[28, i].Value != null && dataGridView1[28, i].Value.ToString() != "")
                        {
                            obj.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        }
                        if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString() != "")
                        {
                            obj.Cut__IT_Cut = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                        }
                        if (dataGridView1[33, i].Value != null && dataGridView1[33, i].Value.ToString() != "")
                        {
                            obj.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                        }
                        obj.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();
                        if (dataGridView1[34, i].Value != null && dataGridView1[34, i].Value.ToString() != "")
                        {
                            obj.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                        }
                        obj.Total1__IT_Total1 = Convert.ToDouble(dataGridView1[35, i].Value.ToString());


                        // The remark in column 40 is saved only when the discount percent in
                        // column 41 has a value. With an empty column 41, any text in column 40 is
                        // dropped.
                        if (dataGridView1[41, i].Value != null && dataGridView1[41, i].Value.ToString() != "")
                        {
                            obj.Remark4__IT_Remark4 = dataGridView1[40, i].Value.ToString();
                            obj.DiscPer__IT_DisPer = Convert.ToDouble(dataGridView1[41, i].Value.ToString());
                        }
                        if (dataGridView1[42, i].Value != null && dataGridView1[42, i].Value.ToString() != "")
                        {
                            obj.DisAmt__IT_DisAmt = Convert.ToDouble(dataGridView1[42, i].Value.ToString());
                        }

                        if (dataGridView1[45, i].Value != null && dataGridView1[45, i].Value.ToString() != "")
                        {
                            obj.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(dataGridView1[45, i].Value.ToString());
                        }
                        if (dataGridView1[46, i].Value != null && dataGridView1[46, i].Value.ToString() != "")
                        {
                            obj.CGSTPer__IT_CGSTPer = Convert.ToDouble(dataGridView1[46, i].Value.ToString());
                        }
                        if (dataGridView1[47, i].Value != null && dataGridView1[47, i].Value.ToString() != "")
                        {
                            obj.CGSTAmt__IT_CGSTAmt = Convert.ToDouble(dataGridView1[47, i].Value.ToString());
                        }
                        if (dataGridView1[48, i].Value != null && dataGridView1[48, i].Value.ToString() != "")
                        {
                            obj.SGSTPer__IT_SGSTPer = Convert.ToDouble(dataGridView1[48, i].Value.ToString());
                        }
                        if (dataGridView1[49, i].Value != null && dataGridView1[49, i].Value.ToString() != "")
                        {
                            obj.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(dataGridView1[49, i].Value.ToString());
                        }
                        if (dataGridView1[50, i].Value != null && dataGridView1[50, i].Value.ToString() != "")
                        {
                            obj.IGSTPer__IT_IGSTPer = Convert.ToDouble(dataGridView1[50, i].Value.ToString());
                        }
                        if (dataGridView1[51, i].Value != null && dataGridView1[51, i].Value.ToString() != "")
                        {
                            obj.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(dataGridView1[51, i].Value.ToString());
                        }
                        if (dataGridView1[52, i].Value != null && dataGridView1[52, i].Value.ToString() != "")
                        {
                            obj.TotalGST__IT_TotalGST = Convert.ToDouble(dataGridView1[52, i].Value.ToString());
                        }
                        // IGST and CGST+SGST are treated as alternatives. For example, IGST 18
                        // gives 18; IGST 0 with CGST 9 and SGST 9 also gives 18.
                        if (obj.IGSTPer__IT_IGSTPer > 0)
                        {
                            obj.GSTPer__IT_GSTPer = obj.IGSTPer__IT_IGSTPer;
                        }
                        else
                        {
                            obj.GSTPer__IT_GSTPer = obj.SGSTPer__IT_SGSTPer + obj.CGSTPer__IT_CGSTPer;
                        }
                        if (dataGridView1[53, i].Value != null && dataGridView1[53, i].Value.ToString() != "")
                        {
                            obj.CessPer__IT_CessPer = Convert.ToDouble(dataGridView1[53, i].Value.ToString());
                        }
                        if (dataGridView1[54, i].Value != null && dataGridView1[54, i].Value.ToString() != "")
                        {
                            obj.CessAmt__IT_CessAmt = Convert.ToDouble(dataGridView1[54, i].Value.ToString());
                        }
                        if (dataGridView1[55, i].Value != null && dataGridView1[55, i].Value.ToString() != "")
                        {
                            obj.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[55, i].Value.ToString());
                        }
                        ObjInvoice.InvoiceItemDetail.Add(obj);
                        // The marker text is appended once per item, and the growing string is
                        // logged each time. With three items, the third log line carries the
                        // marker three times.
                        TransactionLogString += " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }
                }
                #endregion Transaction Set

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // The error is logged here and passed on, so the caller stops instead of saving a
                // partly built invoice.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                throw;
            }
        }
        /// <summary>
        /// Inserts the stored transaction rows for the given purchase id into the grid, starting at
        /// row 1. This leaves row 0 where it is and fills the cells Set_DataObject reads back.
        /// </summary>
        public void Fillgv(Int64 Id, ABM6_Invoice.Defination.Purchase objI)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~    Start.");
                List<ABM6_Invoice.Defination.PurchaseTransaction> mList = new List<ABM6_Invoice.Defination.PurchaseTransaction>();
                // The rows come from the data layer in the order it returns them, and that order
                // sets the serial numbers 1, 2, 3 written to column 0.
                mList = ObjPurchaseDL.Read_TransactionNew_BELLEVIO(Id);
                blnGridChanged = false;
                for (int i = 0; i < mList.Count; i++)
                {
                    // Inserting at i + 1 needs row 0 to exist already, so the grid columns and
                    // first row must be set up, as on first activation, before this is called.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;
                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = mList[i].GroupNo;
                    dataGridView1[3, i + 1].Value = mList[i].Desc1__IT_Desc1;
                    dataGridView1[4, i + 1].Value = mList[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = mList[i].ItemName.ToString();
                    // The "I" marker is what makes Set_DataObject pick this row up when saving.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[7, i + 1].Value = mList[i].Remark2__IT_Remark2;
                    dataGridView1[9, i + 1].Value = mList[i].MRP__IT_MRP;
                    dataGridView1[8, i + 1].Value = mList[i].Desc2__IT_Desc2;
                    dataGridView1[16, i + 1].Value = mList[i].Desc4__IT_Desc4;
                    dataGridView1[13, i + 1].Value = mList[i].PTR__IT_PTR;
                    dataGridView1[14, i + 1].Value = mList[i].PTS__IT_PTS;
                    dataGridView1[11, i + 1].Value = mList[i].HSNCode;
                    dataGridView1[12, i + 1].Value = mList[i].HSNId__IT_HSNId;
                    dataGridView1[23, i + 1].Value = mList[i].Color__IT_Color;
                    dataGridView1[24, i + 1].Value = mList[i].Remark3__IT_Remark3;
                    dataGridView1[31, i + 1].Value = mList[i].RateType__IT_RateType.ToString();
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(mList[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(mList[i].Pcs__IT_Pcs.ToString());
                    // Mtrs goes into column 29, which Set_DataObject reads back as Cut.
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(mList[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[32, i + 1].Value = mList[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, i + 1].Value = mList[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = mList[i].Total1__IT_Total1.ToString();
                    dataGridView1[40, i + 1].Value = mList[i].Remark4__IT_Remark4.ToString();
                    dataGridView1[41, i + 1].Value = mList[i].DiscPer__IT_DisPer.ToString();
                    dataGridView1[42, i + 1].Value = mList[i].DisAmt__IT_DisAmt.ToString();
                    dataGridView1[45, i + 1].Value = mList[i].TaxablAmt__IT_TaxablAmt.ToString();
                    dataGridView1[46, i + 1].Value = mList[i].CGSTPer__IT_CGSTPer.ToString();
                    dataGridView1[47, i + 1].Value = mList[i].CGSTAmt__IT_CGSTAmt.ToString();
                    dataGridView1[48, i + 1].Value = mList[i].SGSTPer__IT_SGSTPer.ToString();
                    dataGridView1[49, i + 1].Value = mList[i].SGSTAmt__IT_SGSTAmt.ToString();
                    dataGridView1[50, i + 1].Value = mList[i].IGSTPer__IT_IGSTPer.ToString();
                    dataGridView1[51, i + 1].Value = mList[i].IGSTAmt__IT_IGSTAmt.ToString();
                    dataGridView1[52, i + 1].Value = mList[i].TotalGST__IT_TotalGST.ToString();
                    dataGridView1[53, i + 1].Value = mList[i].CessPer__IT_CessPer.ToString();
                    dataGridView1[54, i + 1].Value = mList[i].CessAmt__IT_CessAmt.ToString();
                    dataGridView1[55, i + 1].Value = mList[i].SubTotal__IT_SubTotal.ToString();
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~    End.");
                // Set back to true only after every row is written. If the loop throws, the flag
                // stays false because the catch below does not reset it.
                blnGridChanged = true;
                int RowCount = dataGridView1.Rows.Count;
                // Reads columns 28 and 55 from whichever row is last after the inserts. A null in
                // either cell throws into the catch after the grid rows have already been added.
                txtP.Text = dataGridView1[28, RowCount - 1].Value.ToString();
                txtTotal.Text = dataGridView1[55, RowCount - 1].Value.ToString();
            }
            catch (Exception ex)
            {
                // Unlike Set_DataObject, this catch shows and logs the error without rethrowing,
                // so the caller carries on with a grid that may be partly filled.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lets through digits, backspace and a single dot. For example, with "12" in the box a dot
        /// is accepted, giving "12.", but a second dot is refused. Minus signs and all other keys
        /// are refused too.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // The test looks at the whole current text, not the selection. A dot is still
                // refused even when the selected text that would be replaced contains the existing
                // dot.
                if (t.Text.Contains('.'))
                {
                    if (((e.KeyChar >= '0') && (e.KeyChar <= '9'))
                          || (e.KeyChar == '\b'))
                    {
                        // Setting Handled to true suppresses the key, so false lets the character
                        // reach the box.
                        e.Handled = false;
                    }
                    else
                    {
                        e.Handled = true;
                    }
                }
                else
                {
                    if (((e.KeyChar >= '0') && (e.KeyChar <= '9'))
                         || (e.KeyChar == '\b')
                        || (e.KeyChar == '.'))
                    {
                        e.Handled = false;
                    }
                    else
                    {
                        e.Handled = true;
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
        public void fill_comboRateList()
        {
            try
            {
                // The combo is cleared first, so calling this again replaces the list instead of
                // adding to it.
                cmbratelist.Items.Clear();
                List<ABM6_Account.Account> mList = new List<ABM6_Account.Account>();
                // Takes every account in the group named by the RateListAcc setting. The three
                // empty strings are passed as they are.
                mList = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.RateListAcc.ToString(), "", "", "");
                // The placeholder always sits at index 0 with value 0, even when no accounts come
                // back, so the combo is never empty.
                cmbratelist.Items.Add(new AmisysItem("------", 0));
                if (mList.Count > 0)
                {
                    for (int i = 0; i < mList.Count; i++)
                    {
                        cmbratelist.Items.Add(new AmisysItem(mList[i].Name__AM_AccName.ToString(), mList[i].Id__AM_AccId));
                    }
                }
                // Shows the placeholder text, so a new bill starts with no rate list chosen.
                cmbratelist.Text = cmbratelist.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        private bool blnFirstActivation = true;

        /// <summary>
        /// Lays out the item grid and clears the entry on the first activation only, so a return
        /// to the screen keeps the entry; Edit and View fill the bill in after Show.
        /// </summary>
        private void frmGPurchasediscountBELLEVIONew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // Theme and user rights are applied on every activation, not only the first.
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // Pressing Esc on the form acts as a click on btnCancel.
                this.CancelButton = btnCancel;
                if (blnFirstActivation)
                {
                    // The flag is cleared before the calls below, so if AddColumns or
                    // Clear_Controls throws, later activations will not try them again.
                    blnFirstActivation = false;
                    AddColumns();
                    Clear_Controls();
                    alstcustomerNew.Focus();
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
        private void frmGPurchasediscountBELLEVIONew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // Load runs once, before the first Activated event, which applies the same theme
                // again.
                Weldano.AmiTheme2016.ApplyTheme(this);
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

        private void alstcustomerNew_ShowList()
        {
            try
            {
                // Places the popup list 125 and 90 pixels from the gbWork group box's location.
                alstcustomerNew.X_Axis = gbWork.Location.X + 125;
                alstcustomerNew.Y_Axis = gbWork.Location.Y + 90;
                alstcustomerNew.objCmp = Program.MyCmp2;
                alstcustomerNew.ShownAll = "Y";
                // Limits the list to the accounts in the supplier group set in the global
                // settings, which is why this customer box offers suppliers on a purchase bill.
                alstcustomerNew.GrpNo = Program.oGlobal.GrpSupplier.ToString();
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
