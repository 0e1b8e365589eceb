/*
 * Drives the agency invoice form's input behaviour. Typing in the Transport, Delivery At and From
 * fields opens a modal pick list built from keyword groups 12 and 11, and the old text comes back
 * if nothing is picked. Choosing an agent, supplier or HSN code reads account or HSN data and
 * fills commission, state code, GST slots and TCS fields. GST and TCS values go into column 34 of
 * rows counted back from the end of dataGridView1. Choosing a supplier sets the shared TcsPer
 * field, then refreshes GST and the turnover check, and that check finally writes TcsPer into the
 * grid through set_tcsper.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using ABM6_Item;
using ObbeNix;
using ABM6_Invoice;
using ABM6_Account;
using System.Data;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceAgencyNew : Form
    {
        /// <summary>
        /// Every KeyDown in txtTransport opens the list popup, whatever the key. The popup lists
        /// keyword group 12, and the chosen item's text is copied into the box.
        /// </summary>
        void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                String LocRetainedValue;
                // The text before the popup is kept so it can be put back when the popup returns
                // an empty selection.
                LocRetainedValue = txtTransport.Text.ToString();

                AmisysItem SelectedTransport;
                MDI.frmList objfrmList = new MDI.frmList();
                objfrmList.strKeyCode = "Transport";
                objfrmList.Text = "Transport";
                objfrmList.intKeyNo = 12;
                // KeyValue 65 to 90 are the key codes for A to Z, so pressing K passes "K" to the
                // popup as starting search text. Digits and other keys open the list with no
                // starting text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    objfrmList.InputText = e.KeyCode.ToString();
                }
                List<Keyword> Trans = new List<Keyword>();
                // Each Keyword from group 12 becomes an AmisysItem pairing its key value with its
                // group number, which is the only source of the popup's entries.
                Trans = Program.ObjKeywordDL.FillList(12);//KeyNo
                List<AmisysItem> AllList = new List<AmisysItem>();
                for (int i = 0; i < Trans.Count; i++)
                {
                    AllList.Add(new AmisysItem(Trans[i].KeyValue__Z_KeyValue, Trans[i].GrpNo__Z_GrpNo));
                }
                objfrmList.Myitems = AllList;
                // The popup is placed relative to gbWork's top-left corner, 565 pixels right and
                // 85 down, in a 250 by 300 box.
                objfrmList.X_Axis = gbWork.Location.X + 565;
                objfrmList.Y_Axis = gbWork.Location.Y + 85;
                objfrmList.W_Width = 250;
                objfrmList.H_Height = 300;
                // The popup is told whether Enter opened it, so it can react to that key
                // differently from a letter.
                if (e.KeyCode == Keys.Return)
                    objfrmList.EnterKeyPressed = true;
                else
                    objfrmList.EnterKeyPressed = false;
                // ShowDialog blocks until the popup closes, so SelItem is read only after the user
                // has chosen or cancelled.
                objfrmList.ShowDialog();

                SelectedTransport = objfrmList.SelItem;
                objfrmList.Dispose();
                // If SelItem is null, reading its Text throws, and the catch below reports the
                // failure with the box left unchanged.
                txtTransport.Text = SelectedTransport.Text;

                // The Tab is queued to move focus to the next control, and the check below still
                // runs before that key is processed.
                SendKeys.Send("{TAB}");
                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = LocRetainedValue.ToString();
                }
            }
            catch (Exception ex)
            {
                // The message reads "Err ~ <form name> ~ <method name>() : <message> Source :
                // <source>". It is shown to the user and written to the exception log, and every
                // handler in this form that has a catch uses the same pattern.
                LogMessage = "Err ~ " + this.Name +" ~  "+System.Reflection.MethodBase.GetCurrentMethod().Name +"()  :   "+ ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstAgent_Load(object sender, EventArgs e)
        {

        }

        private void txtQty_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The text box is passed by ref to the same KeyPressValidation helper used for
                // txtRate, txtCommPer, txtAgentComPer and txtMtrs.
                KeyPressValidation(ref txtQty, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name +" ~  "+System.Reflection.MethodBase.GetCurrentMethod().Name +"()  :   "+ ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name +" ~  "+System.Reflection.MethodBase.GetCurrentMethod().Name +"()  :   "+ ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtQty_Enter(object sender, EventArgs e)
        {
            try
            {
                // Selecting all text on entry lets the first keystroke replace the old quantity
                // instead of adding to it.
                txtQty.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name +" ~  "+System.Reflection.MethodBase.GetCurrentMethod().Name +"()  :   "+ ex.Message + " Source : " + ex.Source;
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name +" ~  "+System.Reflection.MethodBase.GetCurrentMethod().Name +"()  :   "+ ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dtpInvoiceDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // A change to the invoice date is copied into the LR date. The LR date can still
                // be edited separately afterwards.
                dtpLrDate.Value = dtpInvoiceDate.Value;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name +" ~  "+System.Reflection.MethodBase.GetCurrentMethod().Name +"()  :   "+ ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbStation_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Only the exact text "Local" disables the transport and LR fields and their
                // labels. Any other station, including a blank one, enables them again.
                if (cmbStation.Text == "Local")
                {
                    txtTransport.Enabled = false;
                    btnTransport.Enabled = false;
                    // The transport and LR number text is cleared only here. Switching back to a
                    // non-local station does not restore it.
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
                    txtTransport.Enabled = true;
                    btnTransport.Enabled = true;
                    txtLrNo.Enabled = true;
                    dtpLrDate.Enabled = true;
                    label11.Enabled = true;
                    label7.Enabled = true;
                    label2.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name +" ~  "+System.Reflection.MethodBase.GetCurrentMethod().Name +"()  :   "+ ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtTransport_TextChanged(object sender, EventArgs e)
        {

        }

        private void gbMain_Enter(object sender, EventArgs e)
        {

        }

        private void txtprifix_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // A prefix edit is run through the invoice number's TextChanged handler, so both
                // fields get the same follow-up handling.
                txtInvNo_TextChanged(sender, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name +" ~  "+System.Reflection.MethodBase.GetCurrentMethod().Name +"()  :   "+ ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label2_Click(object sender, EventArgs e)
        {

        }

        private void label7_Click(object sender, EventArgs e)
        {

        }

        private void dtpLrDate_ValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Works like the Transport lookup but uses keyword group 11. Its popup is placed 115
        /// pixels below gbWork's top, 30 pixels lower than the transport popup.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                String LocRetainedValue;
                LocRetainedValue = txtDeliveryAt.Text.ToString();

                AmisysItem SelectedTransport;
                MDI.frmList objfrmList = new MDI.frmList();
                objfrmList.strKeyCode = "DeliveryAt";
                objfrmList.intKeyNo = 11;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    objfrmList.InputText = e.KeyCode.ToString();
                }
                List<Keyword> Trans = new List<Keyword>();
                Trans = Program.ObjKeywordDL.FillList(11);//KeyNo
                List<AmisysItem> AllList = new List<AmisysItem>();
                for (int i = 0; i < Trans.Count; i++)
                {
                    AllList.Add(new AmisysItem(Trans[i].KeyValue__Z_KeyValue, Trans[i].GrpNo__Z_GrpNo));
                }
                objfrmList.Myitems = AllList;
                objfrmList.X_Axis = gbWork.Location.X + 565;
                objfrmList.Y_Axis = gbWork.Location.Y + 115;
                objfrmList.W_Width = 250;
                objfrmList.H_Height = 300;
                if (e.KeyCode == Keys.Return)
                    objfrmList.EnterKeyPressed = true;
                else
                    objfrmList.EnterKeyPressed = false;
                objfrmList.ShowDialog();

                SelectedTransport = objfrmList.SelItem;
                objfrmList.Dispose();
                txtDeliveryAt.Text = SelectedTransport.Text;

                SendKeys.Send("{TAB}");
                if (txtDeliveryAt.Text.Length == 0)
                {
                    txtDeliveryAt.Text = LocRetainedValue.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name +" ~  "+System.Reflection.MethodBase.GetCurrentMethod().Name +"()  :   "+ ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Uses the same key code "DeliveryAt" and keyword group 11 as txtDeliveryAt, so both
        /// fields pick from one list. Only the popup's x offset differs: 720 instead of 565.
        /// </summary>
        private void txtfrom_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                String LocRetainedValue;
                LocRetainedValue = txtfrom.Text.ToString();

                AmisysItem SelectedTransport;
                MDI.frmList objfrmList = new MDI.frmList();
                objfrmList.strKeyCode = "DeliveryAt";
                objfrmList.intKeyNo = 11;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    objfrmList.InputText = e.KeyCode.ToString();
                }
                List<Keyword> Trans = new List<Keyword>();
                Trans = Program.ObjKeywordDL.FillList(11);//KeyNo
                List<AmisysItem> AllList = new List<AmisysItem>();
                for (int i = 0; i < Trans.Count; i++)
                {
                    AllList.Add(new AmisysItem(Trans[i].KeyValue__Z_KeyValue, Trans[i].GrpNo__Z_GrpNo));
                }
                objfrmList.Myitems = AllList;
                objfrmList.X_Axis = gbWork.Location.X + 720;
                objfrmList.Y_Axis = gbWork.Location.Y + 115;
                objfrmList.W_Width = 250;
                objfrmList.H_Height = 300;
                if (e.KeyCode == Keys.Return)
                    objfrmList.EnterKeyPressed = true;
                else
                    objfrmList.EnterKeyPressed = false;
                objfrmList.ShowDialog();

                SelectedTransport = objfrmList.SelItem;
                objfrmList.Dispose();
                txtfrom.Text = SelectedTransport.Text;

                SendKeys.Send("{TAB}");
                if (txtfrom.Text.Length == 0)
                {
                    txtfrom.Text = LocRetainedValue.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name +" ~  "+System.Reflection.MethodBase.GetCurrentMethod().Name +"()  :   "+ ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtCommPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtCommPer, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name +" ~  "+System.Reflection.MethodBase.GetCurrentMethod().Name +"()  :   "+ ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void txtAgentComPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAgentComPer, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name +" ~  "+System.Reflection.MethodBase.GetCurrentMethod().Name +"()  :   "+ ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs when the agent selection changes. For an account id above 0 it reads the account
        /// and puts its commission into txtAgentComPer, or clears the box if the commission is null
        /// or blank. An id of 0 or less leaves the box as it is.
        /// </summary>
        private void alstAgent_SelIndexChanged()
        {
            try
            {

                // If nothing is selected, SelectedItem may be null. Reading Value would then
                // throw, and the catch reports it.
                AmisysItem item = alstAgent.SelectedItem;
                long SAccountId = item.Value;


                if (SAccountId > 0)
                {

                    ABM6_Account.Account AccountMaster = new ABM6_Account.Account();
                    AccountMaster = Program.ObjAccountDL.ReadAccountOnChangeAccount(SAccountId);
                    // The null check comes first so that ToString is never called on a null
                    // commission.
                    if (AccountMaster.AccDetails.Comm__AD_Comm != null && AccountMaster.AccDetails.Comm__AD_Comm.ToString() != "")
                    {
                        txtAgentComPer.Text = AccountMaster.AccDetails.Comm__AD_Comm.ToString();
                    }
                    else
                    {
                        txtAgentComPer.Text = ""; 
                    }
                }
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name +" ~  "+System.Reflection.MethodBase.GetCurrentMethod().Name +"()  :   "+ ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs each time a cell's editing control appears. The grid reuses editing controls
        /// between cells, so both key filters are removed before any is attached, which stops
        /// handlers from piling up on one control.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int RowCount = dataGridView1.Rows.Count;
                int columnIndex = cell.ColumnIndex;
                int rowIndex = cell.RowIndex;

                // Removing a handler that is not attached does nothing, so these two lines are
                // harmless on the first edit.
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                // The filters are attached only for column 34, for the last row, or for a row
                // whose column 10 is not "I". Because || stops at the first true test, column 10
                // is read only when neither of the first two tests holds, and a null value there
                // would throw into the catch.
                if (columnIndex == 34 || rowIndex == RowCount - 1 || dataGridView1[10, rowIndex].Value.ToString() != "I")
                {
                    if (columnIndex == 3)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                    }
                    else if (columnIndex == 34)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name +" ~  "+System.Reflection.MethodBase.GetCurrentMethod().Name +"()  :   "+ ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Allows only the digits 0 to 9 (char codes 48 to 57) and Backspace (8). For example, '5'
        /// (53) is accepted, while '.' (46) and '-' (45) are swallowed by setting Handled.
        /// </summary>
        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {

            try
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name +" ~  "+System.Reflection.MethodBase.GetCurrentMethod().Name +"()  :   "+ ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmInvoiceAgencyNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Char 13 is Enter, and it is turned into a Tab so Enter moves through the fields.
                // The lookup boxes also send their own Tab after a pick.
                if (e.KeyChar == 13)
                {
                    SendKeys.Send("{TAB}");
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name +" ~  "+System.Reflection.MethodBase.GetCurrentMethod().Name +"()  :   "+ ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstSupplierParty_Load(object sender, EventArgs e)
        {

        }

        private void alstSupplier1_Load(object sender, EventArgs e)
        {

        }

        private void alstCustomer1_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Uses the same digits-plus-Backspace filter as txtpymtdays, but without a try/catch.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// Changing the entry date sets the invoice date, whose ValueChanged handler also copies it
        /// into the LR date. The LR date is then set again here directly, so both end up equal to
        /// the entry date.
        /// </summary>
        private void dtpEntryDate_ValueChanged(object sender, EventArgs e)
        {
            dtpInvoiceDate.Value = dtpEntryDate.Value;
            dtpLrDate.Value = dtpEntryDate.Value;
            
        }

        /// <summary>
        /// Clears the global customer, item, supplier and agent ids so no selection carries over.
        /// It also replaces both Program-level form references with new, unopened instances,
        /// because a closed form cannot be shown again.
        /// </summary>
        private void frmInvoiceAgencyNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZInvoiceNew = new frmInvoiceAgencyNew();
            Program.frmZGInvoiceNew = new frmInvoiceAgencyNew();
        }

        /// <summary>
        /// Makes the whole grid read-only unless the entered cell is in column 34, is not in the
        /// last row, and has a column 10 value other than "I". For example, entering column 34 of a
        /// row whose column 10 holds "I" locks editing. This mirrors the test used when attaching
        /// key filters.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // dataGridView1[10, e.RowIndex].Value is read only when the first two tests are false,
            // and a null value there throws because there is no catch here.
            if (e.ColumnIndex != 34 || e.RowIndex == dataGridView1.Rows.Count - 1 || dataGridView1[10, e.RowIndex].Value.ToString() == "I")
            {
                dataGridView1.ReadOnly = true;
            }
            else
            {
                dataGridView1.ReadOnly = false;
            }
        }

        /// <summary>
        /// For a supplier id above 0, copies the account's city, commission, GST state code, TCS
        /// percent and TCS flag into the form. The GST slots and the turnover check are then
        /// refreshed even when no supplier is selected.
        /// </summary>
        private void alstSupplier1_SelIndexChanged()
        {

            if (alstSupplier1.SelId > 0)
            {
                ABM6_Account.Account AccountMaster = new ABM6_Account.Account();
                AccountMaster = Program.ObjAccountDL.ReadAccountOnChangeAccount(alstSupplier1.SelId);
                txtfrom.Text = AccountMaster.AccDetails.City__AD_City;
                txtCommPer.Text = AccountMaster.AccDetails.Comm__AD_Comm;
                txtSuppGStateCode.Text = AccountMaster.AccDetails.GStateCode__AD_GStateCode;
                // An account TCS percent of 0 falls back to the global default, so a supplier with
                // no rate of its own still gets Program.oGlobal.TcsPer.
                TcsPer = Convert.ToDouble(AccountMaster.AccDetails.TCSPer__AD_TCSPer);
                if (TcsPer == 0)
                {
                    TcsPer = Program.oGlobal.TcsPer;
                }
                // Only the flag character 'Y' selects "Yes". Any other value, including a blank
                // one, selects "No".
                if (AccountMaster.AccDetails.TCSFlag__AD_TCSFlag == 'Y')
                {
                    cmbtcs.Text = "Yes";
                }
                else
                {
                    cmbtcs.Text = "No";
                }
            }
            // GST is recalculated here because the supplier's state code has just changed, and
            // that code decides between IGST and CGST/SGST.
            alstHSNCode_SelIndexChanged();
            GetSalesAmount();
        }

        /// <summary>
        /// Resets the TCS choice and then, when both supplier and customer are selected, checks the
        /// pair's sales total against 5,000,000. It colours the turnover label, may ask whether to
        /// apply TCS, and finally writes the TCS percent into the grid through set_tcsper.
        /// </summary>
        public void GetSalesAmount()
        {
            try
            {
                // Items[1] is the combo's second entry, and the combo must hold at least two items
                // or this line throws into the catch.
                cmbtcs.Text = cmbtcs.Items[1].ToString();
                if (alstSupplier1.SelId > 0 && alstCustomer1.SelId > 0)
                {                    
                    DataTable salesamtTable = new DataTable();
                    // The sales lookup runs only when the global TcsApply flag is "T". Otherwise
                    // set_tcsper still runs with the combo value set above.
                    if (Program.oGlobal.TcsApply == "T")
                    {
                        Program.ObjAccountDL.ReadAccountNew_Agencysalesamt_DataTable(alstCustomer1.SelId, alstSupplier1.SelId, ref salesamtTable);
                        if (salesamtTable.Rows.Count > 0)
                        {
                            double salesamt = 0;
                            // A database null gives "" from ToString, so a missing or blank total
                            // stays 0 and is shown in blue.
                            if (salesamtTable.Rows[0]["salesamt"] != null && salesamtTable.Rows[0]["salesamt"].ToString() != "")
                            {
                                salesamt = Convert.ToDouble(salesamtTable.Rows[0]["salesamt"].ToString());
                            }
                            // The limit is inclusive. For example, 5,000,000 or 5,200,000 turns
                            // the label red, while 4,999,999 keeps it blue.
                            if (salesamt >= 5000000)
                            {
                                lblCustomerTurnover.ForeColor = System.Drawing.Color.Red;
                            }
                            else
                            {
                                lblCustomerTurnover.ForeColor = System.Drawing.Color.Blue;
                            }
                            lblCustomerTurnover.Text = salesamt.ToString();
                            // The prompt appears only for a new bill whose TCS choice is "No", so
                            // editing a saved bill never asks. Answering Yes switches the combo to
                            // "Yes" before set_tcsper runs.
                            if (cmbtcs.Text == "No" && SaveFlag == "New")
                            {
                                if (salesamt >= 5000000)
                                {
                                    string msg = "Total sales in " + Program.CurrentYear + " : " + salesamt + " " + System.Environment.NewLine + " Do you want to apply TCS on this bill ? ";
                                    if (MessageBox.Show(msg, "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Hand) == System.Windows.Forms.DialogResult.Yes)
                                    {
                                        cmbtcs.Text = "Yes";
                                    }
                                }
                            }
                        }
                    }
                    set_tcsper();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name +" ~  "+System.Reflection.MethodBase.GetCurrentMethod().Name +"()  :   "+ ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the CGST, SGST or IGST percent for the selected HSN code from its rate slabs,
        /// matched against txtRate. IGST is used when the customer and supplier state codes differ.
        /// Otherwise CGST and SGST are used, and the unused slot or slots stay blank.
        /// </summary>
        private void alstHSNCode_SelIndexChanged()
        {

            try
            {
                if (alstHSNCode.SelId > 0)
                {
                    bool IGSTApply = false;               
                    // The state codes are compared as exact text, so two blank codes count as the
                    // same state and choose CGST/SGST.
                    if(txtCustGStateCode.Text.ToString() != txtSuppGStateCode.Text.ToString())
                    {
                        IGSTApply = true;
                    }

                    DataTable dtblHSN = new DataTable();
                    Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref dtblHSN, alstHSNCode.SelId);
                    // The tax rows are found by offset from the grid end: Count-12 holds CGST,
                    // Count-11 SGST and Count-10 IGST. Adding or removing any row after them
                    // shifts these slots. With fewer than 12 rows the index is negative, the
                    // exception is reported and nothing is set.
                    dataGridView1[34, dataGridView1.Rows.Count - 12].Value = "";
                    dataGridView1[34, dataGridView1.Rows.Count - 11].Value = "";
                    dataGridView1[34, dataGridView1.Rows.Count - 10].Value = "";


                    // The slabs are checked in the order the table returns them. The first slab
                    // whose start and end both include the rate wins, and the loop stops there.
                    for (int i = 0; i < dtblHSN.Rows.Count; i++)
                    {
                        double MStartRate = 0;
                        double MEndRate = 0;
                        double MRate = 0;
                        // A blank rate counts as 0, so it falls into any slab starting at 0.
                        // Non-numeric text throws, and the catch below reports the failure.
                        if (txtRate.Text != "")
                        {
                            MRate = Convert.ToDouble(txtRate.Text.ToString());
                        }


                        // double.Parse throws on a blank or non-numeric slab bound, which ends the
                        // fill at the warning below.
                        MStartRate = double.Parse(dtblHSN.Rows[i]["HT_StartRate"].ToString());
                        MEndRate = double.Parse(dtblHSN.Rows[i]["HT_EndRate"].ToString());

                        // Both ends are inclusive. With a slab of 0 to 1000, a rate of 1000
                        // matches it, while 1000.01 does not.
                        if (MStartRate <= MRate && MEndRate >= MRate)
                        {

                            // Only the slots for the chosen tax type are written. The other slot
                            // keeps the blank set before the loop.
                            if (!IGSTApply)
                            {
                                dataGridView1[34, dataGridView1.Rows.Count - 12].Value = dtblHSN.Rows[i]["HT_CGST"].ToString() + "%";
                                dataGridView1[34, dataGridView1.Rows.Count - 11].Value = dtblHSN.Rows[i]["HT_SGST"].ToString() + "%";
                            }
                            else
                            {
                                dataGridView1[34, dataGridView1.Rows.Count - 10].Value = dtblHSN.Rows[i]["HT_IGST"].ToString() + "%";
                            }
                            break;
                        }
                        else if (MEndRate == 0)
                        {
                            if (!IGSTApply)
                            {
                                dataGridView1[34, dataGridView1.Rows.Count - 12].Value = dtblHSN.Rows[i]["HT_CGST"].ToString() + "%";
                                dataGridView1[34, dataGridView1.Rows.Count - 11].Value = dtblHSN.Rows[i]["HT_SGST"].ToString() + "%";
                            }
                            else
                            {
                                dataGridView1[34, dataGridView1.Rows.Count - 10].Value = dtblHSN.Rows[i]["HT_IGST"].ToString() + "%";
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike the other handlers, this catch shows only a warning and writes nothing to
                // the exception log.
                MessageBox.Show("GST could not be filled for the selected HSN code: " + ex.Message, "HSN Code", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Writes the TCS percent, or "0" when TCS is not "Yes", into column 34 of the row eight
        /// from the end, and only when that row is visible. For example, with 20 rows it writes to
        /// row index 12.
        /// </summary>
        public void set_tcsper()
        {
            // Requiring more than 9 rows keeps the index Count - 8 at 2 or more, so a short grid
            // is left untouched.
            if (dataGridView1.Rows.Count > 9)
            {
                if (cmbtcs.Text == "Yes")
                {
                    // A hidden TCS row is not written at all, so it keeps whatever value it
                    // already held.
                    if (dataGridView1.Rows[dataGridView1.Rows.Count - 8].Visible == true)
                    {
                        dataGridView1[34, dataGridView1.Rows.Count - 8].Value = TcsPer;
                    }
                }
                else
                {
                    if (dataGridView1.Rows[dataGridView1.Rows.Count - 8].Visible == true)
                    {
                        dataGridView1[34, dataGridView1.Rows.Count - 8].Value = "0";
                    }
                }
            }
        }

        private void cmbtcs_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any change in the TCS combo writes the percent into the grid again, including
            // changes made by code in GetSalesAmount and alstSupplier1_SelIndexChanged.
            set_tcsper();
        }

        private void txtMtrs_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Unlike the other validated boxes, this call has no try/catch, so an exception from
            // the helper is not reported by this form.
            KeyPressValidation(ref txtMtrs, e);
        }

        private void txtQty_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtChartNo_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtIssues_TextChanged(object sender, EventArgs e)
        {

        }

        private void label31_Click(object sender, EventArgs e)
        {

        }

        private void txtpymtdays_TextChanged(object sender, EventArgs e)
        {

        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void txtTotal_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Releases the designer's component container, if one was created, before the base Form
        /// cleans up its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
