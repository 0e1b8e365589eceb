/*
 * Loads jobwork challan lines into the purchase bill grid and keeps the bill's tax in step with
 * header changes. Each of the five fill methods reads a DataTable from a data-layer query keyed by
 * strChallanId. It then sets the header (supplier, challan date, remarks and the joined challan
 * numbers) and inserts one grid line per row, with item, quantity, rate, amount and GST
 * percentages taken from the slabs of the global jobworker HSN id. Once all rows are in, each
 * method calls AmiGridView.PurchaseGridCalculate_GST and copies totals from the grid's last row
 * into txtP and txtTotal. The methods share blnGridChanged, strChallanId, PFlag and dataGridView1
 * with the rest of the form. Three event handlers rerun tax or TDS lookups when registration type,
 * TDS choice or rate text changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using System.Reflection;
using Weldano;
using ABM6_Account.DataLayer;
using ABM6_Invoice.DataLayer;
using ObbeNix;


namespace ABM_6.Forms.GPurchase
{
    public partial class frmGJobworkPurchaseNew : Form
    {
        /// <summary>
        /// Fills the bill from the first source query. The item id comes from IM_HasteId, and the
        /// quantity and rate columns all take IM_CommAmt. IM_CommPer is used both as the column 34
        /// value and as the rate for the tax slab lookup. IM_BillAmt supplies the amount.
        /// </summary>
        public void Fill_DirectData_FromJobwork_Quavalia_P1()
        {
            // Everything runs inside one try. An exception part way through keeps the lines
            // inserted so far and leaves blnGridChanged false, because the flag is set back to
            // true only after the recalculation at the end.
            try
            {
                // The supplier picker and challan number box are disabled before loading, so the
                // values filled in from the challans cannot be changed by hand afterwards.
                alstcustomerNew.Enabled = false;
                txtChallanNo.Enabled = false;
                List<ABM6_Invoice.Defination.Jobwork> objJobworkEntry = new List<ABM6_Invoice.Defination.Jobwork>();
                // The data layer fills this table through the ref argument, and every value
                // written below is read from it.
                DataTable dt1 = new DataTable();
                objJobworkEntry = ObjJobworkDL.Read_JobworkNew_ForQuavalia_P1_GST(strChallanId, "", ref dt1);
                // Collects the challan invoice numbers that end up in txtChallanNo. Unlike the
                // manufacturing and GARREREL fills, this method does not skip repeats.
                string strInvoiceNo = "";
                bool IGSTFlag = true;
                // The bill is taken as within the state (central plus state tax) when the party's
                // state code is blank or equals the company's own; any other code switches to
                // inter-state tax.
                if (txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode)
                {
                    IGSTFlag = false;
                }

                // The grid-changed flag is cleared while rows are written and set again only after
                // the recalculation, so cell handlers that check it can tell programmatic filling
                // from user edits.
                blnGridChanged = false;
                // intRow counts the lines written so far. The grid row used for each source row is
                // intRow + 1, and the serial number in column 0 is the same value.
                int intRow = 0;
                // With no rows the loop does nothing. The challan box then becomes empty, and the
                // grid calculation and total read-back still run on whatever the grid already
                // holds.
                for (int i = 0; i < dt1.Rows.Count; i++)
                {
                    // Every invoice number is appended with a trailing comma, repeats included;
                    // the last comma is trimmed after the loop. Example: "J1,J2," becomes "J1,J2".
                    strInvoiceNo = strInvoiceNo + dt1.Rows[i]["IM_InvoiceNo"].ToString() + ",";
                    // Supplier, challan date and remarks are overwritten on every row, so after
                    // the loop they hold the values of the last row read.
                    alstcustomerNew.SelId = int.Parse(dt1.Rows[i]["IM_CustId"].ToString());
                    // int.Parse throws on a blank or non-numeric IM_CustId. The catch block then
                    // reports the error, and the rows inserted so far stay in the grid.
                    alstcustomerNew.SelText = dt1.Rows[i]["CustName"].ToString();

                    // DateTime.Parse reads IM_Date through its string form, so a blank or null
                    // date throws and ends the fill in the catch block.
                    dtpChallanDate.Value = DateTime.Parse(dt1.Rows[i]["IM_Date"].ToString());
                    txtRemarks.Text = dt1.Rows[i]["IM_Remarks1"].ToString();

                    // Each line is inserted one below the running index, so the first line goes to
                    // grid row 1 and row 0 is left in place above the filled lines.
                    dataGridView1.Rows.Insert(intRow + 1, 1);
                    // Column 1 gets the supplier id just set on the picker, so every line carries
                    // the current row's customer id.
                    dataGridView1[0, intRow + 1].Value = intRow + 1;
                    dataGridView1[1, intRow + 1].Value = alstcustomerNew.SelId;

                    // This source takes the item id from IM_HasteId, where the other fills use
                    // IT_ItemId.
                    dataGridView1[4, intRow + 1].Value = dt1.Rows[i]["IM_HasteId"].ToString(); // Item Id
                    dataGridView1[5, intRow + 1].Value = dt1.Rows[i]["ItemName"].ToString(); // Item Name
                    // Every line loaded here gets "I" in column 10.
                    dataGridView1[10, intRow + 1].Value = "I";
                    dataGridView1[6, intRow + 1].Value = dt1.Rows[i]["IM_Id"].ToString();   // Ref Id

                    dataGridView1[33, intRow + 1].Value = dt1.Rows[i]["IM_CommAmt"].ToString();  //  For Rate
                    dataGridView1[28, intRow + 1].Value = dt1.Rows[i]["IM_CommAmt"].ToString();
                    // Column 28 holds pieces and column 29 metres, with column 31 marking the unit
                    // type. Here metres are fixed at "0" and the type at "P", so every line is
                    // counted in pieces.
                    dataGridView1[29, intRow + 1].Value = "0";
                    dataGridView1[31, intRow + 1].Value = "P";
                    // Column 32 is written twice with the same value; the second write has no
                    // further effect.
                    dataGridView1[32, intRow + 1].Value = dt1.Rows[i]["IM_CommAmt"].ToString(); // For Bill Pcs
                    dataGridView1[32, intRow + 1].Value = dt1.Rows[i]["IM_CommAmt"].ToString(); // For Bill Pcs
                    dataGridView1[33, intRow + 1].Value = dt1.Rows[i]["IM_CommAmt"].ToString(); // Btw IGST, RATE
                    // Column 34 gets IM_CommPer. The same value drives the slab choice below, and
                    // column 35 takes the bill amount as read.
                    dataGridView1[34, intRow + 1].Value = dt1.Rows[i]["IM_CommPer"].ToString();
                    dataGridView1[35, intRow + 1].Value = dt1.Rows[i]["IM_BillAmt"].ToString();

                    // Columns 40 and 41 start at zero on each loaded line, ahead of the grid
                    // calculation.
                    dataGridView1[40, intRow + 1].Value = 0;
                    dataGridView1[41, intRow + 1].Value = 0;


                    // HSN Calculation
                    dataGridView1[12, intRow + 1].Value = Program.oGlobal.HSNIdJobworker.ToString();
                    // Column 12 takes the HSN id and column 11 its name. Both come from the global
                    // jobworker setting, so every line gets the same HSN whatever its item.
                    dataGridView1[11, intRow + 1].Value = Program.ObjItemDL.GetHSNName(Program.oGlobal.HSNIdJobworker);
                    // With an HSN id of zero or less, no slab lookup is done. Columns 46, 48 and
                    // 50 are then left as they are, and the header percentage boxes are not reset.
                    if (Program.oGlobal.HSNIdJobworker > 0)
                    {
                        DataTable dtHSNDetails = new DataTable();
                        // The slab table for the same HSN id is read again for each source row.
                        // The result does not depend on the row, but the rate it is matched
                        // against does.
                        Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref dtHSNDetails, Program.oGlobal.HSNIdJobworker);

                        // Table Fetch Start
                        txtcgstper.Text = "0";
                        // The header percentage boxes are reset to "0" once per row. The per-line
                        // percentages are written only into the grid columns.
                        txtsgstper.Text = "0";
                        txtIgstPer.Text = "0";
                        for (int j = 0; j < dtHSNDetails.Rows.Count; j++)
                        {
                            double l1, l2, l3;
                            l1 = 0; l2 = 0; l3 = 0;
                            // The commission percentage is used as the rate to pick the tax slab
                            // for this source.
                            l3 = double.Parse(dt1.Rows[i]["IM_CommPer"].ToString());
                            // double.Parse throws on a blank start or end rate, so a slab row with
                            // missing bounds stops the whole fill.
                            l1 = double.Parse(dtHSNDetails.Rows[j]["HT_StartRate"].ToString());
                            l2 = double.Parse(dtHSNDetails.Rows[j]["HT_EndRate"].ToString());
                            // A slab matches when the rate lies between start and end inclusive;
                            // the first match wins and stops the scan. Example: with a rate of 850
                            // and slabs 0 to 1000 and 1001 to 0, the first slab applies.
                            if (l1 <= l3 && l2 >= l3)
                            {
                                // The within-state case writes CGST to column 46 and SGST to
                                // column 48, and inter-state writes only IGST to column 50. The
                                // column not chosen is never cleared.
                                if (IGSTFlag == false)
                                {
                                    dataGridView1[46, intRow + 1].Value = dtHSNDetails.Rows[j]["HT_CGST"].ToString();
                                    dataGridView1[48, intRow + 1].Value = dtHSNDetails.Rows[j]["HT_SGST"].ToString();
                                }
                                else
                                {
                                    dataGridView1[50, intRow + 1].Value = dtHSNDetails.Rows[j]["HT_IGST"].ToString();
                                }
                                break;
                            }
                            else if (l2 == 0)
                            {
                                // A slab with an end rate of zero that did not match inclusively
                                // still applies its tax, but the scan goes on. A later inclusive
                                // match overwrites it; if none follows, the last such slab stays.
                                // Example: rate 1500 against slabs 0 to 1000 and 1001 to 0 fails
                                // the first slab and falls into this branch on the second.
                                if (IGSTFlag == false)
                                {
                                    dataGridView1[46, intRow + 1].Value = dtHSNDetails.Rows[j]["HT_CGST"].ToString();
                                    dataGridView1[48, intRow + 1].Value = dtHSNDetails.Rows[j]["HT_SGST"].ToString();
                                }
                                else
                                {
                                    dataGridView1[50, intRow + 1].Value = dtHSNDetails.Rows[j]["HT_IGST"].ToString();
                                }
                            }
                        }
                    }
                    // intRow advances once per source row, so the next insert goes directly below
                    // the line just filled.
                    intRow = intRow + 1;
                }
                // The length check skips the trim when no rows were read, because Substring with a
                // length of -1 would throw.
                if (strInvoiceNo.Length > 0)
                {
                    strInvoiceNo = strInvoiceNo.Substring(0, strInvoiceNo.Length - 1);
                }

                // With the trailing comma trimmed, the box shows the joined numbers, for example
                // "J1,J1,J2" when a number occurs on two rows.
                txtChallanNo.Text = strInvoiceNo.ToString();

                // Totals and taxes are recomputed once, after all rows are in, using the
                // registration type, reverse-charge choice and TDS rounding setting.
                AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, TDSRoundOffFlag);
                // The flag goes back to true only here, after the recalculation. Handlers that
                // test it therefore see the recalculated grid, not the half-filled one.
                blnGridChanged = true;
                int len = dataGridView1.Rows.Count;
                // Totals are read from the grid's last row after the calculation: column 28 into
                // txtP and column 55 into txtTotal. A null cell there throws and is caught below.
                txtP.Text = dataGridView1[28, len - 1].Value.ToString();
                txtTotal.Text = dataGridView1[55, len - 1].Value.ToString();

            }
            catch (Exception errStr)
            {
                // The message joins the form name, the method name found through reflection, and
                // the exception's message and source. It is shown to the user and written to the
                // exception log. Nothing is rethrown, so the caller carries on as if the fill had
                // finished.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + errStr.Message + " Source : " + errStr.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the bill from the second source query; pieces come from IT_Pcs and the slab is
        /// picked by IT_Rate instead of the commission percentage.
        /// </summary>
        public void Fill_DirectData_FromJobwork_Quavalia_P2()
        {
            // The flow matches the first source: disable the header inputs, read, insert lines,
            // look up slabs, recalculate and read back totals. Only the query and the column names
            // read differ.
            try
            {
                alstcustomerNew.Enabled = false;
                txtChallanNo.Enabled = false;
                List<ABM6_Invoice.Defination.Jobwork> objJobworkEntry = new List<ABM6_Invoice.Defination.Jobwork>();
                DataTable dt1 = new DataTable();
                // The P2 query fills dt1 by reference with strChallanId and an empty second
                // argument, as in the other Quavalia fills.
                objJobworkEntry = ObjJobworkDL.Read_JobworkNew_ForQuavalia_P2_GST(strChallanId, "", ref dt1);
                string strInvoiceNo = "";

                // Same state rule as the first fill: a blank or matching party state code means
                // central plus state tax, and anything else means IGST.
                bool IGSTFlag = true;
                if (txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode)
                {
                    IGSTFlag = false;
                }

                // Cleared before any row is inserted, so cell events raised by the inserts see a
                // programmatic fill.
                blnGridChanged = false;
                int intRow = 0;
                for (int i = 0; i < dt1.Rows.Count; i++)
                {
                    strInvoiceNo = strInvoiceNo + dt1.Rows[i]["IM_InvoiceNo"].ToString() + ",";
                    alstcustomerNew.SelId = int.Parse(dt1.Rows[i]["IM_CustId"].ToString());
                    alstcustomerNew.SelText = dt1.Rows[i]["CustName"].ToString();

                    dtpChallanDate.Value = DateTime.Parse(dt1.Rows[i]["IM_Date"].ToString());
                    txtRemarks.Text = dt1.Rows[i]["IM_Remarks1"].ToString();

                    dataGridView1.Rows.Insert(intRow + 1, 1);
                    dataGridView1[0, intRow + 1].Value = intRow + 1;
                    dataGridView1[1, intRow + 1].Value = alstcustomerNew.SelId;

                    // Item id comes from IT_ItemId in this and the later fills.
                    dataGridView1[4, intRow + 1].Value = dt1.Rows[i]["IT_ItemId"].ToString(); // Item Id
                    dataGridView1[5, intRow + 1].Value = dt1.Rows[i]["ItemName"].ToString(); // Item Name
                    dataGridView1[10, intRow + 1].Value = "I";
                    dataGridView1[6, intRow + 1].Value = dt1.Rows[i]["IM_Id"].ToString();   // Ref Id

                    // IT_Pcs fills the quantity columns 28, 32 and 33. Metres in column 29 stay
                    // "0" and the type is "P".
                    dataGridView1[33, intRow + 1].Value = dt1.Rows[i]["IT_Pcs"].ToString();  //  For Rate
                    dataGridView1[28, intRow + 1].Value = dt1.Rows[i]["IT_Pcs"].ToString();
                    dataGridView1[29, intRow + 1].Value = "0";
                    dataGridView1[31, intRow + 1].Value = "P";
                    dataGridView1[32, intRow + 1].Value = dt1.Rows[i]["IT_Pcs"].ToString(); // For Bill Pcs
                    dataGridView1[32, intRow + 1].Value = dt1.Rows[i]["IT_Pcs"].ToString(); // For Bill Pcs
                    dataGridView1[33, intRow + 1].Value = dt1.Rows[i]["IT_Pcs"].ToString(); // Btw IGST, RATE
                    // IT_Rate goes to column 34 and is also the value matched against the slab
                    // bounds below.
                    dataGridView1[34, intRow + 1].Value = dt1.Rows[i]["IT_Rate"].ToString();
                    // Column 35 takes IT_SubTotal as read. The grid calculation afterwards may
                    // recompute it.
                    dataGridView1[35, intRow + 1].Value = dt1.Rows[i]["IT_SubTotal"].ToString();


                    dataGridView1[40, intRow + 1].Value = 0;
                    dataGridView1[41, intRow + 1].Value = 0;

                    // HSN Calculation
                    dataGridView1[12, intRow + 1].Value = Program.oGlobal.HSNIdJobworker.ToString();
                    dataGridView1[11, intRow + 1].Value = Program.ObjItemDL.GetHSNName(Program.oGlobal.HSNIdJobworker);
                    // No slab lookup runs unless the global HSN id is positive.
                    if (Program.oGlobal.HSNIdJobworker > 0)
                    {
                        DataTable dtHSNDetails = new DataTable();
                        Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref dtHSNDetails, Program.oGlobal.HSNIdJobworker);

                        // Table Fetch Start
                        txtcgstper.Text = "0";
                        txtsgstper.Text = "0";
                        txtIgstPer.Text = "0";
                        for (int j = 0; j < dtHSNDetails.Rows.Count; j++)
                        {
                            double l1, l2, l3;
                            l1 = 0; l2 = 0; l3 = 0;
                            // The slab is chosen by IT_Rate. Example: a rate of 250 with slabs 0
                            // to 1000 and 1001 to 0 stops at the first slab.
                            l3 = double.Parse(dt1.Rows[i]["IT_Rate"].ToString());
                            l1 = double.Parse(dtHSNDetails.Rows[j]["HT_StartRate"].ToString());
                            l2 = double.Parse(dtHSNDetails.Rows[j]["HT_EndRate"].ToString());
                            if (l1 <= l3 && l2 >= l3)
                            {
                                if (IGSTFlag == false)
                                {
                                    dataGridView1[46, intRow + 1].Value = dtHSNDetails.Rows[j]["HT_CGST"].ToString();
                                    dataGridView1[48, intRow + 1].Value = dtHSNDetails.Rows[j]["HT_SGST"].ToString();
                                }
                                else
                                {
                                    dataGridView1[50, intRow + 1].Value = dtHSNDetails.Rows[j]["HT_IGST"].ToString();
                                }
                                break;
                            }
                            else if (l2 == 0)
                            {
                                // Same zero-end fallback as in the first fill: the tax is applied
                                // and the scan continues, so a later inclusive slab can still
                                // replace it.
                                if (IGSTFlag == false)
                                {
                                    dataGridView1[46, intRow + 1].Value = dtHSNDetails.Rows[j]["HT_CGST"].ToString();
                                    dataGridView1[48, intRow + 1].Value = dtHSNDetails.Rows[j]["HT_SGST"].ToString();
                                }
                                else
                                {
                                    dataGridView1[50, intRow + 1].Value = dtHSNDetails.Rows[j]["HT_IGST"].ToString();
                                }
                            }
                        }
                    }
                    // The row index advances once per source row, whatever the slab result.
                    intRow = intRow + 1;
                }
                if (strInvoiceNo.Length > 0)
                {
                    strInvoiceNo = strInvoiceNo.Substring(0, strInvoiceNo.Length - 1);
                }

                txtChallanNo.Text = strInvoiceNo.ToString();

                // Runs once after all lines are in, using the current registration type,
                // reverse-charge tick and TDS rounding flag.
                AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, TDSRoundOffFlag);
                blnGridChanged = true;
                int len = dataGridView1.Rows.Count;
                // Totals are read from the last grid row after the calculation.
                txtP.Text = dataGridView1[28, len - 1].Value.ToString();
                txtTotal.Text = dataGridView1[55, len - 1].Value.ToString();

            }
            catch (Exception errStr)
            {
                // The error is shown, logged and swallowed, and blnGridChanged stays false.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + errStr.Message + " Source : " + errStr.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the bill from the third source query; quantity comes from NetRCVD and the other
        /// reference text goes into column 24.
        /// </summary>
        public void Fill_DirectData_FromJobwork_Quavalia_P3()
        {
            try
            {
                // The header inputs are locked before reading, so even an empty or failing read
                // leaves them disabled.
                alstcustomerNew.Enabled = false;
                txtChallanNo.Enabled = false;
                List<ABM6_Invoice.Defination.Jobwork> objJobworkEntry = new List<ABM6_Invoice.Defination.Jobwork>();
                DataTable dt1 = new DataTable();
                // Reads through the P3 query into dt1. This source supplies NetRCVD and
                // IM_OtherRef besides the usual columns.
                objJobworkEntry = ObjJobworkDL.Read_JobworkNew_ForQuavalia_P3_GST(strChallanId, "", ref dt1);
                string strInvoiceNo = "";
                bool IGSTFlag = true;
                // Same state-code rule as the other fills.
                if (txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode)
                {
                    IGSTFlag = false;
                }
                blnGridChanged = false;
                int intRow = 0;
                for (int i = 0; i < dt1.Rows.Count; i++)
                {
                    // Every row's invoice number is appended, so a challan spread over several
                    // rows appears repeatedly.
                    strInvoiceNo = strInvoiceNo + dt1.Rows[i]["IM_InvoiceNo"].ToString() + ",";
                    alstcustomerNew.SelId = int.Parse(dt1.Rows[i]["IM_CustId"].ToString());
                    alstcustomerNew.SelText = dt1.Rows[i]["CustName"].ToString();

                    dtpChallanDate.Value = DateTime.Parse(dt1.Rows[i]["IM_Date"].ToString());
                    txtRemarks.Text = dt1.Rows[i]["IM_Remarks1"].ToString();

                    // The new line goes in one below the running index, leaving grid row 0 above
                    // the loaded lines.
                    dataGridView1.Rows.Insert(intRow + 1, 1);
                    dataGridView1[0, intRow + 1].Value = intRow + 1;
                    dataGridView1[1, intRow + 1].Value = alstcustomerNew.SelId;

                    dataGridView1[4, intRow + 1].Value = dt1.Rows[i]["IT_ItemId"].ToString(); // Item Id
                    dataGridView1[5, intRow + 1].Value = dt1.Rows[i]["ItemName"].ToString(); // Item Name
                    dataGridView1[10, intRow + 1].Value = "I";
                    dataGridView1[6, intRow + 1].Value = dt1.Rows[i]["IM_Id"].ToString();   // Ref Id
                    // Column 24 takes IM_OtherRef, which no other fill in this form writes.
                    dataGridView1[24, intRow + 1].Value = dt1.Rows[i]["IM_OtherRef"].ToString();   // Description Id

                    // NetRCVD fills the quantity columns 28, 32 and 33, while the slab lookup
                    // still uses IT_Rate.
                    dataGridView1[33, intRow + 1].Value = dt1.Rows[i]["NetRCVD"].ToString();  //  For Rate
                    dataGridView1[28, intRow + 1].Value = dt1.Rows[i]["NetRCVD"].ToString();
                    dataGridView1[29, intRow + 1].Value = "0";
                    dataGridView1[31, intRow + 1].Value = "P";
                    dataGridView1[32, intRow + 1].Value = dt1.Rows[i]["NetRCVD"].ToString(); // For Bill Pcs
                    dataGridView1[32, intRow + 1].Value = dt1.Rows[i]["NetRCVD"].ToString(); // For Bill Pcs
                    dataGridView1[33, intRow + 1].Value = dt1.Rows[i]["NetRCVD"].ToString(); // Btw IGST, RATE
                    dataGridView1[34, intRow + 1].Value = dt1.Rows[i]["IT_Rate"].ToString();
                    // The amount comes from IT_SubTotal as read, not from NetRCVD times the rate.
                    dataGridView1[35, intRow + 1].Value = dt1.Rows[i]["IT_SubTotal"].ToString();


                    dataGridView1[40, intRow + 1].Value = 0;
                    dataGridView1[41, intRow + 1].Value = 0;

                    // HSN Calculation
                    dataGridView1[12, intRow + 1].Value = Program.oGlobal.HSNIdJobworker.ToString();
                    dataGridView1[11, intRow + 1].Value = Program.ObjItemDL.GetHSNName(Program.oGlobal.HSNIdJobworker);
                    // The slab lookup depends only on the global HSN id being positive, not on
                    // anything in the row.
                    if (Program.oGlobal.HSNIdJobworker > 0)
                    {
                        DataTable dtHSNDetails = new DataTable();
                        Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref dtHSNDetails, Program.oGlobal.HSNIdJobworker);

                        // Table Fetch Start
                        txtcgstper.Text = "0";
                        txtsgstper.Text = "0";
                        txtIgstPer.Text = "0";
                        for (int j = 0; j < dtHSNDetails.Rows.Count; j++)
                        {
                            double l1, l2, l3;
                            l1 = 0; l2 = 0; l3 = 0;
                            // The rate from IT_Rate is parsed again for every slab row. A blank
                            // rate throws on the first slab.
                            l3 = double.Parse(dt1.Rows[i]["IT_Rate"].ToString());
                            l1 = double.Parse(dtHSNDetails.Rows[j]["HT_StartRate"].ToString());
                            l2 = double.Parse(dtHSNDetails.Rows[j]["HT_EndRate"].ToString());
                            if (l1 <= l3 && l2 >= l3)
                            {
                                if (IGSTFlag == false)
                                {
                                    dataGridView1[46, intRow + 1].Value = dtHSNDetails.Rows[j]["HT_CGST"].ToString();
                                    dataGridView1[48, intRow + 1].Value = dtHSNDetails.Rows[j]["HT_SGST"].ToString();
                                }
                                else
                                {
                                    dataGridView1[50, intRow + 1].Value = dtHSNDetails.Rows[j]["HT_IGST"].ToString();
                                }
                                break;
                            }
                            else if (l2 == 0)
                            {
                                // Zero-end fallback: a slab whose end rate is 0 applies its tax
                                // without stopping the scan.
                                if (IGSTFlag == false)
                                {
                                    dataGridView1[46, intRow + 1].Value = dtHSNDetails.Rows[j]["HT_CGST"].ToString();
                                    dataGridView1[48, intRow + 1].Value = dtHSNDetails.Rows[j]["HT_SGST"].ToString();
                                }
                                else
                                {
                                    dataGridView1[50, intRow + 1].Value = dtHSNDetails.Rows[j]["HT_IGST"].ToString();
                                }
                            }
                        }
                    }
                    // Incremented after the slab scan, so the slab columns above were written to
                    // the current line.
                    intRow = intRow + 1;
                }
                if (strInvoiceNo.Length > 0)
                {
                    strInvoiceNo = strInvoiceNo.Substring(0, strInvoiceNo.Length - 1);
                }

                // The joined invoice numbers replace whatever the challan box held before.
                txtChallanNo.Text = strInvoiceNo.ToString();

                // Totals and taxes are recalculated once after the loop, with the same settings as
                // the other fills.
                AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, TDSRoundOffFlag);
                blnGridChanged = true;
                int len = dataGridView1.Rows.Count;
                txtP.Text = dataGridView1[28, len - 1].Value.ToString();
                // Column 55 of the last row supplies txtTotal.
                txtTotal.Text = dataGridView1[55, len - 1].Value.ToString();

            }
            catch (Exception errStr)
            {
                // Failures are reported and logged, and the method returns normally.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + errStr.Message + " Source : " + errStr.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills the bill from the manufacturing challans and records the stock-save flag for later
        /// use. Quantity goes to pieces or to metres by unit, and rate and amount start at zero.
        /// </summary>
        public void Fill_DirectData_FromJobwork_Manufacturing_P2(string strProcessStockFlag)
        {
            try
            {
                // PFlag is set to "P2" before the read, so it stays "P2" even when the fill then
                // fails.
                PFlag = "P2";
                // The caller's flag is stored as given on the form field, before any data is read.
                ProcessStockSaveFlag = strProcessStockFlag;
                alstcustomerNew.Enabled = false;
                txtChallanNo.Enabled = false;
                List<ABM6_Invoice.Defination.Jobwork> objJobworkEntry = new List<ABM6_Invoice.Defination.Jobwork>();
                DataTable dt1 = new DataTable();
                // Reads the manufacturing challan lines through Read_JobworkNew_Manufacturing_P2
                // into dt1.
                objJobworkEntry = ObjJobworkDL.Read_JobworkNew_Manufacturing_P2(strChallanId, "", ref dt1);
                string strInvoiceNo = "";
                string strSingleInvoiceNo = "";
                bool IGSTFlag = true;
                // Same state-code rule as the other fills.
                if (txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode)
                {
                    IGSTFlag = false;
                }

                blnGridChanged = false;
                int intRow = 0;
                for (int i = 0; i < dt1.Rows.Count; i++)
                {
                    // Holds the current row's invoice number for the repeat check below.
                    strSingleInvoiceNo = dt1.Rows[i]["IM_InvoiceNo"].ToString();
                    // An invoice number is added only if the joined text does not already hold it
                    // as a whole comma-separated entry, so only exact repeats are left out.
                    if (("," + strInvoiceNo).Contains("," + strSingleInvoiceNo + ",") == false)
                    {
                        // Example: with "A1," already held, another "A1" is skipped because ",A1,"
                        // is found. "A10" is added because ",A1," does not contain ",A10,", giving
                        // "A1,A10,".
                        strInvoiceNo = strInvoiceNo + strSingleInvoiceNo + ",";
                    }
                    alstcustomerNew.SelId = int.Parse(dt1.Rows[i]["IM_CustId"].ToString());
                    alstcustomerNew.SelText = dt1.Rows[i]["CustName"].ToString();

                    dtpChallanDate.Value = DateTime.Parse(dt1.Rows[i]["IM_Date"].ToString());
                    txtRemarks.Text = dt1.Rows[i]["IM_Remarks1"].ToString();

                    dataGridView1.Rows.Insert(intRow + 1, 1);
                    dataGridView1[0, intRow + 1].Value = intRow + 1;
                    dataGridView1[1, intRow + 1].Value = alstcustomerNew.SelId;

                    dataGridView1[4, intRow + 1].Value = dt1.Rows[i]["IT_ItemId"].ToString(); // Item Id
                    dataGridView1[5, intRow + 1].Value = dt1.Rows[i]["ItemName"].ToString(); // Item Name
                    dataGridView1[10, intRow + 1].Value = "I";
                    dataGridView1[6, intRow + 1].Value = dt1.Rows[i]["IM_Id"].ToString();   // Ref Id
                    // l1 holds the pieces quantity and l3 the metres quantity. Both start at zero
                    // on each row, so only one of them gets the read value.
                    double l1, l3;
                    l1 = 0; l3 = 0;
                    // Column 21 takes IT_Desc4 for this source only.
                    dataGridView1[21, intRow + 1].Value = dt1.Rows[i]["IT_Desc4"].ToString();   // Description Id
                    dataGridView1[33, intRow + 1].Value = dt1.Rows[i]["IT_Pcs"].ToString();  //  For Rate
                    long rowUnitID = 0;
                    // The line's own unit is preferred; the header unit is used only when the line
                    // unit is blank or zero.
                    if (dt1.Rows[i]["IT_unitId"] != null && dt1.Rows[i]["IT_unitId"].ToString() != "")
                    {
                        // A database null reads as an empty string through ToString, so it is not
                        // parsed and the unit stays zero. long.Parse still throws on any other
                        // non-numeric text.
                        rowUnitID = long.Parse(dt1.Rows[i]["IT_unitId"].ToString());
                    }

                    // The header unit is used only when the line unit came out as zero, whether it
                    // was blank, null or actually 0.
                    if (rowUnitID == 0)
                    {
                        if (dt1.Rows[i]["IM_unitId"] != null && dt1.Rows[i]["IM_unitId"].ToString() != "")
                        {
                            rowUnitID = long.Parse(dt1.Rows[i]["IM_unitId"].ToString());
                        }

                    }

                    // Quantity in the metres unit goes to column 29 and anything else to column
                    // 28; the unit type in column 31 is "M" only when the metres value is above
                    // zero, so a zero-metre line is marked "P".
                    if (rowUnitID == Program.oGlobal.MtrsUnit)
                    {
                        l3 = Convert.ToDouble(dt1.Rows[i]["IT_Pcs"].ToString());
                    }
                    else
                    {
                        l1 = Convert.ToDouble(dt1.Rows[i]["IT_Pcs"].ToString());
                    }

                    // Example: with the metres unit and IT_Pcs 12.5, column 28 gets 0, column 29
                    // gets 12.5 and the type is "M". With any other unit and IT_Pcs 10, column 28
                    // gets 10, column 29 gets 0 and the type is "P".
                    dataGridView1[28, intRow + 1].Value = l1;
                    dataGridView1[29, intRow + 1].Value = l3;

                    if (l3 > 0)
                    {
                        dataGridView1[31, intRow + 1].Value = "M";
                    }
                    else
                    {
                        dataGridView1[31, intRow + 1].Value = "P";
                    }
                    // Columns 32 and 33 get the raw IT_Pcs text whatever the unit, unlike columns
                    // 28 and 29.
                    dataGridView1[32, intRow + 1].Value = dt1.Rows[i]["IT_Pcs"].ToString(); // For Bill Pcs
                    dataGridView1[33, intRow + 1].Value = dt1.Rows[i]["IT_Pcs"].ToString(); // For Bill Pcs
                    dataGridView1[34, intRow + 1].Value = dt1.Rows[i]["IT_Rate"].ToString(); // Btw IGST, RATE
                    // Rate and amount are zeroed after the read rate was written to column 34, so
                    // column 34 ends at 0 while the slab lookup below still uses the read rate.
                    dataGridView1[35, intRow + 1].Value = 0; // Amount
                    dataGridView1[34, intRow + 1].Value = 0; // Rate
                    // Columns 40 and 41 also start at zero, as in the other fills.
                    dataGridView1[40, intRow + 1].Value = 0;
                    dataGridView1[41, intRow + 1].Value = 0;

                    // HSN Calculation
                    dataGridView1[12, intRow + 1].Value = Program.oGlobal.HSNIdJobworker.ToString();
                    dataGridView1[11, intRow + 1].Value = Program.ObjItemDL.GetHSNName(Program.oGlobal.HSNIdJobworker);
                    // The slab lookup is skipped for a non-positive HSN id, leaving the tax
                    // columns unset.
                    if (Program.oGlobal.HSNIdJobworker > 0)
                    {
                        DataTable dtHSNDetails = new DataTable();
                        Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref dtHSNDetails, Program.oGlobal.HSNIdJobworker);

                        // Table Fetch Start
                        txtcgstper.Text = "0";
                        txtsgstper.Text = "0";
                        txtIgstPer.Text = "0";
                        for (int j = 0; j < dtHSNDetails.Rows.Count; j++)
                        {

                            // l2 and l5 are the slab's start and end, and l4 is the read IT_Rate.
                            // The names differ from the other fills, but the test is the same.
                            double l2, l5, l4;
                            l2 = 0; l5 = 0; l4 = 0;
                            l4 = double.Parse(dt1.Rows[i]["IT_Rate"].ToString());
                            l2 = double.Parse(dtHSNDetails.Rows[j]["HT_StartRate"].ToString());
                            l5 = double.Parse(dtHSNDetails.Rows[j]["HT_EndRate"].ToString());
                            if (l2 <= l4 && l5 >= l4)
                            {
                                if (IGSTFlag == false)
                                {
                                    // Within-state lines get CGST and SGST in columns 46 and 48.
                                    dataGridView1[46, intRow + 1].Value = dtHSNDetails.Rows[j]["HT_CGST"].ToString();
                                    dataGridView1[48, intRow + 1].Value = dtHSNDetails.Rows[j]["HT_SGST"].ToString();
                                }
                                else
                                {
                                    dataGridView1[50, intRow + 1].Value = dtHSNDetails.Rows[j]["HT_IGST"].ToString();
                                }
                                break;
                            }
                            else if (l5 == 0)
                            {
                                // Zero-end fallback: the tax is set without stopping the scan, so
                                // a later inclusive slab overrides it.
                                if (IGSTFlag == false)
                                {
                                    dataGridView1[46, intRow + 1].Value = dtHSNDetails.Rows[j]["HT_CGST"].ToString();
                                    dataGridView1[48, intRow + 1].Value = dtHSNDetails.Rows[j]["HT_SGST"].ToString();
                                }
                                else
                                {
                                    dataGridView1[50, intRow + 1].Value = dtHSNDetails.Rows[j]["HT_IGST"].ToString();
                                }
                            }
                        }
                    }
                    intRow = intRow + 1;
                }
                // The trim only runs when at least one invoice number was collected.
                if (strInvoiceNo.Length > 0)
                {
                    strInvoiceNo = strInvoiceNo.Substring(0, strInvoiceNo.Length - 1);
                }

                txtChallanNo.Text = strInvoiceNo.ToString();

                // Recalculated after the loop. With rate and amount zeroed on every line, the
                // amounts here depend on what the calculation derives from them.
                AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, TDSRoundOffFlag);
                blnGridChanged = true;
                int len = dataGridView1.Rows.Count;
                // Totals are read from the last grid row after the calculation.
                txtP.Text = dataGridView1[28, len - 1].Value.ToString();
                txtTotal.Text = dataGridView1[55, len - 1].Value.ToString();
                // Focus moves to the bill date once the lines are loaded.
                dtpDate.Focus();

            }
            catch (Exception errStr)
            {
                // The error is shown and logged. PFlag and ProcessStockSaveFlag keep the values
                // set at the start.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + errStr.Message + " Source : " + errStr.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Fills the bill from the challan query for this source and rebuilds strChallanId as the
        /// comma-joined IT_Id of every row read, replacing the id list the query used.
        /// </summary>
        public void Fill_DirectData_FromJobwork_GARREREL()
        {
            try
            {
                // PFlag is set before the read, so it holds "Quadalio" even if the fill fails.
                PFlag = "Quadalio";
                alstcustomerNew.Enabled = false;
                txtChallanNo.Enabled = false;
                DataTable dt1 = new DataTable();
                // Unlike the other fills, this query returns nothing and takes no second string
                // argument; dt1 is the only result.
                ObjJobworkDL.Read_JobworkNew_GARREREL_P1(strChallanId, ref dt1);
                string strInvoiceNo = "";
                string strSingleInvoiceNo = "";
                bool IGSTFlag = true;
                // Same state-code rule as the other fills.
                if (txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode)
                {
                    IGSTFlag = false;
                }

                blnGridChanged = false;
                int intRow = 0;
                // strChallanId is cleared only after the query has used it; moving this above the
                // read would send an empty id list.
                strChallanId = "";
                for (int i = 0; i < dt1.Rows.Count; i++)
                {
                    // Repeated invoice numbers are skipped with the same whole-entry check as the
                    // manufacturing fill.
                    strSingleInvoiceNo = dt1.Rows[i]["IM_InvoiceNo"].ToString();
                    if (("," + strInvoiceNo).Contains("," + strSingleInvoiceNo + ",") == false)
                    {
                        strInvoiceNo = strInvoiceNo + strSingleInvoiceNo + ",";
                    }
                    // Every row's IT_Id is appended, with no repeat check. If an exception stops
                    // the loop, strChallanId keeps only the ids gathered so far, still ending in a
                    // comma.
                    strChallanId = strChallanId + dt1.Rows[i]["IT_Id"].ToString() + ",";
                    alstcustomerNew.SelId = int.Parse(dt1.Rows[i]["IM_CustId"].ToString());
                    // The supplier is overwritten by each row, so the last row's customer is the
                    // one that stays.
                    alstcustomerNew.SelText = dt1.Rows[i]["CustName"].ToString();

                    dtpChallanDate.Value = DateTime.Parse(dt1.Rows[i]["IM_Date"].ToString());
                    txtRemarks.Text = dt1.Rows[i]["IM_Remarks1"].ToString();

                    // Insert one line below the running index, as in the other fills.
                    dataGridView1.Rows.Insert(intRow + 1, 1);
                    dataGridView1[0, intRow + 1].Value = intRow + 1;
                    dataGridView1[1, intRow + 1].Value = alstcustomerNew.SelId;

                    dataGridView1[4, intRow + 1].Value = dt1.Rows[i]["IT_ItemId"].ToString(); // Item Id
                    dataGridView1[5, intRow + 1].Value = dt1.Rows[i]["ItemName"].ToString(); // Item Name
                    dataGridView1[10, intRow + 1].Value = "I";
                    dataGridView1[6, intRow + 1].Value = dt1.Rows[i]["IM_Id"].ToString();   // Ref Id

                    // RcvdPcs fills quantity columns 28, 32 and 33. Metres stay "0" and the type
                    // is "P".
                    dataGridView1[33, intRow + 1].Value = dt1.Rows[i]["RcvdPcs"].ToString();  //  For Rate
                    dataGridView1[28, intRow + 1].Value = dt1.Rows[i]["RcvdPcs"].ToString();
                    dataGridView1[29, intRow + 1].Value = "0";
                    dataGridView1[31, intRow + 1].Value = "P";
                    dataGridView1[32, intRow + 1].Value = dt1.Rows[i]["RcvdPcs"].ToString(); // For Bill Pcs
                    dataGridView1[32, intRow + 1].Value = dt1.Rows[i]["RcvdPcs"].ToString(); // For Bill Pcs
                    dataGridView1[33, intRow + 1].Value = dt1.Rows[i]["RcvdPcs"].ToString(); // Btw IGST, RATE
                    // IT_Rate goes to column 34 and is also the value matched against the slab
                    // bounds.
                    dataGridView1[34, intRow + 1].Value = dt1.Rows[i]["IT_Rate"].ToString();
                    dataGridView1[35, intRow + 1].Value = dt1.Rows[i]["IT_SubTotal"].ToString();


                    dataGridView1[40, intRow + 1].Value = 0;
                    dataGridView1[41, intRow + 1].Value = 0;

                    // HSN Calculation
                    dataGridView1[12, intRow + 1].Value = Program.oGlobal.HSNIdJobworker.ToString();
                    dataGridView1[11, intRow + 1].Value = Program.ObjItemDL.GetHSNName(Program.oGlobal.HSNIdJobworker);
                    // The slab lookup runs only for a positive global HSN id.
                    if (Program.oGlobal.HSNIdJobworker > 0)
                    {
                        DataTable dtHSNDetails = new DataTable();
                        Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref dtHSNDetails, Program.oGlobal.HSNIdJobworker);

                        // Table Fetch Start
                        txtcgstper.Text = "0";
                        txtsgstper.Text = "0";
                        txtIgstPer.Text = "0";
                        for (int j = 0; j < dtHSNDetails.Rows.Count; j++)
                        {
                            double l1, l2, l3;
                            l1 = 0; l2 = 0; l3 = 0;
                            // The slab is chosen by IT_Rate, as in the P2 and P3 fills.
                            l3 = double.Parse(dt1.Rows[i]["IT_Rate"].ToString());
                            l1 = double.Parse(dtHSNDetails.Rows[j]["HT_StartRate"].ToString());
                            l2 = double.Parse(dtHSNDetails.Rows[j]["HT_EndRate"].ToString());
                            if (l1 <= l3 && l2 >= l3)
                            {
                                if (IGSTFlag == false)
                                {
                                    dataGridView1[46, intRow + 1].Value = dtHSNDetails.Rows[j]["HT_CGST"].ToString();
                                    dataGridView1[48, intRow + 1].Value = dtHSNDetails.Rows[j]["HT_SGST"].ToString();
                                }
                                else
                                {
                                    dataGridView1[50, intRow + 1].Value = dtHSNDetails.Rows[j]["HT_IGST"].ToString();
                                }
                                break;
                            }
                            else if (l2 == 0)
                            {
                                // Zero-end fallback: the tax is applied and the scan continues.
                                if (IGSTFlag == false)
                                {
                                    dataGridView1[46, intRow + 1].Value = dtHSNDetails.Rows[j]["HT_CGST"].ToString();
                                    dataGridView1[48, intRow + 1].Value = dtHSNDetails.Rows[j]["HT_SGST"].ToString();
                                }
                                else
                                {
                                    dataGridView1[50, intRow + 1].Value = dtHSNDetails.Rows[j]["HT_IGST"].ToString();
                                }
                            }
                        }
                    }
                    // The index advances once per source row.
                    intRow = intRow + 1;
                }

                // The trim is guarded so an empty list is left as it is.
                if (strInvoiceNo.Length > 0)
                {
                    strInvoiceNo = strInvoiceNo.Substring(0, strInvoiceNo.Length - 1);
                }
                // The trailing comma is trimmed so the list holds plain comma-separated line ids,
                // e.g. "5,9,".
                if (strChallanId.Length > 0)
                {
                    strChallanId = strChallanId.Substring(0, strChallanId.Length - 1);
                }

                // The challan box shows the joined invoice numbers, with repeats removed.
                txtChallanNo.Text = strInvoiceNo.ToString();

                // Recalculated once after all lines and ids are collected.
                AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, TDSRoundOffFlag);
                blnGridChanged = true;
                int len = dataGridView1.Rows.Count;
                txtP.Text = dataGridView1[28, len - 1].Value.ToString();
                // Column 55 of the last row becomes the bill total.
                txtTotal.Text = dataGridView1[55, len - 1].Value.ToString();


            }
            catch (Exception errStr)
            {
                // The error is shown, logged and swallowed, and strChallanId may then hold a
                // partial list.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + errStr.Message + " Source : " + errStr.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        /// <summary>
        /// A change of registration type reapplies tax to the header first and then to the grid.
        /// </summary>
        private void cmbRegisterd_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Header tax runs before the grid pass, and both take the new registration type from
            // the combo.
            this.GST_Fuction();
            this.GST_Fuction_Grid();
        }

        /// <summary>
        /// This handler calls only fill_TDSPer when the TDS choice changes.
        /// </summary>
        private void cmbTDS_SelectedIndexChanged(object sender, EventArgs e)
        {
            fill_TDSPer();
        }

        /// <summary>
        /// A rate edit re-runs the HSN selection before the header tax is recalculated, so the tax
        /// uses the slab for the new rate.
        /// </summary>
        private void txtRate_TextChanged(object sender, EventArgs e)
        {
            // TextChanged fires on every change to the text, so the HSN selection and header tax
            // run again on each keystroke.
            alstHSNCode_SelIndexChanged();
            GST_Fuction();
        }


    }
}
