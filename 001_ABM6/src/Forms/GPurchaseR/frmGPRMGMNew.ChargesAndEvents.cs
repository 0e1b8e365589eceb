/*
 * Fills and recalculates the charge, tax and stock parts of this form. FillSetChargesAndTotal
 * copies an invoice's charges, taxes, subtotals, round-off and bill amount into fixed rows counted
 * up from the bottom of dataGridView1, and calls ReversSetChargesPerc to split each packed
 * percentage string into cells. Choosing an entry in alstHSNCode sets CGST and SGST or IGST
 * percentages from a rate band, and editing the GST amount boxes recomputes total GST and net
 * amount. Changing cmbGodwon or txtCategory refills lstCaseNo, whose selection shows stock against
 * pending quantity, and editing txtTotal rewrites the amount column of DataGridView2. Several
 * methods catch exceptions, show them in a message box and write them to the exception log.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Weldano;
using ObbeNix;
using System.Collections.Generic;
using System.Linq;

namespace ABM_6.Forms.GPurchaseR
{
    public partial class frmGPRMGMNew : Form
    {
        #region Private Wigets
        /// <summary>
        /// Only its Location is used in this file, as the anchor from which the HSN list's position
        /// is offset.
        /// </summary>
        private GroupBox gbWork;
        /// <summary>
        /// FillSetChargesAndTotal addresses its last 33 rows by offset from Rows.Count, so the
        /// charge, tax and total rows must stay at the bottom in that fixed order.
        /// </summary>
        private DataGridView dataGridView1;
        private TextBox txtRate;
        /// <summary>
        /// Its SelId is the item key passed to both the case-number read and the pending-quantity
        /// read.
        /// </summary>
        WeldanoItemListGrid alstItem;
        private ComboBox cmbGodwon;
        private TextBox txtCategory;
        private TextBox txtRollNo;
        /// <summary>
        /// A SelId above zero is treated as a chosen entry; zero or less leaves all three GST
        /// percentages at "0".
        /// </summary>
        ObbeNixHSN alstHSNCode;
        private TextBox txtNetAmt;
        private TextBox txtigstAmt;
        private TextBox txtIgstPer;
        private TextBox txtsgstAmt;
        private TextBox txtcgstAmt;
        private TextBox txtsgstper;
        private TextBox txtcgstper;
        private TextBox txtTaxableAmt;
        private TextBox txtDiscper;
        /// <summary>
        /// An empty value or one equal to Program.oGlobal.StateCode selects the CGST plus SGST
        /// split; any other value selects IGST.
        /// </summary>
        private TextBox txtGStateCode;
        private TextBox txtTotalGST;
        /// <summary>
        /// Holds AmisysItem entries built in Fill_ListBox; its selection drives txtRollNo,
        /// txtPenQty and txtPendingQty.
        /// </summary>
        private ListBox lstCaseNo;
        private TextBox txtPendingQty;
        /// <summary>
        /// Row 1 and row 2 receive the total in column 11; rows whose column 0 is "P" can have that
        /// column reset to "0".
        /// </summary>
        private DataGridView DataGridView2;
        private TextBox txtRecAmt;
        private TextBox txtTotal;
        private TextBox txtPenQty;
        #endregion

        #region Define var...

        /// <summary>
        /// Shared buffer for the error text built in each catch block, overwritten by every new
        /// error.
        /// </summary>
        string LogMessage = "";
        /// <summary>
        /// Passed to the pending-quantity read on every case selection, and to the case-number read
        /// only when Flag is "E"; otherwise zero is passed there.
        /// </summary>
        public long ItemId = 0;
        #endregion
        #region Defination Object
        #endregion
        #region Funs...
        #region Private Funs..
        /// <summary>
        /// The rows from Count-33 to Count-1 are laid out as a subtotal, then five charge or tax
        /// rows, repeated six times, followed by round-off and bill amount. Each charge or tax row
        /// gets its description in column 3, its split percentage via ReversSetChargesPerc and its
        /// amount in column 55. Subtotal rows only get column 55. For example, with 40 rows,
        /// Charges01 lands in row 8 and BillAmt in row 39.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            try
            {
                // Any value other than "F" checks the box, including an empty flag; column 0 of
                // the round-off row holds it.
                if (ObjInvoice.RndFlag__IM_RndFlag == "F")
                {
                    dataGridView1[0, dataGridView1.Rows.Count - 2].Value = false;
                }
                else
                {
                    dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;
                }
                // Fewer than 33 rows make this index negative and the write throws; the catch then
                // skips every assignment below.
                dataGridView1[55, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // An invalid percentage string is caught inside ReversSetChargesPerc, so this
                // method still goes on to the amount and the following rows.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjInvoice.Charges01Perc__IM_Charges01Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjInvoice.Charges02Perc__IM_Charges02Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Amt__IM_Charges02Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjInvoice.Charges03Perc__IM_Charges03Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Amt__IM_Charges03Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjInvoice.Charges04Perc__IM_Charges04Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Amt__IM_Charges04Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjInvoice.Charges05Perc__IM_Charges05Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Amt__IM_Charges05Amt.ToString();
                // Subtotal rows such as this one only get an amount in column 55, with no
                // description or percentage.
                dataGridView1[55, dataGridView1.Rows.Count - 27].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjInvoice.Tax01Perc__IM_Tax01Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjInvoice.Tax02Perc__IM_Tax02Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjInvoice.Tax03Perc__IM_Tax03Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjInvoice.Tax04Perc__IM_Tax04Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjInvoice.Tax05Perc__IM_Tax05Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();
                dataGridView1[55, dataGridView1.Rows.Count - 21].Value = ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjInvoice.Charges06Perc__IM_Charges06Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Amt__IM_Charges06Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjInvoice.Charges07Perc__IM_Charges07Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Amt__IM_Charges07Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjInvoice.Charges08Perc__IM_Charges08Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Amt__IM_Charges08Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjInvoice.Charges09Perc__IM_Charges09Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjInvoice.Charges10Perc__IM_Charges10Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString();
                dataGridView1[55, dataGridView1.Rows.Count - 15].Value = ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjInvoice.Tax06Perc__IM_Tax06Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 14].Value = ObjInvoice.Tax06Amt__IM_Tax06Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ObjInvoice.tax07Desc__IM_Tax07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjInvoice.Tax07Perc__IM_Tax07Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 13].Value = ObjInvoice.Tax07Amt__IM_Tax07Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ObjInvoice.tax08Desc__IM_Tax08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjInvoice.Tax08Perc__IM_Tax08Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 12].Value = ObjInvoice.Tax08Amt__IM_Tax08Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ObjInvoice.tax09Desc__IM_Tax09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjInvoice.Tax09Perc__IM_Tax09Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 11].Value = ObjInvoice.Tax09Amt__IM_Tax09Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ObjInvoice.tax10Desc__IM_Tax10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjInvoice.Tax10Perc__IM_Tax10Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 10].Value = ObjInvoice.Tax10Amt__IM_Tax10Amt.ToString();
                dataGridView1[55, dataGridView1.Rows.Count - 9].Value = ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ObjInvoice.Charges11Perc__IM_Charges11Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Amt__IM_Charges11Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ObjInvoice.Charges12Perc__IM_Charges12Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Amt__IM_Charges12Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjInvoice.Charges13Perc__IM_Charges13Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Amt__IM_Charges13Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjInvoice.Charges14Perc__IM_Charges14Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Amt__IM_Charges14Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Desc__IM_Charges15Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ObjInvoice.Charges15Perc__IM_Charges15Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Amt__IM_Charges15Amt.ToString();
                dataGridView1[55, dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();
                // Same row as the round-off flag set at the top; column 55 holds the amount.
                dataGridView1[55, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();
                dataGridView1[55, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception e1)
            {
                // The message has the form "Err ~ form name ~ method() : message Source : source";
                // it is shown to the user and then written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e1.Message + " Source : " + e1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Splits strPerc into five comma-separated parts and writes them into row intRow. Part 1
        /// goes to column 31, part 2 as a number to column 5, part 4 to column 2, and part 3 to
        /// column 34 with part 5 appended unless part 5 is "#". Example: "A,10,B,C,#" gives column
        /// 31 "A", column 5 "10", column 34 "B" and column 2 "C". With "A,10,B,C,X", column 34
        /// becomes "BX".
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string str;
                string str1, str2, str3, str4, str5;
                double dbl;
                str = "";
                str = strPerc;
                // Each step takes the text before the next comma and keeps what follows it; the
                // kept length is the old length minus the taken part and the comma.
                str1 = str.Substring(0, str.IndexOf(','));
                str = str.Substring(str.IndexOf(',') + 1, str.Length - str1.Length - 1);
                str2 = str.Substring(0, str.IndexOf(','));
                str = str.Substring(str.IndexOf(',') + 1, str.Length - str2.Length - 1);
                // Part 2 must parse as a number in the current culture; otherwise a
                // FormatException ends the method here.
                dbl = Convert.ToDouble(str2);
                str3 = str.Substring(0, str.IndexOf(','));
                str = str.Substring(str.IndexOf(',') + 1, str.Length - str3.Length - 1);
                // Fewer than four commas make IndexOf return -1, so Substring throws before any
                // cell is written.
                str4 = str.Substring(0, str.IndexOf(','));
                str = str.Substring(str.IndexOf(',') + 1, str.Length - str4.Length - 1);
                str5 = str;
                // All cells are written only after parsing succeeds, so a malformed string leaves
                // this row unchanged.
                dataGridView1[31, intRow].Value = str1;
                dataGridView1[5, intRow].Value = dbl.ToString();
                dataGridView1[34, intRow].Value = str3;
                dataGridView1[2, intRow].Value = str4;
                // "#" marks an empty suffix. The write just above already set column 34 to part 3,
                // so only the else branch changes it.
                if (str5 == "#")
                {
                    dataGridView1[34, intRow].Value = str3;
                }
                else
                {
                    dataGridView1[34, intRow].Value = str3 + str5;
                }
            }
            catch (Exception e)
            {
                // Catching here lets FillSetChargesAndTotal continue with the next row after a bad
                // percentage string.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Manage alstHSNCode ObbeNixHSN text box 
        /// </summary>
        private void alstHSNCode_ShowList()
        {
            // Places the list 250 pixels right of and 150 pixels below gbWork's top-left corner,
            // at 420 by 350 pixels, and sets objCmp to Program.MyCmp2.
            alstHSNCode.X_Axis = gbWork.Location.X + 250;
            alstHSNCode.Y_Axis = gbWork.Location.Y + 150;
            alstHSNCode.W_Width = 420;
            alstHSNCode.H_Height = 350;
            alstHSNCode.objCmp = Program.MyCmp2;
        }
        /// <summary>
        /// on alstHSNCode ObbeNixHSN select index change
        /// </summary>

        private void alstHSNCode_SelIndexChanged()
        {
            try
            {
                // All three percentages are reset first, so the split not chosen below stays at
                // "0" and a failed lookup leaves zeros.
                txtcgstper.Text = "0";
                txtsgstper.Text = "0";
                txtIgstPer.Text = "0";
                if (alstHSNCode.SelId > 0)
                {
                    bool Igst = true;
                    // A match between the party's state code and the program's own state code, or
                    // no party code, means the CGST and SGST split is used instead of IGST.
                    if (txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode)
                    {
                        Igst = false;
                    }
                    DataTable oDT = new DataTable();
                    // Fills oDT with the rate bands of the selected entry, each row having
                    // HT_StartRate, HT_EndRate and the three GST rates.
                    Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref oDT, alstHSNCode.SelId);
                    for (int i = 0; i < oDT.Rows.Count; i++)
                    {
                        double start = 0, end = 0, rate = 0;
                        // The rate is read again on every pass. An empty txtRate counts as 0, and
                        // non-numeric text throws into the catch.
                        if (txtRate.Text != "")
                        {
                            rate = Convert.ToDouble(txtRate.Text.ToString());
                        }
                        start = double.Parse(oDT.Rows[i]["HT_StartRate"].ToString());
                        end = double.Parse(oDT.Rows[i]["HT_EndRate"].ToString());
                        // A band matches when the rate lies within start and end inclusive.
                        // Example: rate 500 matches a band from 0 to 1000 and ends the search.
                        if (start <= rate && end >= rate)
                        {
                            if (Igst == false)
                            {
                                txtcgstper.Text = oDT.Rows[i]["HT_CGST"].ToString();
                                txtsgstper.Text = oDT.Rows[i]["HT_SGST"].ToString();
                            }
                            else
                            {
                                txtIgstPer.Text = oDT.Rows[i]["HT_IGST"].ToString();
                            }
                            // The first band that matches by range wins and stops the loop.
                            break;
                        }
                        else if (end == 0)
                        {
                            // A band with end 0 whose range did not match still sets the rates,
                            // but the loop continues, so a later band that matches by range
                            // replaces them. Example: rate 1500 with bands 0–1000 and 1000–0 gets
                            // the second band's rates.
                            if (Igst == false)
                            {
                                txtcgstper.Text = oDT.Rows[i]["HT_CGST"].ToString();
                                txtsgstper.Text = oDT.Rows[i]["HT_SGST"].ToString();
                            }
                            else
                            {
                                txtIgstPer.Text = oDT.Rows[i]["HT_IGST"].ToString();
                            }
                        }
                    }
                }
            }
            catch (Exception e1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e1.Message + " Source : " + e1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #endregion
        #region Local Funs.
        /// <summary>
        /// The discount text allows digits and backspace (codes 48-57 and 8), plus at most one
        /// decimal point and one marker, "=" or "%". The branches are checked in order. Once a "."
        /// is present, another "." is refused and "=" or "%" is accepted only while no marker is.
        /// If "=" or "%" comes first, only "." remains allowed besides digits.
        /// </summary>
        private void txtDiscper_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Contains is checked on the current text, not on the caret position. Control keys
            // other than backspace, such as Enter (13), are also marked handled in every branch.
            if (txtDiscper.Text.Contains('.'))
            {
                if (((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != '=' && e.KeyChar != '%') || ((e.KeyChar == '=' || e.KeyChar == '%') && (txtDiscper.Text.Contains('=') || txtDiscper.Text.Contains('%'))))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else if (txtDiscper.Text.Contains('='))
            {
                // With "=" present and no ".", a second "=" or a "%" is refused, while "." is
                // still accepted.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != '.')
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else if (txtDiscper.Text.Contains('%'))
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != '.')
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
                // On text with no "." and no marker, digits, backspace, ".", "=" and "%" are all
                // accepted.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != '.' && e.KeyChar != '=' && e.KeyChar != '%')
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
        }
        /// <summary>
        /// This handler and the other GST percentage and amount key handlers pass their own text
        /// box to the shared KeyPressValidation.
        /// </summary>
        private void txtcgstper_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref this.txtcgstper, e);
        }
        private void txtsgstper_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref this.txtsgstper, e);
        }
        private void txtIgstPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref this.txtIgstPer, e);
        }

        /// <summary>
        /// A tax type change refills the invoice type list via Fill_CmbInvType1. The invoice type
        /// and sales handlers below continue the chain through fill_comboSales1 and Get_InvNo.
        /// </summary>
        private void cmbtaxtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            Fill_CmbInvType1();
        }
        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            fill_comboSales1();
        }
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            Get_InvNo();
        }
        #endregion
        #region Local Events.
        private void txtcgstAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref this.txtcgstAmt, e);
        }
        private void txtsgstAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref this.txtsgstAmt, e);
        }
        private void txtigstAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref this.txtigstAmt, e);
        }

        /// <summary>
        /// Recomputes total GST and net amount from the three GST amount boxes and the taxable
        /// amount. Empty boxes count as 0. Example: CGST 9, SGST 9, empty IGST and taxable 100 give
        /// total GST 18 and net 118.
        /// </summary>
        private void txtcgstAmt_TextChanged(object sender, EventArgs e)
        {
            try
            {
                double dblCGSTAmt = 0, dblSGSTAmt = 0, dblIGSTAmt = 0, dblTax = 0, dblNetAmt = 0, dblTaxableAmt = 0;
                if (txtcgstAmt.Text.ToString().Trim() != "")
                {
                    dblCGSTAmt = double.Parse(txtcgstAmt.Text.ToString());
                }
                if (txtsgstAmt.Text.ToString().Trim() != "")
                {
                    dblSGSTAmt = double.Parse(txtsgstAmt.Text.ToString());
                }
                if (txtigstAmt.Text.ToString().Trim() != "")
                {
                    dblIGSTAmt = double.Parse(txtigstAmt.Text.ToString());
                }
                // Setting txtTotalGST here raises its own TextChanged event, if any handler is
                // attached to it.
                dblTax = dblCGSTAmt + dblSGSTAmt + dblIGSTAmt;
                txtTotalGST.Text = dblTax.ToString();
                if (txtTaxableAmt.Text.ToString().Trim() != "")
                {
                    dblTaxableAmt = double.Parse(txtTaxableAmt.Text.ToString());
                }
                // Text that does not parse as a double in any of the four boxes throws into the
                // catch, so neither total is updated past that point.
                dblNetAmt = dblTaxableAmt + dblTax;
                txtNetAmt.Text = dblNetAmt.ToString();
            }
            catch (Exception e1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e1.Message + " Source : " + e1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// Changing cmbGodwon reloads the case list for the new value, which also clears the roll
        /// number and quantity boxes.
        /// </summary>
        private void cmbGodwon_SelectedIndexChanged(object sender, EventArgs e)
        {
            Fill_ListBox();
        }
        /// <summary>
        /// Shows the selected case's stock quantity (Value2) minus the pending quantity read for
        /// the item, category, cmbGodwon text, case text and ItemId. The difference goes to
        /// txtPenQty and the full subtraction to txtPendingQty. Example: stock 50 and pending 20
        /// give txtPenQty "30" and txtPendingQty "50-20=30". This handler has no catch, so an
        /// exception from the read reaches the caller.
        /// </summary>
        void lstCaseNo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // No selection or an empty case text takes the else branch, which resets the three
            // boxes.
            string strDesc = lstCaseNo.SelectedItem == null ? "" : ((AmisysItem)lstCaseNo.SelectedItem).Text.ToString();
            if (strDesc.Length > 0)
            {
                txtRollNo.Text = strDesc.ToString();
                double doubleCaseStockQty = ((AmisysItem)lstCaseNo.SelectedItem).Value2;
                double PendingQty = 0;
                PendingQty = ObjPurchaseDL.ReadAll_PurchasePendingQty_VALRALIN(alstItem.SelId, txtCategory.Text.ToString(), cmbGodwon.Text.ToString(), strDesc, ItemId);
                double UsedQty = doubleCaseStockQty - PendingQty;
                txtPenQty.Text = UsedQty.ToString();
                txtPendingQty.Text = doubleCaseStockQty.ToString() + "-" + PendingQty.ToString() + "=" + UsedQty.ToString();
            }
            else
            {
                txtRollNo.Text = "";
                txtPenQty.Text = "0";
                txtPendingQty.Text = "";
            }
        }
        /// <summary>
        /// Clears the roll number, quantity boxes and case list, then reloads the cases for the
        /// selected item, category text and cmbGodwon text.
        /// </summary>
        public void Fill_ListBox()
        {
            try
            {
                txtRollNo.Text = "";
                txtPenQty.Text = "0";
                txtPendingQty.Text = "";
                lstCaseNo.Items.Clear();
                List<ABM6_Invoice.Defination.InvoiceTransaction> List = new List<ABM6_Invoice.Defination.InvoiceTransaction>();
                // In mode "E" this.ItemId is passed to the read; otherwise 0 is passed.
                if (Flag == "E")
                {
                    List = ObjPurchaseDL.ReadAll_CaseNo_valralin(alstItem.SelId, txtCategory.Text.ToString(), cmbGodwon.Text.ToString(), this.ItemId);
                }
                else
                    List = ObjPurchaseDL.ReadAll_CaseNo_valralin(alstItem.SelId, txtCategory.Text.ToString(), cmbGodwon.Text.ToString(), 0);

                for (int i = 0; i < List.Count; i++)
                {
                    // Each entry is built from Desc3, Id, Remark4 and Mtrs of one returned record.
                    lstCaseNo.Items.Add(new AmisysItem(List[i].Desc3__IT_Desc3, List[i].Id__IT_Id, List[i].Remark4__IT_Remark4, List[i].Mtrs__IT_Mtrs));
                }
                if (lstCaseNo.Items.Count > 0)
                {
                    // Setting the ListBox Text selects the item whose text matches the first
                    // entry's ToString. This raises lstCaseNo_SelectedIndexChanged, which fills
                    // the roll number and quantities.
                    lstCaseNo.Text = lstCaseNo.Items[0].ToString();
                }
            }
            catch (Exception e2)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e2.Message + " Source : " + e2.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Every edit to txtCategory reloads the case list, so each keystroke triggers a new data
        /// read.
        /// </summary>
        void txtCategory_TextChanged(object sender, EventArgs e)
        {
            Fill_ListBox();
        }
        /// <summary>
        /// Writes txtTotal into column 11 of DataGridView2 rows 1 and 2. Empty boxes count as 0.
        /// When the received amount in txtRecAmt exceeds the total and is positive, the column 11
        /// amounts of the "P" rows are cleared first.
        /// </summary>
        void txtTotal_TextChanged(object sender, EventArgs e)
        {
            try
            {
                double dblTotalVal = 0;
                if (txtTotal.Text != null && txtTotal.Text.ToString() != "")
                {
                    dblTotalVal = Convert.ToDouble(txtTotal.Text.ToString());
                }
                double dblRecAmount = 0;
                if (txtRecAmt.Text != null && txtRecAmt.Text.ToString() != "")
                {
                    dblRecAmount = Convert.ToDouble(txtRecAmt.Text.ToString());
                }
                // Example: total 100 and received 150 take this branch. Total 200 and received 150
                // go straight to the else branch.
                if (dblRecAmount > dblTotalVal)
                {
                    if (dblRecAmount > 0)
                    {
                        // A grid holding one row or none is left unchanged in both branches.
                        if (DataGridView2.Rows.Count > 1)
                        {
                            // blnGridChanged is false only while the reset loop writes cells and
                            // is true again before rows 1 and 2 are written.
                            blnGridChanged = false;
                            // The loop starts at row 1 and stops before the last row, so row 0 and
                            // the final row are never reset.
                            for (int i = 1; i < DataGridView2.Rows.Count - 1; i++)
                            {

                                // Only "P" rows with a non-empty column 11 are touched: the amount
                                // becomes "0" and the checkbox in column 1 is cleared.
                                if (DataGridView2[0, i].Value.ToString() == "P")
                                {
                                    if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "")
                                    {
                                        DataGridView2[11, i].Value = "0";
                                        DataGridView2[1, i].Value = false;
                                    }
                                }
                            }
                            blnGridChanged = true;
                            // Rows 1 and 2 receive the total after the loop, so a reset of either
                            // row by the loop is overwritten here.
                            DataGridView2[11, 1].Value = dblTotalVal.ToString();
                            DataGridView2[11, 2].Value = dblTotalVal.ToString();
                        }
                    }
                }
                else
                {
                    // When the received amount does not exceed the total, no rows are cleared;
                    // only rows 1 and 2 get the new total.
                    if (DataGridView2.Rows.Count > 1)
                    {
                        DataGridView2[11, 1].Value = dblTotalVal.ToString();
                        DataGridView2[11, 2].Value = dblTotalVal.ToString();
                    }
                }

            }
            catch (Exception e2)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e2.Message + " Source : " + e2.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }

        #endregion
    }

}
