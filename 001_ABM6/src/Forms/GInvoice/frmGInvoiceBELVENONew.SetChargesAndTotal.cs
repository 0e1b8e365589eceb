/*
 * Copies the invoice footer rows of dataGridView1 into ObjInvoice. SetChargesAndTotal reads rows
 * at fixed offsets counted back from the end of the grid: a summary row, then five blocks of five
 * charge or tax rows, each block followed by a running-total row, and finally the round-off and
 * bill-amount rows. For each of the 25 charge and tax rows it calls SetChargesPerc, which packs
 * that row's cells into one comma-separated string. Both methods catch any exception, show it in a
 * message box and write it to the global exception log; SetChargesPerc then returns null.
 */
namespace ABM_6.Forms.GInvoice
{
    using ABM_6;
    using ABM_6.Forms;
    using ABM_6.Properties;
    using ABM6_Challan.Defination;
    using IxveRix.Defination;
    using ABM6_Reference.Defination;
    using ABM6_Utilites;
    using ABM6_Voucher;
    using ObbeNix;
    using ExpandableGridView;
    using MySql.Data.MySqlClient;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using SyncModels;
    using System;
    using System.Drawing.Imaging;
    using System.Drawing.Printing;
    using System.IO.Compression;
    using System.Net.Mime;
    using System.Reflection;
    using System.Web.Script.Serialization;
    using System.Windows.Forms;

    public partial class frmGInvoiceBELVENONew : Form
    {

        /// <summary>
        /// Reads the footer purely by position relative to dataGridView1.Rows.Count, so the footer
        /// must occupy the last 0x21 rows in this exact order. With 40 rows, Count-0x21 is row 7
        /// (summary), Count-0x20 is row 8 (Charges01) and so on, up to Count-1 at row 39 (bill
        /// amount). With fewer than 0x21 rows, an index goes negative and the grid indexer throws,
        /// which the catch below handles.
        /// </summary>
        private void SetChargesAndTotal()
        {
            // Assignments happen one by one, so an exception partway through leaves ObjInvoice
            // partly updated. Fields set before the failing cell hold new values, and later fields
            // keep whatever they held before.
            try
            {
                // Defaults the rounding flag to "T", so an empty or null flag cell below leaves it
                // at "T" rather than at a stale value.
                ObjInvoice.RndFlag__IM_RndFlag = "T";
                // Column 0 of the round-off row (Count-2) carries the flag. The same row's column
                // 0x37 supplies the round-off amount further down.
                if ((dataGridView1[0, dataGridView1.Rows.Count - 2].Value != null) && (dataGridView1[0, dataGridView1.Rows.Count - 2].Value.ToString() != ""))
                {
                    // Convert.ToBoolean on a string accepts only "True" or "False", ignoring case.
                    // Any other text throws FormatException, which jumps to the catch before any
                    // footer value is read.
                    bool result = Convert.ToBoolean(dataGridView1[0, dataGridView1.Rows.Count - 2].Value.ToString());
                    if (result)
                    {
                        ObjInvoice.RndFlag__IM_RndFlag = "T";
                    }
                    else
                    {
                        ObjInvoice.RndFlag__IM_RndFlag = "F";
                    }
                }
                // Summary-row reads are guarded. A null or empty cell skips the assignment, so the
                // ObjInvoice field keeps its previous value instead of being reset to zero.
                if ((dataGridView1[0x1c, dataGridView1.Rows.Count - 0x21].Value != null) && (dataGridView1[0x1c, dataGridView1.Rows.Count - 0x21].Value.ToString() != ""))
                {
                    ObjInvoice.Pcs__IM_Pcs = Convert.ToDouble(dataGridView1[0x1c, dataGridView1.Rows.Count - 0x21].Value.ToString());
                }
                if ((dataGridView1[0x1d, dataGridView1.Rows.Count - 0x21].Value != null) && (dataGridView1[0x1d, dataGridView1.Rows.Count - 0x21].Value.ToString() != ""))
                {
                    ObjInvoice.Mtrs__IM_Mtrs = Convert.ToDouble(dataGridView1[0x1d, dataGridView1.Rows.Count - 0x21].Value.ToString());
                }
                if ((dataGridView1[0x23, dataGridView1.Rows.Count - 0x21].Value != null) && (dataGridView1[0x23, dataGridView1.Rows.Count - 0x21].Value.ToString() != ""))
                {
                    ObjInvoice.GTotalAmt01__IM_GTotalAmt01 = Convert.ToDouble(dataGridView1[0x23, dataGridView1.Rows.Count - 0x21].Value.ToString());
                }
                if ((dataGridView1[0x2a, dataGridView1.Rows.Count - 0x21].Value != null) && (dataGridView1[0x2a, dataGridView1.Rows.Count - 0x21].Value.ToString() != ""))
                {
                    ObjInvoice.GDiscAmt__IM_GDiscAmt = Convert.ToDouble(dataGridView1[0x2a, dataGridView1.Rows.Count - 0x21].Value.ToString());
                }
                if ((dataGridView1[0x2d, dataGridView1.Rows.Count - 0x21].Value != null) && (dataGridView1[0x2d, dataGridView1.Rows.Count - 0x21].Value.ToString() != ""))
                {
                    ObjInvoice.GTaxable__IM_GTaxable = Convert.ToDouble(dataGridView1[0x2d, dataGridView1.Rows.Count - 0x21].Value.ToString());
                }
                if ((dataGridView1[0x2f, dataGridView1.Rows.Count - 0x21].Value != null) && (dataGridView1[0x2f, dataGridView1.Rows.Count - 0x21].Value.ToString() != ""))
                {
                    ObjInvoice.GCGST__IM_GCGST = Convert.ToDouble(dataGridView1[0x2f, dataGridView1.Rows.Count - 0x21].Value.ToString());
                }
                if ((dataGridView1[0x31, dataGridView1.Rows.Count - 0x21].Value != null) && (dataGridView1[0x31, dataGridView1.Rows.Count - 0x21].Value.ToString() != ""))
                {
                    ObjInvoice.GSGST__IM_GSGST = Convert.ToDouble(dataGridView1[0x31, dataGridView1.Rows.Count - 0x21].Value.ToString());
                }
                if ((dataGridView1[0x33, dataGridView1.Rows.Count - 0x21].Value != null) && (dataGridView1[0x33, dataGridView1.Rows.Count - 0x21].Value.ToString() != ""))
                {
                    ObjInvoice.GIGST__IM_GIGST = Convert.ToDouble(dataGridView1[0x33, dataGridView1.Rows.Count - 0x21].Value.ToString());
                }
                if ((dataGridView1[0x34, dataGridView1.Rows.Count - 0x21].Value != null) && (dataGridView1[0x34, dataGridView1.Rows.Count - 0x21].Value.ToString() != ""))
                {
                    ObjInvoice.GST__IM_GST = Convert.ToDouble(dataGridView1[0x34, dataGridView1.Rows.Count - 0x21].Value.ToString());
                }
                if ((dataGridView1[0x37, dataGridView1.Rows.Count - 0x21].Value != null) && (dataGridView1[0x37, dataGridView1.Rows.Count - 0x21].Value.ToString() != ""))
                {
                    ObjInvoice.GNetAmt__IM_GNetAmt = Convert.ToDouble(dataGridView1[0x37, dataGridView1.Rows.Count - 0x21].Value.ToString());
                }
                // Reads the same cell as GNetAmt above, but checks only for null. A null cell
                // stores 0 here, whereas the guarded read above leaves GNetAmt unchanged.
                if (dataGridView1[0x37, dataGridView1.Rows.Count - 0x21].Value == null)
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0.0;
                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[0x37, dataGridView1.Rows.Count - 0x21].Value.ToString());
                }
                // Charge and tax rows share one layout: column 3 is read as the description and
                // column 0x37 as the amount. The description cell is not null-checked, so a null
                // value throws NullReferenceException and ends the method at the catch.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 0x20].Value.ToString();
                // Passes the absolute row index. The string SetChargesPerc returns, or null if it
                // failed, is stored as-is in the Perc field.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = this.SetChargesPerc(dataGridView1.Rows.Count - 0x20);
                // Unlike Charges02 to Charges05, this amount has no null check, so an empty amount
                // cell on the first charge row aborts the rest of the method.
                ObjInvoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dataGridView1[0x37, dataGridView1.Rows.Count - 0x20].Value.ToString());
                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 0x1f].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = this.SetChargesPerc(dataGridView1.Rows.Count - 0x1f);
                if (dataGridView1[0x37, dataGridView1.Rows.Count - 0x1f].Value == null)
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = 0.0;
                }
                else
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[0x37, dataGridView1.Rows.Count - 0x1f].Value.ToString());
                }
                ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
                ObjInvoice.Charges03Perc__IM_Charges03Perc = this.SetChargesPerc(dataGridView1.Rows.Count - 30);
                if (dataGridView1[0x37, dataGridView1.Rows.Count - 30].Value == null)
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = 0.0;
                }
                else
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[0x37, dataGridView1.Rows.Count - 30].Value.ToString());
                }
                ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 0x1d].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = this.SetChargesPerc(dataGridView1.Rows.Count - 0x1d);
                if (dataGridView1[0x37, dataGridView1.Rows.Count - 0x1d].Value == null)
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = 0.0;
                }
                else
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[0x37, dataGridView1.Rows.Count - 0x1d].Value.ToString());
                }
                ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 0x1c].Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc = this.SetChargesPerc(dataGridView1.Rows.Count - 0x1c);
                if (dataGridView1[0x37, dataGridView1.Rows.Count - 0x1c].Value == null)
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = 0.0;
                }
                else
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[0x37, dataGridView1.Rows.Count - 0x1c].Value.ToString());
                }
                // The row just after the first five charge rows holds a running total. It is read
                // without a null check.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[0x37, dataGridView1.Rows.Count - 0x1b].Value.ToString());
                // The first tax block occupies rows Count-0x1a through Count-0x16, the same
                // description, rate-string and amount pattern as the charge rows.
                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 0x1a].Value.ToString();
                ObjInvoice.Tax01Perc__IM_Tax01Perc = this.SetChargesPerc(dataGridView1.Rows.Count - 0x1a);
                if (dataGridView1[0x37, dataGridView1.Rows.Count - 0x1a].Value == null)
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = 0.0;
                }
                else
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[0x37, dataGridView1.Rows.Count - 0x1a].Value.ToString());
                }
                ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, dataGridView1.Rows.Count - 0x19].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = this.SetChargesPerc(dataGridView1.Rows.Count - 0x19);
                if (dataGridView1[0x37, dataGridView1.Rows.Count - 0x19].Value == null)
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = 0.0;
                }
                else
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[0x37, dataGridView1.Rows.Count - 0x19].Value.ToString());
                }
                ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 0x18].Value.ToString();
                ObjInvoice.Tax03Perc__IM_Tax03Perc = this.SetChargesPerc(dataGridView1.Rows.Count - 0x18);
                if (dataGridView1[0x37, dataGridView1.Rows.Count - 0x18].Value == null)
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = 0.0;
                }
                else
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[0x37, dataGridView1.Rows.Count - 0x18].Value.ToString());
                }
                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 0x17].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = this.SetChargesPerc(dataGridView1.Rows.Count - 0x17);
                // From Tax04 onward, no amount cell is null-guarded. Each of these cells must hold
                // a numeric value, or the method stops at the catch.
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[0x37, dataGridView1.Rows.Count - 0x17].Value.ToString());
                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 0x16].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = this.SetChargesPerc(dataGridView1.Rows.Count - 0x16);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[0x37, dataGridView1.Rows.Count - 0x16].Value.ToString());
                // The running total after the first tax block, row Count-0x15.
                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[0x37, dataGridView1.Rows.Count - 0x15].Value.ToString());
                // The second charge block is rows Count-20 through Count-0x10. It is read the same
                // way as the first block, but with no null guards.
                ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[3, dataGridView1.Rows.Count - 20].Value.ToString();
                ObjInvoice.Charges06Perc__IM_Charges06Perc = this.SetChargesPerc(dataGridView1.Rows.Count - 20);
                ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dataGridView1[0x37, dataGridView1.Rows.Count - 20].Value.ToString());
                ObjInvoice.Charges07Desc__IM_Charges07Desc = dataGridView1[3, dataGridView1.Rows.Count - 0x13].Value.ToString();
                ObjInvoice.Charges07Perc__IM_Charges07Perc = this.SetChargesPerc(dataGridView1.Rows.Count - 0x13);
                ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dataGridView1[0x37, dataGridView1.Rows.Count - 0x13].Value.ToString());
                ObjInvoice.Charges08Desc__IM_Charges08Desc = dataGridView1[3, dataGridView1.Rows.Count - 0x12].Value.ToString();
                ObjInvoice.Charges08Perc__IM_Charges08Perc = this.SetChargesPerc(dataGridView1.Rows.Count - 0x12);
                ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dataGridView1[0x37, dataGridView1.Rows.Count - 0x12].Value.ToString());
                ObjInvoice.Charges09Desc__IM_Charges09Desc = dataGridView1[3, dataGridView1.Rows.Count - 0x11].Value.ToString();
                ObjInvoice.Charges09Perc__IM_Charges09Perc = this.SetChargesPerc(dataGridView1.Rows.Count - 0x11);
                ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dataGridView1[0x37, dataGridView1.Rows.Count - 0x11].Value.ToString());
                ObjInvoice.Charges10Desc__IM_Charges10Desc = dataGridView1[3, dataGridView1.Rows.Count - 0x10].Value.ToString();
                ObjInvoice.Charges10Perc__IM_Charges10Perc = this.SetChargesPerc(dataGridView1.Rows.Count - 0x10);
                ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dataGridView1[0x37, dataGridView1.Rows.Count - 0x10].Value.ToString());
                // The running total after the second charge block, row Count-15.
                ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[0x37, dataGridView1.Rows.Count - 15].Value.ToString());
                // The second tax block is rows Count-14 through Count-10, read in the same
                // pattern.
                ObjInvoice.tax06Desc__IM_Tax06Desc = dataGridView1[3, dataGridView1.Rows.Count - 14].Value.ToString();
                ObjInvoice.Tax06Perc__IM_Tax06Perc = this.SetChargesPerc(dataGridView1.Rows.Count - 14);
                ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dataGridView1[0x37, dataGridView1.Rows.Count - 14].Value.ToString());
                ObjInvoice.tax07Desc__IM_Tax07Desc = dataGridView1[3, dataGridView1.Rows.Count - 13].Value.ToString();
                ObjInvoice.Tax07Perc__IM_Tax07Perc = this.SetChargesPerc(dataGridView1.Rows.Count - 13);
                ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dataGridView1[0x37, dataGridView1.Rows.Count - 13].Value.ToString());
                ObjInvoice.tax08Desc__IM_Tax08Desc = dataGridView1[3, dataGridView1.Rows.Count - 12].Value.ToString();
                ObjInvoice.Tax08Perc__IM_Tax08Perc = this.SetChargesPerc(dataGridView1.Rows.Count - 12);
                ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dataGridView1[0x37, dataGridView1.Rows.Count - 12].Value.ToString());
                ObjInvoice.tax09Desc__IM_Tax09Desc = dataGridView1[3, dataGridView1.Rows.Count - 11].Value.ToString();
                ObjInvoice.Tax09Perc__IM_Tax09Perc = this.SetChargesPerc(dataGridView1.Rows.Count - 11);
                ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dataGridView1[0x37, dataGridView1.Rows.Count - 11].Value.ToString());
                ObjInvoice.tax10Desc__IM_Tax10Desc = dataGridView1[3, dataGridView1.Rows.Count - 10].Value.ToString();
                ObjInvoice.Tax10Perc__IM_Tax10Perc = this.SetChargesPerc(dataGridView1.Rows.Count - 10);
                ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dataGridView1[0x37, dataGridView1.Rows.Count - 10].Value.ToString());
                // The running total after the second tax block, row Count-9.
                ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[0x37, dataGridView1.Rows.Count - 9].Value.ToString());
                // The last charge block is rows Count-8 through Count-4.
                ObjInvoice.Charges11Desc__IM_Charges11Desc = dataGridView1[3, dataGridView1.Rows.Count - 8].Value.ToString();
                ObjInvoice.Charges11Perc__IM_Charges11Perc = this.SetChargesPerc(dataGridView1.Rows.Count - 8);
                ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dataGridView1[0x37, dataGridView1.Rows.Count - 8].Value.ToString());
                ObjInvoice.Charges12Desc__IM_Charges12Desc = dataGridView1[3, dataGridView1.Rows.Count - 7].Value.ToString();
                ObjInvoice.Charges12Perc__IM_Charges12Perc = this.SetChargesPerc(dataGridView1.Rows.Count - 7);
                ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dataGridView1[0x37, dataGridView1.Rows.Count - 7].Value.ToString());
                ObjInvoice.Charges13Desc__IM_Charges13Desc = dataGridView1[3, dataGridView1.Rows.Count - 6].Value.ToString();
                ObjInvoice.Charges13Perc__IM_Charges13Perc = this.SetChargesPerc(dataGridView1.Rows.Count - 6);
                ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dataGridView1[0x37, dataGridView1.Rows.Count - 6].Value.ToString());
                ObjInvoice.Charges14Desc__IM_Charges14Desc = dataGridView1[3, dataGridView1.Rows.Count - 5].Value.ToString();
                ObjInvoice.Charges14Perc__IM_Charges14Perc = this.SetChargesPerc(dataGridView1.Rows.Count - 5);
                ObjInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dataGridView1[0x37, dataGridView1.Rows.Count - 5].Value.ToString());
                ObjInvoice.Charges15Desc__IM_Charges15Desc = dataGridView1[3, dataGridView1.Rows.Count - 4].Value.ToString();
                ObjInvoice.Charges15Perc__IM_Charges15Perc = this.SetChargesPerc(dataGridView1.Rows.Count - 4);
                ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dataGridView1[0x37, dataGridView1.Rows.Count - 4].Value.ToString());
                // The running total after the last charge block, row Count-3.
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[0x37, dataGridView1.Rows.Count - 3].Value.ToString());
                // Column 0x37 of the same row whose column 0 supplied the rounding flag at the
                // start of the method.
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[0x37, dataGridView1.Rows.Count - 2].Value.ToString());
                // The final grid row supplies the bill amount.
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[0x37, dataGridView1.Rows.Count - 1].Value.ToString());
                // The account ids come from Program.oGlobal, not from the grid. They are reached
                // only if every grid read above succeeded.
                ObjInvoice.Charges11AccId__IM_Charges11AccId = Program.oGlobal.TCSAcc;
                ObjInvoice.Tax07AccId__IM_Tax07AccId = Program.oGlobal.CESSAcc;
                ObjInvoice.Tax08AccId__IM_Tax08AccId = Program.oGlobal.CGSTAcc;
                ObjInvoice.Tax09AccId__IM_Tax09AccId = Program.oGlobal.SGSTAcc;
                ObjInvoice.Tax10AccId__IM_Tax10AccId = Program.oGlobal.IGSTAcc;
                // Charges15 and the round-off entry are both mapped to the same RoundOffSales
                // account.
                ObjInvoice.Charges15AccId__IM_Charges15AccId = Program.oGlobal.RoundOffSales;
                ObjInvoice.RndOffAccId__IM_RndOffAccId = Program.oGlobal.RoundOffSales;
            }

            catch (Exception ex)
            {
                // Overwrites the shared LogMessage field with the form name, the method name, and
                // the exception's message and source.
                LogMessage = ("Err ~ " + base.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);

                System.Windows.Forms.MessageBox.Show(LogMessage);
                // The same text shown to the user is also written to the global exception log.
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds "amount,value,rate,label,operator" for one footer row from columns 0x1f, 5, 0x22
        /// (parsed) and 2. For example, cells "100", "2", "18%" and "ABC" give "100,2,18,ABC,%". A
        /// rate without a trailing operator gets "#". Returns null if any step throws.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                // Column 0x1f is read without a null check. A null cell throws
                // NullReferenceException, and the method returns null.
                string charges01asString_Amount = this.dataGridView1[0x1f, intRow].Value.ToString();
                double num = 0.0;
                double num2;
                if (this.dataGridView1[5, intRow].Value == null)
                {
                    num = 0.0;
                }
                else
                {
                    num = Convert.ToDouble(this.dataGridView1[5, intRow].Value.ToString());
                }
                string str = "";
                // Column 0x22 holds the rate text, which may end in an operator character. Null is
                // treated as an empty string, which falls to the zero case below.
                if (this.dataGridView1[0x22, intRow].Value == null)
                {
                    str = "";
                    num2 = 0.0;
                }
                else
                {
                    str = this.dataGridView1[0x22, intRow].Value.ToString();
                }
                // Column 2 is used verbatim as the fourth field and must not be null.
                string str2 = this.dataGridView1[2, intRow].Value.ToString();
                string str3 = " ";
                num2 = 0.0;
                // Only text longer than one character is checked for a trailing operator. A single
                // character is always parsed as a number.
                if (str.Length > 1)
                {
                    string str4 = str.Substring(str.Length - 1, 1);
                    // A last character of "*", "x", "X", "%" or "=" is split off as the operator.
                    // For "18%", str4 is "%" and the remaining "18" is parsed.
                    if ((((str4 == "*") | (str4 == "x")) | (str4 == "X")) | (str4 == "%") | (str4 == "="))
                    {
                        str3 = str4;
                        // double.Parse uses the current culture. Text such as "abc%" leaves "abc",
                        // which throws FormatException, so the method returns null.
                        num2 = double.Parse(str.Substring(0, str.Length - 1));
                    }
                    else
                    {
                        // With no recognised operator, the whole text is the number. For example,
                        // "12.5" ends in "5", so num2 becomes 12.5 and the operator becomes "#".
                        str3 = "#";
                        num2 = double.Parse(str.ToString());
                    }
                }
                else if (str.Length == 1)
                {
                    // A single character must itself be a digit. A lone "%" reaches double.Parse
                    // unstripped and throws, so the method returns null.
                    num2 = double.Parse(str);
                    str3 = "#";
                }
                else
                {
                    // An empty or null rate gives 0 with operator "#".
                    num2 = 0.0;
                    str3 = "#";
                }
                // The doubles are turned into text by string concatenation with their default
                // formatting. A value of 18.0 appears as "18".
                return (charges01asString_Amount + "," + num + "," + num2 + "," + str2 + "," + str3);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + base.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Callers receive null instead of a packed string, and the error has already been
                // shown and logged.
                return null;
            }
        }
    }
}
