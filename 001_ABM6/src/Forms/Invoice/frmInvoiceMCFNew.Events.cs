/*
 * Handles keyboard and selection events for an invoice entry form. Enter becomes Tab, some boxes
 * accept only digits and backspace, and several text boxes open a modal frmList picker filled from
 * a keyword list. Picking an item fills txtRate from item data chosen by an INI rate-type setting,
 * and picking an agent fills the commission percent. Changing cmbSales rebuilds the prefix,
 * invoice number and bale number through Get_InvNo, and grid editing is narrowed to column 34 by
 * toggling the grid's ReadOnly on cell entry. Closing the form clears the shared selection ids in
 * Program.oGlobal and puts a new instance in Program.frmZInvoiceNew.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO.Ports;
using ABM6_Item;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using ABM_6.MDI;
using ABM6_Invoice;
using IxveRix;
using System.Reflection;
using ABM_6.Forms.Order;
using Weldano;
using System.Data.SqlClient;
using ABM6_Account;
using ABM6_Voucher;
using ABM6_Reference;
using Microsoft.Office.Interop.Excel;
using ABM_6.Forms.Account;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using ABM_6.Forms.Voucher;
#endregion

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceMCFNew : System.Windows.Forms.Form        
    {
        private void frmInvoiceMCFNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Turning Enter into a Tab keystroke moves focus to the next control in tab order.
                // A form-level KeyPress sees keys typed in child controls only when KeyPreview is
                // on.
                if (e.KeyChar == (char)Keys.Enter)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                // Builds one message from the form name, the running method's name, the exception
                // message and its source, then shows it and writes it to the exception log. The
                // handlers below use the same pattern, so a failure never leaves the handler: the
                // user sees a box, and any assignments after the failing line are skipped.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstcustomerNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Same Enter-to-Tab mapping as the form handler, attached to the customer list
                // control so Enter moves on from it too.
                if (e.KeyChar == (char)Keys.Enter)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbGroup_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void alstDesign_Load(object sender, EventArgs e)
        {

        }

        private void txtPcs_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtNoOfBales_TextChanged(object sender, EventArgs e)
        {

        }

        private void alstItem_Load(object sender, EventArgs e)
        {

        }

        private void alstItem_ShowList()
        {
            try
            {
                // The popup position is set relative to the gbWork group box, so moving that box
                // in the designer moves the list with it.
                alstItem.X_Axis = gbWork.Location.X + 125;
                alstItem.Y_Axis = gbWork.Location.Y + 630;
                // The list is limited to the group picked in cmbGroup. If nothing is selected, the
                // cast yields null and reading Value throws, which the catch below reports.
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                // Reads the ItemFilter flag from the Common section of the company INI, as text,
                // with "false" when the key is missing.
                alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {

        }

        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Works from the current cell rather than the event args, so the values come from
                // the cell the grid reports as current.
                DataGridViewCell oCurrentCell = dataGridView1.CurrentCell;
                int RowCount = dataGridView1.Rows.Count;
                int ColumnIndex = oCurrentCell.ColumnIndex;
                int RowIndex = oCurrentCell.RowIndex;

                // Column 34 becomes editable only on a row other than the last one and only when
                // column 10 of that row is not "I". If column 10 holds null, ToString throws and
                // the catch reports it.
                if (ColumnIndex == 34 && RowIndex != (RowCount - 1) && dataGridView1[10, RowIndex].Value.ToString() != "I")
                {
                    dataGridView1.ReadOnly = false;
                }
                else
                {
                    // ReadOnly is set on the whole grid, so entering any other cell locks every
                    // cell until column 34 of a qualifying row is entered again.
                    dataGridView1.ReadOnly = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbGroup_Enter(object sender, EventArgs e)
        {
            
        }

        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // The current text is kept so it can be put back if the picker returns an empty
                // choice.
                string ld_oldvalue = txtTransport.Text.ToString();
                AmisysItem MyItem;
                frmList frmcust1 = new frmList();
                frmcust1.strKeyCode = "Transport";
                frmcust1.Text = "Transport";
                // The key number and the list loaded below both use Keywords.Transport, so the
                // picker shows and stores the same keyword group.
                frmcust1.intKeyNo = Convert.ToInt64(Keywords.Transport);
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmcust1.InputText = e.KeyCode.ToString();
                }
                // This check decides the final InputText. A letter key A to Z (codes 65 to 90)
                // passes its key name as the picker's starting text, and any other key, Enter
                // included, clears it.
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    frmcust1.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    frmcust1.InputText = "";
                }
                List<ABM6_Item.Keyword> ICustomerList = new List<ABM6_Item.Keyword>();
                ICustomerList = Program.ObjKeywordDL.FillList((long)Keywords.Transport);
                List<AmisysItem> Items = new List<AmisysItem>();
                // Each keyword becomes an AmisysItem holding its display text and its group
                // number, in the order FillList returned them.
                for (int i = 0; i < ICustomerList.Count; i++)
                {
                    Items.Add(new AmisysItem((ICustomerList[i].KeyValue__Z_KeyValue), (long)ICustomerList[i].GrpNo__Z_GrpNo));
                }
                frmcust1.Myitems = Items;
                frmcust1.X_Axis = gbWork.Location.X + 115;
                frmcust1.Y_Axis = txtTransport.Location.Y - 5;
                frmcust1.W_Width = 320;
                frmcust1.H_Height = 350;
                // Tells the picker whether it was opened by Enter rather than by a typed letter.
                if (e.KeyCode == Keys.Enter)
                    frmcust1.EnterKeyPressed = true;
                else
                    frmcust1.EnterKeyPressed = false;
                // Runs on every key that reaches the box, so each keystroke opens the picker
                // instead of typing into the box. ShowDialog blocks until the picker closes.
                frmcust1.ShowDialog();
                MyItem = frmcust1.SelItem;
                // If the picker has no SelItem, reading Text throws before the box changes, so the
                // old text stays.
                txtTransport.Text = MyItem.Text;
                // The Tab is only queued here; the restore below still runs before focus moves on.
                SendKeys.Send("{TAB}");
                // An empty selection puts back the text saved before the picker opened. For
                // example, "Road" stays "Road" if the picker returns "".
                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = ld_oldvalue.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }

        private void txtNoOfBales_KeyPress(object sender, KeyPressEventArgs e)
        {
            
        }

        

        private void alstItem_SelIndexChanged()
        {
            try
            {
                // The selected id is copied into the shared global before the check, so a
                // selection of 0 or less also clears the global id.
                Program.oGlobal.SelectedItemId = alstItem.SelId;
                if (alstItem.SelId > 0)
                {
                    DataTable DtItem = new DataTable();
                    // The rate source comes from the SalesInvoiceNew ItemRateType INI key, read as
                    // text with "1" as the default. "5" uses the rate-list combo, "2" the selected
                    // customer, "4" the selected agent; "1" and any other value pass 0.
                    string invoiceratetype = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemRateType", "1");
                    long retailid = 0;
                    if (invoiceratetype == "5")
                    {
                        // With rate type 5, the id passed to ReadItemInvoice_dt is the Value of
                        // the rate list picked in cmbratelist.
                        retailid = ((AmisysItem)cmbratelist.SelectedItem).Value;
                        DtItem = Program.ObjItemDL.ReadItemInvoice_dt(retailid, alstItem.SelId);

                        for (int i = 0; i < DtItem.Rows.Count; i++)
                        {
                            // A positive CRate wins over the item's IM_SRate1. For example, CRate
                            // "0" gives IM_SRate1, and CRate "45.5" shows 45.5. An empty CRate
                            // makes double.Parse throw. When the table has no rows, the loop does
                            // not run and txtRate keeps its previous text.
                            if (double.Parse(DtItem.Rows[0]["CRate"].ToString()) > 0)
                            {
                                txtRate.Text = DtItem.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                txtRate.Text = DtItem.Rows[0]["IM_SRate1"].ToString();
                            }
                        }
                    }
                    else if (invoiceratetype == "2")
                    {
                        // With rate type 2, the id passed is the selected customer's SelId, so a
                        // customer chosen after the item does not refresh the rate.
                        retailid = alstcustomerNew.SelId;
                        DtItem = Program.ObjItemDL.ReadItemInvoice_dt(retailid, alstItem.SelId);

                        for (int i = 0; i < DtItem.Rows.Count; i++)
                        {
                            if (double.Parse(DtItem.Rows[0]["CRate"].ToString()) > 0)
                            {
                                txtRate.Text = DtItem.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                txtRate.Text = DtItem.Rows[0]["IM_SRate1"].ToString();
                            }
                        }
                    }
                    else if (invoiceratetype == "4")
                    {
                        // With rate type 4, the id passed is the selected agent's SelId.
                        retailid = alstAgent.SelId;
                        DtItem = Program.ObjItemDL.ReadItemInvoice_dt(retailid, alstItem.SelId);

                        for (int i = 0; i < DtItem.Rows.Count; i++)
                        {
                            if (double.Parse(DtItem.Rows[0]["CRate"].ToString()) > 0)
                            {
                                txtRate.Text = DtItem.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                txtRate.Text = DtItem.Rows[0]["IM_SRate1"].ToString();
                            }
                        }
                    }
                    else if (invoiceratetype == "1")
                    {
                        // Rate type 1 passes retailid 0 and always shows IM_SRate1, with no CRate
                        // check.
                        DtItem = Program.ObjItemDL.ReadItemInvoice_dt(retailid, alstItem.SelId);

                        for (int i = 0; i < DtItem.Rows.Count; i++)
                        {
                            txtRate.Text = DtItem.Rows[0]["IM_SRate1"].ToString();
                        }
                    }
                    else
                    {
                        // Any other rate type reads the first row directly, so an empty result
                        // throws IndexOutOfRange, which the catch reports, and txtRate is left
                        // unchanged.
                        DtItem = Program.ObjItemDL.ReadItemInvoice_dt(retailid, alstItem.SelId);
                        txtRate.Text = DtItem.Rows[0]["IM_SRate1"].ToString();
                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        private void alstHaste_ShowList()
        {
            try
            {
                // The list is placed relative to gbWork and sized 420 by 350.
                alstHaste.X_Axis = gbWork.Location.X + 580;
                alstHaste.Y_Axis = gbWork.Location.Y + 160;
                alstHaste.W_Width = 420;
                alstHaste.H_Height = 350;
                alstHaste.objCmp = Program.MyCmp2;
                // The list is limited to the group number held in Program.oGlobal.GrpHaste and
                // uses the UserAccountList12 section name.
                alstHaste.GrpNo = Program.oGlobal.GrpHaste.ToString();
                alstHaste.strSectionName = "UserAccountList12";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmInvoiceMCFNew_KeyDown(object sender, KeyEventArgs e)
        {
            
        }

        private void txtDesign_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Follows the same picker flow as txtTransport_KeyDown, for the DesignNo keyword
                // list, with the list placed relative to gbWork.
                string ld_oldvalue = txtDesign.Text.ToString();
                AmisysItem MyItem;
                frmList frmcust1 = new frmList();
                frmcust1.strKeyCode = "Design No";
                frmcust1.intKeyNo = Convert.ToInt64(Keywords.DesignNo);
                // Only a letter key sets InputText. Other keys leave whatever default frmList
                // starts with.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmcust1.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> ICustomerList = new List<ABM6_Item.Keyword>();
                ICustomerList = Program.ObjKeywordDL.FillList((long)Keywords.DesignNo);
                List<AmisysItem> Items = new List<AmisysItem>();
                for (int i = 0; i < ICustomerList.Count; i++)
                {
                    Items.Add(new AmisysItem((ICustomerList[i].KeyValue__Z_KeyValue), (long)ICustomerList[i].GrpNo__Z_GrpNo));
                }
                frmcust1.Myitems = Items;
                frmcust1.X_Axis = gbWork.Location.X + 275;
                frmcust1.Y_Axis = gbWork.Location.Y + 505;
                frmcust1.W_Width = 300;
                frmcust1.H_Height = 350;
                if (e.KeyCode == Keys.Enter)
                    frmcust1.EnterKeyPressed = true;
                else
                    frmcust1.EnterKeyPressed = false;
                frmcust1.ShowDialog();
                MyItem = frmcust1.SelItem;
                // A null SelItem throws here, before the box changes, so the old text is kept.
                txtDesign.Text = MyItem.Text;
                SendKeys.Send("{TAB}");
                // An empty choice restores the design number that was there before the picker
                // opened.
                if (txtDesign.Text.Length == 0)
                {
                    txtDesign.Text = ld_oldvalue.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }

        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Any exception from Get_InvNo, which has no handler of its own, is shown and
                // logged here.
                Get_InvNo();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Has no try/catch, so callers must handle its exceptions. It derives three boxes in
        /// order: the prefix from the sales type, the invoice number from the prefix, and the bale
        /// number from the invoice number.
        /// </summary>
        public void Get_InvNo()
        {
            // A null SelectedItem makes the cast give null, and reading Text2 then throws.
            string salecode = ((AmisysItem)cmbSales.SelectedItem).Text2.ToString();
            txtPrefix.Text = salecode;
            string prefix = txtPrefix.Text;
            // For example, if GetInvNoTypeWise returns 15 for the prefix, txtInvNo shows "15" and
            // 15 is passed to GetInvoiceNumber below.
            txtInvNo.Text = Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(prefix));
            // The number is read back from the text box, so a result that is not an integer throws
            // FormatException here, and the two boxes after it are not updated.
            int Inv = Convert.ToInt32(txtInvNo.Text.ToString());
            txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(Inv);
            // The bale number is always set to the same text as the invoice number.
            txtBaleNo.Text = txtInvoiceNo.Text.ToString();
        }

        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Follows the same picker flow as txtTransport_KeyDown, for the DeliveryAt keyword
                // list, placed relative to gbWork.
                string ld_oldvalue = txtDeliveryAt.Text.ToString();
                AmisysItem MyItem;
                frmList frmcust1 = new frmList();
                frmcust1.strKeyCode = "DeliveryAt";
                frmcust1.intKeyNo = Convert.ToInt64(Keywords.DeliveryAt);
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmcust1.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> ICustomerList = new List<ABM6_Item.Keyword>();
                ICustomerList = Program.ObjKeywordDL.FillList((long)Keywords.DeliveryAt);
                List<AmisysItem> Items = new List<AmisysItem>();
                for (int i = 0; i < ICustomerList.Count; i++)
                {
                    Items.Add(new AmisysItem((ICustomerList[i].KeyValue__Z_KeyValue), (long)ICustomerList[i].GrpNo__Z_GrpNo));
                }
                frmcust1.Myitems = Items;
                frmcust1.X_Axis = gbWork.Location.X + 650;
                frmcust1.Y_Axis = gbWork.Location.Y + 45;
                frmcust1.W_Width = 300;
                frmcust1.H_Height = 350;
                if (e.KeyCode == Keys.Enter)
                    frmcust1.EnterKeyPressed = true;
                else
                    frmcust1.EnterKeyPressed = false;
                frmcust1.ShowDialog();
                MyItem = frmcust1.SelItem;
                txtDeliveryAt.Text = MyItem.Text;
                SendKeys.Send("{TAB}");
                // An empty choice puts back the delivery place saved at the start.
                if (txtDeliveryAt.Text.Length == 0)
                {
                    txtDeliveryAt.Text = ld_oldvalue.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label10_Click(object sender, EventArgs e)
        {

        }

        private void label23_Click(object sender, EventArgs e)
        {

        }

        private void alstHaste_Load(object sender, EventArgs e)
        {

        }

        private void txtTranRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // The picker opens only when the SalesInvoiceNew Remarks1 INI key is "T". Any
                // other value, or the "F" default, lets keys reach the box as normal typing.
                string remarksbool = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "Remarks1", "F");
                if (remarksbool == "T")
                {
                    AmisysItem MyItem;
                    frmList frmcust1 = new frmList();
                    frmcust1.strKeyCode = "Remarks2";
                    // The picker's key number and its item list both use Keywords.Remarks1.
                    frmcust1.intKeyNo = Convert.ToInt64(Keywords.Remarks1);
                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                        frmcust1.InputText = e.KeyCode.ToString();
                    }
                    List<ABM6_Item.Keyword> ICustomerList = new List<ABM6_Item.Keyword>();
                    ICustomerList = Program.ObjKeywordDL.FillList((long)Keywords.Remarks1);
                    List<AmisysItem> Items = new List<AmisysItem>();
                    for (int i = 0; i < ICustomerList.Count; i++)
                    {
                        Items.Add(new AmisysItem((ICustomerList[i].KeyValue__Z_KeyValue), (long)ICustomerList[i].GrpNo__Z_GrpNo));
                    }
                    frmcust1.Myitems = Items;
                    // Unlike the other pickers, this one sits at a fixed screen position and does
                    // not set EnterKeyPressed.
                    frmcust1.X_Axis = 195;
                    frmcust1.Y_Axis = 0;
                    frmcust1.W_Width = 300;
                    frmcust1.H_Height = 350;
                    frmcust1.ShowDialog();

                    MyItem = frmcust1.SelItem;
                    // The old text is not saved here, so an empty choice from the picker clears
                    // the remark.
                    txtTranRemarks.Text = MyItem.Text;
                    SendKeys.Send("{TAB}");
                }
                else
                {
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Controlled by the Remarks2 INI flag. The items shown come from the Remarks1 keyword
        /// list, the list a remark typed into it is kept in.
        /// </summary>
        private void txtRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // The picker opens only when the Remarks2 key is "T". Otherwise the box accepts
                // typing as normal.
                string remarksbool = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "Remarks2", "F");
                if (remarksbool == "T")
                {

                    AmisysItem MyItem;
                    frmList frmcust1 = new frmList();
                    frmcust1.strKeyCode = "Remarks";
                    frmcust1.intKeyNo = Convert.ToInt64(Keywords.Remarks1);
                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                        frmcust1.InputText = e.KeyCode.ToString();
                    }
                    List<ABM6_Item.Keyword> ICustomerList = new List<ABM6_Item.Keyword>();
                    ICustomerList = Program.ObjKeywordDL.FillList((long)Keywords.Remarks1);
                    List<AmisysItem> Items = new List<AmisysItem>();
                    for (int i = 0; i < ICustomerList.Count; i++)
                    {
                        Items.Add(new AmisysItem((ICustomerList[i].KeyValue__Z_KeyValue), (long)ICustomerList[i].GrpNo__Z_GrpNo));
                    }
                    frmcust1.Myitems = Items;
                    frmcust1.X_Axis = 195;
                    frmcust1.Y_Axis = 0;
                    frmcust1.W_Width = 300;
                    frmcust1.H_Height = 350;
                    frmcust1.ShowDialog();

                    // As with txtTranRemarks, an empty choice clears the box, because no earlier
                    // text is saved to restore.
                    MyItem = frmcust1.SelItem;
                    txtRemarks.Text = MyItem.Text;
                    SendKeys.Send("{TAB}");
                }
                else
                {
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtItemRemarks_Leave(object sender, EventArgs e)
        {
            try
            {
                string numbers = txtItemRemarks.Text;
                // Handles an entry such as "12x5" that packs two whole numbers and one separator.
                // Text without X, x, * or / leaves txtPcs unchanged.
                if (numbers.Contains('X') || numbers.Contains('x') || numbers.Contains('*') || numbers.Contains('/'))
                {
                    int first = 0;
                    int second = numbers.Length;
                    // When several separators appear, the first one found in this order is used:
                    // '*', then '/', then 'X', then 'x'. Only the first occurrence of that
                    // character counts.
                    if (numbers.Contains('*'))
                        first = numbers.IndexOf('*');
                    else if (numbers.Contains('/'))
                        first = numbers.IndexOf('/');
                    else if (numbers.Contains('X'))
                        first = numbers.IndexOf('X');
                    else if (numbers.Contains('x'))
                        first = numbers.IndexOf('x');

                    int Value1 = 0;
                    int Value2 = 0;

                    // For "12x5", first is 2, so Value1 is int.Parse("12") = 12 and Value2 is
                    // int.Parse of Substring(3, 1) = 5. An empty side, as in "x5", or text such as
                    // "3x4x2" throws FormatException, and txtPcs is left as it was.
                    Value1 = int.Parse(numbers.Substring(0, first).ToString());
                    Value2 = int.Parse(numbers.Substring(first + 1, (second - (first + 1))).ToString());

                    // Every separator, '/' included, multiplies the two numbers. For example,
                    // "12x5" sets txtPcs to "60", and "10/2" sets it to "20".
                    txtPcs.Text = (Value1 * Value2).ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // 48 to 57 are the ASCII digits '0' to '9' and 8 is backspace. Marking any other
                // key Handled stops it from reaching the box, so points, minus signs and letters
                // are dropped.
                if ((e.KeyChar >= 48 && e.KeyChar <= 57) || e.KeyChar == 8)

                    e.Handled = false;

                else

                    e.Handled = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtTransport_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Keeps the last typed character in the form-level stringKeyValue field, shared
                // with other code on the form. The transport KeyDown handler runs before this.
                stringKeyValue = e.KeyChar.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Same digit-and-backspace filter as txtpymtdays. Pasted text is not filtered by
                // this handler.
                if ((e.KeyChar >= 48 && e.KeyChar <= 57) || e.KeyChar == 8)
                    e.Handled = false;
                else
                    e.Handled = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtPcs_TextChanged_1(object sender, EventArgs e)
        {

        }

        private void dataGridView1_KeyPress(object sender, KeyPressEventArgs e)
        {
        }
        /// <summary>
        /// Attaches a key filter to the editing control: AllowAll for column 3 and
        /// CheckKeyDigitForInvoice for column 34. Because the grid can hand back a reused editing
        /// control, the handlers added on an earlier show are removed first.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell oCurrentCell = dataGridView1.CurrentCell;
                int RowCount = dataGridView1.Rows.Count;
                int ColumnIndex = oCurrentCell.ColumnIndex;
                int RowIndex = oCurrentCell.RowIndex;
                // Taking off a handler that was never attached does nothing, so both removals are
                // harmless on the first show.
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                // Unlike CellEnter, this test uses OR. Any column on the last row, or any row
                // whose column 10 is not "I", qualifies, and column 34 always qualifies. A null
                // column 10 value throws unless one of the earlier tests is already true.
                if (ColumnIndex == 34 || RowIndex == (RowCount - 1) || dataGridView1[10, RowIndex].Value.ToString() != "I")
                {
                    // Inside the qualifying case, only columns 3 and 34 get a filter. Every other
                    // column gets none, so its editing control takes keys unfiltered.
                    if (ColumnIndex == 3)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.AllowAll);
                    }
                    else if (ColumnIndex == 34)
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAgentComPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // txtAgentComPer is passed by ref to KeyPressValidation together with the key
                // event.
                KeyPressValidation(ref txtAgentComPer, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstAgent_SelIndexChanged()
        {
            try
            {
                // Only a positive SelId triggers the account lookup. A zero or negative one leaves
                // the commission box as it is.
                long agent = alstAgent.SelId;
                if (agent > 0)
                {
                    DataTable Dt = new DataTable();
                    // ReadAccountNew_DataTable fills Dt through the ref argument. If it returns no
                    // rows, Rows[0] throws and the catch reports it.
                    Program.ObjAccountDL.ReadAccountNew_DataTable(agent, ref Dt);
                    // A DBNull AD_Comm gives an empty string, so the current commission text is
                    // kept rather than cleared.
                    if (Dt.Rows[0]["AD_Comm"] != null && Dt.Rows[0]["AD_Comm"].ToString() != "")
                    {
                        txtAgentComPer.Text = Dt.Rows[0]["AD_Comm"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Setting the main date copies it into the challan, LR and order dates. Each of
                // those can be changed afterwards, but the next change to dtpDate overwrites them
                // all again. A date outside a picker's MinDate/MaxDate throws, and the catch
                // reports it, leaving the later pickers unset.
                dtpChallanDate.Value = dtpDate.Value;
                dtpLrDate.Value = dtpDate.Value;
                dtpOrderDate.Value = dtpDate.Value;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtCut_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtCut, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmInvoiceMCFNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Resets the ids shared through Program.oGlobal so the next screen does not start with
            // this form's customer, item, supplier or agent. This handler has no try/catch.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            
            // Replaces the shared form field with a fresh, unshown instance, so code that opens
            // Program.frmZInvoiceNew next gets a new form rather than this closed one.
            Program.frmZInvoiceNew = new ABM_6.Forms.Invoice.frmInvoiceMCFNew();
        }
    }
}
