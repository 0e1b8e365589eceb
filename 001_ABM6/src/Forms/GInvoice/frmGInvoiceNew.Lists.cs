/*
 * Code-behind for the GST invoice form that loads a saved invoice's charge, tax and total rows
 * into the bottom of the item grid, looks up HSN tax percentages for the entered rate, fills the
 * tax-type, invoice-type and sales-account combo boxes in sequence, and sends SMS after a save.
 * The combo handlers form a chain: a tax-type change refills invoice types, an invoice-type change
 * refills sales accounts, and a sales change fetches the next invoice number. Grid rows are
 * addressed by their distance from the last row. ReversSetChargesPerc unpacks one comma-separated
 * string per charge or tax row into several grid columns. Most methods catch exceptions, build a
 * message naming the form and method, show it and write it to the exception log; three methods
 * instead swallow exceptions silently.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using IxveRix.Defination;
using System.Reflection;
using System.Data.SqlClient;
using System.Data.OleDb;
using Weldano;
using System.Timers;
using ABM6_Utilites;
using ABM6_Attendence;
using Newtonsoft.Json;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceNew : Form
    {


        #region =========================================== G S T BILL ===================================================


        /// <summary>
        /// Writes the footer block of dataGridView1 from ObjInvoice, counting rows up from the end.
        /// The last row gets the bill amount, Count-2 the round-off and the round flag in column 0,
        /// Count-3 Total Amt 06, and so on up to Total Amt 01 at Count-33. The block repeats one
        /// total row followed by five charge or tax rows. Column 3 holds the description and column
        /// 55 the amount. For example, with 40 rows Total Amt 01 lands on row 7 and the bill amount
        /// on row 39. The grid must already have at least 33 rows, or the first negative index
        /// throws.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            // One try block covers every row, so an exception on any row leaves all later rows
            // unfilled and reports once.
            try
            {
                // Only the exact value "F" clears the round checkbox; any other value, including
                // an empty one, checks it.
                if (ObjInvoice.RndFlag__IM_RndFlag == "F")
                {
                      dataGridView1[0, dataGridView1.Rows.Count - 2].Value = false;
                }
                else
                {
                      dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;
                }

                //Total Amt 01 :
                dataGridView1[55, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();
                //Charges 01 :
                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // The packed percentage string fills columns 31, 5, 34 and 2 of the same row
                // before its amount is written to column 55.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjInvoice.Charges01Perc__IM_Charges01Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString();
                //Charges 02 :
                dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjInvoice.Charges02Perc__IM_Charges02Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Amt__IM_Charges02Amt.ToString();
                //Charges 03 :
                dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjInvoice.Charges03Perc__IM_Charges03Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Amt__IM_Charges03Amt.ToString();
                //Charges 04 :
                dataGridView1[3, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjInvoice.Charges04Perc__IM_Charges04Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Amt__IM_Charges04Amt.ToString();
                //Charges 05 :
                dataGridView1[3, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjInvoice.Charges05Perc__IM_Charges05Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Amt__IM_Charges05Amt.ToString();
                //Total Amt 02 :
                dataGridView1[55, dataGridView1.Rows.Count - 27].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();
                //Tax 01 :
                dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjInvoice.Tax01Perc__IM_Tax01Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();
                //Tax 02 :
                dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjInvoice.Tax02Perc__IM_Tax02Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();
                //Tax 03 :
                dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjInvoice.Tax03Perc__IM_Tax03Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();
                //Tax 04 :
                dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjInvoice.Tax04Perc__IM_Tax04Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();
                //Tax 05 :
                dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjInvoice.Tax05Perc__IM_Tax05Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();
                //Total Amt 03 :
                dataGridView1[55, dataGridView1.Rows.Count - 21].Value = ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();
                //Charges 06 :
                dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjInvoice.Charges06Perc__IM_Charges06Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Amt__IM_Charges06Amt.ToString();
                //Charges 07 :
                dataGridView1[3, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjInvoice.Charges07Perc__IM_Charges07Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Amt__IM_Charges07Amt.ToString();
                //Charges 08 :
                dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjInvoice.Charges08Perc__IM_Charges08Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Amt__IM_Charges08Amt.ToString();
                //Charges 09 :
                dataGridView1[3, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjInvoice.Charges09Perc__IM_Charges09Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString();
                //Charges 10 :
                dataGridView1[3, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjInvoice.Charges10Perc__IM_Charges10Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString();
                //Total Amt 04 :
                dataGridView1[55, dataGridView1.Rows.Count - 15].Value = ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();
                //Tax 06 :
                dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjInvoice.Tax06Perc__IM_Tax06Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 14].Value = ObjInvoice.Tax06Amt__IM_Tax06Amt.ToString();
                //Tax 07 :
                dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ObjInvoice.tax07Desc__IM_Tax07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjInvoice.Tax07Perc__IM_Tax07Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 13].Value = ObjInvoice.Tax07Amt__IM_Tax07Amt.ToString();
                //Tax 08 :
                dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ObjInvoice.tax08Desc__IM_Tax08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjInvoice.Tax08Perc__IM_Tax08Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 12].Value = ObjInvoice.Tax08Amt__IM_Tax08Amt.ToString();
                //Tax 09 :
                dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ObjInvoice.tax09Desc__IM_Tax09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjInvoice.Tax09Perc__IM_Tax09Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 11].Value = ObjInvoice.Tax09Amt__IM_Tax09Amt.ToString();
                //Tax 10 :
                dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ObjInvoice.tax10Desc__IM_Tax10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjInvoice.Tax10Perc__IM_Tax10Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 10].Value = ObjInvoice.Tax10Amt__IM_Tax10Amt.ToString();
                //Total Amt 05 :
                dataGridView1[55, dataGridView1.Rows.Count - 9].Value = ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();
                //Charges 11 :
                dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ObjInvoice.Charges11Perc__IM_Charges11Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Amt__IM_Charges11Amt.ToString();
                //Charges 12 :
                dataGridView1[3, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ObjInvoice.Charges12Perc__IM_Charges12Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Amt__IM_Charges12Amt.ToString();
                //Charges 13 :
                dataGridView1[3, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjInvoice.Charges13Perc__IM_Charges13Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Amt__IM_Charges13Amt.ToString();
                //Charges 14 :
                dataGridView1[3, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjInvoice.Charges14Perc__IM_Charges14Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Amt__IM_Charges14Amt.ToString();
                //Charges 15 :
                dataGridView1[3, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Desc__IM_Charges15Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ObjInvoice.Charges15Perc__IM_Charges15Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Amt__IM_Charges15Amt.ToString();
                //Total Amt 06 :
                dataGridView1[55, dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();
                // Round-off shares row Count-2 with the round flag written at the top, so that row
                // has both column 0 and column 55 set.
                dataGridView1[55, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();
                dataGridView1[55, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {
                // The message is built from the form name, the running method's name obtained
                // through reflection, and the exception message and source, then shown to the user
                // and appended to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Splits strPerc into five comma-separated fields and writes them into row intRow. Each
        /// step takes the text before the first comma, then keeps only what follows that comma. The
        /// length arithmetic equals the remainder after the comma. For "X,12.50,N,3,%", column 31
        /// gets "X" and column 5 gets "12.5". Column 34 gets "N%" and column 2 gets "3". Whatever
        /// follows the fourth comma, including further commas, becomes the last field.
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {

                string strVal = "";
                strVal = strPerc;
                // If a comma is missing, IndexOf returns -1 and Substring(0, -1) throws
                // ArgumentOutOfRangeException. The catch then reports it, and columns are left as
                // they were.
                string czname = strVal.Substring(0, strVal.IndexOf(','));
                strVal = strVal.Substring(strVal.IndexOf(',') + 1, strVal.Length - czname.Length - 1);
                string strcznamelenth = strVal.Substring(0, strVal.IndexOf(','));
                strVal = strVal.Substring(strVal.IndexOf(',') + 1, strVal.Length - strcznamelenth.Length - 1);
                double dcznamelenth = Convert.ToDouble(strcznamelenth);
                string strnumericalflag = strVal.Substring(0, strVal.IndexOf(','));
                strVal = strVal.Substring(strVal.IndexOf(',') + 1, strVal.Length - strnumericalflag.Length - 1);
                string strpercentflagconstant;
                string strid = strVal.Substring(0, strVal.IndexOf(','));
                strVal = strVal.Substring(strVal.IndexOf(',') + 1, strVal.Length - strid.Length - 1);
                strpercentflagconstant = strVal;
                dataGridView1[31, intRow].Value = czname;
                dataGridView1[5, intRow].Value = dcznamelenth.ToString();
                dataGridView1[34, intRow].Value = strnumericalflag;
                dataGridView1[2, intRow].Value = strid;
                // Column 34 was already set to the third field just above. This branch leaves it
                // unchanged for "#" and otherwise appends the last field to it.
                if (strpercentflagconstant == "#")
                {
                    dataGridView1[34, intRow].Value = strnumericalflag;
                }
                else
                {
                    dataGridView1[34, intRow].Value = (strnumericalflag + strpercentflagconstant);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Places the HSN list popup 250 pixels right and 150 pixels below the top-left of gbWork,
        /// sizes it 420 by 350, and hands it the Program.MyCmp2 company object.
        /// </summary>
        private void alstHSNCode_ShowList()
        {
            alstHSNCode.X_Axis = gbWork.Location.X + 250;
            alstHSNCode.Y_Axis = gbWork.Location.Y + 150;
            alstHSNCode.W_Width = 420;
            alstHSNCode.H_Height = 350;
            alstHSNCode.objCmp = Program.MyCmp2; ; ;
        }

        /// <summary>
        /// Recomputes the CGST, SGST and IGST percentage boxes for the selected HSN code and the
        /// current rate. All three start at "0", so a code with no matching slab, or no selection,
        /// leaves zeros. Rows from ReadAll_HSNMasterTransaction are scanned in order. A row whose
        /// StartRate to EndRate range contains the rate is applied, and the scan stops. A row with
        /// EndRate 0 that does not contain the rate is applied, but the scan continues, so a later
        /// containing row overrides it. For example, with rows (1000, 0) and (0, 5000) and a rate
        /// of 1500, the first row is applied and then replaced by the second. Under GST, CGST and
        /// SGST are charged together within a state, and IGST across states.
        /// </summary>
        private void alstHSNCode_SelIndexChanged()
        {
            try
            {
                txtcgstper.Text = "0";
                txtsgstper.Text = "0";
                txtIgstPer.Text = "0";
                if (alstHSNCode.SelId > 0)
                {
                    bool IsGSTApply = true;
                    // IsGSTApply is false when the party state code is blank or equal to the
                    // company's state code, which selects the CGST/SGST pair. Any other state code
                    // selects IGST. chkIsIGST then picks the export columns instead of the normal
                    // ones in either path.
                    if (txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode)
                        IsGSTApply = false;
                    DataTable dtHSNCode = new DataTable();
                    Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref dtHSNCode, alstHSNCode.SelId);
                    for (int i = 0; i < dtHSNCode.Rows.Count; i++)
                    {
                        double StartRate = 0;
                        double EndRate = 0;
                        double RateValue = 0;
                        // An empty rate box counts as 0, which only falls inside slabs starting at
                        // 0. Non-numeric text throws, and the empty catch leaves whatever
                        // percentages were set so far.
                        if (txtRate.Text != "")
                        {
                            RateValue = Convert.ToDouble(txtRate.Text.ToString());
                        }
                        StartRate = double.Parse(dtHSNCode.Rows[i]["HT_StartRate"].ToString());
                        EndRate = double.Parse(dtHSNCode.Rows[i]["HT_EndRate"].ToString());
                        // Both bounds are inclusive, so a rate equal to a slab boundary matches
                        // the first such row in table order. A rate of 0 against a (0, 0) row
                        // matches here and stops the scan.
                        if ((StartRate <= RateValue && EndRate >= RateValue))
                        {
                            if (!IsGSTApply)
                            {
                                if (!chkIsIGST.Checked)
                                {
                                    txtcgstper.Text = dtHSNCode.Rows[i]["HT_CGST"].ToString();
                                    txtsgstper.Text = dtHSNCode.Rows[i]["HT_SGST"].ToString();
                                }
                                else
                                {
                                    txtcgstper.Text = dtHSNCode.Rows[i]["HT_CGSTExport"].ToString();
                                    txtsgstper.Text = dtHSNCode.Rows[i]["HT_SGSTExport"].ToString();
                                }
                            }
                            else
                            {
                                if (!chkIsIGST.Checked)
                                {
                                    txtIgstPer.Text = dtHSNCode.Rows[i]["HT_IGST"].ToString();
                                }
                                else
                                {
                                    txtIgstPer.Text = dtHSNCode.Rows[i]["HT_IGSTExport"].ToString();
                                }
                            }
                            break;
                        }
                        else if (EndRate == 0)
                        {
                            if (!IsGSTApply)
                            {
                                if (!chkIsIGST.Checked)
                                { 
                                    txtcgstper.Text = dtHSNCode.Rows[i]["HT_CGST"].ToString();
                                    txtsgstper.Text = dtHSNCode.Rows[i]["HT_SGST"].ToString();
                                }
                                else
                                {
                                    txtcgstper.Text = dtHSNCode.Rows[i]["HT_CGSTExport"].ToString();
                                    txtsgstper.Text = dtHSNCode.Rows[i]["HT_SGSTExport"].ToString();
                                }
                            }
                            else
                            {
                                if (!chkIsIGST.Checked)
                                {
                                    txtIgstPer.Text = dtHSNCode.Rows[i]["HT_IGST"].ToString();
                                }
                                else
                                {
                                    txtIgstPer.Text = dtHSNCode.Rows[i]["HT_IGSTExport"].ToString();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {


            }
        }
        /// <summary>
        /// First link of the combo chain: a tax-type change rebinds the invoice types. Binding the
        /// invoice types can in turn raise cmbInvType_SelectedIndexChanged.
        /// </summary>
        private void cmbtaxtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            Fill_CmbInvType1();
        }

        /// <summary>
        /// Second link: an invoice-type change rebinds the sales accounts for the current tax type
        /// and invoice type.
        /// </summary>
        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            fill_comboSales1();
        }

        /// <summary>
        /// Last link: any change of sales account calls Get_InvNo. This includes a change caused by
        /// rebinding in fill_comboSales1.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            Get_InvNo();
        }

        /// <summary>
        /// Loads tax types through ReadAllTaxType_DataTable, passing 10, and binds z_taxtype as
        /// text and Z_Id as value, then preselects id 10. When no rows come back, the combo keeps
        /// its previous contents and selection.
        /// </summary>
        public void Fill_CmbTaxType1()
        {
            try
            {
                ABM6_Account.Defination.TaxType oTax = new ABM6_Account.Defination.TaxType(Program.MyCmp2);
                DataTable dtTax = new DataTable();
                oTax.ReadAllTaxType_DataTable(ref dtTax, 10);
                if (dtTax.Rows.Count > 0)
                {
                    cmbtaxtype.DisplayMember = "z_taxtype";
                    cmbtaxtype.ValueMember = "Z_Id";
                    cmbtaxtype.DataSource = dtTax; ;
                    // If no row has Z_Id 10, the selection does not move to a matching item.
                    cmbtaxtype.SelectedValue = 10;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

                
            }
        }
        /// <summary>
        /// Reads invoice types for the selected tax type and binds Z_InvType as text and Z_ID as
        /// value, then preselects id 2. A null tax-type selection or a non-integer value throws
        /// inside the try, and the empty catch leaves the combo untouched without a message.
        /// </summary>
        public void Fill_CmbInvType1()
        {
            try
            {
                DataTable oInvtype = new DataTable();
                int taxvalue = int.Parse(cmbtaxtype.SelectedValue.ToString());
                ABM6_Account.Defination.InvoiceType ObjInvType = new ABM6_Account.Defination.InvoiceType(Program.MyCmp2);
                ObjInvType.Read_InvoiceType_DataTable(taxvalue, ref oInvtype);
                if (oInvtype.Rows.Count > 0)
                {
                    cmbInvType.DisplayMember = "Z_InvType";
                    cmbInvType.ValueMember = "Z_ID";
                    cmbInvType.DataSource = oInvtype;
                    cmbInvType.SelectedValue = 2;
                }
            }
            catch (Exception)
            {
                
                
            }
        }
        /// <summary>
        /// Reads sales accounts for the sales group, the selected tax type and invoice type, the
        /// fixed arguments "0" and "G", and the GST sales-return account. They are bound with
        /// AM_AccName as text and AM_AccId as value. Both combos must hold integer selections
        /// first, or int.Parse throws and the empty catch ends the method quietly.
        /// </summary>
        public void fill_comboSales1()
        {
            try
            {
                int taxvalue = int.Parse(cmbtaxtype.SelectedValue.ToString());
                int INVTYPE = int.Parse(cmbInvType.SelectedValue.ToString());
                DataTable DtAcc = new DataTable();
                // Index is never changed, so the fallback selection is always the first row.
                int Index = 0;
                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpSales.ToString(),
                    taxvalue, INVTYPE, "0", "G",
                    Program.oGlobal.GSTSalesRetrunAcc.ToString(), ref DtAcc);
                if (DtAcc.Rows.Count > 0)
                {
                    cmbSales.DisplayMember = "AM_AccName";
                    cmbSales.ValueMember = "AM_AccId";
                    cmbSales.DataSource = DtAcc;
                }
                // This selection runs even when no rows were bound. A positive configured
                // GSTSalesAcc wins over position; otherwise the first entry is chosen. On an empty
                // combo, setting index 0 throws and is swallowed.
                if (Program.oGlobal.GSTSalesAcc > 0)
                {
                    cmbSales.SelectedValue = Program.oGlobal.GSTSalesAcc;
                }
                else
                {
                    cmbSales.SelectedIndex = Index;
                }
            }
            catch (Exception)
            {
                
                
            }
        }
        /// <summary>
        /// Each keystroke in the rate box re-runs the slab lookup. The percentage boxes are
        /// refreshed before GST_Fuction is called.
        /// </summary>
        private void txtRate_TextChanged(object sender, EventArgs e)
        {
            alstHSNCode_SelIndexChanged();
            GST_Fuction();
        }
        /// <summary>
        /// On focus, each of the three lists stores its own code in the shared static
        /// Program.FormTypeFlag, so the flag reflects the list entered most recently.
        /// </summary>
        private void alstHSNCode_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "HC"; ;
        }
        private void alstItem_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "I";
        }
        private void alstcustomerNew_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "C";
        }
        /// <summary>
        /// Opens the SMS dialog modally after a save, then reads the four arrays it exposes once it
        /// closes. The first loop sends to CellNo[i] with type "C" for each entry in Customer, and
        /// the second sends to Agent[i] with type "A" for each entry in Delv, passing the saved id
        /// each time. As soon as sendSMS returns true the method returns, so later sends and the
        /// final "OK" are skipped. "OK" appears only when every call returns false or both arrays
        /// are null or empty.
        /// </summary>
        private void SMS_AfterSave(long Id)
        {
            try
            {
                string[] Customer;
                string[] Delv;
                string[] Agent;
                string[] CellNo;
                ABM_6.Forms.Invoice.frmsms objsms = new ABM_6.Forms.Invoice.frmsms();
                bool flag = false;
                objsms.ShowDialog();
                Customer = objsms.Item;
                CellNo = objsms.SMSDescription;
                Delv = objsms.ItemA;
                Agent = objsms.SMSAgentDescriptionAgent;
                if (Customer != null && Customer.Length > 0)
                {
                    // The loop count comes from Customer but the index is used on CellNo. If
                    // CellNo is shorter or null, the exception goes to the catch and stops all
                    // remaining sends.
                    for (int i = 0; i < Customer.Length; i++)
                    {
                        flag = sendSMS(CellNo[i], "C", Id.ToString());
                        if (flag == true)
                        {
                            return;
                        }
                    }
                }
                if (Delv != null && Delv.Length > 0)
                {
                    // Likewise the count comes from Delv while the number comes from Agent. This
                    // loop runs only if the customer loop finished without a true result.
                    for (int i = 0; i < Delv.Length; i++)
                    {
                        flag = sendSMS(Agent[i], "A", Id.ToString());
                        if (flag == true)
                        {
                            return;
                        }
                    }
                }
                MessageBox.Show("OK");
            }
            catch (Exception ex)
            {
                // Failures from the dialog, array indexing or sendSMS are reported with the form
                // and method name, shown, and logged in the same format as the other handlers.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        
    }
}
