/*
 * Recomputes and stores the add and less totals for every invoice_master row whose Im_Prefix is
 * not 'AC'. The click handler loads those rows into a DataTable through the shared connection
 * field cn. For each row it sorts the nonzero amounts of fifteen charge slots and ten tax slots
 * into an add total or a less total, using the first character of each slot's Perc text as the
 * sign. It then folds in the round-off by its sign, rounds both totals to two decimals, and writes
 * them back by IM_Id with one UPDATE per row while a progress bar advances.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using ABM6_Invoice;
using ObbeNix;
namespace ABM_6.MDI
{
    public partial class frmBugList : Form
    {
        /// <summary>
        /// Runs on the UI thread, so the form stays unresponsive until every row has been read,
        /// summed and updated; rows are processed in the order the SELECT returns them.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            // Holds first the SELECT text and later the UPDATE text, so by the time the loop runs
            // it always contains the UPDATE statement.
            string qry = "";
            // The form field cn receives the connection returned by ConnectForReader; the same
            // connection fills the DataTable and runs every UPDATE below.
            cn = Program.MyCmp2.ConnectForReader();
            DataTable dt = new DataTable();
            // Only rows whose Im_Prefix differs from 'AC' are selected; under SQL comparison rules
            // a NULL Im_Prefix also fails the != test, so such rows are excluded as well.
            qry = "  select * from invoice_master where Im_Prefix != 'AC' ;";
            MySqlDataAdapter da = new MySqlDataAdapter(qry, cn);
            // The adapter copies all matching rows into memory before any update starts, so the
            // loop works on a snapshot and the UPDATEs cannot change which rows it visits.
            da.Fill(dt);
            // The bar's range is 0 to the row count; with no matching rows the loop body never
            // runs and the success message reports 0.
            progressBar1.Maximum = dt.Rows.Count;
            progressBar1.Minimum = 0;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Starts as "+", but each nonzero slot overwrites it before it is compared, so its
                // value never carries from one slot into the next slot's test.
                string charg_plus_less = "+";
                // A fresh BaseInvoice is built for every row, and the stored IM_AddAmt and
                // IM_LessAmt are never read, so the totals begin from this object's own values and
                // a rerun recomputes them instead of adding to the previous result.
                BaseInvoice irb = new BaseInvoice();
                // IM_Id is the key for the UPDATE at the end of the iteration; a value that is not
                // a whole number makes Convert.ToInt64 throw and stops the loop at this row.
                irb.Id__IM_Id = Convert.ToInt64(dt.Rows[i]["IM_Id"].ToString());
                irb.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dt.Rows[i]["IM_TotalAmt01"].ToString());
                // The Perc text is kept as a string because only its first character is used, as
                // the sign that chooses between the add and less totals.
                irb.Charges01Perc__IM_Charges01Perc = dt.Rows[i]["IM_Charges01Perc"].ToString();
                irb.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges01Amt"].ToString());
                // A zero amount skips the sign test entirely, so a slot with an empty Perc string
                // is harmless as long as its amount is zero.
                if (irb.Charges01Amt__IM_Charges01Amt != 0)
                {
                    // With a nonzero amount, Substring(0, 1) needs a Perc of at least one
                    // character; an empty string throws ArgumentOutOfRangeException and ends the
                    // loop with earlier rows already updated.
                    charg_plus_less = irb.Charges01Perc__IM_Charges01Perc.Substring(0, 1);
                    // Only a leading "+" counts as an addition; any other first character, such as
                    // "-", a digit or a space, routes the amount to the less total.
                    if (charg_plus_less == "+" && irb.Charges01Amt__IM_Charges01Amt != 0)
                    {
                        // The amount is added as it is stored, so a negative amount with a "+"
                        // sign lowers the add total instead of raising the less total; for
                        // example, an amount of 50 with Perc "+5" adds 50 to AddAmt.
                        irb.AddAmt__IM_AddAmt = irb.AddAmt__IM_AddAmt + irb.Charges01Amt__IM_Charges01Amt;
                    }
                    else
                    {
                        // Here the stored amount is added to LessAmt, for example an amount of 20
                        // with Perc "-2" raises LessAmt by 20.
                        irb.LessAmt__IM_LessAmt = irb.LessAmt__IM_LessAmt + irb.Charges01Amt__IM_Charges01Amt;
                    }
                }
                // Charges02 repeats the first slot's steps; the Desc text is stored on the object
                // but has no part in the sums or in the UPDATE.
                irb.Charges02Desc__IM_Charges02Desc = dt.Rows[i]["IM_Charges02Desc"].ToString();
                irb.Charges02Perc__IM_Charges02Perc = dt.Rows[i]["IM_Charges02Perc"].ToString();
                irb.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges02Amt"].ToString());
                if (irb.Charges02Amt__IM_Charges02Amt != 0)
                {
                    // This overwrites the sign left by the previous slot, so each slot is judged
                    // only by its own Perc text.
                    charg_plus_less = irb.Charges02Perc__IM_Charges02Perc.Substring(0, 1);
                    if (charg_plus_less == "+" && irb.Charges02Amt__IM_Charges02Amt != 0)
                    {
                        irb.AddAmt__IM_AddAmt = irb.AddAmt__IM_AddAmt + irb.Charges02Amt__IM_Charges02Amt;
                    }
                    else
                    {
                        irb.LessAmt__IM_LessAmt = irb.LessAmt__IM_LessAmt + irb.Charges02Amt__IM_Charges02Amt;
                    }
                }
                // Slots are summed in a fixed order: charges 01 to 05, taxes 01 to 05, charges 06
                // to 10, taxes 06 to 10, then charges 11 to 15; this order does not change the
                // result apart from floating-point effects at the last digits.
                irb.Charges03Desc__IM_Charges03Desc = dt.Rows[i]["IM_Charges03Desc"].ToString();
                irb.Charges03Perc__IM_Charges03Perc = dt.Rows[i]["IM_Charges03Perc"].ToString();
                irb.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges03Amt"].ToString());
                if (irb.Charges03Amt__IM_Charges03Amt != 0)
                {
                    charg_plus_less = irb.Charges03Perc__IM_Charges03Perc.Substring(0, 1);
                    if (charg_plus_less == "+" && irb.Charges03Amt__IM_Charges03Amt != 0)
                    {
                        irb.AddAmt__IM_AddAmt = irb.AddAmt__IM_AddAmt + irb.Charges03Amt__IM_Charges03Amt;
                    }
                    else
                    {
                        irb.LessAmt__IM_LessAmt = irb.LessAmt__IM_LessAmt + irb.Charges03Amt__IM_Charges03Amt;
                    }

                }
                // Charges04 follows the same rule: a nonzero amount goes to AddAmt when its Perc
                // starts with "+", otherwise to LessAmt.
                irb.Charges04Desc__IM_Charges04Desc = dt.Rows[i]["IM_Charges04Desc"].ToString();
                irb.Charges04Perc__IM_Charges04Perc = dt.Rows[i]["IM_Charges04Perc"].ToString();
                irb.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges04Amt"].ToString());
                if (irb.Charges04Amt__IM_Charges04Amt != 0)
                {
                    charg_plus_less = irb.Charges04Perc__IM_Charges04Perc.Substring(0, 1);
                    if (charg_plus_less == "+" && irb.Charges04Amt__IM_Charges04Amt != 0)
                    {
                        irb.AddAmt__IM_AddAmt = irb.AddAmt__IM_AddAmt + irb.Charges04Amt__IM_Charges04Amt;
                    }
                    else
                    {
                        irb.LessAmt__IM_LessAmt = irb.LessAmt__IM_LessAmt + irb.Charges04Amt__IM_Charges04Amt;

                    }

                }
                // Charges05 is the last charge slot before the first group of taxes.
                irb.Charges05Desc__IM_Charges05Desc = dt.Rows[i]["IM_Charges05Desc"].ToString();
                irb.Charges05Perc__IM_Charges05Perc = dt.Rows[i]["IM_Charges05Perc"].ToString();
                irb.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges05Amt"].ToString());
                if (irb.Charges05Amt__IM_Charges05Amt != 0)
                {
                    charg_plus_less = irb.Charges05Perc__IM_Charges05Perc.Substring(0, 1);
                    if (charg_plus_less == "+" && irb.Charges05Amt__IM_Charges05Amt != 0)
                    {
                        irb.AddAmt__IM_AddAmt = irb.AddAmt__IM_AddAmt + irb.Charges05Amt__IM_Charges05Amt;
                    }
                    else
                    {
                        irb.LessAmt__IM_LessAmt = irb.LessAmt__IM_LessAmt + irb.Charges05Amt__IM_Charges05Amt;

                    }

                }
                // Tax slots use exactly the same sign rule as charges, so a tax whose Perc text
                // starts with anything other than "+" is counted as a deduction.
                irb.Tax01Desc__IM_Tax01Desc = dt.Rows[i]["IM_Tax01Desc"].ToString();
                irb.Tax01Perc__IM_Tax01Perc = dt.Rows[i]["IM_Tax01Perc"].ToString();
                irb.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax01Amt"].ToString());
                // As with charges, a zero tax amount leaves both totals untouched, whatever its
                // Perc text holds.
                if (irb.Tax01Amt__IM_Tax01Amt != 0)
                {
                    charg_plus_less = irb.Tax01Perc__IM_Tax01Perc.Substring(0, 1);
                    if (charg_plus_less == "+" && irb.Tax01Amt__IM_Tax01Amt != 0)
                    {
                        irb.AddAmt__IM_AddAmt = irb.AddAmt__IM_AddAmt + irb.Tax01Amt__IM_Tax01Amt;
                    }
                    else
                    {
                        irb.LessAmt__IM_LessAmt = irb.LessAmt__IM_LessAmt + irb.Tax01Amt__IM_Tax01Amt;
                    }
                
                }
                // Tax02 is read and sorted the same way; its Desc text is kept on the object only.
                irb.Tax02Desc__IM_Tax02Desc = dt.Rows[i]["IM_Tax02Desc"].ToString();
                irb.Tax02Perc__IM_Tax02Perc = dt.Rows[i]["IM_Tax02Perc"].ToString();
                irb.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax02Amt"].ToString());
                if (irb.Tax02Amt__IM_Tax02Amt != 0)
                {
                    charg_plus_less = irb.Tax02Perc__IM_Tax02Perc.Substring(0, 1);
                    if (charg_plus_less == "+" && irb.Tax02Amt__IM_Tax02Amt != 0)
                    {
                        irb.AddAmt__IM_AddAmt = irb.AddAmt__IM_AddAmt + irb.Tax02Amt__IM_Tax02Amt;
                    }
                    else
                    {
                        irb.LessAmt__IM_LessAmt = irb.LessAmt__IM_LessAmt + irb.Tax02Amt__IM_Tax02Amt;

                    }

                }
                // The column IM_Tax03Desc is assigned to a property spelled Tax03Des, the property
                // name as it stands on BaseInvoice.
                irb.Tax03Des__IM_Tax03Desc = dt.Rows[i]["IM_Tax03Desc"].ToString();
                irb.Tax03Perc__IM_Tax03Perc = dt.Rows[i]["IM_Tax03Perc"].ToString();
                irb.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax03Amt"].ToString());
                if (irb.Tax03Amt__IM_Tax03Amt != 0)
                {
                    charg_plus_less = irb.Tax03Perc__IM_Tax03Perc.Substring(0, 1);
                    if (charg_plus_less == "+" && irb.Tax03Amt__IM_Tax03Amt != 0)
                    {
                        irb.AddAmt__IM_AddAmt = irb.AddAmt__IM_AddAmt + irb.Tax03Amt__IM_Tax03Amt;
                    }
                    else
                    {
                        irb.LessAmt__IM_LessAmt = irb.LessAmt__IM_LessAmt + irb.Tax03Amt__IM_Tax03Amt;

                    }

                }
                // Tax04 is summed with the same sign test as the earlier slots.
                irb.Tax04Desc__IM_Tax04Desc = dt.Rows[i]["IM_Tax04Desc"].ToString();
                irb.Tax04Perc__IM_Tax04Perc = dt.Rows[i]["IM_Tax04Perc"].ToString();
                irb.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax04Amt"].ToString());
                if (irb.Tax04Amt__IM_Tax04Amt != 0)
                {
                    charg_plus_less = irb.Tax04Perc__IM_Tax04Perc.Substring(0, 1);
                    if (charg_plus_less == "+" && irb.Tax04Amt__IM_Tax04Amt != 0)
                    {
                        irb.AddAmt__IM_AddAmt = irb.AddAmt__IM_AddAmt + irb.Tax04Amt__IM_Tax04Amt;
                    }
                    else
                    {
                        irb.LessAmt__IM_LessAmt = irb.LessAmt__IM_LessAmt + irb.Tax04Amt__IM_Tax04Amt;

                    }

                }
                // Tax05 closes the first tax group; after it the handler returns to charge slots
                // 06 to 10.
                irb.Tax05Desc__IM_Tax05Desc = dt.Rows[i]["IM_Tax05Desc"].ToString();
                irb.Tax05Perc__IM_Tax05Perc = dt.Rows[i]["IM_Tax05Perc"].ToString();
                irb.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax05Amt"].ToString());
                if (irb.Tax05Amt__IM_Tax05Amt != 0)
                {
                    charg_plus_less = irb.Tax05Perc__IM_Tax05Perc.Substring(0, 1);
                    if (charg_plus_less == "+" && irb.Tax05Amt__IM_Tax05Amt != 0)
                    {
                        irb.AddAmt__IM_AddAmt = irb.AddAmt__IM_AddAmt + irb.Tax05Amt__IM_Tax05Amt;
                    }
                    else
                    {
                        irb.LessAmt__IM_LessAmt = irb.LessAmt__IM_LessAmt + irb.Tax05Amt__IM_Tax05Amt;

                    }

                }
                // The second group of charge slots, 06 to 10, starts here with the same per-slot
                // steps.
                irb.Charges06Desc__IM_Charges06Desc = dt.Rows[i]["IM_Charges06Desc"].ToString();
                irb.Charges06Perc__IM_Charges06Perc = dt.Rows[i]["IM_Charges06Perc"].ToString();
                irb.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges06Amt"].ToString());
                if (irb.Charges06Amt__IM_Charges06Amt != 0)
                {
                    charg_plus_less = irb.Charges06Perc__IM_Charges06Perc.Substring(0, 1);
                    if (charg_plus_less == "+" && irb.Charges06Amt__IM_Charges06Amt != 0)
                    {
                        irb.AddAmt__IM_AddAmt = irb.AddAmt__IM_AddAmt + irb.Charges06Amt__IM_Charges06Amt;
                    }
                    else
                    {
                        irb.LessAmt__IM_LessAmt = irb.LessAmt__IM_LessAmt + irb.Charges06Amt__IM_Charges06Amt;

                    }

                }
                // Charges07 is read and sorted the same way as the other charge slots.
                irb.Charges07Desc__IM_Charges07Desc = dt.Rows[i]["IM_Charges07Desc"].ToString();
                irb.Charges07Perc__IM_Charges07Perc = dt.Rows[i]["IM_Charges07Perc"].ToString();
                irb.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges07Amt"].ToString());
                if (irb.Charges07Amt__IM_Charges07Amt != 0)
                {
                    charg_plus_less = irb.Charges07Perc__IM_Charges07Perc.Substring(0, 1);
                    if (charg_plus_less == "+" && irb.Charges07Amt__IM_Charges07Amt != 0)
                    {
                        irb.AddAmt__IM_AddAmt = irb.AddAmt__IM_AddAmt + irb.Charges07Amt__IM_Charges07Amt;
                    }
                    else
                    {
                        irb.LessAmt__IM_LessAmt = irb.LessAmt__IM_LessAmt + irb.Charges07Amt__IM_Charges07Amt;

                    }

                }
                // Charges08 is read and sorted the same way as the other charge slots.
                irb.Charges08Desc__IM_Charges08Desc = dt.Rows[i]["IM_Charges08Desc"].ToString();
                irb.Charges08Perc__IM_Charges08Perc = dt.Rows[i]["IM_Charges08Perc"].ToString();
                irb.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges08Amt"].ToString());
                if (irb.Charges08Amt__IM_Charges08Amt != 0)
                {
                    charg_plus_less = irb.Charges08Perc__IM_Charges08Perc.Substring(0, 1);
                    if (charg_plus_less == "+" && irb.Charges08Amt__IM_Charges08Amt != 0)
                    {
                        irb.AddAmt__IM_AddAmt = irb.AddAmt__IM_AddAmt + irb.Charges08Amt__IM_Charges08Amt;
                    }
                    else
                    {
                        irb.LessAmt__IM_LessAmt = irb.LessAmt__IM_LessAmt + irb.Charges08Amt__IM_Charges08Amt;

                    }

                }
                // Charges09 is read and sorted the same way as the other charge slots.
                irb.Charges09Desc__IM_Charges09Desc = dt.Rows[i]["IM_Charges09Desc"].ToString();
                irb.Charges09Perc__IM_Charges09Perc = dt.Rows[i]["IM_Charges09Perc"].ToString();
                irb.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges09Amt"].ToString());
                if (irb.Charges09Amt__IM_Charges09Amt != 0)
                {
                    charg_plus_less = irb.Charges09Perc__IM_Charges09Perc.Substring(0, 1);
                    if (charg_plus_less == "+" && irb.Charges09Amt__IM_Charges09Amt != 0)
                    {
                        irb.AddAmt__IM_AddAmt = irb.AddAmt__IM_AddAmt + irb.Charges09Amt__IM_Charges09Amt;
                    }
                    else
                    {
                        irb.LessAmt__IM_LessAmt = irb.LessAmt__IM_LessAmt + irb.Charges09Amt__IM_Charges09Amt;

                    }

                }
                // Charges10 ends the second charge group before taxes 06 to 10.
                irb.Charges10Desc__IM_Charges10Desc = dt.Rows[i]["IM_Charges10Desc"].ToString();
                irb.Charges10Perc__IM_Charges10Perc = dt.Rows[i]["IM_Charges10Perc"].ToString();
                irb.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges10Amt"].ToString());
                if (irb.Charges10Amt__IM_Charges10Amt != 0)
                {
                    charg_plus_less = irb.Charges10Perc__IM_Charges10Perc.Substring(0, 1);
                    if (charg_plus_less == "+" && irb.Charges10Amt__IM_Charges10Amt != 0)
                    {
                        irb.AddAmt__IM_AddAmt = irb.AddAmt__IM_AddAmt + irb.Charges10Amt__IM_Charges10Amt;
                    }
                    else
                    {
                        irb.LessAmt__IM_LessAmt = irb.LessAmt__IM_LessAmt + irb.Charges10Amt__IM_Charges10Amt;

                    }

                }
                // Tax slots 06 to 10 store their Desc in properties that begin with a lowercase
                // "tax", the names as they stand on BaseInvoice; the sign logic is unchanged.
                irb.tax06Desc__IM_Tax06Desc = dt.Rows[i]["IM_Tax06Desc"].ToString();
                irb.Tax06Perc__IM_Tax06Perc = dt.Rows[i]["IM_Tax06Perc"].ToString();
                irb.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax06Amt"].ToString());
                if (irb.Tax06Amt__IM_Tax06Amt != 0)
                {
                    charg_plus_less = irb.Tax06Perc__IM_Tax06Perc.Substring(0, 1);
                    if (charg_plus_less == "+" && irb.Tax06Amt__IM_Tax06Amt != 0)
                    {
                        irb.AddAmt__IM_AddAmt = irb.AddAmt__IM_AddAmt + irb.Tax06Amt__IM_Tax06Amt;
                    }
                    else
                    {
                        irb.LessAmt__IM_LessAmt = irb.LessAmt__IM_LessAmt + irb.Tax06Amt__IM_Tax06Amt;

                    }

                }
                // Tax07 is summed with the same sign test.
                irb.tax07Desc__IM_Tax07Desc = dt.Rows[i]["IM_Tax07Desc"].ToString();
                irb.Tax07Perc__IM_Tax07Perc = dt.Rows[i]["IM_Tax07Perc"].ToString();
                irb.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax07Amt"].ToString());
                if (irb.Tax07Amt__IM_Tax07Amt != 0)
                {
                    charg_plus_less = irb.Tax07Perc__IM_Tax07Perc.Substring(0, 1);
                    if (charg_plus_less == "+" && irb.Tax07Amt__IM_Tax07Amt != 0)
                    {
                        irb.AddAmt__IM_AddAmt = irb.AddAmt__IM_AddAmt + irb.Tax07Amt__IM_Tax07Amt;
                    }
                    else
                    {
                        irb.LessAmt__IM_LessAmt = irb.LessAmt__IM_LessAmt + irb.Tax07Amt__IM_Tax07Amt;

                    }

                }
                // Tax08 is summed with the same sign test.
                irb.tax08Desc__IM_Tax08Desc = dt.Rows[i]["IM_Tax08Desc"].ToString();
                irb.Tax08Perc__IM_Tax08Perc = dt.Rows[i]["IM_Tax08Perc"].ToString();
                irb.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax08Amt"].ToString());
                if (irb.Tax08Amt__IM_Tax08Amt != 0)
                {
                    charg_plus_less = irb.Tax08Perc__IM_Tax08Perc.Substring(0, 1);
                    if (charg_plus_less == "+" && irb.Tax08Amt__IM_Tax08Amt != 0)
                    {
                        irb.AddAmt__IM_AddAmt = irb.AddAmt__IM_AddAmt + irb.Tax08Amt__IM_Tax08Amt;
                    }
                    else
                    {
                        irb.LessAmt__IM_LessAmt = irb.LessAmt__IM_LessAmt + irb.Tax08Amt__IM_Tax08Amt;

                    }

                }
                // Tax09 is summed with the same sign test.
                irb.tax09Desc__IM_Tax09Desc = dt.Rows[i]["IM_Tax09Desc"].ToString();
                irb.Tax09Perc__IM_Tax09Perc = dt.Rows[i]["IM_Tax09Perc"].ToString();
                irb.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax09Amt"].ToString());
                if (irb.Tax09Amt__IM_Tax09Amt != 0)
                {
                    charg_plus_less = irb.Tax09Perc__IM_Tax09Perc.Substring(0, 1);
                    if (charg_plus_less == "+" && irb.Tax09Amt__IM_Tax09Amt != 0)
                    {
                        irb.AddAmt__IM_AddAmt = irb.AddAmt__IM_AddAmt + irb.Tax09Amt__IM_Tax09Amt;
                    }
                    else
                    {
                        irb.LessAmt__IM_LessAmt = irb.LessAmt__IM_LessAmt + irb.Tax09Amt__IM_Tax09Amt;

                    }

                }
                // Tax10 is the last tax slot read for the row.
                irb.tax10Desc__IM_Tax10Desc = dt.Rows[i]["IM_Tax10Desc"].ToString();
                irb.Tax10Perc__IM_Tax10Perc = dt.Rows[i]["IM_Tax10Perc"].ToString();
                irb.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax10Amt"].ToString());
                if (irb.Tax10Amt__IM_Tax10Amt != 0)
                {
                    charg_plus_less = irb.Tax10Perc__IM_Tax10Perc.Substring(0, 1);
                    if (charg_plus_less == "+" && irb.Tax10Amt__IM_Tax10Amt != 0)
                    {
                        irb.AddAmt__IM_AddAmt = irb.AddAmt__IM_AddAmt + irb.Tax10Amt__IM_Tax10Amt;
                    }
                    else
                    {
                        irb.LessAmt__IM_LessAmt = irb.LessAmt__IM_LessAmt + irb.Tax10Amt__IM_Tax10Amt;

                    }

                }
                // The third group of charge slots, 11 to 15, uses the same per-slot steps as the
                // first two.
                irb.Charges11Desc__IM_Charges11Desc = dt.Rows[i]["IM_Charges11Desc"].ToString();
                irb.Charges11Perc__IM_Charges11Perc = dt.Rows[i]["IM_Charges11Perc"].ToString();
                irb.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges11Amt"].ToString());
                if (irb.Charges11Amt__IM_Charges11Amt != 0)
                {
                    charg_plus_less = irb.Charges11Perc__IM_Charges11Perc.Substring(0, 1);
                    if (charg_plus_less == "+" && irb.Charges11Amt__IM_Charges11Amt != 0)
                    {
                        irb.AddAmt__IM_AddAmt = irb.AddAmt__IM_AddAmt + irb.Charges11Amt__IM_Charges11Amt;
                    }
                    else
                    {
                        irb.LessAmt__IM_LessAmt = irb.LessAmt__IM_LessAmt + irb.Charges11Amt__IM_Charges11Amt;

                    }

                }
                // Charges12 is read and sorted the same way as the other charge slots.
                irb.Charges12Desc__IM_Charges12Desc = dt.Rows[i]["IM_Charges12Desc"].ToString();
                irb.Charges12Perc__IM_Charges12Perc = dt.Rows[i]["IM_Charges12Perc"].ToString();
                irb.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges12Amt"].ToString());
                if (irb.Charges12Amt__IM_Charges12Amt != 0)
                {
                    charg_plus_less = irb.Charges12Perc__IM_Charges12Perc.Substring(0, 1);
                    if (charg_plus_less == "+" && irb.Charges12Amt__IM_Charges12Amt != 0)
                    {
                        irb.AddAmt__IM_AddAmt = irb.AddAmt__IM_AddAmt + irb.Charges12Amt__IM_Charges12Amt;
                    }
                    else
                    {
                        irb.LessAmt__IM_LessAmt = irb.LessAmt__IM_LessAmt + irb.Charges12Amt__IM_Charges12Amt;

                    }

                }
                // Charges13 is read and sorted the same way as the other charge slots.
                irb.Charges13Desc__IM_Charges13Desc = dt.Rows[i]["IM_Charges13Desc"].ToString();
                irb.Charges13Perc__IM_Charges13Perc = dt.Rows[i]["IM_Charges13Perc"].ToString();
                irb.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges13Amt"].ToString());
                if (irb.Charges13Amt__IM_Charges13Amt != 0)
                {
                    charg_plus_less = irb.Charges13Perc__IM_Charges13Perc.Substring(0, 1);
                    if (charg_plus_less == "+" && irb.Charges13Amt__IM_Charges13Amt != 0)
                    {
                        irb.AddAmt__IM_AddAmt = irb.AddAmt__IM_AddAmt + irb.Charges13Amt__IM_Charges13Amt;
                    }
                    else
                    {
                        irb.LessAmt__IM_LessAmt = irb.LessAmt__IM_LessAmt + irb.Charges13Amt__IM_Charges13Amt;

                    }

                }
                // Charges14 is read and sorted the same way as the other charge slots.
                irb.Charges14Desc__IM_Charges14Desc = dt.Rows[i]["IM_Charges14Desc"].ToString();
                irb.Charges14Perc__IM_Charges14Perc = dt.Rows[i]["IM_Charges14Perc"].ToString();
                irb.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges14Amt"].ToString());
                if (irb.Charges14Amt__IM_Charges14Amt != 0)
                {
                    charg_plus_less = irb.Charges14Perc__IM_Charges14Perc.Substring(0, 1);
                    if (charg_plus_less == "+" && irb.Charges14Amt__IM_Charges14Amt != 0)
                    {
                        irb.AddAmt__IM_AddAmt = irb.AddAmt__IM_AddAmt + irb.Charges14Amt__IM_Charges14Amt;
                    }
                    else
                    {
                        irb.LessAmt__IM_LessAmt = irb.LessAmt__IM_LessAmt + irb.Charges14Amt__IM_Charges14Amt;

                    }

                }
                // Charges15 is the last slot; after it only the round-off remains before the
                // totals are rounded.
                irb.Charges15Desc__IM_Charges15Desc = dt.Rows[i]["IM_Charges15Desc"].ToString();
                irb.Charges15Perc__IM_Charges15Perc = dt.Rows[i]["IM_Charges15Perc"].ToString();
                irb.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges15Amt"].ToString());
                if (irb.Charges15Amt__IM_Charges15Amt != 0)
                {
                    charg_plus_less = irb.Charges15Perc__IM_Charges15Perc.Substring(0, 1);
                    if (charg_plus_less == "+" && irb.Charges15Amt__IM_Charges15Amt != 0)
                    {
                        irb.AddAmt__IM_AddAmt = irb.AddAmt__IM_AddAmt + irb.Charges15Amt__IM_Charges15Amt;
                    }
                    else
                    {
                        irb.LessAmt__IM_LessAmt = irb.LessAmt__IM_LessAmt + irb.Charges15Amt__IM_Charges15Amt;

                    }

                }
                // The round-off is signed by its numeric value rather than by a Perc text, unlike
                // the charge and tax slots.
                irb.RoundOff__IM_RndOff = Convert.ToDouble(dt.Rows[i]["IM_RndOff"].ToString());
                // A negative round-off becomes a deduction of its size, and zero or a positive
                // value goes to the add total, where zero changes nothing.
                if (irb.RoundOff__IM_RndOff < 0)
                {
                    // Subtracting the negative value raises LessAmt by its size, for example a
                    // round-off of -0.40 turns a LessAmt of 20 into 20.40.
                    irb.LessAmt__IM_LessAmt = irb.LessAmt__IM_LessAmt - irb.RoundOff__IM_RndOff;
                }
                else
                {
                    // For example, a round-off of 0.30 turns an AddAmt of 50 into 50.30.
                    irb.AddAmt__IM_AddAmt = irb.AddAmt__IM_AddAmt + irb.RoundOff__IM_RndOff;
                }
                irb.BillAmt__IM_BillAmt = Convert.ToDouble(dt.Rows[i]["IM_BillAmt"].ToString());
                // Rounding happens once, after every slot and the round-off have been summed, so
                // intermediate sums keep full double precision; Math.Round here uses banker's
                // rounding, so 0.125 becomes 0.12.
                irb.AddAmt__IM_AddAmt = Math.Round(irb.AddAmt__IM_AddAmt, 2);
                irb.LessAmt__IM_LessAmt = Math.Round(irb.LessAmt__IM_LessAmt, 2);
                // This computes the row total minus deductions plus additions from the freshly
                // rounded totals; it is not written to the database by the UPDATE below.
                double s = irb.TotalAmt01__IM_TotalAmt01 + irb.AddAmt__IM_AddAmt - irb.LessAmt__IM_LessAmt;
                // Only IM_AddAmt and IM_LessAmt are changed; the row's amounts, charges, taxes and
                // IM_BillAmt stay as they were read.
                qry = "  update invoice_master set IM_AddAmt = @AddAmt" +
                " , IM_LessAmt = @LessAmt where " +
                " IM_Id = @Id";
                MySqlCommand cmd7 = new MySqlCommand(qry, cn);
                // Parameters carry the values as doubles, so the rounded totals are not formatted
                // into the SQL text.
                cmd7.Parameters.AddWithValue("@AddAmt", irb.AddAmt__IM_AddAmt);
                cmd7.Parameters.AddWithValue("@LessAmt", irb.LessAmt__IM_LessAmt);
                cmd7.Parameters.AddWithValue("@Id", irb.Id__IM_Id);
                // Each row is committed on its own command with no transaction in this handler, so
                // an exception on a later row leaves every earlier row already updated.
                cmd7.ExecuteNonQuery();
                // The bar is set to the index of the row just finished, so its highest value
                // during the loop is Count minus one.
                progressBar1.Value = i;
            }
            // The message shows the number of rows selected; it is reached only if every row
            // parsed and updated without an exception.
            MessageBox.Show("Record Update Successfully..." + dt.Rows.Count.ToString());
            // Resetting to zero readies the bar for the next click of this button.
            progressBar1.Value = 0;
        }
    }
}
