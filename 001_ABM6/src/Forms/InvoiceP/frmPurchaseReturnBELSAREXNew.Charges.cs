/*
 * Copies the charge, tax and total rows at the bottom of dataGridView1 into the fields of
 * ObjInvoice, and fills the supplier, agent and design pick lists when they open. When a supplier
 * is picked, its account defaults go into the header fields and its pending references go into
 * DataGridView2. Before saving, the form checks the header and asks the data layer about
 * duplicates. The charge code depends on a fixed block of 33 summary rows at the end of
 * dataGridView1, found by counting back from Rows.Count. Column 3 holds each row's description,
 * column 35 its amount and columns 2, 5, 31 and 34 the rate parts read by SetChargesPerc. Every
 * method catches its own exceptions, shows the message and writes it to the exception log, so a
 * failure never reaches the caller.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM6_Invoice.DataLayer;
using ABM6_Account;
using System.Reflection;
using ABM6_Item;
using Weldano;
using ABM6_reference;
using ClassLibrary1;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnBELSAREXNew : Form
    {
        /// <summary>
        /// Reads the fixed summary block, counted back from the last grid row: Rows.Count-33 is
        /// subtotal 1, -32 to -28 are charges 1 to 5, -27 subtotal 2, -26 to -22 taxes 1 to 5, -21
        /// subtotal 3, -20 to -16 charges 6 to 10, -15 subtotal 4, -14 to -10 taxes 6 to 10, -9
        /// subtotal 5, -8 to -4 charges 11 to 15, -3 subtotal 6, -2 round-off and -1 the bill
        /// amount. With 40 rows, for example, charge 1 is row 8 and the bill amount is row 39.
        /// Adding or removing a summary row moves every offset below.
        /// </summary>
        private void SetChargesAndTotal()
        {
            try
            {
                // (Rows.Count - 1) - 32 on the next line is the same row as Rows.Count - 33, so
                // the null check and the read refer to one cell.
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value != null)
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 1) - 32].Value.ToString());                 //single value

                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                }

                // The description cell is read with ToString and no null check, so an empty
                // description cell throws and the catch skips all later fields.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // The percentage field gets the comma-joined rate string built by SetChargesPerc,
                // not a plain number.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                ObjInvoice.Charges01Amt__IM_Charges01Amt = dataGridView1[35, dataGridView1.Rows.Count - 32].Value != null ? Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 32].Value.ToString()) : 0;

                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);
                if (dataGridView1[35, dataGridView1.Rows.Count - 31].Value != null)
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 31].Value.ToString());
                }
                else
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = 0;
                }

                ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);
                if (dataGridView1[35, dataGridView1.Rows.Count - 30].Value != null)
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 30].Value.ToString());
                }
                else
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = 0;
                }

                ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);
                if (dataGridView1[35, dataGridView1.Rows.Count - 29].Value != null)
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 29].Value.ToString());
                }
                else
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = 0;
                }

                ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);
                if (dataGridView1[35, dataGridView1.Rows.Count - 28].Value != null)
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 28].Value.ToString());
                }
                else
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = 0;
                }

                // The subtotal rows are read without a null check, so an empty subtotal cell ends
                // the method at this point through the catch, and the fields assigned before it
                // keep their new values.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString());

                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);
                if (dataGridView1[35, dataGridView1.Rows.Count - 26].Value != null)
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 26].Value.ToString());
                }
                else
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = 0;
                }

                ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, dataGridView1.Rows.Count - 25].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);
                if (dataGridView1[35, dataGridView1.Rows.Count - 25].Value != null)
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 25].Value.ToString());
                }
                else
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = 0;
                }

                // Tax 3's description goes to the property spelled Tax03Des, which sits beside the
                // Desc properties of the other taxes.
                ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
                ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);
                if (dataGridView1[35, dataGridView1.Rows.Count - 24].Value != null)
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 24].Value.ToString());
                }
                else
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = 0;
                }

                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                // From tax 4 onward the amount cells are converted with no null check, unlike
                // charges 1 to 5 and taxes 1 to 3.
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());

                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());

                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 21].Value.ToString());

                // Charge 6 is row Rows.Count-20, the row whose column 34
                // alstCustomer_SelIndexChanged fills with the supplier discount, so that discount
                // shows up here as the charge's rate.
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

                ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 15].Value.ToString());

                // Taxes 6 to 10 write to description properties spelled with a lower-case "tax";
                // the names are used as they stand.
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

                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value.ToString());

                // Round-off and bill amount are the last two grid rows, so the bill amount always
                // comes from the final row.
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());

                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());
            }
            catch (Exception err)
            {
                // The log line joins the form name, the method name found by reflection, the
                // exception message and its source; the same text is shown in a message box and
                // written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns "ChrgId,ChrgSno,ChrgPerc,ChrgType,ChrgOn" for one grid row, built from column 31
        /// (id), column 5 (serial), column 34 (rate text) and column 2 (type). Column 31 and column
        /// 2 are read without a null check, so an empty cell in either lands in the catch and
        /// returns "".
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                string ChrgId = dataGridView1[31, intRow].Value.ToString();
                double ChrgSno = 0;
                // An empty or null serial cell counts as 0; a non-numeric one throws and makes the
                // method return "".
                if (dataGridView1[5, intRow].Value != null && dataGridView1[5, intRow].Value.ToString() != "")
                {
                    ChrgSno = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }
                else
                {
                    ChrgSno = 0;
                }
                double ChrgPerc;
                string ChrgOnVal;
                // A null rate cell is treated as empty text, so it falls to the zero-rate branch
                // below.
                if (dataGridView1[34, intRow].Value != null)
                {
                    ChrgOnVal = dataGridView1[34, intRow].Value.ToString();
                }
                else
                {
                    ChrgOnVal = "";
                    ChrgPerc = 0;
                }

                string ChrgOn;
                string ChrgType = dataGridView1[2, intRow].Value.ToString();
                // The resets here run on every path, so the value assigned in the else branch
                // above is always overwritten before use.
                ChrgOn = " "; ChrgPerc = 0;
                // With two or more characters, a final "*", "x", "X", "%" or "=" is split off as
                // the operator and the rest is parsed as the rate; for example "5%" gives ChrgOn
                // "%" and ChrgPerc 5, and "2.5x" gives "x" and 2.5.
                if (ChrgOnVal.Length > 1)
                {
                    string Val = ChrgOnVal.Substring(ChrgOnVal.Length - 1, 1);

                    if (Val == "*" | Val == "x" | Val == "X" | Val == "%" | Val == "=")
                    {
                        ChrgOn = Val;
                        ChrgPerc = double.Parse(ChrgOnVal.Substring(0, ChrgOnVal.Length - 1));
                    }
                    else
                    {
                        // Any other final character means no operator, and "#" is stored; "12"
                        // gives ChrgOn "#" and ChrgPerc 12, while "12a" fails in double.Parse and
                        // returns "".
                        ChrgOn = "#";
                        ChrgPerc = double.Parse(ChrgOnVal.ToString());
                    }
                }
                else if (ChrgOnVal.Length == 1)
                {
                    // A single character is parsed whole, so "7" gives rate 7 with "#", and a lone
                    // "%" fails to parse and returns "".
                    ChrgPerc = double.Parse(ChrgOnVal);
                    ChrgOn = "#";
                }
                else
                {
                    // Empty rate text gives rate 0 with operator "#".
                    ChrgPerc = 0;
                    ChrgOn = "#";
                }

                // The serial and rate are doubles joined with the current culture's number format,
                // so serial 3 and rate 5 produce "id,3,5,type,%".
                string output = ChrgId + "," + ChrgSno + "," + ChrgPerc + "," + ChrgType + "," + ChrgOn;

                return output;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // The empty string is what callers get for any row that fails, so the Perc fields
                // of ObjInvoice hold "" for such rows.
                return "";
            }
        }

        /// <summary>
        /// Writes a start entry to the form log, applies the Weldano theme to the form, then passes
        /// the form and the current user's rights list to UserStatus before the end entry is
        /// written.
        /// </summary>
        private void frmPurchaseReturnBELSAREXNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets up the supplier pick list before it opens: it is placed relative to the gbWork
        /// group box and limited to the company in Program.MyCmp2 and the supplier account group.
        /// </summary>
        private void alstCustomer_ShowList()
        {
            try
            {
                alstCustomer.X_Axis = gbWork.Location.X + 120;
                alstCustomer.Y_Axis = gbWork.Location.Y + 90;
                alstCustomer.objCmp = Program.MyCmp2;
                alstCustomer.GrpNo = Program.oGlobal.GrpSupplier.ToString();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs when the supplier selection changes; the account work runs only for a positive
        /// selected id, while the total copy at the end runs either way.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                long SelSupId = alstCustomer.SelId;
                if (SelSupId > 0)
                {
                    ABM6_Account.Account Accobj = new ABM6_Account.Account();
                    // The account read from the data layer replaces the empty Account created just
                    // above.
                    Accobj = Program.ObjAccountDL.ReadAccountNew(SelSupId);

                    // The agent id goes through ToString and int.Parse, so an id beyond the int
                    // range throws and the fields after it stay unchanged.
                    alstAgent.SelId = int.Parse(Accobj.AccDetails.AgentId1__AD_AgentId1.ToString());
                    alstAgent.SelText = Accobj.AccDetails.AgentName1;
                    txtTransport.Text = Accobj.AccDetails.Transport__AD_Transport.ToString();
                    txtCity.Text = Accobj.AccDetails.City__AD_City;
                    txtpymtdays.Text = Accobj.AccDetails.creditDays__AD_CreditDays.ToString();
                    double dbldiscount = Accobj.AccDetails.Discount__AD_Discount;
                    // The supplier's discount is used only when the company INI file holds "T"
                    // under SuppDiscoutFlag in the PurchaseInvoiceNew section; a missing key reads
                    // as "F" and the discount is ignored.
                    string chkdisflag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "SuppDiscoutFlag", "F");
                    if (chkdisflag == "T")
                    {
                        // The discount is written into column 34, the rate column, of row
                        // Rows.Count-20, which SetChargesPerc later reads as charge 6's rate; with
                        // no operator suffix it is stored with "#".
                        dataGridView1[34, dataGridView1.Rows.Count - 20].Value = dbldiscount;
                    }


                    List<ABM6_reference.referenceM> Relist = new List<referenceM>();
                    referenceM ObjRefdL;
                    ObjRefdL = new referenceM(Program.MyCmp2, Program.oGlobal);

                    // Reads the supplier's pending references with type "P" and two empty filters;
                    // the rows are added after Set_DataGridView runs, so that call comes first.
                    Relist = ObjRefdL.Read_Pending_references_RCPTPYMT_New_July_18(alstCustomer.SelId, "P", "", "");
                    var cnt = Relist.Count;
                    Set_DataGridView();
                    for (int i = 0; i < cnt; i++)
                    {
                        // Each reference is inserted just above the grid's last row, so the last
                        // row stays at the bottom and the references keep the order of the list.
                        int Inrow = DataGridView2.Rows.Count - 1;
                        DataGridView2.Rows.Insert(Inrow, 1);
                        DataGridView2[0, Inrow].Value = "P";
                        // Column 1 gets a fresh checkbox cell for each row, set unchecked, so
                        // every reference starts unselected.
                        DataGridViewCheckBoxCell ch1 = new DataGridViewCheckBoxCell();
                        DataGridView2.Rows[Inrow].Cells[1] = ch1;
                        DataGridView2[1, Inrow].Value = false;

                        DataGridView2[2, Inrow].Value = Relist[i].Id__R_Id;
                        DataGridView2[3, Inrow].Value = Relist[i].Type__R_Type;
                        DataGridView2[4, Inrow].Value = Relist[i].No__R_No;
                        // Columns 5 and 7 are set to empty text, while columns 8 to 10 get the
                        // reference's amount, total received and amount pending.
                        DataGridView2[5, Inrow].Value = "";
                        DataGridView2[6, Inrow].Value = Relist[i].Date__R_Date;
                        DataGridView2[7, Inrow].Value = "";

                        DataGridView2[8, Inrow].Value = Relist[i].Amount__R_Amt;
                        DataGridView2[9, Inrow].Value = Relist[i].TotalAmountRcvd;

                        DataGridView2[10, Inrow].Value = Relist[i].AmountPending;

                        // Pink marks the rows added from pending references.
                        DataGridView2.Rows[Inrow].DefaultCellStyle.BackColor = Color.Pink;

                    }
                }
                double B = 0;
                if (txtTotal.Text != null && txtTotal.Text.ToString() != "")
                {
                    B = Convert.ToDouble(txtTotal.Text.ToString());
                }
                // The total goes into column 11 of rows 1 and 2, counted from the top of
                // DataGridView2.
                if (DataGridView2.Rows.Count > 1)
                {
                    DataGridView2[11, 1].Value = B.ToString();
                    DataGridView2[11, 2].Value = B.ToString();
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Places the agent pick list at a fixed offset from gbWork with a 300 by 350 size, and
        /// reloads its items from the supplier-agent account group each time the list opens.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis = gbWork.Location.X + 650;
                alstAgent.Y_Axis = gbWork.Location.Y - 10;
                alstAgent.W_Width = 300;
                alstAgent.H_Height = 350;

                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpSupplierAgent.ToString());


            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads keyword list 1 from the keyword data layer each time the design list opens and
        /// turns each keyword into an AmisysItem of its text and id, in the same order.
        /// </summary>
        private void alstDesign_ShowList()
        {
            try
            {
                List<Keyword> lstk = new List<Keyword>();
                lstk = Program.ObjKeywordDL.FillList(1);
                List<Weldano.AmisysItem> Lst = new List<Weldano.AmisysItem>();
                for (int i = 0; i < lstk.Count; i++)
                {
                    Lst.Add(new AmisysItem(lstk[i].KeyValue__Z_KeyValue, lstk[i].Id__Z_Id));
                }

                alstDesign.Items = Lst;

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Adding a line is all done in SetAddItemNew; this handler only adds error reporting
        /// around it.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                SetAddItemNew();

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Every check runs even after one fails, so the user can see several messages in turn;
        /// focus ends on the control of the last failed check and the result is false if any check
        /// failed.
        /// </summary>
        private bool Validate_Entry()
        {
            try
            {
                bool blnresult = true;
                long lngsupplierid = alstCustomer.SelId;
                string strSuppref = txtPurchaseInvNo.Text.ToString();

                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstCustomer.Focus();
                    blnresult = false;
                }
                if (txtPurchaseInvNo.Text == "")
                {
                    MessageBox.Show("Please enter SupplierRefNumber", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtPurchaseInvNo.Focus();
                    blnresult = false;
                }
                // Asks the data layer whether the supplier id, supplier reference and prefix are
                // already recorded, passing ItemId as well; this runs even when no supplier is
                // selected.
                bool chkres = ObjPurchaseDL.IsDuplicate_Record(lngsupplierid, strSuppref, txtPrefix.Text.ToString(), ItemId);
                if (chkres == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtInvNo.Focus();
                    blnresult = false;
                }

                // An invoice number that is empty or not a whole number throws here, so the catch
                // shows the error and returns false instead of the other results.
                int intinvnum = Convert.ToInt32(txtInvNo.Text.ToString());
                // Asks whether the prefix, suffix and invoice number are already recorded, passing
                // GvId as well.
                bool chkres2 = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), intinvnum, GvId);

                if (chkres2 == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtInvNo.Focus();
                    blnresult = false;
                }

                return blnresult;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Any exception during the checks counts as a failed entry, so the save does not
                // go ahead.
                return false;
            }
        }

    }

}
