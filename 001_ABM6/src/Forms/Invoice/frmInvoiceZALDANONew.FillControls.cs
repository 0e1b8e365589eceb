/*
 * Loads a saved invoice into this form's controls for editing, in one of two modes. The direct
 * mode reads the invoice through Read_DirectInvoice_ForLornelio and locks the gate pass, order and
 * order number inputs. It then fills the item grid itself and totals it with
 * FillSetChargesAndTotalNew. The normal mode reads through Read_Invoice_ZALDANO and fills only the
 * header, while FillGV rebuilds the grid from the saved transaction lines and recalculates it. The
 * methods share form fields such as ObjInvoice, EDITOrderId, InvNo, EditFlag and blnGridChanged,
 * and the header fills expect the lookup combos to be filled before they run.
 */
#region Using directives
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_Invoice.Defination;
using ABM6_Item;
#endregion
using System.Reflection;

namespace ABM_6.Forms.Invoice
{
    //------------------------------------------------------------
    public partial class frmInvoiceZALDANONew : Form
    {
        #region Direct Invoice Fill
        /// <summary>
        /// Fills the header and the item grid for the direct invoice with the given id, and keeps
        /// the loaded record in ObjInvoice. The steps run in order and an exception stops the rest,
        /// so a failure leaves the form partly filled.
        /// </summary>
        public void Fill_ControlsWithDataForDirectInvoice(long Id)
        {
            try
            {
                // InvoiceId is set before the read, so it holds the id even if the read fails.
                InvoiceId = Id;
                // These inputs are disabled so the user cannot change the gate pass, order and
                // order number values loaded below.
                cmbGpNo.Enabled = false;
                cmbOANo.Enabled = false;
                txtorderno.Enabled = false;
                // DirectFlag is set to "T" only in this mode; the normal fill below does not touch
                // it.
                DirectFlag = "T";
                ObjInvoice = Program.ObjInvoiceDL.Read_DirectInvoice_ForLornelio(Id);
                // In this mode the gate pass number comes from Remarks3 and is added as it is, not
                // wrapped in an AmisysItem.
                cmbGpNo.Items.Add(ObjInvoice.Remarks3__IM_Remarks3);
                cmbGpNo.Text = cmbGpNo.Items[0].ToString();
                // The challan id is kept with a trailing comma, so "57" becomes "57,".
                DirectInvoicechallanid = ObjInvoice.ChallanId__IM_ChallanIds + ",";
                // The customer reference is held in the custrefno field; this mode does not show
                // it in txtCustRefNo as the normal fill does.
                custrefno = ObjInvoice.CustRefNo__IM_CustRefNo.ToString();

                // When the record has no order, EDITOrderId keeps whatever value it held before,
                // and that value is passed to the grid read further down.
                if (ObjInvoice.OrderId__IM_OrderId != 0)
                {
                    EDITOrderId = long.Parse(ObjInvoice.OrderId__IM_OrderId.ToString());
                }
                // With no customer name, the customer picker is left unchanged.
                if (ObjInvoice.CustName != null)
                {
                    alstCustomer.SelText = ObjInvoice.CustName.ToString();
                    alstCustomer.SelId = Convert.ToInt32(ObjInvoice.CustomerId__IM_CustId.ToString());
                }
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport;
                txtDeliveryAt.Text = ObjInvoice.To__IM_To;
                txtremarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                txtfromtype.Text = ObjInvoice.Note3__IM_Note3;
                txtLRno.Text = ObjInvoice.LRNo__IM_LRNo;
                if (ObjInvoice.PymtDays__IM_PymtDays != 0)
                {
                    txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                }
                else
                {
                    txtpymtdays.Text = "0";
                }
                // Each date is turned into text and parsed back with Convert.ToDateTime, so the
                // round trip uses the current culture in both directions.
                dtpInvoiceDate.Value = Convert.ToDateTime(ObjInvoice.Date__IM_Date.ToString());
                dtporderdate.Value = Convert.ToDateTime(ObjInvoice.OrderDate__IM_OrderDate.ToString());
                dtpChallanDate.Value = Convert.ToDateTime(ObjInvoice.ChallanDate__IM_ChallanDate.ToString());
                EditChallanDate = Convert.ToDateTime(ObjInvoice.ChallanDate__IM_ChallanDate.ToString());
                dtpLRDate.Value = Convert.ToDateTime(ObjInvoice.LRDate__IM_LRDate.ToString());
                // The gate pass date is parsed from the Remarks2 text. Text that is not a date
                // throws here, and every later step is skipped.
                dtpGPDate.Value = Convert.ToDateTime(ObjInvoice.Remarks2__IM_Remarks2);
                if (ObjInvoice.OrderId__IM_OrderId != 0)
                {
                    // Each lookup loop needs the combo already filled with AmisysItem entries,
                    // because another item type makes the cast throw. With no entry matching, the
                    // combo keeps its current text.
                    for (int i = 0; i < cmbOANo.Items.Count; i++)
                    {
                        Weldano.AmisysItem item = new Weldano.AmisysItem();
                        item = (Weldano.AmisysItem)cmbOANo.Items[i];
                        if (ObjInvoice.OrderId__IM_OrderId == item.Value)
                        {
                            cmbOANo.Text = cmbOANo.Items[i].ToString();
                            break;
                        }
                    }
                }
                else
                {
                    // With no order, the OA combo is rebuilt with a single "----" entry of value
                    // 0, which then becomes the shown text.
                    cmbOANo.Items.Clear();
                    cmbOANo.Items.Add(new Weldano.AmisysItem("----", 0));
                    cmbOANo.Text = cmbOANo.Items[0].ToString();
                }
                // Tax type, invoice type, sales account and the three tax accounts are matched the
                // same way: the first entry whose Value equals the stored id is shown.
                for (int i = 0; i < cmbtaxtype.Items.Count; i++)
                {
                    Weldano.AmisysItem item = new Weldano.AmisysItem();
                    item = (Weldano.AmisysItem)cmbtaxtype.Items[i];
                    if (ObjInvoice.TaxTypeId__IM_TaxTypeId == item.Value)
                    {
                        cmbtaxtype.Text = cmbtaxtype.Items[i].ToString();
                        break;
                    }
                }

                for (int i = 0; i < cmbInvType.Items.Count; i++)
                {
                    Weldano.AmisysItem item = new Weldano.AmisysItem();
                    item = (Weldano.AmisysItem)cmbInvType.Items[i];
                    if (ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId == item.Value)
                    {
                        cmbInvType.Text = cmbInvType.Items[i].ToString();
                        break;
                    }
                }

                for (int i = 0; i < cmbSales.Items.Count; i++)
                {
                    Weldano.AmisysItem item = new Weldano.AmisysItem();
                    item = (Weldano.AmisysItem)cmbSales.Items[i];
                    if (ObjInvoice.SalesAccId__IM_SalesAccId == item.Value)
                    {
                        cmbSales.Text = cmbSales.Items[i].ToString();
                        break;
                    }
                }

                for (int i = 0; i < cmbTax1.Items.Count; i++)
                {
                    Weldano.AmisysItem item = new Weldano.AmisysItem();
                    item = (Weldano.AmisysItem)cmbTax1.Items[i];
                    if (ObjInvoice.Tax1AccId__IM_Tax1AccId == item.Value)
                    {
                        cmbTax1.Text = cmbTax1.Items[i].ToString();
                        break;
                    }
                }

                for (int i = 0; i < cmbTax2.Items.Count; i++)
                {
                    Weldano.AmisysItem item = new Weldano.AmisysItem();
                    item = (Weldano.AmisysItem)cmbTax2.Items[i];
                    if (ObjInvoice.Tax2AccId__IM_Tax2AccId == item.Value)
                    {
                        cmbTax2.Text = cmbTax2.Items[i].ToString();
                        break;
                    }
                }

                for (int i = 0; i < cmbTax3.Items.Count; i++)
                {
                    Weldano.AmisysItem item = new Weldano.AmisysItem();
                    item = (Weldano.AmisysItem)cmbTax3.Items[i];
                    if (ObjInvoice.Tax3AccId__IM_Tax3AccId == item.Value)
                    {
                        cmbTax3.Text = cmbTax3.Items[i].ToString();
                        break;
                    }
                }

                // Only the exact text "Cash" selects the cash sale entry. Any other value selects
                // the credit sale entry.
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbcash.Text = "Cash Sale";
                }
                else
                {
                    cmbcash.Text = "Credit Sale";
                }

                // The number, suffix and prefix are copied into InvNo, InvSuffix and InvType
                // below. InvNo is parsed from the text box, so a non-numeric invoice number
                // throws.
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();

                // The order number is written only when it is not empty; otherwise the box keeps
                // its current text.
                if (ObjInvoice.OrderNo__IM_OrderNo != null && ObjInvoice.OrderNo__IM_OrderNo != "")
                {
                    txtorderno.Text = ObjInvoice.OrderNo__IM_OrderNo.ToString();
                }

                txtchallanno.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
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


                // item1 is replaced on every row by a fresh ReadItem call, so each line costs one
                // item read.
                ABM6_Item.ItemGroup ObjItemGroup = new ABM6_Item.ItemGroup();
                ABM6_Item.Item item1 = new ABM6_Item.Item();
                List<InvoiceTransaction> oDetailsList = new List<InvoiceTransaction> { };

                // The lines come from the gate pass transaction read, keyed by EDITOrderId and the
                // invoice id.
                oDetailsList = Program.ObjInvoiceDL.Read_GatePassTransactionForDirectInvoiceBallageeEdit(EDITOrderId, Id);

                // Rows are inserted at index i + 1, so row 0 stays above the data. The grid must
                // already hold at least one row, because Insert past the row count throws. With
                // three lines, rows 1, 2 and 3 get the serial numbers 1, 2 and 3 in column 0.
                for (int i = 0; i < oDetailsList.Count; i++)
                {

                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = (i + 1);
                    // Every row carries the customer picker's current id, which was set above from
                    // the invoice.
                    dataGridView1[1, i + 1].Value = alstCustomer.SelId;
                    int itemid = Convert.ToInt32(oDetailsList[i].ItemId__IT_ItemId.ToString());
                    item1 = Program.ObjItemDL.ReadItem(itemid);
                    int GrpNo = Convert.ToInt32(item1.GroupNo__IM_GrpNo.ToString());
                    dataGridView1[2, i + 1].Value = itemid;
                    dataGridView1[3, i + 1].Value = item1.GroupName;
                    dataGridView1[4, i + 1].Value = oDetailsList[i].ItemId__IT_ItemId;
                    dataGridView1[5, i + 1].Value = oDetailsList[i].ItemName;
                    dataGridView1[6, i + 1].Value = oDetailsList[i].SrNo__IT_SrNo;
                    // In this mode column 8 takes the challan id; FillGV leaves column 8 unset and
                    // writes Extra4 to column 9 instead.
                    dataGridView1[8, i + 1].Value = oDetailsList[i].ChallanId__IT_ChallanId;


                    // Every line of a direct invoice gets the fixed code "I" in column 10 and "P"
                    // in column 31.
                    dataGridView1[10, i + 1].Value = "I";


                    dataGridView1[16, i + 1].Value = oDetailsList[i].Remark1__IT_Remark1;
                    // Here pieces, metres, MRP and invoice quantity fill columns 17 to 20 and PTR
                    // fills column 28. FillGV instead zeroes columns 17 to 20 and puts pieces into
                    // column 28.
                    dataGridView1[17, i + 1].Value = oDetailsList[i].Pcs__IT_Pcs;
                    dataGridView1[18, i + 1].Value = oDetailsList[i].Mtrs__IT_Mtrs;
                    dataGridView1[19, i + 1].Value = oDetailsList[i].MRP__IT_MRP;
                    dataGridView1[20, i + 1].Value = oDetailsList[i].InvQty__IT_InvQty;

                    double Qty = 0.0;
                    double Mtr = 0.0;


                    if (dataGridView1[17, i + 1].Value != null && dataGridView1[17, i + 1].Value.ToString() != "")
                    {
                        Qty = Convert.ToDouble(dataGridView1[17, i + 1].Value.ToString());
                    }
                    if (dataGridView1[18, i + 1].Value != null && dataGridView1[18, i + 1].Value.ToString() != "")
                    {
                        Mtr = Convert.ToDouble(dataGridView1[18, i + 1].Value.ToString());
                    }

                    dataGridView1[28, i + 1].Value = oDetailsList[i].PTR__IT_PTR;
                    dataGridView1[29, i + 1].Value = oDetailsList[i].Extra2__IT_Extra2;
                    dataGridView1[30, i + 1].Value = oDetailsList[i].Flag__IT_Flag;
                    dataGridView1[31, i + 1].Value = "P";


                    dataGridView1[34, i + 1].Value = oDetailsList[i].Rate__IT_Rate;
                    // Only an Extra1 of exactly "T" ticks the check box in column 36; null, empty
                    // and any other text leave it false.
                    if (oDetailsList[i].Extra1__IT_Extra1 != null && oDetailsList[i].Extra1__IT_Extra1.ToString() != "")
                    {
                        if (oDetailsList[i].Extra1__IT_Extra1 == "T")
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

                // Charges and totals are computed only after every line is in the grid.
                FillSetChargesAndTotalNew();

                // The last grid row supplies the totals: txtP takes its column 28 value and
                // txtTotal its column 35 value. The loop never writes column 35, so that cell must
                // already hold a value; a null cell throws on ToString, and the catch reports the
                // error.
                int rowindex = dataGridView1.Rows.Count;
                txtP.Text = dataGridView1[28, rowindex - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, rowindex - 1].Value.ToString();


            }
            catch (Exception Ex)
            {
                // The message joins the form name, the method name, the exception message and its
                // source. It is shown and logged, nothing is rethrown, and the caller carries on.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Invoice Fill
        /// <summary>
        /// Fills only the header controls for a normal invoice with the given id; FillGV fills the
        /// grid lines separately.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                InvoiceId = Id;
                ObjInvoice = Program.ObjInvoiceDL.Read_Invoice_ZALDANO(Id);
                // ChallanIds must hold a single number here, because long.Parse throws on a list
                // such as "12,15" or on a trailing comma.
                if (ObjInvoice.ChallanId__IM_ChallanIds != null && ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "")
                {
                    Challanid = long.Parse(ObjInvoice.ChallanId__IM_ChallanIds.ToString());
                    EDITGpId = Challanid;
                }
                // A linked order disables the customer picker, so the customer stays the one
                // loaded from the invoice.
                if (ObjInvoice.OrderId__IM_OrderId != 0)
                {
                    EDITOrderId = long.Parse(ObjInvoice.OrderId__IM_OrderId.ToString());
                    alstCustomer.Enabled = false;
                }

                if (ObjInvoice.CustName != null)
                {
                    alstCustomer.SelText = ObjInvoice.CustName.ToString();
                    alstCustomer.SelId = Convert.ToInt32(ObjInvoice.CustomerId__IM_CustId.ToString());
                }
                txtCustRefNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo.ToString();
                txtOthersRefNo.Text = ObjInvoice.OtherRef__IM_OtherRef.ToString();

                cmbformreq.Text = ObjInvoice.From__IM_From.ToString();
                // The agent id is turned into text and parsed with int.Parse. A null agent name
                // throws on ToString and skips the rest of the method.
                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtremarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                // Here Remarks2 fills txtfromtype, while the direct fill parses Remarks2 as the
                // gate pass date and takes txtfromtype from Note3.
                txtfromtype.Text = ObjInvoice.Remarks2__IM_Remarks2;
                alstHaste.SelId = ObjInvoice.HasteId__IM_HasteId;
                alstHaste.SelText = ObjInvoice.HasteName;
                txtLRno.Text = ObjInvoice.LRNo__IM_LRNo;
                dtpInvoiceDate.Value = Convert.ToDateTime(ObjInvoice.Date__IM_Date.ToString());
                var orderDate = ObjInvoice.OrderDate__IM_OrderDate;
                // An unset date leaves the picker, or EditChallanDate further down, holding its
                // previous value.
                if (ObjInvoice.OrderDate__IM_OrderDate.ToString() != "")
                {
                    // DateTime.MinValue marks an unset date here. An unset date is not given to
                    // the picker, because a DateTimePicker rejects the minimum date.
                    if (ObjInvoice.OrderDate__IM_OrderDate.Date != DateTime.MinValue)
                    {
                        dtporderdate.Value = Convert.ToDateTime(ObjInvoice.OrderDate__IM_OrderDate.ToString());
                    }
                }
                var challanDate = ObjInvoice.ChallanDate__IM_ChallanDate;
                if (ObjInvoice.ChallanDate__IM_ChallanDate.ToString() != "")
                {
                    if (ObjInvoice.ChallanDate__IM_ChallanDate.Date != DateTime.MinValue)
                    { 
                        dtpChallanDate.Value = Convert.ToDateTime(ObjInvoice.ChallanDate__IM_ChallanDate.ToString());
                    }
                }
                // EditChallanDate receives the same challan date as the picker and keeps it in a
                // field rather than a control.
                var challanDate1 = ObjInvoice.ChallanDate__IM_ChallanDate;
                if (ObjInvoice.ChallanDate__IM_ChallanDate.ToString() != "")
                {
                    if (ObjInvoice.ChallanDate__IM_ChallanDate.Date != DateTime.MinValue)
                    { 
                        EditChallanDate = Convert.ToDateTime(ObjInvoice.ChallanDate__IM_ChallanDate.ToString());
                    }
                }
                var LRDate = ObjInvoice.LRDate__IM_LRDate;
                if (ObjInvoice.LRDate__IM_LRDate.ToString() != "")
                {
                    if (ObjInvoice.LRDate__IM_LRDate.Date != DateTime.MinValue)
                    { 
                        dtpLRDate.Value = Convert.ToDateTime(ObjInvoice.LRDate__IM_LRDate.ToString());
                    }
                }
                // EditFlag becomes "T" only when the order or gate pass combo has an entry
                // matching the stored id; with no match it keeps its previous value.
                if (ObjInvoice.OrderId__IM_OrderId != 0)
                {
                    for (int i = 0; i < cmbOANo.Items.Count; i++)
                    {
                        Weldano.AmisysItem item = new Weldano.AmisysItem();
                        item = (Weldano.AmisysItem)cmbOANo.Items[i];
                        if (ObjInvoice.OrderId__IM_OrderId == item.Value)
                        {
                            EditFlag = "T";
                            cmbOANo.Text = cmbOANo.Items[i].ToString();
                            break;
                        }
                    }
                }
                // The gate pass match compares text, so a stored ChallanIds of "42" matches an
                // entry whose Value is 42.
                if (ObjInvoice.ChallanId__IM_ChallanIds != null && ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "")
                { 
                    for (int i = 0; i < cmbGpNo.Items.Count; i++)
                    {
                        Weldano.AmisysItem item = new Weldano.AmisysItem();
                        item = (Weldano.AmisysItem)cmbGpNo.Items[i];
                        if (ObjInvoice.ChallanId__IM_ChallanIds == item.Value.ToString())
                        {
                            EditFlag = "T";
                            cmbGpNo.Text = cmbGpNo.Items[i].ToString();
                            break;
                        }
                    }
                }
                else
                {
                    // Without a challan id, the gate pass combo is rebuilt with the single
                    // placeholder "----" of value 0.
                    cmbGpNo.Items.Clear();
                    cmbGpNo.Items.Add(new Weldano.AmisysItem("----", 0));
                    cmbGpNo.Text = cmbGpNo.Items[0].ToString();
                }
                for (int i = 0; i < cmbtaxtype.Items.Count; i++)
                {
                    Weldano.AmisysItem item = new Weldano.AmisysItem();
                    item = (Weldano.AmisysItem)cmbtaxtype.Items[i];
                    if (ObjInvoice.TaxTypeId__IM_TaxTypeId == item.Value)
                    {
                        cmbtaxtype.Text = cmbtaxtype.Items[i].ToString();
                        break;
                    }
                }

                for (int i = 0; i < cmbInvType.Items.Count; i++)
                {
                    Weldano.AmisysItem item = new Weldano.AmisysItem();
                    item = (Weldano.AmisysItem)cmbInvType.Items[i];
                    if (ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId == item.Value)
                    {
                        cmbInvType.Text = cmbInvType.Items[i].ToString();
                        break;
                    }
                }

                for (int i = 0; i < cmbSales.Items.Count; i++)
                {
                    Weldano.AmisysItem item = new Weldano.AmisysItem();
                    item = (Weldano.AmisysItem)cmbSales.Items[i];
                    if (ObjInvoice.SalesAccId__IM_SalesAccId == item.Value)
                    {
                        cmbSales.Text = cmbSales.Items[i].ToString();
                        break;
                    }
                }

                for (int i = 0; i < cmbTax1.Items.Count; i++)
                {
                    Weldano.AmisysItem item = new Weldano.AmisysItem();
                    item = (Weldano.AmisysItem)cmbTax1.Items[i];
                    if (ObjInvoice.Tax1AccId__IM_Tax1AccId == item.Value)
                    {
                        cmbTax1.Text = cmbTax1.Items[i].ToString();
                        break;
                    }
                }

                for (int i = 0; i < cmbTax2.Items.Count; i++)
                {
                    Weldano.AmisysItem item = new Weldano.AmisysItem();
                    item = (Weldano.AmisysItem)cmbTax2.Items[i];
                    if (ObjInvoice.Tax2AccId__IM_Tax2AccId == item.Value)
                    {
                        cmbTax2.Text = cmbTax2.Items[i].ToString();
                        break;
                    }
                }

                for (int i = 0; i < cmbTax3.Items.Count; i++)
                {
                    Weldano.AmisysItem item = new Weldano.AmisysItem();
                    item = (Weldano.AmisysItem)cmbTax3.Items[i];
                    if (ObjInvoice.Tax3AccId__IM_Tax3AccId == item.Value)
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

                // The challan number is written only when present, and EditChallanNO receives the
                // same text.
                if (ObjInvoice.ChallanNo__IM_ChallanNo != null && ObjInvoice.ChallanNo__IM_ChallanNo != "")
                {
                    txtchallanno.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                    EditChallanNO = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                }
                // InvType, InvNo and InvSuffix mirror the number boxes; int.Parse throws on a
                // non-numeric invoice number.
                InvType = txtPrefix.Text;
                InvNo = int.Parse(txtInvNo.Text);
                InvSuffix = txtSuffix.Text;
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
                // This second write of Remarks2 calls ToString, so a null Remarks2 throws here
                // even though the earlier plain assignment did not.
                txtfromtype.Text = ObjInvoice.Remarks2__IM_Remarks2.ToString();
                // The charges and total step runs before the stored amounts below, so those later
                // lines decide what the boxes finally show.
                FillSetChargesAndTotalNew();
                // The received amount box and its label are shown only for a positive amount;
                // otherwise their visibility is left as it was.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                    lblRcvd.Visible = true;
                }
                // The saved bill amount is written last, so txtTotal shows it whatever the earlier
                // totals step wrote there.
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();

              
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Grid Fill
        /// <summary>
        /// Rebuilds the item grid from the saved transaction lines of the invoice with the given
        /// id. It then recalculates the grid with InvoiceGridCalculate in mode "F".
        /// </summary>
        public void FillGV(long Id)
        {
            try
            {
                int itemid = 0;
                int GrpNo = 0;
                // blnGridChanged stays false while rows are written and becomes true only after
                // the recalculation. If an exception occurs it stays false, because the catch does
                // not reset it.
                blnGridChanged = false;
                ABM6_Invoice.Defination.Invoice vOblectmain = new ABM6_Invoice.Defination.Invoice();
                List<InvoiceTransaction> oDetailsList = new List<InvoiceTransaction> { };
                ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                oDetailsList = Program.ObjInvoiceDL.Read_InvoiceTransactionForBallageeEdit(Id);

                // AddColumns runs before any row is inserted, so the column indexes used below
                // exist. blnGridChanged is then reset a second time.
                AddColumns();
                blnGridChanged = false;
                for (int i = 0; i < oDetailsList.Count; i++)
                {
                    // As in the direct fill, lines go in from row 1 with serial numbers starting
                    // at 1. Column 1 takes the customer picker's current id, so running this after
                    // Fill_ControlsWithData gives each row the invoice's customer.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = (i + 1);
                    dataGridView1[1, i + 1].Value = alstCustomer.SelId;
                    itemid = Convert.ToInt32(oDetailsList[i].ItemId__IT_ItemId.ToString());
                    ObjItem = Program.ObjItemDL.ReadItem(itemid);
                    GrpNo = Convert.ToInt32(ObjItem.GroupNo__IM_GrpNo.ToString());
                    // The item id is written to both column 2 and column 4, and column 3 takes the
                    // group name from the item read.
                    dataGridView1[2, i + 1].Value = itemid;
                    dataGridView1[3, i + 1].Value = ObjItem.GroupName;
                    dataGridView1[4, i + 1].Value = oDetailsList[i].ItemId__IT_ItemId;
                    dataGridView1[5, i + 1].Value = oDetailsList[i].ItemName;
                    dataGridView1[6, i + 1].Value = oDetailsList[i].SrNo__IT_SrNo;
                    dataGridView1[9, i + 1].Value = oDetailsList[i].Extra4__IT_Extra4;

                    dataGridView1[10, i + 1].Value = "I";

                    dataGridView1[16, i + 1].Value = oDetailsList[i].Desc3__IT_Desc3;
                    // Columns 17 to 20 are set to 0, the saved pieces go into column 28 and the
                    // saved rate type into column 31.
                    dataGridView1[17, i + 1].Value = 0;
                    dataGridView1[18, i + 1].Value = 0;
                    dataGridView1[19, i + 1].Value = 0;
                    dataGridView1[20, i + 1].Value =0;
                    dataGridView1[28, i + 1].Value =oDetailsList[i].Pcs__IT_Pcs;
                    dataGridView1[29, i + 1].Value = oDetailsList[i].Extra2__IT_Extra2;
                    dataGridView1[30, i + 1].Value = oDetailsList[i].Flag__IT_Flag;
                    dataGridView1[31, i + 1].Value = oDetailsList[i].RateType__IT_RateType;
                    dataGridView1[34, i + 1].Value = oDetailsList[i].Rate__IT_Rate;
                    // As in the direct fill, only an Extra1 of exactly "T" ticks the check box in
                    // column 36.
                    if (oDetailsList[i].Extra1__IT_Extra1 != null && oDetailsList[i].Extra1__IT_Extra1.ToString() != "")
                    {
                        if (oDetailsList[i].Extra1__IT_Extra1 == "T")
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

                // The grid is passed by ref with mode "F" only once all rows are in place.
                Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");

                blnGridChanged = true;

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}
