/*
 * Loads item rows of the invoice grid into the edit controls, works out each item row's GST split,
 * writes a fixed block of charge, tax and total rows at the bottom of the grid, and controls how
 * rows are deleted. Column 10 holds "I" on item rows, and loading, calculation, deletion and
 * numbering act only on those rows. The bottom rows are found by counting back from Rows.Count, so
 * that block must always be the last rows of the grid. Two form fields link the methods. Flag
 * becomes "E" once a row is loaded for editing, and deletion is refused while it holds that value.
 * blnGridChanged decides whether CellValueChanged runs the whole-grid recalculation in
 * AmiGridView.InvoiceGridCalculate_NoGST_Final, which also runs after rows are deleted.
 */
using System;
using System.Windows.Forms;
using Weldano;
using ObbeNix;

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGSRPharmaNew1 : Form
    {
        /// <summary>
        /// Copies the grid's current row into the entry controls so it can be edited, and records
        /// its index in IntRow and its group id in GrpId. Rows whose column 10 is empty or not "I"
        /// are ignored, and Flag is left as it was. If CurrentRow is null, or a required cell is
        /// null or not numeric, the exception goes to the catch. Controls already filled keep their
        /// new values, and Flag is not set to "E".
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow Row = new DataGridViewRow();
                Row = dataGridView1.CurrentRow;
                // Column 10 is the row-type marker, and only "I" (item) rows carry the item
                // columns read below.
                if (dataGridView1[10, Row.Index].Value != null && dataGridView1[10, Row.Index].Value.ToString() != "")
                {
                    if (dataGridView1[10, Row.Index].Value.ToString() == "I")
                    {
                        IntRow = Row.Index;
                        // Column 2 is the group id and must be an integer string. int.Parse throws
                        // on an empty or non-numeric value, and the catch below handles it.
                        GrpId = int.Parse(dataGridView1[2, Row.Index].Value.ToString());

                        // Columns 3, 5 and 7 are read without a null check, so an item row must
                        // always have group name, item name and batch filled.
                        string Txt = dataGridView1[3, Row.Index].Value.ToString();
                        cmbGroup.Text = Txt.ToString();
                        // The group name and id are given both to the combo box and to the item
                        // list's selection, so the item list is filtered by the same group.
                        alstItem.SelGroup = Txt.ToString();
                        alstItem.SelGroupId = GrpId;

                        // Column 4 is the item id and column 5 the item name. Both go to the item
                        // list's current selection instead of to a text box.
                        int Id = int.Parse(dataGridView1[4, Row.Index].Value.ToString());
                        Txt = dataGridView1[5, Row.Index].Value.ToString();
                        alstItem.SelText = Txt.ToString();
                        alstItem.SelId = Id;

                        Txt = dataGridView1[7, Row.Index].Value.ToString();
                        cmbbatch.Text = Txt;

                        if (dataGridView1[16, Row.Index].Value != null && dataGridView1[16, Row.Index].Value.ToString() != "")
                        {
                            txtPacking.Text = dataGridView1[16, Row.Index].Value.ToString();
                        }

                        if (dataGridView1[17, Row.Index].Value != null && dataGridView1[17, Row.Index].Value.ToString() != "")
                        {
                            // Convert.ToDateTime parses the cell text with the current culture, so
                            // the stored expiry date must be in a format that culture accepts.
                            dtpExpdate.Value = Convert.ToDateTime(dataGridView1[17, Row.Index].Value.ToString());
                        }

                        if (dataGridView1[18, Row.Index].Value != null && dataGridView1[18, Row.Index].Value.ToString() != "")
                        {
                            txtmrp.Text = dataGridView1[18, Row.Index].Value.ToString();
                        }

                        if (dataGridView1[19, Row.Index].Value != null && dataGridView1[19, Row.Index].Value.ToString() != "")
                        {
                            txtpts.Text = dataGridView1[19, Row.Index].Value.ToString();
                        }

                        if (dataGridView1[20, Row.Index].Value != null && dataGridView1[20, Row.Index].Value.ToString() != "")
                        {
                            txtptr.Text = dataGridView1[20, Row.Index].Value.ToString();
                        }


                        txtPcs.Text = dataGridView1[14, Row.Index].Value.ToString();
                        txtFreeQty.Text = dataGridView1[15, Row.Index].Value.ToString();


                        // Column 28 holds the quantity that Calculate reads, and column 34 holds
                        // the pre-tax unit rate that Calculate writes. The edit boxes therefore
                        // show the values from the last calculation.
                        txtPcs.Text = dataGridView1[28, Row.Index].Value.ToString();
                        txtRate.Text = dataGridView1[34, Row.Index].Value.ToString();

                        if (dataGridView1[12, Row.Index].Value != null && dataGridView1[12, Row.Index].Value.ToString() != "")
                        {
                            // Column 12 holds the HSN code id, parsed as a long, and column 11
                            // holds its text. Each one is copied only when present.
                            alstHSNCode.SelId = long.Parse(dataGridView1[12, Row.Index].Value.ToString());
                        }
                        if (dataGridView1[11, Row.Index].Value != null && dataGridView1[11, Row.Index].Value.ToString() != "")
                        {
                            alstHSNCode.SelText = dataGridView1[11, Row.Index].Value.ToString();
                        }

                        if (dataGridView1[40, Row.Index].Value != null && dataGridView1[40, Row.Index].Value.ToString() != "")
                        {
                            txtDiscper.Text = dataGridView1[40, Row.Index].Value.ToString();
                        }

                        if (dataGridView1[46, Row.Index].Value != null && dataGridView1[46, Row.Index].Value.ToString() != "")
                        {
                            txtcgstper.Text = dataGridView1[46, Row.Index].Value.ToString();
                        }

                        if (dataGridView1[48, Row.Index].Value != null && dataGridView1[48, Row.Index].Value.ToString() != "")
                        {
                            txtsgstper.Text = dataGridView1[48, Row.Index].Value.ToString();
                        }

                        if (dataGridView1[50, Row.Index].Value != null && dataGridView1[50, Row.Index].Value.ToString() != "")
                        {
                            txtIgstPer.Text = dataGridView1[50, Row.Index].Value.ToString();
                        }

                        if (dataGridView1[42, Row.Index].Value != null && dataGridView1[42, Row.Index].Value.ToString() != "")
                        {
                            txtDiscAmt.Text = dataGridView1[42, Row.Index].Value.ToString();
                        }

                        if (dataGridView1[45, Row.Index].Value != null && dataGridView1[45, Row.Index].Value.ToString() != "")
                        {
                            txtTaxableAmt.Text = dataGridView1[45, Row.Index].Value.ToString();
                        }

                        if (dataGridView1[47, Row.Index].Value != null && dataGridView1[47, Row.Index].Value.ToString() != "")
                        {
                            txtcgstAmt.Text = dataGridView1[47, Row.Index].Value.ToString();
                        }

                        if (dataGridView1[49, Row.Index].Value != null && dataGridView1[49, Row.Index].Value.ToString() != "")
                        {
                            txtsgstAmt.Text = dataGridView1[49, Row.Index].Value.ToString();
                        }

                        if (dataGridView1[51, Row.Index].Value != null && dataGridView1[51, Row.Index].Value.ToString() != "")
                        {
                            txtigstAmt.Text = dataGridView1[51, Row.Index].Value.ToString();
                        }
                        if (dataGridView1[52, Row.Index].Value != null && dataGridView1[52, Row.Index].Value.ToString() != "")
                        {
                            txtTotalGST.Text = dataGridView1[52, Row.Index].Value.ToString();
                        }
                        if (dataGridView1[55, Row.Index].Value != null && dataGridView1[55, Row.Index].Value.ToString() != "")
                        {
                            txtNetAmt.Text = dataGridView1[55, Row.Index].Value.ToString();
                        }



                        // Flag is set last, so it reads "E" only if every cell above was read
                        // without error. Deletion checks it before allowing a row to be removed.
                        Flag = "E";
                    }
                }
            }
            catch (Exception ex)
            {
                // Every handler in this file reports errors the same way. It builds a message from
                // the form name, the running method name, the exception text and its source, shows
                // it, and writes it to the exception log. The exception goes no further.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// A double-click on any cell loads the current row. If Flag was already "E" from an
        /// earlier load, the caption changes even when the row clicked is not an item row.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // The button caption reads "Edit" only when a row was loaded for editing.
                Fill_Controls_From_GridView();
                if (Flag == "E") btnAdd.Text = "Edit";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstTrasport_Load(object sender, EventArgs e)
        {

        }

        private void txtChallanNo_TextChanged(object sender, EventArgs e)
        {


        }
        /// <summary>
        /// Writes the stored order's charges, taxes and running totals into the last 33 grid rows.
        /// Column 3 gets the description and column 35 the amount. Counting back from the end, the
        /// rows are: total 1, charges 1–5, total 2, taxes 1–5, total 3, charges 6–10, total 4,
        /// taxes 6–10, total 5, charges 11–15, total 6, round off, and bill amount. For example,
        /// with 40 rows the first total goes to row 7 and the bill amount to row 39. There is no
        /// try/catch, so a grid shorter than 33 rows, or a null ObjOrder field, raises an exception
        /// to the caller.
        /// </summary>
        private void FillSetChargesAndTotalNew()
        {

            //// 1st Total Amount
            dataGridView1[35, (dataGridView1.Rows.Count - 33)].Value = ObjOrder.TotalAmt01__IM_TotalAmt01.ToString();

            //// 1st Charges
            dataGridView1[3, (dataGridView1.Rows.Count - 32)].Value = ObjOrder.Charges01Desc__IM_Charges01Desc.ToString();
            // ReversSetChargesPerc receives the footer row index and that line's stored
            // percentage. It is called between the description and the amount for each charge and
            // tax row.
            ReversSetChargesPerc((dataGridView1.Rows.Count - 32), ObjOrder.Charges01Perc__IM_Charges01Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 32)].Value = ObjOrder.Charges01Amt__IM_Charges01Amt.ToString();

            //// 2nd Charges
            dataGridView1[3, (dataGridView1.Rows.Count - 31)].Value = ObjOrder.Charges02Desc__IM_Charges02Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 31), ObjOrder.Charges02Perc__IM_Charges02Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 31)].Value = ObjOrder.Charges02Amt__IM_Charges02Amt.ToString();


            //// 3rd Charges
            dataGridView1[3, (dataGridView1.Rows.Count - 30)].Value = ObjOrder.Charges03Desc__IM_Charges03Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 30), ObjOrder.Charges03Perc__IM_Charges03Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 30)].Value = ObjOrder.Charges03Amt__IM_Charges03Amt.ToString();


            //// 4th Charges
            dataGridView1[3, (dataGridView1.Rows.Count - 29)].Value = ObjOrder.Charges04Desc__IM_Charges04Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 29), ObjOrder.Charges04Perc__IM_Charges04Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 29)].Value = ObjOrder.Charges04Amt__IM_Charges04Amt.ToString();


            //// 5th Charges
            dataGridView1[3, (dataGridView1.Rows.Count - 28)].Value = ObjOrder.Charges05Desc__IM_Charges05Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 28), ObjOrder.Charges05Perc__IM_Charges05Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 28)].Value = ObjOrder.Charges05Amt__IM_Charges05Amt.ToString();

            //// 2nd Total Amount
            dataGridView1[35, (dataGridView1.Rows.Count - 27)].Value = ObjOrder.TotalAmt02__IM_TotalAmt02.ToString();


            //// 1st Tax
            dataGridView1[3, (dataGridView1.Rows.Count - 26)].Value = ObjOrder.Tax01Desc__IM_Tax01Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 26), ObjOrder.Tax01Perc__IM_Tax01Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 26)].Value = ObjOrder.Tax01Amt__IM_Tax01Amt.ToString();

            //// 2nd Tax
            dataGridView1[3, (dataGridView1.Rows.Count - 25)].Value = ObjOrder.Tax02Desc__IM_Tax02Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 25), ObjOrder.Tax02Perc__IM_Tax02Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 25)].Value = ObjOrder.Tax02Amt__IM_Tax02Amt.ToString();

            //// 3rd Tax
            dataGridView1[3, (dataGridView1.Rows.Count - 24)].Value = ObjOrder.Tax03Des__IM_Tax03Desc.ToString();
            // The description fields are read by their exact names, which differ in spelling for
            // tax 3 and taxes 6–10. Each one must match the ObjOrder member exactly.
            ReversSetChargesPerc((dataGridView1.Rows.Count - 24), ObjOrder.Tax03Perc__IM_Tax03Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 24)].Value = ObjOrder.Tax03Amt__IM_Tax03Amt.ToString();

            //// 4th Tax
            dataGridView1[3, (dataGridView1.Rows.Count - 23)].Value = ObjOrder.Tax04Desc__IM_Tax04Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 23), ObjOrder.Tax04Perc__IM_Tax04Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 23)].Value = ObjOrder.Tax04Amt__IM_Tax04Amt.ToString();

            //// 5th Tax
            dataGridView1[3, (dataGridView1.Rows.Count - 22)].Value = ObjOrder.Tax05Desc__IM_Tax05Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 22), ObjOrder.Tax05Perc__IM_Tax05Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 22)].Value = ObjOrder.Tax05Amt__IM_Tax05Amt.ToString();

            //// 3rd Total Amount
            dataGridView1[35, (dataGridView1.Rows.Count - 21)].Value = ObjOrder.TotalAmt03__IM_TotalAmt03.ToString();


            //// 6th Charges
            dataGridView1[3, (dataGridView1.Rows.Count - 20)].Value = ObjOrder.Charges06Desc__IM_Charges06Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 20), ObjOrder.Charges06Perc__IM_Charges06Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 20)].Value = ObjOrder.Charges06Amt__IM_Charges06Amt.ToString();


            //// 7th Charges
            dataGridView1[3, (dataGridView1.Rows.Count - 19)].Value = ObjOrder.Charges07Desc__IM_Charges07Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 19), ObjOrder.Charges07Perc__IM_Charges07Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 19)].Value = ObjOrder.Charges07Amt__IM_Charges07Amt.ToString();

            //// 8th Charges
            dataGridView1[3, (dataGridView1.Rows.Count - 18)].Value = ObjOrder.Charges08Desc__IM_Charges08Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 18), ObjOrder.Charges08Perc__IM_Charges08Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 18)].Value = ObjOrder.Charges08Amt__IM_Charges08Amt.ToString();

            //// 9th Charges
            dataGridView1[3, (dataGridView1.Rows.Count - 17)].Value = ObjOrder.Charges09Desc__IM_Charges09Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 17), ObjOrder.Charges09Perc__IM_Charges09Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 17)].Value = ObjOrder.Charges09Amt__IM_Charges09Amt.ToString();

            //// 10th Charges
            dataGridView1[3, (dataGridView1.Rows.Count - 16)].Value = ObjOrder.Charges10Desc__IM_Charges10Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 16), ObjOrder.Charges10Perc__IM_Charges10Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 16)].Value = ObjOrder.Charges10Amt__IM_Charges10Amt.ToString();

            //// 4th Total Amount
            dataGridView1[35, (dataGridView1.Rows.Count - 15)].Value = ObjOrder.TotalAmt04__IM_TotalAmt04.ToString();


            //// 6th Tax
            dataGridView1[3, (dataGridView1.Rows.Count - 14)].Value = ObjOrder.tax06Desc__IM_Tax06Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 14), ObjOrder.Tax06Perc__IM_Tax06Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 14)].Value = ObjOrder.Tax06Amt__IM_Tax06Amt.ToString();

            //// 7th Tax
            dataGridView1[3, (dataGridView1.Rows.Count - 13)].Value = ObjOrder.tax07Desc__IM_Tax07Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 13), ObjOrder.Tax07Perc__IM_Tax07Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 13)].Value = ObjOrder.Tax07Amt__IM_Tax07Amt.ToString();

            //// 8th Tax
            dataGridView1[3, (dataGridView1.Rows.Count - 12)].Value = ObjOrder.tax08Desc__IM_Tax08Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 12), ObjOrder.Tax08Perc__IM_Tax08Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 12)].Value = ObjOrder.Tax08Amt__IM_Tax08Amt.ToString();

            //// 9th Tax
            dataGridView1[3, (dataGridView1.Rows.Count - 11)].Value = ObjOrder.tax09Desc__IM_Tax09Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 11), ObjOrder.Tax09Perc__IM_Tax09Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 11)].Value = ObjOrder.Tax09Amt__IM_Tax09Amt.ToString();

            //// 10th Tax
            dataGridView1[3, (dataGridView1.Rows.Count - 10)].Value = ObjOrder.tax10Desc__IM_Tax10Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 10), ObjOrder.Tax10Perc__IM_Tax10Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 10)].Value = ObjOrder.Tax10Amt__IM_Tax10Amt.ToString();

            //// 5th Total Amount
            dataGridView1[35, (dataGridView1.Rows.Count - 9)].Value = ObjOrder.TotalAmt05__IM_TotalAmt05.ToString();


            //// 11th Charges
            dataGridView1[3, (dataGridView1.Rows.Count - 8)].Value = ObjOrder.Charges11Desc__IM_Charges11Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 8), ObjOrder.Charges11Perc__IM_Charges11Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 8)].Value = ObjOrder.Charges11Amt__IM_Charges11Amt.ToString();

            //// 12th Charges
            dataGridView1[3, (dataGridView1.Rows.Count - 7)].Value = ObjOrder.Charges12Desc__IM_Charges12Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 7), ObjOrder.Charges12Perc__IM_Charges12Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 7)].Value = ObjOrder.Charges12Amt__IM_Charges12Amt.ToString();

            //// 13th Charges
            dataGridView1[3, (dataGridView1.Rows.Count - 6)].Value = ObjOrder.Charges13Desc__IM_Charges13Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 6), ObjOrder.Charges13Perc__IM_Charges13Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 6)].Value = ObjOrder.Charges13Amt__IM_Charges13Amt.ToString();

            //// 14th Charges
            dataGridView1[3, (dataGridView1.Rows.Count - 5)].Value = ObjOrder.Charges14Desc__IM_Charges14Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 5), ObjOrder.Charges14Perc__IM_Charges14Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 5)].Value = ObjOrder.Charges14Amt__IM_Charges14Amt.ToString();

            //// 15th Charges
            dataGridView1[3, (dataGridView1.Rows.Count - 4)].Value = ObjOrder.Charges15Desc__IM_Charges15Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 4), ObjOrder.Charges15Perc__IM_Charges15Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 4)].Value = ObjOrder.Charges15Amt__IM_Charges15Amt.ToString();

            //// 6th Total Amount
            dataGridView1[35, (dataGridView1.Rows.Count - 3)].Value = ObjOrder.TotalAmt06__IM_TotalAmt06.ToString();

            //// Round Off
            dataGridView1[35, (dataGridView1.Rows.Count - 2)].Value = ObjOrder.RoundOff__IM_RndOff.ToString();

            //// Invoice Total
            dataGridView1[35, (dataGridView1.Rows.Count - 1)].Value = ObjOrder.BillAmt__IM_BillAmt.ToString();

        }



        /// <summary>
        /// Works out one item row from its tax-inclusive amount in column 13 and its quantity in
        /// column 28. The amount is divided by (1 + total GST rate) to get the pre-tax unit rate,
        /// which goes in column 34. That rate is multiplied by the quantity to give the taxable
        /// amount, and CGST, SGST and IGST are each charged on it. The tax total goes in column 52
        /// and the net amount in column 55. Rows other than item rows are left unchanged.
        /// </summary>
        public void Calculate(int rowindex)
        {
            try
            {
                if (dataGridView1[10, rowindex].Value != null && dataGridView1[10, rowindex].Value.ToString() == "I")
                {
                    // blnGridChanged is cleared while cells are written, so that each write does
                    // not trigger the CellValueChanged recalculation. It is set back after the
                    // writes, or in the catch if one of them fails.
                    blnGridChanged = false;
                    double qty = 0.0; double TaxableAmt = 0.0; double cgstAmt = 0.0; double cgstPer = 0.0;
                    double sgstAmt = 0.0; double sgstPer = 0.0; double igstAmt = 0.0; double igstPer = 0.0; double TotalAmt = 0.0;
                    // If the quantity cell is empty, qty stays 0. The taxable amount then becomes
                    // 0, so every tax and total written below is 0.
                    if (dataGridView1[28, rowindex].Value != null && dataGridView1[28, rowindex].Value.ToString() != "")
                    {
                        qty = Convert.ToDouble(dataGridView1[28, rowindex].Value.ToString());
                        // A zero quantity is written back as "1" in the cell and used as 1.
                        if (qty == 0)
                        {
                            qty = 1;
                            dataGridView1[28, rowindex].Value = "1";
                        }
                    }

                    double Amt = 0.00; double Cg = 0.00; double Sg = 0.00; double Ig = 0.00; double CgPer = 0.00; double SgPer = 0.00; double IgPer = 0.00; double TGstPer = 0.00;

                    // A missing amount or rate counts as 0, so an item with no GST rates keeps its
                    // full amount as the taxable value.
                    if (dataGridView1[13, rowindex].Value != null && dataGridView1[13, rowindex].Value.ToString() != "")
                    {
                        Amt = Convert.ToDouble(dataGridView1[13, rowindex].Value.ToString());
                    }
                    if (dataGridView1[46, rowindex].Value != null && dataGridView1[46, rowindex].Value.ToString() != "")
                    {
                        Cg = Convert.ToDouble(dataGridView1[46, rowindex].Value.ToString());
                    }
                    if (dataGridView1[48, rowindex].Value != null && dataGridView1[48, rowindex].Value.ToString() != "")
                    {
                        Sg = Convert.ToDouble(dataGridView1[48, rowindex].Value.ToString());
                    }
                    if (dataGridView1[50, rowindex].Value != null && dataGridView1[50, rowindex].Value.ToString() != "")
                    {
                        Ig = Convert.ToDouble(dataGridView1[50, rowindex].Value.ToString());
                    }
                    CgPer = Cg / 100;
                    SgPer = Sg / 100;
                    IgPer = Ig / 100;
                    // TGstPer is the divisor that removes tax from the inclusive amount. With CGST
                    // 9 and SGST 9 and no IGST it is 1.18, so an amount of 118 gives a unit rate
                    // of 100.
                    TGstPer = CgPer + SgPer + IgPer + 1;

                    TaxableAmt = Amt / TGstPer;
                    // The unit rate is rounded to 2 places for display only. The unrounded value
                    // is multiplied by qty, so rounding happens once on the extended amount. For
                    // example, 100 × 2 gives 200.
                    dataGridView1[34, rowindex].Value = (Math.Round(TaxableAmt, 2, MidpointRounding.AwayFromZero)).ToString();

                    // AwayFromZero rounds exact halves upward in size, so 0.125 becomes 0.13
                    // rather than 0.12.
                    TaxableAmt = Math.Round((qty * TaxableAmt), 2, MidpointRounding.AwayFromZero);

                    if (dataGridView1[46, rowindex].Value != null && dataGridView1[46, rowindex].Value.ToString() != "")
                    {
                        cgstPer = Convert.ToDouble(dataGridView1[46, rowindex].Value.ToString());
                    }
                    // Each tax is charged on the rounded taxable amount and rounded on its own.
                    // Continuing the example, 9% of 200 gives CGST 18 and SGST 18, and IGST 0 is
                    // written to column 51.
                    cgstAmt = (TaxableAmt) * cgstPer / 100;
                    cgstAmt = Math.Round(cgstAmt, 2, MidpointRounding.AwayFromZero);
                    dataGridView1[47, rowindex].Value = cgstAmt.ToString();

                    if (dataGridView1[48, rowindex].Value != null && dataGridView1[48, rowindex].Value.ToString() != "")
                    {
                        sgstPer = Convert.ToDouble(dataGridView1[48, rowindex].Value.ToString());
                    }
                    sgstAmt = (TaxableAmt) * sgstPer / 100;
                    sgstAmt = Math.Round(sgstAmt, 2, MidpointRounding.AwayFromZero);
                    dataGridView1[49, rowindex].Value = sgstAmt.ToString();

                    if (dataGridView1[50, rowindex].Value != null && dataGridView1[50, rowindex].Value.ToString() != "")
                    {
                        igstPer = Convert.ToDouble(dataGridView1[50, rowindex].Value.ToString());
                    }
                    igstAmt = (TaxableAmt) * igstPer / 100;
                    igstAmt = Math.Round(igstAmt, 2, MidpointRounding.AwayFromZero);
                    dataGridView1[51, rowindex].Value = igstAmt.ToString();

                    // The GST total is the sum of the three rounded taxes, not the total rate
                    // applied again. Here 18 + 18 + 0 = 36, and the net amount is 200 + 36 = 236.
                    double tempGstAmt = cgstAmt + sgstAmt + igstAmt;
                    tempGstAmt = Math.Round(tempGstAmt, 2, MidpointRounding.AwayFromZero);
                    TotalAmt = (TaxableAmt) + tempGstAmt;
                    TotalAmt = Math.Round(TotalAmt, 2, MidpointRounding.AwayFromZero);
                    dataGridView1[52, rowindex].Value = tempGstAmt.ToString();
                    dataGridView1[55, rowindex].Value = TotalAmt.ToString();

                    // The flag is set back only after all seven cells (34, 47, 49, 51, 52, 55 and
                    // possibly 28) have been written.
                    blnGridChanged = true;
                } 
            }
            catch (Exception ex)
            {
                blnGridChanged = true;
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs after any cell value changes, but only while blnGridChanged is true. It passes the
        /// bale count to the grid calculator, recalculates the whole grid, and then copies the last
        /// row's quantity and amount into the summary boxes.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    // AmiGridView.BaleNo is updated only when the bales box has text. If the box
                    // is empty, the value set last time is used. Non-numeric text makes int.Parse
                    // throw, and the grid is not recalculated.
                    if (txtNoOfBales.Text != null && txtNoOfBales.Text.ToString()!="")
                    {
                        AmiGridView.BaleNo = int.Parse(txtNoOfBales.Text.ToString());    
                    }

                    Weldano.AmiGridView.InvoiceGridCalculate_NoGST_Final(ref dataGridView1, "", "");

                    int rowCount = dataGridView1.Rows.Count;
                    // The last row is the bill-amount row of the footer. A null value in column 28
                    // or 55 there throws, and the summary boxes are not updated.
                    txtP.Text = dataGridView1[28, rowCount - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[55, rowCount - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
     
        /// <summary>
        /// Decides whether a row the user is deleting may be removed. This event comes before the
        /// row leaves the grid, so setting e.Cancel keeps the row. Making it visible again keeps it
        /// on screen.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // While a row is loaded for editing, deletion is refused so that IntRow, which
                // points at the loaded row, still refers to the same row.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                int CurRow = e.Row.Index;
                string RecordType = "";
                // Column 10 is read without a null check. A row with no type marker throws here,
                // and the catch cancels the deletion.
                if (dataGridView1[10, CurRow].Value.ToString() == "I")
                {
                    RecordType = "T";
                }


                // Only item rows can be deleted. Footer and other rows always have the deletion
                // cancelled.
                if (RecordType == "T")
                {
                    // The log records the current cell's displayed text, which is not always the
                    // item name column.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                    Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                // Runs after the confirmation box whatever the answer, while the row is still in
                // the grid. UserDeletedRow recalculates again once the row is gone.
                AmiGridView.InvoiceGridCalculate_NoGST_Final(ref dataGridView1, "", "");

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // Any error during these checks cancels the deletion, so the row is never lost
                // because of a failed check.
                e.Cancel = true;
                e.Row.Visible = true;
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Asks the user to confirm deleting the row. If the answer is No, the pending deletion is
        /// cancelled and the row stays visible. If the answer is Yes, the event arguments are left
        /// unchanged, so the grid goes on to remove the row.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                switch (MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        // Recalculation happens only when blnGridChanged is true, so it is
                        // skipped while cells are being written.
                        if (blnGridChanged)
                        {
                            AmiGridView.InvoiceGridCalculate_NoGST_Final(ref dataGridView1, "", "");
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
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes each item row's grid index into column 0 as its sequence number. Other rows are
        /// skipped, so numbers have gaps where those rows sit. For example, items at rows 0, 1 and
        /// 3 with another row at 2 get 0, 1 and 3. A null marker in column 10 throws and ends the
        /// loop, so later rows keep their old numbers.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long grdqty = dataGridView1.Rows.Count;
                for (int i = 0; i < grdqty; i++)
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
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs after the row has been removed. It recalculates the grid without that row, then
        /// renumbers the remaining item rows so their numbers match the new indices.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                AmiGridView.InvoiceGridCalculate_NoGST_Final(ref dataGridView1, "", "");
                Fill_SequenceNo();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
