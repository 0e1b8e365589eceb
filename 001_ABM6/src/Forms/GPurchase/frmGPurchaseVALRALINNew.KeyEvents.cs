/*
 * Recalculates GST for a purchase form's entry line and for its item rows, and handles the
 * keyboard and grid events that feed those values. Keyword lookups for transport, delivery place
 * and category each open a modal frmList over a keyword group and write the choice back into the
 * text box. Item, agent and date selections fill dependent fields such as rate, HSN code,
 * commission and related dates. Setting txtRate or txtMeterQty re-runs GST_Fuction through their
 * TextChanged handlers, so picking an item recomputes the line totals. Column 10 of dataGridView1
 * decides how each row is treated: rows marked "I" are recalculated, and only other rows may edit
 * column 34.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Weldano;
using System.Reflection;
using ABM_6.MDI;
using ClassLibrary1;
using ABM6_Item;

namespace ABM_6.Forms.GPurchase
{
    public partial class frmGPurchaseVALRALINNew : Form
    {
        /// <summary>
        /// Leaves the grid read-only unless the entered cell is one of two allowed cases. The first
        /// is column 0 of the second-to-last row. The second is column 34 on a row whose column 10
        /// is non-empty and not "I". The row at Rows.Count - 1 is never made editable here.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Read-only is set first, so any path that returns or falls through without
                // reaching an allowed case ends with the grid locked.
                dataGridView1.ReadOnly = true;
                if (e.RowIndex != (dataGridView1.Rows.Count - 1))
                {

                    if ((e.RowIndex == dataGridView1.Rows.Count - 2) && (e.ColumnIndex == 0))
                    {
                        dataGridView1.ReadOnly = false;
                        return;
                    }

                    // Reading column 10 is guarded against null before ToString, so rows with no
                    // type value just stay read-only.
                    if (dataGridView1[10, e.RowIndex].Value != null && dataGridView1[10, e.RowIndex].Value.ToString() != "")
                    {
                        if (dataGridView1[10, e.RowIndex].Value.ToString() != "I")
                        {
                            if (e.ColumnIndex == 34)
                            {
                                // Both this line and the next address column 34 of the current
                                // row, so the selection colour left on that cell is LightSeaGreen.
                                dataGridView1[Convert.ToInt32("34"), Convert.ToInt32(e.RowIndex)].Style.SelectionBackColor = System.Drawing.Color.LightPink;
                                dataGridView1[e.ColumnIndex, e.RowIndex].Style.SelectionBackColor = System.Drawing.Color.LightSeaGreen;
                                dataGridView1.ReadOnly = false;
                                return;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Every handler in this class builds its error the same way, as "Err ~ form name ~
                // method() : message Source : source". It shows that text in a message box and
                // writes it to the shared exception log. Nothing is rethrown, so the event simply
                // ends.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }     

        /// <summary>
        /// Opens the transport keyword list (keyword group 12) as a modal popup and writes the
        /// chosen text into txtTransport. TAB is then sent to move focus on. If the choice comes
        /// back empty, the text typed before the popup is restored.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // The current text is kept here so it can be put back if the popup returns an
                // empty selection.
                string itemcode = txtTransport.Text.ToString();
                AmisysItem SelItemTr;
                frmList lstForm = new frmList();
                lstForm.strKeyCode = "Transport";
                lstForm.Text = "Transport";
                lstForm.intKeyNo = 12;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    lstForm.InputText = e.KeyCode.ToString();
                }
                // Key codes 65 to 90 are the letters A to Z, and the key name is passed to the
                // popup as its starting search text. Pressing S gives "S". Any other key, Enter
                // included, clears the search text. This check runs after the one above and
                // decides the final value.
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {

                    lstForm.InputText = Convert.ToString(e.KeyCode);
                }
                else { lstForm.InputText = ""; }
                List<Keyword> mydatas = new List<Keyword>();
                mydatas = Program.ObjKeywordDL.FillList(Convert.ToInt64(12));
                List<AmisysItem> itms = new List<AmisysItem>(1);

                for (int i = 0; i <= mydatas.Count - 1; i++)
                {
                    // Each keyword becomes a list entry whose text is the keyword value and whose
                    // numeric value is its group number.
                    itms.Add(new AmisysItem(Convert.ToString(mydatas[i].KeyValue__Z_KeyValue), Convert.ToInt64(mydatas[i].GrpNo__Z_GrpNo)));


                }
                lstForm.Myitems = itms;
                // The popup is placed relative to the gbWork group box and the transport box, not
                // to the screen.
                lstForm.X_Axis = gbWork.Location.X + 115;
                lstForm.Y_Axis = txtTransport.Location.Y - 5;
                lstForm.W_Width = 320;
                lstForm.H_Height = 350;
                // EnterKeyPressed is set when the popup was opened by Return.
                if (e.KeyCode == Keys.Return) lstForm.EnterKeyPressed = true; else lstForm.EnterKeyPressed = false;
                lstForm.ShowDialog();
                // SelItem is read before Dispose, because the popup object is not used after that.
                SelItemTr = lstForm.SelItem;
                lstForm.Dispose();

                txtTransport.Text = SelItemTr.Text;
                // SendKeys queues the TAB, so focus moves after this handler returns. The
                // empty-text fallback below still applies to txtTransport.
                SendKeys.Send("{TAB}");
                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = itemcode.ToString();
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
        /// Stores the chosen item id in the shared global state. For a positive id, it loads the
        /// item's invoice data and fills txtRate and the HSN selection. The account used for the
        /// lookup depends on ItemRateType, read from the company INI file, section
        /// PurchaseInvoiceNew, default "1". Type "5" uses the rate-list combo, "2" the supplier
        /// list, and "4" the agent list. Type "1" and any other value look up with account 0.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                // The id is published before the positive check, so clearing the item (SelId 0)
                // also resets the shared selection to 0.
                Program.oGlobal.SelectedItemId = alstItem.SelId;

                if (alstItem.SelId > 0)
                {
                    System.Data.DataTable itemdt = new System.Data.DataTable();
                    string Rate1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "ItemRateType", "1");                  
                    long mySAcId = 0;

                    // Type "5" takes the account from the rate-list combo. Its SelectedItem must
                    // be a AmisysItem, or the cast throws.
                    if (Rate1 == "5")
                    {
                        mySAcId = ((AmisysItem)cmbratelist.SelectedItem).Value;
                        itemdt = Program.ObjItemDL.ReadItemInvoice_dt(mySAcId, alstItem.SelId);
                        for (int i = 0; i < itemdt.Rows.Count; i++)
                        {
                            // A positive CRate takes priority, and otherwise the item's IM_PRate1
                            // is used. For example, CRate "0" with IM_PRate1 "45" sets the rate to
                            // 45. Each pass reads row 0, so the first row's values are used
                            // whenever the table has rows. An empty table leaves txtRate
                            // unchanged. A blank CRate makes double.Parse throw, which the catch
                            // below reports.
                            if (double.Parse(itemdt.Rows[0]["CRate"].ToString()) > 0)
                            {
                                // Assigning txtRate.Text raises txtRate_TextChanged, which
                                // recomputes GST_Fuction and calls alstHSNCode_SelIndexChanged.
                                // That happens before the HSN fields below are updated.
                                txtRate.Text = itemdt.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                txtRate.Text = itemdt.Rows[0]["IM_PRate1"].ToString();
                            }
                        }
                    }
                    else if (Rate1 == "2")
                    {
                        mySAcId = alstcustomerNew.SelId;
                        itemdt = Program.ObjItemDL.ReadItemInvoice_dt(mySAcId, alstItem.SelId);
                        for (int i = 0; i < itemdt.Rows.Count; i++)
                        {
                            if (double.Parse(itemdt.Rows[0]["CRate"].ToString()) > 0)
                            {
                                txtRate.Text = itemdt.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                txtRate.Text = itemdt.Rows[0]["IM_PRate1"].ToString();
                            }
                        }

                    }
                    else if (Rate1 == "4")
                    {
                        mySAcId = alstAgent.SelId;
                        itemdt = Program.ObjItemDL.ReadItemInvoice_dt(mySAcId, alstItem.SelId);
                        for (int i = 0; i < itemdt.Rows.Count; i++)
                        {
                            if (double.Parse(itemdt.Rows[0]["CRate"].ToString()) > 0)
                            {
                                txtRate.Text = itemdt.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                txtRate.Text = itemdt.Rows[0]["IM_PRate1"].ToString();
                            }
                        }

                    }
                    else if (Rate1 == "1")
                    {
                        // mySAcId is still 0 here, so the lookup is not tied to any account.
                        itemdt = Program.ObjItemDL.ReadItemInvoice_dt(mySAcId, alstItem.SelId);
                        for (int i = 0; i < itemdt.Rows.Count; i++)
                        {
                            txtRate.Text = itemdt.Rows[0]["IM_PRate1"].ToString();
                        }
                    }
                    else
                    {
                        itemdt = Program.ObjItemDL.ReadItemInvoice_dt(mySAcId, alstItem.SelId);
                        for (int i = 0; i < itemdt.Rows.Count; i++)
                        {
                            txtRate.Text = itemdt.Rows[0]["IM_PRate1"].ToString();
                        }
                    }

                    // Sets the HSN id and code from the first returned row. An empty table leaves
                    // the previous HSN selection in place.
                    for (int i = 0; i < itemdt.Rows.Count; i++)
                    {
                        alstHSNCode.SelId = long.Parse(itemdt.Rows[0]["IM_HSNId"].ToString());
                        alstHSNCode.SelText = itemdt.Rows[0]["HSNCode"].ToString();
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
        /// Places the alstHaste popup relative to gbWork and loads it with the accounts of the
        /// group held in Program.oGlobal.GrpHaste.
        /// </summary>
        private void alstHaste_ShowList()
        {
            try
            {
                alstHaste.X_Axis = gbWork.Location.X + 650;
                alstHaste.Y_Axis = gbWork.Location.Y + 20;
                alstHaste.W_Width = 300;
                alstHaste.H_Height = 350;

               alstHaste.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpHaste.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmGInvoiceVALRALINNew_KeyDown(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// Fills the prefix, the next invoice number, the formatted invoice number and the bale
        /// number for the selected sales entry and tax type. It needs cmbSales.SelectedItem to be a
        /// DataRowView with an AM_Prefix column, and cmbtaxtype.SelectedValue to parse as a long.
        /// It has no catch of its own, so any failure reaches the caller.
        /// </summary>
        public void Get_InvNo()
        {
            System.Data.DataRowView drv = (System.Data.DataRowView)cmbSales.SelectedItem;
            System.Data.DataRow dr;
            dr = drv.Row;
            long InvTyeId = long.Parse(cmbtaxtype.SelectedValue.ToString());

            string Prefix = dr["AM_Prefix"].ToString();
            txtPrefix.Text = Prefix;
            // The prefix is read back from txtPrefix, so the lookup uses the text as the box holds
            // it.
            string Prefi = txtPrefix.Text;
            // The next number comes from the prefix and tax type id. It must then parse as an
            // Int32 on the next line, or Convert.ToInt32 throws.
            txtInvNo.Text = Convert.ToString(ObjPurchaseDL.GetInvNoTypeWise(Prefi, "", InvTyeId, 0, 0));
            int MyInvNo = Convert.ToInt32(txtInvNo.Text.ToString());
            txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(MyInvNo);
            // The bale number is set to the same text as the invoice number.
            txtBaleNo.Text = txtInvoiceNo.Text.ToString();
        }

        /// <summary>
        /// Opens the delivery-place keyword list (group 11) the same way as the transport lookup.
        /// Only letter keys seed the search text. For other keys, InputText is left at whatever the
        /// new frmList holds by default.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string itemcode = txtDeliveryAt.Text.ToString();
                AmisysItem SelChl;
                frmList lstForm = new frmList();
                lstForm.strKeyCode = "DeliveryAt";
                lstForm.intKeyNo = 11;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    lstForm.InputText = e.KeyCode.ToString();
                }
                List<Keyword> mydatas = new List<Keyword>();
                mydatas = Program.ObjKeywordDL.FillList(Convert.ToInt64(11));
                List<AmisysItem> itms = new List<AmisysItem>(1);

                for (int i = 0; i <= mydatas.Count - 1; i++)
                {
                    itms.Add(new AmisysItem(Convert.ToString(mydatas[i].KeyValue__Z_KeyValue), Convert.ToInt64(mydatas[i].GrpNo__Z_GrpNo)));


                }
                lstForm.Myitems = itms;
                lstForm.X_Axis = gbWork.Location.X + 650;
                lstForm.Y_Axis = gbWork.Location.Y + 45;
                lstForm.W_Width = 300;
                lstForm.H_Height = 350;
                if (e.KeyCode == Keys.Return) lstForm.EnterKeyPressed = true; else lstForm.EnterKeyPressed = false;
                lstForm.ShowDialog();
                SelChl = lstForm.SelItem;
                lstForm.Dispose();

                txtDeliveryAt.Text = SelChl.Text;
                SendKeys.Send("{TAB}");
                if (txtDeliveryAt.Text.Length == 0)
                {
                    txtDeliveryAt.Text = itemcode.ToString();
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
        /// The try block is empty, so typing in item remarks has no effect here.
        /// </summary>
        private void txtItemRemarks_TextChanged(object sender, EventArgs e)
        {
            try
            {
               
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Accepts only digits and backspace and swallows every other key. Text pasted into the box
        /// does not pass through KeyPress and is not filtered here.
        /// </summary>
        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != '\b'))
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

        private void txtTransport_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Keeps the last character typed in the transport box in the form-level
                // stringKeyValue field for other handlers to read.
                stringKeyValue = e.KeyChar.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtTransport_KeyUp(object sender, KeyEventArgs e)
        {

        }
        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
                
        }

        /// <summary>
        /// Limits the invoice number box to digits and backspace, the same rule as the payment days
        /// box. This keeps Get_InvNo's integer parse from meeting typed letters.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {

                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != '\b'))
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
        /// Attaches a key filter to the grid's editing control for the cell being edited. Column 3
        /// accepts any key, and column 34 uses the invoice digit check. Other columns get neither
        /// filter.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
           
            try
            {
               
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int Rowsview = dataGridView1.Rows.Count;
                int Colsindex = cell.ColumnIndex;
                int Rowsindex = cell.RowIndex;
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);

                // The filters apply when editing column 34, the last row, or a row whose column 10
                // is not "I". A null in column 10 makes ToString throw, and the catch reports it.
                if (Colsindex == 34 || Rowsindex == Rowsview - 1 || dataGridView1[10, Rowsindex].Value.ToString() != "I")
                    {
                   
                            if (Colsindex == 3)
                            {
                                // += runs every time an editor is shown. WinForms reuses editing
                                // controls, so earlier handlers are removed above first.
                                e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.AllowAll);
                            }
                            else if (Colsindex == 34)
                            {
                                e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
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
        /// Configures alstcustomerNew before it lists: its position relative to gbWork, the company
        /// object from Program.MyCmp2, and the supplier group number, so only supplier accounts are
        /// offered.
        /// </summary>
        private void obbeNixGrid1_ShowList()
        {
            try
            {
                alstcustomerNew.X_Axis = gbWork.Location.X + 125;
                alstcustomerNew.Y_Axis = gbWork.Location.Y + 90;
                alstcustomerNew.objCmp = Program.MyCmp2;
                alstcustomerNew.GrpNo = Program.oGlobal.GrpSupplier.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstcustomerNew_SizeChanged(object sender, EventArgs e)
        {

            
        }

        private void txtpymtdays_TextChanged(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// Delegates validation of the commission percentage keystrokes to KeyPressValidation,
        /// passing the box by reference.
        /// </summary>
        private void txtAgentComPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAgentComPer, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// When a positive agent id is chosen, loads that account and copies its commission into
        /// txtAgentComPer. If the account has no commission value, the box keeps its current text.
        /// Choosing no agent (id 0) leaves the box unchanged.
        /// </summary>
        private void alstAgent_SelIndexChanged()
        {
            try
            {

                long MyAcno = alstAgent.SelId;
                if (MyAcno > 0)
                {
                    ABM6_Account.Account MyAcm = new ABM6_Account.Account();
                    MyAcm = Program.ObjAccountDL.ReadAccountNew(MyAcno);
                    if (MyAcm.AccDetails.Comm__AD_Comm != null)
                    {
                        txtAgentComPer.Text = MyAcm.AccDetails.Comm__AD_Comm.ToString();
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
        /// Copies the main date into the challan, LR and order dates whenever it changes. Those
        /// dates can still be edited afterwards. Changing them does not flow back, but a later
        /// change of dtpDate overwrites them again.
        /// </summary>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                dtpChallanDate.Value = dtpDate.Value;
                dtpLrDate.Value = dtpDate.Value;
                dtpOrderDate.Value = dtpDate.Value;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtCategory_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string itemcode = txtCategory.Text.ToString();
                AmisysItem SelCat;
                frmList lstForm = new frmList();
                lstForm.strKeyCode = "Category";
                lstForm.intKeyNo = 25;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    lstForm.InputText = e.KeyCode.ToString();
                }
                List<Keyword> mydatas = new List<Keyword>();
                mydatas = Program.ObjKeywordDL.FillList(Convert.ToInt64(25));
                List<AmisysItem> itms = new List<AmisysItem>(1);

                for (int i = 0; i <= mydatas.Count - 1; i++)
                {
                    itms.Add(new AmisysItem(Convert.ToString(mydatas[i].KeyValue__Z_KeyValue), Convert.ToInt64(mydatas[i].GrpNo__Z_GrpNo)));


                }
                lstForm.Myitems = itms;
                lstForm.X_Axis = gbWork.Location.X + 200;
                lstForm.Y_Axis = gbWork.Location.Y + 165;
                lstForm.W_Width = 320;
                lstForm.H_Height = 350;
                if (e.KeyCode == Keys.Return) lstForm.EnterKeyPressed = true; else lstForm.EnterKeyPressed = false;
                lstForm.ShowDialog();
                SelCat = lstForm.SelItem;
                lstForm.Dispose();

                txtCategory.Text = SelCat.Text;
                SendKeys.Send("{TAB}");
                if (txtCategory.Text.Length == 0)
                {
                    txtCategory.Text = itemcode.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label30_Click(object sender, EventArgs e)
        {

        }

        private void txtPymtD_TextChanged(object sender, EventArgs e)
        {

        }

        private void label31_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Uses the same validation as the commission box, with no local catch, so errors from
        /// KeyPressValidation reach the caller.
        /// </summary>
        private void txtNetPer_KeyPress(object sender, KeyPressEventArgs e)
        {
                KeyPressValidation(ref txtNetPer, e);
        }
        
        /// <summary>
        /// Clears the shared customer, item, supplier and agent selections so other forms do not
        /// see stale ids. It then puts a new instance in Program.frmZGPurchaseNew, so later
        /// references to that field get a form that has not been closed.
        /// </summary>
        private void frmGInvoiceVALRALINNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZGPurchaseNew = new frmGPurchaseVALRALINNew();
        }

        private void txtMeterQty_TextChanged(object sender, EventArgs e)
        {
            // Recomputes on every text change, so each keystroke in the quantity updates the
            // totals.
            GST_Fuction();
        }

        private void txtRate_TextChanged(object sender, EventArgs e)
        {
            GST_Fuction();
            // Runs the HSN handler after the totals, so it sees the amounts already recomputed for
            // the new rate.
            alstHSNCode_SelIndexChanged();
        }

        /// <summary>
        /// Computes the entry line's totals from the text boxes: amount = rate × quantity, then the
        /// discount, the taxable amount, the CGST, SGST and IGST amounts, the total GST and the net
        /// amount. Each amount is rounded to 2 places, with halves away from zero. Empty boxes
        /// count as 0. Text that does not parse throws, and the fields after that step keep their
        /// old values.
        /// </summary>
        public void GST_Fuction()
        {
            try
            {

                double Qty = 0;
                double Rate = 0;
                double TAmount = 0;
                double decDiscper = 0;
                double decDisc = 0;
                double TaxableAmt = 0;
                double cgstper = 0;
                double cgstAmt = 0;
                double sgstper = 0;
                double sgstAmt = 0;
                double igstper = 0;
                double igstAmt = 0;
                double TotGstAmt = 0;
                if (txtMeterQty.Text.ToString().Trim() != "")
                {
                    Qty = double.Parse(txtMeterQty.Text.ToString());
                }

                if (txtRate.Text.ToString().Trim() != "")
                {
                    Rate = double.Parse(txtRate.Text.ToString());
                }
                
                // Example: quantity 10 and rate 12.5 give 125, shown as "125".
                TAmount = Rate * Qty;
                TAmount = Math.Round(TAmount, 2, MidpointRounding.AwayFromZero);
                txtTotal1.Text = TAmount.ToString();

                
                // The discount box has three forms. "10%" is a percentage of the amount, so 125
                // gives 12.5. "=20" is a flat amount of 20. A bare "5" is also a percentage, so
                // 125 gives 6.25. A box holding only "%" or "=" gives no discount.
                if (txtDiscper.Text.ToString().Trim() != "")
                {
                    if (txtDiscper.Text.Contains("%"))
                    {
                        string strpercentage;
                        strpercentage = txtDiscper.Text.ToString();
                        strpercentage = strpercentage.Replace("%", string.Empty);
                        if (strpercentage.Trim().Length > 0)
                        {
                            decDiscper = Convert.ToDouble(strpercentage.ToString());
                            // As in the bare-number form below, the result is rounded to 2 places.
                            decDisc = TAmount * decDiscper / 100;
                            decDisc = Math.Round(decDisc, 2, MidpointRounding.AwayFromZero);
                        }
                    }
                    else if (txtDiscper.Text.Contains("="))
                    {
                        string strpercentage;
                        strpercentage = txtDiscper.Text.ToString();
                        strpercentage = strpercentage.Replace("=", string.Empty);
                        if (strpercentage.Trim().Length > 0)
                        {
                            // The flat amount is used as typed, without the 2-place rounding the
                            // percentage forms get.
                            decDisc = Convert.ToDouble(strpercentage.ToString());
                        }
                    }
                    else
                    {
                        decDiscper = double.Parse(txtDiscper.Text.ToString());
                        decDisc = TAmount * decDiscper / 100;
                        decDisc = Math.Round(decDisc, 2, MidpointRounding.AwayFromZero);
                    }

                }
                
                txtDiscAmt.Text = decDisc.ToString();
                // Continuing the example with "10%", the taxable amount is 125 − 12.5 = 112.5.
                TaxableAmt = TAmount - decDisc;
                txtTaxableAmt.Text = TaxableAmt.ToString();
                
                // An unregistered party without reverse charge pays no GST. All three tax amounts
                // stay 0 whatever the percentage boxes hold, and the net amount equals the taxable
                // amount.
                if (cmbRegisterd.Text == "UnRegistered" && chkReverseCharge.Checked == false)
                {
                    
                    txtcgstAmt.Text = cgstAmt.ToString();
                    txtsgstAmt.Text = sgstAmt.ToString();
                    txtigstAmt.Text = igstAmt.ToString();

                    TotGstAmt = cgstAmt + sgstAmt + igstAmt;
                    txtTotalGST.Text = TotGstAmt.ToString();

                    TotGstAmt = TaxableAmt + TotGstAmt;
                    txtNetAmt.Text = TotGstAmt.ToString();
                   
                }
                else
                {
                    if (txtcgstper.Text.ToString().Trim() != "")
                    {
                        cgstper = Convert.ToDouble(txtcgstper.Text.ToString());
                      
                    }

                    // Example: 112.5 at 2.5% is 2.8125, which rounds to 2.81. The same SGST rate
                    // with 0% IGST gives a total GST of 5.62 and a net of 118.12.
                    cgstAmt = TaxableAmt * cgstper / 100;
                    cgstAmt = Math.Round(cgstAmt, 2, MidpointRounding.AwayFromZero);
                    txtcgstAmt.Text = cgstAmt.ToString();

                    if (txtsgstper.Text.ToString().Trim() != "")
                    {
                        sgstper = double.Parse(txtsgstper.Text.ToString());
                    }
                    sgstAmt = TaxableAmt * sgstper / 100;
                    sgstAmt = Math.Round(sgstAmt, 2, MidpointRounding.AwayFromZero);
                    txtsgstAmt.Text = sgstAmt.ToString();

                    if (txtIgstPer.Text.ToString().Trim() != "")
                    {
                        igstper = double.Parse(txtIgstPer.Text.ToString());
                    }
                    igstAmt = TaxableAmt * igstper / 100;
                    igstAmt = Math.Round(igstAmt, 2, MidpointRounding.AwayFromZero);
                    txtigstAmt.Text = igstAmt.ToString();

                    TotGstAmt = cgstAmt + sgstAmt + igstAmt;
                    txtTotalGST.Text = TotGstAmt.ToString();

                    TotGstAmt = TaxableAmt + TotGstAmt;
                    txtNetAmt.Text = TotGstAmt.ToString();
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
        /// Recomputes GST for each grid row whose column 10 is "I". The taxable amount is read from
        /// column 45 and the rates from columns 46, 48 and 50. The amounts are written to 47, 49
        /// and 51, the total GST to 52 and the net amount to 55, all as strings. The rounding and
        /// the unregistered rule are the same as in GST_Fuction.
        /// </summary>
        public void GST_Fuction_Grid()
        {
         
            try
            {
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // A null in column 10, as on the new-row placeholder, reads as empty and the
                    // row is skipped.
                    if (Convert.ToString(dataGridView1[10, i].Value) == "I")
                    {
                        double TaxableAmt = 0;
                        double cgstper = 0;
                        double cgstAmt = 0;
                        double sgstper = 0;
                        double sgstAmt = 0;
                        double igstper = 0;
                        double igstAmt = 0;
                        double TotGstAmt = 0;

                        // Column 45 must hold a number. A null or non-numeric value throws, and
                        // the catch ends the loop, so rows after it are not recalculated.
                        TaxableAmt = Convert.ToDouble(dataGridView1[45, i].Value.ToString());
                        if (cmbRegisterd.Text == "UnRegistered" && chkReverseCharge.Checked == false)
                        {
                            dataGridView1[47, i].Value = cgstAmt.ToString();
                            dataGridView1[49, i].Value = sgstAmt.ToString();
                            dataGridView1[51, i].Value = igstAmt.ToString();
                            TotGstAmt = cgstAmt + sgstAmt + igstAmt;
                            dataGridView1[52, i].Value = TotGstAmt.ToString();

                            TotGstAmt = TaxableAmt + TotGstAmt;
                            dataGridView1[55, i].Value = TotGstAmt.ToString();
                        }
                        else
                        {
                            // A blank rate cell counts as 0%. A null cell throws on ToString and
                            // stops the loop the same way.
                            if (dataGridView1[46, i].Value.ToString().Trim() != "")
                            {
                                cgstper = double.Parse(dataGridView1[46, i].Value.ToString());
                            }

                            // Example: a taxable 1000 at 6% CGST and 6% SGST gives 60 and 60. The
                            // total GST is 120 and the net is 1120.
                            cgstAmt = TaxableAmt * cgstper / 100;
                            cgstAmt = Math.Round(cgstAmt, 2, MidpointRounding.AwayFromZero);
                            dataGridView1[47, i].Value = cgstAmt.ToString();

                            if (dataGridView1[48, i].Value.ToString().Trim() != "")
                            {
                                sgstper = double.Parse(dataGridView1[48, i].Value.ToString());
                            }
                            sgstAmt = TaxableAmt * sgstper / 100;
                            sgstAmt = Math.Round(sgstAmt, 2, MidpointRounding.AwayFromZero);
                            dataGridView1[49, i].Value = sgstAmt.ToString();

                            if (dataGridView1[50, i].Value.ToString().Trim() != "")
                            {
                                igstper = double.Parse(dataGridView1[50, i].Value.ToString());
                            }
                            igstAmt = TaxableAmt * igstper / 100;
                            igstAmt = Math.Round(igstAmt, 2, MidpointRounding.AwayFromZero);
                            dataGridView1[51, i].Value = igstAmt.ToString();

                            TotGstAmt = cgstAmt + sgstAmt + igstAmt;
                            dataGridView1[52, i].Value = TotGstAmt.ToString();

                            TotGstAmt = TaxableAmt + TotGstAmt;
                            dataGridView1[55, i].Value = TotGstAmt.ToString();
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
    }
}
