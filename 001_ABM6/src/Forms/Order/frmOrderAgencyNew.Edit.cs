/*
 * Loads a saved agency order into the form and moves values between the order grid and the entry
 * controls. Fill_ControlsWithData reads the order by id into the shared ObjInvoice field, copies
 * its header values into text boxes, date pickers and lookup lists, and sums two reference amounts
 * into the advance box. It then calls Fillgv and FillSetChargesAndTotal, in that order.
 * FillSetChargesAndTotal writes every charge, tax, subtotal, round-off and bill amount into fixed
 * rows counted back from the grid's end, and hands each percentage string to ReversSetChargesPerc
 * to split across several columns. Fill_Trandata copies the grid's current row back into the item
 * entry controls, and each method catches its own exceptions, shows them and logs them.
 */
using ObbeNix;
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using IxveRix.Defination;

namespace ABM_6.Forms.Order
{
    //This class provides users the means to add/edit/view new orders.

    #region frmOrderAgencyNew
    public partial class frmOrderAgencyNew : Form
    {
        /// <summary>
        /// Copies the grid's current row into the item entry controls so the line can be edited.
        /// The grid columns it reads are 0 (GvId), 2 (group id), 3 (group text), 4 (item id), 5
        /// (item text), 6 (unit id), 12 and 13 (remarks), 25 (size), 26 (bales), 32 (quantity) and
        /// 34 (rate). The method works from dataGridView1.CurrentRow, not from the Id or ItemId
        /// arguments.
        /// </summary>
        public void Fill_Trandata(long Id, long ItemId, long GrpId)
        {
            try
            {
                // Both branches copy the same cells. The "New" branch parses GvId as a 64-bit
                // value, and every other SaveFlag value parses it as 32-bit, so there a cell
                // beyond Int32 range throws OverflowException, which the catch handles.
                if (SaveFlag == "New")
                {
                    ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
                    DataGridViewRow myrow = new DataGridViewRow();
                    // With no current row, CurrentRow is null and the next line throws
                    // NullReferenceException, which the catch reports; no control is changed in
                    // that case.
                    myrow = dataGridView1.CurrentRow;
                    int rowindex = myrow.Index;
                    // Cells 0 to 5 are read with no null check, so an empty cell in any of them
                    // ends the copy at that point. The controls already set keep their new values,
                    // and the rest keep their old ones.
                    GvId = Convert.ToInt64(dataGridView1[0, myrow.Index].Value.ToString());
                    // This overwrites the GrpId argument with the group id from column 2, so the
                    // value the caller passes has no effect beyond this point.
                    GrpId = int.Parse(dataGridView1[2, myrow.Index].Value.ToString());
                    string tmpgrp = dataGridView1[3, myrow.Index].Value.ToString();
                    cmbGroup.Text = tmpgrp.ToString();
                    int tmpitemid = int.Parse(dataGridView1[4, myrow.Index].Value.ToString());
                    string tmpitem = dataGridView1[5, myrow.Index].Value.ToString();
                    alstItem.SelText = tmpitem.ToString();
                    alstItem.SelId = tmpitemid;
                    // A unit id is optional. The null test and the empty-string test together keep
                    // int.Parse from receiving null or "" and throwing.
                    if (dataGridView1[6, myrow.Index].Value != null)
                    {
                        if (dataGridView1[6, myrow.Index].Value.ToString() != "")
                        {
                            int tmpunitid = int.Parse(dataGridView1[6, myrow.Index].Value.ToString());
                            // This selects the unit by matching the cell's id against each
                            // AmisysItem Value in cmbUnit. The loop has no break, so with
                            // duplicate Values the last match wins. With no match cmbUnit keeps
                            // its previous text. For example, unit id 3 and items {1:"Pcs",
                            // 3:"Mtr"} set the text to "Mtr".
                            for (int i = 0; i < cmbUnit.Items.Count; i++)
                            {
                                AmisysItem tmp = new AmisysItem();
                                tmp = (AmisysItem)cmbUnit.Items[i];
                                if (tmp.Value == tmpunitid)
                                {
                                    cmbUnit.Text = tmp.Text;
                                }
                            }
                        }
                    }
                    // Quantity and rate are read without a null check, so a null cell in column 32
                    // or 34 throws here. The size, bales and remark fields that follow are then
                    // left unchanged.
                    txtQty.Text = dataGridView1[32, this.dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[34, this.dataGridView1.CurrentRow.Index].Value.ToString();
                    if (dataGridView1[25, this.dataGridView1.CurrentRow.Index].Value == null)
                    {
                        txtSize.Text = "";
                    }
                    else
                    {
                        txtSize.Text = dataGridView1[25, this.dataGridView1.CurrentRow.Index].Value.ToString();
                    }
                    // Unlike size and the remarks, bales is only assigned when the cell is
                    // non-null, so a null cell leaves txtBales holding whatever the previous row
                    // put there.
                    if (dataGridView1[26, this.dataGridView1.CurrentRow.Index].Value != null)
                    {
                        txtBales.Text = dataGridView1[26, this.dataGridView1.CurrentRow.Index].Value.ToString();
                    }
                    // A null remark cell clears the text box, so the remarks from a previously
                    // selected row do not carry over.
                    if (dataGridView1[12, this.dataGridView1.CurrentRow.Index].Value == null)
                    {
                        txtItemRemarks.Text = "";
                    }
                    else
                    {
                        txtItemRemarks.Text = dataGridView1[12, this.dataGridView1.CurrentRow.Index].Value.ToString();
                    }
                    if (dataGridView1[13, this.dataGridView1.CurrentRow.Index].Value == null)
                    {
                        txtItemRemarks2.Text = "";
                    }
                    else
                    {
                        txtItemRemarks2.Text = dataGridView1[13, this.dataGridView1.CurrentRow.Index].Value.ToString();
                    }
                    }
                else
                {
                    ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
                    DataGridViewRow myrow = new DataGridViewRow();
                    // This branch repeats the "New" branch cell for cell. Only the width of the
                    // GvId conversion differs, so any column change must be made in both branches.
                    myrow = dataGridView1.CurrentRow;
                    int rowindex = myrow.Index;
                    // This branch also fills the second remark field from column 13.
                    GvId = Convert.ToInt32(dataGridView1[0, myrow.Index].Value.ToString());
                    GrpId = int.Parse(dataGridView1[2, myrow.Index].Value.ToString());
                    string tmpgrp = dataGridView1[3, myrow.Index].Value.ToString();
                    cmbGroup.Text = tmpgrp.ToString();
                    int tmpitemid = int.Parse(dataGridView1[4, myrow.Index].Value.ToString());
                    string tmpitem = dataGridView1[5, myrow.Index].Value.ToString();
                    alstItem.SelText = tmpitem.ToString();
                    alstItem.SelId = tmpitemid;
                    if (dataGridView1[6, myrow.Index].Value != null)
                    {
                        if (dataGridView1[6, myrow.Index].Value.ToString() != "")
                        {
                            int tmpunitid = int.Parse(dataGridView1[6, myrow.Index].Value.ToString());
                            for (int i = 0; i < cmbUnit.Items.Count; i++)
                            {
                                AmisysItem tmp = new AmisysItem();
                                tmp = (AmisysItem)cmbUnit.Items[i];
                                if (tmp.Value == tmpunitid)
                                {
                                    cmbUnit.Text = tmp.Text;
                                }
                            }
                        }
                    }
                    txtQty.Text = dataGridView1[32, this.dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[34, this.dataGridView1.CurrentRow.Index].Value.ToString();
                    if (dataGridView1[25, this.dataGridView1.CurrentRow.Index].Value == null)
                    {
                        txtSize.Text = "";
                    }
                    else
                    {
                        txtSize.Text = dataGridView1[25, this.dataGridView1.CurrentRow.Index].Value.ToString();
                    }
                    if (dataGridView1[26, this.dataGridView1.CurrentRow.Index].Value != null)
                    {
                        txtBales.Text = dataGridView1[26, this.dataGridView1.CurrentRow.Index].Value.ToString();
                    }
                    if (dataGridView1[12, this.dataGridView1.CurrentRow.Index].Value == null)
                    {
                        txtItemRemarks.Text = "";
                    }
                    else
                    {
                        txtItemRemarks.Text = dataGridView1[12, this.dataGridView1.CurrentRow.Index].Value.ToString();
                    }
                    if (dataGridView1[13, this.dataGridView1.CurrentRow.Index].Value == null)
                    {
                        txtItemRemarks2.Text = "";
                    }
                    else
                    {
                        txtItemRemarks2.Text = dataGridView1[13, this.dataGridView1.CurrentRow.Index].Value.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                // The message takes the form "Err ~ <form name> ~  <method>()  :   <exception
                // message> Source : <source>". It is shown in a MessageBox first and then written
                // through the global exception log, so the user sees it before logging runs.
                LogMessage = LogMessage = "Err" + " ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  " + ":" + "   " + ex.Message + " " + "Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Splits a comma-separated string of five fields into columns of one summary row. For
        /// "A,2.5,B,C,#", column 31 gets "A", column 5 gets "2.5", column 34 gets "B" and column 2
        /// gets "C". If the fifth field is not "#", it is appended to column 34, so "A,2.5,B,C,x"
        /// puts "Bx" there. Columns 2, 5 and 34 hold group id, item text and rate on item rows, but
        /// on these summary rows they carry parts of this string.
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string strTemp = "";
                strTemp = strPerc;
                // Each step takes the text before the first comma and keeps the remainder. The
                // length passed to Substring, Length - field.Length - 1, is exactly the rest of
                // the string because IndexOf(',') equals the field's length. For "A,2.5,B,C,#",
                // strTemp becomes "2.5,B,C,#" after the first step.
                string strSetChkChrg01 = strTemp.Substring(0, strTemp.IndexOf(','));
                // With fewer than four commas, IndexOf returns -1 at some step and Substring(0,
                // -1) throws ArgumentOutOfRangeException. The catch reports it and none of this
                // row's columns are written.
                strTemp = strTemp.Substring(strTemp.IndexOf(',') + 1, strTemp.Length - strSetChkChrg01.Length - 1);
                string strSetChkChrg02 = strTemp.Substring(0, strTemp.IndexOf(','));
                strTemp = strTemp.Substring(strTemp.IndexOf(',') + 1, strTemp.Length - strSetChkChrg02.Length - 1);
                // The second field must parse as a number under the current culture, or
                // FormatException stops the method before any cell is written. The parsed value is
                // written back through double.ToString, so "2.50" is stored as "2.5".
                double dblSetChkChrg01 = Convert.ToDouble(strSetChkChrg02);
                string strSetChkChrg03 = strTemp.Substring(0, strTemp.IndexOf(','));
                strTemp = strTemp.Substring(strTemp.IndexOf(',') + 1, strTemp.Length - strSetChkChrg03.Length - 1);
                string strSetChkChrg04 = strTemp.Substring(0, strTemp.IndexOf(','));
                strTemp = strTemp.Substring(strTemp.IndexOf(',') + 1, strTemp.Length - strSetChkChrg04.Length - 1);
                // The fifth field is whatever follows the fourth comma, so extra commas end up
                // inside it. For "A,2.5,B,C,x,y" it holds "x,y".
                string strSetChkChrg05 = strTemp;

                dataGridView1[31, intRow].Value = strSetChkChrg01;
                dataGridView1[5, intRow].Value = dblSetChkChrg01.ToString();
                dataGridView1[34, intRow].Value = strSetChkChrg03;
                dataGridView1[2, intRow].Value = strSetChkChrg04;
                // "#" marks an empty fifth field. In that case column 34 keeps only the third
                // field, which the line above has already written.
                if (strSetChkChrg05 == "#")
                { dataGridView1[34, intRow].Value = strSetChkChrg03; }
                else
                { dataGridView1[34, intRow].Value = strSetChkChrg03 + strSetChkChrg05; }

            }
            catch (Exception ex)
            {
                // Failures here are caught inside this method, so FillSetChargesAndTotal continues
                // with the next row after the message box is closed.
                LogMessage = LogMessage = "Err" + " ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  " + ":" + "   " + ex.Message + " " + "Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Writes the invoice's summary figures into the last 33 grid rows, addressed as Rows.Count
        /// minus an offset. Offsets 33, 27, 21, 15, 9 and 3 hold TotalAmt01 to TotalAmt06 in column
        /// 35, and offsets 2 and 1 hold round-off and bill amount. The five rows between each pair
        /// of totals hold, in turn, charges 1 to 5, taxes 1 to 5, charges 6 to 10, taxes 6 to 10
        /// and charges 11 to 15. The method reads the ObjInvoice field, so Fill_ControlsWithData
        /// must load it first.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            try
            {
                // With fewer than 33 rows the computed index is negative and the indexer throws.
                // The catch then reports it, and no summary row is written.
                dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ((IxveRix.Defination.baseOrder)(ObjInvoice)).TotalAmt01__IM_TotalAmt01.ToString();
                // Each charge or tax row is filled in three steps: the description goes into
                // column 3, ReversSetChargesPerc spreads the percentage string across columns 31,
                // 5, 34 and 2, and the amount goes into column 35. With a grid of 40 rows, this
                // first charge lands in row 8.
                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ((IxveRix.Defination.baseOrder)(ObjInvoice)).Charges01Desc__IM_Charges01Desc.ToString();
                // A malformed percentage string produces its own message box inside
                // ReversSetChargesPerc but does not stop this method. A null description or amount
                // does stop it, because ToString on null throws and every later row is left
                // unfilled.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ((IxveRix.Defination.baseOrder)(ObjInvoice)).Charges01Perc__IM_Charges01Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 32].Value = ((IxveRix.Defination.baseOrder)(ObjInvoice)).Charges01Amt__IM_Charges01Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ((IxveRix.Defination.baseOrder)(ObjInvoice)).Charges02Desc__IM_Charges02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ((IxveRix.Defination.baseOrder)(ObjInvoice)).Charges02Perc__IM_Charges02Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 31].Value = ((IxveRix.Defination.baseOrder)(ObjInvoice)).Charges02Amt__IM_Charges02Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ((IxveRix.Defination.baseOrder)(ObjInvoice)).Charges03Desc__IM_Charges03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ((IxveRix.Defination.baseOrder)(ObjInvoice)).Charges03Perc__IM_Charges03Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 30].Value = ((IxveRix.Defination.baseOrder)(ObjInvoice)).Charges03Amt__IM_Charges03Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 29].Value = ((IxveRix.Defination.baseOrder)(ObjInvoice)).Charges04Desc__IM_Charges04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ((IxveRix.Defination.baseOrder)(ObjInvoice)).Charges04Perc__IM_Charges04Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 29].Value = ((IxveRix.Defination.baseOrder)(ObjInvoice)).Charges04Amt__IM_Charges04Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 28].Value = ((IxveRix.Defination.baseOrder)(ObjInvoice)).Charges05Desc__IM_Charges05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ((IxveRix.Defination.baseOrder)(ObjInvoice)).Charges05Perc__IM_Charges05Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 28].Value = ((IxveRix.Defination.baseOrder)(ObjInvoice)).Charges05Amt__IM_Charges05Amt.ToString();
                // This subtotal row has no description or percentage; only column 35 is set. The
                // same holds for the other TotalAmt rows and the last two rows.
                dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ((IxveRix.Defination.baseOrder)(ObjInvoice)).TotalAmt02__IM_TotalAmt02.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ((IxveRix.Defination.baseOrder)(ObjInvoice)).Tax01Desc__IM_Tax01Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ((IxveRix.Defination.baseOrder)(ObjInvoice)).Tax01Perc__IM_Tax01Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 26].Value = ((IxveRix.Defination.baseOrder)(ObjInvoice)).Tax01Amt__IM_Tax01Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ((IxveRix.Defination.baseOrder)(ObjInvoice)).Tax02Desc__IM_Tax02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ((IxveRix.Defination.baseOrder)(ObjInvoice)).Tax02Perc__IM_Tax02Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 25].Value = ((IxveRix.Defination.baseOrder)(ObjInvoice)).Tax02Amt__IM_Tax02Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ((IxveRix.Defination.baseOrder)(ObjInvoice)).Tax03Des__IM_Tax03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ((IxveRix.Defination.baseOrder)(ObjInvoice)).Tax03Perc__IM_Tax03Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 24].Value = ((IxveRix.Defination.baseOrder)(ObjInvoice)).Tax03Amt__IM_Tax03Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ((IxveRix.Defination.baseOrder)(ObjInvoice)).Tax04Desc__IM_Tax04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ((IxveRix.Defination.baseOrder)(ObjInvoice)).Tax04Perc__IM_Tax04Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 23].Value = ((IxveRix.Defination.baseOrder)(ObjInvoice)).Tax04Amt__IM_Tax04Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ((IxveRix.Defination.baseOrder)(ObjInvoice)).Tax05Desc__IM_Tax05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ((IxveRix.Defination.baseOrder)(ObjInvoice)).Tax05Perc__IM_Tax05Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 22].Value = ((IxveRix.Defination.baseOrder)(ObjInvoice)).Tax05Amt__IM_Tax05Amt.ToString();
                dataGridView1[35, dataGridView1.Rows.Count - 21].Value = ((IxveRix.Defination.baseOrder)(ObjInvoice)).TotalAmt03__IM_TotalAmt03.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ((IxveRix.Defination.baseOrder)(ObjInvoice)).Charges06Desc__IM_Charges06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ((IxveRix.Defination.baseOrder)(ObjInvoice)).Charges06Perc__IM_Charges06Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 20].Value = ((IxveRix.Defination.baseOrder)(ObjInvoice)).Charges06Amt__IM_Charges06Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 19].Value = ((IxveRix.Defination.baseOrder)(ObjInvoice)).Charges07Desc__IM_Charges07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ((IxveRix.Defination.baseOrder)(ObjInvoice)).Charges07Perc__IM_Charges07Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 19].Value = ((IxveRix.Defination.baseOrder)(ObjInvoice)).Charges07Amt__IM_Charges07Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ((IxveRix.Defination.baseOrder)(ObjInvoice)).Charges08Desc__IM_Charges08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ((IxveRix.Defination.baseOrder)(ObjInvoice)).Charges08Perc__IM_Charges08Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 18].Value = ((IxveRix.Defination.baseOrder)(ObjInvoice)).Charges08Amt__IM_Charges08Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 17].Value = ((IxveRix.Defination.baseOrder)(ObjInvoice)).Charges09Desc__IM_Charges09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ((IxveRix.Defination.baseOrder)(ObjInvoice)).Charges09Perc__IM_Charges09Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 17].Value = ((IxveRix.Defination.baseOrder)(ObjInvoice)).Charges09Amt__IM_Charges09Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 16].Value = ((IxveRix.Defination.baseOrder)(ObjInvoice)).Charges10Desc__IM_Charges10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ((IxveRix.Defination.baseOrder)(ObjInvoice)).Charges10Perc__IM_Charges10Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 16].Value = ((IxveRix.Defination.baseOrder)(ObjInvoice)).Charges10Amt__IM_Charges10Amt.ToString();
                dataGridView1[35, dataGridView1.Rows.Count - 15].Value = ((IxveRix.Defination.baseOrder)(ObjInvoice)).TotalAmt04__IM_TotalAmt04.ToString();

                // The tax 6 to 10 description properties are read through names beginning with a
                // lowercase "tax", unlike the other groups.
                dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ((IxveRix.Defination.baseOrder)(ObjInvoice)).tax06Desc__IM_Tax06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ((IxveRix.Defination.baseOrder)(ObjInvoice)).Tax06Perc__IM_Tax06Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 14].Value = ((IxveRix.Defination.baseOrder)(ObjInvoice)).Tax06Amt__IM_Tax06Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ((IxveRix.Defination.baseOrder)(ObjInvoice)).tax07Desc__IM_Tax07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ((IxveRix.Defination.baseOrder)(ObjInvoice)).Tax07Perc__IM_Tax07Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 13].Value = ((IxveRix.Defination.baseOrder)(ObjInvoice)).Tax07Amt__IM_Tax07Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ((IxveRix.Defination.baseOrder)(ObjInvoice)).tax08Desc__IM_Tax08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ((IxveRix.Defination.baseOrder)(ObjInvoice)).Tax08Perc__IM_Tax08Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 12].Value = ((IxveRix.Defination.baseOrder)(ObjInvoice)).Tax08Amt__IM_Tax08Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ((IxveRix.Defination.baseOrder)(ObjInvoice)).tax09Desc__IM_Tax09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ((IxveRix.Defination.baseOrder)(ObjInvoice)).Tax09Perc__IM_Tax09Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 11].Value = ((IxveRix.Defination.baseOrder)(ObjInvoice)).Tax09Amt__IM_Tax09Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ((IxveRix.Defination.baseOrder)(ObjInvoice)).tax10Desc__IM_Tax10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ((IxveRix.Defination.baseOrder)(ObjInvoice)).Tax10Perc__IM_Tax10Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 10].Value = ((IxveRix.Defination.baseOrder)(ObjInvoice)).Tax10Amt__IM_Tax10Amt.ToString();
                // The fifth subtotal sits nine rows from the end. After it come charges 11 to 15
                // at offsets 8 to 4, then three rows of totals.
                dataGridView1[35, dataGridView1.Rows.Count - 9].Value = ((IxveRix.Defination.baseOrder)(ObjInvoice)).TotalAmt05__IM_TotalAmt05.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ((IxveRix.Defination.baseOrder)(ObjInvoice)).Charges11Desc__IM_Charges11Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ((IxveRix.Defination.baseOrder)(ObjInvoice)).Charges11Perc__IM_Charges11Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 8].Value = ((IxveRix.Defination.baseOrder)(ObjInvoice)).Charges11Amt__IM_Charges11Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 7].Value = ((IxveRix.Defination.baseOrder)(ObjInvoice)).Charges12Desc__IM_Charges12Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ((IxveRix.Defination.baseOrder)(ObjInvoice)).Charges12Perc__IM_Charges12Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 7].Value = ((IxveRix.Defination.baseOrder)(ObjInvoice)).Charges12Amt__IM_Charges12Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 6].Value = ((IxveRix.Defination.baseOrder)(ObjInvoice)).Charges13Desc__IM_Charges13Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ((IxveRix.Defination.baseOrder)(ObjInvoice)).Charges13Perc__IM_Charges13Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 6].Value = ((IxveRix.Defination.baseOrder)(ObjInvoice)).Charges13Amt__IM_Charges13Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 5].Value = ((IxveRix.Defination.baseOrder)(ObjInvoice)).Charges14Desc__IM_Charges14Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ((IxveRix.Defination.baseOrder)(ObjInvoice)).Charges14Perc__IM_Charges14Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 5].Value = ((IxveRix.Defination.baseOrder)(ObjInvoice)).Charges14Amt__IM_Charges14Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 4].Value = ((IxveRix.Defination.baseOrder)(ObjInvoice)).Charges15Desc__IM_Charges15Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ((IxveRix.Defination.baseOrder)(ObjInvoice)).Charges15Perc__IM_Charges15Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 4].Value = ((IxveRix.Defination.baseOrder)(ObjInvoice)).Charges15Amt__IM_Charges15Amt.ToString();


                // The last three rows always hold TotalAmt06, round-off and bill amount, in that
                // order, so rows added after the summary block would shift every offset used here.
                dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ((IxveRix.Defination.baseOrder)(ObjInvoice)).TotalAmt06__IM_TotalAmt06.ToString();
                dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ((IxveRix.Defination.baseOrder)(ObjInvoice)).RoundOff__IM_RndOff.ToString();
                dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ((IxveRix.Defination.baseOrder)(ObjInvoice)).BillAmt__IM_BillAmt.ToString();
               



            }
            catch (Exception ex)
            {
                // This catches only errors thrown directly in this method. Errors in
                // ReversSetChargesPerc are reported there and do not reach this handler.
                LogMessage = LogMessage = "Err" + " ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  " + ":" + "   " + ex.Message + " " + "Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Loads order Id and fills the whole form from it. The steps are: read the invoice into
        /// ObjInvoice, copy header values, select the matching discount type, compute the advance
        /// amount, build the grid with Fillgv and overlay the summary rows. Any exception stops the
        /// sequence at that step, and the controls filled so far keep their new values.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                // ObjInvoice is a form-level field, so this assignment also sets the data that
                // FillSetChargesAndTotal reads later in this method.
                ObjInvoice = ObjOrderDL.Read_Invoice_AgencyNew(Id);

                
                // The id is passed through Convert.ToInt64 and back to a string, so txtid shows a
                // plain integer.
                txtid.Text = Convert.ToInt64(((IxveRix.Defination.baseOrder)(ObjInvoice)).Id__IM_Id).ToString();

                // The customer party, the second customer and the supplier party are optional.
                // Their list boxes are only set when the name is non-null, and otherwise they keep
                // their current selection.
                if (((IxveRix.Defination.baseOrder)(ObjInvoice)).PartyNameCustomer != null)
                {
                    alstCustParty.SelText = ((IxveRix.Defination.baseOrder)(ObjInvoice)).PartyNameCustomer.ToString();
                    alstCustParty.SelId = Convert.ToInt32(((IxveRix.Defination.baseOrder)(ObjInvoice)).PartyId__IM_CPartyId.ToString());
                }

                if (((IxveRix.Defination.baseOrder)(ObjInvoice)).Customer2Name != null)
                {
                    alstcust2.SelText = ((IxveRix.Defination.baseOrder)(ObjInvoice)).Customer2Name.ToString();
                    alstcust2.SelId = Convert.ToInt32(((IxveRix.Defination.baseOrder)(ObjInvoice)).Customer2Id__IM_Cust2Id.ToString());
                }
                // The primary customer, supplier and agent names are read without a null check. A
                // null one throws here, and the catch ends the load before the grid and totals are
                // filled.
                alstCustomer1.SelText = ((IxveRix.Defination.baseOrder)(ObjInvoice)).CustName.ToString();
                alstCustomer1.SelId = Convert.ToInt32(((IxveRix.Defination.baseOrder)(ObjInvoice)).CustomerId__IM_CustId.ToString());

                if (((IxveRix.Defination.baseOrder)(ObjInvoice)).PartyNameSupplier != null)
                {
                    alstSupplierParty.SelText = ((IxveRix.Defination.baseOrder)(ObjInvoice)).PartyNameSupplier.ToString();
                    alstSupplierParty.SelId = Convert.ToInt32(((IxveRix.Defination.baseOrder)(ObjInvoice)).SuppPartyId__IM_SPartyId.ToString());
                }
                alstSupplier1.SelText = ((IxveRix.Defination.baseOrder)(ObjInvoice)).SupplierName.ToString();
                alstSupplier1.SelId = Convert.ToInt32(((IxveRix.Defination.baseOrder)(ObjInvoice)).SuppId__IM_SuppId.ToString());

                alstAgent.SelText = ((IxveRix.Defination.baseOrder)(ObjInvoice)).AgentName.ToString();
                alstAgent.SelId = Convert.ToInt32(((IxveRix.Defination.baseOrder)(ObjInvoice)).AgentId__IM_AgentId.ToString());


                // Each date is turned into a string and parsed back with Convert.ToDateTime, so
                // the conversion follows the current culture's date format in both directions.
                dtpEntryDate.Value = Convert.ToDateTime(((IxveRix.Defination.baseOrder)(ObjInvoice)).EntryDate__IM_EntryDate.ToString());
                txtInvNo.Text = ((IxveRix.Defination.baseOrder)(ObjInvoice)).InvNo__IM_InvNo.ToString();
                dtpInvoiceDate.Value = Convert.ToDateTime(((IxveRix.Defination.baseOrder)(ObjInvoice)).Date__IM_Date.ToString());

                txtOrderNo.Text = ((IxveRix.Defination.baseOrder)(ObjInvoice)).OrderNo__IM_OrderNo.ToString();
                dtpOrderDate.Value = Convert.ToDateTime(((IxveRix.Defination.baseOrder)(ObjInvoice)).OrderDate__IM_OrderDate.ToString());
                txtChallanNo.Text = ((IxveRix.Defination.baseOrder)(ObjInvoice)).ChallanNo__IM_ChallanNo.ToString();
                dtpChallanDate.Value = Convert.ToDateTime(((IxveRix.Defination.baseOrder)(ObjInvoice)).ChallanDate__IM_ChallanDate.ToString());
                txtLrNo.Text = ((IxveRix.Defination.baseOrder)(ObjInvoice)).LRNo__IM_LRNo.ToString();
                dtpLrDate.Value = Convert.ToDateTime(((IxveRix.Defination.baseOrder)(ObjInvoice)).LRDate__IM_LRDate.ToString());
                txtCustRefNo.Text = ((IxveRix.Defination.baseOrder)(ObjInvoice)).CustRefNo__IM_CustRefNo.ToString();
                txtRemarks.Text = ((IxveRix.Defination.baseOrder)(ObjInvoice)).Remarks1__IM_Remarks1.ToString();
                txtRemarks2.Text = ((IxveRix.Defination.baseOrder)(ObjInvoice)).Note1__IM_Note1.ToString();
                txtRemarks3.Text = ((IxveRix.Defination.baseOrder)(ObjInvoice)).Note2__IM_Note2.ToString();
                txtParty.Text = ((IxveRix.Defination.baseOrder)(ObjInvoice)).Remarks3__IM_Remarks3.ToString();
                cmbStation.Text = ((IxveRix.Defination.baseOrder)(ObjInvoice)).Remarks2__IM_Remarks2.ToString();
                txtTransport.Text = ((IxveRix.Defination.baseOrder)(ObjInvoice)).TransportName__IM_Transport.ToString();
                // The same transport name goes into both txtTransport and cmbTransport. Select(0,
                // Length) then highlights the whole combo text, so typing replaces it.
                cmbTransport.Text = ((IxveRix.Defination.baseOrder)(ObjInvoice)).TransportName__IM_Transport.ToString();
                cmbTransport.Select(0,cmbTransport.Text.Length);
                txtBaleNo.Text = ((IxveRix.Defination.baseOrder)(ObjInvoice)).BaleNo__IM_BaleNo.ToString();
                txtNoOfBales.Text = ((IxveRix.Defination.baseOrder)(ObjInvoice)).NoOFBale__IM_NoOfBale.ToString();

                txtDisc.Text = ((IxveRix.Defination.baseOrder)(ObjInvoice)).DiscPer__IM_DiscPer.ToString();
                txtSdays.Text = ((IxveRix.Defination.baseOrder)(ObjInvoice)).PymtDays__IM_PymtDays.ToString();
                txtEdays.Text = ((IxveRix.Defination.baseOrder)(ObjInvoice)).NetPymtDays__IM_NetPymtDays.ToString();
                txtOrderChangeRemarks.Text = ((IxveRix.Defination.baseOrder)(ObjInvoice)).Rno__IM_RNo.ToString();
                txtBank.Text = ((IxveRix.Defination.baseOrder)(ObjInvoice)).Note3__IM_Note3.ToString();
                txtdestination.Text = ((IxveRix.Defination.baseOrder)(ObjInvoice)).DeliveryAt__IM_DeliveryAt.ToString();
                txtfrom.Text = ((IxveRix.Defination.baseOrder)(ObjInvoice)).From__IM_From.ToString();





                // This picks the discount type by comparing each item's text with the stored Paid
                // value. There is no break, so duplicates resolve to the last match, and an
                // unmatched value leaves cmbTypeDis unchanged.
                for (int iitm = 0; iitm < cmbTypeDis.Items.Count; iitm++)
                {
                    AmisysItem tmpitm = new AmisysItem();
                    tmpitm = (AmisysItem)cmbTypeDis.Items[iitm];
                    if (tmpitm.Text == ((IxveRix.Defination.baseOrder)(ObjInvoice)).Paid__IM_Paid)
                    {
                        cmbTypeDis.Text = tmpitm.Text;
                    }
                }

                // The advance amount is the sum of two reference lookups: type "B" for this order
                // Id and type "C" for the form's InvoiceId field. For example, 1500 and 250 give
                // "1750".
                ABM6_reference.referenceD oDs = new ABM6_reference.referenceD(Program.MyCmp2, Program.oGlobal);
                double dd = oDs.ReadAllAmt(Id, "B");
                double bb = 0;
                bb = bb + dd;
                // This second lookup uses the InvoiceId field rather than the Id argument, so its
                // result depends on whatever InvoiceId held before this call.
                dd = oDs.ReadAllAmt(InvoiceId, "C");
                bb = bb + dd;
                txtAdvAmt.Text = bb.ToString();


                // Fillgv must run before FillSetChargesAndTotal, because the summary rows are
                // found by counting back from the row count that exists after the grid is built.
                Fillgv(Id);

                // This overwrites the last 33 rows that Fillgv produced with the invoice's charge,
                // tax and total figures.
                FillSetChargesAndTotal();

                // The total box shows the stored bill amount from the invoice, the same value
                // written into the grid's last row, rather than a sum of the grid.
                txtTotal.Text = ((IxveRix.Defination.baseOrder)(ObjInvoice)).BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {
                // The message is shown first and then logged, using this method's name, which
                // MethodBase.GetCurrentMethod returns at run time.
                LogMessage = "Err" + " ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  " + ":" + "   " + ex.Message + " " + "Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
    #endregion
}
