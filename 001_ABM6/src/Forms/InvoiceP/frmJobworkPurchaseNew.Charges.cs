/*
 * Form logic for a purchase invoice screen, built around dataGridView1. Item rows are marked "I"
 * in column 10, and a fixed block of 33 charge, tax and total rows sits at the bottom of the grid.
 * Clear_Controls resets the entry controls and rebuilds the combo boxes from configuration.
 * Fill_Controls_From_GridView copies the selected item row back into those controls and sets the
 * shared fields IntRow, GvId, GrpId and Flag for later edits. FillSetChargesAndTotal writes the
 * saved values in ObjInvoice into the trailing rows, using ReversSetChargesPerc to split each
 * packed percentage string across several columns. Every method reports its own exceptions through
 * LogMessage, a message box and the exception log, and then returns normally.
 */
using System;
using System.Linq;
using System.Net.Mail;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using ClassLibrary1;
using ObbeNix;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmJobworkPurchaseNew : Form
    {
        #region Data_Members_&_Properties

        /// <summary>
        /// Puts the form back to its blank entry state: it empties the inputs, reads two settings
        /// from the company INI file and refills the combo boxes. Any failure is shown and logged,
        /// and the controls keep whatever state they reached before the exception.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                Weldano.AmiTheme.ClearFormControls(this);
                alstCustomer.Clear();
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                txtChallanNo.Text = "";
                txtBaleNo.Text = "";
                txtRemarks.Text = "";
                txtTransport.Text = "";
                txtDeliveryAt.Text = "";
                txtLrNo.Text = "";
                txtPurchaseInvNo.Text = "";


                // The number format is read from the "PurchasejobworkNew" section. With the
                // default "00000", the check below finds none of its letters, so blnDateWiseNumber
                // keeps its current value.
                string NumberFormate = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchasejobworkNew", "NumberFormate", "00000");
                if (NumberFormate.Contains("M") || NumberFormate.Contains("m") || NumberFormate.Contains("Y") || NumberFormate.Contains("y") || NumberFormate.Contains("D") || NumberFormate.Contains("d"))
                {
                    blnDateWiseNumber = true;
                }



                fill_comboSales();
                fill_comboTDS();
                Fill_ComboItemGrp();
                // Both combos are cleared before they are filled, so calling Clear_Controls again
                // does not add duplicate entries. Setting Text to Items[0] selects the first entry
                // as the default.
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Purchase");
                cmbCashCredit.Items.Add("Cash Purchase");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();

                this.cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");
                cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();

                // This setting is read from the "PurchaseInvoiceNew" section, not from the section
                // used for the number format above. Only the exact value "T" enables it, and a
                // missing key falls back to "F".
                if ("T" == INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "DefaultPurchaseItem", "F"))
                {
                    // The default item id is turned into text and parsed back to an int. A value
                    // that is not an integer throws here, so the catch block runs and the quantity
                    // boxes are not set to "1".
                    alstItem.SelId = int.Parse(Program.oGlobal.DefaultPurchaseItem.ToString());
                    alstItem.SelText = Program.ObjItemDL.GetItemName(alstItem.SelId);
                    txtPcs.Text = "1";
                    txtMeterQty.Text = "1";
                }


            }
            catch (Exception ex)
            {
                // Builds a message of the form "Err ~ <form name> ~ <method>() : <message> Source
                // : <source>". The same format is used by every method in this form, and the text
                // is kept in the LogMessage field.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name.ToString() + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Loads the grid's current row into the item entry controls, so the user can edit it. The
        /// row is copied only when it is an item row, that is, when column 10 is "I" and column 1
        /// contains no 'T'. In that case Flag is set to "E".
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow objRow = new DataGridViewRow();
                // The DataGridViewRow created on the line above is replaced here straight away. If
                // no row is current, objRow is null, and reading objRow.Index lands in the catch
                // block.
                objRow = dataGridView1.CurrentRow;

                // The null and empty checks on column 10 must come first, because reading
                // Value.ToString() on a null cell would throw.
                if (dataGridView1[10, objRow.Index].Value != null && dataGridView1[10, objRow.Index].Value.ToString() != "")
                {
                    if (!(dataGridView1[1, objRow.Index].Value.ToString().Contains('T')))
                    {
                        if (dataGridView1[10, objRow.Index].Value.ToString() == "I")
                        {
                            // IntRow and GvId record which grid row and which stored id are being
                            // edited, for use after this method returns. GvId is read with
                            // Convert.ToInt64, so column 1 must hold a whole number.
                            IntRow = objRow.Index;
                            GvId = Convert.ToInt64(dataGridView1[1, objRow.Index].Value.ToString());
                            GrpId = int.Parse(dataGridView1[2, objRow.Index].Value.ToString());
                            string GrpName = dataGridView1[3, objRow.Index].Value.ToString();
                            cmbGroup.Text = GrpName.ToString();
                            alstItem.SelGroup = GrpName.ToString();
                            alstItem.SelGroupId = GrpId;



                            int ItemId = int.Parse(dataGridView1[4, objRow.Index].Value.ToString());
                            string ItemName = dataGridView1[5, objRow.Index].Value.ToString();
                            alstItem.SelText = ItemName.ToString();
                            alstItem.SelId = ItemId;

                            txtPcs.Text = dataGridView1[28, objRow.Index].Value.ToString();
                            txtMeterQty.Text = dataGridView1[29, objRow.Index].Value.ToString();

                            // Column 31 holds the unit code. Only "M" selects MTRS, and any other
                            // value, including an empty one, falls back to PCS.
                            if (dataGridView1[31, objRow.Index].Value.ToString() == "M")
                            {
                                cmbPCSMtrs.Text = "MTRS";
                            }
                            else
                            {
                                cmbPCSMtrs.Text = "PCS";
                            }

                            txtRate.Text = dataGridView1[34, objRow.Index].Value.ToString();

                            // Setting Flag to "E" marks the entry controls as holding an existing
                            // row, as opposed to a new one.
                            Flag = "E";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name.ToString() + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Handles a row-deleting event by asking the user to confirm. Answering No cancels the
        /// deletion through e.Cancel. Answering Yes lets the row go, and the grid totals are
        /// recalculated only when blnGridChanged is set.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                switch (MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete",
                       MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        if (blnGridChanged)
                        {
                            // The recalculation is queued to run after the row is removed, because
                            // this handler fires before the delete takes effect.
                            this.BeginInvoke(new MethodInvoker(() => Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F")));
                        }
                        break;
                    case DialogResult.No:
                        // Setting e.Cancel keeps the row in the grid. The row is then made visible
                        // again, so a row that was hidden before this point does not stay hidden.
                        e.Cancel = true;
                        if (e.Cancel)
                        {
                            e.Row.Visible = true;
                        }
                        break;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name.ToString() + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes a sequence number into column 0 of every item row. The number is the row's grid
        /// index, not a count of item rows alone: if items sit at rows 0 and 2, they get 0 and 2.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                var RowCount = dataGridView1.Rows.Count;
                for (int i = 0; i < RowCount; i++)
                {
                    // A null cell in column 10 throws here. The catch block then ends the loop, so
                    // the rows after it are not numbered.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = i;
                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name.ToString() + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Moves keyboard focus to the item selector, which is the first entry control.
        /// </summary>
        public void Focus_Function()
        {
            try
            {
                alstItem.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name.ToString() + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Splits a packed string into exactly five comma-separated fields and writes them into row
        /// intRow. The fields go to column 31, column 5 (as a number), column 34, column 2, and the
        /// last one is an optional suffix for column 34. For example, "A,1000,5,B,C" gives 31="A",
        /// 5="1000", 34="5C", 2="B".
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string strText = "";

                strText = strPerc;
                // Fewer than four commas make IndexOf return -1, and Substring then throws. Every
                // write happens after all the parsing, so a malformed string leaves the row
                // unchanged and only shows the error.
                string ispec = strText.Substring(0, strText.IndexOf(','));
                // IndexOf(',') equals the field's length, so the start index and the length both
                // select the rest of the string after the comma. For "A,1000,5,B,C", the first
                // field is "A" and the rest is "1000,5,B,C".
                strText = strText.Substring(strText.IndexOf(',') + 1, strText.Length - ispec.Length - 1);

                string strupto_totalAmt = strText.Substring(0, strText.IndexOf(','));
                strText = strText.Substring(strText.IndexOf(',') + 1, strText.Length - strupto_totalAmt.Length - 1);
                double dbltxtupto_Totalamt = Convert.ToDouble(strupto_totalAmt);

                string strGrossamt = strText.Substring(0, strText.IndexOf(','));
                strText = strText.Substring(strText.IndexOf(',') + 1, strText.Length - strGrossamt.Length - 1);

                string strpercChargesFlag = strText.Substring(0, strText.IndexOf(','));
                strText = strText.Substring(strText.IndexOf(',') + 1, strText.Length - strpercChargesFlag.Length - 1);
                // The fifth field is everything after the fourth comma, so any further commas stay
                // inside it.
                string strpersign = strText;

                dataGridView1[31, intRow].Value = ispec;
                dataGridView1[5, intRow].Value = dbltxtupto_Totalamt.ToString();
                dataGridView1[34, intRow].Value = strGrossamt;
                dataGridView1[2, intRow].Value = strpercChargesFlag;
                // "#" means the field has no suffix, so column 34 keeps the bare value. Any other
                // text is appended, so "5" with suffix "C" becomes "5C".
                if (strpersign == "#")
                {
                    dataGridView1[34, intRow].Value = strGrossamt;
                }
                else
                {
                    dataGridView1[34, intRow].Value = strGrossamt + strpersign;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name.ToString() + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Copies the saved invoice's charges, taxes and totals into the last 33 grid rows. Each
        /// row is addressed by its distance from Rows.Count, so the grid must already end with this
        /// block in its fixed order, with the item rows above it. If there are fewer than 33 rows,
        /// the first write throws and nothing is filled.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            try
            {
                // Rows.Count - 33 holds the first subtotal. The layout that follows is 5 charges,
                // a subtotal, 5 taxes, a subtotal, 5 charges, a subtotal, 5 taxes, a subtotal, 5
                // charges, a subtotal, then round-off and the bill amount: 33 rows in all.
                dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();

                // Each charge or tax row gets the same column layout. Column 4 holds the account
                // id, column 3 the description, columns 31, 5, 34 and 2 come from the packed
                // string, and column 35 holds the amount.
                dataGridView1[4, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01AccId__IM_Charges01AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // ReversSetChargesPerc catches its own errors, so one malformed string shows a
                // message box and the fill then carries on with the remaining rows.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjInvoice.Charges01Perc__IM_Charges01Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02AccId__IM_Charges02AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjInvoice.Charges02Perc__IM_Charges02Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Amt__IM_Charges02Amt.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03AccId__IM_Charges03AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjInvoice.Charges03Perc__IM_Charges03Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Amt__IM_Charges03Amt.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04AccId__IM_Charges04AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjInvoice.Charges04Perc__IM_Charges04Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Amt__IM_Charges04Amt.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05AccId__IM_Charges05AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjInvoice.Charges05Perc__IM_Charges05Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Amt__IM_Charges05Amt.ToString();

                // Subtotal rows receive only an amount in column 35. Their other cells are left as
                // they were.
                dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01AccId__IM_Tax01AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjInvoice.Tax01Perc__IM_Tax01Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02AccId__IM_Tax02AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjInvoice.Tax02Perc__IM_Tax02Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03AccId__IM_Tax03AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjInvoice.Tax03Perc__IM_Tax03Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04AccId__IM_Tax04AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjInvoice.Tax04Perc__IM_Tax04Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05AccId__IM_Tax05AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjInvoice.Tax05Perc__IM_Tax05Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();

                dataGridView1[35, dataGridView1.Rows.Count - 21].Value = ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06AccId__IM_Charges06AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjInvoice.Charges06Perc__IM_Charges06Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Amt__IM_Charges06Amt.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07AccId__IM_Charges07AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjInvoice.Charges07Perc__IM_Charges07Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Amt__IM_Charges07Amt.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08AccId__IM_Charges08AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjInvoice.Charges08Perc__IM_Charges08Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Amt__IM_Charges08Amt.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09AccId__IM_Charges09AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjInvoice.Charges09Perc__IM_Charges09Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10AccId__IM_Charges10AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjInvoice.Charges10Perc__IM_Charges10Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString();

                dataGridView1[35, dataGridView1.Rows.Count - 15].Value = ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 14].Value = ObjInvoice.Tax06AccId__IM_Tax06AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjInvoice.Tax06Perc__IM_Tax06Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 14].Value = ObjInvoice.Tax06Amt__IM_Tax06Amt.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 13].Value = ObjInvoice.Tax07AccId__IM_Tax07AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ObjInvoice.tax07Desc__IM_Tax07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjInvoice.Tax07Perc__IM_Tax07Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 13].Value = ObjInvoice.Tax07Amt__IM_Tax07Amt.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 12].Value = ObjInvoice.Tax08AccId__IM_Tax08AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ObjInvoice.tax08Desc__IM_Tax08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjInvoice.Tax08Perc__IM_Tax08Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 12].Value = ObjInvoice.Tax08Amt__IM_Tax08Amt.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 11].Value = ObjInvoice.Tax09AccId__IM_Tax09AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ObjInvoice.tax09Desc__IM_Tax09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjInvoice.Tax09Perc__IM_Tax09Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 11].Value = ObjInvoice.Tax09Amt__IM_Tax09Amt.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 10].Value = ObjInvoice.Tax10AccId__IM_Tax10AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ObjInvoice.tax10Desc__IM_Tax10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjInvoice.Tax10Perc__IM_Tax10Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 10].Value = ObjInvoice.Tax10Amt__IM_Tax10Amt.ToString();

                dataGridView1[35, dataGridView1.Rows.Count - 9].Value = ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11AccId__IM_Charges11AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ObjInvoice.Charges11Perc__IM_Charges11Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Amt__IM_Charges11Amt.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12AccId__IM_Charges12AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ObjInvoice.Charges12Perc__IM_Charges12Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Amt__IM_Charges12Amt.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13AccId__IM_Charges13AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjInvoice.Charges13Perc__IM_Charges13Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Amt__IM_Charges13Amt.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14AccId__IM_Charges14AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjInvoice.Charges14Perc__IM_Charges14Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Amt__IM_Charges14Amt.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15AccId__IM_Charges15AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Desc__IM_Charges15Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ObjInvoice.Charges15Perc__IM_Charges15Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Amt__IM_Charges15Amt.ToString();

                dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();

                // The round-off row (Rows.Count - 2) gets an account id and an amount but no
                // description or percentage fields.
                dataGridView1[4, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RndOffAccId__IM_RndOffAccId.ToString();
                dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();

                // The last grid row always receives the final bill amount.
                dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {
                // A failure at this point stops the fill part-way: rows already written keep their
                // new values, and the rows after the failing one are left as they were.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name.ToString() + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

    }
}
