/*
 * Handles the keyboard, click and selection events of an invoice entry form. It filters keys on
 * numeric boxes and opens keyword pick lists for the transport, delivery and delivery-by fields.
 * Choosing an item, agent or account triggers lookups that fill the rate, HSN code, unit, stock,
 * lot number, commission and delivery text. Settings read from the company INI file decide where
 * the rate comes from, whether the item list filters and where focus goes after the item list. The
 * selected item and agent ids are shared through Program.oGlobal, and the close handler resets
 * them. Most handlers catch errors into the LogMessage field, show it and write it to the
 * exception log.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using ABM6_Item;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoicePrirotorNew : Form
    {
        /// <summary>
        /// Passes the Pcs box by reference to KeyPressValidation, which gets the same
        /// KeyPressEventArgs and so can set e.Handled to reject the key before it reaches the box.
        /// </summary>
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception ex)
            {
                // Builds the text "Err ~ <form name> ~ <method name>() : <message> Source :
                // <source>", shows it in a message box and appends it to the exception log; the
                // handlers below repeat this catch block.
                LogMessage = ("Err ~ " + this.Name) + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = ("Err ~ " + this.Name) + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills a modal pick list from keyword group 12 and copies the chosen entry's text into
        /// txtTransport. Each keyword becomes an item whose text is KeyValue__Z_KeyValue and whose
        /// value is GrpNo__Z_GrpNo.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                ABM_6.MDI.frmList frmlist = new ABM_6.MDI.frmList();
                frmlist.strKeyCode = "Transport";
                frmlist.Text = "Transport";
                frmlist.intKeyNo = 12;
                List<ABM6_Item.Keyword> akeyword = new List<Keyword>();
                akeyword = Program.ObjKeywordDL.FillList(12);
                List<Weldano.AmisysItem> items = new List<Weldano.AmisysItem>();
                for (int i = 0; i < akeyword.Count; i++)
                {
                    items.Add(new Weldano.AmisysItem(akeyword[i].KeyValue__Z_KeyValue, akeyword[i].GrpNo__Z_GrpNo));
                }
                frmlist.Myitems = items;
                // The popup opens 20 pixels to the right of the text box's left edge, level with
                // its top, at 320 by 350.
                frmlist.X_Axis = (this.txtTransport.Location.X + 20);
                frmlist.Y_Axis = this.txtTransport.Location.Y;
                frmlist.W_Width = 320;
                frmlist.H_Height = 350;
                // ShowDialog blocks until the list closes, so SelItem is read only after the user
                // has picked or dismissed the list.
                frmlist.ShowDialog();
                Weldano.AmisysItem passedItem;
                passedItem = frmlist.SelItem;
                // Writing txtTransport.Text raises txtTransport_TextChanged, which also copies the
                // same text into txtDeliveryBy.
                txtTransport.Text = passedItem.Text;

            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name) + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Works like btnTransport_Click but reads keyword group 11 and writes the choice into
        /// txtDeliveryAt. Here the list's Text is not set.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                ABM_6.MDI.frmList frmlist = new ABM_6.MDI.frmList();
                frmlist.strKeyCode = "DeliveryAt";
                frmlist.intKeyNo = 11;
                List<ABM6_Item.Keyword> akeyword = new List<Keyword>();
                akeyword = Program.ObjKeywordDL.FillList(11);
                List<Weldano.AmisysItem> items = new List<Weldano.AmisysItem>();
                for (int i = 0; i < akeyword.Count; i++)
                {
                    items.Add(new Weldano.AmisysItem(akeyword[i].KeyValue__Z_KeyValue, akeyword[i].GrpNo__Z_GrpNo));
                }
                frmlist.Myitems = items;
                frmlist.X_Axis = (this.txtDeliveryAt.Location.X + 20);
                frmlist.Y_Axis = this.txtDeliveryAt.Location.Y;
                frmlist.W_Width = 320;
                frmlist.H_Height = 350;
                frmlist.ShowDialog();
                Weldano.AmisysItem passedItem;
                passedItem = frmlist.SelItem;
                txtDeliveryAt.Text = passedItem.Text;

            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name) + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Entering the box selects its whole content, so the first key typed replaces the old
        /// value instead of adding to it; the other _Enter handlers below do the same for their
        /// boxes.
        /// </summary>
        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                txtPcs.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name) + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = ("Err ~ " + this.Name) + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void txtItemRemarks_Enter(object sender, EventArgs e)
        {
            try
            {
                txtItemRemarks.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name) + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = ("Err ~ " + this.Name) + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = ("Err ~ " + this.Name) + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = ("Err ~ " + this.Name) + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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

        /// <summary>
        /// Turns Enter into Tab so that Enter moves focus to the next control. SendKeys queues the
        /// Tab keystroke, and the Enter character itself is not marked handled.
        /// </summary>
        private void frmGInvoicePrirotorNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r')
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name) + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prepares the item list before it opens. It places the list relative to the gbWork group
        /// box and limits it to the group chosen in cmbGroup. A group must be selected there: with
        /// no selection the cast yields null, reading Value throws, and the error is logged.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = gbWork.Location.X + 125;
                alstItem.Y_Axis = gbWork.Location.Y + 630;
                alstItem.GrpNo = ((Weldano.AmisysItem)cmbGroup.SelectedItem).Value + "";
                alstItem.objCmp = Program.MyCmp2;
                // SearchFlag receives the raw INI string from [Common] ItemFilter, with "false"
                // when the key is missing.
                alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name) + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Keeps the grid read-only by default and unlocks it only for two cases. The first is
        /// column 0 of the second-to-last row. The second is a row whose column 10 holds "I", when
        /// the entered column is 28, 29, 40, 46, 48 or 50. Every other cell entry leaves ReadOnly
        /// true because of the first assignment.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                dataGridView1.ReadOnly = true;
                // The last row is skipped entirely, so entering any cell there leaves the grid
                // read-only.
                if (e.RowIndex != dataGridView1.Rows.Count - 1)
                {
                    if (e.RowIndex == dataGridView1.Rows.Count - 2 && e.ColumnIndex == 0)
                    {
                        dataGridView1.ReadOnly = false;
                        return;
                    }
                    if (dataGridView1[10, e.RowIndex].Value != null && dataGridView1[10, e.RowIndex].Value.ToString() != "")
                    {
                        if (dataGridView1[10, e.RowIndex].Value.ToString() == "I")
                        {
                            // Example: entering column 40 of a row whose column 10 is "I" tints
                            // that row's selection colour. Columns 28, 29, 34, 40, 46, 48 and 50
                            // turn pink, column 40 turns sea green, and the grid becomes editable.
                            // Entering column 34 of the same row is not in this list, so the grid
                            // stays read-only there.
                            if (e.ColumnIndex == 28 || e.ColumnIndex == 29 || e.ColumnIndex == 40 || e.ColumnIndex == 48 || e.ColumnIndex == 46 || e.ColumnIndex == 50)
                            {
                                // These colours set SelectionBackColor only, so they show only
                                // while the cell is selected. They stay on the cells after focus
                                // moves away.
                                dataGridView1[28, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                dataGridView1[34, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                dataGridView1[29, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                dataGridView1[40, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                dataGridView1[46, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                dataGridView1[48, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                dataGridView1[50, e.RowIndex].Style.SelectionBackColor = Color.LightPink;


                                dataGridView1[e.ColumnIndex, e.RowIndex].Style.SelectionBackColor = Color.LightSeaGreen;
                                dataGridView1.ReadOnly = false;
                                return;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name) + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void cmbGroup_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Any key pressed in txtTransport opens the transport pick list (keyword group 12). When
        /// the key is a letter, that letter seeds the list's search text. After the list closes,
        /// the choice replaces the box text and a Tab moves focus onward.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {

                ABM_6.MDI.frmList frmlist = new ABM_6.MDI.frmList();
                frmlist.strKeyCode = "Transport";
                frmlist.Text = "Transport";
                frmlist.intKeyNo = 12;
                // Key codes 65–90 are the letters A–Z. The second check below sets InputText again
                // in either case, so it decides the final value, and non-letter keys end with an
                // empty search text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmlist.InputText = e.KeyCode + "";
                }
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    frmlist.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    frmlist.InputText = "";
                }
                List<ABM6_Item.Keyword> akeyword = new List<Keyword>();
                akeyword = Program.ObjKeywordDL.FillList(frmlist.intKeyNo);
                List<Weldano.AmisysItem> items = new List<Weldano.AmisysItem>();
                for (int i = 0; i < akeyword.Count; i++)
                {
                    items.Add(new Weldano.AmisysItem(akeyword[i].KeyValue__Z_KeyValue, akeyword[i].GrpNo__Z_GrpNo));
                }
                frmlist.Myitems = items;
                frmlist.X_Axis = (this.gbWork.Location.X + 115);
                frmlist.Y_Axis = txtTransport.Location.Y - 5;
                frmlist.W_Width = 320;
                frmlist.H_Height = 350;
                // EnterKeyPressed tells the list whether Return opened it, so Return can behave
                // differently from a typed letter.
                if (e.KeyCode == Keys.Return)
                    frmlist.EnterKeyPressed = true;
                else frmlist.EnterKeyPressed = false;
                frmlist.ShowDialog();
                Weldano.AmisysItem passedItem;
                passedItem = frmlist.SelItem;
                txtTransport.Text = passedItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name) + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs when an item is picked from the item list. It publishes the item id globally, fills
        /// the rate, HSN code, unit, PCS/Mtrs choice and stock quantity, and always refreshes the
        /// lot numbers. The first argument of ReadItemInvoice_dt depends on the [SalesInvoiceNew]
        /// ItemRateType setting: "5" uses the rate list chosen in cmbratelist, "2" the customer,
        /// "4" the agent, and "1" or any other value passes 0.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                Program.oGlobal.SelectedItemId = alstItem.SelId;
                // An id of 0 or less skips all lookups but still reaches Fill_cmbLotNo below, so
                // clearing the item still resets the lot list.
                if (alstItem.SelId > 0)
                {
                    DataTable dt = new DataTable();
                    string SalesRateType = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemRateType", "1");
                    long ItemIds = 0;
                    if (SalesRateType == "5")
                    {
                        ItemIds = ((Weldano.AmisysItem)cmbratelist.SelectedItem).Value;
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(ItemIds, alstItem.SelId);

                        // Every pass reads row 0, so the rate comes from the first returned row
                        // whatever the row count. With no rows, txtRate keeps its previous text.
                        // Example: CRate "0" and IM_SRate1 "120" give 120, while CRate "95.5"
                        // gives 95.5. CRate must parse as a double, or the error is logged.
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            if (double.Parse(dt.Rows[0]["CRate"].ToString()) > 0)
                            { txtRate.Text = dt.Rows[0]["CRate"].ToString(); }
                            else { txtRate.Text = dt.Rows[0]["IM_SRate1"].ToString(); }
                        }
                    }
                    else if (SalesRateType == "2")
                    {
                        ItemIds = alstcustomerNew.SelId;
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(ItemIds, alstItem.SelId);

                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            if (double.Parse(dt.Rows[0]["CRate"].ToString()) > 0)
                            { txtRate.Text = dt.Rows[0]["CRate"].ToString(); }
                            else { txtRate.Text = dt.Rows[0]["IM_SRate1"].ToString(); }
                        }
                    }
                    else if (SalesRateType == "4")
                    {
                        ItemIds = alstAgent.SelId;
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(ItemIds, alstItem.SelId);

                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            if (double.Parse(dt.Rows[0]["CRate"].ToString()) > 0)
                            { txtRate.Text = dt.Rows[0]["CRate"].ToString(); }
                            else { txtRate.Text = dt.Rows[0]["IM_SRate1"].ToString(); }
                        }
                    }
                    else if (SalesRateType == "1")
                    {
                        // ItemIds is still 0 here, so for type "1" the read has no rate-list,
                        // customer or agent id, and only the item's own IM_SRate1 is used.
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(ItemIds, alstItem.SelId);

                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            txtRate.Text = dt.Rows[0]["IM_SRate1"].ToString();

                        }
                    }


                    else
                    {
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(ItemIds, alstItem.SelId);


                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            txtRate.Text = dt.Rows[0]["IM_SRate1"].ToString();

                        }
                    }

                    // HSN, unit and PCS/Mtrs also come from row 0 only. When IM_UnitId equals
                    // Program.oGlobal.MtrsUnit, the second entry of cmbPCSMtrs is shown, otherwise
                    // the first, so that combo needs at least two items.
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        alstHSNCode.SelId = long.Parse(dt.Rows[0]["IM_HSNId"].ToString());
                        alstHSNCode.SelText = dt.Rows[0]["HSNCode"].ToString();
                        cmbUnit.Text = dt.Rows[0]["UnitName"].ToString();
                        if (dt.Rows[0]["IM_UnitId"].ToString() == Program.oGlobal.MtrsUnit.ToString())
                            cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
                        else cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                    }


                    // ClosingStock is a form field, so the stock figure stays available to other
                    // code after this handler. The box shows the same number as text.
                    ClosingStock = Program.ObjItemDL.GetOpeningStockSummary(alstItem.SelId);
                    txtStockQty.Text = ClosingStock.ToString();
                }
                Fill_cmbLotNo();
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name) + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads cmbLotNo for the current item and GvId from Read_LotNo_Prirotor. It then
        /// overwrites row 0 with the placeholder "-------", item id "0" and pending quantity "0".
        /// SelectedIndex 0 leaves that placeholder chosen, so no real lot is selected until the
        /// user picks one.
        /// </summary>
        public void Fill_cmbLotNo()
        {
            DataTable dt = new DataTable();
            dt.Rows.Add();
            Program.ObjInvoiceDL.Read_LotNo_Prirotor(ref dt, alstItem.SelId, GvId);
            dt.Rows[0]["SR_RefNo"] = "-------";
            dt.Rows[0]["SR_ItemId"] = "0";
            dt.Rows[0]["PendingQty"] = "0";
            if (dt.Rows.Count > 0)
            {
                // DisplayMember and ValueMember are set before DataSource so the combo binds with
                // the right columns from the start: it shows SR_RefNo and returns SR_ItemId as
                // SelectedValue.
                cmbLotNo.DisplayMember = "SR_RefNo";
                cmbLotNo.ValueMember = "SR_ItemId";
                cmbLotNo.DataSource = dt;
            }

            cmbLotNo.SelectedIndex = 0;
        }

        /// <summary>
        /// Sets the position, size, company and account group of the list behind alstHaste before
        /// it opens. strSectionName passes the section name "UserAccountList12" to that list.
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
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name) + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmGInvoicePrirotorNew_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Derives the invoice numbers from the sales account selected in cmbSales. The row's
        /// AM_Prefix goes into txtPrefix. GetInvNoTypeWise returns the next number for that prefix
        /// into txtInvNo, GetInvoiceNumber turns that number into the invoice number text, and the
        /// same text is copied to txtBaleNo.
        /// </summary>
        public void Get_InvNo()
        {
            try
            {
                // cmbSales must be bound to a DataTable, because its selected item is cast to
                // DataRowView to reach the AM_Prefix column.
                System.Data.DataRowView selectedRow = (System.Data.DataRowView)cmbSales.SelectedItem;
                System.Data.DataRow row = selectedRow.Row;
                string Prefix = row["AM_Prefix"].ToString();
                txtPrefix.Text = Prefix;
                txtPrefix.Text = Prefix;
                String Prefix2 = txtPrefix.Text;
                txtInvNo.Text = Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(Prefix2));
                // txtInvNo must hold an integer here, because Convert.ToInt32 parses it before it
                // is widened to long.
                long Invno1 = Convert.ToInt32(txtInvNo.Text.ToString());
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(Invno1);
                txtBaleNo.Text = txtInvoiceNo.Text.ToString();
            }
            catch (Exception ex)
            {
                // Unlike the other handlers, this catch only shows the message and writes nothing
                // to the exception log.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Any key opens the city pick list (keyword group 2) and copies the choice into
        /// txtDeliveryAt, then tabs onward. Only the letter check runs here, so a non-letter key
        /// leaves InputText as frmList sets it by default instead of clearing it.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {

                ABM_6.MDI.frmList frmlist = new ABM_6.MDI.frmList();
                frmlist.strKeyCode = "City";
                frmlist.intKeyNo = 2;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmlist.InputText = e.KeyCode + "";
                }
                List<ABM6_Item.Keyword> akeyword = new List<Keyword>();
                akeyword = Program.ObjKeywordDL.FillList(frmlist.intKeyNo);
                List<Weldano.AmisysItem> items = new List<Weldano.AmisysItem>();
                for (int i = 0; i < akeyword.Count; i++)
                {
                    items.Add(new Weldano.AmisysItem(akeyword[i].KeyValue__Z_KeyValue, akeyword[i].GrpNo__Z_GrpNo));
                }
                frmlist.Myitems = items;
                frmlist.X_Axis = (this.gbWork.Location.X + 650);
                frmlist.Y_Axis = gbWork.Location.Y + 45;
                frmlist.W_Width = 300;
                frmlist.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    frmlist.EnterKeyPressed = true;
                else frmlist.EnterKeyPressed = false;
                frmlist.ShowDialog();
                Weldano.AmisysItem passedItem;
                passedItem = frmlist.SelItem;
                txtDeliveryAt.Text = passedItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name) + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Accepts only the digits 0–9 and Backspace (character 8). Every other key, including '.',
        /// '-' and space, is marked handled and never reaches the box.
        /// </summary>
        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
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
                LogMessage = ("Err ~ " + this.Name) + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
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
                LogMessage = ("Err ~ " + this.Name) + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Adds a key filter to the grid's editing control when the current column is 34, the
        /// current row is the last one, or the row's column 10 is not "I". Column 3 then gets
        /// AllowAll and column 34 gets CheckKeyDigitForInvoice; other columns get no filter.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int rcount = dataGridView1.Rows.Count;
                int column = cell.ColumnIndex;
                int row = cell.RowIndex;

                // The conditions are checked left to right and stop at the first true one, so
                // column 10 is read only when the column is not 34 and the row is not the last
                // one. That cell must then hold a value, or ToString fails and the error is
                // logged.
                if (column == 34 || row == rcount - 1 || dataGridView1[10, row].Value.ToString() != "I")
                {
                    if (column == 3)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                    }
                    else if (column == 34)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
                    }

                }

            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name) + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = ("Err ~ " + this.Name) + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Publishes the chosen agent id globally and loads that account. The account's AD_Comm
        /// value becomes the commission percentage. When AD_Comm is empty, txtAgentComPer keeps
        /// whatever it held before.
        /// </summary>
        private void alstAgent_SelIndexChanged()
        {
            try
            {
                Program.oGlobal.SelectedAgentId = alstAgent.SelId;
                Int64 AgentId = alstAgent.SelId;

                if (AgentId > 0)
                {
                    DataTable dt = new DataTable();
                    Program.ObjAccountDL.ReadAccountNew_DataTable(AgentId, ref dt);
                    // Row 0 is read directly, so the account read must return at least one row.
                    // With none, the indexer throws and the error is logged.
                    if (dt.Rows[0]["AD_Comm"] != null && dt.Rows[0]["AD_Comm"].ToString() != "")
                    {
                        txtAgentComPer.Text = dt.Rows[0]["AD_Comm"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name) + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dtpChallanDate_ValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Copies the invoice date into the challan, LR and order dates on every change. Any date
        /// the user set earlier in those pickers is overwritten whenever the invoice date moves.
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
                LogMessage = ("Err ~ " + this.Name) + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtMtrs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtMtrs, e);
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name) + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the customer, item, supplier and agent ids held in Program.oGlobal so other forms
        /// do not see this form's choices. A closed form cannot be shown again, so a fresh instance
        /// is stored in Program.frmZGInvoiceNew for the next time the form is opened.
        /// </summary>
        private void frmGInvoicePrirotorNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;

            Program.frmZGInvoiceNew = new frmGInvoicePrirotorNew();

        }

        /// <summary>
        /// Works like txtTransport_KeyDown but reads keyword group 101 and writes the choice into
        /// txtDeliveryBy. The popup is placed by txtTransport's vertical position.
        /// </summary>
        private void txtDeliveryBy_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                ABM_6.MDI.frmList frmlist = new ABM_6.MDI.frmList();
                frmlist.strKeyCode = "DeliveryBy";
                frmlist.Text = "DeliveryBy";
                frmlist.intKeyNo = 101;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmlist.InputText = e.KeyCode + "";
                }
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    frmlist.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    frmlist.InputText = "";
                }
                List<ABM6_Item.Keyword> akeyword = new List<Keyword>();
                akeyword = Program.ObjKeywordDL.FillList(frmlist.intKeyNo);
                List<Weldano.AmisysItem> items = new List<Weldano.AmisysItem>();
                for (int i = 0; i < akeyword.Count; i++)
                {
                    items.Add(new Weldano.AmisysItem(akeyword[i].KeyValue__Z_KeyValue, akeyword[i].GrpNo__Z_GrpNo));
                }
                frmlist.Myitems = items;
                frmlist.X_Axis = (this.gbWork.Location.X + 115);
                frmlist.Y_Axis = txtTransport.Location.Y - 5;
                frmlist.W_Width = 320;
                frmlist.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    frmlist.EnterKeyPressed = true;
                else frmlist.EnterKeyPressed = false;
                frmlist.ShowDialog();
                Weldano.AmisysItem passedItem;
                passedItem = frmlist.SelItem;
                txtDeliveryBy.Text = passedItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name) + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// When an account with an id above 0 is chosen in alstHaste, its AD_Transport value
        /// replaces the text in txtDeliveryBy. If the account read returns no rows, the box is left
        /// unchanged.
        /// </summary>
        private void alstHaste_SelIndexChanged()
        {
            try
            {
                string AC_Code = "";
                AC_Code = alstHaste.SelText;
                long AccountId = alstHaste.SelId;
                if (AccountId > 0)
                {
                    DataTable dt = new DataTable();
                    Program.ObjAccountDL.ReadAccountNew_DataTable(alstHaste.SelId, ref dt);
                    if (dt.Rows.Count > 0)
                    {
                        txtDeliveryBy.Text = dt.Rows[0]["AD_Transport"].ToString(); ;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name) + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// txtDeliveryBy follows every change to txtTransport, so whichever of this handler and
        /// alstHaste_SelIndexChanged runs last decides the delivery-by text.
        /// </summary>
        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            txtDeliveryBy.Text = txtTransport.Text.ToString();
        }

        /// <summary>
        /// After leaving the item list, focus jumps to txtPcs only when [SalesInvoiceNew] ItemLeave
        /// reads exactly "T", which is also the default when the key is missing.
        /// </summary>
        private void alstItem_Leave(object sender, EventArgs e)
        {
            if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemLeave", "T") == "T")
            {
                txtPcs.Focus();
            }
        }

        /// <summary>
        /// The three GST percentage handlers have no try/catch, so an exception from
        /// KeyPressValidation is not caught or logged here.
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
    }


}
