/*
 * Copies the fixed block of charge, tax and total rows at the bottom of the invoice grid into
 * ObjInvoice, and prepares the popup pick lists the form shows for customers, suppliers and
 * transport. SetChargesAndTotal walks the last 33 grid rows by offset from Rows.Count and stores a
 * description, a rate string and an amount for each charge or tax row, plus each subtotal, the
 * round-off and the bill amount. It calls SetChargesPerc for every charge and tax row, which packs
 * that row's sign, amount, entered value and operator into one comma-joined string. The ShowList
 * methods set the position, size, company, group and main/sub party settings on each list control
 * before it is shown. Each sub list reads the SelId of its main list, so the main list must have a
 * selection first.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_Invoice;

using ABM6_Item;
using ABM6_Reference;
using System.Reflection;

using Weldano;

namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesRetunAgencyNew : Form
    {
        /// <summary>
        /// Reads the grid's footer from the bottom up. The last 33 rows form one block: the first
        /// row holds pieces, metres and total 1, then five charges, a subtotal, five taxes, a
        /// subtotal, five charges, a subtotal, five taxes, a subtotal, five charges, subtotal 6,
        /// round-off and the bill amount. With 40 rows the block starts at index 7, charge 1 sits
        /// at index 8 and the bill amount at index 39. Any exception stops the copy part way, so
        /// the fields before it are updated and the later ones keep their previous values.
        /// </summary>
        private void SetChargesAndTotal()
        {
            try
            {
                // Pieces and metres are written only when the cell has text, so a blank cell
                // leaves the existing ObjInvoice value in place. A blank amount cell below sets
                // its field to 0 instead.
                if (dataGridView1[28, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[28, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    ObjInvoice.Pcs__IM_Pcs = System.Convert.ToDouble(dataGridView1[28, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                if (dataGridView1[29, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[29, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    ObjInvoice.Mtrs__IM_Mtrs = System.Convert.ToDouble(dataGridView1[29, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                // Column 35 holds each footer row's amount as text. An empty string means zero. A
                // null Value throws on ToString and ends the method through the catch.
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString() == "")
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                // Every charge and tax row follows the same pattern. The description comes from
                // column 3, the packed rate string from SetChargesPerc, and the amount from column
                // 35.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // SetChargesPerc returns null if it cannot parse the row. In that case this field
                // becomes null and the method carries on with the next row.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                if (dataGridView1[35, dataGridView1.Rows.Count - 32].Value.ToString() == "")
                {
                    ObjInvoice.Charges01Amt__IM_Charges01Amt = 0;
                }
                else
                {

                    ObjInvoice.Charges01Amt__IM_Charges01Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 32].Value.ToString());
                }
                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);
                if (dataGridView1[35, dataGridView1.Rows.Count - 31].Value.ToString() == "")
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 31].Value.ToString());
                }
                ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);
                if (dataGridView1[35, dataGridView1.Rows.Count - 30].Value.ToString() == "")
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 30].Value.ToString());
                }
                ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);
                if (dataGridView1[35, dataGridView1.Rows.Count - 29].Value.ToString() == "")
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 29].Value.ToString());
                }
                ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);
                if (dataGridView1[35, dataGridView1.Rows.Count - 28].Value.ToString() == "")
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 28].Value.ToString());
                }
                // The row after charges 1 to 5 is the second subtotal. It gets an amount only,
                // with no description or rate.
                if (dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString() == "")
                {
                    ObjInvoice.TotalAmt02__IM_TotalAmt02 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt02__IM_TotalAmt02 = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString());
                }
                // The first group of five taxes starts here, at offsets 26 to 22 from the end of
                // the grid.
                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);
                if (dataGridView1[35, dataGridView1.Rows.Count - 26].Value.ToString() == "")
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 26].Value.ToString());
                }
                ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, dataGridView1.Rows.Count - 25].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);
                if (dataGridView1[35, dataGridView1.Rows.Count - 25].Value.ToString() == "")
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 25].Value.ToString());
                }
                ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
                ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);
                if (dataGridView1[35, dataGridView1.Rows.Count - 24].Value.ToString() == "")
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 24].Value.ToString());
                }
                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                if (dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString() == "")
                {
                    ObjInvoice.Tax04Amt__IM_Tax04Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax04Amt__IM_Tax04Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());
                }
                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                if (dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString() == "")
                {
                    ObjInvoice.Tax05Amt__IM_Tax05Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax05Amt__IM_Tax05Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());
                }
                // The third subtotal sits between the first tax group and charges 6 to 10.
                if (dataGridView1[35, dataGridView1.Rows.Count - 21].Value.ToString() == "")
                {
                    ObjInvoice.TotalAmt03__IM_TotalAmt03 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt03__IM_TotalAmt03 = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 21].Value.ToString());
                }
                // Charges 6 to 10 take offsets 20 to 16, so they keep the same five-row spacing as
                // the groups above.
                ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[3, dataGridView1.Rows.Count - 20].Value.ToString();
                ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc(dataGridView1.Rows.Count - 20);
                if (dataGridView1[35, dataGridView1.Rows.Count - 20].Value.ToString() == "")
                {
                    ObjInvoice.Charges06Amt__IM_Charges06Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges06Amt__IM_Charges06Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 20].Value.ToString());
                }
                ObjInvoice.Charges07Desc__IM_Charges07Desc = dataGridView1[3, dataGridView1.Rows.Count - 19].Value.ToString();
                ObjInvoice.Charges07Perc__IM_Charges07Perc = SetChargesPerc(dataGridView1.Rows.Count - 19);
                if (dataGridView1[35, dataGridView1.Rows.Count - 19].Value.ToString() == "")
                {
                    ObjInvoice.Charges07Amt__IM_Charges07Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges07Amt__IM_Charges07Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 19].Value.ToString());
                }
                ObjInvoice.Charges08Desc__IM_Charges08Desc = dataGridView1[3, dataGridView1.Rows.Count - 18].Value.ToString();
                ObjInvoice.Charges08Perc__IM_Charges08Perc = SetChargesPerc(dataGridView1.Rows.Count - 18);
                if (dataGridView1[35, dataGridView1.Rows.Count - 18].Value.ToString() == "")
                {
                    ObjInvoice.Charges08Amt__IM_Charges08Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges08Amt__IM_Charges08Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 18].Value.ToString());
                }
                ObjInvoice.Charges09Desc__IM_Charges09Desc = dataGridView1[3, dataGridView1.Rows.Count - 17].Value.ToString();
                ObjInvoice.Charges09Perc__IM_Charges09Perc = SetChargesPerc(dataGridView1.Rows.Count - 17);
                if (dataGridView1[35, dataGridView1.Rows.Count - 17].Value.ToString() == "")
                {
                    ObjInvoice.Charges09Amt__IM_Charges09Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges09Amt__IM_Charges09Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 17].Value.ToString());
                }
                ObjInvoice.Charges10Desc__IM_Charges10Desc = dataGridView1[3, dataGridView1.Rows.Count - 16].Value.ToString();
                ObjInvoice.Charges10Perc__IM_Charges10Perc = SetChargesPerc(dataGridView1.Rows.Count - 16);
                if (dataGridView1[35, dataGridView1.Rows.Count - 16].Value.ToString() == "")
                {
                    ObjInvoice.Charges10Amt__IM_Charges10Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges10Amt__IM_Charges10Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 16].Value.ToString());
                }
                // The fourth subtotal follows charges 6 to 10, at offset 15.
                if (dataGridView1[35, dataGridView1.Rows.Count - 15].Value.ToString() == "")
                {
                    ObjInvoice.TotalAmt04__IM_TotalAmt04 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt04__IM_TotalAmt04 = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 15].Value.ToString());
                }
                // Taxes 6 to 10 take offsets 14 to 10 and are read the same way as taxes 1 to 5.
                ObjInvoice.tax06Desc__IM_Tax06Desc = dataGridView1[3, dataGridView1.Rows.Count - 14].Value.ToString();
                ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc(dataGridView1.Rows.Count - 14);
                if (dataGridView1[35, dataGridView1.Rows.Count - 14].Value.ToString() == "")
                {
                    ObjInvoice.Tax06Amt__IM_Tax06Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax06Amt__IM_Tax06Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 14].Value.ToString());
                }
                ObjInvoice.tax07Desc__IM_Tax07Desc = dataGridView1[3, dataGridView1.Rows.Count - 13].Value.ToString();
                ObjInvoice.Tax07Perc__IM_Tax07Perc = SetChargesPerc(dataGridView1.Rows.Count - 13);
                if (dataGridView1[35, dataGridView1.Rows.Count - 13].Value.ToString() == "")
                {
                    ObjInvoice.Tax07Amt__IM_Tax07Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax07Amt__IM_Tax07Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 13].Value.ToString());
                }
                ObjInvoice.tax08Desc__IM_Tax08Desc = dataGridView1[3, dataGridView1.Rows.Count - 12].Value.ToString();
                ObjInvoice.Tax08Perc__IM_Tax08Perc = SetChargesPerc(dataGridView1.Rows.Count - 12);
                if (dataGridView1[35, dataGridView1.Rows.Count - 12].Value.ToString() == "")
                {
                    ObjInvoice.Tax08Amt__IM_Tax08Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax08Amt__IM_Tax08Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 12].Value.ToString());
                }
                ObjInvoice.tax09Desc__IM_Tax09Desc = dataGridView1[3, dataGridView1.Rows.Count - 11].Value.ToString();
                ObjInvoice.Tax09Perc__IM_Tax09Perc = SetChargesPerc(dataGridView1.Rows.Count - 11);
                if (dataGridView1[35, dataGridView1.Rows.Count - 11].Value.ToString() == "")
                {
                    ObjInvoice.Tax09Amt__IM_Tax09Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax09Amt__IM_Tax09Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 11].Value.ToString());
                }
                ObjInvoice.tax10Desc__IM_Tax10Desc = dataGridView1[3, dataGridView1.Rows.Count - 10].Value.ToString();
                ObjInvoice.Tax10Perc__IM_Tax10Perc = SetChargesPerc(dataGridView1.Rows.Count - 10);
                if (dataGridView1[35, dataGridView1.Rows.Count - 10].Value.ToString() == "")
                {
                    ObjInvoice.Tax10Amt__IM_Tax10Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax10Amt__IM_Tax10Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 10].Value.ToString());
                }
                // The fifth subtotal, at offset 9, comes just before the last five charges.
                if (dataGridView1[35, dataGridView1.Rows.Count - 9].Value.ToString() == "")
                {
                    ObjInvoice.TotalAmt05__IM_TotalAmt05 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt05__IM_TotalAmt05 = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 9].Value.ToString());
                }
                // Charges 11 to 15 take offsets 8 to 4, which leaves the last three rows for
                // subtotal 6, round-off and the bill amount.
                ObjInvoice.Charges11Desc__IM_Charges11Desc = dataGridView1[3, dataGridView1.Rows.Count - 8].Value.ToString();
                ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc(dataGridView1.Rows.Count - 8);
                if (dataGridView1[35, dataGridView1.Rows.Count - 8].Value.ToString() == "")
                {
                    ObjInvoice.Charges11Amt__IM_Charges11Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges11Amt__IM_Charges11Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 8].Value.ToString());
                }
                ObjInvoice.Charges12Desc__IM_Charges12Desc = dataGridView1[3, dataGridView1.Rows.Count - 7].Value.ToString();
                ObjInvoice.Charges12Perc__IM_Charges12Perc = SetChargesPerc(dataGridView1.Rows.Count - 7);
                if (dataGridView1[35, dataGridView1.Rows.Count - 7].Value.ToString() == "")
                {
                    ObjInvoice.Charges12Amt__IM_Charges12Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges12Amt__IM_Charges12Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 7].Value.ToString());
                }
                ObjInvoice.Charges13Desc__IM_Charges13Desc = dataGridView1[3, dataGridView1.Rows.Count - 6].Value.ToString();
                ObjInvoice.Charges13Perc__IM_Charges13Perc = SetChargesPerc(dataGridView1.Rows.Count - 6);
                if (dataGridView1[35, dataGridView1.Rows.Count - 6].Value.ToString() == "")
                {
                    ObjInvoice.Charges13Amt__IM_Charges13Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges13Amt__IM_Charges13Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 6].Value.ToString());
                }
                ObjInvoice.Charges14Desc__IM_Charges14Desc = dataGridView1[3, dataGridView1.Rows.Count - 5].Value.ToString();
                ObjInvoice.Charges14Perc__IM_Charges14Perc = SetChargesPerc(dataGridView1.Rows.Count - 5);
                // From subtotal 6 to the bill amount, the amount cell must hold numeric text.
                if (dataGridView1[35, dataGridView1.Rows.Count - 5].Value.ToString() == "")
                    ObjInvoice.Charges14Amt__IM_Charges14Amt = 0;
                else
                    ObjInvoice.Charges14Amt__IM_Charges14Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 5].Value.ToString());
                ObjInvoice.Charges15Desc__IM_Charges15Desc = dataGridView1[3, dataGridView1.Rows.Count - 4].Value.ToString();
                ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc(dataGridView1.Rows.Count - 4);
                if (dataGridView1[35, dataGridView1.Rows.Count - 4].Value.ToString() == "")
                    ObjInvoice.Charges15Amt__IM_Charges15Amt = 0;
                else
                    ObjInvoice.Charges15Amt__IM_Charges15Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 4].Value.ToString());

                ObjInvoice.TotalAmt06__IM_TotalAmt06 = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value.ToString());

                ObjInvoice.RoundOff__IM_RndOff = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());

                ObjInvoice.BillAmt__IM_BillAmt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());
            }
            catch (Exception exc)
            {
                // The message carries the form name, the method name found through reflection, the
                // exception message and its source. It is shown to the user and also written to
                // the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds a string of the form "sign,amount,value,description,operator" for one grid row.
        /// For example, if column 31 holds "+", column 5 holds 1200, column 34 holds "5%" and
        /// column 2 holds "Freight", the result is "+,1200,5,Freight,%". The numbers pass through
        /// double, so they are formatted by double's ToString.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                // The sign is taken from column 31 as text. The code does not check that it is
                // null before calling ToString.
                string strSign = dataGridView1[31, intRow].Value.ToString();
                double dblAmt = 0;
                // Column 5 supplies the amount. A null cell counts as 0, but non-numeric text
                // throws.
                if (dataGridView1[5, intRow].Value == null)
                {
                    dblAmt = 0;
                }
                else
                {
                    dblAmt = System.Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }
                double dblValue;
                string strValue;
                // Column 34 holds the value the user typed, which may end in an operator
                // character. A null cell is treated as an empty string, which leads to the zero
                // case below.
                if (dataGridView1[34, intRow].Value == null)
                {
                    strValue = "";
                    dblValue = 0;
                }
                else
                {
                    strValue = dataGridView1[34, intRow].Value.ToString();
                }
                string strOperator;
                // Column 2 supplies the description for the packed string, while
                // SetChargesAndTotal reads its own description from column 3.
                string strDesc = dataGridView1[2, intRow].Value.ToString();
                strOperator = " ";
                dblValue = 0;
                string strOper;
                // Only text of two or more characters can carry a trailing operator. A single
                // character is always parsed as a plain number.
                if (strValue.Length > 1)
                {
                    // Only the last character is checked. For "5%" that is "%", and the number
                    // part is "5".
                    strOper = strValue.Substring(strValue.Length - 1, 1);
                    // The bitwise | on bools evaluates every comparison, but the result matches
                    // ||. The accepted operators are *, x, X, % and =.
                    if (strOper == "*" | strOper == "x" | strOper == "X" | strOper == "%" | strOper == "=")
                    {
                        strOperator = strOper;
                        // The text before the operator must parse as a double. Otherwise, for
                        // example with "a%", double.Parse throws and the method returns null.
                        dblValue = double.Parse(strValue.Substring(0, strValue.Length - 1));
                    }
                    else
                    {
                        // "#" marks a value with no recognised operator. Text such as "12.5" is
                        // then parsed whole, giving value 12.5 and operator "#".
                        strOperator = "#";
                        dblValue = double.Parse(strValue.ToString());
                    }
                }
                else if (strValue.Length == 1)
                {
                    // A single character must be a digit. For example, "7" gives value 7 with "#",
                    // while a lone "%" fails to parse and the method returns null.
                    dblValue = double.Parse(strValue);
                    strOperator = "#";
                }
                else
                {
                    // An empty or null value gives 0 with "#", so the packed string still has five
                    // fields.
                    dblValue = 0;
                    strOperator = "#";
                }


                // The fields are joined with commas in a fixed order: sign, amount, value,
                // description, operator.
                string strPerPcs = strSign + "," + (dblAmt) + "," + (dblValue) + "," + strDesc + "," + strOperator;
                return strPerPcs;
            }
            catch (Exception exc)
            {
                // The failure is reported like the other handlers. The null return lets the caller
                // go on and store null as the rate string.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Customer Show List
        /// </summary>
        private void alstCustomer_ShowList()
        {
            try
            {
                // The popup is placed relative to the gbWork group box, so it moves when that box
                // moves.
                alstCustParty.X_Axis = gbWork.Location.X + 150;
                alstCustParty.Y_Axis = gbWork.Location.Y + 90;
                alstCustParty.W_Width = 500;
                alstCustParty.H_Height = 350;
                // "Y" with MainPartyId 0 sets up the top-level customer list. The sub list below
                // uses "S" with the id selected here.
                alstCustParty.MainPartyFlag = "Y";
                alstCustParty.MainPartyId = 0;
                // The company object and the customer group number from Program.oGlobal choose
                // which parties the list offers.
                alstCustParty.objCmp = Program.MyCmp2;
                alstCustParty.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// OU List Party List grid
        /// </summary>
        private void alstCustomer1_ShowList()
        {
            try
            {
                // This list sits 30 pixels lower than the main customer list, at the same X
                // position and size.
                alstCustomer1.X_Axis = gbWork.Location.X + 150;
                alstCustomer1.Y_Axis = gbWork.Location.Y + 120;
                alstCustomer1.W_Width = 500;
                alstCustomer1.H_Height = 350;
                alstCustomer1.MainPartyFlag = "S";
                // SelId is read from the main customer list at the moment of this call. The main
                // list therefore needs a selection first, or this list is built for whatever SelId
                // currently holds.
                alstCustomer1.MainPartyId = alstCustParty.SelId;
                alstCustomer1.objCmp = Program.MyCmp2;
                alstCustomer1.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// OEM Supplier List
        /// </summary>
        private void alstSupplier_ShowList()
        {
            try
            {
                // The supplier lists use the same layout as the customer lists but sit lower on
                // the group box, at offsets 145 and 170.
                alstSupplierParty.X_Axis = gbWork.Location.X + 150;
                alstSupplierParty.Y_Axis = gbWork.Location.Y + 145;
                alstSupplierParty.W_Width = 500;
                alstSupplierParty.H_Height = 350;
                // "Y" and MainPartyId 0 mark the main supplier list. The supplier group number,
                // not the customer one, filters the parties.
                alstSupplierParty.MainPartyFlag = "Y";
                alstSupplierParty.MainPartyId = 0;
                alstSupplierParty.objCmp = Program.MyCmp2;
                alstSupplierParty.GrpNo = Program.oGlobal.GrpSupplier.ToString();

            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// OEM Supplier Sub List
        /// </summary>
        private void alstSupplier1_ShowList()
        {
            try
            {
                // This is the supplier sub list, 25 pixels below the main supplier list.
                alstSupplier1.X_Axis = gbWork.Location.X + 150;
                alstSupplier1.Y_Axis = gbWork.Location.Y + 170;
                alstSupplier1.W_Width = 500;
                alstSupplier1.H_Height = 350;
                alstSupplier1.MainPartyFlag = "S";
                // The selected main supplier's id becomes the parent id for this list, so
                // alstSupplierParty must have a selection before this runs.
                alstSupplier1.MainPartyId = alstSupplierParty.SelId;
                alstSupplier1.objCmp = Program.MyCmp2;
                alstSupplier1.GrpNo = Program.oGlobal.GrpSupplier.ToString();

            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Fills the transport list from keyword records instead of from a party group. Its
        /// position is fixed, not taken from gbWork, and it is narrower than the party lists at 300
        /// pixels.
        /// </summary>
        private void alstTrasport_ShowList()
        {
            try
            {

                alstTrasport.X_Axis = 170;
                alstTrasport.Y_Axis = 200;
                alstTrasport.W_Width = 300;
                alstTrasport.H_Height = 350;

                // The empty list created here is replaced at once by the result of FillList.
                List<Keyword> All_List = new List<Keyword>();

                // The keyword data layer returns the keyword records for key 12.
                All_List = Program.ObjKeywordDL.FillList(12L);
                List<AmisysItem> All_Items = new List<AmisysItem>();

                // Each keyword becomes one AmisysItem built from its KeyValue and Id, in the order
                // FillList returned them. An empty result gives an empty list.
                for (int i = 0; i < All_List.Count; i++)
                {
                    All_Items.Add(new AmisysItem(All_List[i].KeyValue__Z_KeyValue, All_List[i].Id__Z_Id));

                }

                // The whole Items list is assigned at the end, so a failure in the loop leaves the
                // control's previous items unchanged.
                alstTrasport.Items = All_Items;

            }
            catch (Exception exc)
            {
                // Loading errors are shown and logged like the others, and the transport list is
                // then left as it was.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
