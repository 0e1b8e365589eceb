/*
 * Copies the summary rows at the bottom of the invoice grid into the invoice object and handles
 * several of the form's events. SetChargesAndTotal reads the last 33 rows of dataGridView1 by
 * their offset from Rows.Count, taking descriptions from column 3 and amounts from column 35. For
 * each charge or tax row it calls SetChargesPerc, which packs that row's id, percent, quantity,
 * sign and symbol into one comma-separated string. When blnGridChanged is set, changing the
 * current cell has Weldano.AmiGridView.InvoiceGridCalculate recalculate the grid, and the last
 * row's cells then feed txtP and txtTotal. Double-clicking an item row copies its cells back into
 * the entry controls for editing. Each method catches its own exceptions, shows the formatted
 * message and writes it to the exception log instead of rethrowing.
 */
namespace ABM_6.Forms.Invoice {
    using System;
    using System.Windows.Forms;
    using ABM_6.Properties;
    
    
    /// <summary>
    ///Class to represent the form frmNewInvoiceLump.
    ///</summary>
    public partial class frmNewInvoiceLump : System.Windows.Forms.Form {
        
        /// <summary>
        /// Relies on a fixed layout of the final 33 grid rows, counted back from Rows.Count:
        /// TotalAmt01 at Count-33, Charges01-05 at Count-32 to Count-28, TotalAmt02 at Count-27,
        /// Tax01-05 at Count-26 to Count-22, TotalAmt03 at Count-21, Charges06-10 at Count-20 to
        /// Count-16, TotalAmt04 at Count-15, Tax06-10 at Count-14 to Count-10, TotalAmt05 at
        /// Count-9, Charges11-15 at Count-8 to Count-4, TotalAmt06 at Count-3, RoundOff at Count-2
        /// and BillAmt at Count-1. For example, with 40 rows TotalAmt01 comes from index 7 and
        /// BillAmt from index 39.
        /// </summary>
        private void SetChargesAndTotal() {
            try {
                // A null amount cell is stored as 0 only where a guard like this one exists.
                // Unguarded cells call Value.ToString() directly, so a null there throws, jumps to
                // the catch, and leaves the fields assigned before it already set on ObjInvoice.
                // If the grid has fewer than 33 rows, this first index is negative and the same
                // catch path runs.
                if ((this.dataGridView1[35, (this.dataGridView1.Rows.Count - 33)].Value == null)) {
                    this.ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else {
                    this.ObjInvoice.TotalAmt01__IM_TotalAmt01 = System.Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 33)].Value.ToString());
                }
                // Each charge or tax entry fills three fields from one row: the description from
                // column 3, the packed settings string from SetChargesPerc, and the amount from
                // column 35.
                this.ObjInvoice.Charges01Desc__IM_Charges01Desc = this.dataGridView1[3, (this.dataGridView1.Rows.Count - 32)].Value.ToString();
                // SetChargesPerc handles its own errors and returns null, so a bad row leaves this
                // field null without stopping the rest of the method.
                this.ObjInvoice.Charges01Perc__IM_Charges01Perc = this.SetChargesPerc((this.dataGridView1.Rows.Count - 32));
                // The Charges01 amount is read without a null check, unlike the Charges02 to
                // Charges05 amounts below.
                this.ObjInvoice.Charges01Amt__IM_Charges01Amt = System.Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 32)].Value.ToString());
                this.ObjInvoice.Charges02Desc__IM_Charges02Desc = this.dataGridView1[3, (this.dataGridView1.Rows.Count - 31)].Value.ToString();
                this.ObjInvoice.Charges02Perc__IM_Charges02Perc = this.SetChargesPerc((this.dataGridView1.Rows.Count - 31));
                if ((this.dataGridView1[35, (this.dataGridView1.Rows.Count - 31)].Value == null)) {
                    this.ObjInvoice.Charges02Amt__IM_Charges02Amt = 0;
                }
                else {
                    this.ObjInvoice.Charges02Amt__IM_Charges02Amt = System.Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 31)].Value.ToString());
                }
                this.ObjInvoice.Charges03Desc__IM_Charges03Desc = this.dataGridView1[3, (this.dataGridView1.Rows.Count - 30)].Value.ToString();
                this.ObjInvoice.Charges03Perc__IM_Charges03Perc = this.SetChargesPerc((this.dataGridView1.Rows.Count - 30));
                if ((this.dataGridView1[35, (this.dataGridView1.Rows.Count - 30)].Value == null)) {
                    this.ObjInvoice.Charges03Amt__IM_Charges03Amt = 0;
                }
                else {
                    this.ObjInvoice.Charges03Amt__IM_Charges03Amt = System.Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 30)].Value.ToString());
                }
                this.ObjInvoice.Charges04Desc__IM_Charges04Desc = this.dataGridView1[3, (this.dataGridView1.Rows.Count - 29)].Value.ToString();
                this.ObjInvoice.Charges04Perc__IM_Charges04Perc = this.SetChargesPerc((this.dataGridView1.Rows.Count - 29));
                if ((this.dataGridView1[35, (this.dataGridView1.Rows.Count - 29)].Value == null)) {
                    this.ObjInvoice.Charges04Amt__IM_Charges04Amt = 0;
                }
                else {
                    this.ObjInvoice.Charges04Amt__IM_Charges04Amt = System.Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 29)].Value.ToString());
                }
                this.ObjInvoice.Charges05Desc__IM_Charges05Desc = this.dataGridView1[3, (this.dataGridView1.Rows.Count - 28)].Value.ToString();
                this.ObjInvoice.Charges05Perc__IM_Charges05Perc = this.SetChargesPerc((this.dataGridView1.Rows.Count - 28));
                if ((this.dataGridView1[35, (this.dataGridView1.Rows.Count - 28)].Value == null)) {
                    this.ObjInvoice.Charges05Amt__IM_Charges05Amt = 0;
                }
                else {
                    this.ObjInvoice.Charges05Amt__IM_Charges05Amt = System.Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 28)].Value.ToString());
                }
                // TotalAmt02 is the subtotal row that sits between the first charge block and the
                // first tax block.
                this.ObjInvoice.TotalAmt02__IM_TotalAmt02 = System.Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 27)].Value.ToString());
                // Tax01 to Tax05 use rows Count-26 to Count-22 and follow the same description,
                // settings and amount pattern as the charges.
                this.ObjInvoice.Tax01Desc__IM_Tax01Desc = this.dataGridView1[3, (this.dataGridView1.Rows.Count - 26)].Value.ToString();
                this.ObjInvoice.Tax01Perc__IM_Tax01Perc = this.SetChargesPerc((this.dataGridView1.Rows.Count - 26));
                if ((this.dataGridView1[35, (this.dataGridView1.Rows.Count - 26)].Value == null)) {
                    this.ObjInvoice.Tax01Amt__IM_Tax01Amt = 0;
                }
                else {
                    this.ObjInvoice.Tax01Amt__IM_Tax01Amt = System.Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 26)].Value.ToString());
                }
                this.ObjInvoice.Tax02Desc__IM_Tax02Desc = this.dataGridView1[3, (this.dataGridView1.Rows.Count - 25)].Value.ToString();
                this.ObjInvoice.Tax02Perc__IM_Tax02Perc = this.SetChargesPerc((this.dataGridView1.Rows.Count - 25));
                if ((this.dataGridView1[35, (this.dataGridView1.Rows.Count - 25)].Value == null)) {
                    this.ObjInvoice.Tax02Amt__IM_Tax02Amt = 0;
                }
                else {
                    this.ObjInvoice.Tax02Amt__IM_Tax02Amt = System.Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 25)].Value.ToString());
                }
                this.ObjInvoice.Tax03Des__IM_Tax03Desc = this.dataGridView1[3, (this.dataGridView1.Rows.Count - 24)].Value.ToString();
                this.ObjInvoice.Tax03Perc__IM_Tax03Perc = this.SetChargesPerc((this.dataGridView1.Rows.Count - 24));
                if ((this.dataGridView1[35, (this.dataGridView1.Rows.Count - 24)].Value == null)) {
                    this.ObjInvoice.Tax03Amt__IM_Tax03Amt = 0;
                }
                else {
                    this.ObjInvoice.Tax03Amt__IM_Tax03Amt = System.Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 24)].Value.ToString());
                }
                this.ObjInvoice.Tax04Desc__IM_Tax04Desc = this.dataGridView1[3, (this.dataGridView1.Rows.Count - 23)].Value.ToString();
                this.ObjInvoice.Tax04Perc__IM_Tax04Perc = this.SetChargesPerc((this.dataGridView1.Rows.Count - 23));
                // The Tax04 and Tax05 amounts, like every amount from here to the end, are
                // converted without a null guard.
                this.ObjInvoice.Tax04Amt__IM_Tax04Amt = System.Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 23)].Value.ToString());
                this.ObjInvoice.Tax05Desc__IM_Tax05Desc = this.dataGridView1[3, (this.dataGridView1.Rows.Count - 22)].Value.ToString();
                this.ObjInvoice.Tax05Perc__IM_Tax05Perc = this.SetChargesPerc((this.dataGridView1.Rows.Count - 22));
                this.ObjInvoice.Tax05Amt__IM_Tax05Amt = System.Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 22)].Value.ToString());
                // TotalAmt03 closes the first tax block, and the second charge block starts at the
                // next row.
                this.ObjInvoice.TotalAmt03__IM_TotalAmt03 = System.Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 21)].Value.ToString());
                // Charges06 to Charges10 occupy rows Count-20 to Count-16.
                this.ObjInvoice.Charges06Desc__IM_Charges06Desc = this.dataGridView1[3, (this.dataGridView1.Rows.Count - 20)].Value.ToString();
                this.ObjInvoice.Charges06Perc__IM_Charges06Perc = this.SetChargesPerc((this.dataGridView1.Rows.Count - 20));
                this.ObjInvoice.Charges06Amt__IM_Charges06Amt = System.Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 20)].Value.ToString());
                this.ObjInvoice.Charges07Desc__IM_Charges07Desc = this.dataGridView1[3, (this.dataGridView1.Rows.Count - 19)].Value.ToString();
                this.ObjInvoice.Charges07Perc__IM_Charges07Perc = this.SetChargesPerc((this.dataGridView1.Rows.Count - 19));
                this.ObjInvoice.Charges07Amt__IM_Charges07Amt = System.Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 19)].Value.ToString());
                this.ObjInvoice.Charges08Desc__IM_Charges08Desc = this.dataGridView1[3, (this.dataGridView1.Rows.Count - 18)].Value.ToString();
                this.ObjInvoice.Charges08Perc__IM_Charges08Perc = this.SetChargesPerc((this.dataGridView1.Rows.Count - 18));
                this.ObjInvoice.Charges08Amt__IM_Charges08Amt = System.Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 18)].Value.ToString());
                this.ObjInvoice.Charges09Desc__IM_Charges09Desc = this.dataGridView1[3, (this.dataGridView1.Rows.Count - 17)].Value.ToString();
                this.ObjInvoice.Charges09Perc__IM_Charges09Perc = this.SetChargesPerc((this.dataGridView1.Rows.Count - 17));
                this.ObjInvoice.Charges09Amt__IM_Charges09Amt = System.Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 17)].Value.ToString());
                this.ObjInvoice.Charges10Desc__IM_Charges10Desc = this.dataGridView1[3, (this.dataGridView1.Rows.Count - 16)].Value.ToString();
                this.ObjInvoice.Charges10Perc__IM_Charges10Perc = this.SetChargesPerc((this.dataGridView1.Rows.Count - 16));
                this.ObjInvoice.Charges10Amt__IM_Charges10Amt = System.Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 16)].Value.ToString());
                // TotalAmt04 sits between the second charge block and the second tax block.
                this.ObjInvoice.TotalAmt04__IM_TotalAmt04 = System.Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 15)].Value.ToString());
                // Tax06 to Tax10 occupy rows Count-14 to Count-10.
                this.ObjInvoice.tax06Desc__IM_Tax06Desc = this.dataGridView1[3, (this.dataGridView1.Rows.Count - 14)].Value.ToString();
                this.ObjInvoice.Tax06Perc__IM_Tax06Perc = this.SetChargesPerc((this.dataGridView1.Rows.Count - 14));
                this.ObjInvoice.Tax06Amt__IM_Tax06Amt = System.Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 14)].Value.ToString());
                this.ObjInvoice.tax07Desc__IM_Tax07Desc = this.dataGridView1[3, (this.dataGridView1.Rows.Count - 13)].Value.ToString();
                this.ObjInvoice.Tax07Perc__IM_Tax07Perc = this.SetChargesPerc((this.dataGridView1.Rows.Count - 13));
                this.ObjInvoice.Tax07Amt__IM_Tax07Amt = System.Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 13)].Value.ToString());
                this.ObjInvoice.tax08Desc__IM_Tax08Desc = this.dataGridView1[3, (this.dataGridView1.Rows.Count - 12)].Value.ToString();
                this.ObjInvoice.Tax08Perc__IM_Tax08Perc = this.SetChargesPerc((this.dataGridView1.Rows.Count - 12));
                this.ObjInvoice.Tax08Amt__IM_Tax08Amt = System.Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 12)].Value.ToString());
                this.ObjInvoice.tax09Desc__IM_Tax09Desc = this.dataGridView1[3, (this.dataGridView1.Rows.Count - 11)].Value.ToString();
                this.ObjInvoice.Tax09Perc__IM_Tax09Perc = this.SetChargesPerc((this.dataGridView1.Rows.Count - 11));
                this.ObjInvoice.Tax09Amt__IM_Tax09Amt = System.Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 11)].Value.ToString());
                this.ObjInvoice.tax10Desc__IM_Tax10Desc = this.dataGridView1[3, (this.dataGridView1.Rows.Count - 10)].Value.ToString();
                this.ObjInvoice.Tax10Perc__IM_Tax10Perc = this.SetChargesPerc((this.dataGridView1.Rows.Count - 10));
                this.ObjInvoice.Tax10Amt__IM_Tax10Amt = System.Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 10)].Value.ToString());
                // TotalAmt05 follows the second tax block, and the third charge block begins after
                // it.
                this.ObjInvoice.TotalAmt05__IM_TotalAmt05 = System.Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 9)].Value.ToString());
                // Charges11 to Charges15 occupy rows Count-8 to Count-4.
                this.ObjInvoice.Charges11Desc__IM_Charges11Desc = this.dataGridView1[3, (this.dataGridView1.Rows.Count - 8)].Value.ToString();
                this.ObjInvoice.Charges11Perc__IM_Charges11Perc = this.SetChargesPerc((this.dataGridView1.Rows.Count - 8));
                this.ObjInvoice.Charges11Amt__IM_Charges11Amt = System.Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 8)].Value.ToString());
                this.ObjInvoice.Charges12Desc__IM_Charges12Desc = this.dataGridView1[3, (this.dataGridView1.Rows.Count - 7)].Value.ToString();
                this.ObjInvoice.Charges12Perc__IM_Charges12Perc = this.SetChargesPerc((this.dataGridView1.Rows.Count - 7));
                this.ObjInvoice.Charges12Amt__IM_Charges12Amt = System.Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 7)].Value.ToString());
                this.ObjInvoice.Charges13Desc__IM_Charges13Desc = this.dataGridView1[3, (this.dataGridView1.Rows.Count - 6)].Value.ToString();
                this.ObjInvoice.Charges13Perc__IM_Charges13Perc = this.SetChargesPerc((this.dataGridView1.Rows.Count - 6));
                this.ObjInvoice.Charges13Amt__IM_Charges13Amt = System.Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 6)].Value.ToString());
                this.ObjInvoice.Charges14Desc__IM_Charges14Desc = this.dataGridView1[3, (this.dataGridView1.Rows.Count - 5)].Value.ToString();
                this.ObjInvoice.Charges14Perc__IM_Charges14Perc = this.SetChargesPerc((this.dataGridView1.Rows.Count - 5));
                this.ObjInvoice.Charges14Amt__IM_Charges14Amt = System.Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 5)].Value.ToString());
                this.ObjInvoice.Charges15Desc__IM_Charges15Desc = this.dataGridView1[3, (this.dataGridView1.Rows.Count - 4)].Value.ToString();
                this.ObjInvoice.Charges15Perc__IM_Charges15Perc = this.SetChargesPerc((this.dataGridView1.Rows.Count - 4));
                this.ObjInvoice.Charges15Amt__IM_Charges15Amt = System.Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 4)].Value.ToString());
                // The last three rows hold the final subtotal, the round-off and the bill amount.
                // The bill amount comes from the very last row, the same row whose total
                // dataGridView1_CurrentCellChanged shows in txtTotal.
                this.ObjInvoice.TotalAmt06__IM_TotalAmt06 = System.Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 3)].Value.ToString());
                this.ObjInvoice.RoundOff__IM_RndOff = System.Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 2)].Value.ToString());
                this.ObjInvoice.BillAmt__IM_BillAmt = System.Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 1)].Value.ToString());
            }
            catch (System.Exception e) {
                // Builds the message as "Err ~ <form name> ~  <method name>()  :   <exception
                // message> Source : <exception source>". It is shown in a message box and then
                // passed to the global exception log, the same way as in every handler in this
                // file.
                this.LogMessage = (((("Err ~ " + this.Name) 
                                + " ~  ") 
                                + System.Reflection.MethodBase.GetCurrentMethod().Name) 
                                + ("()  :   " + e.Message) 
                                + (" Source : " + e.Source));
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                ABM_6.Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        
        /// <summary>
        /// Returns "ChargeId,ChargePerc,Qty,AddMinus,Symbol", built from columns 31, 5, 34 and 2 of
        /// row intRow, or null if anything fails. For example, column 31 "7", column 5 "2.5",
        /// column 34 "10%" and column 2 "A" give "7,2.5,10,A,%". The numbers are joined with
        /// default current-culture formatting.
        /// </summary>
        private string SetChargesPerc(int intRow) {
            try {
                // Column 31 is read without a null check, so an empty id cell throws and makes the
                // method return null.
                string ChargeId = this.dataGridView1[31, intRow].Value.ToString();
                double ChargePerc;
                // An empty percent cell counts as 0 in the result.
                if ((this.dataGridView1[5, intRow].Value == null)) {
                    ChargePerc = 0;
                }
                else {
                    ChargePerc = System.Convert.ToDouble(this.dataGridView1[5, intRow].Value.ToString());
                }
                double Qty;
                string msg;
                // An empty column 34 becomes an empty string, which later takes the zero-quantity
                // path and yields the symbol "#".
                if ((this.dataGridView1[34, intRow].Value == null)) {
                    msg = "";
                    Qty = 0;
                }
                else {
                    msg = this.dataGridView1[34, intRow].Value.ToString();
                }
                string Symbol;
                // The sign value from column 2 is copied into the result unchanged.
                string AddMinus = this.dataGridView1[2, intRow].Value.ToString();
                Symbol = " ";
                Qty = 0;
                string Symbchk;
                // For text of two or more characters, the last character is checked against *, x,
                // X, % and =. If it matches, it becomes the symbol and the text before it is
                // parsed as the quantity, so "5*" gives Qty 5 and Symbol "*". Otherwise the whole
                // text is parsed and the symbol is "#", so "12" gives Qty 12 and Symbol "#". Text
                // such as "5a" fails double.Parse and the method returns null.
                if ((msg.Length > 1)) {
                    Symbchk = msg.Substring((msg.Length - 1), 1);
                    if (((Symbchk == "*") 
                                || ((Symbchk == "x") 
                                || ((Symbchk == "X") 
                                || ((Symbchk == "%") 
                                || (Symbchk == "=")))))) {
                        Symbol = Symbchk;
                        Qty = double.Parse(msg.Substring(0, (msg.Length - 1)));
                    }
                    else {
                        Symbol = "#";
                        Qty = double.Parse(msg.ToString());
                    }
                }
                else {
                    // A single character must be a digit to parse, so a lone "%" throws and the
                    // method returns null. Empty text gives Qty 0 and the symbol "#".
                    if ((msg.Length == 1)) {
                        Qty = double.Parse(msg);
                        Symbol = "#";
                    }
                    else {
                        Qty = 0;
                        Symbol = "#";
                    }
                }
                // The field order here must match whatever later splits this string on commas,
                // because the result is stored as-is in the invoice's Perc fields.
                string strValue = ((((((((ChargeId + ",") 
                                + ChargePerc) 
                                + ",") 
                                + Qty) 
                                + ",") 
                                + AddMinus) 
                                + ",") 
                                + Symbol);
                return strValue;
            }
            catch (System.Exception e) {
                this.LogMessage = (((("Err ~ " + this.Name) 
                                + " ~  ") 
                                + System.Reflection.MethodBase.GetCurrentMethod().Name) 
                                + ("()  :   " + e.Message) 
                                + (" Source : " + e.Source));
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                ABM_6.Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                // The null return reaches SetChargesAndTotal, which stores it in the matching Perc
                // field and carries on.
                return null;
            }
        }
        
        /// <summary>
        /// Asks for confirmation only when the CloseWindowProbing key in the Common section of the
        /// company INI reads "T", which is also the default when the key is missing. Answering No
        /// keeps the form open, and any other INI value closes the form without asking.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e) {
            try {
                if ((ClassLibrary1.INIAccess.INIRead(ABM_6.Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")) {
                    System.Windows.Forms.DialogResult val;
                    val = System.Windows.Forms.MessageBox.Show("Do You want to Close the Invoice ", " ", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                    if ((val == System.Windows.Forms.DialogResult.No)) {
                        return;
                    }
                }
                this.Close();
            }
            catch (System.Exception e_) {
                this.LogMessage = (((("Err ~ " + this.Name) 
                                + " ~  ") 
                                + System.Reflection.MethodBase.GetCurrentMethod().Name) 
                                + ("()  :   " + e_.Message) 
                                + (" Source : " + e_.Source));
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                ABM_6.Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        
        /// <summary>
        /// Rebuilds the invoice, bale and challan numbers each time the base number text changes.
        /// Empty text counts as base number 0. Text that is not an integer throws in
        /// Convert.ToInt32 and is caught, which leaves the three boxes as they were.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, System.EventArgs e) {
            try {
                int basenumber = 0;
                if ((this.txtInvNo.Text.Length > 0)) {
                    basenumber = System.Convert.ToInt32(this.txtInvNo.Text);
                }
                // The formatted invoice number comes from ObjInvoiceDL.GetInvoiceNumber, and the
                // bale number box is set to the same text.
                this.txtInvoiceNo.Text = ABM_6.Program.ObjInvoiceDL.GetInvoiceNumber(basenumber);
                this.txtBaleNo.Text = this.txtInvoiceNo.Text.ToString();
                // The challan box gets the parsed integer, not the raw text, so "0012" becomes
                // "12".
                this.txtChallanNo.Text = basenumber.ToString();
            }
            catch (System.Exception e_) {
                this.LogMessage = (((("Err ~ " + this.Name) 
                                + " ~  ") 
                                + System.Reflection.MethodBase.GetCurrentMethod().Name) 
                                + ("()  :   " + e_.Message) 
                                + (" Source : " + e_.Source));
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                ABM_6.Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        
        /// <summary>
        /// Recalculates the grid only while blnGridChanged is true. This method reads that flag but
        /// does not reset it, so recalculation repeats on every cell move until other code clears
        /// it.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, System.EventArgs e) {
            try {
                if (this.blnGridChanged) {
                    // Sets the shared static AmiGridView.BaleNo before the calculation runs. An
                    // empty bale count leaves the earlier value in place, and non-numeric text
                    // throws in int.Parse.
                    if (((this.txtNoOfBales.Text != null) 
                                && (this.txtNoOfBales.Text.ToString() != ""))) {
                        Weldano.AmiGridView.BaleNo = int.Parse(this.txtNoOfBales.Text.ToString());
                    }
                    // A SaveFlag of "Edit" passes EditDirectFlag to the calculation, and any other
                    // value passes DirectFlag.
                    if ((this.SaveFlag == "Edit")) {
                        Weldano.AmiGridView.InvoiceGridCalculate(ref this.dataGridView1, this.EditDirectFlag);
                    }
                    else {
                        Weldano.AmiGridView.InvoiceGridCalculate(ref this.dataGridView1, this.DirectFlag);
                    }
                    // After the calculation, the last row holds the summary values. Column 28
                    // fills txtP and column 35 fills txtTotal, the same cell that
                    // SetChargesAndTotal stores as BillAmt.
                    int RowIndex = this.dataGridView1.Rows.Count;
                    this.txtP.Text = this.dataGridView1[28, (RowIndex - 1)].Value.ToString();
                    this.txtTotal.Text = this.dataGridView1[35, (RowIndex - 1)].Value.ToString();
                }
            }
            catch (System.Exception e_) {
                this.LogMessage = (((("Err ~ " + this.Name) 
                                + " ~  ") 
                                + System.Reflection.MethodBase.GetCurrentMethod().Name) 
                                + ("()  :   " + e_.Message) 
                                + (" Source : " + e_.Source));
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                ABM_6.Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        
        /// <summary>
        /// Loads the current row into the entry controls only when column 10 is non-empty and
        /// equals "I" and column 1 does not contain "T". Other rows, such as charge or total rows,
        /// leave the controls unchanged.
        /// </summary>
        public void Fill_Controls_From_GridView() {
            try {
                // The newly created row is replaced at once by CurrentRow. When no row is current,
                // row.Index throws and the catch handles it.
                System.Windows.Forms.DataGridViewRow row = new System.Windows.Forms.DataGridViewRow();
                row = this.dataGridView1.CurrentRow;
                if (((this.dataGridView1[10, row.Index].Value != null) 
                            && (this.dataGridView1[10, row.Index].Value.ToString() != ""))) {
                    // String.Contains is case-sensitive, so only an uppercase "T" in column 1
                    // causes the row to be skipped.
                    if ((this.dataGridView1[1, row.Index].Value.ToString().Contains("T") != true)) {
                        if ((this.dataGridView1[10, row.Index].Value.ToString() == "I")) {
                            // IntRow records which grid row is being edited, and GrpId comes from
                            // column 2.
                            this.IntRow = row.Index;
                            this.GrpId = int.Parse(this.dataGridView1[2, row.Index].Value.ToString());
                            string ItmStr = this.dataGridView1[3, row.Index].Value.ToString();
                            this.cmbGroup.Text = ItmStr.ToString();
                            // The group name and id from columns 3 and 2, and the item text and id
                            // from columns 5 and 4, are pushed into alstItem's selection so the
                            // list shows the row's item.
                            this.alstItem.SelGroup = ItmStr.ToString();
                            this.alstItem.SelGroupId = this.GrpId;
                            int intTmp = int.Parse(this.dataGridView1[4, row.Index].Value.ToString());
                            string ItmSTr = this.dataGridView1[5, row.Index].Value.ToString();
                            this.alstItem.SelText = ItmSTr.ToString();
                            this.alstItem.SelId = intTmp;
                            this.txtDesign.Text = this.dataGridView1[7, row.Index].Value.ToString();
                            // Columns 7, 11, 21, 23, 28 and 29 fill the design, txtstrmtrs, item
                            // remarks, txtTrnasBaleNo, pieces and metres boxes in that order.
                            this.txtstrmtrs.Text = this.dataGridView1[11, row.Index].Value.ToString();
                            this.txtItemRemarks.Text = this.dataGridView1[21, row.Index].Value.ToString();
                            this.txtTrnasBaleNo.Text = this.dataGridView1[23, row.Index].Value.ToString();
                            this.txtPcs.Text = this.dataGridView1[28, row.Index].Value.ToString();
                            this.txtMtrs.Text = this.dataGridView1[29, row.Index].Value.ToString();
                            // A unit code of "P" in column 31 selects "PCS", and any other value
                            // selects "MTRS".
                            if ((this.dataGridView1[31, row.Index].Value.ToString() == "P")) {
                                this.cmbPCSMtrs.Text = "PCS";
                            }
                            else {
                                this.cmbPCSMtrs.Text = "MTRS";
                            }
                            // A rate of "0" leaves txtRate with whatever value it had before
                            // rather than clearing it.
                            if ((this.dataGridView1[34, row.Index].Value.ToString() != "0")) {
                                this.txtRate.Text = this.dataGridView1[34, row.Index].Value.ToString();
                            }
                            // Flag "E", together with IntRow, marks that the controls now hold an
                            // existing row.
                            this.Flag = "E";
                        }
                    }
                }
            }
            catch (System.Exception e) {
                this.LogMessage = (((("Err ~ " + this.Name) 
                                + " ~  ") 
                                + System.Reflection.MethodBase.GetCurrentMethod().Name) 
                                + ("()  :   " + e.Message) 
                                + (" Source : " + e.Source));
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                ABM_6.Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        
        /// <summary>
        /// The button text changes to "Edit" before the row is checked, so it reads "Edit" even
        /// when Fill_Controls_From_GridView skips the row.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, System.EventArgs e) {
            try {
                this.btnAdd.Text = "Edit";
                this.Fill_Controls_From_GridView();
            }
            catch (System.Exception e_) {
                this.LogMessage = (((("Err ~ " + this.Name) 
                                + " ~  ") 
                                + System.Reflection.MethodBase.GetCurrentMethod().Name) 
                                + ("()  :   " + e_.Message) 
                                + (" Source : " + e_.Source));
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                ABM_6.Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        
        private void alstTrasport_Load(object sender, System.EventArgs e) {
        }
        
        private void txtChallanNo_TextChanged(object sender, System.EventArgs e) {
        }
    }
}
