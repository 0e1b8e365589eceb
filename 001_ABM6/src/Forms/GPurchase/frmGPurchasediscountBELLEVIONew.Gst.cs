/*
 * Works out pricing and tax figures for one purchase entry: amount, pieces, discount, taxable
 * value, CGST, SGST, IGST and cess amounts, and net. GST_Function1 to GST_Function4 read the entry
 * text boxes and differ in how txtRateNetAmt is read: a pre-tax rate times pieces, a tax-inclusive
 * rate with tax backed out, a pre-tax total, or a tax-inclusive total whose discount is grossed
 * back up. The _Gridview methods repeat the first three for one dataGridView1 row by fixed column
 * index, with no discount. The handlers filter keys and keep txtGstRate, txtTotalGST and txtNetAmt
 * in step. Exceptions are logged through Program.oGlobal.objLog with form and method name.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using System.Drawing.Printing;
using System.Data.OleDb;
using CrystalDecisions.Shared;
using ABM_6.Forms.Account;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using MySql.Data.MySqlClient;
using Newtonsoft.Json.Serialization;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;
using DrawingImage = System.Drawing.Image;

namespace ABM_6.Forms.GPurchase
{
    public partial class frmGPurchasediscountBELLEVIONew : Form
    {
        /// <summary>
        /// Treats txtRateNetAmt as the per-piece rate before tax. It multiplies that rate by the
        /// pieces, takes off the discount, then adds each tax on the discounted amount. Every
        /// output box is overwritten on each call, so a rerun after any input change replaces the
        /// earlier figures. A parse failure stops the method part way: boxes written before the
        /// failing step keep their new values and later ones keep their old.
        /// </summary>
        public void GST_Function1()   // With GST = Rate
        {
            try
            {
                // All inputs default to 0, so a blank box adds nothing to the totals instead of
                // raising an error.
                double GetCGSTPer = 0;
                double GetSGSTPer = 0;
                double GetIGSTPer = 0;
                double GetCessPer = 0;
                double DiscPer = 0;
                double DiscAmt = 0;
                double CGSTAmt = 0;
                double SGSTAmnt = 0;
                double IGSTAmt = 0;
                double TotalGSTAmnt = 0;
                double CessAmt = 0;
                double PCs = 0;
                double RateNetAmt = 0;
                double RATEWITHGST = 0;
                double TOTALGSTAMT = 0;
                double TAXABLEAMNT = 0;
                double NetAmt = 0;

                if (txtRateNetAmt.Text.Length > 0)
                {
                    if (txtRateNetAmt.Text == ".")
                    {
                        RateNetAmt = 0;
                    }
                    else
                    {
                        RateNetAmt = Convert.ToDouble(txtRateNetAmt.Text.ToString());
                    }
                }
                // Pieces also accept a lone "-" as 0, so starting to type a negative count does
                // not throw. A full number such as "-2" is parsed and makes the taxable amount
                // negative.
                if (txtPcs.Text != "")
                {

                    if (txtPcs.Text == ".")
                        PCs = 0;
                    else if (txtPcs.Text == "-")
                        PCs = 0;
                    else
                        PCs = Convert.ToDouble(txtPcs.Text.ToString());

                }
                // The four percentage boxes share the same rule: blank or "." is zero. Any other
                // text that cannot be parsed throws and goes to the catch, which logs it and skips
                // every later write.
                if (txtcgstper.Text != "")
                {
                    if (txtcgstper.Text == ".")
                    {
                        GetCGSTPer = 0;
                    }
                    else
                    {
                        GetCGSTPer = Convert.ToDouble(txtcgstper.Text.ToString());
                    }
                }
                if (txtsgstper.Text != "")
                {
                    if (txtsgstper.Text == ".")
                    {
                        GetSGSTPer = 0;
                    }
                    else
                    {
                        GetSGSTPer = Convert.ToDouble(txtsgstper.Text.ToString());
                    }
                }
                if (txtIgstPer.Text != "")
                {
                    if (txtIgstPer.Text == ".")
                    {
                        GetIGSTPer = 0;
                    }
                    else
                    {
                        GetIGSTPer = Convert.ToDouble(txtIgstPer.Text.ToString());
                    }
                }
                if (txtCessPer.Text != "")
                {
                    if (txtCessPer.Text == ".")
                    {
                        GetCessPer = 0;
                    }
                    else
                    {
                        GetCessPer = Convert.ToDouble(txtCessPer.Text.ToString());
                    }
                }

                // In this variant the entered amount needs no conversion, so both intermediates
                // are plain copies of it.
                TOTALGSTAMT = RateNetAmt;
                RATEWITHGST = TOTALGSTAMT;
                // For example, rate 100 and 2 pieces give 200, which txtTotal1 shows as the gross
                // before discount.
                TAXABLEAMNT = PCs * RATEWITHGST;
                txtTotal1.Text = TAXABLEAMNT.ToString();

                /******** Discount Amount ********/
                if (txtDiscper.Text.ToString().Trim() != "" && txtDiscper.Text.ToString() != ".")
                {
                    string Amt;
                    // txtDiscper takes three forms, checked in this order. Text containing "%" is
                    // a percentage, text containing "=" is a flat amount, and anything else is a
                    // plain percentage. If "%" or "=" leaves nothing once it is stripped, the
                    // discount stays 0.
                    if (txtDiscper.Text.Contains("%"))
                    {
                        Amt = txtDiscper.Text.ToString();
                        Amt = Amt.Replace("%", string.Empty);
                        if (Amt.Trim().Length > 0)
                        {
                            // For example, "5%" on a gross of 200 gives a discount of 10. This
                            // branch keeps full precision; only the plain-number branch below
                            // rounds.
                            DiscPer = double.Parse(Amt.ToString());
                            DiscAmt = (TAXABLEAMNT * DiscPer / 100);
                        }
                    }
                    else if (txtDiscper.Text.Contains("="))
                    {
                        Amt = txtDiscper.Text.ToString();
                        Amt = Amt.Replace("=", string.Empty);
                        if (Amt.Trim().Length > 0)
                        {
                            // For example, "=15" takes exactly 15 off, whatever the gross.
                            DiscAmt = double.Parse(Amt.ToString());
                        }
                    }
                    else
                    {
                        // For example, "12.5" on 200 gives 25. The result is rounded to 2 places,
                        // with halves going away from zero.
                        DiscPer = double.Parse(txtDiscper.Text.ToString());
                        DiscAmt = (TAXABLEAMNT * DiscPer) / 100;
                        DiscAmt = Math.Round(DiscAmt, 2, MidpointRounding.AwayFromZero);


                    }
                }

                /******** Discount Amount ********/
                txtDiscAmt.Text = DiscAmt.ToString();
                // The discount comes off before the taxes are worked out, so every tax is charged
                // on the discounted amount.
                TAXABLEAMNT -= DiscAmt;
                txtTaxableAmt.Text = TAXABLEAMNT.ToString();
                // Each tax is its own percentage of the same discounted base. Nothing here chooses
                // between CGST/SGST and IGST, so every filled-in percentage applies. Example: rate
                // 100, 2 pieces, discount "10" and 9 percent each for CGST and SGST. Then 200 less
                // 20 is 180, and each tax is 16.2.
                CGSTAmt = TAXABLEAMNT * GetCGSTPer / 100;            //txtcgstAmt
                SGSTAmnt = TAXABLEAMNT * GetSGSTPer / 100;           //txtsgstAmt
                IGSTAmt = TAXABLEAMNT * GetIGSTPer / 100;                 //txtigstAmt
                CessAmt = TAXABLEAMNT * GetCessPer / 100;

                // The rate box gets the entered rate back unchanged, since in this variant it is
                // already the pre-tax rate.
                txtRate.Text = RATEWITHGST.ToString();
                txtcgstAmt.Text = CGSTAmt.ToString();
                txtsgstAmt.Text = SGSTAmnt.ToString();
                txtigstAmt.Text = IGSTAmt.ToString();
                txtCessAmt.Text = CessAmt.ToString();
                // Continuing the example, total tax is 32.4, and the net is 180 plus 32.4, which
                // is 212.4.
                TotalGSTAmnt = CGSTAmt + SGSTAmnt + IGSTAmt + CessAmt;
                txtTotalGST.Text = TotalGSTAmnt.ToString();
                NetAmt = TAXABLEAMNT + TotalGSTAmnt;
                txtNetAmt.Text = NetAmt.ToString();
            }
            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }
        /// <summary>
        /// Same steps as GST_Function1, except that txtRateNetAmt is a per-piece rate that already
        /// includes all taxes and cess. The tax part is stripped off before multiplying by pieces,
        /// and the pre-tax rate found this way is what goes into txtRate.
        /// </summary>
        public void GST_Function2()  //ExGST = Rate
        {
            try
            {

                double GetCGSTPer = 0;
                double GetSGSTPer = 0;
                double GetIGSTPer = 0;
                double GetcessPer = 0;
                double GSTPER = 0;
                double DiscPer = 0;
                double DiscAmt = 0;
                double CGSTAmt = 0;
                double SGSTAmnt = 0;
                double IGSTAmt = 0;
                double TotalGSTAmnt = 0;
                double cessAmt = 0;
                double PCs = 0;
                double RateNetAmt = 0;
                double RATEWITHGST = 0;
                double TOTALGSTAMT = 0;
                double TAXABLEAMNT = 0;
                double NetAmt = 0;

                // The entered amount goes into TOTALGSTAMT here, not RateNetAmt, because
                // RateNetAmt is derived from it below.
                if (txtRateNetAmt.Text.Length > 0)
                {
                    if (txtRateNetAmt.Text == ".")
                    {
                        TOTALGSTAMT = 0;
                    }
                    else
                    {
                        TOTALGSTAMT = Convert.ToDouble(txtRateNetAmt.Text.ToString());
                    }
                }
                if (txtPcs.Text != "")
                {

                    if (txtPcs.Text == ".")
                        PCs = 0;
                    else if (txtPcs.Text == "-")
                        PCs = 0;
                    else
                        PCs = Convert.ToDouble(txtPcs.Text.ToString());

                }
                if (txtcgstper.Text != "")
                {
                    if (txtcgstper.Text == ".")
                    {
                        GetCGSTPer = 0;
                    }
                    else
                    {
                        GetCGSTPer = Convert.ToDouble(txtcgstper.Text.ToString());
                    }
                }
                if (txtsgstper.Text != "")
                {
                    if (txtsgstper.Text == ".")
                    {
                        GetSGSTPer = 0;
                    }
                    else
                    {
                        GetSGSTPer = Convert.ToDouble(txtsgstper.Text.ToString());
                    }
                }
                if (txtIgstPer.Text != "")
                {
                    if (txtIgstPer.Text == ".")
                    {
                        GetIGSTPer = 0;
                    }
                    else
                    {
                        GetIGSTPer = Convert.ToDouble(txtIgstPer.Text.ToString());
                    }
                }
                if (txtCessPer.Text != "")
                {
                    if (txtCessPer.Text == ".")
                    {
                        GetcessPer = 0;
                    }
                    else
                    {
                        GetcessPer = Convert.ToDouble(txtCessPer.Text.ToString());
                    }
                }
                // All four percentages are summed, because the entered rate is taken to include
                // every one of them.
                GSTPER = GetCGSTPer + GetSGSTPer + GetIGSTPer + GetcessPer;
                RATEWITHGST = TOTALGSTAMT;
                // Backs the tax out of the inclusive rate: 118 with a combined 18 percent gives
                // 118 * 100 / 118 = 100.
                RateNetAmt = RATEWITHGST * 100 / (100 + GSTPER);
                // Pieces multiply the pre-tax rate, not the inclusive one; 3 pieces at 100 give
                // 300.
                TAXABLEAMNT = PCs * RateNetAmt;
                txtTotal1.Text = TAXABLEAMNT.ToString();

                /******** Discount Amount ********/
                if (txtDiscper.Text.ToString().Trim() != "" && txtDiscper.Text.ToString() != ".")
                {
                    string Amt;
                    // Discount parsing follows the same three forms and rounding as in
                    // GST_Function1, and the discount applies to the pre-tax gross.
                    if (txtDiscper.Text.Contains("%"))
                    {
                        Amt = txtDiscper.Text.ToString();
                        Amt = Amt.Replace("%", string.Empty);
                        if (Amt.Trim().Length > 0)
                        {
                            DiscPer = double.Parse(Amt.ToString());
                            DiscAmt = (TAXABLEAMNT * DiscPer / 100);
                        }
                    }
                    else if (txtDiscper.Text.Contains("="))
                    {
                        Amt = txtDiscper.Text.ToString();
                        Amt = Amt.Replace("=", string.Empty);
                        if (Amt.Trim().Length > 0)
                        {
                            DiscAmt = double.Parse(Amt.ToString());
                        }
                    }
                    else
                    {
                        DiscPer = double.Parse(txtDiscper.Text.ToString());
                        DiscAmt = (TAXABLEAMNT * DiscPer) / 100;
                        DiscAmt = Math.Round(DiscAmt, 2, MidpointRounding.AwayFromZero);
                    }
                }

                /******** Discount Amount ********/
                txtDiscAmt.Text = DiscAmt.ToString();
                TAXABLEAMNT -= DiscAmt;
                txtTaxableAmt.Text = TAXABLEAMNT.ToString();
                CGSTAmt = TAXABLEAMNT * GetCGSTPer / 100;            //txtcgstAmt
                SGSTAmnt = TAXABLEAMNT * GetSGSTPer / 100;           //txtsgstAmt
                IGSTAmt = TAXABLEAMNT * GetIGSTPer / 100;                 //txtigstAmt
                cessAmt = TAXABLEAMNT * GetcessPer / 100;

                // txtRate shows the backed-out pre-tax rate, unlike GST_Function1, which echoes
                // the entry.
                txtRate.Text = RateNetAmt.ToString();
                txtcgstAmt.Text = CGSTAmt.ToString();
                txtsgstAmt.Text = SGSTAmnt.ToString();
                txtigstAmt.Text = IGSTAmt.ToString();
                txtCessAmt.Text = cessAmt.ToString();
                TotalGSTAmnt = CGSTAmt + SGSTAmnt + IGSTAmt + cessAmt;
                txtTotalGST.Text = TotalGSTAmnt.ToString();
                // With no discount, the net rebuilds the inclusive total. Example: 2 pieces at 118
                // with 9 plus 9 percent give 200 taxable, 36 tax and 236 net, which is 2 times
                // 118.
                NetAmt = TAXABLEAMNT + TotalGSTAmnt;
                txtNetAmt.Text = NetAmt.ToString();
            }
            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }
        /// <summary>
        /// Treats txtRateNetAmt as a pre-tax total for all pieces rather than a per-piece rate.
        /// Pieces are used only to derive the per-piece rate shown in txtRate. Discount and taxes
        /// then follow the same rules as in GST_Function1.
        /// </summary>
        public void GST_Function3()   //Ex Gst = Rate
        {
            try
            {
                double GetCGSTPer = 0;
                double GetSGSTPer = 0;
                double GetIGSTPer = 0;
                double GetCessPer = 0;
                double GSTPER = 0;
                double DiscPer = 0;
                double DiscAmt = 0;
                double CGSTAmt = 0;
                double SGSTAmnt = 0;
                double IGSTAmt = 0;
                double TotalGSTAmnt = 0;
                double CessAmt = 0;
                double PCs = 0;
                double RateNetAmt = 0;
                double TOTALGSTAMT = 0;
                double TAXABLEAMNT = 0;
                double NetAmt = 0;

                // The amount read here is the whole entry's total, which is why it is not
                // multiplied by pieces below.
                if (txtRateNetAmt.Text.Length > 0)
                {
                    if (txtRateNetAmt.Text == ".")
                    {
                        TOTALGSTAMT = 0;
                    }
                    else
                    {
                        TOTALGSTAMT = Convert.ToDouble(txtRateNetAmt.Text.ToString());
                    }
                }
                if (txtPcs.Text != "")
                {

                    if (txtPcs.Text == ".")
                        PCs = 0;
                    else if (txtPcs.Text == "-")
                        PCs = 0;
                    else
                        PCs = Convert.ToDouble(txtPcs.Text.ToString());

                }
                if (txtcgstper.Text != "")
                {
                    if (txtcgstper.Text == ".")
                    {
                        GetCGSTPer = 0;
                    }
                    else
                    {
                        GetCGSTPer = Convert.ToDouble(txtcgstper.Text.ToString());
                    }
                }
                if (txtsgstper.Text != "")
                {
                    if (txtsgstper.Text == ".")
                    {
                        GetSGSTPer = 0;
                    }
                    else
                    {
                        GetSGSTPer = Convert.ToDouble(txtsgstper.Text.ToString());
                    }
                }
                if (txtIgstPer.Text != "")
                {
                    if (txtIgstPer.Text == ".")
                    {
                        GetIGSTPer = 0;
                    }
                    else
                    {
                        GetIGSTPer = Convert.ToDouble(txtIgstPer.Text.ToString());
                    }
                }
                if (txtCessPer.Text != "")
                {
                    if (txtCessPer.Text == ".")
                    {
                        GetCessPer = 0;
                    }
                    else
                    {
                        GetCessPer = Convert.ToDouble(txtCessPer.Text.ToString());
                    }
                }
                GSTPER = GetCGSTPer + GetSGSTPer + GetIGSTPer + GetCessPer;
                TAXABLEAMNT = TOTALGSTAMT;
                // For example, 500 over 4 pieces gives 125; with no pieces the rate is 0.
                RateNetAmt = PCs == 0 ? 0 : TAXABLEAMNT / PCs;
               
                

                // txtTotal1 gets the entered total as the gross before discount, the same role
                // that box has in the other variants.
                txtTotal1.Text = TAXABLEAMNT.ToString();

                /******** Discount Amount ********/
                if (txtDiscper.Text.ToString().Trim() != "" && txtDiscper.Text.ToString() != ".")
                {
                    string Amt;
                    // Discount forms and rounding are the same as in GST_Function1; the percentage
                    // is taken of the entered total.
                    if (txtDiscper.Text.Contains("%"))
                    {
                        Amt = txtDiscper.Text.ToString();
                        Amt = Amt.Replace("%", string.Empty);
                        if (Amt.Trim().Length > 0)
                        {
                            DiscPer = double.Parse(Amt.ToString());
                            DiscAmt = (TAXABLEAMNT * DiscPer / 100);
                        }
                    }
                    else if (txtDiscper.Text.Contains("="))
                    {
                        Amt = txtDiscper.Text.ToString();
                        Amt = Amt.Replace("=", string.Empty);
                        if (Amt.Trim().Length > 0)
                        {
                            DiscAmt = double.Parse(Amt.ToString());
                        }
                    }
                    else
                    {
                        DiscPer = double.Parse(txtDiscper.Text.ToString());
                        DiscAmt = (TAXABLEAMNT * DiscPer) / 100;
                        DiscAmt = Math.Round(DiscAmt, 2, MidpointRounding.AwayFromZero);
                    }
                }

                /******** Discount Amount ********/
                txtDiscAmt.Text = DiscAmt.ToString();
                // The per-piece rate was fixed before this subtraction, so txtRate reflects the
                // undiscounted total divided by pieces.
                TAXABLEAMNT -= DiscAmt;
                txtTaxableAmt.Text = TAXABLEAMNT.ToString();
                // Taxes are charged on the discounted total, as in the other text-box variants.
                CGSTAmt = TAXABLEAMNT * GetCGSTPer / 100;            //txtcgstAmt
                SGSTAmnt = TAXABLEAMNT * GetSGSTPer / 100;           //txtsgstAmt
                IGSTAmt = TAXABLEAMNT * GetIGSTPer / 100;                 //txtigstAmt
                CessAmt = TAXABLEAMNT * GetCessPer / 100;

                txtRate.Text = RateNetAmt.ToString();
                txtcgstAmt.Text = CGSTAmt.ToString();
                txtsgstAmt.Text = SGSTAmnt.ToString();
                txtigstAmt.Text = IGSTAmt.ToString();
                txtCessAmt.Text = CessAmt.ToString();
                txtTaxableAmt.Text = TAXABLEAMNT.ToString();
                TotalGSTAmnt = CGSTAmt + SGSTAmnt + IGSTAmt + CessAmt;
                txtTotalGST.Text = TotalGSTAmnt.ToString();
                // For example, total 500, discount "=50" and 18 percent IGST give taxable 450,
                // IGST 81 and net 531.
                NetAmt = TAXABLEAMNT + TotalGSTAmnt;
                txtNetAmt.Text = NetAmt.ToString();
            }
            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }
        /// <summary>
        /// Treats txtRateNetAmt as a tax-inclusive total after discount and works backwards. First
        /// the tax is backed out to give the taxable amount. Then the discount is grossed up to
        /// recover the pre-discount total, and the per-piece rate is that total over the pieces.
        /// Unlike the other variants, the taxable amount is not reduced by the discount, since the
        /// discount is grossed up from it rather than taken off it.
        /// </summary>
        public void GST_Function4()    //Ex Gst = Rate ; Change At Retal Rate 
        {
            try
            {
                double GetCGSTPer = 0;
                double GetSGSTPer = 0;
                double GetIGSTPer = 0;
                double GetCessPer = 0;
                double GSTPER = 0;
                double DiscPer = 0;
                double DiscAmt = 0;
                double CGSTAmt = 0;
                double SGSTAmnt = 0;
                double IGSTAmt = 0;
                double TotalGSTAmnt = 0;
                double cessAmt = 0;
                double PCs = 0;
                double RateNetAmt = 0;
                double RATEWITHGST = 0;
                double TOTALGSTAMT = 0;
                double TAXABLEAMNT = 0;
                double NetAmt = 0;

                // Unlike GST_Function2, the amount is read into RateNetAmt, and that variable is
                // later reused to hold the derived per-piece rate.
                if (txtRateNetAmt.Text.Length > 0)
                {
                    if (txtRateNetAmt.Text == ".")
                    {
                        RateNetAmt = 0;
                    }
                    else
                    {
                        RateNetAmt = Convert.ToDouble(txtRateNetAmt.Text.ToString());
                    }
                }
                if (txtPcs.Text != "")
                {

                    if (txtPcs.Text == ".")
                        PCs = 0;
                    else if (txtPcs.Text == "-")
                        PCs = 0;
                    else
                        PCs = Convert.ToDouble(txtPcs.Text.ToString());

                }
                if (txtcgstper.Text != "")
                {
                    if (txtcgstper.Text == ".")
                    {
                        GetCGSTPer = 0;
                    }
                    else
                    {
                        GetCGSTPer = Convert.ToDouble(txtcgstper.Text.ToString());
                    }
                }
                if (txtsgstper.Text != "")
                {
                    if (txtsgstper.Text == ".")
                    {
                        GetSGSTPer = 0;
                    }
                    else
                    {
                        GetSGSTPer = Convert.ToDouble(txtsgstper.Text.ToString());
                    }
                }
                if (txtIgstPer.Text != "")
                {
                    if (txtIgstPer.Text == ".")
                    {
                        GetIGSTPer = 0;
                    }
                    else
                    {
                        GetIGSTPer = Convert.ToDouble(txtIgstPer.Text.ToString());
                    }
                }
                if (txtCessPer.Text != "")
                {
                    if (txtCessPer.Text == ".")
                    {
                        GetCessPer = 0;
                    }
                    else
                    {
                        GetCessPer = Convert.ToDouble(txtCessPer.Text.ToString());
                    }
                }
                GSTPER = GetCGSTPer + GetSGSTPer + GetIGSTPer + GetCessPer;

                RATEWITHGST = RateNetAmt;
                // Backs out all four percentages: 118 with a combined 18 percent gives 100, which
                // becomes both the taxable amount and the base for every tax.
                TOTALGSTAMT = RATEWITHGST * 100 / (100 + GSTPER);
                TAXABLEAMNT = TOTALGSTAMT;
                // txtTaxableAmt is written before the discount is parsed, so an unparseable
                // discount entry still leaves this box updated.
                txtTaxableAmt.Text = TAXABLEAMNT.ToString();

                // Starts equal to the taxable amount, so with no discount, or a flat "=" discount,
                // the pre-discount total shown in txtTotal1 is the taxable amount itself.
                double AmtNetTotalPresubtractDisc = TAXABLEAMNT;

                /******** Discount Amount ********/
                if (txtDiscper.Text.ToString().Trim() != "" && txtDiscper.Text.ToString() != ".")
                {
                    string Amt;
                    if (txtDiscper.Text.Contains("%"))
                    {
                        Amt = txtDiscper.Text.ToString();
                        Amt = Amt.Replace("%", string.Empty);
                        if (Amt.Trim().Length > 0)
                        {
                            DiscPer = double.Parse(Amt.ToString());
                            // Grosses the discounted amount back up. Taxable 100 with 10 percent
                            // gives 100 / 0.9 = 111.11..., and 10 percent of that, rounded, is a
                            // discount of 11.11. So 111.11 less 11.11 returns to the 100 backed
                            // out above.
                            AmtNetTotalPresubtractDisc = TAXABLEAMNT / ((100 - DiscPer) / 100);
                            DiscAmt = (AmtNetTotalPresubtractDisc * DiscPer / 100);
                            DiscAmt = Math.Round(DiscAmt, 2, MidpointRounding.AwayFromZero);
                        }
                    }
                    else if (txtDiscper.Text.Contains("="))
                    {
                        Amt = txtDiscper.Text.ToString();
                        Amt = Amt.Replace("=", string.Empty);
                        if (Amt.Trim().Length > 0)
                        {
                            // A flat amount is only recorded. The pre-discount total is not
                            // grossed up, so txtTotal1 and the per-piece rate use the taxable
                            // amount.
                            DiscAmt = double.Parse(Amt.ToString());
                        }
                    }
                    else
                    {
                        // A plain number follows the same gross-up as the "%" form, including its
                        // rounding to 2 places.
                        DiscPer = double.Parse(txtDiscper.Text.ToString());
                        AmtNetTotalPresubtractDisc = TAXABLEAMNT / ((100 - DiscPer) / 100);
                        DiscAmt = (AmtNetTotalPresubtractDisc * DiscPer / 100);
                        DiscAmt = Math.Round(DiscAmt, 2, MidpointRounding.AwayFromZero);

                    }
                }

                // txtTotal1 shows the grossed-up pre-discount total, for example 111.11... in the
                // case above.
                txtTotal1.Text = AmtNetTotalPresubtractDisc.ToString();
                /******** Discount Amount ********/
                txtDiscAmt.Text = DiscAmt.ToString();
                // The shown rate is the pre-discount amount per piece; with no pieces it is 0.
                RateNetAmt = PCs == 0 ? 0 : AmtNetTotalPresubtractDisc / PCs;


                // txtRate is written here, after the discount step, because its value depends on
                // the grossed-up total.
                txtRate.Text = RateNetAmt.ToString();
               
                // Taxes are charged on the backed-out taxable amount, which the discount has not
                // changed here. The net below therefore comes back to the entered inclusive total.
                CGSTAmt = TAXABLEAMNT * GetCGSTPer / 100;            //txtcgstAmt
                SGSTAmnt = TAXABLEAMNT * GetSGSTPer / 100;           //txtsgstAmt
                IGSTAmt = TAXABLEAMNT * GetIGSTPer / 100;                 //txtigstAmt
                cessAmt = TAXABLEAMNT * GetCessPer / 100;

                txtcgstAmt.Text = CGSTAmt.ToString();
                txtsgstAmt.Text = SGSTAmnt.ToString();
                txtigstAmt.Text = IGSTAmt.ToString();
                txtCessAmt.Text = cessAmt.ToString();
                TotalGSTAmnt = CGSTAmt + SGSTAmnt + IGSTAmt + cessAmt;
                txtTotalGST.Text = TotalGSTAmnt.ToString();
                // Continuing the example, 100 plus 18 of tax gives a net of 118, the figure that
                // was entered.
                NetAmt = TAXABLEAMNT + TotalGSTAmnt;
                txtNetAmt.Text = NetAmt.ToString();
            }
            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }
        private void cmbRegisterd_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Grosses the pre-tax rate in txtRate up by the sum of all four tax percentages and shows
        /// the result in txtGstRate. It reads the percentage boxes as they stand when txtRate
        /// changes, so they need their values before the rate is set.
        /// </summary>
        private void txtRate_TextChanged(object sender, EventArgs e)
        {
            try
            {
                double GetRate = 0;
                double GetCGSTPer = 0;
                double GetSGSTPer = 0;
                double GetIGSTPer = 0;
                double GetCessPer = 0;
                double GetGSTRate = 0;
                double totalGSTper = 0;




                // A blank box leaves the rate at 0. Any text double.Parse cannot read goes to the
                // catch, which logs it and leaves txtGstRate as it was.
                if (txtRate.Text != "")
                {
                    GetRate = double.Parse(txtRate.Text.ToString());
                }
                if (txtcgstper.Text != "")
                {
                    if (txtcgstper.Text == ".")
                    {
                        GetCGSTPer = 0;
                    }
                    else
                    {
                        GetCGSTPer = Convert.ToDouble(txtcgstper.Text.ToString());
                    }
                }
                if (txtsgstper.Text != "")
                {
                    if (txtsgstper.Text == ".")
                    {
                        GetSGSTPer = 0;
                    }
                    else
                    {
                        GetSGSTPer = Convert.ToDouble(txtsgstper.Text.ToString());
                    }
                }
                if (txtIgstPer.Text != "")
                {
                    if (txtIgstPer.Text == ".")
                    {
                        GetIGSTPer = 0;
                    }
                    else
                    {
                        GetIGSTPer = Convert.ToDouble(txtIgstPer.Text.ToString());
                    }
                }
                if (txtCessPer.Text != "")
                {
                    if (txtCessPer.Text == ".")
                    {
                        GetCessPer = 0;
                    }
                    else
                    {
                        GetCessPer = Convert.ToDouble(txtCessPer.Text.ToString());
                    }
                }

                totalGSTper = GetCGSTPer + GetSGSTPer + GetIGSTPer + GetCessPer;
                // For example, rate 100 with 9 percent CGST and 9 percent SGST gives 100 * 118 /
                // 100 = 118.
                GetGSTRate = GetRate * (100 + totalGSTper) / 100;
                txtGstRate.Text = GetGSTRate.ToString();
            }
            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }

        /// <summary>
        /// Limits txtMrp to digits, backspace (character code 8) and a single decimal point.
        /// Setting Handled to true drops the key before it reaches the box.
        /// </summary>
        private void txtMrp_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Once the text holds a point, a further "." falls into the rejected set. So "12.5"
            // can be typed, but a second point cannot.
            if (txtMrp.Text.Contains('.'))
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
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
                // Before any point is present, "." is accepted along with digits and backspace.
                // Every other key, including "-", is dropped.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
        }


        /// <summary>
        /// Hands the box by ref, with the key event, to KeyPressValidation. The same shared check
        /// is used for the SGST, IGST and cess amount boxes and the cess percentage box.
        /// </summary>
        private void txtcgstAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtcgstAmt, e);
        }

        private void txtsgstAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtsgstAmt, e);
        }

        private void txtigstAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtigstAmt, e);
        }

        /// <summary>
        /// Recomputes the total tax and the net from whatever the four tax amount boxes now hold.
        /// Hand-edited amounts therefore carry through without rerunning a GST_Function method. The
        /// taxable amount is only read, never written.
        /// </summary>
        private void txtcgstAmt_TextChanged(object sender, EventArgs e)
        {
            try
            {
                double GetCGSTAmt = 0;
                double GetSGSTAmt = 0;
                double GetIGSTAmt = 0;
                double GetTotalGSTAmt = 0;
                double GetNetAmt = 0;
                double GetTotalAmt = 0;
                double GetCessAmt = 0;


                // Boxes that are blank after trimming count as 0, so a cleared amount drops out of
                // the total instead of throwing.
                if (txtcgstAmt.Text.ToString().Trim() != "")
                {
                    GetCGSTAmt = double.Parse(txtcgstAmt.Text.ToString());
                }
                if (txtsgstAmt.Text.ToString().Trim() != "")
                {
                    GetSGSTAmt = double.Parse(txtsgstAmt.Text.ToString());
                }
                if (txtigstAmt.Text.ToString().Trim() != "")
                {
                    GetIGSTAmt = double.Parse(txtigstAmt.Text.ToString());
                }
                if (txtCessAmt.Text.ToString().Trim() != "")
                {
                    GetCessAmt = double.Parse(txtCessAmt.Text.ToString());
                }

                // For example, amounts 16.2, 16.2, blank and blank give a total of 32.4.
                GetTotalGSTAmt = GetCGSTAmt + GetSGSTAmt + GetIGSTAmt + GetCessAmt;
                txtTotalGST.Text = GetTotalGSTAmt.ToString();

                if (txtTaxableAmt.Text.ToString().Trim() != "")
                {
                    GetTotalAmt = double.Parse(txtTaxableAmt.Text.ToString());
                }

                // Net is txtTaxableAmt plus the summed tax amounts.
                GetNetAmt = GetTotalAmt + GetTotalGSTAmt;
                // Unlike the other methods here, a failure in this handler is also shown in a
                // message box before it is logged, so the user sees it at once.
                txtNetAmt.Text = GetNetAmt.ToString();

            }
            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
            }

        private void txtCessAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtCessAmt, e);
        }

        private void txtCessPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtCessPer, e);
        }


        /// <summary>
        /// Grid form of GST_Function1 for one row, which must have "I" in column 10 or nothing
        /// changes. Column 13 is the pre-tax per-piece rate, column 28 the pieces, and columns 46,
        /// 48, 50 and 53 the four percentages. Results go to columns 34, 35, 47, 49, 51, 52, 54 and
        /// 55. No discount is read, so the taxable amount is simply rate times pieces.
        /// </summary>
        public void GST_Function1_Gridview(int rowindex)   // With GST = Rate
        {
            try
            {
                // A null cell in column 10 also skips the row, and this check keeps ToString from
                // being called on null.
                if (dataGridView1[10, rowindex].Value != null)
                {
                    if (dataGridView1[10, rowindex].Value.ToString() == "I")
                    {
                        double GetCGSTPer = 0;
                        double GetSGSTPer = 0;
                        double GetIGSTPer = 0;
                        double GetCessPer = 0;
                        double CGSTAmt = 0;
                        double SGSTAmnt = 0;
                        double IGSTAmt = 0;
                        double TotalGSTAmnt = 0;
                        double CessAmt = 0;
                        double PCs = 0;
                        double RateNetAmt = 0;
                        double RATEWITHGST = 0;
                        double TOTALGSTAMT = 0;
                        double TAXABLEAMNT = 0;
                        double NetAmt = 0;


                        // Null or empty cells leave their value at 0. There is no "." handling
                        // here, so other unreadable text throws and is logged before anything is
                        // written for the row.
                        if (dataGridView1[13, rowindex].Value != null && dataGridView1[13, rowindex].Value.ToString() != "")
                        {

                            RateNetAmt = Convert.ToDouble(dataGridView1[13, rowindex].Value.ToString());
                        }

                        if (dataGridView1[28, rowindex].Value != null && dataGridView1[28, rowindex].Value.ToString() != "")
                        {
                            PCs = Convert.ToDouble(dataGridView1[28, rowindex].Value.ToString());
                        }


                        // Each percentage column has its amount written one column to its right
                        // (46 to 47, 48 to 49, 50 to 51, 53 to 54), with the total tax in column
                        // 52 between them.
                        if (dataGridView1[46, rowindex].Value != null && dataGridView1[46, rowindex].Value.ToString() != "")

                        {
                            GetCGSTPer = Convert.ToDouble(dataGridView1[46, rowindex].Value.ToString());

                        }
                        if (dataGridView1[48, rowindex].Value != null && dataGridView1[48, rowindex].Value.ToString() != "")
                        {
                            GetSGSTPer = Convert.ToDouble(dataGridView1[48, rowindex].Value.ToString());
                        }


                        if (dataGridView1[50, rowindex].Value != null && dataGridView1[50, rowindex].Value.ToString() != "")
                        {
                            GetIGSTPer = Convert.ToDouble(dataGridView1[50, rowindex].Value.ToString());
                        }

                        if (dataGridView1[53, rowindex].Value != null && dataGridView1[53, rowindex].Value.ToString() != "")
                        {
                            GetCessPer = Convert.ToDouble(dataGridView1[53, rowindex].Value.ToString());
                        }
                        // Both intermediates are copies of the rate; for example, 100 with 2
                        // pieces gives 200 taxable.
                        TOTALGSTAMT = RateNetAmt;
                        RATEWITHGST = TOTALGSTAMT;
                        TAXABLEAMNT = PCs * RATEWITHGST;

                        CGSTAmt = TAXABLEAMNT * GetCGSTPer / 100;            //txtcgstAmt
                        SGSTAmnt = TAXABLEAMNT * GetSGSTPer / 100;           //txtsgstAmt
                        IGSTAmt = TAXABLEAMNT * GetIGSTPer / 100;                 //txtigstAmt
                        CessAmt = TAXABLEAMNT * GetCessPer / 100;

                        // Column 34 receives the rate as read. Every output is stored as a string,
                        // the same form the inputs are read back through ToString.
                        dataGridView1[34, rowindex].Value = RATEWITHGST.ToString();

                        dataGridView1[47, rowindex].Value = CGSTAmt.ToString();
                        dataGridView1[49, rowindex].Value = SGSTAmnt.ToString();
                        dataGridView1[51, rowindex].Value = IGSTAmt.ToString();
                        dataGridView1[54, rowindex].Value = CessAmt.ToString();
                        dataGridView1[35, rowindex].Value = TAXABLEAMNT.ToString();
                        TotalGSTAmnt = CGSTAmt + SGSTAmnt + IGSTAmt + CessAmt;
                        dataGridView1[52, rowindex].Value = TotalGSTAmnt.ToString();
                        // With 9 percent each for CGST and SGST, the 200 example gives 18 and 18,
                        // a total of 36 and a net of 236.
                        NetAmt = TAXABLEAMNT + TotalGSTAmnt;
                        dataGridView1[55, rowindex].Value = NetAmt.ToString();
                    }
                }
            }
            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }
        /// <summary>
        /// Grid form of GST_Function2: column 13 holds a per-piece rate that includes every tax,
        /// and that tax is backed out before pieces are applied. The row filter, input columns and
        /// output columns are the same as in GST_Function1_Gridview, and again no discount is
        /// applied.
        /// </summary>
        public void GST_Function2_Gridview(int rowindex)  //ExGST = Rate
        {
            try
            {
                if (dataGridView1[10, rowindex].Value != null)
                {
                    if (dataGridView1[10, rowindex].Value.ToString() == "I")
                    {
                        double GetCGSTPer = 0;
                        double GetSGSTPer = 0;
                        double GetIGSTPer = 0;
                        double GetCessPer = 0;
                        double GSTPER = 0;
                        double CGSTAmt = 0;
                        double SGSTAmnt = 0;
                        double IGSTAmt = 0;
                        double TotalGSTAmnt = 0;
                        double CessAmt = 0;
                        double PCs = 0;
                        double RateNetAmt = 0;
                        double RATEWITHGST = 0;
                        double TOTALGSTAMT = 0;
                        double TAXABLEAMNT = 0;
                        double NetAmt = 0;


                        if (dataGridView1[13, rowindex].Value != null && dataGridView1[13, rowindex].Value.ToString() != "")
                        {

                            TOTALGSTAMT = Convert.ToDouble(dataGridView1[13, rowindex].Value.ToString());
                        }

                        if (dataGridView1[28, rowindex].Value != null && dataGridView1[28, rowindex].Value.ToString() != "")
                        {
                            PCs = Convert.ToDouble(dataGridView1[28, rowindex].Value.ToString());
                        }
                        if (dataGridView1[46, rowindex].Value != null && dataGridView1[46, rowindex].Value.ToString() != "")

                        {
                            GetCGSTPer = Convert.ToDouble(dataGridView1[46, rowindex].Value.ToString());

                        }
                        if (dataGridView1[48, rowindex].Value != null && dataGridView1[48, rowindex].Value.ToString() != "")
                        {
                            GetSGSTPer = Convert.ToDouble(dataGridView1[48, rowindex].Value.ToString());
                        }


                        if (dataGridView1[50, rowindex].Value != null && dataGridView1[50, rowindex].Value.ToString() != "")
                        {
                            GetIGSTPer = Convert.ToDouble(dataGridView1[50, rowindex].Value.ToString());
                        }
                        if (dataGridView1[53, rowindex].Value != null && dataGridView1[53, rowindex].Value.ToString() != "")
                        {
                            GetCessPer = Convert.ToDouble(dataGridView1[53, rowindex].Value.ToString());
                        }
                        // The four row percentages are summed because the rate in column 13 is
                        // taken to include all of them.
                        GSTPER = GetCGSTPer + GetSGSTPer + GetIGSTPer + GetCessPer;
                        RATEWITHGST = TOTALGSTAMT;
                        // For example, 118 with 18 percent combined gives 100. With 2 pieces,
                        // column 35 gets 200, and at 9 plus 9 percent, column 55 gets 236.
                        RateNetAmt = RATEWITHGST * 100 / (100 + GSTPER);
                        TAXABLEAMNT = PCs * RateNetAmt;

                        CGSTAmt = TAXABLEAMNT * GetCGSTPer / 100;            //txtcgstAmt
                        SGSTAmnt = TAXABLEAMNT * GetSGSTPer / 100;           //txtsgstAmt
                        IGSTAmt = TAXABLEAMNT * GetIGSTPer / 100;                 //txtigstAmt
                        CessAmt = TAXABLEAMNT * GetCessPer / 100;
                        // Column 34 gets the backed-out pre-tax rate, not the inclusive one that
                        // was read.
                        dataGridView1[34, rowindex].Value = RateNetAmt.ToString();




                        dataGridView1[47, rowindex].Value = CGSTAmt.ToString();
                        dataGridView1[49, rowindex].Value = SGSTAmnt.ToString();
                        dataGridView1[51, rowindex].Value = IGSTAmt.ToString();
                        dataGridView1[54, rowindex].Value = CessAmt.ToString();
                        dataGridView1[35, rowindex].Value = TAXABLEAMNT.ToString();


                        TotalGSTAmnt = CGSTAmt + SGSTAmnt + IGSTAmt + CessAmt;
                        dataGridView1[52, rowindex].Value = TotalGSTAmnt.ToString();
                        NetAmt = TAXABLEAMNT + TotalGSTAmnt;
                        dataGridView1[55, rowindex].Value = NetAmt.ToString();
                    }
                }
            }
            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }
        /// <summary>
        /// Grid form of GST_Function3: column 13 is the pre-tax total for the whole row, so pieces
        /// only derive the per-piece rate for column 34. Taxes are taken straight off that total,
        /// since no discount applies in the grid.
        /// </summary>
        public void GST_Function3_Gridview(int rowindex)   //Ex Gst = Rate
        {
            try
            {
                if (dataGridView1[10, rowindex].Value != null)
                {
                    if (dataGridView1[10, rowindex].Value.ToString() == "I")
                    {
                        double GetCGSTPer = 0;
                        double GetSGSTPer = 0;
                        double GetIGSTPer = 0;
                        double GetCessPer = 0;
                        double GSTPER = 0;
                        double CGSTAmt = 0;
                        double SGSTAmnt = 0;
                        double IGSTAmt = 0;
                        double TotalGSTAmnt = 0;
                        double CessAmt = 0;
                        double PCs = 0;
                        double RateNetAmt = 0;
                        double TOTALGSTAMT = 0;
                        double TAXABLEAMNT = 0;
                        double NetAmt = 0;


                        if (dataGridView1[13, rowindex].Value != null && dataGridView1[13, rowindex].Value.ToString() != "")
                        {

                            TOTALGSTAMT = Convert.ToDouble(dataGridView1[13, rowindex].Value.ToString());
                        }
                        if (dataGridView1[28, rowindex].Value != null && dataGridView1[28, rowindex].Value.ToString() != "")
                        {
                            PCs = Convert.ToDouble(dataGridView1[28, rowindex].Value.ToString());
                        }
                        if (dataGridView1[46, rowindex].Value != null && dataGridView1[46, rowindex].Value.ToString() != "")

                        {
                            GetCGSTPer = Convert.ToDouble(dataGridView1[46, rowindex].Value.ToString());

                        }
                        if (dataGridView1[48, rowindex].Value != null && dataGridView1[48, rowindex].Value.ToString() != "")
                        {
                            GetSGSTPer = Convert.ToDouble(dataGridView1[48, rowindex].Value.ToString());
                        }


                        if (dataGridView1[50, rowindex].Value != null && dataGridView1[50, rowindex].Value.ToString() != "")
                        {
                            GetIGSTPer = Convert.ToDouble(dataGridView1[50, rowindex].Value.ToString());
                        }
                        if (dataGridView1[53, rowindex].Value != null && dataGridView1[53, rowindex].Value.ToString() != "")
                        {
                            GetCessPer = Convert.ToDouble(dataGridView1[53, rowindex].Value.ToString());
                        }
                        GSTPER = GetCGSTPer + GetSGSTPer + GetIGSTPer + GetCessPer;
                        TAXABLEAMNT = TOTALGSTAMT;
                        // For example, a total of 300 over 3 pieces gives 100 per piece in column
                        // 34.
                        RateNetAmt = TOTALGSTAMT / PCs;

                        

                            // Taxes use the total as read. It equals TAXABLEAMNT here, so the net
                            // below is that total plus tax.
                            CGSTAmt = TOTALGSTAMT * GetCGSTPer / 100;            //txtcgstAmt
                                   SGSTAmnt = TOTALGSTAMT * GetSGSTPer / 100;           //txtsgstAmt
                            IGSTAmt = TOTALGSTAMT * GetIGSTPer / 100;                 //txtigstAmt
                            CessAmt = TOTALGSTAMT * GetCessPer / 100;                  
                                                                                        
                        dataGridView1[34, rowindex].Value = RateNetAmt.ToString();

                        dataGridView1[47, rowindex].Value = CGSTAmt.ToString();
                        dataGridView1[49, rowindex].Value = SGSTAmnt.ToString();
                        dataGridView1[51, rowindex].Value = IGSTAmt.ToString();
                        dataGridView1[54, rowindex].Value = CessAmt.ToString();
                        // Column 35 receives the total unchanged, as the taxable amount for the
                        // row.
                        dataGridView1[35, rowindex].Value = TOTALGSTAMT.ToString();


                        TotalGSTAmnt = CGSTAmt + SGSTAmnt + IGSTAmt + CessAmt;
                        dataGridView1[52, rowindex].Value = TotalGSTAmnt.ToString();
                        // For example, 300 with 18 percent IGST gives 54 of tax and a net of 354
                        // in column 55.
                        NetAmt = TAXABLEAMNT + TotalGSTAmnt;
                        dataGridView1[55, rowindex].Value = NetAmt.ToString();
                    }
                }
            }
            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }

            }
        }
}
