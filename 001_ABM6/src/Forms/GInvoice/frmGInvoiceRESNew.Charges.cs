/*
 * Fills the charges, taxes and totals section of an invoice form's grid, and works out the GST
 * figures for one item line. FillSetChargesAndTotal copies a loaded invoice's descriptions,
 * amounts and totals into the bottom 33 rows of dataGridView1. It hands each packed percentage
 * string to ReversSetChargesPerc, which splits it across grid cells. GST_Fuction runs on each
 * change of txtRate: it computes the taxable amount and the per-unit rate, then calls
 * alstHSNCode_SelIndexChanged to take CGST/SGST or IGST percentages from the selected HSN code's
 * rate slabs before turning them into amounts. Key-press handlers limit what can be typed into the
 * discount and GST percentage boxes.
 */
using System;
using System.Windows.Forms;
using ObbeNix;
using System.Data;
 
using System.Reflection;
using ABM6_Invoice.Defination;
using ABM6_Invoice;
using System.Linq;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceRESNew : Form
    {

        #region Function

        /// <summary>
        /// Writes ObjInvoice into rows counted back from the end of the grid, so the layout depends
        /// on the last 33 rows being the summary block. From Count-33 down to Count-1 the rows are:
        /// total 1, charges 01-05, total 2, taxes 01-05, total 3, charges 06-10, total 4, taxes
        /// 06-10, total 5, charges 11-15, total 6, round-off and bill amount. Column 3 holds the
        /// description and column 55 the amount.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            try
            {
                // Column 0 of the round-off row (Count-2) is false only for the exact flag "F".
                // Any other value, including an empty one, sets it to true.
                if (ObjInvoice.RndFlag__IM_RndFlag == "F")
                {
                    dataGridView1[0, dataGridView1.Rows.Count - 2].Value = false;
                }
                else
                {
                    dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;
                }
                // A grid with fewer than 33 rows gives a negative row index here, and the catch
                // block handles it. A null property on ObjInvoice makes ToString throw, which
                // stops the fill partway through: rows already written keep their new values and
                // the rest keep their old ones.
                dataGridView1[55, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // Each charge or tax row sends its packed percentage string to
                // ReversSetChargesPerc, which fills columns 31, 5, 2 and 34 of the same row. Total
                // rows have no percentage and get only column 55.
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
                dataGridView1[55, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();
                dataGridView1[55, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception e1)
            {
                // The message holds the form name, the method name, the exception message and its
                // source. It is shown to the user and written to the exception log, and the method
                // then returns normally, so the caller never sees the exception.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e1.Message + " Source : " + e1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Splits strPerc as five comma-separated fields, taking each field up to the next comma
        /// and then cutting the string down to the text after that comma. For example,
        /// "a,2.5,b,c,#" writes "a" to column 31, "2.5" to column 5, "b" to column 34 and "c" to
        /// column 2.
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string strdata = "";
                strdata = strPerc;
                // If a comma is missing, IndexOf returns -1 and Substring(0, -1) throws
                // ArgumentOutOfRangeException. That happens with fewer than five fields, and the
                // error goes to the catch block.
                string perSign = strdata.Substring(0, strdata.IndexOf(","));
                // The length argument equals the characters remaining after the first comma, so
                // this keeps the whole tail of the string.
                strdata = strdata.Substring(strdata.IndexOf(',') + 1, strdata.Length - perSign.Length - 1);
                string strper = strdata.Substring(0, strdata.IndexOf(","));
                strdata = strdata.Substring(strdata.IndexOf(',') + 1, strdata.Length - strper.Length - 1);
                // The second field must parse as a number. It is parsed and then written back with
                // ToString, so "2.50" is shown as "2.5".
                double perc = Convert.ToDouble(strper);
                string strperc = strdata.Substring(0, strdata.IndexOf(","));
                strdata = strdata.Substring(strdata.IndexOf(',') + 1, strdata.Length - strperc.Length - 1);
                string strparen = strdata.Substring(0, strdata.IndexOf(","));
                strdata = strdata.Substring(strdata.IndexOf(',') + 1, strdata.Length - strparen.Length - 1);
                string strparen1;
                // The fifth field is everything after the fourth comma, so any further commas stay
                // inside it.
                strparen1 = strdata;
                dataGridView1[31, intRow].Value = perSign;
                dataGridView1[5, intRow].Value = perc.ToString();
                dataGridView1[34, intRow].Value = strperc;
                dataGridView1[2, intRow].Value = strparen;
                // A fifth field of "#" leaves column 34 as the third field alone. Any other value
                // is appended, so "a,2.5,b,c,%" gives "b%".
                if (strparen1 == "#")
                {
                    dataGridView1[34, intRow].Value = strperc;
                }
                else
                {
                    dataGridView1[34, intRow].Value = strperc + strparen1;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }// end try-catch

        }
      
        /// <summary>
        /// Sets where the HSN code list pops up (offset 250 and 150 from the gbWork group box), its
        /// size of 420 by 350, and the objCmp object it uses.
        /// </summary>
        private void alstHSNCode_ShowList()
        {
            alstHSNCode.X_Axis = gbWork.Location.X + 250;
            alstHSNCode.Y_Axis = gbWork.Location.Y + 150;
            alstHSNCode.W_Width = 420;
            alstHSNCode.H_Height = 350;
            alstHSNCode.objCmp = Program.MyCmp2;
        }

        /// <summary>
        /// Fills the CGST, SGST and IGST percentage boxes from the HSN slab rows of the selected
        /// code, matching against the per-unit rate in txtRate1. GST_Fuction calls this after it
        /// updates txtRate1. If nothing is selected (SelId 0 or less), or no slab matches, the
        /// three boxes keep their previous values.
        /// </summary>
        private void alstHSNCode_SelIndexChanged()
        {
            try
            {
                if (alstHSNCode.SelId > 0)
                {
                    bool IGST = true;

                    // Central/state split (CGST+SGST) is used when the party state code is blank
                    // or equals the company's own state code. Any other state code uses IGST.
                    if (txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode)
                    {
                        IGST = false;

                    }
                   
                    DataTable dt = new DataTable();
                    Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref dt, alstHSNCode.SelId);
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        double start = 0; double end = 0;
                        double rate = 0;
                        // A blank txtRate1 counts as rate 0. A non-numeric value throws and goes
                        // to the catch block.
                        if (txtRate1.Text != "")
                        {
                            rate = Convert.ToDouble(txtRate1.Text.ToString());
                        }
                        start = double.Parse(dt.Rows[i]["HT_StartRate"].ToString());
                        end = double.Parse(dt.Rows[i]["HT_EndRate"].ToString());
                        // The first slab whose inclusive range holds the rate wins, and the loop
                        // stops. For example, with slabs (0,1000) and (1001,0), a rate of 500
                        // takes the first slab.
                        if (start <= rate && end >= rate)
                        {
                            if (!IGST)
                            {
                                // chkIsIGST switches between the normal slab columns and the
                                // Export columns. It does not choose between IGST and CGST/SGST;
                                // the state code decides that.
                                if (!chkIsIGST.Checked)
                                {
                                    txtcgstper.Text = dt.Rows[i]["HT_CGST"].ToString();
                                    txtsgstper.Text = dt.Rows[i]["HT_SGST"].ToString();
                                    txtIgstPer.Text = "0";
                                }
                                else
                                {
                                    txtcgstper.Text = dt.Rows[i]["HT_CGSTExport"].ToString();
                                    txtsgstper.Text = dt.Rows[i]["HT_SGSTExport"].ToString();
                                    txtIgstPer.Text = "0";
                                }

                            }
                            else
                            {
                                if (!chkIsIGST.Checked)
                                {
                                    txtIgstPer.Text = dt.Rows[i]["HT_IGST"].ToString();
                                    txtcgstper.Text = "0"; txtsgstper.Text = "0";
                                }
                                else
                                {
                                    txtIgstPer.Text = dt.Rows[i]["HT_IGSTExport"].ToString();
                                    txtcgstper.Text = "0"; txtsgstper.Text = "0";
                                }
                            }
                            // Stopping here keeps a later end==0 slab from overwriting an exact
                            // match.
                            break;
                        }
                        else if (end == 0)
                        {
                            if (!IGST)
                            {
                                if (!chkIsIGST.Checked)
                                {
                                    txtcgstper.Text = dt.Rows[i]["HT_CGST"].ToString();
                                    txtsgstper.Text = dt.Rows[i]["HT_SGST"].ToString();
                                    txtIgstPer.Text = "0";
                                }
                                else
                                {
                                    txtcgstper.Text = dt.Rows[i]["HT_CGSTExport"].ToString();
                                    txtsgstper.Text = dt.Rows[i]["HT_SGSTExport"].ToString();
                                    txtIgstPer.Text = "0";
                                }

                            }
                            else
                            {
                                if (!chkIsIGST.Checked)
                                {
                                    txtcgstper.Text = "0"; txtsgstper.Text = "0";
                                    txtIgstPer.Text = dt.Rows[i]["HT_IGST"].ToString();
                                }
                                else
                                {
                                    txtcgstper.Text = "0"; txtsgstper.Text = "0";
                                    txtIgstPer.Text = dt.Rows[i]["HT_IGSTExport"].ToString();
                                }
                            }
                        }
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
        /// Filters typed characters by what the box already contains, not by where the caret is.
        /// Key 8 is backspace and is always allowed. Digits are always allowed.
        /// </summary>
        private void txtDiscper_KeyPress(object sender, KeyPressEventArgs e)
        {
            
            // Once a '.' is present, another '.' is rejected. '=' or '%' is accepted only if
            // neither is in the text yet. For example, "12.5" accepts '%' and then refuses '='.
            if (txtDiscper.Text.Contains('.'))
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && ((e.KeyChar != '=' && e.KeyChar != '%') || txtDiscper.Text.Contains('=') || txtDiscper.Text.Contains('%')))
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
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 &&
                    e.KeyChar != '.')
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
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 &&
                    e.KeyChar != '.')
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
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8 && e.KeyChar != '.' && e.KeyChar != '=') &&
                    e.KeyChar != '%')
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
        }

        private void txtcgstper_KeyPress(object sender, KeyPressEventArgs e)
        {
            // All three GST percentage boxes share one validation routine, and each passes its own
            // text box by reference.
            KeyPressValidation(ref txtcgstper, e);
        }

        private void txtsgstper_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtsgstper, e);
        }

        private void txtIgstPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtIgstPer, e);
        }
        
        #endregion

        #region ValueChanged Event of Items
        #region Text Changed Event
        /// <summary>
        /// Recomputes the item's tax figures on every text change, so each keystroke in txtRate
        /// refreshes the amounts.
        /// </summary>
        private void txtRate_TextChanged(object sender, EventArgs e)
        {
            GST_Fuction();
        }
        
        /// <summary>
        /// Computes taxable amount, GST amounts and net amount for one item line from pcs, mtrs,
        /// rate and the unit in cmbPCSMtrs. For example: rate 105.5 with 10 PCS gives taxable 1055
        /// and rate1 105.5. At 2.5% CGST and 2.5% SGST, each is 26.375, rounded to 26.38, for a
        /// total GST of 52.76 and a net of 1107.76.
        /// </summary>
        public void GST_Fuction()
        {
            try
            {
                double pcs = 0, mtrs = 0, rate = 0, Rate_Pcs = 0, Sgst = 0, Cgst = 0, Igst = 0, TotalGST = 0;
                double PcsPerc = 0, MtrsPerc = 0, IgstPerc = 0, TaxableAmt = 0;
                // Blank boxes count as 0. Non-numeric text makes double.Parse throw, and the whole
                // calculation stops in the catch block, leaving the output boxes unchanged.
                if (txtPcs.Text.ToString().Trim() != "")
                {
                    pcs = double.Parse(txtPcs.Text.ToString());
                }
                if (txtmtrs.Text.ToString().Trim() != "")
                {
                    mtrs = double.Parse(txtmtrs.Text.ToString());
                }
                if (txtRate.Text.ToString().Trim() != "")
                {
                    rate = double.Parse(txtRate.Text.ToString());

                }
                // For items in the configured GST charges group, both quantities are forced to 1,
                // so the taxable amount equals the rate.
                if (alstItem.SelGroupId.ToString() == Program.oGlobal.GSTChargesGroup.ToString())
                {
                    pcs = 1;
                    mtrs = 1;
                }
                // Only the exact text "PCS" multiplies by pieces. Any other unit text multiplies
                // by metres.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    Rate_Pcs = rate * pcs;
                }
                else
                {
                    Rate_Pcs = rate * mtrs;
                }
                // Amounts use away-from-zero rounding, so 0.125 becomes 0.13. The per-unit rates
                // below use Math.Round's default midpoint-to-even rounding instead.
                Rate_Pcs = Math.Round(Rate_Pcs, 2, MidpointRounding.AwayFromZero);
                TaxableAmt = Rate_Pcs;
                txtTaxableAmt.Text = TaxableAmt.ToString();
                // The per-unit rate written to txtRate1 is what alstHSNCode_SelIndexChanged
                // compares with the slab ranges. When the taxable amount or the quantity is 0,
                // txtRate1 is not updated and keeps its previous value.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    if (TaxableAmt > 0 && pcs > 0)
                    {
                        Rate_Pcs = TaxableAmt / pcs;
                        Rate_Pcs = Math.Round((Rate_Pcs), 2);
                        txtRate1.Text = Rate_Pcs.ToString();
                    }
                }
                else
                {
                    if (TaxableAmt > 0 && mtrs > 0)
                    {
                        Rate_Pcs = TaxableAmt / mtrs;
                        Rate_Pcs = Math.Round((Rate_Pcs), 2);
                        txtRate1.Text = Rate_Pcs.ToString();
                    }
                }

                // Must run after txtRate1 is set and before the percentages are read, because it
                // may replace the CGST, SGST and IGST percentage boxes that the amounts below use.
                alstHSNCode_SelIndexChanged();

                if (txtcgstper.Text.ToString().Trim() != "")
                {
                    // PcsPerc holds the CGST percentage and MtrsPerc holds the SGST percentage.
                    PcsPerc = double.Parse(txtcgstper.Text.ToString());
                }
                Cgst = (TaxableAmt * PcsPerc) / 100;
                Cgst = Math.Round((Cgst), 2, MidpointRounding.AwayFromZero);
                txtcgstAmt.Text = Cgst.ToString();

                if (txtsgstper.Text.ToString().Trim() != "")
                {
                    MtrsPerc = double.Parse(txtsgstper.Text.ToString());
                }
                Sgst = (TaxableAmt * MtrsPerc) / 100;
                Sgst = Math.Round((Sgst), 2, MidpointRounding.AwayFromZero);
                txtsgstAmt.Text = Sgst.ToString();

                if (txtIgstPer.Text.ToString().Trim() != "")
                {
                    IgstPerc = double.Parse(txtIgstPer.Text.ToString());
                }
                Igst = (TaxableAmt * IgstPerc) / 100;
                Igst = Math.Round((Igst), 2, MidpointRounding.AwayFromZero);
                txtigstAmt.Text = Igst.ToString();

                // Normally only one side is non-zero, because the slab lookup sets the other
                // percentages to "0". A hand-entered mix of percentages is still summed as it
                // stands.
                TotalGST = Cgst + Sgst + Igst;
                txtTotalGST.Text = TotalGST.ToString();
            
                // The net amount is the taxable amount plus all three GST amounts.
                TotalGST = TaxableAmt + TotalGST;
                txtNetAmt.Text = TotalGST.ToString();

            }
            catch (Exception e1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e1.Message + " Source : " + e1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }  
        #endregion

        #endregion
    }
}
