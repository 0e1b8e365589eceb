/*
 * Handles the events of a challan entry form. The first Activated event does one-time setup,
 * guarded by blnActivatedSetupDone. Several handlers open an MDI.frmList popup filled from a
 * keyword group read through Program.ObjKeywordDL.FillList and copy the chosen item's text into a
 * text box. Choosing an item loads its sale rate, then calls Fill_ListBox and Rate_calculation,
 * clearing sRateWritten before a rate is written. The sales combo drives invoice numbering through
 * ObjChallanDL, grid edits are gated by column 34 and the "I" value in column 10, and closing the
 * form resets shared selection ids.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using ABM6_Challan.DataLayer;
using Weldano;
using ABM6_Item;
using ABM6_Reports;
using ClassLibrary1;
using CrystalDecisions.CrystalReports.Engine;
using System.Drawing.Imaging;

namespace ABM_6.Forms.Challan
{
    public partial class frmChallanNewVALRALIN : Form
    {
        /// <summary>
        /// Set to true on the first Activated event and not cleared in this code, so setup runs
        /// once per form instance; the new instance created in FormClosed starts again with false.
        /// </summary>
        private bool blnActivatedSetupDone = false;

        /// <summary>
        /// Runs on every activation. Only the first call gets past the flag test and does the setup
        /// that follows.
        /// </summary>
        private void frmChallanNewVALRALIN_Activated(object sender, EventArgs e)
        {
            try
            {
                // The start is written with WriteFormLog and the end with WriteLog; a failing step
                // skips the end entry because control jumps to the catch.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // The theme and user-rights setup runs only on the first Activated event.
                // Clear_Controls runs only then too, so switching back to this form keeps
                // what was entered.
                if (blnActivatedSetupDone)
                {
                    return;
                }
                // The flag is set before any setup step runs, so if a later step throws, later
                // activations still return early and do not retry the setup.
                blnActivatedSetupDone = true;
                AmiTheme.ApplyTheme(this);

                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // With CancelButton set, pressing Esc anywhere on the form clicks btnCancel.
                this.CancelButton = btnCancel;

                // Columns are added here. Whether this creates duplicate
                // columns depends on how AddColumns handles columns that already exist.
                AddColumns();

                Fill_ComboItemGrp();
                // Clearing first keeps the combo at exactly two entries even if this code runs
                // again; index 0 is "Credit Sale" and index 1 is "Cash Sale".
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Sale");
                cmbCashCredit.Items.Add("Cash Sale");

                Clear_Controls();
                fill_comboSales();
                Fill_PrintPreview_CheckBox();
                // Only the exact value "New" puts focus on the customer list; any other SaveFlag,
                // including null, focuses the LR number box.
                if (SaveFlag == "New")
                {
                    alstCustomer.Focus();
                }
                else
                {
                    txtLrNo.Focus();
                }

                // These settings come after Clear_Controls and the combo fills, so txtTotal and
                // txtP end up editable, maroon and bold whatever those calls did to them.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = System.Drawing.Color.Maroon;

                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = System.Drawing.Color.Maroon;

                txtP.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);

                // Only txtTotal is right-aligned; txtP keeps its designer alignment.
                txtTotal.TextAlign = HorizontalAlignment.Right;
                

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // Every handler here reports errors this way: the form name, method name, message
                // and source go into LogMessage, which is shown and then written to the exception
                // log. The exception is not rethrown, so the event returns normally.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Public so code outside this form can move focus to the item list; it does nothing else.
        /// </summary>
        public void Focus_Function()
        {
            try
            {
                alstItem.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// KeyPressValidation receives the text box by reference along with the key event and
        /// decides what the meter quantity box accepts.
        /// </summary>
        private void txtMeterQty_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtMeterQty, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // A rate typed by the user is the base rate of the next recalculation.
                sRateWritten = null;
                KeyPressValidation(ref txtRate, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstCustomer_Load(object sender, EventArgs e)
        {

        }

        private void alstAgent_Load(object sender, EventArgs e)
        {

        }

        private void gbContainer_Enter(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Builds the popup list from keyword group 12. Each keyword's value becomes the item text
        /// and its group number, cast to long, becomes the item number. After the modal dialog
        /// closes, the selected item's text replaces txtTransport's text.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                Weldano.AmisysItem obj;
                MDI.frmList frm = new MDI.frmList();
                frm.strKeyCode = "Transport";
                frm.intKeyNo = 12;
                System.Collections.Generic.List<Keyword> LstTransport = new System.Collections.Generic.List<Keyword>();
                LstTransport = Program.ObjKeywordDL.FillList(12);

                System.Collections.Generic.List<Weldano.AmisysItem> items = new System.Collections.Generic.List<Weldano.AmisysItem>();

                for (int i = 0; i < LstTransport.Count; i++)
                {
                    items.Add(new Weldano.AmisysItem(LstTransport[i].KeyValue__Z_KeyValue, (long)LstTransport[i].GrpNo__Z_GrpNo));
                }

                frm.Myitems = items;

                // The popup is placed 20 pixels to the right of the text box's location and at the
                // same vertical position, with a fixed 320 by 350 size.
                frm.X_Axis = txtTransport.Location.X + 20;
                frm.Y_Axis = txtTransport.Location.Y;
                frm.W_Width = 320;
                frm.H_Height = 350;
                frm.ShowDialog();
                // The selection is read before Dispose releases the popup.
                obj = frm.SelItem;
                frm.Dispose();
                // Unlike txtTransport_KeyDown, this handler does not put the earlier text back
                // when the selection's text is empty.
                txtTransport.Text = obj.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same flow as btnTransport_Click, but uses keyword group 11 and writes the chosen text
        /// into txtDeliveryAt.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                Weldano.AmisysItem obj1;
                MDI.frmList frm1 = new MDI.frmList();
                frm1.strKeyCode = "DeliveryAt";
                frm1.intKeyNo = 11;

                System.Collections.Generic.List<Keyword> LstDelevery = new System.Collections.Generic.List<Keyword>();
                LstDelevery = Program.ObjKeywordDL.FillList(11);
                System.Collections.Generic.List<Weldano.AmisysItem> items1 = new System.Collections.Generic.List<Weldano.AmisysItem>();

                for (int i1 = 0; i1 < LstDelevery.Count; i1++)
                {
                    items1.Add(new Weldano.AmisysItem(LstDelevery[i1].KeyValue__Z_KeyValue, (long)LstDelevery[i1].GrpNo__Z_GrpNo));
                }

                frm1.Myitems = items1;
                frm1.X_Axis = txtDeliveryAt.Location.X + 20;
                frm1.Y_Axis = txtDeliveryAt.Location.Y;
                frm1.W_Width = 320;
                frm1.H_Height = 350;

                frm1.ShowDialog();
                obj1 = frm1.SelItem;
                frm1.Dispose();
                txtDeliveryAt.Text = obj1.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Selecting the whole value on entry means the first typed character replaces the old
        /// quantity instead of adding to it; the other Enter handlers below do the same for their
        /// boxes.
        /// </summary>
        private void txtMeterQty_Enter(object sender, EventArgs e)
        {
            try
            {
                txtMeterQty.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
        /// Turns Enter (character 13) into a Tab so focus moves to the next control. The form only
        /// sees keys typed in child controls when its KeyPreview property is on.
        /// </summary>
        private void frmChallanNewVALRALIN_KeyPress(object sender, KeyPressEventArgs e)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same Enter-to-Tab step for the customer list control itself.
        /// </summary>
        private void alstCustomer_KeyPress(object sender, KeyPressEventArgs e)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// A new group clears the item selection (id 0, empty text), so an item from the previous
        /// group is not kept. alstItem_SelIndexChanged with id 0 only stores 0 in the shared
        /// selection.
        /// </summary>
        private void cmbGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            alstItem.SelId = 0;
            alstItem.SelText = "";
        }


        private void alstDesign_Load(object sender, EventArgs e)
        {
        }

        private void txtNoOfBales_TextChanged(object sender, EventArgs e)
        {
        }

        private void alstItem_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Prepares the item list before it shows. The group number comes from the Value of the
        /// AmisysItem selected in cmbGroup. With no group selected, the cast yields null and
        /// reading Value throws, which the catch reports.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = gbContainer.Location.X + 120;
                alstItem.Y_Axis = gbContainer.Location.Y + 290;

                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                // The ItemFilter key in the company INI's Common section is passed through as
                // text, with "false" when the key is absent.
                alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");

            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Editability is set for the whole grid on each cell entry. Editing is allowed only in
        /// column 34, not on the last row, and only when column 10 is not "I". For example,
        /// entering column 34 of row 2 where column 10 holds "I" leaves the grid read-only. A null
        /// value in column 10 throws on ToString, and the catch reports it.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int rowCount;
                rowCount = dataGridView1.Rows.Count;
                int iColumn = cell.ColumnIndex;
                int iRow = cell.RowIndex;

                if (iColumn == 34 && iRow != rowCount - 1)
                {
                    if (dataGridView1[10, iRow].Value.ToString() != "I")
                    {
                        dataGridView1.ReadOnly = false;
                    }
                    else
                    {
                        dataGridView1.ReadOnly = true;
                    }
                }
                else
                {
                    dataGridView1.ReadOnly = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbGroup_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Any key pressed in txtTransport opens the keyword-12 popup. The current text is saved
        /// first and put back if the chosen item's text is empty. For example, with "XYZ" in the
        /// box and an empty selection, the box shows "XYZ" again.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                String StrText = txtTransport.Text.ToString();
                
                Weldano.AmisysItem obj;
                
                MDI.frmList frm = new MDI.frmList();
                frm.strKeyCode = "Transport";
                frm.intKeyNo = 12;

                // Key values 65 to 90 are the letters A to Z. For those, the key name ("A" to "Z")
                // is handed to the popup as its starting text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }

                System.Collections.Generic.List<Keyword> LstTransport = new System.Collections.Generic.List<Keyword>();
                LstTransport = Program.ObjKeywordDL.FillList(12);

                System.Collections.Generic.List<Weldano.AmisysItem> items = new System.Collections.Generic.List<Weldano.AmisysItem>();

                for (int i = 0; i < LstTransport.Count; i++)
                {
                    items.Add(new Weldano.AmisysItem(LstTransport[i].KeyValue__Z_KeyValue, (long)LstTransport[i].GrpNo__Z_GrpNo));
                }


                frm.Myitems = items;

                // This popup is placed from gbContainer's location, not from the text box as in
                // btnTransport_Click.
                frm.X_Axis = gbContainer.Location.X + 120;
                frm.Y_Axis = gbContainer.Location.Y + 95;
                frm.W_Width = 320;
                frm.H_Height = 350;

                // Tells the popup whether it was opened by Return, so it can treat that case
                // separately from a typed letter.
                if (e.KeyCode == Keys.Return) frm.EnterKeyPressed = true; else frm.EnterKeyPressed = false;


                frm.ShowDialog();
                obj = frm.SelItem;
                frm.Dispose();
                txtTransport.Text = obj.Text;

                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = StrText.ToString();
                }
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
        /// Stores the selected id in Program.oGlobal.SelectedItemId on every change, including 0.
        /// Only a positive id reads the item.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                Program.oGlobal.SelectedItemId = alstItem.SelId;
                if (alstItem.SelId > 0)
                {
                    ABM6_Item.Item objItem = new ABM6_Item.Item();
                    // The id is turned into a long by formatting it as text and parsing it back.
                    objItem = Program.ObjItemDL.ReadItem(long.Parse(alstItem.SelId.ToString()));


                    // A sale rate of 0 leaves txtRate unchanged. A non-zero rate first clears
                    // sRateWritten, as typing in txtRate does, and then replaces the text.
                    if (objItem.SaleRate1__IM_SRate1 != 0)
                    {
                        sRateWritten = null;
                        txtRate.Text = objItem.SaleRate1__IM_SRate1.ToString();
                    }
                    // The rate is written before Fill_ListBox and Rate_calculation run, so the
                    // calculation sees the item's rate.
                    Fill_ListBox();
                    Rate_calculation();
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
        /// Positions and sizes the list, then loads the accounts of the group number held in
        /// Program.oGlobal.GrpHaste, passed as text.
        /// </summary>
        private void alstHaste_ShowList()
        {
            try
            {
                alstHaste.X_Axis = gbContainer.Location.X + 640;
                alstHaste.Y_Axis = gbContainer.Location.Y + 20;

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


        private void frmChallanNewVALRALIN_KeyDown(object sender, KeyEventArgs e)
        {

        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Each change of sales type renumbers the invoice through Get_InvNo.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Get_InvNo();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets the invoice numbers from the selected sales type. The type's Text2 becomes the
        /// prefix, the prefix gives the next number for that type, and that number gives the
        /// invoice number text, which is also copied into the bale number.
        /// </summary>
        public void Get_InvNo()
        {
            try
            {
                String InvType = ((AmisysItem)cmbSales.SelectedItem).Text2.ToString();

                txtPrefix.Text = InvType;
                string stype = txtPrefix.Text;
                txtInvNo.Text = Convert.ToString(ObjChallanDL.GetInvNoTypeWise(stype));
                // An empty or non-numeric txtInvNo makes Convert.ToInt32 throw here. The catch
                // reports it, and txtInvoiceNo and txtBaleNo keep their previous values.
                int sInvnoText = Convert.ToInt32(txtInvNo.Text.ToString());
                txtInvoiceNo.Text = ObjChallanDL.GetInvoiceNumber(sInvnoText);
                txtBaleNo.Text = txtInvoiceNo.Text.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Works like txtTransport_KeyDown, but uses keyword group 11, its own position and a
        /// 300-pixel width. After the selection it also sends a Tab.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                String StrText = txtDeliveryAt.Text.ToString();
                Weldano.AmisysItem obj;
                MDI.frmList frm = new MDI.frmList();
                frm.strKeyCode = "DeliveryAt";
                frm.intKeyNo = 11;


                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }



                System.Collections.Generic.List<Keyword> LstTransport = new System.Collections.Generic.List<Keyword>();
                LstTransport = Program.ObjKeywordDL.FillList(11);
                System.Collections.Generic.List<Weldano.AmisysItem> items = new System.Collections.Generic.List<Weldano.AmisysItem>();

                for (int i = 0; i < LstTransport.Count; i++)
                {
                    items.Add(new Weldano.AmisysItem(LstTransport[i].KeyValue__Z_KeyValue, (long)LstTransport[i].GrpNo__Z_GrpNo));
                }

                frm.Myitems = items;
                frm.X_Axis = gbContainer.Location.X + 650;
                frm.Y_Axis = gbContainer.Location.Y + 40;
                frm.W_Width = 300;
                frm.H_Height = 350;

                if (e.KeyCode == Keys.Return) frm.EnterKeyPressed = true; else frm.EnterKeyPressed = false;

                frm.ShowDialog();
                obj = frm.SelItem;
                frm.Dispose();
                txtDeliveryAt.Text = obj.Text;
                // The Tab is sent before the empty-text check, and the restore below still sets
                // txtDeliveryAt directly.
                SendKeys.Send("{TAB}");

                if (txtDeliveryAt.Text.Length == 0)
                {
                    txtDeliveryAt.Text = StrText.ToString();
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

        /// <summary>
        /// Opens a popup only when the Remarks1 key in the INI's SalesInvoiceNew section is exactly
        /// "T"; a missing key reads as "F". The list comes from keyword group 16 and is shown at
        /// the fixed position 195, 0. The chosen text always replaces txtTranRemarks, with no
        /// restore and no EnterKeyPressed setting.
        /// </summary>
        private void txtTranRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string strRemarks1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "Remarks1", "F");
                if (strRemarks1 == "T")
                {
                    Weldano.AmisysItem obj;
                    MDI.frmList frm = new MDI.frmList();
                    frm.strKeyCode = "Remarks2";
                    frm.intKeyNo = 16;



                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                        frm.InputText = e.KeyCode.ToString();
                    }



                    System.Collections.Generic.List<Keyword> LstTransport = new System.Collections.Generic.List<Keyword>();
                    LstTransport = Program.ObjKeywordDL.FillList(16);
                    System.Collections.Generic.List<Weldano.AmisysItem> items = new System.Collections.Generic.List<Weldano.AmisysItem>();

                    for (int i = 0; i < LstTransport.Count; i++)
                    {
                        items.Add(new Weldano.AmisysItem(LstTransport[i].KeyValue__Z_KeyValue, (long)LstTransport[i].GrpNo__Z_GrpNo));
                    }

                    frm.Myitems = items;
                    frm.X_Axis = 195;
                    frm.Y_Axis = 00;
                    frm.W_Width = 300;
                    frm.H_Height = 350;

                    frm.ShowDialog();
                    obj = frm.SelItem;
                    frm.Dispose();
                    txtTranRemarks.Text = obj.Text;
                    SendKeys.Send("{TAB}");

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
        /// Same pattern, controlled by the Remarks2 key. It fills txtRemarks from keyword group 15.
        /// </summary>
        private void txtRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string strRemarks2 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "Remarks2", "F");
                if (strRemarks2 == "T")
                {
                    Weldano.AmisysItem obj;
                    MDI.frmList frm = new MDI.frmList();
                    frm.strKeyCode = "Remarks";
                    frm.intKeyNo = 15;



                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                        frm.InputText = e.KeyCode.ToString();
                    }



                    System.Collections.Generic.List<Keyword> LstTransport = new System.Collections.Generic.List<Keyword>();
                    LstTransport = Program.ObjKeywordDL.FillList(15);
                    System.Collections.Generic.List<Weldano.AmisysItem> items = new System.Collections.Generic.List<Weldano.AmisysItem>();

                    for (int i = 0; i < LstTransport.Count; i++)
                    {
                        items.Add(new Weldano.AmisysItem(LstTransport[i].KeyValue__Z_KeyValue, (long)LstTransport[i].GrpNo__Z_GrpNo));
                    }

                    frm.Myitems = items;
                    frm.X_Axis = 195;
                    frm.Y_Axis = 00;
                    frm.W_Width = 300;
                    frm.H_Height = 350;

                    frm.ShowDialog();
                    obj = frm.SelItem;
                    frm.Dispose();
                    txtRemarks.Text = obj.Text;
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label9_Click(object sender, EventArgs e)
        {

        }

        private void txtRemarks_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtDesign_TextChanged(object sender, EventArgs e)
        {

        }

        private void alstItem_KeyPress(object sender, KeyPressEventArgs e)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstCustomer_KeyPress_1(object sender, KeyPressEventArgs e)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void pnlButtons_Paint(object sender, PaintEventArgs e)
        {

        }

        private void txtSuffix_TextChanged(object sender, EventArgs e)
        {

        }

        private void label22_Click(object sender, EventArgs e)
        {

        }

        private void txtInvoiceNo_TextChanged(object sender, EventArgs e)
        {

        }


        private void frmChallanNewVALRALIN_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Clears the four shared selection ids and puts a new form instance in
        /// Program.frmZChallansalesNew. Later use of that reference gets a form whose
        /// blnActivatedSetupDone is false, so the first-activation setup runs again.
        /// </summary>
        private void frmChallanNewVALRALIN_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZChallansalesNew = new frmChallanNewVALRALIN();
        }

        private void frmChallanNewVALRALIN_Deactivate(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Adds a key filter to the cell's editing control. The filter is added when the cell is in
        /// column 34, is on the last row, or has a column 10 value other than "I". Within that,
        /// column 3 gets AmiGridView.AllowAll and column 34 gets
        /// AmiGridView.CheckKeyDigitForInvoice. For example, column 3 of a middle row whose column
        /// 10 is "I" gets no handler.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int rowCount;
                rowCount = dataGridView1.Rows.Count;
                int iColumn = cell.ColumnIndex;
                int iRow = cell.RowIndex;

                if (iColumn == 34 || iRow == rowCount - 1 || dataGridView1[10, iRow].Value.ToString() != "I")
                {
                    if (iColumn == 3)
                    {
                        // The handler is added with += each time editing starts; nothing here
                        // removes it.
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.AllowAll);
                    }
                    else if (iColumn == 34)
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

        private void alstItem_Load_1(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Leaves early on the last row; for other rows the handler reads the cell position and
        /// takes no further action.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int rowCount;
                rowCount = dataGridView1.Rows.Count;
                int irow = cell.RowIndex;
                int iColumn = cell.ColumnIndex;

                if (irow == rowCount - 1)
                {
                    return;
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
        /// Acts only while TextboxFalg is "Y", and resets it to "N" on that first change. For
        /// example, with the flag at "Y" and the total becoming exactly "0", the order number is
        /// cleared. A later "0", or a value such as "0.00", leaves it alone.
        /// </summary>
        private void txtTotal_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (TextboxFalg == "Y")
                {
                    if (txtTotal.Text == "0")
                    {
                        txtOrderNo.Text = "";
                    }
                    TextboxFalg = "N";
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
        /// Accepts only the digits 0 to 9 and Backspace. Every other key character is marked
        /// handled and discarded. Text pasted into the box does not pass through this filter.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)Keys.Back)
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// A new godown selection rebuilds the list through Fill_ListBox.
        /// </summary>
        private void cmbGodwon_SelectedIndexChanged(object sender, EventArgs e)
        {
            Fill_ListBox();
        }

    }
}
