/*
 * Drives the sales invoice entry form for dress items: it handles form activation, the item grid,
 * the keyword pickers and the key filters on its text boxes. Activation reads company INI settings
 * once per showing, and builds the columns and clears the fields only on the first showing.
 * Picking an item in alstItem fills the rate, HSN code, design, unit and PCS/Mtrs fields from one
 * item query, with the rate source chosen by the ItemRateType setting. Grid cell entry and
 * editing-control events work together: CellEnter decides which cells may be edited, and
 * EditingControlShowing attaches the key filter for the column being edited. Deleting a row
 * recalculates GST and then renumbers the item rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;

using System.Xml.Serialization;
using System.Reflection;
using Weldano;
using System.Runtime.Serialization.Json;
using Newtonsoft.Json;
using ABM6_Invoice;
using ABM6_Item;
using ABM6_Complaint;
using ABM6_Voucher;
using LorraTor;
using ABM6_Account;

using IxveRix;
using System.Windows.Forms.DataVisualization.Charting;
using ABM6_Reports;
using ABM_6;
using ABM6_Reference;
using ClassLibrary1;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressDiscNew : Form
    {
      
        public void Fill_SequenceNo()
        {
            try
            {
                long rows = dataGridView1.Rows.Count;

                for (int j = 0; j < rows; j++)
                {
                    if (dataGridView1[10, j].Value.ToString() == "I")
                    {
                        dataGridView1[0, j].Value = j;
                    }
                }



            }
            catch (Exception Ex)
            {
                // Every handler here reports errors the same way: the message names the form, the
                // running method, the exception text and its source, and it is shown to the user
                // and also written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

      

        #region Grid
        #region Grid Loding

        /// <summary>
        /// Runs after the user has removed a grid row, so totals and row numbers must be rebuilt
        /// from the rows that remain.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
              
                // The grid is passed by reference to the shared GST calculation, which works on
                // the rows still in it.
                Weldano.AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                                 
                // Renumbering runs after the recalculation, so column 0 again matches row
                // positions once the deletion has shifted the rows below it up.
                Fill_SequenceNo();
               
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Refreshes the time picker with the current time on each timer tick when the
        /// TimeAutoUpdate setting is on.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            try
            {
                dtpTime.Value = DateTime.Now.ToLocalTime();
            }
            catch (Exception)
            {


            }


        }

        /// <summary>
        /// Starts true and is cleared during the first Activated call; nothing in this file sets it
        /// back to true.
        /// </summary>
        private bool blnFirstActivation = true;

        /// <summary>
        /// Columns are added, the controls cleared and a missing sales account reported on the
        /// first activation only, so a return from a picker or another window keeps the invoice
        /// being entered. Theme and INI-driven settings are reapplied each time.
        /// </summary>
        private void frmGInvoiceDressDiscNew_Activated(object sender, EventArgs e)
        {
            try
            {
                // Theme and user rights are applied on every activation, before the
                // first-activation setup below.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                // Makes the Escape key press btnCancel while this form is active.
                this.CancelButton = btnCancel;
                if (blnFirstActivation)
                {
                    blnFirstActivation = false;
                    AddColumns();
                    Clear_Controls();

                    // Only the zero-account case does anything here; one or several sales accounts
                    // pass through without action.
                    if (cmbSales.Items.Count == 1)
                    {
                    }
                    else if (cmbSales.Items.Count > 1)
                    {
                    }
                    else if (cmbSales.Items.Count == 0)
                    {
                        MessageBox.Show("Create Account of Sales (GST and TAX Invoice)");
                    }
                }

                // The print-preview box set here is then overridden by the PrintPriview INI value
                // read a few lines below, so the INI value decides the final state.
                Fill_PrintPreview_CheckBox(); 

                // With the default "F" for custmoreFlag, the customer picker stays enabled when an
                // existing invoice is opened.
                string valuecustomer = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
                string OrderActivated = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "OrderActivated", "F");

                // Any OrderActivated value other than "F" shows the order button, so a missing key
                // hides it.
                if (OrderActivated == "F")
                {
                    btnOrder.Visible = false;
                }
                else
                {
                    btnOrder.Visible = true;
                }

                // A new invoice starts at the customer picker; otherwise focus goes to the LR
                // number and the customer picker is locked only when custmoreFlag is "T".
                if (SaveFlag == "New")
                {
                    alstcustomerNew.Focus();
                }
                else
                {
                    if (valuecustomer == "T")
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

                // The total and txtP boxes are made editable and styled maroon, bold and
                // right-aligned on every activation, whatever state they were left in.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = Color.Maroon;

                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = Color.Maroon;

                txtP.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);

                txtTotal.TextAlign = HorizontalAlignment.Right;
                // Any value other than "T" clears the print-preview box; a missing key gives "T"
                // and so a checked box.
                string chkprint = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPriview", "T");
                if (chkprint == "T")
                {
                    chkPrintPreview.Checked = true;
                } else { chkPrintPreview.Checked = false; }

                // The remarks label caption comes from the INI, with "Remarks" used when the key
                // is missing.
                label14.Text = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "ItemRemarks", "Remarks");


                //========== Time show
                TimeEnable = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "TimeEnable", "T");
                TimeAutoUpdate = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "TimeAutoUpdate", "F");
                // TimeInterval is in seconds; a non-numeric value makes int.Parse throw, which
                // skips the rest of the time setup and the end-of-method log line.
                TimeInterval = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "TimeInterval", "1"));
                TimeFormate = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "TimeFormate", "24H");

                if (TimeAutoUpdate == "T")
                {
                    timer.Tick += new EventHandler(timer_Tick);
                    // Converts seconds to milliseconds: the default "1" gives 1000 ms, and a
                    // setting of 5 gives 5000 ms.
                    timer.Interval = 1000 * TimeInterval; // in miliseconds
                    timer.Enabled = true;
                    timer.Start();
                }
                // Only "F" disables the time picker; the default "T" and any other value leave it
                // as it was.
                if (TimeEnable == "F")
                {
                    dtpTime.Enabled = false;
                }
                // "12H" shows a time such as 02:30:15 PM; any other value, including the default
                // "24H", shows 14:30:15.
                if (TimeFormate == "12H")
                {
                    dtpTime.CustomFormat = "hh:mm:ss tt";
                }
                else
                {
                    dtpTime.CustomFormat = "HH:mm:ss";
                }
                //==========

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #endregion

        #endregion

        #region RateFiling

        /// <summary>
        /// Pieces and rate entry share one validation routine, each handler passing its own text
        /// box with the key event.
        /// </summary>
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion


        #region TEXTBOX

        /// <summary>
        /// Fills a picker with keyword list 12, turning each keyword into an item of its value and
        /// group number, shows it modally beside txtTransport and copies the chosen text back into
        /// the box.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem SelItem;
                ABM_6.MDI.frmList objfrmList = new ABM_6.MDI.frmList();
                objfrmList.strKeyCode = "Transport";
                objfrmList.Text = "Transport";
                objfrmList.intKeyNo = 12;
                List<ABM6_Item.Keyword> lst = new List<ABM6_Item.Keyword>();
                lst = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> myLocals = new List<AmisysItem>();
                for (int i = 0; i < lst.Count; ++i)
                {
                    myLocals.Add(new AmisysItem(lst[i].KeyValue__Z_KeyValue, lst[i].GrpNo__Z_GrpNo));
                }
                objfrmList.Myitems = myLocals;
                // Position is taken from the text box location, which is relative to the box's
                // parent container, plus 20 pixels to the right.
                objfrmList.X_Axis = (this.txtTransport.Location.X + 20);
                objfrmList.Y_Axis = this.txtTransport.Location.Y;
                objfrmList.W_Width = 320;
                objfrmList.H_Height = 350;
                objfrmList.ShowDialog();
                SelItem = objfrmList.SelItem;
                // Reads SelItem.Text with no check, so the copy relies on the picker always
                // returning an item after ShowDialog.
                txtTransport.Text = SelItem.Text;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

      

        /// <summary>
        /// Works like the transport button with keyword list 11, but sets no window caption; typing
        /// in txtDeliveryAt opens keyword list 2 instead.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem SelItem;
                ABM_6.MDI.frmList objfrmList = new ABM_6.MDI.frmList();
                objfrmList.strKeyCode = "DeliveryAt";
                objfrmList.intKeyNo = 11;
                List<ABM6_Item.Keyword> lst = new List<ABM6_Item.Keyword>();
                lst = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> myLocals = new List<AmisysItem>();
                for (int i = 0; i < lst.Count; ++i)
                {
                    myLocals.Add(new AmisysItem(lst[i].KeyValue__Z_KeyValue, lst[i].GrpNo__Z_GrpNo));
                }
                objfrmList.Myitems = myLocals;
                objfrmList.X_Axis = (this.txtDeliveryAt.Location.X + 20);
                objfrmList.Y_Axis = this.txtDeliveryAt.Location.Y;
                objfrmList.W_Width = 320;
                objfrmList.H_Height = 350;
                objfrmList.ShowDialog();
                SelItem = objfrmList.SelItem;
                txtDeliveryAt.Text = SelItem.Text;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                // Selecting the whole text on entry lets the next keystroke replace the value
                // instead of adding to it; the Enter handlers below do the same for their own
                // boxes.
                txtPcs.SelectAll();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

      

        private void btnAdd_Leave(object sender, EventArgs e)
        {
        }

        #endregion
       

        #region Checkbox

        #endregion

        #region Groupbox


        #endregion

        #region ComboBox

       

        private void cmbGroup_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        #endregion

       

        #region Command Button

        #endregion


        #region Keypress
        /// <summary>
        /// Turns Enter into Tab so the user moves through the fields with Enter.
        /// </summary>
        private void frmGInvoiceDressDiscNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Return)
                {
                    // SendKeys queues a Tab keystroke for the active window, which moves focus to
                    // the next control in tab order.
                    System.Windows.Forms.SendKeys.Send("{TAB}");
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        /// <summary>
        /// Prepares the item list before it opens: position relative to gbWork, the group taken
        /// from cmbGroup, the company object and the search mode from the ItemFilter setting.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = this.gbWork.Location.X + 125;
                alstItem.Y_Axis = this.gbWork.Location.Y + 630;
                // With no group selected the cast gives null and reading Value throws, which the
                // catch reports, leaving the other list settings unset.
                alstItem.GrpNo = ((AmisysItem)this.cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                // SearchFlag takes the raw INI text, with "false" used when the key is missing.
                alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

     
        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {
          
        }

        /// <summary>
        /// Sets the whole grid read-only on each cell entry and unlocks it only for the cases
        /// below, so a cell is editable only while it is current and one of those cases applies.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {

                dataGridView1.ReadOnly = true;


                // The last row is never unlocked, because this test skips every case below for it.
                if (e.RowIndex != dataGridView1.Rows.Count - 1)
                {
                    // Column 0 of the second-to-last row is editable. With 20 rows, entering row
                    // 18 at column 0 unlocks the grid, while row 19 stays locked.
                    if (e.RowIndex == dataGridView1.Rows.Count - 2 && e.ColumnIndex == 0)
                    {
                        dataGridView1.ReadOnly = false;
                        return;
                    }

                    // A null or empty type in column 10 leaves the grid locked, and this check
                    // keeps ToString from running on a null value.
                    if (dataGridView1[10, e.RowIndex].Value != null && dataGridView1[10, e.RowIndex].Value.ToString() != "")
                    {
                        if (dataGridView1[10, e.RowIndex].Value.ToString() == "I")
                        {
                            // On item rows only these six columns are editable. All six, plus
                            // column 34, get a pink selection color and the entered cell gets sea
                            // green; the colors stay on the cell style after focus moves.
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
                            // On rows of any other type only column 34 is editable, and only on
                            // the row eight from the end: with 20 rows, that is row 12.
                            if (e.ColumnIndex == 34 && e.RowIndex == dataGridView1.Rows.Count - 8)
                            {
                                dataGridView1.ReadOnly = false;
                                return;
                            }
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbGroup_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the transport picker on any key press in the box, seeded with the typed letter,
        /// then copies the choice back and tabs onward.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem SelItem;
                ABM_6.MDI.frmList objfrmList = new ABM_6.MDI.frmList();
                objfrmList.strKeyCode = "Transport";
                objfrmList.Text = "Transport";
                objfrmList.intKeyNo = 12;
                // Key values 65 to 90 are the letter keys A to Z, whose KeyCode name is the letter
                // itself, such as "T".
                if ((e.KeyValue >= 65) && (e.KeyValue <= 90))
                {
                    objfrmList.InputText = e.KeyCode.ToString();
                }
                // Repeats the letter test on KeyCode and gives every other key an empty seed, so
                // this test decides the final InputText.
                if ((System.Convert.ToInt32(e.KeyCode) >= 65) && (System.Convert.ToInt32(e.KeyCode) <= 90))
                {
                    objfrmList.InputText = System.Convert.ToString(e.KeyCode);
                }
                else
                {
                    objfrmList.InputText = "";
                }
                List<ABM6_Item.Keyword> lst = new List<ABM6_Item.Keyword>();
                lst = Program.ObjKeywordDL.FillList(objfrmList.intKeyNo);
                List<AmisysItem> myLocals = new List<AmisysItem>();
                for (int i = 0; i < lst.Count; ++i)
                {
                    myLocals.Add(new AmisysItem(lst[i].KeyValue__Z_KeyValue, lst[i].GrpNo__Z_GrpNo));
                }
                objfrmList.Myitems = myLocals;
                objfrmList.X_Axis = gbWork.Location.X + 115;
                objfrmList.Y_Axis = this.txtTransport.Location.Y - 5;
                objfrmList.W_Width = 320;
                objfrmList.H_Height = 350;
                // Tells the picker whether Enter opened it; it is a new picker each time, so the
                // flag never carries over between key presses.
                if (e.KeyCode == Keys.Return)
                    objfrmList.EnterKeyPressed = true;
                else
                    objfrmList.EnterKeyPressed = false;

                objfrmList.ShowDialog();
                SelItem = objfrmList.SelItem;
                txtTransport.Text = SelItem.Text;
                // After the choice is copied, Tab moves focus off the box, so the next key press
                // does not reopen the picker at once.
                SendKeys.Send("{TAB}");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Publishes the chosen item id globally and, for a real id above zero, fills the rate and
        /// the item details from ReadItemInvoice_dt.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                Program.oGlobal.SelectedItemId = alstItem.SelId;


                if (alstItem.SelId > 0)
                {
                    DataTable dt = new DataTable();

                    // ItemRateType chooses the first argument for the item query: "5" uses the
                    // selected rate list, "2" the customer, "4" the agent, and "1" or anything
                    // else uses 0.
                    string irt = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemRateType", "1");
                    long necId = 0;
                    if (irt == "5")
                    {
                        necId = ((AmisysItem)cmbratelist.SelectedItem).Value;

                        dt = Program.ObjItemDL.ReadItemInvoice_dt(necId, alstItem.SelId);
                        // Every pass reads row 0, so only the first returned row counts, and an
                        // empty table leaves txtRate unchanged. For "5", "2" and "4" a CRate above
                        // zero wins over IM_SRate1; for example, a CRate of 0 shows IM_SRate1,
                        // while 125.5 shows 125.5.
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            // A DBNull CRate converts to an empty string, and double.Parse of that
                            // throws, which skips the remaining fields.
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
                    else if (irt == "2")
                    {
                        necId = alstcustomerNew.SelId;

                        dt = Program.ObjItemDL.ReadItemInvoice_dt(necId, alstItem.SelId);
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
                    else if (irt == "4")
                    {
                        necId = alstAgent.SelId;

                        dt = Program.ObjItemDL.ReadItemInvoice_dt(necId, alstItem.SelId);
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
                    else if (irt == "1")
                    {
                        // Modes "1" and the fallback query with id 0 and show only the standard
                        // rate IM_SRate1, never CRate.
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(necId, alstItem.SelId);
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            txtRate.Text = dt.Rows[0]["IM_SRate1"].ToString();

                        }
                    }
                    else
                    {
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(necId, alstItem.SelId);
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            txtRate.Text = dt.Rows[0]["IM_SRate1"].ToString();

                        }
                    }
                    // Reads row 0 again for the HSN code, design, unit and PCS/Mtrs choice; with
                    // no rows these fields keep their earlier values.
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {

                        alstHSNCode.SelId = long.Parse(dt.Rows[0]["IM_HSNId"].ToString());
                        alstHSNCode.SelText = dt.Rows[0]["HSNCode"].ToString();
                        txtDesign.Text = dt.Rows[0]["IM_Remark1"].ToString();
                        cmbUnit.Text = dt.Rows[0]["UnitName"].ToString();
                        // Unit ids are compared as text: a match with the global metres unit picks
                        // the second PCS/Mtrs entry and any other unit picks the first, so the
                        // combo needs at least two items.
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }




        /// <summary>
        /// Places the haste list to the right within gbWork and limits it to the haste group before
        /// it opens.
        /// </summary>
        private void alstHaste_ShowList()
        {
            try
            {

                this.alstHaste.X_Axis = this.gbWork.Location.X + 580;
                this.alstHaste.Y_Axis = this.gbWork.Location.Y + 160;
                this.alstHaste.W_Width = 420;
                this.alstHaste.H_Height = 350;
                this.alstHaste.objCmp = Program.MyCmp2;
                this.alstHaste.GrpNo = Program.oGlobal.GrpHaste.ToString();
                string spcified = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ShowOnlyCustHaste", "F");
                // When ShowOnlyCustHaste is "F", which is also the default, the list gets the
                // current customer's id; any other value leaves CustomerId as it already was.
                if (spcified == "F")
                {
                    alstHaste.CustomerId = alstcustomerNew.SelId;
                }
                this.alstHaste.strSectionName = "UserAccountList12";
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmGInvoiceDressDiscNew_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Opens the design-number picker from keyword list 60 on any key press in txtDesign, then
        /// copies the choice and tabs onward.
        /// </summary>
        private void txtDesign_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem SelItem;
                ABM_6.MDI.frmList objfrmList = new ABM_6.MDI.frmList();
                objfrmList.strKeyCode = "DesignNo";
                objfrmList.intKeyNo = 60;
                // Only letter keys set a seed here; for other keys InputText keeps the picker's
                // own starting value, because there is no else branch as in the transport handler.
                if ((e.KeyValue >= 65) && (e.KeyValue <= 90))
                {
                    objfrmList.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> lst = new List<ABM6_Item.Keyword>();
                lst = Program.ObjKeywordDL.FillList(objfrmList.intKeyNo);
                List<AmisysItem> myLocals = new List<AmisysItem>();
                for (int i = 0; i < lst.Count; ++i)
                {
                    myLocals.Add(new AmisysItem(lst[i].KeyValue__Z_KeyValue, lst[i].GrpNo__Z_GrpNo));
                }
                objfrmList.Myitems = myLocals;
                objfrmList.X_Axis = gbWork.Location.X + 275;
                objfrmList.Y_Axis = this.gbWork.Location.Y + 505;
                objfrmList.W_Width = 300;
                objfrmList.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    objfrmList.EnterKeyPressed = true;
                else
                    objfrmList.EnterKeyPressed = false;

                objfrmList.ShowDialog();
                SelItem = objfrmList.SelItem;
                txtDesign.Text = SelItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Builds the next invoice number from the selected sales account: its prefix gives a
        /// type-wise serial, and the serial gives the formatted invoice number.
        /// </summary>
        public void Get_InvNo()
        {
            try
            {
                // The sales combo items are DataRowViews, so the account's AM_Prefix column can be
                // read from the bound row; with nothing selected the cast gives null and Row
                // throws.
                System.Data.DataRowView ocurrentview = (System.Data.DataRowView)cmbSales.SelectedItem;

                DataRow rows = ocurrentview.Row;
                string sale_prefix = rows["AM_Prefix"].ToString();
                txtPrefix.Text = sale_prefix;






                txtPrefix.Text = sale_prefix;
                string m = txtPrefix.Text;

                // The serial depends only on the prefix, so accounts that share a prefix share one
                // number series.
                txtInvNo.Text = Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(m));


                // The serial must parse as an int; a non-numeric result throws, leaving txtInvNo
                // set and txtInvoiceNo unchanged.
                int p = Convert.ToInt32(txtInvNo.Text.ToString());
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(p);
                // The bale number starts as a copy of the invoice number.
                txtBaleNo.Text = txtInvoiceNo.Text.ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Despite the box's name, this picker lists keyword list 2 under the City key code and
        /// places it near the top right of gbWork.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem SelItem;
                ABM_6.MDI.frmList objfrmList = new ABM_6.MDI.frmList();
                objfrmList.strKeyCode = "City";
                objfrmList.intKeyNo = 2;
                if ((e.KeyValue >= 65) && (e.KeyValue <= 90))
                {
                    objfrmList.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> lst = new List<ABM6_Item.Keyword>();
                lst = Program.ObjKeywordDL.FillList(objfrmList.intKeyNo);
                List<AmisysItem> myLocals = new List<AmisysItem>();
                for (int i = 0; i < lst.Count; ++i)
                {
                    myLocals.Add(new AmisysItem(lst[i].KeyValue__Z_KeyValue, lst[i].GrpNo__Z_GrpNo));
                }
                objfrmList.Myitems = myLocals;
                objfrmList.X_Axis = this.gbWork.Location.X + 650;
                objfrmList.Y_Axis = this.gbWork.Location.Y + 45;
                objfrmList.W_Width = 300;
                objfrmList.H_Height = 350;

                if (e.KeyCode == Keys.Return)
                    objfrmList.EnterKeyPressed = true;
                else
                    objfrmList.EnterKeyPressed = false;

                objfrmList.ShowDialog();
                SelItem = objfrmList.SelItem;
                txtDeliveryAt.Text = SelItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Accepts only the digits 0 to 9 and backspace (char 8); every other character, including
        /// '.', '-' and space, is swallowed. For example, "30" can be typed but "3a" stops at "3".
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same digit-and-backspace filter as the payment-days box, so a manual invoice number
        /// stays whole-number text.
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region Grid Editing
        /// <summary>
        /// Sets the key filter each time a cell's editor appears, because the grid reuses one
        /// editing control for many cells and handlers from a previous cell would still be
        /// attached.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell curCell = dataGridView1.CurrentCell;

                int tmpRowCount = dataGridView1.Rows.Count;
                int colNo = curCell.ColumnIndex;
                int rowNo = curCell.RowIndex;
                // Both handlers are removed first; removing a delegate that is not attached does
                // nothing, and a new delegate for the same static method counts as equal, so this
                // detaches the earlier one.
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);

                // Column 10 is read only when the cell is outside column 34 and not on the last
                // row, so a null type there throws only in that case.
                if (colNo == 34 || rowNo == (tmpRowCount - 1) || dataGridView1[10, rowNo].Value.ToString() != "I")
                {
                    // Column 3 takes any key and column 34 takes the invoice digit check. Example:
                    // on an item row column 3 gets no filter, while on a non-item row it gets
                    // AllowAll.
                    if (colNo == 3)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.AllowAll);
                    }
                    else if (colNo == 34)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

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
        #region NavigationKeys
        #endregion
    }
}
