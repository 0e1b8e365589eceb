/*
 * Moves a saved invoice's charges, taxes and totals back into the bottom rows of the item grid. It
 * also works out an item's taxable amount and GST from its rate, its quantity and an HSN rate-slab
 * table. FillSetChargesAndTotal writes a fixed block of 33 footer rows and calls
 * ReversSetChargesPerc to unpack each charge or tax row's packed settings string into other grid
 * columns. On the item side, a rate edit runs GST_Fuction, which sets txtRate1 and then calls
 * alstHSNCode_SelIndexChanged, so the slab lookup uses that rate before the tax amounts are
 * computed from the percent boxes it fills. Most routines show caught errors in a message box and
 * write them to the exception log, but the slab lookup discards them silently.
 */
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;

namespace ABM_6.Forms.GPurchaseR
{
    public partial class frmGPRRESNew : Form
    {
        /// <summary>
        /// Every row is addressed from the bottom of dataGridView1 as Rows.Count minus an offset,
        /// so the footer must be the last 33 rows and the grid must reach column 55. With fewer
        /// rows the first negative index throws, and the catch reports it while cells already
        /// written stay. From Count-33 down the rows are: TotalAmt01, charges 1–5, TotalAmt02,
        /// taxes 1–5, TotalAmt03, charges 6–10, TotalAmt04, taxes 6–10, TotalAmt05, charges 11–15,
        /// TotalAmt06, round-off, bill amount. Column 3 holds descriptions and column 55 holds
        /// amounts.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            try
            {
                // The round-off flag goes into column 0 of the second-to-last row, the same row
                // that later receives the round-off amount. Only the exact string "F" unticks it;
                // any other value gives true.
                if (ObjInvoice.RndFlag__IM_RndFlag == "F")
                {
                    dataGridView1[0, dataGridView1.Rows.Count - 2].Value = false;
                }
                else
                {
                    dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;
                }

                dataGridView1[55, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();


                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // Fills columns 31, 5, 34 and 2 of the same row from the packed string. A
                // malformed string loses only those four cells, because ReversSetChargesPerc
                // catches its own error and this method goes on to write the amount.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjInvoice.Charges01Perc__IM_Charges01Perc);      //% check perc flag
                dataGridView1[55, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString();


                dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjInvoice.Charges02Perc__IM_Charges02Perc);     //% check perc flag
                dataGridView1[55, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Amt__IM_Charges02Amt.ToString();


                dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjInvoice.Charges03Perc__IM_Charges03Perc);     //% check perc flag
                dataGridView1[55, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Amt__IM_Charges03Amt.ToString();


                dataGridView1[3, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjInvoice.Charges04Perc__IM_Charges04Perc);        //% check perc flag
                dataGridView1[55, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Amt__IM_Charges04Amt.ToString();


                dataGridView1[3, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjInvoice.Charges05Perc__IM_Charges05Perc);     //% check perc flag
                dataGridView1[55, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Amt__IM_Charges05Amt.ToString();


                // Subtotal rows get only an amount in column 55; their description and other
                // columns are left as they are.
                dataGridView1[55, dataGridView1.Rows.Count - 27].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjInvoice.Tax01Perc__IM_Tax01Perc);    //% check perc flag
                dataGridView1[55, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();


                dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjInvoice.Tax02Perc__IM_Tax02Perc);   //% check perc flag  
                dataGridView1[55, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();


                dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjInvoice.Tax03Perc__IM_Tax03Perc);   //% check perc flag  
                dataGridView1[55, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();


                dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjInvoice.Tax04Perc__IM_Tax04Perc);   //% check perc flag
                dataGridView1[55, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();


                dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjInvoice.Tax05Perc__IM_Tax05Perc);    //% check perc flag     
                dataGridView1[55, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();


                dataGridView1[55, dataGridView1.Rows.Count - 21].Value = ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();


                dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjInvoice.Charges06Perc__IM_Charges06Perc);   //% check perc flag 
                dataGridView1[55, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Amt__IM_Charges06Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjInvoice.Charges07Perc__IM_Charges07Perc);   //% check perc flag 
                dataGridView1[55, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Amt__IM_Charges07Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjInvoice.Charges08Perc__IM_Charges08Perc);   //% check perc flag 
                dataGridView1[55, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Amt__IM_Charges08Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjInvoice.Charges09Perc__IM_Charges09Perc);   //% check perc flag 
                dataGridView1[55, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjInvoice.Charges10Perc__IM_Charges10Perc);   //% check perc flag 
                dataGridView1[55, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString();


                dataGridView1[55, dataGridView1.Rows.Count - 15].Value = ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();


                dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjInvoice.Tax06Perc__IM_Tax06Perc);     //% check perc flag
                dataGridView1[55, dataGridView1.Rows.Count - 14].Value = ObjInvoice.Tax06Amt__IM_Tax06Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ObjInvoice.tax07Desc__IM_Tax07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjInvoice.Tax07Perc__IM_Tax07Perc);     //% check perc flag
                dataGridView1[55, dataGridView1.Rows.Count - 13].Value = ObjInvoice.Tax07Amt__IM_Tax07Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ObjInvoice.tax08Desc__IM_Tax08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjInvoice.Tax08Perc__IM_Tax08Perc);     //% check perc flag
                dataGridView1[55, dataGridView1.Rows.Count - 12].Value = ObjInvoice.Tax08Amt__IM_Tax08Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ObjInvoice.tax09Desc__IM_Tax09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjInvoice.Tax09Perc__IM_Tax09Perc);     //% check perc flag
                dataGridView1[55, dataGridView1.Rows.Count - 11].Value = ObjInvoice.Tax09Amt__IM_Tax09Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ObjInvoice.tax10Desc__IM_Tax10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjInvoice.Tax10Perc__IM_Tax10Perc);     //% check perc flag
                dataGridView1[55, dataGridView1.Rows.Count - 10].Value = ObjInvoice.Tax10Amt__IM_Tax10Amt.ToString();

                dataGridView1[55, dataGridView1.Rows.Count - 9].Value = ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ObjInvoice.Charges11Perc__IM_Charges11Perc);    //% check perc flag
                dataGridView1[55, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Amt__IM_Charges11Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ObjInvoice.Charges12Perc__IM_Charges12Perc);    //% check perc flag
                dataGridView1[55, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Amt__IM_Charges12Amt.ToString();


                dataGridView1[3, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjInvoice.Charges13Perc__IM_Charges13Perc);    //% check perc flag
                dataGridView1[55, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Amt__IM_Charges13Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjInvoice.Charges14Perc__IM_Charges14Perc);    //% check perc flag
                dataGridView1[55, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Amt__IM_Charges14Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Desc__IM_Charges15Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ObjInvoice.Charges15Perc__IM_Charges15Perc);    //% check perc flag
                dataGridView1[55, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Amt__IM_Charges15Amt.ToString();

                dataGridView1[55, dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();


                // The round-off amount shares its row with the flag set at the start of the
                // method.
                dataGridView1[55, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();


                // The bill amount always occupies the very last grid row.
                dataGridView1[55, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();

            }
            catch (Exception Ex)
            {
                // The message is built from the form name and the current method name found by
                // reflection, so the logged line names where it came from. It is shown to the user
                // and also written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// This Function use Function Is Used For Set all Taxes Name and % in Charges Description Box System
        /// </summary>
        /// <param name="intRow"></param>
        /// <param name="strPerc"></param>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            // Expects five comma-separated fields in order: calculation flag, percent, percent
            // flag, amount and purchase code. Each step takes the text before the next comma and
            // keeps what follows that comma; the length argument equals the remaining length.
            // Example: "Y,5.00,P,120,#" writes column 31 "Y", column 5 "5" (the double round trip
            // drops the trailing zeros), column 34 "P" and column 2 "120". Everything after the
            // fourth comma becomes the code, commas included.
            try
            {
                string strE = "";
                strE = strPerc;
                // If a comma is missing, IndexOf returns -1 and Substring throws before any cell
                // is written, so the row is left unchanged and the catch reports the error.
                string strCalFlag = strE.Substring(0, strE.IndexOf(','));
                strE = strE.Substring(strE.IndexOf(',') + 1, strE.Length - strCalFlag.Length - 1);

                string Perc = strE.Substring(0, strE.IndexOf(','));
                strE = strE.Substring(strE.IndexOf(',') + 1, strE.Length - Perc.Length - 1);
                double Percx = Convert.ToDouble(Perc);

                string PercFlag = strE.Substring(0, strE.IndexOf(','));
                strE = strE.Substring(strE.IndexOf(',') + 1, strE.Length - PercFlag.Length - 1);

                string Amt = strE.Substring(0, strE.IndexOf(','));
                strE = strE.Substring(strE.IndexOf(',') + 1, strE.Length - Amt.Length - 1);
                string strPurchCode = strE;


                dataGridView1[31, intRow].Value = strCalFlag;
                dataGridView1[5, intRow].Value = Percx.ToString();
                dataGridView1[34, intRow].Value = PercFlag;
                dataGridView1[2, intRow].Value = Amt;

                // With "#" column 34 keeps only the percent flag. Any other code is appended
                // straight onto the flag with no separator; for example, the code "AB" leaves
                // "PAB".
                if (strPurchCode == "#")
                {
                    dataGridView1[34, intRow].Value = PercFlag;
                }
                else
                {
                    dataGridView1[34, intRow].Value = PercFlag + strPurchCode;
                }


            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region Function To Set HSN Details In New Item 28-aug

        /// <summary>
        /// Places the HSN pick list 250 to the right of and 150 below the top-left corner of
        /// gbWork, sizes it 420 by 350, and hands it Program.MyCmp2.
        /// </summary>
        void alstHSNCode_ShowList()
        {
            alstHSNCode.X_Axis = gbWork.Location.X + 250;
            alstHSNCode.Y_Axis = gbWork.Location.Y + 150;
            alstHSNCode.W_Width = 420;
            alstHSNCode.H_Height = 350;
            alstHSNCode.objCmp = Program.MyCmp2;

        }
        #endregion
        #region Function To Set HSN Details In New Item 28-aug
        /// <summary>
        /// Does nothing unless an HSN code is selected (SelId above 0); otherwise it fills the
        /// three GST percent boxes from that code's rate slabs. Flag stays false, which gives the
        /// CGST plus SGST split, when txtGStateCode is blank or equals Program.oGlobal.StateCode.
        /// Any other state code switches to IGST alone. In both cases chkIsIGST picks the Export
        /// columns, and the boxes not used are set to "0".
        /// </summary>
        void alstHSNCode_SelIndexChanged()
        {
            try
            {
                if (alstHSNCode.SelId > 0)
                {
                    bool Flag = true;
                    if (txtGStateCode.Text == "")
                    {
                        Flag = false;
                    }
                    else if (txtGStateCode.Text == Program.oGlobal.StateCode)
                    {
                        Flag = false;
                    }

                    // The slabs for the selected HSN id are read from Program.ObjItemDL on every
                    // call, including each recalculation from GST_Fuction.
                    DataTable mdt = new DataTable();
                    Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref mdt, alstHSNCode.SelId);
                    // The slabs are scanned in table order. A slab whose start and end rates
                    // enclose the item rate (both ends inclusive) sets the boxes and stops the
                    // scan. A slab with end rate 0 sets the boxes whatever its start rate but does
                    // not stop, so a later enclosing slab still overrides it. Example: for rate
                    // 500 with rows (1000, 0) then (0, 1000), the first row applies through the
                    // end-0 branch; the second encloses 500, overwrites the boxes and breaks.
                    for (int i = 0; i < mdt.Rows.Count; i++)
                    {
                        double HTStartRate = 0;
                        double HTEndRate = 0;
                        double ItemRate = 0;
                        // The rate comes from txtRate1, which GST_Fuction fills before calling
                        // here, and an empty box counts as 0. A non-numeric rate or slab value
                        // throws. The empty catch then keeps any box values already written in
                        // this call and shows no message.
                        if (txtRate1.Text != "")
                        {
                            ItemRate = Convert.ToDouble(txtRate1.Text.ToString());
                        }
                        HTStartRate = double.Parse(mdt.Rows[i]["HT_StartRate"].ToString());
                        HTEndRate = double.Parse(mdt.Rows[i]["HT_EndRate"].ToString());
                        if (HTStartRate <= ItemRate && HTEndRate >= ItemRate)
                        {
                            if (Flag == false)
                            {
                                if (chkIsIGST.Checked == false)
                                {
                                    txtcgstper.Text = mdt.Rows[i]["HT_CGST"].ToString();
                                    txtsgstper.Text = mdt.Rows[i]["HT_SGST"].ToString();
                                    txtIgstPer.Text = "0";
                                }
                                else
                                {
                                    txtcgstper.Text = mdt.Rows[i]["HT_CGSTExport"].ToString();
                                    txtsgstper.Text = mdt.Rows[i]["HT_SGSTExport"].ToString();
                                    txtIgstPer.Text = "0";
                                }
                            }
                            else
                            {
                                if (chkIsIGST.Checked == false)
                                {
                                    txtIgstPer.Text = mdt.Rows[i]["HT_IGST"].ToString();
                                    txtcgstper.Text = "0";
                                    txtsgstper.Text = "0";
                                }
                                else
                                {
                                    txtIgstPer.Text = mdt.Rows[i]["HT_IGSTExport"].ToString();
                                    txtcgstper.Text = "0";
                                    txtsgstper.Text = "0";
                                }
                            }
                            break;
                        }
                        else if (HTEndRate == 0)
                        {


                            // This branch sets the same boxes to the same columns as the
                            // enclosing-slab branch; the only difference is that it does not end
                            // the scan.
                            if (Flag == false)
                            {
                                if (chkIsIGST.Checked == false)
                                {
                                    txtcgstper.Text = mdt.Rows[i]["HT_CGST"].ToString();
                                    txtsgstper.Text = mdt.Rows[i]["HT_SGST"].ToString();
                                    txtIgstPer.Text = "0";
                                }
                                else
                                {
                                    txtcgstper.Text = mdt.Rows[i]["HT_CGSTExport"].ToString();
                                    txtsgstper.Text = mdt.Rows[i]["HT_SGSTExport"].ToString();
                                    txtIgstPer.Text = "0";
                                }
                            }
                            else
                            {
                                if (chkIsIGST.Checked == false)
                                {
                                    txtcgstper.Text = "0";
                                    txtsgstper.Text = "0";
                                    txtIgstPer.Text = mdt.Rows[i]["HT_IGST"].ToString();
                                }
                                else
                                {
                                    txtcgstper.Text = "0";
                                    txtsgstper.Text = "0";
                                    txtIgstPer.Text = mdt.Rows[i]["HT_IGSTExport"].ToString();
                                }
                            }

                        }
                    }
                }
            }
            catch (Exception )
            {
            }
        }
        #endregion

        /// <summary>
        /// Accepts only digits, backspace (code 8) and the characters '.', '=' and '%'; setting
        /// Handled drops any other key. Which of the three markers are still accepted depends on
        /// the text already in the box, tested in the order '.', '=', '%' regardless of caret
        /// position. Example: after "10%" a '.' is accepted but '=' and '%' are refused. Once
        /// "10%.5" holds a '.', the first branch applies, so '=' or '%' is accepted again while a
        /// second '.' is refused.
        /// </summary>
        private void txtDiscper_KeyPress(System.Object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (txtDiscper.Text.Contains('.'))
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '=' && e.KeyChar != '%')
                {
                    e.Handled = true;
                }
                else
                    e.Handled = false;
            }
            else if (txtDiscper.Text.Contains('='))
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
                {
                    e.Handled = true;
                }
                else
                    e.Handled = false;
            }
            else if (txtDiscper.Text.Contains('%'))
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
                {
                    e.Handled = true;
                }
                else
                    e.Handled = false;
            }
            else
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.' && e.KeyChar != '=' && e.KeyChar != '%')
                {
                    e.Handled = true;
                }
                else
                    e.Handled = false;
            }
        }

        /// <summary>
        /// The three GST percent boxes share KeyPressValidation, which receives the box itself by
        /// reference along with the key event.
        /// </summary>
        private void txtcgstper_KeyPress(object sender, KeyPressEventArgs e)
        {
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

        /// <summary>
        /// Every change to the rate box recalculates the whole item: taxable amount, per-unit rate,
        /// HSN percentages and GST amounts.
        /// </summary>
        private void txtRate_TextChanged(object sender, EventArgs e)
        {
            GST_Fuction();
        }

        

        #region function To Calvulation GST
        /// <summary>
        /// Empty pieces, metres or rate boxes count as 0. Non-numeric text throws, and the catch
        /// reports it while later output boxes keep their old values.
        /// </summary>
        public void GST_Fuction()
        {
            try
            {
                #region function To Calvulation GST
                double rate;
                double noqx = 0, mrpx = 0, tamtx = 0, qtyx = 0;

                double tax1x = 0, tax2x = 0, tax3x = 0, tax4x;

                if (txtPcs.Text.ToString().Trim() != "")
                {
                    noqx = double.Parse(txtPcs.Text.ToString());
                }
                if (txtmtrs.Text.ToString().Trim() != "")
                {
                    qtyx = double.Parse(txtmtrs.Text.ToString());
                }
                if (txtRate.Text.ToString().Trim() != "")
                {
                    mrpx = double.Parse(txtRate.Text.ToString());
                }
                // Items in the GST charges group are counted as one piece and one metre, so the
                // taxable amount equals the rate in either mode.
                if (alstItem.SelGroupId.ToString() == Program.oGlobal.GSTChargesGroup.ToString())
                {
                    noqx = 1;
                    qtyx = 1;
                }

                // Only the exact text "PCS" multiplies the rate by pieces; any other text
                // multiplies it by metres. The product is then rounded to 2 places away from zero
                // before anything else uses it.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    tamtx = mrpx * noqx;// noq * Rate
                }
                else
                {
                    tamtx =mrpx * qtyx;// qty * Rate
                }

               tamtx = Math.Round(tamtx, 2, MidpointRounding.AwayFromZero);

                txtTaxableAmt.Text = tamtx.ToString();
                // txtRate1 gets the per-unit rate recovered from the rounded taxable amount. It
                // uses Math.Round's default to-even rule, not away from zero. It is written only
                // when both the amount and the count are above 0; otherwise it keeps its previous
                // value, and the HSN lookup below uses that older rate.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    if (tamtx > 0 && noqx > 0)
                    {
                        rate = tamtx / noqx;
                        rate = Math.Round(rate, 2);
                        txtRate1.Text = rate.ToString();
                    }
                }
                else
                {
                    if (tamtx > 0 && qtyx > 0)
                    {
                        rate = tamtx / qtyx;
                        rate = Math.Round(rate, 2);
                        txtRate1.Text = rate.ToString();
                    }
                }


                //-------->> Update HSN Percent according to Item rate
                alstHSNCode_SelIndexChanged();

                // The percent boxes are read after the HSN lookup because that call may have
                // replaced them with slab rates. Hand-typed percentages survive when no HSN code
                // is selected or no slab applies. Each tax is taxable × percent / 100, rounded to
                // 2 places away from zero, and an empty box gives 0. Example: rate 105.50 for 3
                // pieces gives 316.5, and CGST 2.5% gives 7.9125, which rounds to 7.91.
                if (txtcgstper.Text.ToString().Trim() != "")
                {
                    tax1x = double.Parse(txtcgstper.Text.ToString());
                }
                tax1x = tamtx * tax1x / 100;
                tax1x = Math.Round(tax1x, 2, MidpointRounding.AwayFromZero);
                txtcgstAmt.Text = tax1x.ToString();

                if (txtsgstper.Text.ToString().Trim() != "")
                {
                    tax2x = double.Parse(txtsgstper.Text.ToString());
                }
                tax2x = tamtx * tax2x / 100;
                tax2x = Math.Round(tax2x, 2, MidpointRounding.AwayFromZero);
                txtsgstAmt.Text = tax2x.ToString();

                if (txtIgstPer.Text.ToString().Trim() != "")
                {
                    tax3x = double.Parse(txtIgstPer.Text.ToString());
                }
                tax3x = tamtx * tax3x / 100;
                tax3x = Math.Round(tax3x, 2, MidpointRounding.AwayFromZero);
                txtigstAmt.Text= tax3x.ToString();

                // The total GST sums the three already-rounded amounts, so it can differ from
                // rounding once. For example, 7.91 + 7.91 gives 15.82, while rounding the
                // unrounded 15.825 would give 15.83. The net amount then adds the total to the
                // taxable amount, giving 332.32 in that example.
                tax4x = tax1x + tax2x + tax3x;
                txtTotalGST.Text = tax4x.ToString();
                tax4x = tamtx + tax4x;
                txtNetAmt.Text = tax4x.ToString();

                
                #endregion
            }
            catch (Exception Ex)
            {
                // As in the other handlers, the form name and the method name found by reflection
                // prefix the message, which is both shown and written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}
