/*
 * Copies what the user entered on a Windows Forms invoice screen into an invoice object, so the
 * header fields and one line item per qualifying grid row can be handed on as a single unit.
 * Set_DataObject first reruns the grid's GST calculation. It then reads the header controls and
 * the customer's account detail, and rebuilds the item list from grid cells read by fixed column
 * index. Several form fields take part in this pass and may be set by other code: SaveFlag,
 * OrderId, strChallanId and the two log strings. Any exception is shown to the user, logged, and
 * marked on the grid row and cell being read, and the method returns false instead of throwing.
 */
using System;
using System.Windows;
using System.Drawing;
using System.Windows.Forms;

using PelneLia = LorraTor;
using LorraTor;
using  ABM6_Account;
using ABM6_Invoice;
using ABM6_Challan;
using ABM6_Item;
using Weldano;
using ObbeNix;

namespace ABM_6
{
    namespace Forms.GInvoice
    {
        using Account = ABM6_Account.Account;
        public partial class frmGInvoiceBELLEVIOOnlineNew : Form
        {
            /// <summary>
            /// Created once with the form and reused on every call, so a header value that a call
            /// does not assign keeps the value from an earlier call, and the item list is emptied
            /// by hand further down.
            /// </summary>
            private ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
            private ABM6_Challan.Defination.Challan ObjOrder = new ABM6_Challan.Defination.Challan();
            private ABM6_Account.baseAccount ObjAccount = new ABM6_Account.baseAccount();

            public frmGInvoiceBELLEVIOOnlineNew()
            {
                InitializeComponent();
            }

            /// <summary>
            /// Returns true once the header and items are filled. It returns false after an error
            /// has already been shown, logged and highlighted in the grid, so a caller only needs
            /// to check the result and stop.
            /// </summary>
            public bool Set_DataObject()
            {
                // Row and column being read when the grid loop fails; the catch block uses both to
                // find the cell to highlight. An exception before the loop leaves both at 0, so
                // row 0 and column 0 are the ones marked.
                int i = 0;
                int k = 0;
                try
                {
                    Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                    // The flag is cleared only while the shared GST routine recalculates the grid,
                    // and set true again once that returns normally, so the rows read below
                    // reflect freshly computed amounts.
                    blnGridChanged = false;
                    Weldano.AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                    blnGridChanged = true;
                    ObjInvoice.UserId__IM_UserId = Program.UserId;
                    ObjInvoice.Year__IM_Year = Program.CurrentYear;

                    // int.Parse throws when nothing is selected, because SelectedValue is null and
                    // its ToString call fails, or when the value is not numeric; either case ends
                    // in the catch block.
                    ObjInvoice.TaxTypeId__IM_TaxTypeId = int.Parse(cmbtaxtype.SelectedValue.ToString());
                    ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = int.Parse(cmbInvType.SelectedValue.ToString());
                    ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(cmbSales.SelectedValue.ToString());
                    ObjInvoice.StrInvNo__IM_StrInvNo = txtStrInvNo.Text.ToString();
                    // The cast fails when the selected item is not a AmisysItem, and the
                    // dereference fails when nothing is selected.
                    ObjInvoice.RateListId__IM_RateListId = ((Weldano.AmisysItem)cmbratelist.SelectedItem).Value;
                    // Besides the id, the selected customer supplies the name for the log, and its
                    // address and GST number are taken below.
                    ObjInvoice.CustomerId__IM_CustId = alstcustomerNew.SelId;

                    // MasterLogString is appended to and never cleared in this method, so a second
                    // call adds a new record after the first one, and the whole string is written
                    // to the log at once further down.
                    MasterLogString = MasterLogString + "Customer Id :" + alstcustomerNew.SelId.ToString() + " ,";
                    MasterLogString = MasterLogString + "Customer Name :" + alstcustomerNew.SelText.ToString() + " ,";

                    ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                    ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                    // An empty or non-numeric invoice number makes int.Parse throw, so a save
                    // cannot continue without one.
                    ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                    MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";
                    ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                    MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";

                    ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                    MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";
                    // The selected transport id is widened to long for the invoice, and the
                    // display text is stored beside it.
                    ObjInvoice.TransportId__IM_TransportId = (long)alstTransport.SelId;
                    ObjInvoice.TransportName__IM_Transport = alstTransport.SelText;
                    // Only the exact combo text "Cash Sale" gives "Cash"; any other text,
                    // including an empty one, is stored as "Credit".
                    if (cmbCashCredit.Text == "Cash Sale")
                        ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                    else
                        ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                    // strChallanId is a form field set outside this method; it is passed through
                    // as it stands and is empty by default.
                    ObjInvoice.ChallanId__IM_ChallanIds = strChallanId;
                    ObjInvoice.Remarks3__IM_Remarks3 = cmbRegisterd.Text.ToString();


                    // Guarded, because no customer item may be selected; in that case the address
                    // and GST number come only from the account read below.
                    if (alstcustomerNew.SelectedItem != null)
                    {
                        ObjInvoice.CustomerAdd__IM_CustAdd = alstcustomerNew.SelectedItem.AccDetails.PrintingAddress__AD_PrintingAddress;
                        ObjInvoice.GSTNo__IM_GSTNo = alstcustomerNew.SelectedItem.AccDetails.CGSTNo__AD_CGSTNo;

                    }

                    // The account is read again by the selected id, and the address and GST number
                    // assigned here are the values the invoice keeps, since these assignments come
                    // after the ones above.
                    ABM6_Account.Account oAccount = new Account();
                    oAccount = Program.ObjAccountDL.Readaccount_detail(Convert.ToInt64(alstcustomerNew.SelId));
                    ObjInvoice.CustomerAdd__IM_CustAdd = oAccount.AccDetails.PrintingAddress__AD_PrintingAddress;
                    ObjInvoice.GSTNo__IM_GSTNo = oAccount.AccDetails.CGSTNo__AD_CGSTNo;

                    // The entry date is stamped only for a new record, so an edited invoice keeps
                    // its first entry date, while the modified date is refreshed on every call.
                    if (SaveFlag == "New")
                        ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                    ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                    // Taking only the date part of the picker value drops the time of day. The
                    // same rule applies to the order and challan dates below.
                    ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                    MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";
                    ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text;
                    ObjInvoice.OrderDate__IM_OrderDate = dtpOrderDate.Value.Date;
                    // OrderId defaults to 0 and is set outside this method; the same value is
                    // copied to the header here and to every item row in the loop.
                    ObjInvoice.OrderId__IM_OrderId = OrderId;
                    ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                    MasterLogString = MasterLogString + ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";
                    // Payment days are optional: with an empty box the field is not assigned, so
                    // it keeps whatever the reused invoice object already held.
                    if (txtpymtdays.Text != null && txtpymtdays.Text.ToString() != "")
                    {
                        ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                    }
                    ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                    MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";
                    ObjInvoice.Remarks3__IM_Remarks3 = cmbRegisterd.Text.ToString();

                    // The net amount is copied from the received amount before the charges and
                    // totals step runs, so any change that step makes to the received amount does
                    // not reach NetAmt.
                    ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;


                    Program.oGlobal.objLog.WriteLog(MasterLogString);


                    // Runs after all header fields are set and before the reference amount and
                    // cleared flag are derived, because those read GTaxable and BillAmt as they
                    // stand once this call returns.
                    this.SetChargesAndTotal();

                    ObjInvoice.RefAmt__IM_RefAmt = ObjInvoice.GTaxable__IM_GTaxable;
                    // Reset to 0 here so that the item loop can raise it from the rows; it stays 0
                    // when no row has a positive discount.
                    ObjInvoice.DiscPer__IM_DiscPer = 0;
                    // Unpaid when the bill exceeds what was received: a bill of 1000 with 600
                    // received gives "F", while 1000 received against a bill of 1000 gives "T".
                    if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                        ObjInvoice.Cleared__IM_Cleared = "F";
                    else
                        ObjInvoice.Cleared__IM_Cleared = "T";



                    // Clears items left from an earlier call. Walking from the last index down
                    // means each index still names a remaining element: with three items, j takes
                    // 2, 1 and then 0.
                    int count;
                    count = ObjInvoice.InvoiceItemDetail.Count;
                    if (count > 0)
                    {
                        for (int j = count - 1; j >= 0; j--)
                        {
                            ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[j]);
                        }
                    }

                    #region
                    // Unlike MasterLogString, this log string is assigned rather than appended, so
                    // each call starts a fresh row trail.
                    TransactionLogString = "frmGInvoiceTLRNOnlineNew ~ Set_DataObject Set Transaction Data   Start. ";
                    Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    // Every row is visited, but only rows whose column 10 holds exactly "I" become
                    // items. A null cell in column 10 throws on ToString and is reported with the
                    // column index left from the previous row.
                    for (i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        if (dataGridView1[10, i].Value.ToString() == "I")
                        {
                            k = 0;
                            ABM6_Invoice.Defination.InvoiceTransaction objNewTrans = new ABM6_Invoice.Defination.InvoiceTransaction();
                            // Each k assignment records the column about to be read, so that a
                            // parse failure can be traced to a specific cell in the log and on
                            // screen.
                            k = 28;
                            if (dataGridView1[28, i].Value != null && dataGridView1[28, i].Value.ToString() != "")
                                objNewTrans.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                            // Rows without a positive piece count are skipped entirely; an empty
                            // column 28 leaves Pcs at the value a new transaction starts with.
                            if (objNewTrans.Pcs__IT_Pcs > 0)
                            {
                                k = 0;
                                // Serial and item id are converted without a null check, so an
                                // empty cell in column 0 or 4 fails the whole call.
                                objNewTrans.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                                k = 4;
                                objNewTrans.OrderId__IT_OrderId = OrderId;

                                objNewTrans.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                                k = 3;
                                if (dataGridView1[3, i].Value != null && dataGridView1[3, i].Value.ToString().Trim() != "")
                                    objNewTrans.Desc1__IT_Desc1 = dataGridView1[3, i].Value.ToString();
                                else
                                    objNewTrans.Desc1__IT_Desc1 = "";
                                k = 9;
                                if (dataGridView1[9, i].Value != null && dataGridView1[9, i].Value.ToString().Trim() != "")
                                    objNewTrans.MRP__IT_MRP = Convert.ToDouble(dataGridView1[9, i].Value.ToString());

                                k = 7;
                                if (dataGridView1[7, i].Value != null && dataGridView1[7, i].Value.ToString().Trim() != "")
                                    objNewTrans.Remark2__IT_Remark2 = dataGridView1[7, i].Value.ToString().Trim();
                                else
                                    objNewTrans.Remark2__IT_Remark2 = "";
                                k = 8;
                                if (dataGridView1[8, i].Value != null && dataGridView1[8, i].Value.ToString().Trim() != "")
                                    objNewTrans.Desc2__IT_Desc2 = dataGridView1[8, i].Value.ToString();
                                else
                                    objNewTrans.Desc2__IT_Desc2 = "";
                                k = 24;
                                if (dataGridView1[24, i].Value != null && dataGridView1[24, i].Value.ToString().Trim() != "")
                                    objNewTrans.Remark3__IT_Remark3 = dataGridView1[24, i].Value.ToString();
                                else
                                    objNewTrans.Remark3__IT_Remark3 = "";
                                k = 23;
                                if (dataGridView1[23, i].Value != null && dataGridView1[23, i].Value.ToString().Trim() != "")
                                    objNewTrans.Color__IT_Color = dataGridView1[23, i].Value.ToString();
                                else
                                    objNewTrans.Color__IT_Color = "";
                                k = 12;
                                if (dataGridView1[12, i].Value != null && dataGridView1[12, i].Value.ToString() != "")
                                    objNewTrans.HSNId__IT_HSNId = long.Parse(dataGridView1[12, i].Value.ToString());

                                #region "CESS"
                                k = 17;
                                if (dataGridView1[17, i].Value != null && dataGridView1[17, i].Value.ToString().Trim() != "")
                                    objNewTrans.CessCalculateOn__IT_CessCalculateOn = dataGridView1[17, i].Value.ToString();
                                else
                                    objNewTrans.CessCalculateOn__IT_CessCalculateOn = "";
                                #endregion

                                k = 13;
                                if (dataGridView1[13, i].Value != null && dataGridView1[13, i].Value.ToString().Trim() != "")
                                    objNewTrans.PTR__IT_PTR = Convert.ToDouble(dataGridView1[13, i].Value.ToString().Trim());


                                k = 14;
                                if (dataGridView1[14, i].Value != null && dataGridView1[14, i].Value.ToString().Trim() != "")
                                    objNewTrans.Packing__IT_Packing = Convert.ToDouble(dataGridView1[14, i].Value.ToString().Trim());

                                // A zero packing, whether read from the cell or left over because
                                // column 14 was empty, is stored as 1.
                                if (objNewTrans.Packing__IT_Packing == 0)
                                    objNewTrans.Packing__IT_Packing = 1;

                                k = 15;
                                if (dataGridView1[15, i].Value != null && dataGridView1[15, i].Value.ToString().Trim() != "")
                                    objNewTrans.PTS__IT_PTS = Convert.ToDouble(dataGridView1[15, i].Value.ToString().Trim());
                                k = 16;
                                if (dataGridView1[16, i].Value != null && dataGridView1[16, i].Value.ToString().Trim() != "")
                                    objNewTrans.Extra4__IT_Extra4 = dataGridView1[16, i].Value.ToString();
                                // Column 28 is read again with the same guard, so Pcs ends with
                                // the same value that passed the check above.
                                k = 28;
                                if (dataGridView1[28, i].Value != null && dataGridView1[28, i].Value.ToString() != "")
                                    objNewTrans.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                                k = 29;
                                if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString() != "")
                                    objNewTrans.Cut__IT_Cut = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                                k = 33;
                                if (dataGridView1[33, i].Value != null && dataGridView1[33, i].Value.ToString() != "")
                                    objNewTrans.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, i].Value.ToString());


                                k = 32;
                                if (dataGridView1[32, i].Value != null && dataGridView1[32, i].Value.ToString() != "")
                                    objNewTrans.FreeQty__IT_FreeQty = Convert.ToDouble(dataGridView1[32, i].Value.ToString());

                                // Free quantity has to be read before this line. For example, 10
                                // pieces with 2 free gives a stock quantity of 12.
                                objNewTrans.StockQty__IT_StockQty = objNewTrans.FreeQty__IT_FreeQty + objNewTrans.Pcs__IT_Pcs;
                                k = 31;
                                // The rate type in column 31 and the total in column 35 have no
                                // null guard, so every item row must have both cells filled.
                                objNewTrans.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();


                                k = 34;
                                if (dataGridView1[34, i].Value != null && dataGridView1[34, i].Value.ToString() != "")
                                    objNewTrans.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                                k = 35;
                                objNewTrans.Total1__IT_Total1 = Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                                k = 40;
                                if (dataGridView1[40, i].Value != null && dataGridView1[40, i].Value.ToString() != "")
                                    objNewTrans.Remark4__IT_Remark4 = dataGridView1[40, i].Value.ToString();

                                k = 41;
                                if (dataGridView1[41, i].Value != null && dataGridView1[41, i].Value.ToString() != "")
                                    objNewTrans.DiscPer__IT_DisPer = Convert.ToDouble(dataGridView1[41, i].Value.ToString());
                                // Only positive row discounts reach the header, and each one
                                // overwrites the last. Rows with 5, 0 and 7 percent leave the
                                // invoice at 7.
                                if (objNewTrans.DiscPer__IT_DisPer > 0)
                                    ObjInvoice.DiscPer__IM_DiscPer = objNewTrans.DiscPer__IT_DisPer;

                                k = 42;
                                if (dataGridView1[42, i].Value != null && dataGridView1[42, i].Value.ToString() != "")
                                    objNewTrans.DisAmt__IT_DisAmt = Convert.ToDouble(dataGridView1[42, i].Value.ToString());

                                k = 45;
                                if (dataGridView1[45, i].Value != null && dataGridView1[45, i].Value.ToString() != "")
                                    objNewTrans.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(dataGridView1[45, i].Value.ToString());

                                k = 46;
                                if (dataGridView1[46, i].Value != null && dataGridView1[46, i].Value.ToString() != "")
                                    objNewTrans.CGSTPer__IT_CGSTPer = Convert.ToDouble(dataGridView1[46, i].Value.ToString());

                                k = 47;
                                if (dataGridView1[47, i].Value != null && dataGridView1[47, i].Value.ToString() != "")
                                    objNewTrans.CGSTAmt__IT_CGSTAmt = Convert.ToDouble(dataGridView1[47, i].Value.ToString());

                                k = 48;
                                if (dataGridView1[48, i].Value != null && dataGridView1[48, i].Value.ToString() != "")
                                    objNewTrans.SGSTPer__IT_SGSTPer = Convert.ToDouble(dataGridView1[48, i].Value.ToString());

                                k = 49;
                                if (dataGridView1[49, i].Value != null && dataGridView1[49, i].Value.ToString() != "")
                                    objNewTrans.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(dataGridView1[49, i].Value.ToString());

                                k = 50;
                                if (dataGridView1[50, i].Value != null && dataGridView1[50, i].Value.ToString() != "")
                                    objNewTrans.IGSTPer__IT_IGSTPer = Convert.ToDouble(dataGridView1[50, i].Value.ToString());

                                k = 51;
                                if (dataGridView1[51, i].Value != null && dataGridView1[51, i].Value.ToString() != "")
                                    objNewTrans.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(dataGridView1[51, i].Value.ToString());

                                k = 52;
                                if (dataGridView1[52, i].Value != null && dataGridView1[52, i].Value.ToString() != "")
                                    objNewTrans.TotalGST__IT_TotalGST = Convert.ToDouble(dataGridView1[52, i].Value.ToString());
                                // A row with IGST uses that rate alone. Otherwise the two split
                                // rates are added: 9 CGST plus 9 SGST gives 18, and an IGST of 18
                                // also gives 18.
                                if (objNewTrans.IGSTPer__IT_IGSTPer > 0)
                                    objNewTrans.GSTPer__IT_GSTPer = objNewTrans.IGSTPer__IT_IGSTPer;
                                else
                                    objNewTrans.GSTPer__IT_GSTPer = objNewTrans.SGSTPer__IT_SGSTPer + objNewTrans.CGSTPer__IT_CGSTPer;

                                k = 53;
                                if (dataGridView1[53, i].Value != null && dataGridView1[53, i].Value.ToString() != "")
                                    objNewTrans.CessPer__IT_CessPer = Convert.ToDouble(dataGridView1[53, i].Value.ToString());

                                k = 54;
                                if (dataGridView1[54, i].Value != null && dataGridView1[54, i].Value.ToString() != "")
                                    objNewTrans.CessAmt__IT_CessAmt = Convert.ToDouble(dataGridView1[54, i].Value.ToString());

                                k = 55;
                                if (dataGridView1[55, i].Value != null && dataGridView1[55, i].Value.ToString() != "")
                                    objNewTrans.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[55, i].Value.ToString());



                                // Only rows that reached this point are added, in grid order, so
                                // the item list can hold fewer entries than the grid has rows.
                                ObjInvoice.InvoiceItemDetail.Add(objNewTrans);
                                // The trail grows with each added row and is written out in full
                                // every time, so later log entries repeat the earlier ones.
                                TransactionLogString += " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                            }
                        }
                    }
                    #endregion

                    Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
                    return true;
                }
                catch (Exception ex)
                {
                    // The message carries the method name, the exception text and its source; the
                    // column index is added only to the exception log.
                    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                    System.Windows.Forms.MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage + " ColumnIndex :" + k.ToString());
                    // A hidden column cannot take the current cell, so focus falls back to column
                    // 5 of the failing row instead.
                    if (dataGridView1.Columns[k].Visible == true)
                    {
                        dataGridView1.Rows[i].Cells[k].Style.ForeColor = Color.Black;
                        dataGridView1.CurrentCell = dataGridView1[k, i];
                    }
                    else
                    {
                        dataGridView1.CurrentCell = dataGridView1[5, i];
                    }
                    // The whole failing row turns red whether or not the exact cell could be
                    // focused.
                    dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.Red;
                    return false;
                }
            }

            #region private
            public string[] itemType;
            public string[] ReportNameInvoice;
            private string LogMessage;
            public int IntRow;
            public long GvId;
            public int GrpId;
            public int DesginId;

            /// <summary>
            /// Copied once from the global setting when the form is constructed, so a later change
            /// to the global value does not reach a form that is already open.
            /// </summary>
            private double TcsPer = Program.oGlobal.TcsPer;
            public string Flag = "N";
            public string SFlag = "F";
            /// <summary>
            /// Compared with "New" when the header is filled; any other value keeps the stored
            /// entry date.
            /// </summary>
            public string SaveFlag = "New";

            /// <summary>
            /// False until the first grid recalculation in Set_DataObject completes, and cleared
            /// again during each later one.
            /// </summary>
            private bool blnGridChanged = false;


            public string strChallanId = "";
            public string DirectFlag = "F";
            public long OrderId = 0;
            public int SelectedChallanNo = 0;
            public string EditDirectFlag = "F";


            /// <summary>
            /// Public, and appended to by Set_DataObject without a reset, so its content covers
            /// every call made since the form was created.
            /// </summary>
            public string MasterLogString = "";
            public string TransactionLogString = "";

            private System.ComponentModel.IContainer components = null;
            #endregion

            #region controls
            private System.Windows.Forms.Button btnCancel;
            private System.Windows.Forms.Button btnSave;
            private System.Windows.Forms.Panel pnlHeader;
            private System.Windows.Forms.Label lblHeader;
            private System.Windows.Forms.GroupBox gbWork;
            /// <summary>
            /// Read by fixed column index: 10 selects item rows, 28 holds pieces, 35 the row total
            /// and 45 to 55 the taxable amount, GST rates and amounts, cess and subtotal. Changing
            /// the column layout means changing the indices in Set_DataObject.
            /// </summary>
            private System.Windows.Forms.DataGridView dataGridView1;
            private System.Windows.Forms.DateTimePicker dtpDate;
            private System.Windows.Forms.TextBox txtInvNo;
            private System.Windows.Forms.TextBox txtInvoiceNo;
            private System.Windows.Forms.TextBox txtSuffix;
            private System.Windows.Forms.TextBox txtPrefix;
            private System.Windows.Forms.Label label5;
            private System.Windows.Forms.Label label4;
            private System.Windows.Forms.Label label1;
            private System.Windows.Forms.Panel pnlFooter;
            private System.Windows.Forms.GroupBox gbMain;
            private System.Windows.Forms.CheckBox chkPrintPreview;
            private System.Windows.Forms.TextBox txtTotal;
            private System.Windows.Forms.TextBox txtP;
            private System.Windows.Forms.GroupBox groupBox1;
            private System.Windows.Forms.Label label25;
            private System.Windows.Forms.Label label22;
            private System.Windows.Forms.Label label12;
            private System.Windows.Forms.Button btnAdd;
            private System.Windows.Forms.ComboBox cmbGroup;
            private System.Windows.Forms.ComboBox cmbratelist;
            private System.Windows.Forms.Label label26;
            private System.Windows.Forms.Label label27;
            private System.Windows.Forms.Label lblRcvd;
            private System.Windows.Forms.TextBox txtRcvdAmt;
            private System.Windows.Forms.CheckBox ChkWithAddress;
            private System.Windows.Forms.Label label37;
            private System.Windows.Forms.TextBox txtTaxableAmt;
            private System.Windows.Forms.TextBox txtDiscAmt;
            private System.Windows.Forms.Label label34;
            private System.Windows.Forms.TextBox txtDiscper;
            private System.Windows.Forms.Label label35;
            private System.Windows.Forms.Label label46;
            private System.Windows.Forms.Label label45;
            private System.Windows.Forms.TextBox txtsgstAmt;
            private System.Windows.Forms.Label lbltaxPer;
            private System.Windows.Forms.TextBox txtcgstAmt;
            private System.Windows.Forms.TextBox txtsgstper;
            private System.Windows.Forms.Label lblVatPer;
            private System.Windows.Forms.TextBox txtcgstper;
            private System.Windows.Forms.Label label30;
            private System.Windows.Forms.TextBox txtigstAmt;
            private System.Windows.Forms.Label label31;
            private System.Windows.Forms.TextBox txtIgstPer;
            private System.Windows.Forms.TextBox txtNetAmt;
            private System.Windows.Forms.Label label33;
            private System.Windows.Forms.TextBox txtTotal1;
            private System.Windows.Forms.Label label32;
            private System.Windows.Forms.TextBox txtTotalGST;
            private System.Windows.Forms.Label label39;
            private System.Windows.Forms.Label BarCode;
            private System.Windows.Forms.TextBox txtBarCode;
            private System.Windows.Forms.Label label41;
            private System.Windows.Forms.TextBox txtGodown;
            private System.Windows.Forms.Label label14;
            private System.Windows.Forms.TextBox txtIPacking;
            private System.Windows.Forms.Label label36;
            private System.Windows.Forms.TextBox txtRateNetAmt;
            private System.Windows.Forms.Label label16;
            private System.Windows.Forms.TextBox txtPcs;
            private System.Windows.Forms.Label label15;
            private System.Windows.Forms.Label label47;
            private System.Windows.Forms.TextBox txtRate;
            private System.Windows.Forms.Label label40;
            private System.Windows.Forms.Label label24;
            private System.Windows.Forms.ComboBox cmbCashCredit;
            /// <summary>
            /// Supplies the customer id, display text and selected account detail; SelectedItem can
            /// be null even while SelId is read.
            /// </summary>
            private ObbeNix.ObbeNixGrid alstcustomerNew;
            private ObbeNix.WeldanoItemListGrid alstItem;
            private System.Windows.Forms.ComboBox cmbInvType;
            private System.Windows.Forms.ComboBox cmbtaxtype;
            private System.Windows.Forms.ComboBox cmbSales;
            private ObbeNix.ObbeNixHSN alstHSNCode;
            private System.Windows.Forms.TextBox txtGStateCode;
            private System.Windows.Forms.Label label2;
            private System.Windows.Forms.TextBox txtpymtdays;
            private System.Windows.Forms.Label label13;
            private System.Windows.Forms.TextBox txtDisplayName;
            private System.Windows.Forms.Label label6;
            private System.Windows.Forms.TextBox txtRemarks;
            private System.Windows.Forms.DateTimePicker dtpChallanDate;
            private System.Windows.Forms.TextBox txtChallanNo;
            private System.Windows.Forms.Label label9;
            private System.Windows.Forms.Label label11;
            private System.Windows.Forms.Label label18;
            private System.Windows.Forms.TextBox txtOffer;
            private System.Windows.Forms.Label label42;
            private System.Windows.Forms.Panel panel1;
            private System.Windows.Forms.TextBox txtColor;
            private System.Windows.Forms.Label label7;
            private System.Windows.Forms.Label label52;
            private System.Windows.Forms.ComboBox cmbRegisterd;
            private System.Windows.Forms.Label label28;
            private System.Windows.Forms.Label label20;
            private System.Windows.Forms.TextBox txtCessAmt;
            private System.Windows.Forms.TextBox txtCessPer;
            private System.Windows.Forms.Label label29;
            private System.Windows.Forms.TextBox txtStock;
            private System.Windows.Forms.TextBox txtStrInvNo;
            private System.Windows.Forms.Button button1;
            private System.Windows.Forms.Button button2;
            private System.Windows.Forms.TextBox txtCarton;
            private System.Windows.Forms.Label label3;
            private System.Windows.Forms.TextBox txtCartoonQty;
            private System.Windows.Forms.Label label8;
            private System.Windows.Forms.CheckBox chkCarton;
            private System.Windows.Forms.Label label10;
            private System.Windows.Forms.ComboBox cmbtcs;
            private System.Windows.Forms.Label label21;
            private System.Windows.Forms.Label lblCustomerTurnover;
            private System.Windows.Forms.TextBox txtfreeqty;
            private System.Windows.Forms.Label label17;
            private System.Windows.Forms.Button btnHistory;
            private System.Windows.Forms.ComboBox cmbMRP;
            /// <summary>
            /// Its SelId and SelText fill the transport fields of the invoice header.
            /// </summary>
            private ObbeNix.ObbeNixGrid alstTransport;
            private System.Windows.Forms.Label label19;
            private System.Windows.Forms.TextBox txtCessType;
            private System.Windows.Forms.DateTimePicker dtpOrderDate;
            private System.Windows.Forms.TextBox txtOrderNo;
            private System.Windows.Forms.Label label23;
            private System.Windows.Forms.Label label38;
            #endregion
        }
    }
}
