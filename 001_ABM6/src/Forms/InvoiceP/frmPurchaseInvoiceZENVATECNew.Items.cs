/*
 * Builds and edits the item grid of a purchase invoice form. FillGridView reads pending
 * transactions for the selected order and optional gate pass through ObjPurchaseDL, rebuilds the
 * columns with AddColumns and writes one row per transaction below a hidden first row, then
 * recalculates charges. FillGPNO loads the gate pass combo, and its selection handler reloads the
 * grid and the labels. btnAdd_Click checks the entry boxes and quantity limits, then AddItem
 * either inserts a new row through SetAddItem when Flag is "N" or overwrites row Introw when Flag
 * is "E". The fields SaveFlag, Flag, SRFlag, blnGridChanged and the order and gate pass quantities
 * are shared across these calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Drawing;

using Weldano;

namespace ABM_6.Forms.InvoiceP
{
    using Account = ABM6_Account.Account;
    public partial class frmPurchaseInvoiceZENVATECNew : Form
    {
        #region Add Columns To GridView and Fill
        /// <summary>
        /// Chooses one of four read methods by whether a gate pass is chosen, whether the form is
        /// new or editing, and whether the chosen order or gate pass is the one the invoice was
        /// saved against. It then fills the grid row by row and runs the shared charge calculation.
        /// </summary>
        public void FillGridView()
        {
            int ItemId = 0;
            int GpNo = 0;

            long accId = 0;
            long gpId = 0;
            try
            {
                // Cleared while the grid is rebuilt and set back to true only after the
                // recalculation at the end; an exception leaves it as the last step set it.
                this.blnGridChanged = false;

                ABM6_Invoice.Defination.Purchase objPurchaseDefination = new ABM6_Invoice.Defination.Purchase();
                List<ABM6_Invoice.Defination.PurchaseTransaction> objPurchaseTransactionList = new List<ABM6_Invoice.Defination.PurchaseTransaction>();
                ABM6_Item.Item objItem = new ABM6_Item.Item();

                // The order id comes from the Value of the selected cmbOANo entry.
                accId = long.Parse(((AmisysItem)cmbOANo.SelectedItem).Value.ToString());
                // Empty gate pass text leaves gpId at 0, the no-gate-pass case; the "----" entry
                // that FillGPNO adds also carries 0.
                if (cmbGpNo.Text != "")
                {
                    gpId = long.Parse(((AmisysItem)cmbGpNo.SelectedItem).Value.ToString());
                }
                // Three cases: an order is chosen (with or without a gate pass), only a gate pass
                // is chosen, or neither is chosen and the grid is emptied.
                if (accId != 0)
                {
                    AddColumns();

                    // With a gate pass, the edit read that takes InvoiceId is used only when
                    // editing and the chosen gate pass equals EDITGpId; a different gate pass or a
                    // new invoice uses the plain gate pass read.
                    if (gpId != 0)
                    {
                        if (SaveFlag == "New")
                        {
                            SRFlag = 0;
                            // SRFlag is reloaded on every path that fills rows; SetAddItem later
                            // writes it into column 30 of manual rows and increments it.
                            SRFlag = ObjPurchaseDL.GetTotalSRFlagForLornelio(accId);
                            objPurchaseTransactionList = ObjPurchaseDL.Read_GatePassTransactionForBallagee(accId, gpId);
                        }
                        else
                        {
                            if (EDITGpId == gpId)
                            {
                                SRFlag = 0;
                                SRFlag = ObjPurchaseDL.GetTotalSRFlagForLornelio(accId);
                                objPurchaseTransactionList = ObjPurchaseDL.Read_GatePassTransactionForBallageeEdit(accId, gpId, InvoiceId);
                            }
                            else
                            {
                                SRFlag = 0;
                                SRFlag = ObjPurchaseDL.GetTotalSRFlagForLornelio(accId);
                                objPurchaseTransactionList = ObjPurchaseDL.Read_GatePassTransactionForBallagee(accId, gpId);
                            }
                        }
                    }
                    else
                    {
                        if (SaveFlag == "New")
                        {
                            SRFlag = 0;
                            SRFlag = ObjPurchaseDL.GetTotalSRFlagForLornelio(accId);
                            objPurchaseTransactionList = ObjPurchaseDL.Read_OrderTransactionForBallagee(accId);
                        }
                        else
                        {
                            // In edit mode the order edit read is used only when the invoice was
                            // saved against an order with no gate pass and that order equals the
                            // current accId; every other case reads the order's pending lines as
                            // for a new invoice.
                            if ((EDITOrderId != 0) && (EDITGpId == 0))
                            {
                                if (EDITOrderId == accId)
                                {
                                    SRFlag = 0;
                                    SRFlag = ObjPurchaseDL.GetTotalSRFlagForLornelio(accId);
                                    objPurchaseTransactionList = ObjPurchaseDL.Read_OrderTransactionForBallageeEdit(accId, InvoiceId);
                                }
                                else
                                {
                                    SRFlag = 0;
                                    SRFlag = ObjPurchaseDL.GetTotalSRFlagForLornelio(accId);
                                    objPurchaseTransactionList = ObjPurchaseDL.Read_OrderTransactionForBallagee(accId);
                                }
                            }
                            else
                            {
                                SRFlag = 0;
                                SRFlag = ObjPurchaseDL.GetTotalSRFlagForLornelio(accId);
                                objPurchaseTransactionList = ObjPurchaseDL.Read_OrderTransactionForBallagee(accId);
                            }
                        }
                    }
                }
                else if ((accId == 0) && (gpId != 0))
                {
                    // This branch chooses between reads by Flag, not SaveFlag, and passes accId as
                    // 0 to the read methods.
                    AddColumns();
                    if (Flag == "New")
                    {
                        SRFlag = 0;
                        SRFlag = ObjPurchaseDL.GetTotalSRFlagForLornelio(accId);
                        objPurchaseTransactionList = ObjPurchaseDL.Read_GatePassTransactionForBallagee(accId, gpId);
                    }
                    else
                    {
                        if (EDITGpId == gpId)
                        {
                            SRFlag = 0;
                            SRFlag = ObjPurchaseDL.GetTotalSRFlagForLornelio(accId);
                            objPurchaseTransactionList = ObjPurchaseDL.Read_GatePassTransactionForBallageeEdit(accId, gpId, InvoiceId);
                        }
                        else
                        {
                            SRFlag = 0;
                            SRFlag = ObjPurchaseDL.GetTotalSRFlagForLornelio(accId);
                            objPurchaseTransactionList = ObjPurchaseDL.Read_GatePassTransactionForBallagee(accId, gpId);
                        }
                    }
                }
                else
                {
                    // With neither an order nor a gate pass, the entry boxes and grid are reset to
                    // empty columns and the method returns before any reading or recalculation.
                    Clear_GridText();
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                    return;
                }

                objPurchaseDefination = ObjPurchaseDL.Read_Order(accId, 0);

                // AddColumns ends by setting blnGridChanged to true, so it is cleared again before
                // rows are written.
                blnGridChanged = false;
                int i = 0;
                // Rows go in at index i + 1 because AddColumns hides row 0. For example, three
                // transactions fill rows 1, 2 and 3, numbered 1 to 3 in column 0.
                for (i = 0; i < objPurchaseTransactionList.Count; i++)
                {
                    dataGridView1.Rows.Insert(i + 1, 1);

                    dataGridView1[0, i + 1].Value = i + 1;
                    // Every row takes the id of the customer currently selected in alstCustomer,
                    // not a value from the transaction.
                    dataGridView1[1, i + 1].Value = this.alstCustomer.SelId;

                    // Group number and group name come from the item master read by ReadItem, so
                    // each row costs one item lookup.
                    ItemId = System.Convert.ToInt32(objPurchaseTransactionList[i].ItemId__IT_ItemId.ToString());
                    objItem = Program.ObjItemDL.ReadItem(ItemId);
                    GpNo = System.Convert.ToInt32(((ABM6_Item.baseItem)objItem).GroupNo__IM_GrpNo.ToString());

                    dataGridView1[2, i + 1].Value = GpNo;
                    dataGridView1[3, i + 1].Value = ((ABM6_Item.baseItem)objItem).GroupName;
                    dataGridView1[4, i + 1].Value = objPurchaseTransactionList[i].ItemId__IT_ItemId;
                    dataGridView1[5, i + 1].Value = objPurchaseTransactionList[i].ItemName;
                    dataGridView1[6, i + 1].Value = objPurchaseTransactionList[i].SrNo__IT_SrNo;
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[16, i + 1].Value = objPurchaseTransactionList[i].Remark1__IT_Remark1;

                    dataGridView1[17, i + 1].Value = objPurchaseTransactionList[i].Pcs__IT_Pcs;
                    dataGridView1[18, i + 1].Value = objPurchaseTransactionList[i].Mtrs__IT_Mtrs;
                    dataGridView1[19, i + 1].Value = objPurchaseTransactionList[i].MRP__IT_MRP;
                    dataGridView1[20, i + 1].Value = objPurchaseTransactionList[i].InvQty__IT_InvQty;
                    // Column 28 holds the quantity to invoice. When editing the same gate pass it
                    // is the stored PTR value; otherwise it is column 19 minus column 20, read
                    // back from the cells just written.
                    if (gpId != 0)
                    {
                        if (EDITGpId == gpId)
                        {
                            dataGridView1[28, i + 1].Value = objPurchaseTransactionList[i].PTR__IT_PTR; 
                        }
                        else
                        {
                            // Null or empty cells count as 0. For example, 50 in column 19 and 20
                            // in column 20 give "30"; a larger column 20 gives a negative result
                            // here.
                            double orderpcs = 0.0;
                            double proceessqty = 0.0;
                            double gridQty = 0.0;


                            if (dataGridView1[19, i + 1].Value != null && dataGridView1[19, i + 1].Value.ToString() != "")
                            {
                                orderpcs = System.Convert.ToDouble(dataGridView1[19, i + 1].Value.ToString());
                            }

                            if (dataGridView1[20, i + 1].Value != null && dataGridView1[20, i + 1].Value.ToString() != "")
                            {
                                proceessqty = System.Convert.ToDouble(dataGridView1[20, i + 1].Value.ToString());
                            }

                            gridQty = orderpcs - proceessqty;

                            dataGridView1[28, i + 1].Value = gridQty.ToString();
                        }
                        
                    }
                    else
                    {
                        // On the order path the difference uses columns 17 and 18 instead of 19
                        // and 20.
                        double orderpcs = 0.0;
                        double proceessqty = 0.0;
                        double gridQty = 0.0;


                        if (dataGridView1[17, i + 1].Value != null && dataGridView1[17, i + 1].Value.ToString() != "")
                        {
                            orderpcs = System.Convert.ToDouble(dataGridView1[17, i + 1].Value.ToString());
                        }

                        if (dataGridView1[18, i + 1].Value != null && dataGridView1[18, i + 1].Value.ToString() != "")
                        {
                            proceessqty = System.Convert.ToDouble(dataGridView1[18, i + 1].Value.ToString());
                        }

                        // For a new invoice the difference is taken as a positive amount. For
                        // example, 40 and 55 give 15, as do 55 and 40. When editing, the stored
                        // PTR value is used instead.
                        if (SaveFlag == "New")
                        {
                            if (orderpcs > proceessqty)
                            {
                                gridQty = orderpcs - proceessqty;
                            }
                            else
                            {
                                gridQty = proceessqty - orderpcs;
                            }
                            dataGridView1[28, i + 1].Value = gridQty.ToString();
                        }
                        else
                        {
                            dataGridView1[28, i + 1].Value = objPurchaseTransactionList[i].PTR__IT_PTR; 
                        }
                    }
                    dataGridView1[29, i + 1].Value = objPurchaseTransactionList[i].Extra2__IT_Extra2;
                    dataGridView1[30, i + 1].Value = objPurchaseTransactionList[i].Flag__IT_Flag;
                    dataGridView1[31, i + 1].Value = "M";
                    dataGridView1[34, i + 1].Value = objPurchaseTransactionList[i].Rate__IT_Rate;
                    // The check column 36 is true only when Extra1 is exactly "T"; null, empty or
                    // any other text gives false.
                    if (objPurchaseTransactionList[i].Extra1__IT_Extra1 != null && objPurchaseTransactionList[i].Extra1__IT_Extra1.ToString() != "")
                    {
                        if (objPurchaseTransactionList[i].Extra1__IT_Extra1 == "T")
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
                    // Any ChnManualClear text containing "T" overrides the Extra1 result. It
                    // forces the check on, copies the text into column 15, locks the cell and
                    // colours it dark red. AddItem later reads column 15 to decide whether to
                    // reset the check.
                    if (objPurchaseTransactionList[i].ChnManualClear != null && objPurchaseTransactionList[i].ChnManualClear.ToString() != "")
                    {
                        if (objPurchaseTransactionList[i].ChnManualClear.Contains("T"))
                        {
                            dataGridView1[36, i + 1].Value = true;
                            dataGridView1[15, i + 1].Value = objPurchaseTransactionList[i].ChnManualClear;
                            dataGridView1[36, i + 1].ReadOnly = true;
                            dataGridView1[36, i + 1].Style.BackColor = Color.DarkRed;
                        }
                    }
                }

                // The charge calculation runs once, after all rows are written, and passes the
                // grid by reference.
                Weldano.AmiGridView.InvoiceGridCalculate_EveryCharge(ref dataGridView1, "F");
                this.blnGridChanged = true;
            }
            catch (Exception ex)
            {
                // Each handler in this class catches any exception the same way. It builds a
                // message from the form name, the method name, the error text and its source,
                // shows it and writes it to the exception log. Execution then carries on in the
                // caller.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Fill Combo Boxes
        /*####################################Fill Combobox########################*/
        public void FillGPNO()
        {
            // Rebuilds cmbGpNo from the gate passes that ReadGPforLornelio returns for the
            // selected order, customer, current challan and EDITOrderId.
            long accId;
            long OrderId;
            List<ABM6_Invoice.Defination.Purchase> objOrderList;
            try
            {
                accId = alstCustomer.SelId;
                OrderId = ((AmisysItem)cmbOANo.SelectedItem).Value;
                objOrderList = new List<ABM6_Invoice.Defination.Purchase>();

                cmbGpNo.Items.Clear();
                // For a new invoice Challanid is reset to 0 before the query; when editing, the
                // loaded challan id is passed through.
                if (SaveFlag == "New")
                {
                    Challanid = 0;
                }
                objOrderList = ObjPurchaseDL.ReadGPforLornelio(OrderId, alstCustomer.SelId, Challanid, EDITOrderId);

                // The "----" entry with value 0 is always first, so choosing it makes FillGridView
                // treat the grid as having no gate pass.
                cmbGpNo.Items.Add(new AmisysItem("----", 0));
                for (int j = 0; j < objOrderList.Count; j++)
                {
                    // The display text is prefix, number and suffix joined by hyphens, followed by
                    // the customer reference in brackets. For example, "GP", 12, "A" and "R5" give
                    // "GP-12-A  (R5)"; with no suffix the text is "GP-12  (R5)". The entry also
                    // carries the record id, the reference and the order date as a short date
                    // string.
                    if (objOrderList[j].Suffix__IM_Suffix != null && objOrderList[j].Suffix__IM_Suffix.ToString() != "")
                    {
                        this.cmbGpNo.Items.Add(new AmisysItem(objOrderList[j].Prefix__IM_Prefix + "-" + objOrderList[j].InvoiceNumber__IM_InvoiceNo.ToString() + "-" + objOrderList[j].Suffix__IM_Suffix + "  (" + objOrderList[j].CustRefNo__IM_CustRefNo.ToString() + ")", objOrderList[j].Id__IM_Id, objOrderList[j].CustRefNo__IM_CustRefNo, 0, objOrderList[j].OrderDate__IM_OrderDate.ToShortDateString(), 0));
 
                    }
                    else
                    {
                        this.cmbGpNo.Items.Add(new AmisysItem(objOrderList[j].Prefix__IM_Prefix + "-" + objOrderList[j].InvoiceNumber__IM_InvoiceNo.ToString() + "  (" + objOrderList[j].CustRefNo__IM_CustRefNo.ToString() + ")", objOrderList[j].Id__IM_Id, objOrderList[j].CustRefNo__IM_CustRefNo, 0, objOrderList[j].OrderDate__IM_OrderDate.ToShortDateString(), 0));

                    }
                }
                // The placeholder entry is always present, so this check always passes and the
                // combo is set to "----" by its text.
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
        #endregion
        #region Hide Label
        /// <summary>
        /// The choice is made from the texts shown in the two combos, compared with the "----"
        /// placeholder, not from their selected values.
        /// </summary>
        public void HideLabel()
        {
            try
            {
                // lblgp is shown whenever a gate pass is chosen. Without one, lblorder shows.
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
        #region GP No SelectedIndexChanged
        /// <summary>
        /// Runs only while DirectFlag is "F". It first clears the entry boxes and then updates the
        /// gate pass date: from the selected entry's Text3, or today's date when "----" is chosen.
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
                        dtpGPDate.Text = ((AmisysItem)cmbGpNo.SelectedItem).Text3;
                        lblgp.Visible = true;
                        lblorder.Visible = false;
                    }
                    else
                    {
                        // Choosing the placeholder also blanks the challan number box.
                        dtpGPDate.Text = System.DateTime.Today.ToShortDateString();
                        txtchallanno.Text = "";
                    }

                    long gpId = long.Parse(((AmisysItem)cmbGpNo.SelectedItem).Value.ToString());
                    // The grid is reloaded here only when EditFlag is "T"; HideLabel runs in
                    // either case.
                    if (EditFlag == "T")
                    {
                        FillGridView();
                    }
                    HideLabel();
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
        #region Fill Combo Sales selected
        /// <summary>
        /// Fills cmbSales from the account list read for the configured purchase account id, which
        /// is passed as a string. It preselects the entry whose id equals that same value.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                // Clearing first stops repeated calls from adding the accounts twice.
                this.cmbSales.Items.Clear();

                string Salid = "0";
                Salid = Program.oGlobal.PurchaseAcc.ToString();

                List<Account> objAccount = new List<Account>();
                objAccount = Program.ObjAccountDL.ReadAccountAll(Salid);
                if (objAccount.Count > 0)
                {

                    for (int i = 0; i < objAccount.Count; i++)
                    {
                        this.cmbSales.Items.Add(new Weldano.AmisysItem(objAccount[i].Name__AM_AccName.ToString(), objAccount[i].Id__AM_AccId));

                        if (objAccount[i].Id__AM_AccId.ToString() == Salid)
                        {
                            // Items[i] is the entry just added, because the combo was cleared and
                            // items are added in list order.
                            this.cmbSales.Text = cmbSales.Items[i].ToString();
                        }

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
        #endregion
        #region Select Index Chhange
        /// <summary>
        /// Uses the chosen account's ContactPerson1 field as the invoice type prefix and derives
        /// the invoice number from it.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {

            try
            {
                int Id = int.Parse(((AmisysItem)cmbSales.SelectedItem).Value.ToString());
                ABM6_Account.AccountDetail objAccount = new ABM6_Account.AccountDetail();
                objAccount = ObjPurchaseDL.Read(Id);
                string InvType;
                int InvNumber;

                // For a new invoice, GetInvNoTypeWise gives the next number for the prefix, and
                // GetInvoiceNumber turns that number into the full invoice number text.
                if (SaveFlag == "New")
                {
                    txtPrefix.Text = objAccount.ContactPerson1__AD_CtPerson1;
                    InvType = txtPrefix.Text;
                    txtInvNo.Text = System.Convert.ToString(ObjPurchaseDL.GetInvNoTypeWise(InvType, "", 0, 0, 0));
                    // Convert.ToInt32 throws if the returned number text is not an integer; the
                    // catch below reports it.
                    InvNumber = Convert.ToInt32(txtInvNo.Text.ToString());
                    txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(InvNumber);
                }
                else
                {
                    InvType = objAccount.ContactPerson1__AD_CtPerson1;
                    // When editing, a new number is taken and the suffix cleared only if the
                    // account's prefix differs from the invoice's stored InvType. Otherwise the
                    // stored prefix, number and suffix are put back, and txtInvoiceNo is left as
                    // it is.
                    if (InvType != this.InvType)
                    {
                        txtSuffix.Text = "";
                        txtInvNo.Text = System.Convert.ToString(ObjPurchaseDL.GetInvNoTypeWise(InvType, "", 0, 0, 0));
                        InvNumber = Convert.ToInt32(txtInvNo.Text.ToString());
                        txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(InvNumber);
                        txtPrefix.Text = InvType;
                    }
                    else
                    {
                        txtPrefix.Text = this.InvType;
                        txtInvNo.Text = this.InvNo.ToString();
                        txtSuffix.Text = this.InvSuffix;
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
        #endregion
        #region Set blank columns and insert columns
        /// <summary>
        /// Rebuilds the grid from scratch: clears rows and columns, applies the
        /// "PurchaseInvoiceNew" layout from SetGridViewInvoice, then appends the Ochk check column.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // With user-added rows off, every row comes from the layout call or from inserts
                // in this class.
                dataGridView1.AllowUserToAddRows = false;
                Weldano.AmiGridView.SetGridViewInvoice("PurchaseInvoiceNew", ref dataGridView1);
                dataGridView1.Columns.Add(Ochk);
                // Index 36 is the Ochk column only when the layout supplies columns 0 to 35;
                // FillGridView, AddItem and SetAddItem all write the check value to column 36.
                dataGridView1.Columns[36].Width = 20;
                blnGridChanged = true;

                // This needs the layout call to leave at least one row. Row 0 is hidden, and data
                // rows are inserted from index 1.
                dataGridView1.Rows[0].Visible = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region For getting Maxno.
        /// <summary>
        /// Returns one more than the highest serial in column 6 among rows marked "I" in column 10,
        /// and 1 when there are none. For example, serials 1, 4 and 2 give 5.
        /// </summary>
        public int GetMaxNo_srno()
        {
            try
            {
                int grdcount = dataGridView1.Rows.Count;
                int addNum = 1;

                for (int i = 0; i < grdcount; i++)
                {
                    if (dataGridView1[10, i].Value != null)
                    {
                        if (dataGridView1[10, i].Value.ToString() == "I")
                        {
                            int tmp = 0;
                            if (dataGridView1[6, i].Value != null)
                            {
                                // A serial that is not an integer makes int.Parse throw, and the
                                // method then returns 0 after reporting.
                                tmp = int.Parse(dataGridView1[6, i].Value.ToString());
                                if (addNum <= tmp)
                                {
                                    addNum = tmp;
                                    addNum++;
                                }
                            }
                        }
                    }
                }
                return addNum;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        #endregion
        #region AddButton Click
        /// <summary>
        /// Checks run in a fixed order (item, pcs, rate, then the zero-rate question), and each
        /// failure puts focus on the offending box and stops. The quantity limits apply only while
        /// editing an existing row (Flag "E").
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                if (alstItem.SelText == "")
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstItem.Focus();
                    return;
                }
                if (txtPcs.Text == "")
                {
                    MessageBox.Show("Please enter Pcs", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPcs.Focus();
                    return;
                }
                if (txtRate.Text == "")
                {
                    MessageBox.Show("Please enter Rate", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtRate.Focus();
                    return;
                }
                // The zero-rate confirmation appears for any rate of zero or below, such as "0",
                // "0.0" or "-1".
                if (txtRate.Text != "")
                {
                    if (Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                    {
                        DialogResult Res;
                        Res = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (Res == DialogResult.No)
                        {
                            txtRate.Focus();
                            return;
                        }
                    }
                }
                if (Flag == "E")
                {
                    // With an order quantity, the gate pass limit is used when a gate pass
                    // quantity exists; otherwise the order limit is used. For example, orderQty1
                    // 80 and ProceeOrderQty 50 allow at most 30 pcs, so 31 is refused.
                    if (orderQty1 > 0)
                    {
                        if (gatepassqty > 0)
                        {
                            double currentQty = double.Parse(txtPcs.Text);
                            double remainingQty = 0;

                            // For example, gatepassqty 100 and ProcessChallanQty 70 leave 30, so
                            // any pcs above 30 are refused.
                            remainingQty = gatepassqty - ProcessChallanQty;

                            if (remainingQty < currentQty)
                            {
                                MessageBox.Show("Qty Should not more than " + remainingQty);
                                txtPcs.Focus();
                                return;
                            }

                        }
                        else
                        {
                            double currentQty = double.Parse(txtPcs.Text);
                            double remainingQty = 0;

                            remainingQty = orderQty1 - ProceeOrderQty;

                            if (remainingQty < currentQty)
                            {
                                MessageBox.Show("Qty Should not more than " + remainingQty);
                                txtPcs.Focus();
                                return;
                            }
                        }
                    }
                    // This gate pass limit runs whether or not an order quantity is set, so it
                    // also covers rows that have a gate pass quantity but no order quantity.
                    if (gatepassqty > 0)
                    {
                        double currentQty = double.Parse(txtPcs.Text);
                        double remainingQty = 0;

                        remainingQty = gatepassqty - ProcessChallanQty;

                        if (remainingQty < currentQty)
                        {
                            MessageBox.Show("Qty Should not more than " + remainingQty);
                            txtPcs.Focus();
                            return;
                        }
                    }
                }
                // After a successful add, the entry boxes are cleared and Flag goes back to "N",
                // so the next click inserts a new row.
                AddItem(0);
                Clear_GridTextBoxes();
                // The limits are zeroed so they do not carry over to the next item; they apply
                // again only once set to new values.
                orderQty1 = 0;
                ProceeOrderQty = 0;
                gatepassqty = 0;
                ProcessChallanQty = 0;
                alstItem.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the row entry boxes and sets Flag back to "N", which puts AddItem into insert
        /// mode. It also clears txtDesign and focuses the item box, unlike Clear_GridText, and
        /// leaves the group combo as it is.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                Flag = "N";
                txtPcs.Text = "";
                alstItem.Clear();
                txtRate.Text = "";
                txtItemRemarks.Text = "";
                txtDesign.Text = "";
                // Needs at least one unit entry; an empty combo throws, and the catch reports it.
                cmbUnit.Text = cmbUnit.Items[0].ToString();
                txtOrderqty.Text = "";
                txtrcvdqty.Text = "";
                txtpendingqty.Text = "";
                alstItem.Focus();
                alstItem.Enabled = true;
                cmbGroup.Enabled = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Clear_GridText
        /// <summary>
        /// Resets the same entry boxes as Clear_GridTextBoxes but also sets the group combo back to
        /// its first entry. It leaves txtDesign unchanged and does not move focus.
        /// </summary>
        public void Clear_GridText()
        {
            try
            {
                Flag = "N";
                cmbGroup.Text = cmbGroup.Items[0].ToString();
                cmbUnit.Text = cmbUnit.Items[0].ToString();
                txtPcs.Text = "";
                alstItem.Clear();
                txtRate.Text = "";
                txtItemRemarks.Text = "";
                txtOrderqty.Text = "";
                txtrcvdqty.Text = "";
                txtpendingqty.Text = "";
                alstItem.Enabled = true;
                cmbGroup.Enabled = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }        
        #endregion

        #region Add Item & Set Add Item
        /// <summary>
        /// Acts only when SaveFlag is "New" or "Edit". Flag "N" hands off to SetAddItem, and Flag
        /// "E" overwrites row Introw from the entry boxes. The Id argument is not read.
        /// </summary>
        public void AddItem(long Id)
        {
            try
            {
                if (alstItem.SelText == "")
                {
                    MessageBox.Show("please enter Item...");
                }
                if ((SaveFlag == "New") || (SaveFlag == "Edit"))
                {
                    if (Flag == "N")
                    {
                        SetAddItem();
                    }
                    else if (Flag == "E")
                    {
                        ABM6_Item.Item item = new ABM6_Item.Item();
                        int indexNo = Introw;
                        // Rows beyond index 22 are refused, and Flag is still reset to "N" below.
                        if (indexNo > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            // Column 0 takes the row index itself, which matches the row number
                            // because row 0 is hidden.
                            dataGridView1[0, indexNo].Value = indexNo;
                            dataGridView1[1, indexNo].Value = GvId;
                            dataGridView1[2, indexNo].Value = alstItem.SelGroupId;
                            dataGridView1[3, indexNo].Value = alstItem.SelGroup;
                            dataGridView1[4, indexNo].Value = alstItem.SelId;
                            dataGridView1[5, indexNo].Value = alstItem.SelText;
                            dataGridView1[16, indexNo].Value = txtItemRemarks.Text;
                            dataGridView1[7, indexNo].Value = txtDesign.Text;
                            dataGridView1[10, indexNo].Value = "I";
                            dataGridView1[28, indexNo].Value = txtPcs.Text;
                            dataGridView1[31, indexNo].Value = "M";
                            dataGridView1[34, indexNo].Value = double.Parse(txtRate.Text);
                            double a = double.Parse(txtPcs.Text);
                            double b = double.Parse(txtRate.Text);
                            // Amount is pcs times rate. For example, 12 pcs at 2.5 store 30 in
                            // column 35.
                            double amount = a * b;
                            dataGridView1[35, indexNo].Value = amount;
                            // The check is reset to false unless column 15 holds text containing
                            // "T", the manual clear mark set by FillGridView. Rows marked that way
                            // keep their locked check.
                            if (dataGridView1[15, indexNo].Value != null && dataGridView1[15, indexNo].Value.ToString() != "")
                            {
                                string Text = "";
                                Text = dataGridView1[15, indexNo].Value.ToString();
                                if (!Text.Contains("T"))
                                {
                                    dataGridView1[36, indexNo].Value = false;
                                }

                            }
                            else
                            {
                                dataGridView1[36, indexNo].Value = false;
                            }
                            // The totals boxes are filled from columns 28 and 35 of the grid's
                            // last row.
                            txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                            txtTotal.Text = dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString();
                        }
                        // The row being edited is done, so the form goes back to add mode and the
                        // item and group inputs are enabled again.
                        Flag = "N";
                        btnAdd.Text = "&Add";
                        alstItem.Enabled = true;
                        cmbGroup.Enabled = true;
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
        /*####################################Set Add item########################*/
        public void SetAddItem()
        {
            // Manual rows are allowed only when the order combo shows "----". Any chosen order
            // refuses the add, whether or not a gate pass is also chosen.
            try
            {
                if (cmbOANo.Text != "----")
                {
                    if (cmbGpNo.Text != "----")
                    {
                        MessageBox.Show("You Can Not Add This Item ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    else
                    {
                        MessageBox.Show("You Can Not Add This Item ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
                // Both selected ids are kept in fields; a positive value in either makes the new
                // row take the next SRFlag below.
                SelectedOrderId = ((AmisysItem)cmbOANo.SelectedItem).Value;
                SelectedGPId = ((AmisysItem)cmbGpNo.SelectedItem).Value;
                int j = 0;
                int srno = 1;
                string DTFlag = "";
                // Scans every row for an "I" row whose item id in column 4 matches the chosen
                // item, and asks before allowing a duplicate. A row with a null column 10 or 4
                // throws, and the catch reports it.
                int grdcount1 = dataGridView1.Rows.Count;
                    for (int i = 0; i < grdcount1; i++)
                    {
                        if (dataGridView1[10, i].Value.ToString() == "I")
                        {
                            if (dataGridView1[4, i].Value.ToString() == this.alstItem.SelId.ToString())
                            {
                                DTFlag = "T";
                            }
                        }
                    }
                    if (DTFlag == "T")
                    {
                        DialogResult Res;
                        Res = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (Res == DialogResult.No)
                        {
                            alstItem.Focus();
                            return;
                        }
                    }

                // Counts the "I" rows, so srno ends at count + 1, the index right after the last
                // item row when item rows follow the hidden row 0. For example, a hidden row plus
                // three items gives srno 4.
                for (; ; )
                {
                    if (j > dataGridView1.Rows.Count - 1)
                    {
                        break;
                    }
                    if (dataGridView1[10, j].Value.ToString() == "I")
                    {
                        srno++;
                    }
                    j++;
                }
                dataGridView1.Rows.Insert(srno, 1);
                dataGridView1[0, srno].Value = srno;
                dataGridView1[1, srno].Value = this.alstCustomer.SelId;
                dataGridView1[2, srno].Value = this.alstItem.SelGroupId;
                dataGridView1[3, srno].Value = this.alstItem.SelGroup;
                dataGridView1[4, srno].Value = this.alstItem.SelId;
                dataGridView1[5, srno].Value = this.alstItem.SelText;
                // The serial is taken before column 10 of the new row is set to "I", so the new
                // row's own empty cell is not counted.
                int Maxno = GetMaxNo_srno();
                dataGridView1[6, srno].Value = Maxno.ToString();
                dataGridView1[10, srno].Value = "I";
                dataGridView1[7, srno].Value = this.txtDesign.Text;
                dataGridView1[16, srno].Value = txtItemRemarks.Text;
                // Manual rows carry no order or gate pass quantities, so these four columns start
                // at 0.
                dataGridView1[17, srno].Value = 0;
                dataGridView1[18, srno].Value = 0;
                dataGridView1[19, srno].Value = 0;
                dataGridView1[20, srno].Value = 0;
                dataGridView1[28, srno].Value = txtPcs.Text;
                // SRFlag is written to the row and then incremented, so each such row gets the
                // next value after the one FillGridView loaded.
                if (SelectedOrderId > 0 || SelectedGPId > 0)
                {
                dataGridView1[30, srno].Value = SRFlag;
                SRFlag++;
                }
                dataGridView1[31, srno].Value = "M";
                dataGridView1[34, srno].Value = double.Parse(txtRate.Text);
               double a = double.Parse(txtPcs.Text);
               double b = double.Parse(txtRate.Text);
               double amount = a * b;
                // As in AddItem, the amount is pcs times rate, for example 12 × 2.5 = 30.
                dataGridView1[35, srno].Value = amount;
                dataGridView1[36, srno].Value = false;
                // The current cell moves first to the last row and then to the new row, so the new
                // row ends up selected.
                dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.Rows.Count - 1];
                dataGridView1.CurrentCell = dataGridView1[0, srno];
                // grdcount1 is the row count before the insert, which is now the index of the last
                // row. For example, five rows before give six after, and index 5 is read.
                txtP.Text = dataGridView1[28, grdcount1].Value.ToString();
                txtTotal.Text = dataGridView1[35, grdcount1].Value.ToString();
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
