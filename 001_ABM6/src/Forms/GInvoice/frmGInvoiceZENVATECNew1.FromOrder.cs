/*
 * Handles the invoice form's entry events: setting up lookup lists, filling defaults from account
 * records, entering quantities by size, picking lines from a pending sales order, and checking the
 * reference amount and invoice number. Several handlers share the form's lstInvoiceTran list of
 * size-wise OrderTransaction entries. btnTransaction_Click rebuilds that list through a size
 * dialog, and FillGV_OrderItem rebuilds it from the selected order's pending lines, skipping
 * colours already in dataGridView1. That list's count decides whether the meters box is locked and
 * whether MTRS may be chosen. Changes to pieces, meters or the unit combo call GST_Fuction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using IxveRix.Defination;
using ABM_6.MDI;
using IxveRix.DataLayer;
using ABM6_Invoice.Defination;
using ABM6_Item.DataLayer;
using ABM6_Item.Defination;
using ObbeNix;
using ABM6_Reference.Defination;
using ABM6_Reference.DataLayer;
using ABM6_Account.Defination;
using ABM6_Account.DataLayer;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceZENVATECNew1 : Form
    {
        /// <summary>
        /// Places the salesman lookup 580 right and 130 below gbWork's origin in a 420 by 350 box,
        /// and points it at Program.MyCmp2 and the salesman account group, so it lists only
        /// salesman accounts.
        /// </summary>
        private void alstSalesMan_ShowList()
        {
            alstSalesMan.X_Axis = gbWork.Location.X + 580;
            alstSalesMan.Y_Axis = gbWork.Location.Y + 130;
            alstSalesMan.W_Width = 420;
            alstSalesMan.H_Height = 350;

            alstSalesMan.objCmp = Program.MyCmp2;
            alstSalesMan.GrpNo = Program.oGlobal.GrpSalesMan.ToString();
            alstSalesMan.strSectionName = "UserAccountList12";


        }

        private void alstSalesMan_SelIndexChanged()
        {
            // The main salesman is cleared first, so it stays empty when the salesman lookup has
            // nothing selected (SelId 0).
            alseMainSalesMan.SelText = "";
            alseMainSalesMan.SelId = 0;
            if (alstSalesMan.SelId > 0)
            {
                DataTable dt = new DataTable();
                // Expects the account read to return at least one row for the chosen id, because
                // commission type and rate are taken from row 0 without a count check.
                Program.ObjAccountDL.ReadAccountNew_DataTable(alstSalesMan.SelId, ref dt);

                cmbSCommtype.Text = dt.Rows[0]["AD_CommType"].ToString();
                txtSalesManPer.Text = dt.Rows[0]["AD_CommRate"].ToString();

                //MainSalesMan
                long lnMainPartyId = 0;
                // Get_MainPartyName returns the linked main party's name and writes its id through
                // the ref argument; the id is narrowed to int for the lookup's SelId.
                alseMainSalesMan.SelText = Program.ObjAccountDL.Get_MainPartyName((long)alstSalesMan.SelId, ref lnMainPartyId);
                alseMainSalesMan.SelId = Convert.ToInt32(lnMainPartyId);


            }
        }

        /// <summary>
        /// Builds or resets the size-wise quantity list for the selected item, opens the size
        /// dialog on it, and takes back the edited list and its total when the dialog is not
        /// cancelled.
        /// </summary>
        private void btnTransaction_Click(object sender, EventArgs e)
        {
            try
            {


                // A size breakdown is meaningless without an item, so the handler stops here and
                // returns focus to the item lookup.
                if (alstItem.SelId == 0)
                {
                    MessageBox.Show("Select Item");
                    alstItem.Focus();
                    return;
                }

                frmColorSizewiseItemZENVATEC ObjOrderSize = new frmColorSizewiseItemZENVATEC();
                // An empty pieces box leaves the dialog's Qty at its default; non-numeric text
                // makes double.Parse throw, and the catch below reports and logs it.
                if (txtPcs.Text.ToString() != ""){ObjOrderSize.Qty = double.Parse(txtPcs.Text.ToString());}

                ObjOrderSize.strColorId = txtColorId.Text.ToString();
                ObjOrderSize.strColorS = txtColor.Text.ToString();
                ObjOrderSize.Itemname = alstItem.SelText.ToString();
                ObjOrderSize.ItemId = alstItem.SelId;
                ObjOrderSize.X_Axis = groupBox2.Left + alstItem.Location.X;
                ObjOrderSize.Y_Axis = groupBox2.Top + alstItem.Location.Y;
                ObjOrderSize.InvType = "Invoice";

                //Add in grid list to Bind with grid
                OrderTransaction ObjTransaction = new OrderTransaction();

                // With no entries yet, one transaction is seeded with the same quantity in all
                // five size slots; for example, pieces "10" gives S, M, L, XL and 2XL each 10.
                if (lstInvoiceTran.Count == 0)
                {

                    ObjTransaction = new OrderTransaction();
                    ObjTransaction.S__IT_S = ObjOrderSize.Qty;
                    ObjTransaction.M__IT_M = ObjOrderSize.Qty;
                    ObjTransaction.L__IT_L = ObjOrderSize.Qty;
                    ObjTransaction.XL__IT_XL = ObjOrderSize.Qty;
                    ObjTransaction.TwoXL__IT_2XL = ObjOrderSize.Qty;

                    ObjTransaction.Color__IT_Color = txtColor.Text.ToString();
                    ObjTransaction.ColorIds__IT_ColorIds = ObjOrderSize.strColorId;
                    lstInvoiceTran.Add(ObjTransaction);
                }
                else
                {
                    // Existing entries are replaced only on Yes; on No the current list goes to
                    // the dialog unchanged.
                    DialogResult res = MessageBox.Show("You want to update " + txtPcs.Text + " qty in All Size", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (res == DialogResult.Yes)
                    {
                        lstInvoiceTran = new List<OrderTransaction>();
                        ObjTransaction = new OrderTransaction();
                        ObjTransaction.S__IT_S = ObjOrderSize.Qty;
                        ObjTransaction.M__IT_M = ObjOrderSize.Qty;
                        ObjTransaction.L__IT_L = ObjOrderSize.Qty;
                        ObjTransaction.XL__IT_XL = ObjOrderSize.Qty;
                        ObjTransaction.TwoXL__IT_2XL = ObjOrderSize.Qty;

                        ObjTransaction.Color__IT_Color = txtColor.Text.ToString();
                        ObjTransaction.ColorIds__IT_ColorIds = ObjOrderSize.strColorId;
                        lstInvoiceTran.Add(ObjTransaction);
                    }
                }
                // The dialog edits this same list object, and the form reads its result back
                // through the dialog's lstInvoiceTran property after it closes.
                ObjOrderSize.lstInvoiceTran = lstInvoiceTran;
                    ObjOrderSize.StartPosition = FormStartPosition.CenterParent;
                    ObjOrderSize.ShowDialog();
                    // Any CancelFlag other than "T" counts as accepted: the dialog's list, its
                    // size flag and TotalQty replace the form's values, and frmflag records that
                    // the size dialog was used.
                    if (ObjOrderSize.CancelFlag != "T")
                    {
                        lstInvoiceTran = new List<OrderTransaction>();
                        lstInvoiceTran = ObjOrderSize.lstInvoiceTran;
                        frmflag = true;
                        blnsizeflag = ObjOrderSize.blnsizeflag;
                        if (lstInvoiceTran.Count > 0)
                        {
                            double sum = ObjOrderSize.TotalQty;
                            txtPcs.Text = sum.ToString();
                        }
                    }

                    // With size-wise entries present, meters are forced to 0 and locked, so the
                    // quantity comes only from the size breakdown.
                    if (lstInvoiceTran.Count > 0)
                    {
                        txtmtrs.Text = "0";
                        txtmtrs.Enabled = false;
                    }
                    else
                    {
                        txtmtrs.Enabled = true;
                        txtmtrs.Text = "0";
                        // Reached only when the form's list is empty; if the dialog's list still
                        // holds entries, the first entry's piece count is shown instead.
                        if (ObjOrderSize.lstInvoiceTran.Count > 0)
                        {

                            txtPcs.Text = ObjOrderSize.lstInvoiceTran[0].Pcs__IT_Pcs.ToString();
                        }
                    }
                
            }
            catch (Exception ex)
            {
                // Error reporting used across this form: the message joins the form name, the
                // running method's name, the exception message and its source, is shown to the
                // user and is written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " +
                    MethodBase.GetCurrentMethod().Name + "()  :   " +
                     ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Resetting Text to "0" inside its own TextChanged raises the event again, so GST_Fuction
        /// runs for the "0" value as well.
        /// </summary>
        private void txtmtrs_TextChanged(object sender, EventArgs e)
        {
            if (txtmtrs.Text == "")
            {
                txtmtrs.Text = "0";
            }
            GST_Fuction();
        }
        /// <summary>
        /// MTRS is refused while size-wise entries exist, because those entries count pieces; the
        /// combo is set back to PCS before recomputing.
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
            GST_Fuction();
        }


        /// <summary>
        /// Uses the same box and company as the salesman lookup, but at offset 127 and filtered to
        /// the transport account group.
        /// </summary>
        private void alstTransport_ShowList()
        {
            alstTransport.X_Axis = gbWork.Location.X + 127;
            alstTransport.Y_Axis = gbWork.Location.Y + 130;
            alstTransport.W_Width = 420;
            alstTransport.H_Height = 350;

            alstTransport.objCmp = Program.MyCmp2;
            alstTransport.GrpNo = Program.oGlobal.GrpTransport.ToString();
            alstTransport.strSectionName = "UserAccountList12";

        }


        private void txtDiscDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Lets through digits, backspace (8) and the period (46); setting Handled drops
                // any other character before it reaches the box.
                if ((!char.IsDigit(e.KeyChar)) && (Convert.ToInt32(e.KeyChar) != 8) && (Convert.ToInt32(e.KeyChar) != 46))
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " +
                    MethodBase.GetCurrentMethod().Name + "()  :   " +
                     ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtpymtterms_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The check is handed to KeyPressValidation, which gets the text box by ref along
                // with the key event.
                KeyPressValidation(ref txtpymtterms, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " +
                    MethodBase.GetCurrentMethod().Name + "()  :   " +
                     ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtSpecialDisc_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtSpecialDisc, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " +
                    MethodBase.GetCurrentMethod().Name + "()  :   " +
                     ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtWholesaleDisc_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtWholesaleDisc, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " +
                    MethodBase.GetCurrentMethod().Name + "()  :   " +
                     ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// When the customer lookup is left with an account chosen, a blacklist flag of "T" shows
        /// the account's remarks as the reason, in 20-point bold Calibri, and sends focus back to
        /// the lookup. The selection itself is not cleared.
        /// </summary>
        private void alstcustomerNew_Leave(object sender, EventArgs e)
        {
            if (alstcustomerNew.SelId > 0)
            {
                DataTable dt = new DataTable();
                Program.ObjAccountDL.ReadAccountNew_DataTable(alstcustomerNew.SelId, ref dt);
                string strReason = dt.Rows[0]["AD_Remarks"].ToString();
                if (dt.Rows[0]["AD_BlackCustFlag"].ToString() == "T")
                {

                    Font font = new Font("Calibri", 20, System.Drawing.FontStyle.Bold);
                    AmisysMessageBox.Show(strReason + ". "
                            + System.Environment.NewLine +
                        "  You Can not save Record for this customer", "Warning",
                         MessageBoxButtons.OK, MessageBoxIcon.None, font);
                    alstcustomerNew.Focus();
                }
            }
        }

        /// <summary>
        /// Same blacklist check as for the customer, applied to the agent account.
        /// </summary>
        private void alstAgent_Leave(object sender, EventArgs e)
        {
            if (alstAgent.SelId > 0)
            {
                DataTable dt = new DataTable();
                Program.ObjAccountDL.ReadAccountNew_DataTable(alstAgent.SelId, ref dt);
                string strReason = dt.Rows[0]["AD_Remarks"].ToString();
                if (dt.Rows[0]["AD_BlackCustFlag"].ToString() == "T")
                {


                    Font font = new Font("Calibri", 20, System.Drawing.FontStyle.Bold);
                    AmisysMessageBox.Show(strReason + ". "
                            + System.Environment.NewLine +
                        "  You Can not save Record for this agent", "Warning",
                         MessageBoxButtons.OK, MessageBoxIcon.None, font);
                    alstAgent.Focus();
                }
            }
        }

        /// <summary>
        /// Checking advance shows the reference amount and seeds it with the full advance;
        /// unchecking hides it and resets it to "0", so a hidden value never carries over.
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
        /// Validates the reference amount when the box is left. It may not exceed the advance
        /// amount, nor the pending amount (grid net amount minus ObjInvoice.ReceivedAmount).
        /// Example: advance 1000 and reference 600 pass the first check. Net 2000 and received 1600
        /// give pending 400 &lt; 600, so the box is reset to "0".
        /// </summary>
        private void txtReferenceAmt_Leave(object sender, EventArgs e)
        {
            double lnRefAmt = 0;
            double lnAdvAmt = 0;
            if (txtReferenceAmt.Text != "")
            {
                lnRefAmt = Convert.ToDouble(txtReferenceAmt.Text.ToString());

            }
            // A zero or empty reference amount skips both checks.
            if (lnRefAmt > 0)
            {
                if (txtAdvanceAmt.Text != "")
                {
                    lnAdvAmt = Convert.ToDouble(txtAdvanceAmt.Text.ToString());

                }
                if (lnAdvAmt < lnRefAmt)
                {
                    MessageBox.Show("You Can not add greater than " + lnAdvAmt + " amount. ", "Stop", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtReferenceAmt.Text = "0";
                    txtReferenceAmt.Focus();
                    return;
                }
                else
                {
                    double lnNetAmount = 0;
                    // The net amount is read from the last grid row's NetAmt cell; an empty cell
                    // leaves it 0, and then the pending check is skipped.
                    if (dataGridView1[((int)GridInvoice.NetAmt), dataGridView1.Rows.Count - 1].Value != null)
                    {
                        lnNetAmount = Convert.ToDouble(dataGridView1[((int)GridInvoice.NetAmt), dataGridView1.Rows.Count - 1].Value.ToString());
                    }
                    if (lnNetAmount > 0)
                    {
                        double lnpendingAmt = lnNetAmount - ObjInvoice.ReceivedAmount;

                        if (lnpendingAmt < lnRefAmt)
                        {
                            MessageBox.Show("You Can Not Add " + lnRefAmt + " amount ... pending amount is " + lnpendingAmt + " ");
                            txtReferenceAmt.Focus();
                            txtReferenceAmt.Text = "0";
                            return;
                        }

                    }


                }

            }
        }

        /// <summary>
        /// Switches item entry between the typed order-item box and the item lookup, clearing the
        /// grid entry boxes either way so no values carry over from the other mode.
        /// </summary>
        private void chkCurrentOrderItem_CheckedChanged(object sender, EventArgs e)
        {
            if (chkCurrentOrderItem.Checked == true)
            {
                txtItemName.Visible = true;
                alstItem.Visible = false;
                Clear_GridTextBoxes();
                // Setting Checked to the value it already holds raises no second CheckedChanged,
                // so this line does not re-enter the handler.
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
        /// Every key pressed in the order-item box runs the full order-item pick, which opens the
        /// pending-line dialog.
        /// </summary>
        private void txtItemName_KeyDown(object sender, KeyEventArgs e)
        {
            FillGV_OrderItem();
        }

        /// <summary>
        /// Picks an item line from the selected order and turns its unpicked colours into size-wise
        /// transactions, then fills the colour, colour id, pieces and rate boxes. Colour ids and
        /// codes in the chosen row are comma lists read in step. A colour is used only when its
        /// pending and transacted counts differ and the grid does not already hold it for this
        /// order line.
        /// </summary>
        public void FillGV_OrderItem()
        {
            try
            {
                // Item, order serial number and the transaction list are reset first, so a
                // cancelled pick leaves the form with no item and nothing to add.
                alstItem.SelId = 0;
                alstItem.SelText = "";
                ordersrNo = 0;
                lstInvoiceTran = new List<OrderTransaction>();
                List<InvoiceTransaction> Templsttransaction = new List<InvoiceTransaction>();
                ABM_6.Forms.Order.frmPendingOrderTranZENVATEC INV = new ABM_6.Forms.Order.frmPendingOrderTranZENVATEC();
                DataTable dt = new DataTable();
                // Loads the order's lines in mode "I"; Set_Datatable then deletes rows with zero
                // pending quantity before the table is handed to the dialog.
                ObjOrderDL.Read_SalesOrderTra_Invoice_ZENVATEC(SelectedOrderId, 0, 0, ref dt, "I");
                Set_Datatable(ref dt);

                INV.InitialString = txtItemName.Text.ToString();
                INV.dt = dt;

                INV.X_Axis = groupBox2.Left + txtItemName.Location.X;
                INV.Y_Axis = txtItemName.Location.Y;

                INV.Templsttransaction = Templsttransaction;
                INV.ShowDialog();

                // Only CancelFlag "F" counts as a pick; any other value skips straight to the
                // empty-item check below.
                if (INV.CancelFlag == "F")
                {
                    alstItem.SelText = INV.ItemName;
                    txtItemName.Text = INV.ItemName;
                    ordersrNo = INV.OrderSrNo;
                    alstItem.SelId = INV.ItemId;

                    DataRow dr = INV.Selrow;
                    string ColorIds = dr["ColorIds"].ToString();
                    // The trailing comma lets the loop consume the last element. For example,
                    // "3,7" becomes "3,7,", giving "3", then "7", and then an empty remainder with
                    // no comma that ends the loop.
                    ColorIds += ",";
                    string strCol = "";

                    string ColorCode = dr["ColorCode"].ToString();
                    ColorCode += ",";
                    string strCol1 = "";

                    while (ColorIds.Contains(','))
                    {

                        int inIndxselsor = ColorIds.IndexOf(',');
                        string strselSor = ColorIds.Substring(0, inIndxselsor);

                        // The colour code list is cut in step with the id list, so both must hold
                        // the same number of entries. If codes run out first, IndexOf returns -1
                        // and Substring throws, and the catch below reports it.
                        int inIndxselsor1 = ColorCode.IndexOf(',');
                        string strselSor1 = ColorCode.Substring(0, inIndxselsor1);

                        double lnTransPcs = 0;
                        double lnPendingQty = 0;
                        int iteid = 0;
                        // An empty id, for example from an empty ColorIds field, skips the lookup
                        // and leaves both counts 0, so the equality test below drops it.
                        if (strselSor.Length > 0)
                        {
                            iteid = ObjOrderDL.get_SrNo_FromOrder(SelectedOrderId, alstItem.SelId, ordersrNo, strselSor, ref lnPendingQty, ref lnTransPcs);

                        }
                        // A colour counts only while its pending and transacted quantities differ;
                        // fully matched colours are left out of both the boxes and the list.
                        if (lnPendingQty != lnTransPcs)
                        {
                            strCol += strselSor + ",";
                            strCol1 += strselSor1 + ",";
                            DataTable dtSor = new DataTable();
                            ObjOrderDL.ReadTransactionForZENVATEC(SelectedOrderId, alstItem.SelId, ordersrNo, iteid, ref dtSor);
                            for (int j = 0; j < dtSor.Rows.Count; j++)
                            {

                                OrderTransaction ObjTransaction = new OrderTransaction();
                                // Each nonzero size overwrites the pieces box, so it ends showing
                                // the last nonzero size of the last row read. For example, S 5, M
                                // 0, L 3 leaves "3".
                                ObjTransaction.S__IT_S = Convert.ToDouble(dtSor.Rows[j]["InvS"].ToString());
                                if (ObjTransaction.S__IT_S > 0)
                                {
                                    txtPcs.Text = ObjTransaction.S__IT_S.ToString();
                                }
                                ObjTransaction.M__IT_M = Convert.ToDouble(dtSor.Rows[j]["InvM"].ToString());
                                if (ObjTransaction.M__IT_M > 0)
                                {
                                    txtPcs.Text = ObjTransaction.M__IT_M.ToString();
                                }
                                ObjTransaction.L__IT_L = Convert.ToDouble(dtSor.Rows[j]["InvL"].ToString());
                                if (ObjTransaction.L__IT_L > 0)
                                {
                                    txtPcs.Text = ObjTransaction.L__IT_L.ToString();
                                }
                                ObjTransaction.XL__IT_XL = Convert.ToDouble(dtSor.Rows[j]["InvXL"].ToString());
                                if (ObjTransaction.XL__IT_XL > 0)
                                {
                                    txtPcs.Text = ObjTransaction.XL__IT_XL.ToString();
                                }
                                ObjTransaction.TwoXL__IT_2XL = Convert.ToDouble(dtSor.Rows[j]["Inv2XL"].ToString());
                                if (ObjTransaction.TwoXL__IT_2XL > 0)
                                {
                                    txtPcs.Text = ObjTransaction.TwoXL__IT_2XL.ToString();
                                }
                                ObjTransaction.Color__IT_Color = strselSor1.ToString();
                                ObjTransaction.ColorIds__IT_ColorIds = strselSor.ToString();
                                ObjTransaction.ItemId1__IT_ItemId1 = iteid;
                                string blnfg = "T";
                                // The last grid row is excluded by Count - 1, and only rows of
                                // TranType "I" are compared.
                                for (int ij = 0; ij < dataGridView1.Rows.Count - 1; ij++)
                                {
                                    if (dataGridView1[(int)GridInvoice.TranType, ij].Value.ToString() == "I")
                                    {
                                        InvoiceTransaction ObjInvoiceTransaction = new InvoiceTransaction();
                                        ObjInvoiceTransaction.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[(int)GridInvoice.ItemId, ij].Value.ToString());
                                        if (dataGridView1[(int)GridInvoice.OrderId, ij].Value != null && dataGridView1[(int)GridInvoice.OrderId, ij].Value.ToString() != "")
                                        {

                                            ObjInvoiceTransaction.OrderId__IT_OrderId = Convert.ToInt64(dataGridView1[(int)GridInvoice.OrderId, ij].Value.ToString());
                                        }
                                        if (dataGridView1[(int)GridInvoice.Flag, ij].Value != null && dataGridView1[(int)GridInvoice.Flag, ij].Value.ToString() != "")
                                        {
                                            ObjInvoiceTransaction.Flag__IT_Flag = Convert.ToInt32(dataGridView1[(int)GridInvoice.Flag, ij].Value.ToString());
                                        }
                                        if (dataGridView1[(int)GridInvoice.ColorIds, ij].Value != null && dataGridView1[(int)GridInvoice.ColorIds, ij].Value.ToString() != "")
                                        {
                                            ObjInvoiceTransaction.ColorIds__IT_ColorIds = dataGridView1[(int)GridInvoice.ColorIds, ij].Value.ToString();

                                        }
                                        // A grid row with the same order, item, serial number
                                        // (Flag) and colour id means this colour was already
                                        // picked. These keys do not depend on the dtSor row, so
                                        // all rows of one colour are kept or skipped together.
                                        if (ObjInvoiceTransaction.OrderId__IT_OrderId == SelectedOrderId && ObjInvoiceTransaction.ItemId__IT_ItemId == alstItem.SelId &&
                                            ObjInvoiceTransaction.Flag__IT_Flag == ordersrNo && ObjInvoiceTransaction.ColorIds__IT_ColorIds == strselSor)
                                        {
                                            blnfg = "F";
                                            break;
                                        }

                                    }
                                }
                                if (blnfg == "T")
                                {
                                    lstInvoiceTran.Add(ObjTransaction);
                                }
                               
                            }
                        }
                        ColorIds = ColorIds.Substring(inIndxselsor + 1);
                        ColorCode = ColorCode.Substring(inIndxselsor1 + 1);
                    }
                    // Drops the trailing comma added during the loop, for example "3,7," becomes
                    // "3,7".
                    if (strCol.Length > 0)
                    {
                        txtColorId.Text = strCol.Substring(0, strCol.Length - 1);
                    }
                    if (strCol1.Length > 0)
                    {
                        txtColor.Text = strCol1.Substring(0, strCol1.Length - 1);
                    }
                    txtRate.Text = dr["IT_Rate"].ToString();

                }
                // An item was chosen, but every colour was either fully transacted or already in
                // the grid, so the pick is undone and the user is told.
                if (lstInvoiceTran.Count == 0 && alstItem.SelId > 0)
                {
                    ordersrNo = 0;
                    txtColor.Text = "";
                    txtColorId.Text = "";
                    txtPcs.Text = "";
                    txtRate.Text = "";
                    MessageBox.Show("Already pick this item");
                    txtItemName.Focus();
                    return;
                }
                if (alstItem.SelId == 0)
                {
                    txtItemName.Text = "";
                }
                else
                {
                    // Sends a Tab key so focus moves on to the next field after a successful pick.
                    SendKeys.Send("{TAB}");
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " +
                    MethodBase.GetCurrentMethod().Name + "()  :   " +
                     ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Walks the pending-order rows and deletes those whose PendingQty is 0. The HSN lookup is
        /// overwritten on each row, so it ends holding the last row's HSN code and id, even when
        /// that row is then deleted.
        /// </summary>
        public void Set_Datatable(ref DataTable dt)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                alstHSNCode.SelText = dt.Rows[i]["HSNCode"].ToString();
                alstHSNCode.SelId = long.Parse(dt.Rows[i]["IM_HSNId"].ToString());
                double lnQty = 0;
                lnQty = double.Parse(dt.Rows[i]["PendingQty"].ToString());
                if (lnQty == 0)
                {
                    dt.Rows[i].Delete();
                }
            }
        }
        /// <summary>
        /// Each Enter handler records which kind of lookup has focus in Program.FormTypeFlag; the
        /// account-group lookups also store their group id in Program.GrpFocusId.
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

        private void cmbSales_Enter(object sender, EventArgs e)
        {
            Program.GrpFocusId = Program.oGlobal.GrpSales;
            Program.FormTypeFlag = "A";
        }

        /// <summary>
        /// Uses the same position and size as the transport lookup, filtered to the major account
        /// group.
        /// </summary>
        private void alstMajor_ShowList()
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

        /// <summary>
        /// Any change to pieces, including those made by the size dialog and the order pick,
        /// recomputes through GST_Fuction.
        /// </summary>
        private void txtPcs_TextChanged(object sender, EventArgs e)
        {
            GST_Fuction();
        }

        /// <summary>
        /// Validates the invoice number on leaving the box: it must be present, numeric and
        /// nonzero, and not already used. On any failure a warning is shown and focus goes back to
        /// the box. Non-numeric text makes int.Parse throw, which the catch reports and logs.
        /// </summary>
        private void txtInvNo_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtInvNo.Text == "")
                {
                    MessageBox.Show("Enter Invoice No.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtInvNo.Focus();
                    return;
                }
                int lnRefno = int.Parse(txtInvNo.Text.ToString());
                if (lnRefno == 0)
                {
                    MessageBox.Show("Record No is  Not Valid.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtInvNo.Focus();
                    return;
                }
                // The duplicate check is keyed on prefix, both suffixes, the number, GvId and the
                // selected tax type's value, so the same number can exist under a different
                // prefix, suffix or tax type.
                long lninvid = long.Parse(cmbtaxtype.SelectedValue.ToString());
                bool lnflag = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo_ZENVATEC(txtPrefix.Text, txtSuffix.Text, txtSuffix1.Text.ToString(), int.Parse(txtInvNo.Text.ToString()), GvId, lninvid);
                if (lnflag)
                {
                    MessageBox.Show("Record No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtInvNo.Focus();
                    return;
                }



            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " +
                    MethodBase.GetCurrentMethod().Name + "()  :   " +
                     ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}
