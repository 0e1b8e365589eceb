/*
 * Keeps the invoice item grid's totals and the form's input controls in step.
 * FillSetChargesAndTotalNew copies the order's totals, charges, taxes, round-off and bill amount
 * into the last 33 grid rows, counted back from the end. Cell edits and row deletions rerun
 * AmiGridView.InvoiceGridCalculate whenever blnGridChanged is true, and cell edits then copy the
 * last row into txtP and txtTotal. A deletion runs in order through UserDeletingRow (Flag and
 * column-10 checks, then a confirmation), then UserDeletedRow (renumbering, then recalculation).
 * Activated does its one-time setup under blnFormActivated, and the Transport and DeliveryAt
 * buttons fill their text boxes from keyword lists shown in frmList.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using ABM6_Item;

namespace ABM_6.Forms.Invoice
{
    public partial class frmNewInvoiceBELSAREX1 : Form
    {
        /// <summary>
        /// False until the first Activated run, which sets it to true; nothing in this file sets it
        /// back.
        /// </summary>
        private bool blnFormActivated = false;

        /// <summary>
        /// Layout counted from the bottom row: Count-33 is total 1; Count-32..-28 are charges 1-5;
        /// -27 is total 2; -26..-22 are taxes 1-5; -21 is total 3; -20..-16 are charges 6-10; -15
        /// is total 4; -14..-10 are taxes 6-10; -9 is total 5; -8..-4 are charges 11-15; -3 is
        /// total 6; -2 is round-off; -1 is the bill amount. Descriptions go in column 3 and amounts
        /// in column 35. With 40 rows, charge 1 lands on row 8 and the bill amount on row 39. The
        /// grid must have at least 33 rows, or a negative row index throws.
        /// </summary>
        private void FillSetChargesAndTotalNew()
        {
            // Rows.Count is read again on every line, but no row is added or removed here, so the
            // offsets stay fixed. There is no try block, so a null ObjOrder property throws out to
            // the caller.
            dataGridView1[35, (dataGridView1.Rows.Count - 33)].Value = ObjOrder.TotalAmt01__IM_TotalAmt01.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count - 32)].Value = ObjOrder.Charges01Desc__IM_Charges01Desc.ToString();
            // The percentage is not written into a cell here. It goes to ReversSetChargesPerc
            // along with the row index.
            ReversSetChargesPerc((dataGridView1.Rows.Count - 32), ObjOrder.Charges01Perc__IM_Charges01Perc);
            // Setting a cell's Value raises CellValueChanged, so while blnGridChanged is true the
            // grid is recalculated after every write in this method.
            dataGridView1[35, (dataGridView1.Rows.Count - 32)].Value = ObjOrder.Charges01Amt__IM_Charges01Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count - 31)].Value = ObjOrder.Charges02Desc__IM_Charges02Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 31), ObjOrder.Charges02Perc__IM_Charges02Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 31)].Value = ObjOrder.Charges02Amt__IM_Charges02Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count - 30)].Value = ObjOrder.Charges03Desc__IM_Charges03Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 30), ObjOrder.Charges03Perc__IM_Charges03Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 30)].Value = ObjOrder.Charges03Amt__IM_Charges03Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count - 29)].Value = ObjOrder.Charges04Desc__IM_Charges04Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 29), ObjOrder.Charges04Perc__IM_Charges04Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 29)].Value = ObjOrder.Charges04Amt__IM_Charges04Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count - 28)].Value = ObjOrder.Charges05Desc__IM_Charges05Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 28), ObjOrder.Charges05Perc__IM_Charges05Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 28)].Value = ObjOrder.Charges05Amt__IM_Charges05Amt.ToString();
            // The total rows get only column 35. They have no description and no percentage.
            dataGridView1[35, (dataGridView1.Rows.Count - 27)].Value = ObjOrder.TotalAmt02__IM_TotalAmt02.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count - 26)].Value = ObjOrder.Tax01Desc__IM_Tax01Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 26), ObjOrder.Tax01Perc__IM_Tax01Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 26)].Value = ObjOrder.Tax01Amt__IM_Tax01Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count - 25)].Value = ObjOrder.Tax02Desc__IM_Tax02Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 25), ObjOrder.Tax02Perc__IM_Tax02Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 25)].Value = ObjOrder.Tax02Amt__IM_Tax02Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count - 24)].Value = ObjOrder.Tax03Des__IM_Tax03Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 24), ObjOrder.Tax03Perc__IM_Tax03Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 24)].Value = ObjOrder.Tax03Amt__IM_Tax03Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count - 23)].Value = ObjOrder.Tax04Desc__IM_Tax04Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 23), ObjOrder.Tax04Perc__IM_Tax04Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 23)].Value = ObjOrder.Tax04Amt__IM_Tax04Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count - 22)].Value = ObjOrder.Tax05Desc__IM_Tax05Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 22), ObjOrder.Tax05Perc__IM_Tax05Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 22)].Value = ObjOrder.Tax05Amt__IM_Tax05Amt.ToString();
            dataGridView1[35, (dataGridView1.Rows.Count - 21)].Value = ObjOrder.TotalAmt03__IM_TotalAmt03.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count - 20)].Value = ObjOrder.Charges06Desc__IM_Charges06Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 20), ObjOrder.Charges06Perc__IM_Charges06Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 20)].Value = ObjOrder.Charges06Amt__IM_Charges06Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count - 19)].Value = ObjOrder.Charges07Desc__IM_Charges07Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 19), ObjOrder.Charges07Perc__IM_Charges07Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 19)].Value = ObjOrder.Charges07Amt__IM_Charges07Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count - 18)].Value = ObjOrder.Charges08Desc__IM_Charges08Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 18), ObjOrder.Charges08Perc__IM_Charges08Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 18)].Value = ObjOrder.Charges08Amt__IM_Charges08Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count - 17)].Value = ObjOrder.Charges09Desc__IM_Charges09Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 17), ObjOrder.Charges09Perc__IM_Charges09Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 17)].Value = ObjOrder.Charges09Amt__IM_Charges09Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count - 16)].Value = ObjOrder.Charges10Desc__IM_Charges10Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 16), ObjOrder.Charges10Perc__IM_Charges10Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 16)].Value = ObjOrder.Charges10Amt__IM_Charges10Amt.ToString();
            dataGridView1[35, (dataGridView1.Rows.Count - 15)].Value = ObjOrder.TotalAmt04__IM_TotalAmt04.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count - 14)].Value = ObjOrder.tax06Desc__IM_Tax06Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 14), ObjOrder.Tax06Perc__IM_Tax06Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 14)].Value = ObjOrder.Tax06Amt__IM_Tax06Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count - 13)].Value = ObjOrder.tax07Desc__IM_Tax07Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 13), ObjOrder.Tax07Perc__IM_Tax07Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 13)].Value = ObjOrder.Tax07Amt__IM_Tax07Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count - 12)].Value = ObjOrder.tax08Desc__IM_Tax08Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 12), ObjOrder.Tax08Perc__IM_Tax08Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 12)].Value = ObjOrder.Tax08Amt__IM_Tax08Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count - 11)].Value = ObjOrder.tax09Desc__IM_Tax09Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 11), ObjOrder.Tax09Perc__IM_Tax09Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 11)].Value = ObjOrder.Tax09Amt__IM_Tax09Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count - 10)].Value = ObjOrder.tax10Desc__IM_Tax10Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 10), ObjOrder.Tax10Perc__IM_Tax10Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 10)].Value = ObjOrder.Tax10Amt__IM_Tax10Amt.ToString();
            dataGridView1[35, (dataGridView1.Rows.Count - 9)].Value = ObjOrder.TotalAmt05__IM_TotalAmt05.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count - 8)].Value = ObjOrder.Charges11Desc__IM_Charges11Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 8), ObjOrder.Charges11Perc__IM_Charges11Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 8)].Value = ObjOrder.Charges11Amt__IM_Charges11Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count - 7)].Value = ObjOrder.Charges12Desc__IM_Charges12Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 7), ObjOrder.Charges12Perc__IM_Charges12Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 7)].Value = ObjOrder.Charges12Amt__IM_Charges12Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count - 6)].Value = ObjOrder.Charges13Desc__IM_Charges13Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 6), ObjOrder.Charges13Perc__IM_Charges13Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 6)].Value = ObjOrder.Charges13Amt__IM_Charges13Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count - 5)].Value = ObjOrder.Charges14Desc__IM_Charges14Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 5), ObjOrder.Charges14Perc__IM_Charges14Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 5)].Value = ObjOrder.Charges14Amt__IM_Charges14Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count - 4)].Value = ObjOrder.Charges15Desc__IM_Charges15Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 4), ObjOrder.Charges15Perc__IM_Charges15Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 4)].Value = ObjOrder.Charges15Amt__IM_Charges15Amt.ToString();
            // Total 6 sits just above the round-off and bill rows, after the last block of five
            // charges.
            dataGridView1[35, (dataGridView1.Rows.Count - 3)].Value = ObjOrder.TotalAmt06__IM_TotalAmt06.ToString();
            dataGridView1[35, (dataGridView1.Rows.Count - 2)].Value = ObjOrder.RoundOff__IM_RndOff.ToString();
            // The bill amount goes in the very last row, column 35. dataGridView1_CellValueChanged
            // copies that same cell into txtTotal.
            dataGridView1[35, (dataGridView1.Rows.Count - 1)].Value = ObjOrder.BillAmt__IM_BillAmt.ToString();
        }
 
        private void gbMain_Enter(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// After any cell change, the whole grid is recalculated with mode "F", and then column 28
        /// and column 35 of the last row are mirrored into txtP and txtTotal. When blnGridChanged
        /// is false, nothing is recalculated and both text boxes keep their old text.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {

            try
            {
                if (blnGridChanged == true)
                {
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int lngRow = dataGridView1.Rows.Count;
                    // If either last-row cell holds null, ToString throws. The catch below shows
                    // and logs the error instead of passing it on.
                    txtP.Text = dataGridView1[28, lngRow - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, lngRow - 1].Value.ToString();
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
        /// A user delete ends one of three ways: blocked with a warning while Flag is "E"; kept
        /// silently when column 10 of the row is not "I"; or passed to Delete_RowFrom_ItemGridView,
        /// which can still cancel it through the same event args.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Cancelling keeps the row in the grid, and Visible is set so that it stays
                    // shown.
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                // strChk becomes "T" only through the column-10 test just below.
                string strChk = "";
                // The row is chosen by e.Row. When several rows are selected, the check applies to
                // each row as it is deleted.
                int rIndex = e.Row.Index;
                // If column 10 holds null, ToString throws here. The catch reports it without
                // setting e.Cancel, so the row is not held back by this method.
                if (dataGridView1[10, rIndex].Value.ToString() == "I")
                {
                    strChk = "T";
                }
                if (strChk == "T")
                {
                    // The logged name comes from whichever cell has focus, through its formatted
                    // value.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                    Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                // Reached only when the deletion went on to confirmation. Both cancel paths return
                // before this line, so they write no End entry.
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Delete_IteFrom_INvoiceNew_GridView1()
        {
           
        }
      
        /// <summary>
        /// Asks Yes/No, so only these two cases can occur. UserDeletingRow fires before the grid
        /// removes the row, so the Yes recalculation still sees the row.
        /// dataGridView1_UserDeletedRow recalculates again once it is gone. On No, the same event
        /// args are cancelled and the row stays.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                DialogResult dlgResult = MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (dlgResult)
                {
                    case DialogResult.Yes:
                        if (blnGridChanged == true)
                        {
                            AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                        }                       
                        break;

                    case DialogResult.No:
                        e.Cancel = true;
                        if (e.Cancel)
                        {
                            e.Row.Visible = true;
                        }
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

        /// <summary>
        /// Each row whose column 10 holds "I" gets its own current row index written to column 0.
        /// Other rows keep whatever column 0 already has. If rows 0 and 2 are "I" and row 1 is not,
        /// they get 0 and 2. Once row 1 of three "I" rows is deleted, the old row 2 moves to index
        /// 1 and is given 1.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                // Count is read once. The loop changes only cell values, never the number of rows.
                long lngRow = dataGridView1.Rows.Count;
                for (int i = 0; i < lngRow; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        // Each write raises CellValueChanged, which recalculates while
                        // blnGridChanged is true. A null in column 10 throws and stops the loop,
                        // so rows after it are not renumbered.
                        dataGridView1[0, i].Value = i;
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
        /// Runs after the grid has removed the row, so the indices below it have already moved up
        /// by one. Renumbering comes first, then totals are recalculated over the rows that remain.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Activated fires every time the form regains focus, not only on first show. Columns,
        /// controls, lists and fonts are therefore set up only on the first activation.
        /// </summary>
        private void frmNewInvoiceBELSAREX1_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // The theme and the user-rights status are applied again on every activation, not
                // just the first.
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = btnCancel;
                // The flag is captured before it is set, so both blnFirstActivation blocks below
                // see the same value within one activation.
                bool blnFirstActivation = !blnFormActivated;
                blnFormActivated = true;
                if (blnFirstActivation)
                {
                    AddColumns();
                    Clear_Controls();
                    Fill_CmbTaxType();
                    Fill_ComboItemGrp();
                    Clear_GridTextBoxes();
                    Fill_PrintPreview_CheckBox();
                }
                // Read from the company INI file on each activation, so a change to the file takes
                // effect the next time the form is activated.
                string custmoreFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
                // For a new save, focus goes to the customer picker. Otherwise focus goes to
                // txtLrNo, and the customer picker is disabled only when custmoreFlag is exactly
                // "T"; any other value enables it.
                if (SaveFlag == "New")                
                {
                    alstcustomerNew.Focus();
                }
                else
                {
                    if (custmoreFlag == "T")
                    {
                        alstcustomerNew.Enabled = false;                        
                        txtLrNo.Focus();
                    }
                    else
                    {
                        alstcustomerNew.Enabled =true;                       
                        txtLrNo.Focus();
                    }
                }
                // Both total boxes are made editable and maroon on every activation, whatever
                // state earlier code left them in.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = System.Drawing.Color.Maroon;
                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = System.Drawing.Color.Maroon;
                if (blnFirstActivation)
                {
                    // Created only on the first activation, so coming back to the form does not
                    // build new Font objects each time.
                    txtP.Font = new Font("Calibri", 10, FontStyle.Bold);
                    txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);
                }
                txtTotal.TextAlign = HorizontalAlignment.Right;
                string PrintPriview = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPriview", "T");
                // Any INI value other than exactly "T" leaves print preview unchecked.
                if (PrintPriview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else
                {
                    chkPrintPreview.Checked = false;
                }
                // Cleared on every activation, including each return to an already open form.
                chkRawMaterial.Checked = false;
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Focus_Function()
        {
            try
            {

                alstItem.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Key filtering for txtPcs goes to KeyPressValidation, which gets the box by ref along
        /// with the event args. txtRate uses the same helper below.
        /// </summary>
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {

                KeyPressValidation(ref txtPcs, e);
            }

            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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

                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
        /// The transport picker lists keyword group 12. Each AmisysItem pairs the keyword value
        /// with its group number.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem si;

                // A new list form is built on each click, so nothing is kept between picks.
                ABM_6.MDI.frmList frmList = new ABM_6.MDI.frmList();

                frmList.strKeyCode = "Transport";
                frmList.Text = "Transport";

                frmList.intKeyNo = 12;
                List<Keyword> lstKey = new List<Keyword>();

                // The empty list made above is replaced by what FillList returns for group 12.
                lstKey = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> lstAmiKey = new List<AmisysItem>();

                for (int i = 0; i < lstKey.Count; i++)
                {
                    lstAmiKey.Add(new AmisysItem(lstKey[i].KeyValue__Z_KeyValue, (long)lstKey[i].GrpNo__Z_GrpNo));
                }

                frmList.Myitems = lstAmiKey; //It's fill List in Datagrid

                // The location is the text box's own, relative to its parent container. The list
                // is placed 20 pixels to its right at a fixed 320 by 350 size.
                frmList.X_Axis = txtTransport.Location.X + 20;
                frmList.Y_Axis = txtTransport.Location.Y;
                frmList.W_Width = 320;
                frmList.H_Height = 350;
                // ShowDialog blocks until the list closes, so SelItem is read only after the user
                // has finished.
                frmList.ShowDialog();
                si = frmList.SelItem;
                // If SelItem is null, reading Text throws. The catch reports it, and txtTransport
                // keeps its previous text.
                txtTransport.Text = si.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Works like the Transport picker, but lists keyword group 11 and leaves the list form's
        /// caption unset.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem si;

                ABM_6.MDI.frmList frmList = new ABM_6.MDI.frmList();

                frmList.strKeyCode = "DeliveryAt";
               
                frmList.intKeyNo = 11;
                List<Keyword> lstKey = new List<Keyword>();

                lstKey = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> lstAmiKey = new List<AmisysItem>();

                for (int i = 0; i < lstKey.Count; i++)
                {
                    lstAmiKey.Add(new AmisysItem(lstKey[i].KeyValue__Z_KeyValue, (long)lstKey[i].GrpNo__Z_GrpNo));
                }

                frmList.Myitems = lstAmiKey; //It's fill List in Datagrid

                // Placed 20 pixels right of txtDeliveryAt at the same fixed size as the Transport
                // list.
                frmList.X_Axis = txtDeliveryAt.Location.X + 20;
                frmList.Y_Axis = txtDeliveryAt.Location.Y;
                frmList.W_Width = 320;
                frmList.H_Height = 350;
                frmList.ShowDialog();
                si = frmList.SelItem;
                // A null SelItem makes Text throw. The error is caught below, and txtDeliveryAt is
                // left unchanged.
                txtDeliveryAt.Text = si.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// The prefix comes from the selected sales type's Text2. The next number for that prefix
        /// comes from GetInvNoTypeWise and is formatted by GetInvoiceNumber, and the bale number
        /// copies the result. There is no try block, so a null or non-AmisysItem selection, or
        /// number text that Convert.ToInt32 cannot parse, throws out to the caller.
        /// </summary>
        public void Get_InvNo()
        {
            //to maintain prefix
            string strInvType = ((AmisysItem)cmbSales.SelectedItem).Text2.ToString();
            txtPrefix.Text = strInvType;
            // Read back from txtPrefix.Text, which was just set to strInvType, so both hold the
            // same value.
            string type = txtPrefix.Text;
            txtInvNo.Text = Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(type));
            // The number goes through txtInvNo as text and is parsed back to an int. txtInvNo must
            // therefore hold plain digits that fit in an Int32.
            int intInvoiceNo = Convert.ToInt32(txtInvNo.Text.ToString());
            txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(intInvoiceNo);
            // The bale number is set equal to the formatted invoice number every time an invoice
            // number is fetched.
            txtBaleNo.Text = txtInvoiceNo.Text.ToString();
        }

        /// <summary>
        /// Selecting all the text on entry lets the next keystroke replace the whole value. Rate,
        /// item remarks, challan, LR and bale count boxes do the same below.
        /// </summary>
        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                txtPcs.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnAdd_Leave(object sender, EventArgs e)
        {

        }
    }
}
