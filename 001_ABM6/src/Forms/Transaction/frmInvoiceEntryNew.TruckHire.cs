/*
 * Handles the truck-hire part of the invoice entry form: key filters and pickers for truck type,
 * consignor, driver and expense accounts, and recalculation when amount fields change. Most amount
 * boxes' TextChanged handlers call Calcutaion_Total, so one edit refreshes the totals. TDS works
 * as a chain: changing the TDS percent writes txtTDSAmt, whose own TextChanged then recalculates.
 * Errors in the handlers are caught, shown in a message box and written to the exception log
 * through Program.oGlobal.objLog; Set_HamaliCharges logs them without showing a message.
 */
#region Using


using System;
using System.Data;
using System.Windows.Forms;
using Weldano;

using System.Collections.Generic;
using ABM6_Item;
using System.Linq;

#endregion

namespace ABM_6.Forms.Transaction
{
    public partial class frmInvoiceEntryNew : Form
    {
        /// <summary>
        /// Tab returns at once so focus moves on without opening the picker; any other key opens a
        /// modal list of keywords and writes the chosen text into the truck type box.
        /// </summary>
        private void txtTruckType_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Tab)
                {
                    return;
                }
                else
                {
                    Weldano.AmisysItem MyCountry;
                    ABM_6.MDI.frmList objfrmList = new MDI.frmList();
                    objfrmList.strKeyCode = "TruckType";
                    // The picker loads its entries by this keyword group number through
                    // Program.ObjKeywordDL.FillList.
                    objfrmList.intKeyNo = 68;

                    // Key values 65 to 90 are the letter keys A to Z; the letter is passed as
                    // starting text so the list opens already filtered on it. Digits and other
                    // keys open the list with no starting text.
                    if ((e.KeyValue >= 65) && (e.KeyValue <= 90))
                    {
                        objfrmList.InputText = e.KeyCode.ToString();
                    }

                    List<Keyword> MyItemClass = new List<Keyword>();
                    MyItemClass = Program.ObjKeywordDL.FillList(objfrmList.intKeyNo);
                    List<Weldano.AmisysItem> MyItem = new List<AmisysItem>();

                    for (int i = 0; i < MyItemClass.Count; i++)
                    {
                        // Each keyword is copied into an AmisysItem holding its text and group
                        // number, which is the item type the list form displays.
                        MyItem.Add(new Weldano.AmisysItem(MyItemClass[i].KeyValue__Z_KeyValue, (long)MyItemClass[i].GrpNo__Z_GrpNo));
                    }

                    objfrmList.Myitems = MyItem;
                    // The list is placed relative to the gbWork group box, so moving that box
                    // moves the popup too.
                    objfrmList.X_Axis = gbWork.Location.X + 180;
                    objfrmList.Y_Axis = gbWork.Location.Y - 75;
                    objfrmList.W_Width = 300;
                    objfrmList.H_Height = 350;
                    objfrmList.ShowDialog();

                    // ShowDialog blocks until the list closes, so SelItem holds the user's choice
                    // by the time it is read here.
                    MyCountry = objfrmList.SelItem;
                    txtTruckType.Text = MyCountry.Text;

                    // Moves focus to the next control, as if the user had pressed Tab after
                    // choosing.
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                // The message names the form, the method and the exception's message and source.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbLRno_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Points the consignor list at company Program.MyCmp2 and limits it to accounts in the
        /// customer and supplier groups.
        /// </summary>
        private void alstconsignor_ShowList()
        {
            alstconsignor.X_Axis = gbWork.Location.X + 125;
            alstconsignor.Y_Axis = (gbWork.Location.Y + 90);
            alstconsignor.objCmp = Program.MyCmp2;
            // Both group numbers are joined into one comma-separated string, e.g. "12,15", for the
            // list's GrpNo filter.
            string grpno = Program.oGlobal.GrpCustomer.ToString() + "," + Program.oGlobal.GrpSupplier.ToString();
            alstconsignor.GrpNo = grpno;
        }

        /// <summary>
        /// Copies the chosen consignor's id and text into alstcustomerNew, so that list shows the
        /// same account.
        /// </summary>
        private void alstconsignor_SelIndexChanged()
        {
            alstcustomerNew.SelId = alstconsignor.SelId;
            alstcustomerNew.SelText = alstconsignor.SelText;
        }
        /// <summary>
        /// Amount entry is filtered by the shared KeyPressValidation, which gets the text box by
        /// reference.
        /// </summary>
        private void txtBillAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtBillAmt, e);
        }

        /// <summary>
        /// Limits the driver list to the driver account group, placed at the same spot as the
        /// consignor list.
        /// </summary>
        private void alstDriver_ShowList()
        {
            alstDriver.X_Axis = gbWork.Location.X + 125;
            alstDriver.Y_Axis = (gbWork.Location.Y + 90);
            alstDriver.objCmp = Program.MyCmp2;
            string grpno = Program.oGlobal.GrpDriver.ToString();
            alstDriver.GrpNo = grpno;
        }

        /// <summary>
        /// Both expense lists draw from the indirect expense group, so either can pick the same
        /// accounts.
        /// </summary>
        private void alstExpesne1_ShowList()
        {
            alstExpesne1.X_Axis = gbWork.Location.X + 125;
            alstExpesne1.Y_Axis = (gbWork.Location.Y + 90);
            alstExpesne1.objCmp = Program.MyCmp2;
            string grpno = Program.oGlobal.GrpInDirectExp.ToString();
            alstExpesne1.GrpNo = grpno;
        }

        private void alstExpesne2_ShowList()
        {
            alstExpesne2.X_Axis = gbWork.Location.X + 125;
            alstExpesne2.Y_Axis = (gbWork.Location.Y + 90);
            alstExpesne2.objCmp = Program.MyCmp2;
            string grpno = Program.oGlobal.GrpInDirectExp.ToString();
            alstExpesne2.GrpNo = grpno;
        }

        private void alstDriver_SelIndexChanged()
        {
            try
            {
                // A SelId of zero or less means no driver is chosen, so the contact box is left
                // unchanged.
                if (alstDriver.SelId > 0)
                {
                    DataTable dtAccount = new DataTable();
                    Program.ObjAccountDL.ReadAccountNew_salesamt_DataTable(alstDriver.SelId, ref dtAccount, "I");
                    // Only the first returned row is used; if the account has no row, txtCtNo
                    // keeps its previous text.
                    if (dtAccount.Rows.Count > 0)
                    {
                        txtCtNo.Text = dtAccount.Rows[0]["AD_CtMob1"].ToString();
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

        private void txtTruckHireChange_TextChanged(object sender, EventArgs e)
        {
            Calcutaion_Total();
        }


        /// <summary>
        /// Recomputes the TDS amount from the gross amount and the TDS percent. Blank or unparsable
        /// text counts as 0, so a cleared percent gives a TDS amount of 0.
        /// </summary>
        private void txtTDSPer_TextChanged(object sender, EventArgs e)
        {
            double tdsPerAmt = 0, tdsAmt = 0, grossAmt = 0;

            if (txtTDSPer.Text.ToString().Trim() != "")
            {
                double.TryParse(txtTDSPer.Text, out tdsPerAmt);
            }
            if (txtGrossAmt.Text.ToString().Trim() != "")
            {
                double.TryParse(txtGrossAmt.Text, out grossAmt);
            }

            // Example: a gross of 12345.67 at 1 percent gives 123.4567, which rounds to 123.46.
            tdsAmt = grossAmt * tdsPerAmt / 100;
            tdsAmt = System.Math.Round(tdsAmt, 2, MidpointRounding.AwayFromZero);
            // Setting this text fires txtTDSAmt_TextChanged, which runs Calcutaion_Total, so the
            // totals follow the new TDS.
            txtTDSAmt.Text = Convert.ToString(tdsAmt);
        }

        private void txtHamali_TextChanged(object sender, EventArgs e)
        {
            Calcutaion_Total();
        }

        private void txtCheckPost_TextChanged(object sender, EventArgs e)
        {
            Calcutaion_Total();
        }

        private void txtExpenseAmt1_TextChanged(object sender, EventArgs e)
        {
            Calcutaion_Total();
        }

        private void txtExpenseAmt2_TextChanged(object sender, EventArgs e)
        {
            Calcutaion_Total();
        }

        /// <summary>
        /// Left empty, so editing the gross amount does not refresh the TDS amount; only a change
        /// to the TDS percent does.
        /// </summary>
        private void txtGrossAmt_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtDetention_TextChanged(object sender, EventArgs e)
        {
            Calcutaion_Total();
        }


        private void alstTruck_SelIndexChanged()
        {

        }

        private void txtTDSAmt_TextChanged(object sender, EventArgs e)
        {

            Calcutaion_Total();
        }

        private void txtAdvancePaid_TextChanged(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbHamalipaid_SelectedIndexChanged(object sender, EventArgs e)
        {
            Calcutaion_Total();
        }



        /// <summary>
        /// Fills the truck hire and check post boxes from columns 35 and 50 of the grid row at
        /// index Count minus 33.
        /// </summary>
        public void Set_HamaliCharges()
        {
            try
            {
                // With fewer than 33 rows the index is negative and the grid throws; the catch
                // below only logs it. A null cell value also throws here.
                txtTruckHireChange.Text = dataGridView1[35, dataGridView1.Rows.Count - (33)].Value.ToString();
                txtCheckPost.Text = dataGridView1[50, dataGridView1.Rows.Count - (33)].Value.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void txtCtNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Accepts only digits and backspace (char 8) for the contact number; every other typed
            // character is discarded by setting Handled.
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8)
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        private void txtRndOff_TextChanged(object sender, EventArgs e)
        {
            Calcutaion_Total();
        }

        /// <summary>
        /// Filters round-off typing so the box holds digits with at most one '.' and one '-'. Only
        /// whether the text already contains '.' or '-' is checked, not where the caret is.
        /// </summary>
        private void txtRndOff_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Once a '.' or '-' is present, the branches below stop that same character from being
            // typed again.
            if (txtRndOff.Text.Contains('.') || txtRndOff.Text.Contains('-'))
            {

                if (txtRndOff.Text.Contains('.'))
                {

                    // With a '.' present: digits and backspace pass, and '-' passes only while the
                    // text has no '-' yet.
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8 && (e.KeyChar != '-' || txtRndOff.Text.Contains('-')))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else if (txtRndOff.Text.Contains('-'))
                {

                    // With a '-' but no '.': digits, backspace and a first '.' pass.
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8 && e.KeyChar != '.')
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }


            }
            else
            {
                // With neither sign present: digits, backspace, '.' and '-' all pass.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8 && e.KeyChar != '.' && e.KeyChar != '-')
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        private void txtNetLRAmt_TextChanged(object sender, EventArgs e)
        {
            Calcutaion_Total();
        }

        private void txtNetLRAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// Both expense amounts use the same key filter as the bill amount.
        /// </summary>
        private void txtExpenseAmt1_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtExpenseAmt1, e);
        }

        private void txtExpenseAmt2_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtExpenseAmt2, e);
        }

        private void txtRcvdAmt_TextChanged(object sender, EventArgs e)
        {
        }

        private void alstExpesne1_Load(object sender, EventArgs e)
        {

        }

        private void txtNetAmt_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtTaxableAmt_TextChanged(object sender, EventArgs e)
        {
            
        }
    }
}
