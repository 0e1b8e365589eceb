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
				ObjInvoice.RndFlag__IM_RndFlag = "T";
				if (dataGridView1[0, this.dataGridView1.Rows.Count - 2].Value != null && dataGridView1[0, this.dataGridView1.Rows.Count - 2].Value.ToString() != "")
				{
					if (Convert.ToBoolean(dataGridView1[0, this.dataGridView1.Rows.Count - 2].Value.ToString()))
					{
						ObjInvoice.RndFlag__IM_RndFlag = "T";
					}
					else
					{
						ObjInvoice.RndFlag__IM_RndFlag = "F";
					}
				}

				if (dataGridView1[28, this.dataGridView1.Rows.Count - 33].Value != null && dataGridView1[28, this.dataGridView1.Rows.Count - 33].Value.ToString() != "")
				{
					ObjInvoice.Pcs__IM_Pcs = Convert.ToDouble(dataGridView1[28, this.dataGridView1.Rows.Count - 33].Value.ToString());
				}

				if (dataGridView1[29, this.dataGridView1.Rows.Count - 33].Value != null && dataGridView1[29, this.dataGridView1.Rows.Count - 33].Value.ToString() != "")
				{
					ObjInvoice.Mtrs__IM_Mtrs = Convert.ToDouble(dataGridView1[29, this.dataGridView1.Rows.Count - 33].Value.ToString());
				}

				if (dataGridView1[35, this.dataGridView1.Rows.Count - 33].Value != null && dataGridView1[35, this.dataGridView1.Rows.Count - 33].Value.ToString() != "")
				{
					ObjInvoice.GTotalAmt01__IM_GTotalAmt01 = Convert.ToDouble(dataGridView1[35, this.dataGridView1.Rows.Count - 33].Value.ToString());
				}

				if (dataGridView1[42, this.dataGridView1.Rows.Count - 33].Value != null && dataGridView1[42, this.dataGridView1.Rows.Count - 33].Value.ToString() != "")
				{
					ObjInvoice.GDiscAmt__IM_GDiscAmt = Convert.ToDouble(dataGridView1[42, this.dataGridView1.Rows.Count - 33].Value.ToString());
				}

				if (dataGridView1[45, this.dataGridView1.Rows.Count - 33].Value != null && dataGridView1[45, this.dataGridView1.Rows.Count - 33].Value.ToString() != "")
				{
					ObjInvoice.GTaxable__IM_GTaxable = Convert.ToDouble(dataGridView1[45, this.dataGridView1.Rows.Count - 33].Value.ToString());
				}
				if (dataGridView1[47, this.dataGridView1.Rows.Count - 33].Value != null && dataGridView1[47, this.dataGridView1.Rows.Count - 33].Value.ToString() != "")
				{
					ObjInvoice.GCGST__IM_GCGST = Convert.ToDouble(dataGridView1[47, this.dataGridView1.Rows.Count - 33].Value.ToString());
				}
				if (dataGridView1[49, this.dataGridView1.Rows.Count - 33].Value != null && dataGridView1[49, this.dataGridView1.Rows.Count - 33].Value.ToString() != "")
				{
					ObjInvoice.GSGST__IM_GSGST = Convert.ToDouble(dataGridView1[49, this.dataGridView1.Rows.Count - 33].Value.ToString());
				}
				if (dataGridView1[51, this.dataGridView1.Rows.Count - 33].Value != null && dataGridView1[51, this.dataGridView1.Rows.Count - 33].Value.ToString() != "")
				{
					ObjInvoice.GIGST__IM_GIGST = Convert.ToDouble(dataGridView1[51, this.dataGridView1.Rows.Count - 33].Value.ToString());
				}
				if (dataGridView1[52, this.dataGridView1.Rows.Count - 33].Value != null && dataGridView1[52, this.dataGridView1.Rows.Count - 33].Value.ToString() != "")
				{
					ObjInvoice.GST__IM_GST = Convert.ToDouble(dataGridView1[52, this.dataGridView1.Rows.Count - 33].Value.ToString());
				}

				if (dataGridView1[55, this.dataGridView1.Rows.Count - 33].Value != null && dataGridView1[55, this.dataGridView1.Rows.Count - 33].Value.ToString() != "")
				{
					ObjInvoice.GNetAmt__IM_GNetAmt = Convert.ToDouble(dataGridView1[55, this.dataGridView1.Rows.Count - 33].Value.ToString());
				}

				if (dataGridView1[55, this.dataGridView1.Rows.Count - 33].Value == null || dataGridView1[55, this.dataGridView1.Rows.Count - 33].Value.ToString() == "")
				{
					ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
				}
				else
				{
					ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[55, this.dataGridView1.Rows.Count - 33].Value.ToString());
				}

				ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, this.dataGridView1.Rows.Count - 32].Value.ToString();
				ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 32);
				ObjInvoice.Charges01Amt__IM_Charges01Amt = dataGridView1[55, this.dataGridView1.Rows.Count - 32].Value == null ? 0 : Convert.ToDouble(dataGridView1[55, this.dataGridView1.Rows.Count - 32].Value.ToString());

				ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, this.dataGridView1.Rows.Count - 31].Value.ToString();
				ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 31);


				if (dataGridView1[55, this.dataGridView1.Rows.Count - 31].Value == null)
				{
					ObjInvoice.Charges02Amt__IM_Charges02Amt = 0;
				}
				else
				{
					ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[55, this.dataGridView1.Rows.Count - 31].Value.ToString());
				}

				ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, this.dataGridView1.Rows.Count - 30].Value.ToString();
				ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 30);
				if (dataGridView1[55, this.dataGridView1.Rows.Count - 30].Value == null)
				{
					ObjInvoice.Charges03Amt__IM_Charges03Amt = 0;
				}
				else
				{
					ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[55, this.dataGridView1.Rows.Count - 30].Value.ToString());
				}

				ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, this.dataGridView1.Rows.Count - 29].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 29);

				if (dataGridView1[55, this.dataGridView1.Rows.Count - 29].Value == null)
				{
					ObjInvoice.Charges04Amt__IM_Charges04Amt = 0;
				}
				else
				{
					ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[55, this.dataGridView1.Rows.Count - 29].Value.ToString());
				}

				ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, this.dataGridView1.Rows.Count - 28].Value.ToString();
				ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 28);
				if (dataGridView1[55, this.dataGridView1.Rows.Count - 28].Value == null)
				{
					ObjInvoice.Charges05Amt__IM_Charges05Amt = 0;
				}
				else
				{
					ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[55, this.dataGridView1.Rows.Count - 28].Value.ToString());
				}

				ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[55, this.dataGridView1.Rows.Count - 27].Value.ToString());

				ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, this.dataGridView1.Rows.Count - 26].Value.ToString();
				ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 26);
				if (dataGridView1[55, this.dataGridView1.Rows.Count - 26].Value == null)
				{
					ObjInvoice.Tax01Amt__IM_Tax01Amt = 0;
				}
				else
				{
					ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[55, this.dataGridView1.Rows.Count - 26].Value.ToString());
				}

				ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, this.dataGridView1.Rows.Count - 25].Value.ToString();
				ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 25);
				if (dataGridView1[55, this.dataGridView1.Rows.Count - 25].Value == null)
				{
					ObjInvoice.Tax02Amt__IM_Tax02Amt = 0;
				}
				else
				{
					ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[55, this.dataGridView1.Rows.Count - 25].Value.ToString());
				}

				ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, this.dataGridView1.Rows.Count - 24].Value.ToString();
				ObjInvoice.Tax03Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 24);
				if (dataGridView1[55, this.dataGridView1.Rows.Count - 24].Value == null)
				{
					ObjInvoice.Tax03Amt__IM_Tax03Amt = 0;
				}
				else
				{
					ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[55, this.dataGridView1.Rows.Count - 24].Value.ToString());
				}

				ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, this.dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 23);
				ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[55, this.dataGridView1.Rows.Count - 23].Value.ToString());

				ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, this.dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 22);
				ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[55, this.dataGridView1.Rows.Count - 22].Value.ToString());
				ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[55, this.dataGridView1.Rows.Count - 21].Value.ToString());

				ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[3, this.dataGridView1.Rows.Count - 20].Value.ToString();
                ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 20);
				ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dataGridView1[55, this.dataGridView1.Rows.Count - 20].Value.ToString());

				ObjInvoice.Charges07Desc__IM_Charges07Desc = dataGridView1[3, this.dataGridView1.Rows.Count - 19].Value.ToString();
                ObjInvoice.Charges07Perc__IM_Charges07Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 19);
				ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dataGridView1[55, this.dataGridView1.Rows.Count - 19].Value.ToString());

				ObjInvoice.Charges08Desc__IM_Charges08Desc = dataGridView1[3, this.dataGridView1.Rows.Count - 18].Value.ToString();
                ObjInvoice.Charges08Perc__IM_Charges08Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 18);
				ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dataGridView1[55, this.dataGridView1.Rows.Count - 18].Value.ToString());

				ObjInvoice.Charges09Desc__IM_Charges09Desc = dataGridView1[3, this.dataGridView1.Rows.Count - 17].Value.ToString();
                ObjInvoice.Charges09Perc__IM_Charges09Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 17);
				ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dataGridView1[55, this.dataGridView1.Rows.Count - 17].Value.ToString());

				ObjInvoice.Charges10Desc__IM_Charges10Desc = dataGridView1[3, this.dataGridView1.Rows.Count - 16].Value.ToString();
                ObjInvoice.Charges10Perc__IM_Charges10Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 16);
				ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dataGridView1[55, this.dataGridView1.Rows.Count - 16].Value.ToString());
				
				ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[55, this.dataGridView1.Rows.Count - 15].Value.ToString());

				ObjInvoice.tax06Desc__IM_Tax06Desc = dataGridView1[3, this.dataGridView1.Rows.Count - 14].Value.ToString();
                ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 14);
				ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dataGridView1[55, this.dataGridView1.Rows.Count - 14].Value.ToString());

				ObjInvoice.tax07Desc__IM_Tax07Desc = dataGridView1[3, this.dataGridView1.Rows.Count - 13].Value.ToString();
                ObjInvoice.Tax07Perc__IM_Tax07Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 13);
				ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dataGridView1[55, this.dataGridView1.Rows.Count - 13].Value.ToString());

				ObjInvoice.tax08Desc__IM_Tax08Desc = dataGridView1[3, this.dataGridView1.Rows.Count - 12].Value.ToString();
                ObjInvoice.Tax08Perc__IM_Tax08Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 12);
				ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dataGridView1[55, this.dataGridView1.Rows.Count - 12].Value.ToString());

				ObjInvoice.tax09Desc__IM_Tax09Desc = dataGridView1[3, this.dataGridView1.Rows.Count - 11].Value.ToString();
                ObjInvoice.Tax09Perc__IM_Tax09Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 11);
				ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dataGridView1[55, this.dataGridView1.Rows.Count - 11].Value.ToString());

				ObjInvoice.tax10Desc__IM_Tax10Desc = dataGridView1[3, this.dataGridView1.Rows.Count - 10].Value.ToString();
                ObjInvoice.Tax10Perc__IM_Tax10Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 10);
				ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dataGridView1[55, this.dataGridView1.Rows.Count - 10].Value.ToString());
				
				ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[55, this.dataGridView1.Rows.Count - 9].Value.ToString());

				ObjInvoice.Charges11Desc__IM_Charges11Desc = dataGridView1[3, this.dataGridView1.Rows.Count - 8].Value.ToString();
                ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 8);
				ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dataGridView1[55, this.dataGridView1.Rows.Count - 8].Value.ToString());

				ObjInvoice.Charges12Desc__IM_Charges12Desc = dataGridView1[3, this.dataGridView1.Rows.Count - 7].Value.ToString();
                ObjInvoice.Charges12Perc__IM_Charges12Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 7);
				ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dataGridView1[55, this.dataGridView1.Rows.Count - 7].Value.ToString());

				ObjInvoice.Charges13Desc__IM_Charges13Desc = dataGridView1[3, this.dataGridView1.Rows.Count - 6].Value.ToString();
                ObjInvoice.Charges13Perc__IM_Charges13Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 6);
				ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dataGridView1[55, this.dataGridView1.Rows.Count - 6].Value.ToString());

				ObjInvoice.Charges14Desc__IM_Charges14Desc = dataGridView1[3, this.dataGridView1.Rows.Count - 5].Value.ToString();
                ObjInvoice.Charges14Perc__IM_Charges14Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 5);
				ObjInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dataGridView1[55, this.dataGridView1.Rows.Count - 5].Value.ToString());

				ObjInvoice.Charges15Desc__IM_Charges15Desc = dataGridView1[3, this.dataGridView1.Rows.Count - 4].Value.ToString();
                ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 4);
				ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dataGridView1[55, this.dataGridView1.Rows.Count - 4].Value.ToString());
				
				ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[55, this.dataGridView1.Rows.Count - 3].Value.ToString());
				ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[55, this.dataGridView1.Rows.Count - 2].Value.ToString());
				ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[55, this.dataGridView1.Rows.Count - 1].Value.ToString());


				ObjInvoice.Charges11AccId__IM_Charges11AccId = Program.oGlobal.TCSAcc;
				ObjInvoice.Tax07AccId__IM_Tax07AccId = Program.oGlobal.CESSAcc;
				ObjInvoice.Tax08AccId__IM_Tax08AccId = Program.oGlobal.CGSTAcc;
				ObjInvoice.Tax09AccId__IM_Tax09AccId = Program.oGlobal.SGSTAcc;
				ObjInvoice.Tax10AccId__IM_Tax10AccId = Program.oGlobal.IGSTAcc;
				ObjInvoice.RndOffAccId__IM_RndOffAccId = Program.oGlobal.RoundOffSales;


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
