/*
 * Copies the summary rows at the foot of the invoice grid into the invoice object, and handles the
 * form's load, its pop-up lists, item adding and entry checks. SetChargesAndTotal reads the last
 * 33 grid rows by their distance from the bottom. It takes the description from column 3 and the
 * amount from column 35. For each charge or tax row it calls SetChargesPerc, which packs several
 * other cells of that row into one comma-separated string. Every method catches its own
 * exceptions, shows the message and writes it to the exception log, so a failure stops only that
 * method.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;


using Excel = Microsoft.Office.Interop.Excel;
namespace ABM_6.Forms.InvoiceP
{
	public partial class frmJobworkPurchaseBELSAREXNew : Form
	{
		#region SetChargesAndTotal()
		/// <summary>
		/// The summary block has a fixed shape counted upward from the last row: a subtotal, five
		/// charges, a subtotal, five taxes, a subtotal, five charges, a subtotal, five taxes, a
		/// subtotal, five charges, a subtotal, then round-off and bill amount (33 rows). If rows
		/// are added to or removed from that block, every offset below shifts.
		/// </summary>
		private void SetChargesAndTotal()
		{
			try
			{

				// Row Count-33 is the first subtotal; an empty amount cell is stored as 0 rather
				// than converted.
				if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null)
				{
					ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0; ;
				}
				else
				{
					ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
				}

				ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
				// The Perc fields receive the packed string built by SetChargesPerc from the same
				// row, not a plain percentage.
				ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
				// Charges 01–05 and taxes 01–03 store 0 when the amount cell is null. The
				// remaining rows convert the cell directly, so a null there throws, and the catch
				// below ends the whole method.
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
				// Row Count-27 holds the second subtotal, between the first charge group and the
				// first tax group.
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
				// From Tax04 onward the amount cell is converted without a null check, so each of
				// these rows must already hold a value.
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

				// Row Count-9 is the fifth subtotal; Count-3 further down is the sixth, after
				// charges 11–15.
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

				// The last two rows are round-off (Count-2) and the final bill amount (Count-1).
				ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());
				ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());


			}
			catch (Exception ex)
			{
				// Any exception leaves the fields already assigned above in place and the later
				// ones unchanged. The message names the form and this method.
				LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}
		#endregion

		#region SetChargesPerc
		/// <summary>
		/// Builds "col31,col5,value,col2,type" for one grid row. Column 34 is split into a number
		/// and a one-character type marker. Example: column 34 "18%" with column 5 "1000" gives
		/// "X,1000,18,Name,%"; "250" gives value 250 with type "#".
		/// </summary>
		private string SetChargesPerc(int intRow)
		{
			try
			{

				// Column 31 is read without a null check; a null there throws and the method
				// returns "".
				string AmtType = dataGridView1[31, intRow].Value.ToString();
				double Amount;
				// A null or blank column 5 becomes 0, so the second field is never empty.
				if (dataGridView1[5, intRow].Value == null || dataGridView1[5, intRow].Value.ToString() == "")
				{
					Amount = 0;
				}
				else
				{
					Amount = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
				}
				double AmountValue;
				string AmountValueString;
				// A null column 34 is treated as an empty string, which falls through to the zero
				// case further down.
				if (dataGridView1[34, intRow].Value == null)
				{
					AmountValueString = "";
					AmountValue = 0;
				}
				else
				{
					AmountValueString = dataGridView1[34, intRow].Value.ToString();
				}

				string AmountType;
				string ChargeName = dataGridView1[2, intRow].Value.ToString();
				AmountType = " ";
				AmountValue = 0;
				string Sign;

				// With two or more characters, the last one decides the type. If it is *, x, X, %
				// or =, it becomes the marker and the rest is parsed, e.g. "2.5x" gives 2.5 and
				// "x". Any other ending is parsed whole with marker "#".
				if (AmountValueString.Length > 1)
				{

					Sign = AmountValueString.Substring(AmountValueString.Length - 1, 1);
					if (Sign == "*" | Sign == "x" | Sign == "X" | Sign == "%" | Sign == "=")
					{
						AmountType = Sign;
						AmountValue = double.Parse(AmountValueString.Substring(0, AmountValueString.Length - 1));
					}
					else
					{
						AmountType = "#";
						AmountValue = double.Parse(AmountValueString.ToString());
					}

				}
				else if (AmountValueString.Length == 1)
				{

					AmountValue = double.Parse(AmountValueString);
					AmountType = "#";


				}
				else
				{
					AmountValue = 0;
					AmountType = "#";
				}


				// Numbers are concatenated using the current culture's double formatting. A
				// culture that uses commas as decimal separators would add extra comma-separated
				// parts.
				string Charge = AmtType + "," + Amount + "," + AmountValue + "," + ChargeName + "," + AmountType;
				return Charge;
			}
			catch (Exception ex)
			{
				LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
				// Callers receive "" on any failure, and SetChargesAndTotal stores that value
				// without checking it.
				return "";
			}

		}
		#endregion
		#region frmJobworkPurchaseBELSAREXNew_Load
		/// <summary>
		/// Writes a start entry to the form log, applies the shared theme and the current user's
		/// rights to the form's controls, then logs the end.
		/// </summary>
		private void frmJobworkPurchaseBELSAREXNew_Load(object sender, EventArgs e)
		{
			try
			{
				Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
				Weldano.AmiTheme2016.ApplyTheme(this);
				Program.oGlobal.UserStatus(this, Program.LstUserRights);
				Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");

			}
			catch (Exception ex)
			{
				LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}




		#endregion
		#region alstCustomer_ShowList
		/// <summary>
		/// Places the customer list relative to the gbWork group box and chooses the account group
		/// by Suffix. "P1" selects WrpGrp1Acc, "P2" selects WrpGrp2Acc, and any other value,
		/// including an empty one, selects WrpGrp3Acc.
		/// </summary>
		private void alstCustomer_ShowList()
		{

			try
			{
				alstCustomer.X_Axis = gbWork.Location.X + 120;
				alstCustomer.Y_Axis = gbWork.Location.Y + 90;

				// The list reads accounts through Program.MyCmp2, which is set on each call,
				// before the list is shown.
				alstCustomer.objCmp = Program.MyCmp2;
				if (Suffix == "P1")
				{
					alstCustomer.GrpNo = Program.oGlobal.WrpGrp1Acc.ToString();
				}
				else if (Suffix == "P2")
				{
					alstCustomer.GrpNo = Program.oGlobal.WrpGrp2Acc.ToString();
				}
				else
				{
					alstCustomer.GrpNo = Program.oGlobal.WrpGrp3Acc.ToString();
				}


			}
			catch (Exception ex)
			{
				LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}
		#endregion
		#region alstCustomer_SelIndexChanged
		/// <summary>
		/// On a customer pick, loads that account and copies its first agent, transport, city and
		/// credit days into the form.
		/// </summary>
		private void alstCustomer_SelIndexChanged()
		{
			try
			{
				long intSelectedId;
				intSelectedId = alstCustomer.SelId;
				// A SelId of 0 or less means nothing is selected; the fields keep whatever they
				// held before.
				if (intSelectedId > 0)
				{

					ABM6_Account.Account oObjAccount = new ABM6_Account.Account();
					oObjAccount = Program.ObjAccountDL.ReadAccountNew(intSelectedId);
					// The agent id passes through int.Parse, so an id outside the int range throws
					// and none of the fields below are filled.
					alstAgent.SelId = int.Parse(oObjAccount.AccDetails.AgentId1__AD_AgentId1.ToString());
					alstAgent.SelText = oObjAccount.AccDetails.AgentName1;
					txtTransport.Text = oObjAccount.AccDetails.Transport__AD_Transport.ToString();
					txtCity.Text = oObjAccount.AccDetails.City__AD_City;
					txtpymtdays.Text = oObjAccount.AccDetails.creditDays__AD_CreditDays.ToString();
				}
			}
			catch (Exception ex)
			{
				LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}
		#endregion


		#region alstAgent_ShowList
		/// <summary>
		/// Opens the agent list 650 pixels right of and 8 pixels above gbWork, sized 300 by 350. It
		/// reloads the supplier-agent accounts from the data layer on every call.
		/// </summary>
		private void alstAgent_ShowList()
		{

			try
			{


				alstAgent.X_Axis = gbWork.Location.X + 550 + 100;
				alstAgent.Y_Axis = gbWork.Location.Y - 8;
				alstAgent.W_Width = 300;
				alstAgent.H_Height = 350;
				alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpSupplierAgent.ToString());
			}


			catch (Exception ex)
			{
				LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}
		#endregion
		#region alstDesign_ShowList
		/// <summary>
		/// Fills the design list from keyword set 1. Each keyword becomes a display item holding
		/// its text and its id, in the order the data layer returns them.
		/// </summary>
		private void alstDesign_ShowList()
		{

			try
			{

				List<ABM6_Item.Keyword> Lstkeyword = new List<ABM6_Item.Keyword>();
				Lstkeyword = Program.ObjKeywordDL.FillList(1);
				List<Weldano.AmisysItem> LstkeywordnoItems = new List<Weldano.AmisysItem>();
				for (int i = 0; i < Lstkeyword.Count; i++)
				{
					LstkeywordnoItems.Add(new Weldano.AmisysItem(Lstkeyword[i].KeyValue__Z_KeyValue, Lstkeyword[i].Id__Z_Id));
				}

				alstDesign.Items = LstkeywordnoItems;

			}
			catch (Exception ex)
			{
				LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}
		#endregion




		#region btnAdd_Click
		/// <summary>
		/// Only the "New" and "Edit" values of SaveFlag do anything; for any other value the click
		/// is ignored. Both branches require a chosen item before adding.
		/// </summary>
		private void btnAdd_Click(object sender, EventArgs e)
		{
			try
			{
				if (SaveFlag == "New")
				{
					if (alstItem.SelText == "")
					{
						MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						alstItem.Focus();
						return;
					}
					// 0 is passed in New mode; the grid text boxes are cleared only after AddItem
					// returns without throwing.
					AddItem(0);
					Clear_GridTextBoxes();

				}
				else if (SaveFlag == "Edit")
				{
					if (alstItem.SelText == "")
					{
						MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);

						alstItem.Focus();
						return;
					}
					// Edit mode reads the record id from txtid into the form-level ItemId, which
					// Validate_Entry later passes to both duplicate checks. A blank or non-numeric
					// txtid throws here, and nothing is added.
					ItemId = Convert.ToInt64(txtid.Text);
					string Item = alstItem.SelText;
					long id = alstItem.SelId;


					AddItem(ItemId);
					Clear_GridTextBoxes();

				}


			}
			catch (Exception ex)
			{
				LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

			}
		}
		#endregion

		#region Validate_Entry
		/// <summary>
		/// Runs all three checks, even after one fails. Each failure shows its own warning and
		/// clears the flag, so focus ends on the last failing box. The method returns true only
		/// when none failed.
		/// </summary>
		bool Validate_Entry()
		{
			try
			{
				long ID;
				ID = alstCustomer.SelId;

				string AccSupp = txtPurchaseInvNo.Text.ToString();
				bool flag = true;
				if (txtPurchaseInvNo.Text.ToString() == "")
				{
					MessageBox.Show("Please Enter Purchase InvoiceNum", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					txtPurchaseInvNo.Focus();
					flag = false;
				}

				// The supplier-invoice check is keyed on the selected customer id, the purchase
				// invoice number, the prefix and ItemId. It still runs when the invoice number is
				// blank.
				bool exist1 = ObjPurchaseDL.IsDuplicate_Record(ID, AccSupp.ToString(), txtPrefix.Text.ToString(), ItemId);
				if (exist1 == true)
				{
					MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					txtPurchaseInvNo.Focus();
					flag = false;
				}
				int InvoiceNo;
				// A blank or non-numeric invoice number throws here. The catch then returns false,
				// and the second duplicate check is skipped.
				InvoiceNo = int.Parse(txtInvNo.Text.ToString());
				// The second check uses prefix, suffix, invoice number and ItemId, so it is
				// separate from the supplier-number check above.
				bool exist2 = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), InvoiceNo, ItemId);
				if (exist2 == true)
				{
					MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					txtInvNo.Focus();
					flag = false;

				}
				return flag;
			}
			catch (Exception ex)
			{
				LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
				return false;
			}

		}
		#endregion

	}
}
