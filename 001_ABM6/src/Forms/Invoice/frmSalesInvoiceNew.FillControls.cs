/*
 * Loads a saved sales invoice back into this form for viewing or editing, using the invoice data
 * layer for the header and lines and the item data layer for each line's group.
 * Fill_ControlsWithDataForDirectInvoice handles a direct invoice in one pass: header fields, combo
 * selections, then grid rows, then charges and totals. Fill_ControlsWithData fills only the header
 * and totals of a regular invoice, while FillGV builds that invoice's grid rows and runs the grid
 * calculation. All three write shared form fields such as InvoiceId, ObjInvoice, EDITOrderId,
 * InvType, InvNo and InvSuffix. FillGV copies the customer list's current SelId into every row, so
 * the customer should be selected before it runs. Each method catches its own exceptions, so a
 * failure leaves the controls partly filled.
 */
namespace ABM_6.Forms.Invoice
{
    using System;
    using System.Windows.Forms;
    using ObbeNix;
    using Weldano;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;
    using ExpandableGridView;
    using MySql.Data.MySqlClient;
    using System.Drawing.Printing;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using ABM6_Item;
    using ABM6_Reference;
    using LorraTor;
    using System.Reflection;
    using ABM6_Item.Defination;
    using Microsoft.Office.Interop.Excel;
    using ABM6_Voucher;

    public partial class frmSalesInvoiceNew : Form
    {
        #region DirectBallaggeeEdit
        /// <summary>
        /// Locks the OA and order-number controls and sets DirectFlag to "T" before reading
        /// anything, so these stay set even if the read below throws.
        /// </summary>
        public void Fill_ControlsWithDataForDirectInvoice(Int64 Id)
        {
            try
            {
                InvoiceId = Id;
                this.cmbOANo.Enabled = false;
                this.txtorderno.Enabled = false;
                DirectFlag = "T";

                // ObjInvoice is replaced here and stays the shared header object that later steps
                // and other form methods read.
                ObjInvoice = Program.ObjInvoiceDL.Read_DirectInvoice_ForLornelio(Id);
                
                // A trailing comma is added to the stored challan id text before it is kept in
                // DirectInvoicechallanid.
                DirectInvoicechallanid = ObjInvoice.ChallanId__IM_ChallanIds + ",";

                custrefno = ObjInvoice.CustRefNo__IM_CustRefNo.ToString();

                // EDITOrderId changes only for a non-zero order id; otherwise it keeps whatever
                // value it already had, and that value is still passed to the transaction read
                // further down.
                if (ObjInvoice.OrderId__IM_OrderId != 0)
                {
                    EDITOrderId = long.Parse(ObjInvoice.OrderId__IM_OrderId.ToString());
                }
                // The customer is set only when a name came back; otherwise the list keeps its
                // previous selection, and that SelId is what the grid rows receive.
                if (ObjInvoice.CustName != null)
                {
                    this.alstCustomer.SelText = ObjInvoice.CustName.ToString();
                    this.alstCustomer.SelId = Convert.ToInt32(ObjInvoice.CustomerId__IM_CustId.ToString());
                }
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport;
                txtDeliveryAt.Text = ObjInvoice.To__IM_To;
                txtremarks.Text = ObjInvoice.Remarks1__IM_Remarks1;

                txtLRno.Text = ObjInvoice.LRNo__IM_LRNo;

                if (ObjInvoice.PymtDays__IM_PymtDays != 0)
                {
                    txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                }
                else
                {
                    txtpymtdays.Text = "0";
                }
                // Each date goes through ToString and back through Convert.ToDateTime, both using
                // the current culture, so the value comes back as a DateTime again.
                dtpInvoiceDate.Value = Convert.ToDateTime(ObjInvoice.Date__IM_Date.ToString());
                // The order date is skipped when it equals DateTime.MinValue, so the picker keeps
                // its previous value; the challan and LR dates below are assigned without this
                // check.
                if (ObjInvoice.OrderDate__IM_OrderDate != DateTime.MinValue)
                {
                    dtporderdate.Value = Convert.ToDateTime(ObjInvoice.OrderDate__IM_OrderDate.ToString());
                }
                dtpChallanDate.Value = Convert.ToDateTime(ObjInvoice.ChallanDate__IM_ChallanDate.ToString());
                EditChallanDate = Convert.ToDateTime(ObjInvoice.ChallanDate__IM_ChallanDate.ToString());
                dtpLRDate.Value = Convert.ToDateTime(ObjInvoice.LRDate__IM_LRDate.ToString());

                // Finds the OA combo entry whose AmisysItem.Value equals the stored order id and
                // shows it; if none matches, the combo text is left as it was.
                if (ObjInvoice.OrderId__IM_OrderId != 0)
                {
                    for (int i = 0; i < cmbOANo.Items.Count; i++)
                    {
                        AmisysItem Obj = new AmisysItem();
                        Obj = (AmisysItem)cmbOANo.Items[i];
                        if (ObjInvoice.OrderId__IM_OrderId == Obj.Value)
                        {
                            cmbOANo.Text = cmbOANo.Items[i].ToString();
                            break;
                        }
                    }
                }
                else
                {
                    // With no order, every OA entry is dropped and a single "----" entry with
                    // value 0 is shown, so the combo offers nothing else afterwards.
                    this.cmbOANo.Items.Clear();
                    this.cmbOANo.Items.Add(new AmisysItem("----", 0));
                    cmbOANo.Text = this.cmbOANo.Items[0].ToString();
                }

                // The same linear search is done for tax type, invoice type, sales account and the
                // three tax accounts: the first item whose Value equals the stored id is shown,
                // and an id with no match leaves that combo's text unchanged.
                for (int i = 0; i < cmbtaxtype.Items.Count; i++)
                {
                    AmisysItem Obj = new AmisysItem();
                    Obj = (AmisysItem)cmbtaxtype.Items[i];
                    if (ObjInvoice.TaxTypeId__IM_TaxTypeId == Obj.Value)
                    {
                        cmbtaxtype.Text = cmbtaxtype.Items[i].ToString();
                        break;
                    }
                }
                for (int i = 0; i < cmbInvType.Items.Count; i++)
                {
                    AmisysItem Obj = new AmisysItem();
                    Obj = (AmisysItem)cmbInvType.Items[i];
                    if (ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId == Obj.Value)
                    {
                        cmbInvType.Text = cmbInvType.Items[i].ToString();
                        break;
                    }
                }
                for (int i = 0; i < cmbSales.Items.Count; i++)
                {
                    AmisysItem Obj = new AmisysItem();
                    Obj = (AmisysItem)cmbSales.Items[i];
                    if (ObjInvoice.SalesAccId__IM_SalesAccId == Obj.Value)
                    {
                        cmbSales.Text = cmbSales.Items[i].ToString();
                        break;
                    }
                }
                for (int i = 0; i < cmbTax1.Items.Count; i++)
                {
                    AmisysItem Obj = new AmisysItem();
                    Obj = (AmisysItem)cmbTax1.Items[i];
                    if (ObjInvoice.Tax1AccId__IM_Tax1AccId == Obj.Value)
                    {
                        cmbTax1.Text = cmbTax1.Items[i].ToString();
                        break;
                    }
                }
                for (int i = 0; i < cmbTax2.Items.Count; i++)
                {
                    AmisysItem Obj = new AmisysItem();
                    Obj = (AmisysItem)cmbTax2.Items[i];
                    if (ObjInvoice.Tax2AccId__IM_Tax2AccId == Obj.Value)
                    {
                        cmbTax2.Text = cmbTax2.Items[i].ToString();
                        break;
                    }
                }
                for (int i = 0; i < cmbTax3.Items.Count; i++)
                {
                    AmisysItem Obj = new AmisysItem();
                    Obj = (AmisysItem)cmbTax3.Items[i];
                    if (ObjInvoice.Tax3AccId__IM_Tax3AccId == Obj.Value)
                    {
                        cmbTax3.Text = cmbTax3.Items[i].ToString();
                        break;
                    }
                }

                // Only the exact string "Cash" selects Cash Sale; any other value, including null
                // or a different case, gives Credit Sale.
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbcash.Text = "Cash Sale";
                }
                else
                {
                    cmbcash.Text = "Credit Sale";
                }

                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                // The order number is copied only when non-empty, so an empty value leaves the
                // text box as it was.
                if (ObjInvoice.OrderNo__IM_OrderNo != null && ObjInvoice.OrderNo__IM_OrderNo != "")
                {
                    txtorderno.Text = ObjInvoice.OrderNo__IM_OrderNo.ToString();
                }
                txtchallanno.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                // InvType, InvNo and InvSuffix are taken from the text boxes just filled; a
                // non-numeric invoice number makes int.Parse throw and sends control to the catch
                // block.
                InvType = txtPrefix.Text;
                InvNo = int.Parse(txtInvNo.Text);
                InvSuffix = txtSuffix.Text;



                if (ObjInvoice.PymtDays__IM_PymtDays != 0)
                {
                    txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                }
                else
                {
                    txtpymtdays.Text = "0";
                }
                ItemGroup ObjItmGrp = new ItemGroup();
                ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                List<ABM6_Invoice.Defination.InvoiceTransaction> lstItmTrans = new List<ABM6_Invoice.Defination.InvoiceTransaction>();
                // Lines are read by EDITOrderId and the invoice id together, so an order id left
                // over from an earlier load affects which lines come back.
                lstItmTrans = Program.ObjInvoiceDL.Read_GatePassTransactionForDirectInvoiceBallageeEdit(EDITOrderId, Convert.ToInt64(Id));

                // Rows are inserted from index 1 on, so row i+1 holds list item i and row 0 is
                // left above the data. For three lines, rows 1 to 3 get serial numbers 1 to 3 in
                // column 0.
                for (int i = 0; i < lstItmTrans.Count; i++)
                {
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = (i + 1);
                    dataGridView1[1, i + 1].Value = this.alstCustomer.SelId;

                    int itmId = Convert.ToInt32(lstItmTrans[i].ItemId__IT_ItemId.ToString());
                    // Each line costs one ReadItem call, made only to get the item's group number
                    // and group name for columns 2 and 3.
                    ObjItem = Program.ObjItemDL.ReadItem(itmId);

                    int ItmGrpId = Convert.ToInt32(ObjItem.GroupNo__IM_GrpNo.ToString());

                    dataGridView1[2, i + 1].Value = ItmGrpId;
                    dataGridView1[3, i + 1].Value = ObjItem.GroupName;

                    dataGridView1[4, i + 1].Value = lstItmTrans[i].ItemId__IT_ItemId;
                    dataGridView1[5, i + 1].Value = lstItmTrans[i].ItemName;
                    dataGridView1[6, i + 1].Value = lstItmTrans[i].SrNo__IT_SrNo;
                    // In this direct layout column 8 takes the line's challan id, columns 17 to 20
                    // take pieces, metres, MRP and invoice quantity, and column 28 takes PTR;
                    // FillGV maps these columns differently.
                    dataGridView1[8, i + 1].Value = lstItmTrans[i].ChallanId__IT_ChallanId;
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[16, i + 1].Value = lstItmTrans[i].Remark1__IT_Remark1;
                    dataGridView1[17, i + 1].Value = lstItmTrans[i].Pcs__IT_Pcs;
                    dataGridView1[18, i + 1].Value = lstItmTrans[i].Mtrs__IT_Mtrs;
                    dataGridView1[19, i + 1].Value = lstItmTrans[i].MRP__IT_MRP;
                    dataGridView1[20, i + 1].Value = lstItmTrans[i].InvQty__IT_InvQty;

                    Double Qty1 = 0;
                    Double Qty2 = 0;
                    if (dataGridView1[17, i + 1].Value != null && dataGridView1[17, i + 1].Value.ToString() != "")
                    {
                        Qty1 = Convert.ToDouble(dataGridView1[17, i + 1].Value.ToString());
                    }
                    if (dataGridView1[18, i + 1].Value != null && dataGridView1[18, i + 1].Value.ToString() != "")
                    {
                        Qty2 = Convert.ToDouble(dataGridView1[18, i + 1].Value.ToString());
                    }
                    dataGridView1[28, i + 1].Value = lstItmTrans[i].PTR__IT_PTR;

                    dataGridView1[29, i + 1].Value = lstItmTrans[i].Extra2__IT_Extra2;
                    dataGridView1[30, i + 1].Value = lstItmTrans[i].Flag__IT_Flag;
                    dataGridView1[31, i + 1].Value = "P";
                    dataGridView1[34, i + 1].Value = lstItmTrans[i].Rate__IT_Rate;


                    // Column 36 is true only when Extra1 is exactly "T"; null, empty or any other
                    // value gives false.
                    if (lstItmTrans[i].Extra1__IT_Extra1 != null && lstItmTrans[i].Extra1__IT_Extra1.ToString() != "")
                    {
                        if (lstItmTrans[i].Extra1__IT_Extra1 == "T")
                        {
                            dataGridView1[36, i + 1].Value = true;
                        }
                        else
                        {
                            dataGridView1[36, i + 1].Value = false;
                        }
                    }
                    else
                    {
                        dataGridView1[36, i + 1].Value = false;
                    }
                }
                
                // After the charges and totals are set, txtP and txtTotal are read from the last
                // grid row. Rows already below index 1 stay after the inserted lines, so that last
                // row is either the final line or an older row pushed down; a null cell there
                // makes ToString throw into the catch.
                FillSetChargesAndTotalNew();
                int RowCount = dataGridView1.Rows.Count;
                txtP.Text = dataGridView1[28, RowCount - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, RowCount - 1].Value.ToString();
            }
            catch (System.Exception Ex)
            {
                // The message has the form "Err ~ form name ~ method name() : message Source :
                // source", is shown to the user, then logged. Nothing is rethrown, so the caller
                // cannot tell the load failed.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// Unlike the direct path, this method leaves the grid alone and sets the displayed total
        /// from the stored bill amount instead of from a grid row.
        /// </summary>
        public void Fill_ControlsWithData(Int64 Id)
        {
            try
            {
                InvoiceId = Id;
                ObjInvoice = Program.ObjInvoiceDL.Read_Invoice_ZALDANO(Id);
                

                // The challan id text must hold exactly one Int64 here; a list or other text makes
                // Int64.Parse throw. When it is null or empty, Challanid and EDITGpId keep their
                // earlier values.
                if (ObjInvoice.ChallanId__IM_ChallanIds != null && ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "")
                {
                    Challanid = Int64.Parse(ObjInvoice.ChallanId__IM_ChallanIds.ToString());
                    EDITGpId = Challanid;
                }
                // A linked order also disables the customer list, so the customer cannot be
                // changed on an invoice that came from an order.
                if (ObjInvoice.OrderId__IM_OrderId != 0)
                {
                    EDITOrderId = long.Parse(ObjInvoice.OrderId__IM_OrderId.ToString());
                    this.alstCustomer.Enabled = false;
                }
                if (ObjInvoice.CustName != null)
                {
                    this.alstCustomer.SelText = ObjInvoice.CustName.ToString();
                    this.alstCustomer.SelId = Convert.ToInt32(ObjInvoice.CustomerId__IM_CustId.ToString());
                }
                // The agent is set without a null check, so a missing agent name makes ToString
                // throw and ends the load in the catch block.
                this.alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                this.alstAgent.SelText = ObjInvoice.AgentName.ToString();

                // Transport and delivery place are read through ToString, so a null value in
                // either also throws.
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtremarks.Text = ObjInvoice.Remarks1__IM_Remarks1;

                this.alstHaste.SelId = ObjInvoice.HasteId__IM_HasteId;
                this.alstHaste.SelText = ObjInvoice.HasteName;

                txtLRno.Text = ObjInvoice.LRNo__IM_LRNo;

                dtpInvoiceDate.Value = Convert.ToDateTime(ObjInvoice.Date__IM_Date.ToString());

                if (ObjInvoice.OrderDate__IM_OrderDate != null)
                {
                    if (ObjInvoice.OrderDate__IM_OrderDate.ToString() != "")
                    {
                        // This skips an unset DateTime, so the default date is never passed on
                        // to the picker.
                        if (ObjInvoice.OrderDate__IM_OrderDate != DateTime.MinValue)
                        {
                            dtporderdate.Value = Convert.ToDateTime(ObjInvoice.OrderDate__IM_OrderDate.ToString());
                        }
                    }
                }
                // The challan date goes to the picker and, in the next block, to EditChallanDate
                // only when it is not DateTime.MinValue; otherwise both keep their earlier values.
                if (ObjInvoice.ChallanDate__IM_ChallanDate != null)
                {
                    if (ObjInvoice.ChallanDate__IM_ChallanDate.ToString() != "")
                    {
                        if (ObjInvoice.ChallanDate__IM_ChallanDate != DateTime.MinValue)
                        {
                            dtpChallanDate.Value = Convert.ToDateTime(ObjInvoice.ChallanDate__IM_ChallanDate.ToString());
                        }
                    }
                }
                if (ObjInvoice.ChallanDate__IM_ChallanDate != null)
                {
                    if (ObjInvoice.ChallanDate__IM_ChallanDate.ToString() != "")
                    {
                        if (ObjInvoice.ChallanDate__IM_ChallanDate != DateTime.MinValue)
                        {
                            EditChallanDate = Convert.ToDateTime(ObjInvoice.ChallanDate__IM_ChallanDate.ToString());
                        }
                    }
                }
                // The LR date follows the same rule, so an unset LR date leaves the picker showing
                // its previous date.
                if (ObjInvoice.LRDate__IM_LRDate != null)
                {
                    if (ObjInvoice.LRDate__IM_LRDate.ToString() != "")
                    {
                        if (ObjInvoice.LRDate__IM_LRDate != DateTime.MinValue)
                        {
                            dtpLRDate.Value = Convert.ToDateTime(ObjInvoice.LRDate__IM_LRDate.ToString());
                        }
                    }
                }
                // EditFlag becomes "T" only when the order id matches an OA combo entry; an
                // unmatched or zero order id leaves both EditFlag and the combo text unchanged,
                // and no "----" placeholder is added here.
                if (ObjInvoice.OrderId__IM_OrderId != 0)
                {
                    for (int i = 0; i < cmbOANo.Items.Count; i++)
                    {
                        AmisysItem Obj = new AmisysItem();
                        Obj = (AmisysItem)cmbOANo.Items[i];
                        if (ObjInvoice.OrderId__IM_OrderId == Obj.Value)
                        {
                            EditFlag = "T";
                            cmbOANo.Text = cmbOANo.Items[i].ToString();
                            break;
                        }
                    }
                }

                for (int i = 0; i < cmbtaxtype.Items.Count; i++)
                {
                    AmisysItem Obj = new AmisysItem();
                    Obj = (AmisysItem)cmbtaxtype.Items[i];
                    if (ObjInvoice.TaxTypeId__IM_TaxTypeId == Obj.Value)
                    {
                        cmbtaxtype.Text = cmbtaxtype.Items[i].ToString();
                        break;
                    }
                }
                for (int i = 0; i < cmbInvType.Items.Count; i++)
                {
                    AmisysItem Obj = new AmisysItem();
                    Obj = (AmisysItem)cmbInvType.Items[i];
                    if (ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId == Obj.Value)
                    {
                        cmbInvType.Text = cmbInvType.Items[i].ToString();
                        break;
                    }
                }
                for (int i = 0; i < cmbSales.Items.Count; i++)
                {
                    AmisysItem Obj = new AmisysItem();
                    Obj = (AmisysItem)cmbSales.Items[i];
                    if (ObjInvoice.SalesAccId__IM_SalesAccId == Obj.Value)
                    {
                        cmbSales.Text = cmbSales.Items[i].ToString();
                        break;
                    }
                }
                for (int i = 0; i < cmbTax1.Items.Count; i++)
                {
                    AmisysItem Obj = new AmisysItem();
                    Obj = (AmisysItem)cmbTax1.Items[i];
                    if (ObjInvoice.Tax1AccId__IM_Tax1AccId == Obj.Value)
                    {
                        cmbTax1.Text = cmbTax1.Items[i].ToString();
                        break;
                    }
                }
                for (int i = 0; i < cmbTax2.Items.Count; i++)
                {
                    AmisysItem Obj = new AmisysItem();
                    Obj = (AmisysItem)cmbTax2.Items[i];
                    if (ObjInvoice.Tax2AccId__IM_Tax2AccId == Obj.Value)
                    {
                        cmbTax2.Text = cmbTax2.Items[i].ToString();
                        break;
                    }
                }
                for (int i = 0; i < cmbTax3.Items.Count; i++)
                {
                    AmisysItem Obj = new AmisysItem();
                    Obj = (AmisysItem)cmbTax3.Items[i];
                    if (ObjInvoice.Tax3AccId__IM_Tax3AccId == Obj.Value)
                    {
                        cmbTax3.Text = cmbTax3.Items[i].ToString();
                        break;
                    }
                }
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbcash.Text = "Cash Sale";
                }
                else
                {
                    cmbcash.Text = "Credit Sale";
                }

                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                if (ObjInvoice.OrderNo__IM_OrderNo != null && ObjInvoice.OrderNo__IM_OrderNo != "")
                {
                    txtorderno.Text = ObjInvoice.OrderNo__IM_OrderNo.ToString();
                }
                // Challan number and EditChallanNO are set together, and only for a non-empty
                // value.
                if (ObjInvoice.ChallanNo__IM_ChallanNo != null && ObjInvoice.ChallanNo__IM_ChallanNo != "")
                {
                    txtchallanno.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                    EditChallanNO = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                }
                InvType = txtPrefix.Text;
                InvNo = int.Parse(txtInvNo.Text);
                InvSuffix = txtSuffix.Text;

                // Bale number and bale count go through ToString, so null values throw; transport
                // is assigned again here from the raw field.
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                txtNoOfBales.Text = ObjInvoice.NoOFBale__IM_NoOfBale.ToString();
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport;

                if (ObjInvoice.PymtDays__IM_PymtDays != 0)
                {
                    txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                }
                else
                {
                    txtpymtdays.Text = "0";
                }

                FillSetChargesAndTotalNew();

                // The received amount and its label are made visible only for an amount above
                // zero; with zero or less their visibility is left as it was.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                    lblRcvd.Visible = true;
                }
                // Assigned last, so any value written to txtTotal earlier, including by
                // FillSetChargesAndTotalNew, is replaced by the stored bill amount.
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (System.Exception Ex)
            {
                // The error is shown and logged in the same format as the direct path, and the
                // controls filled before the failing line keep their values.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Builds grid rows for a regular invoice from its transactions and recalculates the grid,
        /// keeping blnGridChanged false the whole time.
        /// </summary>
        public void FillGV(Int64 Id)
        {
            try
            {
                int ItmId = 0;
                int ItmGrpId = 0;                
                // blnGridChanged is cleared before AddColumns and cleared again after it, and set
                // true only once the calculation is done; if anything throws, it stays false.
                blnGridChanged = false;
                ABM6_Invoice.Defination.Invoice ObjInv = new ABM6_Invoice.Defination.Invoice();
                List<ABM6_Invoice.Defination.InvoiceTransaction> lstItmTrans = new List<ABM6_Invoice.Defination.InvoiceTransaction>();
                
                ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                // Lines are read by invoice id alone, unlike the direct path, which also passes
                // the order id.
                lstItmTrans = Program.ObjInvoiceDL.Read_InvoiceTransactionForBallageeEdit(Id);
                AddColumns();
                blnGridChanged = false;
                for (int i = 0; i < lstItmTrans.Count; i++)
                {
                    // Insertion starts at index 1, as in the direct path, so grid row i+1 holds
                    // list item i and column 0 gets the 1-based serial.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = (i + 1);
                    // Every row gets the customer list's current SelId, so a customer chosen
                    // before this call ends up in column 1.
                    dataGridView1[1, i + 1].Value = this.alstCustomer.SelId;

                    ItmId = Convert.ToInt32(lstItmTrans[i].ItemId__IT_ItemId.ToString());
                    ObjItem = Program.ObjItemDL.ReadItem(ItmId);

                    ItmGrpId = Convert.ToInt32(ObjItem.GroupNo__IM_GrpNo.ToString());

                    dataGridView1[2, i + 1].Value = ItmGrpId;
                    dataGridView1[3, i + 1].Value = ObjItem.GroupName;

                    dataGridView1[4, i + 1].Value = lstItmTrans[i].ItemId__IT_ItemId;
                    dataGridView1[5, i + 1].Value = lstItmTrans[i].ItemName;
                    dataGridView1[6, i + 1].Value = lstItmTrans[i].SrNo__IT_SrNo;
                    // In this layout column 9 takes Extra4 and column 16 takes Desc3, columns 17
                    // to 20 are set to 0, column 28 takes pieces and column 31 takes the stored
                    // rate type instead of a fixed "P".
                    dataGridView1[9, i + 1].Value = lstItmTrans[i].Extra4__IT_Extra4;
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[16, i + 1].Value = lstItmTrans[i].Desc3__IT_Desc3;
                    dataGridView1[17, i + 1].Value = 0;
                    dataGridView1[18, i + 1].Value = 0;
                    dataGridView1[19, i + 1].Value = 0;
                    dataGridView1[20, i + 1].Value = 0;
                    dataGridView1[28, i + 1].Value = lstItmTrans[i].Pcs__IT_Pcs;

                    dataGridView1[29, i + 1].Value = lstItmTrans[i].Extra2__IT_Extra2;
                    dataGridView1[30, i + 1].Value = lstItmTrans[i].Flag__IT_Flag;
                    dataGridView1[31, i + 1].Value = lstItmTrans[i].RateType__IT_RateType;
                    dataGridView1[34, i + 1].Value = lstItmTrans[i].Rate__IT_Rate;

                    // Column 36 is true only for an Extra1 of exactly "T"; null, empty or any
                    // other value gives false.
                    if (lstItmTrans[i].Extra1__IT_Extra1 != null && lstItmTrans[i].Extra1__IT_Extra1.ToString() != "")
                    {
                        if (lstItmTrans[i].Extra1__IT_Extra1 == "T")
                        {
                            dataGridView1[36, i + 1].Value = true;
                        }
                        else
                        {
                            dataGridView1[36, i + 1].Value = false;
                        }
                    }
                    else
                    {
                        dataGridView1[36, i + 1].Value = false;
                    }
                }
                // The grid is passed by reference together with the flag "F" once all rows are in,
                // so the calculation sees the complete set of lines.
                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");


                blnGridChanged = true;
            }
            catch (System.Exception Ex)
            {
                // On failure the message is shown and logged, blnGridChanged stays false, and any
                // rows inserted before the error stay in the grid.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
