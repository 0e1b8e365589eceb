/*
 * Event handlers for an invoice entry form that fill text boxes from pop-up pickers, load rates,
 * HSN codes and agent commission when list selections change, and recompute the GST figures of the
 * current line. Keyword boxes (Transport, DeliveryAt, Category) open a modal frmList on a key
 * press, filled from Program.ObjKeywordDL.FillList, and write back the chosen text. Changing
 * txtMeterQty or txtRate runs GST_Fuction, and setting txtRate from an item selection starts the
 * same recalculation. Selected customer, item, supplier and agent ids are kept in Program.oGlobal
 * and reset to 0 when the form closes. Most handlers catch exceptions, show a formatted message
 * and write it to the exception log instead of letting them reach the form.
 */
using ObbeNix;
using ABM6_Item;
using ABM_6.MDI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using ABM6_Account;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceVALRALINNew : Form
    {
        /// <summary>
        /// Opens the keyword picker for keyword list 12 on a key press in txtTransport and writes
        /// the chosen text back. There is no early return, so any key that reaches this handler
        /// opens the dialog.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            Weldano.AmisysItem item;
            try
            {
                string oldText = txtTransport.Text.ToString();
                ABM_6.MDI.frmList Objcmds = new ABM_6.MDI.frmList();
                Objcmds.strKeyCode = "Transport";
                Objcmds.Text = "Transport";
                Objcmds.intKeyNo = 12;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    Objcmds.InputText = e.KeyCode.ToString();
                }
                // This check sets the final seed text for the picker: for key codes 65–90 (A–Z) it
                // is the key name, for example Keys.T gives "T", and for any other key, Return
                // included, it is empty.
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    Objcmds.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    Objcmds.InputText = "";
                }
                List<Keyword> oKeywordList = new List<Keyword>();

                // Each keyword becomes an AmisysItem built from its key value and group number, in
                // the order FillList returns them.
                oKeywordList = Program.ObjKeywordDL.FillList(12);
                List<Weldano.AmisysItem> aitem = new List<Weldano.AmisysItem>();
                for (int i = 0; i < oKeywordList.Count; i++)
                {
                    aitem.Add(new Weldano.AmisysItem(oKeywordList[i].KeyValue__Z_KeyValue, oKeywordList[i].GrpNo__Z_GrpNo));
                }
                Objcmds.Myitems = aitem;
                // The picker is placed relative to the gbWork group box and the text box, so
                // moving those controls in the designer also moves the pop-up.
                Objcmds.X_Axis = gbWork.Location.X + 115; //passing x axis
                Objcmds.Y_Axis = txtTransport.Location.Y - 5;
                Objcmds.W_Width = 320;
                Objcmds.H_Height = 350;
                // Tells the picker whether Return opened it, separate from the seed text.
                if (e.KeyCode == Keys.Return) Objcmds.EnterKeyPressed = true;
                else Objcmds.EnterKeyPressed = false;
                Objcmds.ShowDialog();
                // The selection is read before Dispose. If SelItem is null, reading item.Text
                // throws, and the catch block reports it.
                item = Objcmds.SelItem;
                Objcmds.Dispose();
                txtTransport.Text = item.Text;
                // Sends Tab to move focus on to the next control after a pick.
                SendKeys.Send("{TAB}");

                // A pick with empty text keeps the text that was in the box before the picker
                // opened.
                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = oldText.ToString();
                }
            }
            catch (Exception ex)
            {
                // Builds the message as "Err ~ <form name> ~ <method>() : <message> Source :
                // <source>", shows it, then writes the same text to the exception log. The other
                // handlers here use the same pattern.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        /// <summary>
        /// Runs when the item list selection changes. It stores the item id globally and, for ids
        /// above 0, loads the item's rate and HSN code. The company INI key
        /// SalesInvoiceNew/ItemRateType chooses which party id is passed to ReadItemInvoice_dt, and
        /// "1" is used when the key is missing. Types "5", "2" and "4" use CRate when it is
        /// positive and otherwise IM_SRate1. Type "1" and any other value always use IM_SRate1 with
        /// party id 0. An empty result table leaves txtRate and the HSN list as they were.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                
                Program.oGlobal.SelectedItemId = alstItem.SelId;
                if (alstItem.SelId > 0)
                {
                    DataTable dt = new DataTable();
                    string read_item = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemRateType", "1");
                    long partyid = 0;
                    if (read_item == "5")//MRPType
                    {
                        // The party id comes from the Value of the AmisysItem selected in
                        // cmbratelist. With no selection, reading Value throws, and the catch
                        // block reports it.
                        partyid = ((Weldano.AmisysItem)cmbratelist.SelectedItem).Value;
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(partyid, alstItem.SelId);
                        for (int j = 0; j < dt.Rows.Count; j++)
                        {
                            // Example: CRate "0" and IM_SRate1 "120" give a rate of "120". A
                            // changed txtRate.Text raises txtRate_TextChanged, which recalculates
                            // GST and runs the HSN selection handler.
                            if (double.Parse(dt.Rows[0]["CRate"].ToString()) > 0)
                            {
                                txtRate.Text = dt.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                txtRate.Text = dt.Rows[0]["IM_SRate1"].ToString();
                            }
                        }
                    }
                    else if (read_item == "2")//PartyWise
                    {
                        // Party-wise rates are looked up with the id selected in the customer
                        // list.
                        partyid = alstcustomerNew.SelId;
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(partyid, alstItem.SelId);
                        for (int j = 0; j < dt.Rows.Count; j++)
                        {
                            if (double.Parse(dt.Rows[0]["CRate"].ToString()) > 0)
                            {
                                txtRate.Text = dt.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                txtRate.Text = dt.Rows[0]["IM_SRate1"].ToString();
                            }
                        }

                    }
                    else if (read_item == "4")//AgentWise
                    {
                        // Agent-wise rates are looked up with the id selected in the agent list.
                        partyid = alstAgent.SelId;
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(partyid, alstItem.SelId);
                        for (int j = 0; j < dt.Rows.Count; j++)
                        {
                            if (double.Parse(dt.Rows[0]["CRate"].ToString()) > 0)
                            {
                                txtRate.Text = dt.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                txtRate.Text = dt.Rows[0]["IM_SRate1"].ToString();
                            }
                        }

                    }
                    else if (read_item == "1")// ItemWise
                    {
                        // partyid is still 0 here, so the lookup is by item only.
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(partyid, alstItem.SelId);
                        for (int j = 0; j < dt.Rows.Count; j++)
                        {
                            txtRate.Text = dt.Rows[0]["IM_SRate1"].ToString();
                        }

                    }
                    else
                    {
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(partyid, alstItem.SelId);
                        for (int j = 0; j < dt.Rows.Count; j++)
                        {
                            txtRate.Text = dt.Rows[0]["IM_SRate1"].ToString();
                        }

                    }



                    // The HSN id and code come from the first returned row. If IM_HSNId is not
                    // numeric, long.Parse throws after txtRate is already set, so the rate changes
                    // but the HSN code does not.
                    for (int j = 0; j < dt.Rows.Count; j++)
                    {
                        alstHSNCode.SelId = long.Parse(dt.Rows[0]["IM_HSNId"].ToString());
                        alstHSNCode.SelText = dt.Rows[0]["HSNCode"].ToString();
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
        /// Sets the position and size of the alstHaste list and loads it with the accounts of the
        /// group in Program.oGlobal.GrpHaste.
        /// </summary>
        private void alstHaste_ShowList()
        {
            try
            {
                alstHaste.X_Axis = gbWork.Location.X + 650; //passing x axis
                alstHaste.Y_Axis = gbWork.Location.Y + 20; //passing y axis
                alstHaste.W_Width = 300; //passing width
                alstHaste.H_Height = 350; //	passing height		 	   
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
        /// Fills the prefix, the next invoice number for that prefix, the formatted invoice number
        /// and the bale number. cmbSales must have a selected item bound as a DataRowView with an
        /// AM_Prefix column. This method has no try block, so a missing selection or a non-integer
        /// number throws to the caller.
        /// </summary>
        public void Get_InvNo()
        {
            
            DataRowView drw = (DataRowView)cmbSales.SelectedItem;
            DataRow dr = drw.Row;

            string Prefix = dr["AM_Prefix"].ToString();
            txtPrefix.Text = Prefix;
            string currentprefix = txtPrefix.Text;
            // The number from GetInvNoTypeWise goes through the text box and back through
            // Convert.ToInt32, so it must be a whole number that fits in an int.
            txtInvNo.Text = Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(currentprefix));
            int InvNo = Convert.ToInt32(txtInvNo.Text.ToString());

            txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(InvNo);
            // The bale number starts as a copy of the formatted invoice number.
            txtBaleNo.Text = txtInvoiceNo.Text.ToString();
        }
        
      
        /// <summary>
        /// Same picker pattern as txtTransport_KeyDown, using keyword list 11 and a different
        /// position.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            Weldano.AmisysItem item;
            try
            {
                string oldText = txtDeliveryAt.Text.ToString();
                ABM_6.MDI.frmList Objcmds = new ABM_6.MDI.frmList();
                Objcmds.strKeyCode = "DeliveryAt";
                Objcmds.intKeyNo = 11;
                // Only A–Z keys (codes 65–90) set a seed text. For other keys InputText keeps
                // whatever value frmList starts with.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    Objcmds.InputText = e.KeyCode.ToString();
                }
                List<Keyword> oKeywordList = new List<Keyword>();

                oKeywordList = Program.ObjKeywordDL.FillList(11);
                List<Weldano.AmisysItem> aitem = new List<Weldano.AmisysItem>();
                for (int i = 0; i < oKeywordList.Count; i++)
                {
                    aitem.Add(new Weldano.AmisysItem(oKeywordList[i].KeyValue__Z_KeyValue, oKeywordList[i].GrpNo__Z_GrpNo));
                }
                Objcmds.Myitems = aitem;
                Objcmds.X_Axis = gbWork.Location.X + 650; //passing x axis
                Objcmds.Y_Axis = gbWork.Location.Y + 45; //passing y axis
                Objcmds.W_Width = 300; //passing width
                Objcmds.H_Height = 350; //	passing height		 	   
                if (e.KeyCode == Keys.Return) Objcmds.EnterKeyPressed = true;
                else Objcmds.EnterKeyPressed = false;
                Objcmds.ShowDialog();
                item = Objcmds.SelItem;
                Objcmds.Dispose();
                txtDeliveryAt.Text = item.Text;
                SendKeys.Send("{TAB}");

                if (txtDeliveryAt.Text.Length == 0)
                {
                    txtDeliveryAt.Text = oldText.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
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

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void txtCut_TextChanged(object sender, EventArgs e)
        {
        }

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
        /// Accepts only the digits 0–9 and Backspace (character 8). Setting Handled to true drops
        /// any other character, such as '.' or '-'.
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
                    e.Handled = false;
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
                // Keeps the last typed character in the form field stringKeyValue.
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
        /// Same digit-and-Backspace filter as txtpymtdays_KeyPress, applied to the invoice number
        /// box.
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
                    e.Handled = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Attaches a key filter to the grid's editing control for the cell being edited. The grid
        /// reuses editing controls, so both handlers are removed first to stop them stacking across
        /// edits. Removing works because a delegate to the same static method compares equal.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)

        {
            try
            {
                DataGridViewCell cell = dataGridView1.CurrentCell;
                // currRow is the row count, so currRow - 1 is the index of the last grid row.
                int currRow = dataGridView1.Rows.Count;
                int currColumn = cell.ColumnIndex;
                int currgridRow = cell.RowIndex;

                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);

                // Leaves the editor without a filter when the column is not 34, the row is not the
                // last one, and column 10 holds "I". For example, editing column 3 of an earlier
                // row marked "I" attaches nothing. A null in column 10 makes ToString throw, and
                // the catch block reports it.
                if (currColumn != 34 && currgridRow != (currRow - 1) && dataGridView1[10, currgridRow].Value.ToString() == "I")
                {
                    return;
                }
                else
                {
                    // Column 3 gets the AllowAll handler and column 34 gets
                    // CheckKeyDigitForInvoice. Every other column is left without a filter.
                    if (currColumn == (3)) // check column Text box
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.AllowAll);
                    }
                    else if (currColumn == 34)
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
        /// Sets the position, company object (Program.MyCmp2) and group number
        /// (Program.oGlobal.GrpCustomer) of the alstcustomerNew list.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAgentComPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The box is passed by ref to the form's shared KeyPressValidation routine.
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
        /// Stores the selected agent id globally and, for ids above 0, copies that account's
        /// commission into txtAgentComPer. When the commission is null, the box keeps its previous
        /// value.
        /// </summary>
        private void alstAgent_SelIndexChanged()
        {
            try
            {
                Program.oGlobal.SelectedAgentId = alstAgent.SelId;
                long partyid = alstAgent.SelId;
                if (partyid > 0)
                {
                    ABM6_Account.Account acc = new ABM6_Account.Account();
                    acc = Program.ObjAccountDL.ReadAccountNew(partyid);
                    if (acc.AccDetails.Comm__AD_Comm != null)
                    {
                        txtAgentComPer.Text = acc.AccDetails.Comm__AD_Comm.ToString();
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
        /// Copies the invoice date into the challan, LR and order date pickers, in that order. A
        /// date outside one picker's MinDate/MaxDate throws ArgumentOutOfRangeException, so that
        /// picker and any later ones are not updated.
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

        /// <summary>
        /// Same picker pattern for keyword list 25, which fills txtCategory. Only A–Z keys seed the
        /// search text.
        /// </summary>
        private void txtCategory_KeyDown(object sender, KeyEventArgs e)
        {
            Weldano.AmisysItem item;
            try
            {
                string oldText = txtCategory.Text.ToString();

                ABM_6.MDI.frmList Objcmds = new ABM_6.MDI.frmList();

                Objcmds.strKeyCode = "Category";
                Objcmds.intKeyNo = 25;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    Objcmds.InputText = e.KeyCode.ToString();
                }
                List<Keyword> oKeywordList = new List<Keyword>();

                oKeywordList = Program.ObjKeywordDL.FillList(25);
                List<Weldano.AmisysItem> aitem = new List<Weldano.AmisysItem>();
                for (int i = 0; i < oKeywordList.Count; i++)
                {
                    aitem.Add(new Weldano.AmisysItem(oKeywordList[i].KeyValue__Z_KeyValue, oKeywordList[i].GrpNo__Z_GrpNo));
                }
                Objcmds.Myitems = aitem;
                Objcmds.X_Axis = gbWork.Location.X + 200; //passing x axis
                Objcmds.Y_Axis = gbWork.Location.Y + 165; //passing y axis
                Objcmds.W_Width = 320; //passing width
                Objcmds.H_Height = 350; //	passing height		 	   
                if (e.KeyCode == Keys.Return) Objcmds.EnterKeyPressed = true;
                else Objcmds.EnterKeyPressed = false;
                Objcmds.ShowDialog();
                item = Objcmds.SelItem;
                Objcmds.Dispose();
                txtCategory.Text = item.Text;
                SendKeys.Send("{TAB}");

                if (txtCategory.Text.Length == 0)
                {
                    txtCategory.Text = oldText.ToString();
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

        private void txtNetPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtNetPer, e);
        }

        /// <summary>
        /// Clears the four globally shared selection ids so other forms do not see this form's
        /// choices. It also points Program.frmZGInvoiceNew at a new, unclosed instance instead of
        /// this closed one.
        /// </summary>
        private void frmGInvoiceVALRALINNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZGInvoiceNew = new frmGInvoiceVALRALINNew();
        }

        private void txtMeterQty_TextChanged(object sender, EventArgs e)
        {
            // Every change to the quantity text recalculates the whole line.
            GST_Fuction();
        }

        private void txtRate_TextChanged(object sender, EventArgs e)
        {
            // The GST recalculation runs before the HSN selection handler.
            GST_Fuction();
            alstHSNCode_SelIndexChanged();
        }

        /// <summary>
        /// Computes the line amounts from quantity, rate, discount and the three GST rates, writing
        /// each result to its box as it goes. Blank boxes count as 0. Text that is not a number
        /// makes double.Parse throw, so the boxes before that point show new values and the later
        /// ones keep old values. Example: qty 10 and rate 12.5 give 125, and a discount of "10%"
        /// takes off 12.5 to leave 112.5 taxable. CGST and SGST at 2.5 each give 2.8125, rounded to
        /// 2.81. With IGST blank, the total GST is 5.62 and the net amount is 118.12.
        /// </summary>
        public void GST_Fuction()
        {
            try
            {
                double qty = 0;
                double rate = 0d;
                double itemtotal = 0d;
                double Disc = 0d;
                double discamt = 0d;
                double TaxAblevalue = 0d;

                double cgst = 0d;
                double sgst = 0d;
                double igst = 0d;

                double cgstamt = 0d;
                double sgstamt = 0d;
                double igstamt = 0d;
                double TotalGST = 0d;


                if (txtMeterQty.Text.ToString().Trim() != "")
                {
                    qty = double.Parse(txtMeterQty.Text.ToString());
                }
                if (txtRate.Text.ToString().Trim() != "")
                {
                    rate = double.Parse(txtRate.Text.ToString());
                }
                // The line total is rounded to 2 decimals with midpoints away from zero, for
                // example 3 × 0.335 = 1.005, which rounds to 1.01 when the product is an exact
                // midpoint.
                itemtotal = rate * qty;
                itemtotal = Math.Round(itemtotal, 2, MidpointRounding.AwayFromZero);
                txtTotal1.Text = itemtotal.ToString();
                if (txtDiscper.Text.ToString().Trim() != "")
                {
                    String ValidateDiscType;
                    // The discount text decides the mode. A value containing "%" is a percentage
                    // of the line total, for example "10%" of 125 is 12.5. A value containing "="
                    // is a fixed amount, for example "=15" is 15, and it is not rounded. A bare
                    // number such as "10" is also treated as a percentage.
                    if (txtDiscper.Text.Contains("%"))
                    {
                        ValidateDiscType = txtDiscper.Text.ToString();
                        ValidateDiscType = ValidateDiscType.Replace("%", String.Empty);
                        // A lone "%" or "=" leaves the discount at 0 instead of failing to parse.
                        if (ValidateDiscType.Trim().Length > 0)
                        {
                            Disc = double.Parse(ValidateDiscType.ToString());
                            discamt = itemtotal * Disc / 100;
                            discamt = Math.Round(discamt, 2, MidpointRounding.AwayFromZero);
                        }
                    }
                    else if (txtDiscper.Text.Contains("="))
                    {
                        ValidateDiscType = txtDiscper.Text.ToString();
                        ValidateDiscType = ValidateDiscType.Replace("=", String.Empty);
                        if (ValidateDiscType.Trim().Length > 0)
                        {
                            discamt = double.Parse(ValidateDiscType.ToString());
                        }

                    }
                    else
                    {
                        Disc = double.Parse(txtDiscper.Text.ToString());
                        discamt = itemtotal * Disc / 100;
                        discamt = Math.Round(discamt, 2, MidpointRounding.AwayFromZero);
                    }
                }
                txtDiscAmt.Text = discamt.ToString();


                // The taxable value is not rounded again, since both of its parts are already
                // rounded to 2 decimals.
                TaxAblevalue = itemtotal - discamt;
                txtTaxableAmt.Text = TaxAblevalue.ToString();

                if (txtcgstper.Text.ToString().Trim() != "")
                {
                    cgst = double.Parse(txtcgstper.Text.ToString());
                }
                // Each of CGST, SGST and IGST is taken from the same taxable value and rounded on
                // its own, so the total GST is the sum of the rounded parts.
                cgstamt = TaxAblevalue * cgst / 100;
                cgstamt = Math.Round(cgstamt, 2, MidpointRounding.AwayFromZero);
                txtcgstAmt.Text = cgstamt.ToString();

                if (txtsgstper.Text.ToString().Trim() != "")
                {
                    sgst = double.Parse(txtsgstper.Text.ToString());
                }
                sgstamt = TaxAblevalue * sgst / 100;
                sgstamt = Math.Round(sgstamt, 2, MidpointRounding.AwayFromZero);
                txtsgstAmt.Text = sgstamt.ToString();

                if (txtIgstPer.Text.ToString().Trim() != "")
                {
                    igst = double.Parse(txtIgstPer.Text.ToString());
                }
                igstamt = TaxAblevalue * igst / 100;
                igstamt = Math.Round(igstamt, 2, MidpointRounding.AwayFromZero);
                txtigstAmt.Text = igstamt.ToString();

                TotalGST = cgstamt + sgstamt + igstamt;
                txtTotalGST.Text = TotalGST.ToString();
                // The net amount is the taxable value plus the total GST; the discount has already
                // been taken off through the taxable value.
                TotalGST = TaxAblevalue + TotalGST;
                txtNetAmt.Text = TotalGST.ToString();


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
