/*
 * Totals the invoice's charge and tax slots into two running figures on the shared ObjInvoice
 * object, an add amount and a less amount. Each slot's direction comes from the first character of
 * its paired percentage string. The round-off is then added and both totals are rounded to two
 * decimals. The same form part also closes the invoice window, asking first if a company INI
 * setting says so. It also turns a typed invoice number into the display number via the invoice
 * data layer and copies that number into the challan and bale boxes. Errors in the event handlers
 * are written to the shared LogMessage field, shown in a message box and sent to the exception
 * log.
 */
#region using namespace

using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using Accounts = ABM6_Account.Defination;

#endregion

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceZENVATECNew : Form
    {

        /// <summary>
        /// Walks 15 charge slots and 10 tax slots in a fixed order: Charges01–05, Tax01–05,
        /// Charges06–10, Tax06–10, then Charges11–15. Each nonzero amount is added unchanged, never
        /// sign-flipped, to AddAmt when its Perc string starts with "+", and to LessAmt otherwise.
        /// For example, Charges01Amt 50 with Perc "+5" and Tax01Amt 18 with Perc "-2" raise AddAmt
        /// by 50 and LessAmt by 18. The method never clears AddAmt or LessAmt first, so whatever
        /// they hold on entry is kept and added to.
        /// </summary>
        private void SetAddLess()
        {
            // The "+" starting value is never read as such, because every slot that uses the flag
            // assigns it first.
            string AddLessFlag = "+";

            // Zero amounts are skipped, so their Perc string is never touched. A nonzero amount
            // needs a Perc string of at least one character. An empty string makes Substring(0, 1)
            // throw ArgumentOutOfRangeException and a null one throws NullReferenceException, and
            // this method has no try/catch of its own.
            if (ObjInvoice.Charges01Amt__IM_Charges01Amt != 0)
            {
                // Only the first character decides the direction; the rest of the percentage
                // string plays no part here. Any first character other than "+", such as "-" or a
                // digit, sends the amount to LessAmt.
                AddLessFlag = ObjInvoice.Charges01Perc__IM_Charges01Perc.Substring(0, 1);

                // The second test repeats the outer guard and is always true at this point, so the
                // choice between AddAmt and LessAmt rests on the flag alone.
                if (AddLessFlag == "+" && ObjInvoice.Charges01Amt__IM_Charges01Amt != 0)
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + (ObjInvoice.Charges01Amt__IM_Charges01Amt);
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges01Amt__IM_Charges01Amt;
            }

            if (ObjInvoice.Charges02Amt__IM_Charges02Amt != 0)
            {
                AddLessFlag = ObjInvoice.Charges02Perc__IM_Charges02Perc.Substring(0, 1);
                if (AddLessFlag == "+" && ObjInvoice.Charges02Amt__IM_Charges02Amt != 0)
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges02Amt__IM_Charges02Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges02Amt__IM_Charges02Amt;
            }
            if (ObjInvoice.Charges03Amt__IM_Charges03Amt != 0)
            {
                AddLessFlag = ObjInvoice.Charges03Perc__IM_Charges03Perc.Substring(0, 1);
                if (AddLessFlag == "+" && ObjInvoice.Charges03Amt__IM_Charges03Amt != 0)
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges03Amt__IM_Charges03Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges03Amt__IM_Charges03Amt;
            }
            if (ObjInvoice.Charges04Amt__IM_Charges04Amt != 0)
            {
                AddLessFlag = ObjInvoice.Charges04Perc__IM_Charges04Perc.Substring(0, 1);
                if (AddLessFlag == "+" && ObjInvoice.Charges04Amt__IM_Charges04Amt != 0)
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges04Amt__IM_Charges04Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges04Amt__IM_Charges04Amt;
            }
            if (ObjInvoice.Charges05Amt__IM_Charges05Amt != 0)
            {
                AddLessFlag = ObjInvoice.Charges05Perc__IM_Charges05Perc.Substring(0, 1);
                if (AddLessFlag == "+" && ObjInvoice.Charges05Amt__IM_Charges05Amt != 0)
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges05Amt__IM_Charges05Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges05Amt__IM_Charges05Amt;
            }
            // Tax slots follow the same rule as charges. A tax is treated as an addition only when
            // its Perc string begins with "+".
            if (ObjInvoice.Tax01Amt__IM_Tax01Amt != 0)
            {
                AddLessFlag = ObjInvoice.Tax01Perc__IM_Tax01Perc.Substring(0, 1);
                if (AddLessFlag == "+" && ObjInvoice.Tax01Amt__IM_Tax01Amt != 0)
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax01Amt__IM_Tax01Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax01Amt__IM_Tax01Amt;
            }
            if (ObjInvoice.Tax02Amt__IM_Tax02Amt != 0)
            {
                AddLessFlag = ObjInvoice.Tax02Perc__IM_Tax02Perc.Substring(0, 1);
                if (AddLessFlag == "+" && ObjInvoice.Tax02Amt__IM_Tax02Amt != 0)
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax02Amt__IM_Tax02Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax02Amt__IM_Tax02Amt;

            }
            if (ObjInvoice.Tax03Amt__IM_Tax03Amt != 0)
            {
                AddLessFlag = ObjInvoice.Tax03Perc.Substring(0, 1);
                if (AddLessFlag == "+" && ObjInvoice.Tax03Amt__IM_Tax03Amt != 0)
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax03Amt__IM_Tax03Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax03Amt__IM_Tax03Amt;
            }
            if (ObjInvoice.Tax04Amt__IM_Tax04Amt != 0)
            {
                AddLessFlag = ObjInvoice.Tax04Perc__IM_Tax04Perc.Substring(0, 1);
                if (AddLessFlag == "+" && ObjInvoice.Tax04Amt__IM_Tax04Amt != 0)
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax04Amt__IM_Tax04Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax04Amt__IM_Tax04Amt;
            }
            if (ObjInvoice.Tax05Amt__IM_Tax05Amt != 0)
            {
                AddLessFlag = ObjInvoice.Tax05Perc__IM_Tax05Perc.Substring(0, 1);
                if (AddLessFlag == "+" && ObjInvoice.Tax05Amt__IM_Tax05Amt != 0)
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax05Amt__IM_Tax05Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax05Amt__IM_Tax05Amt;
            }
            // The sequence goes back to charges here, for slots 06–10. Where a slot falls in the
            // order does not change which total it lands in.
            if (ObjInvoice.Charges06Amt__IM_Charges06Amt != 0)
            {
                AddLessFlag = ObjInvoice.Charges06Perc__IM_Charges06Perc.Substring(0, 1);
                if (AddLessFlag == "+" && ObjInvoice.Charges06Amt__IM_Charges06Amt != 0)
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges06Amt__IM_Charges06Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges06Amt__IM_Charges06Amt;
            }
            if (ObjInvoice.Charges07Amt__IM_Charges07Amt != 0)
            {
                AddLessFlag = ObjInvoice.Charges07Perc__IM_Charges07Perc.Substring(0, 1);
                if (AddLessFlag == "+" && ObjInvoice.Charges07Amt__IM_Charges07Amt != 0)
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges07Amt__IM_Charges07Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges07Amt__IM_Charges07Amt;
            }
            if (ObjInvoice.Charges08Amt__IM_Charges08Amt != 0)
            {
                AddLessFlag = ObjInvoice.Charges08Perc__IM_Charges08Perc.Substring(0, 1);
                if (AddLessFlag == "+" && ObjInvoice.Charges08Amt__IM_Charges08Amt != 0)
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges08Amt__IM_Charges08Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges08Amt__IM_Charges08Amt;
            }
            if (ObjInvoice.Charges09Amt__IM_Charges09Amt != 0)
            {
                AddLessFlag = ObjInvoice.Charges09Perc__IM_Charges09Perc.Substring(0, 1);
                if (AddLessFlag == "+" && ObjInvoice.Charges09Amt__IM_Charges09Amt != 0)
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges09Amt__IM_Charges09Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges09Amt__IM_Charges09Amt;
            }
            if (ObjInvoice.Charges10Amt__IM_Charges10Amt != 0)
            {
                AddLessFlag = ObjInvoice.Charges10Perc__IM_Charges10Perc.Substring(0, 1);
                if (AddLessFlag == "+" && ObjInvoice.Charges10Amt__IM_Charges10Amt != 0)
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges10Amt__IM_Charges10Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges10Amt__IM_Charges10Amt;
            }
            if (ObjInvoice.Tax06Amt__IM_Tax06Amt != 0)
            {
                AddLessFlag = ObjInvoice.Tax06Perc__IM_Tax06Perc.Substring(0, 1);
                if (AddLessFlag == "+" && ObjInvoice.Tax06Amt__IM_Tax06Amt != 0)
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax06Amt__IM_Tax06Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax06Amt__IM_Tax06Amt;
            }
            if (ObjInvoice.Tax07Amt__IM_Tax07Amt != 0)
            {
                AddLessFlag = ObjInvoice.Tax07Perc__IM_Tax07Perc.Substring(0, 1);
                if (AddLessFlag == "+" && ObjInvoice.Tax07Amt__IM_Tax07Amt != 0)
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax07Amt__IM_Tax07Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax07Amt__IM_Tax07Amt;
            }
            if (ObjInvoice.Tax08Amt__IM_Tax08Amt != 0)
            {
                AddLessFlag = ObjInvoice.Tax08Perc__IM_Tax08Perc.Substring(0, 1);
                if (AddLessFlag == "+" && ObjInvoice.Tax08Amt__IM_Tax08Amt != 0)
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax08Amt__IM_Tax08Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax08Amt__IM_Tax08Amt;
            }
            if (ObjInvoice.Tax09Amt__IM_Tax09Amt != 0)
            {
                AddLessFlag = ObjInvoice.Tax09Perc__IM_Tax09Perc.Substring(0, 1);
                if (AddLessFlag == "+" && ObjInvoice.Tax09Amt__IM_Tax09Amt != 0)
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax09Amt__IM_Tax09Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax09Amt__IM_Tax09Amt;
            }
            if (ObjInvoice.Tax10Amt__IM_Tax10Amt != 0)
            {
                AddLessFlag = ObjInvoice.Tax10Perc__IM_Tax10Perc.Substring(0, 1);
                if (AddLessFlag == "+" && ObjInvoice.Tax10Amt__IM_Tax10Amt != 0)
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax10Amt__IM_Tax10Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax10Amt__IM_Tax10Amt;
            }
            // Charges 11–15 are the last slots before the round-off is applied.
            if (ObjInvoice.Charges11Amt__IM_Charges11Amt != 0)
            {
                AddLessFlag = ObjInvoice.Charges11Perc__IM_Charges11Perc.Substring(0, 1);
                if (AddLessFlag == "+" && ObjInvoice.Charges11Amt__IM_Charges11Amt != 0)
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges11Amt__IM_Charges11Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges11Amt__IM_Charges11Amt;

            }
            if (ObjInvoice.Charges12Amt__IM_Charges12Amt != 0)
            {
                AddLessFlag = ObjInvoice.Charges12Perc__IM_Charges12Perc.Substring(0, 1);
                if (AddLessFlag == "+" && ObjInvoice.Charges12Amt__IM_Charges12Amt != 0)
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges12Amt__IM_Charges12Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges12Amt__IM_Charges12Amt;
            }
            if (ObjInvoice.Charges13Amt__IM_Charges13Amt != 0)
            {
                AddLessFlag = ObjInvoice.Charges13Perc__IM_Charges13Perc.Substring(0, 1);
                if (AddLessFlag == "+" && ObjInvoice.Charges13Amt__IM_Charges13Amt != 0)
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges13Amt__IM_Charges13Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges13Amt__IM_Charges13Amt;
            }
            if (ObjInvoice.Charges14Amt__IM_Charges14Amt != 0)
            {
                AddLessFlag = ObjInvoice.Charges14Perc__IM_Charges14Perc.Substring(0, 1);
                if (AddLessFlag == "+" && ObjInvoice.Charges14Amt__IM_Charges14Amt != 0)
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges14Amt__IM_Charges14Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges14Amt__IM_Charges14Amt;
            }
            if (ObjInvoice.Charges15Amt__IM_Charges15Amt != 0)
            {
                AddLessFlag = ObjInvoice.Charges15Perc__IM_Charges15Perc.Substring(0, 1);
                if (AddLessFlag == "+" && ObjInvoice.Charges15Amt__IM_Charges15Amt != 0)
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges15Amt__IM_Charges15Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges15Amt__IM_Charges15Amt;
            }
            // A negative round-off is subtracted from LessAmt, so LessAmt grows by its size:
            // RoundOff -0.40 raises LessAmt by 0.40. A zero or positive round-off goes to AddAmt,
            // where zero changes nothing.
            if (ObjInvoice.RoundOff__IM_RndOff < 0)
            {
                ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt - ObjInvoice.RoundOff__IM_RndOff;
            }
            else
            {
                ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.RoundOff__IM_RndOff;
            }

            // Rounding is done once, after all slots and the round-off are summed, so no per-slot
            // rounding error builds up. Math.Round with two digits uses the default to-even
            // midpoint rule. If the totals are decimal, 10.125 becomes 10.12 and 10.135 becomes
            // 10.14.
            ObjInvoice.AddAmt__IM_AddAmt = Math.Round(ObjInvoice.AddAmt__IM_AddAmt, 2);
            ObjInvoice.LessAmt__IM_LessAmt = Math.Round(ObjInvoice.LessAmt__IM_LessAmt, 2);
        }

        /// <summary>
        /// Closes the invoice form, first asking Yes/No when the CloseWindowProbing key in the
        /// Common section of the company INI file reads "T". A missing key falls back to "T".
        /// Answering No returns and leaves the form open. Yes, or any other setting value, sets
        /// Program.FormTypeFlag to "A" and closes the form.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // The comparison is exact and case-sensitive, so a value such as "t" or "True"
                // skips the prompt and closes at once.
                if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    DialogResult dialogResult = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (dialogResult == DialogResult.No)
                        return;
                    else
                    { }
                }
                // The flag is set before Close, so the new value is already in place while the
                // form is closing.
                Program.FormTypeFlag = "A";
                this.Close();

            }
            catch (Exception ex)
            {
                // The message joins the form name, the current method name, the exception message
                // and its source, for example "Err ~ frmX ~  btnCancel_Click()  :   msg Source :
                // src". The text is kept in the shared LogMessage field, shown to the user and
                // then written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region Invoice Number

        /// <summary>
        /// Runs on every change to txtInvNo, including each keystroke, so typing "12" calls
        /// GetInvoiceNumber twice, first with 1 and then with 12. Empty text passes 0. Text that is
        /// not a whole number, or one outside the int range, makes Convert.ToInt32 throw. That is
        /// caught below and reported, and the three target boxes keep their previous contents.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {

                int InvNo = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    InvNo = Convert.ToInt32(txtInvNo.Text);
                }
                // The string returned by the data layer is copied into both the challan and bale
                // boxes, so all three show the same number. Any value typed into those two boxes
                // by hand is overwritten each time txtInvNo changes.
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(InvNo);
                txtChallanNo.Text = txtInvoiceNo.Text.ToString();
                txtBaleNo.Text = txtInvoiceNo.Text.ToString();

            }
            catch (Exception ex)
            {
                // Same reporting path as the cancel handler. The message is shown first and then
                // logged, so the log entry is written only after the user closes the message box.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
    }
}
