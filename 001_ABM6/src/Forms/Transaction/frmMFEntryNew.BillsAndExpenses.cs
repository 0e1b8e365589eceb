/*
 * Fills and recalculates the bill-and-expense parts of the transport entry form: it loads a saved
 * order into the header controls, looks up truck and driver details, keeps the pending amount
 * equal to total minus advance, builds a hamali grid (dataGridView2) row by row from entry
 * controls, and sums an expenses grid (dataGridView3) into the gross amount. Totals pass along a
 * chain: a change in dataGridView2 re-totals its last row and copies the broker-paid total into
 * row 0, column 7 of dataGridView3, whose change runs Calculation, which writes txtGrossAmt, whose
 * TextChanged calls GST_Fuction. Flag2 and IntRow1 are shared by the hamali add, edit and delete
 * handlers so that an add can tell a new row from the row being edited. Fill_Charges seeds the
 * first five expense rows with fixed accounts, and Calculation and the key handling both rely on
 * that row layout.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using IxveRix.Defination;
using ObbeNix;
using CrystalDecisions.CrystalReports.Engine;
using ABM6_Account;
using LorraTor;
using Weldano;
using ABM6_Item;
using ABM6_Voucher;

namespace ABM_6.Forms.Transaction
{
    public partial class frmMFEntryNew : Form
    {
        /// <summary>
        /// To Fill Controls From Challan Object 
        /// </summary>
        /// <param name="Id">Challan Id</param>                            
        public void Fill_Controls_fromOrder(long Id)
        {
            // Any failure while reading or converting, such as a null field reaching ToString or a
            // non-numeric id reaching int.Parse, stops the fill at that point, and the error is
            // shown and written to the exception log.
            try
            {
                // The loaded order is kept in ObjOrder, so other members of the form that use
                // ObjOrder see the values shown here.
                ObjOrder = ObjOrderDL.Read_Challan_OrderLR(Id);

                cmbSales.SelectedValue = ObjOrder.SalesAccId__IM_SalesAccId;
                // The ids are turned into text and parsed back to int, so a value outside the int
                // range throws and ends the fill.
                alstHaste.SelId = int.Parse(ObjOrder.HasteId__IM_HasteId.ToString());
                alstHaste.SelText = ObjOrder.HasteName.ToString();
                alstconsignor.SelId = int.Parse(ObjOrder.Customer2Id__IM_Cust2Id.ToString());
                alstconsignor.SelText = ObjOrder.Customer2Name.ToString();
                alstcustomerNew.SelId = int.Parse(ObjOrder.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = ObjOrder.CustName.ToString();

                dtpDate.Value = ObjOrder.Date__IM_Date;
                // Only the date part is compared with DateTime.MinValue, so an order with no
                // stored time leaves the time picker at its current value and does not set it to
                // the minimum date.
                if (ObjOrder.Time__IM_Time.Date != DateTime.MinValue.Date)
                {
                    dtpTime.Value = ObjOrder.Time__IM_Time;
                }

                // Only the exact text "Cash" maps to "Cash Sale"; any other value, including null
                // or a different case, shows "Credit Sale".
                if (ObjOrder.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Sale";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Sale";
                }

                txtPrefix.Text = ObjOrder.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjOrder.InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjOrder.InvoiceNumber__IM_InvoiceNo.ToString();
                txtSuffix.Text = ObjOrder.Suffix__IM_Suffix.ToString();
                // The haste list is set a second time, here straight from the order fields with no
                // int.Parse.
                alstHaste.SelId = ObjOrder.HasteId__IM_HasteId;
                alstHaste.SelText = ObjOrder.HasteName;
                txtStrInvNo.Text = ObjOrder.StrInvNo__IM_StrInvNo.ToString();
                txtRemarks.Text = ObjOrder.Remarks1__IM_Remarks1;

                txtTruckType.Text = ObjOrder.vehicleType__IM_vehicleType;
                txtFromStation.Text = ObjOrder.From__IM_From;
                txtToStation.Text = ObjOrder.To__IM_To;
                txtPcs.Text = ObjOrder.Pcs__IM_Pcs.ToString();
                txtMtrs.Text = ObjOrder.Mtrs__IM_Mtrs.ToString();
                cmbWeightType.Text = ObjOrder.Note3__IM_Note3;
                cmbPCSMtrs.Text = ObjOrder.Note2__IM_Note2;
                txtRate.Text = ObjOrder.Charges01Amt__IM_Charges01Amt.ToString();
                txtTotal1.Text = ObjOrder.BillAmt__IM_BillAmt.ToString();

                // Once part of the bill has been received, the customer list is locked so the
                // party of a partly paid bill cannot be changed.
                if (ObjOrder.ReceivedAmount > 0)
                {
                    alstcustomerNew.Enabled = false;
                }
                // In view mode the fields are still filled but saving is turned off.
                if (SaveFlag == "View")
                {
                    btnSave.Enabled = false;
                }

                // Marks the grid as changed after the fill.
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region Event

        /// <summary>
        /// Positions the truck pick-list relative to the work group box and gives it the truck
        /// table, showing truck numbers and returning TM_AccId as the selected id.
        /// </summary>
        private void alstTruck_ShowList()
        {
            alstTruck.X_Axis = gbWork.Left + alstTruck.Location.X;
            alstTruck.Y_Axis = alstTruck.Location.Y;
            alstTruck.W_Width = 140;
            alstTruck.H_Height = 200;

            DataTable dt = new DataTable();
            // Passes 0 here, while alstTruck_SelIndexChanged passes the chosen truck id to the
            // same read.
            ObjTruckDL.ReadAll_DataTable(ref dt, 0);

            alstTruck.DisplayMember = "TM_TruckNo";
            alstTruck.ValueMember = "TM_AccId";
            alstTruck.dt = dt;

        }

        /// <summary>
        /// Places the driver pick-list at a fixed offset inside the work group box and limits it to
        /// the account group number held in the global driver-group setting.
        /// </summary>
        private void alstDriver_ShowList()
        {

            alstDriver.X_Axis = gbWork.Location.X + 125;
            alstDriver.Y_Axis = gbWork.Location.Y + 90;
            alstDriver.objCmp = Program.MyCmp2;

            string strDrvGrp=Program.oGlobal.GrpDriver.ToString();
            alstDriver.GrpNo = strDrvGrp;

        }

        /// <summary>
        /// When a driver is chosen, copies the first mobile number (AD_CtMob1) from the driver's
        /// account row into txtCtNo; a selection with an id of 0 or below, or an empty result,
        /// leaves the box unchanged.
        /// </summary>
        private void alstDriver_SelIndexChanged()
        {
            try
            {
                if (alstDriver.SelId > 0)
                {
                    DataTable dt = new DataTable();
                    Program.ObjAccountDL.ReadAccountNew_salesamt_DataTable(alstDriver.SelId, ref dt, "I");
                    if (dt.Rows.Count > 0)
                    {
                        txtCtNo.Text = dt.Rows[0]["AD_CtMob1"].ToString();
                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label56_Click(object sender, EventArgs e)
        {

        }

        private void label59_Click(object sender, EventArgs e)
        {

        }


        #endregion

        #region Truck Hire
        /// <summary>
        /// Each of these amount boxes recalculates through GST_Fuction on every text change, so
        /// typing a figure reruns the calculation once per keystroke.
        /// </summary>
        private void txtTruckHireChange_TextChanged(object sender, EventArgs e)
        {
            GST_Fuction();
        }

        private void txtTDSPer_TextChanged(object sender, EventArgs e)
        {

            GST_Fuction();
        }

        private void txtHamali_TextChanged(object sender, EventArgs e)
        {
            GST_Fuction();
        }

        private void txtCheckPost_TextChanged(object sender, EventArgs e)
        {
            GST_Fuction();
        }

        private void txtExpenseAmt1_TextChanged(object sender, EventArgs e)
        {
            GST_Fuction();
        }

        private void txtExpenseAmt2_TextChanged(object sender, EventArgs e)
        {
            GST_Fuction();
        }

        /// <summary>
        /// txtGrossAmt is written by Calculation, so a change to any expense row in dataGridView3
        /// also reaches GST_Fuction through this handler.
        /// </summary>
        private void txtGrossAmt_TextChanged(object sender, EventArgs e)
        {
            GST_Fuction();
        }

        private void txtDetention_TextChanged(object sender, EventArgs e)
        {
            GST_Fuction();
        }

        /// <summary>
        /// When a truck is picked, reads that truck's row and fills the engine and chassis numbers
        /// from the first row returned; no selection or no row leaves both boxes as they were.
        /// </summary>
        private void alstTruck_SelIndexChanged()
        {
            if (alstTruck.SelId > 0)
            {
                DataTable dt = new DataTable();
                ObjTruckDL.ReadAll_DataTable(ref dt, alstTruck.SelId);

                if (dt.Rows.Count > 0)
                {
                    txtEngineNo.Text = dt.Rows[0]["TM_EngineNo"].ToString();
                    txtChasisNo.Text = dt.Rows[0]["TM_ChasisNo"].ToString();
                }
            }
        }

        private void txtTDSAmt_TextChanged(object sender, EventArgs e)
        {
            GST_Fuction();
        }

        /// <summary>
        /// Keeps txtPendigAmt equal to txtTotal minus txtAdvancePaid, treating a blank box as 0;
        /// for example total 5000 and advance 1500 give 3500, and an advance above the total gives
        /// a negative pending amount.
        /// </summary>
        private void txtAdvancePaid_TextChanged(object sender, EventArgs e)
        {
            try
            {
                double dblAmount = 0, dblTotalAmt = 0, dblAdvPaid = 0;

                if (txtAdvancePaid.Text.ToString().Trim() != "")
                {
                    // A non-numeric advance such as "12a" throws here, so the pending amount is
                    // not updated and the error is shown and logged.
                    dblAdvPaid = double.Parse(txtAdvancePaid.Text.ToString());
                }

                if (txtTotal.Text.ToString().Trim() != "")
                {
                    dblTotalAmt = double.Parse(txtTotal.Text.ToString());
                }

                dblAmount = (dblTotalAmt - dblAdvPaid);
                txtPendigAmt.Text = dblAmount.ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Lets through only the digits 0 to 9 (character codes 48 to 57) and backspace, so pasted
        /// text is not filtered by this handler.
        /// </summary>
        private void txtCtNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)        //8 Is Backspace
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// Opens the cash-amount dialog for the advance, hands it the current reference list, and
        /// afterwards takes the dialog's list and total back into the invoice and txtAdvancePaid.
        /// </summary>
        private void btnAdvancePaid_Click(object sender, EventArgs e)
        {
            Voucher.frmCashAmt frmAdvance = new Voucher.frmCashAmt();
            
            // An existing reference list is passed in only when it is non-null and has entries, so
            // an empty list leaves the dialog's own list untouched.
            if (ObjInvoice.RefD != null)
            {
                if (ObjInvoice.RefD.Count > 0)
                {
                    frmAdvance.lstRefD = ObjInvoice.RefD;
                }
            }

            if (SaveFlag == "New")
            {
                frmAdvance.SaveFlag = "New";
                if (txtAdvancePaid.Text.Trim() != "")
                {
                    frmAdvance.TotalAmt = Convert.ToDouble(txtAdvancePaid.Text.ToString());
                }
            }
            else if (SaveFlag == "Edit")
            {
                frmAdvance.SaveFlag = "Edit";
                // In edit mode the dialog also receives the record id from GvId, parsed as a long.
                frmAdvance.Id = long.Parse(GvId.ToString());
                if (txtAdvancePaid.Text.Trim() != "")
                {
                    frmAdvance.TotalAmt = Convert.ToDouble(txtAdvancePaid.Text.ToString());
                }
            }

            // Type "OA" is set for every mode before the dialog opens.
            frmAdvance.Type = "OA";
            frmAdvance.ShowDialog();
            // The dialog's list replaces the invoice's list whatever the user did in the dialog.
            ObjInvoice.RefD = frmAdvance.lstRefD; ;
            // Setting the text fires txtAdvancePaid_TextChanged, so the pending amount is
            // recomputed; with no references left in the list the advance is reset to "0".
            if (frmAdvance.lstRefD.Count > 0)
            {
                double strAdvAmt = 0;
                strAdvAmt = frmAdvance.TotalAmt;
                this.txtAdvancePaid.Text = strAdvAmt.ToString();
            }
            else
            {
                this.txtAdvancePaid.Text = "0";
            }
        }


        /// <summary>
        /// Both boxes are checked by the form's shared KeyPressValidation, which receives the box
        /// by reference.
        /// </summary>
        private void txtTruckHireChange_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtTruckHireChange, e);
        }

        private void txtTDSPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtTDSPer, e);
        }

        private void txtLoadingDisc_TextChanged(object sender, EventArgs e)
        {
            GST_Fuction();
        }

        private void txtAccountDisc_TextChanged(object sender, EventArgs e)
        {
            GST_Fuction();
        }



        #endregion

        #region Hamali LR

        /// <summary>
        /// The Add button either appends a new hamali row or, after a double-click has loaded a
        /// row, writes over that row.
        /// </summary>
        private void btnHamaliAdd_Click(object sender, EventArgs e)
        {
            SetAddItemNew2();
        }

        /// <summary>
        /// Requires at least one LR in cmbLR and a non-empty hamali amount, then writes the entry
        /// controls into dataGridView2 at a new row when Flag2 is "N" or at row IntRow1 when Flag2
        /// is "E".
        /// </summary>
        public void SetAddItemNew2()
        {
            try
            {

                // Each failed check shows a warning, moves focus and returns before the grid is
                // touched.
                if (cmbLR.Items.Count == 0)
                {
                    MessageBox.Show("Please Select LR Details", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    btnAdd.Focus();
                    return;
                }
                if (txtHamaliLR.Text == "")
                {
                    MessageBox.Show("Please Enter Hamali Charges", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    txtHamaliLR.Focus();
                    return;
                }


                int i = 1;
                int j = dataGridView2.Rows.Count;
                if (Flag2 == "N")
                {
                    // The added row is taken at index Count - 2, the row just before the last row;
                    // for example a grid of one row becomes two after Rows.Add and the entry goes
                    // to row 0 with serial number 1.
                    dataGridView2.Rows.Add();
                    i = dataGridView2.Rows.Count - 2;
                }
                else
                {
                    i = IntRow1;
                }

                // Columns 0 and 1 both get the one-based row number, and column 4 gets the Value
                // of the selected LR item while column 5 gets its displayed text.
                dataGridView2[0, i].Value = i + 1;
                dataGridView2[1, i].Value = i + 1;
                dataGridView2[4, i].Value = ((Weldano.AmisysItem)cmbLR.SelectedItem).Value;
                dataGridView2[5, i].Value = cmbLR.Text.ToString();
                dataGridView2[11, i].Value = txtHamaliLR.Text.ToString();
                // The amount goes to column 12 when the payer is "Broker" and to column 13
                // otherwise, with "0" in the other column, so the totals handler can sum the two
                // parts apart; each cell write fires dataGridView2_CellValueChanged.
                if (cmbHamalipaid.Text == "Broker")
                {
                    dataGridView2[12, i].Value = txtHamaliLR.Text.ToString();
                    dataGridView2[13, i].Value = "0";
                }
                else
                {
                    dataGridView2[13, i].Value = txtHamaliLR.Text.ToString();
                    dataGridView2[12, i].Value = "0";
                }

                dataGridView2[15, i].Value = txtRemarksTran.Text.ToString();
                dataGridView2[14, i].Value = cmbHamalipaid.Text.ToString();
                // Column 10 is set to "I" on every add or edit.
                dataGridView2[10, i].Value = "I";
                dataGridView2.CurrentCell = dataGridView2[5, i];
                // Resetting Flag2 to "N" and IntRow1 to -1 ends any edit, so the next click
                // appends again and deleting is allowed once more.
                Flag2 = "N";

                // The ampersand makes A the keyboard mnemonic of the button.
                btnHamaliAdd.Text = "&Add";
                cmbLR.Focus();
                txtHamaliLR.Text = ""; txtRemarksTran.Text = "";
                IntRow1 = -1;

                // The last row of the grid is repainted with the program's last-row colours after
                // every add.
                dataGridView2.Rows[dataGridView2.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView2.Rows[dataGridView2.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies the current hamali row back into the entry controls and sets Flag2 to "E", so the
        /// next Add writes over this row (IntRow1) and dataGridView2_UserDeletingRow refuses
        /// deletes until then.
        /// </summary>
        public void Fill_Controls_From_GridView2()
        {
            try
            {
                DataGridViewRow CRow = new DataGridViewRow();
                CRow = dataGridView2.CurrentRow;

                IntRow1 = CRow.Index;
                // A null cell value in any of these columns makes ToString throw; the error is
                // shown and logged and Flag2 stays as it was.
                cmbLR.Text = dataGridView2[5, CRow.Index].Value.ToString();
                txtHamaliLR.Text = dataGridView2[11, CRow.Index].Value.ToString();

                cmbHamalipaid.Text = dataGridView2[14, CRow.Index].Value.ToString();
                txtRemarksTran.Text = dataGridView2[15, CRow.Index].Value.ToString();

                Flag2 = "E";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// A double-click on the grid switches the button caption to "Edit" before the row is
        /// loaded.
        /// </summary>
        private void dataGridView2_DoubleClick(object sender, EventArgs e)
        {
            btnHamaliAdd.Text = "Edit";
            Fill_Controls_From_GridView2();
        }

        /// <summary>
        /// Suppresses the grid's data-error exception only for these exact messages and only when
        /// the cell value is null; any other message or a non-null value leaves the grid's default
        /// handling in place.
        /// </summary>
        private void dataGridView2_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            object d;
            // Matching is done on the full message text, so the check depends on the exact wording
            // of the exception message.
            if (e.Exception.Message == "Formatted value of the cell has a wrong type.")
            {
                d = dataGridView2.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;

                if (d == null) e.ThrowException = false;
            }
            else if (e.Exception.Message == " is not a valid value for Boolean.")
            {
                d = dataGridView2.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;

                if (d == null) { e.ThrowException = false; return; }
            }
            if (e.Exception.Message == "The value provided for the DataGridViewCheckBoxCell has the wrong type.")
            {
                d = dataGridView2.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;

                if (d == null) e.ThrowException = false;
            }
        }


        /// <summary>
        /// Runs before the grid removes a row and can cancel the delete by setting e.Cancel.
        /// </summary>
        private void dataGridView2_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // Deleting is refused while Flag2 is "E". Cancelling and making the row visible
                // again keeps the grid unchanged.
                if (Flag2 == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                int i = dataGridView2.CurrentCell.RowIndex;
                string strOnlyItem = "T";

                if (strOnlyItem == "T")
                {
                    // The formatted value of the current cell is logged before the confirmation
                    // prompt is shown.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView2.CurrentCell.FormattedValue.ToString());
                    // The confirmation prompt decides whether the delete goes ahead, through the
                    // same event arguments.
                    Delete_RowFrom_ItemGridView2(sender, e);
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// To Delete Record on Yes Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Delete_RowFrom_ItemGridView2(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                DialogResult dr = MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (dr)
                {
                    case DialogResult.Yes: break;
                    case DialogResult.No: e.Cancel = true;
                        if (e.Cancel) e.Row.Visible = true;
                        break;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        private void dataGridView2_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Recomputes the totals on every cell change: rows 0 to Count - 2 are summed into the last
        /// row, and the broker-paid total is copied into the expenses grid.
        /// </summary>
        private void dataGridView2_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                double dblamt = 0; double dblAmt1 = 0; double dblAmt2 = 0;
                
                // The last row is left out of the loop because it receives the totals; for example
                // rows of 200 paid by Broker and 150 paid otherwise give 350 in column 11, 200 in
                // column 12 and 150 in column 13.
                for (int i = 0; i < dataGridView2.Rows.Count - 1; i++)
                {

                    double dblChgamt = 0; double dblChgAmt1 = 0; double dblChgAmt2 = 0;

                    // Column 11 is converted without a null check, so a summed row with an empty
                    // amount throws and the totals are not written; this handler only logs the
                    // error and shows no message.
                    dblChgamt = Convert.ToDouble(dataGridView2[11, i].Value.ToString());

                    if ((dataGridView2[12, i].Value != null) && (dataGridView2[12, i].Value.ToString() != ""))
                        dblChgAmt1 = Convert.ToDouble(dataGridView2[12, i].Value.ToString());

                    if ((dataGridView2[13, i].Value != null) && (dataGridView2[13, i].Value.ToString() != ""))
                        dblChgAmt2 = Convert.ToDouble(dataGridView2[13, i].Value.ToString());

                    dblamt += dblChgamt;
                    dblAmt1 += dblChgAmt1;
                    dblAmt2 += dblChgAmt2;
                }

                dataGridView2[11, dataGridView2.Rows.Count - 1].Value = dblamt.ToString();
                dataGridView2[12, dataGridView2.Rows.Count - 1].Value = dblAmt1.ToString();
                dataGridView2[13, dataGridView2.Rows.Count - 1].Value = dblAmt2.ToString();
                // Writing the broker total into row 0, column 7 of dataGridView3 fires
                // dataGridView3_CellValueChanged, so Calculation and then GST_Fuction rerun.
                dataGridView3[7, 0].Value = dblAmt1.ToString();

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Allows digits, backspace and a single decimal point: once the text holds a dot, a second
        /// dot is blocked, so "12." can grow to "12.5" but not to "12..".
        /// </summary>
        private void txtHamaliLR_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (txtHamaliLR.Text.Contains((char)46))            //46 IS "."
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)        //8 Is Backspace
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
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46)        //8 Is Backspace and 46 Is Dot
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }

        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            try
            {

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The same shared validation used by the truck hire and TDS boxes.
            KeyPressValidation(ref textBox1, e);
        }

        #endregion


        #region Expences Group

        /// <summary>
        /// Remembers the column and row of the cell whose edit just ended in the form fields
        /// currentcell and currentrow.
        /// </summary>
        private void dataGridView3_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            currentcell = e.ColumnIndex;
            currentrow = e.RowIndex;
        }

        /// <summary>
        /// Makes the grid read-only on entering a cell and editable again only in columns 7 and 8,
        /// except row 0, column 7, which is filled from the hamali totals and so stays locked.
        /// </summary>
        private void dataGridView3_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // The whole grid is set to read-only first, so moving from an editable cell into
                // any other column locks it again.
                dataGridView3.ReadOnly = true;

                if (dataGridView3.CurrentRow.Index == 0 && e.ColumnIndex == 7)  //Charges01Amt__IM_Charges01Amt
                {
                    dataGridView3.ReadOnly = true;
                    return;
                }
                if (e.ColumnIndex == 7 || e.ColumnIndex == 8)
                {
                    dataGridView3.ReadOnly = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void dataGridView3_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            Calculation();
        }

        /// <summary>
        /// Handles Delete and Enter in the expenses grid: Delete clears the current cell under
        /// column rules, and Enter either opens the expense-account picker or moves to the next
        /// visible column.
        /// </summary>
        private void dataGridView3_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                #region  Get Visible Column
                int intCurrentColumnIndex = dataGridView3.CurrentCell.ColumnIndex;
                int intCurrentRowIndex = dataGridView3.CurrentCell.RowIndex;
                #endregion
                #region key delete
                if (e.KeyCode == Keys.Delete)
                {
                    // Rows 0 to 4 hold the fixed accounts set by Fill_Charges, so deleting their
                    // account name in column 5 is ignored.
                    if (intCurrentColumnIndex == 5 && intCurrentRowIndex < 5)
                        return ;
                    // Deleting the name in column 5 also clears the account id in column 4, so the
                    // id and name stay paired.
                    if (intCurrentColumnIndex == 5)
                    {
                        dataGridView3[4, intCurrentRowIndex].Value = "";
                        dataGridView3[5, intCurrentRowIndex].Value = "";
                    }
                    else if (intCurrentColumnIndex == 7)
                    {
                        // An amount in column 7 is reset to a formatted zero instead of blank
                        // text.
                        dataGridView3[7, intCurrentRowIndex].Value = Weldano.clsStringFormat.ConvertString_intFormate("0");
                    }
                    else
                    {
                        dataGridView3[intCurrentColumnIndex, intCurrentRowIndex].Value = "";
                    }
                }
                #endregion
                string strCharacter = "T";

                if (e.KeyValue >= 49 && e.KeyValue <= 90)
                {
                    strCharacter = "T";
                }
                else if (e.KeyValue >= 96 && e.KeyValue <= 105)
                {
                    strCharacter = "T";
                }
                else if (e.KeyCode == Keys.Return)
                {
                    strCharacter = "F";
                }

                if (strCharacter == "F")
                {
                    string str = "";

                    // Key value 13 is Enter; Enter on the account column opens the picker with an
                    // empty search text, except on the five fixed rows.
                    if (e.KeyValue == 13)
                    {
                        if (intCurrentColumnIndex == 5)
                        {
                            if (intCurrentRowIndex < 5)
                                return;
                            Z_Set_Item(str);
                        }
                    }
                    else
                    {
                        KeysConverter kc = new KeysConverter();
                        str = kc.ConvertToString(e.KeyValue);
                    }
                }
                if (e.KeyCode == Keys.Return)
                {
                    intCurrentColumnIndex = dataGridView3.CurrentCell.ColumnIndex;
                    intCurrentRowIndex = dataGridView3.CurrentCell.RowIndex;
                    // The Enter key press is suppressed so the grid's own Enter handling does not
                    // also move the selection.
                    e.SuppressKeyPress = true;

                    // On the last column Enter goes to column 5 of the next row, and does nothing
                    // on the last row.
                    if (intCurrentColumnIndex == dataGridView3.Columns.Count - 1)
                    {
                        if (intCurrentRowIndex + 1 < dataGridView3.Rows.Count)
                            dataGridView3.CurrentCell = dataGridView3[5, intCurrentRowIndex + 1];
                    }
                    else
                    {
                        int intval = 1;
                        // Hidden columns are skipped; for example from column 5 with column 6
                        // hidden and column 7 visible, intval ends at 2 and the selection moves to
                        // column 7.
                        while (intCurrentColumnIndex + intval != dataGridView3.Columns.Count - 1 && dataGridView3.Columns[intCurrentColumnIndex + intval].Visible == false)
                        {
                            intval++;
                        }

                        // Reaching the last column index stops the move and leaves the selection
                        // where it is.
                        if (intCurrentColumnIndex + intval == dataGridView3.Columns.Count - 1)
                        {
                            return;
                        }
                        else
                        {
                            dataGridView3.CurrentCell = dataGridView3[intCurrentColumnIndex + intval, intCurrentRowIndex];
                            return;
                        }
                    }

                    return;
                }


                return;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }

        /// <summary>
        /// As for dataGridView2, the exception is suppressed only for these exact messages when the
        /// cell value is null.
        /// </summary>
        private void dataGridView3_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            object d;
            if (e.Exception.Message == "Formatted value of the cell has a wrong type.")
            {
                d = dataGridView3.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;

                if (d == null) e.ThrowException = false;
            }
            else if (e.Exception.Message == "datagridview combobox cell value is not valid.")
            {
                d = dataGridView3.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;

                if (d == null) e.ThrowException = false;
            }
        }

        private void dataGridView3_SelectionChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The grid reuses its editing control between cells, so both key-press handlers are
        /// removed before one is attached; without that, each edit would add another handler to the
        /// same control.
        /// </summary>
        private void dataGridView3_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                int intRowCount = dataGridView3.Rows.Count;
                int colNo = dataGridView3.CurrentCell.ColumnIndex;
                int rowNo = dataGridView3.CurrentCell.RowIndex;

                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.CheckKeydouble);
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.Control_KeyPressAllowd);
                // Column 7 gets CheckKeydouble and every other column gets Control_KeyPressAllowd.
                if (colNo == 7)       //for editable and setcolumn
                {
                    e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.CheckKeydouble);
                }
                else
                {
                    e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.Control_KeyPressAllowd);
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Shows the account pick-list for the indirect-expense group and writes the chosen account
        /// id and name into columns 4 and 5 of the current row; InitialString is handed to the list
        /// as its starting search text.
        /// </summary>
        public void Z_Set_Item(string InitialString)
        {
            try
            {
                // With blnShowControl false, or with no current cell, nothing is shown and the row
                // is unchanged.
                if (blnShowControl == true)
                {
                    if (dataGridView3.CurrentCell == null)
                        return;

                    MyGridList frmPop = new MyGridList(Program.MyCmp2, Program.oGlobal.GrpInDirectExp.ToString(), "", "", "0");
                    frmPop.W_Width = 500;
                    frmPop.H_Height = 300;
                    frmPop.X_Axis = this.gbWork.Location.X + 200;
                    frmPop.Y_Axis = this.gbWork.Location.Y + 150;

                    frmPop.InitialString = InitialString;

                    frmPop.ShowDialog();
                    baseAccount ObjItem = new baseAccount();
                    // A cancelled pick (CancelFlag "T") leaves the row as it was, while a pick
                    // whose account name is null clears both cells.
                    if (frmPop.CancelFlag == "T")
                    {
                    }
                    else
                    {
                        ObjItem = frmPop.SelItem;
                        if (ObjItem.Name__AM_AccName != null)
                        {
                            dataGridView3[4, dataGridView3.CurrentRow.Index].Value = ObjItem.Id__AM_AccId.ToString();
                            dataGridView3[5, dataGridView3.CurrentRow.Index].Value = ObjItem.Name__AM_AccName.ToString();

                        }
                        else
                        {
                            dataGridView3[4, dataGridView3.CurrentRow.Index].Value = "";
                            dataGridView3[5, dataGridView3.CurrentRow.Index].Value = "";

                        }
                    }

                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Adds the column 7 amounts of every row that has an account name in column 5, subtracting
        /// rows 3 and 4, and writes the result to txtGrossAmt, which fires GST_Fuction.
        /// </summary>
        public void Calculation()
        {
            try
            {
                double dblNetamt = 0;
                double amt = 0;
                for (int i = 0; i < dataGridView3.Rows.Count; i++)
                {
                    amt = 0;
                    // A row without an account name adds nothing even if it holds an amount.
                    if (dataGridView3[5, i].Value != null && dataGridView3[5, i].Value.ToString() != "")
                    {
                        if (dataGridView3[7, i].Value != null && dataGridView3[7, i].Value.ToString() != "")
                        {
                            // TryParse leaves amt at 0 for text that is not a number, so a bad
                            // amount counts as zero and raises no error.
                            double.TryParse(dataGridView3[7, i].Value.ToString(), out amt);
                        }
                        // For example amounts 100, 50, 20, 10 and 5 in rows 0 to 4 give 100 + 50 +
                        // 20 - 10 - 5 = 155.
                        if (i == 3 || i == 4)  //3-Loading Discount,4-Account Discount
                        {
                            dblNetamt -= amt;
                        }
                        else
                        {
                            dblNetamt += amt;
                        }
                    }
                }
                txtGrossAmt.Text = dblNetamt.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
 

        /// <summary>
        /// Seeds rows 0 to 4 with account ids from the global settings in column 4 and their names,
        /// read through ReadAllForSetting, in column 5; rows 3 and 4 here are the ones Calculation
        /// subtracts, and all five are the rows the key handling protects.
        /// </summary>
        public void Fill_Charges()
        {
            try
            {

                // Each name write fires dataGridView3_CellValueChanged, so Calculation runs once
                // per seeded name.
                dataGridView3[4, 0].Value = Program.oGlobal.HamaliCharges;
                dataGridView3[5, 0].Value = Program.ObjAccountDL.ReadAllForSetting(Program.oGlobal.HamaliCharges);

                dataGridView3[4, 1].Value = Program.oGlobal.DetentionCharges;
                dataGridView3[5, 1].Value = Program.ObjAccountDL.ReadAllForSetting(Program.oGlobal.DetentionCharges);

                dataGridView3[4, 2].Value = Program.oGlobal.CheckPostCharges;
                dataGridView3[5, 2].Value = Program.ObjAccountDL.ReadAllForSetting(Program.oGlobal.CheckPostCharges);

                dataGridView3[4, 3].Value = Program.oGlobal.LoadingDisc;
                dataGridView3[5, 3].Value = Program.ObjAccountDL.ReadAllForSetting(Program.oGlobal.LoadingDisc);

                dataGridView3[4, 4].Value = Program.oGlobal.AccountDisc;
                dataGridView3[5, 4].Value = Program.ObjAccountDL.ReadAllForSetting(Program.oGlobal.AccountDisc);

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbAutoCalculate_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        #endregion





    }
}
