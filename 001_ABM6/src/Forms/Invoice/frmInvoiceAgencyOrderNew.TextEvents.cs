/*
 * Event handlers for the agency-order invoice form, covering keyword lookups, numeric entry,
 * derived values and loading an existing order into the grid. Keyword text boxes open a modal
 * frmList popup on key down, filled from Program.ObjKeywordDL.FillList with a per-field list
 * number, and copy the picked item back before tabbing on. Numeric boxes pass their key presses to
 * KeyPressValidation, and the quantity and per-bale boxes recompute the bale count together.
 * Loading an order reads the header and its transactions through ObjOrderDL, fills the party
 * pickers and header fields, appends one grid row per transaction, and refreshes totals after each
 * row. Every handler catches its own exceptions, then shows and logs a message built in the shared
 * LogMessage field.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Timers;
using System.Windows.Forms;
using Weldano;
using ObbeNix;
using ABM6_Account;
using ABM6_Invoice;
using IxveRix;
using IxveRix.Defination;
using ABM6_Reference;
using ABM6_Reports;
using ABM_6.MDI;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceAgencyOrderNew : Form
    {
        /// <summary>
        /// Runs when the supplier party picker changes selection, and copies the chosen party's
        /// city and commission into the form and its id and text into the second supplier picker.
        /// </summary>
        private void alstSupplierParty_SelIndexChanged()
        {
            try
            {
                // SId takes the picker's id even when it is zero or negative, so clearing the
                // picker also clears SId.
                SId = alstSupplierParty.SelId;

                // Only a positive id is looked up. With no valid selection the from and commission
                // boxes keep their old values.
                if (alstSupplierParty.SelId > 0)
                {

                    ABM6_Account.Account objAccount = new ABM6_Account.Account();
                    // The account object created on the line above is replaced at once by the one
                    // read from the data layer for this id.
                    objAccount = Program.ObjAccountDL.ReadAccountNew(alstSupplierParty.SelId);
                    txtfrom.Text = objAccount.AccDetails.City__AD_City;
                    // A null commission leaves txtCommPer unchanged instead of writing an empty
                    // string.
                    if (objAccount.AccDetails.Comm__AD_Comm != null)
                    {
                        txtCommPer.Text = objAccount.AccDetails.Comm__AD_Comm.ToString();
                    }
                }
                // The mirror into alstSupplier1 runs whatever the id, so both pickers always end
                // up showing the same selection.
                alstSupplier1.SelId = alstSupplierParty.SelId;
                alstSupplier1.SelText = alstSupplierParty.SelText;
            }

            catch (Exception Ex)
            {
                // Builds the error text from the form name, the running method's name (found by
                // reflection), the exception message and its source, then shows it and writes it
                // to the exception log. Every catch block in this file uses this same pattern, so
                // the handler swallows the error and the form stays open.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvoiceNo_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtCustRefNo_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtLrNo_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtBaleNo_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtNoOfBales_TextChanged(object sender, EventArgs e)
        {

        }

        private void cmbGroup_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        private void alstItem_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the transport lookup popup on any key down in the box, not only letters or Enter,
        /// and writes the chosen entry into the box.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // The current text is saved so it can be put back if the popup returns an empty
                // selection.
                string sText = txtTransport.Text.ToString();
                AmisysItem MainListItem;
                frmList olist = new frmList();
                olist.strKeyCode = "Transport";
                olist.Text = "Transport";
                // The key number 12 matches the keyword list loaded below, so the popup and its
                // items refer to the same list.
                olist.intKeyNo = 12;
                // KeyValue 65 to 90 are the letter keys A to Z. For these the key name, for
                // example "T" when T is pressed, is passed as the popup's starting search text so
                // the typed letter is not lost.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    olist.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> AccountTypeList = new List<ABM6_Item.Keyword>();
                // Each keyword becomes an AmisysItem made of its key value and group number. An
                // empty list still opens the popup with no entries.
                AccountTypeList = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> Items = new List<AmisysItem>();
                for (int i = 0; i < AccountTypeList.Count; i++)
                {
                    Items.Add(new AmisysItem(AccountTypeList[i].KeyValue__Z_KeyValue, AccountTypeList[i].GrpNo__Z_GrpNo));
                }
                olist.Myitems = Items;
                // The popup is placed by fixed offsets from the gbWork group box's location so it
                // appears near the field. Each lookup in this file uses its own offsets and size.
                olist.X_Axis = gbWork.Location.X + 555;
                olist.Y_Axis = gbWork.Location.Y + 80;
                olist.W_Width = 300;
                olist.H_Height = 350;
                // The popup is told whether Enter opened it, so it can treat that press
                // differently from a typed letter.
                if (e.KeyCode == Keys.Return)
                    olist.EnterKeyPressed = true;
                else
                    olist.EnterKeyPressed = false;
                // ShowDialog blocks until the popup closes, so SelItem is read only after the user
                // has picked or cancelled.
                olist.ShowDialog();
                MainListItem = olist.SelItem;
                olist.Dispose();
                // The box takes SelItem's text directly. If the popup leaves SelItem null, the
                // next line throws and the catch block reports it.
                txtTransport.Text = MainListItem.Text;
                // SendKeys queues a Tab, which moves focus to the next control in tab order once
                // this handler returns.
                SendKeys.Send("{TAB}");
                // An empty pick puts the saved text back, so cancelling the popup keeps the
                // earlier transport value.
                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = sText.ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstAgent_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Passes the quantity box by reference to the shared KeyPressValidation, which decides
        /// whether the pressed character is kept. The rate, discount, day, bale and item-bale boxes
        /// below use the same call.
        /// </summary>
        private void txtQty_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtQty, e);

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Selecting all text on focus means the first keystroke replaces the old quantity instead
        /// of adding to it. The rate box does the same.
        /// </summary>
        private void txtQty_Enter(object sender, EventArgs e)
        {
            try
            {
                txtQty.SelectAll();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRate_Enter(object sender, EventArgs e)
        {
            try
            {
                txtRate.SelectAll();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Each change of the invoice date copies it to the LR date, overwriting any LR date
        /// entered by hand before.
        /// </summary>
        private void dtpInvoiceDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                dtpLrDate.Value = dtpInvoiceDate.Value;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Turns the transport and LR fields on or off depending on whether the station is local.
        /// </summary>
        private void cmbStation_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The match is an exact, case-sensitive comparison with the text "Local". Any
                // other text, including an empty one, takes the enabling branch.
                if (cmbStation.Text == "Local")
                {
                    txtTransport.Enabled = false;
                    btnTransport.Enabled = false;
                    // Transport and LR number are cleared as well as disabled, so a local invoice
                    // carries no values left from an earlier station choice.
                    txtTransport.Text = "";
                    txtLrNo.Text = "";
                    txtLrNo.Enabled = false;
                    dtpLrDate.Enabled = false;
                    label11.Enabled = false;
                    label7.Enabled = false;
                    label2.Enabled = false;
                }
                else
                {
                    // Re-enabling does not bring back text cleared while the station was local, so
                    // switching away from local leaves the fields empty.
                    txtTransport.Enabled = true;
                    btnTransport.Enabled = true;
                    txtLrNo.Enabled = true;
                    dtpLrDate.Enabled = true;
                    label11.Enabled = true;
                    label7.Enabled = true;
                    label2.Enabled = true;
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
        /// Loads the chosen order into the form when the order number text changes. It reads the
        /// order header into the pickers and text fields, then appends one grid row per order
        /// transaction.
        /// </summary>
        private void txtOrderNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // The grid-changed flag is reset and AddColumns runs before any row is added,
                // because the rows below are written by fixed column index.
                blnGridChanged = false;
                AddColumns();

                // A non-zero id from frm replaces SelectedOrderId. A zero leaves the id from an
                // earlier load in place.
                if (frm.SelectedOrderId != 0)
                {
                    SelectedOrderId = frm.SelectedOrderId;
                }

                List<OrderTransaction> Arrordtransaction = new List<OrderTransaction>();
                // The id is turned into a long for Read_Order by way of its string form.
                long SelectedOrderId1 = long.Parse(SelectedOrderId.ToString());
                int ordNo;

                // Nothing is read for an empty box or the text "0". The transaction list then
                // stays empty and the row loop below adds no rows.
                if (txtOrderNo.Text.Length > 0 && txtOrderNo.Text != "0")
                {
                    // Transactions are read with SelectedOrderId and the header with its long
                    // copy, so both describe the same order.
                    Arrordtransaction = ObjOrderDL.ReadTransaction(SelectedOrderId);
                    ObjOrder = ObjOrderDL.Read_Order(SelectedOrderId1, 0);
                    // The second customer picker is filled only when the order has a second
                    // customer name. Otherwise it keeps its earlier selection.
                    if (ObjOrder.Customer2Name != null)
                    {
                        alstcust2.SelText = ObjOrder.Customer2Name.ToString();
                        alstcust2.SelId = int.Parse(ObjOrder.Customer2Id__IM_Cust2Id.ToString());
                    }
                    // Each party pair is set for both the party picker and its matching customer
                    // or supplier picker, text first and then id. The supplier party's text comes
                    // from the order's ColumnName field.
                    alstCustParty.SelText = ObjOrder.CustName.ToString();
                    alstCustParty.SelId = ObjOrder.PartyId__IM_CPartyId;
                    alstCustomer1.SelId = ObjOrder.CustomerId__IM_CustId;
                    alstCustomer1.SelText = ObjOrder.CustName;
                    alstSupplierParty.SelText = ObjOrder.ColumnName.ToString();
                    alstSupplierParty.SelId = ObjOrder.SuppPartyId__IM_SPartyId;
                    alstSupplier1.SelId = ObjOrder.SuppId__IM_SuppId;
                    alstSupplier1.SelText = ObjOrder.SupplierName;
                    // Only for a new invoice that is not direct (DirectFlag other than "T") is the
                    // order number box rewritten from frm.SelectedOrderNo. A value that fails to
                    // parse becomes "0". Setting Text here raises TextChanged again whenever the
                    // new value differs.
                    if (SaveFlag == "New")
                    {
                        if (DirectFlag != "T")
                        {
                            int.TryParse(frm.SelectedOrderNo, out ordNo);
                            txtOrderNo.Text = ordNo.ToString();
                        }
                    }

                    // The remaining header fields are copied one to one from the order into their
                    // text boxes and the discount-type combo box.
                    txtBank.Text = ObjOrder.Note3__IM_Note3.ToString();
                    txtParty.Text = ObjOrder.Remarks3__IM_Remarks3.ToString();
                    alstAgent.SelText = ObjOrder.AgentName.ToString();
                    alstAgent.SelId = ObjOrder.AgentId__IM_AgentId;
                    txtOrefNo.Text = ObjOrder.CustRefNo__IM_CustRefNo.ToString();
                    txtRemarks.Text = ObjOrder.Remarks1__IM_Remarks1.ToString();
                    txtDisc.Text = ObjOrder.DiscPer__IM_DiscPer.ToString();
                    txtEdays.Text = ObjOrder.NetPymtDays__IM_NetPymtDays.ToString();
                    txtSdays.Text = ObjOrder.PymtDays__IM_PymtDays.ToString();
                    cmbTypeDis.Text = ObjOrder.Paid__IM_Paid.ToString();
                    txtDeliveryAt.Text = ObjOrder.DeliveryAt__IM_DeliveryAt.ToString();
                    txtRemarks2.Text = ObjOrder.Note1__IM_Note1.ToString();
                    txtRemarks3.Text = ObjOrder.Note2__IM_Note2.ToString();
                    txtfrom.Text = ObjOrder.From__IM_From.ToString();
                    txtOrderChangeRemarks.Text = ObjOrder.Rno__IM_RNo.ToString();
                }

                // Rows are added through Rows.Insert at index rowindex + 1, so the loaded rows
                // follow row 0 in order and row 0 stays where it was.
                int rowindex = 0;
                for (; rowindex < Arrordtransaction.Count; rowindex++)
                {
                    dataGridView1.Rows.Insert(rowindex + 1, 1);
                    // Column 0 holds a 1-based serial, so the first transaction is numbered 1.
                    // Column 1 holds the customer party id for every row.
                    dataGridView1[0, rowindex + 1].Value = rowindex + 1;
                    dataGridView1[1, rowindex + 1].Value = alstCustParty.SelId;
                    // The group code and name come from the combo box's current selection, so
                    // every loaded row gets the same group. No selection makes the cast yield null
                    // and the next line throws.
                    AmisysItem GrpItems = (AmisysItem)cmbGroup.SelectedItem;
                    int grpcode = int.Parse(GrpItems.Value.ToString());
                    string grpname = GrpItems.Text;
                    dataGridView1[2, rowindex + 1].Value = grpcode;
                    dataGridView1[3, rowindex + 1].Value = grpname;
                    dataGridView1[4, rowindex + 1].Value = Arrordtransaction[rowindex].ItemId__IT_ItemId;
                    dataGridView1[5, rowindex + 1].Value = Arrordtransaction[rowindex].ItemName;
                    dataGridView1[6, rowindex + 1].Value = Arrordtransaction[rowindex].UnitId__IT_UnitId;
                    dataGridView1[12, rowindex + 1].Value = Arrordtransaction[rowindex].Desc2__IT_Desc2;
                    dataGridView1[13, rowindex + 1].Value = Arrordtransaction[rowindex].Desc4__IT_Desc4;
                    dataGridView1[11, rowindex + 1].Value = Arrordtransaction[rowindex].Flag__IT_Flag.ToString();
                    // Columns 24, 10 and 31 get the fixed markers "1", "I" and "P" on every row
                    // loaded here.
                    dataGridView1[24, rowindex + 1].Value = "1";
                    dataGridView1[25, rowindex + 1].Value = Arrordtransaction[rowindex].Desc3__IT_Desc3;
                    dataGridView1[27, rowindex + 1].Value = Arrordtransaction[rowindex].Desc1__IT_Desc1;
                    // Cut defaults to 1 and pieces to 0, and a cut that converts to zero is forced
                    // back to 1. The division below therefore never divides by zero.
                    double cut = 1; double pcs = 0;
                    if (Arrordtransaction[rowindex].Cut__IT_Cut != 0)
                    {
                        cut = Convert.ToDouble(Arrordtransaction[rowindex].Cut__IT_Cut.ToString());
                        if (cut == 0)
                        {
                            cut = 1;
                        }
                    }
                    if (Arrordtransaction[rowindex].Pcs__IT_Pcs != 0)
                    {
                        pcs = Convert.ToDouble(Arrordtransaction[rowindex].Pcs__IT_Pcs.ToString());
                    }

                    // Column 30 gets pieces divided by cut. For example, 120 pieces with a cut of
                    // 40 gives "3", and 120 pieces with no cut gives "120".
                    double dd = Convert.ToDouble(pcs / cut);
                    dataGridView1[30, rowindex + 1].Value = dd.ToString();
                    dataGridView1[10, rowindex + 1].Value = "I";
                    // The piece count is written to columns 28, 32 and 33, and rate and subtotal
                    // go to columns 34 and 35.
                    dataGridView1[28, rowindex + 1].Value = Arrordtransaction[rowindex].Pcs__IT_Pcs;
                    dataGridView1[31, rowindex + 1].Value = "P";
                    dataGridView1[32, rowindex + 1].Value = Arrordtransaction[rowindex].Pcs__IT_Pcs;
                    dataGridView1[33, rowindex + 1].Value = Arrordtransaction[rowindex].Pcs__IT_Pcs;
                    dataGridView1[34, rowindex + 1].Value = Arrordtransaction[rowindex].Rate__IT_Rate;
                    dataGridView1[35, rowindex + 1].Value = Arrordtransaction[rowindex].SubTotal__IT_SubTotal;
                    // txtP and txtTotal read the grid's last row on each pass, so after the loop
                    // they show the values of whichever row ends the grid.
                    int rowcount = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, rowcount - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, rowcount - 1].Value.ToString();
                    // Charges and totals are recomputed after each row is added, not once after
                    // the loop.
                    FillSetChargesAndTotalNew();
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
        /// Opens the remarks keyword popup (list 15) on any key down and writes the chosen entry
        /// into the remarks box.
        /// </summary>
        private void txtRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string sText = txtRemarks.Text.ToString();
                AmisysItem MainListItem;
                frmList olist = new frmList();
                olist.strKeyCode = "Remarks";
                olist.intKeyNo = 15;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    olist.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> AccountTypeList = new List<ABM6_Item.Keyword>();
                AccountTypeList = Program.ObjKeywordDL.FillList(15);
                List<AmisysItem> Items = new List<AmisysItem>();
                for (int i = 0; i < AccountTypeList.Count; i++)
                {
                    // Unlike the other lookups, each item here is built with two extra arguments,
                    // an empty string and the keyword's id.
                    Items.Add(new AmisysItem(AccountTypeList[i].KeyValue__Z_KeyValue, AccountTypeList[i].GrpNo__Z_GrpNo,"",AccountTypeList[i].Id__Z_Id));
                }
                olist.Myitems = Items;
                olist.X_Axis = gbWork.Location.X + 150;
                olist.Y_Axis = gbWork.Location.Y + 130;
                olist.W_Width = 320;
                olist.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    olist.EnterKeyPressed = true;
                else
                    olist.EnterKeyPressed = false;
                olist.ShowDialog();
                MainListItem = olist.SelItem;
                // There is no check that puts back the earlier text here, so an empty pick leaves
                // the remarks box empty.
                txtRemarks.Text = MainListItem.Text;
                    SendKeys.Send("{TAB}");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtDisc_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtDisc, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtSdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtSdays, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtEdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtEdays, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtBales_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtBales, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtTransport_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the delivery-place popup from keyword list 11 on any key down. It fills the box
        /// with the pick, or puts back the earlier text when the pick is empty.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string sText = txtDeliveryAt.Text.ToString();
                AmisysItem MainListItem;
                frmList olist = new frmList();
                olist.strKeyCode = "DeliveryAt";
                olist.intKeyNo = 11;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    olist.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> AccountTypeList = new List<ABM6_Item.Keyword>();
                AccountTypeList = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> Items = new List<AmisysItem>();
                for (int i = 0; i < AccountTypeList.Count; i++)
                {
                    Items.Add(new AmisysItem(AccountTypeList[i].KeyValue__Z_KeyValue, AccountTypeList[i].GrpNo__Z_GrpNo));
                }
                olist.Myitems = Items;
                olist.X_Axis = gbWork.Location.X + 555;
                olist.Y_Axis = gbWork.Location.Y + 105;
                olist.W_Width = 300;
                olist.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    olist.EnterKeyPressed = true;
                else
                    olist.EnterKeyPressed = false;
                olist.ShowDialog();
                MainListItem = olist.SelItem;
                olist.Dispose();
                txtDeliveryAt.Text = MainListItem.Text;
                SendKeys.Send("{TAB}");
                if (txtDeliveryAt.Text.Length == 0)
                {
                    txtDeliveryAt.Text = sText.ToString();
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
        /// Opens the bank popup from keyword list 19, placed further right than the other lookups,
        /// and keeps the earlier text when the pick is empty.
        /// </summary>
        private void txtBank_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string sText = txtBank.Text.ToString();
                AmisysItem MainListItem;
                frmList olist = new frmList();
                olist.strKeyCode = "Bank";
                olist.intKeyNo = 19;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    olist.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> AccountTypeList = new List<ABM6_Item.Keyword>();
                AccountTypeList = Program.ObjKeywordDL.FillList(19);
                List<AmisysItem> Items = new List<AmisysItem>();
                for (int i = 0; i < AccountTypeList.Count; i++)
                {
                    Items.Add(new AmisysItem(AccountTypeList[i].KeyValue__Z_KeyValue, AccountTypeList[i].GrpNo__Z_GrpNo));
                }
                olist.Myitems = Items;
                olist.X_Axis = gbWork.Location.X + 700;
                olist.Y_Axis = gbWork.Location.Y + 55;
                olist.W_Width = 300;
                olist.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    olist.EnterKeyPressed = true;
                else
                    olist.EnterKeyPressed = false;
                olist.ShowDialog();
                MainListItem = olist.SelItem;
                txtBank.Text = MainListItem.Text;
                SendKeys.Send("{TAB}");
                if (txtBank.Text.Length == 0)
                {
                    txtBank.Text = sText.ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRemarks_TextChanged(object sender, EventArgs e)
        {

        }

        private void label6_Click(object sender, EventArgs e)
        {

        }

        private void dtpOrderDate_ValueChanged(object sender, EventArgs e)
        {

        }

        private void txtItemBale_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtItemBale, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Recomputes the bale count as quantity divided by quantity per bale whenever either box
        /// changes.
        /// </summary>
        private void txtItemBale_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // When either box is empty, txtBales keeps its last value instead of being
                // cleared.
                if (txtItemBale.Text.Length > 0 && txtQty.Text.Length > 0)
                {
                    // Only the exact text "0" counts as zero here and clears the bale box.
                    // Non-numeric text makes the conversion below throw, and the catch block
                    // reports it.
                    if (txtItemBale.Text != "0")
                    {
                        // For example, a quantity of 100 with 25 per bale gives "4", and 100 with
                        // 30 per bale gives "3.33333333333333" with no rounding.
                        double dd = Convert.ToDouble(txtQty.Text.ToString()) / Convert.ToDouble(txtItemBale.Text.ToString());
                        txtBales.Text = dd.ToString();
                    }
                    else
                    {
                        txtBales.Text = "";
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
        /// A quantity change reuses the item-bale handler, so the bale count follows edits to
        /// either box.
        /// </summary>
        private void txtQty_TextChanged(object sender, EventArgs e)
        {
            try
            {
                txtItemBale_TextChanged(sender, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// The from box uses the same keyword list 11 and key code "DeliveryAt" as the delivery
        /// box, so both pick from one list of places. Only the popup position differs.
        /// </summary>
        private void txtfrom_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string sText = txtfrom.Text.ToString();
                AmisysItem MainListItem;
                frmList olist = new frmList();
                olist.strKeyCode = "DeliveryAt";
                olist.intKeyNo = 11;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    olist.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> AccountTypeList = new List<ABM6_Item.Keyword>();
                AccountTypeList = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> Items = new List<AmisysItem>();
                for (int i = 0; i < AccountTypeList.Count; i++)
                {
                    Items.Add(new AmisysItem(AccountTypeList[i].KeyValue__Z_KeyValue, AccountTypeList[i].GrpNo__Z_GrpNo));
                }
                olist.Myitems = Items;
                olist.X_Axis = gbWork.Location.X + 555;
                olist.Y_Axis = gbWork.Location.Y + 130;
                olist.W_Width = 300;
                olist.H_Height = 350;
                olist.W_Width = 320;
                olist.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    olist.EnterKeyPressed = true;
                else
                    olist.EnterKeyPressed = false;
                olist.ShowDialog();
                MainListItem = olist.SelItem;
                txtfrom.Text = MainListItem.Text;
                SendKeys.Send("{TAB}");
                if (txtfrom.Text.Length == 0)
                {
                    txtfrom.Text = sText.ToString();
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
        /// Item remarks are picked from keyword list 18 in a smaller popup. The earlier text is put
        /// back when nothing is chosen.
        /// </summary>
        private void txtItemRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string sText = txtItemRemarks.Text.ToString();
                AmisysItem MainListItem;
                frmList olist = new frmList();
                olist.strKeyCode = "ItemRemarks";
                olist.intKeyNo = 18;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    olist.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> AccountTypeList = new List<ABM6_Item.Keyword>();
                AccountTypeList = Program.ObjKeywordDL.FillList(18);
                List<AmisysItem> Items = new List<AmisysItem>();
                for (int i = 0; i < AccountTypeList.Count; i++)
                {
                    Items.Add(new AmisysItem(AccountTypeList[i].KeyValue__Z_KeyValue, AccountTypeList[i].GrpNo__Z_GrpNo));
                }
                olist.Myitems = Items;
                olist.X_Axis = gbWork.Location.X + 310;
                olist.Y_Axis = gbWork.Location.Y + 245;
                olist.W_Width = 270;
                olist.H_Height = 300;
                if (e.KeyCode == Keys.Return)
                    olist.EnterKeyPressed = true;
                else
                    olist.EnterKeyPressed = false;
                olist.ShowDialog();
                MainListItem = olist.SelItem;
                olist.Dispose();
                txtItemRemarks.Text = MainListItem.Text;
                SendKeys.Send("{TAB}");
                if (txtItemRemarks.Text.Length == 0)
                {
                    txtItemRemarks.Text = sText.ToString();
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
        /// Sizes are picked from keyword list 21, with the popup beside the item remarks popup. An
        /// empty pick keeps the earlier size.
        /// </summary>
        private void txtSize_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string sText = txtSize.Text.ToString();
                AmisysItem MainListItem;
                frmList olist = new frmList();
                olist.strKeyCode = "Size";
                olist.intKeyNo = 21;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    olist.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> AccountTypeList = new List<ABM6_Item.Keyword>();
                AccountTypeList = Program.ObjKeywordDL.FillList(21);
                List<AmisysItem> Items = new List<AmisysItem>();
                for (int i = 0; i < AccountTypeList.Count; i++)
                {
                    Items.Add(new AmisysItem(AccountTypeList[i].KeyValue__Z_KeyValue, AccountTypeList[i].GrpNo__Z_GrpNo));
                }
                olist.Myitems = Items;
                olist.X_Axis = gbWork.Location.X + 410;
                olist.Y_Axis = gbWork.Location.Y + 245;
                olist.W_Width = 270;
                olist.H_Height = 300;
                if (e.KeyCode == Keys.Return)
                    olist.EnterKeyPressed = true;
                else
                    olist.EnterKeyPressed = false;
                olist.ShowDialog();
                MainListItem = olist.SelItem;
                txtSize.Text = MainListItem.Text;
                SendKeys.Send("{TAB}");
                if (txtSize.Text.Length == 0)
                {
                    txtSize.Text = sText.ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
