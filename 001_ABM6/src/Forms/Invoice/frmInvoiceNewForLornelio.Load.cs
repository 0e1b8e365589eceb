/*
 * Loads a saved invoice back into this invoice form in one of two ways, and fills the item grid.
 * Fill_ControlsWithDataForDirectInvoice reads a direct invoice, locks the gate-pass, order and
 * order-number controls, copies header fields into the controls and builds grid rows from
 * gate-pass transactions in the same call. Fill_ControlsWithData reads a regular invoice, selects
 * matching entries in combos that must already hold AmisysItem entries, and leaves the grid to
 * FillGV, which reads the invoice transactions and runs the grid calculation. All three write
 * shared form state: ObjInvoice (except FillGV), InvoiceId, EDITOrderId, the flag strings and
 * dataGridView1. Each catches any exception, shows and logs it, and returns with the form only
 * partly filled.
 */
using System;
using ObbeNix;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM6_Item;

namespace ABM_6.Forms.Invoice
{
    using Item = ABM6_Item.Item;
    public partial class frmInvoiceNewForLornelio : Form
    {
        /// <summary>
        /// Loads a direct invoice for editing: reads the header with
        /// Read_DirectInvoice_ForLornelio, copies it into the controls, selects combo entries by
        /// id, then adds one grid row per gate-pass transaction and runs FillSetChargesAndTotalNew
        /// over the result.
        /// </summary>
        public void Fill_ControlsWithDataForDirectInvoice(long Id)
        {
            try
            {
                InvoiceId = Id;
                // The gate-pass combo, order combo and order-number box are disabled, so the user
                // cannot change them for a direct invoice.
                cmbGpNo.Enabled = false;
                cmbOANo.Enabled = false;
                txtorderno.Enabled = false;
                // DirectFlag is set to "T" here and is not reset by Fill_ControlsWithData, so it
                // stays "T" on this form instance.
                DirectFlag = "T";
                ObjInvoice = Program.ObjInvoiceDL.Read_DirectInvoice_ForLornelio(Id);
                // The gate-pass number is added as a plain string taken from Remarks3, not as an
                // AmisysItem with an id, and the text shown is whatever sits at index 0.
                cmbGpNo.Items.Add(ObjInvoice.Remarks3__IM_Remarks3);
                cmbGpNo.Text = cmbGpNo.Items[0].ToString();
                // A trailing comma is appended to the stored challan ids, so "15" becomes "15,".
                DirectInvoicechallanid = ObjInvoice.ChallanId__IM_ChallanIds + ",";
                custrefno = ObjInvoice.CustRefNo__IM_CustRefNo.ToString();
                // EDITOrderId is only overwritten for a nonzero order id; with zero it keeps its
                // earlier value, and that value is what the transaction read below receives.
                if (ObjInvoice.OrderId__IM_OrderId != 0)
                {
                    EDITOrderId = long.Parse(ObjInvoice.OrderId__IM_OrderId.ToString());
                }
                // The customer picker is set only when a customer name exists; SelId is parsed
                // from the id's text, so a value outside int range throws into the catch.
                if (ObjInvoice.CustName != null)
                {
                    alstCustomer.SelText = ObjInvoice.CustName.ToString();
                    alstCustomer.SelId = Convert.ToInt32(ObjInvoice.CustomerId__IM_CustId.ToString());
                }
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport;
                txtFrom.Text = ObjInvoice.From__IM_From;
                txtTo.Text = ObjInvoice.To__IM_To;
                txtdocthrough.Text = ObjInvoice.Note1__IM_Note1;
                txtBoxNo.Text = ObjInvoice.Note2__IM_Note2;
                txtremarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                txtfromtype.Text = ObjInvoice.Note3__IM_Note3;
                txtLRno.Text = ObjInvoice.LRNo__IM_LRNo;
                if (ObjInvoice.PymtDays__IM_PymtDays != 0)
                {
                    txtPaymtDays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                }
                else
                {
                    txtPaymtDays.Text = "0";
                }
                txtPymtterms.Text = ObjInvoice.PaymentRemarks__IM_PaymentRemarks;
                // Each date goes through ToString and Convert.ToDateTime, so it is parsed under
                // the current culture; a value that fails to parse, or a date outside the picker's
                // range, throws and stops the rest of the load.
                dtpInvoiceDate.Value = Convert.ToDateTime(ObjInvoice.Date__IM_Date.ToString());
                dtporderdate.Value = Convert.ToDateTime(ObjInvoice.OrderDate__IM_OrderDate.ToString());

                dtpChallanDate.Value = Convert.ToDateTime(ObjInvoice.ChallanDate__IM_ChallanDate.ToString());
                EditChallanDate = Convert.ToDateTime(ObjInvoice.ChallanDate__IM_ChallanDate.ToString());
                dtpLRDate.Value = Convert.ToDateTime(ObjInvoice.LRDate__IM_LRDate.ToString());
                // The payment due-date picker is filled from the entry date, not from a separate
                // due-date field.
                dtpPymtDueDate.Value = Convert.ToDateTime(ObjInvoice.EntryDate__IM_EntryDate.ToString());
                // The gate-pass date is parsed from the Remarks2 text; an empty or non-date string
                // raises FormatException and ends the load in the catch.
                dtpGPDate.Value = Convert.ToDateTime(ObjInvoice.Remarks2__IM_Remarks2);
                int i;

                // Only a nonzero order id is looked up in the existing order list; the loop stops
                // at the first AmisysItem whose Value equals the id, and with no match the combo
                // text is left as it was.
                if (ObjInvoice.OrderId__IM_OrderId != 0)
                {
                    for (i = 0; i < cmbOANo.Items.Count; i++)
                    {
                        AmisysItem objAmi = new AmisysItem();
                        // The cast throws InvalidCastException if the combo holds anything other
                        // than AmisysItem entries.
                        objAmi = (AmisysItem)cmbOANo.Items[i];
                        if (ObjInvoice.OrderId__IM_OrderId == objAmi.Value)
                        {
                            cmbOANo.Text = cmbOANo.Items[i].ToString();
                            break;
                        }
                        else
                        { }
                    }
                }
                else
                {
                    // With no order, the list is replaced by a single "----" placeholder whose
                    // value is 0, so the earlier entries are gone for this form.
                    cmbOANo.Items.Clear();
                    cmbOANo.Items.Add(new AmisysItem("----", 0));
                    cmbOANo.Text = cmbOANo.Items[0].ToString();
                }
                //For Tax Type
                for (i = 0; i < cmbtaxtype.Items.Count; i++)
                {
                    AmisysItem objAmi = new AmisysItem();
                    objAmi = (AmisysItem)cmbtaxtype.Items[i];
                    if (ObjInvoice.TaxTypeId__IM_TaxTypeId == objAmi.Value)
                    {
                        cmbtaxtype.Text = cmbtaxtype.Items[i].ToString();
                        break;
                    }
                    else
                    { }
                }
                //For InvoiceType
                for (i = 0; i < cmbInvType.Items.Count; i++)
                {
                    AmisysItem objAmi = new AmisysItem();
                    objAmi = (AmisysItem)cmbInvType.Items[i];
                    if (ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId == objAmi.Value)
                    {
                        cmbInvType.Text = cmbInvType.Items[i].ToString();
                        break;
                    }
                    else
                    { }
                }
                //For Sales Account
                for (i = 0; i < cmbSales.Items.Count; i++)
                {
                    AmisysItem objAmi = new AmisysItem();
                    objAmi = (AmisysItem)cmbSales.Items[i];
                    if (ObjInvoice.SalesAccId__IM_SalesAccId == objAmi.Value)
                    {
                        cmbSales.Text = cmbSales.Items[i].ToString();
                        break;
                    }
                    else
                    { }
                }
                //For Tax1_Account
                for (i = 0; i < cmbTax1.Items.Count; i++)
                {
                    AmisysItem objAmi = new AmisysItem();
                    objAmi = (AmisysItem)cmbTax1.Items[i];
                    if (ObjInvoice.Tax1AccId__IM_Tax1AccId == objAmi.Value)
                    {
                        cmbTax1.Text = cmbTax1.Items[i].ToString();
                        break;
                    }
                    else
                    { }
                }
                //For Tax2_Account
                for (i = 0; i < cmbTax2.Items.Count; i++)
                {
                    AmisysItem objAmi = new AmisysItem();
                    objAmi = (AmisysItem)cmbTax2.Items[i];
                    if (ObjInvoice.Tax2AccId__IM_Tax2AccId == objAmi.Value)
                    {
                        cmbTax2.Text = cmbTax2.Items[i].ToString();
                        break;
                    }
                    else
                    { }
                }

                //For Tax3_Account
                for (i = 0; i < cmbTax3.Items.Count; i++)
                {
                    AmisysItem objAmi = new AmisysItem();
                    objAmi = (AmisysItem)cmbTax3.Items[i];
                    if (ObjInvoice.Tax3AccId__IM_Tax3AccId == objAmi.Value)
                    {
                        cmbTax3.Text = cmbTax3.Items[i].ToString();
                        break;
                    }
                    else
                    { }
                }
                // Only the exact text "Cash" selects "Cash Sale". For any other value, the cash
                // combo is set to "Credit Sale".
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbcash.Text = "Cash Sale";
                }
                else
                { cmbcash.Text = "Credit Sale"; }
                // Invoice number, suffix and prefix are shown as text; the prefix is later copied
                // to InvType.
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                // The order number is copied only when it is non-null and non-empty; otherwise
                // txtorderno keeps whatever text it already had.
                if (ObjInvoice.OrderNo__IM_OrderNo != null && ObjInvoice.OrderNo__IM_OrderNo != "")
                {
                    txtorderno.Text = ObjInvoice.OrderNo__IM_OrderNo.ToString();
                }
                txtchallanno.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                InvType = txtPrefix.Text;
                // InvNo is parsed back from the text just written, so an invoice number beyond int
                // range throws here.
                InvNo = int.Parse(txtInvNo.Text);
                InvSuffix = txtSuffix.Text;
                if (ObjInvoice.PymtDays__IM_PymtDays != 0)
                {
                    txtPaymtDays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                }
                else
                {
                    txtPaymtDays.Text = "0";
                }
                txtPymtterms.Text = ObjInvoice.PaymentRemarks__IM_PaymentRemarks;



                ItemGroup objItemG = new ItemGroup();
                Item objItem = new Item();
                List<InvoiceTransaction> ObjInvTrans = new List<InvoiceTransaction>();
                // Transactions are read using both the order id kept in EDITOrderId and the
                // invoice id, and the grid rows below are built from them.
                ObjInvTrans = Program.ObjInvoiceDL.Read_GatePassTransactionForDirectInvoiceBelnodexEdit(EDITOrderId, Id);
                for (i = 0; i < ObjInvTrans.Count; i++)
                {
                    // One row is inserted at index i + 1, so data rows start at index 1 and row 0
                    // stays as it was; the serial in column 0 is 1-based, so the third transaction
                    // lands in row 3 with serial 3.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = (i + 1);
                    // Every row carries the same customer id, taken from the picker set above.
                    dataGridView1[1, i + 1].Value = alstCustomer.SelId;
                    int ItemIdN = Convert.ToInt32(ObjInvTrans[i].ItemId__IT_ItemId.ToString());
                    // The item master is read once per transaction to get its group name, so a
                    // list of 20 transactions makes 20 item reads.
                    objItem = Program.ObjItemDL.ReadItem(ItemIdN);
                    int ItemGrpNoN = Convert.ToInt32(objItem.GroupNo__IM_GrpNo.ToString());
                    // The item id goes into both column 2 and column 4.
                    dataGridView1[2, i + 1].Value = ItemIdN;
                    dataGridView1[3, i + 1].Value = objItem.GroupName;
                    dataGridView1[4, i + 1].Value = ObjInvTrans[i].ItemId__IT_ItemId;
                    dataGridView1[5, i + 1].Value = ObjInvTrans[i].ItemName;

                    dataGridView1[6, i + 1].Value = ObjInvTrans[i].SrNo__IT_SrNo;
                    // The challan id of each transaction is kept per row in column 8, because one
                    // direct invoice can span several challans.
                    dataGridView1[8, i + 1].Value = ObjInvTrans[i].ChallanId__IT_ChallanId;

                    // Column 10 is always "I" and column 31 always "P" on this path, whatever the
                    // transaction holds.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[16, i + 1].Value = ObjInvTrans[i].Remark1__IT_Remark1;
                    dataGridView1[17, i + 1].Value = ObjInvTrans[i].Pcs__IT_Pcs;
                    dataGridView1[18, i + 1].Value = ObjInvTrans[i].Mtrs__IT_Mtrs;
                    dataGridView1[19, i + 1].Value = ObjInvTrans[i].MRP__IT_MRP;
                    dataGridView1[20, i + 1].Value = ObjInvTrans[i].InvQty__IT_InvQty;

                    double Pcs = 0, Mtrs = 0;
                    if (dataGridView1[17, i + 1].Value != null && dataGridView1[17, i + 1].Value.ToString() != "")
                        Pcs = Convert.ToDouble(dataGridView1[17, i + 1].Value.ToString());
                    if (dataGridView1[18, i + 1].Value != null && dataGridView1[18, i + 1].Value.ToString() != "")
                        Mtrs = Convert.ToDouble(dataGridView1[18, i + 1].Value.ToString());

                    dataGridView1[28, i + 1].Value = ObjInvTrans[i].PTR__IT_PTR;
                    dataGridView1[29, i + 1].Value = ObjInvTrans[i].Extra2__IT_Extra2;
                    dataGridView1[30, i + 1].Value = ObjInvTrans[i].Flag__IT_Flag;
                    dataGridView1[31, i + 1].Value = "P";

                    dataGridView1[34, i + 1].Value = ObjInvTrans[i].Rate__IT_Rate;
                    // Column 36 is true only when Extra1 is exactly "T"; null, empty, lower-case
                    // "t" or any other text gives false.
                    if (ObjInvTrans[i].Extra1__IT_Extra1 != null && ObjInvTrans[i].Extra1__IT_Extra1.ToString() != "")
                    {
                        if (ObjInvTrans[i].Extra1__IT_Extra1 == "T")
                        { dataGridView1[36, i + 1].Value = true; }
                        else
                        { dataGridView1[36, i + 1].Value = false; }
                    }
                    else
                    { dataGridView1[36, i + 1].Value = false; }
                }
                // Called only after every transaction row is in the grid.
                FillSetChargesAndTotalNew();
                // txtP and txtTotal are read from the last grid row; column 35 is not written by
                // the loop, so its value comes from that row as it stands after the call above,
                // and a null cell there throws NullReferenceException into the catch.
                int rows = dataGridView1.Rows.Count;
                txtP.Text = dataGridView1[28, rows - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, rows - 1].Value.ToString();
            }

            catch (Exception ex)
            {
                // The message has the form "Err ~ <form name> ~  <method>()  :   <message> Source
                // : <source>"; it is shown, logged and swallowed, so the caller gets no exception.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads an invoice into the form for editing
        /// </summary>
        /// <param name="Id"></param>
        public void Fill_ControlsWithData(long Id)
        {
            // Unlike the direct path, this one leaves the combos enabled, selects the gate pass
            // from the existing list, does not touch the grid, and takes the total from the stored
            // bill amount.
            try
            {
                InvoiceId = Id;
                ObjInvoice = Program.ObjInvoiceDL.Read_Invoice_ForLornelio(Id);
                // The challan ids must be one whole number here; long.Parse throws on a list such
                // as "12,13", and the parsed value is kept in both Challanid and EDITGpId.
                if (ObjInvoice.ChallanId__IM_ChallanIds != null && ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "")
                {
                    Challanid = long.Parse(ObjInvoice.ChallanId__IM_ChallanIds.ToString());
                    EDITGpId = Challanid;

                }
                if (ObjInvoice.OrderId__IM_OrderId != 0)
                {
                    EDITOrderId = long.Parse(ObjInvoice.OrderId__IM_OrderId.ToString());
                }
                if (ObjInvoice.CustName != null)
                {
                    alstCustomer.SelText = ObjInvoice.CustName.ToString();
                    alstCustomer.SelId = Convert.ToInt32(ObjInvoice.CustomerId__IM_CustId.ToString());
                }
                txtFrom.Text = ObjInvoice.From__IM_From;
                txtTo.Text = ObjInvoice.To__IM_To;
                txtdocthrough.Text = ObjInvoice.Note1__IM_Note1;
                txtBoxNo.Text = ObjInvoice.Note2__IM_Note2;
                txtremarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                txtfromtype.Text = ObjInvoice.Note3__IM_Note3;
                txtLRno.Text = ObjInvoice.LRNo__IM_LRNo;
                dtpInvoiceDate.Value = Convert.ToDateTime(ObjInvoice.Date__IM_Date.ToString());
                dtporderdate.Value = Convert.ToDateTime(ObjInvoice.OrderDate__IM_OrderDate.ToString());
                dtpChallanDate.Value = Convert.ToDateTime(ObjInvoice.ChallanDate__IM_ChallanDate.ToString());
                EditChallanDate = Convert.ToDateTime(ObjInvoice.ChallanDate__IM_ChallanDate.ToString());
                dtpLRDate.Value = Convert.ToDateTime(ObjInvoice.LRDate__IM_LRDate.ToString());
                dtpPymtDueDate.Value = Convert.ToDateTime(ObjInvoice.EntryDate__IM_EntryDate.ToString());

                int i;
                // With a zero order id the order combo is left untouched here, where the direct
                // path replaces it with a placeholder.
                if (ObjInvoice.OrderId__IM_OrderId != 0)
                {
                    for (i = 0; i < cmbOANo.Items.Count; i++)
                    {
                        AmisysItem objAmi = new AmisysItem();
                        objAmi = (AmisysItem)cmbOANo.Items[i];
                        if (ObjInvoice.OrderId__IM_OrderId == objAmi.Value)
                        {
                            // EditFlag becomes "T" only when the order or the gate pass is
                            // actually found in its combo; with neither found it keeps its earlier
                            // value.
                            EditFlag = "T";
                            cmbOANo.Text = cmbOANo.Items[i].ToString();
                            break;
                        }
                        else
                        { }
                    }
                }
                else
                {
                }
                if (ObjInvoice.ChallanId__IM_ChallanIds != null && ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "")
                {
                    for (i = 0; i < cmbGpNo.Items.Count; i++)
                    {
                        AmisysItem objAmi = new AmisysItem();
                        objAmi = (AmisysItem)cmbGpNo.Items[i];
                        // The stored challan-id string is compared with Value.ToString(), so "42"
                        // matches an entry whose value is 42 but "042" or "42," does not.
                        if (ObjInvoice.ChallanId__IM_ChallanIds == objAmi.Value.ToString())
                        {
                            EditFlag = "T";
                            cmbGpNo.Text = cmbGpNo.Items[i].ToString();
                            break;
                        }
                        else
                        { }
                    }
                }
                else
                {
                    // With no challan, the gate-pass list is replaced by a single "----"
                    // placeholder of value 0.
                    cmbGpNo.Items.Clear();
                    cmbGpNo.Items.Add(new AmisysItem("----", 0));
                    cmbGpNo.Text = cmbGpNo.Items[0].ToString();
                }

                //For Tax Type
                for (i = 0; i < cmbtaxtype.Items.Count; i++)
                {
                    AmisysItem objAmi = new AmisysItem();
                    objAmi = (AmisysItem)cmbtaxtype.Items[i];
                    if (ObjInvoice.TaxTypeId__IM_TaxTypeId == objAmi.Value)
                    {
                        cmbtaxtype.Text = cmbtaxtype.Items[i].ToString();
                        break;
                    }
                    else
                    { }
                }

                //For InvoiceType
                for (i = 0; i < cmbInvType.Items.Count; i++)
                {
                    AmisysItem objAmi = new AmisysItem();
                    objAmi = (AmisysItem)cmbInvType.Items[i];
                    if (ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId == objAmi.Value)
                    {
                        cmbInvType.Text = cmbInvType.Items[i].ToString();
                        break;
                    }
                    else
                    { }
                }

                //For Sales Account
                for (i = 0; i < cmbSales.Items.Count; i++)
                {
                    AmisysItem objAmi = new AmisysItem();
                    objAmi = (AmisysItem)cmbSales.Items[i];
                    if (ObjInvoice.SalesAccId__IM_SalesAccId == objAmi.Value)
                    {
                        cmbSales.Text = cmbSales.Items[i].ToString();
                        break;
                    }
                    else
                    { }
                }
                //For Tax1_Account
                for (i = 0; i < cmbTax1.Items.Count; i++)
                {
                    AmisysItem objAmi = new AmisysItem();
                    objAmi = (AmisysItem)cmbTax1.Items[i];
                    if (ObjInvoice.Tax1AccId__IM_Tax1AccId == objAmi.Value)
                    {
                        cmbTax1.Text = cmbTax1.Items[i].ToString();
                        break;
                    }
                    else
                    { }
                }

                //For Tax2_Account
                for (i = 0; i < cmbTax2.Items.Count; i++)
                {
                    AmisysItem objAmi = new AmisysItem();
                    objAmi = (AmisysItem)cmbTax2.Items[i];
                    if (ObjInvoice.Tax2AccId__IM_Tax2AccId == objAmi.Value)
                    {
                        cmbTax2.Text = cmbTax2.Items[i].ToString();
                        break;
                    }
                    else
                    { }
                }

                //For Tax3_Account
                for (i = 0; i < cmbTax3.Items.Count; i++)
                {
                    AmisysItem objAmi = new AmisysItem();
                    objAmi = (AmisysItem)cmbTax3.Items[i];
                    if (ObjInvoice.Tax3AccId__IM_Tax3AccId == objAmi.Value)
                    {
                        cmbTax3.Text = cmbTax3.Items[i].ToString();
                        break;
                    }
                    else
                    { }
                }

                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbcash.Text = "Cash Sale";
                }
                else
                { cmbcash.Text = "Credit Sale"; }

                // Inv No
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();

                if (ObjInvoice.OrderNo__IM_OrderNo != null && ObjInvoice.OrderNo__IM_OrderNo != "")
                {
                    txtorderno.Text = ObjInvoice.OrderNo__IM_OrderNo.ToString();
                }
                //Customer Ch No
                if (ObjInvoice.ChallanNo__IM_ChallanNo != null && ObjInvoice.ChallanNo__IM_ChallanNo != "")
                {
                    txtchallanno.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                    EditChallanNO = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                }

                InvType = txtPrefix.Text;
                // As in the direct path, InvNo is parsed from the text box just filled, so a
                // non-integer invoice number throws here.
                InvNo = int.Parse(txtInvNo.Text);
                InvSuffix = txtSuffix.Text;

                txtTransport.Text = ObjInvoice.TransportName__IM_Transport;
                if (ObjInvoice.PymtDays__IM_PymtDays != 0)
                {
                    txtPaymtDays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                }
                else
                {
                    txtPaymtDays.Text = "0";
                }
                txtPymtterms.Text = ObjInvoice.PaymentRemarks__IM_PaymentRemarks;


                // Charges are set before the received amount and total are written, so the stored
                // total below is written after this call.
                FillSetChargesAndTotalNew();


                // The received-amount box and label are made visible only for a positive amount;
                // this method never hides them, so they stay visible if they already were.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                    lblRcvd.Visible = true;
                }

                // The total box shows the bill amount saved with the invoice rather than a value
                // recomputed from the grid.
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {
                // Same message format as the direct path; on failure the remaining controls keep
                // their earlier values.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Shows Invoice Transactions on Invoice Grid
        /// </summary>
        /// <param name="Id">
        /// </param>
        public void FillGV(long Id)
        {
            try
            {
                Int32 ItemIdN = 0; Int32 ItemGrpNoN = 0;
                // blnGridChanged is held false through AddColumns and the row loop and set true
                // only after the calculation, so it stays false if any step throws.
                blnGridChanged = false;
                // This local ObjInvoice hides the form's field, so FillGV leaves the invoice
                // loaded by the other methods unchanged.
                ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
                List<InvoiceTransaction> ObjInvTrans = new List<InvoiceTransaction>();
                Item objItem = new Item();
                ObjInvTrans = Program.ObjInvoiceDL.Read_InvoiceTransactionForBelnodexEdit(Id);
                // Columns are added after the transactions are read and before any row is
                // inserted.
                AddColumns();
                blnGridChanged = false;
                for (int i = 0; i < ObjInvTrans.Count; i++)
                {
                    // Rows start at index 1 with a 1-based serial in column 0, the same layout as
                    // the direct path.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = (i + 1);
                    dataGridView1[1, i + 1].Value = alstCustomer.SelId;
                    ItemIdN = Convert.ToInt32(ObjInvTrans[i].ItemId__IT_ItemId.ToString());
                    objItem = Program.ObjItemDL.ReadItem(ItemIdN);
                    ItemGrpNoN = Convert.ToInt32(objItem.GroupNo__IM_GrpNo.ToString());
                    dataGridView1[2, i + 1].Value = ItemIdN;
                    dataGridView1[3, i + 1].Value = objItem.GroupName;
                    dataGridView1[4, i + 1].Value = ObjInvTrans[i].ItemId__IT_ItemId;
                    dataGridView1[5, i + 1].Value = ObjInvTrans[i].ItemName;
                    dataGridView1[6, i + 1].Value = ObjInvTrans[i].SrNo__IT_SrNo;

                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[16, i + 1].Value = ObjInvTrans[i].Remark1__IT_Remark1;
                    // Columns 17 to 20 are zeroed here, while the piece count goes to column 28,
                    // which on the direct path holds PTR.
                    dataGridView1[17, i + 1].Value = 0;
                    dataGridView1[18, i + 1].Value = 0;
                    dataGridView1[19, i + 1].Value = 0;
                    dataGridView1[20, i + 1].Value = 0;

                    dataGridView1[28, i + 1].Value = ObjInvTrans[i].Pcs__IT_Pcs;
                    dataGridView1[29, i + 1].Value = ObjInvTrans[i].Extra2__IT_Extra2;
                    dataGridView1[30, i + 1].Value = ObjInvTrans[i].Flag__IT_Flag;
                    // Column 31 takes the stored rate type here instead of the fixed "P" the
                    // direct path writes.
                    dataGridView1[31, i + 1].Value = ObjInvTrans[i].RateType__IT_RateType;

                    dataGridView1[34, i + 1].Value = ObjInvTrans[i].Rate__IT_Rate;
                    if (ObjInvTrans[i].Extra1__IT_Extra1 != null && ObjInvTrans[i].Extra1__IT_Extra1.ToString() != "")
                    {
                        // Column 36 is true only for an Extra1 of exactly "T", as on the direct
                        // path.
                        if (ObjInvTrans[i].Extra1__IT_Extra1 == "T")
                        { dataGridView1[36, i + 1].Value = true; }
                        else
                        { dataGridView1[36, i + 1].Value = false; }
                    }
                    else
                    { dataGridView1[36, i + 1].Value = false; }
                }
                // The grid is passed by reference together with the "F" argument, after every row
                // is in place.
                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                // Any failure while building rows is shown and logged with the same format,
                // leaving blnGridChanged false and the grid partly filled.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
