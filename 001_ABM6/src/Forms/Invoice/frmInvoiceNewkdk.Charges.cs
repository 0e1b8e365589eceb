/*
 * Copies the invoice grid's fixed block of summary rows into the ObjInvoice charge, tax and total
 * fields, and handles grid edits, deletions and renumbering. SetChargesAndTotal reads the last 33
 * rows of dataGridView1 by their offset from Rows.Count. For each charge and tax row it calls
 * SetChargesPerc, which packs that row's calculation inputs into one comma-joined string. While
 * blnGridChanged is set, cell edits and cell moves rerun AmiGridView.InvoiceGridCalculate.
 * Double-clicking an item row loads it into the entry controls and sets Flag to E, which blocks
 * row deletion; deleting an item row renumbers column 0.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using Weldano;
using ABM6_Account.Defination;
using ABM6_Reference.Defination;
using ABM6_Invoice.Defination;
using ABM6_Invoice;
using MySql.Data.MySqlClient;
using Newtonsoft.Json;
using ObbeNix;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceNewkdk : Form
    {
        /// <summary>
        /// Copies the summary block at the bottom of dataGridView1 into ObjInvoice, reading each
        /// row by its distance from the end. The block must be exactly the last 33 rows, in this
        /// order: subtotal, charges 1–5, subtotal, taxes 1–5, subtotal, charges 6–10, subtotal,
        /// taxes 6–10, subtotal, charges 11–15, subtotal, round-off, bill amount. Column 3 holds
        /// each description and column 35 each amount. With 40 rows, for example, Charges01 comes
        /// from row index 8 and BillAmt from row index 39.
        /// </summary>
        private void SetChargesAndTotal()
        {
            // One try covers every assignment, so a failing cell ends the copy at that point:
            // fields already set keep their new values, and the rest keep whatever ObjInvoice held
            // before.
            try
            {
                // Row Count-33 is the first subtotal; an empty amount cell there is stored as 0
                // rather than converted.
                if(dataGridView1[35, dataGridView1.Rows.Count -33].Value ==null)
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                // Charge rows 1–5 sit at Count-32 through Count-28. Each passes its row index to
                // SetChargesPerc, so the Perc field holds that row's calculation inputs beside its
                // description and amount.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32 );
                ObjInvoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 32].Value.ToString());


                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);
                // Charges 2 to 5 and taxes 1 to 3 store an empty amount cell as 0.
                if (dataGridView1[35, dataGridView1.Rows.Count - 31].Value == null)
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 31].Value.ToString());
                }

                ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);
                if (dataGridView1[35, dataGridView1.Rows.Count - 30].Value == null)
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 30].Value.ToString());
                }

                ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);
                if (dataGridView1[35, dataGridView1.Rows.Count - 29].Value == null)
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 29].Value.ToString());
                }

                ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);
                if (dataGridView1[35, dataGridView1.Rows.Count - 28].Value == null)
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 28].Value.ToString());
                }
                // Count-27 is the subtotal after the first five charges; taxes 1–5 follow at
                // Count-26 through Count-22.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString());

                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);

                if (dataGridView1[35, dataGridView1.Rows.Count - 26].Value == null)
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 26].Value.ToString());
                }

                ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, dataGridView1.Rows.Count - 25].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);
                if (dataGridView1[35, dataGridView1.Rows.Count - 25].Value == null)
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 25].Value.ToString());
                }

                ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
                ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);
                if (dataGridView1[35, dataGridView1.Rows.Count - 24].Value == null)
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 24].Value.ToString());
                }



                // From tax 4 down to the bill amount, each amount cell is converted directly, so
                // each of these cells must hold text that converts to a double.
                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());

                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());

                // Count-21 is the third subtotal; charges 6–10 follow at Count-20 through
                // Count-16.
                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 21].Value.ToString());

                ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[3, dataGridView1.Rows.Count - 20].Value.ToString();
                ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc(dataGridView1.Rows.Count - 20);
                ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 20].Value.ToString());

                ObjInvoice.Charges07Desc__IM_Charges07Desc = dataGridView1[3, dataGridView1.Rows.Count - 19].Value.ToString();
                ObjInvoice.Charges07Perc__IM_Charges07Perc = SetChargesPerc(dataGridView1.Rows.Count - 19);
                ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 19].Value.ToString());

                ObjInvoice.Charges08Desc__IM_Charges08Desc = dataGridView1[3, dataGridView1.Rows.Count - 18].Value.ToString();
                ObjInvoice.Charges08Perc__IM_Charges08Perc = SetChargesPerc(dataGridView1.Rows.Count - 18);
                ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 18].Value.ToString());

                ObjInvoice.Charges09Desc__IM_Charges09Desc = dataGridView1[3, dataGridView1.Rows.Count - 17].Value.ToString();
                ObjInvoice.Charges09Perc__IM_Charges09Perc = SetChargesPerc(dataGridView1.Rows.Count - 17);
                ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 17].Value.ToString());

                ObjInvoice.Charges10Desc__IM_Charges10Desc = dataGridView1[3, dataGridView1.Rows.Count - 16].Value.ToString();
                ObjInvoice.Charges10Perc__IM_Charges10Perc = SetChargesPerc(dataGridView1.Rows.Count - 16);
                ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 16].Value.ToString());

                // Count-15 is the fourth subtotal; taxes 6–10 follow at Count-14 through Count-10.
                ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 15].Value.ToString());

                ObjInvoice.tax06Desc__IM_Tax06Desc = dataGridView1[3, dataGridView1.Rows.Count - 14].Value.ToString();
                ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc(dataGridView1.Rows.Count - 14);
                ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 14].Value.ToString());

                ObjInvoice.tax07Desc__IM_Tax07Desc = dataGridView1[3, dataGridView1.Rows.Count - 13].Value.ToString();
                ObjInvoice.Tax07Perc__IM_Tax07Perc = SetChargesPerc(dataGridView1.Rows.Count - 13);
                ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 13].Value.ToString());

                ObjInvoice.tax08Desc__IM_Tax08Desc = dataGridView1[3, dataGridView1.Rows.Count - 12].Value.ToString();
                ObjInvoice.Tax08Perc__IM_Tax08Perc = SetChargesPerc(dataGridView1.Rows.Count - 12);
                ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 12].Value.ToString());

                ObjInvoice.tax09Desc__IM_Tax09Desc = dataGridView1[3, dataGridView1.Rows.Count - 11].Value.ToString();
                ObjInvoice.Tax09Perc__IM_Tax09Perc = SetChargesPerc(dataGridView1.Rows.Count - 11);
                ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 11].Value.ToString());


                ObjInvoice.tax10Desc__IM_Tax10Desc = dataGridView1[3, dataGridView1.Rows.Count - 10].Value.ToString();
                ObjInvoice.Tax10Perc__IM_Tax10Perc = SetChargesPerc(dataGridView1.Rows.Count - 10);
                ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 10].Value.ToString());

                // Count-9 is the fifth subtotal; charges 11–15 follow at Count-8 through Count-4.
                ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 9].Value.ToString());

                ObjInvoice.Charges11Desc__IM_Charges11Desc = dataGridView1[3, dataGridView1.Rows.Count - 8].Value.ToString();
                ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc(dataGridView1.Rows.Count - 8);
                ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 8].Value.ToString());

                ObjInvoice.Charges12Desc__IM_Charges12Desc = dataGridView1[3, dataGridView1.Rows.Count - 7].Value.ToString();
                ObjInvoice.Charges12Perc__IM_Charges12Perc = SetChargesPerc(dataGridView1.Rows.Count - 7);
                ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 7].Value.ToString());

                ObjInvoice.Charges13Desc__IM_Charges13Desc = dataGridView1[3, dataGridView1.Rows.Count - 6].Value.ToString();
                ObjInvoice.Charges13Perc__IM_Charges13Perc = SetChargesPerc(dataGridView1.Rows.Count - 6);
                ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 6].Value.ToString());


                ObjInvoice.Charges14Desc__IM_Charges14Desc = dataGridView1[3, dataGridView1.Rows.Count - 5].Value.ToString();
                ObjInvoice.Charges14Perc__IM_Charges14Perc = SetChargesPerc(dataGridView1.Rows.Count - 5);
                ObjInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 5].Value.ToString());

                ObjInvoice.Charges15Desc__IM_Charges15Desc = dataGridView1[3, dataGridView1.Rows.Count - 4].Value.ToString();
                ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc(dataGridView1.Rows.Count - 4);
                ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 4].Value.ToString());

                // Count-3 is the last subtotal, just above the round-off and bill amount rows.
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value.ToString());

                // The last two rows hold the round-off and the final bill amount. The bill amount
                // cell is the same last-row column 35 cell that dataGridView1_CurrentCellChanged
                // shows in txtTotal.
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());
            }
            catch (Exception ex)
            {
                // The message has the form Err ~ form name ~ method name() : message Source :
                // source. It is both shown and written to the exception log, the same pattern
                // every catch block in this file uses.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Builds a comma-joined record of how a charge or tax row is calculated: the column 31
        /// text, the column 5 number (0 when empty), a rate, the column 2 text and a one-character
        /// mode, with the rate and mode derived from column 34. After reporting any failure it
        /// returns null, and SetChargesAndTotal stores that null as the Perc value.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                // The column 31 and column 2 cells are read without a null check, so both must
                // hold values.
                string Charges01_IM_ChargesDesc = dataGridView1[31, intRow].Value.ToString();
                double Charges01_IM_ChargesAmt;
                if (dataGridView1[5, intRow].Value == null)
                {
                    Charges01_IM_ChargesAmt = 0;
                }
                else
                {
                    Charges01_IM_ChargesAmt = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }
                double Charges01_IM_ChargesRate;
                string Charges01_ItemCode;
                // A null column 34 becomes an empty code, which later falls through to the last
                // branch: rate 0, mode #.
                if (dataGridView1[34, intRow].Value == null)
                {
                    Charges01_ItemCode = "";
                    Charges01_IM_ChargesRate = 0;
                }
                else
                {
                    Charges01_ItemCode = dataGridView1[34, intRow].Value.ToString();
                }
                string Charges01_IM_ChargnesCalcMode1,Charges01_IM_ChargesAdd;
                string Charges01_IM_ChargesCriteria = dataGridView1[2, intRow].Value.ToString();
                Charges01_IM_ChargnesCalcMode1 = " ";
                Charges01_IM_ChargesRate = 0;

                // A code of two or more characters may end in a mode marker. For 5% the marker is
                // % and the rate is 5. The code 12.5 ends in a digit, so the whole text is parsed
                // as rate 12.5 with mode #.
                if ( Charges01_ItemCode.Length > 1)
                {
                    Charges01_IM_ChargesAdd = Charges01_ItemCode.Substring(Charges01_ItemCode.Length - 1, 1);
                    // Only these five trailing characters count as markers; any other last
                    // character means the whole code is a plain number.
                    if (Charges01_IM_ChargesAdd == "*" | Charges01_IM_ChargesAdd == "x" | Charges01_IM_ChargesAdd == "X" | Charges01_IM_ChargesAdd== "%" | Charges01_IM_ChargesAdd == "=")
                    {
                        Charges01_IM_ChargnesCalcMode1 = Charges01_IM_ChargesAdd;
                        // Double.Parse uses the current culture and throws on a prefix such as 5a
                        // in 5a%, which sends the method to its catch block and returns null.
                        Charges01_IM_ChargesRate = Double.Parse(Charges01_ItemCode.Substring(0, Charges01_ItemCode.Length - 1));
                    }
                    else
                    {
                        Charges01_IM_ChargnesCalcMode1 = "#";
                        Charges01_IM_ChargesRate = Double.Parse(Charges01_ItemCode.ToString());

                    }
                }
                else if (Charges01_ItemCode.Length == 1)
                {
                    Charges01_IM_ChargesRate = Double.Parse(Charges01_ItemCode.ToString());
                    Charges01_IM_ChargnesCalcMode1 = "#";
                }
                else
                {
                    Charges01_IM_ChargesRate = 0;
                    Charges01_IM_ChargnesCalcMode1 = "#";
                }
                // Numbers are formatted with the current culture. For example, column 31 Freight,
                // an empty column 5, column 34 5% and column 2 value 1 give Freight,0,5,1,%.
                string Charges01__IM_ChargesPerc = Charges01_IM_ChargesDesc + "," + Charges01_IM_ChargesAmt + "," + Charges01_IM_ChargesRate + "," + Charges01_IM_ChargesCriteria + "," + Charges01_IM_ChargnesCalcMode1;
                return Charges01__IM_ChargesPerc;


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        /// <summary>
        /// Asks for confirmation before closing. On No the form stays open; on Yes it closes
        /// whatever SaveFlag holds.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult drs = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (drs == DialogResult.No)
                {
                    return;
                }
                if (SaveFlag == "Edit" || SaveFlag == "View")
                {
                    this.Close();
                }
                else
                {
                    this.Close();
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
        /// Keeps txtInvoiceNo and txtChallanNo in step with the number typed into txtInvNo. Empty
        /// text counts as 0. Text that Convert.ToInt32 rejects, such as 12a or a value above
        /// Int32.MaxValue, throws before either box is written, so both keep their old text.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int Id = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    Id = Convert.ToInt32(txtInvNo.Text);
                }
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(Id);
                // The challan box gets the parsed integer, not the typed text, so 007 becomes 7.
                txtChallanNo.Text = Id.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// While blnGridChanged is set, reruns the grid calculation each time the current cell
        /// moves. It then shows the last row's column 28 in txtP and its column 35 in txtTotal;
        /// that column 35 cell is the one SetChargesAndTotal stores as BillAmt.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1,"F");
                      // The last row is read only after the calculation, so the text boxes show
                      // recalculated values; a null in either cell ends in the catch block.
                      Int32 i = dataGridView1.Rows.Count;
                      txtP.Text = dataGridView1[28, i - 1].Value.ToString();
                      txtTotal.Text = dataGridView1[35, i - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow dr1 = new DataGridViewRow();
                dr1 = dataGridView1.CurrentRow;
                // Column 10 must be non-empty before column 1 is read; column 1 is then read
                // without a null check.
                if (dataGridView1[10, dr1.Index].Value != null && dataGridView1[10, dr1.Index].Value.ToString() != "")
                {
                    if (!dataGridView1[1, dr1.Index].Value.ToString().Contains('T'))
                    {
                        if (dataGridView1[10, dr1.Index].Value.ToString() == "I")
                        {

                            //Bind Item From the Grid
                            IntRow = dr1.Index;
                            // Column 2 must hold an integer, parsed as the group id, and column 3
                            // supplies the text shown in cmbGroup.
                            GrpId = int.Parse(dataGridView1[2, dr1.Index].Value.ToString());
                            string Item = dataGridView1[3, dr1.Index].Value.ToString();
                            // For Fill the Group name from the Grid
                            cmbGroup.Text = Item.ToString();
                            // Column 4 must hold an integer item id; it and the column 5 text
                            // select the entry in alstItem.
                            int ItemId = int.Parse(dataGridView1[4, dr1.Index].Value.ToString());
                            string ItemText = dataGridView1[5, dr1.Index].Value.ToString();
                            alstItem.SelText = ItemText.ToString();
                            alstItem.SelId = ItemId;
                            // The remaining cells fill the detail boxes: column 21 fills
                            // txtItemRemarks, 22 txtstrmtrs, 23 txtBaleTNo, 33 txtPcs, 29 txtmtrs
                            // and 34 txtRate.
                            txtItemRemarks.Text = dataGridView1[21, dr1.Index].Value.ToString();
                            txtstrmtrs.Text = dataGridView1[22, dr1.Index].Value.ToString();
                            txtBaleTNo.Text = dataGridView1[23, dr1.Index].Value.ToString();
                            txtPcs.Text = dataGridView1[33, dr1.Index].Value.ToString();
                            txtmtrs.Text = dataGridView1[29, dr1.Index].Value.ToString();
                            txtRate.Text = dataGridView1[34, dr1.Index].Value.ToString();
                            Flag = "E";
                        }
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
        /// Relabels btnAdd as Edit on every double-click, but loads the row into the controls only
        /// when DirectFlag is not T.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                btnAdd.Text = "Edit";
                if (DirectFlag != "T")
                {
                    Fill_Controls_From_GridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstTrasport_Load(object sender, EventArgs e)
        {

        }

        private void txtChallanNo_TextChanged(object sender, EventArgs e)
        {

        }

        private void gbMain_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// While blnGridChanged is set, each committed cell value reruns the grid calculation;
        /// unlike the current-cell handler, this one does not refresh txtP or txtTotal.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1,"F");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (Flag == "E")
                {

                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                long Rows = dataGridView1.Rows.Count;
                string SchemRowFlag = "";
                // The row being deleted is taken from e.Row, so each selected row is checked on
                // its own.
                int RowIndex = e.Row.Index;
                if (dataGridView1[10, RowIndex].Value.ToString() == "I")
                {
                    SchemRowFlag = "T";
                }
                if (SchemRowFlag == "T")
                {
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                    Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Delete_IteFrom_INvoiceNew_GridView1()
        {

        }
        /// <summary>
        /// Confirms a deletion from inside the deleting event. Yes lets the deletion proceed and,
        /// while blnGridChanged is set, reruns the grid calculation. No cancels the deletion and
        /// keeps the row visible.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                DialogResult Result = MessageBox.Show("Are You sure want to delete This Record",
                                                                    "Confirmation Delete",
                                                                    MessageBoxButtons.YesNo,
                                                                    MessageBoxIcon.Question);
                switch (Result)
                {
                    case DialogResult.Yes:
                        if (blnGridChanged)
                        {
                            // This calculation runs during the deleting event, before the grid
                            // removes the row.
                            AmiGridView.InvoiceGridCalculate(ref dataGridView1,"F");
                        }
                        break;
                    case DialogResult.No:
                        e.Cancel = true;
                        if (e.Cancel) { e.Row.Visible = true; }
                        break;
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
        /// Writes each item row's grid index into column 0, so numbers follow grid position: items
        /// at rows 0, 1 and 3 get 0, 1 and 3, and non-item rows keep their own column 0 value. A
        /// null column 10 stops the loop at that row and is reported.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                int Rows = dataGridView1.Rows.Count;
                for (int i = 0; i < Rows; i++)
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
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs after the grid has removed the row, so the renumbering sees the shifted positions.
        /// For example, deleting row 1 of item rows 0, 1 and 2 leaves items numbered 0 and 1.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                Fill_SequenceNo();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
