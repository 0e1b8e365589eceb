/*
 * Builds a purchase GST challan on this form: line entries are typed into the entry boxes and
 * written by SetAddItemNew into fixed numeric columns of dataGridView1, or copied in bulk from a
 * chosen pending purchase order by Fillgv_AgainOrder, and Set_DataObject later reads those same
 * columns back into ObjInvoice and its InvoiceItemDetail lines. AddColumns rebuilds the grid
 * layout and hides row 0, and the rows that become challan lines are the ones marked "I" in column
 * 10. After each bulk or single change, PurchaseGridCalculate_GST recomputes the grid, and the
 * last row's columns 28 and 55 are copied into txtP and txtTotal. Clear_Controls resets the
 * header, the order selection and the entry boxes, reads the numbering format, and calls Get_InvNo
 * last. blnGridChanged is held false while the grid is being rewritten and set true afterwards,
 * and Flag with IntRow tells SetAddItemNew whether to insert a new row or overwrite the row being
 * edited.
 */
using ABM6_Account;
using ABM6_Challan.DataLayer;
using ABM6_Challan.Defination;
using ABM6_Challan;
using ABM6_Item;
using ABM_6.Forms.Order;
using ABM_6.MDI;
using ClassLibrary1;
using IxveRix.DataLayer;
using IxveRix.Defination;
using LorraTor;
using Microsoft.Office.Interop.Excel;
using MySql.Data.MySqlClient;
using Newtonsoft.Json;
using ObbeNix;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Data;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using System;
using Weldano;

namespace ABM_6.Forms.Challan
{
    // The declarations and the methods the purchase GST challan's pieces call or its designer
    // wires and no piece holds (its constructor, Set_DataObject, AddColumns, Clear_Controls, KeyPressValidation,
    // the line entry SetAddItemNew / btnAdd_Click; the handlers and the charges are in frmPurchaseChallanGSTNew.FillChargesAndEvents.cs), written
    // after its twin, the sales GST challan frmSalesChallanGSTNew (same designer controls, grid
    // layout SalesGChallanNew and rows), on the purchase side: the challan is a PChallan saved
    // through PChallanDL, and the order button picks from the pending purchase orders.
    public partial class frmPurchaseChallanGSTNew : Form
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Turns true in Clear_Controls when the configured number format contains a month, year or
        /// day letter (M, Y or D in either case).
        /// </summary>
        private bool blnDateWiseNumber = false;
        /// <summary>
        /// "N" makes SetAddItemNew insert a new grid row. Any other value makes it overwrite the
        /// row at IntRow. SetAddItemNew sets it back to "N" after each successful add.
        /// </summary>
        public string Flag = "N";
        /// <summary>
        /// "New" stamps EntryDate in Set_DataObject. "Edit" makes it copy each row's stored line Id
        /// from column 1, so existing lines keep their identity.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Set false before the grid is cleared or rows are written, and true only after the layout
        /// or recalculation is finished.
        /// </summary>
        private bool blnGridChanged = false;
        public string DirectFlag = "F";
        /// <summary>
        /// The challan object that Set_DataObject fills from the header controls and the grid
        /// lines.
        /// </summary>
        ABM6_Challan.Defination.PChallan ObjInvoice = new ABM6_Challan.Defination.PChallan();
        ABM6_Challan.DataLayer.PChallanDL ObjChallanPDL = new ABM6_Challan.DataLayer.PChallanDL(Program.MyCmp2, Program.oGlobal);
        ABM6_Challan.Defination.PChallan ObjOrder = new ABM6_Challan.Defination.PChallan();
        /// <summary>
        /// Reads the lines of a purchase order when Fillgv_AgainOrder pulls an order into the grid.
        /// </summary>
        IxveRix.DataLayer.OrderDL ObjOrderDL = new IxveRix.DataLayer.OrderDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Copied into txtDiscper by Clear_GridTextBoxes as the default discount for the next line.
        /// Clear_Controls zeroes it first, so a cleared form starts at 0.
        /// </summary>
        Double Discount = 0;
        Double ClosingBal = 0;
        Double CreaditLimit = 0;
        /// <summary>
        /// Set_DataObject appends header values to this string, separated by " ,", and writes the
        /// result to the log.
        /// </summary>
        public string MasterLogString = "";
        /// <summary>
        /// Restarted at the transaction stage of Set_DataObject. A marker is appended and the
        /// string is logged again for each line added.
        /// </summary>
        public string TransactionLogString = "";
        // The pending purchase-order picker (the twin opens the sales one).
        ABM_6.Forms.Order.frmPendingPurchaseOrderListMILEVIA frm = new ABM_6.Forms.Order.frmPendingPurchaseOrderListMILEVIA();
        /// <summary>
        /// SelectedOrderId is the order whose lines Fillgv_AgainOrder loads. Set_DataObject stores
        /// it as the challan's OrderId, and Clear_Controls resets it to 0.
        /// </summary>
        public string SelectedOrderNo = "";
        public long SelectedOrderId = 0;
        public long EdityOrderId = 0;
        public String selectOANo = "";

        public frmPurchaseChallanGSTNew()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Copies the header controls and every "I" row of the grid into ObjInvoice. A missing
        /// customer only shows a warning and returns without an exception. Parse failures, such as
        /// an empty txtInvNo in int.Parse, go to the catch and are rethrown. The grid is read by
        /// fixed column index, so any change to the SalesGChallanNew layout must be matched here
        /// and in SetAddItemNew and Fillgv_AgainOrder.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                ABM6_Account.Account acc = new ABM6_Account.Account();
                // A customer is required because its id is used further down to read the account's
                // GST number and printing address.
                if (alstcustomerNew.SelText == "")
                {

                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstcustomerNew.Focus();
                    return;
                }

                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                ObjInvoice.CustomerId__IM_CustId = alstcustomerNew.SelId;
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // int.Parse throws on an empty or non-numeric invoice number. That ends up in the
                // catch below.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;

                ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text.ToString();
                ObjInvoice.Remarks3__IM_Remarks3 = cmbRegisterd.Text.ToString();
                ObjInvoice.Note1__IM_Note1 = txtNote1.Text.ToString();
                ObjInvoice.Note2__IM_Note2 = txtNote2.Text.ToString();
                ObjInvoice.Note3__IM_Note3 = txtAttn.Text.ToString();
                ObjInvoice.OrderId__IM_OrderId = SelectedOrderId;
                // The reverse-charge flag is stored as the text "T" or "F", not as a bool.
                if (chkReverseCharge.Checked)
                {
                    ObjInvoice.ReverseCharge__IM_ReverseCharge = "T";
                }
                else
                {
                    ObjInvoice.ReverseCharge__IM_ReverseCharge = "F";
                }
                ObjInvoice.CustRefNo__IM_CustRefNo = txtPurchaseInvNo.Text;

                // Reads the supplier account again at save time, so the GST number and address
                // stored on the challan are the account's current values, not what was shown when
                // the form was filled.
                acc = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstcustomerNew.SelId));
                ObjInvoice.GSTNo__IM_GSTNo = acc.AccDetails.CGSTNo__AD_CGSTNo;
                ObjInvoice.CustomerAdd__IM_CustAdd = acc.AccDetails.PrintingAddress__AD_PrintingAddress;
                MasterLogString = MasterLogString + ObjInvoice.CustomerAdd__IM_CustAdd + " ,";

                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }

                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                // Taking the Date part drops the time of day, so only the date is stored, whatever
                // the current culture's date order.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";
                ObjInvoice.AODate__IM_AODate = dtpAODate.Value.Date;
                ObjInvoice.AONo__IM_AONo = txtAONo.Text.ToString();
                ObjInvoice.CustRefDate__IM_CustRefDate = dtpcustrefdate.Value.Date;
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";
                ObjInvoice.OrderDate__IM_OrderDate = dtpOrderDate.Value.Date;
                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                MasterLogString = MasterLogString + alstAgent.SelId.ToString() + " ,";
                // Payment days are parsed only when the box has text. An empty box leaves PymtDays
                // at whatever ObjInvoice already holds.
                if (txtpymtdays.Text != null && txtpymtdays.Text.ToString() != "")
                {
                    ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                }
                ObjInvoice.PaymentRemarks__IM_PaymentRemarks = txtPaymentTerms.Text.ToString();
                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                MasterLogString = MasterLogString + txtTransport.Text.ToString() + " ,";
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                MasterLogString = MasterLogString + txtDeliveryAt.Text.ToString() + " ,";
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";

                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;
                Program.oGlobal.objLog.WriteLog(MasterLogString);

                // SetChargesAndTotal and then SetAddLess run before RefAmt is taken from GTaxable
                // and before BillAmt is compared below, so those two fields are read only after
                // both calls have run.
                SetChargesAndTotal();

                SetAddLess();
               
                ObjInvoice.RefAmt__IM_RefAmt = ObjInvoice.GTaxable__IM_GTaxable;
                // The header discount percent starts at 0 here and is overwritten in the line loop
                // by each line whose DiscPer is above 0, so the last such line wins. For lines at
                // 5% and 10%, in that order, it ends at 10.
                ObjInvoice.DiscPer__IM_DiscPer = 0;

                // Marks the challan as settled by comparing amounts. For example, a BillAmt of
                // 1000 with 400 received gives "F", while 1000 with 1000 received gives "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }

                // The existing lines are removed from the end down to index 0. Removing in that
                // order keeps every remaining index valid while the list shrinks. The list is then
                // rebuilt from the grid, so a saved challan holds exactly the grid's current "I"
                // rows.
                int ItemCount = ObjInvoice.InvoiceItemDetail.Count;

                if (ItemCount > 0)
                {
                    for (int j = ItemCount - 1; j >= 0; j--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[j]);
                    }
                }
                TransactionLogString = "frmPurchaseChallanGSTNew ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                // Every grid row is scanned, including the hidden row 0, but only rows with "I" in
                // column 10 become lines. SetAddItemNew and Fillgv_AgainOrder both set that
                // marker.
                for (int k = 0; k < dataGridView1.Rows.Count; k++)
                {
                    if (dataGridView1[10, k].Value.ToString() == "I")
                    {
                        PChallanTransaction item = new PChallanTransaction();
                        // The line serial number comes from column 0. SetAddItemNew and
                        // Fillgv_AgainOrder fill that column with the row index.
                        item.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, k].Value.ToString());
                        if (SaveFlag == "Edit")
                        {
                            // Only in Edit mode is the stored line Id read from column 1. New rows
                            // added by SetAddItemNew carry 0 there.
                            item.Id__IT_Id = Convert.ToInt64(dataGridView1[1, k].Value.ToString());
                        }


                        item.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, k].Value.ToString());
                        // Optional columns are parsed only when they hold text. Otherwise the line
                        // keeps the default of a freshly created PChallanTransaction.
                        if (dataGridView1[20, k].Value != null && dataGridView1[20, k].Value.ToString() != "")
                        {
                            // Column 20 holds the source order id and column 21 the order line's
                            // serial. Fillgv_AgainOrder fills both when it copies order lines.
                            // Rows typed by hand leave them empty, and then the line keeps its
                            // defaults.
                            item.OrderId__IT_OrderId = Convert.ToInt64(dataGridView1[20, k].Value.ToString());
                        }
                        if (dataGridView1[21, k].Value != null && dataGridView1[21, k].Value.ToString() != "")
                        {
                            item.Flag__IT_Flag = Convert.ToInt32(dataGridView1[21, k].Value.ToString());
                        }
                        item.ItemName = dataGridView1[5, k].Value.ToString();
                        if (dataGridView1[8, k].Value != null && dataGridView1[8, k].Value.ToString() != "")
                        {
                            item.UnitId__IT_UnitId = Convert.ToInt32(dataGridView1[8, k].Value.ToString());
                        }
                        // Unlike the optional columns, columns 16, 19, 23, 31 and 35 are read
                        // without an empty check. Their values are converted directly.
                        item.Desc2__IT_Desc2 = dataGridView1[16, k].Value.ToString();


                        if (dataGridView1[17, k].Value != null && dataGridView1[17, k].Value.ToString() != "")
                        {
                            item.CustRefNo__IT_CustRefNo = dataGridView1[17, k].Value.ToString();
                        }
                        if (dataGridView1[18, k].Value != null && dataGridView1[18, k].Value.ToString() != "")
                        {
                            item.CustRefDate__IT_CustRefDate = Convert.ToDateTime(dataGridView1[18, k].Value.ToString());
                        }
                        item.Desc3__IT_Desc3 = dataGridView1[19, k].Value.ToString();
                        item.Desc4__IT_Desc4 = dataGridView1[23, k].Value.ToString();
                        if (dataGridView1[22, k].Value != null && dataGridView1[22, k].Value.ToString() != "")
                        {
                            item.ExpDate__IT_ExpDate = Convert.ToDateTime(dataGridView1[22, k].Value.ToString());
                        }
                        if (dataGridView1[28, k].Value != null && dataGridView1[28, k].Value.ToString() != "")
                        {
                            item.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, k].Value.ToString());
                        }
                        if (dataGridView1[29, k].Value != null && dataGridView1[29, k].Value.ToString() != "")
                        {
                            item.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, k].Value.ToString());
                        }
                        if (dataGridView1[33, k].Value != null && dataGridView1[33, k].Value.ToString() != "")
                        {
                            item.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, k].Value.ToString());
                        }
                        // Column 31 holds "P" or "M", as written by SetAddItemNew from the
                        // PCS/MTRS choice. With "M", a line of 25.5 metres stocks 25.5. Any other
                        // value stocks the piece count.
                        item.RateType__IT_RateType = dataGridView1[31, k].Value.ToString();
                        if (item.RateType__IT_RateType == "M")
                        {
                            item.StockQty__IT_StockQty = item.Mtrs__IT_Mtrs;

                        }
                        else
                        {
                            item.StockQty__IT_StockQty = item.Pcs__IT_Pcs;

                        }
                        if (dataGridView1[34, k].Value != null && dataGridView1[34, k].Value.ToString() != "")
                        {
                            item.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, k].Value.ToString());
                        }

                        item.Total1__IT_Total1 = Convert.ToDouble(dataGridView1[35, k].Value.ToString());
                        if (dataGridView1[12, k].Value != null && dataGridView1[12, k].Value.ToString() != "")
                        {
                            item.HSNId__IT_HSNId = long.Parse(dataGridView1[12, k].Value.ToString());
                        }

                        if (dataGridView1[40, k].Value != null && dataGridView1[40, k].Value.ToString() != "")
                        {
                            item.Remark4__IT_Remark4 = dataGridView1[40, k].Value.ToString();
                        }
                        if (dataGridView1[41, k].Value != null && dataGridView1[41, k].Value.ToString() != "")
                        {
                            // Column 41 holds the discount percent with "%" and "=" already
                            // stripped by SetAddItemNew. Column 40 keeps the text as typed and
                            // goes to Remark4.
                            item.DiscPer__IT_DisPer = Convert.ToDouble(dataGridView1[41, k].Value.ToString());
                        }
                        if (item.DiscPer__IT_DisPer > 0)
                        {
                            ObjInvoice.DiscPer__IM_DiscPer = item.DiscPer__IT_DisPer;
                        }
                        if (dataGridView1[42, k].Value != null && dataGridView1[42, k].Value.ToString() != "")
                        {
                            item.DisAmt__IT_DisAmt = Convert.ToDouble(dataGridView1[42, k].Value.ToString());
                        }
                        if (dataGridView1[45, k].Value != null && dataGridView1[45, k].Value.ToString() != "")
                        {
                            item.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(dataGridView1[45, k].Value.ToString());
                        }
                        if (dataGridView1[46, k].Value != null && dataGridView1[46, k].Value.ToString() != "")
                        {
                            item.CGSTPer__IT_CGSTPer = Convert.ToDouble(dataGridView1[46, k].Value.ToString());
                        }
                        if (dataGridView1[47, k].Value != null && dataGridView1[47, k].Value.ToString() != "")
                        {
                            item.CGSTAmt__IT_CGSTAmt = Convert.ToDouble(dataGridView1[47, k].Value.ToString());
                        }
                        if (dataGridView1[48, k].Value != null && dataGridView1[48, k].Value.ToString() != "")
                        {
                            item.SGSTPer__IT_SGSTPer = Convert.ToDouble(dataGridView1[48, k].Value.ToString());
                        }
                        if (dataGridView1[49, k].Value != null && dataGridView1[49, k].Value.ToString() != "")
                        {
                            item.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(dataGridView1[49, k].Value.ToString());
                        }
                        if (dataGridView1[50, k].Value != null && dataGridView1[50, k].Value.ToString() != "")
                        {
                            item.IGSTPer__IT_IGSTPer = Convert.ToDouble(dataGridView1[50, k].Value.ToString());
                        }
                        if (dataGridView1[51, k].Value != null && dataGridView1[51, k].Value.ToString() != "")
                        {
                            item.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(dataGridView1[51, k].Value.ToString());
                        }

                        // A line with an IGST percent above 0 takes IGST as its whole GST.
                        // Otherwise CGST and SGST are added: 9% and 9% on a taxable 1000 give a
                        // GSTPer of 18 and a TotalGST of 90 + 90 = 180.
                        if (item.IGSTPer__IT_IGSTPer > 0)
                        {
                            item.GSTPer__IT_GSTPer = item.IGSTPer__IT_IGSTPer;
                            item.TotalGST__IT_TotalGST = item.IGSTAmt__IT_IGSTAmt;
                        }
                        else
                        {
                            item.GSTPer__IT_GSTPer = item.SGSTPer__IT_SGSTPer + item.CGSTPer__IT_CGSTPer;
                            item.TotalGST__IT_TotalGST = item.SGSTAmt__IT_SGSTAmt + item.CGSTAmt__IT_CGSTAmt;
                        }

                        if (dataGridView1[55, k].Value != null && dataGridView1[55, k].Value.ToString() != "")
                        {
                            item.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[55, k].Value.ToString());
                        }

                        ObjInvoice.InvoiceItemDetail.Add(item);
                        TransactionLogString = TransactionLogString + " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // The same handling is used for every failure: message box, then exception log,
                // then rethrow, so btnSave_Click stops before saving a partly filled challan.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                throw;
            }
        }

        /// <summary>
        /// Rebuilds dataGridView1 from the named layout, after clearing both its rows and its
        /// columns, so nothing from an earlier challan or order survives. AllowUserToAddRows is
        /// off, so rows come only from code. A failure here is shown and logged but not rethrown.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();

                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dataGridView1.AllowUserToAddRows = false;

                Weldano.AmiGridView.SetGridViewInvoice_GST("SalesGChallanNew", ref dataGridView1);
                // Row 0 of the layout is hidden. Line rows are inserted from index 1 onward, and
                // SetAddItemNew's insert position starts counting at 1 for this reason.
                dataGridView1.Rows[0].Visible = false;
                // The first cell of the second-to-last row is replaced with a checkbox cell and
                // set to true.
                DataGridViewCheckBoxCell chk = new DataGridViewCheckBoxCell();
                dataGridView1.Rows[dataGridView1.Rows.Count - 2].Cells[0] = chk;
                dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lets only digits (48 to 57) and backspace (8) through, plus one '.' while the box has
        /// none yet. For example, in "12" a '.' is accepted, but in "12.5" a second '.' is
        /// rejected. A minus sign or a letter is always rejected. Setting Handled to true discards
        /// the key.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.') == true)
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != '.')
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
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

		/// <summary>
		/// Resets the form for a new challan. The order selection, header controls, registration
		/// choices, group combo, stored discount and line entry boxes are cleared in that order,
		/// and the invoice number is fetched last.
		/// </summary>
		public void Clear_Controls()
		{
			try
			{
				selectOANo = "";
				SelectedOrderId = 0L;
				AmiTheme.ClearFormControls(this);
				txtPrefix.Text = "C";
				alstcustomerNew.Clear();
				alstAgent.SelId = 0;
				alstAgent.SelText = "";
				txtRemarks.Text = "";
				txtTransport.Text = "";
				// The registration combo is refilled every time with three fixed entries, and
				// "Registered" is selected. Fillgv_AgainOrder may later overwrite the text with
				// the order's stored value.
				cmbRegisterd.Items.Clear();
				cmbRegisterd.Items.Add("Registered");
				cmbRegisterd.Items.Add("UnRegistered");
				cmbRegisterd.Items.Add("Composition");
				cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();
				// The number format is read from the SalesGChallanNew section of the company INI,
				// defaulting to "00000". A format such as "YY/00000" contains Y and sets the flag.
				// The default has no date letter and leaves the flag as it was.
				string text = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGChallanNew", "NumberFormate", "00000");
				if (text.Contains("M") || text.Contains("m") || text.Contains("Y") || text.Contains("y") || text.Contains("D") || text.Contains("d"))
				{
					blnDateWiseNumber = true;
				}
				Fill_ComboItemGrp();
				// Discount must be zeroed before Clear_GridTextBoxes, because that method copies
				// Discount into txtDiscper.
				Discount = 0.0;
				ClosingBal = 0.0;
				CreaditLimit = 0.0;
				Clear_GridTextBoxes();
				Get_InvNo();
			}
			catch (Exception ex)
			{
				LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

        /// <summary>
        /// Does nothing unless an order has been picked (SelectedOrderId above 0). Otherwise it
        /// rebuilds the grid, copies the order's header fields into the form, and writes one "I"
        /// row per order line, starting at row 1 below the hidden row 0.
        /// </summary>
        public void Fillgv_AgainOrder()
        {
            try
            {
                if (SelectedOrderId > 0)
                {
                    AddColumns();
                    IxveRix.Defination.Order objOrder = new IxveRix.Defination.Order();
                    List<IxveRix.Defination.OrderTransaction> lstOrderTrans = new List<IxveRix.Defination.OrderTransaction>();
                    // The order header comes back through the ref parameter, and the list holds
                    // the order's lines. Both feed the form below.
                    lstOrderTrans = ObjOrderDL.Read_PurchaseOrderTransactionNew_FromChallan(SelectedOrderId, ref objOrder);
                    dtpOrderDate.Value = objOrder.OrderDate__IM_OrderDate;
                    alstAgent.SelId = int.Parse(objOrder.AgentId__IM_AgentId.ToString());
                    alstAgent.SelText = objOrder.AgentName.ToString();
                    txtTransport.Text = objOrder.TransportName__IM_Transport.ToString();
                    txtDeliveryAt.Text = objOrder.DeliveryAt__IM_DeliveryAt.ToString();
                    txtRemarks.Text = objOrder.Remarks1__IM_Remarks1;
                    cmbRegisterd.Text = objOrder.Remarks3__IM_Remarks3;
                    txtNote1.Text = objOrder.Note1__IM_Note1.ToString();
                    txtNote2.Text = objOrder.Note2__IM_Note2.ToString();
                    txtAttn.Text = objOrder.Note3__IM_Note3.ToString();
                    txtpymtdays.Text = objOrder.PymtDays__IM_PymtDays.ToString();
                    txtPaymentTerms.Text = objOrder.PaymentRemarks__IM_PaymentRemarks.ToString();
                    txtAONo.Text = objOrder.AONo__IM_AONo;
                    // The AO date is copied only when the order has an AO number, so an order
                    // without one leaves the picker unchanged.
                    if (txtAONo.Text != "")
                    {
                        dtpAODate.Value = objOrder.AODate__IM_AODate;
                    }
                    blnGridChanged = false;
                    for (int i = 0; i < lstOrderTrans.Count; i++)
                    {
                        int intRow = i + 1;
                        dataGridView1.Rows.Insert(intRow, 1);
                        dataGridView1[0, intRow].Value = intRow;
                        // Each row is tagged with the order id (column 20) and the order line's
                        // serial (column 21). Set_DataObject stores these as OrderId and Flag on
                        // the challan line.
                        dataGridView1[20, intRow].Value = SelectedOrderId;
                        dataGridView1[21, intRow].Value = lstOrderTrans[i].SrNo__IT_SrNo.ToString();
                        dataGridView1[3, intRow].Value = lstOrderTrans[i].GrpName;
                        dataGridView1[4, intRow].Value = lstOrderTrans[i].ItemId__IT_ItemId.ToString();
                        dataGridView1[5, intRow].Value = lstOrderTrans[i].ItemName.ToString();
                        dataGridView1[8, intRow].Value = lstOrderTrans[i].UnitId__IT_UnitId.ToString();
                        dataGridView1[10, intRow].Value = "I";
                        dataGridView1[16, intRow].Value = lstOrderTrans[i].Desc2__IT_Desc2;
                        dataGridView1[17, intRow].Value = lstOrderTrans[i].CustRefNo__IT_CustRefNo;
                        dataGridView1[18, intRow].Value = lstOrderTrans[i].CustRefDate__IT_CustRefDate;
                        dataGridView1[19, intRow].Value = lstOrderTrans[i].Desc3__IT_Desc3;
                        dataGridView1[22, intRow].Value = lstOrderTrans[i].ExpDate__IT_ExpDate;
                        dataGridView1[23, intRow].Value = lstOrderTrans[i].Desc4__IT_Desc4;
                        dataGridView1[31, intRow].Value = lstOrderTrans[i].RateType__IT_RateType.ToString();
                        dataGridView1[25, intRow].Value = Convert.ToDouble(lstOrderTrans[i].Pcs__IT_Pcs.ToString());
                        // Column 25 gets the order quantity, 26 the quantity already received and
                        // 27 the pending quantity. The pending figure also goes into 33 and 28, so
                        // the challan defaults to receiving what remains. For example, an order of
                        // 100 with 40 received gives 60 in each of those columns.
                        dataGridView1[26, intRow].Value = Convert.ToDouble(lstOrderTrans[i].RcvdQty.ToString());
                        dataGridView1[27, intRow].Value = Convert.ToDouble(lstOrderTrans[i].PendingQty.ToString());
                        dataGridView1[33, intRow].Value = Convert.ToDouble(lstOrderTrans[i].PendingQty.ToString());
                        dataGridView1[28, intRow].Value = Convert.ToDouble(lstOrderTrans[i].PendingQty.ToString());
                        dataGridView1[29, intRow].Value = Convert.ToDouble(lstOrderTrans[i].Mtrs__IT_Mtrs.ToString());
                        dataGridView1[32, intRow].Value = lstOrderTrans[i].StockQty__IT_StockQty.ToString();
                        dataGridView1[34, intRow].Value = lstOrderTrans[i].Rate__IT_Rate.ToString();
                        dataGridView1[35, intRow].Value = lstOrderTrans[i].Total1__IT_Total1.ToString();
                        dataGridView1[11, intRow].Value = lstOrderTrans[i].HSNCode;
                        dataGridView1[12, intRow].Value = lstOrderTrans[i].HSNId__IT_HSNId;
                        dataGridView1[40, intRow].Value = lstOrderTrans[i].Remark4__IT_Remark4.ToString();
                        dataGridView1[41, intRow].Value = lstOrderTrans[i].DisPer__IT_DisPer.ToString();
                        dataGridView1[42, intRow].Value = lstOrderTrans[i].DisAmt__IT_DisAmt.ToString();
                        dataGridView1[45, intRow].Value = lstOrderTrans[i].TaxablAmt__IT_TaxablAmt.ToString();
                        dataGridView1[46, intRow].Value = lstOrderTrans[i].CGSTPer__IT_CGSTPer.ToString();
                        dataGridView1[47, intRow].Value = lstOrderTrans[i].CGSTAmt__IT_CGSTAmt.ToString();
                        dataGridView1[48, intRow].Value = lstOrderTrans[i].SGSTPer__IT_SGSTPer.ToString();
                        dataGridView1[49, intRow].Value = lstOrderTrans[i].SGSTAmt__IT_SGSTAmt.ToString();
                        dataGridView1[50, intRow].Value = lstOrderTrans[i].IGSTPer__IT_IGSTPer.ToString();
                        dataGridView1[51, intRow].Value = lstOrderTrans[i].IGSTAmt__IT_IGSTAmt.ToString();
                        dataGridView1[52, intRow].Value = lstOrderTrans[i].TotalGST__IT_TotalGST.ToString();
                        dataGridView1[55, intRow].Value = lstOrderTrans[i].SubTotal__IT_SubTotal.ToString();
                    }
                    blnGridChanged = false;
                    // After all rows are written, the grid is recomputed once with the current
                    // registration type and reverse-charge setting. The last row's columns 28 and
                    // 55 are then copied into txtP and txtTotal.
                    Weldano.AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");
                    int intRcount = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, intRcount - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[55, intRcount - 1].Value.ToString();
                    blnGridChanged = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the group combo from the item groups. A "--ALL--" entry with id 0 is always added
        /// first, so each group sits one position after its list index.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ABM6_Item.ItemGroup> ObjItemCol = new List<ABM6_Item.ItemGroup>();
                ObjItemCol = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                cmbGroup.Items.Add(new Weldano.AmisysItem("--ALL--", 0));
                if (ObjItemCol.Count > 0)
                {
                    for (int i = 0; i < ObjItemCol.Count; i++)
                    {
                        cmbGroup.Items.Add(new Weldano.AmisysItem(ObjItemCol[i].Name__IM_ItemName.ToString(), ObjItemCol[i].Id__IM_ItemId));
                        if (ObjItemCol[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            // i + 1 skips the "--ALL--" entry at position 0. For example, the
                            // group at list index 2 is combo item 3.
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }
                    }
                    cmbGroup.Text = cmbGroup.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Empties the line entry boxes and resets the pickers. IntRow is set to -1, so no grid row
        /// counts as being edited. The discount box gets Discount, and the PCS/MTRS and unit combos
        /// are refilled with their first entry selected.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                IntRow = -1;
                txtPcs.Text = "";
                alstItem.Clear();
                txtRate.Text = "";
                txtpartyname.Text = "";
                txtDeliveryschedule.Text = "";
                txtPartNo.Text = "";
                txtCustPONoT.Text = "";
                txtMtrs.Text = "";
                txtDiscper.Text = Discount.ToString();

                txtcgstper.Text = "";
                txtsgstper.Text = "";
                txtIgstPer.Text = "";

                txtCustPONoT.Text = "";
                dtpCustPOdateT.Value = DateTime.Now;

                dateTimePicker1.Value = DateTime.Now;

                alstHSNCode.SelId = 0;
                alstHSNCode.SelText = "";

                // PCS is selected by default, so SetAddItemNew checks the piece count unless the
                // user switches to MTRS.
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");
                cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();


                Fill_ComboUnit();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Each unit is stored as an AmisysItem with the unit text and its id. SetAddItemNew casts
        /// SelectedItem back to AmisysItem and writes the id to column 8 and the text to column 9.
        /// With no units, the combo stays empty.
        /// </summary>
        public void Fill_ComboUnit()
        {
            try
            {
                List<ABM6_Item.UnitMaster> ObjUnitCol = new List<ABM6_Item.UnitMaster>();
                ObjUnitCol = Program.ObjUnitMasterDL.ReadAll();
                cmbUnit.Items.Clear();
                if (ObjUnitCol.Count > 0)
                {
                    for (int i = 0; i < ObjUnitCol.Count; i++)
                    {
                        cmbUnit.Items.Add(new Weldano.AmisysItem(ObjUnitCol[i].Unit__UM_Unit.ToString(), ObjUnitCol[i].UnitID__UM_Id));
                    }
                    cmbUnit.Text = cmbUnit.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Validates the entry boxes and writes them as one "I" row. It inserts a new row when Flag
        /// is "N", and otherwise overwrites row IntRow. Then it recomputes the grid, refreshes txtP
        /// and txtTotal from the last row, and clears the entry boxes. An empty item stops the add.
        /// A zero or empty quantity or rate, or a duplicate item, each ask Yes/No and stop on No.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                if (alstItem.SelId == 0)
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstItem.Focus();
                    return;
                }

                if (cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS")
                {
                    if (txtMtrs.Text == "" || Convert.ToDouble(txtMtrs.Text.ToString()) <= 0)
                    {
                        DialogResult drmsg = MessageBox.Show("Do You want to allow Zero Value In Mtrs ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (drmsg == DialogResult.No)
                        {
                            txtMtrs.Focus();
                            return;
                        }
                    }

                }
                else
                {
                    if (txtPcs.Text == "" || Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                    {
                        DialogResult drmsg = MessageBox.Show("Do You want to allow Zero Value In PCS ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (drmsg == DialogResult.No)
                        {
                            txtPcs.Focus();
                            return;
                        }
                    }
                }

                if (txtRate.Text == "" || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult drmsg = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (drmsg == DialogResult.No)
                    {
                        txtRate.Focus();
                        return;
                    }
                }
                int intInsertrow = 1;
                string Status = "";


                // The duplicate check compares the selected item id with column 4 of the scanned
                // "I" rows. It skips row IntRow, so a row being edited does not count as its own
                // duplicate.
                int intRcount = dataGridView1.Rows.Count;
                for (int i = 0; i < intRcount - 34; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I" && i != IntRow)
                    {
                        if (dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString())
                        {
                            Status = "T";
                        }
                    }
                }
                if (Status.ToString() == "T")
                {
                    DialogResult drmsg = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (drmsg == DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
                    }
                }
                blnGridChanged = false;
                if (Flag == "N")
                {
                    // The insert position is one past the hidden row 0 plus one for each existing
                    // "I" row. With three item rows, the new row goes in at index 4, directly
                    // after them.
                    for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                    {
                        if (dataGridView1[10, i].Value.ToString() == "I")
                        {
                            intInsertrow += 1;
                        }
                    }
                    dataGridView1.Rows.Insert(intInsertrow, 1);
                }
                else
                {
                    // In edit mode, the row the user picked (IntRow) is overwritten in place
                    // instead of inserting a new one.
                    intInsertrow = IntRow;
                }
                dataGridView1[0, intInsertrow].Value = intInsertrow;
                // A new line id of 0 is written even when overwriting a row. Set_DataObject copies
                // this column into Id in Edit mode.
                dataGridView1[1, intInsertrow].Value = 0;

                dataGridView1[2, intInsertrow].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, intInsertrow].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, intInsertrow].Value = alstItem.SelId;
                dataGridView1[5, intInsertrow].Value = alstItem.SelText;
                // Column 8 takes the unit id and column 9 its text, both from the AmisysItem in
                // cmbUnit.
                dataGridView1[8, intInsertrow].Value = ((Weldano.AmisysItem)cmbUnit.SelectedItem).Value.ToString();
                dataGridView1[9, intInsertrow].Value = ((Weldano.AmisysItem)cmbUnit.SelectedItem).Text.ToString();
                dataGridView1[10, intInsertrow].Value = "I";
                //-----------------
                dataGridView1[16, intInsertrow].Value = txtpartyname.Text.ToString();
                dataGridView1[17, intInsertrow].Value = txtCustPONoT.Text.ToString();
                dataGridView1[18, intInsertrow].Value = dtpCustPOdateT.Value;
                dataGridView1[19, intInsertrow].Value = txtDeliveryschedule.Text.ToString();
                dataGridView1[22, intInsertrow].Value = dateTimePicker1.Value;
                dataGridView1[23, intInsertrow].Value = txtPartNo.Text.ToString();

                dataGridView1[28, intInsertrow].Value = txtPcs.Text.ToString();
                dataGridView1[29, intInsertrow].Value = txtMtrs.Text.ToString();
                // "P" or "M" in column 31 decides later whether the stock quantity is taken from
                // pieces or from metres.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, intInsertrow].Value = "P";
                }
                else
                {
                    dataGridView1[31, intInsertrow].Value = "M";
                }
                // Column 33 takes the piece text even when the line is measured in metres.
                dataGridView1[33, intInsertrow].Value = txtPcs.Text.ToString();

                dataGridView1[34, intInsertrow].Value = txtRate.Text;
                dataGridView1[35, intInsertrow].Value = txtTotal1.Text.ToString();
                dataGridView1[11, intInsertrow].Value = alstHSNCode.SelText;
                dataGridView1[12, intInsertrow].Value = alstHSNCode.SelId;

                //New Tax Column......

                string strDisc = txtDiscper.Text.ToString();
                dataGridView1[40, intInsertrow].Value = strDisc.ToString();
                // Column 40 keeps the discount text as typed. Column 41 gets it with "%" and "="
                // removed and trimmed, so "10 %" becomes "10" and Set_DataObject can convert it to
                // a number.
                strDisc = strDisc.Replace("%", string.Empty);
                strDisc = strDisc.Replace("=", string.Empty);
                dataGridView1[41, intInsertrow].Value = strDisc.Trim();

                dataGridView1[42, intInsertrow].Value = txtDiscAmt.Text.ToString();

                dataGridView1[45, intInsertrow].Value = txtTaxableAmt.Text.ToString();
                dataGridView1[46, intInsertrow].Value = txtcgstper.Text.ToString();
                dataGridView1[47, intInsertrow].Value = txtcgstAmt.Text.ToString();
                dataGridView1[48, intInsertrow].Value = txtsgstper.Text.ToString();

                dataGridView1[49, intInsertrow].Value = txtsgstAmt.Text.ToString();
                dataGridView1[50, intInsertrow].Value = txtIgstPer.Text.ToString();
                dataGridView1[51, intInsertrow].Value = txtigstAmt.Text.ToString();
                dataGridView1[52, intInsertrow].Value = txtTotalGST.Text.ToString();

                dataGridView1[55, intInsertrow].Value = txtNetAmt.Text.ToString();
                //----------------
                dataGridView1.CurrentCell = dataGridView1[0, intInsertrow];

                Weldano.AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");

                blnGridChanged = true;
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString();
                // Flag returns to "N" and the button caption returns to "&Add", so the next add
                // inserts a new row again.
                Flag = "N";
                btnAdd.Text = "&Add";
                this.Clear_GridTextBoxes();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Adds the line, then moves focus according to the AddItemFocus setting in the Invoice
        /// section of the company INI. "Item" focuses the item picker, "Barcode" leaves focus where
        /// it is, and any other value, including the default "Group", focuses the group combo.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                SetAddItemNew();
                string strSelection;
                strSelection = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "AddItemFocus", "Group");
                if (strSelection == "Item")
                {
                    alstItem.Focus();
                }
                else if (strSelection == "Barcode")
                {
                    ;
                }
                else
                {
                    cmbGroup.Focus();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
