using System;
using System.Windows.Forms;
using System.Reflection; 
using ABM6_Invoice;

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGRTLRNew : Form
    {
        private void SetChargesAndTotal()
        {
            try
            {

                // Round-off defaults to on. Only a non-empty value in column 0 of the round-off
                // row can turn it off.
                ObjInvoice.RndFlag = "T";
                if (dataGridView1[0, dataGridView1.Rows.Count - 2].Value != null && dataGridView1[0, dataGridView1.Rows.Count - 2].Value.ToString() != "")
                {
                    // Convert.ToBoolean accepts only "True" or "False" text, in any case. Anything
                    // else throws and skips every later field.
                    bool chk = Convert.ToBoolean(dataGridView1[0, dataGridView1.Rows.Count - 2].Value.ToString());
                    if (chk)
                    {
                       ObjInvoice.RndFlag = "T";
                    }
                    else
                    {
                        ObjInvoice.RndFlag = "F";
                    }
                }
                
                // The last 33 grid rows form a fixed footer read by offset from Rows.Count.
                // Count-33 holds the item totals. After it come five charges, a subtotal, five
                // taxes, a subtotal, five charges, a subtotal, five taxes, a subtotal, five
                // charges, a subtotal, round-off and bill amount. With 40 rows, the item totals
                // sit at index 7 and the bill amount at index 39. Adding or removing a footer row
                // shifts every offset.
                if (dataGridView1[28, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[28, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    // Item-total fields are assigned only when the cell holds text. An empty cell
                    // leaves the invoice's previous value in place.
                    ObjInvoice.Pcs = Convert.ToDouble(dataGridView1[28, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                if (dataGridView1[29, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[29, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    ObjInvoice.Mtrs = Convert.ToDouble(dataGridView1[29, dataGridView1.Rows.Count - 33].Value.ToString());
                }

                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    ObjInvoice.GTotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
                }

                if (dataGridView1[42, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[42, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    ObjInvoice.GDiscAmt = Convert.ToDouble(dataGridView1[42, dataGridView1.Rows.Count - 33].Value.ToString());
                }

                if (dataGridView1[45, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[45, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    ObjInvoice.GTaxable = Convert.ToDouble(dataGridView1[45, dataGridView1.Rows.Count - 33].Value.ToString());
                }

                if (dataGridView1[47, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[47, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    ObjInvoice.GCGST = Convert.ToDouble(dataGridView1[47, dataGridView1.Rows.Count - 33].Value.ToString());
                }

                if (dataGridView1[49, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[49, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    ObjInvoice.GSGST = Convert.ToDouble(dataGridView1[49, dataGridView1.Rows.Count - 33].Value.ToString());
                }

                if (dataGridView1[51, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[51, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    ObjInvoice.GIGST = Convert.ToDouble(dataGridView1[51, dataGridView1.Rows.Count - 33].Value.ToString());
                }

                if (dataGridView1[52, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[52, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    ObjInvoice.GST = Convert.ToDouble(dataGridView1[52, dataGridView1.Rows.Count - 33].Value.ToString());
                }

                if (dataGridView1[54, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[54, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    ObjInvoice.CessAmt = Convert.ToDouble(dataGridView1[54, dataGridView1.Rows.Count - 33].Value.ToString());
                }

                if (dataGridView1[55, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    ObjInvoice.GNetAmt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                if (dataGridView1[55, dataGridView1.Rows.Count - 33].Value == null)
                {
                    ObjInvoice.TotalAmt01 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt01 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                
                // Column 3 holds each footer row's description and column 55 its amount.
                // SetChargesPerc reads the rate details from the same row.
                ObjInvoice.Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                ObjInvoice.Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                // A null amount in this row throws into the catch, while the next four charges map
                // null to 0.
                ObjInvoice.Charges01Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 32].Value.ToString());


                ObjInvoice.Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                ObjInvoice.Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);
                if (dataGridView1[55, dataGridView1.Rows.Count - 31].Value == null)
                {
                    ObjInvoice.Charges02Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges02Amt =Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 31].Value.ToString());
                }
                
                ObjInvoice.Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
                ObjInvoice.Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);
                if (dataGridView1[55, dataGridView1.Rows.Count - 30].Value == null)
                {
                    ObjInvoice.Charges03Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges03Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 30].Value.ToString());
                }

                ObjInvoice.Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();
                ObjInvoice.Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);
                if (dataGridView1[55, dataGridView1.Rows.Count - 29].Value == null)
                {
                    ObjInvoice.Charges04Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges04Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 29].Value.ToString());
                }

                ObjInvoice.Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString();
                ObjInvoice.Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);
                if (dataGridView1[55, dataGridView1.Rows.Count - 28].Value == null)
                {
                    ObjInvoice.Charges05Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges05Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 28].Value.ToString());
                }
                // Each subtotal row follows its block of five and is read from the grid, not
                // recomputed here.
                ObjInvoice.TotalAmt02 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 27].Value.ToString());


                ObjInvoice.Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                ObjInvoice.Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);
                if (dataGridView1[55, dataGridView1.Rows.Count - 26].Value == null)
                {
                    ObjInvoice.Tax01Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax01Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 26].Value.ToString());
                }

                ObjInvoice.Tax02Desc = dataGridView1[3, dataGridView1.Rows.Count - 25].Value.ToString();
                ObjInvoice.Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);
                if (dataGridView1[55, dataGridView1.Rows.Count - 25].Value == null)
                {
                    ObjInvoice.Tax02Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax02Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 25].Value.ToString());
                }
                
                ObjInvoice.Tax03Des = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
                ObjInvoice.Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);
                if (dataGridView1[55, dataGridView1.Rows.Count - 24].Value == null)
                {
                    ObjInvoice.Tax03Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax03Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 24].Value.ToString());
                }

                ObjInvoice.Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                // From here on, amounts are converted without a null check, so a null cell throws
                // and stops the method.
                ObjInvoice.Tax04Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 23].Value.ToString());

                ObjInvoice.Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 22].Value.ToString());
                ObjInvoice.TotalAmt03 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 21].Value.ToString());


                ObjInvoice.Charges06Desc = dataGridView1[3, dataGridView1.Rows.Count - 20].Value.ToString();
                ObjInvoice.Charges06Perc = SetChargesPerc(dataGridView1.Rows.Count - 20);
                ObjInvoice.Charges06Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 20].Value.ToString());

                ObjInvoice.Charges07Desc = dataGridView1[3, dataGridView1.Rows.Count - 19].Value.ToString();
                ObjInvoice.Charges07Perc = SetChargesPerc(dataGridView1.Rows.Count - 19);
                ObjInvoice.Charges07Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 19].Value.ToString());

                ObjInvoice.Charges08Desc = dataGridView1[3, dataGridView1.Rows.Count - 18].Value.ToString();
                ObjInvoice.Charges08Perc = SetChargesPerc(dataGridView1.Rows.Count - 18);
                ObjInvoice.Charges08Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 18].Value.ToString());

                ObjInvoice.Charges09Desc = dataGridView1[3, dataGridView1.Rows.Count - 17].Value.ToString();
                ObjInvoice.Charges09Perc = SetChargesPerc(dataGridView1.Rows.Count - 17);
                ObjInvoice.Charges09Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 17].Value.ToString());

                ObjInvoice.Charges10Desc = dataGridView1[3, dataGridView1.Rows.Count - 16].Value.ToString();
                ObjInvoice.Charges10Perc = SetChargesPerc(dataGridView1.Rows.Count - 16);
                ObjInvoice.Charges10Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 16].Value.ToString());
                ObjInvoice.TotalAmt04 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 15].Value.ToString());


                ObjInvoice.tax06Desc = dataGridView1[3, dataGridView1.Rows.Count - 14].Value.ToString();
                ObjInvoice.Tax06Perc = SetChargesPerc(dataGridView1.Rows.Count - 14);
                ObjInvoice.Tax06Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 14].Value.ToString());

                ObjInvoice.tax07Desc = dataGridView1[3, dataGridView1.Rows.Count - 13].Value.ToString();
                ObjInvoice.Tax07Perc = SetChargesPerc(dataGridView1.Rows.Count - 13);
                ObjInvoice.Tax07Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 13].Value.ToString());

                ObjInvoice.tax08Desc = dataGridView1[3, dataGridView1.Rows.Count - 12].Value.ToString();
                ObjInvoice.Tax08Perc = SetChargesPerc(dataGridView1.Rows.Count - 12);
                ObjInvoice.Tax08Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 12].Value.ToString());

                ObjInvoice.tax09Desc = dataGridView1[3, dataGridView1.Rows.Count - 11].Value.ToString();
                ObjInvoice.Tax09Perc = SetChargesPerc(dataGridView1.Rows.Count - 11);
                ObjInvoice.Tax09Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 11].Value.ToString());

                ObjInvoice.tax10Desc = dataGridView1[3, dataGridView1.Rows.Count - 10].Value.ToString();
                ObjInvoice.Tax10Perc = SetChargesPerc(dataGridView1.Rows.Count - 10);
                ObjInvoice.Tax10Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 10].Value.ToString());
                ObjInvoice.TotalAmt05 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 9].Value.ToString());


                ObjInvoice.Charges11Desc = dataGridView1[3, dataGridView1.Rows.Count - 8].Value.ToString();
                ObjInvoice.Charges11Perc = SetChargesPerc(dataGridView1.Rows.Count - 8);
                ObjInvoice.Charges11Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 8].Value.ToString());

                ObjInvoice.Charges12Desc = dataGridView1[3, dataGridView1.Rows.Count - 7].Value.ToString();
                ObjInvoice.Charges12Perc = SetChargesPerc(dataGridView1.Rows.Count - 7);
                ObjInvoice.Charges12Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 7].Value.ToString());

                ObjInvoice.Charges13Desc = dataGridView1[3, dataGridView1.Rows.Count - 6].Value.ToString();
                ObjInvoice.Charges13Perc = SetChargesPerc(dataGridView1.Rows.Count - 6);
                ObjInvoice.Charges13Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 6].Value.ToString());

                ObjInvoice.Charges14Desc = dataGridView1[3, dataGridView1.Rows.Count - 5].Value.ToString();
                ObjInvoice.Charges14Perc = SetChargesPerc(dataGridView1.Rows.Count - 5);
                ObjInvoice.Charges14Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 5].Value.ToString());

                ObjInvoice.Charges15Desc = dataGridView1[3, dataGridView1.Rows.Count - 4].Value.ToString();
                ObjInvoice.Charges15Perc = SetChargesPerc(dataGridView1.Rows.Count - 4);
                ObjInvoice.Charges15Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 4].Value.ToString());


                ObjInvoice.TotalAmt06 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 3].Value.ToString());
                // RoundOff and BillAmt come from the last two rows. The round-off checkbox was
                // read from the same row at the top.
                ObjInvoice.RoundOff = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 2].Value.ToString());
                ObjInvoice.BillAmt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString());

                // The account ids come from global settings and are assigned last, so they are set
                // only if every grid read above succeeded. Charges11 and Tax07 to Tax10 post to
                // the TCS, cess, CGST, SGST and IGST accounts.
                ObjInvoice.Charges11AccId= Program.oGlobal.TCSAcc;
                ObjInvoice.Tax07AccId = Program.oGlobal.CESSAcc;
                ObjInvoice.Tax08AccId = Program.oGlobal.CGSTAcc;
                ObjInvoice.Tax09AccId = Program.oGlobal.SGSTAcc;
                ObjInvoice.Tax10AccId = Program.oGlobal.IGSTAcc;
                ObjInvoice.RndOffAccId = Program.oGlobal.RoundOffSales;


            }
            catch (Exception e)
            {
                // Any failed read ends the method here. Fields assigned so far keep their new
                // values, while later ones and the account ids keep their old ones. The message is
                // both shown and written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private string SetChargesPerc(int intRow)
        {
            try
            {
               
                // A null account id in column 31 throws, so every footer row passed in needs one.
                string strChargesAcId = dataGridView1[31, intRow].Value.ToString();
                double dblMrp;
                // A null MRP cell counts as 0; an empty string throws.
                if (dataGridView1[5, intRow].Value == null)
                {
                    dblMrp = 0;
                }
                else
                {
                    dblMrp= Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }

                string strPerc ;
                double dblChargesPerc;
                if (dataGridView1[34, intRow].Value == null)
                {
                    strPerc = "";
                    dblChargesPerc = 0;
                }
                else
                {
                    strPerc = dataGridView1[34, intRow].Value.ToString();
                }
                
                string strFlagCalc;
                string strChargesDisplayName=dataGridView1[2, intRow].Value.ToString();

                
                 // This blank flag never reaches the result, because every branch below replaces
                 // it.
                 strFlagCalc= " " ;

                dblChargesPerc = 0;

                string strPercSign;
                // The last character acts as the flag. "18%" gives rate 18 and flag "%". "12.5"
                // ends in a digit, so the whole text is parsed and the flag is "#". Only *, x, X,
                // % and = count as flags.
                if (strPerc.Length > 1)
                {
                    strPercSign = strPerc.Substring(strPerc.Length - 1, 1);

                    if (strPercSign == "*" | strPercSign == "x" | strPercSign == "X" | strPercSign == "%" | strPercSign == "=")
                    {
                        strFlagCalc = strPercSign;
                        dblChargesPerc = double.Parse(strPerc.Substring(0, strPerc.Length - 1));
                    }
                    else
                    {
                        strFlagCalc = "#";
                        dblChargesPerc = double.Parse(strPerc.ToString());
                    }
                }
                else if (strPerc.Length == 1)
                {
                    // A single character must be a digit. A lone "%" or "x" makes double.Parse
                    // throw, and the method returns null.
                    dblChargesPerc = double.Parse(strPerc);
                    strFlagCalc = "#";
                }
                else
                {
                    // An empty or null rate cell yields rate 0 and flag "#".
                    dblChargesPerc = 0;
                    strFlagCalc = "#";
                }

                // The fields are, in order: account id, MRP, rate, display name and calc flag,
                // joined by commas. A comma in the account id or name, or a decimal comma from the
                // current culture, adds fields for whoever splits this string. For example,
                // account "12", MRP 0, rate cell "18%" and name "Freight" give
                // "12,0,18,Freight,%".
                string strChargesPerc = strChargesAcId + "," + dblMrp + "," + dblChargesPerc + "," + strChargesDisplayName + "," + strFlagCalc;

                return strChargesPerc;
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // The caller assigns this null straight into the matching Perc field.
                return null;
            }
        }
    }
}
