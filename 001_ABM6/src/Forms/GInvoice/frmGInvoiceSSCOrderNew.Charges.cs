/*
 * Copies the invoice object's charge, tax, subtotal, round-off and bill amounts into the bottom
 * block of dataGridView1, unpacking each packed percentage string into several columns of its row.
 * It also works out the CGST, SGST or IGST percentage from the selected HSN code's rate slabs and
 * the entered rate, and filters keystrokes in the percentage and discount boxes. It hides some
 * grid data errors for null cells and opens a modal keyword pick list for the party name and
 * delivery schedule boxes. FillSetChargesAndTotal calls ReversSetChargesPerc once per charge or
 * tax row, and a rate change runs GST_Fuction before alstHSNCode_SelIndexChanged.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using ABM6_Item;
using ABM6_Invoice;
using ABM_6.MDI;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceSSCOrderNew : Form
    {
        #region Procedure[Bind]

        #region Charges and Total Bind

        /// <summary>
        /// Fills the last 33 grid rows, counted back from Rows.Count, in a fixed layout: Count-33
        /// TotalAmt01, Count-32..-28 charges 01–05, Count-27 TotalAmt02, Count-26..-22 taxes 01–05,
        /// Count-21 TotalAmt03, Count-20..-16 charges 06–10, Count-15 TotalAmt04, Count-14..-10
        /// taxes 06–10, Count-9 TotalAmt05, Count-8..-4 charges 11–15, Count-3 TotalAmt06, Count-2
        /// round off, Count-1 bill amount. For example, with 40 rows the item rows are 0–6 and row
        /// 7 takes TotalAmt01. With fewer than 33 rows a negative index throws and the catch
        /// reports it.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            try
            {
                // Column 0 of the round-off row is a check box: a flag of exactly "F" clears it,
                // and any other value, including empty, ticks it.
                if (ObjInvoice.RndFlag__IM_RndFlag == "F")
                    dataGridView1[0, dataGridView1.Rows.Count - 2].Value = false;
                else
                    dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;

                #region new

                // In every row of this block, column 3 holds the description and column 55 the
                // amount. Subtotal rows such as this one get only column 55.
                dataGridView1[55, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // Runs after the description is written and before the amount. It writes only
                // columns 31, 5, 34 and 2, so it never overwrites columns 3 or 55 set here.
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
                // This is a subtotal row between charge group 01–05 and tax group 01–05, so it has
                // no description or percentage string.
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
                // Subtotal row between tax group 01–05 and charge group 06–10.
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
                // Subtotal row between charge group 06–10 and tax group 06–10. The tax 06–10
                // description properties use a lower-case "tax" prefix, unlike the others.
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
                // Subtotal row between tax group 06–10 and charge group 11–15.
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
                // TotalAmt06 follows charge group 11–15. The round-off amount and the bill amount
                // then fill the last two rows.
                dataGridView1[55, dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();
                dataGridView1[55, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();
                dataGridView1[55, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();

                #endregion new
            }
            catch (Exception ex)
            {
                // Any exception stops the fill at the failing statement. Rows written before it
                // keep their new values, and later rows keep their old ones. The message is shown
                // and then written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion Charges and Total Bind

        #region Reverse RemarkCHRGS CHRGSPerc TAXDesc TAXDescPerc Split and Bind

        /// <summary>
        /// Reverse RemarkCHRGS | CHRGSPerc | TAXDesc | TAXDescPerc Split and Bind
        /// </summary>
        /// <param name="intRow">int</param>
        /// <param name="strPerc">String</param>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            // Expects exactly five comma-separated fields: remark, percentage, amount, operator
            // and an in/out marker. For example, "A,5.50,100,+,#" gives Remark "A", Perc 5.5, Amt
            // "100", Operator "+" and InOut "#".
            try
            {
                String Data = "";
                Data = strPerc;

                // For Remark
                String Remark = Data.Substring(0, Data.IndexOf(','));
                // The length argument equals everything after the first comma, because
                // IndexOf(',') equals Remark.Length. The same pattern peels off each following
                // field.
                Data = Data.Substring(Data.IndexOf(',') + 1, Data.Length - Remark.Length - 1);

                // For Perc
                String IPerc = Data.Substring(0, Data.IndexOf(','));
                Data = Data.Substring(Data.IndexOf(',') + 1, Data.Length - IPerc.Length - 1);
                // This parse uses the current culture. A non-numeric percentage throws here,
                // before any cell is written, so the row keeps its previous values.
                Double Perc = Convert.ToDouble(IPerc);

                // For Amount
                String Amt = Data.Substring(0, Data.IndexOf(','));
                // If fewer than four commas are present, IndexOf returns -1 at one of these steps
                // and Substring(0, -1) throws. The catch below then reports it and nothing is
                // bound.
                Data = Data.Substring(Data.IndexOf(',') + 1, Data.Length - Amt.Length - 1);

                // For Operator
                String Operator = Data.Substring(0, Data.IndexOf(','));
                Data = Data.Substring(Data.IndexOf(',') + 1, Data.Length - Operator.Length - 1);

                //For InOut
                String InOut = Data;

                dataGridView1[31, intRow].Value = Remark;
                // The parsed double is written back, not the raw text, so "5.50" shows as "5.5".
                dataGridView1[5, intRow].Value = Perc.ToString();
                // Column 34 is written here and again below. Only the branch result remains.
                dataGridView1[34, intRow].Value = Amt;
                dataGridView1[2, intRow].Value = Operator;

                // When the marker is "#", column 34 keeps the bare amount. Any other marker is
                // appended, so "100" with marker "X" becomes "100X".
                if (InOut == "#")
                {
                    dataGridView1[34, intRow].Value = Amt;
                }
                else
                {
                    dataGridView1[34, intRow].Value = Amt + InOut;
                }
            }
            catch (Exception ex)
            {
                // The same reporting as the fill method. An exception here is caught locally, so
                // FillSetChargesAndTotal goes on to the next row.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion Reverse RemarkCHRGS CHRGSPerc TAXDesc TAXDescPerc Split and Bind

        #region alstHSNCode_ShowList Event And Set The Properties To Show The Alstlist

        /// <summary>
        /// alstHSNCode_ShowList Event And Set The Properties To Show The Alstlist
        /// </summary>
        private void alstHSNCode_ShowList()
        {
            // Places the HSN list relative to the gbWork group box's position with a fixed 420×350
            // size, and assigns Program.MyCmp2 to its objCmp.
            alstHSNCode.X_Axis = gbWork.Location.X + 250;
            alstHSNCode.Y_Axis = gbWork.Location.Y + 150;
            alstHSNCode.W_Width = 420;
            alstHSNCode.H_Height = 350;
            
            alstHSNCode.objCmp = Program.MyCmp2;
        }

        #endregion alstHSNCode_ShowList Event And Set The Properties To Show The Alstlist

        #region alstHSNCode_SelIndexChanged Event And Which GST State co Reward

        /// <summary>
        /// alstHSNCode_SelIndexChanged Event And Which GST State co Reward
        /// </summary>
        private void alstHSNCode_SelIndexChanged()
        {
            // Derives the GST percentage boxes from the selected HSN code's rate slabs and the
            // current txtRate value.
            try
            {
                // All three percentages are reset first, so a missing selection, no matching slab
                // or a swallowed exception leaves zeros instead of values from the last selection.
                txtcgstper.Text = "0";
                txtsgstper.Text = "0";
                txtIgstPer.Text = "0";

                // Nothing more is looked up unless an HSN entry is selected (SelId greater than
                // zero).
                if (alstHSNCode.SelId > 0)
                {
                    #region Retrive

                    Boolean Flg = true;
                    // An empty party state code, or one equal to Program.oGlobal.StateCode,
                    // chooses CGST plus SGST (Flg false). Any other state code chooses IGST only.
                    // The boxes not chosen stay at "0".
                    if (txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode)
                    {
                        Flg = false;
                    }

                    DataTable dt = new DataTable();
                    // Fills dt with the slab rows for the selected HSN id, each with HT_StartRate,
                    // HT_EndRate, HT_CGST, HT_SGST and HT_IGST.
                    Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref dt, alstHSNCode.SelId);

                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        double StartValue = 0;
                        double EndValue = 0;
                        double Value = 0;

                        // An empty rate is treated as 0. A non-numeric rate throws, and the empty
                        // catch leaves the zeros in place.
                        if (txtRate.Text != "")
                        {
                            Value = Convert.ToDouble(txtRate.Text.ToString());
                        }

                        // A slab value that does not parse as a number, for example a DBNull that
                        // prints as empty text, throws and ends the lookup with zeros or with
                        // whatever an earlier row already wrote.
                        StartValue = double.Parse(dt.Rows[i]["HT_StartRate"].ToString());
                        EndValue = double.Parse(dt.Rows[i]["HT_EndRate"].ToString());

                        // Both bounds are inclusive, and the first slab containing the rate wins
                        // because of the break.
                        if (StartValue <= Value && EndValue >= Value)
                        {
                            if (Flg == false)
                            {
                                txtcgstper.Text = dt.Rows[i]["HT_CGST"].ToString();
                                txtsgstper.Text = dt.Rows[i]["HT_SGST"].ToString();
                            }
                            else
                            {
                                txtIgstPer.Text = dt.Rows[i]["HT_IGST"].ToString();
                            }

                            break;
                        }
                        else if (EndValue == 0)
                        {
                            if (Flg == false)
                            {
                                txtcgstper.Text = dt.Rows[i]["HT_CGST"].ToString();
                                txtsgstper.Text = dt.Rows[i]["HT_SGST"].ToString();
                            }
                            else
                            {
                                txtIgstPer.Text = dt.Rows[i]["HT_IGST"].ToString();
                            }
                        }
                    }

                    #endregion Retrive
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion alstHSNCode_SelIndexChanged Event And Which GST State co Reward

        #region txtRate TextChange Event And Fill The GST Fuction

        /// <summary>
        /// GST_Fuction runs first. The percentage boxes are then re-derived, because the slab
        /// lookup depends on the rate.
        /// </summary>
        private void txtRate_TextChanged(object sender, EventArgs e)
        {
            GST_Fuction();
            alstHSNCode_SelIndexChanged();
        }

        #endregion txtRate TextChange Event And Fill The GST Fuction

        #region txtPcs TextChange Event And Fill The GST Fuction

        /// <summary>
        /// Only GST_Fuction runs here. The slab lookup reads txtRate, not the pieces, so the
        /// percentages do not change with the piece count.
        /// </summary>
        private void txtPcs_TextChanged(object sender, EventArgs e)
        {
            GST_Fuction();
        }

        #endregion txtPcs TextChange Event And Fill The GST Fuction

        #region SGST

        private void txtsgstper_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The box is passed by ref to the shared KeyPressValidation routine, which decides
            // e.Handled.
            KeyPressValidation(ref txtsgstper, e);
        }

        #endregion SGST

        #region CGST

        private void txtcgstper_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtcgstper, e);
        }

        #endregion CGST

        #region IGST

        private void txtIgstPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtIgstPer, e);
        }

        #endregion IGST

        #region Key Press Validation When Discount Textbox KeyPress

        /// <summary>
        /// Accepts digits and backspace (char 8), plus '.', '=' and '%' depending on what the text
        /// already holds. Setting e.Handled to true drops the key.
        /// </summary>
        private void txtDiscper_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The branches are tested in this order, so any text containing '.' follows this rule
            // even if it also holds '=' or '%'. A second '.' is refused, but '=' or '%' is still
            // accepted.
            if (System.Linq.Enumerable.Contains(txtDiscper.Text, '.'))
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '=' && e.KeyChar != '%')
                    e.Handled = true;
                else
                    e.Handled = false;
            }
            else if (System.Linq.Enumerable.Contains(txtDiscper.Text, '='))
            {
                // Once '=' is present without '.', only digits, backspace and '.' are accepted, so
                // no '%' or second '=' can be added.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
                    e.Handled = true;
                else
                    e.Handled = false;
            }
            else if (System.Linq.Enumerable.Contains(txtDiscper.Text, '%'))
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
                    e.Handled = true;
                else
                    e.Handled = false;
            }
            else
            {
                // Empty or purely numeric text accepts any of the three markers.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.' && e.KeyChar != '=' && e.KeyChar != '%')
                    e.Handled = true;
                else
                    e.Handled = false;
            }
        }

        #endregion Key Press Validation When Discount Textbox KeyPress

        #region dataGridView1_DataError [Error] For Cell Value

        /// <summary>
        /// Stops the grid from raising the error only when the cell value is null and the exception
        /// message exactly matches one of three texts. Every other error keeps its default
        /// ThrowException setting.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (e.Exception.Message == "Formatted value of the cell has a wrong type.")
            {
                object tt = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;

                if (tt == null)
                {
                    e.ThrowException = false;
                }
            }
            else if (e.Exception.Message == " is not a valid value for Boolean.")
            {
                object tt = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;

                if (tt == null)
                {
                    e.ThrowException = false;
                }
            }

            // This check is a separate if, not part of the chain above. It covers the check-box
            // cell type error, such as the round-off flag column.
            if (e.Exception.Message == "The value provided for the DataGridViewCheckBoxCell has the wrong type.")
            {
                object tt = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;

                if (tt == null)
                {
                    e.ThrowException = false;
                }
            }
        }

        #endregion dataGridView1_DataError [Error] For Cell Value

        #endregion Procedure[Bind]

        #region Event[Bind]

        #region PartyName KeyDown And OFF the Alstlist

        /// <summary>
        /// PartyName KeyDown And OFF the Alstlist
        /// </summary>
        private void txtpartyname_KeyDown(object sender, KeyEventArgs e)
        {
            // Each key down on the party name box opens the modal keyword list and writes back the
            // chosen item.
            try
            {
                ABM_6.MDI.frmList ofrmAList = new ABM_6.MDI.frmList();

                AmisysItem oitem;

                ofrmAList.strKeyCode = "PartyName";
                ofrmAList.Text = "PartyName";
                // Keyword group 97 is passed to FillList to load the party name entries.
                ofrmAList.intKeyNo = Convert.ToInt32(97);

                // The next test overrides this assignment. Keys A–Z (codes 65–90) seed the list's
                // search text with the letter, and any other key clears it.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    ofrmAList.InputText = e.KeyCode.ToString();
                }

                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    ofrmAList.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    ofrmAList.InputText = "";
                }

                List<Keyword> MyList1 = new List<Keyword>();  //**** For Fill List ****//
                MyList1 = Program.ObjKeywordDL.FillList(ofrmAList.intKeyNo);
                List<AmisysItem> MyItems1 = new List<AmisysItem>();
                // Each Keyword becomes an AmisysItem built from its KeyValue and GrpNo.
                for (int j = 0; j < MyList1.Count; j++)
                {
                    MyItems1.Add(new AmisysItem(MyList1[j].KeyValue__Z_KeyValue, MyList1[j].GrpNo__Z_GrpNo));
                }
                ofrmAList.Myitems = MyItems1;

                ofrmAList.X_Axis = gbWork.Location.X + 115;
                // The list's vertical position follows txtTransport, not the party name box.
                ofrmAList.Y_Axis = txtTransport.Location.Y - 5;
                ofrmAList.W_Width = 320;
                ofrmAList.H_Height = 350;
                // Only the Return key marks the list as opened by Enter.
                if (e.KeyCode == Keys.Return)
                    ofrmAList.EnterKeyPressed = true;
                else
                    ofrmAList.EnterKeyPressed = false;
                // ShowDialog blocks until the list closes. SelItem is read before Dispose so the
                // choice is not lost.
                ofrmAList.ShowDialog();
                oitem = ofrmAList.SelItem;
                ofrmAList.Dispose();

                // If oitem is null, this access throws, the catch reports it, and the box keeps
                // its text.
                txtpartyname.Text = oitem.Text;
                // The simulated TAB moves focus to the next control after a choice.
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion PartyName KeyDown And OFF the Alstlist

        #region Delivery schedule KeyDown And ON the Alstlist

        /// <summary>
        /// Delivery schedule KeyDown And ON the Alstlist
        /// </summary>
        private void txtDeliveryschedule_KeyDown(object sender, KeyEventArgs e)
        {
            // Works the same way as the party name handler, but loads keyword group 98, fills
            // txtDeliveryschedule, and uses the same screen position.
            try
            {
                ABM_6.MDI.frmList ofrmAList = new ABM_6.MDI.frmList();

                AmisysItem oitem;

                ofrmAList.strKeyCode = "Schedule";
                ofrmAList.Text = "Schedule";
                ofrmAList.intKeyNo = Convert.ToInt32(98);

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    ofrmAList.InputText = e.KeyCode.ToString();
                }

                // As above, letters A–Z seed the search text, and any other key, including Return,
                // clears it.
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    ofrmAList.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    ofrmAList.InputText = "";
                }

                List<Keyword> MyList1 = new List<Keyword>();  //**** For Fill List ****//
                MyList1 = Program.ObjKeywordDL.FillList(ofrmAList.intKeyNo);
                List<AmisysItem> MyItems1 = new List<AmisysItem>();
                for (int j = 0; j < MyList1.Count; j++)
                {
                    MyItems1.Add(new AmisysItem(MyList1[j].KeyValue__Z_KeyValue, MyList1[j].GrpNo__Z_GrpNo));
                }
                ofrmAList.Myitems = MyItems1;

                ofrmAList.X_Axis = gbWork.Location.X + 115;
                ofrmAList.Y_Axis = txtTransport.Location.Y - 5;
                ofrmAList.W_Width = 320;
                ofrmAList.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    ofrmAList.EnterKeyPressed = true;
                else
                    ofrmAList.EnterKeyPressed = false;
                ofrmAList.ShowDialog();
                oitem = ofrmAList.SelItem;
                ofrmAList.Dispose();

                // If no item comes back, the null access is caught and reported like any other
                // error.
                txtDeliveryschedule.Text = oitem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion Delivery schedule KeyDown And ON the Alstlist
        #endregion Event[Bind]
    }
}
