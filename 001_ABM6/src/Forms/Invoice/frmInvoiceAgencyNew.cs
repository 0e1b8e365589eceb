/*
 * Checks an item typed into the invoice form's entry controls and writes it into dataGridView1,
 * either as a new row or over the row being edited. Rows whose column 10 holds "I" are item rows:
 * SetAddItemNew counts them to find where to insert, and both it and CheckDuplicate_BaleNo skip
 * row Introw when looking for duplicates. When Flag is "N" a row is inserted; any other value
 * overwrites row Introw, and Flag is set back to "N" once the row is written.
 */
using System;
using System.Data.SqlClient;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using ObbeNix;
using Microsoft.VisualBasic;
using CrystalDecisions.Windows.Forms;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using Microsoft.Office.Interop.Excel;
using MySql.Data.MySqlClient;
using ClassLibrary1;
namespace ABM_6.Forms.Invoice
{
	public partial class frmInvoiceAgencyNew : Form
	{
		#region Declaration

		/// <summary>
		/// Any failed check returns with focus on the control concerned and the grid untouched,
		/// though blank boxes may already have been set to "0".
		/// </summary>
		public void SetAddItemNew()
		{
			try
			{
				if(alstItem.SelText == "")
				{
					MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					alstItem.Focus();
					return;
				}

				if(txtQty.Text == "")
				{
					txtQty.Text = "0";
				}
				if(txtRate.Text == "")
				{
					txtRate.Text = "0";
				}
                if (txtMtrs.Text.ToString() == "")
                {
                    txtMtrs.Text = "0";
                }
                // "MTRS" in any case checks metres and anything else checks pieces; further down,
                // only an exact "PCS" selects pieces and every other text selects metres.
                if (cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS")
                {
                    if (Convert.ToDouble(txtMtrs.Text.ToString()) <= 0)
				    {
					    DialogResult dlgres = MessageBox.Show("Do You want to allow Zero Value In Mtrs ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					    // Any answer other than No keeps the zero value and carries on.
					    if (dlgres != DialogResult.No)
                            { }
					    else
					    {
						    txtMtrs.Focus();
						    return;
					    }
				    }
                }
                else
                {
                    if (Convert.ToDouble(txtQty.Text.ToString()) <= 0)
                    {
                        DialogResult dlgres = MessageBox.Show("Do You want to allow Zero Value In PCS ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dlgres != DialogResult.No)
                        { }
                        else
                        {
                            txtQty.Focus();
                            return;
                        }
                    }
                }
   

				if(Convert.ToDouble(txtRate.Text.ToString()) <= 0)
				{
					DialogResult dlgres = MessageBox.Show("Do You want to allow Zero Rate ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if(dlgres != DialogResult.No)
						{}
					else
					{
						alstItem.Focus();
						return;
					}
				}
                // The bale check runs only when the company INI's DuplicateBaleFlag is "T"; "F" is
                // passed as the default.
                string sDuplicateBaleFlag  = INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyNew", "DuplicateBaleFlag", "F");
                if (sDuplicateBaleFlag == "T")
                {
                    int iDuplicateBaleFlag = 0;
                    iDuplicateBaleFlag = CheckDuplicate_BaleNo();
                    if (iDuplicateBaleFlag > 0)
                    {
                        MessageBox.Show("BaleNo is Already Exits.You Can not Add This Item.", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtBale.Focus();
                        return;
                    }
                }
				int i = 1;
				string sDuplicateAllow = "";

				// A repeat of the same item id in column 4 on another item row only asks for
				// confirmation; it never blocks the add.
				int iTot = dataGridView1.Rows.Count;
				for(int x = 0; x < iTot; x++)
				{
					if(dataGridView1[10, x].Value.ToString() == "I" && x != Introw)
					{
						if(dataGridView1[4, x].Value.ToString() == alstItem.SelId.ToString())
						{
                            sDuplicateAllow = "T";
						}
					}
				}
                if (sDuplicateAllow == "T")
                {
                    DialogResult dlgres = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlgres != DialogResult.No)
                    { }
                    else
                    {
                        alstItem.Focus();
                        return;
                    }
                }
				// i starts at 1 and rises once per item row, so with three item rows the new row
				// is inserted at index 4.
				if(Flag == "N")
				{
					for(int r = 0; r <= dataGridView1.Rows.Count - 1; r++)
					{
						if(dataGridView1[10, r].Value.ToString() == "I")
						{
							i++;
						}
					}
					dataGridView1.Rows.Insert(i, 1);

				}
				else
				{
					i = Introw;
				}

				// Column 0 gets the row index as its serial number.
				dataGridView1[0, i].Value = i; // Sr No.
				dataGridView1[1, i].Value = alstCustParty.SelId; // Party Name

				// With nothing selected in cmbGroup the cast result is null, and reading Value
				// throws into the catch block.
				AmisysItem oitem = (AmisysItem) cmbGroup.SelectedItem;
				int GroupId = int.Parse(oitem.Value.ToString());
				string GroupText = oitem.Text;

				dataGridView1[2, i].Value = GroupId; // Group Id;
				dataGridView1[3, i].Value = GroupText; // Group Text;
				dataGridView1[4, i].Value = alstItem.SelId; // Item Id;
				dataGridView1[5, i].Value = alstItem.SelText; // Item Text;
                dataGridView1[12, i].Value = txtItemRemarks.Text; // Item Remarks;
				dataGridView1[10, i].Value = "I";
				dataGridView1[26, i].Value = txtBale.Text;
				dataGridView1[27, i].Value = txtChartNo.Text;
				dataGridView1[28, i].Value = txtQty.Text; // Qty = PCS
				dataGridView1[29, i].Value = txtMtrs.Text.ToString(); // Mtrs
                double    dblQToInvoiceQty = 0;
                // The chosen unit decides which box feeds columns 32 and 33 and the quantity used
                // for pricing below.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, i].Value = "P"; //QToInvoiceUnit ;
                    dataGridView1[32, i].Value = double.Parse(txtQty.Text); // QToInvoiceQty;
                    dataGridView1[33, i].Value = double.Parse(txtQty.Text); // QInvoicedQty ;
                    dblQToInvoiceQty = double.Parse(txtQty.Text);
                }
                else
                {
                    dataGridView1[31, i].Value = "M"; // QToInvoiceUnit ;
                    dataGridView1[32, i].Value = double.Parse(txtMtrs.Text); // QToInvoiceQty;
                    dataGridView1[33, i].Value = double.Parse(txtMtrs.Text); // QInvoicedQty ;
                    dblQToInvoiceQty = double.Parse(txtMtrs.Text);
                }
                double dblRate = double.Parse(txtRate.Text);
				// Under "SubTotal" the rate box holds the line total, so rate = total / quantity:
				// 500 for 4 PCS gives a rate of 125 and a value of 500, and a zero quantity gives
				// a rate of 0. Column 35 stores the entered total unrounded.
				if(lblrate.Text == "SubTotal")
				{
                    double dblBaseOrderQty = 0;
                    double dblBaseOrderRate = 0;
                    double dblBaseOrderValue = 0;
                    dblBaseOrderQty = dblQToInvoiceQty;
                    dblBaseOrderRate = double.Parse(txtRate.Text);
                    dblBaseOrderValue = dblBaseOrderQty != 0 ? dblBaseOrderRate / dblBaseOrderQty : 0;
                    dblBaseOrderValue = Math.Round(dblBaseOrderValue, 2); // Apply Round
					dataGridView1[34, i].Value = dblBaseOrderValue; // Rate
                    dataGridView1[35, i].Value = dblRate; // InvoicedValue
					
				}
				else
				{
                    // Otherwise value = quantity × rate, rounded to 2 places: 4 × 12.345 = 49.38.
                    double dblBaseOrderQty = 0;
                    double dblBaseOrderRate = 0;
                    double dblBaseOrderValue = 0;
                    dblBaseOrderQty = dblQToInvoiceQty;
                    dblBaseOrderRate = double.Parse(txtRate.Text);
                    dblBaseOrderValue = dblBaseOrderQty * dblBaseOrderRate;
                    dblBaseOrderValue = Math.Round(dblBaseOrderValue, 2); // Apply Round
					dataGridView1[34, i].Value = dblRate; // Rate
                    dataGridView1[35, i].Value = dblBaseOrderValue; // InvoicedValue
				}
				dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.Rows.Count - 1];
				dataGridView1.CurrentCell = dataGridView1[0, i];
                // txtP and txtTotal show the PCS and value cells of the grid's last row, not of
                // the row just written.
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
				txtTotal.Text = dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString();
				alstHSNCode_SelIndexChanged();
				// Returns the form to add mode so the next call inserts a new row.
				Flag = "N";
				btnAdd.Text = "&Add";
				Clear_GridTextBoxes();
			}
			catch(Exception ex)
			{
				// Any exception, including a bad number or a null cell, is shown and logged; cells
				// written before the failure stay in the grid.
				LogMessage = "Err ~ " + this.Name + " ~  " + 
					             System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + 
					             " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

        /// <summary>
        /// Counts item rows, other than row Introw, whose column 26 exactly matches txtBale; a
        /// blank or whitespace-only bale returns 0. The blank test trims, but the match does not,
        /// so " B1" does not match "B1".
        /// </summary>
        public int CheckDuplicate_BaleNo()
        {
            try
            {
                string sTBale = txtBale.Text;
                int iIndex = 0;
                if (sTBale.ToString().Trim() != "")
                {
                    for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                    {
                        if (dataGridView1[10, i].Value.ToString() == "I")
                        {
                            if (i != Introw)
                            {
                                // Empty or null bale cells are skipped, so rows without a bale
                                // never count as matches.
                                if ((dataGridView1[26, i].Value!= null) && (dataGridView1[26, i].Value.ToString() != ""))
                                {
                                    if (dataGridView1[26, i].Value.ToString() == sTBale)
                                    {
                                        iIndex = iIndex + 1;
                                    }
                                }
                            }
                        }
                    }
                }
                return iIndex;
            }
            catch (Exception)
            {
                // Any failure returns 1, which SetAddItemNew reads as a duplicate and so refuses
                // the add.
                return 1;
            }
        }
		#endregion
    }
}
