/*
 * Handles the input events of an invoice entry form: key filters on text boxes and grid cells,
 * lookup popups that fill text boxes, and the recalculation of charge and tax totals. Each lookup
 * handler builds a list form, loads keyword entries from Program.ObjKeywordDL.FillList for its key
 * number, wraps them as Weldano.AmisysItem objects, positions and shows the form modally, copies
 * the chosen item back and sends Tab to move focus on. Calcutaion_Total runs again on pieces,
 * metres and unit-combo changes and writes each step of the sum to its own text box. Most handlers
 * format errors into the shared LogMessage field, show them and write them to the exception log.
 * Selection ids are shared through Program.oGlobal, and FormClosed sets them back to zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Windows.Forms.DataVisualization.Charting;
using ABM_6;
using ClassLibrary1;
using Microsoft.Win32;


namespace ABM_6.Forms.Transaction
{
    public partial class frmInvoiceEntryNew : Form
    {
        /// <summary>
        /// Sets up the item list control before it is shown: it is placed relative to gbWork,
        /// filtered by the group chosen in cmbGroup, and given the company object and the
        /// item-filter flag.
        /// </summary>
        void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = this.gbWork.Location.X + 125;
                alstItem.Y_Axis = this.gbWork.Location.Y + 630;
                // cmbGroup.SelectedItem must be a Weldano.AmisysItem; with nothing selected the
                // cast or the Value call throws, and the catch reports the error.
                alstItem.GrpNo = ((Weldano.AmisysItem)this.cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                // The flag is kept as a string read from the Common section, ItemFilter key, of
                // the company INI file, with "false" passed as the fallback argument.
                alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception ex)
            {
                // The message has the form "Err ~ formName ~  methodName()  :   message Source :
                // source", so one log line names both the form and the handler.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtToStation_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Makes the grid read-only whenever a cell is entered, then makes it editable again only
        /// in two cases: column 0 of the second-to-last row, and column 34 of a row eight rows from
        /// the end whose column 10 is set and is not "I".
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Read-only is set first, so any cell that matches no later branch stays
                // non-editable.
                dataGridView1.ReadOnly = true;
                // Entering the last row leaves the grid read-only.
                if (e.RowIndex != dataGridView1.Rows.Count - 1)
                {
                    // Example: with 5 rows, only column 0 of row index 3 becomes editable through
                    // this branch.
                    if (e.RowIndex == dataGridView1.Rows.Count - 2 && e.ColumnIndex == 0)
                    {
                        dataGridView1.ReadOnly = false;
                    }
                    else if (dataGridView1[10, e.RowIndex].Value != null && dataGridView1[10, e.RowIndex].Value.ToString() != "")
                    {
                        // For rows marked "I" no branch changes ReadOnly, so every column of such
                        // a row stays read-only.
                        if (dataGridView1[10, e.RowIndex].Value.ToString() == "I")
                        {
                            if (e.ColumnIndex == 28 || e.ColumnIndex == 29 || e.ColumnIndex == 34) { }
                            else if (e.ColumnIndex >= 37 && e.ColumnIndex <= 44) { }
                        }
                        else
                        {
                            // Example: with 12 rows, this only matches column 34 of row index 4.
                            if (e.ColumnIndex == 34 && e.RowIndex == dataGridView1.Rows.Count - 8)
                            {
                                dataGridView1.ReadOnly = false;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbGroup_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the City lookup (keyword number 2) for the from-station box when any key other
        /// than Tab is pressed, using the letter typed as the starting filter.
        /// </summary>
        private void txtFromStation_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Returning on Tab lets focus leave the box without opening the popup.
                if (e.KeyCode == Keys.Tab)
                {
                    return;
                }

                Weldano.AmisysItem Item;
                ABM_6.MDI.frmListGroup frm = new ABM_6.MDI.frmListGroup();
                frm.blnvisibleadd = true;
                frm.strKeyCode = "City";
                frm.Text = "City";

                frm.intKeyNo = 2;
                // Key values 65 to 90 are the letter keys A to Z.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }

                // This check overwrites the one above: a letter key gives the letter's name, and
                // any other key clears InputText. Example: pressing K gives "K", while pressing
                // Return gives "".
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    frm.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    frm.InputText = "";
                }

                List<ABM6_Item.Keyword> MyKeys = new List<ABM6_Item.Keyword>();
                // The new list is replaced at once by the keyword entries stored under key number
                // 2.
                MyKeys = Program.ObjKeywordDL.FillList(frm.intKeyNo);

                List<Weldano.AmisysItem> MyItems = new List<Weldano.AmisysItem>();
                for (int i = 0; i < MyKeys.Count; i++)
                {
                    // Each keyword becomes a list item built from its KeyValue__Z_KeyValue and
                    // GrpNo__Z_GrpNo fields, in the order FillList returned them.
                    MyItems.Add(new Weldano.AmisysItem(MyKeys[i].KeyValue__Z_KeyValue, MyKeys[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = MyItems;
                // The popup's left edge follows gbWork and its top sits just above txtFromStation.
                frm.X_Axis = this.gbWork.Location.X + 115;
                frm.Y_Axis = this.txtFromStation.Location.Y - 5;
                frm.W_Width = 320;
                frm.H_Height = 350;

                // Tells the list form whether it was opened by Return or by a typed key.
                if (e.KeyCode == Keys.Return)
                    frm.EnterKeyPressed = true;
                else
                    frm.EnterKeyPressed = false;

                // ShowDialog blocks until the list form closes, so SelItem is read only after the
                // user has finished.
                frm.ShowDialog();
                // If SelItem is null, reading Text throws, the catch reports it and the box keeps
                // its old text.
                Item = frm.SelItem;
                this.txtFromStation.Text = Item.Text;

                // Tab moves focus to the next control after a pick, so keyboard entry can go on.
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Records the item chosen in the item list in the shared selection id, and for a positive
        /// id fills the rate and unit boxes from that item's invoice data.
        /// </summary>
        void alstItem_SelIndexChanged()
        {
            try
            {
                Program.oGlobal.SelectedItemId = alstItem.SelId;
                // An id of zero or less only updates the shared id and leaves rate and unit
                // unchanged.
                if (alstItem.SelId > 0)
                {
                    DataTable dt = new DataTable();
                    dt = Program.ObjItemDL.ReadItemInvoice_dt(0, alstItem.SelId);
                    // Every pass reads row 0, so the first row's rate and unit are used whenever
                    // the table has rows; an empty table changes nothing.
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        txtRate.Text = dt.Rows[0]["IM_SRate1"].ToString();
                        cmbUnit.Text = dt.Rows[0]["UnitName"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets up the second list control to show both customers and suppliers, placed near the
        /// top of gbWork.
        /// </summary>
        void alstHaste_ShowList()
        {
            try
            {
                alstHaste.X_Axis = this.gbWork.Location.X + 125;
                alstHaste.Y_Axis = this.gbWork.Location.Y + 90;
                alstHaste.objCmp = Program.MyCmp2;
                // The group filter joins the customer and supplier group numbers with a comma.
                // Example: groups 3 and 7 give "3,7".
                string generalValue = Program.oGlobal.GrpCustomer.ToString() + "," + Program.oGlobal.GrpSupplier.ToString();
                alstHaste.GrpNo = generalValue;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void frmInvoiceEntryNew_KeyDown(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// Opens the DesignNo lookup (keyword number 60) in a frmList. Unlike the station boxes
        /// there is no early exit for Tab, and InputText is only set when a letter key is pressed.
        /// </summary>
        private void txtDesign_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem Item;
                ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();
                frm.strKeyCode = "DesignNo";
                frm.intKeyNo = 60;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> MyKeys = new List<ABM6_Item.Keyword>();
                MyKeys = Program.ObjKeywordDL.FillList(frm.intKeyNo);

                List<Weldano.AmisysItem> MyItems = new List<Weldano.AmisysItem>();
                for (int i = 0; i < MyKeys.Count; i++)
                {
                    MyItems.Add(new Weldano.AmisysItem(MyKeys[i].KeyValue__Z_KeyValue, MyKeys[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = MyItems;
                // Placed relative to gbWork, lower down where the design box sits.
                frm.X_Axis = this.gbWork.Location.X + 275;
                frm.Y_Axis = this.gbWork.Location.Y + 505;
                frm.W_Width = 300;
                frm.H_Height = 350;

                if (e.KeyCode == Keys.Return)
                    frm.EnterKeyPressed = true;
                else
                    frm.EnterKeyPressed = false;

                frm.ShowDialog();
                Item = frm.SelItem;
                this.txtDesign.Text = Item.Text;

                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Fills the prefix, suffix and invoice number boxes from the sales type chosen in cmbSales
        /// and from the invoice data layer. Errors here are only shown, not logged.
        /// </summary>
        public void Get_InvNo()
        {
            try
            {
                // cmbSales must be bound to rows of a DataTable or DataView; with nothing selected
                // the cast returns null, item.Row throws and the catch shows the message.
                DataRowView item = (DataRowView)cmbSales.SelectedItem;
                DataRow row = item.Row;
                string prefix = row["BM_Prefix"].ToString();
                txtPrefix.Text = prefix;
                // The suffix is only filled when the box is empty, so a suffix already in the box
                // is kept.
                if (txtSuffix.Text == "")
                {
                    txtSuffix.Text = row["BM_Suffix"].ToString();
                }
                txtPrefix.Text = prefix;
                string sPrefix = txtPrefix.Text;

                // The next number is asked for by prefix, so each prefix keeps its own number
                // series.
                txtInvNo.Text = Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(sPrefix));

                // The number is parsed back from the box; text that is not a whole number throws
                // FormatException and txtInvoiceNo is not updated.
                int intInvNo = Convert.ToInt32(txtInvNo.Text.ToString());
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(intInvNo);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Same City lookup as the from-station box, placed at the right of gbWork; InputText is
        /// only set for letter keys and is otherwise left as frmListGroup sets it.
        /// </summary>
        private void txtToStation_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Tab)
                {
                    return;
                }
                Weldano.AmisysItem Item;
                ABM_6.MDI.frmListGroup frm = new ABM_6.MDI.frmListGroup();
                frm.blnvisibleadd = true;
                frm.strKeyCode = "City";
                frm.Text = "City";
                frm.intKeyNo = 2;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> MyKeys = new List<ABM6_Item.Keyword>();
                MyKeys = Program.ObjKeywordDL.FillList(frm.intKeyNo);
                List<Weldano.AmisysItem> MyItems = new List<Weldano.AmisysItem>();
                for (int i = 0; i < MyKeys.Count; i++)
                {
                    MyItems.Add(new Weldano.AmisysItem(MyKeys[i].KeyValue__Z_KeyValue, MyKeys[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = MyItems;
                frm.X_Axis = this.gbWork.Location.X + 650;
                frm.Y_Axis = this.gbWork.Location.Y + 45;
                frm.W_Width = 300;
                frm.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    frm.EnterKeyPressed = true;
                else
                    frm.EnterKeyPressed = false;
                frm.ShowDialog();
                Item = frm.SelItem;
                this.txtToStation.Text = Item.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Accepts only the digits 0 to 9 (48 to 57) and Backspace (8); Handled = true drops every
        /// other character, including '.' and '-'.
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same filter as the payment-days box: the invoice number accepts digits and Backspace
        /// only.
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The digit-only key filter is attached to column 34 and the allow-all filter to column 3.
        /// This only happens when the cell is in column 34, in the last row, or in a row whose
        /// column 10 is not "I". A null in column 10 throws here and ends up in the catch. Both
        /// filters are removed from the editor before one is added, so only one stays attached.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                // The current cell is read from the grid, not from the event arguments.
                DataGridViewCell c = dataGridView1.CurrentCell;
                int Rc = dataGridView1.Rows.Count;
                int Cc = c.ColumnIndex;
                int Cr = c.RowIndex;
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
                if (Cc == 34 || Cr == Rc - 1 || dataGridView1[10, Cr].Value.ToString() != "I")
                {
                    // Example: column 3 of a middle row whose column 10 is "I" fails the outer
                    // test and gets neither filter.
                    if (Cc == 3)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                    }
                    else if (Cc == 34)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstAgent_SelIndexChanged()
        {
            try
            {

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dtpChallanDate_ValueChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The challan date is overwritten with the invoice date each time the invoice date
        /// changes, so a challan date set by hand is lost on the next change.
        /// </summary>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                dtpChallanDate.Value = dtpDate.Value;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtMtrs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Passing the field by ref lets the helper both read the form's txtMtrs and assign
                // to it.
                KeyPressValidation(ref txtMtrs, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets the four shared selection ids back to zero when the form closes, including the item
        /// id set by alstItem_SelIndexChanged.
        /// </summary>
        private void frmInvoiceEntryNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
        }

        /// <summary>
        /// Opens the DeliveryBy lookup (keyword number 101) in a frmList, placed at the same spot
        /// as the from-station popup because it uses txtFromStation's location. Any key, including
        /// Tab, opens it.
        /// </summary>
        private void txtDeliveryBy_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem Item;
                ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();
                frm.strKeyCode = "DeliveryBy";
                frm.Text = "DeliveryBy";
                frm.intKeyNo = 101;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }

                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    frm.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    frm.InputText = "";
                }

                List<ABM6_Item.Keyword> MyKeys = new List<ABM6_Item.Keyword>();
                MyKeys = Program.ObjKeywordDL.FillList(frm.intKeyNo);

                List<Weldano.AmisysItem> MyItems = new List<Weldano.AmisysItem>();
                for (int i = 0; i < MyKeys.Count; i++)
                {
                    MyItems.Add(new Weldano.AmisysItem(MyKeys[i].KeyValue__Z_KeyValue, MyKeys[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = MyItems;
                frm.X_Axis = this.gbWork.Location.X + 115;
                frm.Y_Axis = this.txtFromStation.Location.Y - 5;
                frm.W_Width = 320;
                frm.H_Height = 350;

                if (e.KeyCode == Keys.Return)
                    frm.EnterKeyPressed = true;
                else
                    frm.EnterKeyPressed = false;

                frm.ShowDialog();
                Item = frm.SelItem;

                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstHaste_SelIndexChanged()
        {
            try
            {

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The three GST rate boxes share the form's KeyPressValidation filter.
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

        /// <summary>
        /// Digits and Backspace are always allowed; which of '.' (46), '=' (61) and '%' (37) may be
        /// typed depends on what the text already holds, checked in this order: '.', then '=', then
        /// '%'. Example: with "10", any of the three may be typed; with "10%", '%' and '=' are
        /// refused but '.' is still accepted.
        /// </summary>
        private void txtDiscper_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (txtDiscper.Text.Contains('.'))
            {
                // Text already holds '.': a second '.' is refused, while '=' and '%' are still
                // allowed.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 61 && e.KeyChar != 37)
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
                // Text holds '=' but no '.': only '.' is allowed in addition to digits.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46)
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
                // Text holds '%' but neither '.' nor '=': only '.' is allowed in addition to
                // digits.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46)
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
                // Nothing special typed yet: '.', '=' and '%' are all allowed.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46 && e.KeyChar != 61 && e.KeyChar != 37)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
        }

        /// <summary>
        /// TextChanged also fires when code sets the text, so totals are recalculated for both
        /// typed and filled-in values.
        /// </summary>
        private void txtPcs_TextChanged(object sender, EventArgs e)
        {
            Calcutaion_Total();
        }

        private void cmbPCSMtrs_SelectedIndexChanged(object sender, EventArgs e)
        {
            Calcutaion_Total();
        }

        private void txtMtrs_TextChanged(object sender, EventArgs e)
        {
            Calcutaion_Total();
        }

        /// <summary>
        /// Builds the totals as a chain in which a blank box counts as 0: LR amount = truck hire +
        /// check post; taxable = LR + both expenses; each GST amount = taxable × rate / 100,
        /// rounded to 2 places; tax = sum of the three; gross = taxable + tax; total = gross +
        /// round-off. Example: 1000 + 200 + 50 + 0 = 1250 taxable, CGST and SGST at 2.5 give 31.25
        /// each, gross 1312.5, round-off -0.5 gives 1312. Pieces and metres are not read here.
        /// </summary>
        public void Calcutaion_Total()
        {
            try
            {
                double dblCheckPost = 0, dblTruckHire = 0, dblExpense1 = 0, dblRndOff = 0, dblExpense2 = 0, dblTotal = 0;
                double dblAmount = 0, dblCgstPer = 0, dblCgstAmt = 0, dblSgstPer = 0, dblSgstAmt = 0;
                double dblIgstPer = 0, dblIgstAmt = 0, dblTaxAmt = 0;

                // Trim is only used to test for blank; double.Parse accepts surrounding spaces.
                // Text that is not a number throws, and only the boxes written before that point
                // are updated.
                if (txtTruckHireChange.Text.ToString().Trim() != "")
                {
                    dblTruckHire = double.Parse(txtTruckHireChange.Text.ToString());
                }
                if (txtCheckPost.Text.ToString().Trim() != "")
                {
                    dblCheckPost = double.Parse(txtCheckPost.Text.ToString());
                }
                // The LR total is shown on its own, then carried forward as the base of the
                // taxable amount.
                dblAmount = dblTruckHire + dblCheckPost;
                txtNetLRAmt.Text = dblAmount.ToString();

                if (txtExpenseAmt1.Text.ToString().Trim() != "")
                {
                    dblExpense1 = double.Parse(txtExpenseAmt1.Text.ToString());
                }
                if (txtExpenseAmt2.Text.ToString().Trim() != "")
                {
                    dblExpense2 = double.Parse(txtExpenseAmt2.Text.ToString());
                }
                dblAmount = dblAmount + dblExpense1 + dblExpense2;
                txtTaxableAmt.Text = dblAmount.ToString();

                if (txtcgstper.Text.ToString().Trim() != "")
                {
                    dblCgstPer = double.Parse(txtcgstper.Text.ToString());
                }
                // AwayFromZero rounds an exact half away from zero. Example: 0.125 becomes 0.13,
                // where round-to-even would give 0.12.
                dblCgstAmt = Math.Round(dblAmount * dblCgstPer / 100, 2, MidpointRounding.AwayFromZero);
                txtcgstAmt.Text = dblCgstAmt.ToString();

                if (txtsgstper.Text.ToString().Trim() != "")
                {
                    dblSgstPer = double.Parse(txtsgstper.Text.ToString());
                }
                dblSgstAmt = Math.Round(dblAmount * dblSgstPer / 100, 2, MidpointRounding.AwayFromZero);
                txtsgstAmt.Text = dblSgstAmt.ToString();

                if (txtIgstPer.Text.ToString().Trim() != "")
                {
                    dblIgstPer = double.Parse(txtIgstPer.Text.ToString());
                }
                dblIgstAmt = Math.Round(dblAmount * dblIgstPer / 100, 2, MidpointRounding.AwayFromZero);
                txtigstAmt.Text = dblIgstAmt.ToString();

                // All three GST amounts are added together, and txtNetAmt receives their combined
                // tax.
                dblTaxAmt = dblCgstAmt + dblSgstAmt + dblIgstAmt;
                txtNetAmt.Text = dblTaxAmt.ToString();

                dblAmount += dblTaxAmt;
                txtGrossAmt.Text = dblAmount.ToString();

                if (txtRndOff.Text.ToString().Trim() != "")
                {
                    dblRndOff = double.Parse(txtRndOff.Text.ToString());
                }
                // The round-off is added with its sign, so a negative value lowers the total.
                dblTotal = dblAmount + dblRndOff;
                txtTotal.Text = dblTotal.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills one grid row from a comma-separated charge string of the form
        /// code,amount,name,taxMode,suffix. Example: "C1,150.00,Freight,E,#" puts "C1" in column
        /// 31, "150" in column 5, "E" in column 2 and "Freight" in column 34, because '#' means no
        /// suffix; a suffix "%" would give "Freight%".
        /// </summary>
        private void ReversSetChargesPerc(int intRow, String strPerc)
        {
            try
            {
                string[] arrPerc;
                // Splitting into at most 5 parts keeps any further commas inside the suffix. All
                // parts are read before any cell is written, so fewer than five parts or an amount
                // that is not a number throws before the row changes.
                arrPerc = strPerc.Split(new char[] { ',' }, 5);
                string chargeCode = arrPerc[0];
                double dblAmount = Convert.ToDouble(arrPerc[1]);
                string chargeName = arrPerc[2];
                string taxMode = arrPerc[3];
                string chargeSuffix;
                chargeSuffix = arrPerc[4];
                dataGridView1[31, intRow].Value = chargeCode;
                // The amount goes through double, so "150.00" is written as "150".
                dataGridView1[5, intRow].Value = dblAmount.ToString();
                dataGridView1[34, intRow].Value = chargeName;
                dataGridView1[2, intRow].Value = taxMode;
                // Column 34 was already written above; this branch writes it again, with or
                // without the suffix.
                if (chargeSuffix == "#")
                {
                    dataGridView1[34, intRow].Value = chargeName;
                }
                else
                {
                    dataGridView1[34, intRow].Value = chargeName + chargeSuffix;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
