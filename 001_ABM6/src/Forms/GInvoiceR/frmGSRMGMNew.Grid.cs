/*
 * Handles printing, grid editing and form setup for this invoice form. Printing asks the
 * invoice-type dialog which report files to use, then opens one report viewer per file with a
 * shared set of named string parameters. Grid handlers copy an item row into the entry controls,
 * and most of them rerun AmiGridView.InvoiceGridCalculate_GST after edits and deletions so the
 * totals boxes stay in step. The handlers share form state: Flag becomes "E" once a row is loaded
 * for editing, which blocks row deletion; SaveFlag chooses the focus behaviour on activation;
 * blnGridChanged gates grid recalculation. Every handler catches its own exceptions, shows the
 * message and writes it to the exception log, so a failure stops only the handler it occurs in.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Weldano;
using CrystalDecisions.Shared;
using ABM_6.Reports.Master;
using System.Collections.Generic;
using System.Diagnostics;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;
using ABM_6.MDI;
using System.Linq;
using System.Reflection;
using MySql.Data.MySqlClient;
using ObbeNix;
using System.Windows.Forms.DataVisualization.Charting;

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGSRMGMNew : Form
    {
        #region print
        /// <summary>
        /// Shows the invoice-type dialog modally, then reads its item, Ids and ReportNameInvoice
        /// results. The first report name is always printed, and a second one only if the dialog
        /// returned it and it differs from the first. For example, names {"A","B"} give A.rpt then
        /// B.rpt, while {"A"} gives only A.rpt.
        /// </summary>
        public void Print_Invoice1(string StrRefIds)
        {
            ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew i = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
            // These settings must be in place before ShowDialog, because the dialog reads them
            // while it is open and the call blocks until it closes.
            i.SectionName = "DBSalesGInvoiceList";
            i.InvoiceFlag = "OLD";
            i.ShowDialog();
            string[] StrArray = i.item;
            string Ids = i.Ids;
            string[] ReportName = i.ReportNameInvoice;

            // An empty selection ends printing here, before ReportName is indexed or any viewer is
            // opened.
            if (StrArray.Length == 0)
            {
                return;
            }

            // The address checkbox becomes the "Y"/"N" value sent as the HeaderVisible parameter.
            string WithAdd = chkWithAddress.Checked ? "Y" : "N";

            // Each dialog result is a bare report name, so ".rpt" is appended to make the file
            // name the viewer loads from RptPath.
            string strReport = ReportName[0].ToString() + ".rpt";
            string strOriginal = strReport;
            // strOriginal starts equal to strReport, so with a single name the comparison below is
            // equal and no second report is produced.
            if (ReportName.Length > 1) { strOriginal = ReportName[1].ToString() + ".rpt"; }

            // Original
            Show_InvoiceReport(strReport, StrRefIds, Ids, WithAdd);

            // Copy
            if (strOriginal != strReport)
            {
                Show_InvoiceReport(strOriginal, StrRefIds, Ids, WithAdd);
            }
        }

        /// <summary>
        /// Builds one report viewer for the given file and passes every value as a named string
        /// parameter in an AmisysItem list. StrRefIds goes in as strIds1 and the dialog's Ids as
        /// strIds2, and both reports of a print run receive identical parameters.
        /// </summary>
        private void Show_InvoiceReport(string strReport, string StrRefIds, string Ids, string WithAdd)
        {
            rptViewer r = new rptViewer();
            r.ReportName = strReport;
            r.ReportPath = Program.oGlobal.RptPath;
            // DirectPrint is set to "T" only when preview is unchecked. Otherwise the viewer keeps
            // its default and shows the report on screen.
            if (!chkPrintPreview.Checked)
                r.DirectPrint = "T";
            // Read from the company INI section "DBSalesGInvoiceList", this falls back to "20"
            // when the key is missing and is passed unchanged as the DMFactor parameter.
            string MaxCounter1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");

            List<AmisysItem> al = new List<AmisysItem>();
            al.Add(new AmisysItem("HeaderVisible", 0, WithAdd, 0));
            al.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
            al.Add(new AmisysItem("strIds2", 0, Ids, 0));
            al.Add(new AmisysItem("DMFactor", 0, MaxCounter1, 0));
            al.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            al.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
            // State and StateCode are fixed literals here rather than values read from
            // configuration.
            al.Add(new AmisysItem("State", 0, "Gujarat", 0));
            al.Add(new AmisysItem("StateCode", 0, "24", 0));
            // The value is converted to text because every parameter in this list is passed as a
            // string.
            al.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
            r.ParameterList = al;
            r.Show();
        }
        #endregion Print

        /// <summary>
        /// The close confirmation depends on INI key Common/CloseWindowProbing, which defaults to
        /// "T". Any other value closes at once, and answering No keeps the form open. Every
        /// SaveFlag value ends in Close.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    DialogResult fgh;
                    fgh = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (fgh == DialogResult.No)
                    {
                        return;
                    }
                }
                if (SaveFlag == "Edit" || SaveFlag == "View")
                {

                    this.Close();
                }
                else
                {
                    this.Close();
                }
            }

            catch (Exception ex)
            {
                // Every handler builds this message as "Err ~ form ~ method() : message Source :
                // source", shows it to the user and writes it to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name.ToString() + "()  :   " + ex.Message + " Source : " + ex.Source.ToString();
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// An empty box counts as 0, and non-numeric or out-of-range text makes Convert.ToInt32
        /// throw, which the catch reports while the other boxes keep their old values. For a valid
        /// number, txtInvoiceNo and txtBaleNo both get GetInvoiceNumber's result and txtChallanNo
        /// gets the plain number. For example, "15" sets the challan to "15".
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int Strvalue = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    Strvalue = Convert.ToInt32(txtInvNo.Text);
                }

                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(Strvalue);
                txtBaleNo.Text = txtInvoiceNo.Text.ToString();
                txtChallanNo.Text = Strvalue.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name.ToString() + "()  :   " + ex.Message + " Source : " + ex.Source.ToString();
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies the current grid row into the entry controls so it can be edited. Only rows whose
        /// column 10 is "I" and whose column 1 text has no uppercase 'T' are loaded. Optional
        /// columns are copied only when non-empty, so a blank cell leaves that control's previous
        /// value in place. IntRow keeps the row index, and Flag is set to "E" at the end.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                // CurrentRow replaces the new row at once. With no current cell it is null, and
                // reading Index throws, which the catch reports.
                DataGridViewRow VSelectedRow = new DataGridViewRow();
                VSelectedRow = dataGridView1.CurrentRow;

                // Columns 1 and 10 act as filters. A row that fails either test changes nothing,
                // not even Flag.
                if (dataGridView1[10, VSelectedRow.Index].Value != null && dataGridView1[10, VSelectedRow.Index].Value.ToString() != "")
                {
                    if (dataGridView1[1, VSelectedRow.Index].Value.ToString().Contains('T')==false)
                    {
                        if (dataGridView1[10, VSelectedRow.Index].Value.ToString() == "I")
                        {
                           
                            // IntRow records which grid row is being edited, so the later update
                            // can target that same row.
                            IntRow = VSelectedRow.Index;
                            GrpId = int.Parse(dataGridView1[2, VSelectedRow.Index].Value.ToString());

                            string STRData = dataGridView1[3, VSelectedRow.Index].Value.ToString();
                            cmbGroup.Text = STRData.ToString();
                            // The item picker receives both the group text and its id from columns
                            // 3 and 2, and then the item text and id from columns 5 and 4.
                            alstItem.SelGroup = STRData.ToString();
                            alstItem.SelGroupId = GrpId;

                            int intid = int.Parse(dataGridView1[4, VSelectedRow.Index].Value.ToString());
                            string STRText = dataGridView1[5, VSelectedRow.Index].Value.ToString();

                            alstItem.SelText = STRText.ToString();
                            alstItem.SelId = intid;
                            if (dataGridView1[6, VSelectedRow.Index].Value != null && dataGridView1[6, VSelectedRow.Index].Value.ToString() != "")
                            {
                                txtCategory.Text = dataGridView1[6, VSelectedRow.Index].Value.ToString();
                            }
                            if (dataGridView1[7, VSelectedRow.Index].Value != null && dataGridView1[7, VSelectedRow.Index].Value.ToString() != "")
                            {
                                cmbGodwon.Text = dataGridView1[7, VSelectedRow.Index].Value.ToString();
                            }
                            if (dataGridView1[8, VSelectedRow.Index].Value != null && dataGridView1[8, VSelectedRow.Index].Value.ToString() != "")
                            {
                                txtRollNo.Text = (dataGridView1[8, VSelectedRow.Index].Value.ToString());
                            }

                            if (dataGridView1[11, VSelectedRow.Index].Value != null && dataGridView1[11, VSelectedRow.Index].Value.ToString() != "")
                            {
                                txtBox.Text = (dataGridView1[11, VSelectedRow.Index].Value.ToString());
                            }
                            if (dataGridView1[14, VSelectedRow.Index].Value != null && dataGridView1[14, VSelectedRow.Index].Value.ToString() != "")
                            {
                                cmbUnit.Text = dataGridView1[14, VSelectedRow.Index].Value.ToString();
                            }

                            // Columns 29 and 34 are read without a null check. A null there throws
                            // after the earlier controls are already filled, and Flag is then not
                            // set.
                            txtMeterQty.Text = dataGridView1[29, VSelectedRow.Index].Value.ToString();
                            txtRate.Text = dataGridView1[34, VSelectedRow.Index].Value.ToString();

                            if (dataGridView1[37, VSelectedRow.Index].Value != null && dataGridView1[37, VSelectedRow.Index].Value.ToString() != "")
                            {
                                // The HSN id in column 37 is parsed as long and the text comes
                                // from column 36. Either is skipped independently when its cell is
                                // blank.
                                alstHSNCode.SelId = long.Parse(dataGridView1[37, VSelectedRow.Index].Value.ToString());
                            }


                            if (dataGridView1[36, VSelectedRow.Index].Value != null && dataGridView1[36, VSelectedRow.Index].Value.ToString() != "")
                            {
                                alstHSNCode.SelText = dataGridView1[36, VSelectedRow.Index].Value.ToString();
                            }

                            if (dataGridView1[40, VSelectedRow.Index].Value != null && dataGridView1[40, VSelectedRow.Index].Value.ToString() != "")
                            {
                                txtDiscper.Text = dataGridView1[40, VSelectedRow.Index].Value.ToString();
                            }

                            if (dataGridView1[46, VSelectedRow.Index].Value != null && dataGridView1[46, VSelectedRow.Index].Value.ToString() != "")
                            {
                                txtcgstper.Text = dataGridView1[46, VSelectedRow.Index].Value.ToString();
                            }
                            if (dataGridView1[48, VSelectedRow.Index].Value != null && dataGridView1[48, VSelectedRow.Index].Value.ToString() != "")
                            {
                                txtsgstper.Text = dataGridView1[48, VSelectedRow.Index].Value.ToString();
                            }
                            if (dataGridView1[50, VSelectedRow.Index].Value != null && dataGridView1[50, VSelectedRow.Index].Value.ToString() != "")
                            {
                                txtIgstPer.Text = dataGridView1[50, VSelectedRow.Index].Value.ToString();
                            }
                            // Flag "E" marks an edit in progress, and while it is set
                            // dataGridView1_UserDeletingRow refuses every deletion.
                            Flag = "E";
                        }
                    }
                }
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name.ToString() + "()  :   " + ex.Message + " Source : " + ex.Source.ToString();
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {

            try
            {
                // The button caption changes to "Edit" before the row is checked, so it changes
                // even when the row is not eligible to be loaded.
                btnAdd.Text = "Edit";
                Fill_Controls_From_GridView();
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name.ToString() + "()  :   " + ex.Message + " Source : " + ex.Source.ToString();
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Recalculation runs only while blnGridChanged is true, so cell changes made while it is
        /// false leave the totals as they were. BaleNo is taken from txtNoOfBales first, and
        /// non-numeric text there makes int.Parse throw before any recalculation happens.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    if (txtNoOfBales.Text != null && txtNoOfBales.Text.ToString() != "")
                    {
                        AmiGridView.BaleNo = int.Parse(txtNoOfBales.Text.ToString());
                    }
                    if (SaveFlag == "Edit")
                    {
                        AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                    }
                    else
                    {
                        AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                    }
                    // The last grid row's columns 28 and 55 are copied into txtP and txtTotal.
                    // With zero rows the index is -1, so the indexer throws and the catch reports
                    // it.
                    int Rowticks = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, Rowticks - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[55, Rowticks - 1].Value.ToString();
                }
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name.ToString() + "()  :   " + ex.Message + " Source : " + ex.Source.ToString();
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs before the grid removes a row. It refuses while Flag is "E", lets only item rows
        /// (column 10 "I") reach the confirmation, and cancels every other row. Once an item row
        /// reaches the confirmation, the recalculation below runs whichever answer the user gave.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {                 

                    Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name.ToString() + "() ~   Start.");


                    if (Flag == "E")
                    {
                        MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        e.Cancel = true;
                        // Setting Visible back to true keeps a cancelled row on screen.
                        e.Row.Visible = true;
                        return;
                    }
                    int c = e.Row.Index;
                    String IsItem = "";
                    if (dataGridView1[10, c].Value.ToString() == "I")
                    {

                        IsItem = "T";
                    }


                    if (IsItem == "T")
                    {

                        // The log records the formatted value of whichever cell is current, which
                        // need not be the row being deleted.
                        Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                        Delete_RowFrom_ItemGridView(sender, e);
                    }
                    else
                    {
                        e.Cancel = true;
                        e.Row.Visible = true;
                        return;
                    }
                    AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                    Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name.ToString() + "() ~   End.");
                }
            

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name.ToString() + "()  :   " + ex.Message + " Source : " + ex.Source.ToString();
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Delete_IteFrom_INvoiceNew_GridView1()
        {
        }
        /// <summary>
        /// Asks the user to confirm an item deletion. On Yes, the deletion goes ahead, and if
        /// blnGridChanged is set the totals are recalculated while the row is still in the grid.
        /// dataGridView1_UserDeletedRow recalculates again after the row is removed. On No, the
        /// deletion is cancelled and the row stays visible.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                DialogResult DR;
                DR = MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (DR)
                {
                    case DialogResult.Yes:
                        if (blnGridChanged == true)
                        {
                            AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                        }
                        break;
                    case DialogResult.No:
                        e.Cancel = true;
                        if (e.Cancel == true)
                        {
                            e.Row.Visible = true;
                        }

                        break;
                }
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name.ToString() + "()  :   " + ex.Message + " Source : " + ex.Source.ToString();
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes each item row's index into column 0. Other rows keep their column-0 value but
        /// still use up an index, so items at rows 0, 2 and 3 get 0, 2 and 3. A null in column 10
        /// throws, and numbering stops partway.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long Rowticks = dataGridView1.Rows.Count;
                for (int i = 0; i < Rowticks; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = i;
                    }
                }
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name.ToString() + "()  :   " + ex.Message + " Source : " + ex.Source.ToString();
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Raised after the row is gone, so the totals are recalculated without it before the item
        /// rows are renumbered.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                Fill_SequenceNo();

            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name.ToString() + "()  :   " + ex.Message + " Source : " + ex.Source.ToString();
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Activated is raised each time the form becomes active, so this whole setup repeats
        /// whenever the user returns to the form. That includes adding columns, clearing controls,
        /// refilling the combos and resetting the print-preview box. The theme and user rights are
        /// applied first, before any controls are filled.
        /// </summary>
        private void frmGSRMGMNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name.ToString() + "() ~   Start.");

                //Apply theme
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                // With btnCancel set as CancelButton, Esc runs btnCancel_Click and goes through
                // the same close confirmation.
                this.CancelButton = btnCancel;
                AddColumns();
                Clear_Controls();
                fill_comboSales1();
                Fill_ComboItemGrp();
                fill_comboRateList();

                Fill_PrintPreview_CheckBox();


                // INI key SalesGInvoiceNew/custmoreFlag defaults to "F". It matters only when
                // SaveFlag is not "New": "T" locks the customer picker and any other value leaves
                // it enabled, and in both cases focus goes to the LR number.
                string custmoreFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "custmoreFlag", "F");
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


                // The two totals boxes are made editable and styled as bold maroon Calibri 10, and
                // only txtTotal is right-aligned.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = Color.Maroon;

                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = Color.Maroon;
                txtP.Font = new Font("Calibri", 10F, FontStyle.Bold);
                txtTotal.Font = new Font("Calibri", 10F, FontStyle.Bold);

                txtTotal.TextAlign = HorizontalAlignment.Right;

                // This runs after Fill_PrintPreview_CheckBox, so the INI key
                // SalesGInvoiceNew/PrintPriview (default "T") decides the checkbox state whatever
                // that method set.
                string STR = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "PrintPriview", "T");
                if (STR == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else
                {
                    chkPrintPreview.Checked = false;
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name.ToString() + "() ~   End.");
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name.ToString() + "()  :   " + ex.Message + " Source : " + ex.Source.ToString();
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Moves focus to the item picker. Like every other handler here, it reports and logs any
        /// exception instead of letting it escape.
        /// </summary>
        public void Focus_Function()
        {
            try
            {
                alstItem.Focus();
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name.ToString() + "()  :   " + ex.Message + " Source : " + ex.Source.ToString();
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtMeterQty_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The box is passed by ref to the shared validator, which receives the key event
                // and can use it to accept or reject the keystroke.
                KeyPressValidation(ref txtMeterQty, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name.ToString() + "()  :   " + ex.Message + " Source : " + ex.Source.ToString();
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name.ToString() + "()  :   " + ex.Message + " Source : " + ex.Source.ToString();
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstcustomerNew_Load(object sender, EventArgs e)
        {

        }

        private void alstAgent_Load(object sender, EventArgs e)
        {

        }
        #region btnTransport_Click()
        /// <summary>
        /// Loads keyword list 12, wraps each entry as an AmisysItem (value text plus group number)
        /// and shows it modally. The list is 320 by 350, placed 20 pixels right of txtTransport at
        /// the same height. The text of the chosen item replaces txtTransport.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem amisysItem;
                frmList l = new frmList();
                l.strKeyCode = "Transport";
                l.Text = "Transport";
                l.intKeyNo = 12;
                List<ABM6_Item.Keyword> M = new List<ABM6_Item.Keyword>();
                // FillList's keyword number matches intKeyNo, and the empty list created just
                // above is discarded.
                M = Program.ObjKeywordDL.FillList(12);

                List<AmisysItem> itemlist = new List<AmisysItem>();


                for (int i = 0; i < M.Count; i++)
                {
                    itemlist.Add(new AmisysItem(M[i].KeyValue__Z_KeyValue, M[i].GrpNo__Z_GrpNo));
                }
                l.Myitems = itemlist;
                l.X_Axis = txtTransport.Location.X + 20;
                l.Y_Axis = txtTransport.Location.Y;
                l.W_Width = 320;
                l.H_Height = 350;
                l.ShowDialog();
                amisysItem = l.SelItem;
                txtTransport.Text = amisysItem.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name.ToString() + "()  :   " + ex.Message + " Source : " + ex.Source.ToString();
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion btnTransport_Click()

        /// <summary>
        /// Works the same way as the transport picker, but uses keyword list 11, fills
        /// txtDeliveryAt and leaves the popup's caption unset.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem amisysItem;
                frmList l = new frmList();
                l.strKeyCode = "DeliveryAt";
                l.intKeyNo = 11;
                List<ABM6_Item.Keyword> M = new List<ABM6_Item.Keyword>();
                M = Program.ObjKeywordDL.FillList(11);

                List<AmisysItem> itemlist = new List<AmisysItem>();


                for (int i = 0; i < M.Count; i++)
                {
                    itemlist.Add(new AmisysItem(M[i].KeyValue__Z_KeyValue, M[i].GrpNo__Z_GrpNo));
                }
                l.Myitems = itemlist;
                l.X_Axis = txtDeliveryAt.Location.X + 20;
                l.Y_Axis = txtDeliveryAt.Location.Y;
                l.W_Width = 320;
                l.H_Height = 350;
                l.ShowDialog();
                amisysItem = l.SelItem;
                txtDeliveryAt.Text = amisysItem.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name.ToString() + "()  :   " + ex.Message + " Source : " + ex.Source.ToString();
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }



        private void txtMeterQty_Enter(object sender, EventArgs e)
        {
            try
            {
                // Selecting all the text on entry lets a new value overwrite the old one without
                // deleting it first. The other Enter handlers below do the same for their boxes.
                txtMeterQty.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name.ToString() + "()  :   " + ex.Message + " Source : " + ex.Source.ToString();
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name.ToString() + "()  :   " + ex.Message + " Source : " + ex.Source.ToString();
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name.ToString() + "()  :   " + ex.Message + " Source : " + ex.Source.ToString();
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name.ToString() + "()  :   " + ex.Message + " Source : " + ex.Source.ToString();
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name.ToString() + "()  :   " + ex.Message + " Source : " + ex.Source.ToString();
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
        /// Turns Enter into Tab so Enter moves to the next control. A form-level KeyPress only
        /// receives keystrokes when the form's KeyPreview is on.
        /// </summary>
        private void frmGSRMGMNew_KeyPress(object sender, KeyPressEventArgs e)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name.ToString() + "()  :   " + ex.Message + " Source : " + ex.Source.ToString();
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The customer picker gets the same Enter-as-Tab behaviour at control level.
        /// </summary>
        private void alstcustomerNew_KeyPress(object sender, KeyPressEventArgs e)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name.ToString() + "()  :   " + ex.Message + " Source : " + ex.Source.ToString();
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Places the item popup at fixed offsets from gbWork: 125 pixels across and 630 (150 +
        /// 480) down. The group filter comes from the selected group combo item, so with nothing
        /// selected the cast yields null, reading Value throws and the catch reports it.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = gbWork.Location.X + 125;
                alstItem.Y_Axis = gbWork.Location.Y + 150 + 480;
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                // INI key Common/ItemFilter defaults to the string "false" and is passed through
                // as text rather than parsed.
                alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name.ToString() + "()  :   " + ex.Message + " Source : " + ex.Source.ToString();
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void gbWork_Enter(object sender, EventArgs e)
        {

        }
    }
}
