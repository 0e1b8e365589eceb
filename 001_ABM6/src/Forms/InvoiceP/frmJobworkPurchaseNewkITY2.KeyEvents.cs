/*
 * Event handlers for a jobwork purchase entry form: lookup dialogs filled from keyword lists,
 * select-all and Enter-to-Tab keyboard helpers, grid edit rules, item rate filling, invoice
 * numbering and date syncing. The delivery and transport pickers build a modal MDI.frmList from
 * keyword list 11 or 12, show it beside the text box and copy back the chosen text. Choosing an
 * item reads a rate whose source depends on an INI setting, and changing the combo in cmbsales
 * derives the prefix and invoice number through ObjPurchaseDL. Most handlers share the form-level
 * LogMessage field and one try/catch pattern. Activated calls AddColumns, then Clear_Controls,
 * then sets focus, and closing resets global selection ids and replaces the program-held form
 * instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using Weldano;
using ABM6_Item;
using ABM6_Voucher;
using ClassLibrary1;
using System.Reflection;
using System.Data.SqlClient;
using Keys = System.Windows.Forms.Keys;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice;
using IxveRix;
using System.Net.NetworkInformation;
using System.Xml.Serialization;
using Microsoft.Win32;
using System.Media;
using System.IO.Ports;
using System.Resources;
using ABM6_Account;
using System.Drawing.Drawing2D;
namespace ABM_6.Forms.InvoiceP
{
    using Item = ABM6_Item.Item;
    public partial class frmJobworkPurchaseNewkITY2 : Form
    {
        /// <summary>
        /// Opens the delivery-place picker on click: keyword list 11 is loaded, each entry becomes
        /// an AmisysItem of its value and group number, the modal frmList is shown beside
        /// txtDeliveryAt, and its SelItem text is copied into the box. Unlike txtDeliveryAt_KeyDown
        /// it passes no typed letter and places the dialog at offset (+20, +0) rather than (+120,
        /// +25).
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                MDI.frmList dlgList = new MDI.frmList();
                // strKeyCode and intKeyNo tell the dialog which keyword list it serves; intKeyNo
                // matches the 11 passed to FillList below.
                dlgList.strKeyCode = "DeliveryAt";
                dlgList.intKeyNo = 11;
                List<Keyword> Delvrlist = new List<Keyword>();
                // The result of FillList replaces the empty list allocated on the line above.
                Delvrlist = Program.ObjKeywordDL.FillList(11);
                List<Weldano.AmisysItem> aList = new List<Weldano.AmisysItem>();
                for (int i = 0; i < Delvrlist.Count; i++)
                {
                    aList.Add(new Weldano.AmisysItem(Delvrlist[i].KeyValue__Z_KeyValue, Delvrlist[i].GrpNo__Z_GrpNo));
                }
                dlgList.Myitems = aList;
                dlgList.X_Axis = txtDeliveryAt.Location.X + 20;
                dlgList.Y_Axis = txtDeliveryAt.Location.Y;
                dlgList.W_Width = 320;
                dlgList.H_Height = 350;
                // ShowDialog blocks until the list closes, so SelItem is read only after the user
                // has chosen or dismissed it.
                dlgList.ShowDialog();
                AmisysItem SelItem = dlgList.SelItem;
                txtDeliveryAt.Text = SelItem.Text;
            }
            catch (Exception Ex)
            {
                // The error text reads "Err ~ {form} ~  {method}()  :   {message} Source :
                // {source}"; it is stored in the form-level LogMessage field, shown to the user
                // and written to the exception log, so the exception does not escape the event
                // handler.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Selecting all text on entry lets a typed value replace the old piece count instead of
        /// being appended to it.
        /// </summary>
        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                txtPcs.SelectAll();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same select-all-on-entry behaviour as the piece count, for the rate box.
        /// </summary>
        private void txtRate_Enter(object sender, EventArgs e)
        {
            try
            {
                txtRate.SelectAll();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Entering the remarks box leaves its text unselected, unlike the other Enter handlers in
        /// this form.
        /// </summary>
        private void txtItemRemarks_Enter(object sender, EventArgs e)
        {
            try
            { }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same select-all-on-entry behaviour, for the LR number box.
        /// </summary>
        private void txtLrNo_Enter(object sender, EventArgs e)
        {
            try
            {
                txtLrNo.SelectAll();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtNoOfBales_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Convert.ToChar(Keys.Enter) yields '\r' (13), the character KeyPress reports for the
        /// Enter key, so Enter is turned into a Tab and moves focus to the next control in tab
        /// order.
        /// </summary>
        private void frmJobworkPurchaseNewkITY2_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == Convert.ToChar(Keys.Enter))
                {
                    // The Enter keystroke is not marked Handled, so it still reaches the focused
                    // control as well as producing the Tab.
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The customer lookup gets the same Enter-to-Tab behaviour, so pressing Enter after
        /// choosing a customer moves on.
        /// </summary>
        private void alstCustomer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == Convert.ToChar(Keys.Enter))
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Prepares the item lookup: positions it at offset (+135, +310) from its own location,
        /// restricts it to the group chosen in cmbGroup, hands it the company object, and sets
        /// SearchFlag from the ItemFilter key in the Common section of the company INI.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = alstItem.Location.X + 135;
                alstItem.Y_Axis = alstItem.Location.Y + 310;
                // With nothing selected in cmbGroup, SelectedItem is null and this line throws;
                // the catch block reports it and the remaining settings are not applied.
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Makes the grid editable only when the current cell is in column 34, is not on the last
        /// row, and its row's column 10 holds something other than "I"; any other cell entry sets
        /// the whole grid read-only. Example: with 5 rows, entering column 34 of row 2 whose column
        /// 10 is "S" enables editing, while row 4 (the last) or a row whose column 10 is "I"
        /// disables it.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell CurrCell = dataGridView1.CurrentCell;
                int RowsInGrid = dataGridView1.Rows.Count;
                int Col = CurrCell.ColumnIndex;
                int Row = CurrCell.RowIndex;

                // The && order means column 10 is read only when the first two tests pass; a null
                // value there makes ToString throw, which lands in the catch.
                if (Col == 34 && (Row != (RowsInGrid - 1)) && (dataGridView1[10, Row].Value.ToString() != "I"))
                {
                    // ReadOnly is a grid-wide property, so this enables editing for every cell
                    // until the next CellEnter sets it back.
                    dataGridView1.ReadOnly = false;
                }
                else
                {
                    dataGridView1.ReadOnly = true;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any key pressed in the transport box opens the transport picker (keyword list 12). A
        /// letter A–Z is passed as InputText, and EnterKeyPressed tells the dialog whether Enter
        /// opened it. After the dialog closes, the chosen text is written back, a Tab is sent, and
        /// an empty result restores the text the box held before.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Saved before the dialog opens so an empty selection can be undone at the end.
                string ContactPrevValue = txtTransport.Text.ToString();
                MDI.frmList dlgList = new MDI.frmList();
                dlgList.strKeyCode = "Transport";
                dlgList.intKeyNo = 12;
                // KeyValue equals the Keys code, and Keys.A to Keys.Z are 65 to 90;
                // KeyCode.ToString() then gives the upper-case key name, e.g. pressing 'k' yields
                // "K".
                if ((e.KeyValue >= (int)Keys.A && e.KeyValue <= (int)Keys.Z))
                {
                    dlgList.InputText = e.KeyCode.ToString();
                }
                List<Keyword> Deliverlist = new List<Keyword>();
                Deliverlist = Program.ObjKeywordDL.FillList(12);
                List<Weldano.AmisysItem> aList = new List<Weldano.AmisysItem>();
                for (int i = 0; i < Deliverlist.Count; i++)
                {
                    aList.Add(new Weldano.AmisysItem(Deliverlist[i].KeyValue__Z_KeyValue, Deliverlist[i].GrpNo__Z_GrpNo));
                }
                dlgList.Myitems = aList;
                dlgList.X_Axis = txtTransport.Location.X + 20;
                dlgList.Y_Axis = txtTransport.Location.Y;
                dlgList.W_Width = 320;
                dlgList.H_Height = 350;
                if (e.KeyCode == Keys.Enter)
                    dlgList.EnterKeyPressed = true;
                else
                    dlgList.EnterKeyPressed = false;
                dlgList.ShowDialog();
                AmisysItem SelItem = dlgList.SelItem;
                txtTransport.Text = SelItem.Text;
                SendKeys.Send("{TAB}");
                // If the dialog returned empty text, the previous value is put back, so closing
                // the list without a choice does not wipe the box.
                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = ContactPrevValue.ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// When an item is chosen (SelId &gt; 0), fills txtRate according to ItemRateType in the
        /// PurchaseJobworkNewProcess2 section of the company INI. Types "5", "2" and "4" read a
        /// rate-list entry for party id 0, the selected customer, or the selected agent, using
        /// Rate__R_Rate and falling back to MasterRate when that is 0. Type "1" and any other value
        /// read the item master and use SaleRate1 only when it is non-zero, otherwise leaving
        /// txtRate as it was.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                if (alstItem.SelId > 0)
                {
                    ABM6_Item.Item objItem = new Item();
                    RateList objItemRate = new RateList();
                    // The setting is read on every selection, so a change in the INI takes effect
                    // without reopening the form.
                    string Rate_Type = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseJobworkNewProcess2", "ItemRateType", "1");
                    if (Rate_Type == "5")
                    {
                        // Party id 0 is passed, so this lookup does not depend on the chosen
                        // customer or agent.
                        long cusId = 0;
                        objItemRate = Program.ObjRateListDL.ReadItemInvoice(cusId, alstItem.SelId);
                        // This test and the next one are mutually exclusive, so exactly one rate
                        // is written; e.g. Rate 0 with MasterRate 12.5 writes "12.5", and a
                        // MasterRate of 0 still writes "0".
                        if (objItemRate.Rate__R_Rate != 0)
                        {
                            txtRate.Text = objItemRate.Rate__R_Rate.ToString();
                        }
                        if (objItemRate.Rate__R_Rate == 0)
                        {
                            txtRate.Text = objItemRate.MasterRate.ToString();
                        }
                    }
                    else if (Rate_Type == "2")
                    {
                        // The customer currently selected in alstCustomer is the party for the
                        // rate lookup.
                        long cusId = alstCustomer.SelId;
                        objItemRate = Program.ObjRateListDL.ReadItemInvoice(cusId, alstItem.SelId);
                        if (objItemRate.Rate__R_Rate != 0)
                        {
                            txtRate.Text = objItemRate.Rate__R_Rate.ToString();
                        }
                        if (objItemRate.Rate__R_Rate == 0)
                        {
                            txtRate.Text = objItemRate.MasterRate.ToString();
                        }
                    }
                    else if (Rate_Type == "4")
                    {
                        // The agent currently selected in alstAgent is the party for the rate
                        // lookup.
                        long cusId = alstAgent.SelId;
                        objItemRate = Program.ObjRateListDL.ReadItemInvoice(cusId, alstItem.SelId);
                        if (objItemRate.Rate__R_Rate != 0)
                        {
                            txtRate.Text = objItemRate.Rate__R_Rate.ToString();
                        }
                        if (objItemRate.Rate__R_Rate == 0)
                        {
                            txtRate.Text = objItemRate.MasterRate.ToString();
                        }
                    }
                    else if (Rate_Type == "1")
                    {
                        // SelId is turned into text and parsed back to long, which gives the same
                        // number as SelId.
                        objItem = Program.ObjItemDL.ReadItem(long.Parse(alstItem.SelId.ToString()));
                        if (objItem.SaleRate1__IM_SRate1 != 0)
                        {
                            txtRate.Text = objItem.SaleRate1__IM_SRate1.ToString();
                        }
                    }
                    else
                    {
                        // Any Rate_Type other than "1", "2", "4" or "5" falls here and behaves
                        // exactly like type "1".
                        objItem = Program.ObjItemDL.ReadItem(long.Parse(alstItem.SelId.ToString()));
                        if (objItem.SaleRate1__IM_SRate1 != 0)
                        {
                            txtRate.Text = objItem.SaleRate1__IM_SRate1.ToString();
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs whenever the form is activated: logs a start entry, applies the theme and user
        /// rights, makes btnCancel answer Esc, rebuilds grid columns and resets inputs, focuses a
        /// starting control, and makes txtTotal and txtP editable in bold maroon Calibri 10.
        /// </summary>
        private void frmJobworkPurchaseNewkITY2_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = btnCancel;
                // AddColumns runs before Clear_Controls, and both run before focus is set, so
                // focus lands on a freshly reset form.
                AddColumns();
                Clear_Controls();
                // Only the exact string "New" sends focus to the customer lookup; any other
                // SaveFlag value focuses the LR number box.
                if (SaveFlag == "New")
                {
                    alstCustomer.Focus();
                }
                else
                {
                    txtLrNo.Focus();
                }

                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = System.Drawing.Color.Maroon;

                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = System.Drawing.Color.Maroon;
                txtP.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);

                txtTotal.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
                txtTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;

                

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


       

        /// <summary>
        /// Same select-all-on-entry behaviour, for the meter quantity box.
        /// </summary>
        private void txtMeterQty_Enter(object sender, EventArgs e)
        {
            try
            {
                txtMeterQty.SelectAll();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstCustomer_Load(object sender, EventArgs e)
        {

        }

        private void txtP_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtTotal_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// On a change in cmbsales, the chosen item's Value is parsed as an account id, its detail
        /// is read through ObjPurchaseDL and ContactPerson1 becomes the prefix; GetInvNo then
        /// returns a number for that prefix and the form's Suffix, shown in txtInvNo, which
        /// GetInvoiceNumber turns into the text for txtInvoiceNo.
        /// </summary>
        private void cmbsales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // int.Parse throws on a non-numeric Value, and the cast throws when nothing is
                // selected; either way the catch runs and the invoice fields after that point are
                // left unchanged.
                int spid = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
                AccountDetail accdetail = new AccountDetail();

                accdetail = ObjPurchaseDL.Read((long)spid);
                txtPrefix.Text = accdetail.ContactPerson1__AD_CtPerson1;


                string pf = txtPrefix.Text;

                txtInvNo.Text = Convert.ToString(ObjPurchaseDL.GetInvNo(pf, Suffix.ToString()));

                // txtInvNo's text is converted back to int, so GetInvNo's result must fit in
                // Int32; it is then widened to long for GetInvoiceNumber.
                int iNumber = Convert.ToInt32(txtInvNo.Text.ToString());
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber((long)iNumber);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Key-driven twin of btnDeliveryAt_Click: any key opens the delivery picker (list 11), a
        /// letter A–Z seeds InputText, and the dialog opens at offset (+120, +25). Unlike
        /// txtTransport_KeyDown it sends no Tab, sets no EnterKeyPressed and keeps no previous
        /// text, so an empty selection text replaces the old value.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                MDI.frmList dlgList = new MDI.frmList();
                dlgList.strKeyCode = "DeliveryAt";
                dlgList.intKeyNo = 11;
                if ((e.KeyValue >= (int)Keys.A && e.KeyValue <= (int)Keys.Z))
                {
                    dlgList.InputText = e.KeyCode.ToString();
                }
                List<Keyword> Deliverlist = new List<Keyword>();
                Deliverlist = Program.ObjKeywordDL.FillList(11);
                List<Weldano.AmisysItem> aList = new List<Weldano.AmisysItem>();
                for (int i = 0; i < Deliverlist.Count; i++)
                {
                    aList.Add(new Weldano.AmisysItem(Deliverlist[i].KeyValue__Z_KeyValue, Deliverlist[i].GrpNo__Z_GrpNo));
                }
                dlgList.Myitems = aList;
                dlgList.X_Axis = txtDeliveryAt.Location.X + 120;
                dlgList.Y_Axis = txtDeliveryAt.Location.Y + 25;
                dlgList.W_Width = 320;
                dlgList.H_Height = 350;

                dlgList.ShowDialog();
                AmisysItem SelItem = dlgList.SelItem;
                txtDeliveryAt.Text = SelItem.Text;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {

        }

        private void label16_Click(object sender, EventArgs e)
        {

        }

        private void txtRate_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Configures the supplier lookup at 300×350, offset (+120, +25) from its location, and
        /// reloads its items on each call from the accounts under the global supplier group number.
        /// </summary>
        private void alstSupp_ShowList()
        {
            try
            {
                alstSupp.X_Axis = alstSupp.Location.X + 120;
                alstSupp.Y_Axis = alstSupp.Location.Y + 25;
                alstSupp.W_Width = 300;
                alstSupp.H_Height = 350;
                alstSupp.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpSupplier.ToString());
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes the chosen item's Text2 into column 34 of the row at index Rows.Count − 28; e.g.
        /// with 30 rows that is row 2. A grid with fewer than 28 rows gives a negative index, which
        /// throws and is reported by the catch.
        /// </summary>
        private void cmbTDS_SelectedIndexChanged(object sender, EventArgs e)
        {

            try
            {
                string Charges = ((Weldano.AmisysItem)cmbTDS.SelectedItem).Text2.ToString();
                // blnGridChanged goes to false and back to true before the cell is written, so the
                // write happens with the flag true.
                blnGridChanged = false;
                int RowsInGrid = dataGridView1.Rows.Count - 28;
                blnGridChanged = true;
                dataGridView1[34, RowsInGrid].Value = Charges;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Changing the main date copies it into the challan and LR date pickers, overwriting any
        /// dates chosen there earlier.
        /// </summary>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {

            try
            {

                dtpChallanDate.Value = dtpDate.Value;
                dtpLrDate.Value = dtpDate.Value;

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        
        /// <summary>
        /// Attaches a key filter to the editing control when a cell starts editing: column 3 gets
        /// AmiGridView.AllowAll and column 34 gets CheckKeyDigitForInvoice, while other columns get
        /// none. The outer test passes for column 34, for any cell on the last row, or for a row
        /// whose column 10 is not "I", a wider rule than the one CellEnter uses.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {


                DataGridViewCell CurrCell = dataGridView1.CurrentCell;
                int RowsInGrid = dataGridView1.Rows.Count;
                int Col = CurrCell.ColumnIndex;
                int Row = CurrCell.RowIndex;

                if (Col == 34 || (Row == (RowsInGrid - 1)) || (dataGridView1[10, Row].Value.ToString() != "I"))
                {
                    if (Col == 3)
                    {
                        e.Control.KeyPress +=
                            new KeyPressEventHandler(AmiGridView.AllowAll);
                    }
                    else if (Col == 34)
                    {
                        e.Control.KeyPress +=
                            new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Lets only the digits 0–9 and Backspace (char 8) into the payment-days box; any other
        /// character, such as a minus sign or decimal point, is swallowed by setting Handled.
        /// </summary>
        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8))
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Same digit-or-Backspace filter written as a loop: (char)(i + 48) runs from '0' (48) to
        /// '9' (57), e.g. '7' matches at i = 7, and Backspace matches on the first pass; a match
        /// returns with Handled false, otherwise Handled ends true. This handler has no try/catch.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            for (int i = 0; i < 10; i++)
            {
                if ((e.KeyChar == (char)(i + 48)) || (e.KeyChar == '\b'))
                {
                    e.Handled = false;
                    return;
                }
            }
            e.Handled = true;
        }

        /// <summary>
        /// On close, the four global selection ids are zeroed and Program.frmZJobworkPurchaseNew is
        /// replaced with a new, not yet displayed instance of this form, so the next open starts
        /// from default state rather than from the closed form.
        /// </summary>
        private void frmJobworkPurchaseNewkITY2_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;

            Program.frmZJobworkPurchaseNew = new frmJobworkPurchaseNewkITY2();
        }
    }    
}
