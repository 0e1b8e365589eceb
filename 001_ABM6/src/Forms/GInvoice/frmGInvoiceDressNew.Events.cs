/*
 * Event handlers for a garment sales-invoice entry form, covering setup on activation, pick lists,
 * item rate lookup, grid editing rules and invoice numbering. The Activated handler reads company
 * INI settings on every activation and decides visibility, focus, time format and the auto-update
 * timer, while a blnActivated flag limits grid building and clearing to the first activation.
 * Several KeyDown and Click handlers share one pick-list pattern: they load a keyword list by
 * number from Program.ObjKeywordDL, wrap each entry as an AmisysItem, show frmList modally near
 * the field, and copy the chosen text back. Picking an item fills rate, HSN, design and unit from
 * a DataTable, where the rate source depends on the ItemRateType setting. Get_InvNo derives
 * prefix, serial and formatted invoice number from the selected sales account row. Most handlers
 * share one catch that formats LogMessage, shows it and writes it to the exception log.
 */
using System;
using System.Data;
using System.Collections.Generic;
using ABM6_Item;
using ABM6_Invoice;
using Weldano;
using ABM_6.MDI;
using ABM6_Account;
using ClassLibrary1;
using ABM6_Voucher;
using LorraTor;
using ABM6_Reference;
using System.Windows.Forms;
using System.Drawing;
using ABM6_Challan;
using System.Net.Mail;
using ABM6_Attendence;
using System.IO.Ports;
using ABM6_Complaint;
using ABM6_Quote;
using IxveRix;
using System.Reflection;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressNew : Form
    {
        /// <summary>
        /// Stays false until the first Activated call finishes its check; this lets later
        /// activations tell that AddColumns and Clear_Controls have already run.
        /// </summary>
        private bool blnActivated = false;

        /// <summary>
        /// Runs on every activation, not only the first. It reapplies theme and rights and reloads
        /// the settings from the company INI; the grid is built and the controls are cleared only
        /// on the first activation, so anything typed before switching away is kept.
        /// </summary>
        private void frmGInvoiceDressNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // Pressing Escape now clicks btnCancel; this is set again on each activation.
                this.CancelButton = btnCancel;
                // The old value is read before the flag is set, so this call still sees itself as
                // the first one; reversing the two lines would skip the grid setup forever.
                bool blnFirstActivation = !blnActivated;
                blnActivated = true;
                if (blnFirstActivation)
                {
                    AddColumns();
                    Clear_Controls();
                }

                // An empty cmbSales means no sales account exists, and Get_InvNo cannot number an
                // invoice; the user is warned on the first activation but the form stays open.
                if (cmbSales.Items.Count == 0 && blnFirstActivation)
                {
                    MessageBox.Show("Create Account of Sales (GST and TAX Invoice)");
                }


                // The PrintPriview setting further down sets chkPrintPreview.Checked after this
                // call, so the INI value decides the box's final check state.
                Fill_PrintPreview_CheckBox();


                // Default "F". Only "T" locks the customer list when an existing invoice is being
                // edited, and any other value leaves it enabled.
                string custmoreFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");


                // Only the exact text "F" hides btnOrder, so "T", "f" or a misspelt value all show
                // it.
                string strorder = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "OrderActivated", "F");
                if (strorder == "F")
                {
                    btnOrder.Visible = false;
                }
                else
                {
                    btnOrder.Visible = true;
                }


                // For a new invoice, focus starts on the customer list. Otherwise the customer
                // list is enabled or locked by custmoreFlag, and focus goes to txtLrNo.
                if (SaveFlag == "New")
                {
                    alstcustomerNew.Focus();
                }
                else
                {
                    if (custmoreFlag == "T")
                    {
                        alstcustomerNew.Enabled = false;
                        txtLrNo.Focus();
                    }
                    else
                    {
                        alstcustomerNew.Enabled = true;
                        txtLrNo.Focus();
                    }
                }


                // txtTotal and txtP are made editable and restyled to maroon bold 10pt Calibri on
                // every activation, replacing any styling set elsewhere.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = Color.Maroon;

                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = Color.Maroon;
                txtP.Font = new Font("Calibri", 10, FontStyle.Bold);

                txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;


                // Default "T", so print preview starts checked unless the key is set to something
                // else.
                string printpriview = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPriview", "T");
                if (printpriview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else
                {
                    chkPrintPreview.Checked = false;
                }

                // The caption of the item remarks label comes from the INI and falls back to
                // "Remarks".
                label14.Text = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "ItemRemarks", "Remarks");

                TimeEnable = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "TimeEnable", "T");
                TimeAutoUpdate = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "TimeAutoUpdate", "F");
                // int.Parse throws on a non-numeric value, and the catch then skips every step
                // below, including the godown and stock visibility and the End log line.
                TimeInterval = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "TimeInterval", "1"));
                TimeFormate = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "TimeFormate", "24H");

                // The Tick handler is detached before it is attached, so it is held only once
                // however often the form is activated with auto update on.
                if (TimeAutoUpdate == "T")
                {
                    timer.Tick -= new EventHandler(timer_Tick);
                    timer.Tick += new EventHandler(timer_Tick);
                    // TimeInterval is in seconds. For example, 1 gives 1000 ms and 5 gives 5000
                    // ms. A value of 0 gives Interval 0, which Timer rejects with an
                    // ArgumentOutOfRangeException.
                    timer.Interval = 1000 * TimeInterval;
                    timer.Enabled = true;
                    timer.Start();
                }

              
                // Only "F" disables the time picker, and nothing here enables it again, so it
                // stays disabled until the form closes.
                if (TimeEnable == "F")
                {
                    dtpTime.Enabled = false;
                }


                // "12H" shows 14:05:00 as 02:05:00 PM. Any other value, including the default
                // "24H", shows it as 14:05:00.
                if (TimeFormate == "12H")
                {
                    dtpTime.CustomFormat = "hh:mm:ss tt";
                }
                else
                {
                    dtpTime.CustomFormat = "HH:mm:ss";
                }

                // Godown visibility comes from the global ShowGodown value, not from this form's
                // INI section, and the label and combo are always shown or hidden together.
                if (Program.oGlobal.ShowGodown == "T")
                {
                    lblGodown.Visible = true;
                    cmbGoDown.Visible = true;
                }
                else
                {
                    lblGodown.Visible = false;
                    cmbGoDown.Visible = false;
                }

                // Default "F" hides the stock combo together with its label. Only "T" shows them.
                string strShowStock = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "StockVisible", "F");
                if (strShowStock == "T")
                {
                    label41.Visible = true;
                    cmbStock.Visible = true;
                }
                else
                {
                    label41.Visible = false;
                    cmbStock.Visible = false;
                }


                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                // Every handler in this form builds its error text in the same form, "Err ~ form ~
                // method() : message Source : source", then shows it and writes it to the
                // exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
     
        /// <summary>
        /// The box is passed by ref to KeyPressValidation, which txtRate_KeyPress also uses, so
        /// both fields share one character filter.
        /// </summary>
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
                     
        /// <summary>
        /// Opens keyword list 12 under the code "Transport", the same list txtTransport_KeyDown
        /// uses. The list is placed 20 px to the right of txtTransport, and the chosen entry's text
        /// replaces the box's content.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                frmList oFrmList = new frmList();
                oFrmList.strKeyCode = "Transport";
                oFrmList.Text = "Transport";
                oFrmList.intKeyNo = 12;

                List<Keyword> Lst = new List<Keyword>();
                // The empty list created above is replaced by the list FillList returns. Each
                // Keyword is then wrapped as an AmisysItem holding its value text and its group
                // number.
                Lst = Program.ObjKeywordDL.FillList((int)oFrmList.intKeyNo);

                List<AmisysItem> AmysLst = new List<AmisysItem>();
                for (int i = 0; i < Lst.Count; i++)
                {
                    AmysLst.Add(new AmisysItem(Lst[i].KeyValue__Z_KeyValue, Lst[i].GrpNo__Z_GrpNo));
                }

                oFrmList.Myitems = AmysLst;

                oFrmList.X_Axis = txtTransport.Location.X + 20;
                oFrmList.Y_Axis = txtTransport.Location.Y;
                oFrmList.W_Width = 320;
                oFrmList.H_Height = 350;
                // ShowDialog blocks until frmList closes, so SelItem is read only after the user
                // has picked or closed the list.
                oFrmList.ShowDialog();

                AmisysItem Objitem;
                Objitem = oFrmList.SelItem;

                txtTransport.Text = Objitem.Text;
            }
            catch (System.Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Uses keyword list 11 under the code "DeliveryAt". txtDeliveryAt_KeyDown fills the same
        /// box from list 2 under the code "City", so the button and typing offer different lists.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                frmList oFrmList = new frmList();
                oFrmList.strKeyCode = "DeliveryAt";
                oFrmList.intKeyNo = 11;

                List<Keyword> Lst = new List<Keyword>();
                Lst = Program.ObjKeywordDL.FillList((int)oFrmList.intKeyNo);

                List<AmisysItem> AmysLst = new List<AmisysItem>();
                for (int i = 0; i < Lst.Count; i++)
                {
                    AmysLst.Add(new AmisysItem(Lst[i].KeyValue__Z_KeyValue, Lst[i].GrpNo__Z_GrpNo));
                }

                oFrmList.Myitems = AmysLst;

                oFrmList.X_Axis = txtDeliveryAt.Location.X + 20;
                oFrmList.Y_Axis = txtDeliveryAt.Location.Y;
                oFrmList.W_Width = 320;
                oFrmList.H_Height = 350;
                oFrmList.ShowDialog();

                AmisysItem Objitem;
                Objitem = oFrmList.SelItem;

                txtDeliveryAt.Text = Objitem.Text;
            }
            catch (System.Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// This handler and the Enter handlers below it for txtRate, txtItemRemarks, txtChallanNo,
        /// txtLrNo and txtNoOfBales select the whole text on entry, so typing replaces the old
        /// value rather than adding to it.
        /// </summary>
        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                txtPcs.SelectAll();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Has no body. If the designer subscribes it to an event, deleting it means deleting that
        /// subscription too, and the same holds for the other empty handlers here.
        /// </summary>
        private void btnAdd_Leave(object sender, EventArgs e)
        {

        }

        private void cmbGroup_KeyPress(object sender, KeyPressEventArgs e)
        {


        }

        private void frmGInvoiceDressNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // KeyChar '\r' is 13, the same value as Keys.Return, so Enter is turned into Tab
                // and moves focus to the next control. A form's KeyPress receives keys typed in
                // its child controls only when KeyPreview is on.
                if ((Keys)e.KeyChar == Keys.Return)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        /// <summary>
        /// Sets up alstItem before its list opens, placing it from gbWork's location. If cmbGroup
        /// has no selection, the cast gives null and .Value throws, so the catch reports it and the
        /// company and ItemFilter settings are not assigned.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = gbWork.Location.X + 125;
                alstItem.Y_Axis = gbWork.Location.Y + 630;
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                // ItemFilter defaults to the text "false", not the "T"/"F" values the other
                // settings use.
                alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The grid is made read-only on each cell entry, and only the branches below unlock it.
        /// For example, with 10 rows, entering row 9 (the last) keeps it locked, while entering row
        /// 8 in column 0 unlocks it.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                dataGridView1.ReadOnly = true;

                if (e.RowIndex == dataGridView1.Rows.Count - 1) return;

                if (e.RowIndex == dataGridView1.Rows.Count - 2 && e.ColumnIndex == 0)
                {
                    dataGridView1.ReadOnly = false;
                    return;
                }
                // A row whose column 10 is null or empty stays read-only in every column except
                // column 0 of the second-last row.
                if (dataGridView1[10, e.RowIndex].Value != null && dataGridView1[10, e.RowIndex].Value.ToString() != "")
                {
                    if (dataGridView1[10, e.RowIndex].Value.ToString() == "I")
                    {
                        // On "I" rows only columns 28, 29, 40, 46, 48 and 50 become editable.
                        // Column 34 is tinted pink with them but stays read-only, and the cell
                        // just entered is shown in sea green.
                        if (e.ColumnIndex == 28 || e.ColumnIndex == 29 || e.ColumnIndex == 40 || e.ColumnIndex == 48 || e.ColumnIndex == 46 || e.ColumnIndex == 50)
                        {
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
                    else
                    {
                        // On rows whose column 10 holds something other than "I", only column 34
                        // can be edited, and only at the two row positions tested here.
                        if (e.ColumnIndex == 34 && (e.RowIndex == dataGridView1.Rows.Count - 8 || e.RowIndex == dataGridView1.Rows.Count - 32))
                        {
                            dataGridView1.ReadOnly = false;
                            return;
                        }
                    }
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbGroup_Enter(object sender, EventArgs e)
        {
        }
   

        /// <summary>
        /// Any key pressed in txtTransport opens keyword list 12. Keys A to Z have codes 65 to 90,
        /// so pressing D (68) fills the list's InputText with "D", and other keys leave it empty.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                frmList oFrmList = new frmList();
                oFrmList.strKeyCode = "Transport";
                oFrmList.Text = "Transport";
                oFrmList.intKeyNo = 12;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    oFrmList.InputText = e.KeyCode.ToString(); ;
                }

                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    oFrmList.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    oFrmList.InputText = "";
                }

                List<Keyword> Lst = new List<Keyword>();
                Lst = Program.ObjKeywordDL.FillList((int)oFrmList.intKeyNo);

                List<AmisysItem> AmysLst = new List<AmisysItem>();
                for (int i = 0; i < Lst.Count; i++)
                {
                    AmysLst.Add(new AmisysItem(Lst[i].KeyValue__Z_KeyValue, Lst[i].GrpNo__Z_GrpNo));
                }

                oFrmList.Myitems = AmysLst;

                oFrmList.X_Axis = gbWork.Location.X + 115;
                oFrmList.Y_Axis = txtTransport.Location.Y - 5;
                oFrmList.W_Width = 320;
                oFrmList.H_Height = 350;
                // EnterKeyPressed tells frmList whether Return opened it.
                if (e.KeyCode == Keys.Return) oFrmList.EnterKeyPressed = true; else oFrmList.EnterKeyPressed = false;
                oFrmList.ShowDialog();

                AmisysItem Objitem;
                Objitem = oFrmList.SelItem;

                txtTransport.Text = Objitem.Text;
                // After the chosen text is written, Tab moves focus on, so the next key goes to
                // the following field rather than reopening the list.
                SendKeys.Send("{TAB}");
            }
            catch (System.Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Handles a change of item in alstItem. It stores the id globally and, for a real item,
        /// loads its invoice data and fills the rate, HSN code, design, unit and the PCS/Mtrs
        /// choice.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {

                // The global id is updated even when SelId is 0 or less, which the check below
                // treats as no item.
                Program.oGlobal.SelectedItemId = alstItem.SelId;

                if (alstItem.SelId > 0)
                {
                    DataTable dt = new DataTable();
                    // ItemRateType picks the id passed to ReadItemInvoice_dt: "5" uses the
                    // selected rate list, "2" the customer, "4" the agent, and "1" or any other
                    // value, such as "3", passes 0.
                    string strRateType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemRateType", "1");
                    Int64 custId = 0;
                    if(strRateType == "5")
                    {
                         // If cmbratelist has no selection, the cast gives null and .Value throws,
                         // so the catch reports it and no field is filled.
                         custId = ((Weldano.AmisysItem)cmbratelist.SelectedItem).Value;
                         dt = Program.ObjItemDL.ReadItemInvoice_dt(custId, alstItem.SelId);
                         for (int i = 0; i < dt.Rows.Count; i++)
                         {
                             // A CRate above 0 wins. For example, CRate 0 with IM_SRate1 250 puts
                             // 250 in txtRate. A blank CRate makes double.Parse throw and lands in
                             // the catch.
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
                    else if (strRateType == "2")
                    {
                        custId = alstcustomerNew.SelId;
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(custId, alstItem.SelId);
                        for (int i = 0; i < dt.Rows.Count; i++)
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
                    else if (strRateType == "4")
                    {
                        custId = alstAgent.SelId;
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(custId, alstItem.SelId);
                        for (int i = 0; i < dt.Rows.Count; i++)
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
                    else if (strRateType == "1")
                    {
                        // Types "1" and the fallback both read only IM_SRate1 and ignore CRate.
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(custId, alstItem.SelId);
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            txtRate.Text = dt.Rows[0]["IM_SRate1"].ToString();
                        }
                    }
                    else
                    {
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(custId, alstItem.SelId);
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            txtRate.Text = dt.Rows[0]["IM_SRate1"].ToString();
                        }
                    }

                    // If ReadItemInvoice_dt returns no rows, none of these fields change, so the
                    // previous item's values remain on screen.
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        alstHSNCode.SelId = long.Parse(dt.Rows[0]["IM_HSNId"].ToString());
                        alstHSNCode.SelText = dt.Rows[0]["HSNCode"].ToString();

                        txtDesign.Text = dt.Rows[0]["IM_Remark1"].ToString();

                        cmbUnit.Text = dt.Rows[0]["UnitName"].ToString();
                        // The unit id and MtrsUnit are compared as strings. A match selects
                        // cmbPCSMtrs item 1 and anything else selects item 0, so the combo needs
                        // at least two items.
                        if (dt.Rows[0]["IM_UnitId"].ToString() == Program.oGlobal.MtrsUnit.ToString())
                        {
                            cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
                        }
                        else
                        {
                            cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                        }

                    }

                }

            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Places alstHaste 580 px right of and 160 px below gbWork's location, 420 px wide and 350
        /// px high, and takes its group from GrpHaste.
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
                // With the default "F" the list receives the current customer's id. With any other
                // value, CustomerId is not assigned here and keeps whatever it held before.
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ShowOnlyCustHaste", "F") == "F")
                {
                    alstHaste.CustomerId = alstcustomerNew.SelId;
                }
                alstHaste.strSectionName = "UserAccountList12";
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
                
        private void frmGInvoiceDressNew_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Any key in txtDesign opens keyword list 60, with letters A to Z typed ahead as
        /// InputText. The chosen text replaces txtDesign, which alstItem_SelIndexChanged also fills
        /// from IM_Remark1.
        /// </summary>
        private void txtDesign_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                frmList oFrmList = new frmList();
                oFrmList.strKeyCode = "DesignNo";
                oFrmList.intKeyNo = 60;


                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    oFrmList.InputText = e.KeyCode.ToString(); ;
                }

                List<Keyword> Lst = new List<Keyword>();
                Lst = Program.ObjKeywordDL.FillList((int)oFrmList.intKeyNo);

                List<AmisysItem> AmysLst = new List<AmisysItem>();
                for (int i = 0; i < Lst.Count; i++)
                {
                    AmysLst.Add(new AmisysItem(Lst[i].KeyValue__Z_KeyValue, Lst[i].GrpNo__Z_GrpNo));
                }

                oFrmList.Myitems = AmysLst;

                oFrmList.X_Axis = gbWork.Location.X + 275;
                oFrmList.Y_Axis = gbWork.Location.Y + 505;
                oFrmList.W_Width = 300;
                oFrmList.H_Height = 350;
                if (e.KeyCode == Keys.Return) oFrmList.EnterKeyPressed = true; else oFrmList.EnterKeyPressed = false;
                oFrmList.ShowDialog();

                AmisysItem Objitem;
                Objitem = oFrmList.SelItem;

                txtDesign.Text = Objitem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (System.Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// Builds the invoice number from the selected sales account. cmbSales must be data-bound,
        /// so SelectedItem is a DataRowView whose row supplies AM_Prefix, AM_Suffix and
        /// AM_IsService.
        /// </summary>
        public void Get_InvNo()
        {
            try
            {
                DataRowView dr = (DataRowView)cmbSales.SelectedItem;
                DataRow d = dr.Row;

                string x = d["AM_Prefix"].ToString();
                txtPrefix.Text = x;


                // The prefix is always taken from the account, but the suffix is filled only when
                // the box is empty, so a suffix already present is kept.
                if (txtSuffix.Text == "")
                {
                    txtSuffix.Text = d["AM_Suffix"].ToString();
                }

                txtPrefix.Text = x;
                string strPrefix = txtPrefix.Text;
                int intAcMast = 0;
                // With no SelectedValue the account id stays 0 and is still passed to
                // GetInvNoTypeWise.
                if (cmbSales.SelectedValue != null)
                    intAcMast = int.Parse(cmbSales.SelectedValue.ToString());
                txtInvNo.Text = Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(strPrefix, intAcMast));

                int TxSer;
                // The serial is parsed back to an int so GetInvoiceNumber can turn it into the
                // displayed invoice number text. A non-numeric serial makes Convert.ToInt32 throw
                // into the catch.
                TxSer = Convert.ToInt32(txtInvNo.Text.ToString());

                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(TxSer);


                // The service flag is reset first, so an account without AM_IsService never
                // inherits the previous account's tick. Convert.ToBoolean accepts only "True" or
                // "False" text in any case, so a value like "1" throws.
                chkisService.Checked = false;

                if (d["AM_IsService"] != null && d["AM_IsService"].ToString() != "")
                {
                    if (Convert.ToBoolean(d["AM_IsService"].ToString()))
                    {
                        chkisService.Checked = true;
                    }
                }

                // BaleNo defaults to "T", which copies the formatted invoice number into
                // txtBaleNo. Any other value leaves the bale number as it was.
                string baleno = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "BaleNo", "T");

                if (baleno == "T")
                {
                   

                    txtBaleNo.Text = txtInvoiceNo.Text.ToString();

                }

            }
            catch (Exception c)
            {
                 System.Windows.Forms.MessageBox.Show(c.Message);

            }

        }

        /// <summary>
        /// Any key in txtDeliveryAt opens keyword list 2 under the code "City", with letters typed
        /// ahead as InputText. After a pick, Tab moves focus on.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                frmList oFrmList = new frmList();
                oFrmList.strKeyCode = "City";
                oFrmList.intKeyNo = 2;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    oFrmList.InputText = e.KeyCode.ToString(); ;
                }

                List<Keyword> Lst = new List<Keyword>();
                Lst = Program.ObjKeywordDL.FillList((int)oFrmList.intKeyNo);

                List<AmisysItem> AmysLst = new List<AmisysItem>();
                for (int i = 0; i < Lst.Count; i++)
                {
                    AmysLst.Add(new AmisysItem(Lst[i].KeyValue__Z_KeyValue, Lst[i].GrpNo__Z_GrpNo));
                }

                oFrmList.Myitems = AmysLst;

                oFrmList.X_Axis = gbWork.Location.X + 650;
                oFrmList.Y_Axis = gbWork.Location.Y + 45;
                oFrmList.W_Width = 300;
                oFrmList.H_Height = 350;
                if (e.KeyCode == Keys.Return) oFrmList.EnterKeyPressed = true; else oFrmList.EnterKeyPressed = false;
                oFrmList.ShowDialog();

                AmisysItem Objitem;
                Objitem = oFrmList.SelItem;

                txtDeliveryAt.Text = Objitem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (System.Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Only 0 to 9 and Backspace (char 8) pass through. For example, '5' is accepted, while '-'
        /// or '.' is swallowed, so negative or fractional days cannot be typed.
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
            catch (System.Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        /// <summary>
        /// Uses the same digit and Backspace filter. Get_InvNo reads this box back with
        /// Convert.ToInt32, which needs digits only.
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
            catch (System.Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// DataGridView reuses its editing control across cells, so both handlers are removed
        /// first. Without this, moving between cells would stack duplicate KeyPress handlers on the
        /// same text box.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int rowCount = dataGridView1.Rows.Count;
                int columnIndex = cell.ColumnIndex;
                int rowIndex = cell.RowIndex;
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);

                // Short-circuit order matters: column 10 is read only when the cell is neither in
                // column 34 nor in the last row, and a null value there throws into the catch. Of
                // the cells that pass, only column 3 gets AllowAll and column 34 gets
                // CheckKeyDigitForInvoice, and other cells get neither.
                if (columnIndex == 34 || rowIndex == rowCount - 1 || dataGridView1[10, rowIndex].Value.ToString() != "I")
                {
                    if (columnIndex == 3)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                    }
                    else if (columnIndex == 34)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
                    }
                }
            }
            catch (System.Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
    }
}
