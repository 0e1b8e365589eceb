using System;
using System.Windows.Forms;
namespace ABM_6.MDI {
	public partial class frmBugList : Form {
		/// <summary>
		/// Recomputes IM_AddAmt and IM_LessAmt for every purchase_master row from that row's stored
		/// charge, tax and round-off columns, and writes both values back with one UPDATE per row.
		/// All rows are read into a DataTable first. The loop then fills a fresh BaseInvoice for
		/// each row, sums the signed amounts, rounds the totals and saves them. Any exception ends
		/// the loop at that row, and the catch shows its message. Rows already updated stay
		/// updated, because this method opens no transaction around the statements.
		/// </summary>
		private void button10_Click(object sender, EventArgs e) {
			try {
				string sqlstr = "";
				// The connection is stored in the form-level field cn. The adapter below and every
				// per-row UPDATE command reuse it.
				cn = Program.MyCmp2.ConnectForReader(0);
				System.Data.DataTable dt = new System.Data.DataTable();
				// Every column is fetched. Each column read below by name must exist in the
				// result, or the row indexer throws and the catch reports it.
				sqlstr = "  select * from purchase_master ;";
				MySql.Data.MySqlClient.MySqlDataAdapter da = new MySql.Data.MySqlClient.MySqlDataAdapter(sqlstr, cn);
				// Fill reads the whole table into memory before any UPDATE runs, so the loop's
				// commands run only after the read on cn has finished.
				da.Fill(dt);
				// The bar's range is the row count. With zero rows the loop is skipped, and the
				// final message reports 0.
				progressBar1.Maximum = dt.Rows.Count;
				progressBar1.Minimum = 0;
				// Each iteration handles one row on its own. AddAmt and LessAmt are rebuilt from
				// the slot columns, not adjusted from the values currently stored in the row.
				for (int i = 0; i < dt.Rows.Count; i++) {
					string cSign = "+";
					// A new object for each row means the totals start from whatever a newly built
					// BaseInvoice holds, never from the previous row's sums.
					ABM6_Invoice.BaseInvoice ObjInvoice = new ABM6_Invoice.BaseInvoice();
					ObjInvoice.Id__IM_Id = Convert.ToInt64(dt.Rows[i]["IM_Id"].ToString());
					ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dt.Rows[i]["IM_TotalAmt01"].ToString());
					//--------------------------------------------------------------------------
					ObjInvoice.Charges01Perc__IM_Charges01Perc = dt.Rows[i]["IM_Charges01Perc"].ToString();
					// Every charge or tax slot follows the same pattern. The amount decides
					// whether the slot counts at all, and the first character of its Perc text
					// decides which total it joins. A slot whose amount is 0 is skipped, so its
					// Perc text is never read.
					ObjInvoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges01Amt"].ToString());
					if (ObjInvoice.Charges01Amt__IM_Charges01Amt != 0) {
						// When the amount is nonzero but the Perc text is empty, Substring(0, 1)
						// throws ArgumentOutOfRangeException, and the run ends through the catch
						// with earlier rows already written.
						cSign = ObjInvoice.Charges01Perc__IM_Charges01Perc.Substring(0, 1);
						// Only a leading "+" counts as an addition. Any other first character,
						// such as "-" or a digit, sends the amount to LessAmt. Example: Perc "+5"
						// with amount 50 adds 50 to AddAmt, and Perc "-2" with amount 20 adds 20
						// to LessAmt.
						if ((cSign == "+") & (ObjInvoice.Charges01Amt__IM_Charges01Amt != 0)) {
							// The amount is added with its own sign and no absolute value is
							// taken, so a negative amount under "+" lowers AddAmt.
							ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges01Amt__IM_Charges01Amt;
						} else {
							// LessAmt collects deductions as positive numbers. The bill figure
							// computed after rounding subtracts it: TotalAmt01 plus AddAmt minus
							// LessAmt.
							ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges01Amt__IM_Charges01Amt;
						}
					}
					//-------------------------------------
					ObjInvoice.Charges02Desc__IM_Charges02Desc = dt.Rows[i]["IM_Charges02Desc"].ToString();
					ObjInvoice.Charges02Perc__IM_Charges02Perc = dt.Rows[i]["IM_Charges02Perc"].ToString();
					// The second slot repeats the first slot's rule exactly; only the column names
					// change.
					ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges02Amt"].ToString());
					if (ObjInvoice.Charges02Amt__IM_Charges02Amt != 0) {
						cSign = ObjInvoice.Charges02Perc__IM_Charges02Perc.Substring(0, 1);
						if ((cSign == "+") & (ObjInvoice.Charges02Amt__IM_Charges02Amt != 0)) {
							ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges02Amt__IM_Charges02Amt;
						} else {
							ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges02Amt__IM_Charges02Amt;
						}
					}
					//--------------------------------------------
					ObjInvoice.Charges03Desc__IM_Charges03Desc = dt.Rows[i]["IM_Charges03Desc"].ToString();
					ObjInvoice.Charges03Perc__IM_Charges03Perc = dt.Rows[i]["IM_Charges03Perc"].ToString();
					ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges03Amt"].ToString());
					if (ObjInvoice.Charges03Amt__IM_Charges03Amt != 0) {
						cSign = ObjInvoice.Charges03Perc__IM_Charges03Perc.Substring(0, 1);
						if ((cSign == "+") & (ObjInvoice.Charges03Amt__IM_Charges03Amt != 0)) {
							ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges03Amt__IM_Charges03Amt;
						} else {
							ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges03Amt__IM_Charges03Amt;
						}
					}
					//-------------------------------------------
					ObjInvoice.Charges04Desc__IM_Charges04Desc = dt.Rows[i]["IM_Charges04Desc"].ToString();
					ObjInvoice.Charges04Perc__IM_Charges04Perc = dt.Rows[i]["IM_Charges04Perc"].ToString();
					ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges04Amt"].ToString());
					if (ObjInvoice.Charges04Amt__IM_Charges04Amt != 0) {
						cSign = ObjInvoice.Charges04Perc__IM_Charges04Perc.Substring(0, 1);
						if ((cSign == "+") & (ObjInvoice.Charges04Amt__IM_Charges04Amt != 0)) {
							ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges04Amt__IM_Charges04Amt;
						} else {
							ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges04Amt__IM_Charges04Amt;
						}
					}
					//--------------------------------------------
					ObjInvoice.Charges05Desc__IM_Charges05Desc = dt.Rows[i]["IM_Charges05Desc"].ToString();
					ObjInvoice.Charges05Perc__IM_Charges05Perc = dt.Rows[i]["IM_Charges05Perc"].ToString();
					ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges05Amt"].ToString());
					if (ObjInvoice.Charges05Amt__IM_Charges05Amt != 0) {
						cSign = ObjInvoice.Charges05Perc__IM_Charges05Perc.Substring(0, 1);
						if ((cSign == "+") & (ObjInvoice.Charges05Amt__IM_Charges05Amt != 0)) {
							ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges05Amt__IM_Charges05Amt;
						} else {
							ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges05Amt__IM_Charges05Amt;
						}
					}
					//----------------------------------
					ObjInvoice.Tax01Desc__IM_Tax01Desc = dt.Rows[i]["IM_Tax01Desc"].ToString();
					ObjInvoice.Tax01Perc__IM_Tax01Perc = dt.Rows[i]["IM_Tax01Perc"].ToString();
					// Taxes 01 to 05 go into the same AddAmt and LessAmt as the charges. No
					// separate tax total is kept.
					ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax01Amt"].ToString());
					if (ObjInvoice.Tax01Amt__IM_Tax01Amt != 0) {
						cSign = ObjInvoice.Tax01Perc__IM_Tax01Perc.Substring(0, 1);
						if ((cSign == "+") & (ObjInvoice.Tax01Amt__IM_Tax01Amt != 0)) {
							ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax01Amt__IM_Tax01Amt;
						} else {
							ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax01Amt__IM_Tax01Amt;
						}
					}
					//----------------------------
					ObjInvoice.Tax02Desc__IM_Tax02Desc = dt.Rows[i]["IM_Tax02Desc"].ToString();
					ObjInvoice.Tax02Perc__IM_Tax02Perc = dt.Rows[i]["IM_Tax02Perc"].ToString();
					ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax02Amt"].ToString());
					if (ObjInvoice.Tax02Amt__IM_Tax02Amt != 0) {
						cSign = ObjInvoice.Tax02Perc__IM_Tax02Perc.Substring(0, 1);
						if ((cSign == "+") & (ObjInvoice.Tax02Amt__IM_Tax02Amt != 0)) {
							ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax02Amt__IM_Tax02Amt;
						} else {
							ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax02Amt__IM_Tax02Amt;
						}
					}
					//----------------------------
					ObjInvoice.Tax03Des__IM_Tax03Desc = dt.Rows[i]["IM_Tax03Desc"].ToString();
					ObjInvoice.Tax03Perc__IM_Tax03Perc = dt.Rows[i]["IM_Tax03Perc"].ToString();
					ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax03Amt"].ToString());
					if (ObjInvoice.Tax03Amt__IM_Tax03Amt != 0) {
						cSign = ObjInvoice.Tax03Perc__IM_Tax03Perc.Substring(0, 1);
						if ((cSign == "+") & (ObjInvoice.Tax03Amt__IM_Tax03Amt != 0)) {
							ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax03Amt__IM_Tax03Amt;
						} else {
							ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax03Amt__IM_Tax03Amt;
						}
					}
					//----------------------------
					ObjInvoice.Tax04Desc__IM_Tax04Desc = dt.Rows[i]["IM_Tax04Desc"].ToString();
					ObjInvoice.Tax04Perc__IM_Tax04Perc = dt.Rows[i]["IM_Tax04Perc"].ToString();
					ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax04Amt"].ToString());
					if (ObjInvoice.Tax04Amt__IM_Tax04Amt != 0) {
						cSign = ObjInvoice.Tax04Perc__IM_Tax04Perc.Substring(0, 1);
						if ((cSign == "+") & (ObjInvoice.Tax04Amt__IM_Tax04Amt != 0)) {
							ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax04Amt__IM_Tax04Amt;
						} else {
							ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax04Amt__IM_Tax04Amt;
						}
					}
					//----------------------
					ObjInvoice.Tax05Desc__IM_Tax05Desc = dt.Rows[i]["IM_Tax05Desc"].ToString();
					ObjInvoice.Tax05Perc__IM_Tax05Perc = dt.Rows[i]["IM_Tax05Perc"].ToString();
					ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax05Amt"].ToString());
					if (ObjInvoice.Tax05Amt__IM_Tax05Amt != 0) {
						cSign = ObjInvoice.Tax05Perc__IM_Tax05Perc.Substring(0, 1);
						if ((cSign == "+") & (ObjInvoice.Tax05Amt__IM_Tax05Amt != 0)) {
							ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax05Amt__IM_Tax05Amt;
						} else {
							ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax05Amt__IM_Tax05Amt;
						}
					}
					//-------------------------------------------
					ObjInvoice.Charges06Desc__IM_Charges06Desc = dt.Rows[i]["IM_Charges06Desc"].ToString();
					ObjInvoice.Charges06Perc__IM_Charges06Perc = dt.Rows[i]["IM_Charges06Perc"].ToString();
					// Charges 06 to 10 come after taxes 01 to 05. Every slot only adds into the
					// two totals, so the order of the slots does not change the sums beyond
					// floating-point rounding.
					ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges06Amt"].ToString());
					if (ObjInvoice.Charges06Amt__IM_Charges06Amt != 0) {
						cSign = ObjInvoice.Charges06Perc__IM_Charges06Perc.Substring(0, 1);
						if ((cSign == "+") & (ObjInvoice.Charges06Amt__IM_Charges06Amt != 0)) {
							ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges06Amt__IM_Charges06Amt;
						} else {
							ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges06Amt__IM_Charges06Amt;
						}
					}
					//--------------------------------------------------------------------------
					ObjInvoice.Charges07Desc__IM_Charges07Desc = dt.Rows[i]["IM_Charges07Desc"].ToString();
					ObjInvoice.Charges07Perc__IM_Charges07Perc = dt.Rows[i]["IM_Charges07Perc"].ToString();
					ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges07Amt"].ToString());
					if (ObjInvoice.Charges07Amt__IM_Charges07Amt != 0) {
						cSign = ObjInvoice.Charges07Perc__IM_Charges07Perc.Substring(0, 1);
						if ((cSign == "+") & (ObjInvoice.Charges07Amt__IM_Charges07Amt != 0)) {
							ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges07Amt__IM_Charges07Amt;
						} else {
							ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges07Amt__IM_Charges07Amt;
						}
					}
					//-------------------------------------
					ObjInvoice.Charges08Desc__IM_Charges08Desc = dt.Rows[i]["IM_Charges08Desc"].ToString();
					ObjInvoice.Charges08Perc__IM_Charges08Perc = dt.Rows[i]["IM_Charges08Perc"].ToString();
					ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges08Amt"].ToString());
					if (ObjInvoice.Charges08Amt__IM_Charges08Amt != 0) {
						cSign = ObjInvoice.Charges08Perc__IM_Charges08Perc.Substring(0, 1);
						if ((cSign == "+") & (ObjInvoice.Charges08Amt__IM_Charges08Amt != 0)) {
							ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges08Amt__IM_Charges08Amt;
						} else {
							ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges08Amt__IM_Charges08Amt;
						}
					}
					//--------------------------------------------
					ObjInvoice.Charges09Desc__IM_Charges09Desc = dt.Rows[i]["IM_Charges09Desc"].ToString();
					ObjInvoice.Charges09Perc__IM_Charges09Perc = dt.Rows[i]["IM_Charges09Perc"].ToString();
					ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges09Amt"].ToString());
					if (ObjInvoice.Charges09Amt__IM_Charges09Amt != 0) {
						cSign = ObjInvoice.Charges09Perc__IM_Charges09Perc.Substring(0, 1);
						if ((cSign == "+") & (ObjInvoice.Charges09Amt__IM_Charges09Amt != 0)) {
							ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges09Amt__IM_Charges09Amt;
						} else {
							ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges09Amt__IM_Charges09Amt;
						}
					}
					//-------------------------------------------
					ObjInvoice.Charges10Desc__IM_Charges10Desc = dt.Rows[i]["IM_Charges10Desc"].ToString();
					ObjInvoice.Charges10Perc__IM_Charges10Perc = dt.Rows[i]["IM_Charges10Perc"].ToString();
					ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges10Amt"].ToString());
					if (ObjInvoice.Charges10Amt__IM_Charges10Amt != 0) {
						cSign = ObjInvoice.Charges10Perc__IM_Charges10Perc.Substring(0, 1);
						if ((cSign == "+") & (ObjInvoice.Charges10Amt__IM_Charges10Amt != 0)) {
							ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges10Amt__IM_Charges10Amt;
						} else {
							ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges10Amt__IM_Charges10Amt;
						}
					}
					//----------------------------------
					ObjInvoice.tax06Desc__IM_Tax06Desc = dt.Rows[i]["IM_Tax06Desc"].ToString();
					ObjInvoice.Tax06Perc__IM_Tax06Perc = dt.Rows[i]["IM_Tax06Perc"].ToString();
					// Taxes 06 to 10 use the same sign test on the first character of their Perc
					// text.
					ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax06Amt"].ToString());
					if (ObjInvoice.Tax06Amt__IM_Tax06Amt != 0) {
						cSign = ObjInvoice.Tax06Perc__IM_Tax06Perc.Substring(0, 1);
						if ((cSign == "+") & (ObjInvoice.Tax06Amt__IM_Tax06Amt != 0)) {
							ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax06Amt__IM_Tax06Amt;
						} else {
							ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax06Amt__IM_Tax06Amt;
						}
					}
					//----------------------------
					ObjInvoice.tax07Desc__IM_Tax07Desc = dt.Rows[i]["IM_Tax07Desc"].ToString();
					ObjInvoice.Tax07Perc__IM_Tax07Perc = dt.Rows[i]["IM_Tax07Perc"].ToString();
					ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax07Amt"].ToString());
					if (ObjInvoice.Tax07Amt__IM_Tax07Amt != 0) {
						cSign = ObjInvoice.Tax07Perc__IM_Tax07Perc.Substring(0, 1);
						if ((cSign == "+") & (ObjInvoice.Tax07Amt__IM_Tax07Amt != 0)) {
							ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax07Amt__IM_Tax07Amt;
						} else {
							ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax07Amt__IM_Tax07Amt;
						}
					}
					//-------------------------------------------
					ObjInvoice.tax08Desc__IM_Tax08Desc = dt.Rows[i]["IM_Tax08Desc"].ToString();
					ObjInvoice.Tax08Perc__IM_Tax08Perc = dt.Rows[i]["IM_Tax08Perc"].ToString();
					ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax08Amt"].ToString());
					if (ObjInvoice.Tax08Amt__IM_Tax08Amt != 0) {
						cSign = ObjInvoice.Tax08Perc__IM_Tax08Perc.Substring(0, 1);
						if ((cSign == "+") & (ObjInvoice.Tax08Amt__IM_Tax08Amt != 0)) {
							ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax08Amt__IM_Tax08Amt;
						} else {
							ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax08Amt__IM_Tax08Amt;
						}
					}
					//-------------------------------------------
					ObjInvoice.tax09Desc__IM_Tax09Desc = dt.Rows[i]["IM_Tax09Desc"].ToString();
					ObjInvoice.Tax09Perc__IM_Tax09Perc = dt.Rows[i]["IM_Tax09Perc"].ToString();
					ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax09Amt"].ToString());
					if (ObjInvoice.Tax09Amt__IM_Tax09Amt != 0) {
						cSign = ObjInvoice.Tax09Perc__IM_Tax09Perc.Substring(0, 1);
						if ((cSign == "+") & (ObjInvoice.Tax09Amt__IM_Tax09Amt != 0)) {
							ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax09Amt__IM_Tax09Amt;
						} else {
							ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax09Amt__IM_Tax09Amt;
						}
					}
					//------------------------------------
					ObjInvoice.tax10Desc__IM_Tax10Desc = dt.Rows[i]["IM_Tax10Desc"].ToString();
					ObjInvoice.Tax10Perc__IM_Tax10Perc = dt.Rows[i]["IM_Tax10Perc"].ToString();
					ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax10Amt"].ToString());
					if (ObjInvoice.Tax10Amt__IM_Tax10Amt != 0) {
						cSign = ObjInvoice.Tax10Perc__IM_Tax10Perc.Substring(0, 1);
						if ((cSign == "+") & (ObjInvoice.Tax10Amt__IM_Tax10Amt != 0)) {
							ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax10Amt__IM_Tax10Amt;
						} else {
							ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax10Amt__IM_Tax10Amt;
						}
					}
					//--------------------------------------------
					ObjInvoice.Charges11Desc__IM_Charges11Desc = dt.Rows[i]["IM_Charges11Desc"].ToString();
					ObjInvoice.Charges11Perc__IM_Charges11Perc = dt.Rows[i]["IM_Charges11Perc"].ToString();
					// Charges 11 to 15 are the last slots read before the round-off.
					ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges11Amt"].ToString());
					if (ObjInvoice.Charges11Amt__IM_Charges11Amt != 0) {
						cSign = ObjInvoice.Charges11Perc__IM_Charges11Perc.Substring(0, 1);
						if ((cSign == "+") & (ObjInvoice.Charges11Amt__IM_Charges11Amt != 0)) {
							ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges11Amt__IM_Charges11Amt;
						} else {
							ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + (-1 * ObjInvoice.Charges11Amt__IM_Charges11Amt);
						}
					}
					//---------------------------------
					ObjInvoice.Charges12Desc__IM_Charges12Desc = dt.Rows[i]["IM_Charges12Desc"].ToString();
					ObjInvoice.Charges12Perc__IM_Charges12Perc = dt.Rows[i]["IM_Charges12Perc"].ToString();
					// Charges 12 to 15 add the amount unchanged to LessAmt when the sign is not
					// "+".
					ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges12Amt"].ToString());
					if (ObjInvoice.Charges12Amt__IM_Charges12Amt != 0) {
						cSign = ObjInvoice.Charges12Perc__IM_Charges12Perc.Substring(0, 1);
						if ((cSign == "+") & (ObjInvoice.Charges12Amt__IM_Charges12Amt != 0)) {
							ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges12Amt__IM_Charges12Amt;
						} else {
							ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges12Amt__IM_Charges12Amt;
						}
					}
					//---------------------
					ObjInvoice.Charges13Desc__IM_Charges13Desc = dt.Rows[i]["IM_Charges13Desc"].ToString();
					ObjInvoice.Charges13Perc__IM_Charges13Perc = dt.Rows[i]["IM_Charges13Perc"].ToString();
					ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges13Amt"].ToString());
					if (ObjInvoice.Charges13Amt__IM_Charges13Amt != 0) {
						cSign = ObjInvoice.Charges13Perc__IM_Charges13Perc.Substring(0, 1);
						if ((cSign == "+") & (ObjInvoice.Charges13Amt__IM_Charges13Amt != 0)) {
							ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges13Amt__IM_Charges13Amt;
						} else {
							ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges13Amt__IM_Charges13Amt;
						}
					}
					//----------------------------------
					ObjInvoice.Charges14Desc__IM_Charges14Desc = dt.Rows[i]["IM_Charges14Desc"].ToString();
					ObjInvoice.Charges14Perc__IM_Charges14Perc = dt.Rows[i]["IM_Charges14Perc"].ToString();
					ObjInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges14Amt"].ToString());
					if (ObjInvoice.Charges14Amt__IM_Charges14Amt != 0) {
						cSign = ObjInvoice.Charges14Perc__IM_Charges14Perc.Substring(0, 1);
						if ((cSign == "+") & (ObjInvoice.Charges14Amt__IM_Charges14Amt != 0)) {
							ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges14Amt__IM_Charges14Amt;
						} else {
							ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges14Amt__IM_Charges14Amt;
						}
					}
					//----------------------------------
					ObjInvoice.Charges15Desc__IM_Charges15Desc = dt.Rows[i]["IM_Charges15Desc"].ToString();
					ObjInvoice.Charges15Perc__IM_Charges15Perc = dt.Rows[i]["IM_Charges15Perc"].ToString();
					ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges15Amt"].ToString());
					if (ObjInvoice.Charges15Amt__IM_Charges15Amt != 0) {
						cSign = ObjInvoice.Charges15Perc__IM_Charges15Perc.Substring(0, 1);
						if ((cSign == "+") & (ObjInvoice.Charges15Amt__IM_Charges15Amt != 0)) {
							ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges15Amt__IM_Charges15Amt;
						} else {
							ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges15Amt__IM_Charges15Amt;
						}
					}
					//---------------------
					ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dt.Rows[i]["IM_RndOff"].ToString());
					// The round-off goes by its own sign, not by a Perc character. A negative
					// value is subtracted from LessAmt, which raises LessAmt by its size: -0.40
					// makes LessAmt grow by 0.40. A zero or positive value, such as 0.30, is added
					// to AddAmt.
					if (ObjInvoice.RoundOff__IM_RndOff < 0) {
						ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt - ObjInvoice.RoundOff__IM_RndOff;
					} else {
						ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.RoundOff__IM_RndOff;
					}
					//---------------------
					ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dt.Rows[i]["IM_BillAmt"].ToString());
					//---------------------
					ObjInvoice.AddAmt__IM_AddAmt = Math.Round(ObjInvoice.AddAmt__IM_AddAmt, 2);
					// Both totals are rounded to two decimals before saving, using Math.Round's
					// default round-half-to-even rule: 0.125 becomes 0.12, not 0.13. Worked row:
					// TotalAmt01 1000, Charges01 "+5" with 50, Charges02 "-2" with 20 and
					// round-off 0.25 give AddAmt 50.25 and LessAmt 20.
					ObjInvoice.LessAmt__IM_LessAmt = Math.Round(ObjInvoice.LessAmt__IM_LessAmt, 2);
					double bill = ObjInvoice.TotalAmt01__IM_TotalAmt01 + ObjInvoice.AddAmt__IM_AddAmt - ObjInvoice.LessAmt__IM_LessAmt;
					// Only IM_AddAmt and IM_LessAmt are written back. IM_BillAmt and the slot
					// columns read above stay as stored. The values travel as parameters, not as
					// text in the SQL.
					sqlstr = "  update purchase_master set IM_AddAmt = @AddAmt , IM_LessAmt = @LessAmt where IM_Id = @Id";
					// The command runs on cn, the same connection the adapter read from.
					MySql.Data.MySqlClient.MySqlCommand cmd1 = new MySql.Data.MySqlClient.MySqlCommand(sqlstr, cn);
					cmd1.Parameters.AddWithValue("@AddAmt", ObjInvoice.AddAmt__IM_AddAmt);
					cmd1.Parameters.AddWithValue("@LessAmt", ObjInvoice.LessAmt__IM_LessAmt);
					cmd1.Parameters.AddWithValue("@Id", ObjInvoice.Id__IM_Id);
					// Each row is written by its own statement. With no transaction opened here, a
					// failure on a later row does not undo the statements already run.
					cmd1.ExecuteNonQuery();
					// i runs from 0 to Count - 1, which is below Maximum, so the assignment stays
					// in range.
					progressBar1.Value = i;
				}
				// The count shown is the number of rows read, which equals the number of UPDATE
				// statements issued when the loop finishes.
				MessageBox.Show("Record Update Successfully..." + dt.Rows.Count.ToString());
				// The bar is reset so it starts empty on the next run.
				progressBar1.Value = 0;
			} catch (Exception ex) {
				// Only the exception text is shown. The message does not say how many rows were
				// handled before the failure.
				MessageBox.Show(ex.Message);
			}
		}
		/// <summary>
		/// Finds receipt references whose R_Id also has payment-typed entries in
		/// reference_transaction, and switches those entries from 'PYMTO' to 'RCPTO', with one
		/// UPDATE per (R_Id, R_RefId) pair. This handler has no try/catch, so a database error
		/// propagates out of it.
		/// </summary>
		private void button11_Click(object sender, EventArgs e) {
			string sqlstr = "";
			// The SQL is built only from fixed literals. The line breaks just split the text.
			sqlstr = sqlstr + " select * from ( " + System.Environment.NewLine;
			// Because of GROUP BY R_Id,R_RefId, each pair of id and ref id comes back once. The
			// update below therefore touches the entries for every ref id of a receipt.
			sqlstr = sqlstr + " select R_Id,R_RefId from reference where R_type in ('RCPTO') group by R_Id,R_RefId ) A left join " + System.Environment.NewLine;
			// Subquery B yields each R_Id that has at least one 'PYMTO' row in
			// reference_transaction, once per id because of its GROUP BY.
			sqlstr = sqlstr + " (select R_Id Id from reference_transaction where R_type in ('PYMTO')  group by R_Id) B on A.R_Id = B.Id " + System.Environment.NewLine;
			// Keeps only the pairs whose R_Id found a match in B. The left join then behaves like
			// an inner join, and receipts without payment-typed entries drop out.
			sqlstr = sqlstr + " where !isnull(B.Id) ";
			Program.MyCmp2.ConnectForReader(0);
			MySql.Data.MySqlClient.MySqlDataAdapter da = new MySql.Data.MySqlClient.MySqlDataAdapter(sqlstr, cn);
			System.Data.DataTable dt = new System.Data.DataTable();
			da.Fill(dt);
			// If no pairs match, no UPDATE is issued and "Done" still appears.
			for (int i = 0; i < dt.Rows.Count; i++) {
				// The ids are read as strings and passed as string parameters. The server compares
				// them against the id columns.
				string cId = dt.Rows[i]["R_Id"].ToString();
				string cRefId = dt.Rows[i]["R_RefId"].ToString();
				Program.MyCmp2.ConnectForReader(0);
				// The R_Type = 'PYMTO' condition limits the change to rows not yet switched, so
				// running the button again leaves already-converted rows untouched.
				sqlstr = " update reference_transaction set R_Type = 'RCPTO' where  R_Type = 'PYMTO' and  R_id = @Id and R_refId = @RefId";
				MySql.Data.MySqlClient.MySqlCommand cmd1 = new MySql.Data.MySqlClient.MySqlCommand(sqlstr, cn);
				cmd1.Parameters.AddWithValue("@Id", cId);
				cmd1.Parameters.AddWithValue("@RefId", cRefId);
				cmd1.ExecuteNonQuery();
			}
			// The message appears whatever the statements changed, because ExecuteNonQuery's row
			// count is not checked.
			MessageBox.Show("Done");
		}
		/// <summary>
		/// Fills the form's ObjAccount as a new account whose name, code and alias all equal Name,
		/// saves it through Program.ObjAccountDL.Save, and returns that call's Int64 result. On any
		/// exception it shows a message and returns 0, so a caller cannot tell a failure from a
		/// Save that itself returned 0.
		/// </summary>
		public Int64 Set_DataObject(string Name) {
			try {
				// The user, owner group and year are read from Program's shared state at the
				// moment of the call.
				ObjAccount.UserId__AM_UserId = Program.UserId;
				ObjAccount.Name__AM_AccName = Name;
				ObjAccount.Code__AM_AccCode = Name;
				ObjAccount.DisplayName__AM_AccAlias = Name;
				ObjAccount.GroupNo__AM_GrpNo = Program.oGlobal.GrpOwner;
				// Prefix, suffix, type and remarks are left blank, and the opening balance is 0
				// with sign "D".
				ObjAccount.Suffix__AM_Suffix = "";
				ObjAccount.Prefix__AM_Prefix = "";
				ObjAccount.Type__AM_Type = "";
				ObjAccount.OpeningSign__AM_OpeningSign = "D";
				ObjAccount.Opening__AM_Opening = Convert.ToDouble(0);
				ObjAccount.AccType__AM_AccType = "L";
				ObjAccount.Remarks__AM_Remarks = "";
				// The detail check flags are single characters, 'T' or 'F'. TDSFlag uses 'Y'.
				ObjAccount.AccDetails.CtChk1__AD_CtChk1 = 'F';
				ObjAccount.AccDetails.CtChk2__AD_CtChk2 = 'F';
				ObjAccount.AccDetails.CtChk3__AD_CtChk3 = 'F';
				ObjAccount.AccDetails.CtChk4__AD_CtChk4 = 'T';
				ObjAccount.AccDetails.CtChk4__AD_CtChk4 = 'F';
				ObjAccount.AccDetails.CtChk5__AD_CtChk5 = 'F';
				ObjAccount.AccDetails.TDSFlag__AD_TDSFlag = 'Y';
				ObjAccount.Year__AM_Year = Program.CurrentYear;
				// ObjAccount is a form field that lives across calls. Values set here overwrite
				// those from an earlier call, and any field not set here keeps its earlier value.
				ObjAccount.SaveFlag = "New";
				ObjAccount.WhereCondition = "";
				ObjAccount.Flag__AM_Flag = "A";
				// Save receives the filled object, and its result is returned unchanged.
				Int64 rEffected = Program.ObjAccountDL.Save(ObjAccount);
				return rEffected;
			} catch (Exception ex) {
				// The message names the form, gets the current method's name through reflection,
				// and adds the exception text and its Source.
				string ErrorMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(ErrorMessage);
				return 0;
			}
		}
	}
}
