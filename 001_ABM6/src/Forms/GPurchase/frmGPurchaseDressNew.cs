/*
 * Windows Forms screen that builds a purchase invoice from its header controls and item grid, and
 * fills that grid back from stored item lines. Set_DataObject copies the controls into the shared
 * ObjInvoice and then rebuilds its InvoiceItemDetail list from each grid row whose column 10 holds
 * "I". Fillgv writes stored lines into the grid with that same marker, so both methods rely on the
 * same fixed column indices. The other methods load the TDS and item-category combos, pick a
 * category from the item rows, limit key presses to numbers and theme the form on load. Each
 * method apart from the constructor catches its own exceptions, shows the message and writes it to
 * the exception log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ABM6_Invoice;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using ABM6_Account;
using Weldano;
using ABM6_Challan.DataLayer;
using ABM6_Challan.Defination;
using ObbeNix;

namespace ABM_6.Forms.GPurchase
{
    public partial class frmGPurchaseDressNew : Form
    {
        private System.ComponentModel.IContainer components = null;
        private string TDSRoundOffFlag = "";
        /// <summary>
        /// Read from Program.oGlobal once, when the form is constructed, so a later change to the
        /// global rate does not reach a form that is already open.
        /// </summary>
        private double TcsPer = Program.oGlobal.TcsPer;

        public frmGPurchaseDressNew()
        {
            InitializeComponent();
        }

        private ABM6_Account.baseAccount ObjAccount = new ABM6_Account.baseAccount();

        /// <summary>
        /// The single purchase object that each Set_DataObject call overwrites. Its item list is
        /// emptied and rebuilt each time, while any header field not assigned on a given call, such
        /// as NoOFBale when its box is empty, keeps its earlier value.
        /// </summary>
        private ABM6_Invoice.Defination.Purchase ObjInvoice = new ABM6_Invoice.Defination.Purchase();
        /// <summary>
        /// Fillgv reads stored item lines through this data layer. It receives whatever
        /// Program.MyCmp2 and Program.oGlobal hold at the moment the form is constructed.
        /// </summary>
        private PurchaseDL ObjPurchaseDL = new PurchaseDL(Program.MyCmp2, Program.oGlobal);
        private PChallanDL ObjChallanPDL = new PChallanDL(Program.MyCmp2, Program.oGlobal);
        private ABM6_Challan.Defination.Challan ObjOrder = new ABM6_Challan.Defination.Challan();

        /// <summary>
        /// Fillgv clears this flag before it loads rows into the grid.
        /// </summary>
        private bool blnGridChanged = false;
        /// <summary>
        /// Set_DataObject copies this as is into ChallanId__IM_ChallanIds.
        /// </summary>
        public string strChallanId = "";
        public string DirectFlag = "F";
        public int SelectedChallanNo = 0;
        public string EditDirectFlag = "F";
        private double Discount = 0d;
        private double ClosingBal = 0d;
        private double CreaditLimit = 0d;
        /// <summary>
        /// Set_DataObject appends header values here, each followed by " ,", and writes the whole
        /// string to the log once the header is filled.
        /// </summary>
        public string MasterLogString = "";
        /// <summary>
        /// Set_DataObject resets this at the start of the item pass, appends to it for each item
        /// row and writes the growing string after every row.
        /// </summary>
        public string TransactionLogString = "";

        /// <summary>
        /// Fills ObjInvoice in three stages: header fields from the form controls, then totals
        /// through SetChargesAndTotal and SetAddLess, then one PurchaseTransaction per item row of
        /// the grid. It returns no result. With no customer chosen it returns early. On any
        /// exception it shows the message and returns, leaving ObjInvoice filled only up to the
        /// point reached.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // This check runs before any assignment, so with no customer chosen ObjInvoice is
                // left exactly as it was.
                if (alstcustomerNew.SelText == "")
                {
                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstcustomerNew.Focus();
                    return;
                }

                // EntryDate keeps the picker's full value, including the time of day, unlike the
                // dates below, which keep only their Date part.
                ObjInvoice.EntryDate__IM_EntryDate = dtpEntryDate.Value;

                ObjInvoice.UserId__IM_UserId = Program.UserId; /* User id of Current Login Employee  */

                ObjInvoice.Year__IM_Year = Program.CurrentYear;

                // int.Parse on SelectedValue throws when the combo has no selection or holds a
                // non-numeric value. The catch block then reports it, and the rest of the header
                // is not set.
                ObjInvoice.TaxTypeId__IM_TaxTypeId = int.Parse(cmbtaxtype.SelectedValue.ToString());

                ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = int.Parse(cmbInvType.SelectedValue.ToString());

                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(cmbSales.SelectedValue.ToString());

                ObjInvoice.CustomerId__IM_CustId = alstcustomerNew.SelId;
                MasterLogString += "Customer Id :" + alstcustomerNew.SelId.ToString() + " ,";
                MasterLogString += "Customer Name :" + alstcustomerNew.SelText.ToString() + " ,";

                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;

                // An empty or non-numeric invoice number makes int.Parse throw, which ends the
                // method through the catch block.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterLogString += txtInvNo.Text.ToString() + " ,";

                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString += txtInvoiceNo.Text.ToString() + " ,";

                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString += txtChallanNo.Text.ToString() + " ,";

                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text.ToString();
                MasterLogString += txtLrNo.Text.ToString() + " ,";

                ObjInvoice.Remarks3__IM_Remarks3 = cmbRegisterd.Text.ToString();

                // Flags are stored as the strings "T" and "F", not as booleans. Cleared below uses
                // the same convention.
                if (chkReverseCharge.Checked)
                {
                    ObjInvoice.ReverseCharge__IM_ReverseCharge = "T";
                }
                else
                {
                    ObjInvoice.ReverseCharge__IM_ReverseCharge = "F";
                }

                ObjInvoice.CustRefNo__IM_CustRefNo = txtPurchaseInvNo.Text;

                // Only the exact text "Cash Purchase" gives "Cash". Any other text, including an
                // empty box, is stored as "Credit".
                if (cmbCashCredit.Text == "Cash Purchase")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }

                ObjInvoice.ChallanId__IM_ChallanIds = strChallanId;

                // These two values are replaced a few lines later by the ones read fresh from the
                // account record. So the stored address and GST number come from
                // Readaccount_detail whenever that call succeeds.
                if (alstcustomerNew.SelectedItem != null)
                {
                    ObjInvoice.CustomerAdd__IM_CustAdd = alstcustomerNew.SelectedItem.AccDetails.PrintingAddress__AD_PrintingAddress;
                    ObjInvoice.GSTNo__IM_GSTNo = alstcustomerNew.SelectedItem.AccDetails.CGSTNo__AD_CGSTNo;
                }

                ABM6_Account.Account ObjAccDetail = new ABM6_Account.Account();

                ObjAccDetail = Program.ObjAccountDL.Readaccount_detail(Convert.ToInt64(alstcustomerNew.SelId));

                ObjInvoice.CustomerAdd__IM_CustAdd = ObjAccDetail.AccDetails.PrintingAddress__AD_PrintingAddress;
                ObjInvoice.GSTNo__IM_GSTNo = ObjAccDetail.AccDetails.CGSTNo__AD_CGSTNo;

                // Stamped with the local clock each time this method runs.
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;

                // Taking the Date part drops the time of day, so only the calendar date is
                // stored.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString += ObjInvoice.Date__IM_Date.ToString() + " ,";

                ObjInvoice.HasteId__IM_HasteId = Convert.ToInt32(alstHaste.SelId.ToString());

                MasterLogString += " Haste Id : " + ObjInvoice.HasteId__IM_HasteId + " ,";

                ObjInvoice.HasteName = alstHaste.SelText.ToString();
                MasterLogString += " Haste Name : " + ObjInvoice.HasteName + " ,";

                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                MasterLogString += txtBaleNo.Text.ToString() + " ,";

                // Convert.ToInt16 accepts only -32768 to 32767, so a bale count such as 40000
                // throws OverflowException, which the catch block handles. An empty box leaves the
                // previous NoOFBale value in ObjInvoice.
                if (txtNoOfBales.Text.ToString() != "")
                {
                    ObjInvoice.NoOFBale__IM_NoOfBale = (long)Convert.ToInt16(txtNoOfBales.Text.ToString());
                }
                /* Date of Challan  */
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                MasterLogString += ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";


                /* LR Date */
                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                // The log records the LR picker with its time of day, although only its date part
                // is stored above.
                MasterLogString += dtpLrDate.Value.ToString() + " ,";

                /*Order Date  */
                ObjInvoice.OrderDate__IM_OrderDate = dtpOrderDate.Value.Date;

                /* Customer Reference Date  */
                ObjInvoice.CustRefDate__IM_CustRefDate = dtpCustRefDate.Value.Date;

                /* Agent Name  */
                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                MasterLogString += alstAgent.SelId.ToString() + " ,";

                /* Agent Commission Per  */

                if (txtAgentComPer.Text != null && txtAgentComPer.Text.ToString() != "")
                {
                    ObjInvoice.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(txtAgentComPer.Text.ToString());
                }

                /* Payment Days */
                if (txtpymtdays.Text != null && txtpymtdays.Text.ToString() != "")
                {
                    ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                }
                /* Transport  */
                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                MasterLogString += txtTransport.Text.ToString() + " ,";
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                MasterLogString += txtDeliveryAt.Text.ToString() + " ,";
                // Start -Remarks
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterLogString += txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";
                ObjInvoice.Remarks2__IM_Remarks2 = txtTranRemarks.Text;
                // End -Remarks
                if (cmbTDS.Items.Count > 0)
                {
                    ObjInvoice.TDSAccId = ((AmisysItem)cmbTDS.SelectedItem).Value;
                    ObjInvoice.OrderId__IM_OrderId = ((AmisysItem)cmbTDS.SelectedItem).Value;
                }

                /* Getting commission Flag
                */
                if (cmbComm.Text == "Rate")
                {
                    ObjInvoice.CommFlag__IM_CommFlag = 'R';
                }
                else
                {
                    ObjInvoice.CommFlag__IM_CommFlag = 'Q';
                }
                ObjInvoice.Category__IM_Category = cmbCategory.Text.ToString();

                // SubSalesManId is set from the item-category combo only when that combo has a
                // selected value; otherwise the earlier value stays.
                if (cmbItemCategory.SelectedValue != null)
                    ObjInvoice.SubSalesManId__IM_SubSalesManId = int.Parse(cmbItemCategory.SelectedValue.ToString());

                // NetAmt is copied from ReceivedAmount before SetChargesAndTotal and SetAddLess
                // run, so it holds ReceivedAmount as it was before those calls.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;
                Program.oGlobal.objLog.WriteLog(MasterLogString);

                // Order matters here. Cleared and RefAmt below are computed only after these two
                // calls, so they use BillAmt, ReceivedAmount and GTaxable as those calls leave
                // them.
                SetChargesAndTotal();

                SetAddLess();

                // Cleared is "F" while the bill amount exceeds the received amount, and "T"
                // otherwise. For example, a bill of 1000 with 1000 received gives "T"; with 600
                // received it gives "F".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }


                ObjInvoice.RefAmt__IM_RefAmt = ObjInvoice.GTaxable__IM_GTaxable;

                // Empties InvoiceItemDetail before rebuilding it, so a second call does not
                // duplicate items. Removing from the last index down keeps the remaining indices
                // valid while the list shrinks.
                int cnt = ObjInvoice.InvoiceItemDetail.Count;
                if (cnt > 0)
                {
                    for (int k = cnt - 1; k >= 0; k--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[k]);
                    }
                }
                /* Item Detail Start  */
                TransactionLogString = "frmGPurchaseDressNew ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                // Only rows whose column 10 is "I" become items; Fillgv writes that marker, and
                // all other rows are skipped. Columns 10, 0, 1, 4, 5, 7, 21, 23, 31 and 35 are
                // read with ToString and no null check, so a null in any of them throws and stops
                // the pass.
                for (int rowCount = 0; rowCount < dataGridView1.Rows.Count; rowCount++)
                {
                    if (dataGridView1[10, rowCount].Value.ToString() == "I")
                    {
                        PurchaseTransaction newRow = new PurchaseTransaction();

                        // Column 1 is read as the line's Id. Fillgv fills that column with the
                        // invoice Id passed to it.
                        newRow.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, rowCount].Value.ToString());
                        newRow.Id__IT_Id = Convert.ToInt64(dataGridView1[1, rowCount].Value.ToString());

                        newRow.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, rowCount].Value.ToString());
                        newRow.ItemName = dataGridView1[5, rowCount].Value.ToString();

                        if (dataGridView1[6, rowCount].Value != null && dataGridView1[6, rowCount].Value.ToString() != "")
                        {
                            newRow.ChallanId__IT_ChallanId = Convert.ToInt64(dataGridView1[6, rowCount].Value.ToString());
                        }
                        if (dataGridView1[8, rowCount].Value != null && dataGridView1[8, rowCount].Value.ToString() != "")
                        {
                            newRow.UnitId__IT_UnitId = Convert.ToInt32(dataGridView1[8, rowCount].Value.ToString());
                        }
                        newRow.Desc2__IT_Desc2 = dataGridView1[7, rowCount].Value.ToString();
                        newRow.Desc3__IT_Desc3 = dataGridView1[21, rowCount].Value.ToString();
                        newRow.Desc4__IT_Desc4 = dataGridView1[23, rowCount].Value.ToString();
                        if (dataGridView1[24, rowCount].Value != null && dataGridView1[24, rowCount].Value.ToString() != "")
                        {
                            newRow.Godown__IT_Godown = dataGridView1[24, rowCount].Value.ToString();
                        }

                        if (dataGridView1[28, rowCount].Value != null && dataGridView1[28, rowCount].Value.ToString() != "")
                        {
                            newRow.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, rowCount].Value.ToString());
                        }

                        if (dataGridView1[29, rowCount].Value != null && dataGridView1[29, rowCount].Value.ToString() != "")
                        {
                            newRow.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, rowCount].Value.ToString());
                        }

                        if (dataGridView1[33, rowCount].Value != null && dataGridView1[33, rowCount].Value.ToString() != "")
                        {
                            newRow.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, rowCount].Value.ToString());
                        }

                        newRow.RateType__IT_RateType = dataGridView1[31, rowCount].Value.ToString();

                        // Stock quantity follows the rate type: "M" and "K" take the metres
                        // column, and any other type takes pieces. For example, a row with 10 pcs
                        // and 45 mtrs stores 10 for type "P" and 45 for type "M". Column 32, which
                        // Fillgv fills with the stored stock quantity, is not read here.
                        if (newRow.RateType__IT_RateType == "M")
                        {
                            newRow.StockQty__IT_StockQty = newRow.Mtrs__IT_Mtrs;
                        }
                        else if (newRow.RateType__IT_RateType == "K")
                        {
                            newRow.StockQty__IT_StockQty = newRow.Mtrs__IT_Mtrs;
                        }
                        else
                        {
                            newRow.StockQty__IT_StockQty = newRow.Pcs__IT_Pcs;
                        }

                        if (dataGridView1[34, rowCount].Value != null && dataGridView1[34, rowCount].Value.ToString() != "")
                        {
                            newRow.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, rowCount].Value.ToString());
                        }

                        newRow.Total1__IT_Total1 = Convert.ToDouble(dataGridView1[35, rowCount].Value.ToString());

                        if (dataGridView1[12, rowCount].Value != null && dataGridView1[12, rowCount].Value.ToString() != "")
                        {
                            newRow.HSNId__IT_HSNId = long.Parse(dataGridView1[12, rowCount].Value.ToString());
                        }
                        if (dataGridView1[40, rowCount].Value != null && dataGridView1[40, rowCount].Value.ToString() != "")
                        {
                            newRow.Remark4__IT_Remark4 = dataGridView1[40, rowCount].Value.ToString();
                        }
                        if (dataGridView1[41, rowCount].Value != null && dataGridView1[41, rowCount].Value.ToString() != "")
                        {
                            newRow.DiscPer__IT_DisPer = Convert.ToDouble(dataGridView1[41, rowCount].Value.ToString());
                        }

                        if (dataGridView1[42, rowCount].Value != null && dataGridView1[42, rowCount].Value.ToString() != "")
                        {
                            newRow.DisAmt__IT_DisAmt = Convert.ToDouble(dataGridView1[42, rowCount].Value.ToString());
                        }

                        if (dataGridView1[45, rowCount].Value != null && dataGridView1[45, rowCount].Value.ToString() != "")
                        {
                            newRow.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(dataGridView1[45, rowCount].Value.ToString());
                        }

                        if (dataGridView1[46, rowCount].Value != null && dataGridView1[46, rowCount].Value.ToString() != "")
                        {
                            newRow.CGSTPer__IT_CGSTPer = Convert.ToDouble(dataGridView1[46, rowCount].Value.ToString());
                        }

                        if (dataGridView1[47, rowCount].Value != null && dataGridView1[47, rowCount].Value.ToString() != "")
                        {
                            newRow.CGSTAmt__IT_CGSTAmt = Convert.ToDouble(dataGridView1[47, rowCount].Value.ToString());
                        }

                        if (dataGridView1[48, rowCount].Value != null && dataGridView1[48, rowCount].Value.ToString() != "")
                        {
                            newRow.SGSTPer__IT_SGSTPer = Convert.ToDouble(dataGridView1[48, rowCount].Value.ToString());
                        }

                        if (dataGridView1[49, rowCount].Value != null && dataGridView1[49, rowCount].Value.ToString() != "")
                        {
                            newRow.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(dataGridView1[49, rowCount].Value.ToString());
                        }

                        if (dataGridView1[50, rowCount].Value != null && dataGridView1[50, rowCount].Value.ToString() != "")
                        {
                            newRow.IGSTPer__IT_IGSTPer = Convert.ToDouble(dataGridView1[50, rowCount].Value.ToString());
                        }

                        if (dataGridView1[51, rowCount].Value != null && dataGridView1[51, rowCount].Value.ToString() != "")
                        {
                            newRow.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(dataGridView1[51, rowCount].Value.ToString());
                        }

                        // A positive IGST percent means IGST alone is used; otherwise GST is CGST
                        // plus SGST. For example, CGST 2.5% with 12.50 and SGST 2.5% with 12.50
                        // give 5% and 25.00. Column 52 is not read; the total is rebuilt from
                        // these columns.
                        if (newRow.IGSTPer__IT_IGSTPer > 0)
                        {
                            newRow.GSTPer__IT_GSTPer = newRow.IGSTPer__IT_IGSTPer;
                            newRow.TotalGST__IT_TotalGST = newRow.IGSTAmt__IT_IGSTAmt;
                        }
                        else
                        {
                            newRow.GSTPer__IT_GSTPer = newRow.SGSTPer__IT_SGSTPer + newRow.CGSTPer__IT_CGSTPer;
                            newRow.TotalGST__IT_TotalGST = newRow.SGSTAmt__IT_SGSTAmt + newRow.CGSTAmt__IT_CGSTAmt;
                        }



                        if (dataGridView1[55, rowCount].Value != null && dataGridView1[55, rowCount].Value.ToString() != "")
                        {
                            newRow.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[55, rowCount].Value.ToString());
                        }

                        // Rows are appended in grid order, so the line order in ObjInvoice matches
                        // the grid. The SrNo comes from column 0, not from this position.
                        ObjInvoice.InvoiceItemDetail.Add(newRow);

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



        private bool blnDateWiseNumber = false;

        public string Flag = "N";
        public string EntryNumberFlag = "F";
        public string SFlag = "F";
        public string SaveFlag = "New";

        /// <summary>
        /// Reads the stored item lines for Id and inserts one grid row per line at index i + 1. The
        /// grid must already hold a row at index 0, which stays above the loaded lines; inserting
        /// at index 1 into an empty grid throws. Lines are numbered from 1 in column 0 and marked
        /// "I" in column 10, so Set_DataObject and Set_Category treat them as items.
        /// </summary>
        public void Fillgv(long Id, ABM6_Invoice.Defination.Purchase objI)
        {
            try
            {
                List<PurchaseTransaction> objPurchaseNew = new List<PurchaseTransaction>();

                objPurchaseNew = ObjPurchaseDL.Read_TransactionNew(Id);

                blnGridChanged = false;

                for (int i = 0; i < objPurchaseNew.Count; i++)
                {
                    // Each insert lands one past the previously inserted line, so three lines go
                    // to rows 1, 2 and 3, and any rows already below index 0 are pushed beneath
                    // them.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = (i + 1);

                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = objPurchaseNew[i].GroupNo;
                    dataGridView1[3, i + 1].Value = objPurchaseNew[i].GrpName;

                    dataGridView1[4, i + 1].Value = objPurchaseNew[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = objPurchaseNew[i].ItemName.ToString();

                    dataGridView1[6, i + 1].Value = objPurchaseNew[i].ChallanId__IT_ChallanId.ToString(); //ChallanId

                    dataGridView1[8, i + 1].Value = objPurchaseNew[i].UnitId__IT_UnitId.ToString();



                    dataGridView1[10, i + 1].Value = "I";

                    dataGridView1[7, i + 1].Value = objPurchaseNew[i].Desc2__IT_Desc2;
                    dataGridView1[21, i + 1].Value = objPurchaseNew[i].Desc3__IT_Desc3;
                    dataGridView1[23, i + 1].Value = objPurchaseNew[i].Desc4__IT_Desc4;
                    dataGridView1[24, i + 1].Value = objPurchaseNew[i].Godown__IT_Godown;

                    dataGridView1[31, i + 1].Value = objPurchaseNew[i].RateType__IT_RateType.ToString();
                    // Quantities are converted through ToString back to double so these cells hold
                    // numbers, while the other amounts are stored as strings. Set_DataObject reads
                    // every cell through ToString, so either form works there.
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(objPurchaseNew[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(objPurchaseNew[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(objPurchaseNew[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[32, i + 1].Value = objPurchaseNew[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, i + 1].Value = objPurchaseNew[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = objPurchaseNew[i].Total1__IT_Total1.ToString();


                    // Column 11 holds the HSN code for display and column 12 holds its id. Only
                    // column 12 is read back by Set_DataObject.
                    dataGridView1[11, i + 1].Value = objPurchaseNew[i].HSNCode;
                    dataGridView1[12, i + 1].Value = objPurchaseNew[i].HSNId__IT_HSNId;

                    dataGridView1[40, i + 1].Value = objPurchaseNew[i].Remark4__IT_Remark4.ToString();

                    dataGridView1[41, i + 1].Value = objPurchaseNew[i].DiscPer__IT_DisPer.ToString();
                    dataGridView1[42, i + 1].Value = objPurchaseNew[i].DisAmt__IT_DisAmt.ToString();

                    dataGridView1[45, i + 1].Value = objPurchaseNew[i].TaxablAmt__IT_TaxablAmt.ToString();

                    dataGridView1[46, i + 1].Value = objPurchaseNew[i].CGSTPer__IT_CGSTPer.ToString();
                    dataGridView1[47, i + 1].Value = objPurchaseNew[i].CGSTAmt__IT_CGSTAmt.ToString();

                    dataGridView1[48, i + 1].Value = objPurchaseNew[i].SGSTPer__IT_SGSTPer.ToString();
                    dataGridView1[49, i + 1].Value = objPurchaseNew[i].SGSTAmt__IT_SGSTAmt.ToString();

                    dataGridView1[50, i + 1].Value = objPurchaseNew[i].IGSTPer__IT_IGSTPer.ToString();
                    dataGridView1[51, i + 1].Value = objPurchaseNew[i].IGSTAmt__IT_IGSTAmt.ToString();

                    dataGridView1[52, i + 1].Value = objPurchaseNew[i].TotalGST__IT_TotalGST.ToString();

                    dataGridView1[55, i + 1].Value = objPurchaseNew[i].SubTotal__IT_SubTotal.ToString();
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
        /// Intended for a textbox's KeyPress handler. Digits and backspace (character 8) always
        /// pass, and a decimal point passes only while the text has none yet. For "12", the key '.'
        /// passes; for "12.5", a second '.' is blocked. Any other character, including '-', is
        /// marked Handled and so never reaches the box.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if ((t.Text.Contains(".")))
                {
                    if (((e.KeyChar < '0') || (e.KeyChar > '9')) && e.KeyChar != 8)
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
                    if (((e.KeyChar < '0') || (e.KeyChar > '9')) && e.KeyChar != 8 && e.KeyChar != '.')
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
        /// Applies the AmiTheme2016 theme to the form and puts the focus on the customer list, so
        /// entry starts there.
        /// </summary>
        private void frmGPurchaseDressNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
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


        /// <summary>
        /// Rebuilds the TDS combo from the accounts of the group in Program.oGlobal.GrpTdsGroup,
        /// with a "------" placeholder always at index 0. The account whose id equals
        /// Program.oGlobal.TDSAccPurchase is selected. The index i + 1 allows for the placeholder,
        /// so the third account (i = 2) sits at index 3. With no match, or no accounts, the
        /// placeholder is selected.
        /// </summary>
        public void fill_comboTDS()
        {
            try
            {
                cmbTDS.Items.Clear();

                string GroupNo = "0";
                GroupNo = Program.oGlobal.GrpTdsGroup.ToString();
                // This local list hides the form field of the same name, so the field is left
                // untouched.
                List<ABM6_Account.Account> ObjAccount = new List<ABM6_Account.Account>();
                ObjAccount = Program.ObjAccountDL.ReadAllAccountByGroupNo(GroupNo.ToString(), "", "", "");

                int selectedIndex = 0;
                cmbTDS.Items.Add(new AmisysItem("------", 0, "0", 0));
                if (ObjAccount.Count > 0)
                {
                    for (int i = 0; i < ObjAccount.Count; i++)
                    {
                        cmbTDS.Items.Add(new AmisysItem(ObjAccount[i].Name__AM_AccName.ToString(), ObjAccount[i].Id__AM_AccId, ObjAccount[i].AccDetails.ContactPerson1__AD_CtPerson1, 0));

                        if (ObjAccount[i].Id__AM_AccId == Program.oGlobal.TDSAccPurchase)
                        {
                            selectedIndex = i + 1;
                        }
                    }
                }
                // Selection is made by setting Text to the chosen item's string form, not by
                // setting an index.
                cmbTDS.Text = cmbTDS.Items[selectedIndex].ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #region Category

        /// <summary>
        /// Chooses the item category from the item rows. The combo is first set to
        /// Program.oGlobal.CategoryItemGrp. If every "I" row that has a group in column 2 shares
        /// one group number and the combo contains it, that group is selected. Mixed groups reset
        /// the number to 0 and stop the scan. Groups 5, 5 and a blank row give 5; groups 5 then 7
        /// give 0, leaving the default.
        /// </summary>
        public void Set_Category()
        {
            try
            {

                long GrpNo = 0;
                // Setting Category

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {

                    // Column 10 is read with ToString and no null check, so a row with a null
                    // marker throws and ends the method before the combo changes.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        if (dataGridView1[2, i].Value != null && dataGridView1[2, i].Value.ToString() != "")
                        {
                            if (GrpNo == 0)
                                GrpNo = long.Parse(dataGridView1[2, i].Value.ToString());
                            else
                            {
                                if (GrpNo != long.Parse(dataGridView1[2, i].Value.ToString()))
                                {
                                    GrpNo = 0;
                                    break;
                                }
                            }
                        }

                    }


                }

                cmbItemCategory.SelectedValue = Program.oGlobal.CategoryItemGrp;

                for (int i = 0; i < cmbItemCategory.Items.Count; i++)
                {
                    // Items are cast to DataRowView, which works only after Fill_ComboItemCategory
                    // has bound the combo to a DataTable, so that method must run first.
                    DataRowView dv1 = (DataRowView)cmbItemCategory.Items[i];
                    DataRow row = dv1.Row;

                    if (GrpNo == long.Parse(row["IM_ItemId"].ToString()))
                    {
                        cmbItemCategory.SelectedValue = GrpNo;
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
        /// Binds the item-category combo to the table from ReadItem_CategoryGroup, showing
        /// IM_ItemName and using IM_ItemId as the value. With an empty table, the combo's existing
        /// items and selection are left as they were.
        /// </summary>
        public void Fill_ComboItemCategory()
        {
            try
            {
                DataTable dtItemCategory = new DataTable();

                Program.ObjItemDL.ReadItem_CategoryGroup(ref dtItemCategory);

                if (dtItemCategory.Rows.Count > 0)
                {
                    // DisplayMember and ValueMember are set before DataSource, so the binding uses
                    // these columns from the start.
                    cmbItemCategory.DisplayMember = "IM_ItemName";
                    cmbItemCategory.ValueMember = "IM_ItemId";
                    cmbItemCategory.DataSource = dtItemCategory;

                    // A positive global category is preselected; zero or less falls back to the
                    // first row.
                    if (Program.oGlobal.CategoryItemGrp > 0)
                    {

                        cmbItemCategory.SelectedValue = Program.oGlobal.CategoryItemGrp;
                    }

                    else
                        cmbItemCategory.SelectedIndex = 0;
                }


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

    }
}
