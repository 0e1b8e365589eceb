/*
 * Fills the purchase invoice form's lists and its item grid from the purchase, item and account
 * data layers. A pick in cmbOANo clears the grid text, copies order header fields into text boxes
 * and date pickers, and refills cmbGpNo through FillGPNO or FillGPNoWithOutOrder. A pick in
 * cmbGpNo, when DirectFlag is "F" and EditFlag is "T", calls FillGridView, which picks the
 * data-layer read from SaveFlag, Flag, EDITOrderId, EDITGpId and InvoiceId and writes one grid row
 * per line. Both pick handlers then copy the chosen taxes into rows a fixed distance from the
 * grid's bottom. Fill_CmbTaxType must run before Fill_CmbInvType, which reads the tax type
 * selection. Every method catches its own exceptions, shows the message and writes it to the
 * exception log.
 */
using System;
using System.Windows.Forms;
using Weldano;
using ABM6_Invoice.Defination;
using ABM6_Invoice.DataLayer;
using ABM6_Reports;
using ABM6_Reports.Defination;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using ABM6_Item;
using ABM6_Account;
using ABM6_Account.Defination;
using System.Collections.Generic;
using System.Reflection;
using System.Linq;
using System.Drawing;

namespace ABM_6.Forms.InvoiceP
{
	public partial class frmPurchaseInvoiceNewForLornelio : Form
	{
		#region FUNCTION

        /// <summary>
        /// Rebuilds the cash/credit combo with exactly two entries. Clearing first means calling it
        /// again never duplicates them.
        /// </summary>
        public void FillCashCredit()
        {
            try
            {
                cmbcash.Items.Clear();

                cmbcash.Items.Add("Cash Sale");
                cmbcash.Items.Add("Credit Sale");

                // Index 1 is "Credit Sale", so credit is the default. Setting Text selects the
                // matching item rather than typing free text.
                cmbcash.Text = cmbcash.Items[1].ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Filters one keystroke for a numeric text box by setting e.Handled, which drops the key.
        /// Digits and backspace (char 8) always pass. A '.' passes only while the box has none yet,
        /// so "12" then '.' is accepted, but "12.5" then '.' is rejected. Every other key,
        /// including '-', is blocked. The rule is checked against the text as it stands before the
        /// key, not against any selected text the key would replace.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
                {
                    // A dot is already present, so only digits and backspace may get through.
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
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
                    // No dot yet, so one '.' is allowed along with digits and backspace.
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar !='.')
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        
        #endregion

        #region EVENT

        /// <summary>
        /// Sends the pieces box through the shared numeric key filter.
        /// </summary>
        private void txtPcs_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sends the rate box through the same numeric key filter as the pieces box.
        /// </summary>
        private void txtRate_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtRate, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Recomputes the formatted invoice number on every edit of the numeric invoice box.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // An empty box is passed to GetInvoiceNumber as 0. Text that is not a whole number
                // makes Convert.ToInt32 throw, and the catch below shows the message.
                int ValNO = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    ValNO = Convert.ToInt32(txtInvNo.Text);
                }
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(ValNO);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs when the order combo changes. It clears the grid text first, so values from the
        /// previous order never stay next to the new header fields. It then fills the header from
        /// the chosen order, or resets it for the "----" entry, and refreshes the GP list. Last, it
        /// writes the selected taxes into the grid.
        /// </summary>
        private void cmbOANo_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Int64 challanid = 0;
                Clear_GridText();
                if (cmbOANo.Text != "----")
                {
                    ABM6_Invoice.Defination.Purchase objprauch = new ABM6_Invoice.Defination.Purchase();

                    // The selected AmisysItem's Value is the id used for the order read. Text2 and
                    // Text3 of the same item give the order number and the date shown below.
                    challanid = ((AmisysItem)cmbOANo.SelectedItem).Value;

                    objprauch = ObjPurchaseDL.ReadOANoWithDataforLornelio(Convert.ToInt64(alstCustomer.SelId), Convert.ToInt64(challanid));
                    txtPaymtDays.Text = objprauch.PymtDays__IM_PymtDays.ToString();
                    txtPymtterms.Text = objprauch.PaymentRemarks__IM_PaymentRemarks.ToString();

                    txtTransport.Text = objprauch.TransportName__IM_Transport;

                    txtorderno.Text = ((AmisysItem)cmbOANo.SelectedItem).Text2;
                    dtpOADate.Text = ((AmisysItem)cmbOANo.SelectedItem).Text3;

                    dtporderdate.Text = ((AmisysItem)cmbOANo.SelectedItem).Text3;
                    txtchallanno.Text = "";

                    // The GP list is refilled only when EditItemFalg is already "T" and DirectFlag
                    // is "F". Otherwise the flag is just set to "T", so a first change made while
                    // it is not "T" skips the refill and later changes do it.
                    if (EditItemFalg == "T" && DirectFlag == "F")
                    {
                        FillGPNO();

                    }
                    else
                    {
                        EditItemFalg = "T";
                    }

                }
                else
                {
                    // The "----" entry means no order. Both order dates go back to today and the
                    // order text fields are emptied.
                    dtpOADate.Text = DateTime.Today.ToShortDateString();
                    dtporderdate.Text = DateTime.Today.ToShortDateString();
                    txtorderno.Text = "";
                    txtPymtterms.Text = "";
                    txtPaymtDays.Text = "";

                    // With no order chosen, the GP list is rebuilt from the read that takes no
                    // order id, but only when both edit ids are non-negative and DirectFlag is
                    // "F".
                    if (EDITOrderId >= 0 && EDITGpId >= 0)
                    {

                        if (DirectFlag == "F")
                        {
                            FillGPNoWithOutOrder();
                        }

                    }
                }


                //Fill Taxes
                if (cmbTax1.Text != "---")
                {

                    // The three tax rows sit at fixed offsets from the grid's end: tax 1 at
                    // Count-14, tax 2 at Count-13 and tax 3 at Count-12. With 20 rows they are
                    // rows 6, 7 and 8. Column 3 gets the tax item's text and column 34 gets its
                    // Value2. The placeholder here is "---" (three dashes), not the "----" used by
                    // the order and GP combos.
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

                // Updates the label pair from the final state of both combos.
                HideLabel();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds cmbGpNo from GP records not tied to an order, for the selected customer.
        /// </summary>
        public void FillGPNoWithOutOrder()
        {
            try
            {
                List<ABM6_Invoice.Defination.Purchase> lstpo = new List<ABM6_Invoice.Defination.Purchase>();

                long GPID = 0;
                lstpo = new List<ABM6_Invoice.Defination.Purchase>();

                // The current GP selection is read before the list is cleared. Its id goes into
                // the read together with EDITGpId, so the data layer can also see the entry
                // already in use.
                if (cmbGpNo.Text != "")
                {
                    GPID = long.Parse(((AmisysItem)cmbGpNo.SelectedItem).Value.ToString());
                }

                lstpo = ObjPurchaseDL.ReadGPforLornelioWithoutOrder(Convert.ToInt64(alstCustomer.SelId), GPID, EDITGpId);

                cmbGpNo.Items.Clear();
                // The "----" entry with value 0 always comes first, so index 0 always means no GP.
                cmbGpNo.Items.Add(new AmisysItem("----", 0));

                for (int i = 0; i < lstpo.Count; i++)
                {

                    // Entries with a suffix show as Prefix-No-Suffix followed by the customer ref
                    // in brackets: prefix "GP", number 12, suffix "A" and ref "R7" give "GP-12-A
                    // (R7)". Without a suffix the text is "GP-12  (R7)". The item also carries the
                    // record id, the customer ref, and the order date as Text3, which the GP pick
                    // handler copies into the GP date.
                    if (lstpo[i].Suffix__IM_Suffix != null && lstpo[i].Suffix__IM_Suffix.ToString() != "")
                    {

                        cmbGpNo.Items.Add(new AmisysItem(lstpo[i].Prefix__IM_Prefix + "-" + lstpo[i].InvoiceNumber__IM_InvoiceNo.ToString() + "-" + lstpo[i].Suffix__IM_Suffix + "  (" + lstpo[i].CustRefNo__IM_CustRefNo.ToString() + ")", lstpo[i].Id__IM_Id, lstpo[i].CustRefNo__IM_CustRefNo, 0d, lstpo[i].OrderDate__IM_OrderDate.ToShortDateString(), 0d));
                    }
                    else
                    {

                        cmbGpNo.Items.Add(new AmisysItem(lstpo[i].Prefix__IM_Prefix + "-" + lstpo[i].InvoiceNumber__IM_InvoiceNo.ToString() + "  (" + lstpo[i].CustRefNo__IM_CustRefNo.ToString() + ")", lstpo[i].Id__IM_Id, lstpo[i].CustRefNo__IM_CustRefNo, 0d, lstpo[i].OrderDate__IM_OrderDate.ToShortDateString(), 0d));
                    }
                }


                // The placeholder was added above, so this check always passes and "----" ends up
                // selected.
                if (cmbGpNo.Items.Count > 0)
                {
                    cmbGpNo.Text = cmbGpNo.Items[0].ToString();
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Loads the grid with transaction lines for the chosen order and/or GP. At least one of
        /// OrderId or Challanid must be non-zero. Otherwise the grid is emptied, its columns
        /// rebuilt and the method returns. cmbOANo must have a selected item, or the cast below
        /// fails and the catch reports it.
        /// </summary>
        public void FillGridView()
        {
            try
            {

                // blnGridChanged stays false while rows are inserted and is set true only after
                // the final recalculation.
                blnGridChanged = false;



                int itemid = 0;
                int Grpno = 0;
                long OrderId=0;
                long Challanid = 0;
                ABM6_Invoice.Defination.Purchase objPurch = new ABM6_Invoice.Defination.Purchase();
                List<ABM6_Invoice.Defination.PurchaseTransaction> lstt = new List<ABM6_Invoice.Defination.PurchaseTransaction>();

                ABM6_Item.Item objitem = new ABM6_Item.Item();

                OrderId = long.Parse(((AmisysItem)cmbOANo.SelectedItem).Value.ToString());

               

                // An empty GP combo leaves Challanid at 0. The "----" entry also gives 0, through
                // its item value.
                if (cmbGpNo.Text != "")
                {
                    Challanid = long.Parse(((AmisysItem)cmbGpNo.SelectedItem).Value.ToString());
                }


                // With an order, the branch depends on whether a GP is also chosen. SRFlag is
                // recomputed from OrderId on every path before the lines are read.
                if (OrderId != 0)
                {
                    AddColumns();

                    if (Challanid != 0)
                    {

                        // New invoice: the plain GP-line read. While editing, the edit variant
                        // that also takes InvoiceId is used only when the GP picked is the one
                        // being edited (EDITGpId). Any other GP falls back to the plain read.
                        if (SaveFlag == "New")
                        {
                            SRFlag = 0;
                            SRFlag = ObjPurchaseDL.GetTotalSRFlagForLornelio(OrderId);
                            lstt = ObjPurchaseDL.Read_GatePassTransactionForBelnodex(OrderId, Challanid);
                        }
                        else
                        {
                            if (EDITGpId == Challanid)
                            {
                                SRFlag = 0;
                                SRFlag = ObjPurchaseDL.GetTotalSRFlagForLornelio(OrderId);
                                lstt = ObjPurchaseDL.Read_GatePassTransactionForBelnodexEdit(OrderId, Challanid, InvoiceId);
                            }
                            else
                            {
                                SRFlag = 0;
                                SRFlag = ObjPurchaseDL.GetTotalSRFlagForLornelio(OrderId);
                                lstt = ObjPurchaseDL.Read_GatePassTransactionForBelnodex(OrderId, Challanid);
                            }

                        }
                       

                    }
                    else
                    {
                        //Based On EDIt PO worked 24.02.2016 if edit po and stock in not then we need fetch old po transaction
                        if (SaveFlag == "New")
                        {
                            SRFlag = 0;
                            SRFlag = ObjPurchaseDL.GetTotalSRFlagForLornelio(OrderId);
                            lstt = ObjPurchaseDL.Read_OrderTransactionForBelnodex(OrderId);
                        }
                        else
                        {
                            if (EDITOrderId != 0 && EDITGpId == 0)
                            {
                                if (EDITOrderId == OrderId)
                                {
                                    SRFlag = 0;
                                    SRFlag = ObjPurchaseDL.GetTotalSRFlagForLornelio(OrderId);
                                    lstt = ObjPurchaseDL.Read_OrderTransactionForBelnodexEdit(OrderId,InvoiceId);
                                }
                                else
                                {
                                    SRFlag = 0;
                                    SRFlag = ObjPurchaseDL.GetTotalSRFlagForLornelio(OrderId);
                                    lstt = ObjPurchaseDL.Read_OrderTransactionForBelnodex(OrderId);
                                }
                            }
                            else
                            {
                                SRFlag = 0;
                                SRFlag = ObjPurchaseDL.GetTotalSRFlagForLornelio(OrderId);
                                lstt = ObjPurchaseDL.Read_OrderTransactionForBelnodex(OrderId);
                            }
                        }
                    }

                }
                else if (OrderId == 0 && Challanid != 0)
                {
                    AddColumns();

                    if (Flag == "New")
                    {
                        SRFlag = 0;
                        SRFlag = ObjPurchaseDL.GetTotalSRFlagForLornelio(OrderId);
                        lstt = ObjPurchaseDL.Read_GatePassTransactionForBelnodex(OrderId, Challanid);
                    }
                    else
                    {
                        if (EDITGpId == Challanid)
                        {
                            SRFlag = 0;
                            SRFlag = ObjPurchaseDL.GetTotalSRFlagForLornelio(OrderId);
                            lstt = ObjPurchaseDL.Read_GatePassTransactionForBelnodexEdit(OrderId, Challanid, InvoiceId);
                        }
                        else
                        {
                            SRFlag = 0;
                            SRFlag = ObjPurchaseDL.GetTotalSRFlagForLornelio(OrderId);
                            lstt = ObjPurchaseDL.Read_GatePassTransactionForBelnodex(OrderId, Challanid);
                        }

                    }

                }
                else
                {
                    // Neither id is set, so any earlier lines and columns are dropped and only the
                    // column layout is rebuilt.
                    Clear_GridText();
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                    return;
                }



                objPurch = ObjPurchaseDL.Read_Order(OrderId, 0);

                blnGridChanged = false;



                // Each line is inserted at i + 1, which leaves row 0 above the data. Column 0
                // takes a 1-based serial: the first line is row 1 with serial 1. The item is read
                // from the item data layer once per line for its group name.
                for (int i = 0; i < lstt.Count; i++)
                {
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;
                    dataGridView1[1, i + 1].Value = alstCustomer.SelId;
                    itemid = Convert.ToInt32(lstt[i].ItemId__IT_ItemId.ToString());
                    objitem = Program.ObjItemDL.ReadItem(itemid);
                    Grpno = Convert.ToInt32(objitem.GroupNo__IM_GrpNo.ToString());
                    dataGridView1[2, i + 1].Value = itemid;
                    dataGridView1[3, i + 1].Value = objitem.GroupName;

                    dataGridView1[4, i + 1].Value = lstt[i].ItemId__IT_ItemId;
                    dataGridView1[5, i + 1].Value = lstt[i].ItemName;

                   
                    dataGridView1[6, i + 1].Value = lstt[i].SrNo__IT_SrNo;

                    // Columns 10 and 31 get the fixed markers "I" and "P" on every loaded line.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[16, i + 1].Value = lstt[i].Remark1__IT_Remark1;
                    dataGridView1[17, i + 1].Value = lstt[i].Pcs__IT_Pcs;
                    dataGridView1[18, i + 1].Value = lstt[i].Mtrs__IT_Mtrs;
                    dataGridView1[19, i + 1].Value = lstt[i].MRP__IT_MRP;
                    dataGridView1[20, i + 1].Value = lstt[i].InvQty__IT_InvQty;

                    // Column 28 is filled from one of three sources. When editing the same GP it
                    // is the stored PTR. For another GP it is column 19 minus column 20: 100 and
                    // 40 give "60", and 40 and 100 give "-60". Empty or null cells count as 0
                    // throughout.
                    if (Challanid != 0)
                    {
                        if (EDITGpId == Challanid)
                        {

                            dataGridView1[28, i + 1].Value = lstt[i].PTR__IT_PTR;
                            
                        }
                        else
                        {
                            double OrderQty = 0;
                            double BalQty = 0;
                            double RestQty = 0;

                            if (dataGridView1[19, i + 1].Value != null && dataGridView1[19, i + 1].Value.ToString() != "")
                            {
                                OrderQty = Convert.ToDouble(dataGridView1[19, i + 1].Value.ToString());
                            }

                            if (dataGridView1[20, i + 1].Value != null && dataGridView1[20, i + 1].Value.ToString() != "")
                            {
                                BalQty = Convert.ToDouble(dataGridView1[20, i + 1].Value.ToString());
                            }
                            RestQty = OrderQty - BalQty;

                            dataGridView1[28, i + 1].Value = RestQty.ToString();
                        }
                    }
                    else
                    {
                        // Without a GP, a new invoice takes the distance between columns 17 and
                        // 18, never negative: 10 and 25 give 15, and 25 and 10 also give 15. An
                        // edit keeps the stored PTR.
                        double OrderQty = 0;
                        double BalQty = 0;
                        double RestQty = 0;

                        if (dataGridView1[17, i + 1].Value != null && dataGridView1[17, i + 1].Value.ToString() != "")
                        {
                            OrderQty = Convert.ToDouble(dataGridView1[17, i + 1].Value.ToString());
                        }

                        if (dataGridView1[18, i + 1].Value != null && dataGridView1[18, i + 1].Value.ToString() != "")
                        {
                            BalQty = Convert.ToDouble(dataGridView1[18, i + 1].Value.ToString());
                        }
                        if (SaveFlag == "New")
                        {

                            if (OrderQty > BalQty)
                            {
                                RestQty = OrderQty - BalQty;
                            }
                            else
                            {
                                RestQty = BalQty - OrderQty;
                            }
                            dataGridView1[28, i + 1].Value = RestQty.ToString();
                        }
                        else
                        {
                            dataGridView1[28, i + 1].Value = lstt[i].PTR__IT_PTR;
                        }
                    }

                    dataGridView1[29, i + 1].Value = lstt[i].Extra2__IT_Extra2;
                    dataGridView1[30, i + 1].Value = lstt[i].Flag__IT_Flag;
                    dataGridView1[31, i + 1].Value = "P";
                    dataGridView1[34, i + 1].Value = lstt[i].Rate__IT_Rate;

                    // The checkbox in column 36 is ticked only when Extra1 is exactly "T". Null,
                    // empty or any other value leaves it unticked.
                    if (lstt[i].Extra1__IT_Extra1 != null && lstt[i].Extra1__IT_Extra1.ToString() != "")
                    {
                        if (lstt[i].Extra1__IT_Extra1 == "T")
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

                    // Any ChnManualClear value containing "T" overrides that: the box is ticked,
                    // made read-only and coloured dark red, and the raw value is kept in column
                    // 15.
                    if (lstt[i].ChnManualClear != null && lstt[i].ChnManualClear.ToString() != "")
                    {
                        if (lstt[i].ChnManualClear.Contains("T"))
                        {
                            dataGridView1[36, i + 1].Value = true;
                            dataGridView1[15, i + 1].Value = lstt[i].ChnManualClear;
                            dataGridView1[36, i + 1].ReadOnly = true;
                            dataGridView1[36, i + 1].Style.BackColor = Color.DarkRed;
                        }
                    }
                }
                
                // Totals are recalculated once, after all lines are in place, with mode "F".
                Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");

                blnGridChanged = true;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds cmbGpNo with the GP records for the selected order and customer.
        /// </summary>
        public void FillGPNO()
        {
            try
            {
                Int64 CustomerId = 0;
                Int64 Orderid = 0;

                CustomerId = alstCustomer.SelId;

                // cmbOANo must have a selected item. The order id comes from that item's Value.
                Orderid = ((AmisysItem)cmbOANo.SelectedItem).Value;

                List<ABM6_Invoice.Defination.Purchase> lstpo = new List<ABM6_Invoice.Defination.Purchase>();

                cmbGpNo.Items.Clear();

                
                // In New mode the shared Challanid field is reset to 0 before the read. In edit
                // mode its current value is passed along with EDITOrderId.
                if (SaveFlag == "New")
                {
                    Challanid = 0;
                }
                lstpo = ObjPurchaseDL.ReadGPforLornelio(Orderid, Convert.ToInt64(alstCustomer.SelId), Challanid, EDITOrderId);
                // As in FillGPNoWithOutOrder, "----" with value 0 comes first and is the entry
                // left selected. Each record's text follows the same Prefix-No[-Suffix]  (ref)
                // format.
                cmbGpNo.Items.Add(new AmisysItem("----", 0));
                for (int i = 0; i < lstpo.Count; i++)
                {
                    if (lstpo[i].Suffix__IM_Suffix != null && lstpo[i].Suffix__IM_Suffix.ToString() != "")
                    {

                        cmbGpNo.Items.Add(new AmisysItem(lstpo[i].Prefix__IM_Prefix + "-" + lstpo[i].InvoiceNumber__IM_InvoiceNo.ToString() + "-" + lstpo[i].Suffix__IM_Suffix+ "  (" + lstpo[i].CustRefNo__IM_CustRefNo.ToString() + ")", lstpo[i].Id__IM_Id, lstpo[i].CustRefNo__IM_CustRefNo, 0d, lstpo[i].OrderDate__IM_OrderDate.ToShortDateString(), 0d));
                    }
                    else
                    {

                        cmbGpNo.Items.Add(new AmisysItem(lstpo[i].Prefix__IM_Prefix + "-" + lstpo[i].InvoiceNumber__IM_InvoiceNo.ToString() + "  (" + lstpo[i].CustRefNo__IM_CustRefNo.ToString() + ")", lstpo[i].Id__IM_Id, lstpo[i].CustRefNo__IM_CustRefNo, 0d, lstpo[i].OrderDate__IM_OrderDate.ToShortDateString(), 0d));
                    }
                }

                if (cmbGpNo.Items.Count > 0)
                {
                    cmbGpNo.Text = cmbGpNo.Items[0].ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Shows lblgp when a GP is chosen and lblorder otherwise. The four branches cover every
        /// pair of texts, so the result depends only on cmbGpNo: "----" shows lblorder and hides
        /// lblgp, any other text does the reverse. The order combo's text does not change the
        /// outcome.
        /// </summary>
        public void HideLabel()
        {
            try
            {
                if (cmbOANo.Text == "----" && cmbGpNo.Text == "----")
                {
                    lblorder.Visible = true;
                    lblgp.Visible = false;
                }
                else if (cmbOANo.Text != "----" && cmbGpNo.Text == "----")
                {
                    lblorder.Visible = true;
                    lblgp.Visible = false;
                }
                else if (cmbOANo.Text == "----" && cmbGpNo.Text != "----")
                {
                    lblorder.Visible = false;
                    lblgp.Visible = true;
                }
                else if (cmbOANo.Text != "----" && cmbGpNo.Text != "----")
                {
                    lblorder.Visible = false;
                    lblgp.Visible = true;
                }
                else
                {
                    lblorder.Visible = true;
                    lblgp.Visible = false;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

     
        #region Fill Type
        /// <summary>
        /// Acts only when DirectFlag is "F". It clears the grid text, sets the GP date from the
        /// chosen entry (or today for "----"), and reloads the grid when EditFlag is "T". It then
        /// rewrites the taxes and labels.
        /// </summary>
        private void cmbGpNo_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (DirectFlag == "F")
                {
                    Clear_GridText();
                    
                    if (cmbGpNo.Text != "----")
                    {

                        // Text3 holds the date stored in the GP item when the list was built.
                        dtpGPDate.Text = ((AmisysItem)cmbGpNo.SelectedItem).Text3;
                        lblgp.Visible = true;
                        lblorder.Visible = false;
                    }
                    else
                    {
                        dtpGPDate.Text = DateTime.Today.ToShortDateString();
                        txtchallanno.Text = "";
                    }

                    long  gpid = long.Parse(((AmisysItem)cmbGpNo.SelectedItem).Value.ToString());

                    // The grid is reloaded only when EditFlag is "T". Otherwise only its text is
                    // cleared above.
                    if (EditFlag == "T")
                    {
                        FillGridView();
                    }

                    //Fill Taxes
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
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills cmbtaxtype with all tax types and preselects the one whose id equals the value
        /// from Get_TaxType.
        /// </summary>
        public void Fill_CmbTaxType()
        {
            try
            {
                long CmbSelect = Program.oGlobal.SalesAcc;
                int indx = 0;
                int RetVal = 0;
                RetVal = Program.ObjAccountDL.Get_TaxType();
                TaxType oTaxType = new TaxType(Program.MyCmp2);
                cmbtaxtype.Items.Clear();
                List<TaxType> lst_TaxType = new List<TaxType>();
                lst_TaxType = oTaxType.ReadAllTaxType();
                if (lst_TaxType.Count > 0)
                {
                    // If no id matches, indx stays 0 and the first type is selected. If several
                    // match, the last one wins. An empty list leaves the combo empty with nothing
                    // selected.
                    for (int i = 0; i < lst_TaxType.Count; i++)
                    {
                        if (RetVal == lst_TaxType[i].Id__Z_Id)
                        {
                            indx = i;
                        }
                        cmbtaxtype.Items.Add(new AmisysItem(lst_TaxType[i].TaxType__z_taxtype.ToString(), lst_TaxType[i].Id__Z_Id));
                    }
                    if (cmbtaxtype.Items.Count > 0)
                    {
                        cmbtaxtype.Text = cmbtaxtype.Items[indx].ToString();
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Lists the invoice types for the tax type selected in cmbtaxtype and selects the first.
        /// It clears the list first, so a tax type with no invoice types leaves the combo empty.
        /// With nothing selected in cmbtaxtype, the cast fails and the catch reports it.
        /// </summary>
        public void Fill_CmbInvType()
        {
            try
            {
                int TaxTypevalue = int.Parse(((AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());

                ABM6_Account.Defination.InvoiceType objInvoiceType = new ABM6_Account.Defination.InvoiceType(Program.MyCmp2);
                List<ABM6_Account.Defination.InvoiceType> lst_InvoiceType = new List<ABM6_Account.Defination.InvoiceType>();

                cmbInvType.Items.Clear();

                lst_InvoiceType = objInvoiceType.Read(TaxTypevalue);
                if (lst_InvoiceType.Count > 0)
                {
                    for (int i = 0; i < lst_InvoiceType.Count; i++)
                    {
                        cmbInvType.Items.Add(new AmisysItem(lst_InvoiceType[i].InvType__Z_InvType.ToString(), lst_InvoiceType[i].Id__Z_Id));
                    }
                    if (cmbInvType.Items.Count > 0)
                    {
                        cmbInvType.Text = cmbInvType.Items[0].ToString();
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion


		#endregion

	}
}
