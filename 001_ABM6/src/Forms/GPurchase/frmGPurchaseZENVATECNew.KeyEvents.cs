/*
 * Handles keyboard, focus and selection events for a purchase-entry form. Text boxes select their
 * contents on entry, and Enter on the form moves focus on. Several fields open a modal keyword
 * pick list that fills the field and tabs on. Item and agent list selections copy defaults such as
 * rate, HSN, unit and commission into the entry fields. GST_Fuction recomputes the single entry
 * line from pieces or metres, rate, discount and the three GST percentages, and GST_Fuction_Grid
 * repeats the tax step for every grid row marked "I". Get_InvNo fetches the next invoice number,
 * and dtpDate_ValueChanged reruns it when numbering depends on the date.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Weldano;
using ObbeNix;
using ABM_6.Reports;
using ClassLibrary1;
using ABM6_Invoice.DataLayer;
using ABM6_Account.DataLayer;
using ABM6_Item;
using ABM6_Item.DataLayer;
using System.Reflection;

namespace ABM_6.Forms.GPurchase
{
    public partial class frmGPurchaseZENVATECNew : Form
    {
        /// <summary>
        /// Selecting the whole rate on entry means typed digits replace the old rate instead of
        /// being appended to it.
        /// </summary>
        private void txtRate_Enter(object sender, EventArgs e)
        {
            try
            {
                txtRate.SelectAll();
            }
            catch (Exception Ex)
            {
                // The message is built as "Err ~ <form name> ~ <method>() : <message> Source :
                // <source>", shown to the user and then written to the shared exception log; the
                // same pattern repeats in the catch blocks below.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Same select-all-on-entry behaviour for the item remarks box, so typing overwrites rather
        /// than extends the previous remark.
        /// </summary>
        private void txtItemRemarks_Enter(object sender, EventArgs e)
        {
            try
            {
                txtItemRemarks.SelectAll();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Challan number box selects its contents on entry so a new number can be typed straight
        /// over the old one.
        /// </summary>
        private void txtChallanNo_Enter(object sender, EventArgs e)
        {
            try
            {
                txtChallanNo.SelectAll();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// LR number box selects all on entry, matching the other entry fields.
        /// </summary>
        private void txtLrNo_Enter(object sender, EventArgs e)
        {
            try
            {
                txtLrNo.SelectAll();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// KeyChar 13 is carriage return; turning it into a Tab lets the user move through the
        /// fields with Enter.
        /// </summary>
        private void frmGPurchaseZENVATECNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prepares the item list popup before it opens: it is placed relative to gbWork,
        /// restricted to the group chosen in cmbGroup, and given the company ItemFilter setting.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {

                alstItem.X_Axis = gbWork.Location.X + 125;
                alstItem.Y_Axis = gbWork.Location.Y + 630;
                // When cmbGroup has no selection, SelectedItem is null and reading Value throws;
                // the catch below then shows the error and the list keeps its earlier group.
                alstItem.GrpNo = ((Weldano.AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                // The ItemFilter key is read from the "Common" section of the company ini file,
                // with "false" used when the key is absent.
                alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Every cell entry first makes the whole grid read-only, and only a few cases reopen it:
        /// column 0 of the second-last row, and column 34 of a row whose column 10 holds a value
        /// other than "I". With 5 rows, entering row 3 column 0 allows editing, while row 4 (the
        /// last) stays read-only on any column.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                dataGridView1.ReadOnly = true;
                if (e.RowIndex != dataGridView1.Rows.Count - 1)
                {
                    if (e.RowIndex == dataGridView1.Rows.Count - 2)
                    {
                        if (e.ColumnIndex == 0)
                        {
                            dataGridView1.ReadOnly = false;
                            return;
                        }
                    }
                    // Column 10 holds the row type; rows with it empty skip both branches and stay
                    // read-only.
                    if (dataGridView1[10, e.RowIndex].Value != null && dataGridView1[10, e.RowIndex].Value.ToString() != "")
                    {

                        if (dataGridView1[10, e.RowIndex].Value.ToString() == "I")
                        {
                            // For "I" rows these columns return early, which leaves the grid
                            // read-only just as every other column of such a row does.
                            if (e.ColumnIndex == 28 || e.ColumnIndex == 29 || e.ColumnIndex == 41 || e.ColumnIndex == 48 || e.ColumnIndex == 46 || e.ColumnIndex == 50)
                            {
                                return;
                            }
                        }
                        else
                        {
                            if (e.ColumnIndex == 34)
                            {
                                // Both assignments target column 34 because ColumnIndex is 34
                                // here, so LightSeaGreen is the selection colour that remains.
                                dataGridView1[34, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                dataGridView1[e.ColumnIndex, e.RowIndex].Style.SelectionBackColor = Color.LightSeaGreen;
                                dataGridView1.ReadOnly = false;
                                return;
                            }
                        }
                    }

                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void cmbGroup_Enter(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Any key down in the transport box opens a modal list of keyword group 12, seeded with
        /// the typed letter, and the picked text replaces the box contents.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem ObjSelItem;
                ABM_6.MDI.frmList objList = new MDI.frmList();
                objList.strKeyCode = "Transport";
                objList.Text = "Transport";
                objList.intKeyNo = 12;
                // Key values 65 to 90 are the letter keys A to Z. The second test below sets the
                // same value again for letters, and its else branch clears InputText for every
                // other key; pressing M (77) seeds "M", while F2 seeds "".
                if ((e.KeyValue >= 65 && e.KeyValue <= 90))
                {
                    objList.InputText = e.KeyCode.ToString();
                }
                if ((Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90))
                {
                    objList.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    objList.InputText = "";
                }
                List<ABM6_Item.Keyword> lstKey = new List<Keyword>();
                // The keyword rows for group 12 are turned into AmisysItem entries that pair each
                // keyword's KeyValue text with its GrpNo.
                lstKey = Program.ObjKeywordDL.FillList(objList.intKeyNo);
                List<Weldano.AmisysItem> MyList1 = new List<AmisysItem>();
                for (int i = 0; i < lstKey.Count; i++)
                {
                    MyList1.Add(new Weldano.AmisysItem(lstKey[i].KeyValue__Z_KeyValue, lstKey[i].GrpNo__Z_GrpNo));
                }
                objList.Myitems = MyList1;
                objList.X_Axis = gbWork.Location.X + 115;
                // The popup is placed just above txtTransport, so it opens next to the field being
                // filled.
                objList.Y_Axis = txtTransport.Location.Y - 5;
                objList.W_Width = 320;
                objList.H_Height = 350;
                // EnterKeyPressed tells the list whether it was opened with Return rather than
                // with a letter.
                if (e.KeyCode == Keys.Return)
                    objList.EnterKeyPressed = true;
                else
                    objList.EnterKeyPressed = false;
                // ShowDialog blocks until the list closes, and SelItem is read before Dispose
                // releases the list form.
                objList.ShowDialog();
                ObjSelItem = objList.SelItem;
                objList.Dispose();
                txtTransport.Text = ObjSelItem.Text;
                // After a pick, Tab moves focus to the next field so entry can continue without
                // the mouse.
                SendKeys.Send("{TAB}");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Stores the chosen item id in the global SelectedItemId, which FormClosed resets to 0,
        /// and copies the item's purchase defaults into the entry fields when the id is positive.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                Program.oGlobal.SelectedItemId = alstItem.SelId;
                if (alstItem.SelId > 0)
                {
                    DataTable dtItem = new DataTable();
                    // ReadItemInvoice_dt is called with 0 and the item id and returns the item's
                    // rows as a DataTable.
                    dtItem = Program.ObjItemDL.ReadItemInvoice_dt(0, alstItem.SelId);
                    // Each pass reads row 0, so with several rows the same values are written
                    // again each time, and with no rows the fields keep their earlier values.
                    for (int i = 0; i < dtItem.Rows.Count; i++)
                    {
                        txtRate.Text = dtItem.Rows[0]["IM_PRate1"].ToString();
                        txtRackNo.Text = dtItem.Rows[0]["IM_ItemNumber"].ToString();
                        // long.Parse throws on an empty or non-numeric IM_HSNId; the catch then
                        // stops the copy, and the unit fields below keep their old values.
                        alstHSNCode.SelId = long.Parse(dtItem.Rows[0]["IM_HSNId"].ToString());
                        alstHSNCode.SelText = dtItem.Rows[0]["HSNCode"].ToString();
                        cmbUnit.Text = dtItem.Rows[0]["UnitName"].ToString();
                        // The unit id is compared as text with the global metres unit. A match
                        // selects the second entry of cmbPCSMtrs and anything else selects the
                        // first. GST_Fuction multiplies by pieces only when this text is "PCS".
                        if (dtItem.Rows[0]["IM_UnitId"].ToString() == Program.oGlobal.MtrsUnit.ToString())
                        {
                            // When the new text changes the selected index,
                            // cmbPCSMtrs_SelectedIndexChanged runs GST_Fuction again with the new
                            // unit.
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
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sets up the Haste account list before it opens: it is placed and sized relative to
        /// gbWork, restricted to the global Haste group, and tied to the "UserAccountList12"
        /// section name.
        /// </summary>
        private void alstHaste_ShowList()
        {
            try
            {

                alstHaste.X_Axis = gbWork.Location.X + 580;
                alstHaste.Y_Axis = gbWork.Location.Y + 160;
                alstHaste.W_Width = 420;
                alstHaste.H_Height = 350;
                alstHaste.objCmp = Program.MyCmp2;
                alstHaste.GrpNo = Program.oGlobal.GrpHaste.ToString();
                alstHaste.strSectionName = "UserAccountList12";

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void frmGPurchaseZENVATECNew_KeyDown(object sender, KeyEventArgs e)
        {

        }
        /// <summary>
        /// Opens the modal keyword list for group 60 on any key down in the design box. The list is
        /// seeded only for letter keys; other keys leave InputText as frmList has it.
        /// </summary>
        private void txtDesign_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem ObjSelItem;
                ABM_6.MDI.frmList objList = new MDI.frmList();
                objList.strKeyCode = "DesignNo";
                objList.intKeyNo = 60;
                if ((e.KeyValue >= 65 && e.KeyValue <= 90))
                {
                    objList.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> lstKey = new List<Keyword>();
                // Keyword group 60 is loaded and mapped to AmisysItem pairs the same way as in
                // txtTransport_KeyDown.
                lstKey = Program.ObjKeywordDL.FillList(objList.intKeyNo);
                List<Weldano.AmisysItem> MyList1 = new List<AmisysItem>();
                for (int i = 0; i < lstKey.Count; i++)
                {
                    MyList1.Add(new Weldano.AmisysItem(lstKey[i].KeyValue__Z_KeyValue, lstKey[i].GrpNo__Z_GrpNo));
                }
                objList.Myitems = MyList1;

                objList.X_Axis = gbWork.Location.X + 275;
                objList.Y_Axis = gbWork.Location.Y + 505;
                objList.W_Width = 300;
                objList.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    objList.EnterKeyPressed = true;
                else
                    objList.EnterKeyPressed = false;
                objList.ShowDialog();
                ObjSelItem = objList.SelItem;
                objList.Dispose();
                // The picked text replaces the design number, and Tab moves focus on.
                txtDesign.Text = ObjSelItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fetches the next invoice number for the current prefix and tax type. It reads AM_Prefix
        /// from the DataRowView behind the selected cmbSales entry, passes the prefix and tax type
        /// to ObjPurchaseDL, and then formats the full invoice number for the invoice date.
        /// </summary>
        public void Get_InvNo()
        {
            try
            {
                DataRowView drv;
                DataRow dr;
                // A null SelectedItem or one that is not a DataRowView throws here, and the catch
                // shows only the message without writing to the exception log.
                drv = (DataRowView)cmbSales.SelectedItem;
                dr = drv.Row;
                String PrefixSA = dr["AM_Prefix"].ToString();
                txtPrefix.Text = PrefixSA;
                txtPrefix.Text = PrefixSA;
                string prefix = txtPrefix.Text;
                // The tax type comes from the bound value of cmbtaxtype, so it must parse as a
                // long.
                long TaxType = long.Parse(cmbtaxtype.SelectedValue.ToString());
                // Month and day stay 0 unless numbering is date-wise. With date-wise numbering and
                // a date of 5 March, the call receives month 3 and day 5.
                int day = 0;
                int month = 0;
                if (blnDateWiseNumber)
                {
                    month = dtpDate.Value.Month;
                    day = dtpDate.Value.Day;
                }
                // GetInvNoTypeWise receives the prefix, an empty string, the tax type and the
                // month and day, and returns the numeric invoice number.
                int invNo = ObjPurchaseDL.GetInvNoTypeWise(prefix, "", TaxType, month, day);
                txtInvNo.Text = invNo.ToString();
                // The numeric number, the "PurchaseGInvoiceNew" key and the invoice date go to
                // GetInvoiceNumber, which returns the formatted number shown in txtInvoiceNo.
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(Convert.ToInt64(invNo), "PurchaseGInvoiceNew", dtpDate.Value);

            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message);
            }
        }

        /// <summary>
        /// Opens the keyword list for group 2, with "City" as its key code, to fill the delivery
        /// place, placed near the top right of gbWork.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem ObjSelItem;
                ABM_6.MDI.frmList objList = new MDI.frmList();
                objList.strKeyCode = "City";
                objList.intKeyNo = 2;
                if ((e.KeyValue >= 65 && e.KeyValue <= 90))
                {
                    objList.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> lstKey = new List<Keyword>();
                lstKey = Program.ObjKeywordDL.FillList(objList.intKeyNo);
                List<Weldano.AmisysItem> MyList1 = new List<AmisysItem>();
                for (int i = 0; i < lstKey.Count; i++)
                {
                    MyList1.Add(new Weldano.AmisysItem(lstKey[i].KeyValue__Z_KeyValue, lstKey[i].GrpNo__Z_GrpNo));
                }
                objList.Myitems = MyList1;

                objList.X_Axis = gbWork.Location.X + 650;
                objList.Y_Axis = gbWork.Location.Y + 45;
                objList.W_Width = 300;
                objList.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    objList.EnterKeyPressed = true;
                else
                    objList.EnterKeyPressed = false;
                objList.ShowDialog();
                ObjSelItem = objList.SelItem;
                objList.Dispose();
                // The chosen city replaces the delivery text, and Tab moves on to the next field.
                txtDeliveryAt.Text = ObjSelItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Only the digits 0 to 9 (48 to 57) and backspace (8) get through; any other character is
        /// marked handled and never reaches the box.
        /// </summary>
        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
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
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// The numeric invoice number box applies the same rule: only digits and backspace are
        /// accepted.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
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
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Handlers are added every time an editor is shown. WinForms reuses editing controls, so
        /// earlier key filters are removed first.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                // CurrentCell gives the row and column of the cell whose editor is opening.
                DataGridViewCell objCell = dataGridView1.CurrentCell;
                int rows = dataGridView1.Rows.Count;
                int CurColumn = objCell.ColumnIndex;
                int CurRowIndex = objCell.RowIndex;
                // Removing a handler that was never attached has no effect, so both removals can
                // run on every call.
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
                // The && stops early on the last row, so column 10 is only read on other rows; a
                // null column 10 there throws and is caught below. "I" rows, apart from column 34,
                // get no key filter, and any key is accepted.
                if ((CurColumn != 34) && (CurRowIndex != rows - 1) && (dataGridView1[10, CurRowIndex].Value.ToString() == "I"))
                {

                }
                else
                {
                    // On other rows column 3 gets AllowAll and column 34 gets
                    // CheckKeyDigitForInvoice; every other column is left without a filter.
                    if (CurColumn == 3)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                    }
                    else if (CurColumn == 34)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
                    }

                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
        /// The box is passed by reference together with the key event, and KeyPressValidation
        /// decides whether to mark the key handled.
        /// </summary>
        private void txtAgentComPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAgentComPer, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// When an agent is chosen, the agent's commission from the account data is copied into
        /// txtAgentComPer.
        /// </summary>
        private void alstAgent_SelIndexChanged()
        {
            try
            {
                long intSelectedAgentId = alstAgent.SelId;
                if (intSelectedAgentId > 0)
                {
                    DataTable dtAccount = new DataTable();
                    // The account row is read into dtAccount; if it comes back empty, Rows[0]
                    // below throws and the catch shows the error.
                    Program.ObjAccountDL.ReadAccountNew_DataTable(intSelectedAgentId, ref dtAccount);
                    // A DataRow returns DBNull rather than null for a missing value, and DBNull
                    // gives "" as text, so the empty-string test is what keeps a blank commission
                    // from clearing an existing percentage.
                    if (dtAccount.Rows[0]["AD_Comm"] != null && dtAccount.Rows[0]["AD_Comm"].ToString() != "")
                    {
                        txtAgentComPer.Text = dtAccount.Rows[0]["AD_Comm"].ToString();
                    }

                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void dtpChallanDate_ValueChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// The challan, LR and order dates follow the invoice date whenever it changes, so they
        /// only differ if edited after the invoice date is set.
        /// </summary>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                dtpChallanDate.Value = dtpDate.Value;
                dtpLrDate.Value = dtpDate.Value;
                dtpOrderDate.Value = dtpDate.Value;
                // With date-wise numbering the invoice number depends on the month and day, so a
                // new date has to fetch a new number.
                if (blnDateWiseNumber)
                {
                    Get_InvNo();
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtMtrs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The metres box uses the same KeyPressValidation rules as the commission box.
                KeyPressValidation(ref txtMtrs, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Clears the global customer, item, supplier and agent selections so the next form starts
        /// with none chosen. It then stores a fresh form instance in Program.frmZGPurchaseNew, so
        /// later uses of that reference get a new form and not the closed one.
        /// </summary>
        private void frmGPurchaseZENVATECNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZGPurchaseNew = new frmGPurchaseZENVATECNew();
        }
        /// <summary>
        /// When the PurchaseInvoiceNew ItemLeave setting is "T", which is also the default when the
        /// key is absent, leaving the item list puts focus on the pieces box.
        /// </summary>
        private void alstItem_Leave(object sender, EventArgs e)
        {
            if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "ItemLeave", "T") == "T")
            {
                txtPcs.Focus();
            }
        }


        /// <summary>
        /// The GST percentage and amount handlers below call KeyPressValidation directly and have
        /// no catch of their own.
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
        /// The discount box accepts three forms: "12.5%" for a percentage, "=50" for a flat amount,
        /// and a bare number for a percentage. The characters allowed depend on what the text
        /// already holds: 46 is '.', 61 is '=' and 37 is '%'.
        /// </summary>
        private void txtDiscper_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The checks run in order, so text that already holds a '.' lands here whatever else
            // it holds. Digits, backspace, '=' and '%' are then accepted, but a second '.' is not.
            if (txtDiscper.Text.Contains("."))
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8 && e.KeyChar != 61 && (e.KeyChar != 37) ))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else if (txtDiscper.Text.Contains("="))
            {
                // After '=' only digits, backspace and '.' are accepted, so a flat amount such as
                // "=50.5" cannot gain a '%'.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8 && e.KeyChar != 46))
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
                // After '%' only digits, backspace and '.' are accepted, so "12%" cannot gain a
                // second '%' or an '='.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8 && e.KeyChar != 46))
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
                // With none of the markers present, digits, backspace, '.', '=' and '%' are all
                // accepted, so the user can still choose any of the three forms.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8 && e.KeyChar != 46 && e.KeyChar != 61 && (e.KeyChar != 37) ))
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
        /// Any change to the pieces count recomputes the line totals and taxes.
        /// </summary>
        private void txtPcs_TextChanged(object sender, EventArgs e)
        {
            GST_Fuction();

        }

        /// <summary>
        /// Switching between pieces and metres changes which quantity is multiplied by the rate, so
        /// the totals are recomputed.
        /// </summary>
        private void cmbPCSMtrs_SelectedIndexChanged(object sender, EventArgs e)
        {
            GST_Fuction();
        }
        /// <summary>
        /// Works out the entry line's amount, discount, taxable value, the three GST amounts and
        /// the net amount, and writes each result back to its text box. Blank inputs count as 0,
        /// and non-numeric text throws a FormatException that the catch shows, leaving the later
        /// boxes unchanged.
        /// </summary>
        public void GST_Fuction()
        {
            try
            {
                double Pcs = 0;
                double Mtrs = 0;
                double rate = 0;
                double Amt = 0;
                double DIsper = 0;
                double DisAmt = 0;
                double TaxableAmt = 0;

                double cgstper = 0;
                double cgstAmt = 0;
                double sgstper = 0;
                double sgstAmt = 0;
                double igstper = 0;
                double igstAmt = 0;
                double TotalGST = 0;


                if (txtPcs.Text.ToString().Trim() != "")
                {
                    Pcs = double.Parse(txtPcs.Text.ToString());
                }
                if (txtMtrs.Text.ToString().Trim() != "")
                {
                    Mtrs = double.Parse(txtMtrs.Text.ToString());
                }
                if (txtRate.Text.ToString().Trim() != "")
                {
                    rate = double.Parse(txtRate.Text.ToString());
                }
                // Only the exact text "PCS" multiplies by pieces; any other unit multiplies by
                // metres. With rate 33.33 and 3 pieces, the amount is 99.99.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    Amt = rate * Pcs;
                }
                else
                {
                    Amt = rate * Mtrs;
                }
                // Away-from-zero rounding makes a half-cent midpoint go up, so 12.345 becomes
                // 12.35 rather than 12.34.
                Amt = Math.Round(Amt, 2, MidpointRounding.AwayFromZero);
                txtTotal1.Text = Amt.ToString();
                if (txtDiscper.Text.ToString().Trim() != "")
                {
                    if (txtDiscper.Text.Contains("%"))
                    {
                        string st = txtDiscper.Text.ToString();
                        st = st.Replace("%", string.Empty);
                        if (st.Trim().Length > 0)
                        {
                            DIsper = double.Parse(st.ToString());
                            // In the "%" form the discount is rounded to 2 places, as in the
                            // bare-number form below. So 12.5% of 33.33 gives 4.17.
                            DisAmt = Amt * DIsper / 100;
                            DisAmt = Math.Round(DisAmt, 2, MidpointRounding.AwayFromZero);
                        }
                    }
                    else if (txtDiscper.Text.Contains("="))
                    {

                        // In the "=" form the number after '=' is used as the discount amount as
                        // typed, with no percentage step and no rounding; "=50" on an amount of
                        // 200 leaves 150 taxable.
                        string st = txtDiscper.Text.ToString();
                        st = st.Replace("=", string.Empty);
                        if (st.Trim().Length > 0)
                        {
                            DisAmt = double.Parse(st.ToString());
                        }
                    }
                    else
                    {
                        // A bare number is read as a percentage: "10" on an amount of 200 gives a
                        // discount of 20.00.
                        DIsper = double.Parse(txtDiscper.Text.ToString());
                        DisAmt = Amt * DIsper / 100;
                        DisAmt = Math.Round(DisAmt, 2, MidpointRounding.AwayFromZero);
                    }
                }
                txtDiscAmt.Text = DisAmt.ToString();
                // The taxable value is the rounded amount less the discount, and the GST amounts
                // below are calculated from it.
                TaxableAmt = Amt - DisAmt;
                txtTaxableAmt.Text = TaxableAmt.ToString();
                // Calculate GST
                if (cmbRegisterd.Text == "UnRegistered" && chkReverseCharge.Checked == false)
                {
                    // An unregistered supplier without reverse charge gets zero for all three tax
                    // amounts, so the net amount equals the taxable value.
                    txtcgstAmt.Text = cgstAmt.ToString();
                    txtsgstAmt.Text = sgstAmt.ToString();
                    txtigstAmt.Text = igstAmt.ToString();
                    TotalGST = cgstAmt + sgstAmt + igstAmt;
                    txtTotalGST.Text = TotalGST.ToString();
                    TotalGST = TaxableAmt + TotalGST;
                    txtNetAmt.Text = TotalGST.ToString();
                }
                else
                {
                    // Each GST amount is its percentage of the taxable value, rounded on its own.
                    // Taxable 1000 at 2.5% CGST and 2.5% SGST gives 25 + 25, a total GST of 50 and
                    // a net amount of 1050.
                    if (txtcgstper.Text.ToString().Trim() != "")
                    {
                        cgstper = double.Parse(txtcgstper.Text.ToString());
                    }
                    cgstAmt = (TaxableAmt * cgstper) / 100;
                    cgstAmt = Math.Round(cgstAmt, 2, MidpointRounding.AwayFromZero);
                    txtcgstAmt.Text = cgstAmt.ToString();
                    if (txtsgstper.Text.ToString().Trim() != "")
                    {
                        sgstper = double.Parse(txtsgstper.Text.ToString());
                    }
                    sgstAmt = (TaxableAmt * sgstper) / 100;
                    sgstAmt = Math.Round(sgstAmt, 2, MidpointRounding.AwayFromZero);
                    txtsgstAmt.Text = sgstAmt.ToString();
                    if (txtIgstPer.Text.ToString().Trim() != "")
                    {
                        igstper = double.Parse(txtIgstPer.Text.ToString());
                    }
                    igstAmt = (TaxableAmt * igstper) / 100;
                    igstAmt = Math.Round(igstAmt, 2, MidpointRounding.AwayFromZero);
                    txtigstAmt.Text = igstAmt.ToString();
                    // The total is the sum of the three rounded amounts, so it can differ by a
                    // cent from rounding the combined rate once.
                    TotalGST = cgstAmt + sgstAmt + igstAmt;
                    txtTotalGST.Text = TotalGST.ToString();
                    TotalGST = TaxableAmt + TotalGST;
                    txtNetAmt.Text = TotalGST.ToString();
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Applies the same tax rule to the grid for each row whose column 10 is "I". Column 45
        /// holds the taxable value, columns 46, 48 and 50 the CGST, SGST and IGST percentages, and
        /// columns 47, 49 and 51 their amounts. Column 52 gets the total GST and column 55 the net
        /// amount.
        /// </summary>
        public void GST_Fuction_Grid()
        {
            try
            {
                // The try wraps the whole loop, so an exception on one row ends the pass and every
                // later row keeps its old tax values.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value != null && dataGridView1[10, i].Value.ToString() == "I")
                    {

                        double TaxableAmt = 0;

                        double cgstper = 0;
                        double cgstAmt = 0;
                        double sgstper = 0;
                        double sgstAmt = 0;
                        double igstper = 0;
                        double igstAmt = 0;
                        double TotalGST = 0;


                        // The taxable value must be present and numeric; a null cell makes
                        // ToString throw here.
                        TaxableAmt = Convert.ToDouble(dataGridView1[45, i].Value.ToString());
                        // Calculate GST
                        if (cmbRegisterd.Text == "UnRegistered" && chkReverseCharge.Checked == false)
                        {
                            // The unregistered, non-reverse-charge case writes zero taxes, and the
                            // row's net equals its taxable value.
                            dataGridView1[47, i].Value = cgstAmt.ToString();
                            dataGridView1[49, i].Value = sgstAmt.ToString();
                            dataGridView1[51, i].Value = igstAmt.ToString();
                            TotalGST = cgstAmt + sgstAmt + igstAmt;
                            dataGridView1[52, i].Value = TotalGST.ToString();
                            TotalGST = TaxableAmt + TotalGST;
                            dataGridView1[55, i].Value = TotalGST.ToString();
                        }
                        else
                        {
                            // A blank or null percentage cell counts as 0%, so that tax amount is
                            // written as 0.
                            if (dataGridView1[46, i].Value != null && dataGridView1[46, i].Value.ToString().Trim() != "")
                            {
                                cgstper = double.Parse(dataGridView1[46, i].Value.ToString());
                            }
                            cgstAmt = (TaxableAmt * cgstper) / 100;
                            cgstAmt = Math.Round(cgstAmt, 2, MidpointRounding.AwayFromZero);
                            dataGridView1[47, i].Value = cgstAmt.ToString();
                            if (dataGridView1[48, i].Value != null && dataGridView1[48, i].Value.ToString().Trim() != "")
                            {
                                sgstper = double.Parse(dataGridView1[48, i].Value.ToString());
                            }
                            sgstAmt = (TaxableAmt * sgstper) / 100;
                            sgstAmt = Math.Round(sgstAmt, 2, MidpointRounding.AwayFromZero);
                            dataGridView1[49, i].Value = sgstAmt.ToString();
                            if (dataGridView1[50, i].Value != null && dataGridView1[50, i].Value.ToString().Trim() != "")
                            {
                                igstper = double.Parse(dataGridView1[50, i].Value.ToString());
                            }

                            igstAmt = (TaxableAmt * igstper) / 100;
                            igstAmt = Math.Round(igstAmt, 2, MidpointRounding.AwayFromZero);
                            dataGridView1[51, i].Value = igstAmt.ToString();
                            TotalGST = cgstAmt + sgstAmt + igstAmt;
                            dataGridView1[52, i].Value = TotalGST.ToString();
                            // The row's net amount is its taxable value plus the three rounded tax
                            // amounts, matching how GST_Fuction builds txtNetAmt.
                            TotalGST = TaxableAmt + TotalGST;
                            dataGridView1[55, i].Value = TotalGST.ToString();
                        }
                    }

                }


            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}
