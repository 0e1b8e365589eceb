/*
 * Copies an order's charge, tax and total figures into the invoice grid, recalculates the grid
 * when cells change, and handles row deletion and some form-level events. The grid's last 33 rows
 * hold a summary block that FillSetChargesAndTotalNew fills from ObjOrder, counting rows back from
 * the end of the grid. Item rows are the ones marked "I" in column 10. While blnGridChanged is
 * set, cell edits and confirmed item deletions hand the grid to AmiGridView.InvoiceGridCalculate.
 * After a cell edit, the last row's columns 28 and 35 are copied into txtP and txtTotal. The
 * Activated handler runs one-time setup guarded by a flag, and each handler with a body catches
 * its own exceptions, shows them and writes them to the exception log.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ObbeNix;
using CrystalDecisions.CrystalReports.Engine;
using Weldano;
using MySql.Data.MySqlClient;
using ABM_6.MDI;
using ABM6_Account;
using ABM_6.Forms;
using System.Data.SqlClient;
using ABM_6.Forms.Voucher;
using ABM6_Item;
using ABM6_Challan;
using ABM6_Invoice;
using IxveRix;
using ABM6_Reference;
using SyncModels;
using ClassLibrary1;
using System.Collections.Generic;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceMCFNew : Form
    {
        /// <summary>
        /// Writes ObjOrder's summary into the grid's last 33 rows by offset from Rows.Count, with
        /// descriptions in column 3 and amounts in column 35. The grid must already have at least
        /// 33 rows, or an offset goes below zero and the indexer throws. No try block is present,
        /// so such an error reaches the caller. Example: with 40 rows, the first total lands in row
        /// 7 (40 - 33) and the bill amount in row 39.
        /// </summary>
        private void FillSetChargesAndTotalNew()
        {
            // Total rows, and the round-off and bill rows at the end, get only an amount in column
            // 35. They get no description or percentage, unlike the charge and tax rows.
            dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjOrder.TotalAmt01__IM_TotalAmt01.ToString();
            // The layout repeats as five detail rows followed by a total row: charges 1-5, total
            // 2, taxes 1-5, total 3, charges 6-10, total 4, taxes 6-10, total 5, charges 11-15,
            // total 6.
            dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjOrder.Charges01Desc__IM_Charges01Desc.ToString();
            // The percentage is not written to a cell here. It is passed with the row index to
            // ReversSetChargesPerc, which places it for that row.
            ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjOrder.Charges01Perc__IM_Charges01Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 32].Value = ObjOrder.Charges01Amt__IM_Charges01Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ObjOrder.Charges02Desc__IM_Charges02Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjOrder.Charges02Perc__IM_Charges02Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 31].Value = ObjOrder.Charges02Amt__IM_Charges02Amt.ToString();
           
            dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ObjOrder.Charges03Desc__IM_Charges03Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjOrder.Charges03Perc__IM_Charges03Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 30].Value = ObjOrder.Charges03Amt__IM_Charges03Amt.ToString();
           
            dataGridView1[3, dataGridView1.Rows.Count - 29].Value = ObjOrder.Charges04Desc__IM_Charges04Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjOrder.Charges04Perc__IM_Charges04Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 29].Value = ObjOrder.Charges04Amt__IM_Charges04Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 28].Value = ObjOrder.Charges05Desc__IM_Charges05Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjOrder.Charges05Perc__IM_Charges05Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 28].Value = ObjOrder.Charges05Amt__IM_Charges05Amt.ToString();

            dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjOrder.TotalAmt02__IM_TotalAmt02.ToString();
           
            // Taxes 1-5 occupy offsets 26 to 22, directly after the second total at offset 27.
            dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjOrder.Tax01Desc__IM_Tax01Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjOrder.Tax01Perc__IM_Tax01Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 26].Value = ObjOrder.Tax01Amt__IM_Tax01Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjOrder.Tax02Desc__IM_Tax02Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjOrder.Tax02Perc__IM_Tax02Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 25].Value = ObjOrder.Tax02Amt__IM_Tax02Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjOrder.Tax03Des__IM_Tax03Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjOrder.Tax03Perc__IM_Tax03Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 24].Value = ObjOrder.Tax03Amt__IM_Tax03Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjOrder.Tax04Desc__IM_Tax04Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjOrder.Tax04Perc__IM_Tax04Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 23].Value = ObjOrder.Tax04Amt__IM_Tax04Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjOrder.Tax05Desc__IM_Tax05Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjOrder.Tax05Perc__IM_Tax05Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 22].Value = ObjOrder.Tax05Amt__IM_Tax05Amt.ToString();
            
            dataGridView1[35, dataGridView1.Rows.Count - 21].Value = ObjOrder.TotalAmt03__IM_TotalAmt03.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ObjOrder.Charges06Desc__IM_Charges06Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjOrder.Charges06Perc__IM_Charges06Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 20].Value = ObjOrder.Charges06Amt__IM_Charges06Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 19].Value = ObjOrder.Charges07Desc__IM_Charges07Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjOrder.Charges07Perc__IM_Charges07Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 19].Value = ObjOrder.Charges07Amt__IM_Charges07Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ObjOrder.Charges08Desc__IM_Charges08Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjOrder.Charges08Perc__IM_Charges08Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 18].Value = ObjOrder.Charges08Amt__IM_Charges08Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 17].Value = ObjOrder.Charges09Desc__IM_Charges09Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjOrder.Charges09Perc__IM_Charges09Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 17].Value = ObjOrder.Charges09Amt__IM_Charges09Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 16].Value = ObjOrder.Charges10Desc__IM_Charges10Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjOrder.Charges10Perc__IM_Charges10Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 16].Value = ObjOrder.Charges10Amt__IM_Charges10Amt.ToString();

            dataGridView1[35, dataGridView1.Rows.Count - 15].Value = ObjOrder.TotalAmt04__IM_TotalAmt04.ToString();
          
            // Taxes 6-10 occupy offsets 14 to 10, directly after the fourth total at offset 15.
            dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjOrder.tax06Desc__IM_Tax06Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjOrder.Tax06Perc__IM_Tax06Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 14].Value = ObjOrder.Tax06Amt__IM_Tax06Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ObjOrder.tax07Desc__IM_Tax07Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjOrder.Tax07Perc__IM_Tax07Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 13].Value =ObjOrder.Tax07Amt__IM_Tax07Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ObjOrder.tax08Desc__IM_Tax08Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjOrder.Tax08Perc__IM_Tax08Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 12].Value = ObjOrder.Tax08Amt__IM_Tax08Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ObjOrder.tax09Desc__IM_Tax09Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjOrder.Tax09Perc__IM_Tax09Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 11].Value = ObjOrder.Tax09Amt__IM_Tax09Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ObjOrder.tax10Desc__IM_Tax10Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjOrder.Tax10Perc__IM_Tax10Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 10].Value = ObjOrder.Tax10Amt__IM_Tax10Amt.ToString();

            dataGridView1[35, dataGridView1.Rows.Count - 9].Value = ObjOrder.TotalAmt05__IM_TotalAmt05.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjOrder.Charges11Desc__IM_Charges11Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ObjOrder.Charges11Perc__IM_Charges11Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 8].Value = ObjOrder.Charges11Amt__IM_Charges11Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 7].Value = ObjOrder.Charges12Desc__IM_Charges12Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ObjOrder.Charges12Perc__IM_Charges12Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 7].Value = ObjOrder.Charges12Amt__IM_Charges12Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 6].Value = ObjOrder.Charges13Desc__IM_Charges13Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjOrder.Charges13Perc__IM_Charges13Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 6].Value = ObjOrder.Charges13Amt__IM_Charges13Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 5].Value = ObjOrder.Charges14Desc__IM_Charges14Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjOrder.Charges14Perc__IM_Charges14Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 5].Value = ObjOrder.Charges14Amt__IM_Charges14Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 4].Value = ObjOrder.Charges15Desc__IM_Charges15Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ObjOrder.Charges15Perc__IM_Charges15Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 4].Value = ObjOrder.Charges15Amt__IM_Charges15Amt.ToString();

            dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjOrder.TotalAmt06__IM_TotalAmt06.ToString();

            // Round-off sits in the second-to-last row. The bill amount goes in column 35 of the
            // very last row, the same cell that CellValueChanged copies into txtTotal.
            dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjOrder.RoundOff__IM_RndOff.ToString();

            dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjOrder.BillAmt__IM_BillAmt.ToString();
        }
        private void gbMain_Enter(object sender, EventArgs e)
        {
        }

        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {

                // When blnGridChanged is false, cell changes cause no recalculation. This includes
                // the values written by FillSetChargesAndTotalNew, since setting a cell value also
                // raises this event.
                if (blnGridChanged == true)
                {
                    // An empty bale box leaves AmiGridView.BaleNo at whatever it held before.
                    if (txtNoOfBales.Text != null && txtNoOfBales.Text.ToString() != "")
                    {
                        // int.Parse throws on text such as "2a". The catch below then shows the
                        // error, and the recalculation and total copy are skipped for this change.
                        Weldano.AmiGridView.BaleNo = int.Parse(txtNoOfBales.Text.ToString());
                    }

                    // Only the exact text "Edit" selects EditDirectFlag. Every other SaveFlag,
                    // "New" included, uses DirectFlag.
                    if (SaveFlag == "Edit")
                    {
                        AmiGridView.InvoiceGridCalculate(ref dataGridView1, EditDirectFlag); 
                    }
                    else
                    {
                        Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, DirectFlag);
                    }
                    // The last row is read only after the recalculation, so both text boxes show
                    // recalculated figures. A null Value in either cell makes ToString throw, and
                    // the catch handles it.
                    int Rc = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, Rc - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, Rc - 1].Value.ToString();
                    
                }
            }
            catch (Exception Ex)
            {
                // The message has the form "Err ~ form ~ method() : message Source : source". It
                // is shown to the user and written to the exception log, and the exception does
                // not propagate out of the handler.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // While Flag is "E", every user deletion is refused. Setting Visible back to true
                // keeps the row on screen after the cancel.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                // The row is taken from e.Row, so the check below applies to the row being
                // deleted.
                int Delete_Row_No = e.Row.Index;

                String StrTypeID = "";

                // Only rows whose column 10 holds "I" can be deleted. Any other value falls to the
                // else branch, which cancels the deletion.
                if (dataGridView1[10, Delete_Row_No].Value.ToString() == "I")
                {
                    StrTypeID = "T";
                }
                        
                if (StrTypeID == "T")
                {
                    // The log entry records the current cell's formatted text, not a cell chosen
                    // from the deleted row's index.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                    // This passes the same event args along, so the confirmation dialog decides
                    // whether the grid goes on to remove the row.
                    Delete_RowFrom_ItemGridView(sender, e);

                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs inside UserDeletingRow, before the grid removes the row. On Yes it leaves e.Cancel
        /// false, so the deletion goes ahead. On No it cancels the deletion and keeps the row
        /// visible.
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
                            // The confirmed deletion always recalculates with "F", whatever
                            // SaveFlag, DirectFlag or EditDirectFlag hold. It does so only while
                            // blnGridChanged is true.
                            AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                        }

                        break;

                    case DialogResult.No:
                        // Cancelling here stops the grid from removing the row once the handler
                        // returns.
                        e.Cancel = true;
                        if (e.Cancel == true)
                        {
                            e.Row.Visible = true;
                        }

                        break;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes each item row's own zero-based row index into column 0 and leaves other rows
        /// untouched. Example: items in rows 0 and 2 around a non-item row 1 get 0 and 2. After
        /// deleting row 1 from items in rows 0 to 3, the remaining items get 0, 1 and 2.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                // The row count is taken once. The loop visits every row, summary rows included,
                // and the column 10 check picks out the items.
                Int64 n1 = dataGridView1.Rows.Count;

                for (int i = 0; i < n1; i++)
                {
                    // A row with a null column 10 value makes ToString throw, and the catch ends
                    // the numbering at that row.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = i;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                // UserDeletedRow fires after the row is gone, so the indices used for renumbering
                // have already shifted up.
                Fill_SequenceNo();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

      
        /// <summary>
        /// Guards the one-time setup in the Activated handler. It is never reset in this code, so
        /// the setup runs once per form instance.
        /// </summary>
        private bool blnActivatedInitDone = false;

        /// <summary>
        /// Activated fires every time the form becomes the active window again, not only on first
        /// show. The setup below, including Clear_Controls, therefore runs only on the first
        /// activation, so an entry survives a message box or a picker.
        /// </summary>
        private void frmInvoiceMCFNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                if (blnActivatedInitDone)
                {
                    return;
                }
                // The flag is set before any setup step runs. If a later step throws, the setup is
                // not retried on the next activation.
                blnActivatedInitDone = true;

                // Theme and user rights are applied before the columns and combos are built.
                AmiTheme2016.ApplyTheme((Form)this);

                Program.oGlobal.UserStatus((Form)this, Program.LstUserRights);

                this.CancelButton = btnCancel;

                AddColumns();
                Clear_Controls();

                fill_comboSales();

                Fill_ComboItemGrp();

                fill_comboRateList();
                Fill_PrintPreview_CheckBox();

                // custmoreFlag defaults to "F" when the INI has no entry, so by default the
                // customer list stays enabled when editing.
                string custFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");

                // A new invoice starts on the customer list and leaves its Enabled state alone. In
                // any other mode focus goes to txtLrNo, and the customer list is disabled only
                // when the INI flag is "T".
                if (SaveFlag == "New")
                {
                    alstcustomerNew.Focus();
                }
                else
                {

                    if (custFlag == "T")
                    {
                        alstcustomerNew.Enabled = false;

                        txtLrNo.Focus();

                    }
                    else
                    {
                        alstcustomerNew.Enabled = true;
                        txtLrNo.Focus();

                    }

                }

                // The two total boxes are made editable and styled here on the first activation,
                // whatever the designer settings are.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = Color.Maroon;

                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = Color.Maroon;

                txtP.Font = new System.Drawing.Font("Calibri", 10, System.Drawing.FontStyle.Bold);
                txtTotal.Font = new System.Drawing.Font("Calibri", 10, System.Drawing.FontStyle.Bold);

                txtTotal.TextAlign = HorizontalAlignment.Right;

                // The PrintPriview entry defaults to "T", so print preview starts checked unless
                // the INI says otherwise. Any value other than "T" unchecks it.
                string _SaveFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPriview", "T");


                if (_SaveFlag == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else
                {
                    chkPrintPreview.Checked = false;
                }

                // The items are cleared first in case the list already holds entries. "Rate" is
                // the default choice.
                cmbComm.Items.Clear();
                cmbComm.Items.Add("Rate");
                cmbComm.Items.Add("Qty");
                cmbComm.Text = cmbComm.Items[0].ToString();
                
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception Ex)
            {
                // Any failure in the setup steps lands here. Because of the flag above, the
                // remaining steps are not run again.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

       

        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The pieces box and the rate box go through the same KeyPressValidation routine.
                // The box is passed by ref so that routine can act on the specific field.
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstcustomerNew_Load(object sender, EventArgs e)
        {

        }

        private void alstAgent_Load(object sender, EventArgs e)
        {

        }

        private void gbWork_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the keyword picker on list 12 and copies the chosen entry's text into
        /// txtTransport.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem myitem;
                frmList ofrmList = new frmList();
                ofrmList.strKeyCode = "Transport";
                ofrmList.Text = "Transport";
                ofrmList.intKeyNo = 12;
                List<Keyword> LstKeyword = new List<Keyword>();
                // The number passed to FillList matches intKeyNo above, so the picker's key and
                // its contents refer to the same list.
                LstKeyword = Program.ObjKeywordDL.FillList(12);

                List<AmisysItem> lstWeldanoItem = new List<AmisysItem>();

                for (int i = 0; i < LstKeyword.Count; i++)
                {
                    // Each keyword becomes a picker entry built from its value and its group
                    // number.
                    lstWeldanoItem.Add(new AmisysItem(LstKeyword[i].KeyValue__Z_KeyValue, LstKeyword[i].GrpNo__Z_GrpNo));
                }

                ofrmList.Myitems = lstWeldanoItem;

                // Location is relative to the text box's parent container. The picker gets that
                // position shifted 20 pixels to the right and a fixed 320 by 350 size.
                ofrmList.X_Axis = txtTransport.Location.X + 20;
                ofrmList.Y_Axis = txtTransport.Location.Y;

                ofrmList.W_Width = 320;
                ofrmList.H_Height = 350;


                // ShowDialog blocks until the picker closes. A form shown this way is not disposed
                // on close, which is why Dispose is called explicitly.
                ofrmList.ShowDialog();
                // The selection is read before Dispose so it is taken from the picker while it
                // still exists.
                myitem = ofrmList.SelItem;
                ofrmList.Dispose();
                // The chosen text replaces whatever the box held. A failure here is caught below
                // and shown.
                txtTransport.Text = myitem.Text;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Works like the transport picker but reads keyword list 11 into txtDeliveryAt. Unlike the
        /// transport picker, it sets no window caption.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem myitem;
                frmList ofrmList = new frmList();
                ofrmList.strKeyCode = "DeliveryAt";
                ofrmList.intKeyNo = 11;
                List<Keyword> LstKeyword = new List<Keyword>();
                // FillList(11) matches intKeyNo so the picker lists the delivery entries.
                LstKeyword = Program.ObjKeywordDL.FillList(11);

                List<AmisysItem> lstWeldanoItem = new List<AmisysItem>();

                for (int i = 0; i < LstKeyword.Count; i++)
                {
                    lstWeldanoItem.Add(new AmisysItem(LstKeyword[i].KeyValue__Z_KeyValue, LstKeyword[i].GrpNo__Z_GrpNo));
                }

                ofrmList.Myitems = lstWeldanoItem;

                // The picker is placed 20 pixels to the right of txtDeliveryAt's position within
                // its parent, at the same 320 by 350 size as the transport picker.
                ofrmList.X_Axis = txtDeliveryAt.Location.X + 20;
                ofrmList.Y_Axis = txtDeliveryAt.Location.Y;
                               
                ofrmList.W_Width = 320;
                ofrmList.H_Height = 350;


                ofrmList.ShowDialog();
                myitem = ofrmList.SelItem;
                ofrmList.Dispose();
                // The selection is read before Dispose and then replaces the box's text.
                txtDeliveryAt.Text = myitem.Text;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                // Selecting the whole text on entry lets typing replace the old value instead of
                // appending to it. The other Enter handlers below do the same for their boxes.
                txtPcs.SelectAll();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtItemRemarks_Enter(object sender, EventArgs e)
        {
            try
            {
                txtItemRemarks.SelectAll();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtNoOfBales_Enter(object sender, EventArgs e)
        {
            try
            {
                // The bale count typed here is parsed into AmiGridView.BaleNo on the next grid
                // recalculation, so replacing the whole text avoids mixing an old and a new
                // number.
                txtNoOfBales.SelectAll();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnAdd_Leave(object sender, EventArgs e)
        {
        }

        private void cmbGroup_KeyPress(object sender, KeyPressEventArgs e)
        {
        }
    }
}
