/*
 * Code behind the sales-return form's item grid and entry controls. FillSetChargesAndTotalNew
 * copies the order's charges, taxes, subtotals, round-off and bill amount into a fixed block of
 * footer rows at the bottom of dataGridView1. The grid event handlers run
 * AmiGridView.InvoiceGridCalculate again whenever blnGridChanged is set, and copy the last row's
 * figures into txtP and txtTotal. Deleting a row is allowed only for rows whose column 10 holds
 * "I", and only when Flag is not "E"; after a deletion the item rows are renumbered and the grid
 * is recalculated. The Activated handler sets up the form once, and the lookup buttons fill text
 * boxes from keyword lists shown in a modal picker.
 */
using Weldano;
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Reflection;
using System.Drawing;
using System.Windows.Forms;
using ABM6_Attendence;
using ABM6_Attendence.Defination;
using ClassLibrary1;
using ABM6_Account.Defination;
using ABM6_Reports.Defination;
using ABM6_Item.Defination;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.Windows.Forms;
using System.Data.SqlClient;
using ObbeNix;
using System.Xml.Linq;
using ExpandableGridView;
using ABM6_Complaint.Defination;
using ABM6_Voucher.Defination;
using IxveRix.Defination;
using ABM6_Challan.Defination;
using ABM6_Reference.Defination;

namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesReturnBELSAREXNew : Form
    {
        /// <summary>
        /// Set to true on the first Activated call so that the column, control and combo setup is
        /// not run again each time the form regains focus.
        /// </summary>
        private bool blnActivatedOnce = false;

        #region "Function"

        #region " FillSetCharges"

        /// <summary>
        /// Fills the footer block, which is always the last 33 rows of the grid, counting up from
        /// the bottom: row Count-33 holds TotalAmt01, then five Charges rows, TotalAmt02, five Tax
        /// rows, TotalAmt03, Charges06-10, TotalAmt04, Tax06-10, TotalAmt05, Charges11-15,
        /// TotalAmt06, RoundOff and finally BillAmt in the very last row. For example, with 40 rows
        /// the item rows are 0 to 6, TotalAmt01 lands in row 7 and BillAmt in row 39. With fewer
        /// than 33 rows an index goes negative and the indexer throws; this method has no catch of
        /// its own, so the exception goes to the caller.
        /// </summary>
        private void FillSetChargesAndTotalNew()
        {
            // Subtotal rows write only an amount in column 35. Their description column 3 is left
            // as it is.
            dataGridView1[35, this.dataGridView1.Rows.Count - 33].Value = this.ObjOrder.TotalAmt01__IM_TotalAmt01.ToString();
            // Each charge or tax row follows the same three steps: the description goes to column
            // 3, the percentage goes to ReversSetChargesPerc together with that row's index, and
            // the amount goes to column 35.
            dataGridView1[3, this.dataGridView1.Rows.Count - 32].Value = this.ObjOrder.Charges01Desc__IM_Charges01Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 32, ObjOrder.Charges01Perc__IM_Charges01Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 32].Value = this.ObjOrder.Charges01Amt__IM_Charges01Amt.ToString();
            dataGridView1[3, this.dataGridView1.Rows.Count - 31].Value = this.ObjOrder.Charges02Desc__IM_Charges02Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 31, ObjOrder.Charges02Perc__IM_Charges02Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 31].Value = this.ObjOrder.Charges02Amt__IM_Charges02Amt.ToString();
            dataGridView1[3, this.dataGridView1.Rows.Count - 30].Value = this.ObjOrder.Charges03Desc__IM_Charges03Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 30, ObjOrder.Charges03Perc__IM_Charges03Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 30].Value = this.ObjOrder.Charges03Amt__IM_Charges03Amt.ToString();
            dataGridView1[3, this.dataGridView1.Rows.Count - 29].Value = this.ObjOrder.Charges04Desc__IM_Charges04Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 29, ObjOrder.Charges04Perc__IM_Charges04Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 29].Value = this.ObjOrder.Charges04Amt__IM_Charges04Amt.ToString();
            dataGridView1[3, this.dataGridView1.Rows.Count - 28].Value = this.ObjOrder.Charges05Desc__IM_Charges05Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 28, ObjOrder.Charges05Perc__IM_Charges05Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 28].Value = this.ObjOrder.Charges05Amt__IM_Charges05Amt.ToString();
            dataGridView1[35, this.dataGridView1.Rows.Count - 27].Value = this.ObjOrder.TotalAmt02__IM_TotalAmt02.ToString();
            // The tax rows use the same column layout as the charge rows, so the row offsets are
            // the only thing that tells a tax row from a charge row.
            dataGridView1[3, this.dataGridView1.Rows.Count - 26].Value = this.ObjOrder.Tax01Desc__IM_Tax01Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 26, ObjOrder.Tax01Perc__IM_Tax01Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 26].Value = this.ObjOrder.Tax01Amt__IM_Tax01Amt.ToString();
            dataGridView1[3, this.dataGridView1.Rows.Count - 25].Value = this.ObjOrder.Tax02Desc__IM_Tax02Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 25, ObjOrder.Tax02Perc__IM_Tax02Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 25].Value = this.ObjOrder.Tax02Amt__IM_Tax02Amt.ToString();
            dataGridView1[3, this.dataGridView1.Rows.Count - 24].Value = this.ObjOrder.Tax03Des__IM_Tax03Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 24, ObjOrder.Tax03Perc__IM_Tax03Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 24].Value = this.ObjOrder.Tax03Amt__IM_Tax03Amt.ToString();
            dataGridView1[3, this.dataGridView1.Rows.Count - 23].Value = this.ObjOrder.Tax04Desc__IM_Tax04Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 23, ObjOrder.Tax04Perc__IM_Tax04Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 23].Value = this.ObjOrder.Tax04Amt__IM_Tax04Amt.ToString();
            dataGridView1[3, this.dataGridView1.Rows.Count - 22].Value = this.ObjOrder.Tax05Desc__IM_Tax05Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 22, ObjOrder.Tax05Perc__IM_Tax05Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 22].Value = this.ObjOrder.Tax05Amt__IM_Tax05Amt.ToString();
            dataGridView1[35, this.dataGridView1.Rows.Count - 21].Value = this.ObjOrder.TotalAmt03__IM_TotalAmt03.ToString();
            dataGridView1[3, this.dataGridView1.Rows.Count - 20].Value = this.ObjOrder.Charges06Desc__IM_Charges06Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 20, ObjOrder.Charges06Perc__IM_Charges06Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 20].Value = this.ObjOrder.Charges06Amt__IM_Charges06Amt.ToString();
            dataGridView1[3, this.dataGridView1.Rows.Count - 19].Value = this.ObjOrder.Charges07Desc__IM_Charges07Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 19, ObjOrder.Charges07Perc__IM_Charges07Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 19].Value = this.ObjOrder.Charges07Amt__IM_Charges07Amt.ToString();
            dataGridView1[3, this.dataGridView1.Rows.Count - 18].Value = this.ObjOrder.Charges08Desc__IM_Charges08Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 18, ObjOrder.Charges08Perc__IM_Charges08Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 18].Value = this.ObjOrder.Charges08Amt__IM_Charges08Amt.ToString();
            dataGridView1[3, this.dataGridView1.Rows.Count - 17].Value = this.ObjOrder.Charges09Desc__IM_Charges09Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 17, ObjOrder.Charges09Perc__IM_Charges09Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 17].Value = this.ObjOrder.Charges09Amt__IM_Charges09Amt.ToString();
            dataGridView1[3, this.dataGridView1.Rows.Count - 16].Value = this.ObjOrder.Charges10Desc__IM_Charges10Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 16, ObjOrder.Charges10Perc__IM_Charges10Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 16].Value = this.ObjOrder.Charges10Amt__IM_Charges10Amt.ToString();
            dataGridView1[35, this.dataGridView1.Rows.Count - 15].Value = this.ObjOrder.TotalAmt04__IM_TotalAmt04.ToString();
            // This row and the next four read the lower-case tax06Desc to tax10Desc description
            // properties, while their percentage and amount properties use the Tax prefix.
            dataGridView1[3, this.dataGridView1.Rows.Count - 14].Value = this.ObjOrder.tax06Desc__IM_Tax06Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 14, ObjOrder.Tax06Perc__IM_Tax06Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 14].Value = this.ObjOrder.Tax06Amt__IM_Tax06Amt.ToString();
            dataGridView1[3, this.dataGridView1.Rows.Count - 13].Value = this.ObjOrder.tax07Desc__IM_Tax07Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 13, ObjOrder.Tax07Perc__IM_Tax07Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 13].Value = this.ObjOrder.Tax07Amt__IM_Tax07Amt.ToString();
            dataGridView1[3, this.dataGridView1.Rows.Count - 12].Value = this.ObjOrder.tax08Desc__IM_Tax08Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 12, ObjOrder.Tax08Perc__IM_Tax08Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 12].Value = this.ObjOrder.Tax08Amt__IM_Tax08Amt.ToString();
            dataGridView1[3, this.dataGridView1.Rows.Count - 11].Value = this.ObjOrder.tax09Desc__IM_Tax09Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 11, ObjOrder.Tax09Perc__IM_Tax09Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 11].Value = this.ObjOrder.Tax09Amt__IM_Tax09Amt.ToString();
            dataGridView1[3, this.dataGridView1.Rows.Count - 10].Value = this.ObjOrder.tax10Desc__IM_Tax10Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 10, ObjOrder.Tax10Perc__IM_Tax10Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 10].Value = this.ObjOrder.Tax10Amt__IM_Tax10Amt.ToString();
            dataGridView1[35, this.dataGridView1.Rows.Count - 9].Value = this.ObjOrder.TotalAmt05__IM_TotalAmt05.ToString();
            dataGridView1[3, this.dataGridView1.Rows.Count - 8].Value = this.ObjOrder.Charges11Desc__IM_Charges11Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 8, ObjOrder.Charges11Perc__IM_Charges11Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 8].Value = this.ObjOrder.Charges11Amt__IM_Charges11Amt.ToString();
            dataGridView1[3, this.dataGridView1.Rows.Count - 7].Value = this.ObjOrder.Charges12Desc__IM_Charges12Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 7, ObjOrder.Charges12Perc__IM_Charges12Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 7].Value = this.ObjOrder.Charges12Amt__IM_Charges12Amt.ToString();
            dataGridView1[3, this.dataGridView1.Rows.Count - 6].Value = this.ObjOrder.Charges13Desc__IM_Charges13Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 6, ObjOrder.Charges13Perc__IM_Charges13Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 6].Value = this.ObjOrder.Charges13Amt__IM_Charges13Amt.ToString();
            dataGridView1[3, this.dataGridView1.Rows.Count - 5].Value = this.ObjOrder.Charges14Desc__IM_Charges14Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 5, ObjOrder.Charges14Perc__IM_Charges14Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 5].Value = this.ObjOrder.Charges14Amt__IM_Charges14Amt.ToString();
            dataGridView1[3, this.dataGridView1.Rows.Count - 4].Value = this.ObjOrder.Charges15Desc__IM_Charges15Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 4, ObjOrder.Charges15Perc__IM_Charges15Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 4].Value = this.ObjOrder.Charges15Amt__IM_Charges15Amt.ToString();
            dataGridView1[35, this.dataGridView1.Rows.Count - 3].Value = this.ObjOrder.TotalAmt06__IM_TotalAmt06.ToString();
            // The last two rows are the round-off and the final bill amount. CellValueChanged
            // later reads column 35 of the very last row into txtTotal, so this row must stay
            // last.
            dataGridView1[35, this.dataGridView1.Rows.Count - 2].Value = this.ObjOrder.RoundOff__IM_RndOff.ToString();
            dataGridView1[35, this.dataGridView1.Rows.Count - 1].Value = this.ObjOrder.BillAmt__IM_BillAmt.ToString();
        }
        #endregion
             
        #region " Dataview"

        private void gbMain_Enter(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Recalculates only while blnGridChanged is true. Writing cell values during a
        /// recalculation raises this event again, so the flag is what decides whether edits start a
        /// new calculation.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    // After the calculation, the last row (the bill-amount footer row) supplies
                    // the header totals: column 28 goes to txtP and column 35 goes to txtTotal.
                    AmiGridView.InvoiceGridCalculate(ref this.dataGridView1, "F");
                    long iRowCount = dataGridView1.Rows.Count;
                    // A null cell value here throws on ToString, and the catch below reports the
                    // error in a message box and writes it to the exception log.
                    txtP.Text = this.dataGridView1[28, (int)iRowCount - 1].Value.ToString();
                    txtTotal.Text = this.dataGridView1[35, (int)iRowCount - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            
        }

        /// <summary>
        /// Decides whether the grid may remove the row the user is deleting. Any cancel path sets
        /// e.Cancel and also forces the row visible again, and returns before the End log line, so
        /// that line is written only on the item-row path.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // While Flag is "E", no row can be deleted at all, whatever type of row it is.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                long iRowCount = dataGridView1.Rows.Count;                
                string strFlag = "";
                int iRowIndex = e.Row.Index;
                
                // Column 10 marks the row type. Only rows marked "I" can be deleted, so footer
                // rows such as charges, taxes and totals are protected by the else branch below.
                if (this.dataGridView1[10, iRowIndex].Value.ToString() == "I")
                {
                    strFlag = "T";
                }
                if (strFlag == "T")
                {
                    // This logs the formatted value of the grid's current cell, which is not
                    // necessarily a cell of e.Row.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + this.dataGridView1.CurrentCell.FormattedValue.ToString());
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Delete_IteFrom_INvoiceNew_GridView1()
        {

        }

        /// <summary>
        /// Asks for confirmation while the delete is still pending. On Yes, the grid is
        /// recalculated before the row has actually been removed, so the totals still include it;
        /// UserDeletedRow recalculates again once the row is gone. On No, the deletion is cancelled
        /// and the row stays visible.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                switch (MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        if (blnGridChanged)
                        {
                            AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                        }
                        break;
                    case DialogResult.No:
                        // Setting Cancel on the shared event args is what stops the grid's
                        // deletion; the calling handler does not check the result again.
                        e.Cancel = true;

                        if (e.Cancel)
                        {
                            e.Row.Visible = true;
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes each item row's grid index into column 0. The number comes from i itself, not
        /// from a running count, so an item row at grid index 4 gets 4 no matter how many item rows
        /// come before it. Rows not marked "I" keep their value.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long iRowCount = dataGridView1.Rows.Count;
                for (int i = 0; i < iRowCount ; i++)
                {
                    // Every row is read, so a null column-10 value throws here, and the catch
                    // below reports it.
                    if (this.dataGridView1[10, i].Value.ToString() == "I")
                    {
                                this.dataGridView1[0, i].Value = i;                       
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs after the grid has removed the row. The sequence numbers are rebuilt first, and
        /// then the totals are recalculated without the deleted row, if blnGridChanged allows it.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                Fill_SequenceNo();
                if (blnGridChanged == true)
                {
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        /// <summary>
        /// Activated fires every time the form regains focus, so the grid columns, controls,
        /// combos and the print preview setting are set up on the first activation only.
        /// </summary>
        private void frmSalesReturnBELSAREXNew_Activated(object sender, EventArgs e)
        {
            try
            {
                // The Start line is logged on every activation, before the once-only guard, while
                // the End line is logged only on the first activation.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (blnActivatedOnce) return;
                blnActivatedOnce = true;
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = btnCancel;
                this.alstCustomer.Focus();
                // The columns are added before Clear_Controls and the grid-textbox clearing, which
                // then act on the grid that was just built.
                AddColumns();
                Clear_Controls();
                Fill_CmbTaxType();
                Fill_ComboItemGrp();
                Clear_GridTextBoxes();
                Fill_PrintPreview_CheckBox();                
                // Read from the SalesInvoiceNew section of the company INI file, defaulting to "F"
                // when the key is missing. It only takes effect when SaveFlag is not "New".
                string strcustoflag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
                
                if (SaveFlag == "New")
                {
                    this.alstCustomer.Focus();
                }
                else
                {
                    // For an existing record, a "T" setting locks the customer list so that it
                    // cannot be changed. Either way, focus moves to txtLrNo.
                    if (strcustoflag == "T")
                    {
                        this.alstCustomer.Enabled = false;
                        this.txtLrNo.Focus();
                    }
                    else
                    {
                        this.alstCustomer.Enabled = true;
                        this.txtLrNo.Focus();
                    }
                }
                // txtTotal and txtP are made editable and styled in bold maroon Calibri 10 after
                // the shared theme has been applied, so these settings override the theme for the
                // two boxes.
                this.txtTotal.Enabled = true;
                this.txtTotal.ReadOnly = false;

                this.txtTotal.ForeColor = Color.Maroon;
                this.txtP.Enabled = true;
                this.txtP.ReadOnly = false;
                this.txtP.ForeColor = Color.Maroon;
                this.txtP.Font = new Font("Calibri", 10, FontStyle.Bold);
                this.txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);
                this.txtTotal.TextAlign = HorizontalAlignment.Right;

                #region "PrintPreivew Flag"

                // The PrintPriview INI key defaults to "T". Because it is read after
                // Fill_PrintPreview_CheckBox, this value decides the final checked state of the
                // box.
                string strPrintFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPriview", "T");
                if (strPrintFlag == "T")
                {
                    this.chkPrintPreview.Checked = true;
                }
                else
                {
                    this.chkPrintPreview.Checked = false;
                }
                #endregion

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Moves keyboard focus to the item list control, with any error reported and logged in the
        /// same way as the other handlers.
        /// </summary>
        public void Focus_Function()
        {
            try {
                this.alstItem.Focus();
            } catch (Exception ex) {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        /// <summary>
        /// Passes every keystroke in txtPcs to KeyPressValidation, along with the box itself by
        /// reference. Whether a key is accepted is decided there.
        /// </summary>
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try {
                KeyPressValidation(ref this.txtPcs, e);
            }
            catch (Exception ex) {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Uses the same KeyPressValidation for the rate box, so pieces and rate follow the same
        /// key rules.
        /// </summary>
        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try {
                KeyPressValidation(ref this.txtRate, e);
            }
            catch (Exception ex) {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            } 
            
            
        }

        #endregion

        #region "Controls"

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
        /// Fills a modal picker with keyword group 12. Each keyword's value and group number become
        /// an AmisysItem. The picker is placed 20 pixels to the right of txtTransport at a size of
        /// 320 by 350, and the Text of the chosen item is then copied into txtTransport.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem objItem;

                ABM_6.MDI.frmList frm = new MDI.frmList();
                frm.strKeyCode = "Transport";
                frm.Text = "Transport";
                frm.intKeyNo = 12;

                List<ABM6_Item.Keyword> deliverList = new List<ABM6_Item.Keyword>();
                // The list built on the line above is replaced right away by the one FillList
                // returns.
                deliverList = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> deliveryitem = new List<AmisysItem>();

                for (int i = 0; i < deliverList.Count; i++)
                {
                    deliveryitem.Add(new AmisysItem(deliverList[i].KeyValue__Z_KeyValue, deliverList[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = deliveryitem;

                frm.X_Axis = this.txtTransport.Location.X + 20;
                frm.Y_Axis = this.txtTransport.Location.Y;
                frm.W_Width = 320;
                frm.H_Height = 350;
                frm.ShowDialog();
                // SelItem is read after the dialog closes. If it is null, the dereference below
                // throws and the catch block reports the error, and txtTransport keeps its old
                // text.
                objItem = frm.SelItem;
                this.txtTransport.Text = objItem.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Works the same way as the Transport button, but with keyword group 11 and txtDeliveryAt.
        /// This handler does not set the picker's Text caption.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem objItem;
                ABM_6.MDI.frmList frm = new MDI.frmList();
                frm.strKeyCode = "DeliveryAt";
                frm.intKeyNo = 11;

                List<ABM6_Item.Keyword> deliverList = new List<ABM6_Item.Keyword>();
                deliverList = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> deliveryitem = new List<AmisysItem>();

                for (int i = 0; i < deliverList.Count; i++)
                {
                    deliveryitem.Add(new AmisysItem(deliverList[i].KeyValue__Z_KeyValue, deliverList[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = deliveryitem;

                frm.X_Axis = this.txtDeliveryAt.Location.X + 20;
                frm.Y_Axis = this.txtDeliveryAt.Location.Y;
                frm.W_Width = 320;
                frm.H_Height = 350;
                frm.ShowDialog();
                objItem = frm.SelItem;
                this.txtDeliveryAt.Text = objItem.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Builds the next invoice number from the selected sales type. Text2 of the selected
        /// cmbSales item becomes the prefix, GetInvNoTypeWise returns the number for that prefix,
        /// and GetInvoiceNumber turns it into the displayed invoice number, which is also copied
        /// into the bale number. There is no catch here: a null selection or a non-numeric number
        /// throws to the caller.
        /// </summary>
        public void Get_InvNo()
        {
            string invtype = ((AmisysItem)this.cmbSales.SelectedItem).Text2.ToString();

            // txtPrefix has to be set before the next line reads it, because strPrefix is taken
            // from the text box rather than from invtype.
            this.txtPrefix.Text = invtype;
            var strPrefix = this.txtPrefix.Text;
            this.txtInvNo.Text = Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(strPrefix));

            // Convert.ToInt32 throws FormatException if the number is not a whole number, and
            // OverflowException if it does not fit in an int.
            int inv = Convert.ToInt32(txtInvNo.Text.ToString());
            this.txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(inv);
            txtBaleNo.Text = txtInvoiceNo.Text.ToString();
        }

        #endregion

        #region "Text box"
       
        /// <summary>
        /// Each Enter handler in this region selects the whole contents of its box, so that typing
        /// replaces the old value instead of being added to it.
        /// </summary>
        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                this.txtPcs.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Selecting the whole rate on entry lets the user overwrite the previous rate with a
        /// single entry.
        /// </summary>
        private void txtRate_Enter(object sender, EventArgs e)
        {
            try
            {
                this.txtRate.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Works like the other Enter handlers, for the per-item remarks box.
        /// </summary>
        private void txtItemRemarks_Enter(object sender, EventArgs e)
        {
            try
            {
                this.txtItemRemarks.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Selects the whole challan number when the box gains focus.
        /// </summary>
        private void txtChallanNo_Enter(object sender, EventArgs e)
        {
            try
            {
                this.txtChallanNo.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// txtLrNo is where Activated puts focus when an existing record is opened, so its contents
        /// are already fully selected when the user starts typing.
        /// </summary>
        private void txtLrNo_Enter(object sender, EventArgs e)
        {
            try
            {
                this.txtLrNo.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Selects the whole bale count on entry, so that a new count replaces the old one.
        /// </summary>
        private void txtNoOfBales_Enter(object sender, EventArgs e)
        {
            try
            {
                this.txtNoOfBales.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #endregion

        private void btnAdd_Leave(object sender, EventArgs e)
        {

        }
    }
}
