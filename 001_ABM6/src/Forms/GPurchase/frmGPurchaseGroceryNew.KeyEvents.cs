/*
 * Keyboard, focus and calculation handlers for an entry form that records bought items with GST:
 * text boxes select their contents on entry, Enter is turned into Tab, some boxes accept only
 * digits, and lookup boxes open a modal list built from keyword lists. Picking an item fills the
 * rate, HSN and unit fields from an item query whose rate source comes from a company INI setting.
 * The invoice number is fetched from ObjPurchaseDL from the selected series and, when
 * blnDateWiseNumber is set, from the date, so dtpDate_ValueChanged fetches it again on every date
 * change. GST_Fuction turns a tax-inclusive rate into taxable, tax and net amounts for the entry
 * fields, and GST_Fuction_Grid does the same per grid row from its taxable amount. Every catch
 * block writes its message into the shared LogMessage field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using Weldano;
using ClassLibrary1;
using ABM6_Item;
using ABM6_Account;
using IxveRix;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using LorraTor;
using ABM6_Voucher;
using System.Reflection;
using System.Data.Common;
using Newtonsoft.Json.Converters;
using System.Data.SqlClient;

namespace ABM_6.Forms.GPurchase
{
    public partial class frmGPurchaseGroceryNew : Form
    {
        /// <summary>
        /// Selecting all text on entry lets the first keystroke replace the old rate instead of
        /// appending to it.
        /// </summary>
        private void txtRate_Enter(object sender, EventArgs e)
        {
            try { txtRate.SelectAll(); }
            catch (Exception Ex)
            {
                // Builds one message from the form name, the running method's name, the exception
                // text and its source, shows it to the user and writes it to the exception log;
                // the other handlers here repeat this pattern.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same select-on-entry behaviour as txtRate_Enter, for the remarks box.
        /// </summary>
        private void txtItemRemarks_Enter(object sender, EventArgs e)
        {

            try { txtItemRemarks.SelectAll(); }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtChallanNo_Enter(object sender, EventArgs e)
        {
            try { txtChallanNo.SelectAll(); }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtLrNo_Enter(object sender, EventArgs e)
        {
            try
            {

                txtLrNo.SelectAll();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Form-level key press handler that makes Enter move focus forward like Tab.
        /// </summary>
        private void frmGPurchaseGroceryNew_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                // Character 13 is the carriage return that the Enter key produces.
                if (e.KeyChar == 13)
                {
                    System.Windows.Forms.SendKeys.Send("{TAB}");
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prepares the item list before it opens: screen position from the gbWork group box, the
        /// item group to list, the company object and the search-filter setting.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = gbWork.Location.X + 125;
                alstItem.Y_Axis = gbWork.Location.Y +630;
                // The group comes from the AmisysItem selected in cmbGroup; if nothing is selected
                // the cast yields null, reading Value throws, and the catch shows the error.
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                // The filter flag is read from the company INI under section Common, key
                // ItemFilter, with "false" passed as the last argument.
                alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Decides per cell whether the grid may be edited; ReadOnly is a grid-wide flag, so it is
        /// reset to true on every cell entry and then reopened only for the allowed cells.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {

                dataGridView1.ReadOnly = true;
                // The last row is the blank new row, so nothing there is ever made editable.
                if (e.RowIndex != dataGridView1.Rows.Count - 1)                    //Restrict Last Blank Row
                {
                    // In the row just above the blank row only column 0 opens for editing; for
                    // example with 5 rows, entering row 3, column 0 allows editing.
                    if (e.RowIndex == dataGridView1.Rows.Count - 2 && e.ColumnIndex == 0)      //Except First Column
                    {
                        dataGridView1.ReadOnly = false;
                    }
                    else if ((dataGridView1[10, (e.RowIndex)].Value != null) && (dataGridView1[10, (e.RowIndex)].Value.ToString() != ""))
                    {
                        // Rows whose column 10 holds "I" get no editable column at all, the listed
                        // columns included.
                        if (dataGridView1[10, (e.RowIndex)].Value.ToString() == "I")   //Restrict Serial No. for Items
                        {
                            if (e.ColumnIndex == 28 || e.ColumnIndex == 29 || e.ColumnIndex == 41 || e.ColumnIndex == 48 || e.ColumnIndex == 46 || e.ColumnIndex == 50)
                            {

                            }

                        }
                        else
                            if (e.ColumnIndex == 34)   //Enable for Remarks
                            {
                                // Both lines colour the same remarks cell, since this branch runs
                                // only for column 34, so the cell ends with the LightSeaGreen
                                // selection colour.
                                dataGridView1[34, e.RowIndex].Style.SelectionBackColor = System.Drawing.Color.LightPink;
                                dataGridView1[e.ColumnIndex, e.RowIndex].Style.SelectionBackColor = System.Drawing.Color.LightSeaGreen;
                                dataGridView1.ReadOnly = false;
                            }
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void cmbGroup_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Any key pressed in the transport box opens a modal pick list of keyword list 12 and
        /// writes the chosen entry's text back into the box.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem SelItem;
                ABM_6.MDI.frmList frm1 = new ABM_6.MDI.frmList();
                frm1.strKeyCode = "Transport";
                frm1.Text = "Transport";
                frm1.intKeyNo = 12;

                // Key codes 65 to 90 are the letters A to Z; the pressed letter becomes the list's
                // starting text.
                if ((e.KeyValue) >= 65 && (e.KeyValue <= 90))
                {
                    frm1.InputText = e.KeyCode.ToString();
                }
                // This second test decides the final value: pressing B (66) gives "B", while a key
                // outside the letter range such as F2 (113) clears the starting text.
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    frm1.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    frm1.InputText = "";
                }

                List<Keyword> items = new List<Keyword>();
                // Each Keyword becomes an AmisysItem from its key value and group number, which is
                // the form the pick list takes.
                items = Program.ObjKeywordDL.FillList(frm1.intKeyNo);
                List<AmisysItem> items1 = new List<AmisysItem>();
                for (int i = 0; i < items.Count; i++)
                {
                    items1.Add(new AmisysItem(items[i].KeyValue__Z_KeyValue, items[i].GrpNo__Z_GrpNo));
                }
                frm1.Myitems = items1;

                frm1.X_Axis = gbWork.Location.X + 115;
                frm1.Y_Axis = txtTransport.Location.Y - 5;
                frm1.W_Width = 320;
                frm1.H_Height = 350;
                // The list is told whether Enter opened it.
                if (e.KeyCode == Keys.Return)
                    frm1.EnterKeyPressed = true;
                else
                    frm1.EnterKeyPressed = false;

                // ShowDialog blocks until the list closes, so SelItem is read only after the user
                // has chosen.
                frm1.ShowDialog();

                SelItem = frm1.SelItem;

                // If the list leaves SelItem null, reading Text throws and the catch reports it
                // instead of filling the box.
                txtTransport.Text = SelItem.Text;

                // Tab moves focus past the box once a value is filled in.
                SendKeys.Send("{TAB}");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// When an item is picked, publishes its id in Program.oGlobal and loads its rate, HSN code
        /// and unit into the entry fields.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                Program.oGlobal.SelectedItemId = alstItem.SelId;
                if (alstItem.SelId > 0)
                {
                    System.Data.DataTable objDataTable = new System.Data.DataTable();
                    // ItemRateType in the company INI chooses the rate source, with "1" passed as
                    // the last argument; the branches differ in which account id is passed to
                    // ReadItemInvoice_dt and in whether CRate is tried first.
                    string DefaultItemRate = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "ItemRateType", "1");
                    long CustomerID = 0;

                    // Mode "5" queries with account id 0 and prefers CRate over IM_PRate1.
                    if (DefaultItemRate == "5")
                    {
                        objDataTable = Program.ObjItemDL.ReadItemInvoice_dt(CustomerID, alstItem.SelId);
                        for (int i = 0; i < objDataTable.Rows.Count; i++)
                        {
                            // Each pass reads row 0, so the first row decides the rate; a CRate of
                            // 0 with IM_PRate1 of 120 sets txtRate to "120", and no rows leaves
                            // txtRate unchanged. A blank or DBNull CRate makes double.Parse throw,
                            // which the catch reports.
                            if (double.Parse(objDataTable.Rows[0]["CRate"].ToString()) > 0)
                            {
                                txtRate.Text = objDataTable.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                txtRate.Text = objDataTable.Rows[0]["IM_PRate1"].ToString();
                            }
                        }
                    }
                    else if (DefaultItemRate == "2")
                    {
                        // Mode "2" queries with the id selected in alstcustomerNew, again
                        // preferring CRate.
                        CustomerID = alstcustomerNew.SelId;
                        objDataTable = Program.ObjItemDL.ReadItemInvoice_dt(CustomerID, alstItem.SelId);
                        for (int i = 0; i < objDataTable.Rows.Count; i++)
                        {
                            if (double.Parse(objDataTable.Rows[0]["CRate"].ToString()) > 0)
                            {
                                txtRate.Text = objDataTable.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                txtRate.Text = objDataTable.Rows[0]["IM_PRate1"].ToString();
                            }
                        }
                    }
                    else if (DefaultItemRate == "4")
                    {
                        // Mode "4" queries with the id selected in alstAgent, again preferring
                        // CRate.
                        CustomerID = alstAgent.SelId;
                        objDataTable = Program.ObjItemDL.ReadItemInvoice_dt(CustomerID, alstItem.SelId);
                        for (int i = 0; i < objDataTable.Rows.Count; i++)
                        {
                            if (double.Parse(objDataTable.Rows[0]["CRate"].ToString()) > 0)
                            {
                                txtRate.Text = objDataTable.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                txtRate.Text = objDataTable.Rows[0]["IM_PRate1"].ToString();
                            }
                        }
                    }
                    else if (DefaultItemRate == "1")
                    {
                        // Mode "1" and any other value use account id 0 and take IM_PRate1 only.
                        objDataTable = Program.ObjItemDL.ReadItemInvoice_dt(CustomerID, alstItem.SelId);
                        for (int i = 0; i < objDataTable.Rows.Count; i++)
                        {
                            txtRate.Text = objDataTable.Rows[0]["IM_PRate1"].ToString();
                        }
                    }
                    else
                    {
                        objDataTable = Program.ObjItemDL.ReadItemInvoice_dt(CustomerID, alstItem.SelId);
                        for (int i = 0; i < objDataTable.Rows.Count; i++)
                        {
                            txtRate.Text = objDataTable.Rows[0]["IM_PRate1"].ToString();
                        }
                    }

                    //   For Other Details
                    for (int i = 0; i < objDataTable.Rows.Count; i++)
                    {
                        // HSN, unit and PCS/Mtrs choice also come from row 0; a blank IM_HSNId
                        // makes long.Parse throw before the unit fields are set.
                        alstHSNCode.SelId = long.Parse(objDataTable.Rows[0]["IM_HSNId"].ToString());
                        alstHSNCode.SelText = objDataTable.Rows[0]["HSNCode"].ToString();
                        cmbUnit.Text = objDataTable.Rows[0]["UnitName"].ToString();
                        // An item whose unit id equals Program.oGlobal.MtrsUnit selects the second
                        // PCS/Mtrs entry; every other unit selects the first.
                        if (objDataTable.Rows[0]["IM_UnitId"].ToString() == Program.oGlobal.MtrsUnit.ToString())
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prepares the list from alstHaste before it opens: position and size relative to gbWork,
        /// the company object, the account group taken from Program.oGlobal.GrpHaste, and the
        /// section name UserAccountList12.
        /// </summary>
        private void alstHaste_ShowList()
        {
            try
            {
                alstHaste.X_Axis = gbWork.Location.X + 580;
                alstHaste.Y_Axis = gbWork.Location.Y + 160 ;
                alstHaste.W_Width = 420;
                alstHaste.H_Height = 350;
                alstHaste.objCmp = Program.MyCmp2;
                alstHaste.GrpNo = Program.oGlobal.GrpHaste.ToString();
                alstHaste.strSectionName = "UserAccountList12";
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmGPurchaseGroceryNew_KeyDown(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// Opens a modal pick list of keyword list 60 for the design box in the same way as
        /// txtTransport_KeyDown, except that only a letter key sets the starting text; other keys
        /// leave InputText as frmList sets it.
        /// </summary>
        private void txtDesign_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem SelItem;
                ABM_6.MDI.frmList frm1 = new ABM_6.MDI.frmList();
                frm1.strKeyCode = "DesignNo";
                frm1.intKeyNo = 60;

                if ((e.KeyValue) >= 65 && (e.KeyValue <= 90))
                {
                    frm1.InputText = e.KeyCode.ToString();
                }

                List<Keyword> items = new List<Keyword>();
                items = Program.ObjKeywordDL.FillList(frm1.intKeyNo);
                List<AmisysItem> items1 = new List<AmisysItem>();
                for (int i = 0; i < items.Count; i++)
                {
                    items1.Add(new AmisysItem(items[i].KeyValue__Z_KeyValue, items[i].GrpNo__Z_GrpNo));
                }
                frm1.Myitems = items1;

                frm1.X_Axis = gbWork.Location.X + 275 ;
                frm1.Y_Axis = gbWork.Location.Y + 505;
                frm1.W_Width = 300;
                frm1.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    frm1.EnterKeyPressed = true;
                else
                    frm1.EnterKeyPressed = false;

                frm1.ShowDialog();

                SelItem = frm1.SelItem;

                txtDesign.Text = SelItem.Text;

                SendKeys.Send("{TAB}");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Fetches the next number for the current series and shows both the bare number and the
        /// formatted invoice number.
        /// </summary>
        public void Get_InvNo()
        {
            try
            {
                // The prefix comes from column AM_Prefix of the row behind cmbSales's selected
                // item; with no selection the DataRowView is null and reading Row throws.
                DataRowView dv = (DataRowView)cmbSales.SelectedItem;
                DataRow dr = dv.Row;
                string Prefix = dr["AM_Prefix"].ToString();
                txtPrefix.Text = Prefix;
                txtPrefix.Text = Prefix;
                string Pre = txtPrefix.Text;

                // The series is the numeric selected value of cmbtaxtype; a value that does not
                // parse as Int64 throws here.
                Int64 Series = Int64.Parse(cmbtaxtype.SelectedValue.ToString());
                int Month = 0;
                int Day = 0;

                // Month and day stay 0 unless numbering is date-wise; a date of 14 March then
                // passes Month 3 and Day 14.
                if (blnDateWiseNumber == true)
                {
                    Month = dtpDate.Value.Month;
                    Day = dtpDate.Value.Day;
                }


                // The empty second argument and the date parts go to GetInvNoTypeWise together
                // with the prefix and series.
                int Ino = ObjPurchaseDL.GetInvNoTypeWise(Pre, "", Series, Month, Day);

                txtInvNo.Text = Ino.ToString();

                // The formatted invoice number is built from the bare number, the key
                // "PurchaseGInvoiceNew" and the invoice date.
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(Ino, "PurchaseGInvoiceNew", dtpDate.Value);


            }
            catch (Exception Ex)
            {
                // Unlike the other handlers, this catch only shows the exception text and writes
                // nothing to the log.
                System.Windows.Forms.MessageBox.Show(Ex.Message);
            }
        }



        /// <summary>
        /// Opens a modal pick list of keyword list 2 (City) for the delivery box, following the
        /// same steps as txtDesign_KeyDown.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem SelItem;
                ABM_6.MDI.frmList frm1 = new ABM_6.MDI.frmList();
                frm1.strKeyCode = "City";
                frm1.intKeyNo = 2;
                if ((e.KeyValue) >= 65 && (e.KeyValue <= 90))
                {
                    frm1.InputText = e.KeyCode.ToString();
                }
                List<Keyword> items = new List<Keyword>();
                items = Program.ObjKeywordDL.FillList(frm1.intKeyNo);
                List<AmisysItem> items1 = new List<AmisysItem>();
                for (int i = 0; i < items.Count; i++)
                {
                    items1.Add(new AmisysItem(items[i].KeyValue__Z_KeyValue, items[i].GrpNo__Z_GrpNo));
                }
                frm1.Myitems = items1;

                frm1.X_Axis = gbWork.Location.X + 650;
                frm1.Y_Axis = gbWork.Location.Y + 45;
                frm1.W_Width = 300;
                frm1.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    frm1.EnterKeyPressed = true;
                else
                    frm1.EnterKeyPressed = false;
                frm1.ShowDialog();
                SelItem = frm1.SelItem;
                txtDeliveryAt.Text = SelItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Lets only digits 0 to 9 and backspace (character 8) through; setting Handled to true
        /// drops every other character, so "12a" can only be typed as "12".
        /// </summary>
        private void txtpymtdays_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                if (!(e.KeyChar >= '0' && e.KeyChar <= '9') && e.KeyChar != (char)(8))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Same digit-and-backspace filter as the payment-days box, applied to the invoice number.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                if (!(e.KeyChar >= '0' && e.KeyChar <= '9') && e.KeyChar != (char)(8))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Chooses which key filter the grid's editing control uses, based on the cell being
        /// edited.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell oCell = dataGridView1.CurrentCell;

                int TotalRows = dataGridView1.Rows.Count;

                int CurCol = oCell.ColumnIndex;
                int CurRow = oCell.RowIndex;
                // The editing control is reused from cell to cell, so both handlers are detached
                // first; without this, handlers would pile up and run several times per key.
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
                // A filter is attached only for column 34, for the last row, or for rows whose
                // column 10 is not "I"; for example column 3 of an "I" row above the last gets
                // none. The first two tests short-circuit, so column 10 is read only when neither
                // holds, and a null there throws.
                if (CurCol == 34 || CurRow == TotalRows - 1 || (dataGridView1[10, CurRow].Value.ToString() != "I"))
                {
                    // Column 3 gets AllowAll and column 34 gets CheckKeyDigitForInvoice; other
                    // columns keep no filter.
                    if (CurCol == 3)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                    }
                    else
                        if (CurCol == 34)
                        {
                            e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
                        }
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbSales_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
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
        /// Key filtering for the commission percentage is left to KeyPressValidation, which
        /// receives the box by reference and the event args.
        /// </summary>
        private void txtAgentComPer_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAgentComPer, e);

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// When an agent is picked, copies that account's AD_Comm value into the commission
        /// percentage box.
        /// </summary>
        private void alstAgent_SelIndexChanged()
        {
            try
            {
                Int64 AgentID = alstAgent.SelId;
                if (AgentID > 0)
                {
                    System.Data.DataTable objDataTable = new System.Data.DataTable();
                    // The account row is loaded into objDataTable through the ref parameter; if no
                    // row comes back, reading Rows[0] throws and the catch reports it.
                    Program.ObjAccountDL.ReadAccountNew_DataTable(AgentID, ref objDataTable);
                    // DBNull turns into an empty string through ToString, so a missing commission
                    // leaves the existing percentage untouched.
                    if (objDataTable.Rows[0]["AD_Comm"] != null && objDataTable.Rows[0]["AD_Comm"].ToString() != "")
                    {
                        txtAgentComPer.Text = objDataTable.Rows[0]["AD_Comm"].ToString();
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dtpChallanDate_ValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Keeps the customer reference, challan, LR and order dates equal to the invoice date
        /// whenever it changes.
        /// </summary>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                dtpCustRefDate.Value = dtpDate.Value;
                dtpChallanDate.Value = dtpDate.Value;
                dtpLrDate.Value = dtpDate.Value;
                dtpOrderDate.Value = dtpDate.Value;

                // With date-wise numbering the invoice number depends on month and day, so a new
                // date needs a new number.
                if (blnDateWiseNumber == true)
                {
                    Get_InvNo();
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// The metres box uses the same shared KeyPressValidation filter.
        /// </summary>
        private void txtMtrs_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtMtrs, e);

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the customer, item, supplier and agent ids held in Program.oGlobal so that the
        /// next form starts with none selected.
        /// </summary>
        private void frmGPurchaseGroceryNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // The shared form reference is replaced by a new instance, so it no longer points at
            // the closed one.
            Program.frmZGPurchaseNew = new frmGPurchaseGroceryNew();
        }

        /// <summary>
        /// When ItemLeave in the company INI is "T" ("T" is also passed as the last argument),
        /// leaving the item list moves focus straight to the pieces box.
        /// </summary>
        private void alstItem_Leave(object sender, EventArgs e)
        {
            if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "ItemLeave", "T") == "T")
            {
                txtPcs.Focus();
            }
        }

        /// <summary>
        /// The GST percentage and amount boxes, and the discount amount below, all hand their key
        /// filtering to KeyPressValidation.
        /// </summary>
        private void txtcgstper_KeyPress(object sender, KeyPressEventArgs e)
        {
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
        /// The discount box takes a number with at most one marker: "%" marks a percentage, "="
        /// marks a flat amount, and "." is the decimal point; GST_Fuction reads the same markers.
        /// </summary>
        private void txtDiscper_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The "." test runs first, so once a decimal point is present both markers are still
            // accepted, for example "10." may become "10.%"; a second "." is refused.
            if (txtDiscper.Text.Contains("."))
            {
                if (!(e.KeyChar >= '0' && e.KeyChar <= '9') && e.KeyChar != (char)(8) && e.KeyChar != '=' && e.KeyChar != '%')
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else
               if (txtDiscper.Text.Contains("="))
            {
                // With "=" already present only digits, backspace and "." pass, so "5=" refuses
                // "%" and a second "=".
                if (!(e.KeyChar >= '0' && e.KeyChar <= '9') && e.KeyChar != (char)(8) && e.KeyChar != '.')
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else
                if (txtDiscper.Text.Contains("%"))
            {
                // With "%" already present only digits, backspace and "." pass.
                if (!(e.KeyChar >= '0' && e.KeyChar <= '9') && e.KeyChar != (char)(8) && e.KeyChar != '.')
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


                // With no marker yet, digits, backspace, ".", "=" and "%" are all accepted; the
                // test looks at the whole current text, not the caret position or a selection.
                if (!(e.KeyChar >= '0' && e.KeyChar <= '9') && e.KeyChar != (char)(8) && e.KeyChar != '.' && e.KeyChar != '=' && e.KeyChar != '%')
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

        /// <summary>
        /// Pieces and the PCS/Mtrs choice feed the amount, so changing either recalculates through
        /// GST_Fuction.
        /// </summary>
        private void txtPcs_TextChanged(object sender, EventArgs e)
        {

            GST_Fuction();
        }

        private void cmbPCSMtrs_SelectedIndexChanged(object sender, EventArgs e)
        {

            GST_Fuction();
        }

        /// <summary>
        /// Recalculates the entry fields from the tax-inclusive rate in txtRateNetAmt: base rate,
        /// amount, discount, taxable amount, each GST part, total GST and net amount. Blank inputs
        /// count as 0, and text that does not parse throws, so the catch shows a message on the
        /// keystroke that caused it.
        /// </summary>
        public void GST_Fuction()
        {
            try
            {
                double Pcs = 0;
                double Mtrs = 0;
                double Rate = 0;
                double Amount = 0;
                double PerDisc = 0;
                double DiscAmt = 0;
                double NetAmt = 0;
                double per = 0;
                double CGSTAmt = 0;
                double SGSTAmt = 0;
                double IGSTAmt = 0;
                double RateAmt1 = 0;

                double CGSTAmtPer = 0;
                double SGSTAmtPer = 0;
                double IGSTAmtPer = 0;
                double Gst = 0;

                // Inputs are read from the text boxes with double.Parse, which follows the current
                // culture's number format.
                if (txtRateNetAmt.Text.ToString().Trim() != "")
                {
                    RateAmt1 = double.Parse(txtRateNetAmt.Text.ToString());
                }
                if (txtPcs.Text.ToString().Trim() != "")
                {
                    Pcs = double.Parse(txtPcs.Text.ToString());
                }
                if (txtMtrs.Text.ToString().Trim() != "")
                {
                    Mtrs = double.Parse(txtMtrs.Text.ToString());
                }

                if (txtcgstper.Text.ToString().Trim() != "")
                {
                    CGSTAmtPer = double.Parse(txtcgstper.Text.ToString());
                }
                if (txtsgstper.Text.ToString().Trim() != "")
                {
                    SGSTAmtPer = double.Parse(txtsgstper.Text.ToString());
                }
                if (txtIgstPer.Text.ToString().Trim() != "")
                {
                    IGSTAmtPer = double.Parse(txtIgstPer.Text.ToString());
                }

                // The three GST percentages are added together to take the tax out of the
                // inclusive rate.
                Gst = CGSTAmtPer + SGSTAmtPer + IGSTAmtPer;
                if (Gst > 0)
                {
                    // Removes the tax from the inclusive rate: 118 with CGST 9 and SGST 9 gives
                    // Gst 18 and a rate of 118 × 100 / 118 = 100. txtRate is overwritten on each
                    // call, so a rate placed there by item selection is replaced on the next
                    // recalculation.
                    Rate = (RateAmt1 * 100) / (100 + Gst);
                }
                else
                {
                    Rate = RateAmt1;
                }

                txtRate.Text = Rate.ToString();

                // Only the exact text "PCS" multiplies by pieces; any other text multiplies by
                // metres. Rate 100 with 5 pieces gives 500.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    Amount = Rate * Pcs;
                }
                else
                {
                    Amount = Rate * Mtrs;
                }

                txtTotal1.Text = Amount.ToString();

                // A blank discount box leaves the discount at 0.
                if (txtDiscper.Text.ToString().Trim() != "")
                {
                    // "10%" strips the sign and takes 10 percent: 500 × 10 / 100 = 50; a lone "%"
                    // strips to empty and gives no discount.
                    if (txtDiscper.Text.Contains("%"))
                    {
                        string results = txtDiscper.Text.ToString();
                        results = results.Replace("%", string.Empty);
                        if (results.Trim().Length > 0)
                        {
                            PerDisc = double.Parse(results.ToString());
                            DiscAmt = Amount * PerDisc / 100;
                        }
                    }
                    else
                        if (txtDiscper.Text.Contains("="))
                    {
                        string results = txtDiscper.Text.ToString();
                        results = results.Replace("=", string.Empty);
                        if (results.Trim().Length > 0)
                        {
                            // "=30" strips the sign and takes 30 as a flat amount.
                            DiscAmt = double.Parse(results.ToString());
                        }
                    }
                    else
                    {
                        // A plain number counts as a percentage, so "10" gives the same 50 as
                        // "10%".
                        PerDisc = double.Parse(txtDiscper.Text.ToString());
                        DiscAmt = Amount * PerDisc / 100;
                    }

                }

                txtDiscAmt.Text = DiscAmt.ToString();

                // Taxable amount is the amount less the discount: 500 − 50 = 450.
                NetAmt = Amount - DiscAmt;

                txtTaxableAmt.Text = NetAmt.ToString();

                // Each tax is a percentage of the taxable amount with no rounding here: 450 × 9 /
                // 100 = 40.5 for both CGST and SGST.
                CGSTAmt = NetAmt * CGSTAmtPer / 100;
                txtcgstAmt.Text = CGSTAmt.ToString();

                SGSTAmt = NetAmt * SGSTAmtPer / 100;
                txtsgstAmt.Text = SGSTAmt.ToString();

                IGSTAmt = NetAmt * IGSTAmtPer / 100;
                txtigstAmt.Text = IGSTAmt.ToString();


                // Total GST 40.5 + 40.5 = 81 goes to txtTotalGST, and the net amount 450 + 81 =
                // 531 to txtNetAmt.
                Gst = CGSTAmt + SGSTAmt + IGSTAmt;

                txtTotalGST.Text = Gst.ToString();
                Gst = NetAmt + Gst;

                txtNetAmt.Text = Gst.ToString();


            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Recalculates tax columns for every grid row whose column 10 is "I", starting from the
        /// taxable amount in column 45. A row with a null column 10 or an unparsable amount throws,
        /// which ends the loop and leaves later rows as they were.
        /// </summary>
        public void GST_Fuction_Grid()
        {
            try
            {
                for (int i=0; i< dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        double Amt = 0;

                        double CGST = 0;
                        double SGST = 0;
                        double IGST = 0;

                        double CGSTAMt = 0;
                        double SGSTAMt = 0;
                        double IGSTAMt = 0;

                        double TotalGst = 0;

                        Amt = System.Convert.ToDouble(dataGridView1[45, i].Value.ToString());      // Taxable Amt

                        // An unregistered party without reverse charge pays no tax: columns 47, 49
                        // and 51 and total 52 become 0, and column 55 equals the taxable amount.
                        if (cmbRegisterd.Text == "UnRegistered" && chkReverseCharge.Checked == false)
                        {

                            dataGridView1[47, i].Value = CGSTAMt.ToString();
                            dataGridView1[49, i].Value = SGSTAMt.ToString();
                            dataGridView1[51, i].Value = IGSTAMt.ToString();

                            TotalGst = CGSTAMt + SGSTAMt + IGSTAMt;
                            dataGridView1[52, i].Value = TotalGst.ToString();

                            TotalGst = Amt + TotalGst;
                            dataGridView1[55, i].Value = TotalGst.ToString();
                        }
                        else
                        {
                            // Rate columns 46, 48 and 50 feed amount columns 47, 49 and 51; a
                            // blank rate counts as 0.
                            if (dataGridView1[46, i].Value != null && dataGridView1[46, i].Value.ToString().Trim() != "")
                            {
                                CGST = double.Parse(dataGridView1[46, i].Value.ToString());

                            }
                            CGSTAMt = Amt * CGST / 100;
                            // Each tax amount is rounded to 2 decimals with halves rounded away
                            // from zero: 1234.50 at 2.5 percent gives 30.8625, stored as 30.86;
                            // column 52 gets the sum of the three and column 55 the taxable amount
                            // plus that sum.
                            CGSTAMt = Math.Round(CGSTAMt, 2, MidpointRounding.AwayFromZero);

                            dataGridView1[47, i].Value = (CGSTAMt).ToString();

                            if (dataGridView1[48, i].Value != null && dataGridView1[48, i].Value.ToString().Trim() != "")
                            {
                                SGST = double.Parse(dataGridView1[48, i].Value.ToString());
                            }
                            SGSTAMt = Amt * SGST / 100;
                            SGSTAMt = Math.Round(SGSTAMt, 2, MidpointRounding.AwayFromZero);
                            dataGridView1[49, i].Value = (SGSTAMt).ToString();

                            if (dataGridView1[50, i].Value != null && dataGridView1[50, i].Value.ToString().Trim() != "")
                            {
                                IGST = double.Parse(dataGridView1[50, i].Value.ToString());
                            }
                            IGSTAMt = Amt * IGST / 100;
                            IGSTAMt = Math.Round(IGSTAMt, 2, MidpointRounding.AwayFromZero);
                            dataGridView1[51, i].Value = (IGSTAMt).ToString();


                            TotalGst = CGSTAMt + SGSTAMt + IGSTAMt;
                            dataGridView1[52, i].Value = TotalGst.ToString();

                            TotalGst = Amt + TotalGst;
                            dataGridView1[55, i].Value = TotalGst.ToString();
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
