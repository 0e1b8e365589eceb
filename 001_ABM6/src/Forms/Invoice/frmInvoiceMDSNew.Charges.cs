/*
 * Copies the summary rows at the foot of dataGridView1 into ObjInvoice and handles the invoice
 * form's grid and button events. SetChargesAndTotal reads the last 33 grid rows by fixed offsets
 * from the end, in the order total, charges, taxes, and finally round-off and bill amount. For
 * each charge or tax row it calls SetChargesPerc, which packs that row's type, value, rate and
 * operator into one comma-joined string. The current-cell handler recalculates the grid through
 * Weldano.AmiGridView and shows last-row values, so the summary rows must already be current
 * before SetChargesAndTotal copies them. Double-clicking a grid row loads it into the edit
 * controls through Fill_Controls_From_GridView, which records its index in IntRow and sets Flag to
 * "E".
 */
using System;
using System.Linq;
using ObbeNix;
using Weldano;
using ABM_6;
using ClassLibrary1;
using System.Data.OleDb;
using ABM6_Invoice.Defination;
using System.Windows.Forms;
using ABM6_Item.Defination;
using ABM6_Invoice;


namespace ABM_6.Forms.Invoice
{
	public partial class frmInvoiceMDSNew : System.Windows.Forms.Form
	{
        /// <summary>
        /// Relies on the grid ending with exactly 33 summary rows. From the top: TotalAmt01,
        /// Charges01-05, TotalAmt02, Tax01-05, TotalAmt03, Charges06-10, TotalAmt04, Tax06-10,
        /// TotalAmt05, Charges11-15, TotalAmt06, RoundOff and BillAmt (1+5+1+5+1+5+1+5+1+5+1+1+1 =
        /// 33). Adding, removing or reordering a summary row shifts every offset below it. Column 3
        /// supplies the descriptions and column 35 the amounts.
        /// </summary>
        private void SetChargesAndTotal()
	    {
            // Fields are assigned one by one, so an exception partway through leaves the fields
            // before it updated and those after it unchanged. The catch then reports the error.
            try
            {
        	 if(dataGridView1[35,dataGridView1.Rows.Count-33].Value == null){
				ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
			}else{
				ObjInvoice.TotalAmt01__IM_TotalAmt01 = System.Convert.ToDouble(dataGridView1[35,dataGridView1.Rows.Count-33].Value.ToString());
			}			
			
			ObjInvoice.Charges01Desc__IM_Charges01Desc =  dataGridView1[3,dataGridView1.Rows.Count-32].Value.ToString();
			// SetChargesPerc returns a packed string, not a number, so the Perc fields hold text
			// such as "type,value,rate,name,op". It returns null when parsing that row fails.
			ObjInvoice.Charges01Perc__IM_Charges01Perc =  SetChargesPerc(dataGridView1.Rows.Count-32);
			ObjInvoice.Charges01Amt__IM_Charges01Amt =  System.Convert.ToDouble(dataGridView1[35,dataGridView1.Rows.Count-32].Value.ToString());
			
			ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3,dataGridView1.Rows.Count-31].Value.ToString();
			ObjInvoice.Charges02Perc__IM_Charges02Perc =  SetChargesPerc(dataGridView1.Rows.Count-31);
			// Here an empty amount cell also becomes 0. For comparison, the Charges01 amount just
			// above is converted without a null check.
			if(dataGridView1[35,dataGridView1.Rows.Count-31].Value == null){
				ObjInvoice.Charges02Amt__IM_Charges02Amt = 0;
			}else{
				ObjInvoice.Charges02Amt__IM_Charges02Amt =  System.Convert.ToDouble(dataGridView1[35,dataGridView1.Rows.Count-31].Value.ToString());
			}			
			
			ObjInvoice.Charges03Desc__IM_Charges03Desc =  dataGridView1[3,dataGridView1.Rows.Count-30].Value.ToString();
			ObjInvoice.Charges03Perc__IM_Charges03Perc =  SetChargesPerc(dataGridView1.Rows.Count-30);
			if(dataGridView1[35,dataGridView1.Rows.Count-30].Value == null){
				ObjInvoice.Charges03Amt__IM_Charges03Amt = 0;
			}else{
				ObjInvoice.Charges03Amt__IM_Charges03Amt = System.Convert.ToDouble(dataGridView1[35,dataGridView1.Rows.Count-30].Value.ToString());
			}
			
			
			
			ObjInvoice.Charges04Desc__IM_Charges04Desc =  dataGridView1[3,dataGridView1.Rows.Count-29].Value.ToString();
			ObjInvoice.Charges04Perc__IM_Charges04Perc =  SetChargesPerc(dataGridView1.Rows.Count-29);
			if(dataGridView1[35,dataGridView1.Rows.Count-29].Value == null){
				ObjInvoice.Charges04Amt__IM_Charges04Amt = 0;
			}else{
				ObjInvoice.Charges04Amt__IM_Charges04Amt = System.Convert.ToDouble(dataGridView1[35,dataGridView1.Rows.Count-29].Value.ToString());
			}
			
			
	
			ObjInvoice.Charges05Desc__IM_Charges05Desc =  dataGridView1[3,dataGridView1.Rows.Count-28].Value.ToString();
			ObjInvoice.Charges05Perc__IM_Charges05Perc =  SetChargesPerc(dataGridView1.Rows.Count-28);
			if(dataGridView1[35,dataGridView1.Rows.Count-28].Value == null){
				ObjInvoice.Charges05Amt__IM_Charges05Amt = 0;
			}else{
				ObjInvoice.Charges05Amt__IM_Charges05Amt = System.Convert.ToDouble(dataGridView1[35,dataGridView1.Rows.Count-28].Value.ToString());
			}
				
			
			
			
			// TotalAmt02 is read as the row straight after the five charge rows, at Count-27.
			ObjInvoice.TotalAmt02__IM_TotalAmt02 = System.Convert.ToDouble(dataGridView1[35,dataGridView1.Rows.Count-27].Value.ToString());
			
			// The first tax block takes Count-26 to Count-22, using the same description,
			// packed-rate and amount pattern as the charges.
			ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3,dataGridView1.Rows.Count-26].Value.ToString();
			ObjInvoice.Tax01Perc__IM_Tax01Perc =  SetChargesPerc(dataGridView1.Rows.Count-26);
			if(dataGridView1[35,dataGridView1.Rows.Count-26].Value == null){
				ObjInvoice.Tax01Amt__IM_Tax01Amt =  0;		
			}else{
				ObjInvoice.Tax01Amt__IM_Tax01Amt =  System.Convert.ToDouble(dataGridView1[35,dataGridView1.Rows.Count-26].Value.ToString());
			}			
			
			ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3,dataGridView1.Rows.Count-25].Value.ToString();
			ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count-25);
			if(dataGridView1[35,dataGridView1.Rows.Count-25].Value == null){				
				ObjInvoice.Tax02Amt__IM_Tax02Amt = 0;				
			}else{				
				ObjInvoice.Tax02Amt__IM_Tax02Amt = System.Convert.ToDouble(dataGridView1[35,dataGridView1.Rows.Count-25].Value.ToString());
			}
			
			
			ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3,dataGridView1.Rows.Count-24].Value.ToString();
			ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count-24);
			if(dataGridView1[35,dataGridView1.Rows.Count-24].Value == null){
				ObjInvoice.Tax03Amt__IM_Tax03Amt = 0;
			}else{
				ObjInvoice.Tax03Amt__IM_Tax03Amt = System.Convert.ToDouble(dataGridView1[35,dataGridView1.Rows.Count-24].Value.ToString());
			}
			
			
			ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3,dataGridView1.Rows.Count-23].Value.ToString();
			ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count-23);
			// Tax04 and Tax05 amounts are converted directly, with no null branch, so a null cell
			// in column 35 throws into the catch.
			ObjInvoice.Tax04Amt__IM_Tax04Amt = System.Convert.ToDouble(dataGridView1[35,dataGridView1.Rows.Count-23].Value.ToString());
			
			ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3,dataGridView1.Rows.Count-22].Value.ToString();
			ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count-22);
			ObjInvoice.Tax05Amt__IM_Tax05Amt = System.Convert.ToDouble(dataGridView1[35,dataGridView1.Rows.Count-22].Value.ToString());
			
			
			// TotalAmt03 sits between the first tax block and the second charges block, at
			// Count-21.
			ObjInvoice.TotalAmt03__IM_TotalAmt03 = System.Convert.ToDouble(dataGridView1[35,dataGridView1.Rows.Count-21].Value.ToString());
			
			
			ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[3,dataGridView1.Rows.Count-20].Value.ToString();
			ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc(dataGridView1.Rows.Count-20);
			ObjInvoice.Charges06Amt__IM_Charges06Amt = System.Convert.ToDouble(dataGridView1[35,dataGridView1.Rows.Count-20].Value.ToString());
			
			
			ObjInvoice.Charges07Desc__IM_Charges07Desc = dataGridView1[3,dataGridView1.Rows.Count-19].Value.ToString();
			ObjInvoice.Charges07Perc__IM_Charges07Perc = SetChargesPerc(dataGridView1.Rows.Count-19);
			ObjInvoice.Charges07Amt__IM_Charges07Amt = System.Convert.ToDouble(dataGridView1[35,dataGridView1.Rows.Count-19].Value.ToString());
			

			ObjInvoice.Charges08Desc__IM_Charges08Desc = dataGridView1[3,dataGridView1.Rows.Count-18].Value.ToString();
			ObjInvoice.Charges08Perc__IM_Charges08Perc = SetChargesPerc(dataGridView1.Rows.Count-18);
			ObjInvoice.Charges08Amt__IM_Charges08Amt = System.Convert.ToDouble(dataGridView1[35,dataGridView1.Rows.Count-18].Value.ToString());
			
			
			ObjInvoice.Charges09Desc__IM_Charges09Desc = dataGridView1[3,dataGridView1.Rows.Count-17].Value.ToString();
			ObjInvoice.Charges09Perc__IM_Charges09Perc = SetChargesPerc(dataGridView1.Rows.Count-17);
			ObjInvoice.Charges09Amt__IM_Charges09Amt = System.Convert.ToDouble(dataGridView1[35,dataGridView1.Rows.Count-17].Value.ToString());
			
			
			ObjInvoice.Charges10Desc__IM_Charges10Desc = dataGridView1[3,dataGridView1.Rows.Count-16].Value.ToString();
			ObjInvoice.Charges10Perc__IM_Charges10Perc = SetChargesPerc(dataGridView1.Rows.Count-16);
			ObjInvoice.Charges10Amt__IM_Charges10Amt = System.Convert.ToDouble(dataGridView1[35,dataGridView1.Rows.Count-16].Value.ToString());
			
			
			
			
			// TotalAmt04 follows Charges10 at Count-15 and comes before the second tax block,
			// Count-14 to Count-10.
			ObjInvoice.TotalAmt04__IM_TotalAmt04 = System.Convert.ToDouble(dataGridView1[35,dataGridView1.Rows.Count-15].Value.ToString());
			
			
			// The description properties for taxes 06-10 are named with a lowercase "tax" prefix.
			// The Perc and Amt properties use "Tax".
			ObjInvoice.tax06Desc__IM_Tax06Desc = dataGridView1[3,dataGridView1.Rows.Count-14].Value.ToString();
			ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc(dataGridView1.Rows.Count-14);
			ObjInvoice.Tax06Amt__IM_Tax06Amt = System.Convert.ToDouble(dataGridView1[35,dataGridView1.Rows.Count-14].Value.ToString());
			
			
			ObjInvoice.tax07Desc__IM_Tax07Desc = dataGridView1[3,dataGridView1.Rows.Count-13].Value.ToString();
			ObjInvoice.Tax07Perc__IM_Tax07Perc = SetChargesPerc(dataGridView1.Rows.Count-13);
			ObjInvoice.Tax07Amt__IM_Tax07Amt = System.Convert.ToDouble(dataGridView1[35,dataGridView1.Rows.Count-13].Value.ToString());
			

			ObjInvoice.tax08Desc__IM_Tax08Desc = dataGridView1[3,dataGridView1.Rows.Count-12].Value.ToString();
			ObjInvoice.Tax08Perc__IM_Tax08Perc = SetChargesPerc(dataGridView1.Rows.Count-12);
			ObjInvoice.Tax08Amt__IM_Tax08Amt = System.Convert.ToDouble(dataGridView1[35,dataGridView1.Rows.Count-12].Value.ToString());
			
			
			ObjInvoice.tax09Desc__IM_Tax09Desc = dataGridView1[3,dataGridView1.Rows.Count-11].Value.ToString();
			ObjInvoice.Tax09Perc__IM_Tax09Perc = SetChargesPerc(dataGridView1.Rows.Count-11);
			ObjInvoice.Tax09Amt__IM_Tax09Amt = System.Convert.ToDouble(dataGridView1[35,dataGridView1.Rows.Count-11].Value.ToString());
			
			
			ObjInvoice.tax10Desc__IM_Tax10Desc = dataGridView1[3,dataGridView1.Rows.Count-10].Value.ToString();
			ObjInvoice.Tax10Perc__IM_Tax10Perc = SetChargesPerc(dataGridView1.Rows.Count-10);
			ObjInvoice.Tax10Amt__IM_Tax10Amt = System.Convert.ToDouble(dataGridView1[35,dataGridView1.Rows.Count-10].Value.ToString());
			

			// TotalAmt05 is at Count-9, just before the last block of charges, Count-8 to Count-4.
			ObjInvoice.TotalAmt05__IM_TotalAmt05 = System.Convert.ToDouble(dataGridView1[35,dataGridView1.Rows.Count-9].Value.ToString());
			
			
			ObjInvoice.Charges11Desc__IM_Charges11Desc = dataGridView1[3,dataGridView1.Rows.Count-8].Value.ToString();
			ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc(dataGridView1.Rows.Count-8);
			ObjInvoice.Charges11Amt__IM_Charges11Amt = System.Convert.ToDouble(dataGridView1[35,dataGridView1.Rows.Count-8].Value.ToString());
			
			
			ObjInvoice.Charges12Desc__IM_Charges12Desc  = dataGridView1[3,dataGridView1.Rows.Count-7].Value.ToString();
			ObjInvoice.Charges12Perc__IM_Charges12Perc = SetChargesPerc(dataGridView1.Rows.Count-7);
			ObjInvoice.Charges12Amt__IM_Charges12Amt = System.Convert.ToDouble(dataGridView1[35,dataGridView1.Rows.Count-7].Value.ToString());
			
			
			ObjInvoice.Charges13Desc__IM_Charges13Desc = dataGridView1[3,dataGridView1.Rows.Count-6].Value.ToString();
			ObjInvoice.Charges13Perc__IM_Charges13Perc = SetChargesPerc(dataGridView1.Rows.Count-6);
			ObjInvoice.Charges13Amt__IM_Charges13Amt = System.Convert.ToDouble(dataGridView1[35,dataGridView1.Rows.Count-6].Value.ToString());
			
			ObjInvoice.Charges14Desc__IM_Charges14Desc = dataGridView1[3,dataGridView1.Rows.Count-5].Value.ToString();
			ObjInvoice.Charges14Perc__IM_Charges14Perc = SetChargesPerc(dataGridView1.Rows.Count-5);
			ObjInvoice.Charges14Amt__IM_Charges14Amt = System.Convert.ToDouble(dataGridView1[35,dataGridView1.Rows.Count-5].Value.ToString());
		
			ObjInvoice.Charges15Desc__IM_Charges15Desc = dataGridView1[3,dataGridView1.Rows.Count-4].Value.ToString();
			ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc(dataGridView1.Rows.Count-4);	
			ObjInvoice.Charges15Amt__IM_Charges15Amt = System.Convert.ToDouble(dataGridView1[35,dataGridView1.Rows.Count-4].Value.ToString());
			
			// The last three grid rows are TotalAmt06, the round-off amount and the final bill
			// amount, with Count-1 as the bill amount.
			ObjInvoice.TotalAmt06__IM_TotalAmt06 = System.Convert.ToDouble(dataGridView1[35,dataGridView1.Rows.Count-3].Value.ToString());
			
			ObjInvoice.RoundOff__IM_RndOff = System.Convert.ToDouble(dataGridView1[35,dataGridView1.Rows.Count-2].Value.ToString());
			
			// This is the same last-row column 35 cell that dataGridView1_CurrentCellChanged shows
			// in txtTotal.
			ObjInvoice.BillAmt__IM_BillAmt = System.Convert.ToDouble(dataGridView1[35,dataGridView1.Rows.Count-1].Value.ToString());
			
            }
            catch (Exception ex)
            {
                // Every handler in this form uses this error pattern. It builds a message from the
                // form name, the running method's name, the exception message and its source, then
                // shows it and writes it to the global exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
	    }

        /// <summary>
        /// Reads a grid row and returns "type,calcValue,rate,displayName,operator". Column 31 gives
        /// the type, column 5 the value (null becomes 0), column 34 the rate text and column 2 the
        /// name. For example, "5%" in column 34 with type "C", value 1000 and name "N" gives
        /// "C,1000,5,N,%".
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                string strChargesType = dataGridView1[31,intRow].Value.ToString();
				double dblCalcValue;
				if(dataGridView1[5,intRow].Value == null){
					dblCalcValue = 0;
				}else{
					dblCalcValue = System.Convert.ToDouble(dataGridView1[5,intRow].Value.ToString());
				}
				
				
				double dblPerc;
				string strChrgPercAmtOp;
				string strChargesOp;
				
				// A null rate cell becomes an empty string, which the length checks below send to
				// the zero-rate branch.
				if(dataGridView1[34,intRow].Value == null){
					strChrgPercAmtOp = "";
					dblPerc = 0;
				}else{
					strChrgPercAmtOp = dataGridView1[34,intRow].Value.ToString();
				}
				
				string strDisplayName = dataGridView1[2,intRow].Value.ToString();
				
				// These resets make the branches below the only source of the operator and rate.
				// Whatever happened above is overwritten here.
				strChargesOp = " ";
				dblPerc = 0;
				// If the last character is one of * x X % =, that character becomes the operator
				// and the text before it is parsed as the rate. For example, "2.5x" gives op "x"
				// and rate 2.5. Any other ending means the whole text is a plain number with op
				// "#", so "150" gives rate 150 and op "#".
				if(strChrgPercAmtOp.Length>1){
					string strTneVal = strChrgPercAmtOp.Substring(strChrgPercAmtOp.Length-1,1);				
					if(strTneVal == "*" || strTneVal == "x" || strTneVal == "X" || strTneVal == "%" || strTneVal == "="){
						strChargesOp = strTneVal;
						dblPerc = double.Parse(strChrgPercAmtOp.Substring(0,strChrgPercAmtOp.Length-1));
					}else{						
						strChargesOp = "#";
						dblPerc = double.Parse(strChrgPercAmtOp.ToString());
					}
				}else if(strChrgPercAmtOp.Length==1){
					dblPerc = double.Parse(strChrgPercAmtOp);
					strChargesOp = "#";
				}else{
					dblPerc = 0;
					strChargesOp = "#";
				}

                // The doubles are concatenated with default ToString formatting, so 0 appears as
                // "0" and 2.5 as "2.5" in the packed string.
                string strRetValues = strChargesType + "," + dblCalcValue + "," + dblPerc + "," + strDisplayName + "," + strChargesOp;
				
                return strRetValues;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
	

		
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
            try
            {
                // Asks for confirmation only when the company INI's Common/CloseWindowProbing
                // value is "T". Any other value closes the form at once.
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    System.Windows.Forms.DialogResult Selection = System.Windows.Forms.MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                    // Answering No keeps the form open. Close() is reached only on Yes or when the
                    // prompt is skipped.
                    if (Selection == System.Windows.Forms.DialogResult.No)
                    {
                        return;
                    }
                }
                Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
		}
		
		/// <summary>
		/// Runs on every edit of txtInvNo. Empty text maps to 0, and non-digit text makes
		/// Convert.ToInt32 throw into the catch, leaving the three dependent boxes unchanged.
		/// </summary>
		private void txtInvNo_TextChanged(object sender, System.EventArgs e)
		{
            try
            {
                int txtInvNoValue = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    txtInvNoValue = System.Convert.ToInt32(txtInvNo.Text);
                }
                // The formatted invoice number from the data layer is copied into both
                // txtInvoiceNo and txtBaleNo. txtChallanNo gets the plain integer instead, so
                // "0012" shows as "12".
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(txtInvNoValue);
                txtBaleNo.Text = txtInvoiceNo.Text.ToString();
                txtChallanNo.Text = txtInvNoValue.ToString();
	        }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
		}
		
		/// <summary>
		/// Recalculation happens only while blnGridChanged is true, so cell moves that happen while
		/// the flag is false do not update the totals.
		/// </summary>
		private void dataGridView1_CurrentCellChanged(object sender, System.EventArgs e)
		{
            try
            {
                if (blnGridChanged)
                {
                    if (txtNoOfBales.Text != null)
                    {
                        // BaleNo is set on AmiGridView before InvoiceGridCalculate so the
                        // calculation can use the current bale count. A non-integer in
                        // txtNoOfBales throws here, before any recalculation.
                        if (txtNoOfBales.Text.ToString() != "")
                        {
                            Weldano.AmiGridView.BaleNo = int.Parse(txtNoOfBales.Text.ToString());
	                    }
                    }
                    // When SaveFlag is "Edit", the grid is calculated with EditDirectFlag. Every
                    // other mode uses DirectFlag.
                    if (SaveFlag == "Edit")
                    {
		                Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1,EditDirectFlag);
                    }
                    else
                    {
		                    Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1,DirectFlag);
                    }   
                    // The last row is read only after recalculation, so txtP and txtTotal reflect
                    // the updated columns 28 and 35 of the bill-amount row.
                    int rwCount = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, rwCount - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, rwCount - 1].Value.ToString();
                }
	        }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
		}
		
		/// <summary>
		/// Loads the current grid row into the item edit controls. This happens only when column 10
		/// is non-empty and equals "I" and column 1 contains no 'T'; other rows leave the controls
		/// untouched.
		/// </summary>
		public void Fill_Controls_From_GridView()
		{
            try
            {
                System.Windows.Forms.DataGridViewRow dtRows = new System.Windows.Forms.DataGridViewRow();
                dtRows = dataGridView1.CurrentRow;
                if (dataGridView1[10, dtRows.Index].Value != null && dataGridView1[10, dtRows.Index].Value.ToString() != "")
                {
                    if (!(dataGridView1[1, dtRows.Index].Value.ToString().Contains('T')))
                    {
                        if (dataGridView1[10, dtRows.Index].Value.ToString() == "I")
                        {
			                    // IntRow records which grid row is being edited, and Flag "E" is
			                    // set at the end. Both are form state that other code in this
			                    // class can read.
			                    IntRow = dtRows.Index;
                        // Column 4 must hold an integer item id, otherwise int.Parse throws. Any
                        // null cell among the columns read below also throws into the catch, after
                        // some controls have already been filled.
                        int itemId = int.Parse(dataGridView1[4, dtRows.Index].Value.ToString());
                        string itemname = dataGridView1[5, dtRows.Index].Value.ToString();
			                    alstItem.SelText = itemname.ToString();
                        alstItem.SelId = itemId;
                        txtColor.Text = dataGridView1[12, dtRows.Index].Value.ToString();
                        txtItemRemarks.Text = dataGridView1[7, dtRows.Index].Value.ToString();
                        txtPcs.Text = dataGridView1[11, dtRows.Index].Value.ToString();
                        txtRate.Text = dataGridView1[13, dtRows.Index].Value.ToString();
                        txtTotal1.Text = dataGridView1[15, dtRows.Index].Value.ToString();
                        txtNetAmt.Text = dataGridView1[18, dtRows.Index].Value.ToString();
                        txtVatPer.Text = dataGridView1[19, dtRows.Index].Value.ToString();
                        txtVatAmt.Text = dataGridView1[20, dtRows.Index].Value.ToString();
                        txtAddTaxper.Text = dataGridView1[21, dtRows.Index].Value.ToString();
                        txtAddTaxAmt.Text = dataGridView1[22, dtRows.Index].Value.ToString();
                        txtNetAt.Text = dataGridView1[35, dtRows.Index].Value.ToString();
                        // The unit box is always set to "PCS" for a loaded row, whatever the row
                        // held.
                        cmbPCSMtrs.Text = "PCS";
                        Flag = "E";
                    }
                }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
		}
		
		
		/// <summary>
		/// A double-click routes to Fill_Controls_From_GridView. That method has its own catch, so
		/// this outer handler only reports errors raised outside it.
		/// </summary>
		private void dataGridView1_DoubleClick(object sender, System.EventArgs e)
		{
            try
            {
                Fill_Controls_From_GridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
		}
		
		
		private void alstTrasport_Load(object sender, System.EventArgs e)
		{
			
		}
		
		
		
		
		/// <summary>
		/// txtInvNo_TextChanged writes this box. No work is done when its text changes.
		/// </summary>
		private void txtChallanNo_TextChanged(object sender, System.EventArgs e)
		{
			
		}
	}
}
