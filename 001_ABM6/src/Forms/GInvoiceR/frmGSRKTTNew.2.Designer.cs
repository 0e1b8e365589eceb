using ABM_6.Forms.GInvoice;
using MySql.Data.MySqlClient;
using System;
using System.Windows.Forms;
using ABM_6.Reports;
using Microsoft.Office.Interop.Excel;
using Weldano;

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGSRKTTNew : Form
    {
		#region Functions Called On Save Invoice
		private void SetChargesAndTotal()
		{
			try
			{
				ObjInvoice.RndFlag = "T";
				if (dataGridView1[0, this.dataGridView1.Rows.Count - 2].Value != null && dataGridView1[0, this.dataGridView1.Rows.Count - 2].Value.ToString() != "")
				{
					if (Convert.ToBoolean(dataGridView1[0, this.dataGridView1.Rows.Count - 2].Value.ToString()))
					{
						ObjInvoice.RndFlag = "T";
					}
					else
					{
						ObjInvoice.RndFlag = "F";
					}
				}

				if (dataGridView1[28, this.dataGridView1.Rows.Count - 33].Value != null && dataGridView1[28, this.dataGridView1.Rows.Count - 33].Value.ToString() != "")
				{
					ObjInvoice.Pcs = Convert.ToDouble(dataGridView1[28, this.dataGridView1.Rows.Count - 33].Value.ToString());
				}

				if (dataGridView1[29, this.dataGridView1.Rows.Count - 33].Value != null && dataGridView1[29, this.dataGridView1.Rows.Count - 33].Value.ToString() != "")
				{
					ObjInvoice.Mtrs = Convert.ToDouble(dataGridView1[29, this.dataGridView1.Rows.Count - 33].Value.ToString());
				}

				if (dataGridView1[35, this.dataGridView1.Rows.Count - 33].Value != null && dataGridView1[35, this.dataGridView1.Rows.Count - 33].Value.ToString() != "")
				{
					ObjInvoice.GTotalAmt01 = Convert.ToDouble(dataGridView1[35, this.dataGridView1.Rows.Count - 33].Value.ToString());
				}

				if (dataGridView1[42, this.dataGridView1.Rows.Count - 33].Value != null && dataGridView1[42, this.dataGridView1.Rows.Count - 33].Value.ToString() != "")
				{
					ObjInvoice.GDiscAmt = Convert.ToDouble(dataGridView1[42, this.dataGridView1.Rows.Count - 33].Value.ToString());
				}

				if (dataGridView1[45, this.dataGridView1.Rows.Count - 33].Value != null && dataGridView1[45, this.dataGridView1.Rows.Count - 33].Value.ToString() != "")
				{
					ObjInvoice.GTaxable = Convert.ToDouble(dataGridView1[45, this.dataGridView1.Rows.Count - 33].Value.ToString());
				}
				if (dataGridView1[47, this.dataGridView1.Rows.Count - 33].Value != null && dataGridView1[47, this.dataGridView1.Rows.Count - 33].Value.ToString() != "")
				{
					ObjInvoice.GCGST = Convert.ToDouble(dataGridView1[47, this.dataGridView1.Rows.Count - 33].Value.ToString());
				}
				if (dataGridView1[49, this.dataGridView1.Rows.Count - 33].Value != null && dataGridView1[49, this.dataGridView1.Rows.Count - 33].Value.ToString() != "")
				{
					ObjInvoice.GSGST = Convert.ToDouble(dataGridView1[49, this.dataGridView1.Rows.Count - 33].Value.ToString());
				}
				if (dataGridView1[51, this.dataGridView1.Rows.Count - 33].Value != null && dataGridView1[51, this.dataGridView1.Rows.Count - 33].Value.ToString() != "")
				{
					ObjInvoice.GIGST = Convert.ToDouble(dataGridView1[51, this.dataGridView1.Rows.Count - 33].Value.ToString());
				}
				if (dataGridView1[52, this.dataGridView1.Rows.Count - 33].Value != null && dataGridView1[52, this.dataGridView1.Rows.Count - 33].Value.ToString() != "")
				{
					ObjInvoice.GST = Convert.ToDouble(dataGridView1[52, this.dataGridView1.Rows.Count - 33].Value.ToString());
				}

				if (dataGridView1[55, this.dataGridView1.Rows.Count - 33].Value != null && dataGridView1[55, this.dataGridView1.Rows.Count - 33].Value.ToString() != "")
				{
					ObjInvoice.GNetAmt = Convert.ToDouble(dataGridView1[55, this.dataGridView1.Rows.Count - 33].Value.ToString());
				}

				if (dataGridView1[55, this.dataGridView1.Rows.Count - 33].Value == null)
				{
					ObjInvoice.TotalAmt01 = 0;
				}
				else
				{
					ObjInvoice.TotalAmt01 = Convert.ToDouble(dataGridView1[55, this.dataGridView1.Rows.Count - 33].Value.ToString());
				}

				ObjInvoice.Charges01Desc = dataGridView1[3, this.dataGridView1.Rows.Count - 32].Value.ToString();
				ObjInvoice.Charges01Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 32);
				ObjInvoice.Charges01Amt = Convert.ToDouble(dataGridView1[55, this.dataGridView1.Rows.Count - 32].Value.ToString());

				ObjInvoice.Charges02Desc = dataGridView1[3, this.dataGridView1.Rows.Count - 31].Value.ToString();
				ObjInvoice.Charges02Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 31);


				if (dataGridView1[55, this.dataGridView1.Rows.Count - 31].Value == null)
				{
					ObjInvoice.Charges02Amt = 0;
				}
				else
				{
					ObjInvoice.Charges02Amt = Convert.ToDouble(dataGridView1[55, this.dataGridView1.Rows.Count - 31].Value.ToString());
				}

				ObjInvoice.Charges03Desc = dataGridView1[3, this.dataGridView1.Rows.Count - 30].Value.ToString();
				ObjInvoice.Charges03Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 30);
				if (dataGridView1[55, this.dataGridView1.Rows.Count - 30].Value == null)
				{
					ObjInvoice.Charges03Amt = 0;
				}
				else
				{
					ObjInvoice.Charges03Amt = Convert.ToDouble(dataGridView1[55, this.dataGridView1.Rows.Count - 30].Value.ToString());
				}

				ObjInvoice.Charges04Desc = dataGridView1[3, this.dataGridView1.Rows.Count - 29].Value.ToString();
                ObjInvoice.Charges04Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 29);

				if (dataGridView1[55, this.dataGridView1.Rows.Count - 29].Value == null)
				{
					ObjInvoice.Charges04Amt = 0;
				}
				else
				{
					ObjInvoice.Charges04Amt = Convert.ToDouble(dataGridView1[55, this.dataGridView1.Rows.Count - 29].Value.ToString());
				}

				ObjInvoice.Charges05Desc = dataGridView1[3, this.dataGridView1.Rows.Count - 28].Value.ToString();
				ObjInvoice.Charges05Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 28);
				if (dataGridView1[55, this.dataGridView1.Rows.Count - 28].Value == null)
				{
					ObjInvoice.Charges05Amt = 0;
				}
				else
				{
					ObjInvoice.Charges05Amt = Convert.ToDouble(dataGridView1[55, this.dataGridView1.Rows.Count - 28].Value.ToString());
				}

				ObjInvoice.TotalAmt02 = Convert.ToDouble(dataGridView1[55, this.dataGridView1.Rows.Count - 27].Value.ToString());

				ObjInvoice.Tax01Desc = dataGridView1[3, this.dataGridView1.Rows.Count - 26].Value.ToString();
				ObjInvoice.Tax01Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 26);
				if (dataGridView1[55, this.dataGridView1.Rows.Count - 26].Value == null)
				{
					ObjInvoice.Tax01Amt = 0;
				}
				else
				{
					ObjInvoice.Tax01Amt = Convert.ToDouble(dataGridView1[55, this.dataGridView1.Rows.Count - 26].Value.ToString());
				}

				ObjInvoice.Tax02Desc = dataGridView1[3, this.dataGridView1.Rows.Count - 25].Value.ToString();
				ObjInvoice.Tax02Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 25);
				if (dataGridView1[55, this.dataGridView1.Rows.Count - 25].Value == null)
				{
					ObjInvoice.Tax02Amt = 0;
				}
				else
				{
					ObjInvoice.Tax02Amt = Convert.ToDouble(dataGridView1[55, this.dataGridView1.Rows.Count - 25].Value.ToString());
				}

				ObjInvoice.Tax03Des = dataGridView1[3, this.dataGridView1.Rows.Count - 24].Value.ToString();
				ObjInvoice.Tax03Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 24);
				if (dataGridView1[55, this.dataGridView1.Rows.Count - 24].Value == null)
				{
					ObjInvoice.Tax03Amt = 0;
				}
				else
				{
					ObjInvoice.Tax03Amt = Convert.ToDouble(dataGridView1[55, this.dataGridView1.Rows.Count - 24].Value.ToString());
				}

				ObjInvoice.Tax04Desc = dataGridView1[3, this.dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 23);
				ObjInvoice.Tax04Amt = Convert.ToDouble(dataGridView1[55, this.dataGridView1.Rows.Count - 23].Value.ToString());

				ObjInvoice.Tax05Desc = dataGridView1[3, this.dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 22);
				ObjInvoice.Tax05Amt = Convert.ToDouble(dataGridView1[55, this.dataGridView1.Rows.Count - 22].Value.ToString());
				ObjInvoice.TotalAmt03 = Convert.ToDouble(dataGridView1[55, this.dataGridView1.Rows.Count - 21].Value.ToString());

				ObjInvoice.Charges06Desc = dataGridView1[3, this.dataGridView1.Rows.Count - 20].Value.ToString();
                ObjInvoice.Charges06Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 20);
				ObjInvoice.Charges06Amt = Convert.ToDouble(dataGridView1[55, this.dataGridView1.Rows.Count - 20].Value.ToString());

				ObjInvoice.Charges07Desc = dataGridView1[3, this.dataGridView1.Rows.Count - 19].Value.ToString();
                ObjInvoice.Charges07Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 19);
				ObjInvoice.Charges07Amt = Convert.ToDouble(dataGridView1[55, this.dataGridView1.Rows.Count - 19].Value.ToString());

				ObjInvoice.Charges08Desc = dataGridView1[3, this.dataGridView1.Rows.Count - 18].Value.ToString();
                ObjInvoice.Charges08Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 18);
				ObjInvoice.Charges08Amt = Convert.ToDouble(dataGridView1[55, this.dataGridView1.Rows.Count - 18].Value.ToString());

				ObjInvoice.Charges09Desc = dataGridView1[3, this.dataGridView1.Rows.Count - 17].Value.ToString();
                ObjInvoice.Charges09Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 17);
				ObjInvoice.Charges09Amt = Convert.ToDouble(dataGridView1[55, this.dataGridView1.Rows.Count - 17].Value.ToString());

				ObjInvoice.Charges10Desc = dataGridView1[3, this.dataGridView1.Rows.Count - 16].Value.ToString();
                ObjInvoice.Charges10Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 16);
				ObjInvoice.Charges10Amt = Convert.ToDouble(dataGridView1[55, this.dataGridView1.Rows.Count - 16].Value.ToString());
				
				ObjInvoice.TotalAmt04 = Convert.ToDouble(dataGridView1[55, this.dataGridView1.Rows.Count - 15].Value.ToString());

				ObjInvoice.tax06Desc = dataGridView1[3, this.dataGridView1.Rows.Count - 14].Value.ToString();
                ObjInvoice.Tax06Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 14);
				ObjInvoice.Tax06Amt = Convert.ToDouble(dataGridView1[55, this.dataGridView1.Rows.Count - 14].Value.ToString());

				ObjInvoice.tax07Desc = dataGridView1[3, this.dataGridView1.Rows.Count - 13].Value.ToString();
                ObjInvoice.Tax07Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 13);
				ObjInvoice.Tax07Amt = Convert.ToDouble(dataGridView1[55, this.dataGridView1.Rows.Count - 13].Value.ToString());

				ObjInvoice.tax08Desc = dataGridView1[3, this.dataGridView1.Rows.Count - 12].Value.ToString();
                ObjInvoice.Tax08Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 12);
				ObjInvoice.Tax08Amt = Convert.ToDouble(dataGridView1[55, this.dataGridView1.Rows.Count - 12].Value.ToString());

				ObjInvoice.tax09Desc = dataGridView1[3, this.dataGridView1.Rows.Count - 11].Value.ToString();
                ObjInvoice.Tax09Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 11);
				ObjInvoice.Tax09Amt = Convert.ToDouble(dataGridView1[55, this.dataGridView1.Rows.Count - 11].Value.ToString());

				ObjInvoice.tax10Desc = dataGridView1[3, this.dataGridView1.Rows.Count - 10].Value.ToString();
                ObjInvoice.Tax10Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 10);
				ObjInvoice.Tax10Amt = Convert.ToDouble(dataGridView1[55, this.dataGridView1.Rows.Count - 10].Value.ToString());
				
				ObjInvoice.TotalAmt05 = Convert.ToDouble(dataGridView1[55, this.dataGridView1.Rows.Count - 9].Value.ToString());

				ObjInvoice.Charges11Desc = dataGridView1[3, this.dataGridView1.Rows.Count - 8].Value.ToString();
                ObjInvoice.Charges11Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 8);
				ObjInvoice.Charges11Amt = Convert.ToDouble(dataGridView1[55, this.dataGridView1.Rows.Count - 8].Value.ToString());

				ObjInvoice.Charges12Desc = dataGridView1[3, this.dataGridView1.Rows.Count - 7].Value.ToString();
                ObjInvoice.Charges12Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 7);
				ObjInvoice.Charges12Amt = Convert.ToDouble(dataGridView1[55, this.dataGridView1.Rows.Count - 7].Value.ToString());

				ObjInvoice.Charges13Desc = dataGridView1[3, this.dataGridView1.Rows.Count - 6].Value.ToString();
                ObjInvoice.Charges13Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 6);
				ObjInvoice.Charges13Amt = Convert.ToDouble(dataGridView1[55, this.dataGridView1.Rows.Count - 6].Value.ToString());

				ObjInvoice.Charges14Desc = dataGridView1[3, this.dataGridView1.Rows.Count - 5].Value.ToString();
                ObjInvoice.Charges14Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 5);
				ObjInvoice.Charges14Amt = Convert.ToDouble(dataGridView1[55, this.dataGridView1.Rows.Count - 5].Value.ToString());

				ObjInvoice.Charges15Desc = dataGridView1[3, this.dataGridView1.Rows.Count - 4].Value.ToString();
                ObjInvoice.Charges15Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 4);
				ObjInvoice.Charges15Amt = Convert.ToDouble(dataGridView1[55, this.dataGridView1.Rows.Count - 4].Value.ToString());
				
				ObjInvoice.TotalAmt06 = Convert.ToDouble(dataGridView1[55, this.dataGridView1.Rows.Count - 3].Value.ToString());
				ObjInvoice.RoundOff = Convert.ToDouble(dataGridView1[55, this.dataGridView1.Rows.Count - 2].Value.ToString());
				ObjInvoice.BillAmt = Convert.ToDouble(dataGridView1[55, this.dataGridView1.Rows.Count - 1].Value.ToString());


				ObjInvoice.Charges11AccId = Program.oGlobal.TCSAcc;
				ObjInvoice.Tax07AccId = Program.oGlobal.CESSAcc;
				ObjInvoice.Tax08AccId = Program.oGlobal.CGSTAcc;
				ObjInvoice.Tax09AccId = Program.oGlobal.SGSTAcc;
				ObjInvoice.Tax10AccId = Program.oGlobal.IGSTAcc;
				ObjInvoice.RndOffAccId = Program.oGlobal.RoundOffSales;


			}
			catch (Exception ex)
			{
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


      
        private string SetChargesPerc(int intRow)
        {
            try
            {
                string strPercRs;
                double dblPercAmt = 0;

                strPercRs = dataGridView1[31, intRow].Value.ToString();
                if (dataGridView1[5, intRow].Value == null)
                {
                    dblPercAmt = 0;
                }
                else
                {
                    if (dataGridView1[5, intRow].Value != null && dataGridView1[5, intRow].Value.ToString() != "")
                    {
                        dblPercAmt = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                    }
                }

                double PercVal;
                string strPerVal;
                if (dataGridView1[34, intRow].Value == null)
                {
                    strPerVal = "";
                    PercVal = 0;
                }
                else
                {
                    strPerVal = dataGridView1[34, intRow].Value.ToString();
                }

                string str1, strOpr1;
                string strAcc = dataGridView1[2, intRow].Value.ToString();
                strOpr1 = " ";
                PercVal = 0;
                if (strPerVal.Length > 1)
                {
                    str1 = strPerVal.Substring(strPerVal.Length - 1, 1);
                    if (str1 == "*" | str1 == "x" | str1 == "X" | str1 == "%" | str1 == "=")
                    {
                        strOpr1 = str1;
                        PercVal = double.Parse(strPerVal.Substring(0, strPerVal.Length - 1));
                    }
                    else
                    {
                        strOpr1 = "#";
                        PercVal = double.Parse(strPerVal.ToString());
                    }
                }
                else if (strPerVal.Length == 1)
                {
                    PercVal = double.Parse(strPerVal);
                    strOpr1 = "#";
                }
                else
                {
                    PercVal = 0;
                    strOpr1 = "#";
                }

                string strChargePerc = strPercRs + "," + dblPercAmt + "," + PercVal + "," + strAcc + "," + strOpr1;

                return strChargePerc;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }        

        #endregion
    }
}
