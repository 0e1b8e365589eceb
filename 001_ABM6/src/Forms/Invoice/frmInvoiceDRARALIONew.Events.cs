/*
 * Drives an invoice entry form's keyboard flow and field lookups. Enter is turned into Tab, and
 * letter keys in several text boxes open a modal frmList filled from a numbered keyword group,
 * whose choice is written back into the box. Picking an item, an agent or a sales type pulls a
 * rate, a commission or a new invoice number from the Program data layers, with INI settings
 * choosing the rate source and whether the remark lists open at all. Grid handlers decide which
 * cells can be edited and which key filter applies. Most handlers share one catch pattern that
 * fills the LogMessage field, shows it and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Invoice;
using ABM6_Reference;
using Weldano;
using ObbeNix;
using ABM6_Item;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceDRARALIONew : System.Windows.Forms.Form
    {
        #region "FormEvent"
        /// <summary>
        /// Character 13 is the carriage return sent by Enter, so pressing Enter on the form moves
        /// focus to the next control in tab order instead of entering a line break or clicking a
        /// default button.
        /// </summary>
        private void frmInvoiceDRARALIONew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // SendKeys.Send queues a Tab keystroke to the active window, which is what moves
                // the focus.
                if (e.KeyChar == Convert.ToChar(13)) { System.Windows.Forms.SendKeys.Send("{TAB}"); }
            }
            catch (Exception ex)
            {
                // The message joins the form name, the failing method's name found through
                // reflection, the exception text and its source. It is kept in the shared
                // LogMessage field, then both shown to the user and written to the exception log,
                // so the error is reported and the form stays open.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Gives the customer list control the same Enter-to-Tab behaviour as the form itself.
        /// </summary>
        private void alstcustomerNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == Convert.ToChar(13)) { System.Windows.Forms.SendKeys.Send("{TAB}"); }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "ControlEvent"
        /// <summary>
        /// Does nothing; the chosen group is read only later, when alstItem_ShowList sets the item
        /// list's GrpNo.
        /// </summary>
        private void cmbGroup_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        private void alstDesign_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// No handling here; txtPcs is filled by txtItemRemarks_Leave when a remark such as "12x5"
        /// is left.
        /// </summary>
        private void txtPcs_TextChanged(object sender, EventArgs e)
        {

        }
        private void txtNoOfBales_TextChanged(object sender, EventArgs e)
        {

        }
        #endregion

        #region "List"
        private void alstItem_Load(object sender, EventArgs e)
        {
        }
        
        /// <summary>
        /// Prepares the item pick list before it is shown: it is placed relative to the gbWork
        /// group box, filtered to the group selected in cmbGroup and given the company object and
        /// the ItemFilter search setting.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = gbWork.Location.X + 125;
                alstItem.Y_Axis = gbWork.Location.Y + 630;
                // cmbGroup must hold a selected Weldano.AmisysItem; with no selection SelectedItem
                // is null, the Value access throws and the catch reports the error.
                alstItem.GrpNo = ((Weldano.AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                // The INI value comes back as a string, "false" when the Common section has no
                // ItemFilter key, and is handed to the list unparsed.
                alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Switches the whole grid between editable and read-only as the current cell changes, so
        /// only the current cell's position decides whether anything in the grid can be typed into.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell oCell = dataGridView1.CurrentCell;
                int RowCount = dataGridView1.Rows.Count;
                int ColIdx = oCell.ColumnIndex;
                int RowIdx = oCell.RowIndex;
                // The grid opens only for column 34 on a row that is not the last one and whose
                // column 10 is not "I". Because && short-circuits, column 10 is read only once the
                // first two tests pass, so a null there throws only on such rows. Example: five
                // rows, entering column 34 on row 2 with "S" in column 10 makes it editable; the
                // same column on row 4 (RowCount - 1) keeps it read-only.
                if (ColIdx == 34 && RowIdx != RowCount - 1 && dataGridView1[10, RowIdx].Value.ToString() != "I")
                {
                    dataGridView1.ReadOnly = false;
                }
                else
                {
                    dataGridView1.ReadOnly = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void cmbGroup_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Any key pressed in the transport box opens a modal pick list of keyword group 12; the
        /// chosen text replaces the box's text and focus moves on with a Tab.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // The current text is kept so that an empty choice from the list can be undone at
                // the end.
                string LastCmbTextValue = txtTransport.Text.ToString();
                Weldano.AmisysItem SelItem;
                ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();
                frm.strKeyCode = "Transport";
                frm.Text = "Transport";
                frm.intKeyNo = 12;
                // Key values 65 to 90 are the A to Z keys, whose KeyCode name is the letter
                // itself, so typing T seeds the list's search with "T".
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }

                // This second test decides the final search text: a letter keeps its key name,
                // while any other key, such as Enter or a digit, clears it to "".
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    frm.InputText = Convert.ToString(e.KeyCode);
                    
                }
                else
                {
                    frm.InputText = "";
                }
                

                List<Keyword> MyColl = new List<Keyword>();
                MyColl = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> OrdItems = new List<AmisysItem>();
                for (int i = 0; i < MyColl.Count; i++)
                {
                    // Each keyword becomes a list entry built from its key value text and its
                    // group number.
                    OrdItems.Add(new Weldano.AmisysItem(MyColl[i].KeyValue__Z_KeyValue, MyColl[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = OrdItems;
                frm.X_Axis = (this.gbWork.Location.X + 115);
                frm.Y_Axis = (txtTransport.Location.Y-5);
                frm.W_Width = 320;
                frm.H_Height = 350;
                // Tells the list whether it was opened by Enter rather than by a typed letter.
                if (e.KeyCode == Keys.Return) frm.EnterKeyPressed = true; else frm.EnterKeyPressed = false;
                frm.ShowDialog();
                // If the list returns no item, the Text access throws and the catch reports it,
                // leaving the box unchanged.
                SelItem = frm.SelItem;
                txtTransport.Text = SelItem.Text.ToString();
                System.Windows.Forms.SendKeys.Send("{TAB}");
                // An empty choice puts back the text the box had before the list opened.
                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = LastCmbTextValue.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtNoOfBales_KeyPress(object sender, KeyPressEventArgs e)
        {
            
        }
        #endregion

        #region "List Events"
        /// <summary>
        /// Runs when an item is picked: the id is always copied to the global selection, and for a
        /// positive id the rate box is filled from a source chosen by the ItemRateType setting.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                // Stored before the id test, so an id of 0 also clears the global selected item.
                Program.oGlobal.SelectedItemId = alstItem.SelId;

                if (alstItem.SelId > 0)
                {
                    ABM6_Item.Item MyItem = new ABM6_Item.Item();
                    RateList oRate = new RateList();

                    // Compared as text: "1" reads the item master, "2" the customer's rate, "4"
                    // the agent's and "5" the rate list chosen in cmbratelist; any other value
                    // leaves txtRate as it was. With no setting the default "1" applies.
                    string ItemRateType = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemRateType", "1");

                    if (ItemRateType == "5")
                    {
                        long SelAccId = 0;
                        SelAccId = ((Weldano.AmisysItem)cmbratelist.SelectedItem).Value;
                        oRate = Program.ObjRateListDL.ReadItemInvoice(SelAccId, alstItem.SelId);
                        // The two tests cover every case: a non-zero account rate wins, otherwise
                        // the master rate is used. Example: Rate__R_Rate 0 and MasterRate 120 put
                        // "120" in txtRate.
                        if (oRate.Rate__R_Rate != 0) { txtRate.Text = oRate.Rate__R_Rate.ToString(); }
                        if (oRate.Rate__R_Rate == 0) { txtRate.Text = oRate.MasterRate.ToString(); }
                    }

                    if (ItemRateType == "2")
                    {
                        // The rate is looked up for the customer currently picked in
                        // alstcustomerNew, so the customer should be chosen before the item.
                        long SelAccId = alstcustomerNew.SelId;
                        oRate = Program.ObjRateListDL.ReadItemInvoice(SelAccId, alstItem.SelId);
                        if (oRate.Rate__R_Rate != 0) { txtRate.Text = oRate.Rate__R_Rate.ToString(); }
                        if (oRate.Rate__R_Rate == 0) { txtRate.Text = oRate.MasterRate.ToString(); }
                    }

                    if (ItemRateType == "4")
                    {
                        // Same lookup, keyed on the agent picked in alstAgent.
                        long SelAccId = alstAgent.SelId;
                        oRate = Program.ObjRateListDL.ReadItemInvoice(SelAccId, alstItem.SelId);
                        if (oRate.Rate__R_Rate != 0) { txtRate.Text = oRate.Rate__R_Rate.ToString(); }
                        if (oRate.Rate__R_Rate == 0) { txtRate.Text = oRate.MasterRate.ToString(); }
                    }

                    if (ItemRateType == "1")
                    {
                        // ReadItem takes the id as a long, so SelId is converted to one here.
                        MyItem = Program.ObjItemDL.ReadItem(long.Parse(alstItem.SelId.ToString()));

                        // A zero sale rate leaves the existing text in txtRate instead of writing
                        // 0.
                        if (MyItem.SaleRate1__IM_SRate1 != 0) { txtRate.Text = MyItem.SaleRate1__IM_SRate1.ToString(); }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion

        private void groupBox1_Enter(object sender, EventArgs e)
        {


        }

        /// <summary>
        /// Prepares the list fed from the GrpHaste account group: placed and sized relative to
        /// gbWork, given the company object and the INI section name UserAccountList12.
        /// </summary>
        private void alstHaste_ShowList()
        {
            try
            {
                alstHaste.X_Axis = gbWork.Location.X + 580;
                alstHaste.Y_Axis = gbWork.Location.Y +160;
                alstHaste.W_Width = 420;
                alstHaste.H_Height = 350;
                alstHaste.objCmp = Program.MyCmp2;
                alstHaste.GrpNo = Program.oGlobal.GrpHaste.ToString();
                alstHaste.strSectionName = "UserAccountList12";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        

      
        private void frmInvoiceDRARALIONew_KeyDown(object sender, KeyEventArgs e)
        {
           

        }

        /// <summary>
        /// Works like the transport lookup but on keyword group 15. Non-letter keys leave InputText
        /// at whatever frmList starts with, since there is no else branch clearing it.
        /// </summary>
        private void txtDesign_KeyDown(object sender, KeyEventArgs e)
        {

            try
            {
                string LastCmbTextValue = txtDesign.Text.ToString();
                Weldano.AmisysItem SelItem;
                ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();
                frm.strKeyCode = "Design No";
                frm.intKeyNo = 15;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }
                List<Keyword> MyColl = new List<Keyword>();
                MyColl = Program.ObjKeywordDL.FillList(15);
                List<AmisysItem> OrdItems = new List<AmisysItem>();
                for (int i = 0; i < MyColl.Count; i++)
                {
                    OrdItems.Add(new Weldano.AmisysItem(MyColl[i].KeyValue__Z_KeyValue, MyColl[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = OrdItems;
                frm.X_Axis = (this.gbWork.Location.X +275);
                frm.Y_Axis = (this.gbWork.Location.Y + 505);
                frm.W_Width = 300;
                frm.H_Height = 350;
                if (e.KeyCode == Keys.Return) frm.EnterKeyPressed = true; else frm.EnterKeyPressed = false;
                frm.ShowDialog();            
                SelItem = frm.SelItem;
                txtDesign.Text = SelItem.Text.ToString();
                System.Windows.Forms.SendKeys.Send("{TAB}");
                if (txtDesign.Text.Length == 0)
                {
                    txtDesign.Text = LastCmbTextValue.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {
        
        }

        /// <summary>
        /// Each sales type change gives a new prefix and invoice number; the try here catches what
        /// Get_InvNo throws, as it has no handler of its own.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Get_InvNo();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        /// <summary>
        /// Builds the invoice number in three steps: the selected sales type's Text2 becomes the
        /// prefix, GetInvNoTypeWise turns the prefix into a running number, and GetInvoiceNumber
        /// formats that number into the invoice and bale number boxes. It has no catch, so a
        /// missing selection or a non-numeric number surfaces in the caller.
        /// </summary>
        public void Get_InvNo()
        {
            string selected = ((Weldano.AmisysItem)(cmbSales.SelectedItem)).Text2.ToString();
            txtPrefix.Text = selected;
            string strPrefix = txtPrefix.Text;
            txtInvNo.Text = Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(strPrefix));
            // The number is read back from txtInvNo; text that is not an integer makes
            // Convert.ToInt32 throw a FormatException.
            int strInvNumber = Convert.ToInt32(txtInvNo.Text.ToString());
            txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(strInvNumber);
            // The bale number starts as a copy of the formatted invoice number.
            txtBaleNo.Text = txtInvoiceNo.Text.ToString();
        }
        /// <summary>
        /// Same pick list pattern for delivery places, on keyword group 11, placed near the right
        /// of gbWork.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string LastCmbTextValue = txtDeliveryAt.Text.ToString();
                Weldano.AmisysItem SelItem;
                ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();
                frm.strKeyCode = "DeliveryAt";
                frm.intKeyNo = 11;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }
                List<Keyword> MyColl = new List<Keyword>();
                MyColl = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> OrdItems = new List<AmisysItem>();
                for (int i = 0; i < MyColl.Count; i++)
                {
                    OrdItems.Add(new Weldano.AmisysItem(MyColl[i].KeyValue__Z_KeyValue, MyColl[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = OrdItems;
                frm.X_Axis = (this.gbWork.Location.X + 650);
                frm.Y_Axis = (this.gbWork.Location.Y + 45);
                frm.W_Width = 300;
                frm.H_Height = 350;
                if (e.KeyCode == Keys.Return) frm.EnterKeyPressed = true; else frm.EnterKeyPressed = false;
                frm.ShowDialog();
                SelItem = frm.SelItem;
                txtDeliveryAt.Text = SelItem.Text.ToString();
                System.Windows.Forms.SendKeys.Send("{TAB}");
                if (txtDeliveryAt.Text.Length == 0)
                {
                    txtDeliveryAt.Text = LastCmbTextValue.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : " + ex.Source;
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

        #region AlistPart

        private void alstHaste_Load(object sender, EventArgs e)
        {

        }
        #endregion

        /// <summary>
        /// Opens the keyword group 16 list only when the INI flag Remarks1 in SalesInvoiceNew is
        /// "T" (default "F"); with any other value the key passes through as normal typing.
        /// </summary>
        private void txtTranRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                
                string Remarks1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "Remarks1", "F");
                if (Remarks1 == "T")
                {

                    Weldano.AmisysItem SelItem;
                    ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();
                    frm.strKeyCode = "Remarks2";
                    frm.intKeyNo = 16;
                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                        frm.InputText = e.KeyCode.ToString();
                    }
                    List<Keyword> MyColl = new List<Keyword>();
                    MyColl = Program.ObjKeywordDL.FillList(16);
                    List<AmisysItem> OrdItems = new List<AmisysItem>();
                    for (int i = 0; i < MyColl.Count; i++)
                    {
                        OrdItems.Add(new Weldano.AmisysItem(MyColl[i].KeyValue__Z_KeyValue, MyColl[i].GrpNo__Z_GrpNo));
                    }
                    frm.Myitems = OrdItems;                
                    // A fixed screen position is used here instead of one derived from gbWork.
                    frm.X_Axis = 195;
                    frm.Y_Axis = 0;
                    frm.W_Width = 300;
                    frm.H_Height = 350;
                    frm.ShowDialog();
                    SelItem = frm.SelItem;
                    // No previous text is kept, so an empty choice from the list clears the
                    // remark.
                    txtTranRemarks.Text = SelItem.Text.ToString();
                    System.Windows.Forms.SendKeys.Send("{TAB}");
                }
                else
                {
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The list only opens when the INI flag Remarks2 is "T". The items are loaded from keyword
        /// group 16, the group a remark typed into the list is kept in.
        /// </summary>
        private void txtRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {

                string Remarks2 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "Remarks2", "F");
                if (Remarks2 == "T")
                {
                    Weldano.AmisysItem SelItem;
                    ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();
                    frm.strKeyCode = "Remarks";
                    frm.intKeyNo = 16;
                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                        frm.InputText = e.KeyCode.ToString();
                    }
                    List<Keyword> MyColl = new List<Keyword>();
                    MyColl = Program.ObjKeywordDL.FillList(16);
                    List<AmisysItem> OrdItems = new List<AmisysItem>();
                    for (int i = 0; i < MyColl.Count; i++)
                    {
                        OrdItems.Add(new Weldano.AmisysItem(MyColl[i].KeyValue__Z_KeyValue, MyColl[i].GrpNo__Z_GrpNo));
                    }
                    frm.Myitems = OrdItems;
                     frm.X_Axis = 195;
                    frm.Y_Axis = 0;
                    frm.W_Width = 300;
                    frm.H_Height = 350;
                    frm.ShowDialog();
                    SelItem = frm.SelItem;
                    // As with the transport remark, an empty choice overwrites what the box held.
                    txtRemarks.Text = SelItem.Text.ToString();
                    System.Windows.Forms.SendKeys.Send("{TAB}");
                }
                else
                {
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Turns a remark written as two whole numbers joined by *, /, X or x into a piece count by
        /// multiplying them, then writes the product to txtPcs. Example: "12 x 5" splits into "12 "
        /// and " 5", which Int32.Parse accepts with surrounding spaces, giving 60.
        /// </summary>
        private void txtItemRemarks_Leave(object sender, EventArgs e)
        {
            try
            {
                string search = txtItemRemarks.Text;

                if (search.Contains('X') || search.Contains('x') || search.Contains('*') || search.Contains('/'))
                {
                    int StIndexValue = 0;
                    int EndIndexValue = search.Length;
                    // The operator is chosen by priority, not by position: * first, then /, then
                    // X, then x. In "2x3*4" the split is at *, the left part "2x3" does not parse
                    // and the catch reports a FormatException.
                    if (search.Contains('*'))
                    {
                        StIndexValue = search.IndexOf('*');                       
                    }
                    else if (search.Contains('/'))
                    {
                        // A slash is split on like the others and its sides are multiplied too, so
                        // "10/3" gives 30.
                        StIndexValue = search.IndexOf('/');
                    }
                    else if (search.Contains('X'))
                    {
                        StIndexValue = search.IndexOf('X');
                    }
                    else if (search.Contains('x'))
                    {
                        StIndexValue = search.IndexOf('x');
                    }
                    int LeftNo1 = 0; int RightNo2 = 0;
                    // An operator at the start leaves an empty left part, and one at the end an
                    // empty right part; either makes Int32.Parse throw.
                    LeftNo1 = Int32.Parse(search.Substring(0, StIndexValue).ToString());
                    // The right part runs from just after the operator to the end: for "12*5",
                    // index 2 gives Substring(3, 5 - 3), which is "5".
                    RightNo2 = Int32.Parse(search.Substring(StIndexValue + 1, EndIndexValue - (StIndexValue + 1)).ToString());
                    txtPcs.Text = (LeftNo1 * RightNo2).ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Allows only characters 48 to 57 ('0' to '9') and 8 (Backspace); marking any other key
        /// Handled stops it reaching the box.
        /// </summary>
        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if(((e.KeyChar <48 || e.KeyChar > 57)&& e.KeyChar != 8))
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtTransport_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Keeps the last typed character, as text, in the form field stringKeyValue.
                stringKeyValue = e.KeyChar.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : " + ex.Source;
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

        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Same digits-and-Backspace filter as the payment days box.
                if (((e.KeyChar <48 || e.KeyChar >57)&&(e.KeyChar!=8)))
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtPcs_TextChanged_1(object sender, EventArgs e)
        {

        }

        private void dataGridView1_KeyPress(object sender, KeyPressEventArgs e)
        {
            
        }

        /// <summary>
        /// Attaches a key filter to the editing control: column 3 accepts any key, and column 34
        /// goes through the invoice digit check. The same editing control can be reused, so the
        /// handlers added on an earlier show are removed first.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell oCell = dataGridView1.CurrentCell;
                int RowCount = dataGridView1.Rows.Count;
                int ColIdx = oCell.ColumnIndex;
                int RowIdx = oCell.RowIndex;
                // The grid may reuse one editing control for many cells, so both filters are
                // removed before one is added; removing a handler that is not attached has no
                // effect, and this keeps at most one copy of each.
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
                // Uses || where CellEnter uses &&: a filter is attached for column 34, for the
                // last row, or for rows whose column 10 is not "I". Column 10 is read only when
                // the first two tests fail. Example: column 3 on a middle row holding "I" gets no
                // filter.
                if (ColIdx == 34 || RowIdx == RowCount - 1 || dataGridView1[10, RowIdx].Value.ToString() != "I")
                {
                    if (ColIdx == 3)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                    }
                    else if (ColIdx == 34)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
                    }                   
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : " + ex.Source;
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
        /// Prepares the customer list: placed at the same X offset as the item list, with the
        /// company object and the GrpCustomer group.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : " + ex.Source;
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

        private void txtAgentComPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The text box is passed by reference to the shared KeyPressValidation routine.
                KeyPressValidation(ref this.txtAgentComPer, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies the picked agent's commission into txtAgentComPer; a zero or negative id leaves
        /// the box unchanged.
        /// </summary>
        private void alstAgent_SelIndexChanged()
        {
            try
            {
                long selAgentId = alstAgent.SelId;

                if (selAgentId > 0)
                {
                    System.Data.DataTable oDT = new System.Data.DataTable();
                    // The account row is read into oDT; with no rows Rows[0] throws and the catch
                    // reports it.
                    Program.ObjAccountDL.ReadAccountNew_DataTable(selAgentId, ref oDT);

                    // A DBNull in AD_Comm gives "" from ToString, so a blank or missing commission
                    // keeps whatever the box already held.
                    if (oDT.Rows[0]["AD_Comm"] != null && oDT.Rows[0]["AD_Comm"].ToString() != "")
                    {
                        this.txtAgentComPer.Text = oDT.Rows[0]["AD_Comm"].ToString();
                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dtpChallanDate_ValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Changing the invoice date copies it into the challan, LR and order date pickers, so
        /// those follow the invoice date unless changed afterwards.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtCut_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The cut box uses the same KeyPressValidation routine as the agent commission
                // box.
                KeyPressValidation(ref this.txtCut, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the four global selection ids to 0 so another form does not pick up this
        /// invoice's customer, item, supplier or agent.
        /// </summary>
        private void frmInvoiceDRARALIONew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;

            // A new, unshown instance replaces the closed one in Program.frmZInvoiceNew, so later
            // uses of that field start from a fresh form.
            Program.frmZInvoiceNew = new frmInvoiceDRARALIONew();
        }
    }
}
