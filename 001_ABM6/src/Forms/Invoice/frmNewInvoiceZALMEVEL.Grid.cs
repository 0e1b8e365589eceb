/*
 * Keeps the invoice grid and its text boxes in step, handles the form's first-time setup, and
 * opens the pick lists for transport and delivery place. FillSetChargesAndTotalNew copies the
 * order's subtotals, charges, taxes, round-off and bill amount into a fixed block of rows at the
 * bottom of dataGridView1. The grid handlers call Weldano.AmiGridView.InvoiceGridCalculate when
 * blnGridChanged is true, then read the last row back into txtP and txtTotal. Deletion is limited
 * to rows whose column 10 holds "I", needs a Yes on a confirmation, and is refused while Flag is
 * "E"; after a row is removed, Fill_SequenceNo renumbers the remaining rows. Nearly every handler
 * catches exceptions, shows the built message in a MessageBox and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;
using System.Drawing.Printing;
using CrystalDecisions.Shared;

using CrystalDecisions.CrystalReports.Engine;
using ABM6_Utilites;
using System.Net.Mail;
using Weldano;
using ABM6_Challan;
using static System.Diagnostics.Process;
using System.Xml.Serialization;
using System.Web.Script.Serialization;
using ABM6_Item;


namespace ABM_6.Forms.Invoice
{
    public partial class frmNewInvoiceZALMEVEL : Form
    {
       
        #region Local_Function
        /// <summary>
        /// Fills the last 33 rows of dataGridView1 from ObjOrder, counted back from the end: six
        /// subtotal rows at Count-33, -27, -21, -15, -9 and -3, each followed by five charge or tax
        /// rows, then round-off at Count-2 and bill amount at Count-1. Descriptions go to column 3
        /// and amounts to column 35, and ReversSetChargesPerc gets each row's index and percentage
        /// between those two writes. With 40 rows the block runs from row 7 to row 39. With fewer
        /// than 33 rows the first index is negative and the grid indexer throws, because this
        /// method has no try/catch of its own.
        /// </summary>
        private void FillSetChargesAndTotalNew()
        {
            
            // The first subtotal sits in the block's top row, above Charges01 to Charges05 at
            // Count-32 to Count-28.
            dataGridView1[35, (this.dataGridView1.Rows.Count - 33)].Value = ObjOrder.TotalAmt01__IM_TotalAmt01.ToString();
            dataGridView1[3, (this.dataGridView1.Rows.Count - 32)].Value = ObjOrder.Charges01Desc__IM_Charges01Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 32, ObjOrder.Charges01Perc__IM_Charges01Perc);
            dataGridView1[35, (this.dataGridView1.Rows.Count - 32)].Value = ObjOrder.Charges01Amt__IM_Charges01Amt.ToString();
            dataGridView1[3, (this.dataGridView1.Rows.Count - 31)].Value = ObjOrder.Charges02Desc__IM_Charges02Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 31, ObjOrder.Charges02Perc__IM_Charges02Perc);
            dataGridView1[35, (this.dataGridView1.Rows.Count - 31)].Value = ObjOrder.Charges02Amt__IM_Charges02Amt.ToString();
            dataGridView1[3, (this.dataGridView1.Rows.Count - 30)].Value = ObjOrder.Charges03Desc__IM_Charges03Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 30, ObjOrder.Charges03Perc__IM_Charges03Perc);
            dataGridView1[35, (this.dataGridView1.Rows.Count - 30)].Value = ObjOrder.Charges03Amt__IM_Charges03Amt.ToString();
            dataGridView1[3, (this.dataGridView1.Rows.Count - 29)].Value = ObjOrder.Charges04Desc__IM_Charges04Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 29, ObjOrder.Charges04Perc__IM_Charges04Perc);
            dataGridView1[35, (this.dataGridView1.Rows.Count - 29)].Value = ObjOrder.Charges04Amt__IM_Charges04Amt.ToString();
            dataGridView1[3, (this.dataGridView1.Rows.Count - 28)].Value = ObjOrder.Charges05Desc__IM_Charges05Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 28, ObjOrder.Charges05Perc__IM_Charges05Perc);
            dataGridView1[35, (this.dataGridView1.Rows.Count - 28)].Value = ObjOrder.Charges05Amt__IM_Charges05Amt.ToString();

            // Second subtotal, then Tax01 to Tax05 at Count-26 to Count-22. The Tax03 description
            // comes from the property spelled Tax03Des__IM_Tax03Desc.
            dataGridView1[35, (this.dataGridView1.Rows.Count - 27)].Value = ObjOrder.TotalAmt02__IM_TotalAmt02.ToString();
            dataGridView1[3, (this.dataGridView1.Rows.Count - 26)].Value = ObjOrder.Tax01Desc__IM_Tax01Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 26, ObjOrder.Tax01Perc__IM_Tax01Perc);
            dataGridView1[35, (this.dataGridView1.Rows.Count - 26)].Value = ObjOrder.Tax01Amt__IM_Tax01Amt.ToString();
            dataGridView1[3, (this.dataGridView1.Rows.Count - 25)].Value = ObjOrder.Tax02Desc__IM_Tax02Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 25, ObjOrder.Tax02Perc__IM_Tax02Perc);
            dataGridView1[35, (this.dataGridView1.Rows.Count - 25)].Value = ObjOrder.Tax02Amt__IM_Tax02Amt.ToString();
            dataGridView1[3, (this.dataGridView1.Rows.Count - 24)].Value = ObjOrder.Tax03Des__IM_Tax03Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 24, ObjOrder.Tax03Perc__IM_Tax03Perc);
            dataGridView1[35, (this.dataGridView1.Rows.Count - 24)].Value = ObjOrder.Tax03Amt__IM_Tax03Amt.ToString();
            dataGridView1[3, (this.dataGridView1.Rows.Count - 23)].Value = ObjOrder.Tax04Desc__IM_Tax04Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 23, ObjOrder.Tax04Perc__IM_Tax04Perc);
            dataGridView1[35, (this.dataGridView1.Rows.Count - 23)].Value = ObjOrder.Tax04Amt__IM_Tax04Amt.ToString();
            dataGridView1[3, (this.dataGridView1.Rows.Count - 22)].Value = ObjOrder.Tax05Desc__IM_Tax05Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 22, ObjOrder.Tax05Perc__IM_Tax05Perc);
            dataGridView1[35, (this.dataGridView1.Rows.Count - 22)].Value = ObjOrder.Tax05Amt__IM_Tax05Amt.ToString();

            // Third subtotal, then Charges06 to Charges10 at Count-20 to Count-16.
            dataGridView1[35, (this.dataGridView1.Rows.Count - 21)].Value = ObjOrder.TotalAmt03__IM_TotalAmt03.ToString();
            dataGridView1[3, (this.dataGridView1.Rows.Count - 20)].Value = ObjOrder.Charges06Desc__IM_Charges06Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 20, ObjOrder.Charges06Perc__IM_Charges06Perc);
            dataGridView1[35, (this.dataGridView1.Rows.Count - 20)].Value = ObjOrder.Charges06Amt__IM_Charges06Amt.ToString();
            dataGridView1[3, (this.dataGridView1.Rows.Count - 19)].Value = ObjOrder.Charges07Desc__IM_Charges07Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 19, ObjOrder.Charges07Perc__IM_Charges07Perc);
            dataGridView1[35, (this.dataGridView1.Rows.Count - 19)].Value = ObjOrder.Charges07Amt__IM_Charges07Amt.ToString();
            dataGridView1[3, (this.dataGridView1.Rows.Count - 18)].Value = ObjOrder.Charges08Desc__IM_Charges08Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 18, ObjOrder.Charges08Perc__IM_Charges08Perc);
            dataGridView1[35, (this.dataGridView1.Rows.Count - 18)].Value = ObjOrder.Charges08Amt__IM_Charges08Amt.ToString();
            dataGridView1[3, (this.dataGridView1.Rows.Count - 17)].Value = ObjOrder.Charges09Desc__IM_Charges09Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 17, ObjOrder.Charges09Perc__IM_Charges09Perc);
            dataGridView1[35, (this.dataGridView1.Rows.Count - 17)].Value = ObjOrder.Charges09Amt__IM_Charges09Amt.ToString();
            dataGridView1[3, (this.dataGridView1.Rows.Count - 16)].Value = ObjOrder.Charges10Desc__IM_Charges10Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 16, ObjOrder.Charges10Perc__IM_Charges10Perc);
            dataGridView1[35, (this.dataGridView1.Rows.Count - 16)].Value = ObjOrder.Charges10Amt__IM_Charges10Amt.ToString();

            // Fourth subtotal, then Tax06 to Tax10 at Count-14 to Count-10. Their descriptions
            // come from the lower-case tax06Desc to tax10Desc properties, while the percentages
            // and amounts use Tax06 to Tax10.
            dataGridView1[35, (this.dataGridView1.Rows.Count - 15)].Value = ObjOrder.TotalAmt04__IM_TotalAmt04.ToString();
            dataGridView1[3, (this.dataGridView1.Rows.Count - 14)].Value = ObjOrder.tax06Desc__IM_Tax06Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 14, ObjOrder.Tax06Perc__IM_Tax06Perc);
            dataGridView1[35, (this.dataGridView1.Rows.Count - 14)].Value = ObjOrder.Tax06Amt__IM_Tax06Amt.ToString();
            dataGridView1[3, (this.dataGridView1.Rows.Count - 13)].Value = ObjOrder.tax07Desc__IM_Tax07Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 13, ObjOrder.Tax07Perc__IM_Tax07Perc);
            dataGridView1[35, (this.dataGridView1.Rows.Count - 13)].Value = ObjOrder.Tax07Amt__IM_Tax07Amt.ToString();
            dataGridView1[3, (this.dataGridView1.Rows.Count - 12)].Value = ObjOrder.tax08Desc__IM_Tax08Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 12, ObjOrder.Tax08Perc__IM_Tax08Perc);
            dataGridView1[35, (this.dataGridView1.Rows.Count - 12)].Value = ObjOrder.Tax08Amt__IM_Tax08Amt.ToString();
            dataGridView1[3, (this.dataGridView1.Rows.Count - 11)].Value = ObjOrder.tax09Desc__IM_Tax09Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 11, ObjOrder.Tax09Perc__IM_Tax09Perc);
            dataGridView1[35, (this.dataGridView1.Rows.Count - 11)].Value = ObjOrder.Tax09Amt__IM_Tax09Amt.ToString();
            dataGridView1[3, (this.dataGridView1.Rows.Count - 10)].Value = ObjOrder.tax10Desc__IM_Tax10Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 10, ObjOrder.Tax10Perc__IM_Tax10Perc);
            dataGridView1[35, (this.dataGridView1.Rows.Count - 10)].Value = ObjOrder.Tax10Amt__IM_Tax10Amt.ToString();

            // Fifth subtotal, then Charges11 to Charges15 at Count-8 to Count-4.
            dataGridView1[35, (this.dataGridView1.Rows.Count - 9)].Value = ObjOrder.TotalAmt05__IM_TotalAmt05.ToString();
            dataGridView1[3, (this.dataGridView1.Rows.Count - 8)].Value = ObjOrder.Charges11Desc__IM_Charges11Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 8, ObjOrder.Charges11Perc__IM_Charges11Perc);
            dataGridView1[35, (this.dataGridView1.Rows.Count - 8)].Value = ObjOrder.Charges11Amt__IM_Charges11Amt.ToString();
            dataGridView1[3, (this.dataGridView1.Rows.Count - 7)].Value = ObjOrder.Charges12Desc__IM_Charges12Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 7, ObjOrder.Charges12Perc__IM_Charges12Perc);
            dataGridView1[35, (this.dataGridView1.Rows.Count - 7)].Value = ObjOrder.Charges12Amt__IM_Charges12Amt.ToString();
            dataGridView1[3, (this.dataGridView1.Rows.Count - 6)].Value = ObjOrder.Charges13Desc__IM_Charges13Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 6, ObjOrder.Charges13Perc__IM_Charges13Perc);

            dataGridView1[35, (this.dataGridView1.Rows.Count - 6)].Value = ObjOrder.Charges13Amt__IM_Charges13Amt.ToString();
            dataGridView1[3, (this.dataGridView1.Rows.Count - 5)].Value = ObjOrder.Charges14Desc__IM_Charges14Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 5, ObjOrder.Charges14Perc__IM_Charges14Perc);
            dataGridView1[35, (this.dataGridView1.Rows.Count - 5)].Value = ObjOrder.Charges14Amt__IM_Charges14Amt.ToString();
            dataGridView1[3, (this.dataGridView1.Rows.Count - 4)].Value = ObjOrder.Charges15Desc__IM_Charges15Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 4, ObjOrder.Charges15Perc__IM_Charges15Perc);
            dataGridView1[35, (this.dataGridView1.Rows.Count - 4)].Value = ObjOrder.Charges15Amt__IM_Charges15Amt.ToString();
            // The last three rows hold only an amount in column 35 and no description or
            // percentage.
            dataGridView1[35, (this.dataGridView1.Rows.Count - 3)].Value = ObjOrder.TotalAmt06__IM_TotalAmt06.ToString();
            dataGridView1[35, (this.dataGridView1.Rows.Count - 2)].Value = ObjOrder.RoundOff__IM_RndOff.ToString();
            dataGridView1[35, (this.dataGridView1.Rows.Count - 1)].Value = ObjOrder.BillAmt__IM_BillAmt.ToString();
           
            
           
          
        }

         #endregion

        #region Events.

        #endregion

        #region Group Box Events.
        private void gbMain_Enter(object sender, EventArgs e)
        {
        }
        #endregion


        #region DataGridView Events.
        /// <summary>
        /// Runs for every cell edit, including edits made by code, but only recalculates when
        /// blnGridChanged is true. This lets code fill the grid with the flag false without a
        /// recalculation after each cell.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged == true) 
                {
                    // The "F" argument is passed the same way in Delete_RowFrom_ItemGridView, so
                    // both paths call the calculation the same way.
                    Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1,"F");
                    
                    // The values shown in txtP and txtTotal come from columns 28 and 35 of the
                    // last row, read after the calculation. If either cell is null, ToString
                    // throws, the catch shows the message, and the text boxes keep their old
                    // values.
                    int r = dataGridView1.Rows.Count ;
                    txtP.Text = dataGridView1[28, r - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, r - 1].Value.ToString();
                    
                }
            }
            catch (Exception ex)
            {
                // The message has the form "Err ~ <form name> ~  <method>()  :   <message> Source
                // : <source>". The same pattern is repeated in every catch below.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Called before the grid removes a row, so the row is still present while this runs. Any
        /// return that sets e.Cancel and makes the row visible again leaves the row in place. Those
        /// early returns also skip the closing "End." log line.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // In edit mode ("E") every deletion is refused with a warning, whatever kind of
                // row it is.
                if (Flag == "E")
                {
                    System.Windows.Forms.MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    e.Cancel = true; e.Row.Visible = true; return;
                }
                long rowcount = 0;
                string strGridTag = "";

                rowcount = dataGridView1.Rows.Count;
                
                // The row checked is the row being deleted, e.Row.
                int rowindex = e.Row.Index;

                // Only a row whose column 10 is "I" may go on to the confirmation. Every other
                // row, such as the footer rows filled by FillSetChargesAndTotalNew, is refused
                // silently. A null in column 10 throws here and is reported by the catch.
                if (dataGridView1[10, rowindex].Value.ToString() == "I")
                {
                    strGridTag = "T";
                }
                
                if (strGridTag == "T")
                {
                    // This logs the current cell's formatted value, which is not necessarily a
                    // cell of the row being deleted.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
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
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Delete_IteFrom_INvoiceNew_GridView1()
        {
            
        }

        /// <summary>
        /// Asks for confirmation and decides the deletion through e. On Yes, e.Cancel is left
        /// false, so the grid goes on to remove the row. On No, the row is kept and made visible.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {

                switch (MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case System.Windows.Forms.DialogResult.Yes:
                        // This recalculation runs while the row being deleted is still in the
                        // grid, because the handler is reached from UserDeletingRow.
                        if (blnGridChanged == true) { Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1,"F"); }
                        
                        break;

                    case System.Windows.Forms.DialogResult.No:
                        // Once e.Cancel is set true the condition below always holds, so a refused
                        // row is always made visible again.
                        e.Cancel = true;
                        if (e.Cancel == true) { e.Row.Visible = true; }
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
        /// <summary>
        /// Writes each qualifying row's own 0-based grid index into column 0, so the numbers follow
        /// grid position and need not be consecutive. For example, if rows 0, 1 and 3 hold "I" and
        /// row 2 does not, they get 0, 1 and 3. If a column 10 cell is null, ToString throws and
        /// the rows after it are not numbered.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long rowcount = 0; 
                rowcount = this.dataGridView1.Rows.Count;

                for (int i = 0; i < rowcount; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = i;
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
        /// <summary>
        /// Runs after the grid has actually removed the row, so the renumbering sees the remaining
        /// rows only.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                Fill_SequenceNo();
                // The DataGridViewRowEventArgs is passed on as a plain EventArgs to the
                // current-cell handler, so that handler runs as if the current cell had changed.
                dataGridView1_CurrentCellChanged(sender, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Form Events.
        /// <summary>
        /// Activated fires every time the form regains focus, so this flag keeps the one-time setup
        /// from running again and overwriting what the user has entered.
        /// </summary>
        private bool blnFirstActivationDone = false;
        /// <summary>
        /// This does its work on the first activation only. Then the columns are added, the
        /// controls cleared and a fresh sales invoice number fetched.
        /// </summary>
        private void frmNewInvoiceZALMEVEL_Activated(object sender, EventArgs e)
        {
            
            if (blnFirstActivationDone) { return; }
            // The flag is set before the try block, so a setup that throws partway is not
            // attempted again on the next activation.
            blnFirstActivationDone = true;
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                CancelButton = btnCancel;
                
                AddColumns();
                
                Clear_Controls();
                Fill_CmbTaxType();
                Fill_ComboItemGrp();
                Clear_GridTextBoxes();
                int result = 0;
                // The same number returned by GetSalesInvNo is written to both txtChallanNo and
                // txtInvNo.
                result = Program.ObjInvoiceDL.GetSalesInvNo();
                txtChallanNo.Text =result.ToString();
                txtInvNo.Text = result.ToString();
                fill_comboRateList();
                
                Fill_PrintPreview_CheckBox();
                // The "custmoreFlag" key in the [SalesInvoiceNew] section is read with "F" as its
                // default. It matters only when SaveFlag is not "New".
                string strCustomer = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni,  "SalesInvoiceNew", "custmoreFlag", "F");
                
                // For a new record, focus starts on the customer list. Otherwise focus starts on
                // txtLrNo, and the customer list is disabled only when the INI value is exactly
                // "T".
                if (SaveFlag == "New")
                {
                    alstcustomerNew.Focus();
                }
                else 
                {
                    if (strCustomer == "T")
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
                
                // txtTotal and txtP are made enabled and editable here and restyled the same way,
                // so their look is decided in this method and not in the designer.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = System.Drawing.Color.Maroon;
                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = System.Drawing.Color.Maroon;
                txtP.Font = new System.Drawing.Font("Calibri", 10f, System.Drawing.FontStyle.Bold);
                txtTotal.Font = new System.Drawing.Font("Calibri", 10f, System.Drawing.FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;
                // Read with "T" as its default, so print preview is checked unless the key holds
                // some other value. This runs after Fill_PrintPreview_CheckBox, so the state set
                // here is the one the checkbox is left with.
                string strPRinPrev = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPriview", "T");
                if (strPRinPrev == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else { chkPrintPreview.Checked = false; }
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

        /// <summary>
        /// Moves keyboard focus to alstItem. Any failure is reported through the usual catch.
        /// </summary>
        public void Focus_Function()
        {
            try
            {
                alstItem.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The text box is passed by reference together with the key event, so
                // KeyPressValidation decides what happens with the key for txtPcs.
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRate_KeyPress(object sender,KeyPressEventArgs e)
        {
            try
            {
                // txtRate uses the same KeyPressValidation routine as txtPcs.
                KeyPressValidation(ref txtRate, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
        /// Opens frmList as a modal pick list filled from keyword group 12 and puts the chosen
        /// entry's text into txtTransport. The key number set on the dialog and the group passed to
        /// FillList must match, because both are 12 here.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {

            try
            {
                AmisysItem menuvalue;
                MDI.frmList oSelList = new MDI.frmList();
                oSelList.strKeyCode = "Transport";
                oSelList.Text = "Transport";
                oSelList.intKeyNo = 12;
                List<Keyword> lstItems = new List<Keyword>();
                lstItems = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> liststrings = new List<AmisysItem>();
                // Each Keyword becomes an AmisysItem of its key value and group number, in the
                // order FillList returns them.
                for (int i = 0; i < lstItems.Count; i++)
                {
                    liststrings.Add(new AmisysItem(lstItems[i].KeyValue__Z_KeyValue, lstItems[i].GrpNo__Z_GrpNo));
                }
                oSelList.Myitems = liststrings;
                // The popup is placed 20 pixels right of txtTransport's left edge, at the same Y
                // position, with a size of 320 by 350.
                oSelList.X_Axis = txtTransport.Location.X + 20;
                oSelList.Y_Axis = txtTransport.Location.Y;
                oSelList.W_Width = 320;
                oSelList.H_Height = 350;

                oSelList.ShowDialog();
                // SelItem is read after ShowDialog returns and before the dialog is disposed. If
                // it is null, reading Text throws and the catch reports it.
                menuvalue = oSelList.SelItem;
                oSelList.Dispose();

                txtTransport.Text = menuvalue.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Works the same way as btnTransport_Click, but uses keyword group 11 and writes to
        /// txtDeliveryAt. It does not set the dialog's caption.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {

            try
            {
                AmisysItem menuvalue;
                MDI.frmList oSelList = new MDI.frmList();
                oSelList.strKeyCode = "DeliveryAt";
                oSelList.intKeyNo = 11;
                List<Keyword> lstItems = new List<Keyword>();
                lstItems = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> liststrings = new List<AmisysItem>();
                for (int i = 0; i < lstItems.Count; i++)
                {
                    liststrings.Add(new AmisysItem(lstItems[i].KeyValue__Z_KeyValue, lstItems[i].GrpNo__Z_GrpNo));
                }
                oSelList.Myitems = liststrings;
                oSelList.X_Axis = txtDeliveryAt.Location.X + 20;
                oSelList.Y_Axis = txtDeliveryAt.Location.Y;
                oSelList.W_Width = 320;
                oSelList.H_Height = 350;

                oSelList.ShowDialog();
                menuvalue = oSelList.SelItem;
                oSelList.Dispose();

                txtDeliveryAt.Text = menuvalue.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }




        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Builds the invoice number from the selected cmbSales entry. Its Text2 becomes the
        /// prefix, GetInvNoTypeWise returns the next number for that prefix, and GetInvoiceNumber
        /// formats it for txtInvoiceNo and txtBaleNo. There is no try/catch, so a null selection, a
        /// failed conversion or a data-layer error goes to the caller.
        /// </summary>
        public void Get_InvNo()
        {
            string result = ((Weldano.AmisysItem)cmbSales.SelectedItem).Text2.ToString();
            txtPrefix.Text = result;

            string Stryear = txtPrefix.Text;
            txtInvNo.Text = Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(Stryear));
            // The number is read back from txtInvNo with Convert.ToInt32, so the text written just
            // above must be a plain integer or a FormatException is thrown.
            int result2 = Convert.ToInt32(txtInvNo.Text.ToString());
            txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(result2);

            // The bale number is set to the same text as the formatted invoice number.
            txtBaleNo.Text = txtInvoiceNo.Text.ToString();

        }

        /// <summary>
        /// Selecting all text on entry means the first keystroke replaces the old quantity and does
        /// not add to it.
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

        /// <summary>
        /// Works the same way for txtRate, so a new rate can be typed straight over the old one.
        /// </summary>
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

        /// <summary>
        /// Works the same way for the item remarks box.
        /// </summary>
        private void txtItemRemarks_Enter(object sender, EventArgs e)
        {
            try
            {
                txtItemRemarks.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Works the same way for txtChallanNo, which the first activation fills from
        /// GetSalesInvNo.
        /// </summary>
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

        /// <summary>
        /// Works the same way for txtLrNo, which receives the first focus whenever SaveFlag is not
        /// "New".
        /// </summary>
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
    }







}
