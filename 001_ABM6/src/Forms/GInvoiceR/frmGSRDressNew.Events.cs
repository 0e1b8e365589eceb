/*
 * Event handlers for a sales-return entry form that fill its fields from keyword lists, account
 * and item records, and compute line totals with GST. Each text-box KeyDown handler fills a modal
 * frmList popup with keywords loaded by keyword number, positions it, waits for a choice, writes
 * the chosen text back and tabs on. Item, agent and account selections read database rows to
 * prefill rate, HSN code, unit, commission and delivery details. GST_Fuction turns quantity or
 * metres, rate, discount and tax percentages into taxable, tax and net amounts. Handlers share the
 * static Program.oGlobal selection ids and log failures through LogMessage and
 * Program.oGlobal.objLog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using MySql.Data.MySqlClient;
using ClassLibrary1;

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGSRDressNew : Form
    {
        /// <summary>
        /// Opens the Transport keyword popup (keyword list 12) when a key is pressed in
        /// txtTransport; on return, the chosen entry's text is copied into the box and focus moves
        /// on.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {

            try
            {
                ABM_6.MDI.frmList frm = new MDI.frmList();
                frm.strKeyCode = "Transport";
                frm.Text = "Transport";
                frm.intKeyNo = 12;

                // Key values 65 to 90 are the letters A to Z, so a typed letter becomes the
                // popup's starting search text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }

                // This second check runs after the first one and sets InputText on every key, so
                // its outcome decides the value: a letter such as Keys.T gives "T", and any other
                // key, Enter included, clears the search text.
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {// for alphabets
                    frm.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    frm.InputText = "";
                }

                // Copies each keyword's value and group number into the item type that the popup
                // list takes.
                List<ABM6_Item.Keyword> lst = new List<ABM6_Item.Keyword>();
                lst = Program.ObjKeywordDL.FillList(frm.intKeyNo);
                List<Weldano.AmisysItem> Kywrdlst = new List<Weldano.AmisysItem>();
                for (int i = 0; i < lst.Count; i++)
                {
                    Kywrdlst.Add(new Weldano.AmisysItem(lst[i].KeyValue__Z_KeyValue, lst[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = Kywrdlst;

                // The popup is placed relative to the gbWork group box and the transport box, at a
                // fixed size of 320 by 350.
                frm.X_Axis = this.gbWork.Location.X + 115;
                frm.Y_Axis = this.txtTransport.Location.Y - 5;
                frm.W_Width = 320;
                frm.H_Height = 350;

                // Tells the popup whether it was opened with Enter or with another key.
                if (e.KeyCode == Keys.Return)
                    frm.EnterKeyPressed = true;
                else
                    frm.EnterKeyPressed = false;

                // ShowDialog blocks until the popup closes, so SelItem is read only after the user
                // has finished choosing.
                frm.ShowDialog();
                Weldano.AmisysItem mySelItem = frm.SelItem;
                this.txtTransport.Text = mySelItem.Text;
                // Sends a Tab key so focus moves to the next control in tab order once the text is
                // filled.
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                // Builds a message of the form "Err ~ <form name> ~  <method>()  :   <message>
                // Source : <source>", shows it, then writes it to the exception log; the other
                // handlers use the same pattern.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        

        /// <summary>
        /// Runs when an item is chosen in alstItem: stores its id in the global selection, then
        /// loads the item's rate, HSN code and unit. Which rate applies depends on the ItemRateType
        /// setting in the company INI file, which defaults to "1".
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                Program.oGlobal.SelectedItemId = this.alstItem.SelId;

                // A zero or negative id means no item, so all fields are left as they are.
                if (this.alstItem.SelId > 0)
                {
                    DataTable dt = new DataTable();
                    String sRateType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemRateType", "1");
                    long lRateId = 0;
                    // Rate type "5" looks up the rate under the entry selected in cmbratelist;
                    // types "2" and "4" use the selected customer and agent ids. In those three
                    // cases a positive CRate wins over the item's IM_SRate1, for example CRate 0
                    // and IM_SRate1 120 gives 120.
                    if (sRateType == "5")
                    {
                        lRateId = ((Weldano.AmisysItem)cmbratelist.SelectedItem).Value;
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(lRateId, this.alstItem.SelId);
                        // Each pass reads row 0, so the rate shown comes from the first row
                        // whatever the row count, and an empty table leaves txtRate untouched.
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            if (Double.Parse(dt.Rows[0]["CRate"].ToString()) > 0)
                            {
                                this.txtRate.Text = dt.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                this.txtRate.Text = dt.Rows[0]["IM_SRate1"].ToString();
                            }
                        }
                  }
                    else if (sRateType == "2")
                    {
                        lRateId = this.alstcustomerNew.SelId;
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(lRateId, this.alstItem.SelId);
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            if (Double.Parse(dt.Rows[0]["CRate"].ToString()) > 0)
                            {
                                this.txtRate.Text = dt.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                this.txtRate.Text = dt.Rows[0]["IM_SRate1"].ToString();
                            }
                        }
                    }
                    else if (sRateType == "4")
                    {
                        lRateId = this.alstAgent.SelId;
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(lRateId, this.alstItem.SelId);
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            if (Double.Parse(dt.Rows[0]["CRate"].ToString()) > 0)
                            {
                                this.txtRate.Text = dt.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                this.txtRate.Text = dt.Rows[0]["IM_SRate1"].ToString();
                            }
                        }
                    }
                    else if (sRateType == "1")
                    {
                        // Type "1" passes a rate id of 0 and always uses IM_SRate1, ignoring
                        // CRate.
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(lRateId, this.alstItem.SelId);
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            this.txtRate.Text = dt.Rows[0]["IM_SRate1"].ToString();
                        }
                    }
                    else
                    {

                        // Any other rate type value is handled like "1": id 0 and IM_SRate1.
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(lRateId, this.alstItem.SelId);
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            this.txtRate.Text = dt.Rows[0]["IM_SRate1"].ToString();
                        }
                    }



                    // HSN and unit also come from the first row, and only when the lookup returned
                    // at least one row.
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        this.alstHSNCode.SelId = long.Parse(dt.Rows[0]["IM_HSNId"].ToString());
                        this.alstHSNCode.SelText = dt.Rows[0]["HSNCode"].ToString();
                        this.cmbUnit.Text = dt.Rows[0]["UnitName"].ToString();

                        // An item whose unit id equals the global metres unit selects the combo's
                        // second entry, and any other unit the first. Changing the combo text this
                        // way can raise SelectedIndexChanged and so recompute the amounts.
                        if (dt.Rows[0]["IM_UnitId"].ToString() == Program.oGlobal.MtrsUnit.ToString())
                        {
                            this.cmbPCSMtrs.Text = this.cmbPCSMtrs.Items[1].ToString();
                        }
                        else
                        {
                            this.cmbPCSMtrs.Text = this.cmbPCSMtrs.Items[0].ToString();
                        }


                    }

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets up the alstHaste account list before it is shown: its position and size relative to
        /// gbWork, the company object, the account group from GrpHaste and the settings section
        /// "UserAccountList12".
        /// </summary>
        private void alstHaste_ShowList()
        {
            try
            {
                alstHaste.X_Axis = this.gbWork.Location.X + 580;
                alstHaste.Y_Axis = this.gbWork.Location.Y + 160;
                alstHaste.W_Width = 420;
                alstHaste.H_Height = 350;
                alstHaste.objCmp = Program.MyCmp2;
                alstHaste.GrpNo = Program.oGlobal.GrpHaste.ToString();
                alstHaste.strSectionName = "UserAccountList12";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void frmGSRDressNew_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Opens the DesignNo keyword popup (list 60) for txtDesign. Unlike the transport handler,
        /// a non-letter key leaves InputText at whatever frmList starts with.
        /// </summary>
        private void txtDesign_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                ABM_6.MDI.frmList frm = new MDI.frmList();
                frm.strKeyCode = "DesignNo";
               
                frm.intKeyNo = 60;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> lst = new List<ABM6_Item.Keyword>();
                lst = Program.ObjKeywordDL.FillList(frm.intKeyNo);
                List<Weldano.AmisysItem> Kywrdlst = new List<Weldano.AmisysItem>();
                for (int i = 0; i < lst.Count; i++)
                {
                    Kywrdlst.Add(new Weldano.AmisysItem(lst[i].KeyValue__Z_KeyValue, lst[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = Kywrdlst;

                // Placed lower in the work area than the transport popup, at 300 by 350.
                frm.X_Axis = this.gbWork.Location.X + 275;
                frm.Y_Axis = this.gbWork.Location.Y + 505;
                frm.W_Width = 300;
                frm.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    frm.EnterKeyPressed = true;
                else
                    frm.EnterKeyPressed = false;

                frm.ShowDialog();
                Weldano.AmisysItem mySelItem = frm.SelItem;
                this.txtDesign.Text = mySelItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Fills the prefix, the type-wise invoice number and the formatted invoice number from the
        /// sales account chosen in cmbSales.
        /// </summary>
        public void Get_InvNo()
        {
            try
            {
                // The selected item must be a DataRowView whose row has an AM_Prefix column; a
                // null selection throws here, before any field is set.
                System.Data.DataRowView a = (System.Data.DataRowView)this.cmbSales.SelectedItem;
                System.Data.DataRow drv = a.Row;
                string strPrefix = drv["AM_Prefix"].ToString();


                this.txtPrefix.Text = strPrefix;

                long taxtpeId = long.Parse(cmbtaxtype.SelectedValue.ToString());
                int manId = 0;

                // manId stays 0 when cmbSales has no selected value.
                if (cmbSales.SelectedValue != null) manId = int.Parse(cmbSales.SelectedValue.ToString());

                this.txtPrefix.Text = strPrefix;
                string prefix = this.txtPrefix.Text;
                // The next number is fetched for this prefix and account, written to txtInvNo,
                // then parsed back as an int to build the display number for txtInvoiceNo.
                this.txtInvNo.Text = Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise( prefix,manId));


                int  invNo = Convert.ToInt32(this.txtInvNo.Text.ToString());
                this.txtInvoiceNo.Text =Program.ObjInvoiceDL.GetInvoiceNumber(invNo);
            }
            catch (Exception ex)
            {
                // Unlike the other handlers, errors here are only shown in a message box and not
                // written to the exception log.
                MessageBox.Show(ex.Message);
            }

        }

        /// <summary>
        /// Opens the City keyword popup (list 2) for txtDeliveryAt, placed near the top right of
        /// gbWork.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                ABM_6.MDI.frmList frm = new MDI.frmList();
                frm.strKeyCode = "City";
                
                frm.intKeyNo = 2;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> lst = new List<ABM6_Item.Keyword>();
                lst = Program.ObjKeywordDL.FillList(frm.intKeyNo);
                List<Weldano.AmisysItem> Kywrdlst = new List<Weldano.AmisysItem>();
                for (int i = 0; i < lst.Count; i++)
                {
                    Kywrdlst.Add(new Weldano.AmisysItem(lst[i].KeyValue__Z_KeyValue, lst[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = Kywrdlst;

                frm.X_Axis = this.gbWork.Location.X + 650;
                frm.Y_Axis = this.gbWork.Location.Y + 45;
                frm.W_Width = 300;
                frm.H_Height = 350;

                if (e.KeyCode == Keys.Return)
                    frm.EnterKeyPressed = true;
                else
                    frm.EnterKeyPressed = false;

                frm.ShowDialog();
                Weldano.AmisysItem mySelItem = frm.SelItem;
                this.txtDeliveryAt.Text = mySelItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Accepts only the digits 0 to 9 and backspace (char 8); setting Handled to true drops any
        /// other key.
        /// </summary>
        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Same rule as the payment days box: digits and backspace only.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Chooses the KeyPress filter for the grid cell now being edited.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
             
            try
            {
                DataGridViewCell SelCell = this.dataGridView1.CurrentCell;

                int iRows = this.dataGridView1.Rows.Count;
                int iCell = SelCell.ColumnIndex;
                int iRow = SelCell.RowIndex;
                // The grid reuses its editing control from cell to cell, so both handlers are
                // taken off first; otherwise a filter added for one column would still be attached
                // in the next, or be attached twice.
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
                // Filters are added only for column 34, for the last row, or for rows whose column
                // 10 value is not "I". Because || short-circuits, column 10 is read only when the
                // first two checks fail.
                if(iCell == 34 || iRow==iRows-1 ||  dataGridView1[10,iRow].Value.ToString() != "I")
                {
                    // Column 3 gets AllowAll and column 34 gets CheckKeyDigitForInvoice; every
                    // other column is left with neither.
                    if (iCell == 3)
                       e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                    else if ( iCell == 34)
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        

        }

        private void txtAgentComPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                
                // The shared KeyPressValidation decides which keys the agent commission box
                // accepts; the box is passed by ref.
                KeyPressValidation(ref txtAgentComPer,e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

         
        /// <summary>
        /// When an agent is chosen, copies the AD_Comm value from the agent's account row into the
        /// commission box.
        /// </summary>
        private void alstAgent_SelIndexChanged()
        {
            try
            {
                long lAgentId = alstAgent.SelId;
                if (lAgentId > 0)
                {
                    DataTable dt = new DataTable();
                    Program.ObjAccountDL.ReadAccountNew_DataTable((long)lAgentId, ref dt);
                    // The commission is copied only when AD_Comm has text, so an empty value keeps
                    // whatever was there before.
                    if (dt.Rows[0]["AD_Comm"] != null && dt.Rows[0]["AD_Comm"].ToString() != "")
                    {
                        txtAgentComPer.Text = dt.Rows[0]["AD_Comm"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dtpChallanDate_ValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Keeps the challan, LR and order dates equal to the invoice date whenever it changes. The
        /// challan date handler is empty, so this copy sets off nothing more.
        /// </summary>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                this.dtpChallanDate.Value = this.dtpDate.Value;
                this.dtpLrDate.Value = this.dtpDate.Value;
                this.dtpOrderDate.Value = this.dtpDate.Value;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtMtrs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Metres keys go through the shared KeyPressValidation, like the percentage and
                // amount boxes.
                KeyPressValidation(ref txtMtrs, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the global customer, item, supplier and agent selections and puts a new form
        /// instance in Program.frmZGSalesReturnNew, so code that reaches the form through Program
        /// later gets one that has not been closed.
        /// </summary>
        private void frmGSRDressNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZGSalesReturnNew = new frmGSRDressNew();
        }

        /// <summary>
        /// Opens the DeliveryBy keyword popup (list 101) for txtDeliveryBy. It reuses the transport
        /// popup's position, which is based on txtTransport's location.
        /// </summary>
        private void txtDeliveryBy_KeyDown(object sender, KeyEventArgs e)
        {

            try
            {
                ABM_6.MDI.frmList frm = new MDI.frmList();
                frm.strKeyCode = "DeliveryBy";
                frm.Text = "DeliveryBy";
                frm.intKeyNo = 101;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }

                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {// for alphabets
                    frm.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    frm.InputText = "";
                }

                List<ABM6_Item.Keyword> lst = new List<ABM6_Item.Keyword>();
                lst = Program.ObjKeywordDL.FillList(frm.intKeyNo);
                List<Weldano.AmisysItem> Kywrdlst = new List<Weldano.AmisysItem>();
                for (int i = 0; i < lst.Count; i++)
                {
                    Kywrdlst.Add(new Weldano.AmisysItem(lst[i].KeyValue__Z_KeyValue, lst[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = Kywrdlst;

                frm.X_Axis = this.gbWork.Location.X + 115;
                frm.Y_Axis = this.txtTransport.Location.Y - 5;
                frm.W_Width = 320;
                frm.H_Height = 350;

                if (e.KeyCode == Keys.Return)
                    frm.EnterKeyPressed = true;
                else
                    frm.EnterKeyPressed = false;

                frm.ShowDialog();
                Weldano.AmisysItem mySelItem = frm.SelItem;
                this.txtDeliveryBy.Text = mySelItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// When an account is chosen in alstHaste, txtDeliveryBy is replaced with that account's
        /// AD_Transport value, provided the account row exists.
        /// </summary>
        private void alstHaste_SelIndexChanged()
        {
            try
            {
                string sTransport = alstHaste.SelText;
                long lAccountId = alstHaste.SelId;
                if (lAccountId > 0)
                {
                    DataTable dt = new DataTable();
                    Program.ObjAccountDL.ReadAccountNew_DataTable((long)alstHaste.SelId, ref dt);
                    if (dt.Rows.Count > 0)
                    {
                        txtDeliveryBy.Text = dt.Rows[0]["AD_Transport"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Mirrors every change of the transport text into txtDeliveryBy, so whichever of this
        /// handler and the alstHaste selection runs last sets the delivery text.
        /// </summary>
        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            this.txtDeliveryBy.Text = this.txtTransport.Text.ToString();
        }

        private void alstItem_Leave(object sender, EventArgs e)
        {
            // The ItemLeave setting defaults to "T", so unless the INI file says otherwise,
            // leaving the item list moves focus to the pieces box.
            if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemLeave", "T") == "T")
            {
                this.txtPcs.Focus();
            }

        }

        private void txtcgstper_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtcgstper,e);
        }

        private void txtsgstper_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtsgstper,e);
        }

        private void txtIgstPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtIgstPer,e);
        }

        
        /// <summary>
        /// Which keys are allowed depends on what is already typed. Once "." is present, "=" and
        /// "%" may still follow while neither is there. Once "=" or "%" is present, only digits,
        /// backspace and "." are taken. Empty text also allows ".", "=" and "%".
        /// </summary>
        private void txtDiscper_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (txtDiscper.Text.Contains("."))
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8 && ((e.KeyChar != '=' && e.KeyChar != '%') || txtDiscper.Text.Contains("=") || txtDiscper.Text.Contains("%")))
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
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8 && e.KeyChar != '.')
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
                // (char)0x2E is '.', so with no marker typed yet the box takes digits, backspace,
                // ".", "=" and "%".
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8 && e.KeyChar != (char)0x2E && e.KeyChar != '=' && e.KeyChar != '%')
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
        /// Each change to the pieces count recomputes all line amounts.
        /// </summary>
        private void txtPcs_TextChanged(object sender, EventArgs e)
        {
            GST_Fuction();

        }


        /// <summary>
        /// Switching between pieces and metres changes which quantity the rate multiplies, so the
        /// amounts are recomputed.
        /// </summary>
        private void cmbPCSMtrs_SelectedIndexChanged(object sender, EventArgs e)
        {
            GST_Fuction();
        }


        /// <summary>
        /// Computes the line amounts in order and writes each one to its box: gross, discount,
        /// taxable, CGST, SGST, IGST, total GST and net. Empty boxes count as 0, and text that is
        /// not a number throws into the catch, leaving the boxes written before that point updated.
        /// Example: rate 100, 5 PCS gives 500; discount "10%" gives 50 and taxable 450; CGST 2.5
        /// and SGST 2.5 give 11.25 each; total GST is 22.5 and net 472.5.
        /// </summary>
        public void GST_Fuction()
        {
            try
            {
                double dQty = 0;
                double dMtrs = 0;
                double dRate = 0;
                double dDiscper = 0;
                double dDiscAmt = 0;
                double dTaxAbleAmt = 0;

                double dStage2TaxableAmt = 0;
                double dCGST_Amt = 0;
                double dCGST_Per = 0;
                double dSGST_Amt = 0;
                double dSGST_Per = 0;
                double dIGST_Amt = 0;
                double dIGST_Per = 0;
                double dTotalGST = 0;
                double dTotalAmt = 0;
                double dAmount = 0;

                if (this.txtPcs.Text.ToString().Trim() != "")
                {
                    dQty = Double.Parse(this.txtPcs.Text.ToString());
                }
                if (this.txtMtrs.Text.ToString().Trim() != "")
                {
                    dMtrs = Double.Parse(this.txtMtrs.Text.ToString());
                }

                if (this.txtRate.Text.ToString().Trim() != "")
                {
                    dRate = Double.Parse(this.txtRate.Text.ToString());
                }

                // Only the exact text "PCS" multiplies by pieces; any other combo text multiplies
                // by metres, for example rate 40 and 12.5 metres gives 500.
                if (this.cmbPCSMtrs.Text == "PCS")
                {
                    dAmount = dRate * dQty;
                }
                else
                {
                    dAmount = dRate * dMtrs;
                }
                
                  
                // The gross is rounded to 2 decimals with midpoint values going away from zero, so
                // 10.125 becomes 10.13; the discount and each tax amount are rounded the same way.
                dAmount = Math.Round(dAmount, 2, MidpointRounding.AwayFromZero);
                this.txtTotal1.Text = dAmount.ToString();

                if (this.txtDiscper.Text.ToString().Trim() != "")
                {
                    string s;
                    // The discount box takes three forms: "10%" and a plain "10" are percentages
                    // of the gross, while "=25" is a flat amount of 25. A lone "%" or "=" leaves
                    // the discount at 0.
                    if (this.txtDiscper.Text.Contains("%"))
                    {
                        s = this.txtDiscper.Text.ToString();
                        s = s.Replace(@"%", string.Empty);
                        if (s.Trim().Length > 0)
                        {
                            dDiscper = Double.Parse(s.ToString());
                            dDiscAmt = dAmount * dDiscper / 100;
                            dDiscAmt = Math.Round(dDiscAmt, 2, MidpointRounding.AwayFromZero);
                        }
                        
                    }
                    else if (this.txtDiscper.Text.Contains("="))
                    {
                        s = this.txtDiscper.Text.ToString();
                        s = s.Replace(@"=", string.Empty);
                        if (s.Trim().Length > 0)
                        {
                            dDiscAmt = Double.Parse(s.ToString());
                        }
                    }
                    else
                    {
                        dDiscper = Double.Parse(this.txtDiscper.Text.ToString());
                        dDiscAmt = dAmount * dDiscper / 100;
                        dDiscAmt = Math.Round(dDiscAmt, 2, MidpointRounding.AwayFromZero);
                    }
                }

                this.txtDiscAmt.Text = dDiscAmt.ToString();

                // A flat discount larger than the gross gives a negative taxable amount, since
                // nothing here limits it.
                dTaxAbleAmt = dAmount - dDiscAmt;
                this.txtTaxableAmt.Text = dTaxAbleAmt.ToString();

                dStage2TaxableAmt = dTaxAbleAmt;

                if (this.txtcgstper.Text.ToString().Trim() != "")
                {
                    dCGST_Per = Double.Parse(this.txtcgstper.Text.ToString());
                }

                // Each tax is a percentage of the same taxable amount, so CGST, SGST and IGST
                // never compound on each other.
                dCGST_Amt = dTaxAbleAmt * dCGST_Per / 100;
                dCGST_Amt = Math.Round(dCGST_Amt, 2, MidpointRounding.AwayFromZero);
                this.txtcgstAmt.Text = dCGST_Amt.ToString();

                if (this.txtsgstper.Text.ToString().Trim() != "")
                {
                    dSGST_Per = Double.Parse(this.txtsgstper.Text.ToString());
                }
                dSGST_Amt = dTaxAbleAmt * dSGST_Per / 100;
                dSGST_Amt = Math.Round(dSGST_Amt, 2, MidpointRounding.AwayFromZero);
                this.txtsgstAmt.Text = dSGST_Amt.ToString();

                if (this.txtIgstPer.Text.ToString().Trim() != "")
                {
                    dIGST_Per = Double.Parse(this.txtIgstPer.Text.ToString());
                }

                dIGST_Amt = dTaxAbleAmt * dIGST_Per / 100;
                dIGST_Amt = Math.Round(dIGST_Amt, 2, MidpointRounding.AwayFromZero);
                this.txtigstAmt.Text = dIGST_Amt.ToString();


                //Total GST Calcn
                dTotalGST = dCGST_Amt + dSGST_Amt + dIGST_Amt;
                this.txtTotalGST.Text = dTotalGST.ToString();

                // dStage2TaxableAmt always equals the taxable amount here, so the net is the
                // taxable amount plus the three taxes.
                dTotalAmt = dStage2TaxableAmt + dTotalGST;
                this.txtNetAmt.Text = dTotalAmt.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
