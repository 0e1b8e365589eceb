/*
 * Handles the item grid of the entry form and a few form events. It copies a chosen item row back
 * into the edit controls and recomputes one row's tax split from a tax-inclusive rate. It also
 * writes the order's charges, taxes and totals into the block of rows at the bottom of the grid,
 * and guards and follows up on row deletion. A value of "I" in column 10 marks an item row, and
 * most handlers act only on such rows. The shared field blnGridChanged decides whether the
 * cell-change handler runs the grid-wide recalculation. Flag set to "E" by the row-to-controls
 * copy blocks deletion until the edit is added back.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ABM6_Challan.DataLayer;
using ABM6_Challan.Defination;
using IxveRix.Defination;
using IxveRix.DataLayer;
using ObbeNix;

namespace ABM_6.Forms.Transaction
{
    public partial class frmLREntryNew : Form
    {
        #region CtrlTxtInvoiceNoTextChanged
        /// <summary>
        /// Converts the typed number to an int, with empty text meaning 0, and looks up the
        /// matching invoice number through ObjChallanDL. It then writes the parsed number into
        /// txtChallanNo. Text that is not a whole number makes Convert.ToInt32 throw, so neither
        /// text box is updated and the catch shows and logs the error.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int intchallanno = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    intchallanno = Convert.ToInt32(txtInvNo.Text);
                }
                txtInvoiceNo.Text = ObjChallanDL.GetInvoiceNumber(intchallanno);
                string strBaleNo = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceNew", "BaleNo", "T");
                txtChallanNo.Text = intchallanno.ToString();
            }
            catch (Exception ExceptionInvNo)
            {
                // The error text has the form "Err ~ form ~ method() : message Source : source".
                // The same pattern is shown to the user and written to the exception log in every
                // handler below.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ExceptionInvNo.Message + " Source : " + ExceptionInvNo.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion

        #region ~  DataGridView Event and Methods  ~

        #region  ~  Fill_Controls_From_GridView()  ~

        /// <summary>
        /// Loads the current grid row into the entry controls for editing, but only when column 10
        /// holds "I". A null in any column read without a check throws NullReferenceException,
        /// which the catch reports. In that case the controls filled before the failing column keep
        /// their new text and Flag is not set.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow gr_dataGridRow = new DataGridViewRow();
                // When no row is current, CurrentRow is null and reading .Index throws into the
                // catch.
                gr_dataGridRow = dataGridView1.CurrentRow;
                if (dataGridView1[10, gr_dataGridRow.Index].Value != null && dataGridView1[10, gr_dataGridRow.Index].Value.ToString() != "")
                {
                    if (dataGridView1[10, gr_dataGridRow.Index].Value.ToString() == "I")
                    {
                        // IntRow stores the index of the loaded row. Column 2 holds the group id
                        // and column 3 its text, and both are pushed into cmbGroup and the
                        // alstItem selector.
                        IntRow = gr_dataGridRow.Index;
                        GrpId = int.Parse(dataGridView1[2, gr_dataGridRow.Index].Value.ToString());
                        string strGrp = dataGridView1[3, gr_dataGridRow.Index].Value.ToString();
                        cmbGroup.Text = strGrp.ToString();

                        alstItem.SelGroup = strGrp.ToString();
                        alstItem.SelGroupId = GrpId;

                        // Columns 4 and 5 are the item id and its text, set into alstItem
                        // alongside the group.
                        int intId = int.Parse(dataGridView1[4, gr_dataGridRow.Index].Value.ToString());
                        string strText = dataGridView1[5, gr_dataGridRow.Index].Value.ToString();
                        alstItem.SelText = strText.ToString();
                        alstItem.SelId = intId;

                        // Column map for the remaining fields: 7 to cmbUnit, 36 to txtItemRemarks,
                        // 28 to txtPcs, 29 to txtMtrs, 30 to cmbWeightType, 31 to cmbPCSMtrs, and
                        // 34 to txtRate.
                        cmbUnit.Text = dataGridView1[7, gr_dataGridRow.Index].Value.ToString();
                        txtItemRemarks.Text = dataGridView1[36, gr_dataGridRow.Index].Value.ToString();
                        txtPcs.Text = dataGridView1[28, gr_dataGridRow.Index].Value.ToString();
                        txtMtrs.Text = dataGridView1[29, gr_dataGridRow.Index].Value.ToString();
                        cmbWeightType.Text = dataGridView1[30, gr_dataGridRow.Index].Value.ToString();
                        cmbPCSMtrs.Text = dataGridView1[31, gr_dataGridRow.Index].Value.ToString();

                        txtRate.Text = dataGridView1[34, gr_dataGridRow.Index].Value.ToString();

                        // The HSN, discount and GST columns may be blank, so each is copied only
                        // when it has text. A blank cell leaves the control showing whatever it
                        // held before. Column 12 is the HSN id and column 11 its text.
                        if (dataGridView1[12, gr_dataGridRow.Index].Value != null && dataGridView1[12, gr_dataGridRow.Index].Value.ToString() != "")
                        {
                            alstHSNCode.SelId = long.Parse(dataGridView1[12, gr_dataGridRow.Index].Value.ToString());
                        }

                        if (dataGridView1[11, gr_dataGridRow.Index].Value != null && dataGridView1[11, gr_dataGridRow.Index].Value.ToString() != "")
                        {
                            alstHSNCode.SelText = dataGridView1[11, gr_dataGridRow.Index].Value.ToString();
                        }

                        // Column 40 goes to txtDiscper, and columns 46, 48 and 50 to the CGST,
                        // SGST and IGST percentage boxes; Calculate reads these same columns.
                        if (dataGridView1[40, gr_dataGridRow.Index].Value != null && dataGridView1[40, gr_dataGridRow.Index].Value.ToString() != "")
                        {
                            txtDiscper.Text = dataGridView1[40, gr_dataGridRow.Index].Value.ToString();
                        }
                        if (dataGridView1[46, gr_dataGridRow.Index].Value != null && dataGridView1[46, gr_dataGridRow.Index].Value.ToString() != "")
                        {
                            txtcgstper.Text = dataGridView1[46, gr_dataGridRow.Index].Value.ToString();
                        }
                        if (dataGridView1[48, gr_dataGridRow.Index].Value != null && dataGridView1[48, gr_dataGridRow.Index].Value.ToString() != "")
                        {
                            txtsgstper.Text = dataGridView1[48, gr_dataGridRow.Index].Value.ToString();
                        }
                        if (dataGridView1[50, gr_dataGridRow.Index].Value != null && dataGridView1[50, gr_dataGridRow.Index].Value.ToString() != "")
                        {
                            txtIgstPer.Text = dataGridView1[50, gr_dataGridRow.Index].Value.ToString();
                        }

                        // Flag "E" is what UserDeletingRow checks to refuse deleting rows while a
                        // loaded row is being edited.
                        Flag = "E";
                    }
                }
            }
            catch (Exception ExceptionFCFGV)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ExceptionFCFGV.Message + " Source : " + ExceptionFCFGV.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region  ~  dataGridView1_DoubleClick()  ~

        /// <summary>
        /// Sets btnAdd's caption to "Edit" before loading the row. The caption therefore changes
        /// even when the double-clicked row is not an item row and nothing is loaded.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                btnAdd.Text = "Edit";
                Fill_Controls_From_GridView();
            }
            catch (Exception ExceptionGVDBC)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ExceptionGVDBC.Message + " Source : " + ExceptionGVDBC.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// Writes ObjOrder's charges, taxes and totals into the last 33 grid rows, addressed by
        /// offset from Rows.Count so the block stays at the bottom however many item rows sit above
        /// it. Each charge or tax row gets its description in column 3, its percentage through
        /// ReversSetChargesPerc and its amount in column 35. Example: with 40 rows, TotalAmt01
        /// lands on row 7 and BillAmt on row 39. Fewer than 33 rows gives a negative index, and
        /// with no catch here the exception reaches the caller.
        /// </summary>
        private void FillSetChargesAndTotalNew()
        {
            // Subtotal rows sit at offsets 33, 27, 21, 15, 9 and 3 from the end and receive only
            // an amount in column 35. Each is followed by a group of five charge or tax rows.
            dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjOrder.TotalAmt01__IM_TotalAmt01.ToString();


            // First group: charges 01 to 05 at offsets 32 down to 28, one row each.
            dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjOrder.Charges01Desc__IM_Charges01Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 32), ObjOrder.Charges01Perc__IM_Charges01Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 32].Value = ObjOrder.Charges01Amt__IM_Charges01Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ObjOrder.Charges02Desc__IM_Charges02Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 31), ObjOrder.Charges02Perc__IM_Charges02Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 31].Value = ObjOrder.Charges02Amt__IM_Charges02Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ObjOrder.Charges03Desc__IM_Charges03Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 30), ObjOrder.Charges03Perc__IM_Charges03Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 30].Value = ObjOrder.Charges03Amt__IM_Charges03Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 29].Value = ObjOrder.Charges04Desc__IM_Charges04Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 29), ObjOrder.Charges04Perc__IM_Charges04Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 29].Value = ObjOrder.Charges04Amt__IM_Charges04Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 28].Value = ObjOrder.Charges05Desc__IM_Charges05Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 28), ObjOrder.Charges05Perc__IM_Charges05Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 28].Value = ObjOrder.Charges05Amt__IM_Charges05Amt.ToString();

            dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjOrder.TotalAmt02__IM_TotalAmt02.ToString();


            // Taxes 01 to 05 occupy offsets 26 down to 22, between subtotals 02 and 03.
            dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjOrder.Tax01Desc__IM_Tax01Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 26), ObjOrder.Tax01Perc__IM_Tax01Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 26].Value = ObjOrder.Tax01Amt__IM_Tax01Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjOrder.Tax02Desc__IM_Tax02Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 25), ObjOrder.Tax02Perc__IM_Tax02Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 25].Value = ObjOrder.Tax02Amt__IM_Tax02Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjOrder.Tax03Des__IM_Tax03Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 24), ObjOrder.Tax03Perc__IM_Tax03Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 24].Value = ObjOrder.Tax03Amt__IM_Tax03Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjOrder.Tax04Desc__IM_Tax04Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 23), ObjOrder.Tax04Perc__IM_Tax04Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 23].Value = ObjOrder.Tax04Amt__IM_Tax04Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjOrder.Tax05Desc__IM_Tax05Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 22), ObjOrder.Tax05Perc__IM_Tax05Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 22].Value = ObjOrder.Tax05Amt__IM_Tax05Amt.ToString();

            dataGridView1[35, dataGridView1.Rows.Count - 21].Value = ObjOrder.TotalAmt03__IM_TotalAmt03.ToString();


            // Charges 06 to 10 occupy offsets 20 down to 16.
            dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ObjOrder.Charges06Desc__IM_Charges06Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 20), ObjOrder.Charges06Perc__IM_Charges06Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 20].Value = ObjOrder.Charges06Amt__IM_Charges06Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 19].Value = ObjOrder.Charges07Desc__IM_Charges07Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 19), ObjOrder.Charges07Perc__IM_Charges07Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 19].Value = ObjOrder.Charges07Amt__IM_Charges07Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ObjOrder.Charges08Desc__IM_Charges08Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 18), ObjOrder.Charges08Perc__IM_Charges08Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 18].Value = ObjOrder.Charges08Amt__IM_Charges08Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 17].Value = ObjOrder.Charges09Desc__IM_Charges09Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 17), ObjOrder.Charges09Perc__IM_Charges09Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 17].Value = ObjOrder.Charges09Amt__IM_Charges09Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 16].Value = ObjOrder.Charges10Desc__IM_Charges10Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 16), ObjOrder.Charges10Perc__IM_Charges10Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 16].Value = ObjOrder.Charges10Amt__IM_Charges10Amt.ToString();

            dataGridView1[35, dataGridView1.Rows.Count - 15].Value = ObjOrder.TotalAmt04__IM_TotalAmt04.ToString();


            // Taxes 06 to 10 occupy offsets 14 down to 10; their description properties are the
            // ones spelled with a lowercase "tax".
            dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjOrder.tax06Desc__IM_Tax06Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 14), ObjOrder.Tax06Perc__IM_Tax06Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 14].Value = ObjOrder.Tax06Amt__IM_Tax06Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ObjOrder.tax07Desc__IM_Tax07Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 13), ObjOrder.Tax07Perc__IM_Tax07Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 13].Value = ObjOrder.Tax07Amt__IM_Tax07Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ObjOrder.tax08Desc__IM_Tax08Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 12), ObjOrder.Tax08Perc__IM_Tax08Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 12].Value = ObjOrder.Tax08Amt__IM_Tax08Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ObjOrder.tax09Desc__IM_Tax09Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 11), ObjOrder.Tax09Perc__IM_Tax09Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 11].Value = ObjOrder.Tax09Amt__IM_Tax09Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ObjOrder.tax10Desc__IM_Tax10Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 10), ObjOrder.Tax10Perc__IM_Tax10Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 10].Value = ObjOrder.Tax10Amt__IM_Tax10Amt.ToString();

            dataGridView1[35, dataGridView1.Rows.Count - 9].Value = ObjOrder.TotalAmt05__IM_TotalAmt05.ToString();


            // Charges 11 to 15 occupy offsets 8 down to 4, followed by the last subtotal.
            dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjOrder.Charges11Desc__IM_Charges11Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 8), ObjOrder.Charges11Perc__IM_Charges11Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 8].Value = ObjOrder.Charges11Amt__IM_Charges11Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 7].Value = ObjOrder.Charges12Desc__IM_Charges12Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 7), ObjOrder.Charges12Perc__IM_Charges12Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 7].Value = ObjOrder.Charges12Amt__IM_Charges12Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 6].Value = ObjOrder.Charges13Desc__IM_Charges13Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 6), ObjOrder.Charges13Perc__IM_Charges13Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 6].Value = ObjOrder.Charges13Amt__IM_Charges13Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 5].Value = ObjOrder.Charges14Desc__IM_Charges14Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 5), ObjOrder.Charges14Perc__IM_Charges14Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 5].Value = ObjOrder.Charges14Amt__IM_Charges14Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 4].Value = ObjOrder.Charges15Desc__IM_Charges15Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 4), ObjOrder.Charges15Perc__IM_Charges15Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 4].Value = ObjOrder.Charges15Amt__IM_Charges15Amt.ToString();

            dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjOrder.TotalAmt06__IM_TotalAmt06.ToString();

            // The final two rows carry only the round-off and the bill amount in column 35.
            dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjOrder.RoundOff__IM_RndOff.ToString();
            dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjOrder.BillAmt__IM_BillAmt.ToString();

        }
        #region  ~  dataGridView1_CellValueChanged  ~

        /// <summary>
        /// Recomputes one item row from its tax-inclusive rate in column 13. It removes CGST, SGST
        /// and IGST (columns 46, 48, 50) to get the base rate, then derives the amount, each tax,
        /// the total tax and the bill amount. blnGridChanged is false while it writes, so the
        /// CellValueChanged events its writes raise skip the grid-wide recalculation. The flag is
        /// set back to true at the end and in the catch. Rows not marked "I" are left untouched.
        /// </summary>
        public void Calculate(int rowindex)
        {
            try
            {
                // The null check comes before ToString here, so a row with no type marker is
                // simply skipped.
                if (dataGridView1[10, rowindex].Value != null && dataGridView1[10, rowindex].Value.ToString() == "I")
                {
                    blnGridChanged = false;

                    double dblqty = 0;
                    double dblrate1 = 0;
                    double dblamount = 0;
                    double dblcgstper = 0;
                    double dblcgst = 0;

                    double dblsgstper = 0;
                    double dblsgst = 0;

                    double dblIgstPer = 0;
                    double dblIgst = 0;


                    double dbltaxamount = 0;
                    double dblbillamount = 0;

                    if (dataGridView1[28, rowindex].Value != null && dataGridView1[28, rowindex].Value.ToString() != "")
                    {
                        // A zero quantity is replaced by 1, both in the cell and in the
                        // calculation. An empty cell leaves dblqty at 0, so the amount, taxes and
                        // bill all come out 0.
                        dblqty = System.Convert.ToDouble(dataGridView1[28, rowindex].Value.ToString());
                        if (dblqty == 0)
                        {
                            dataGridView1[28, rowindex].Value = "1";
                            dblqty = 1;
                        }
                    }

                    double dbltaxInrate = 0;

                    double dblcgstper1 = 0;
                    double dblsgstper1 = 0;
                    double dblIgstPer1 = 0;
                    double dblcgstper2 = 0;
                    double dblsgstper2 = 0;
                    double dblIgstPer2 = 0;
                    double dblTotalGst = 0;
                    // A blank inclusive-rate or percentage cell counts as 0. With no inclusive
                    // rate, the base rate and everything derived from it become 0.
                    if (dataGridView1[13, rowindex].Value != null && dataGridView1[13, rowindex].Value.ToString() != "")
                    {
                        dbltaxInrate = System.Convert.ToDouble(dataGridView1[13, rowindex].Value.ToString());
                    }
                    if (dataGridView1[46, rowindex].Value != null && dataGridView1[46, rowindex].Value.ToString() != "")
                    {
                        dblcgstper1 = Convert.ToDouble(dataGridView1[46, rowindex].Value.ToString());
                    }
                    if (dataGridView1[48, rowindex].Value != null && dataGridView1[48, rowindex].Value.ToString() != "")
                    {
                        dblsgstper1 = Convert.ToDouble(dataGridView1[48, rowindex].Value.ToString());
                    }
                    if (dataGridView1[50, rowindex].Value != null && dataGridView1[50, rowindex].Value.ToString() != "")
                    {
                        dblIgstPer1 = Convert.ToDouble(dataGridView1[50, rowindex].Value.ToString());
                    }
                    // The divisor is 1 plus the summed percentages as fractions. Example: 9% CGST,
                    // 9% SGST and 0% IGST give 1.18, so an inclusive rate of 118 yields a base
                    // rate of 100.
                    dblcgstper2 = dblcgstper1 / 100;
                    dblsgstper2 = dblsgstper1 / 100;
                    dblIgstPer2 = dblIgstPer1 / 100;
                    dblTotalGst = dblcgstper2 + dblsgstper2 + dblIgstPer2 + 1;
                    dblrate1 = dbltaxInrate / dblTotalGst;
                    // The rate shown in column 34 is rounded to 2 places, but the amount uses the
                    // unrounded dblrate1. Example: an inclusive 100 at 18% gives 84.7457…, shown
                    // as 84.75. A quantity of 3 then gives 254.2373, rounded to 254.24, not 3 ×
                    // 84.75 = 254.25.
                    dataGridView1[34, rowindex].Value = Math.Round(dblrate1, 2, MidpointRounding.AwayFromZero).ToString();

                    dblamount = Math.Round(dblqty * dblrate1, 2, MidpointRounding.AwayFromZero);

                    if (dataGridView1[46, rowindex].Value != null && dataGridView1[46, rowindex].Value.ToString() != "")
                    {
                        dblcgstper = System.Convert.ToDouble(dataGridView1[46, rowindex].Value.ToString());
                    }
                    // Each tax is taken on the rounded amount and rounded half away from zero to 2
                    // places, then stored in columns 47, 49 and 51. Continuing the example: 254.24
                    // × 9% = 22.8816, which becomes 22.88 for each of CGST and SGST.
                    dblcgst = (dblamount * dblcgstper) / 100;
                    dblcgst = Math.Round(dblcgst, 2, MidpointRounding.AwayFromZero);
                    dataGridView1[47, rowindex].Value = dblcgst.ToString();
                    if (dataGridView1[48, rowindex].Value != null && dataGridView1[48, rowindex].Value.ToString() != "")
                    {
                        dblsgstper = System.Convert.ToDouble(dataGridView1[48, rowindex].Value.ToString());
                    }
                    dblsgst = (dblamount * dblsgstper) / 100;
                    dblsgst = Math.Round(dblsgst, 2, MidpointRounding.AwayFromZero);
                    dataGridView1[49, rowindex].Value = dblsgst.ToString();

                    if (dataGridView1[50, rowindex].Value != null && dataGridView1[50, rowindex].Value.ToString() != "")
                    {
                        dblIgstPer = System.Convert.ToDouble(dataGridView1[50, rowindex].Value.ToString());
                    }
                    dblIgst = (dblamount * dblIgstPer) / 100;
                    dblIgst = Math.Round(dblIgst, 2, MidpointRounding.AwayFromZero);
                    dataGridView1[51, rowindex].Value = dblIgst.ToString();
                    // The total tax goes to column 52 and the bill amount to column 55.
                    // Continuing: 22.88 + 22.88 + 0 = 45.76, and 254.24 + 45.76 = 300.00, which
                    // equals the inclusive 100 × 3.
                    dbltaxamount = dblcgst + dblsgst + dblIgst;
                    dbltaxamount = Math.Round(dbltaxamount, 2, MidpointRounding.AwayFromZero);
                    dblbillamount = dblamount + dbltaxamount;
                    dblbillamount = Math.Round(dblbillamount, 2, MidpointRounding.AwayFromZero);
                    dataGridView1[52, rowindex].Value = dbltaxamount.ToString();
                    dataGridView1[55, rowindex].Value = dblbillamount.ToString();
                    blnGridChanged = true;
                }
            }
            catch (Exception ExceptionCalc)
            {
                // Restores the flag so later edits get the grid-wide recalculation again. The
                // error is only logged here, with no message box.
                blnGridChanged = true;
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ExceptionCalc.Message + " Source : " + ExceptionCalc.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Runs after every cell value change, including changes written by code. When
        /// blnGridChanged is true, it passes the grid by ref to
        /// Weldano.AmiGridView.InvoiceGridCalculate_Transport for a whole-grid recalculation.
        /// Calculation() runs in either case, so during Calculate's writes only Calculation() runs.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    Weldano.AmiGridView.InvoiceGridCalculate_Transport(ref dataGridView1);
                }
                Calculation();
            }
            catch (Exception ExceptionCVC)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ExceptionCVC.Message + " Source : " + ExceptionCVC.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion

        #region  ~  dataGridView1_UserDeletingRow  ~

        /// <summary>
        /// Runs before a user deletes a row. While Flag is "E", and for any row not marked "I", it
        /// cancels the delete and keeps the row visible. For an item row it asks for confirmation
        /// through Delete_RowFrom_ItemGridView, then runs the grid-wide recalculation whatever the
        /// answer was. A null type cell throws NullReferenceException, which the catch shows.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                int RowIndex = e.Row.Index;
                string deleteRow = "";
                if (dataGridView1[10, RowIndex].Value.ToString() == "I")
                {
                    deleteRow = "T";
                }

                if (deleteRow == "T")
                {
                    // Logs the formatted value of the grid's current cell, which is whatever cell
                    // has focus, not a fixed item-name column.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                    Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                Weldano.AmiGridView.InvoiceGridCalculate_Transport(ref dataGridView1);

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ExceptionTMPGridDeleteRow)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ExceptionTMPGridDeleteRow.Message + " Source : " + ExceptionTMPGridDeleteRow.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region  ~  Delete_RowFrom_ItemGridView  ~

        /// <summary>
        /// Asks the user to confirm the delete. On Yes, it recalculates the grid when
        /// blnGridChanged is true and lets the delete proceed. On No, it cancels through e and
        /// makes the row visible again, so the grid keeps the row.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                // Get the decision from the user
                DialogResult result = MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                switch (result)
                {
                    case System.Windows.Forms.DialogResult.Yes:
                        if (blnGridChanged == true)
                        {
                            Weldano.AmiGridView.InvoiceGridCalculate_Transport(ref dataGridView1);
                        }

                        break;

                    case System.Windows.Forms.DialogResult.No:
                        e.Cancel = true;
                        if (e.Cancel)
                        {
                            // Restore the visibility of the row.
                            e.Row.Visible = true;
                        }
                        break;
                }
            }
            catch (Exception ExceptionGVDR)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ExceptionGVDR.Message + " Source : " + ExceptionGVDR.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region  ~  Fill_SequenceNo()  ~

        /// <summary>
        /// Writes each item row's own grid index into column 0 and leaves other rows unchanged.
        /// Numbers start at 0 and follow grid positions, so they run without gaps only while item
        /// rows sit together at the top. Example: after the middle one of three item rows is
        /// deleted, the two that remain get 0 and 1. A null in column 10 throws and stops the loop,
        /// leaving the later rows as they were.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long gridmaxrow = dataGridView1.Rows.Count;
                for (int introw = 0; introw < gridmaxrow; introw++)
                {
                    if (dataGridView1[10, introw].Value.ToString() == "I")
                    {
                        dataGridView1[0, introw].Value = introw;
                    }

                }
            }
            catch (Exception ExceptionFSN)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ExceptionFSN.Message + " Source : " + ExceptionFSN.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region  ~  dataGridView1_UserDeletedRow  ~

        /// <summary>
        /// Runs after a row has been removed. It recalculates the whole grid first and then
        /// renumbers the remaining item rows.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                Weldano.AmiGridView.InvoiceGridCalculate_Transport(ref dataGridView1);
                Fill_SequenceNo();
            }
            catch (Exception ExceptionGVCB)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ExceptionGVCB.Message + " Source : " + ExceptionGVCB.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        #endregion


        #endregion

        #region  ~  Timer Control  ~

        /// <summary>
        /// Refreshes dtpTime with the current time on each tick. Any exception is ignored, so
        /// nothing is shown or logged.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            try
            {
                dtpTime.Value = DateTime.Now.ToLocalTime();
            }
            catch (Exception)
            {

            }
        }
        #endregion

    }
}
