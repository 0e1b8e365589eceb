/*
 * Handles the events of a sales challan entry form. The handlers cover Enter-to-Tab navigation,
 * keyword pick lists for transport and delivery city, and filling rate, HSN code and unit when an
 * item is picked. They also generate the challan number, filter keystrokes per field, and
 * calculate GST for the entry line and for the grid rows. An item pick fills txtRate and sets the
 * PCS/Mtrs mode. Changes to pieces or to that mode call GST_Fuction, which reads the entry text
 * boxes and writes discount, taxable, tax and net amounts back. Selected ids in Program.oGlobal
 * are shared with other code and cleared on close. Most handlers catch exceptions, then show and
 * log them through LogMessage.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.Reflection;
using System.Drawing.Printing;
using Microsoft.VisualBasic;
using ClassLibrary1;
using SyncModels;
using Weldano;
using ObbeNix;
using ABM6_Challan;
using ABM_6.MDI;
using ABM6_Item;
using ABM6_Account;

namespace ABM_6.Forms.Challan
{
    public partial class frmSalesChallanGSTNew : System.Windows.Forms.Form
    {
        /// <summary>
        /// Form-level key press: Enter (character 13) is replayed as a Tab keystroke through
        /// SendKeys, so pressing Enter moves focus to the next control in tab order.
        /// </summary>
        private void frmSalesChallanGSTNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                // The error text joins the form name, the current method name got by reflection,
                // the exception message and its source. It is shown to the user and then written
                // to the exception log; the same pattern repeats in the handlers below.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prepares the item pick list. It is placed relative to gbWork and filtered by the group
        /// picked in cmbGroup. It also gets the company object and a search flag read from the
        /// company INI (section "Common", key "ItemFilter", default "false").
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = gbWork.Location.X + 125;
                alstItem.Y_Axis = gbWork.Location.Y + 630;
                // If cmbGroup has no selection, the cast yields null and reading Value throws, so
                // the catch reports it and the remaining properties keep their old values.
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Every cell entry first makes the whole grid read-only, then reopens editing in two cases
        /// only. Column 0 of the second-to-last row is editable. Column 34 of an earlier row is
        /// editable when that row's column 10 holds a non-empty value other than "I". The last row
        /// is never editable. Example with 5 rows: row 4 stays read-only, row 3 column 0 is
        /// editable, and row 1 column 34 is editable when its column 10 is "X" but not when it is
        /// "I" or empty.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {

                dataGridView1.ReadOnly = true;
                if (e.RowIndex != (dataGridView1.Rows.Count - 1))
                {
                    // This test comes before the column 10 check, so column 0 of that row opens
                    // for editing whatever column 10 holds.
                    if (e.RowIndex == (dataGridView1.Rows.Count - 2) && e.ColumnIndex == 0)
                    {
                        dataGridView1.ReadOnly = false;
                    }
                    else if (dataGridView1[10, e.RowIndex].Value != null && dataGridView1[10, e.RowIndex].Value.ToString() != "")
                    {
                        if (dataGridView1[10, e.RowIndex].Value.ToString() == "I")
                        {
                            if (e.ColumnIndex == 28 || e.ColumnIndex == 29 || e.ColumnIndex == 41 || e.ColumnIndex == 48 || e.ColumnIndex == 46 || e.ColumnIndex == 50)
                            {
                            }
                        }
                        else
                        {
                            if (e.ColumnIndex == 34)
                            {
                                // Both lines style the same cell when the column is 34, so the
                                // selection color left on it is LightSeaGreen.
                                dataGridView1[34, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                dataGridView1[e.ColumnIndex, e.RowIndex].Style.SelectionBackColor = Color.LightSeaGreen;
                                dataGridView1.ReadOnly = false;
                            }

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void cmbGroup_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Every key down in the transport box, not only letters, opens a modal keyword list for
        /// keyword group 12. When the dialog closes, the chosen entry's text goes into the box and
        /// focus moves on with a Tab.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                frmList objfrmList = new frmList();
                objfrmList.strKeyCode = "Transport";
                objfrmList.Text = "Transport";
                objfrmList.intKeyNo = 12;
                if ((e.KeyValue >= 65 && e.KeyValue <= 90))
                {
                    objfrmList.InputText = e.KeyCode.ToString();
                }
                // Key codes 65 to 90 are A to Z, so a letter becomes the list's starting search
                // text. Any other key sets it to empty, which overrides the assignment just above.
                if (Convert.ToInt32((e.KeyCode)) >= 65 && Convert.ToInt32((e.KeyCode)) <= 90)
                {
                    objfrmList.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    objfrmList.InputText = "";
                }
                List<ABM6_Item.Keyword> objkeyword = new List<ABM6_Item.Keyword>();
                // Keywords are loaded again on each key press. Each one becomes an AmisysItem made
                // of its value and group number, in the order FillList returns them.
                objkeyword = Program.ObjKeywordDL.FillList(objfrmList.intKeyNo);

                List<Weldano.AmisysItem> alst = new List<Weldano.AmisysItem>();
                for (int i = 0; i < objkeyword.Count; i++)
                {
                    alst.Add(new AmisysItem(objkeyword[i].KeyValue__Z_KeyValue, objkeyword[i].GrpNo__Z_GrpNo));
                }
                objfrmList.Myitems = alst;

                objfrmList.X_Axis = gbWork.Location.X + 115;
                objfrmList.Y_Axis = txtTransport.Location.Y - 5;
                objfrmList.W_Width = 320;
                objfrmList.H_Height = 350;

                // The list is told whether Enter opened it. The flag is true only for Keys.Return.
                if (e.KeyCode == Keys.Return)
                {
                    objfrmList.EnterKeyPressed = true;
                }
                else
                {
                    objfrmList.EnterKeyPressed = false;
                }
                objfrmList.ShowDialog();
                // If the dialog gives back no SelItem, reading its Text throws, the catch reports
                // it, and txtTransport keeps its old text.
                Weldano.AmisysItem SelItem = objfrmList.SelItem;
                txtTransport.Text = SelItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs when the item list selection changes. It stores the selected id globally, then
        /// reads the item's invoice data with a party id chosen by the company INI setting
        /// "PurchaseInvoiceNew"/"ItemRateType" (default "1"). Type "5" passes 0, "2" passes the
        /// selected customer, "4" the selected agent, and "1" or any other value passes 0. For
        /// types 5, 2 and 4, CRate is used when it is above zero and IM_PRate1 otherwise. The other
        /// types always use IM_PRate1. HSN, unit and PCS/Mtrs mode then come from the same data.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                Program.oGlobal.SelectedItemId = alstItem.SelId;
                // With SelId of 0 or below, only the global id is updated; the rate, HSN and unit
                // fields keep their values.
                if (alstItem.SelId > 0)
                {
                    DataTable dt = new DataTable();

                    // Check The ItemRate Type in Company wise
                    string Item_Inv_RateType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "ItemRateType", "1");
                    long custno = 0;
                    if (Item_Inv_RateType == "5")
                    {
                        // Example: with type "5" and CRate "0" the rate box gets IM_PRate1; with
                        // CRate "125.5" it gets "125.5".
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(custno, (long)alstItem.SelId);
                        // The loop body reads only row 0, so any non-empty table gives the first
                        // row's values and an empty table leaves txtRate unchanged. A CRate that
                        // is empty or not numeric makes double.Parse throw, which is caught below.
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            if (double.Parse(dt.Rows[0]["CRate"].ToString()) > 0)
                            {
                                txtRate.Text = dt.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                txtRate.Text = dt.Rows[0]["IM_PRate1"].ToString();
                            }
                        }
                    }
                    else if (Item_Inv_RateType == "2")
                    {
                        // Customer-wise rates pass the id of the customer picked in
                        // alstcustomerNew. An id of 0 means no customer is picked, and the call
                        // then looks up the same way as type "5".
                        custno = alstcustomerNew.SelId;
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(custno, (long)alstItem.SelId);
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            if (double.Parse(dt.Rows[0]["CRate"].ToString()) > 0)
                            {
                                txtRate.Text = dt.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                txtRate.Text = dt.Rows[0]["IM_PRate1"].ToString();
                            }
                        }
                    }
                    else if (Item_Inv_RateType == "4")// if ItemRateType is Agent Wise
                    {
                        custno = alstAgent.SelId;
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(custno, (long)alstItem.SelId);
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            if (double.Parse(dt.Rows[0]["CRate"].ToString()) > 0)
                            {
                                txtRate.Text = dt.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                txtRate.Text = dt.Rows[0]["IM_PRate1"].ToString();
                            }
                        }
                    }
                    else if (Item_Inv_RateType == "1")//if Primary Rate
                    {
                        // Primary rate ignores CRate entirely and takes IM_PRate1 from the first
                        // row.
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(custno, (long)alstItem.SelId);
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            txtRate.Text = dt.Rows[0]["IM_PRate1"].ToString();
                        }
                    }
                    else//default Primary Rate
                    {
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(custno, (long)alstItem.SelId);
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            txtRate.Text = dt.Rows[0]["IM_PRate1"].ToString();
                        }
                    }

                    // HSN selection, unit name and PCS/Mtrs mode are set from the first row of
                    // whichever table the branch above loaded. An empty table leaves all of them
                    // untouched.
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                       
                        // long.Parse throws when IM_HSNId is empty. The catch then stops the
                        // method before the unit fields are set.
                        alstHSNCode.SelId = long.Parse(dt.Rows[0]["IM_HSNId"].ToString());
                        alstHSNCode.SelText = dt.Rows[0]["HSNCode"].ToString();
                        cmbUnit.Text = dt.Rows[0]["UnitName"].ToString();
                        // The unit id is compared as text with Program.oGlobal.MtrsUnit. A match
                        // picks the combo's second item, and anything else picks the first. This
                        // needs at least two items in cmbPCSMtrs.
                        if (dt.Rows[0]["IM_UnitId"].ToString() == Program.oGlobal.MtrsUnit.ToString())
                        {
                            cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
                        }
                        else
                        {
                            cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Generates the next challan number. The prefix is always set to "C" and passed to the
        /// data layer. With date-wise numbering, the month and day of dtpDate are passed too;
        /// otherwise both are 0. txtInvNo gets the plain number, and txtInvoiceNo gets the
        /// formatted number for the "SalesGChallanNew" setting and the chosen date. Errors here are
        /// only shown, not written to the log.
        /// </summary>
        public void Get_InvNo()
        {
            try
            {
                string strDefaultPrefix = "C";

                // Any prefix already in txtPrefix is overwritten before it is read back.
                txtPrefix.Text = strDefaultPrefix;

                string strPrefix = txtPrefix.Text;
                int intMonth = 0;
                int intDate = 0;
                if (blnDateWiseNumber)
                {
                    intMonth = dtpDate.Value.Month;
                    intDate = dtpDate.Value.Day;
                }
                int intInvNo = ObjChallanPDL.GetInvNoTypeWise_Challan(strPrefix, 0, intMonth, intDate);
                txtInvNo.Text = intInvNo.ToString();
                txtInvoiceNo.Text = ObjChallanPDL.GetInvoiceNumber(intInvNo, "SalesGChallanNew", dtpDate.Value);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Works like the transport lookup, using the city keyword group 2, with the list placed
        /// near the top right of gbWork. Here InputText is set only for letter keys; other keys
        /// leave it at whatever frmList starts with.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                frmList objfrmList = new frmList();
                objfrmList.strKeyCode = "City";
                objfrmList.intKeyNo = 2;
                if ((e.KeyValue >= 65 && e.KeyValue <= 90))
                {
                    objfrmList.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> objkeyword = new List<ABM6_Item.Keyword>();
                objkeyword = Program.ObjKeywordDL.FillList(objfrmList.intKeyNo);

                List<Weldano.AmisysItem> alst = new List<Weldano.AmisysItem>();
                for (int i = 0; i < objkeyword.Count; i++)
                {
                    alst.Add(new AmisysItem(objkeyword[i].KeyValue__Z_KeyValue, objkeyword[i].GrpNo__Z_GrpNo));
                }
                objfrmList.Myitems = alst;

                objfrmList.X_Axis = gbWork.Location.X + 650;
                objfrmList.Y_Axis = gbWork.Location.Y + 45;
                objfrmList.W_Width = 300;
                objfrmList.H_Height = 350;

                if (e.KeyCode == Keys.Return)
                {
                    objfrmList.EnterKeyPressed = true;
                }
                else
                {
                    objfrmList.EnterKeyPressed = false;
                }
                objfrmList.ShowDialog();
                Weldano.AmisysItem SelItem = objfrmList.SelItem;
                txtDeliveryAt.Text = SelItem.Text;
                SendKeys.Send("{TAB}");
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// Only digits (48 to 57) and backspace (8) get through. Every other character, including
        /// Enter and '.', is marked handled and dropped, so the number box takes whole numbers
        /// only.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((((e.KeyChar < 48) || (e.KeyChar > 57)) & (e.KeyChar != 8)))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Attaches a key filter to the cell editor each time one is shown. Column 3 gets
        /// AmiGridView.AllowAll and column 34 gets AmiGridView.CheckKeyDigitForInvoice. The filter
        /// is attached only when the cell is in column 34, in the last row, or in a row whose
        /// column 10 is not "I".
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell activeCell = this.dataGridView1.CurrentCell;
                // This holds the row count, so rowindex == colCount - 1 means the last row.
                int colCount = this.dataGridView1.Rows.Count;
                int columnindex = activeCell.ColumnIndex;

                int rowindex = activeCell.RowIndex;
                // Short-circuit order keeps column 10 from being read for column 34 or the last
                // row. In other rows, a null column 10 throws and the catch below reports it.
                if (columnindex == 34 || rowindex == colCount - 1 || dataGridView1[10, rowindex].Value.ToString() != "I")
                {
                    if (columnindex == 3)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.AllowAll);
                    }
                    if (columnindex == 34)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void cmbSales_KeyPress(object sender, KeyPressEventArgs e)
        {
        }
        private void cmbSales_Click(object sender, EventArgs e)
        {
        }
        private void cmbSales_Leave(object sender, EventArgs e)
        {
        }

        private void cmbSales_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// A new challan date is copied to the customer reference date and the order date. With
        /// date-wise numbering the challan number is generated again, because Get_InvNo then
        /// depends on the month and day.
        /// </summary>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                dtpcustrefdate.Value = dtpDate.Value;
                dtpOrderDate.Value = dtpDate.Value;
                if (blnDateWiseNumber)
                {
                    Get_InvNo();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtMtrs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Metres share the numeric key filter in KeyPressValidation, which takes the text
                // box by reference.
                KeyPressValidation(ref txtMtrs, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// On close, the four global selection ids are reset to 0. Program.frmZChallansalesNew is
        /// then given a new instance, so that reference no longer points at this closed form.
        /// </summary>
        private void frmSalesChallanGSTNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZChallansalesNew = new frmSalesChallanGSTNew();
        }
        /// <summary>
        /// Leaving the item list moves focus to the pieces box only when the INI setting
        /// "SalesGChallanNew"/"ItemLeave" is exactly "T". The default "F", or any other value,
        /// leaves normal tab order in place.
        /// </summary>
        private void alstItem_Leave(object sender, EventArgs e)
        {
            if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGChallanNew", "ItemLeave", "F") == "T")
            {
                txtPcs.Focus();
            }
        }
        private void txtcgstper_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The tax percent and tax amount boxes below all use the same KeyPressValidation
            // filter as metres.
            KeyPressValidation(ref txtcgstper, e);
        }
        private void txtsgstper_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtsgstper, e);
        }
        private void txtIgstPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtIgstPer, e);
        }
        private void txtcgstAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtcgstAmt, e);
        }
        private void txtsgstAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtsgstAmt, e);
        }
        private void txtigstAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtigstAmt, e);
        }
        /// <summary>
        /// The discount box accepts three forms: a percent written with '%', a fixed amount written
        /// with '=', or a plain number taken as a percent. The allowed keys depend on what the text
        /// already holds, checked in this order. With '.' present: digits, backspace, '=' and '%'.
        /// With '=' present: digits, backspace and '.'. With '%' present: digits, backspace and
        /// '.'. With none of these: all of those keys. Caret position is not checked, so "10=" can
        /// be typed, and "=12.5" falls into the first branch.
        /// </summary>
        private void txtDiscper_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Once a '.' is in the text, another '.' (46) is blocked, but '=' (61) and '%' (37)
            // are still allowed.
            if (txtDiscper.Text.Contains("."))
            {
                if ((((e.KeyChar < 48) || (e.KeyChar > 57)) & (e.KeyChar != 8) && (e.KeyChar != 61) & (e.KeyChar != 37)))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else if(txtDiscper.Text.Contains("="))
            {
                if ((((e.KeyChar < 48) || (e.KeyChar > 57)) & (e.KeyChar != 8) && (e.KeyChar!=46)))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else if (txtDiscper.Text.Contains("%"))
            {
                if ((((e.KeyChar < 48) || (e.KeyChar > 57)) & (e.KeyChar != 8) && (e.KeyChar != 46)))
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
                if ((((e.KeyChar < 48) || (e.KeyChar > 57)) & (e.KeyChar != 8) && (e.KeyChar != 46) & (e.KeyChar != 61) & (e.KeyChar != 37)))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
        }
        private void txtDiscAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtDiscAmt, e);
        }
        private void txtPcs_TextChanged(object sender, EventArgs e)
        {
            // Pieces and the PCS/Mtrs mode both change the line amount, so each recalculates the
            // whole entry line.
            GST_Fuction();
        }
        private void cmbPCSMtrs_SelectedIndexChanged(object sender, EventArgs e)
        {
            GST_Fuction();
        }

        /// <summary>
        /// Calculates the entry line from its text boxes. Gross is rate × pieces when the mode text
        /// is "PCS" and rate × metres otherwise, rounded to 2 places away from zero. The discount
        /// is taken off to give the taxable amount. An unregistered party without reverse charge
        /// pays no tax; otherwise CGST, SGST and IGST are each taxable × percent / 100, rounded.
        /// Example: rate 50, 3 pieces, discount "10" gives 150, 15 off, taxable 135. CGST and SGST
        /// at 2.5 are 3.38 each (from 3.375), so total GST is 6.76 and net is 141.76.
        /// </summary>
        public void GST_Fuction()
        {
            try
            {
                double pcs = 0;
                double mts = 0;
                double rate = 0;
                double totalamt = 0;
                double disper = 0;
                double catalogdisc = 0;
                double taxableamt = 0;
                double cgstper = 0;
                double sgstper = 0;
                double igstper = 0;
                double cgstAmt = 0;
                double sgstAmt = 0;
                double igstAmt = 0;
                double TotalGSTAmt = 0;

                if (txtPcs.Text.ToString().Trim() != "")
                {
                    // Empty boxes count as zero. Text that double.Parse can't read, such as "." or
                    // "1,2,3" under the current culture, throws, and the catch below leaves the
                    // outputs partly updated.
                    pcs = double.Parse(txtPcs.Text.ToString());
                }
                if (txtMtrs.Text.ToString().Trim() != "")
                {
                    mts = double.Parse(txtMtrs.Text.ToString());
                }
                if (txtRate.Text.ToString().Trim() != "")
                {
                    rate = double.Parse(txtRate.Text.ToString());
                }
                // Only the exact text "PCS" uses pieces; any other text, including an empty combo,
                // uses metres.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    totalamt = rate * pcs;
                }
                else
                {
                    totalamt = rate * mts;
                }
                totalamt = Math.Round(totalamt, 2, MidpointRounding.AwayFromZero);
                txtTotal1.Text = totalamt.ToString();
                if (txtDiscper.Text.ToString().Trim() != "")
                {
                    // With '%', the discount is that percent of gross. Unlike the plain-number
                    // branch, it is not rounded, so "12.5%" of 99.99 gives 12.49875.
                    if (txtDiscper.Text.Contains("%"))
                    {
                        string str = txtDiscper.Text.ToString();
                        str = str.Replace("%", string.Empty);
                        // A lone '%' or '=' leaves the discount at zero instead of failing to
                        // parse.
                        if (str.Trim().Length > 0)
                        {
                            disper = double.Parse(str.ToString());
                            catalogdisc = totalamt * disper / 100;

                        }
                    }
                    else if (txtDiscper.Text.Contains("="))
                    {
                        string str = txtDiscper.Text.ToString();
                        str = str.Replace("=", string.Empty);
                        if (str.Trim().Length > 0)
                        {
                            // With '=', the number is a fixed discount amount taken straight off
                            // gross, e.g. "=20" on 150 leaves a taxable 130.
                            catalogdisc = double.Parse(str.ToString());
                        }
                    }
                    else
                    {
                        // A plain number is a percent of gross rounded to 2 places, so "10" on 150
                        // gives 15.
                        disper = double.Parse(txtDiscper.Text.ToString());
                        catalogdisc = totalamt * disper / 100;
                        catalogdisc = Math.Round(catalogdisc, 2, MidpointRounding.AwayFromZero);
                    }
                }
                txtDiscAmt.Text = catalogdisc.ToString();
                taxableamt = totalamt - catalogdisc;
                txtTaxableAmt.Text = taxableamt.ToString();
                // The party test compares the combo text exactly with "UnRegistered". Reverse
                // charge makes even an unregistered party pay tax.
                if (cmbRegisterd.Text == "UnRegistered" && chkReverseCharge.Checked == false)
                {
                    // All three amounts are still zero here, so total GST is 0 and net equals the
                    // taxable amount.
                    txtcgstAmt.Text = cgstAmt.ToString();
                    txtsgstAmt.Text = sgstAmt.ToString();
                    txtigstAmt.Text = igstAmt.ToString();
                    TotalGSTAmt = cgstAmt + sgstAmt + igstAmt;
                    txtTotalGST.Text = TotalGSTAmt.ToString();
                    TotalGSTAmt = taxableamt + TotalGSTAmt;
                    txtNetAmt.Text = TotalGSTAmt.ToString();
                }
                else
                {
                    if (txtcgstper.Text.ToString().Trim() != "")
                    {
                        cgstper = double.Parse(txtcgstper.Text.ToString());
                    }
                    // An empty percent box leaves that percent at 0, so its amount is 0.
                    cgstAmt = (taxableamt * cgstper) / 100;
                    cgstAmt = Math.Round(cgstAmt, 2, MidpointRounding.AwayFromZero);
                    txtcgstAmt.Text = cgstAmt.ToString();
                    if (txtsgstper.Text.ToString().Trim() != "")
                    {
                        sgstper = double.Parse(txtsgstper.Text.ToString());
                    }
                    sgstAmt = (taxableamt * sgstper) / 100;
                    sgstAmt = Math.Round(sgstAmt, 2, MidpointRounding.AwayFromZero);
                    txtsgstAmt.Text = sgstAmt.ToString();
                    if (txtIgstPer.Text.ToString().Trim() != "")
                    {
                        igstper = double.Parse(txtIgstPer.Text.ToString());
                    }
                    igstAmt = (taxableamt * igstper) / 100;
                    igstAmt = Math.Round(igstAmt, 2, MidpointRounding.AwayFromZero);
                    txtigstAmt.Text = igstAmt.ToString();
                    TotalGSTAmt = cgstAmt + sgstAmt + igstAmt;
                    txtTotalGST.Text = TotalGSTAmt.ToString();
                    TotalGSTAmt = taxableamt + TotalGSTAmt;
                    txtNetAmt.Text = TotalGSTAmt.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Works out the taxes again for every grid row whose column 10 holds "I", taking the
        /// stored taxable amount from column 45, using the same registered/reverse-charge rule as
        /// the entry line. A row with nothing in column 10, such as the new row, is skipped.
        /// </summary>
        public void GST_Fuction_Grid()
        {
            try
            {
                // Every grid row is visited, but only rows whose column 10 is exactly "I" are
                // changed.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value != null && dataGridView1[10, i].Value.ToString() == "I")
                    {
                        double taxableamt = 0;
                        double cgstper = 0;
                        double sgstper = 0;
                        double igstper = 0;
                        double cgstAmt = 0;
                        double sgstAmt = 0;
                        double igstAmt = 0;
                        double TotalGSTAmt = 0;
                        // Column 45 must hold a number on each "I" row. If it is null or not
                        // numeric, the conversion throws, the catch ends the loop, and rows after
                        // it keep their old amounts.
                        taxableamt = Convert.ToDouble(dataGridView1[45, i].Value.ToString());//TaxableAmount
                        // The party test reads the form header, not the row, so every "I" row
                        // follows the same tax rule.
                        if (cmbRegisterd.Text == "UnRegistered" && chkReverseCharge.Checked == false)
                        {
                            dataGridView1[47, i].Value = cgstAmt.ToString();//47 cgstAmt
                            dataGridView1[49, i].Value = sgstAmt.ToString();//49 sgstAmt
                            dataGridView1[51, i].Value = igstAmt.ToString();//51 igstAmt
                            TotalGSTAmt = cgstAmt + sgstAmt + igstAmt;
                            dataGridView1[52, i].Value = TotalGSTAmt.ToString();//52 Total GST
                            TotalGSTAmt = taxableamt + TotalGSTAmt;
                            dataGridView1[55, i].Value = TotalGSTAmt.ToString();//55 Net Amount
                        }
                        else
                        {
                            // An empty or null percent cell counts as zero. Example: taxable 1000
                            // with column 46 "9", column 48 "9" and column 50 empty gives CGST 90,
                            // SGST 90, IGST 0, total GST 180 and net 1180.
                            if (dataGridView1[46, i].Value != null && dataGridView1[46, i].Value.ToString().Trim() != "")
                            {
                                cgstper = double.Parse(dataGridView1[46, i].Value.ToString());//CGST%
                            }
                            cgstAmt = (taxableamt * cgstper) / 100;
                            cgstAmt = Math.Round(cgstAmt, 2, MidpointRounding.AwayFromZero);
                            dataGridView1[47, i].Value = cgstAmt.ToString();//47 cgstAmt
                            if (dataGridView1[48, i].Value != null && dataGridView1[48, i].Value.ToString().Trim() != "")
                            {
                                sgstper = double.Parse(dataGridView1[48, i].Value.ToString());//SGST%
                            }
                            sgstAmt = (taxableamt * sgstper) / 100;
                            sgstAmt = Math.Round(sgstAmt, 2, MidpointRounding.AwayFromZero);
                            dataGridView1[49, i].Value = sgstAmt.ToString();//49 SGSTAmount
                            if (dataGridView1[50, i].Value != null && dataGridView1[50, i].Value.ToString().Trim() != "")
                            {
                                igstper = double.Parse(dataGridView1[50, i].Value.ToString());//IGST%
                            }
                            // IGST is worked out the same way. The three amounts are summed into
                            // column 52, and taxable plus that sum goes into column 55.
                            igstAmt = (taxableamt * igstper) / 100;
                            igstAmt = Math.Round(igstAmt, 2, MidpointRounding.AwayFromZero);
                            dataGridView1[51, i].Value = igstAmt.ToString();//51 igstAmt
                            TotalGSTAmt = cgstAmt + sgstAmt + igstAmt;
                            dataGridView1[52, i].Value = TotalGSTAmt.ToString();//52 Total GST
                            TotalGSTAmt = taxableamt + TotalGSTAmt;
                            dataGridView1[55, i].Value = TotalGSTAmt.ToString();//55 Net Amount
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
