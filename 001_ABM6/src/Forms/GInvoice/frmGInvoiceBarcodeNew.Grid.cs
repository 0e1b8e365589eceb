/*
 * Drives the item grid of an invoice form: it loads a grid row back into the entry controls for
 * editing, guards and confirms row deletion, recalculates totals and serial numbers after changes,
 * and fills rate, HSN and unit details when an item is chosen. The shared string Flag links these
 * steps. Loading an item row for editing sets it to "E", and while it holds "E" the deleting
 * handler refuses every deletion. Cells are read by position through the GInvoiceGridView
 * enumeration, and rows whose GTran cell is "I" are treated as item rows; these are the rows
 * loaded into the controls, renumbered and allowed to be deleted. Each handler catches its own
 * exceptions, shows the composed message and writes it to the exception log, so a failure leaves
 * the form open with whatever it had already changed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Media;
using MySql.Data.MySqlClient;
using ABM_6.Forms.GInvoice;
using Weldano;
using ClassLibrary1;
using System.Windows.Forms.DataVisualization.Charting;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using System.IO;
using ABM6_Invoice;
using ABM6_Item;
using LorraTor;
using ABM6_Account;
using IxveRix;
using ABM6_Reference;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceBarcodeNew : Form
    {


        #region FillControlsFromGridView
        /// <summary>
        /// Copies the current grid row into the entry controls so the user can edit it. It acts
        /// only when the row's GTran cell is filled, its Barcode text has no 'T' and GTran is
        /// exactly "I"; any other row leaves the controls untouched. Size, branch and rate are
        /// copied unconditionally. Color, quantities, HSN, discount and tax cells are copied only
        /// when non-empty, so an empty cell leaves that control's previous text in place.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow r1 = new DataGridViewRow();
                // If no row is current, r1 is null and r1.Index throws, which the catch below
                // reports.
                r1 = dataGridView1.CurrentRow;

                if (dataGridView1[(int)GInvoiceGridView.GTran, r1.Index].Value != null && dataGridView1[(int)GInvoiceGridView.GTran, r1.Index].Value.ToString() != "")
                {
                    // The test is case-sensitive: only an uppercase 'T' anywhere in the barcode
                    // text makes the method skip the row.
                    bool isLetter = dataGridView1[(int)GInvoiceGridView.Barcode, r1.Index].Value.ToString().Contains('T');
                    if (isLetter == false)
                    {
                        if (dataGridView1[(int)GInvoiceGridView.GTran, r1.Index].Value.ToString() == "I")
                        {
                            // IntRow keeps the index of the row being edited, read later by code
                            // outside this method.
                            IntRow = r1.Index;
                            // GrpId and Id must hold integer text; any other text throws from
                            // int.Parse and stops the load part-way, with earlier controls already
                            // filled.
                            GrpId = int.Parse(dataGridView1[(int)GInvoiceGridView.GrpId, r1.Index].Value.ToString());
                            string selgrp = dataGridView1[(int)GInvoiceGridView.GrpName, r1.Index].Value.ToString();
                            cmbGroup.Text = selgrp.ToString();
                            alstItem.SelGroup = selgrp.ToString();
                            alstItem.SelGroupId = GrpId;
                            int ItemId = int.Parse(dataGridView1[(int)GInvoiceGridView.Id, r1.Index].Value.ToString());
                            string ItemName = dataGridView1[(int)GInvoiceGridView.Item, r1.Index].Value.ToString();
                            alstItem.SelText = ItemName.ToString();
                            alstItem.SelId = ItemId;

                            if (dataGridView1[(int)GInvoiceGridView.ColorId, r1.Index].Value != null && dataGridView1[(int)GInvoiceGridView.ColorId, r1.Index].Value.ToString() != "")
                            {
                                alstColorNew.SelId = int.Parse(dataGridView1[(int)GInvoiceGridView.ColorId, r1.Index].Value.ToString());
                                alstColorNew.SelText = dataGridView1[(int)GInvoiceGridView.ColorName, r1.Index].Value.ToString();
                            }

                            txtsize.Text = dataGridView1[(int)GInvoiceGridView.Size, r1.Index].Value.ToString();
                            txtBranch.Text = dataGridView1[(int)GInvoiceGridView.Branch, r1.Index].Value.ToString();

                            // The grid stores the unit as a one-letter code: "P" maps to "PCS",
                            // and every other text, including empty text, maps to "MTRS".
                            if (dataGridView1[(int)GInvoiceGridView.Unit, r1.Index].Value.ToString() == "P")
                            {
                                cmbPCSMtrs.Text = "PCS";
                            }
                            else
                            {
                                cmbPCSMtrs.Text = "MTRS";
                            }

                            if (dataGridView1[(int)GInvoiceGridView.PCS, r1.Index].Value != null && dataGridView1[(int)GInvoiceGridView.PCS, r1.Index].Value.ToString() != "")
                            {
                                txtPcs.Text = dataGridView1[(int)GInvoiceGridView.PCS, r1.Index].Value.ToString();
                            }
                            if (dataGridView1[(int)GInvoiceGridView.Mtrs, r1.Index].Value != null && dataGridView1[(int)GInvoiceGridView.Mtrs, r1.Index].Value.ToString() != "")
                            {
                                txtMtrs.Text = dataGridView1[(int)GInvoiceGridView.Mtrs, r1.Index].Value.ToString();
                            }
                            txtRate.Text = dataGridView1[(int)GInvoiceGridView.Rate, r1.Index].Value.ToString();

                            // The HSN id and code come from two separate cells and each is applied
                            // only when present, so a row with a code but no id keeps the picker's
                            // previous SelId.
                            if (dataGridView1[(int)GInvoiceGridView.HSNCode2, r1.Index].Value != null && dataGridView1[(int)GInvoiceGridView.HSNCode2, r1.Index].Value.ToString() != "")
                            {
                                alstHSNCode.SelId = long.Parse(dataGridView1[(int)GInvoiceGridView.HSNCode2, r1.Index].Value.ToString());
                            }
                            if (dataGridView1[(int)GInvoiceGridView.HSNCode, r1.Index].Value != null && dataGridView1[(int)GInvoiceGridView.HSNCode, r1.Index].Value.ToString() != "")
                            {
                                alstHSNCode.SelText = dataGridView1[(int)GInvoiceGridView.HSNCode, r1.Index].Value.ToString();
                            }
                            if (dataGridView1[(int)GInvoiceGridView.DiscPer, r1.Index].Value != null && dataGridView1[(int)GInvoiceGridView.DiscPer, r1.Index].Value.ToString() != "")
                            {
                                txtDiscper.Text = dataGridView1[(int)GInvoiceGridView.DiscPer, r1.Index].Value.ToString();
                            }

                            if (dataGridView1[(int)GInvoiceGridView.CGSTPer, r1.Index].Value != null && dataGridView1[(int)GInvoiceGridView.CGSTPer, r1.Index].Value.ToString() != "")
                            {
                                txtcgstper.Text = dataGridView1[(int)GInvoiceGridView.CGSTPer, r1.Index].Value.ToString();
                            }
                            if (dataGridView1[(int)GInvoiceGridView.SGSTPer, r1.Index].Value != null && dataGridView1[(int)GInvoiceGridView.SGSTPer, r1.Index].Value.ToString() != "")
                            {
                                txtsgstper.Text = dataGridView1[(int)GInvoiceGridView.SGSTPer, r1.Index].Value.ToString();
                            }

                            if (dataGridView1[(int)GInvoiceGridView.IGSTPer, r1.Index].Value != null && dataGridView1[(int)GInvoiceGridView.IGSTPer, r1.Index].Value.ToString() != "")
                            {
                                txtIgstPer.Text = dataGridView1[(int)GInvoiceGridView.IGSTPer, r1.Index].Value.ToString();
                            }
                            // Flag "E" puts the form in edit mode; dataGridView1_UserDeletingRow
                            // cancels deletions while Flag holds this value.
                            Flag = "E";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Builds "Err ~ form ~ method() : message Source : source", shows it and appends
                // it to the exception log; the method then returns normally, so the caller carries
                // on.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region DoubleClick Event
        /// <summary>
        /// Double-clicking switches the form into editing. Barcode entry is unchecked and the Add
        /// button reads "Edit" before the row is loaded. These two changes happen even when
        /// Fill_Controls_From_GridView then skips the row because it is not an item row.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                chkBarcode.Checked = false;
                btnAdd.Text = "Edit";
                Fill_Controls_From_GridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region dataGridView1_CellValueChanged 2
        /// <summary>
        /// Does nothing while blnGridChanged is false, so cell writes made during that time trigger
        /// no recalculation.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    // The whole grid is recalculated first. The PCS and RNet cells of the last row
                    // are then copied into txtP and txtTotal, so the code relies on the last row
                    // holding the totals. With 4 rows, row index 3 is read. An empty grid gives
                    // index -1, which throws and is reported by the catch.
                    Weldano.AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                    int gridrows = dataGridView1.Rows.Count;


                    txtP.Text = dataGridView1[(int)GInvoiceGridView.PCS, gridrows - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[(int)GInvoiceGridView.RNet, gridrows - 1].Value.ToString();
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

        #region UserDeletingRow
        /// <summary>
        /// Runs before a user deletion is committed and decides whether it may go ahead. Setting
        /// e.Cancel keeps the row, and e.Row.Visible is set back to true with it so the row stays
        /// shown.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                #region Edit Flag Check
                // While a row is loaded for editing (Flag "E"), no row may be deleted, whichever
                // row the user picked.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                #endregion

                // The row checked is the row being deleted, e.Row.
                int i = e.Row.Index;
                // GridTran becomes "T" only for item rows (GTran "I"). Any other row is cancelled
                // below, so non-item rows can never be removed by the user. A null GTran cell
                // throws here.
                String GridTran = "";
                if (dataGridView1[(int)GInvoiceGridView.GTran, i].Value.ToString() == "I")
                {
                    GridTran = "T";
                }
                if (GridTran == "T")
                {                    
                    // Logs the formatted text of whichever cell is current, which is not tied to a
                    // fixed column.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                    // The Yes/No confirmation happens inside this call. A No answer cancels
                    // through e, yet the recalculation below still runs.
                    Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                // This recalculation runs before the row leaves the grid.
                // dataGridView1_UserDeletedRow recalculates again once the row is gone.
                Weldano.AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region DeleteRowFrom_ItemGridView
        /// <summary>
        /// Asks the user to confirm and applies the answer to the pending deletion through e. Yes
        /// lets the deletion proceed, recalculating first only when blnGridChanged is true. No
        /// cancels the deletion and keeps the row visible.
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
                            Weldano.AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                        }
                        break;
                    case DialogResult.No:
                        e.Cancel = true;
                        if (e.Cancel == true)
                        {
                            e.Row.Visible = true;
                        }
                        break;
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

        #region AddColumns MoveLast
        /// <summary>
        /// Writes each item row's zero-based grid index into its SlNo cell; rows whose GTran is not
        /// "I" keep their SlNo. The number follows the row position, not a count of item rows. For
        /// rows "I", "X", "I", row 0 gets 0, row 2 gets 2 and row 1 is untouched. A null GTran cell
        /// throws and stops the loop, leaving earlier rows already renumbered.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long row = dataGridView1.Rows.Count;
                for (int i = 0; i < row; i++)
                {
                    if (dataGridView1[(int)GInvoiceGridView.GTran, i].Value.ToString() == "I" )
                    {
                        dataGridView1[(int)GInvoiceGridView.SlNo, i].Value = i;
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

        #region dataGridView1 user deleted row
        /// <summary>
        /// Runs after the row has been removed. Totals are recalculated over the remaining rows,
        /// then the rows are renumbered so SlNo matches the new positions.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                Weldano.AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                Fill_SequenceNo();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region frmSalesGInvoiceNewF1 Properties

        /// <summary>
        /// False until the first activation. It is set to true before the setup work starts, so a
        /// setup that throws part-way is not run again on later activations.
        /// </summary>
        private bool blnFormActivatedOnce = false;

        /// <summary>
        /// Runs its setup only on the first activation, so columns are added and the controls
        /// cleared once, not each time focus comes back.
        /// </summary>
        private void frmGInvoiceBarcodeNew_Activated(object sender, EventArgs e)
        {
            try
            {
                if (blnFormActivatedOnce)
                {
                    return;
                }
                blnFormActivatedOnce = true;
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                
                
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = btnCancel;
                AddColumns();
                Clear_Controls();
                Fill_PrintPreview_CheckBox();
                // Read from the company INI, section "SalesGInvoiceNew", key "custmoreFlag",
                // defaulting to "F". It matters only when SaveFlag is not "New".
                String SelectionFlag=INIAccess.INIRead(Program.oGlobal.CompanyIni,"SalesGInvoiceNew","custmoreFlag","F");
                // A new invoice starts at the customer picker. Otherwise focus goes to txtLrNo,
                // and the customer picker is locked when the INI flag is "T" and enabled for any
                // other value.
                if (SaveFlag == "New")
                {
                    alstcustomerNew.Focus();
                }
                else
                {
                    if(SelectionFlag=="T")
                    {
                    alstcustomerNew.Enabled=false;
                    txtLrNo.Focus();}
                    else
                    {
                        alstcustomerNew.Enabled=true;
                        txtLrNo.Focus();
                    }
                   
                }
                // txtP and txtTotal, which dataGridView1_CellValueChanged fills from the grid's
                // last row, are made enabled and editable and styled as bold maroon Calibri 10.
                // The total is right-aligned.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = Color.Maroon;
                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = Color.Maroon;
                txtP.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;

                // The address option is checked on first activation, regardless of earlier state.
                ChkWithAddress.Checked=true;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region KeyPress Event
        /// <summary>
        /// Validation is delegated to KeyPressValidation, which receives the text box by reference
        /// together with e, so whatever it sets on e decides this keystroke.
        /// </summary>
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref this.txtPcs, e);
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
                KeyPressValidation(ref this.txtRate, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #endregion
        #region btnTransport ShowList
        /// <summary>
        /// Builds a pick list from keyword list 12. Each keyword becomes an AmisysItem holding its
        /// key value and group number. The list is shown modally beside txtTransport, and the
        /// chosen item's text is copied into the box.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                Weldano.AmisysItem SelItem;
                MDI.frmList frmLst1 = new MDI.frmList();
                frmLst1.strKeyCode = "Transport";
                frmLst1.Text = "Transport";
                frmLst1.intKeyNo = 12;

                List<ABM6_Item.Keyword> Kwork = new List<ABM6_Item.Keyword>();
                Kwork = Program.ObjKeywordDL.FillList(12);
                List<Weldano.AmisysItem> mian = new List<Weldano.AmisysItem>();

                for (int i = 0; i < Kwork.Count; i++)
                {
                    mian.Add(new Weldano.AmisysItem(Kwork[i].KeyValue__Z_KeyValue, Kwork[i].GrpNo__Z_GrpNo));
                }
                frmLst1.Myitems = mian;
                frmLst1.X_Axis = txtTransport.Location.X + 20;
                frmLst1.Y_Axis = txtTransport.Location.Y;
                frmLst1.W_Width = 320;
                frmLst1.H_Height = 350;
                frmLst1.ShowDialog();
                SelItem = frmLst1.SelItem;
                // SelItem is read as soon as the dialog closes; if it is null, the property access
                // throws and the catch reports it.
                txtTransport.Text = SelItem.Text;
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region btnDeliveryAt
        /// <summary>
        /// Works like btnTransport_Click but uses keyword list 11, sets no window title and places
        /// the list beside txtDeliveryAt.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                Weldano.AmisysItem SelItem;
                MDI.frmList frmLst1 = new MDI.frmList();
                frmLst1.strKeyCode = "DeliveryAt";
                
                frmLst1.intKeyNo = 11;

                List<ABM6_Item.Keyword> Kwork = new List<ABM6_Item.Keyword>();
                Kwork = Program.ObjKeywordDL.FillList(11);
                List<Weldano.AmisysItem> mian = new List<Weldano.AmisysItem>();

                for (int i = 0; i < Kwork.Count; i++)
                {
                    mian.Add(new Weldano.AmisysItem(Kwork[i].KeyValue__Z_KeyValue, Kwork[i].GrpNo__Z_GrpNo));
                }
                frmLst1.Myitems = mian;
                frmLst1.X_Axis = txtDeliveryAt.Location.X + 20;
                frmLst1.Y_Axis = txtDeliveryAt.Location.Y;
                frmLst1.W_Width = 320;
                frmLst1.H_Height = 350;
                frmLst1.ShowDialog();
                SelItem = frmLst1.SelItem;
                txtDeliveryAt.Text = SelItem.Text;
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Enter Event
        /// <summary>
        /// Selects the whole text on entry, so the next typed value replaces it instead of being
        /// appended.
        /// </summary>
        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                txtPcs.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtItemRemarks_Enter(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region ButtonLeave
        private void btnAdd_Leave(object sender, EventArgs e)
        {
        }
        #endregion
        #region cmbGroup KeyPress
        private void cmbGroup_KeyPress(object sender, KeyPressEventArgs e)
        {

        }
        #endregion
        #region frmGinvoiceNew KeyPress
        private void frmGInvoiceBarcodeNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region alstItem_showlist
        /// <summary>
        /// Prepares the item picker. It is placed relative to gbWork, filtered by the value of
        /// cmbGroup's selected AmisysItem, and given the company object and the
        /// "Common"/"ItemFilter" INI flag (default "false"). With no group selected, the cast
        /// yields null and .Value throws, leaving only the position already set.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = gbWork.Location.X + 125;
                alstItem.Y_Axis = gbWork.Location.Y + 630;
                alstItem.GrpNo = ((Weldano.AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
       
        #endregion

        #region dataGridView1_CellEnter
        /// <summary>
        /// On every cell entry the whole grid is first made read-only. It is unlocked in two cases
        /// only: the SlNo cell of the second-to-last row, and the PCS, Mtrs, discount or tax cells
        /// of an item row. The last row is never unlocked. With 5 rows, entering row 4 stays
        /// locked, row 3's SlNo unlocks, and PCS on item row 2 unlocks.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                dataGridView1.ReadOnly = true;
                // ReadOnly is a grid-wide property, so unlocking for the entered cell also unlocks
                // the rest of the grid until the next cell entry resets it.
                if (e.RowIndex != dataGridView1.Rows.Count - 1)
                {
                    if (e.RowIndex == (dataGridView1.Rows.Count - 2) && e.ColumnIndex == (int)GInvoiceGridView.SlNo)
                    {
                        dataGridView1.ReadOnly = false;
                        return;
                    }

                    if (dataGridView1[(int)GInvoiceGridView.GTran, e.RowIndex].Value != null && dataGridView1[(int)GInvoiceGridView.GTran, e.RowIndex].Value.ToString() != "")
                    {
                        if (dataGridView1[(int)GInvoiceGridView.GTran, e.RowIndex].Value.ToString() == "I")
                        {
                            if (e.ColumnIndex == (int)GInvoiceGridView.PCS ||
                                e.ColumnIndex == (int)GInvoiceGridView.Mtrs ||
                                e.ColumnIndex == (int)GInvoiceGridView.DiscPer ||
                                e.ColumnIndex == (int)GInvoiceGridView.SGSTPer ||
                                e.ColumnIndex == (int)GInvoiceGridView.CGSTPer ||
                                e.ColumnIndex == (int)GInvoiceGridView.IGSTPer
                                )
                            {
                                // Highlights the row's editable cells in pink and the entered cell
                                // in sea green. Rate is highlighted too, although entering the
                                // Rate cell does not unlock the grid.
                                dataGridView1[(int)GInvoiceGridView.PCS, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                dataGridView1[(int)GInvoiceGridView.Rate, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                dataGridView1[(int)GInvoiceGridView.Mtrs, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                dataGridView1[(int)GInvoiceGridView.DiscPer, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                dataGridView1[(int)GInvoiceGridView.CGSTPer, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                dataGridView1[(int)GInvoiceGridView.SGSTPer, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                dataGridView1[(int)GInvoiceGridView.IGSTPer, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                dataGridView1[e.ColumnIndex, e.RowIndex].Style.SelectionBackColor = Color.LightSeaGreen;
                                dataGridView1.ReadOnly = false;
                                return;
                            }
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

        #region txtTransport_KeyDown
        /// <summary>
        /// Every key pressed in txtTransport opens the transport pick list (keyword list 12), not
        /// only letter keys. Enter is passed on to the list as a flag. After a choice, a Tab
        /// keystroke is sent to move focus to the next control.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem SelItem;
                MDI.frmList frmLst1 = new MDI.frmList();
                frmLst1.strKeyCode = "Transport";
                frmLst1.Text = "Transport";
                frmLst1.intKeyNo = 12;

                if ((e.KeyValue >= 65 && e.KeyValue <= 90))
                {
                    frmLst1.InputText = ((Char)e.KeyValue).ToString();
                }
                // This second test decides the final search text. Letter keys A–Z (key codes
                // 65–90) give the key's name; for example, pressing K (code 75) gives "K". Every
                // other key gives empty text, whatever the first test set.
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    frmLst1.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    frmLst1.InputText = "";
                }
                List<ABM6_Item.Keyword> Kwork = new List<ABM6_Item.Keyword>();
                Kwork = Program.ObjKeywordDL.FillList(frmLst1.intKeyNo);
                List<Weldano.AmisysItem> mian = new List<Weldano.AmisysItem>();

                for (int i = 0; i < Kwork.Count; i++)
                {
                    mian.Add(new Weldano.AmisysItem(Kwork[i].KeyValue__Z_KeyValue, Kwork[i].GrpNo__Z_GrpNo));
                }
                frmLst1.Myitems = mian;
                frmLst1.X_Axis = gbWork.Location.X + 115;
                frmLst1.Y_Axis = txtTransport.Location.Y - 5;
                frmLst1.W_Width = 320;
                frmLst1.H_Height = 350;
                if (e.KeyCode == Keys.Enter)
                    frmLst1.EnterKeyPressed = true;
                else
                    frmLst1.EnterKeyPressed = false;

                frmLst1.ShowDialog();
                SelItem = frmLst1.SelItem;
                txtTransport.Text = SelItem.Text;
                // SendKeys queues the Tab to whichever control has focus after the dialog closes.
                SendKeys.Send("{TAB}");

            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region alstItemSelIndexChanged
        /// <summary>
        /// Runs when the item selection changes. It publishes the id to
        /// Program.oGlobal.SelectedItemId and clears color and size. When the id is positive it
        /// also loads the item's rate, HSN and unit, then calls Get_Stock; an id of 0 or less only
        /// clears.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                
                Program.oGlobal.SelectedItemId = alstItem.SelId;
                alstColorNew.Clear();
                txtsize.Text = "";
                if (alstItem.SelId > 0)
                {
                    DataTable dt_Inv = new DataTable();
                    //Getting INI File Rate Selection
                    string RateType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemRateType", "1");
                    long SelectedItem = 0;
                    if (RateType == "5")
                    {
                        // cmbratelist must have a selection; otherwise the cast gives null and
                        // .Value throws.
                        SelectedItem = ((Weldano.AmisysItem)cmbratelist.SelectedItem).Value;
                        dt_Inv = Program.ObjItemDL.ReadItemInvoice_dt(SelectedItem, alstItem.SelId);
                        // For types 5, 2 and 4, a positive CRate wins over IM_SRate1. For example,
                        // CRate 0 with IM_SRate1 120 gives 120, and CRate 95 gives 95. The loop
                        // reads row 0 on every pass, so the outcome is row 0's values, and an
                        // empty table leaves txtRate unchanged.
                        for (int i = 0; i < dt_Inv.Rows.Count; i++)
                        {
                            //**** Fill Rate from Master
                            if (double.Parse(dt_Inv.Rows[0]["CRate"].ToString()) > 0)
                            {
                                txtRate.Text = dt_Inv.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                txtRate.Text = dt_Inv.Rows[0]["IM_SRate1"].ToString();
                            }
                        }
                    }
                    else if (RateType == "2")
                    {
                        SelectedItem = alstcustomerNew.SelId;
                        dt_Inv = Program.ObjItemDL.ReadItemInvoice_dt(SelectedItem, alstItem.SelId);
                        for (int i = 0; i < dt_Inv.Rows.Count; i++)
                        {
                            //**** Fill Rate from Master
                            if (double.Parse(dt_Inv.Rows[0]["CRate"].ToString()) > 0)
                            {
                                txtRate.Text = dt_Inv.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                txtRate.Text = dt_Inv.Rows[0]["IM_SRate1"].ToString();
                            }
                        }
                    }
                    else if (RateType == "4")
                    {
                        SelectedItem = alstAgent.SelId;
                        dt_Inv = Program.ObjItemDL.ReadItemInvoice_dt(SelectedItem, alstItem.SelId);
                        for (int i = 0; i < dt_Inv.Rows.Count; i++)
                        {
                            //**** Fill Rate from Master
                            if (double.Parse(dt_Inv.Rows[0]["CRate"].ToString()) > 0)
                            {
                                txtRate.Text = dt_Inv.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                txtRate.Text = dt_Inv.Rows[0]["IM_SRate1"].ToString();
                            }
                        }
                    }
                    else if (RateType == "1")
                    {
                        dt_Inv = Program.ObjItemDL.ReadItemInvoice_dt(SelectedItem, alstItem.SelId);
                        for (int i = 0; i < dt_Inv.Rows.Count; i++)
                        {

                            txtRate.Text = dt_Inv.Rows[0]["IM_SRate1"].ToString();

                        }
                    }
                    else
                    {
                        dt_Inv = Program.ObjItemDL.ReadItemInvoice_dt(SelectedItem, alstItem.SelId);
                        for (int i = 0; i < dt_Inv.Rows.Count; i++)
                        {

                            txtRate.Text = dt_Inv.Rows[0]["IM_SRate1"].ToString();
                        }
                    }
                    // HSN and unit also come from row 0. A unit id equal to
                    // Program.oGlobal.MtrsUnit selects cmbPCSMtrs's second entry; any other id
                    // selects the first.
                    for (int i = 0; i < dt_Inv.Rows.Count; i++)
                    {
                        alstHSNCode.SelId = long.Parse(dt_Inv.Rows[0]["IM_HSNId"].ToString());
                        alstHSNCode.SelText = dt_Inv.Rows[0]["HSNCode"].ToString();
                        cmbUnit.Text = dt_Inv.Rows[0]["UnitName"].ToString();

                        if (dt_Inv.Rows[0]["IM_UnitId"].ToString() == Program.oGlobal.MtrsUnit.ToString())
                        {
                            cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
                        }
                        else
                        {
                            cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                        }
                    }

                    // Get_Stock runs for every positive item id, even when no item data was found.
                    Get_Stock();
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

        #region Item_IndexChanged
        /// <summary>
        /// Performs the same rate, HSN and unit lookup as alstItem_SelIndexChanged for the given
        /// ItemId. It stores the results in TempRate, TemphsnId, TemphsnName, TempUnitName and
        /// TempUNitId and leaves the controls untouched. When the lookup returns no rows, these
        /// fields keep the values from the previous call.
        /// </summary>
        public void Item_IndexChanged(long ItemId)
        {
            try
            {
              
                DataTable dt_Inv = new DataTable();
                //Getting INI File Rate Selection
                string RateType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemRateType", "1");
                long SelectedItem = 0;
                // Same rate rule as above: types 5, 2 and 4 take a positive CRate, otherwise
                // IM_SRate1. Types 1 and others always take IM_SRate1, with SelectedItem left at
                // 0.
                if (RateType == "5")
                {
                    SelectedItem = ((Weldano.AmisysItem)cmbratelist.SelectedItem).Value;
                    dt_Inv = Program.ObjItemDL.ReadItemInvoice_dt(SelectedItem, ItemId);
                    for (int i = 0; i < dt_Inv.Rows.Count; i++)
                    {
                        //**** Fill Rate from Master
                        if (double.Parse(dt_Inv.Rows[0]["CRate"].ToString()) > 0)
                        {
                             // double.Parse throws on empty or non-numeric rate text, leaving
                             // TempRate at its earlier value.
                             TempRate= double.Parse(dt_Inv.Rows[0]["CRate"].ToString());
                        }
                        else
                        {
                             TempRate= double.Parse(dt_Inv.Rows[0]["IM_SRate1"].ToString());
                        }
                    }
                }
                else if (RateType == "2")
                {
                    SelectedItem = alstcustomerNew.SelId;
                    dt_Inv = Program.ObjItemDL.ReadItemInvoice_dt(SelectedItem, ItemId);
                    for (int i = 0; i < dt_Inv.Rows.Count; i++)
                    {
                        //**** Fill Rate from Master
                        if (double.Parse(dt_Inv.Rows[0]["CRate"].ToString()) > 0)
                        {
                             TempRate = double.Parse(dt_Inv.Rows[0]["CRate"].ToString());
                        }
                        else
                        {
                            TempRate = double.Parse(dt_Inv.Rows[0]["IM_SRate1"].ToString());
                        }
                    }
                }
                else if (RateType == "4")
                {
                    SelectedItem = alstAgent.SelId;
                    dt_Inv = Program.ObjItemDL.ReadItemInvoice_dt(SelectedItem, ItemId);
                    for (int i = 0; i < dt_Inv.Rows.Count; i++)
                    {
                        //**** Fill Rate from Master
                        if (double.Parse(dt_Inv.Rows[0]["CRate"].ToString()) > 0)
                        {
                            TempRate = double.Parse(dt_Inv.Rows[0]["CRate"].ToString());
                        }
                        else
                        {
                            TempRate = double.Parse(dt_Inv.Rows[0]["IM_SRate1"].ToString());
                        }
                    }
                }
                else if (RateType == "1")
                {
                    dt_Inv = Program.ObjItemDL.ReadItemInvoice_dt(SelectedItem, ItemId);
                    for (int i = 0; i < dt_Inv.Rows.Count; i++)
                    {

                        TempRate = double.Parse(dt_Inv.Rows[0]["IM_SRate1"].ToString());

                    }
                }
                else
                {
                    dt_Inv = Program.ObjItemDL.ReadItemInvoice_dt(SelectedItem, ItemId);
                    for (int i = 0; i < dt_Inv.Rows.Count; i++)
                    {

                        TempRate =double.Parse(dt_Inv.Rows[0]["IM_SRate1"].ToString());
                    }
                }
                // Unlike alstItem_SelIndexChanged, the HSN id and unit id are kept as text and not
                // parsed, so no unit comparison happens here.
                for (int i = 0; i < dt_Inv.Rows.Count; i++)
                {
                    TemphsnId = dt_Inv.Rows[0]["IM_HSNId"].ToString();
                    TemphsnName = dt_Inv.Rows[0]["HSNCode"].ToString();
                    TempUnitName = dt_Inv.Rows[0]["UnitName"].ToString();
                    TempUNitId = dt_Inv.Rows[0]["IM_UnitId"].ToString();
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
    }
}
