/*
 * Fills a purchase entry form from stored invoice data and keeps its inputs in step. A saved
 * invoice's charges, taxes, subtotals, round-off and bill amount are written into the bottom 33
 * rows of dataGridView1, with each row's stored settings string split into grid columns by
 * ReversSetChargesPerc. The tax type, invoice type and account combo boxes are filled in that
 * order, because each filler parses the SelectedValue of the combo before it. Rate, piece count,
 * HSN and radio-button changes all end in one of GST_Function1 to GST_Function4, chosen by the
 * checked radio button. Most handlers report failures through the shared LogMessage field, a
 * message box and the exception log, while the three combo fillers discard exceptions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using MySql.Data.MySqlClient;
using System.Web;
using System.Reflection;
using SyncModels;
using Newtonsoft.Json;
using Excel = Microsoft.Office.Interop.Excel;


namespace ABM_6.Forms.GPurchase
{
    public partial class frmGPurchasediscountBELLEVIONew : Form
    {
        #region Form(DataGrid) Events :
        /// <summary>
        /// Writes a saved invoice into a fixed footer of 33 rows at the bottom of the grid. Column
        /// 3 holds descriptions and column 55 holds amounts. Counting back from the last row: -33
        /// is total 01, -32 to -28 are charges 01-05, -27 is total 02, -26 to -22 are taxes 01-05,
        /// -21 is total 03, -20 to -16 are charges 06-10, -15 is total 04, -14 to -10 are taxes
        /// 06-10, -9 is total 05, -8 to -4 are charges 11-15, -3 is total 06, -2 is round-off and
        /// -1 is the bill amount.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            try
            {
                // The start entry is always logged, but the end entry is written only when every
                // row loads without an exception.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // Only the exact value "F" clears the checkbox in column 0 of the round-off row.
                // Any other value, including an empty string, ticks it.
                if (ObjInvoice.RndFlag__IM_RndFlag == "F")
                    dataGridView1[0, dataGridView1.Rows.Count - 2].Value = false;
                else
                    dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;

                // The grid needs at least 33 rows. With fewer, a negative index throws and the
                // catch below reports it, so no footer rows are filled.
                dataGridView1[55, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // Each charge or tax row is filled in three steps: the description, then columns
                // 31, 5, 34 and 2 from the settings string, then the amount. ReversSetChargesPerc
                // catches its own errors, so one malformed string shows a message and filling goes
                // on with the next row.
                ReversSetChargesPerc((dataGridView1.Rows.Count - 32), ObjInvoice.Charges01Perc__IM_Charges01Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 31), ObjInvoice.Charges02Perc__IM_Charges02Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Amt__IM_Charges02Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 30), ObjInvoice.Charges03Perc__IM_Charges03Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Amt__IM_Charges03Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 29), ObjInvoice.Charges04Perc__IM_Charges04Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Amt__IM_Charges04Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 28), ObjInvoice.Charges05Perc__IM_Charges05Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Amt__IM_Charges05Amt.ToString();

                dataGridView1[55, dataGridView1.Rows.Count - 27].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 26), ObjInvoice.Tax01Perc__IM_Tax01Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 25), ObjInvoice.Tax02Perc__IM_Tax02Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
                // This row reads Tax03Perc, not a suffixed member like the other rows, and passes
                // it to ReversSetChargesPerc in the same way.
                ReversSetChargesPerc((dataGridView1.Rows.Count - 24), ObjInvoice.Tax03Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 23), ObjInvoice.Tax04Perc__IM_Tax04Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 22), ObjInvoice.Tax05Perc__IM_Tax05Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();

                dataGridView1[55, dataGridView1.Rows.Count - 21].Value = ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 20), ObjInvoice.Charges06Perc__IM_Charges06Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Amt__IM_Charges06Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 19), ObjInvoice.Charges07Perc__IM_Charges07Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Amt__IM_Charges07Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 18), ObjInvoice.Charges08Perc__IM_Charges08Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Amt__IM_Charges08Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 17), ObjInvoice.Charges09Perc__IM_Charges09Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 16), ObjInvoice.Charges10Perc__IM_Charges10Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString();

                dataGridView1[55, dataGridView1.Rows.Count - 15].Value = ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 14), ObjInvoice.Tax06Perc__IM_Tax06Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 14].Value = ObjInvoice.Tax06Amt__IM_Tax06Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ObjInvoice.tax07Desc__IM_Tax07Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 13), ObjInvoice.Tax07Perc__IM_Tax07Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 13].Value = ObjInvoice.Tax07Amt__IM_Tax07Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ObjInvoice.tax08Desc__IM_Tax08Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 12), ObjInvoice.Tax08Perc__IM_Tax08Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 12].Value = ObjInvoice.Tax08Amt__IM_Tax08Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ObjInvoice.tax09Desc__IM_Tax09Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 11), ObjInvoice.Tax09Perc__IM_Tax09Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 11].Value = ObjInvoice.Tax09Amt__IM_Tax09Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ObjInvoice.tax10Desc__IM_Tax10Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 10), ObjInvoice.Tax10Perc__IM_Tax10Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 10].Value = ObjInvoice.Tax10Amt__IM_Tax10Amt.ToString();

                dataGridView1[55, dataGridView1.Rows.Count - 9].Value = ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();

                // Only the charge 11 row has its settings string rewritten before parsing. Every
                // "=" becomes "%", every "-" becomes "+" and the text "Charges_11" becomes "TCS".
                // The other rows pass their stored string unchanged.
                string strValues = ObjInvoice.Charges11Perc__IM_Charges11Perc;
                strValues = strValues.Replace("=", "%");
                strValues = strValues.Replace("-", "+");
                strValues = strValues.Replace("Charges_11", "TCS");

                // A positive charge 11 amount sets the TCS combo to "Yes". A zero or negative
                // amount leaves whatever the combo already shows.
                if (ObjInvoice.Charges11Amt__IM_Charges11Amt > 0)
                {
                    cmbtcs.Text = "Yes";
                }
                dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 8, strValues);
                dataGridView1[55, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Amt__IM_Charges11Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 7), ObjInvoice.Charges12Perc__IM_Charges12Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Amt__IM_Charges12Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 6), ObjInvoice.Charges13Perc__IM_Charges13Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Amt__IM_Charges13Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 5), ObjInvoice.Charges14Perc__IM_Charges14Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Amt__IM_Charges14Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Desc__IM_Charges15Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 4), ObjInvoice.Charges15Perc__IM_Charges15Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Amt__IM_Charges15Amt.ToString();

                dataGridView1[55, dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();

                // The last two rows hold only amounts: round-off in column 55 of row Count-2, the
                // same row whose column 0 got the flag above, and the bill amount in the final
                // row.
                dataGridView1[55, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();
                dataGridView1[55, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // Any exception from a member read or ToString call stops the remaining rows, so
                // the footer can be left partly filled.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Splits a comma-separated settings string of at least five fields into one grid row.
        /// Field 1 goes to column 31 and field 2, as a number, to column 5. Field 4 goes to column
        /// 2. Field 3 goes to column 34, with everything after the fourth comma appended unless
        /// that remainder is "#". Example: "A,12.50,x,y,#" gives column 31 "A", column 5 "12.5",
        /// column 2 "y" and column 34 "x". With "5" in place of "#", column 34 becomes "x5".
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string strInWords = "";
                strInWords = strPerc;
                // With fewer than four commas, IndexOf returns -1, Substring throws and the catch
                // reports it, leaving only the columns already set.
                string strAccName = strInWords.Substring(0, strInWords.IndexOf(','));

                // Each step keeps the text after the first comma. The length is the current length
                // minus the field just taken minus one. For "A,12.50,x,y,#" (length 13), that is
                // Substring(2, 13 - 1 - 1 = 11), giving "12.50,x,y,#".
                strInWords = strInWords.Substring(strInWords.IndexOf(',') + 1, strInWords.Length - strAccName.Length - 1);
                string strstr1 = strInWords.Substring(0, strInWords.IndexOf(','));
                // A second field that isn't a number throws a FormatException here, before any
                // cell is written. A number is re-rendered by ToString, so "12.50" is stored as
                // "12.5".
                double db = Convert.ToDouble(strstr1);

                strInWords = strInWords.Substring(strInWords.IndexOf(',') + 1, strInWords.Length - strstr1.Length - 1);
                string strstr2 = strInWords.Substring(0, strInWords.IndexOf(','));

                strInWords = strInWords.Substring(strInWords.IndexOf(',') + 1, strInWords.Length - strstr2.Length - 1);
                string strstr3 = strInWords.Substring(0, strInWords.IndexOf(','));

                // The remainder keeps any later commas, so "#,z" is appended whole and is not
                // compared as "#".
                strInWords = strInWords.Substring(strInWords.IndexOf(',') + 1, strInWords.Length - strstr3.Length - 1);
                string aa;
                aa = (strInWords);

                dataGridView1[31, intRow].Value = strAccName;
                dataGridView1[5, intRow].Value = db.ToString();
                // Column 34 is set here and then set again by the branch below. The final value
                // depends only on whether the remainder is "#".
                dataGridView1[34, intRow].Value = strstr2.ToString();
                dataGridView1[2, intRow].Value = strstr3.ToString();
                if (aa == "#")
                {
                    dataGridView1[34, intRow].Value = strstr2.ToString();
                }
                else
                {
                    dataGridView1[34, intRow].Value = strstr2 + aa;
                }
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion   Form(DataGrid) Events :

        /// <summary>
        /// Sets where the HSN list pops up and how big it is, offset from the work group box. With
        /// gbWork at (10, 20), the list opens at (260, 170) with a size of 420 by 350.
        /// </summary>
        private void alstHSNCode_ShowList()
        {
            this.alstHSNCode.X_Axis = gbWork.Location.X + 250;
            this.alstHSNCode.Y_Axis = gbWork.Location.Y + 150;
            this.alstHSNCode.W_Width = 420;
            this.alstHSNCode.H_Height = 350;
            this.alstHSNCode.objCmp = Program.MyCmp2;
        }

        /// <summary>
        /// Changing the rate list re-runs the item selection handler only when an item is already
        /// chosen. With SelId 0, nothing is recalculated.
        /// </summary>
        private void cmbratelist_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (alstItem.SelId > 0)
            {
                alstItem_SelIndexChanged();
            }
        }

        /// <summary>
        /// These three handlers form a cascade. A new tax type refills invoice types, a new invoice
        /// type refills the account list, and a new account fetches the next invoice number.
        /// </summary>
        private void cmbtaxtype_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            Fill_CmbInvType1();

        }

        private void cmbInvType_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            fill_comboSales1();
        }
        private void cmbSales_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            Get_InvNo();
        }

        /// <summary>
        /// Loads tax types through a call that takes 10 and then selects the entry whose Z_Id is
        /// 10. DisplayMember and ValueMember are set before DataSource, so the combo binds to those
        /// columns straight away. An empty result leaves the combo unbound, and any exception is
        /// discarded.
        /// </summary>
        public void Fill_CmbTaxType1()
        {
            try
            {
                ABM6_Account.Defination.TaxType objTaxType = new ABM6_Account.Defination.TaxType(Program.MyCmp2);
                DataTable dtTaxType = new DataTable();
                objTaxType.ReadAllTaxType_DataTable(ref dtTaxType, 10);
                if (dtTaxType.Rows.Count > 0)
                {
                    cmbtaxtype.DisplayMember = "z_taxtype";
                    cmbtaxtype.ValueMember = "Z_Id";
                    cmbtaxtype.DataSource = dtTaxType;
                    cmbtaxtype.SelectedValue = 10;
                }
            }
            catch (Exception e)
            {
            }
        }

        public void Fill_CmbInvType1()
        {
            try
            {
                DataTable dtInvType = new DataTable();
                // Needs a tax type already selected. A null SelectedValue or one that isn't an
                // integer throws, and the empty catch leaves the invoice type combo as it was.
                int taxtype = Int32.Parse(cmbtaxtype.SelectedValue.ToString());
                ABM6_Account.Defination.InvoiceType objInvType = new ABM6_Account.Defination.InvoiceType(Program.MyCmp2);

                objInvType.Read_InvoiceType_DataTable(taxtype, ref dtInvType);
                if (dtInvType.Rows.Count > 0)
                {
                    cmbInvType.DisplayMember = "Z_InvType";
                    cmbInvType.ValueMember = "Z_ID";
                    cmbInvType.DataSource = dtInvType;
                }
                // The company INI key "InvType" in section "PurchaseGInvoiceNew" defaults to "1".
                // Only the value "2" selects invoice type 2. Any other value selects the first
                // entry, which throws on an empty combo and is discarded.
                if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseGInvoiceNew", "InvType", "1") == "2")
                {
                    cmbInvType.SelectedValue = 2;
                } 
                else
                {
                    cmbInvType.SelectedIndex = 0;
                }
                
            }
            catch (Exception e)
            {
            }
        }
        /// <summary>
        /// Lists accounts for the chosen tax type and invoice type, passing the purchase group, the
        /// GST purchase and purchase-return accounts and "G" to the lookup. Both combos must hold
        /// integer values, or the parse throws and the account list is left unchanged.
        /// </summary>
        public void fill_comboSales1()
        {
            try
            {

                int TaxTypeInt = Int32.Parse(cmbtaxtype.SelectedValue.ToString());
                int InvTypeInt = Int32.Parse(cmbInvType.SelectedValue.ToString());

                DataTable dtSales = new DataTable();
                int intCount = 0;
                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpPurchase.ToString(), TaxTypeInt, InvTypeInt, Program.oGlobal.GSTPurchaseAcc.ToString(), "G", Program.oGlobal.GSTPurchaseReturnAcc.ToString(), ref dtSales);
                if (dtSales.Rows.Count > 0)
                {
                    cmbSales.DisplayMember = "AM_AccName";
                    cmbSales.ValueMember = "AM_AccId";
                    this.cmbSales.DataSource = dtSales;
                }
      
                    // Always selects the first account, index 0. When the lookup returned no rows
                    // the combo isn't rebound, so this acts on its previous contents.
                    cmbSales.SelectedIndex = intCount;
              
            }
            catch (Exception e1)
            {
            }
        }

        /// <summary>
        /// Picks GST percentages for the chosen HSN code from its rate slabs, then recalculates.
        /// CGST, SGST, IGST and cess are zeroed first, so a code with no matching slab leaves them
        /// at 0.
        /// </summary>
        private void alstHSNCode_SelIndexChanged()
        {
            try
            {
                txtcgstper.Text = "0";
                txtCessPer.Text = "0";
                txtsgstper.Text = "0";
                txtIgstPer.Text = "0";
                if (alstHSNCode.SelId > 0)
                {
                    // Starts as inter-state. A blank supplier state code or one equal to the
                    // company's state switches to intra-state, which fills CGST and SGST instead
                    // of IGST. Cess is filled in both cases.
                    bool IsIGST = true;
                    if ((txtGStateCode.Text == "") || (txtGStateCode.Text == Program.oGlobal.StateCode))
                    {
                        IsIGST = false;
                    }

                    DataTable dtHSN = new DataTable();
                    Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref dtHSN, alstHSNCode.SelId);
                    // The first slab whose start-end range contains the rate wins and stops the
                    // loop. A slab with end rate 0 applies its rates whatever its start rate, but
                    // the loop goes on, so a later containing slab overrides it. Example: rate 500
                    // with slabs 1000-0 and 0-1000 uses the second slab. Rate 1500 with slabs
                    // 0-1000 and 1001-0 uses the second slab through the end-0 branch.
                    for (int i = 0; i < dtHSN.Rows.Count; i++)
                    {
                        double dblRateFrom = 0;
                        double dblRateTo = 0;
                        double dblInvoiceRate = 0;
                        // A blank rate is treated as 0. A rate that doesn't parse throws before
                        // the recalculation below, and the catch reports it.
                        if (txtRate.Text != "")
                        {
                            dblInvoiceRate = Convert.ToDouble(txtRate.Text.ToString());
                        }
                        // Start and end rates that can't be parsed throw and are reported by the
                        // catch. The percentages stay at whatever the earlier slabs set.
                        dblRateFrom = double.Parse(dtHSN.Rows[i]["HT_StartRate"].ToString());
                        dblRateTo = double.Parse(dtHSN.Rows[i]["HT_EndRate"].ToString());
                        if ((dblRateFrom <= dblInvoiceRate) && (dblRateTo >= dblInvoiceRate))
                        {
                            if (!IsIGST)
                            {
                                txtcgstper.Text = dtHSN.Rows[i]["HT_CGST"].ToString();
                                txtsgstper.Text = dtHSN.Rows[i]["HT_SGST"].ToString();
                                txtCessPer.Text = dtHSN.Rows[i]["HT_Cess"].ToString();
                            }
                            else
                            {
                                txtIgstPer.Text = dtHSN.Rows[i]["HT_IGST"].ToString();
                                txtCessPer.Text = dtHSN.Rows[i]["HT_Cess"].ToString();
                            }
                            break;
                        }
                        else if (dblRateTo == 0)
                        {
                            if (!IsIGST)
                            {
                                txtcgstper.Text = dtHSN.Rows[i]["HT_CGST"].ToString();
                                txtsgstper.Text = dtHSN.Rows[i]["HT_SGST"].ToString();
                                txtCessPer.Text = dtHSN.Rows[i]["HT_Cess"].ToString();
                            }
                            else
                            {
                                txtIgstPer.Text = dtHSN.Rows[i]["HT_IGST"].ToString();
                                txtCessPer.Text = dtHSN.Rows[i]["HT_Cess"].ToString();
                            }
                        }
                    }
                }
                // Recalculation runs even when no HSN code is selected, so clearing the code
                // recomputes with all four percentages at 0.
                if (rdRate.Checked)
                    GST_Function1();
                else if (rdGSTRate.Checked)
                    GST_Function2();
                else if (rdTotal.Checked)
                    GST_Function3();
                else
                    GST_Function4();
            }
            catch (Exception e1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e1.Message + " Source : " + e1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Copies the chosen agent's commission into the commission percent box. A null commission
        /// or no selection leaves the box's previous text unchanged.
        /// </summary>
        private void alstAgent_SelIndexChanged()
        {
            try
            {
                long SelId = alstAgent.SelId;
                if (SelId > 0)
                {
                    ABM6_Account.Account objUserAccount = new ABM6_Account.Account();
                    objUserAccount = Program.ObjAccountDL.ReadAccountNew(SelId);
                    if (objUserAccount.AccDetails.Comm__AD_Comm != null)
                    {
                        txtAgentComPer.Text = objUserAccount.AccDetails.Comm__AD_Comm.ToString();
                    }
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
        /// The agent list offers accounts from two groups, joined as a comma-separated GrpNo. It
        /// opens 580 and 130 pixels from the work box with a size of 420 by 350.
        /// </summary>
        private void alstAgent_ShowList()
        {
            this.alstAgent.X_Axis = gbWork.Location.X + 580;
            this.alstAgent.Y_Axis = gbWork.Location.Y + 130;
            this.alstAgent.W_Width = 420;
            this.alstAgent.H_Height = 350;
            this.alstAgent.objCmp = Program.MyCmp2;
            alstAgent.GrpNo = Program.oGlobal.GrpAgent.ToString() + "," + Program.oGlobal.GrpSupplierAgent.ToString();
            this.alstAgent.strSectionName = "UserAccountList12";
        }

        /// <summary>
        /// Uses the same list section name as the agent list, but limits the entries to a single
        /// group and opens 30 pixels lower.
        /// </summary>
        private void alstHaste_ShowList()
        {
            this.alstHaste.X_Axis = gbWork.Location.X + 580;
            this.alstHaste.Y_Axis = gbWork.Location.Y + 160;
            this.alstHaste.W_Width = 420;
            this.alstHaste.H_Height = 350;
            this.alstHaste.objCmp = Program.MyCmp2;
            alstHaste.GrpNo = Program.oGlobal.GrpHaste.ToString();
            this.alstHaste.strSectionName = "UserAccountList12";
        }


        /// <summary>
        /// An empty barcode skips the lookup and moves focus to the group combo. A match selects
        /// the first returned item and moves to the piece count. No match changes nothing, and
        /// focus goes wherever Tab or the click sends it.
        /// </summary>
        private void txtBarCode_Leave(object sender, EventArgs e)
        {
            DataTable dtItem = new DataTable();
            if (txtBarCode.Text == "")
            {
                this.cmbGroup.Focus();
                return;
            }
            Program.ObjItemDL.Read_ItemFromBarcode(txtBarCode.Text.ToString(), ref dtItem);
            if (dtItem.Rows.Count > 0)
            {
                alstItem.SelId = int.Parse(dtItem.Rows[0]["IM_ItemId"].ToString());
                alstItem.SelText = dtItem.Rows[0]["IM_ItemName"].ToString();
                this.txtPcs.Focus();
            }

        }

        /// <summary>
        /// Every key pressed in the colour box opens a modal keyword picker. A letter key from A to
        /// Z (key codes 65 to 90) seeds the search with that letter, and any other key starts it
        /// empty. After the dialog closes, the chosen text is copied in and a Tab moves focus on.
        /// </summary>
        private void txtColor_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem WeldanoItem1;
                ABM_6.MDI.frmList frmSearch = new ABM_6.MDI.frmList();
                frmSearch.strKeyCode = "Color";
                frmSearch.Text = "Color";
                frmSearch.intKeyNo = 33;

                // The check below repeats this test on KeyCode and sets InputText in both
                // branches, so it alone decides the search text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmSearch.InputText = e.KeyCode.ToString();
                }
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                    frmSearch.InputText = Convert.ToString(e.KeyCode).ToString();
                else
                    frmSearch.InputText = "";

                List<ABM6_Item.Keyword> lstMyItems = new List<ABM6_Item.Keyword>();
                lstMyItems = Program.ObjKeywordDL.FillList(frmSearch.intKeyNo);
                // Each keyword becomes a list item made from its key value and group number, in
                // the same order as returned.
                List<Weldano.AmisysItem> lstMyWeldanoItem = new List<Weldano.AmisysItem>();
                for (int i = 0; i < lstMyItems.Count; i++)
                {
                    lstMyWeldanoItem.Add(new Weldano.AmisysItem(lstMyItems[i].KeyValue__Z_KeyValue, lstMyItems[i].GrpNo__Z_GrpNo));
                }

                frmSearch.Myitems = lstMyWeldanoItem;
                frmSearch.X_Axis = this.gbWork.Location.X + 115;
                frmSearch.Y_Axis = this.txtColor.Location.Y - 5;
                frmSearch.W_Width = 320;
                frmSearch.H_Height = 350;
                // Enter is passed to the picker as a flag, so the picker can treat it differently
                // from a typed letter.
                if (e.KeyCode == Keys.Return)
                    frmSearch.EnterKeyPressed = true;
                else
                    frmSearch.EnterKeyPressed = false;

                frmSearch.ShowDialog();
                // If the dialog returns no selected item, reading its Text throws and the catch
                // reports it, leaving the colour box unchanged.
                WeldanoItem1 = frmSearch.SelItem;
                txtColor.Text = WeldanoItem1.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Both rate boxes pass their own control by reference to the shared KeyPressValidation,
        /// which decides which typed characters are accepted.
        /// </summary>
        private void txtWRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtWRate, e);
        }

        private void txtGRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtGRate, e);
        }

        /// <summary>
        /// Needs both a barcode and a selected item, and focuses whichever is missing first. The
        /// success message is shown after Update_Barcode returns, without checking a result.
        /// </summary>
        private void btnBarCode_Click(object sender, EventArgs e)
        {
            if (txtBarCode1.Text.Length == 0)
            {
                txtBarCode1.Focus();
                return;
            }
            else if (alstItem.SelId == 0)
            {
                alstItem.Focus();
                return;
            }

            Program.ObjItemDL.Update_Barcode((long)alstItem.SelId, txtBarCode1.Text.ToString());

            MessageBox.Show("Update Successfully");
        }

        private void txtPurchaseInvNo_Leave(object sender, EventArgs e)
        {
            this.cmbGroup.Focus();

        }

        /// <summary>
        /// A piece count change runs the same radio-based recalculation as a rate or net amount
        /// change.
        /// </summary>
        private void txtPcs_TextChanged(object sender, EventArgs e)
        {

            txtRateNetAmt_TextChanged(sender, e);
        }

        private void txtRateNetAmt_TextChanged(object sender, EventArgs e)
        {

            // The net amount option is the fallback. When none of the first three radio buttons is
            // checked, GST_Function4 runs.
            if (rdRate.Checked)
                GST_Function1();
            else if (rdGSTRate.Checked)
                GST_Function2();
            else if (rdTotal.Checked)
                GST_Function3();
            else
                GST_Function4();
        }


        /// <summary>
        /// Shows the checked option's caption in the label and recalculates with the matching
        /// function. The order of checks matches txtRateNetAmt_TextChanged, so both handlers choose
        /// the same function.
        /// </summary>
        private void rdRate_Click(object sender, EventArgs e)
        {
            if (rdRate.Checked)
            {
                lblLabel.Text = rdRate.Text;
                GST_Function1();
            }
            else if (rdGSTRate.Checked)
            {
                lblLabel.Text = rdGSTRate.Text;
                GST_Function2();
            }
            else if (rdTotal.Checked)
            {
                lblLabel.Text = rdTotal.Text;
                GST_Function3();
            }
            else
            {
                lblLabel.Text = rdNetAmt.Text;
                GST_Function4();
            }
        }
    }
}
