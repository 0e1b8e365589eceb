/*
 * Event handlers for an invoice-entry form. Several text boxes open a modal frmList picker filled
 * from a keyword group and copy the chosen item's text back. Other handlers move focus on Enter,
 * filter keystrokes, and decide which grid cells may be edited. Picking an item, agent or quality
 * fills the rate, HSN code, commission or sales account, and a sales-account change in "New" mode
 * refreshes the invoice number. Most handlers catch exceptions into the shared LogMessage field,
 * then show and log it; closing the form clears the global selections and replaces
 * Program.frmZGInvoiceNew with a fresh instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Weldano;
using ABM6_Item;
using ABM_6.MDI;
using ABM6_Account;
using ClassLibrary1;

namespace ABM_6.Forms.GInvoice
{    
    public partial class frmGInvoiceRSHNew : Form
    {
        /// <summary>
        /// Fills a frmList from keyword group 11 and shows it modally beside txtDeliveryAt, then
        /// copies the chosen item's text into the box. Unlike txtDeliveryAt_KeyDown, it sets no
        /// InputText or EnterKeyPressed and does not move focus afterwards. If SelItem comes back
        /// null, reading its Text throws and the catch block reports it.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                Weldano.AmisysItem oWeldano;

                frmList objlist = new frmList();
                objlist.strKeyCode = "DeliveryAt";
                objlist.intKeyNo = 11;

                List<Keyword> oKey = new List<Keyword>();
                oKey = Program.ObjKeywordDL.FillList(11);
                List<Weldano.AmisysItem> NList = new List<Weldano.AmisysItem>();
                for (int i = 0; i < oKey.Count; i++)
                {
                    // Each Keyword becomes an AmisysItem carrying its KeyValue as text and its
                    // GrpNo, cast to long, as value, so the list shows the same entries in the
                    // same order.
                    NList.Add(new Weldano.AmisysItem(oKey[i].KeyValue__Z_KeyValue, (long)oKey[i].GrpNo__Z_GrpNo));
                }
                objlist.Myitems = NList;
                // The popup is placed 20 pixels right of the text box's own location, so moving
                // the box moves the list with it.
                objlist.X_Axis = txtDeliveryAt.Location.X + 20;
                objlist.Y_Axis = txtDeliveryAt.Location.Y;
                objlist.W_Width = 320;
                objlist.H_Height = 350;
                objlist.ShowDialog();

                oWeldano = objlist.SelItem;
                txtDeliveryAt.Text = oWeldano.Text;
            }
            catch (Exception ex)
            {
                // Error pattern shared by the handlers: form name, current method name (via
                // reflection), message and source are joined into LogMessage, shown in a message
                // box and written to the exception log. LogMessage is a form-level field, so each
                // failure overwrites the previous text.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }       

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Selecting the whole text on focus lets the first keystroke replace the old value instead
        /// of appending to it.
        /// </summary>
        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                txtPcs.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Turns an Enter keystroke (character 13) that reaches the form into a TAB, so Enter moves
        /// focus to the next control in tab order.
        /// </summary>
        private void frmGInvoiceRSHNew_KeyPress(object sender, KeyPressEventArgs e)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }

        }

        /// <summary>
        /// Same Enter-to-TAB behaviour, for keystrokes raised by the customer list control.
        /// </summary>
        private void alstcustomerNew_KeyPress(Object sender, KeyPressEventArgs e)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Prepares alstItem before it shows: position, company object, group filter and search
        /// flag. The group comes from the value of the AmisysItem selected in cmbGroup; if nothing
        /// is selected or the item is of another type, the cast or the Value access throws and the
        /// catch reports it.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = gbWork.Location.X + 125;
                alstItem.Y_Axis = gbWork.Location.Y + 630;
                alstItem.GrpNo = ((Weldano.AmisysItem)(this.cmbGroup.SelectedItem)).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                // SearchFlag receives the raw string read from the company INI, section Common,
                // key ItemFilter, with "false" when the key is absent.
                alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }


        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Controls grid editing cell by cell. The whole grid is made read-only first and unlocked
        /// in only two cases: column 0 of the second-to-last row, and the group of columns 28, 29,
        /// 34, 40, 46, 48 and 50 on rows whose column 10 holds "I". The last row never becomes
        /// editable here.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {

            try
            {
                // Resetting on every cell entry keeps the grid locked after leaving a cell that
                // was unlocked; without it one unlocked cell would leave every later cell
                // editable.
                dataGridView1.ReadOnly = true;
                // Example with 5 rows: row 4 (Count - 1) skips both checks and stays read-only;
                // row 3 column 0 is unlocked by the next test; rows 0 to 3 go on to the column 10
                // test.
                if (e.RowIndex != dataGridView1.Rows.Count - 1)
                {
                    if (e.RowIndex == dataGridView1.Rows.Count - 2 && e.ColumnIndex == 0)
                    {
                        dataGridView1.ReadOnly = false;
                        return;
                    }
                    // The null test comes first so ToString is never called on an empty cell. A
                    // row marked "I" with the current cell in the listed columns is unlocked; any
                    // other column on that row stays read-only.
                    if (dataGridView1[10, e.RowIndex].Value != null && dataGridView1[10, e.RowIndex].Value.ToString() != "" && dataGridView1[10, e.RowIndex].Value.ToString() == "I" && (e.ColumnIndex == 34 || e.ColumnIndex == 28 || e.ColumnIndex == 29 || e.ColumnIndex == 40 || e.ColumnIndex == 48 || e.ColumnIndex == 46 || e.ColumnIndex == 50))
                    {
                        // The seven editable columns on this row get a pink selection colour,
                        // marking the group the user may change.
                        dataGridView1[28, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                        dataGridView1[34, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                        dataGridView1[29, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                        dataGridView1[40, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                        dataGridView1[46, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                        dataGridView1[48, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                        dataGridView1[50, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                        // Runs after the pink lines so the current cell ends up sea green;
                        // reversing the order would leave the current cell pink like the rest.
                        dataGridView1[e.ColumnIndex, e.RowIndex].Style.SelectionBackColor = Color.LightSeaGreen;
                        dataGridView1.ReadOnly = false;
                        return;
                    }

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        private void cmbGroup_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Any key pressed in txtTransport opens the picker for keyword group 12. The current text
        /// is saved first so it can be put back if the picker returns an empty selection.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string OldVal = txtTransport.Text.ToString();
                Weldano.AmisysItem oWeldano;
                frmList objlist = new frmList();
                objlist.strKeyCode = "Transport";
                objlist.Text = "Transport";
                objlist.intKeyNo = 12;
                // KeyValue 65 to 90 are the Keys values A to Z, so a letter key passes its name,
                // such as "A", to the picker as starting text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    objlist.InputText = e.KeyCode.ToString();
                }
                // This test sets InputText last and so decides its final value: letter key A (65)
                // gives "A", while Return or any other non-letter key gives an empty string.
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    objlist.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    objlist.InputText = "";
                }
                List<Keyword> oKey = new List<Keyword>();
                oKey = Program.ObjKeywordDL.FillList(12);
                List<Weldano.AmisysItem> NList = new List<Weldano.AmisysItem>();
                for (int i = 0; i < oKey.Count; i++)
                {
                    NList.Add(new Weldano.AmisysItem(oKey[i].KeyValue__Z_KeyValue, (long)oKey[i].GrpNo__Z_GrpNo));
                }
                objlist.Myitems = NList;
                objlist.X_Axis = gbWork.Location.X + 115;
                objlist.Y_Axis = txtTransport.Location.Y - 5;
                objlist.W_Width = 320;
                objlist.H_Height = 350;
                // Tells the picker whether Return opened it, so it can treat that case differently
                // from a typed letter.
                if (e.KeyCode == Keys.Return)
                    objlist.EnterKeyPressed = true;
                else
                    objlist.EnterKeyPressed = false;
                objlist.ShowDialog();

                oWeldano = objlist.SelItem;
                txtTransport.Text = oWeldano.Text;
                // After a choice, focus moves on with a TAB so the user keeps moving through the
                // form.
                SendKeys.Send("{TAB}");

                // An empty selection restores the saved text, e.g. old value "ROAD" and nothing
                // chosen leaves "ROAD" in the box.
                if (txtTransport.Text.Length == 0)
                {

                    txtTransport.Text = OldVal.ToString();
                }


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }

        }

        /// <summary>
        /// Stores the picked item id globally and, for a positive id, fills txtRate and the HSN
        /// list from ReadItemInvoice_dt. The INI key SalesInvoiceNew/ItemRateType (default "1")
        /// picks the account whose rate is read. "5" uses account 0, "2" the customer, "4" the
        /// agent: each takes CRate when it is above zero, else IM_SRate1. "1" and any other value
        /// use account 0 and IM_SRate1 only.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                Program.oGlobal.SelectedItemId = alstItem.SelId;
                if (alstItem.SelId > 0)
                {
                    DataTable MyTable = new DataTable();
                    string RateType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemRateType", "1");
                    // AccId stays 0 for the "5", "1" and fallback branches, so their lookup is not
                    // tied to any account.
                    long AccId = 0;
                    if (RateType == "5")
                    {
                        AccId = 0;
                        MyTable = Program.ObjItemDL.ReadItemInvoice_dt(AccId, (long)alstItem.SelId);
                        // Every read uses row 0, so the rate comes from the first returned row;
                        // with no rows the loop does not run and txtRate keeps its old value.
                        for (int i = 0; i < MyTable.Rows.Count; i++)
                        {
                            // Example: CRate "12.5" puts 12.5 in txtRate, while CRate "0" falls
                            // back to IM_SRate1. A CRate that double.Parse cannot read, such as an
                            // empty string, throws and the catch reports it.
                            if (double.Parse(MyTable.Rows[0]["CRate"].ToString()) > 0)
                            {
                                txtRate.Text = MyTable.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                txtRate.Text = MyTable.Rows[0]["IM_SRate1"].ToString();
                            }
                        }
                    }
                    else if (RateType == "2")
                    {
                        // Rate type "2" reads rates for the account selected in alstcustomerNew.
                        AccId = alstcustomerNew.SelId;
                        MyTable = Program.ObjItemDL.ReadItemInvoice_dt(AccId, (long)alstItem.SelId);
                        for (int i = 0; i < MyTable.Rows.Count; i++)
                        {
                            if (double.Parse(MyTable.Rows[0]["CRate"].ToString()) > 0)
                            {
                                txtRate.Text = MyTable.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                txtRate.Text = MyTable.Rows[0]["IM_SRate1"].ToString();
                            }
                        }

                    }
                    else if (RateType == "4")
                    {
                        // Rate type "4" reads rates for the account selected in alstAgent.
                        AccId = alstAgent.SelId;
                        MyTable = Program.ObjItemDL.ReadItemInvoice_dt(AccId, (long)alstItem.SelId);
                        for (int i = 0; i < MyTable.Rows.Count; i++)
                        {
                            if (double.Parse(MyTable.Rows[0]["CRate"].ToString()) > 0)
                            {
                                txtRate.Text = MyTable.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                txtRate.Text = MyTable.Rows[0]["IM_SRate1"].ToString();
                            }
                        }
                    }
                    else if (RateType == "1")
                    {
                        MyTable = Program.ObjItemDL.ReadItemInvoice_dt(AccId, (long)alstItem.SelId);
                        for (int i = 0; i < MyTable.Rows.Count; i++)
                        {
                            txtRate.Text = MyTable.Rows[0]["IM_SRate1"].ToString();
                        }
                    }
                    else
                    {
                        MyTable = Program.ObjItemDL.ReadItemInvoice_dt(AccId, (long)alstItem.SelId);
                        for (int i = 0; i < MyTable.Rows.Count; i++)
                        {
                            txtRate.Text = MyTable.Rows[0]["IM_SRate1"].ToString();
                        }

                    }
                    // The HSN id and code also come from the first row. They are set after the
                    // rate, so if long.Parse fails on IM_HSNId the rate is already filled when the
                    // catch runs.
                    for (int i = 0; i < MyTable.Rows.Count; i++)
                    {
                        alstHSNCode.SelId = long.Parse(MyTable.Rows[0]["IM_HSNId"].ToString());
                        alstHSNCode.SelText = MyTable.Rows[0]["HSNCode"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Despite its name, this handler fills txtColor from keyword group 4 ("Colors"). A letter
        /// key seeds the picker with its name; for other keys InputText is left at whatever frmList
        /// holds by default. The chosen text replaces txtColor and focus moves on with a TAB.
        /// </summary>
        private void txtDesign_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string OldVal = txtColor.Text.ToString();
                Weldano.AmisysItem oWeldano;
                frmList objlist = new frmList();
                objlist.strKeyCode = "Colors";
                objlist.intKeyNo = 4;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    objlist.InputText = e.KeyCode.ToString();
                }

                List<Keyword> oKey = new List<Keyword>();
                oKey = Program.ObjKeywordDL.FillList(4);
                List<Weldano.AmisysItem> NList = new List<Weldano.AmisysItem>();
                for (int i = 0; i < oKey.Count; i++)
                {
                    NList.Add(new Weldano.AmisysItem(oKey[i].KeyValue__Z_KeyValue, (long)oKey[i].GrpNo__Z_GrpNo));
                }
                objlist.Myitems = NList;
                // Positioned from the gbWork group box, 405 to the right and 115 down, with a
                // smaller 250 x 300 list than the other pickers.
                objlist.X_Axis = gbWork.Location.X + 405;
                objlist.Y_Axis = gbWork.Location.Y + 115;
                objlist.W_Width = 250;
                objlist.H_Height = 300;
                if (e.KeyCode == Keys.Return)
                    objlist.EnterKeyPressed = true;
                else
                    objlist.EnterKeyPressed = false;
                objlist.ShowDialog();
                oWeldano = objlist.SelItem;
                txtColor.Text = oWeldano.Text;
                SendKeys.Send("{TAB}");


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Rebuilds the prefix and invoice number only when SaveFlag is "New"; in any other mode
        /// the numbers already shown are left as they are.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (SaveFlag == "New")
                {
                    Get_InvNo();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Reads AM_Prefix from the DataRowView selected in cmbSales into txtPrefix. It then asks
        /// GetInvNoTypeWise for the next number for that prefix and the cmbtaxtype value, and shows
        /// GetInvoiceNumber's text for that number in txtInvoiceNo. It has no catch of its own, so
        /// a missing selection or a number that does not fit an int throws to the caller.
        /// </summary>
        public void Get_InvNo()
        {
            DataRowView oDrv = (DataRowView)cmbSales.SelectedItem;
            DataRow oRow = oDrv.Row;
            string strAccName = oRow["AM_Prefix"].ToString();
            txtPrefix.Text = strAccName;
            long IncmpId = long.Parse(cmbtaxtype.SelectedValue.ToString());
            string Prex = txtPrefix.Text;
            txtInvNo.Text = Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(Prex, "", IncmpId));
            // The number is read back from txtInvNo, so txtInvoiceNo is always built from the
            // value just displayed there.
            int InNo = Convert.ToInt32(txtInvNo.Text.ToString());
            txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber((long)InNo);
        }

        /// <summary>
        /// Key-driven version of the DeliveryAt picker (keyword group 11): a letter key seeds the
        /// search text, Return sets EnterKeyPressed, and focus moves on after a choice. It keeps no
        /// old value, so an empty choice leaves the box empty.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem oWeldano;
                frmList objlist = new frmList();
                objlist.strKeyCode = "DeliveryAt";
                objlist.intKeyNo = 11;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    objlist.InputText = e.KeyCode.ToString();
                }

                List<Keyword> oKey = new List<Keyword>();
                oKey = Program.ObjKeywordDL.FillList(11);
                List<Weldano.AmisysItem> NList = new List<Weldano.AmisysItem>();
                for (int i = 0; i < oKey.Count; i++)
                {
                    NList.Add(new Weldano.AmisysItem(oKey[i].KeyValue__Z_KeyValue, (long)oKey[i].GrpNo__Z_GrpNo));
                }
                objlist.Myitems = NList;
                objlist.X_Axis = gbWork.Location.X + 650;
                objlist.Y_Axis = gbWork.Location.Y + 45;
                objlist.W_Width = 300;
                objlist.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    objlist.EnterKeyPressed = true;
                else
                    objlist.EnterKeyPressed = false;
                objlist.ShowDialog();

                oWeldano = objlist.SelItem;
                txtDeliveryAt.Text = oWeldano.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// The remarks picker (keyword group 16) opens only when the INI key
        /// SalesGInvoiceNew/Remarks2 is "T"; with the default "F" the key is left to the text box
        /// as usual.
        /// </summary>
        private void txtRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string RemarksType2 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "Remarks2", "F");
                if (RemarksType2 == "T")
                {
                    Weldano.AmisysItem oWeldano;
                    frmList objlist = new frmList();
                    objlist.strKeyCode = "Remarks";
                    objlist.intKeyNo = 16;
                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                        objlist.InputText = e.KeyCode.ToString();
                    }

                    List<Keyword> oKey = new List<Keyword>();
                    oKey = Program.ObjKeywordDL.FillList(16);
                    List<Weldano.AmisysItem> NList = new List<Weldano.AmisysItem>();
                    for (int i = 0; i < oKey.Count; i++)
                    {
                        NList.Add(new Weldano.AmisysItem(oKey[i].KeyValue__Z_KeyValue, (long)oKey[i].GrpNo__Z_GrpNo));
                    }
                    objlist.Myitems = NList;
                    // Unlike the other pickers, this one uses a fixed screen position rather than
                    // one worked out from a control's location.
                    objlist.X_Axis = 195;
                    objlist.Y_Axis = 0;
                    objlist.W_Width = 300;
                    objlist.H_Height = 350;
                    objlist.ShowDialog();

                    oWeldano = objlist.SelItem;
                    txtRemarks.Text = oWeldano.Text;
                    SendKeys.Send("{TAB}");
                }
                else
                {
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Allows only the characters 0 to 9 and backspace (character 8); setting Handled to true
        /// drops any other character before it reaches the box.
        /// </summary>
        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                //In order to allow digit and back space you need following code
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Records the last character typed in txtTransport in the form-level stringKeyValue field.
        /// </summary>
        private void txtTransport_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                stringKeyValue = e.KeyChar.ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Same digit-and-backspace filter for txtInvNo, whose text Get_InvNo also converts with
        /// Convert.ToInt32.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                //In order to allow digit and back space you need following code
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell oCell = dataGridView1.CurrentCell;
                // Rows.Count includes every grid row, so iRows - 1 is the last row index, the same
                // row CellEnter keeps read-only.
                int iRows = dataGridView1.Rows.Count;
                int columIndex = oCell.ColumnIndex;
                int rowIndex = oCell.RowIndex;
                // Key filters are attached only when the column is 34, the row is the last one, or
                // column 10 is not "I". Column 3 accepts any key, and column 34 accepts digits
                // through CheckKeyDigitForInvoice. Handlers added to the reused editing control
                // are removed first each time the editor is shown. Column 10 must not be null on other
                // rows, or ToString throws.
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                if ((columIndex == 34 || rowIndex == iRows - 1 || dataGridView1[10, rowIndex].Value.ToString() != "I"))
                {
                    if (columIndex == 3)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.AllowAll);
                    }
                    else if (columIndex == 34)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        /// <summary>
        /// Prepares the customer list before it shows: placed from the gbWork location, given the
        /// company object, and limited to the global customer group number.
        /// </summary>
        private void obbeNixGrid1_ShowList()
        {
            try
            {
                alstcustomerNew.X_Axis = gbWork.Location.X + 125;
                alstcustomerNew.Y_Axis = gbWork.Location.Y + 90;
                alstcustomerNew.objCmp = Program.MyCmp2;
                alstcustomerNew.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Passes txtAgentComPer by reference, with this key event, to KeyPressValidation, which
        /// decides whether the key is accepted.
        /// </summary>
        private void txtAgentComPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                this.KeyPressValidation(ref txtAgentComPer, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Stores the picked agent id globally and, for a positive id, reads the account and copies
        /// its commission into txtAgentComPer. A null commission, or an id of 0 or less, leaves the
        /// box unchanged.
        /// </summary>
        private void alstAgent_SelIndexChanged()
        {
            try
            {
                Program.oGlobal.SelectedAgentId = alstAgent.SelId;
                long AccId = alstAgent.SelId;
                if (AccId > 0)
                {
                    ABM6_Account.Account objAcc = new ABM6_Account.Account();
                    objAcc = Program.ObjAccountDL.ReadAccountNew(AccId);
                    if (objAcc.AccDetails.Comm__AD_Comm != null)
                        txtAgentComPer.Text = objAcc.AccDetails.Comm__AD_Comm.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        private void txtCut_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Passes txtMtrs by reference, with this key event, to KeyPressValidation.
                this.KeyPressValidation(ref txtMtrs, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Clears the four global selection ids and puts a new, unshown instance in
        /// Program.frmZGInvoiceNew, so the next open starts from a fresh form. There is no catch
        /// here, so an exception from the new form's constructor goes to whatever raised
        /// FormClosed.
        /// </summary>
        private void frmGInvoiceRSHNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZGInvoiceNew = new frmGInvoiceRSHNew();
        }

        /// <summary>
        /// Same position and search flag as alstItem. The group filter is a comma-joined pair of
        /// the bag group and the product group, e.g. bag group 7 and product group 9 give "7,9".
        /// </summary>
        private void alstQuality_ShowList()
        {
            alstQuality.X_Axis = gbWork.Location.X + 125;
            alstQuality.Y_Axis = gbWork.Location.Y + 630;
            alstQuality.GrpNo = Program.oGlobal.BagGroup + "," + Program.oGlobal.ProductGroup;
            alstQuality.objCmp = Program.MyCmp2;
            alstQuality.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
        }

        /// <summary>
        /// Reads the picked quality's item and moves cmbSales to a sales account chosen by its
        /// group and DirectFlag. With DirectFlag "T", product items choose SalesCompany4 and bag
        /// items SalesCompany3; otherwise they choose SalesCompany2 and SalesCompany1. If no
        /// cmbSales row has the wanted AM_AccId, or the group is neither, the selection is
        /// unchanged. There is no catch, so a ReadItem or parse failure goes to the caller.
        /// </summary>
        private void alstQuality_SelIndexChanged()
        {
            ABM6_Item.Item IM = new ABM6_Item.Item();
            IM = Program.ObjItemDL.ReadItem(long.Parse(alstQuality.SelId.ToString()));
            if (DirectFlag == "T")
            {
                if (IM.GroupNo__IM_GrpNo == Program.oGlobal.ProductGroup)
                {
                    for (int i = 0; i < cmbSales.Items.Count; i++)
                    {
                        DataRowView oDrv = (DataRowView)cmbSales.Items[i];
                        DataRow oRow = oDrv.Row;
                        // Each cmbSales entry is a DataRowView; its AM_AccId is parsed and
                        // compared with the configured sales-company id.
                        long Accid = long.Parse(oRow["AM_AccId"].ToString());
                        if (Accid == Program.oGlobal.SalesCompany4)
                        {
                            // Setting SelectedValue raises cmbSales_SelectedIndexChanged when the
                            // selection actually changes, so in "New" mode the prefix and invoice
                            // number are rebuilt for the new account.
                            cmbSales.SelectedValue = Accid;
                        }
                    }
                }
                if (IM.GroupNo__IM_GrpNo == Program.oGlobal.BagGroup)
                {
                    for (int i = 0; i < cmbSales.Items.Count; i++)
                    {
                        DataRowView oDrv = (DataRowView)cmbSales.Items[i];
                        DataRow oRow = oDrv.Row;
                        long Accid = long.Parse(oRow["AM_AccId"].ToString());
                        if (Accid == Program.oGlobal.SalesCompany3)
                        {
                            cmbSales.SelectedValue = Accid;
                        }
                    }
                }
            }
            else
            {
                if (IM.GroupNo__IM_GrpNo == Program.oGlobal.ProductGroup)
                {
                    for (int i = 0; i < cmbSales.Items.Count; i++)
                    {
                        DataRowView oDrv = (DataRowView)cmbSales.Items[i];
                        DataRow oRow = oDrv.Row;
                        long Accid = long.Parse(oRow["AM_AccId"].ToString());
                        if (Accid == Program.oGlobal.SalesCompany2)
                        {
                            cmbSales.SelectedValue = Accid;
                        }
                    }
                }
                if (IM.GroupNo__IM_GrpNo == Program.oGlobal.BagGroup)
                {
                    for (int i = 0; i < cmbSales.Items.Count; i++)
                    {
                        DataRowView oDrv = (DataRowView)cmbSales.Items[i];
                        DataRow oRow = oDrv.Row;
                        long Accid = long.Parse(oRow["AM_AccId"].ToString());
                        if (Accid == Program.oGlobal.SalesCompany1)
                        {
                            cmbSales.SelectedValue = Accid;
                        }
                    }
                }
            }
        }

    }
}
