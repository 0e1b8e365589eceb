/*
 * Handles the item grid of a purchase invoice entry form, together with the popup lists, focus
 * handling and key handling around it. Double-clicking an item row copies its cells into the entry
 * controls and sets Flag to "E". While Flag is "E", deleting grid rows is refused. Grid edits and
 * row deletions go through Weldano.AmiGridView.PurchaseGridCalculate_GST, which recalculates the
 * grid's amounts and taxes, and the totals are then read back from the grid's last row. The first
 * activation of the form builds the columns, combos and defaults, and later activations only
 * reapply the theme and user rights. Each handler catches its own exceptions, shows the message,
 * writes it to the exception log and does not rethrow.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Reflection;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ABM_6.Forms.GPurchaseR
{
    public partial class frmGPRMGMNew
    {
        #region ============================================= INVOICE NEW GRIDVIEW ==============================================================

        /// <summary>
        /// Copies the current grid row into the entry controls by fixed column index. Only a row
        /// that has a value in column 10, has no 'T' in column 1 and has "I" in column 10 is
        /// loaded, and any other row leaves every control unchanged. The column order this method
        /// reads must match the columns built by AddColumns.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow row = new DataGridViewRow();

                row = dataGridView1.CurrentRow;

                // Both null and empty text in column 10 skip the row, so the ToString calls below
                // run only on rows that have a type.
                if (dataGridView1[10, row.Index].Value != null && dataGridView1[10, row.Index].Value.ToString() != "")  // KeySequense No
                {
                    // The check is a character Contains on column 1, so a 'T' anywhere in that
                    // cell's text excludes the row, not only a leading one.
                    if (!dataGridView1[1, row.Index].Value.ToString().Contains('T'))
                    {
                        if (dataGridView1[10, row.Index].Value.ToString() == "I") // if "I" then it is normal item
                        {
                            // Keeps the index of the row now loaded into the controls, so the rest
                            // of the form can tell which grid line is being edited.
                            IntRow = row.Index;
                            // int.Parse throws on empty or non-numeric text in column 2. The catch
                            // block then reports the error, and the controls set before that point
                            // keep their new values while the rest keep their old ones.
                            GrpId = int.Parse(dataGridView1[2, row.Index].Value.ToString());
                            string GrpText = dataGridView1[3, row.Index].Value.ToString();
                            cmbGroup.Text = GrpText.ToString();
                            // The group and the item are pushed into alstItem as both text and id,
                            // so the list shows the row's item without running a new search.
                            alstItem.SelGroup = GrpText.ToString();
                            alstItem.SelGroupId = GrpId;
                            int ItemId = int.Parse(dataGridView1[4, row.Index].Value.ToString());
                            string SelText = dataGridView1[5, row.Index].Value.ToString();
                            alstItem.SelText = SelText.ToString();
                            alstItem.SelId = ItemId;
                            // Optional cells such as category, godown, case number, roll number,
                            // box and unit are written only when non-empty, so a blank cell keeps
                            // whatever the control already held instead of clearing it.
                            if (dataGridView1[6, row.Index].Value != null && dataGridView1[6, row.Index].Value.ToString() != "")
                            {
                                txtCategory.Text = dataGridView1[6, row.Index].Value.ToString();
                            }
                            if (dataGridView1[7, row.Index].Value != null && dataGridView1[7, row.Index].Value.ToString() != "")
                            {
                                cmbGodwon.Text = dataGridView1[7, row.Index].Value.ToString();
                            }

                            // Fill_ListBox runs after the group, item, category and godown have
                            // been set and before lstCaseNo.Text is assigned from column 9.
                            this.Fill_ListBox();

                            if (dataGridView1[9, row.Index].Value != null && dataGridView1[9, row.Index].Value.ToString() != "")
                            {
                                lstCaseNo.Text = dataGridView1[9, row.Index].Value.ToString();
                            }
                            if (dataGridView1[8, row.Index].Value != null && dataGridView1[8, row.Index].Value.ToString() != "")
                            {
                                txtRollNo.Text = dataGridView1[8, row.Index].Value.ToString();
                            }

                            if (dataGridView1[11, row.Index].Value != null && dataGridView1[11, row.Index].Value.ToString() != "")
                            {
                                txtBox.Text = dataGridView1[11, row.Index].Value.ToString();
                            }

                            if (dataGridView1[14, row.Index].Value != null && dataGridView1[14, row.Index].Value.ToString() != "")
                            {
                                cmbUnit.Text = dataGridView1[14, row.Index].Value.ToString();
                            }
                            // Columns 29 and 34 have no null guard, unlike the cells around them.
                            // A null value here throws NullReferenceException, and every field
                            // after this point stays unfilled.
                            txtMeterQty.Text = dataGridView1[29, row.Index].Value.ToString();
                            txtRate.Text = dataGridView1[34, row.Index].Value.ToString();

                            //-------------Tax & Amunt
                            if (dataGridView1[37, row.Index].Value != null && dataGridView1[37, row.Index].Value.ToString() != "")
                            {
                                // The HSN id is parsed as long and set before its text from column
                                // 36, matching the order in alstItem_SelIndexChanged.
                                alstHSNCode.SelId = long.Parse(dataGridView1[37, row.Index].Value.ToString());
                            }
                            if (dataGridView1[36, row.Index].Value != null && dataGridView1[36, row.Index].Value.ToString() != "")
                            {
                                alstHSNCode.SelText = dataGridView1[36, row.Index].Value.ToString();
                            }

                            if (dataGridView1[40, row.Index].Value != null && dataGridView1[40, row.Index].Value.ToString() != "")
                            {
                                txtDiscper.Text = dataGridView1[40, row.Index].Value.ToString();
                            }

                            // for cgst------------------------

                            if (dataGridView1[46, row.Index].Value != null && dataGridView1[46, row.Index].Value.ToString() != "")
                            {
                                txtcgstper.Text = dataGridView1[46, row.Index].Value.ToString();
                            }

                            //------------for sgst----------
                            if (dataGridView1[48, row.Index].Value != null && dataGridView1[48, row.Index].Value.ToString() != "")
                            {
                                txtsgstper.Text = dataGridView1[48, row.Index].Value.ToString();
                            }

                            // -----------for igtper----------
                            if (dataGridView1[50, row.Index].Value != null && dataGridView1[50, row.Index].Value.ToString() != "")
                            {
                                txtIgstPer.Text = dataGridView1[50, row.Index].Value.ToString();
                            }

                            if (dataGridView1[42, row.Index].Value != null && dataGridView1[42, row.Index].Value.ToString() != "")
                            {
                                txtDiscAmt.Text = dataGridView1[42, row.Index].Value.ToString();
                            }
                            if (dataGridView1[45, row.Index].Value != null && dataGridView1[45, row.Index].Value.ToString() != "")
                            {
                                txtTaxableAmt.Text = dataGridView1[45, row.Index].Value.ToString();
                            }
                            if (dataGridView1[47, row.Index].Value != null && dataGridView1[47, row.Index].Value.ToString() != "")
                            {
                                txtcgstAmt.Text = dataGridView1[47, row.Index].Value.ToString();
                            }
                            if (dataGridView1[49, row.Index].Value != null && dataGridView1[49, row.Index].Value.ToString() != "")
                            {
                                txtsgstAmt.Text = dataGridView1[49, row.Index].Value.ToString();
                            }
                            if (dataGridView1[51, row.Index].Value != null && dataGridView1[51, row.Index].Value.ToString() != "")
                            {
                                txtigstAmt.Text = dataGridView1[51, row.Index].Value.ToString();
                            }

                            if (dataGridView1[52, row.Index].Value != null && dataGridView1[52, row.Index].Value.ToString() != "")
                            {
                                txtTotalGST.Text = dataGridView1[52, row.Index].Value.ToString();
                            }
                            if (dataGridView1[55, row.Index].Value != null && dataGridView1[55, row.Index].Value.ToString() != "")
                            {
                                txtNetAmt.Text = dataGridView1[55, row.Index].Value.ToString();
                            }
                            // Setting Flag to "E" marks an edit in progress.
                            // dataGridView1_UserDeletingRow checks this flag and cancels every
                            // deletion until it changes.
                            Flag = "E";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }

        }

        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // The button caption changes to "Edit" before the row is checked. On a row that
                // Fill_Controls_From_GridView skips, the caption still changes while Flag and the
                // controls do not.
                btnAdd.Text = "Edit";
                Fill_Controls_From_GridView();

            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        /// <summary>
        /// Recalculates the whole grid after any cell value changes, but only when blnGridChanged
        /// is true. This keeps the calculation from running while the flag is still false, for
        /// example while the grid is being filled.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    // The bale count is handed to the grid calculator before it runs. int.Parse
                    // throws on non-numeric text, which skips the recalculation and goes to the
                    // catch block.
                    if (txtNoOfBales.Text != null && txtNoOfBales.Text.ToString() != "")
                    {
                        Weldano.AmiGridView.BaleNo = int.Parse(txtNoOfBales.Text.ToString());
                    }
                    if (SaveFlag == "Edit")
                    {
                        // Both branches make the same call, with the registration text from
                        // cmbRegisterd and the reverse-charge checkbox passed as inputs.
                        Weldano.AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");
                    }
                    else
                    {
                        Weldano.AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");
                    }
                    // The totals come from the grid's last row, which is read after the
                    // calculation has updated it. For example, with 6 rows, row 5 columns 28 and
                    // 55 fill txtP and txtTotal.
                    int RowCount = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, RowCount - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[55, RowCount - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        /// <summary>
        /// Runs before the grid removes a row the user deleted. Setting e.Cancel keeps the row, and
        /// e.Row.Visible is forced back to true so the cancelled row stays on screen.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // A row loaded into the controls (Flag "E") must be added back first, otherwise
                // removing grid lines would shift row indexes under the edit held in IntRow.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                int RowNo = e.Row.Index;
                string Type = "";

                // Only rows whose column 10 is "I" (item lines) can be deleted. Every other row
                // type is cancelled below, so those rows cannot be removed by the user. The row
                // checked is the row being deleted.
                if (dataGridView1[10, RowNo].Value.ToString() == "I")
                {
                    // Within this method, Type "T" marks an item row that may be deleted. It is
                    // not the 'T' test on column 1 used in Fill_Controls_From_GridView.
                    Type = "T";
                }


                if (Type == "T")    // CHECKING is it Item Type or Text
                {
                    // The log records the formatted value of the current cell, which is the
                    // focused cell and can be a different row from e.Row.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                    // Shows the Yes/No confirmation. Choosing No sets e.Cancel on the same event
                    // args, and the grid then keeps the row.
                    Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {
                    // For Text
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                // This recalculation runs while the row is still in the grid, and also after a No
                // answer. dataGridView1_UserDeletedRow recalculates again once the row is gone.
                Weldano.AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        public void Delete_IteFrom_INvoiceNew_GridView1()
        {

        }

        /// <summary>
        /// Asks the user to confirm a row deletion. Yes lets the deletion go ahead, recalculating
        /// first only when blnGridChanged is true, and No cancels it through the shared event args.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                switch (MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        if (blnGridChanged == true)
                        {
                            Weldano.AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");
                        }
                        break;
                    case DialogResult.No:
                        e.Cancel = true;
                        // e.Cancel was set on the line just above, so this branch always runs and
                        // the row is made visible again.
                        if (e.Cancel == true)
                        {
                            e.Row.Visible = true;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        public void Fill_SequenceNo()
        {
            try
            {
                long RecordCount = dataGridView1.Rows.Count;
                for (int RowNo = 0; RowNo < RecordCount; RowNo++)
                {
                    // A null in column 10 of any row throws here and stops the numbering part way,
                    // with the error reported by the catch block.
                    if (dataGridView1[10, RowNo].Value.ToString() == "I")
                    {
                        dataGridView1[0, RowNo].Value = RowNo;
                    }
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Runs after the row has been removed. It recalculates the grid without the row, sets
        /// blnGridChanged so later cell edits recalculate too, and renumbers the remaining item
        /// rows.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                Weldano.AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");
                blnGridChanged = true;
                Fill_SequenceNo();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// Set on the first activation so that the one-time setup in the Activated handler runs
        /// once per form instance.
        /// </summary>
        private bool blnActivatedInit = false;

        /// <summary>
        /// Activated fires every time the form becomes active again, including after a modal list
        /// such as frmList closes. Everything after the theme, rights and cancel button, including
        /// AddColumns and Clear_Controls, runs on the first activation only.
        /// </summary>
        private void frmGInvoiceVALRALINNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // The theme, user rights and cancel button are reapplied on every activation,
                // before the one-time guard.
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = this.btnCancel;
                if (blnActivatedInit) return;
                blnActivatedInit = true;

                this.AddColumns();
                this.Clear_Controls();
                this.fill_comboSales1();
                this.Fill_ComboItemGrp();
                this.fill_comboRateList();
                this.Fill_PrintPreview_CheckBox();
               
                // Reads the company INI flag, defaulting to "F" when the key is missing. It is
                // used only when SaveFlag is not "New".
                string custmoreflag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseGInvoiceNew", "custmoreFlag", "F");

                // A new invoice starts focus on the customer list. Any other mode starts on
                // txtLrNo, and the customer list stays enabled unless the INI flag is "T".
                if (SaveFlag == "New")
                {
                    this.alstcustomerNew.Focus();
                }
                else
                {
                    if (custmoreflag == "T")
                    {
                        this.alstcustomerNew.Enabled = false;
                        this.txtLrNo.Focus();
                    }
                    else
                    {
                        this.alstcustomerNew.Enabled = true;
                        this.txtLrNo.Focus();
                    }
                }
             

                // The two total boxes are made enabled and writable, in maroon bold Calibri, with
                // txtTotal right-aligned. dataGridView1_CellValueChanged overwrites them from the
                // grid's last row.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = Color.Maroon;

                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = Color.Maroon;

                txtP.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;


                // Any value other than "T" turns print preview off. A missing key defaults to "T",
                // so preview is on.
                string Preview = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseGInvoiceNew", "PrintPriview", "T");
                if (Preview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else
                {
                    chkPrintPreview.Checked = false;
                }


                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }


        /// <summary>
        /// Puts the cursor on the item list, the starting point for entering the next item.
        /// </summary>
        public void Focus_Function()
        {
            try
            {
                this.alstItem.Focus();

            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

       
        //For Validations

        private void txtMeterQty_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The text box is passed by ref to KeyPressValidation, which decides from e which
                // characters the quantity box accepts.
                this.KeyPressValidation(ref txtMeterQty, e);
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Same character filtering as the quantity box, applied to the rate.
                this.KeyPressValidation(ref txtRate, e);
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Opens the keyword list with key number 12 as a modal popup beside txtTransport, then
        /// copies the chosen entry's text into the box.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();
                Weldano.AmisysItem mySl;
                frm.strKeyCode = "Transport";
                frm.Text = "Transport";
                frm.intKeyNo = 12;
                List<ABM6_Item.Keyword> KeyWordlst = new List<ABM6_Item.Keyword>();
                // Each keyword's value and group number become the text and value of an
                // AmisysItem, so the popup shows the values and can return either of them.
                KeyWordlst = Program.ObjKeywordDL.FillList(12);
                List<Weldano.AmisysItem> MYList = new List<Weldano.AmisysItem>();
                for (int i = 0; i < KeyWordlst.Count; i++)
                {
                    MYList.Add(new Weldano.AmisysItem((string)KeyWordlst[i].KeyValue__Z_KeyValue, (long)KeyWordlst[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = MYList;
                frm.X_Axis = txtTransport.Location.X + 20;
                frm.Y_Axis = txtTransport.Location.Y;
                frm.W_Width = 320;
                frm.H_Height = 350;
                // ShowDialog blocks until the popup closes. SelItem is read before Dispose so the
                // result is taken while the form still exists. If SelItem is null, reading Text
                // throws and the catch block reports it.
                frm.ShowDialog();
                mySl = frm.SelItem;
                frm.Dispose();
                txtTransport.Text = (string)mySl.Text;
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }

        }

        /// <summary>
        /// Same popup as the transport button but for keyword list 11, with the chosen text copied
        /// into txtDeliveryAt. No window title is set, and the popup is not disposed after use.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();
                Weldano.AmisysItem mySl;
                frm.strKeyCode = "DeliveryAt";
                frm.intKeyNo = 11;
                List<ABM6_Item.Keyword> KeyWordlst = new List<ABM6_Item.Keyword>();
                KeyWordlst = Program.ObjKeywordDL.FillList(11);
                List<Weldano.AmisysItem> MYList = new List<Weldano.AmisysItem>();
                for (int i = 0; i < KeyWordlst.Count; i++)
                {
                    MYList.Add(new Weldano.AmisysItem((string)KeyWordlst[i].KeyValue__Z_KeyValue, (long)KeyWordlst[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = MYList;
                frm.X_Axis = txtDeliveryAt.Location.X + 20;
                frm.Y_Axis = txtDeliveryAt.Location.Y;
                frm.W_Width = 320;
                frm.H_Height = 350;
                frm.ShowDialog();
                mySl = frm.SelItem;
                txtDeliveryAt.Text = (string)mySl.Text;
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void txtMeterQty_Enter(object sender, EventArgs e)
        {
            try
            {
                // Selecting all the text on entry lets the next keystroke replace the whole old
                // value. The other Enter handlers below do the same for their boxes.
                txtMeterQty.SelectAll();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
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
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void txtChallanNo_Enter(object sender, EventArgs e)
        {
            try
            {
                txtChallanNo.SelectAll();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void txtLrNo_Enter(object sender, EventArgs e)
        {
            try
            {
                txtLrNo.SelectAll();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void txtNoOfBales_Enter(object sender, EventArgs e)
        {
            try
            {
                txtNoOfBales.SelectAll();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void btnAdd_Leave(object sender, EventArgs e)
        {
           
        }

      
        private void cmbGroup_KeyPress(object sender, KeyPressEventArgs e)
        {
           
        }

        /// <summary>
        /// Turns the Return key into Tab, so Enter moves focus to the next control in tab order.
        /// </summary>
        private void frmGInvoiceVALRALINNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Return)
                {
                    System.Windows.Forms.SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Enter on the customer list also becomes Tab, which moves on to the next field after a
        /// customer is picked.
        /// </summary>
        private void alstcustomerNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Return)
                {
                    System.Windows.Forms.SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Sets up alstItem before it shows its list, placing the popup relative to gbWork and
        /// limiting it to the group chosen in cmbGroup.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {

                alstItem.X_Axis = this.gbWork.Location.X + 125;
                alstItem.Y_Axis = this.gbWork.Location.Y + 630;
                // If cmbGroup has no selected item, the cast yields null and reading Value throws.
                // The catch block reports this and the list setup stops at this line.
                alstItem.GrpNo = ((Weldano.AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                // The item filter flag comes from the Common section of the company INI and
                // defaults to the string "false".
                alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");

            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Decides whether the grid is editable for the entered cell. The grid is made read-only
        /// first, and only two cases turn editing back on. For example, with 5 rows, row 4 (the
        /// last row) stays read-only, while row 3, column 0 becomes editable.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                dataGridView1.ReadOnly = true;
                if (e.RowIndex == dataGridView1.Rows.Count - 1)
                {
                    return;
                }
                if (e.RowIndex == dataGridView1.Rows.Count - 2 && e.ColumnIndex == 0)
                {
                    dataGridView1.ReadOnly = false;
                    return;
                }

                // Rows with an empty column 10 fall through read-only, and so do item rows ("I").
                // A row of any other type is editable only in column 34.
                if (dataGridView1[10, e.RowIndex].Value != null && dataGridView1[10, e.RowIndex].Value.ToString() != "") // KeySequense No
                {
                    if (dataGridView1[10, e.RowIndex].Value.ToString() == "I")
                    {
                    }
                    else
                    {
                        if (e.ColumnIndex == 34)
                        {
                            // Column 34 is first colored light pink and then overwritten with
                            // light sea green, since e.ColumnIndex is also 34. The selected cell
                            // ends up light sea green.
                            dataGridView1[34, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                            dataGridView1[e.ColumnIndex, e.RowIndex].Style.SelectionBackColor = Color.LightSeaGreen;
                            dataGridView1.ReadOnly = false;
                            return;

                        }
                        else
                        {
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Every key pressed in txtTransport opens the transport popup, seeded with the key's
        /// letter. After the popup closes, focus moves on, and the old text is restored if nothing
        /// was chosen.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {

                string currText = txtTransport.Text.ToString();
                ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();
                Weldano.AmisysItem mySl;
                frm.strKeyCode = "Transport";
                frm.Text = "Transport";
                frm.intKeyNo = 12;

                // The if/else that follows decides the final InputText: a key code from 65 to 90
                // (A to Z) passes its name, such as "R" for key R (82). Any other key, such as the
                // digit 5 (code 53), passes an empty string.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    frm.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    frm.InputText = "";
                }

                List<ABM6_Item.Keyword> KeyWordlst = new List<ABM6_Item.Keyword>();
                KeyWordlst = Program.ObjKeywordDL.FillList(12);
                List<Weldano.AmisysItem> MYList = new List<Weldano.AmisysItem>();
                for (int i = 0; i < KeyWordlst.Count; i++)
                {
                    MYList.Add(new Weldano.AmisysItem((string)KeyWordlst[i].KeyValue__Z_KeyValue, (long)KeyWordlst[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = MYList;
                frm.X_Axis = this.gbWork.Location.X + 115;
                frm.Y_Axis = txtTransport.Location.Y - 5;
                frm.W_Width = 320;
                frm.H_Height = 350;
                // Tells the popup whether it was opened by the Return key.
                if (e.KeyCode == Keys.Return)
                    frm.EnterKeyPressed = true;
                else
                    frm.EnterKeyPressed = false;

                frm.ShowDialog();
                mySl = frm.SelItem;
                frm.Dispose();
                txtTransport.Text = (string)mySl.Text;

                // The Tab is queued before the empty-text check below, so the previous text can be
                // restored while focus is leaving the box.
                SendKeys.Send("{TAB}");

                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = currText.ToString();
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Runs when the item selection changes. It records the item id globally and, for a real
        /// item (id above 0), loads its rate and HSN code before refreshing the list box.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                Program.oGlobal.SelectedItemId = alstItem.SelId;
                if (alstItem.SelId > 0)
                {
                    DataTable dt = new DataTable();
                    // The rate type from the INI, defaulting to "1", picks which account is passed
                    // to ReadItemInvoice_dt. "5" uses the value of the rate-list combo, "2" the
                    // customer, "4" the agent, and every other value leaves the account code at 0.
                    string Rtype = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "ItemRateType", "1");
                    long Acccode = 0;

                    if (Rtype == "5")
                    {
                        Acccode = ((Weldano.AmisysItem)cmbratelist.SelectedItem).Value;
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(Acccode, alstItem.SelId);
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            // A customer-specific rate (CRate) above 0 is used, and otherwise the
                            // item's IM_PRate1. For example, CRate 0 with IM_PRate1 120 gives a
                            // rate of 120. double.Parse throws if CRate is empty.
                            if (double.Parse(dt.Rows[0]["CRate"].ToString()) > 0)
                            {
                                txtRate.Text = dt.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                txtRate.Text = dt.Rows[0]["IM_PRate1"].ToString();
                            }

                        }
                    }
                    else if (Rtype == "2")
                    {
                        Acccode = alstcustomerNew.SelId;
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(Acccode, alstItem.SelId);
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            if (double.Parse(dt.Rows[0]["CRate"].ToString()) > 0)
                            {
                                txtRate.Text = dt.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                txtRate.Text = dt.Rows[0]["IM_PRate1"].ToString();
                            }

                        }
                    }
                    else if (Rtype == "4")
                    {
                        Acccode = alstAgent.SelId;
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(Acccode, alstItem.SelId);
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            if (double.Parse(dt.Rows[0]["CRate"].ToString()) > 0)
                            {
                                txtRate.Text = dt.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                txtRate.Text = dt.Rows[0]["IM_PRate1"].ToString();
                            }

                        }
                    }
                    else if (Rtype == "1")
                    {
                        // Types "1" and any other value both read only IM_PRate1, using account
                        // code 0.
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(Acccode, alstItem.SelId);
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            txtRate.Text = dt.Rows[0]["IM_PRate1"].ToString();
                        }
                    }
                    else
                    {
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(Acccode, alstItem.SelId);
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            txtRate.Text = dt.Rows[0]["IM_PRate1"].ToString();
                        }
                    }


                    // When ReadItemInvoice_dt returns no rows, the rate and HSN controls keep
                    // their previous values, but Fill_ListBox below still runs.
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        alstHSNCode.SelId = long.Parse(dt.Rows[0]["IM_HSNId"].ToString());
                        alstHSNCode.SelText = dt.Rows[0]["HSNCode"].ToString();
                    }

                    this.Fill_ListBox();
                }

            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Sets up the alstHaste popup before it shows, placing it relative to gbWork and filling
        /// it with the accounts in the group number held in Program.oGlobal.GrpHaste.
        /// </summary>
        private void alstHaste_ShowList()
        {
            try
            {

                alstHaste.X_Axis = this.gbWork.Location.X + 650;
                alstHaste.Y_Axis = this.gbWork.Location.Y + 20;
                alstHaste.W_Width = 300;
                alstHaste.H_Height = 350;
                alstHaste.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpHaste.ToString());

            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

    }
}
