/*
 * Copies the charge, tax and total rows at the bottom of dataGridView1 into ObjInvoice, and
 * handles the form's account pick lists, the add-item button and the entry checks.
 * SetChargesAndTotal reads the last 33 grid rows by fixed offsets from the row count. For every
 * charge and tax row it calls SetChargesPerc, which packs that row's rate, amount and formula
 * cells into one comma string. Picking a customer fills the agent, transport, city and credit
 * days, and can put the account discount into the formula cell of the row read as charge 6. Every
 * method writes errors to Program.oGlobal.objLog; all but SetChargesAndTotal also show them in a
 * message box and carry on, while SetChargesAndTotal rethrows.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Weldano;

namespace ABM_6.Forms.Invoice
{
	public partial class frmInvoiceWELNEFENNew : Form
	{
		/// <summary>
		/// Reads the grid bottom-up by fixed offsets from Count, the row count: Count-33 is total
		/// 1, Count-32 to Count-28 are charges 1–5, Count-27 is total 2, Count-26 to Count-22 are
		/// taxes 1–5, Count-21 is total 3, Count-20 to Count-16 are charges 6–10, Count-15 is total
		/// 4, Count-14 to Count-10 are taxes 6–10, Count-9 is total 5, Count-8 to Count-4 are
		/// charges 11–15, Count-3 is total 6, Count-2 is the round-off and Count-1 is the bill
		/// amount. With 40 rows, total 1 is row 7 and the bill amount is row 39. The grid must hold
		/// at least 33 rows, and adding or removing a summary row shifts every offset.
		/// </summary>
		private void SetChargesAndTotal()
		{
			try
			{
				// Column 35 holds each summary row's amount and column 3 its description; a null
				// total-1 cell is stored as 0.0.
				if (this.dataGridView1[35, this.dataGridView1.Rows.Count - 33].Value == null)
				{
					this.ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0.0;
				}
				else
				{
					this.ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 33].Value.ToString());
				}
				// Description cells are read with ToString and no null check, so an empty one
				// throws and ends the method through the catch block.
				this.ObjInvoice.Charges01Desc__IM_Charges01Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 32].Value.ToString();
				this.ObjInvoice.Charges01Perc__IM_Charges01Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 32);
				this.ObjInvoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 32].Value.ToString());
				this.ObjInvoice.Charges02Desc__IM_Charges02Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 31].Value.ToString();
				this.ObjInvoice.Charges02Perc__IM_Charges02Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 31);
				if (this.dataGridView1[35, this.dataGridView1.Rows.Count - 31].Value == null)
				{
					this.ObjInvoice.Charges02Amt__IM_Charges02Amt = 0.0;
				}
				else
				{
					this.ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 31].Value.ToString());
				}
				this.ObjInvoice.Charges03Desc__IM_Charges03Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 30].Value.ToString();
				this.ObjInvoice.Charges03Perc__IM_Charges03Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 30);
				if (this.dataGridView1[35, this.dataGridView1.Rows.Count - 30].Value == null)
				{
					this.ObjInvoice.Charges03Amt__IM_Charges03Amt = 0.0;
				}
				else
				{
					this.ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 30].Value.ToString());
				}
				this.ObjInvoice.Charges04Desc__IM_Charges04Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 29].Value.ToString();
				this.ObjInvoice.Charges04Perc__IM_Charges04Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 29);
				if (this.dataGridView1[35, this.dataGridView1.Rows.Count - 29].Value == null)
				{
					this.ObjInvoice.Charges04Amt__IM_Charges04Amt = 0.0;
				}
				else
				{
					this.ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 29].Value.ToString());
				}
				this.ObjInvoice.Charges05Desc__IM_Charges05Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 28].Value.ToString();
				this.ObjInvoice.Charges05Perc__IM_Charges05Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 28);
				if (this.dataGridView1[35, this.dataGridView1.Rows.Count - 28].Value == null)
				{
					this.ObjInvoice.Charges05Amt__IM_Charges05Amt = 0.0;
				}
				else
				{
					this.ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 28].Value.ToString());
				}
				this.ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 27].Value.ToString());
				this.ObjInvoice.Tax01Desc__IM_Tax01Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 26].Value.ToString();
				this.ObjInvoice.Tax01Perc__IM_Tax01Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 26);
				if (this.dataGridView1[35, this.dataGridView1.Rows.Count - 26].Value == null)
				{
					this.ObjInvoice.Tax01Amt__IM_Tax01Amt = 0.0;
				}
				else
				{
					this.ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 26].Value.ToString());
				}
				this.ObjInvoice.Tax02Desc__IM_Tax02Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 25].Value.ToString();
				this.ObjInvoice.Tax02Perc__IM_Tax02Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 25);
				if (this.dataGridView1[35, this.dataGridView1.Rows.Count - 25].Value == null)
				{
					this.ObjInvoice.Tax02Amt__IM_Tax02Amt = 0.0;
				}
				else
				{
					this.ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 25].Value.ToString());
				}
				this.ObjInvoice.Tax03Des__IM_Tax03Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 24].Value.ToString();
				this.ObjInvoice.Tax03Perc__IM_Tax03Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 24);
				if (this.dataGridView1[35, this.dataGridView1.Rows.Count - 24].Value == null)
				{
					this.ObjInvoice.Tax03Amt__IM_Tax03Amt = 0.0;
				}
				else
				{
					this.ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 24].Value.ToString());
				}
				this.ObjInvoice.Tax04Desc__IM_Tax04Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 23].Value.ToString();
				this.ObjInvoice.Tax04Perc__IM_Tax04Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 23);
				this.ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 23].Value.ToString());
				this.ObjInvoice.Tax05Desc__IM_Tax05Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 22].Value.ToString();
				this.ObjInvoice.Tax05Perc__IM_Tax05Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 22);
				this.ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 22].Value.ToString());
				this.ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 21].Value.ToString());
				// Charge 6 is the row whose formula cell alstCustomer_SelIndexChanged may fill
				// with the customer's discount, so its Perc string can carry that value.
				this.ObjInvoice.Charges06Desc__IM_Charges06Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 20].Value.ToString();
				this.ObjInvoice.Charges06Perc__IM_Charges06Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 20);
				this.ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 20].Value.ToString());
				this.ObjInvoice.Charges07Desc__IM_Charges07Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 19].Value.ToString();
				this.ObjInvoice.Charges07Perc__IM_Charges07Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 19);
				this.ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 19].Value.ToString());
				this.ObjInvoice.Charges08Desc__IM_Charges08Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 18].Value.ToString();
				this.ObjInvoice.Charges08Perc__IM_Charges08Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 18);
				this.ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 18].Value.ToString());
				this.ObjInvoice.Charges09Desc__IM_Charges09Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 17].Value.ToString();
				this.ObjInvoice.Charges09Perc__IM_Charges09Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 17);
				this.ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 17].Value.ToString());
				this.ObjInvoice.Charges10Desc__IM_Charges10Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 16].Value.ToString();
				this.ObjInvoice.Charges10Perc__IM_Charges10Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 16);
				this.ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 16].Value.ToString());
				this.ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 15].Value.ToString());
				this.ObjInvoice.tax06Desc__IM_Tax06Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 14].Value.ToString();
				this.ObjInvoice.Tax06Perc__IM_Tax06Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 14);
				this.ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 14].Value.ToString());
				this.ObjInvoice.tax07Desc__IM_Tax07Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 13].Value.ToString();
				this.ObjInvoice.Tax07Perc__IM_Tax07Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 13);
				this.ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 13].Value.ToString());
				this.ObjInvoice.tax08Desc__IM_Tax08Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 12].Value.ToString();
				this.ObjInvoice.Tax08Perc__IM_Tax08Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 12);
				this.ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 12].Value.ToString());
				this.ObjInvoice.tax09Desc__IM_Tax09Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 11].Value.ToString();
				this.ObjInvoice.Tax09Perc__IM_Tax09Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 11);
				this.ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 11].Value.ToString());
				this.ObjInvoice.tax10Desc__IM_Tax10Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 10].Value.ToString();
				this.ObjInvoice.Tax10Perc__IM_Tax10Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 10);
				this.ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 10].Value.ToString());
				this.ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 9].Value.ToString());
				this.ObjInvoice.Charges11Desc__IM_Charges11Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 8].Value.ToString();
				this.ObjInvoice.Charges11Perc__IM_Charges11Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 8);
				this.ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 8].Value.ToString());
				this.ObjInvoice.Charges12Desc__IM_Charges12Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 7].Value.ToString();
				this.ObjInvoice.Charges12Perc__IM_Charges12Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 7);
				this.ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 7].Value.ToString());
				this.ObjInvoice.Charges13Desc__IM_Charges13Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 6].Value.ToString();
				this.ObjInvoice.Charges13Perc__IM_Charges13Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 6);
				this.ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 6].Value.ToString());
				this.ObjInvoice.Charges14Desc__IM_Charges14Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 5].Value.ToString();
				this.ObjInvoice.Charges14Perc__IM_Charges14Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 5);
				this.ObjInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 5].Value.ToString());
				this.ObjInvoice.Charges15Desc__IM_Charges15Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 4].Value.ToString();
				this.ObjInvoice.Charges15Perc__IM_Charges15Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 4);
				this.ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 4].Value.ToString());
				this.ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 3].Value.ToString());
				// The round-off and the bill amount are copied as they stand in the grid; no sum
				// is recomputed here.
				this.ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 2].Value.ToString());
				this.ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 1].Value.ToString());
			}
			catch (Exception ex)
			{
				// The error is written to the exception log and passed on to the caller, so the
				// save stops with one message instead of going on with a partly filled invoice.
				this.LogMessage = string.Concat(new string[] {
					"Err ~ ",
					this.Name,
					" ~  ",
					MethodBase.GetCurrentMethod().Name,
					"()  :   ",
					ex.Message,
					" Source : ",
					ex.Source
				});
				Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
				throw;
			}
		}

		/// <summary>
		/// Returns five comma-joined fields for a summary row: the column 31 text, column 5 as a
		/// number (0 when null or blank), the numeric part of the column 34 formula, the column 2
		/// text, and a one-character type taken from the formula. For example, column 31 "A",
		/// column 5 "100", column 34 "5%" and column 2 "B" give "A,100,5,B,%". On any error it
		/// shows and logs the message and returns an empty string, which the caller stores as that
		/// row's Perc value and then goes on.
		/// </summary>
		private string SetChargesPerc(int intRow)
		{
			try
			{
				// Columns 31 and 2 are read with ToString directly, so a null in either goes to
				// the catch block.
				string amtPerc = this.dataGridView1[31, intRow].Value.ToString();
				double amountwithFormula;
				if (this.dataGridView1[5, intRow].Value == null || this.dataGridView1[5, intRow].Value.ToString() == "")
				{
					amountwithFormula = 0.0;
				}
				else
				{
					amountwithFormula = Convert.ToDouble(this.dataGridView1[5, intRow].Value.ToString());
				}
				double formulaqty;
				string formulavalue;
				// A null formula cell is handled as an empty formula.
				if (this.dataGridView1[34, intRow].Value == null)
				{
					formulavalue = "";
					formulaqty = 0.0;
				}
				else
				{
					formulavalue = this.dataGridView1[34, intRow].Value.ToString();
				}
				string type;
				string typewithformula = this.dataGridView1[2, intRow].Value.ToString();
				type = " ";
				// Type and quantity are reset here; each branch below sets both, so the blank type
				// is never what is returned.
				formulaqty = 0.0;
				// A formula longer than one character may end in an operator: "*", "x", "X", "%"
				// or "=" becomes the type and the text before it is parsed, so "2.5x" gives
				// quantity 2.5 and type "x". With any other last character, as in "12", the whole
				// text is parsed and the type is "#".
				if (formulavalue.Length > 1)
				{
					string symbolWithAmnt = formulavalue.Substring(formulavalue.Length - 1, 1);
					if (symbolWithAmnt == "*" || symbolWithAmnt == "x" || symbolWithAmnt == "X" || symbolWithAmnt == "%" || symbolWithAmnt == "=")
					{
						type = symbolWithAmnt;
						formulaqty = double.Parse(formulavalue.Substring(0, formulavalue.Length - 1));
					}
					else
					{
						type = "#";
						formulaqty = double.Parse(formulavalue.ToString());
					}
				}
				else if (formulavalue.Length == 1)
				{
					// A one-character formula must itself be a number; a lone "%" or "x" makes
					// double.Parse throw, and the method returns an empty string.
					formulaqty = double.Parse(formulavalue);
					type = "#";
				}
				else
				{
					formulaqty = 0.0;
					type = "#";
				}
				// The doubles are joined in their default ToString form, so an amount of 100.0
				// appears as "100".
				string str = amtPerc + "," + amountwithFormula + "," + formulaqty + "," + typewithformula + "," + type;
				return str;
			}
			catch (Exception ex)
			{
				this.LogMessage = string.Concat(new string[] {
					"Err ~ ",
					this.Name,
					" ~  ",
					MethodBase.GetCurrentMethod().Name,
					"()  :   ",
					ex.Message,
					" Source : ",
					ex.Source
				});
				MessageBox.Show(this.LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
				return "";
			}
		}

		/// <summary>
		/// Places the list 650 pixels right of and 20 below gbWork's location and sizes it 300 by
		/// 350. It then fills the list with the accounts of the group number in
		/// Program.oGlobal.GrpHaste.
		/// </summary>
		private void alstHaste_ShowList()
		{
			try
			{
				this.alstHaste.X_Axis = this.gbWork.Location.X + 650;
				this.alstHaste.Y_Axis = this.gbWork.Location.Y + 20;
				this.alstHaste.W_Width = 300;
				this.alstHaste.H_Height = 350;
				// The account list is fetched again from Program.ObjAccountDL every time this
				// method runs.
				this.alstHaste.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpHaste.ToString());
			}
			catch (Exception ex)
			{
				this.LogMessage = string.Concat(new string[] {
					"Err ~ ",
					this.Name,
					" ~  ",
					MethodBase.GetCurrentMethod().Name,
					"()  :   ",
					ex.Message,
					" Source : ",
					ex.Source
				});
				MessageBox.Show(this.LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
			}
		}

		/// <summary>
		/// Applies the theme, then passes Program.LstUserRights to Program.oGlobal.UserStatus for
		/// this form. The start is written through WriteFormLog and the end through WriteLog.
		/// </summary>
		private void frmInvoiceWELNEFENNew_Load(object sender, EventArgs e)
		{
			try
			{
				Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
				AmiTheme2016.ApplyTheme(this);
				Program.oGlobal.UserStatus(this, Program.LstUserRights);
				Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
			}
			catch (Exception ex)
			{
				this.LogMessage = string.Concat(new string[] {
					"Err ~ ",
					this.Name,
					" ~  ",
					MethodBase.GetCurrentMethod().Name,
					"()  :   ",
					ex.Message,
					" Source : ",
					ex.Source
				});
				MessageBox.Show(this.LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
			}
		}

		/// <summary>
		/// This list gets no items or size here. It is given Program.MyCmp2 and the customer group
		/// number, and is placed 120 pixels right of and 90 below gbWork's location.
		/// </summary>
		private void alstCustomer_ShowList()
		{
			try
			{
				this.alstCustomer.X_Axis = this.gbWork.Location.X + 120;
				this.alstCustomer.Y_Axis = this.gbWork.Location.Y + 90;
				this.alstCustomer.objCmp = Program.MyCmp2;
				this.alstCustomer.GrpNo = Program.oGlobal.GrpCustomer.ToString();
			}
			catch (Exception ex)
			{
				this.LogMessage = string.Concat(new string[] {
					"Err ~ ",
					this.Name,
					" ~  ",
					MethodBase.GetCurrentMethod().Name,
					"()  :   ",
					ex.Message,
					" Source : ",
					ex.Source
				});
				MessageBox.Show(this.LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
			}
		}

		/// <summary>
		/// Runs only for a SelId above zero. It reads that account and copies its first agent,
		/// transport, city and credit days to the form.
		/// </summary>
		private void alstCustomer_SelIndexChanged()
		{
			try
			{
				long idValue = this.alstCustomer.SelId;
				if (idValue > 0)
				{
					ABM6_Account.Account objAccount = new ABM6_Account.Account();
					objAccount = Program.ObjAccountDL.ReadAccountNew(idValue);
					// int.Parse throws if the stored agent id is not an integer; the catch then
					// shows the error and leaves the fields below unchanged.
					this.alstAgent.SelId = int.Parse(objAccount.AccDetails.AgentId1__AD_AgentId1.ToString());
					this.alstAgent.SelText = objAccount.AccDetails.AgentName1;
					this.txtTransport.Text = objAccount.AccDetails.Transport__AD_Transport.ToString();
					this.txtCity.Text = objAccount.AccDetails.City__AD_City;
					this.txtpymtdays.Text = objAccount.AccDetails.creditDays__AD_CreditDays.ToString();
					double suppDisc = objAccount.AccDetails.Discount__AD_Discount;
					// The discount goes into column 34, the formula cell, of row Count-20, which
					// SetChargesAndTotal reads as charge 6. This happens only when the
					// SuppDiscoutFlag entry under SalesInvoiceNew in the company INI file is
					// exactly "T"; the default is "F". A plain number there, such as 5 or 2.5,
					// gives type "#" in SetChargesPerc.
					string suppDiscFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "SuppDiscoutFlag", "F");
					if (suppDiscFlag == "T")
					{
						this.dataGridView1[34, this.dataGridView1.Rows.Count - 20].Value = suppDisc;
					}
				}
			}
			catch (Exception ex)
			{
				this.LogMessage = string.Concat(new string[] {
					"Err ~ ",
					this.Name,
					" ~  ",
					MethodBase.GetCurrentMethod().Name,
					"()  :   ",
					ex.Message,
					" Source : ",
					ex.Source
				});
				MessageBox.Show(this.LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
			}
		}

		/// <summary>
		/// Uses the same size as the other account list but sits 10 pixels above gbWork's location,
		/// and is filled from the group in Program.oGlobal.GrpAgent.
		/// </summary>
		private void alstAgent_ShowList()
		{
			try
			{
				this.alstAgent.X_Axis = this.gbWork.Location.X + 650;
				this.alstAgent.Y_Axis = this.gbWork.Location.Y - 10;
				this.alstAgent.W_Width = 300;
				this.alstAgent.H_Height = 350;
				this.alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpAgent.ToString());
			}
			catch (Exception ex)
			{
				this.LogMessage = string.Concat(new string[] {
					"Err ~ ",
					this.Name,
					" ~  ",
					MethodBase.GetCurrentMethod().Name,
					"()  :   ",
					ex.Message,
					" Source : ",
					ex.Source
				});
				MessageBox.Show(this.LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
			}
		}

		/// <summary>
		/// Adding needs a selected item. After SetAddItemNew, focus moves by the AddItemFocus entry
		/// under Invoice in the company INI file: "Item" goes to alstItem, "BaleNo" to lstBaleNo,
		/// and anything else, including the default "Group", to cmbGroup. The comparison is
		/// case-sensitive.
		/// </summary>
		private void btnAdd_Click(object sender, EventArgs e)
		{
			try
			{
				if (this.alstItem.SelText.ToString() == "")
				{
					MessageBox.Show("Select First Item");
					this.alstItem.Focus();
				}
				else
				{
					this.SetAddItemNew();
					string focusOn = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "AddItemFocus", "Group");
					if (focusOn == "Item")
					{
						this.alstItem.Focus();
					}
					else if (focusOn == "BaleNo")
					{
						this.lstBaleNo.Focus();
					}
					else
					{
						this.cmbGroup.Focus();
					}
				}
			}
			catch (Exception ex)
			{
				this.LogMessage = string.Concat(new string[] {
					"Err ~ ",
					this.Name,
					" ~  ",
					MethodBase.GetCurrentMethod().Name,
					"()  :   ",
					ex.Message,
					" Source : ",
					ex.Source
				});
				MessageBox.Show(this.LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
			}
		}

		/// <summary>
		/// All three checks run even after one fails, so the user can see up to three messages and
		/// focus ends on the last failing control. The result is true only if none failed. For
		/// example, with no customer and a duplicate number, two messages appear and focus is left
		/// on txtInvNo.
		/// </summary>
		private bool Validate_Entry()
		{
			try
			{
				bool isValid = true;
				if (this.alstCustomer.SelText == "")
				{
					MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					this.alstCustomer.Focus();
					isValid = false;
				}
				if (this.txtPurchaseInvNo.Text == "")
				{
					MessageBox.Show("Please enter CustomerRefNo", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					this.txtPurchaseInvNo.Focus();
					isValid = false;
				}
				// The duplicate check is given the prefix, the suffix, the invoice number and
				// GvId. A non-integer invoice number makes int.Parse throw, and the catch then
				// shows the error and returns false.
				bool result = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo(this.txtPrefix.Text, this.txtSuffix.Text, int.Parse(this.txtInvNo.Text.ToString()), this.GvId);
				if (result)
				{
					MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					this.txtInvNo.Focus();
					isValid = false;
				}
				return isValid;
			}
			catch (Exception ex)
			{
				this.LogMessage = string.Concat(new string[] {
					"Err ~ ",
					this.Name,
					" ~  ",
					MethodBase.GetCurrentMethod().Name,
					"()  :   ",
					ex.Message,
					" Source : ",
					ex.Source
				});
				MessageBox.Show(this.LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
				return false;
			}
		}
	}
}
