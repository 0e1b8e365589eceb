/*
 * Copies the summary rows at the bottom of the invoice grid into ObjInvoice, packs each charge and
 * tax row's rate details into a comma-joined string, and handles the grid and text events that
 * recompute totals and load an item row back into the entry controls. SetChargesAndTotal reads
 * fixed offsets counted back from the last grid row and calls SetChargesPerc once for each of the
 * thirty charge and tax rows. CurrentCellChanged reruns AmiGridView.InvoiceGridCalculate when
 * blnGridChanged is set, then shows pieces and total from the last row. A double-click marks the
 * add button as Edit and fills the controls from the current row, setting IntRow, GrpId and Flag
 * for the rest of the form.
 */
using System;
using System.Windows.Forms;
using Weldano;
using ABM6_Account.Defination;
using ObbeNix;
using SyncModels;
using IxveRix.Defination;
using ABM6_Invoice.Defination;
using ABM6_Invoice;
using IxveRix;
using ABM6_Reference.Defination;
using ABM6_Reference;
using ClassLibrary1;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceDressNew : Form
    {
        //Functions ------------------------------------------------------------------
        private void SetChargesAndTotal()
        {
            // Fields are assigned in order. If a cell throws, for example a null amount on a row
            // with no null check, the error is logged and rethrown to Set_DataObject, so the save
            // stops instead of going on with the amounts only partly copied.
            try
            {
                // The summary block is the last 33 rows, addressed from the end so any number of
                // item rows can sit above it: Count-33 is TotalAmt01, Count-32 to -28 are charges
                // 1 to 5, -27 TotalAmt02, -26 to -22 taxes 1 to 5, -21 TotalAmt03, -20 to -16
                // charges 6 to 10, -15 TotalAmt04, -14 to -10 taxes 6 to 10, -9 TotalAmt05, -8 to
                // -4 charges 11 to 15, -3 TotalAmt06, -2 round off and -1 bill amount. For
                // example, with 40 rows the item rows are indexes 0 to 6 and TotalAmt01 is row 7.
                // With fewer than 33 rows the index is negative and the grid indexer throws into
                // the catch.
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null)
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // The Perc fields get the packed string built by SetChargesPerc, not a number. If
                // that call fails it has already shown and logged the error and returns null, so
                // null is stored here and this method goes on.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                ObjInvoice.Charges01Amt__IM_Charges01Amt = dataGridView1[35, dataGridView1.Rows.Count - 32].Value == null ? 0 : Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 32].Value.ToString());

                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);
                if (dataGridView1[35, dataGridView1.Rows.Count - 31].Value == null)
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 31].Value.ToString());
                }
                ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);
                if (dataGridView1[35, dataGridView1.Rows.Count - 30].Value == null)
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 30].Value.ToString());
                }
                ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);
                if (dataGridView1[35, dataGridView1.Rows.Count - 29].Value == null)
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 29].Value.ToString());
                }
                ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);
                if (dataGridView1[35, dataGridView1.Rows.Count - 28].Value == null)
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 28].Value.ToString());
                }
                // A null amount becomes 0 only on TotalAmt01, charges 1 to 5 and taxes 1 to 3. On
                // this row and every later amount row, a null cell throws and the catch below
                // rethrows it.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString());

                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);
                if (dataGridView1[35, dataGridView1.Rows.Count - 26].Value == null)
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 26].Value.ToString());
                }
                ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, dataGridView1.Rows.Count - 25].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);
                if (dataGridView1[35, dataGridView1.Rows.Count - 25].Value == null)
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 25].Value.ToString());
                }
                ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
                ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);
                if (dataGridView1[35, dataGridView1.Rows.Count - 24].Value == null)
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 24].Value.ToString());
                }
                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                // From tax 4 onward the amount is read with no null test, so these rows must
                // always carry a value after the grid calculation.
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());
                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());
                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 21].Value.ToString());

                ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[3, dataGridView1.Rows.Count - 20].Value.ToString();
                ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc(dataGridView1.Rows.Count - 20);
                ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 20].Value.ToString());
                ObjInvoice.Charges07Desc__IM_Charges07Desc = dataGridView1[3, dataGridView1.Rows.Count - 19].Value.ToString();
                ObjInvoice.Charges07Perc__IM_Charges07Perc = SetChargesPerc(dataGridView1.Rows.Count - 19);
                ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 19].Value.ToString());
                ObjInvoice.Charges08Desc__IM_Charges08Desc = dataGridView1[3, dataGridView1.Rows.Count - 18].Value.ToString();
                ObjInvoice.Charges08Perc__IM_Charges08Perc = SetChargesPerc(dataGridView1.Rows.Count - 18);
                ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 18].Value.ToString());
                ObjInvoice.Charges09Desc__IM_Charges09Desc = dataGridView1[3, dataGridView1.Rows.Count - 17].Value.ToString();
                ObjInvoice.Charges09Perc__IM_Charges09Perc = SetChargesPerc(dataGridView1.Rows.Count - 17);
                ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 17].Value.ToString());
                ObjInvoice.Charges10Desc__IM_Charges10Desc = dataGridView1[3, dataGridView1.Rows.Count - 16].Value.ToString();
                ObjInvoice.Charges10Perc__IM_Charges10Perc = SetChargesPerc(dataGridView1.Rows.Count - 16);
                ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 16].Value.ToString());

                ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 15].Value.ToString());

                // The description fields for taxes 6 to 10 start with a lower-case "tax" on the
                // invoice object; they are the matching properties and must keep that spelling.
                ObjInvoice.tax06Desc__IM_Tax06Desc = dataGridView1[3, dataGridView1.Rows.Count - 14].Value.ToString();
                ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc(dataGridView1.Rows.Count - 14);
                ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 14].Value.ToString());
                ObjInvoice.tax07Desc__IM_Tax07Desc = dataGridView1[3, dataGridView1.Rows.Count - 13].Value.ToString();
                ObjInvoice.Tax07Perc__IM_Tax07Perc = SetChargesPerc(dataGridView1.Rows.Count - 13);
                ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 13].Value.ToString());
                ObjInvoice.tax08Desc__IM_Tax08Desc = dataGridView1[3, dataGridView1.Rows.Count - 12].Value.ToString();
                ObjInvoice.Tax08Perc__IM_Tax08Perc = SetChargesPerc(dataGridView1.Rows.Count - 12);
                ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 12].Value.ToString());
                ObjInvoice.tax09Desc__IM_Tax09Desc = dataGridView1[3, dataGridView1.Rows.Count - 11].Value.ToString();
                ObjInvoice.Tax09Perc__IM_Tax09Perc = SetChargesPerc(dataGridView1.Rows.Count - 11);
                ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 11].Value.ToString());
                ObjInvoice.tax10Desc__IM_Tax10Desc = dataGridView1[3, dataGridView1.Rows.Count - 10].Value.ToString();
                ObjInvoice.Tax10Perc__IM_Tax10Perc = SetChargesPerc(dataGridView1.Rows.Count - 10);
                ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 10].Value.ToString());

                ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 9].Value.ToString());

                ObjInvoice.Charges11Desc__IM_Charges11Desc = dataGridView1[3, dataGridView1.Rows.Count - 8].Value.ToString();
                ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc(dataGridView1.Rows.Count - 8);
                ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 8].Value.ToString());
                ObjInvoice.Charges12Desc__IM_Charges12Desc = dataGridView1[3, dataGridView1.Rows.Count - 7].Value.ToString();
                ObjInvoice.Charges12Perc__IM_Charges12Perc = SetChargesPerc(dataGridView1.Rows.Count - 7);
                ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 7].Value.ToString());
                ObjInvoice.Charges13Desc__IM_Charges13Desc = dataGridView1[3, dataGridView1.Rows.Count - 6].Value.ToString();
                ObjInvoice.Charges13Perc__IM_Charges13Perc = SetChargesPerc(dataGridView1.Rows.Count - 6);
                ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 6].Value.ToString());
                ObjInvoice.Charges14Desc__IM_Charges14Desc = dataGridView1[3, dataGridView1.Rows.Count - 5].Value.ToString();
                ObjInvoice.Charges14Perc__IM_Charges14Perc = SetChargesPerc(dataGridView1.Rows.Count - 5);
                ObjInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 5].Value.ToString());
                ObjInvoice.Charges15Desc__IM_Charges15Desc = dataGridView1[3, dataGridView1.Rows.Count - 4].Value.ToString();
                ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc(dataGridView1.Rows.Count - 4);
                ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 4].Value.ToString());

                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value.ToString());
                // The last three rows are the grand total, the round-off and the final bill
                // amount; the bill amount row is also the one CurrentCellChanged reads for
                // txtTotal.
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());
            }
            catch (Exception ex)
            {
                // Logged as "Err ~ form ~ method() : message Source : source". Unlike the other
                // handlers here, no message box is shown and the exception is rethrown, so the
                // caller decides how to report it.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                throw;
            }
        }

        /// <summary>
        /// Builds "PrRs,Amt,Rate,L,marker" for one grid row from columns 31, 5, 34 and 2. For
        /// example, PrRs "P", amount 1000, rate cell "18%" and column 2 "7" give "P,1000,18,7,%".
        /// The doubles are turned into text with the current culture, so "12.5" may appear as
        /// "12,5" and add an extra comma to the string.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                // Columns 31 and 2 are read with no null test, so a null there throws into the
                // catch and the method returns null.
                string PrRs = dataGridView1[31, intRow].Value.ToString();
                double Amt;
                // A missing column 5 value counts as amount 0.
                if (dataGridView1[5, intRow].Value == null)
                {
                    Amt = 0;
                }
                else
                {
                    Amt = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }
                double Rate;
                string NoRate;
                // A missing rate cell becomes an empty string, which the length checks below turn
                // into rate 0 with marker "#".
                if (dataGridView1[34, intRow].Value == null)
                {
                    NoRate = "";
                    Rate = 0;
                }
                else
                {
                    NoRate = dataGridView1[34, intRow].Value.ToString();
                }
                string sLast;
                string L = dataGridView1[2, intRow].Value.ToString();
                sLast = " ";
                Rate = 0;

                //This part is for maintaining the Format of Display Rate.
                if (NoRate.Length > 1)
                {
                    sLast = NoRate.Substring(NoRate.Length - 1, 1);
                    // The single | is the non-short-circuit OR; every comparison runs, but for
                    // these string tests the result is the same as ||.
                    if (sLast == "*" | sLast == "x" | sLast == "X" | sLast == "%" | sLast == "=")
                    {
                        sLast = sLast;
                        // double.Parse throws on text such as "ab%" or "-%", and the catch then
                        // returns null for the whole row.
                        Rate = double.Parse(NoRate.Substring(0, NoRate.Length - 1));
                    }
                    else
                    {
                        sLast = "#";
                        Rate = double.Parse(NoRate.ToString());
                    }

                }
                else if (NoRate.Length == 1)
                {
                    Rate = double.Parse(NoRate);
                    sLast = "#";
                }
                else
                {
                    Rate = 0;
                    sLast = "#";
                }

                string MyStr = PrRs + "," + Amt + "," + Rate + "," + L + "," + sLast;
                return MyStr;
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning null instead of throwing lets SetChargesAndTotal keep filling the
                // remaining fields after the error has been shown and logged.
                return null;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Confirmation is asked only when the Common / CloseWindowProbing setting read
                // from the company INI file equals "T". Any other value closes the form at once.
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    DialogResult AskManagerRights = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    // Answering No returns and leaves the form open with its data unchanged.
                    if (AskManagerRights == DialogResult.No)
                        return;
                }
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Empty text counts as invoice 0. Text that is not a whole number, such as "12a",
                // makes Convert.ToInt32 throw, and the error is shown and the other boxes keep
                // their old text.
                int i = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    i = Convert.ToInt32(txtInvNo.Text);
                }

                // The formatted invoice number comes from the data layer for the typed number. The
                // bale number box copies it and the challan box gets the plain number, so typing
                // "125" puts "125" in txtChallanNo.
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(i);
                txtBaleNo.Text = txtInvoiceNo.Text.ToString();
                txtChallanNo.Text = i.ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }


        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                // Recalculation runs only while blnGridChanged is set, so moving between cells of
                // an unchanged grid costs nothing.
                if (blnGridChanged)
                {
                    if (txtNoOfBales.Text != null && (txtNoOfBales.Text.ToString() != ""))
                    {
                        // The bale count is passed to AmiGridView before the calculation. If the
                        // box is empty the previous BaleNo stays, and non-numeric text throws and
                        // skips the recalculation.
                        AmiGridView.BaleNo = int.Parse(txtNoOfBales.Text.ToString());
                    }
                    // An edited invoice is recalculated with EditDirectFlag, a new one with
                    // DirectFlag. The flag is chosen from SaveFlag, which must equal exactly
                    // "Edit" for the edit path.
                    if (SaveFlag == "Edit")
                    {
                        AmiGridView.InvoiceGridCalculate(ref dataGridView1, EditDirectFlag);
                    }
                    else
                    {
                        AmiGridView.InvoiceGridCalculate(ref dataGridView1, DirectFlag);
                    }
                    // After the calculation the last row is the bill amount row; its column 28
                    // (pieces) and column 35 (amount) are shown in txtP and txtTotal.
                    int iTotalRow = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, iTotalRow - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, iTotalRow - 1].Value.ToString();
                }//this is curretcellchanged
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_Controls_From_GridView()
        {
            try
            {
                // With no current row drw is null, the first index throws, and the catch shows the
                // error without touching the controls.
                DataGridViewRow drw = new DataGridViewRow();
                drw = dataGridView1.CurrentRow;
                //For Getting the Order No as well as Date of Booking.
                if ((dataGridView1[10, drw.Index].Value != null) && (dataGridView1[10, drw.Index].Value.ToString() != ""))
                {
                    if (!(dataGridView1[1, drw.Index].Value.ToString()).Contains("T"))
                    {
                        if (dataGridView1[10, drw.Index].Value.ToString() == "I")
                        {
                            // IntRow, GrpId and Flag "E" are the form state that marks which grid
                            // row is being edited; they are set only when the row passes the
                            // checks above.
                            IntRow = drw.Index;                                                       // Row Number Selected
                            GrpId = int.Parse(dataGridView1[2, drw.Index].Value.ToString());         // Group Id
                            string Sgrp = dataGridView1[3, drw.Index].Value.ToString();             //Group Name 

                            cmbGroup.Text = Sgrp.ToString();
                            // The group and the item are pushed into alstItem by both text and id
                            // so the list shows the grid row's selection; a non-numeric id in
                            // column 2 or 4 throws before any later control is filled.
                            alstItem.SelGroup = Sgrp.ToString();
                            alstItem.SelGroupId = GrpId;

                            int Iid = int.Parse(dataGridView1[4, drw.Index].Value.ToString());      //Item Id
                            string strItem = dataGridView1[5, drw.Index].Value.ToString();
                            alstItem.SelText = strItem.ToString();
                            alstItem.SelId = Iid;

                            txtDesign.Text = dataGridView1[7, drw.Index].Value.ToString();
                            txtItemRemarks.Text = dataGridView1[21, drw.Index].Value.ToString();
                            txtTrnasBaleNo.Text = dataGridView1[23, drw.Index].Value.ToString();
                            // The godown box is changed only when column 24 has text; otherwise it
                            // keeps the value from the last row loaded.
                            if (dataGridView1[24, drw.Index].Value != null && dataGridView1[24, drw.Index].Value.ToString() != "")
                            {
                                cmbGoDown.Text = dataGridView1[24, drw.Index].Value.ToString();
                            }
                            txtPcs.Text = dataGridView1[28, drw.Index].Value.ToString();
                            txtCut.Text = dataGridView1[29, drw.Index].Value.ToString();
                            // Column 31 holds the unit code, the same column SetChargesPerc packs
                            // as its first field. "P" shows as PCS and any other value, empty
                            // included, shows as MTRS.
                            if (dataGridView1[31, drw.Index].Value.ToString() == "P")
                            {
                                cmbPCSMtrs.Text = "PCS";
                            }
                            else
                            {
                                cmbPCSMtrs.Text = "MTRS";
                            }
                            // The rate text is copied as stored, marker included, so a rate such
                            // as "18%" comes back into txtRate unchanged.
                            txtRate.Text = dataGridView1[34, drw.Index].Value.ToString();
                            Flag = "E";
                        }
                    }//Check whether is not a taxes or charges
                }//Check whether there is orderno or not

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // The button text is set to Edit before the row is checked, so it reads Edit even
                // when the clicked row is a tax, charge or total row that
                // Fill_Controls_From_GridView does not load.
                btnAdd.Text = "Edit";
                Fill_Controls_From_GridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstTrasport_Load(object sender, EventArgs e)
        {

        }

        private void txtChallanNo_TextChanged(object sender, EventArgs e)
        {

        }
    }//Class Close
}//NameSpace Close
