/*
 * Event handlers for a lump-sum goods invoice form. They control which grid cells can be edited,
 * open keyword pick lists for the transport, design, delivery-at and delivery-by boxes, and fill
 * rate, HSN, unit, commission and delivery details when an item, agent or account is chosen.
 * GST_Fuction recomputes the total, discount, taxable value, CGST/SGST/IGST and net amount from
 * the entry boxes. Item and agent selections are published to the Program.oGlobal selected ids,
 * and closing the form clears them. Many handlers catch exceptions into the shared LogMessage
 * field, show it and write it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using ABM6_Item;

using Weldano;
using ABM_6.MDI;
using ABM_6;
using System.Reflection;
using System.Linq;

using ObbeNix;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceLumpNew : Form
    {
        /// <summary>
        /// The grid-wide ReadOnly flag is recomputed on every cell entry, so the decision applies
        /// to whichever cell is current. The last row never unlocks and the second-to-last row
        /// unlocks only column 0. Other rows follow the text in column 10: "I" rows unlock a fixed
        /// set of columns, any other non-empty value unlocks column 34 on one row only, and rows
        /// with an empty column 10 stay locked.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Locking first means any path that does not set ReadOnly back to false leaves the
                // cell read-only. That covers the last row, rows with an empty column 10 and
                // columns outside the allowed sets.
                dataGridView1.ReadOnly = true;


                //// Stop editing of last row
                if (e.RowIndex == dataGridView1.Rows.Count - 1)
                {
                    ////---no editing
                }

                else if (e.RowIndex == dataGridView1.Rows.Count - 2 && e.ColumnIndex == 0)
                {
                    //// designno coloumn in hold row
                    dataGridView1.ReadOnly = false;
                }

                else if (dataGridView1[10, e.RowIndex].Value != null && dataGridView1[10, e.RowIndex].Value.ToString() != "")
                {
                    ////--- invoice
                    if (dataGridView1[10, e.RowIndex].Value.ToString() == "I")
                    {
                        // In "I" rows, only these six columns can be edited. Entering one of them
                        // recolours the selection of the whole group for that row, so the editable
                        // cells show together.
                        if (e.ColumnIndex == 28 || e.ColumnIndex == 29 || e.ColumnIndex == 40 || e.ColumnIndex == 48 || e.ColumnIndex == 46 || e.ColumnIndex == 50)
                        {
                            dataGridView1[28, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                            dataGridView1[34, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                            dataGridView1[29, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                            dataGridView1[40, e.RowIndex].Style.SelectionBackColor = Color.LightPink;

                            dataGridView1[46, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                            dataGridView1[48, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                            dataGridView1[50, e.RowIndex].Style.SelectionBackColor = Color.LightPink;

                            // This runs after the pink assignments so that the current cell's
                            // colour wins. For example, entering column 40 leaves 28, 29, 34, 46,
                            // 48 and 50 pink and makes 40 sea green.
                            dataGridView1[e.ColumnIndex, e.RowIndex].Style.SelectionBackColor = Color.LightSeaGreen;

                            dataGridView1.ReadOnly = false;
                        }


                    }

                    else //// O - Order
                    {


                        // For any non-"I" value in column 10, only column 34 on the row eight from
                        // the end unlocks. With 20 rows, for example, only row 12 qualifies.
                        if (e.ColumnIndex == 34 && e.RowIndex == dataGridView1.Rows.Count - 8)
                        {
                            dataGridView1.ReadOnly = false;
                        }

                    }
                }

            }
            catch (Exception ex)
            {
                // The message combines the form name, the running method's name taken through
                // reflection, and the exception's message and source. It is shown to the user
                // first and then written to the exception log, and the same pattern is repeated in
                // the handlers below.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        private void cmbGroup_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Any key down in the box opens a frmList picker filled from keyword list 12. A letter key
        /// seeds the picker's search text, and the picker's choice replaces the box's text.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {

            try
            {
                frmList frm = new frmList();

                frm.strKeyCode = "Transport";
                frm.Text = "Transport";
                frm.intKeyNo = 12;
                // Keys A to Z have key values 65 to 90, so only a letter starts the search with
                // that letter.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = Convert.ToString(e.KeyCode);
                }

                // This second test repeats the letter check on the key code and also clears
                // InputText for every other key, so Enter or an arrow opens the list with no
                // filter.
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    frm.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    frm.InputText = "";
                }

                // Each keyword becomes an AmisysItem holding its value text and group number,
                // which is the form the picker takes.
                List<Keyword> MIL_List = new List<Keyword>();
                MIL_List = Program.ObjKeywordDL.FillList(frm.intKeyNo);

                List<AmisysItem> items = new List<AmisysItem>();
                for (int i = 0; i < MIL_List.Count; i++)
                {
                    items.Add(new AmisysItem(MIL_List[i].KeyValue__Z_KeyValue, MIL_List[i].GrpNo__Z_GrpNo));
                }

                frm.Myitems = items;

                // The picker is placed relative to the work group box and this text box, with a
                // fixed size of 320 by 350 pixels.
                frm.X_Axis = gbWork.Location.X + 115;
                frm.Y_Axis = txtTransport.Location.Y - 5;
                frm.W_Width = 320;
                frm.H_Height = 350;

                // The picker is told whether Return opened it.
                if (e.KeyCode == Keys.Return)
                    frm.EnterKeyPressed = true;
                else
                    frm.EnterKeyPressed = false;

                // ShowDialog blocks until the picker closes. SelItem is read before Dispose so the
                // choice is taken from a live form.
                frm.ShowDialog();
                AmisysItem item = frm.SelItem;
                frm.Dispose();
                // Setting this text raises txtTransport_TextChanged, which copies the same value
                // into txtDeliveryBy. The TAB key sent next moves focus to the following control.
                txtTransport.Text = item.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtNoOfBales_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// Stores the chosen item id in Program.oGlobal.SelectedItemId. For a positive id it reads
        /// the item's invoice data and fills the rate, HSN and unit boxes. The company INI key
        /// ItemRateType (default "1") decides which id goes as the first argument of
        /// ReadItemInvoice_dt.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {

                Program.oGlobal.SelectedItemId = alstItem.SelId;

                if (alstItem.SelId > 0)
                {

                    DataTable DT1 = new DataTable();

                    // Value "5" uses the selected rate list entry, "2" the selected customer and
                    // "4" the selected agent. Value "1" and any other text keep the key at 0. The
                    // comparison is exact, so a value such as "5 " takes the final branch.
                    string INISalesInvoicelst = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemRateType", "1");
                    long itemrateno = 0;
                    if (INISalesInvoicelst == "5")
                    {
                        itemrateno = ((AmisysItem)cmbratelist.SelectedItem).Value;
                        DT1 = Program.ObjItemDL.ReadItemInvoice_dt(itemrateno, alstItem.SelId);
                        for (int i = 0; i < DT1.Rows.Count; i++)
                        {
                            // In the "5", "2" and "4" branches a positive CRate is used, otherwise
                            // IM_SRate1. The values come from the first row of the result, and an
                            // empty table leaves txtRate unchanged. For example, CRate "0" with
                            // IM_SRate1 "125.50" sets the rate to 125.50. An empty CRate string
                            // makes double.Parse throw, which ends in the catch below.
                            if (double.Parse(DT1.Rows[0]["CRate"].ToString()) > 0)
                            {
                                txtRate.Text = DT1.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                txtRate.Text = DT1.Rows[0]["IM_SRate1"].ToString();
                            }
                        }
                    }
                    else if (INISalesInvoicelst == "2")
                    {
                        itemrateno = alstcustomerNew.SelId;
                        DT1 = Program.ObjItemDL.ReadItemInvoice_dt(itemrateno, alstItem.SelId);
                        for (int i = 0; i < DT1.Rows.Count; i++)
                        {
                            if (double.Parse(DT1.Rows[0]["CRate"].ToString()) > 0)
                            {
                                txtRate.Text = DT1.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                txtRate.Text = DT1.Rows[0]["IM_SRate1"].ToString();
                            }
                        }
                    }
                    else if (INISalesInvoicelst == "4")
                    {
                        itemrateno = alstAgent.SelId;
                        DT1 = Program.ObjItemDL.ReadItemInvoice_dt(itemrateno, alstItem.SelId);
                        for (int i = 0; i < DT1.Rows.Count; i++)
                        {
                            if (double.Parse(DT1.Rows[0]["CRate"].ToString()) > 0)
                            {
                                txtRate.Text = DT1.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                txtRate.Text = DT1.Rows[0]["IM_SRate1"].ToString();
                            }
                        }
                    }
                    else if (INISalesInvoicelst == "1")
                    {
                        // With value "1" the rate is always the item's IM_SRate1, read with a rate
                        // key of 0.
                        DT1 = Program.ObjItemDL.ReadItemInvoice_dt(itemrateno, alstItem.SelId);
                        for (int i = 0; i < DT1.Rows.Count; i++)
                        {
                            txtRate.Text = DT1.Rows[0]["IM_SRate1"].ToString();
                        }
                    }
                    else
                    {
                        DT1 = Program.ObjItemDL.ReadItemInvoice_dt(itemrateno, alstItem.SelId);

                        for (int i = 0; i < DT1.Rows.Count; i++)
                        {
                            txtRate.Text = DT1.Rows[0]["IM_SRate1"].ToString();
                        }
                    }

                    // HSN id, HSN code and unit come from the first row after the rate is set. If
                    // long.Parse fails on an empty IM_HSNId, the rate stays updated while HSN and
                    // unit keep their old values.
                    for (int i = 0; i < DT1.Rows.Count; i++)
                    {
                        alstHSNCode.SelId = long.Parse(DT1.Rows[0]["IM_HSNId"].ToString());
                        alstHSNCode.SelText = DT1.Rows[0]["HSNCode"].ToString();
                        cmbUnit.Text = DT1.Rows[0]["UnitName"].ToString();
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

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Sets the alstHaste list's position and size relative to the work box, its company
        /// object, its account group (Program.oGlobal.GrpHaste) and its INI section name. It does
        /// not load or select anything itself.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the picker with keyword list 15, placed lower in the work box. A letter key seeds
        /// the search text. The box's text from before the key press is kept so it can be restored
        /// afterwards.
        /// </summary>
        private void txtDesign_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                var txtvalue = txtDesign.Text.ToString();

                frmList frm = new frmList();

                frm.strKeyCode = "Design No";
                frm.intKeyNo = 15;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = Convert.ToString(e.KeyCode);
                }

                List<Keyword> MIL_List = new List<Keyword>();
                MIL_List = Program.ObjKeywordDL.FillList(15);

                List<AmisysItem> items = new List<AmisysItem>();
                for (int i = 0; i < MIL_List.Count; i++)
                {
                    items.Add(new AmisysItem(MIL_List[i].KeyValue__Z_KeyValue, MIL_List[i].GrpNo__Z_GrpNo));
                }

                frm.Myitems = items;



                frm.X_Axis = gbWork.Location.X + 275;
                frm.Y_Axis = gbWork.Location.Y + 505;
                frm.W_Width = 300;
                frm.H_Height = 350;

                if (e.KeyCode == Keys.Return)
                    frm.EnterKeyPressed = true;
                else
                    frm.EnterKeyPressed = false;

                // The chosen text replaces the design box, and TAB is sent before the check below.
                // The check still runs in this handler and restores the earlier value if needed.
                frm.ShowDialog();

                AmisysItem item = frm.SelItem;


                txtDesign.Text = item.Text;
                SendKeys.Send("{TAB}");
                // If the picker returns empty text, the previous design comes back. For example,
                // "D101" stays "D101" when nothing is chosen.
                if (txtDesign.Text.Length == 0)
                {
                    txtDesign.Text = txtvalue.ToString();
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
        /// Takes AM_Prefix from the row behind the selected cmbSales entry and shows it as the
        /// prefix. It then asks the invoice data layer for the next number for that prefix, formats
        /// it as the invoice number through GetInvoiceNumber and copies that into the bale number.
        /// cmbSales must have a selected item backed by a DataRowView, or the cast throws. Errors
        /// here are only shown as a message and are not logged.
        /// </summary>
        public void Get_InvNo()
        {
            try
            {
                DataRowView drv = (DataRowView)cmbSales.SelectedItem;
                DataRow dr = drv.Row;

                string prifix = dr["AM_Prefix"].ToString();
                txtPrefix.Text = prifix;

                txtPrefix.Text = prifix;

                string strprefix = txtPrefix.Text;
                // The number passes through txtInvNo as text and is parsed back with
                // Convert.ToInt32. Non-numeric text, or a value past the int range, throws into
                // the catch below.
                txtInvNo.Text = Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(strprefix));
                Int64 val = Convert.ToInt32(txtInvNo.Text.ToString());
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(val);
                // The bale number starts out equal to the formatted invoice number and can be
                // edited afterwards.
                txtBaleNo.Text = txtInvoiceNo.Text.ToString();
            }
            catch (Exception ec)
            {
                MessageBox.Show(ec.Message);
            }
        }

        /// <summary>
        /// Same picker pattern with keyword list 11, placed near the top right of the work box.
        /// InputText is set only for letter keys, and there is no branch that clears it for other
        /// keys.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                frmList frm = new frmList();
                frm.strKeyCode = "DeliveryAt";
                frm.intKeyNo = 11;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = Convert.ToString(e.KeyCode);
                }

                List<Keyword> MIL_List = new List<Keyword>();
                MIL_List = Program.ObjKeywordDL.FillList(frm.intKeyNo);

                List<AmisysItem> items = new List<AmisysItem>();
                for (int i = 0; i < MIL_List.Count; i++)
                {
                    items.Add(new AmisysItem(MIL_List[i].KeyValue__Z_KeyValue, MIL_List[i].GrpNo__Z_GrpNo));
                }

                frm.Myitems = items;

                frm.X_Axis = gbWork.Location.X + 650;
                frm.Y_Axis = gbWork.Location.Y + 45;
                frm.W_Width = 300;
                frm.H_Height = 350;

                if (e.KeyCode == Keys.Return)
                    frm.EnterKeyPressed = true;
                else
                    frm.EnterKeyPressed = false;
                frm.ShowDialog();
                AmisysItem item = frm.SelItem;
                txtDeliveryAt.Text = item.Text;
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
        /// Allows only the digits 0 to 9 and backspace (character 8). Setting Handled to true
        /// discards every other key, including '.', '-' and space. Text pasted in does not pass
        /// through KeyPress.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same digit-and-backspace filter for the invoice number box. Typing "12a", for example,
        /// leaves "12".
        /// </summary>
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        /// <summary>
        /// The grid reuses its editing controls, so both key filters are detached first and at most
        /// one is attached again. Column 3 gets AllowAll and column 34 gets
        /// CheckKeyDigitForInvoice, and only when the outer test passes. Other columns are left
        /// with no filter from this handler.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell _activeCell = dataGridView1.CurrentCell;
                int rowCount = dataGridView1.Rows.Count;

                int m = _activeCell.ColumnIndex;
                int l = _activeCell.RowIndex;

                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);

                // Because of short-circuiting, the column 10 text is read only when the cell is
                // neither in column 34 nor in the last row. A null value there throws, and the
                // catch below reports it.
                if (m == 34 || l == rowCount - 1 || dataGridView1[10, l].Value.ToString() != "I")
                {
                    if (m == 3)
                    {
                        // Handlers are added each time an editor is shown; grid editors are
                        // reused, so earlier handlers are removed above before adding.
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.AllowAll);

                    }
                    else if (m == 34)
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
        /// The commission box uses the form's shared KeyPressValidation routine, passed by ref. The
        /// metres, GST percentage and discount amount boxes use the same routine.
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
        /// Stores the agent id globally; alstItem_SelIndexChanged uses this agent as the rate key
        /// when ItemRateType is "4". For a positive id the agent's account row is read. AD_Comm
        /// replaces the commission text only when it is non-empty, so a blank commission keeps what
        /// was typed. The first row is read without checking the row count, so an empty result ends
        /// in the catch.
        /// </summary>
        private void alstAgent_SelIndexChanged()
        {
            try
            {
                Program.oGlobal.SelectedAgentId = alstAgent.SelId;

                long itemId = alstAgent.SelId;

                if (itemId > 0)
                {
                    DataTable dtb = new DataTable();
                    Program.ObjAccountDL.ReadAccountNew_DataTable(itemId, ref dtb);


                    if (dtb.Rows[0]["AD_Comm"] != null && dtb.Rows[0]["AD_Comm"].ToString() != "")
                    {
                        txtAgentComPer.Text = dtb.Rows[0]["AD_Comm"].ToString();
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
        /// Every change of the main date overwrites the challan, LR and order dates. Set the main
        /// date first and then adjust those dates, or the adjustments are lost.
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

        private void txtMtrs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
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
        /// Clears the four globally published selections so later forms do not inherit them.
        /// Program.frmZGInvoiceNew is replaced with a new instance so the next opening does not
        /// reuse the closed form.
        /// </summary>
        private void frmGInvoiceLumpNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZGInvoiceNew = new frmGInvoiceLumpNew();
        }

        /// <summary>
        /// Same picker pattern with keyword list 101. It is placed at the same spot as the
        /// transport picker, using txtTransport's position. Its choice overwrites whatever
        /// transport copying or the alstHaste account put in the Delivery By box.
        /// </summary>
        private void txtDeliveryBy_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                frmList frm = new frmList();

                frm.strKeyCode = "DeliveryBy";
                frm.Text = "DeliveryBy";
                frm.intKeyNo = 101;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = Convert.ToString(e.KeyCode);
                }

                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    frm.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    frm.InputText = "";
                }

                List<Keyword> MIL_List = new List<Keyword>();
                MIL_List = Program.ObjKeywordDL.FillList(frm.intKeyNo);

                List<AmisysItem> items = new List<AmisysItem>();
                for (int i = 0; i < MIL_List.Count; i++)
                {
                    items.Add(new AmisysItem(MIL_List[i].KeyValue__Z_KeyValue, MIL_List[i].GrpNo__Z_GrpNo));
                }

                frm.Myitems = items;

                frm.X_Axis = gbWork.Location.X + 115;
                frm.Y_Axis = txtTransport.Location.Y - 5;
                frm.W_Width = 320;
                frm.H_Height = 350;

                if (e.KeyCode == Keys.Return)
                    frm.EnterKeyPressed = true;
                else
                    frm.EnterKeyPressed = false;

                frm.ShowDialog();
                AmisysItem item = frm.SelItem;
                txtDeliveryBy.Text = item.Text;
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
        /// For a positive account id, reads the chosen alstHaste account and puts its AD_Transport
        /// into Delivery By. This happens only when at least one row comes back.
        /// </summary>
        private void alstHaste_SelIndexChanged()
        {

            try
            {
                string accnt = alstHaste.SelText;

                long itemId = alstHaste.SelId;

                if (itemId > 0)
                {
                    DataTable dtb = new DataTable();
                    Program.ObjAccountDL.ReadAccountNew_DataTable(alstHaste.SelId, ref dtb);

                    if (dtb.Rows.Count > 0)
                    {
                        txtDeliveryBy.Text = dtb.Rows[0]["AD_Transport"].ToString();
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
        /// Each transport change overwrites Delivery By. A value typed there, or filled from the
        /// alstHaste account, is replaced if the transport is edited later.
        /// </summary>
        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            txtDeliveryBy.Text = txtTransport.Text.ToString();
        }

        private void alstItem_Leave(object sender, EventArgs e)
        {
            // The company INI key ItemLeave (default "T") controls focus. "T" jumps to the pieces
            // box on leaving the item list, and any other value leaves the normal tab order.
            string INISalesInvoicelst = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemLeave", "T");

            if (INISalesInvoicelst == "T")
            {
                txtPcs.Focus();
            }



        }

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

        /// <summary>
        /// The discount box accepts a plain number, a number with '%', or one with '=' (see
        /// GST_Fuction). The first branch that matches decides the filter. Once '.' is present,
        /// another '.' is refused while digits, '=' and '%' are allowed. Once '=' or '%' is present
        /// without a '.', only digits, '.' and backspace pass. For example, "12" accepts '.', and
        /// "12.5" then accepts '%' but not another '.'.
        /// </summary>
        private void txtDiscper_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (txtDiscper.Text.Contains('.'))
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '=' && e.KeyChar != '%')
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else if (txtDiscper.Text.Contains('='))
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else if (txtDiscper.Text.Contains('%'))
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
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
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.' && e.KeyChar != '=' && e.KeyChar != '%')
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
        /// Any change to the pieces text recomputes every amount through GST_Fuction.
        /// </summary>
        private void txtPcs_TextChanged(object sender, EventArgs e)
        {
            GST_Fuction();
        }

        /// <summary>
        /// Switching between pieces and metres changes the quantity the total is based on, so all
        /// amounts are recomputed.
        /// </summary>
        private void cmbPCSMtrs_SelectedIndexChanged(object sender, EventArgs e)
        {
            GST_Fuction();
        }

        /// <summary>
        /// Reads pieces, metres and rate, with empty boxes counting as 0. It computes the total,
        /// discount and taxable value, then each GST part on the taxable value, and writes every
        /// result back to its read-only box. Non-numeric text makes double.Parse throw. Boxes
        /// written before the failure keep their new values, and later ones keep their old values.
        /// </summary>
        public void GST_Fuction()
        {


            try
            {

                double Pcs = 0;
                double Mtrs = 0;
                double Rate = 0;
                double Total = 0;
                double DDisPer = 0;
                double DDisAmt = 0;
                double TotalAmt = 0;
                double Tcgstpr = 0;
                double Tsgstpr = 0;
                double IGSTPer = 0;
                double CGSTRate = 0, SGSTRate = 0, IGSTRate = 0;
                double Netamt = 0;
                if (txtPcs.Text.ToString().Trim() != "") { Pcs = double.Parse(txtPcs.Text.ToString()); }
                if (txtMtrs.Text.ToString().Trim() != "") { Mtrs = double.Parse(txtMtrs.Text.ToString()); }
                if (txtRate.Text.ToString().Trim() != "") { Rate = double.Parse(txtRate.Text.ToString()); }

                // The comparison is exact, so any text other than "PCS", including an empty
                // selection, prices by metres.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    Total = Rate * Pcs;
                }
                else
                {
                    Total = Rate * Mtrs;
                }
                // Rounding to 2 places with midpoints going away from zero. For example, rate 12.5
                // times 3 pieces gives 37.5.
                Total = Math.Round(Total, 2, MidpointRounding.AwayFromZero);
                txtTotal1.Text = Total.ToString();


                // "10%" takes 10 percent of the total and "=50" takes a fixed 50. A plain "10" is
                // also read as a percentage, and only that plain branch rounds the discount to 2
                // places. A text holding only a marker, such as "%", gives no discount.
                if (txtDiscper.Text.ToString().Trim() != "")
                {

                    if (txtDiscper.Text.Contains("%"))
                    {
                        string PlusM = txtDiscper.Text.ToString();
                        PlusM = PlusM.Replace("%", string.Empty);

                        if (PlusM.Trim().Length > 0)
                        {
                            DDisPer = double.Parse(PlusM.ToString());
                            DDisAmt = Total * DDisPer / 100;
                        }
                    }
                    else if (txtDiscper.Text.Contains("="))
                    {
                        string PlusM = txtDiscper.Text.ToString();
                        PlusM = PlusM.Replace("=", string.Empty);

                        if (PlusM.Trim().Length > 0)
                        {
                            DDisAmt = double.Parse(PlusM.ToString());
                        }
                    }
                    else
                    {
                        DDisPer = double.Parse(txtDiscper.Text.ToString());
                        DDisAmt = Total * DDisPer / 100;
                        DDisAmt = Math.Round(DDisAmt, 2, MidpointRounding.AwayFromZero);
                    }

                }
                // The discount amount box is rewritten on every recompute, so a value typed into
                // it is replaced by the computed one.
                txtDiscAmt.Text = DDisAmt.ToString();

                // For example, a total of 37.5 with discount "10" gives a discount of 3.75 and a
                // taxable value of 33.75.
                TotalAmt = Total - DDisAmt;
                txtTaxableAmt.Text = TotalAmt.ToString();



                // Each GST part is its percentage of the taxable value, rounded to 2 places. For
                // example, 33.75 at 2.5 percent is 0.84375, which becomes 0.84. An empty
                // percentage counts as 0.
                if (txtcgstper.Text.ToString().Trim() != "") { Tcgstpr = double.Parse(txtcgstper.Text.ToString()); }
                CGSTRate = TotalAmt * Tcgstpr / 100;
                CGSTRate = Math.Round(CGSTRate, 2, MidpointRounding.AwayFromZero);
                txtcgstAmt.Text = CGSTRate.ToString();

                if (txtsgstper.Text.ToString().Trim() != "") { Tsgstpr = double.Parse(txtsgstper.Text.ToString()); }
                SGSTRate = TotalAmt * Tsgstpr / 100;
                SGSTRate = Math.Round(SGSTRate, 2, MidpointRounding.AwayFromZero);
                txtsgstAmt.Text = SGSTRate.ToString();

                if (txtIgstPer.Text.ToString().Trim() != "") { IGSTPer = double.Parse(txtIgstPer.Text.ToString()); }
                IGSTRate = TotalAmt * IGSTPer / 100;
                IGSTRate = Math.Round(IGSTRate, 2, MidpointRounding.AwayFromZero);
                txtigstAmt.Text = IGSTRate.ToString();
                // The total GST and the net amount are plain sums and are not rounded again. With
                // CGST and SGST of 0.84 each and no IGST, the total GST is 1.68 and the net is
                // 33.75 plus 1.68.
                double isamt = CGSTRate + SGSTRate + IGSTRate;
                txtTotalGST.Text = isamt.ToString();
                isamt = TotalAmt + isamt;
                txtNetAmt.Text = isamt.ToString();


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
