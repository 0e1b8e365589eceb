/*
 * Handles keyboard, focus and selection events for an entry form and fills its fields from lookups
 * and settings. Several handlers build a keyword list from Program.ObjKeywordDL.FillList and show
 * it in an ABM_6.MDI.frmList picker as a modal dialog. The picked text is copied into a text box,
 * and the KeyDown variants then send TAB to move focus on. Selections in the item, agent and
 * account lists read data tables through the data layers and copy rate, HSN, unit, commission or
 * transport values into the form. Grid handlers decide cell by cell whether editing is allowed and
 * which key filter applies, using the value in column 10 of the row. Closing the form resets the
 * global selection ids and stores a fresh instance in Program.frmZGPurchaseReturnNew.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.Common;
using Weldano;
using ABM6_Item;
using ClassLibrary1;
using ABM6_Invoice;
namespace ABM_6.Forms.GPurchaseR
{
    public partial class frmGPRPharmaNew : Form
    {
        /// <summary>
        /// Starts false for each new instance and is only ever set to true here. Because FormClosed
        /// stores a new instance, a form that is opened again gets its grid columns added again.
        /// </summary>
        private bool bColumnsAdded = false;

        /// <summary>
        /// Runs on every activation; columns, clear-down and the missing-account warning run on
        /// the first one only, while theme and focus are reapplied each time the form regains
        /// focus.
        /// </summary>
        private void frmGPRPharmaNew_Activated(object sender, EventArgs e)
        {
            try
            {
                // Start and end markers bracket the handler in the log. If an exception is thrown,
                // the end marker is skipped and the catch writes to the exception log instead.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // Theme and user-rights status are applied before the one-time setup block, so
                // they take effect on every activation, including the first.
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                // With CancelButton set, pressing Escape anywhere on the form raises btnCancel's
                // Click.
                CancelButton = btnCancel;
                if (!bColumnsAdded)
                {
                    // The flag is set before AddColumns runs. If AddColumns or Clear_Controls
                    // throws, later activations will not retry them.
                    bColumnsAdded = true;
                    AddColumns();
                    Clear_Controls();
                    // An empty cmbSales means there is no sales account to choose from. The
                    // warning is only shown, and the form stays open.
                    if (cmbSales.Items.Count == 0)
                    {
                        MessageBox.Show("Create Account of Sales (GST and TAX Invoice)");
                    }
                }


                // The setting defaults to "F". Only the exact value "T" disables the supplier list
                // below.
                string custmoreflag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
                // When SaveFlag is "New", focus goes to the supplier list and its Enabled state is
                // left as it was. For any other SaveFlag value, focus goes to txtLrNo and the
                // supplier list is enabled unless the flag is "T".
                if (SaveFlag == "New")
                {
                    alstSupplierNew.Focus();

                }
                else
                {
                    if (custmoreflag == "T")
                    {

                        alstSupplierNew.Enabled = false;
                        txtLrNo.Focus();
                    }
                    else
                    {
                        alstSupplierNew.Enabled = true;
                        txtLrNo.Focus();
                    }

                }


                // txtTotal and txtP are made editable and restyled on every activation, which
                // overrides any read-only or colour state set on them between activations. A new
                // Font object is created each time.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = Color.Maroon; ;
                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = Color.Maroon;
                txtP.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // The same catch pattern is used throughout the form. It builds a message from the
                // form name, the method name, the exception message and its source, then shows it
                // and writes it to the exception log.
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Filtering is left to KeyPressValidation, which is shared with txtRate,
                // txtAgentComPer and the three GST percentage boxes. The box is passed by ref
                // together with the key event.
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtRate, e);
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the picker on keyword group 12 and copies the chosen text into
                // txtTransport. Unlike txtTransport_KeyDown, this does not send TAB afterwards.
                AmisysItem SelItem;
                ABM_6.MDI.frmList f = new ABM_6.MDI.frmList();
                f.strKeyCode = "Transport";
                f.Text = "Transport";
                f.intKeyNo = 12;
                List<Keyword> Klst = new List<Keyword>();
                // The empty list created on the line before is replaced by the list that FillList
                // returns.
                Klst = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> lst = new List<AmisysItem>();
                for (int i = 0; i < Klst.Count; i++)
                {
                    // Each keyword becomes one AmisysItem, holding its text and its group number
                    // cast to long.
                    lst.Add(new AmisysItem(Klst[i].KeyValue__Z_KeyValue, (long)Klst[i].GrpNo__Z_GrpNo));
                }
                f.Myitems = lst;
                // The popup is placed 20 pixels to the right of txtTransport's Location, which is
                // measured in its parent container's coordinates.
                f.X_Axis = txtTransport.Location.X + 20;
                f.Y_Axis = txtTransport.Location.Y;
                f.W_Width = 320;
                f.H_Height = 350;
                f.ShowDialog();
                SelItem = f.SelItem;
                // This runs only after the modal dialog has closed, because ShowDialog blocks
                // until then.
                txtTransport.Text = SelItem.Text;
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                // Clicking the button lists keyword group 11, while txtDeliveryAt_KeyDown lists
                // group 2 under key code "City". The button and typing in the box therefore offer
                // different lists for the same box.
                AmisysItem SelItem;
                ABM_6.MDI.frmList f = new ABM_6.MDI.frmList();
                f.strKeyCode = "DeliveryAt";
                f.intKeyNo = 11;
                List<Keyword> Klst = new List<Keyword>();
                Klst = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> lst = new List<AmisysItem>();
                for (int i = 0; i < Klst.Count; i++)
                {
                    lst.Add(new AmisysItem(Klst[i].KeyValue__Z_KeyValue, (long)Klst[i].GrpNo__Z_GrpNo));
                }
                f.Myitems = lst;
                f.X_Axis = txtDeliveryAt.Location.X + 20;
                f.Y_Axis = txtDeliveryAt.Location.Y;
                f.W_Width = 320;
                f.H_Height = 350;
                f.ShowDialog();
                SelItem = f.SelItem;
                txtDeliveryAt.Text = SelItem.Text;
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                // Selecting the whole text on entry means the first key typed replaces the old
                // value. The other Enter handlers below do the same for their own boxes.
                txtPcs.SelectAll();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRate_Enter(object sender, EventArgs e)
        {
            try
            {
                txtRate.SelectAll();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtChallanNo_Enter(object sender, EventArgs e)
        {
            try
            {
                txtChallanNo.SelectAll();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtLrNo_Enter(object sender, EventArgs e)
        {
            try
            {
                txtLrNo.SelectAll();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtNoOfBales_Enter(object sender, EventArgs e)
        {

            try
            {
                txtNoOfBales.SelectAll();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        private void btnAdd_Leave(object sender, EventArgs e)
        {
        }

        private void cmbGroup_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void frmGPRPharmaNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Character 13 is carriage return. Turning it into TAB makes Enter move focus to
                // the next control in tab order. SendKeys queues the keystroke to the active
                // window.
                if (e.KeyChar == 13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstItem_ShowList()
        {
            try
            {
                // Sets the item list's position relative to gbWork, its group, its company object
                // and its search flag before the list is shown.
                alstItem.X_Axis = gbWork.Location.X + 125;
                alstItem.Y_Axis = gbWork.Location.Y + 630;
                // If cmbGroup has no selection, the cast yields null and the Value access throws.
                // The catch then shows the error, and the two settings below are not applied.
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                // SearchFlag receives the raw setting string, with "false" as the default.
                alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

       private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
               
                // The grid is read-only unless one of the cases below turns editing back on.
                // Cases: the last row stays read-only; column 0 of the second-last row is
                // editable; a row whose column 10 is empty or "I" stays read-only; otherwise only
                // column 34 becomes editable. Example: with 5 rows, entering row 3 column 0 allows
                // editing, row 4 does not, and row 1 column 34 with "X" in column 10 allows
                // editing.
                dataGridView1.ReadOnly = true;
                if (e.RowIndex != dataGridView1.Rows.Count - 1)
                {
                    if(e.RowIndex == dataGridView1.Rows.Count - 2 && e.ColumnIndex == 0)
                    {
                        dataGridView1.ReadOnly = false;
                        // Returning here keeps the grid editable and skips the column 10 checks
                        // for this cell.
                        return ;

                    }

                     // Both the null check and the empty-string check are needed. A cell can hold
                     // null, and a DBNull value converts to an empty string.
                     if (dataGridView1[10, e.RowIndex].Value !=null && dataGridView1[10, e.RowIndex].Value.ToString() !="")
                    {
                        if(dataGridView1[10, e.RowIndex].Value.ToString() == "I")
                        {
                            return ;
                        }

                        if (e.ColumnIndex == 34)
                        {
                            // Because the column is 34, both lines style the same cell. The later
                            // LightSeaGreen is the selection colour that remains.
                            dataGridView1[34, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                            dataGridView1[e.ColumnIndex, e.RowIndex].Style.SelectionBackColor = Color.LightSeaGreen;
                            dataGridView1.ReadOnly = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbGroup_Enter(object sender, EventArgs e)
        {
        }

        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Any key down in txtTransport opens the picker, including navigation keys.
                // Letters are passed in as starting search text, and Enter is flagged to the
                // picker.
                AmisysItem SelItem;
                ABM_6.MDI.frmList f = new ABM_6.MDI.frmList();
                f.strKeyCode = "Transport";
                f.Text = "Transport";
                f.intKeyNo = 12;

                // Key values 65 to 90 are the letters A to Z. Keys.A.ToString() gives "A", so
                // pressing A seeds the search with "A".
                if ((e.KeyValue >= 65 && e.KeyValue <= 90))
                {
                    f.InputText = e.KeyCode.ToString();
                }

                // Converting KeyCode gives the key without modifier flags, so Shift+A still counts
                // as A. This block sets the final InputText: a letter for A to Z and an empty
                // string for every other key, such as Return.
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    f.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    f.InputText = "";
                }

                List<Keyword> Klst = new List<Keyword>();
                Klst = Program.ObjKeywordDL.FillList(f.intKeyNo);
                List<AmisysItem> lst = new List<AmisysItem>();
                for (int i = 0; i < Klst.Count; i++)
                {
                    lst.Add(new AmisysItem(Klst[i].KeyValue__Z_KeyValue, (long)Klst[i].GrpNo__Z_GrpNo));
                }
                f.Myitems = lst;
                // The X position comes from gbWork and the Y position from txtTransport, 5 pixels
                // above the box.
                f.X_Axis = gbWork.Location.X + 115;
                f.Y_Axis = txtTransport.Location.Y - 5;
                f.W_Width = 320;
                f.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                {
                    f.EnterKeyPressed = true;
                }
                else f.EnterKeyPressed = false;
                f.ShowDialog();
                SelItem = f.SelItem;
                txtTransport.Text = SelItem.Text;
                // After a pick, TAB moves focus past txtTransport so the next key does not open
                // the picker again.
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstItem_SelIndexChanged()
        {
            try
            {
                // The selected id is stored globally even when it is 0 or less. FormClosed sets it
                // back to 0.
                Program.oGlobal.SelectedItemId = alstItem.SelId;
              
                if (alstItem.SelId > 0)
                {
                    DataTable dtRate = new DataTable();
                   
                    // ItemRateType picks the price list number passed to ReadItemInvoice_dt. "5"
                    // uses the cmbratelist selection, "2" the supplier id and "4" the agent id.
                    // "1" and any other value pass 0. The default is "1".
                    string ItemRateType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemRateType", "1");
                    long PriceListNo = 0;
                    
                    if (ItemRateType == "5")
                    {
                        // If cmbratelist has no selection, the cast yields null and the Value
                        // access throws into the catch.
                        PriceListNo = ((AmisysItem)cmbratelist.SelectedItem).Value;
                        dtRate = Program.ObjItemDL.ReadItemInvoice_dt(PriceListNo, alstItem.SelId);
                        for (int j = 0; j < dtRate.Rows.Count; j++)
                        {
                            // For types 5, 2 and 4, a CRate above 0 on the first row wins;
                            // otherwise IM_PRate1 is used. Example: type "2", supplier 17, item
                            // 42, and a first row with CRate 0 and IM_PRate1 85 puts 85 in
                            // txtRate. An empty CRate makes double.Parse throw, so HSN, unit and
                            // batch are then not filled.
                            if (double.Parse(dtRate.Rows[0]["CRate"].ToString()) > 0)
                            {
                                txtRate.Text = dtRate.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                txtRate.Text = dtRate.Rows[0]["IM_PRate1"].ToString();
                            }
                        }
                    }
                    else if (ItemRateType == "2")
                    {
                        PriceListNo = alstSupplierNew.SelId;
                        dtRate = Program.ObjItemDL.ReadItemInvoice_dt(PriceListNo, alstItem.SelId);
                        for (int j = 0; j < dtRate.Rows.Count; j++)
                        {
                            if (double.Parse(dtRate.Rows[0]["CRate"].ToString()) > 0)
                            {
                                txtRate.Text = dtRate.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                txtRate.Text = dtRate.Rows[0]["IM_PRate1"].ToString();
                            }
                        }
                    }
                    else if (ItemRateType == "4")
                    {
                        PriceListNo = alstAgent.SelId;
                        dtRate = Program.ObjItemDL.ReadItemInvoice_dt(PriceListNo, alstItem.SelId);
                        for (int j = 0; j < dtRate.Rows.Count; j++)
                        {
                            if (double.Parse(dtRate.Rows[0]["CRate"].ToString()) > 0)
                            {
                                txtRate.Text = dtRate.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                txtRate.Text = dtRate.Rows[0]["IM_PRate1"].ToString();
                            }
                        }
                    }
                    else if (ItemRateType == "1")
                    {
                        dtRate = Program.ObjItemDL.ReadItemInvoice_dt(PriceListNo, alstItem.SelId);
                        for (int j = 0; j < dtRate.Rows.Count; j++)
                        {
                            // Types "1" and unknown types always take IM_PRate1 from the first row
                            // and ignore CRate.
                            txtRate.Text = dtRate.Rows[0]["IM_PRate1"].ToString();
                        }
                    }
                    else
                    {
                        dtRate = Program.ObjItemDL.ReadItemInvoice_dt(PriceListNo, alstItem.SelId);
                        for (int j = 0; j < dtRate.Rows.Count; j++)
                        {
                            txtRate.Text = dtRate.Rows[0]["IM_PRate1"].ToString();
                        }
                    }

                    // Zero rows leave txtRate, the HSN list and cmbUnit unchanged, but
                    // Fill_ComboBatch below is still called. An empty IM_HSNId makes long.Parse
                    // throw.
                    for (int j = 0; j < dtRate.Rows.Count; j++)
                    {
                        alstHSNCode.SelId = long.Parse(dtRate.Rows[0]["IM_HSNId"].ToString());
                        alstHSNCode.SelText = dtRate.Rows[0]["HSNCode"].ToString();
                        cmbUnit.Text = dtRate.Rows[0]["UnitName"].ToString();
                    }
                    // Batches are filled last, after rate, HSN and unit are set from the item's
                    // row.
                    Fill_ComboBatch(alstItem.SelId);
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        private void alstHaste_ShowList()
        {
            try
            {
                // Sets the list's position offset from gbWork, its fixed 420 by 350 size, its
                // group from Program.oGlobal.GrpHaste and the settings section name it uses.
                alstHaste.X_Axis = gbWork.Location.X + 580;
                alstHaste.Y_Axis = gbWork.Location.Y + 160;
                alstHaste.W_Width = 420;
                alstHaste.H_Height = 350;
                alstHaste.objCmp = Program.MyCmp2;
                alstHaste.GrpNo = Program.oGlobal.GrpHaste.ToString();
                alstHaste.strSectionName = "UserAccountList12";
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmGPRPharmaNew_KeyDown(object sender, KeyEventArgs e)
        {
        }

        public void Get_InvNo()
        {
            try
            {
                // The cast requires cmbSales to be bound to rows of a DataTable or DataView. With
                // nothing selected, the Row access throws.
                DataRowView typeselect = (DataRowView)cmbSales.SelectedItem;

                DataRow drow = typeselect.Row;
                // The tax type comes from cmbtaxtype.SelectedValue. A missing or non-numeric value
                // throws before any box is changed.
                long TaxType = long.Parse(cmbtaxtype.SelectedValue.ToString());
                String prefix = drow["AM_Prefix"].ToString();
                txtPrefix.Text = prefix;

           

                txtPrefix.Text = prefix;
                // prefix_common is read back from txtPrefix, so it equals the AM_Prefix value of
                // the selected row.
                string prefix_common = txtPrefix.Text;
                // The next number is asked for by prefix and tax type, with an empty string and
                // two zeros as the remaining arguments. The result is shown in txtInvNo.
                txtInvNo.Text = Convert.ToString(ObjPurchaseDL.GetInvNoTypeWise(prefix_common, "", TaxType, 0, 0));

                // The number is read back from the text box as an int. A value outside the Int32
                // range or a non-numeric result throws OverflowException or FormatException.
                int invid = Convert.ToInt32(txtInvNo.Text.ToString());

                // GetInvoiceNumber turns the numeric id into the invoice number text, which is
                // also copied into txtBaleNo.
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(invid);
                txtBaleNo.Text = txtInvoiceNo.Text.ToString();
            }
            catch (Exception ex)
            { MessageBox.Show(ex.Message); }
        }

        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem SelItem;
                ABM_6.MDI.frmList f = new ABM_6.MDI.frmList();
                f.strKeyCode = "City";
                f.intKeyNo = 2;
                // Only letters set InputText. For any other key, InputText keeps the value frmList
                // starts with.
                if ((e.KeyValue >= 65 && e.KeyValue <= 90))
                {
                    f.InputText = e.KeyCode.ToString();
                }

                List<Keyword> Klst = new List<Keyword>();
                Klst = Program.ObjKeywordDL.FillList(f.intKeyNo);
                List<AmisysItem> lst = new List<AmisysItem>();
                for (int i = 0; i < Klst.Count; i++)
                {
                    lst.Add(new AmisysItem(Klst[i].KeyValue__Z_KeyValue, (long)Klst[i].GrpNo__Z_GrpNo));
                }
                f.Myitems = lst;
                // This picker is placed at fixed offsets from gbWork rather than relative to
                // txtDeliveryAt.
                f.X_Axis = gbWork.Location.X + 650;
                f.Y_Axis = gbWork.Location.Y + 45;
                f.W_Width = 300;
                f.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                {
                    f.EnterKeyPressed = true;
                }
                else f.EnterKeyPressed = false;
                f.ShowDialog();
                SelItem = f.SelItem;
                // SelItem is read before Dispose. Only this handler disposes its picker after use.
                f.Dispose();
                txtDeliveryAt.Text = SelItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Codes 48 to 57 are the digits 0 to 9, and 8 is backspace. Any other typed
                // character is marked handled and dropped, so the box accepts only whole numbers.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                { e.Handled = true; }
                else { e.Handled = false; }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Uses the same digit-and-backspace filter as txtpymtdays, so only whole numbers
                // can be typed into txtInvNo.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                { e.Handled = true; }
                else { e.Handled = false; }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Attaches a key filter to the editing control. Column 3 accepts any key and column 34
        /// goes through the invoice digit check. Column 10 is read on the current row, and a null
        /// there counts as not "I".
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell SelectedCell = dataGridView1.CurrentCell;
                int Q = dataGridView1.Rows.Count;
                int MyColumnIndex = SelectedCell.ColumnIndex;
                int MyRowIndex = SelectedCell.RowIndex;
                // DataGridView reuses one editing control across cells. Removing both handlers
                // first stops filters from piling up as the user moves between columns.
                e.Control.KeyPress -= new System.Windows.Forms.KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                e.Control.KeyPress -= new System.Windows.Forms.KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
                // Example: column 3 on a row that is not the last and has "I" in column 10 gets no
                // filter attached. Column 34 always gets the invoice digit check, whatever column
                // 10 holds.
                if (MyColumnIndex == 34 ||
                   MyRowIndex == Q - 1 || Convert.ToString(dataGridView1[10, MyRowIndex].Value) != "I")
                {
                    if (MyColumnIndex == 3)
                    {
                        e.Control.KeyPress += new System.Windows.Forms.KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                    }
                    else if (MyColumnIndex == 34)
                    {
                        e.Control.KeyPress += new System.Windows.Forms.KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
                    }
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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

        private void txtAgentComPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAgentComPer, e);
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstAgent_SelIndexChanged()
        {
            try
            {
                // Only ids above 0 trigger a lookup, so clearing the agent leaves the commission
                // text as it was.
                long AgentId = alstAgent.SelId;

                if (AgentId > 0)
                {
                    DataTable myaccountdt = new DataTable();
                    Program.ObjAccountDL.ReadAccountNew_DataTable(AgentId, ref myaccountdt);
                    // Rows[0] is read without a row count check, so an empty result throws and
                    // ends in the catch. A DBNull commission converts to an empty string and
                    // leaves the box unchanged.
                    if (myaccountdt.Rows[0]["AD_Comm"] != null && myaccountdt.Rows[0]["AD_Comm"].ToString() != "")
                    {
                        txtAgentComPer.Text = myaccountdt.Rows[0]["AD_Comm"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dtpChallanDate_ValueChanged(object sender, EventArgs e)
        {

        }

        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Changing the main date copies it to the challan, LR and order dates. Later
                // changes to those three are not copied back to the main date.
                dtpChallanDate.Value = dtpDate.Value;
                dtpLrDate.Value = dtpDate.Value;
                dtpOrderDate.Value = dtpDate.Value;
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmGPRPharmaNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Resetting the global customer, item, supplier and agent ids to 0 stops code that
            // reads them later from seeing this form's last selection. This handler has no catch,
            // so an exception here is not logged.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;

            // Replacing the stored form with a new instance means the next open starts from a
            // fresh object, with bColumnsAdded false again.
            Program.frmZGPurchaseReturnNew = new frmGPRPharmaNew();
        }

        private void txtDeliveryBy_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem SelItem;
                ABM_6.MDI.frmList f = new ABM_6.MDI.frmList();
                f.strKeyCode = "DeliveryBy";
                f.Text = "DeliveryBy";
                // Opens the picker on keyword group 101. It is positioned like the transport
                // picker and uses txtTransport's Y position, not txtDeliveryBy's.
                f.intKeyNo = 101;

                if ((e.KeyValue >= 65 && e.KeyValue <= 90))
                {
                    f.InputText = e.KeyCode.ToString();
                }

                // As in txtTransport_KeyDown, this block sets the final InputText: the letter for
                // A to Z and an empty string for any other key.
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    f.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    f.InputText = "";
                }

                List<Keyword> Klst = new List<Keyword>();
                Klst = Program.ObjKeywordDL.FillList(f.intKeyNo);
                List<AmisysItem> lst = new List<AmisysItem>();
                for (int i = 0; i < Klst.Count; i++)
                {
                    lst.Add(new AmisysItem(Klst[i].KeyValue__Z_KeyValue, (long)Klst[i].GrpNo__Z_GrpNo));
                }
                f.Myitems = lst;
                f.X_Axis = gbWork.Location.X + 115;
                f.Y_Axis = txtTransport.Location.Y - 5;
                f.W_Width = 320;
                f.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                {
                    f.EnterKeyPressed = true;
                }
                else f.EnterKeyPressed = false;
                f.ShowDialog();
                SelItem = f.SelItem;
                txtDeliveryBy.Text = SelItem.Text;
                // After a pick, TAB moves focus past txtDeliveryBy so the next key does not open
                // the picker again.
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

      

        private void alstHaste_SelIndexChanged()
        {
            try
            {
                string Name = alstHaste.SelText;
                long NameId = alstHaste.SelId;

                // The account is looked up only for ids above 0. AD_Transport is copied only when
                // a row is returned, so an empty result leaves txtDeliveryBy unchanged.
                if (NameId > 0)
                {
                    DataTable myaccountdt = new DataTable();
                    Program.ObjAccountDL.ReadAccountNew_DataTable(alstHaste.SelId, ref myaccountdt);
                    if (myaccountdt.Rows.Count > 0)
                    {
                        txtDeliveryBy.Text = myaccountdt.Rows[0]["AD_Transport"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            // Every change to txtTransport overwrites txtDeliveryBy, including changes made by the
            // transport pickers. Whichever of this handler and alstHaste_SelIndexChanged runs last
            // decides the delivery text.
            txtDeliveryBy.Text = txtTransport.Text.ToString();
        }

        private void alstItem_Leave(object sender, EventArgs e)
        {
            // The ItemLeave setting defaults to "T", which sends focus to txtPcs whenever the item
            // list loses focus. Any other value leaves focus wherever it moved.
            string Focus = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemLeave", "T"); 
            if (Focus == "T")
            {
                txtPcs.Focus();
            }
        }

        private void txtcgstper_KeyPress(object sender, KeyPressEventArgs e)
        {
            // These three GST handlers call the validator without a try block. Any exception it
            // throws goes to the WinForms exception handling instead of the form's log.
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
    }
}
