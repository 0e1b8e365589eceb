/*
 * Handles item entry and header checks on an invoice form, writing into the form's grid, text
 * boxes and the shared lstInvoiceTran list of per-size quantities. An item's sizes come either
 * from the colour/size dialog or, when the current-order option is on, from the pending lines of
 * the order in SelectedOrderId, which also sets ordersrNo. FillGV_OrderItem fills lstInvoiceTran
 * and the colour boxes that btnTransaction_Click then passes to the size dialog, and cmbPCSMtrs
 * and txtmtrs react to whether that list has entries. The tax combos write into summary rows at
 * fixed offsets from the end of the grid. Other handlers check accounts for a black-list flag, cap
 * the reference amount, and reject empty, zero or duplicate invoice numbers.
 */
#region NameSpaces

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using MySql.Data.MySqlClient;

using IxveRix;
using IxveRix.Defination;
using ABM6_Invoice.Defination;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using System.Reflection;
using ABM_6.MDI;
using ObbeNix;
using ABM6_Reports.Defination;
using ABM6_Invoice;
using ABM6_Item.Defination;
using LorraTor;
using ABM6_Utilites;
using System.Net.Mail;
using ABM6_Attendence.Defination;
using ABM6_Account;

#endregion

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceZENVATECNew : Form
    {


        #region Control Events


        /// <summary>
        /// Copies the chosen main tax into the grid row 14 rows above the last one: its id into
        /// column 4, its text into column 3 and its AD_TaxPer into column 34. It then refills the
        /// sub-tax combo for that id with type "O". A grid with fewer than 14 rows gives a negative
        /// row index.
        /// </summary>
        private void cmbTax1_SelectedIndexChanged(object sender, EventArgs e)
        {
            int intTaxMainId = 0;
            // SelectedItem is cast to DataRowView, so the combo must be bound to a DataTable that
            // has an AD_TaxPer column.
            System.Data.DataRowView drv1 = (System.Data.DataRowView)cmbTax1.SelectedItem;
            DataRow dr1 = drv1.Row;
            intTaxMainId = int.Parse(cmbTax1.SelectedValue.ToString());
            string taxType = "O";
            if (cmbTax1.Text != null)
            {
                dataGridView1[4, dataGridView1.Rows.Count - 14].Value = intTaxMainId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 14].Value = cmbTax1.Text;
                dataGridView1[34, dataGridView1.Rows.Count - 14].Value = dr1["AD_TaxPer"].ToString();
            }
            Fill_CmbTax2_2(intTaxMainId, taxType);
        }


        /// <summary>
        /// Same as the main tax handler, but it writes to the row 13 rows above the last one and
        /// refills nothing. A main tax and a sub tax therefore fill two adjacent rows.
        /// </summary>
        private void cmbTax2_SelectedIndexChanged(object sender, EventArgs e)
        {
            int intTaxSubId = 0;
            intTaxSubId = int.Parse(cmbTax2.SelectedValue.ToString());
            System.Data.DataRowView drv1 = (System.Data.DataRowView)cmbTax2.SelectedItem;
            DataRow dr1 = drv1.Row;
            if (cmbTax2.Text != null)
            {
                dataGridView1[4, dataGridView1.Rows.Count - 13].Value = intTaxSubId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 13].Value = cmbTax2.Text;
                dataGridView1[34, dataGridView1.Rows.Count - 13].Value = dr1["AD_TaxPer"].ToString();
            }

        }

        /// <summary>
        /// Sets up the salesman lookup popup: its place relative to gbWork, a 420 by 350 size, the
        /// company, the salesman account group and the list section it reads.
        /// </summary>
        void alstSalesMan_ShowList()
        {
            alstSalesMan.X_Axis = gbWork.Location.X + 580;
            alstSalesMan.Y_Axis = gbWork.Location.Y + 130;
            alstSalesMan.W_Width = 420;
            alstSalesMan.H_Height = 350;
            alstSalesMan.objCmp = Program.MyCmp2;
            alstSalesMan.GrpNo = Program.oGlobal.GrpSalesMan.ToString();
            alstSalesMan.strSectionName = "UserAccountList12";
        }
        /// <summary>
        /// When a salesman is picked, loads that account and copies its commission type and rate
        /// into the form. Rows[0] is read with no count check, so an account id that returns no row
        /// throws.
        /// </summary>
        void alstSalesMan_SelIndexChanged()
        {
            if (alstSalesMan.SelId > 0)
            {
                DataTable dt1 = new DataTable();
                Program.ObjAccountDL.ReadAccountNew_DataTable((long)alstSalesMan.SelId, ref dt1);
                cmbSCommtype.Text = dt1.Rows[0]["AD_CommType"].ToString();
                txtSalesManPer.Text = dt1.Rows[0]["AD_CommRate"].ToString();
            }
        }
        /// <summary>
        /// Opens the colour/size dialog for the chosen item and takes back its size breakdown. An
        /// empty lstInvoiceTran is first seeded with one entry that puts the typed pieces into all
        /// five sizes. A non-empty list is replaced by such an entry only if the user agrees. Any
        /// error, such as a non-numeric txtPcs, is shown and logged.
        /// </summary>
        private void btnTransaction_Click(object sender, EventArgs e)
        {
            try
            {
                #region Validations

                // Stops at once when no item is picked, so the dialog is never opened without an
                // item id.
                if (alstItem.SelId == 0)
                {
                    MessageBox.Show("Select Item");
                    alstItem.Focus();
                    return;
                }
                if (alstItem.SelGroupId != Program.oGlobal.ItemCatalogueGroup)
                {
                    if (txtColorId.Text.Trim().Length == 0)
                    {
                    }
                }



                #endregion Validations

                ABM_6.MDI.frmColorSizewiseItemZENVATEC obj = new ABM_6.MDI.frmColorSizewiseItemZENVATEC();
                // Qty is only set when the pieces box has text, so an empty box leaves the
                // dialog's own default.
                if (txtPcs.Text.ToString() != "")
                {
                    obj.Qty = double.Parse(txtPcs.Text.ToString());
                }
                obj.strColorId = txtColorId.Text.ToString();
                obj.strColorS = txtColor.Text.ToString();
                obj.Itemname = alstItem.SelText.ToString();
                obj.ItemId = alstItem.SelId;
                obj.X_Axis = groupBox2.Left + alstItem.Location.X;
                obj.Y_Axis = groupBox2.Top + alstItem.Location.Y;
                obj.InvType = "Invoice";
                // Example: pieces 5 with no breakdown yet gives one entry with S, M, L, XL and 2XL
                // each set to 5 for the typed colour.
                if (lstInvoiceTran.Count == 0)
                {
                    IxveRix.Defination.OrderTransaction Tran2 = new IxveRix.Defination.OrderTransaction();

                    Tran2.S__IT_S = obj.Qty;


                    Tran2.M__IT_M = obj.Qty;

                    Tran2.L__IT_L = obj.Qty;

                    Tran2.XL__IT_XL = obj.Qty;

                    Tran2.TwoXL__IT_2XL = obj.Qty;

                    Tran2.Color__IT_Color = txtColor.Text.ToString();
                    Tran2.ColorIds__IT_ColorIds = obj.strColorId;
                    lstInvoiceTran.Add(Tran2);
                }
                else
                {
                    DialogResult DR = System.Windows.Forms.MessageBox.Show("You want to update " + txtPcs.Text + " qty in All Size", "Message", System.Windows.Forms.MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (DR == System.Windows.Forms.DialogResult.Yes)
                    {
                        // Yes throws away any earlier per-size breakdown and replaces it with one
                        // entry of equal quantities. No keeps the existing list.
                        lstInvoiceTran = new List<IxveRix.Defination.OrderTransaction>();
                        IxveRix.Defination.OrderTransaction Tran2 = new IxveRix.Defination.OrderTransaction();

                        Tran2.S__IT_S = obj.Qty;


                        Tran2.M__IT_M = obj.Qty;

                        Tran2.L__IT_L = obj.Qty;

                        Tran2.XL__IT_XL = obj.Qty;

                        Tran2.TwoXL__IT_2XL = obj.Qty;
                        Tran2.Color__IT_Color = txtColor.Text.ToString();

                        Tran2.ColorIds__IT_ColorIds = obj.strColorId;
                        lstInvoiceTran.Add(Tran2);
                    }
                    else
                    {
                    }
                }


                // The dialog gets this list as it stands, and its result is read back only when
                // CancelFlag is not "T".
                obj.lstInvoiceTran = lstInvoiceTran;
                obj.StartPosition = FormStartPosition.CenterParent;
                obj.ShowDialog();

                // On confirm the form's list becomes the dialog's list, and the pieces box shows
                // the dialog's TotalQty.
                if (obj.CancelFlag != "T")
                {

                    lstInvoiceTran = new List<IxveRix.Defination.OrderTransaction>();
                    lstInvoiceTran = obj.lstInvoiceTran;

                    frmflag = true;
                    blnsizeflag = obj.blnsizeflag;

                    if (lstInvoiceTran.Count > 0)
                    {
                        double TotalQty = obj.TotalQty;
                        txtPcs.Text = TotalQty.ToString();
                    }
                }


                // A size breakdown fixes the meters at 0 and locks the box. Without one the box is
                // reopened, and pieces may come from the first entry's Pcs in the dialog's list.
                if (lstInvoiceTran.Count > 0)
                {
                    txtmtrs.Text = "0";
                    txtmtrs.Enabled = false;
                }
                else
                {

                    txtmtrs.Enabled = true;
                    txtmtrs.Text = "0";
                    if (obj.lstInvoiceTran.Count > 0)
                        txtPcs.Text = obj.lstInvoiceTran[0].Pcs__IT_Pcs.ToString();
                }
               



            }
            catch (Exception exc)
            {

                // Same error pattern as the other handlers: the form name, method name, message
                // and source are shown to the user and written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Puts "0" back whenever the meters box is cleared, so it never stays empty. The second
        /// TextChanged this causes finds text and stops.
        /// </summary>
        private void txtmtrs_TextChanged(object sender, EventArgs e)
        {
            if (txtmtrs.Text == "")
            {
                txtmtrs.Text = "0";
            }

        }

        /// <summary>
        /// While a size breakdown exists the unit cannot be MTRS; picking it shows a message and
        /// resets the combo to PCS.
        /// </summary>
        private void cmbPCSMtrs_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstInvoiceTran.Count > 0)
            {
                if (cmbPCSMtrs.Text == "MTRS")
                {
                    MessageBox.Show("You Can not Select MTRS");
                    cmbPCSMtrs.Text = "PCS";
                }
            }
            else
            {
            }
        }

        /// <summary>
        /// Sets up the transport lookup popup in the same way as the salesman list, but further
        /// left and over the transport account group.
        /// </summary>
        void alstTransport_ShowList()
        {
            alstTransport.X_Axis = gbWork.Location.X + 127;
            alstTransport.Y_Axis = gbWork.Location.Y + 130;
            alstTransport.W_Width = 420;
            alstTransport.H_Height = 350;
            alstTransport.objCmp = Program.MyCmp2;
            alstTransport.GrpNo = Program.oGlobal.GrpTransport.ToString();
            alstTransport.strSectionName = "UserAccountList12";
        }
      

        /// <summary>
        /// Lets through only digits, backspace (8) and the period (46); any other key is marked
        /// handled and dropped.
        /// </summary>
        private void txtDiscDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (!Char.IsDigit(e.KeyChar) && Convert.ToInt32(e.KeyChar) != 8 && Convert.ToInt32(e.KeyChar) != 46)
                {
                    e.Handled = true;
                }
            }
            catch (Exception exc)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        private void txtpymtterms_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Delegates to KeyPressValidation, which gets the box by ref along with the key
                // event.
                this.KeyPressValidation(ref txtpymtterms, e);

            }
            catch (Exception exc)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        private void txtSpecialDisc_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                this.KeyPressValidation(ref txtSpecialDisc, e);

            }
            catch (Exception exc)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        #endregion Control Events

        /// <summary>
        /// Filters keys in the wholesale discount box through KeyPressValidation, in the same way
        /// as the payment-terms and special-discount boxes.
        /// </summary>
        private void txtWholesaleDisc_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                this.KeyPressValidation(ref txtWholesaleDisc, e);
            }
            catch (Exception exc)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// On leaving the customer lookup, loads the account. If AD_BlackCustFlag is "T" it shows
        /// the account's remarks with a warning and puts focus back. Leaving is only warned against
        /// here, not blocked.
        /// </summary>
        private void alstcustomerNew_Leave(object sender, EventArgs e)
        {

            if (alstcustomerNew.SelId > 0)
            {
                DataTable dtblData = new DataTable();
                Program.ObjAccountDL.ReadAccountNew_DataTable(alstcustomerNew.SelId, ref dtblData);
                string blackCust = dtblData.Rows[0]["AD_Remarks"].ToString();
                if (dtblData.Rows[0]["AD_BlackCustFlag"].ToString() == "T")
                {
                    // The using statement covers only the next statement, so the font is disposed
                    // once the message box closes.
                    using (Font ft = new Font("Calibri", 20, FontStyle.Bold))
                    AmisysMessageBox.Show(blackCust + ". " + Environment.NewLine + "  You Can not save Record for this customer", "Warning", MessageBoxButtons.OK, MessageBoxIcon.None, ft);
                    alstcustomerNew.Focus();
                }
            }
        }

        /// <summary>
        /// Same black-list check as for the customer, applied to the agent account.
        /// </summary>
        private void alstAgent_Leave(object sender, EventArgs e)
        {
            if (alstAgent.SelId > 0)
            {
                DataTable dtblData = new DataTable();
                Program.ObjAccountDL.ReadAccountNew_DataTable(alstAgent.SelId, ref dtblData);
                string blackCust = dtblData.Rows[0]["AD_Remarks"].ToString();
                if (dtblData.Rows[0]["AD_BlackCustFlag"].ToString() == "T")
                {
                    using (Font ft = new Font("Calibri", 20, FontStyle.Bold))
                    AmisysMessageBox.Show(blackCust + ". " + Environment.NewLine + "  You Can not save Record for this agent", "Warning", MessageBoxButtons.OK, MessageBoxIcon.None, ft);
                    alstAgent.Focus();
                }
            }
        }

        /// <summary>
        /// Ticking the advance option shows the reference amount and starts it at the advance
        /// amount. Clearing the option hides it and resets it to "0".
        /// </summary>
        private void chkAdvance_CheckedChanged(object sender, EventArgs e)
        {
            if (chkAdvance.Checked == true)
            {
                txtReferenceAmt.Visible = true;
                txtReferenceAmt.Text = txtAdvanceAmt.Text.ToString();
            }
            else
            {
                txtReferenceAmt.Visible = false;
                txtReferenceAmt.Text = "0";

            }
        }

        private void pnlFooter_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Checks a positive reference amount against two limits. First it may not exceed the
        /// advance amount. Then it may not exceed the pending amount, which is the net in column 35
        /// of the grid's last row, minus ReceivedAmount, plus the packing charges. Both checks
        /// reset the box to "0" and refocus it.
        /// </summary>
        private void txtReferenceAmt_Leave(object sender, EventArgs e)
        {
            double RefAmt = 0;
            double AdvanceAmt = 0;
            if (txtReferenceAmt.Text != "")
            {
                RefAmt = Convert.ToDouble(txtReferenceAmt.Text.ToString());
            }
            if (RefAmt > 0)
            {
                if (txtAdvanceAmt.Text != "")
                {
                    AdvanceAmt = Convert.ToDouble(txtAdvanceAmt.Text.ToString());
                }
                if (AdvanceAmt < RefAmt)
                {
                    MessageBox.Show("You Can not add greater than " + AdvanceAmt + " amount. ", "Stop", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtReferenceAmt.Text = "0";
                    txtReferenceAmt.Focus();
                }
                else
                {
                    double NetAmount = 0;
                    if (dataGridView1[35, dataGridView1.Rows.Count - 1].Value != null)
                        NetAmount = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());
                    // The pending-amount check runs only when the net amount is positive, so an
                    // empty or zero net skips it.
                    if (NetAmount > 0)
                    {
                        // Example: net 1000, received 200 and packing 50 give a pending amount of
                        // 850, so a reference of 900 is refused and one of 800 is kept.
                        double Amount = NetAmount - ObjInvoice.ReceivedAmount + ObjInvoice.PackinCharges__IM_PackingCharges;
                        if (Amount < RefAmt)
                        {
                            MessageBox.Show("You Can Not Add " + RefAmt + " amount ... pending amount is " + Amount + " ");
                            txtReferenceAmt.Focus();
                            txtReferenceAmt.Text = "0";
                        }
                        else
                        {
                        }
                    }
                    else
                    {
                    }
                }
            }

        }

        /// <summary>
        /// Switches item entry between a free-text name box used to pick from the current order and
        /// the normal item lookup. Either way the grid entry boxes are cleared first.
        /// </summary>
        private void chkCurrentOrderItem_CheckedChanged(object sender, EventArgs e)
        {
            if (chkCurrentOrderItem.Checked == true)
            {
                txtItemName.Visible = true;
                alstItem.Visible = false;
                Clear_GridTextBoxes();
                chkCurrentOrderItem.Checked = true;

            }
            else
            {
                txtItemName.Visible = false;
                alstItem.Visible = true;
                Clear_GridTextBoxes();
            }

        }

        /// <summary>
        /// Any key pressed in the item name box opens the pending-order picker.
        /// </summary>
        private void txtItemName_KeyDown(object sender, KeyEventArgs e)
        {
            FillGV_OrderItem();
        }

        /// <summary>
        /// This function is crested for read pk of selected item in gridview
        /// </summary>
        public void FillGV_OrderItem()
        {
            // Clears the previous selection, order serial and size list first, so a cancelled pick
            // leaves nothing selected.
            try
            {
                alstItem.SelId = 0;
                alstItem.SelText = "";
                ordersrNo = 0;
                lstInvoiceTran = new List<IxveRix.Defination.OrderTransaction>();
                List<InvoiceTransaction> lst = new List<InvoiceTransaction>();
                ABM_6.Forms.Order.frmPendingOrderTranZENVATEC OrderTran = new Order.frmPendingOrderTranZENVATEC();
                DataTable dt = new DataTable();
                // Reads the order's transaction lines in mode "I" and drops fully delivered lines
                // before the picker is shown.
                ObjOrderDL.Read_SalesOrderTra_Invoice_ZENVATEC(SelectedOrderId, 0, 0, ref dt, "I");

                Set_Datatable(ref dt);

                OrderTran.InitialString = txtItemName.Text.ToString();
                OrderTran.dt = dt;
                OrderTran.X_Axis = groupBox2.Left + txtItemName.Location.X;
                OrderTran.Y_Axis = txtItemName.Location.Y;
                OrderTran.Templsttransaction = lst;
                OrderTran.ShowDialog();

                // Only "F" counts as a confirmed pick. In that case the item, the order serial and
                // the picked row are taken over.
                if (OrderTran.CancelFlag == "F")
                {
                    alstItem.SelText = OrderTran.ItemName;
                    txtItemName.Text = OrderTran.ItemName;
                    ordersrNo = OrderTran.OrderSrNo;
                    alstItem.SelId = OrderTran.ItemId;
                    DataRow RowDataSource = OrderTran.Selrow;

                    // Colour ids and colour codes are parallel comma lists. A comma is added to
                    // each so that every element, the last one included, ends with a comma.
                    // Example: "3,7" becomes "3,7,", giving "3" and then "7", paired with the
                    // matching code at the same place.
                    string ColorIds = RowDataSource["ColorIds"].ToString();
                    ColorIds += ",";

                    string clrids = "";
                    string CName = RowDataSource["ColorCode"].ToString();
                    CName += ",";
                    string clrnm = "";

                    while (ColorIds.Contains(","))
                    {
                        int k = ColorIds.IndexOf(',');
                        string g = ColorIds.Substring(0, k);
                        int l = CName.IndexOf(',');
                        string q = CName.Substring(0, l);

                        double ConfirmQty = 0;
                        double pendingQty = 0;
                        int getSrNoFromOrder = 0;
                        // An empty id, as between two commas, skips the lookup and leaves both
                        // quantities at 0.
                        if (g.Length > 0)
                        {
                            // Returns the order line's serial for this item, order serial and
                            // colour, and fills in its pending and confirmed quantities through
                            // ref.
                            getSrNoFromOrder = ObjOrderDL.get_SrNo_FromOrder(SelectedOrderId, alstItem.SelId, ordersrNo, g, ref pendingQty, ref ConfirmQty);

                        }

                        // A colour is used only when pending differs from confirmed, so an empty
                        // id (0 and 0) and a line whose two quantities are equal are skipped.
                        if (pendingQty != ConfirmQty)
                        {
                            clrids += g + ",";
                            clrnm += q + ",";
                            DataTable dtbl = new DataTable();
                            ObjOrderDL.ReadTransactionForZENVATEC(SelectedOrderId, alstItem.SelId, ordersrNo, getSrNoFromOrder, ref dtbl);
                            for (int i = 0; i < dtbl.Rows.Count; i++)
                            {
                                IxveRix.Defination.OrderTransaction Tran2 = new IxveRix.Defination.OrderTransaction();

                                // Each pass reads row i of dtbl, so each added transaction
                                // carries its own row's size quantities.
                                Tran2.S__IT_S = Convert.ToDouble(dtbl.Rows[i]["InvS"].ToString());
                                // Every size that is positive overwrites the pieces box, so it
                                // ends up holding the last positive size of the last row read.
                                if (Tran2.S__IT_S > 0)
                                {
                                    txtPcs.Text = Tran2.S__IT_S.ToString();
                                }

                                Tran2.M__IT_M = Convert.ToDouble(dtbl.Rows[i]["InvM"].ToString());
                                if (Tran2.M__IT_M > 0)
                                {
                                    txtPcs.Text = Tran2.M__IT_M.ToString();
                                }

                                Tran2.L__IT_L = Convert.ToDouble(dtbl.Rows[i]["InvL"].ToString());
                                if (Tran2.L__IT_L > 0)
                                {
                                    txtPcs.Text = Tran2.L__IT_L.ToString();
                                }

                                Tran2.XL__IT_XL = Convert.ToDouble(dtbl.Rows[i]["InvXL"].ToString());
                                if (Tran2.XL__IT_XL > 0)
                                {
                                    txtPcs.Text = Tran2.XL__IT_XL.ToString();
                                }

                                Tran2.TwoXL__IT_2XL = Convert.ToDouble(dtbl.Rows[i]["Inv2XL"].ToString());

                                if (Tran2.TwoXL__IT_2XL > 0)
                                {
                                    txtPcs.Text = Tran2.TwoXL__IT_2XL.ToString();
                                }
                                Tran2.Color__IT_Color = q.ToString();
                                Tran2.ColorIds__IT_ColorIds = g.ToString();
                                // The order line's serial is stored in ItemId1, which links this
                                // size entry back to its order line.
                                Tran2.ItemId1__IT_ItemId1 = getSrNoFromOrder;
                                string CheckRepeat = "T";
                                // Looks for an item row already in the grid, marked "I" in column
                                // 10, with the same order id (col 8), item id (col 4), order
                                // serial (col 9) and colour ids (col 22). The grid's last row is
                                // left out of the scan. A match marks the colour as already
                                // invoiced.
                                for (int j = 0; j < dataGridView1.Rows.Count - 1; j++)
                                {
                                    if (dataGridView1[10, j].Value.ToString() == "I")
                                    {
                                        ABM6_Invoice.Defination.InvoiceTransaction TransactioDatasource = new InvoiceTransaction();

                                        TransactioDatasource.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, j].Value.ToString());
                                        // Empty order, flag or colour cells leave the defaults,
                                        // which then fail the match unless the other side equals
                                        // them too.
                                        if (dataGridView1[8, j].Value != null && dataGridView1[8, j].Value.ToString() != "")
                                        {
                                            TransactioDatasource.OrderId__IT_OrderId = Convert.ToInt64(dataGridView1[8, j].Value.ToString());

                                        }
                                        if (dataGridView1[9, j].Value != null && dataGridView1[9, j].Value.ToString() != "")
                                        {
                                            TransactioDatasource.Flag__IT_Flag = Convert.ToInt32(dataGridView1[9, j].Value.ToString());

                                        }
                                        if (dataGridView1[22, j].Value != null && dataGridView1[22, j].Value.ToString() != "")
                                        {
                                            TransactioDatasource.ColorIds__IT_ColorIds = dataGridView1[22, j].Value.ToString();

                                        }

                                        if (TransactioDatasource.OrderId__IT_OrderId == SelectedOrderId && TransactioDatasource.ItemId__IT_ItemId == alstItem.SelId && TransactioDatasource.Flag__IT_Flag == ordersrNo && TransactioDatasource.ColorIds__IT_ColorIds == g)
                                        {
                                            CheckRepeat = "F";
                                            break;
                                        }
                                    }
                                }
                                // A colour already in the grid adds no size entry, so the same
                                // order line cannot be taken twice.
                                if (CheckRepeat == "T")
                                {
                                    lstInvoiceTran.Add(Tran2);
                                }
                            }
                        }

                        // Moves both lists past the element just used. The loop ends once no comma
                        // is left.
                        ColorIds = ColorIds.Substring(k + 1);
                        CName = CName.Substring(l + 1);
                    }
                    // Drops the trailing comma left by the appending, so "3,7," is shown as "3,7".
                    if (clrids.Length > 0)
                    {
                        txtColorId.Text = clrids.Substring(0, clrids.Length - 1);
                    }
                    if (clrnm.Length > 0)
                    {
                        txtColor.Text = clrnm.Substring(0, clrnm.Length - 1);
                    }


                    txtRate.Text = RowDataSource["IT_Rate"].ToString();
                }
                // A picked item that leaves no size entries means all its colours were skipped or
                // are already in the grid. The entry boxes are cleared and the user is told the
                // item is already picked.
                if (lstInvoiceTran.Count == 0 && alstItem.SelId > 0)
                {
                    ordersrNo = 0;

                    txtColor.Text = "";
                    txtColorId.Text = "";
                    txtPcs.Text = "";
                    txtRate.Text = "";
                    System.Windows.Forms.MessageBox.Show("Already pick this item");
                    txtItemName.Focus();
                    return;
                }

                // With no item the name box is cleared. Otherwise a Tab keystroke moves focus on
                // to the next field.
                if (alstItem.SelId == 0)
                {
                    txtItemName.Text = "";
                }

                else
                {
                    SendKeys.Send("{TAB}");
                }

            }
            catch (Exception exc)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// This method will call when another item create from pending order
        /// </summary>
        /// <param name="dt"></param>
        public void Set_Datatable(ref DataTable dt)
        {
            // Calls Delete on each row whose PendingQty parses to 0, so only lines with quantity
            // still pending reach the picker. A non-numeric PendingQty throws.
            for (int j = 0; j < dt.Rows.Count; j++)
            {
                double PendingQty = 0;
                PendingQty = double.Parse(dt.Rows[j]["PendingQty"].ToString());

                if (PendingQty == 0)
                {
                    dt.Rows[j].Delete();
                }
            }

        }

        #region For Help_Msg

        /// <summary>
        /// The Enter handlers in this region record which kind of field has focus in
        /// Program.FormTypeFlag. The account lookups also set Program.GrpFocusId to their account
        /// group.
        /// </summary>
        private void alstcustomerNew_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "C";
        }

        private void alstTransport_Enter(object sender, EventArgs e)
        {
            Program.GrpFocusId = Program.oGlobal.GrpTransport;
            Program.FormTypeFlag = "A";
        }

        private void alstAgent_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "B";
        }

        private void alstSalesMan_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "M";
        }

        

        private void alstHaste_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "H";
        }

        private void alstItem_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "I";
        }

        /// <summary>
        /// The sales combo uses flag "A" like the other group-based lookups, with the sales group
        /// as the focused group.
        /// </summary>
        private void cmbSales_Enter(object sender, EventArgs e)
        {
            Program.GrpFocusId = Program.oGlobal.GrpSales;
            Program.FormTypeFlag = "A";
        }
        #endregion For Help_Msg
        /// <summary>
        /// Sets up the major-account lookup popup at the same place and size as the transport list,
        /// over the major account group.
        /// </summary>
        void alstMajor_ShowList()
        {
            alstMajor.X_Axis = gbWork.Location.X + 127;
            alstMajor.Y_Axis = gbWork.Location.Y + 130;
            alstMajor.W_Width = 420;
            alstMajor.H_Height = 350;
            alstMajor.objCmp = Program.MyCmp2;
            alstMajor.GrpNo = Program.oGlobal.GrpMajor.ToString();
            alstMajor.strSectionName = "UserAccountList12";
        }
        private void alstMajor_Enter(object sender, EventArgs e)
        {
            Program.GrpFocusId = Program.oGlobal.GrpMajor;
            Program.FormTypeFlag = "A";
        }

      

        private void txtPcs_TextChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Checks the invoice number on leaving the box. It may not be empty, must parse to a
        /// non-zero whole number, and may not already exist for the same prefix, both suffixes and
        /// GvId. Each failure warns and puts focus back. Text that is not a number throws, and the
        /// error is shown and logged.
        /// </summary>
        private void txtInvNo_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtInvNo.Text == "")
                {
                    MessageBox.Show("Enter Invoice No.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }
                int unit = int.Parse(txtInvNo.Text.ToString());
                if (unit == 0)
                {
                    MessageBox.Show("Record No is  Not Valid.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }
                bool DuplicateRecord = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo_ZENVATEC(txtPrefix.Text, txtSuffix.Text, txtSuffix1.Text.ToString(), int.Parse(txtInvNo.Text.ToString()), GvId, 0);
                if (DuplicateRecord == true)
                {
                    MessageBox.Show("Record No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    txtInvNo.Focus();
                    return;
                }
            }
            catch (Exception exc)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        private void txtTotalPcs_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Static, so one value is shared by every instance of this form.
        /// </summary>
        private static bool dgFocusFlag = false;
    }
}
