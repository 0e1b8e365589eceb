/*
 * Copies an invoice's subtotals, charges, taxes, round-off and bill amount from fixed rows at the
 * bottom of dataGridView1 into ObjInvoice, and packs each charge or tax row's inputs into one
 * comma-joined string through SetChargesPerc. The rest handles the form's events: closing with an
 * optional confirmation, looking up the formatted invoice number, recalculating the grid when the
 * current cell changes, and loading a double-clicked item row back into the entry controls. All of
 * it shares dataGridView1, and Fill_Controls_From_GridView also writes IntRow, GrpId and Flag for
 * editing. Each handler with a body catches every exception, shows the text built in LogMessage
 * and writes it to the exception log.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ClassLibrary1;
using Weldano;
using SyncModels;
using System.Reflection;
namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceWGTNew : Form
    {
        /// <summary>
        /// Reads the last 33 grid rows by offset from Rows.Count, taking the description from
        /// column 3 and the amount from column 35. With 50 rows, row 17 holds TotalAmt01, rows
        /// 18-22 Charges01-05, 23 TotalAmt02, 24-28 Tax01-05, 29 TotalAmt03, 30-34 Charges06-10, 35
        /// TotalAmt04, 36-40 Tax06-10, 41 TotalAmt05, 42-46 Charges11-15, 47 TotalAmt06, 48
        /// round-off and 49 the bill amount. With fewer than 33 rows the first index is negative,
        /// the read throws, and nothing is copied.
        /// </summary>
        private void SetChargesAndTotal()
        {
            try
            {
                // An empty amount cell counts as 0 here and for Charges01-05 and Tax01-03; the
                // rows after them have no such check.
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null)
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
                }

                // A null description cell throws at ToString, which ends the copy at this row.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // Each Perc field gets a string, not a number: "amount,net,percent,remarks,sign"
                // from SetChargesPerc, or null if that row could not be parsed.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                ObjInvoice.Charges01Amt__IM_Charges01Amt = dataGridView1[35, dataGridView1.Rows.Count - 32].Value == null ? 0 : Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 32].Value.ToString());

                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);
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

                // From this subtotal on, most amounts are converted directly, so an empty amount
                // cell throws and the remaining fields keep whatever ObjInvoice held before.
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


                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                // Tax04 and every row after it convert column 35 with no null check.
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());

                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());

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

                // The last three rows, read by offsets 3, 2 and 1, are the final subtotal, the
                // round-off and the bill amount, in that order.
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value.ToString());
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());

            }
            catch (Exception ex)
            {
                // A failure partway through leaves earlier fields holding new values and later
                // ones their old values; the message names the form and the method.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }            
        }
        /// <summary>
        /// Builds a five-part string for one charge or tax row from columns 31, 5, 34 and 2, after
        /// splitting the column 34 entry into a number and a trailing operator sign.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                // Column 31 is copied as it stands, so a null cell throws and the method returns
                // null.
                string AMt = dataGridView1[31, intRow].Value.ToString();
                double NetAmt;
                // A null column 5 is taken as a net amount of 0; otherwise the cell text must
                // parse as a double in the current culture.
                if (dataGridView1[5, intRow].Value == null)
                {
                    NetAmt = 0;
                }
                else
                {
                    NetAmt = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }
                string Sign;
                double Perc;
                // A null column 34 becomes an empty sign string, which takes the final else branch
                // below.
                if (dataGridView1[34, intRow].Value == null)
                {
                    Sign = "";
                    Perc = 0;
                }
                else
                {
                    Sign = dataGridView1[34, intRow].Value.ToString();
                }
               
                
                
                string Sign1;
                string Remarks = dataGridView1[2, intRow].Value.ToString();
                // Sign1 starts as a blank, but each branch below overwrites it, so the result
                // always ends in a sign or "#".
                Sign1 = " ";
                Perc = 0;
                // For entries of two or more characters, a trailing "*", "x", "X", "%" or "=" is
                // split off as the operator. For example, "5%" gives Perc 5 and Sign1 "%", and
                // "2.5x" gives 2.5 and "x".
                if (Sign.Length > 1)
                {
                    string Sign2 = Sign.Substring(Sign.Length - 1, 1);
                    
                    if (Sign2 == "*" | Sign2 == "x" | Sign2 == "X" | Sign2 == "%" | Sign2 == "=")
                    {
                        Sign1 = Sign2;
                        Perc = Double.Parse(Sign.Substring(0, Sign.Length - 1));
                    }
                    else
                    {
                        // With no known operator the whole entry must be a number: "12.5" gives
                        // Perc 12.5 and Sign1 "#". An entry such as "12a" fails Double.Parse, and
                        // the method returns null.
                        Sign1 = "#";
                        Perc = Double.Parse(Sign.ToString());
                    }
                }
                else if (Sign.Length == 1)
                {
                    {
                        // A single character must be a digit, since "%" or "x" alone fails
                        // Double.Parse and sends the method to the catch block.
                        Perc = Double.Parse(Sign);
                        Sign1 = "#";
                    }
                }
                else
                {
                    // An empty entry means no percentage: Perc 0 with the "#" sign.
                    Perc = 0;
                    Sign1 = "#";
                }
                string Result;
                // NetAmt and Perc are turned into text in the current culture. For example, amount
                // "P", net 1000, entry "5%" and remarks "Freight" give "P,1000,5,Freight,%".
                Result = AMt + "," + NetAmt + "," + Perc + "," + Remarks + "," + Sign1;
                return Result;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning null after the message is shown stores null in the caller's Perc
                // field, and SetChargesAndTotal carries on with the next field.
                return null;
            }
           
            
        }
          
        /// <summary>
        /// Asks for confirmation only when the company INI's Common/CloseWindowProbing setting is
        /// "T", which is also the default when the key is absent; any other value closes the form
        /// straight away.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    DialogResult result = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    // Answering No leaves the form open and unchanged.
                    if (result == DialogResult.No)
                    {
                        return;
                    }
                }

                if (SaveFlag == "Edit" || SaveFlag == "View")
                {
                    Close();
                }
                else
                {
                    Close();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Turns the typed invoice number into the displayed invoice number through ObjInvoiceDL
        /// and copies it into the bale number too.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int TempInvNo = 0;
                // An empty box is passed on as 0. Non-numeric text makes Convert.ToInt32 throw, so
                // both display boxes keep their previous text.
                if (txtInvNo.Text.Length > 0)
                {
                    TempInvNo = Convert.ToInt32(txtInvNo.Text);
                }
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(TempInvNo);
                // The bale number always mirrors the formatted invoice number after each edit of
                // txtInvNo.
                txtBaleNo.Text = txtInvoiceNo.Text.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Recalculates the grid only when blnGridChanged is set. It then shows the last row's
        /// column 28 in txtP and its column 35, the bill amount row read by SetChargesAndTotal, in
        /// txtTotal.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    // The grid is passed by ref with mode "F" so the recalculation updates the
                    // rows in place before the last row is read.
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int inRows = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, inRows - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, inRows - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Loads the current grid row into the item entry controls so the row can be edited. It
        /// acts only when column 10 is "I" and column 1 has no 'T'; other rows are left untouched
        /// and no state changes.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow DR = new DataGridViewRow();
                DR = dataGridView1.CurrentRow;

                // Column 10 is checked for null and empty first, so charge, tax and total rows
                // without a type are skipped without error.
                if (dataGridView1[10, DR.Index].Value != null && dataGridView1[10, DR.Index].Value.ToString() != "")
                {
                    if (!dataGridView1[1, DR.Index].Value.ToString().Contains('T'))
                    {
                        if (dataGridView1[10, DR.Index].Value.ToString() == "I")
                        {
                            // IntRow records which row is being edited, and Flag "E" marks edit
                            // mode, for whatever later writes the entry back.
                            IntRow = DR.Index;
                            // Column 2 must hold an integer group id and column 4 an integer item
                            // id; any other value throws and the controls after that point are not
                            // filled.
                            GrpId = int.Parse(dataGridView1[2, DR.Index].Value.ToString());
                            string temp = dataGridView1[3, DR.Index].Value.ToString();
                            cmbGroup.Text = temp.ToString();
                            // The group and item are pushed into alstItem's selection as well as
                            // cmbGroup so the item list shows the row's item.
                            alstItem.SelGroup = temp.ToString();
                            alstItem.SelGroupId = GrpId;
                            int Id = int.Parse(dataGridView1[4, DR.Index].Value.ToString());
                            string Text = dataGridView1[5, DR.Index].Value.ToString();
                            alstItem.SelText = Text.ToString();
                            alstItem.SelId = Id;
                            txtDesign.Text = dataGridView1[7, DR.Index].Value.ToString();
                            txtItemRemarks.Text = dataGridView1[21, DR.Index].Value.ToString();
                            txtItemRemarks2.Text = dataGridView1[22, DR.Index].Value.ToString();
                            txtPcs.Text = dataGridView1[28, DR.Index].Value.ToString();
                            // In item rows, a column 31 value of "P" selects PCS; any other
                            // non-null value selects MTRS.
                            if (dataGridView1[31, DR.Index].Value.ToString() == "P")
                            {
                                cmbPCSMtrs.Text = "PCS";
                            }
                            else
                            {
                                cmbPCSMtrs.Text = "MTRS";
                            }
                            txtRate.Text = dataGridView1[34, DR.Index].Value.ToString();
                            Flag = "E";
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Opens the double-clicked row for editing only while chkRawMaterial is unchecked; the Add
        /// button is relabelled "Edit" before the controls are filled.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                if (chkRawMaterial.Checked == false)
                {
                    btnAdd.Text = "Edit";
                    Fill_Controls_From_GridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Has no body, so loading alstTrasport runs nothing here.
        /// </summary>
        private void alstTrasport_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Has no body, so changes to the challan number trigger no action.
        /// </summary>
        private void txtChallanNo_TextChanged(object sender, EventArgs e)
        {

        }
    }
}
