/*
 * Loads a saved purchase invoice into this form for editing. There are two header loaders: one for
 * a direct invoice and one for an invoice linked to a challan. Each reads the header through
 * ObjPurchaseDL, copies its fields into text boxes, date pickers and combos, selects combo entries
 * by matching AmisysItem.Value against stored ids, and then calls FillSetChargesAndTotalNew. The
 * direct loader also builds grid rows from gate-pass transactions, while FillGV builds rows from
 * saved invoice transactions and recalculates them through AmiGridView.InvoiceGridCalculate. Every
 * method catches its own exceptions, so a failure leaves the form partly filled.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_Invoice.Defination;
using ABM6_Invoice.DataLayer;
using ABM6_Item;
using Weldano;

namespace ABM_6.Forms.InvoiceP
{
    using Item = ABM6_Item.Item;
    public partial class frmPurchaseInvoiceNewForLornelio
    {
        /// <summary>
        /// Fills the form from the direct invoice with this Id. It locks the gate-pass combo, the
        /// order combo and the order-number box, and sets DirectFlag to "T". It then loads header
        /// fields, builds one grid row per gate-pass transaction, computes charges and totals, and
        /// copies two values from the grid's last row into txtP and txtTotal.
        /// </summary>
        public void Fill_ControlsWithDataForDirectInvoice(long Id)
        {
            try
            {
                // InvoiceId is stored before anything else, so it is already set even if a later
                // step throws.
                InvoiceId = Id;

                cmbGpNo.Enabled = false;
                cmbOANo.Enabled = false;
                txtorderno.Enabled = false;

                DirectFlag = "T";

                // Everything below reads from this ObjInvoice, which replaces any invoice loaded
                // earlier into the form.
                this.ObjInvoice = ObjPurchaseDL.Read_DirectInvoice_ForLornelio(Id);


                // Items[0] is the entry just added only if cmbGpNo was empty before. Otherwise the
                // combo shows whatever entry was already first.
                cmbGpNo.Items.Add(ObjInvoice.Remarks3__IM_Remarks3);
                cmbGpNo.Text = cmbGpNo.Items[0].ToString();

                // A comma is always appended, so a stored value of "12" becomes "12,".
                DirectInvoicechallanid = ObjInvoice.ChallanId__IM_ChallanIds + ",";
                custrefno = ObjInvoice.CustRefNo__IM_CustRefNo.ToString();


                // When the stored order id is 0, EDITOrderId keeps its previous value, and that
                // value is still passed to the transaction read further down.
                if (ObjInvoice.OrderId__IM_OrderId != 0)
                {
                    EDITOrderId = long.Parse(ObjInvoice.OrderId__IM_OrderId.ToString());
                }

                // With a null customer name, alstCustomer keeps its earlier selection, and its
                // SelId still goes into grid column 1 for every row.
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

                // Shows the stored payment days, or "0" when the stored value is zero.
                if (ObjInvoice.PymtDays__IM_PymtDays != 0)
                {
                    txtPaymtDays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                }
                else
                {
                    txtPaymtDays.Text = "0";
                }
                txtPymtterms.Text = ObjInvoice.PaymentRemarks__IM_PaymentRemarks;

                // Each date goes through ToString and Convert.ToDateTime. Text that cannot be
                // parsed as a date throws and jumps to the catch, so the remaining fields and the
                // grid are not filled.
                dtpInvoiceDate.Value = Convert.ToDateTime(ObjInvoice.Date__IM_Date.ToString());
                dtporderdate.Value = Convert.ToDateTime(ObjInvoice.OrderDate__IM_OrderDate.ToString());
                dtpChallanDate.Value = Convert.ToDateTime(ObjInvoice.ChallanDate__IM_ChallanDate.ToString());
                EditChallanDate = Convert.ToDateTime(ObjInvoice.ChallanDate__IM_ChallanDate.ToString());
                dtpLRDate.Value = Convert.ToDateTime(ObjInvoice.LRDate__IM_LRDate.ToString());
                dtpPymtDueDate.Value = Convert.ToDateTime(ObjInvoice.EntryDate__IM_EntryDate.ToString());
                // The gate-pass date is parsed from the Remarks2 text field. Any non-date text
                // there throws a FormatException before the combos and grid are filled.
                dtpGPDate.Value = Convert.ToDateTime(ObjInvoice.Remarks2__IM_Remarks2);


                // Selects the first order entry whose Value equals the stored order id. If nothing
                // matches, the combo text stays unchanged. With an order id of 0, the combo's list
                // is replaced by a single "----" entry with value 0.
                if (ObjInvoice.OrderId__IM_OrderId != 0)
                {
                    for (int i = 0; i < cmbOANo.Items.Count; i++)
                    {
                        AmisysItem obj = new AmisysItem();
                        obj = (AmisysItem)cmbOANo.Items[i];
                        if (ObjInvoice.OrderId__IM_OrderId == obj.Value)
                        {
                            cmbOANo.Text = cmbOANo.Items[i].ToString();
                            break;
                        }
                    }
                }
                else
                {
                    cmbOANo.Items.Clear();
                    cmbOANo.Items.Add(new AmisysItem("----", 0));
                    cmbOANo.Text = cmbOANo.Items[0].ToString();
                }

                // Selects the tax type by the same first-match search. With no match, cmbtaxtype
                // keeps its current text.
                for (int i = 0; i < cmbtaxtype.Items.Count; i++)
                {
                    AmisysItem obj = new AmisysItem();
                    obj = (AmisysItem)cmbtaxtype.Items[i];
                    if (ObjInvoice.TaxTypeId__IM_TaxTypeId == obj.Value)
                    {
                        cmbtaxtype.Text = cmbtaxtype.Items[i].ToString();
                        break;
                    }
                }

                for (int i = 0; i < cmbInvType.Items.Count; i++)
                {
                    AmisysItem obj = new AmisysItem();
                    obj = (AmisysItem)cmbInvType.Items[i];
                    if (ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId == obj.Value)
                    {
                        cmbInvType.Text = cmbInvType.Items[i].ToString();
                        break;
                    }
                }
                // The same search is repeated for the sales account and the three tax accounts.
                // Each compares a stored id with AmisysItem.Value and, on a match, sets the combo
                // text to that item's display string.
                for (int i = 0; i < cmbSales.Items.Count; i++)
                {
                    AmisysItem obj = new AmisysItem();
                    obj = (AmisysItem)cmbSales.Items[i];
                    if (ObjInvoice.SalesAccId__IM_SalesAccId == obj.Value)
                    {
                        cmbSales.Text = cmbSales.Items[i].ToString();
                        break;
                    }
                }
                for (int i = 0; i < cmbTax1.Items.Count; i++)
                {
                    AmisysItem obj = new AmisysItem();
                    obj = (AmisysItem)cmbTax1.Items[i];
                    if (ObjInvoice.Tax1AccId__IM_Tax1AccId == obj.Value)
                    {
                        cmbTax1.Text = cmbTax1.Items[i].ToString();
                        break;
                    }
                }
                for (int i = 0; i < cmbTax2.Items.Count; i++)
                {
                    AmisysItem obj = new AmisysItem();
                    obj = (AmisysItem)cmbTax2.Items[i];
                    if (ObjInvoice.Tax2AccId__IM_Tax2AccId == obj.Value)
                    {
                        cmbTax2.Text = cmbTax2.Items[i].ToString();
                        break;
                    }
                }
                for (int i = 0; i < cmbTax3.Items.Count; i++)
                {
                    AmisysItem obj = new AmisysItem();
                    obj = (AmisysItem)cmbTax3.Items[i];
                    if (ObjInvoice.Tax3AccId__IM_Tax3AccId == obj.Value)
                    {
                        cmbTax3.Text = cmbTax3.Items[i].ToString();
                        break;
                    }
                }

                // Only the exact text "Cash" selects "Cash Sale". Any other value overwrites the
                // field on the loaded object and sets the cash combo to "Credit Sale".
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbcash.Text = "Cash Sale";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit Sale";
                    cmbcash.Text = "Credit Sale";
                }

                // Invoice number, suffix and prefix are always overwritten. The order number only
                // replaces txtorderno when it is neither null nor empty.
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                if (ObjInvoice.OrderNo__IM_OrderNo != null && ObjInvoice.OrderNo__IM_OrderNo != "")
                {
                    txtorderno.Text = ObjInvoice.OrderNo__IM_OrderNo.ToString();
                }
                txtchallanno.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                // These three values are read back from the boxes just filled. int.Parse throws if
                // the invoice number text is not a plain integer, which ends the fill at this
                // point.
                InvType = txtPrefix.Text;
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

                //Fill Gv
                ItemGroup OItemGroup = new ItemGroup();
                Item objItem = new Item();
                List<PurchaseTransaction> LstTransaction = new List<PurchaseTransaction>();

                // Reads the transactions using EDITOrderId, which may be left over from an earlier
                // load when this invoice has no order id, together with this invoice's Id.
                LstTransaction = ObjPurchaseDL.Read_GatePassTransactionForDirectInvoiceBelnodexEdit(EDITOrderId,Id);

                // Rows are inserted at index i + 1, so grid row 0 is left untouched and
                // transaction k lands in row k. Insert needs the grid to already hold at least one
                // row. Column 0 gets a 1-based serial number.
                for (int i = 0; i < LstTransaction.Count; i++)
                {
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = (i + 1);
                    dataGridView1[1, i + 1].Value = alstCustomer.SelId;

                    // The item is read again to get its group name for column 3. A missing item or
                    // a null group number throws and stops the row building.
                    int ItemId = Convert.ToInt32(LstTransaction[i].ItemId__IT_ItemId.ToString());
                    objItem = Program.ObjItemDL.ReadItem(ItemId);
                    int GroupNo = Convert.ToInt32(objItem.GroupNo__IM_GrpNo.ToString());

                    // Columns 2 and 4 both receive the item id. Column 1 gets the customer id
                    // chosen above.
                    dataGridView1[2, i + 1].Value = ItemId;
                    dataGridView1[3, i + 1].Value = objItem.GroupName;
                    dataGridView1[4, i + 1].Value = LstTransaction[i].ItemId__IT_ItemId;
                    dataGridView1[5, i + 1].Value = LstTransaction[i].ItemName;
                    dataGridView1[6, i + 1].Value = LstTransaction[i].SrNo__IT_SrNo;
                    dataGridView1[8, i + 1].Value = LstTransaction[i].ChallanId__IT_ChallanId;
                    // Column 10 is always "I" and column 31 is always "P" for rows built here.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[16, i + 1].Value = LstTransaction[i].Remark1__IT_Remark1;
                    // Pieces, metres, MRP and invoice quantity go into columns 17 to 20 as stored
                    // in the transaction.
                    dataGridView1[17, i + 1].Value = LstTransaction[i].Pcs__IT_Pcs;
                    dataGridView1[18, i + 1].Value = LstTransaction[i].Mtrs__IT_Mtrs;
                    dataGridView1[19, i + 1].Value = LstTransaction[i].MRP__IT_MRP;
                    dataGridView1[20, i + 1].Value = LstTransaction[i].InvQty__IT_InvQty;

                    double Pcs = 0, Mtrs = 0;
                    if (dataGridView1[17, i + 1].Value != null && dataGridView1[17, i + 1].Value.ToString() != "")
                    {
                        Pcs = Convert.ToDouble(dataGridView1[17, i + 1].Value.ToString());
                    }

                    if (dataGridView1[18, i + 1].Value != null && dataGridView1[18, i + 1].Value.ToString() != "")
                    {
                        Mtrs = Convert.ToDouble(dataGridView1[18, i + 1].Value.ToString());
                    }

                    // Column 28 takes the PTR value, column 29 the Extra2 value, column 30 the
                    // flag and column 34 the rate.
                    dataGridView1[28, i + 1].Value = LstTransaction[i].PTR__IT_PTR;

                    dataGridView1[29, i + 1].Value = LstTransaction[i].Extra2__IT_Extra2;
                    dataGridView1[30, i + 1].Value = LstTransaction[i].Flag__IT_Flag;
                    dataGridView1[31, i + 1].Value = "P";

                    dataGridView1[34, i + 1].Value = LstTransaction[i].Rate__IT_Rate;

                    // Only the exact string "T" ticks column 36. Null, empty, lowercase "t" or any
                    // other value stores false, because string equality is case-sensitive.
                    if (LstTransaction[i].Extra1__IT_Extra1 != null && LstTransaction[i].Extra1__IT_Extra1.ToString() != "")
                    {
                        if (LstTransaction[i].Extra1__IT_Extra1 == "T")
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

                // Charges and totals are computed only after all rows are written, so they include
                // every transaction.
                FillSetChargesAndTotalNew();

                // The last row is read after FillSetChargesAndTotalNew. If column 28 or 35 of that
                // row is null, ToString throws and the catch reports it.
                int rowcount = dataGridView1.Rows.Count;

                txtP.Text = dataGridView1[28, rowcount - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, rowcount - 1].Value.ToString();
            }
            catch (Exception ex)
            {
                // Builds a message from the form name, this method's name, and the exception
                // message and source. It shows the message and writes it to the exception log.
                // Nothing is rethrown, so the caller continues with a partly filled form.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
           
        }
        /// <summary>
        /// Fills the header of an invoice linked to a challan. Unlike the direct variant, it builds
        /// no grid rows here. It marks EditFlag "T" when a stored order or challan is found in its
        /// combo, and it takes the total from the stored bill amount rather than from the grid.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                InvoiceId = Id;

                this.ObjInvoice = ObjPurchaseDL.Read_Invoice_ForLornelio(Id);


                // The challan ids must hold a single integer. For example, "15" gives Challanid
                // and EDITGpId 15, while "15,16" makes long.Parse throw and ends the fill. When
                // the ids are null or empty, both fields keep their previous values.
                if (ObjInvoice.ChallanId__IM_ChallanIds != null && ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "")
                {
                    Challanid = long.Parse(ObjInvoice.ChallanId__IM_ChallanIds.ToString());
                    EDITGpId = Challanid;
                }
                if (ObjInvoice.OrderId__IM_OrderId != 0)
                {
                    // With a stored order id of 0, EDITOrderId keeps whatever value it held
                    // before.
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


                // Unlike the direct variant, no gate-pass date is set here, and the order and
                // gate-pass combos stay enabled.
                dtpInvoiceDate.Value = Convert.ToDateTime(ObjInvoice.Date__IM_Date.ToString());
                dtporderdate.Value = Convert.ToDateTime(ObjInvoice.OrderDate__IM_OrderDate.ToString());
                dtpChallanDate.Value = Convert.ToDateTime(ObjInvoice.ChallanDate__IM_ChallanDate.ToString());
                EditChallanDate = Convert.ToDateTime(ObjInvoice.ChallanDate__IM_ChallanDate.ToString());
                dtpLRDate.Value = Convert.ToDateTime(ObjInvoice.LRDate__IM_LRDate.ToString());
                dtpPymtDueDate.Value = Convert.ToDateTime(ObjInvoice.EntryDate__IM_EntryDate.ToString());

                // EditFlag becomes "T" only when an order entry matches. With order id 0, the
                // order combo is left as it is rather than replaced by a placeholder.
                if (ObjInvoice.OrderId__IM_OrderId != 0)
                {
                    for (int i = 0; i < cmbOANo.Items.Count; i++)
                    {
                        AmisysItem obj = new AmisysItem();
                        obj = (AmisysItem)cmbOANo.Items[i];
                        if (ObjInvoice.OrderId__IM_OrderId == obj.Value)
                        {
                            EditFlag = "T";
                            cmbOANo.Text = cmbOANo.Items[i].ToString();
                            break;
                        }
                    }
                }

                // The stored ids string is compared with each item's Value as text, so "15"
                // matches an item whose Value is 15. Without a match, neither the text nor
                // EditFlag changes. Null or empty ids replace the list with a single "----" entry.
                if (ObjInvoice.ChallanId__IM_ChallanIds != null && ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "")
                {
                    for (int i = 0; i < cmbGpNo.Items.Count; i++)
                    {
                        AmisysItem obj = new AmisysItem();
                        obj = (AmisysItem)cmbGpNo.Items[i];
                        if (ObjInvoice.ChallanId__IM_ChallanIds == obj.Value.ToString())
                        {
                            EditFlag = "T";
                            cmbGpNo.Text = cmbGpNo.Items[i].ToString();
                            break;
                        }
                    }
                }
                else
                {
                    cmbGpNo.Items.Clear();
                    cmbGpNo.Items.Add(new AmisysItem("----", 0));
                    cmbGpNo.Text = cmbGpNo.Items[0].ToString();
                }

                // Tax type, invoice type, sales account and the three tax accounts are selected by
                // the same first-match search on AmisysItem.Value. A combo with no match keeps its
                // current text.
                for (int i = 0; i < cmbtaxtype.Items.Count; i++)
                {
                    AmisysItem obj = new AmisysItem();
                    obj = (AmisysItem)cmbtaxtype.Items[i];
                    if (ObjInvoice.TaxTypeId__IM_TaxTypeId == obj.Value)
                    {
                        cmbtaxtype.Text = cmbtaxtype.Items[i].ToString();
                        break;
                    }
                }

                for (int i = 0; i < cmbInvType.Items.Count; i++)
                {
                    AmisysItem obj = new AmisysItem();
                    obj = (AmisysItem)cmbInvType.Items[i];
                    if (ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId == obj.Value)
                    {
                        cmbInvType.Text = cmbInvType.Items[i].ToString();
                        break;
                    }
                }
                for (int i = 0; i < cmbSales.Items.Count; i++)
                {
                    AmisysItem obj = new AmisysItem();
                    obj = (AmisysItem)cmbSales.Items[i];
                    if (ObjInvoice.SalesAccId__IM_SalesAccId == obj.Value)
                    {
                        cmbSales.Text = cmbSales.Items[i].ToString();
                        break;
                    }
                }

                for (int i = 0; i < cmbTax1.Items.Count; i++)
                {
                    AmisysItem obj = new AmisysItem();
                    obj = (AmisysItem)cmbTax1.Items[i];
                    if (ObjInvoice.Tax1AccId__IM_Tax1AccId == obj.Value)
                    {
                        cmbTax1.Text = cmbTax1.Items[i].ToString();
                        break;
                    }
                }
                for (int i = 0; i < cmbTax2.Items.Count; i++)
                {
                    AmisysItem obj = new AmisysItem();
                    obj = (AmisysItem)cmbTax2.Items[i];
                    if (ObjInvoice.Tax2AccId__IM_Tax2AccId == obj.Value)
                    {
                        cmbTax2.Text = cmbTax2.Items[i].ToString();
                        break;
                    }
                }
                for (int i = 0; i < cmbTax3.Items.Count; i++)
                {
                    AmisysItem obj = new AmisysItem();
                    obj = (AmisysItem)cmbTax3.Items[i];
                    if (ObjInvoice.Tax3AccId__IM_Tax3AccId == obj.Value)
                    {
                        cmbTax3.Text = cmbTax3.Items[i].ToString();
                        break;
                    }
                }

                // Only the exact text "Cash" selects "Cash Sale". Any other value rewrites the
                // field on the loaded object to "Credit Sale".
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbcash.Text = "Cash Sale";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit Sale";
                    cmbcash.Text = "Credit Sale";
                }

                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                if (ObjInvoice.OrderNo__IM_OrderNo != null && ObjInvoice.OrderNo__IM_OrderNo != "")
                {
                    txtorderno.Text = ObjInvoice.OrderNo__IM_OrderNo.ToString();
                }
                // The challan number is also kept in EditChallanNO. When it is null or empty, both
                // txtchallanno and EditChallanNO keep their previous values.
                if (ObjInvoice.ChallanNo__IM_ChallanNo != null && ObjInvoice.ChallanNo__IM_ChallanNo != "")
                {
                    txtchallanno.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                    EditChallanNO = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();


                }
                InvType = txtPrefix.Text;
                // int.Parse throws on non-integer invoice-number text, skipping the transport,
                // payment and total fields below.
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

                // Charges and totals are computed from whatever rows the grid already holds,
                // because this method adds none.
                FillSetChargesAndTotalNew();
                // The received-amount box and its label are shown only for amounts above zero.
                // Otherwise their visibility is left unchanged.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                    lblRcvd.Visible = true;
                }

                // Set after FillSetChargesAndTotalNew, so the stored bill amount is what remains
                // in txtTotal.
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
           
        }

        /// <summary>
        /// Rebuilds the grid from the saved transactions of invoice Id. blnGridChanged is false
        /// while rows are written and recalculated, and it is set true only on success. After an
        /// exception it stays false.
        /// </summary>
        public void FillGV(long Id)
        {
            try
            {
                int ItemId;
                int GroupNo;
                blnGridChanged = false;

                Purchase OINV = new Purchase();
                List<PurchaseTransaction> LstINVT = new List<PurchaseTransaction>();
                Item objItem = new Item();
                // Transactions are read before AddColumns, so a failed read leaves the grid's
                // columns as they were.
                LstINVT = ObjPurchaseDL.Read_InvoiceTransactionForBelnodexEdit(Id);

                AddColumns();
                // blnGridChanged is cleared again after AddColumns, so it is still false when row
                // building begins.
                blnGridChanged = false;

                for (int i = 0; i < LstINVT.Count; i++)
                {
                    // As in the direct loader, rows start at index 1, leaving row 0 in place.
                    // Insert needs at least one existing row.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = (i + 1);

                    dataGridView1[1, i + 1].Value = alstCustomer.SelId;

                    // Each row needs the item record for its group name. A missing item or a null
                    // group number throws and stops the rebuild with blnGridChanged still false.
                    ItemId = Convert.ToInt32(LstINVT[i].ItemId__IT_ItemId.ToString());
                    objItem = Program.ObjItemDL.ReadItem(ItemId);
                    GroupNo = Convert.ToInt32(objItem.GroupNo__IM_GrpNo.ToString());

                    dataGridView1[2, i + 1].Value = ItemId;
                    dataGridView1[3, i + 1].Value = objItem.GroupName;
                    dataGridView1[4, i + 1].Value = LstINVT[i].ItemId__IT_ItemId;
                    dataGridView1[5, i + 1].Value = LstINVT[i].ItemName;
                    dataGridView1[6, i + 1].Value = LstINVT[i].SrNo__IT_SrNo;
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[16, i + 1].Value = LstINVT[i].Remark1__IT_Remark1;

                    // Columns 17 to 20 are zeroed here. In the direct loader, those same columns
                    // hold pieces, metres, MRP and quantity.
                    dataGridView1[17, i + 1].Value = 0;
                    dataGridView1[18, i + 1].Value = 0;
                    dataGridView1[19, i + 1].Value = 0;
                    dataGridView1[20, i + 1].Value = 0;

                    // Column 28 receives the stored piece count, while the direct loader puts PTR
                    // in this column.
                    dataGridView1[28, i + 1].Value = LstINVT[i].Pcs__IT_Pcs;

                    dataGridView1[29, i + 1].Value = LstINVT[i].Extra2__IT_Extra2;
                    dataGridView1[30, i + 1].Value = LstINVT[i].Flag__IT_Flag;
                    // Column 31 takes the stored rate type instead of the fixed "P" used by the
                    // direct loader.
                    dataGridView1[31, i + 1].Value = LstINVT[i].RateType__IT_RateType;

                    dataGridView1[34, i + 1].Value = LstINVT[i].Rate__IT_Rate;

                    // Column 36 is ticked only for the exact string "T". Null, empty and all other
                    // values give false.
                    if (LstINVT[i].Extra1__IT_Extra1 != null && LstINVT[i].Extra1__IT_Extra1.ToString() != "")
                    {
                        if (LstINVT[i].Extra1__IT_Extra1 == "T")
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

                // The grid is passed by reference with the mode "F" and recalculated once all rows
                // are in place. blnGridChanged becomes true only after this call returns.
                AmiGridView.InvoiceGridCalculate(ref dataGridView1,"F");

                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                // The error is reported the same way as in the other loaders: a message box, then
                // the exception log, with no rethrow.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
           
        }
    }
}
