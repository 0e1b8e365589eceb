/*
 * Fills the form's ObjInvoice from its text boxes, combo boxes and item grid, and supplies a few
 * input helpers for the same form. SetDataObject copies the header fields, collects challan ids in
 * the non-"F" DirectFlag mode, runs SetChargesAndTotal, and then rebuilds InvoiceItemDetail from
 * the grid rows whose column 10 holds "I", deriving cleared flags for each row from its quantity
 * columns. Its boolean result, along with the form fields it sets, such as DeleteFlag and
 * DirectInvoicechallanid, is left for the caller. The other methods fill the cash/credit and
 * cmbGpNo combos, filter numeric key presses, derive the invoice and challan text from the typed
 * number, and reload order details when cmbOANo changes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;

using ABM6_Invoice;
using ABM6_Invoice.Defination;

using Weldano;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceZALDANONew : Form
    {
        /// <summary>
        /// Result starts false and changes only in the final branch of the item loop, so the try
        /// block returns true only when at least one item row reaches that branch and the last such
        /// row passes the zero-total test. An exception returns true instead.
        /// </summary>
        public bool SetDataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                Result = false;
                ABM6_Account.Account ObjAcc = new ABM6_Account.Account();

                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                ObjInvoice.CustomerId__IM_CustId = alstCustomer.SelId;
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // Int32.Parse throws on an empty or non-numeric invoice number, and that sends
                // control to the catch block.
                ObjInvoice.InvNo__IM_InvNo = Int32.Parse(txtInvNo.Text);
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text;
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;

                // The customer's account is read only to copy its printing address into the
                // invoice header.
                ObjAcc = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstCustomer.SelId));

                ObjInvoice.CustomerAdd__IM_CustAdd = ObjAcc.AccDetails.PrintingAddress__AD_PrintingAddress;
                // Each combo's selected AmisysItem Value is turned into text and parsed, so every
                // one of these combos needs a selection; a null SelectedItem makes the Value
                // access throw.
                ObjInvoice.TaxTypeId__IM_TaxTypeId = int.Parse(((AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());
                ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = int.Parse(((AmisysItem)cmbInvType.SelectedItem).Value.ToString());
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(((AmisysItem)cmbSales.SelectedItem).Value.ToString());
                ObjInvoice.Tax1AccId__IM_Tax1AccId = int.Parse(((AmisysItem)cmbTax1.SelectedItem).Value.ToString());
                ObjInvoice.Tax2AccId__IM_Tax2AccId = int.Parse(((AmisysItem)cmbTax2.SelectedItem).Value.ToString());
                ObjInvoice.Tax3AccId__IM_Tax3AccId = int.Parse(((AmisysItem)cmbTax3.SelectedItem).Value.ToString());
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text;
                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text;
                ObjInvoice.Remarks1__IM_Remarks1 = txtremarks.Text;
                ObjInvoice.Remarks2__IM_Remarks2 = txtfromtype.Text;
                ObjInvoice.HasteId__IM_HasteId = alstHaste.SelId;
                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                // The bale count is left as it was when the box is empty, and Convert.ToInt16 caps
                // it at 32767.
                if (txtNoOfBales.Text.ToString() != "")
                {
                    ObjInvoice.NoOFBale__IM_NoOfBale = Convert.ToInt16(txtNoOfBales.Text.ToString());
                }

                // Only the exact text "Cash Sale", one of the two entries FillCashCredit adds,
                // yields "Cash". Any other text, including an empty one, is stored as "Credit".
                if (cmbcash.Text == "Cash Sale")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }
                // The net amount is set from ReceivedAmount here, before SetChargesAndTotal runs
                // further down.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;
                ObjInvoice.InvNo__IM_InvNo = Int32.Parse(txtInvNo.Text);
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;

                // EntryDate is stamped only for a new invoice, so an edit keeps the value already
                // in ObjInvoice, while ModifiedDate is stamped on every call.
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                ObjInvoice.Date__IM_Date = dtpInvoiceDate.Value.Date;
                ObjInvoice.ChallanNo__IM_ChallanNo = txtchallanno.Text;
                // Taking the date part drops the time of day, whatever the current culture.
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                ObjInvoice.LRNo__IM_LRNo = txtLRno.Text;
                ObjInvoice.LRDate__IM_LRDate = dtpLRDate.Value.Date;
                ObjInvoice.OrderNo__IM_OrderNo = txtorderno.Text;
                ObjInvoice.OrderDate__IM_OrderDate = dtporderdate.Value.Date;
                // The order reference text is copied only when the combo is not on "----", but
                // OrderId below is taken from the selected item in every case, so the combo must
                // always have a selection.
                if (cmbOANo.Text != "----")
                {
                    ObjInvoice.Rno__IM_RNo = cmbOANo.Text;
                }
                // Payment days stay unchanged when the box is empty; other non-numeric text
                // throws.
                if (txtpymtdays.Text != "")
                {
                    ObjInvoice.PymtDays__IM_PymtDays = Int32.Parse(txtpymtdays.Text);
                }
                ObjInvoice.CustRefNo__IM_CustRefNo = txtCustRefNo.Text.ToString();
                ObjInvoice.OtherRef__IM_OtherRef = txtOthersRefNo.Text.ToString();
                ObjInvoice.From__IM_From = cmbformreq.Text.ToString();
               ObjInvoice.OrderId__IM_OrderId = ((AmisysItem)cmbOANo.SelectedItem).Value;
                // With DirectFlag "F", the single challan id comes from cmbGpNo and is stored only
                // when that combo shows a real entry. Otherwise, the challan ids are gathered from
                // the grid rows into a comma-separated list.
                if (DirectFlag == "F")
                {
                    if (cmbGpNo.Text != "----" && cmbGpNo.Text != "")
                    {
                        ObjInvoice.ChallanId__IM_ChallanIds = ((AmisysItem)cmbGpNo.SelectedItem).Value.ToString();
                    }
                }
                else
                {
                    // A row is taken when column 10 is "I" and either column 28 is non-zero or
                    // column 36 reads as true; column 8 holds its challan id. The list keeps a
                    // trailing comma so that adding a leading comma lets Contains match whole ids
                    // only. With ids 5, 7 and 5, the list grows to "5,7,", and the second 5 is
                    // found as ",5," inside ",5,7,", while 2 would not match ",12,".
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        if (dataGridView1[10, i].Value.ToString() == "I")
                        {
                            if (Convert.ToDouble(dataGridView1[28, i].Value.ToString()) != 0 || Convert.ToBoolean(dataGridView1[36, i].Value.ToString()))
                            {
                                string s = dataGridView1[8, i].Value.ToString();
                                if (("," + strchallanid).Contains("," + s + ","))
                                {
                                }
                                else
                                {
                                    strchallanid = strchallanid + s + ",";
                                }
                            }
                        }
                    }
                    // The trailing comma is dropped, so "5,7," becomes "5,7". strchallanid is a
                    // form field that is not cleared in this method, so ids from an earlier call
                    // stay in it.
                    if (strchallanid != "")
                    {
                        strchallanid = strchallanid.Remove(strchallanid.Length - 1, 1);
                    }
                    DirectInvoicechallanid = strchallanid.ToString();
                }
                ObjInvoice.Type__IM_Type = "I";

                SetChargesAndTotal();

                // This comparison reads BillAmt after SetChargesAndTotal has run. A bill of 1000
                // with 1000 received gives "T", and with 800 received it gives "F".
                if (ObjInvoice.BillAmt__IM_BillAmt <= ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                // Existing item details are removed from the last index down, so each removal
                // leaves the lower indexes valid; the list is then rebuilt from the grid.
                int Cnt = ObjInvoice.InvoiceItemDetail.Count;

                if (Cnt > 0)
                {
                    for (int i = Cnt - 1; i >= 0; i--)
                    {

                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);

                    }
                }
                // c counts the item rows whose column 36 reads true and whose column 15 has no
                // 'T', but only while txtTotal reads exactly "0". It feeds the Result test at the
                // end.
                int c = 0;

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        if (dataGridView1[36, i].Value != null && dataGridView1[36, i].Value.ToString()!="")
                        {
                            string strHoldItem = "";
                            if (dataGridView1[15, i].Value != null && dataGridView1[15, i].Value.ToString() != "")
                            {
                                strHoldItem = dataGridView1[15, i].Value.ToString();
                            }
                            if (!strHoldItem.Contains('T') && Convert.ToBoolean(dataGridView1[36, i].Value.ToString()))
                            {
                                if (txtTotal.Text == "0" )
                                {
                                    c = c + 1;
                                }
                            }
                            
                           
                        }
                    }
                }

                // sc counts the same checked rows without a 'T' in column 15, whatever txtTotal
                // holds. When sc is above zero, every item row that is not saved falls into the
                // empty branch and never reaches the Result test.
                int sc = 0;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        string strHoldItem="";
                       if (dataGridView1[15, i].Value != null && dataGridView1[15, i].Value.ToString() !="")
                       {
                           strHoldItem = dataGridView1[15, i].Value.ToString();
                       }
                        if (!strHoldItem.Contains('T') && Convert.ToBoolean(dataGridView1[36, i].Value.ToString()))
                        {
                                sc = sc + 1;
                        }
                    }
                }
                // This is the main pass: each item row is either saved as a transaction, skipped
                // in the empty branch, or sent to the final branch that sets DeleteFlag and
                // Result.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    String strhold = "";
                    if (dataGridView1[15, i].Value != null && dataGridView1[15, i].Value.ToString() != "")
                    {
                        strhold = dataGridView1[15, i].Value.ToString();
                    }
                    if (dataGridView1[10, i].Value.ToString() == "I" )
                    {
                        // Because && binds tighter than ||, a row is saved when column 28 is
                        // non-zero, or when column 15 has no 'T' and column 36 reads true.
                        if (Convert.ToDouble(dataGridView1[28, i].Value.ToString()) != 0 || !strhold.Contains('T') && Convert.ToBoolean(dataGridView1[36, i].Value.ToString()))
                        {
                            ResultFlag = false;
                            InvoiceTransaction Trans = new InvoiceTransaction();

                            // Column 6 gives the serial number, column 1 the id and column 4 the
                            // item id. Each must parse, or the whole call falls into the catch
                            // block.
                            Trans.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[6, i].Value.ToString());
                            Trans.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                            // In the non-"F" mode, each row keeps its own challan id from column
                            // 8. In the "F" mode, all rows share the cmbGpNo selection, and
                            // ChallanId is not set when that combo shows "----" or nothing.
                            if (DirectFlag == "F")
                            {
                                if (cmbGpNo.Text != "----" && cmbGpNo.Text != "")
                                {
                                    Trans.ChallanId__IT_ChallanId = Convert.ToInt64(((AmisysItem)cmbGpNo.SelectedItem).Value.ToString());
                                }
                            }
                            else
                            {
                                Trans.ChallanId__IT_ChallanId = Convert.ToInt64(dataGridView1[8, i].Value.ToString());
                            }





                            // Every row gets the same order id from the cmbOANo selection.
                            Trans.OrderId__IT_OrderId = ((AmisysItem)cmbOANo.SelectedItem).Value;
                            Trans.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                            // Which cleared flags are set depends on which of the order and
                            // challan ids are non-zero. With both set, the bill quantity in column
                            // 19 is compared to the sum of columns 20 and 28: a bill of 10 with 4
                            // and 6 gives 10 <= 10, so "T". A bill quantity of 0 leaves both flags
                            // unset.
                            if (Trans.OrderId__IT_OrderId != 0 && Trans.ChallanId__IT_ChallanId != 0)
                            {
                                double TBillQty = 0;
                                double TCancel = 0;
                                double TCancelwithoutOrder = 0;
                                double TtotalCancel=0;

                                TBillQty = Convert.ToDouble(dataGridView1[19, i].Value.ToString());
                                TCancel = Convert.ToDouble(dataGridView1[20, i].Value.ToString());
                                TCancelwithoutOrder = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                                TtotalCancel = TCancel + TCancelwithoutOrder;
                                if (TBillQty > 0)
                                {
                                    if (TBillQty <= TtotalCancel)
                                    {
                                        Trans.Cleard = "T";
                                        Trans.Extra3__IT_Extra3 = "T";
                                    }
                                    else
                                    {
                                        Trans.Cleard = "F";
                                        Trans.Extra3__IT_Extra3 = "F";
                                    }
                                }


                            }
                            else if (Trans.OrderId__IT_OrderId != 0 && Trans.ChallanId__IT_ChallanId == 0)
                            {
                                double Leve2Qty = 0;
                                double Level2CanQty = 0;
                                double Level2CanWithoutorderQty = 0;
                                double Level2Total = 0;

                                Leve2Qty = Convert.ToDouble(dataGridView1[17, i].Value.ToString());
                                Level2CanQty = Convert.ToDouble(dataGridView1[18, i].Value.ToString());
                                Level2CanWithoutorderQty = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                                Level2Total = Level2CanQty + Level2CanWithoutorderQty;

                                if (Leve2Qty <= Level2Total)
                                {
                                    Trans.Cleard = "T";
                                    Trans.Extra3__IT_Extra3 = "T";
                                }
                                else
                                {
                                    Trans.Cleard = "F";
                                    Trans.Extra3__IT_Extra3 = "F";
                                }
                            }

                            // With a challan but no order, the same column 19 test runs without
                            // the zero guard and sets only Cleard, leaving Extra3 unset. When both
                            // ids are 0, no cleared flag is set at all.
                            if(Trans.OrderId__IT_OrderId==0 && Trans.ChallanId__IT_ChallanId!=0)
                            {
                                double TBillQty = 0;
                                double TCancel = 0;
                                double TCancelwithoutOrder = 0;
                                double TtotalCancel = 0;

                                TBillQty = Convert.ToDouble(dataGridView1[19, i].Value.ToString());
                                TCancel = Convert.ToDouble(dataGridView1[20, i].Value.ToString());
                                TCancelwithoutOrder = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                                TtotalCancel = TCancel + TCancelwithoutOrder;

                                if (TBillQty <= TtotalCancel)
                                {
                                    Trans.Cleard = "T";
                                }
                                else
                                {
                                    Trans.Cleard = "F";
                                }
                            }
                            Trans.ItemName = dataGridView1[5, i].Value.ToString();

                            // The optional text columns 7, 9, 16 and 29 and the numeric columns 28
                            // and 30 are copied only when present. Columns 31, 34 and 35 are read
                            // unconditionally and must hold values.
                            if (dataGridView1[7, i].Value != null && dataGridView1[7, i].Value.ToString() != "")
                            {
                                Trans.Desc2__IT_Desc2 = dataGridView1[7, i].Value.ToString();
                            }
                            if (dataGridView1[9, i].Value != null && dataGridView1[9, i].Value.ToString() != "")
                            {
                                Trans.Extra4__IT_Extra4 = dataGridView1[9, i].Value.ToString();
                            }
                            if (dataGridView1[16, i].Value != null && dataGridView1[16, i].Value.ToString() != "")
                            {
                                Trans.Desc3__IT_Desc3 = dataGridView1[16, i].Value.ToString();
                            }
                            if (dataGridView1[28, i].Value != null && dataGridView1[28, i].Value.ToString() != "")
                            {
                                Trans.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                            }
                            if (dataGridView1[30, i].Value != null && dataGridView1[30, i].Value.ToString() != "")
                            {
                                Trans.Flag__IT_Flag = Int32.Parse(dataGridView1[30, i].Value.ToString());
                            }
                            if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString() != "")
                            {
                                Trans.Extra2__IT_Extra2 = dataGridView1[29, i].Value.ToString();
                            }
                            Trans.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();
                            Trans.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                            Trans.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                            // Manual clearing needs column 36 to be exactly the string "True",
                            // which is what a bool true turns into. A row held with 'T' in column
                            // 15 is recorded as not manually cleared even when checked, and an
                            // empty column 36 leaves both fields unset.
                            if (dataGridView1[36, i].Value != null && dataGridView1[36, i].Value.ToString() != "")
                            {

                                if (dataGridView1[36, i].Value.ToString() == "True")
                                {
                                    string strholditemv = "";
                                    if (dataGridView1[15, i].Value != null && dataGridView1[15, i].Value.ToString() != "")
                                    {
                                        strholditemv = dataGridView1[15, i].Value.ToString();
                                    }
                                    if (!strholditemv.Contains('T'))
                                    {
                                        Trans.ManualCleared = "T";
                                        Trans.Extra1__IT_Extra1 = "T";
                                    }
                                    else
                                    {
                                        Trans.ManualCleared = "F";
                                        Trans.Extra1__IT_Extra1 = " F ";
                                    }
                                }
                                else
                                {
                                    Trans.ManualCleared = "F";
                                    Trans.Extra1__IT_Extra1 = "F";
                                }
                            }

                            ObjInvoice.InvoiceItemDetail.Add(Trans);
                        }
                        else if ((Convert.ToDouble(dataGridView1[28, i].Value.ToString()) == 0 || !Convert.ToBoolean(dataGridView1[36, i].Value.ToString())) && ((txtTotal.Text != "0" && txtP.Text != "0") || sc > 0))
                        {

                        }
                        else
                        {
                            // A row gets here only when it is not saved and it is not the case
                            // that both txtTotal and txtP differ from "0" or that sc is above
                            // zero. In edit mode, DeleteFlag is set to "T" for the caller to act
                            // on.
                            if (SaveFlag == "Edit")
                            {
                                DeleteFlag = "T";
                            }

                            // Since && binds tighter than ||, the result is false exactly when
                            // txtTotal is "0" and either c is above zero or txtP is not "0". For
                            // example, "0", "0" and c of 0 give true, while "0", "5" and c of 0
                            // give false.
                            if (txtTotal.Text == "0" && c > 0 || txtTotal.Text == "0" && txtP.Text != "0" && c == 0)
                            {
                                Result = false;
                            }
                            else
                            {
                                Result = true;
                            }


                        }
                    }
                }

                return Result;

            }

            catch (Exception ex)
            {
                // The fields assigned before the failure stay in ObjInvoice; the message is shown,
                // written to the exception log, and true is returned.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }

        }

        /// <summary>
        /// This rebuilds the two-entry list and selects the second entry, so the form defaults to
        /// "Credit Sale" and SetDataObject stores "Credit" unless the user picks "Cash Sale".
        /// </summary>
        public void FillCashCredit()
        {
            try
            {
                cmbcash.Items.Clear();
                cmbcash.Items.Add("Cash Sale");
                cmbcash.Items.Add("Credit Sale");
                cmbcash.Text = cmbcash.Items[1].ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // Once the text already has a decimal point, only digits and backspace pass;
                // before that, the point is allowed too, so "12.5" cannot get a second point. The
                // test reads the whole current text, so a point inside selected text still blocks
                // typing a new one.
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8) // 48-57 is Ascii Value For Decimal Character And 46 Is For Decimal Point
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46) // 48-57 is Ascii Value For Decimal Character And 46 Is For Decimal Point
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

        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {

            try
            {
                // Each handler passes its own text box, so the decimal-point test reads that box's
                // current text.
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {

            try
            {
                KeyPressValidation(ref txtRate, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int i = 0;
                // This runs on every change. An empty box maps to 0, while non-numeric text makes
                // Convert.ToInt32 throw and shows the error message.
                if (txtInvNo.Text.Length > 0)
                {
                    i = Convert.ToInt32(txtInvNo.Text);
                }

                // The data layer builds the invoice number text from the plain number. The bale
                // number copies that built text, while the challan number takes the parsed
                // integer, so typing "0042" gives the challan text "42".
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(i);

                txtBaleNo.Text = txtInvoiceNo.Text.ToString();
                txtchallanno.Text = i.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbOANo_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                long ID = 0;
                // Clear_GridText runs first on every selection change, including a return to
                // "----".
                Clear_GridText();
               
                if (cmbOANo.Text != "----")
                {
                    ABM6_Invoice.Defination.Invoice Ob = new ABM6_Invoice.Defination.Invoice();
                    ID = ((AmisysItem)cmbOANo.SelectedItem).Value;
                    // Order details are read for the chosen customer and the selected item's
                    // Value, while the order number and both dates come from the item's Text and
                    // Text3.
                    Ob = Program.ObjInvoiceDL.ReadOANoWithDataforLornelio(alstCustomer.SelId,ID);
                    txtpymtdays.Text = Ob.PymtDays__IM_PymtDays.ToString();

                    txtTransport.Text = Ob.TransportName__IM_Transport;
                    txtorderno.Text = ((AmisysItem)(cmbOANo.SelectedItem)).Text;
                    dtpOADate.Text = ((AmisysItem)(cmbOANo.SelectedItem)).Text3;
                    dtporderdate.Text = ((AmisysItem)(cmbOANo.SelectedItem)).Text3;

                    // FillGPNO runs only when EditItemFalg is already "T" and DirectFlag is "F".
                    // Otherwise, the flag is set to "T", so when EditItemFalg starts as something
                    // else, the first change skips the refill and later changes in the "F" mode
                    // perform it.
                    if (EditItemFalg == "T" && DirectFlag=="F")
                        FillGPNO();
                    else
                        EditItemFalg = "T";
                }
                else
                {
                    // With "----" selected, AddColumns runs, both date pickers are reset to
                    // today's short date text, and the order number is blanked.
                    AddColumns();
                    dtpOADate.Text = DateTime.Today.ToShortDateString();
                    dtporderdate.Text = DateTime.Today.ToShortDateString();
                    txtorderno.Text = "";
                }
                // The three tax rows sit at fixed offsets from the grid's end. With 20 rows, taxes
                // 1, 2 and 3 go to rows 6, 7 and 8, where column 3 takes the tax text and column
                // 34, the column SetDataObject reads as the rate, takes Value2. A grid with fewer
                // than 14 rows throws and lands in the catch block.
                if (cmbTax1.Text != "---")
                {
                    dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ((AmisysItem)cmbTax1.SelectedItem).Text.ToString();
                    dataGridView1[34, dataGridView1.Rows.Count - 14].Value = ((AmisysItem)cmbTax1.SelectedItem).Value2.ToString();
                }
                if (cmbTax2.Text != "---")
                {
                    dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ((AmisysItem)cmbTax2.SelectedItem).Text.ToString();
                    dataGridView1[34, dataGridView1.Rows.Count - 13].Value = ((AmisysItem)cmbTax2.SelectedItem).Value2.ToString();
                }
                if (cmbTax3.Text != "---")
                {
                    dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ((AmisysItem)cmbTax3.SelectedItem).Text.ToString();
                    dataGridView1[34, dataGridView1.Rows.Count - 12].Value = ((AmisysItem)cmbTax3.SelectedItem).Value2.ToString();
                }
                HideLabel();
               
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void FillGPNoWithOutOrder()
        {
            try
            {
               

                List<ABM6_Invoice.Defination.Invoice> LstInv = new List<ABM6_Invoice.Defination.Invoice>();
                long GPID=0;
                // The current cmbGpNo selection is read before Items.Clear below, which would
                // discard it. Empty combo text passes 0, and EDITGpId is passed along as it
                // stands.
                if(cmbGpNo.Text!="")
                GPID = long.Parse(((AmisysItem)cmbGpNo.SelectedItem).Value.ToString());

                LstInv = Program.ObjInvoiceDL.ReadGPforLornelioWithoutOrder(alstCustomer.SelId,GPID,EDITGpId);

                cmbGpNo.Items.Clear();
                cmbGpNo.Items.Add(new AmisysItem("----", 0));
                // Each entry shows the prefix, the invoice number and, when present, the suffix
                // joined by hyphens, followed by the customer reference in parentheses. A prefix
                // "A", number "12", suffix "B" and reference "R9" give "A-12-B  (R9)", and the
                // item's Value is the record id.
                for (int i = 0; i < LstInv.Count; i++)
                {
                    if (LstInv[i].Suffix__IM_Suffix != null && LstInv[i].Suffix__IM_Suffix.ToString() != "")
                    {
                        cmbGpNo.Items.Add(new AmisysItem(LstInv[i].Prefix__IM_Prefix + "-" + LstInv[i].InvoiceNumber__IM_InvoiceNo + "-" + LstInv[i].Suffix__IM_Suffix + "  (" + LstInv[i].CustRefNo__IM_CustRefNo + ")", LstInv[i].Id__IM_Id, LstInv[i].CustRefNo__IM_CustRefNo, 0, LstInv[i].OrderDate__IM_OrderDate.ToShortDateString(), 0));
                    }
                    else
                    {
                        cmbGpNo.Items.Add(new AmisysItem(LstInv[i].Prefix__IM_Prefix + "-" + LstInv[i].InvoiceNumber__IM_InvoiceNo +  "  (" + LstInv[i].CustRefNo__IM_CustRefNo + ")", LstInv[i].Id__IM_Id, LstInv[i].CustRefNo__IM_CustRefNo, 0, LstInv[i].OrderDate__IM_OrderDate.ToShortDateString(), 0));

                    }
                   
                }
                // The "----" entry added first is always item 0, so this resets the combo to
                // "----" after every refill.
                if (cmbGpNo.Items.Count > 0)
                {
                    cmbGpNo.Text = cmbGpNo.Items[0].ToString();
                }
              
               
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
