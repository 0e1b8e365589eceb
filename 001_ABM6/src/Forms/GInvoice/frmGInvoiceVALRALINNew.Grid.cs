/*
 * Handles the invoice-line grid of a goods invoice entry form: printing, loading a grid row back
 * into the entry controls for editing, recalculating GST totals, deleting rows, first-time setup
 * on activation, two keyword pickers and per-cell editability. Rows in dataGridView1 carry a
 * hidden marker column, and only rows marked "I" (item rows) can be edited, deleted or renumbered;
 * other rows are treated as text rows. Double-clicking a row copies it into the controls and sets
 * Flag to "E", which then blocks row deletion. A deletion runs UserDeletingRow (the guards and the
 * confirmation), the removal itself, then UserDeletedRow (recalculation and renumbering of
 * grdIndex). Totals come from AmiGridView.InvoiceGridCalculate_GST and are read from the grid's
 * last row.
 */
using System;
using System.Windows.Forms;
using ClassLibrary1;
using Weldano;
using System.Data.SqlClient;
using Microsoft.Win32;
using System.Drawing;
using System.Collections.Generic;
using System.Reflection;
using ABM6_Invoice;
using ABM6_Item;
using LorraTor;
using Newtonsoft.Json;
using System.Linq;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceVALRALINNew : Form
    {
        # region "Print Invoice"
        /// <summary>
        /// Asks the user for invoice print types through a modal picker, then opens one or two
        /// report viewers with the same parameter list. StrRefIds is passed as strIds1 and the
        /// picker's Ids as strIds2. The method has no try/catch, so an exception from the picker or
        /// a viewer goes to the caller.
        /// </summary>
        public void Print_Invoice1(string StrRefIds)
        {
            int intRow = dataGridView1.Rows.Count - 1;

            string option = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");

            // The picker is shown modally, so its item, Ids and ReportNameInvoice properties are
            // read only after the user closes it.
            Forms.Invoice.frmInvoiceMultiTypeNew frminvKind = new Invoice.frmInvoiceMultiTypeNew();
            frminvKind.SectionName = "DBSalesGInvoiceList";
            frminvKind.InvoiceFlag = "OLD";
            frminvKind.ShowDialog();
            string[] items = frminvKind.item;
            string[] ReportName;
            string Ids = frminvKind.Ids;
            ReportName = frminvKind.ReportNameInvoice;
            // An empty selection prints nothing. When items is not empty, the code expects
            // ReportName to hold at least one entry, because ReportName[0] is read without a
            // length check.
            if (items.Length == 0)
            {
                return;
            }
            else
            {
                int itemCount = items.Length;

                // chkWithAddress becomes the HeaderVisible report parameter, "Y" when checked and
                // "N" otherwise.
                string strHeaderVisible = "N";
                if (chkWithAddress.Checked == true)
                {
                    strHeaderVisible = "Y";
                }
                else
                {
                    strHeaderVisible = "N";
                }

                // The first viewer always uses the first report name, with ".rpt" appended.
                Reports.Master.rptViewer Formviewer = new Reports.Master.rptViewer();
                Formviewer.ReportName = ReportName[0].ToString() + ".rpt";

                // ReportName1 holds the second name when there is one, so the comparison below
                // decides between one viewer and two. With names {"InvA"} or {"InvA","InvA"},
                // ReportName1 equals "InvA.rpt" and a single viewer opens. With {"InvA","InvB"},
                // two viewers open, the first for InvA.rpt and the second for InvB.rpt.
                string ReportName1 = ReportName[0].ToString() + ".rpt";
                if (ReportName.Length > 1)
                {
                    ReportName1 = ReportName[1].ToString() + ".rpt";
                }

                // Single-report case: one viewer gets the report path, the direct-print choice and
                // the parameter list.
                if (ReportName1 == Formviewer.ReportName)
                {
                    Formviewer.ReportPath = Program.oGlobal.RptPath;

                    // DirectPrint is set to "T" only when preview is unchecked. Otherwise it keeps
                    // the viewer's own default.
                    if (chkPrintPreview.Checked == false)
                    {
                        Formviewer.DirectPrint = "T";
                    }

                    // MaxCounter1 comes from the company INI with "20" as its default, and it is
                    // passed to the report as DMFactor.
                    string MaxCounter1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    // Parameters are added by name, and the report looks them up by those names.
                    // State and StateCode are fixed literals here, while the GST number and
                    // charges group come from Program.oGlobal.
                    List<AmisysItem> CrystalParaList = new List<AmisysItem>();
                    {
                        CrystalParaList.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                        CrystalParaList.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
                        CrystalParaList.Add(new AmisysItem("strIds2", 0, Ids, 0));
                        CrystalParaList.Add(new AmisysItem("DMFactor", 0, MaxCounter1, 0));
                        CrystalParaList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));

                        CrystalParaList.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                        CrystalParaList.Add(new AmisysItem("State", 0, "Gujarat", 0));
                        CrystalParaList.Add(new AmisysItem("StateCode", 0, "24", 0));
                        CrystalParaList.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                    }

                    Formviewer.ParameterList = CrystalParaList;

                    Formviewer.Show();
                }
                else
                {
                    // Two-report case: the first viewer is prepared exactly as in the
                    // single-report branch.
                    Formviewer.ReportPath = Program.oGlobal.RptPath;

                    if (chkPrintPreview.Checked == false)
                    {
                        Formviewer.DirectPrint = "T";
                    }

                    string MaxCounter1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    List<AmisysItem> CrystalParaList = new List<AmisysItem>();
                    {
                        CrystalParaList.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                        CrystalParaList.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
                        CrystalParaList.Add(new AmisysItem("strIds2", 0, Ids, 0));
                        CrystalParaList.Add(new AmisysItem("DMFactor", 0, MaxCounter1, 0));
                        CrystalParaList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));

                        CrystalParaList.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                        CrystalParaList.Add(new AmisysItem("State", 0, "Gujarat", 0));
                        CrystalParaList.Add(new AmisysItem("StateCode", 0, "24", 0));
                        CrystalParaList.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                    }

                    Formviewer.ParameterList = CrystalParaList;
                    // Show is called on the first viewer before the second is built, so both
                    // viewers are opened from this one call.
                    Formviewer.Show();

                    // A new viewer instance is created for the second report, so the first one
                    // keeps its own name and parameters.
                    Formviewer = new Reports.Master.rptViewer();
                    Formviewer.ReportName = ReportName[1].ToString() + ".rpt";
                    Formviewer.ReportPath = Program.oGlobal.RptPath;

                    if (chkPrintPreview.Checked == false)
                    {
                        Formviewer.DirectPrint = "T";
                    }

                    // The INI value and the parameter list are built again with the same values,
                    // so both reports receive identical parameters.
                    MaxCounter1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    CrystalParaList = new List<AmisysItem>();
                    {
                        CrystalParaList.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                        CrystalParaList.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
                        CrystalParaList.Add(new AmisysItem("strIds2", 0, Ids, 0));
                        CrystalParaList.Add(new AmisysItem("DMFactor", 0, MaxCounter1, 0));
                        CrystalParaList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));

                        CrystalParaList.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                        CrystalParaList.Add(new AmisysItem("State", 0, "Gujarat", 0));
                        CrystalParaList.Add(new AmisysItem("StateCode", 0, "24", 0));
                        CrystalParaList.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                    }

                    Formviewer.ParameterList = CrystalParaList;

                    Formviewer.Show();
                }
            }
        }

        #endregion

        /// <summary>
        /// Closes the form. If the company INI setting CloseWindowProbing is "T" (the default), the
        /// user confirms first. Any other value closes the form without asking.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                string QS = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T");
                if (QS == "T")
                {
                    // Answering No leaves the form open with nothing changed.
                    DialogResult result = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.No)
                    {
                        return;
                    }
                }

                if (SaveFlag == "Edit" || SaveFlag == "View")
                {
                    Close();
                }
                else
                {
                    Close();
                }
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Each edit of txtInvNo recomputes the invoice number, the bale number and the challan
        /// number from the typed integer.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Empty text is treated as 0. Text that is not an integer makes Convert.ToInt32
                // throw, and the catch shows a message box on that keystroke, leaving the three
                // derived boxes unchanged.
                int InvNo1 = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    InvNo1 = Convert.ToInt32(txtInvNo.Text);
                }

                // The displayed invoice number comes from the data layer's GetInvoiceNumber for
                // the typed value. txtBaleNo then copies that displayed result, not the typed
                // text.
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(InvNo1).ToString();

                txtBaleNo.Text = txtInvoiceNo.Text.ToString();
                // txtChallanNo receives the parsed integer, so a typed "007" is shown there as
                // "7".
                txtChallanNo.Text = InvNo1.ToString();
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies the grid's current row back into the entry controls so the line can be edited,
        /// then sets Flag to "E". Only rows whose marker is "I" and whose grdsrno text has no 'T'
        /// are loaded. Any other row leaves the controls and Flag as they were.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow drowCurrent = new DataGridViewRow();
                // CurrentRow replaces the new row object on the next line. When no row is current
                // it is null, and the first index access throws into the catch.
                drowCurrent = dataGridView1.CurrentRow;

                // A null or empty marker cell skips the whole load.
                if (dataGridView1[(int)EGSingleGstFormNew.grdHIddenItemOrText, drowCurrent.Index].Value != null &&
                    this.dataGridView1[(int)EGSingleGstFormNew.grdHIddenItemOrText, drowCurrent.Index].Value.ToString() != "")
                {
                        // A null grdsrno value throws here and is reported by the catch, so
                        // nothing is loaded.
                        if (!dataGridView1[(int)EGSingleGstFormNew.grdsrno, drowCurrent.Index].Value.ToString().Contains('T'))
                        {
                            if (dataGridView1[(int)EGSingleGstFormNew.grdHIddenItemOrText, drowCurrent.Index].Value.ToString() == "I")
                            {

                                // IntRow keeps the row index and GrpId the row's group id, and
                                // both stay in form fields after this method returns. The group
                                // and item pickers are set from the row's hidden id and name
                                // columns, so the original item is selected even if its display
                                // text differs.
                                IntRow = drowCurrent.Index;
                                GrpId = int.Parse(dataGridView1[(int)EGSingleGstFormNew.grdHIddenGrpId, drowCurrent.Index].Value.ToString());
                                string sGroupName = dataGridView1[(int)EGSingleGstFormNew.grdgrpname, drowCurrent.Index].Value.ToString();
                                cmbGroup.Text = sGroupName.ToString();
                                alstItem.SelGroup = sGroupName.ToString();
                                alstItem.SelGroupId = GrpId;

                                int Itemid = int.Parse(dataGridView1[(int)EGSingleGstFormNew.grdHIddenId, drowCurrent.Index].Value.ToString());
                                string ItemName = dataGridView1[(int)EGSingleGstFormNew.grdHiddenItemName, drowCurrent.Index].Value.ToString();
                                alstItem.SelText = ItemName.ToString();
                                alstItem.SelId = Itemid;

                                // for edit condition
                                if (dataGridView1[(int)EGSingleGstFormNew.grdCategory, drowCurrent.Index].Value != null && dataGridView1[(int)EGSingleGstFormNew.grdCategory, drowCurrent.Index].Value.ToString() != "")
                                {
                                    // Category, godown, roll number, box, unit, HSN, discount and
                                    // the three GST rates are copied only when the cell holds
                                    // text. An empty cell leaves the control with whatever it
                                    // showed before, possibly from an earlier row.
                                    txtCategory.Text = dataGridView1[(int)EGSingleGstFormNew.grdCategory, drowCurrent.Index].Value.ToString();
                                }

                            if (dataGridView1[(int)EGSingleGstFormNew.grdGodown, drowCurrent.Index].Value != null && dataGridView1[(int)EGSingleGstFormNew.grdGodown, drowCurrent.Index].Value.ToString() != "")
                            {
                                // for edit condition in GOdown

                                cmbGodwon.Text = dataGridView1[(int)EGSingleGstFormNew.grdGodown, drowCurrent.Index].Value.ToString();
                            }


                           if (dataGridView1[(int)EGSingleGstFormNew.grdRollNo, drowCurrent.Index].Value != null && dataGridView1[(int)EGSingleGstFormNew.grdRollNo, drowCurrent.Index].Value.ToString() != "")
                            {
                                txtRollNo.Text = dataGridView1[(int)EGSingleGstFormNew.grdRollNo, drowCurrent.Index].Value.ToString();
                            }




                                if (dataGridView1[(int)EGSingleGstFormNew.grdBox, drowCurrent.Index].Value != null && dataGridView1[(int)EGSingleGstFormNew.grdBox, drowCurrent.Index].Value.ToString() != "")
                                {
                                    txtBox.Text = dataGridView1[(int)EGSingleGstFormNew.grdBox, drowCurrent.Index].Value.ToString();
                                }



                                if (dataGridView1[(int)EGSingleGstFormNew.grdUnit, drowCurrent.Index].Value != null && dataGridView1[(int)EGSingleGstFormNew.grdUnit, drowCurrent.Index].Value.ToString() != "")
                                {
                                    cmbUnit.Text = dataGridView1[(int)EGSingleGstFormNew.grdUnit, drowCurrent.Index].Value.ToString();
                                }

                                // Meter quantity and rate are copied without a null check. A null
                                // in either cell throws after the earlier controls are already
                                // filled, and Flag is then not set to "E".
                                txtMeterQty.Text = dataGridView1[(int)EGSingleGstFormNew.grdMeterQty, drowCurrent.Index].Value.ToString();
                                txtRate.Text = dataGridView1[(int)EGSingleGstFormNew.grdRate, drowCurrent.Index].Value.ToString();

                                // The HSN id is parsed as a long into the picker's SelId, and the
                                // HSN text goes separately into SelText.
                                if (dataGridView1[(int)EGSingleGstFormNew.grdHsnId, drowCurrent.Index].Value != null && dataGridView1[(int)EGSingleGstFormNew.grdHsnId, drowCurrent.Index].Value.ToString() != "")
                                {
                                    alstHSNCode.SelId = long.Parse(dataGridView1[(int)EGSingleGstFormNew.grdHsnId, drowCurrent.Index].Value.ToString());
                                }
                                if (dataGridView1[(int)EGSingleGstFormNew.grdHsn, drowCurrent.Index].Value != null && dataGridView1[(int)EGSingleGstFormNew.grdHsn, drowCurrent.Index].Value.ToString() != "")
                                {
                                    alstHSNCode.SelText = dataGridView1[(int)EGSingleGstFormNew.grdHsn, drowCurrent.Index].Value.ToString();
                                }

                                if (dataGridView1[(int)EGSingleGstFormNew.grdDiscount, drowCurrent.Index].Value != null && dataGridView1[(int)EGSingleGstFormNew.grdDiscount, drowCurrent.Index].Value.ToString() != "")
                                {
                                    txtDiscper.Text = dataGridView1[(int)EGSingleGstFormNew.grdDiscount, drowCurrent.Index].Value.ToString();
                                }



                                if (dataGridView1[(int)EGSingleGstFormNew.grdCgst, drowCurrent.Index].Value != null && dataGridView1[(int)EGSingleGstFormNew.grdCgst, drowCurrent.Index].Value.ToString() != "")
                                {
                                    txtcgstper.Text = dataGridView1[(int)EGSingleGstFormNew.grdCgst, drowCurrent.Index].Value.ToString();
                                }

                                if (dataGridView1[(int)EGSingleGstFormNew.grdSgst, drowCurrent.Index].Value != null && dataGridView1[(int)EGSingleGstFormNew.grdSgst, drowCurrent.Index].Value.ToString() != "")
                                {
                                    txtsgstper.Text = dataGridView1[(int)EGSingleGstFormNew.grdSgst, drowCurrent.Index].Value.ToString();
                                }

                                if (dataGridView1[(int)EGSingleGstFormNew.grdIGST, drowCurrent.Index].Value != null && dataGridView1[(int)EGSingleGstFormNew.grdIGST, drowCurrent.Index].Value.ToString() != "")
                                {
                                    txtIgstPer.Text = dataGridView1[(int)EGSingleGstFormNew.grdIGST, drowCurrent.Index].Value.ToString();
                                }



                                // Flag "E" marks an edit in progress. While it is set,
                                // UserDeletingRow refuses every row deletion.
                                Flag = "E";
                            }
                        }
                    }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Double-clicking a row switches the add button's caption to "Edit" and loads the row. The
        /// caption changes before the row type is checked, so it also changes for rows that
        /// Fill_Controls_From_GridView skips.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                btnAdd.Text = "Edit";
                Fill_Controls_From_GridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
                
        }
        #region "Item Grid Calculation"
        /// <summary>
        /// Recalculates the invoice totals after a cell value changes, but only while
        /// blnGridChanged is true. Otherwise nothing happens.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    // The bale count is passed to AmiGridView before recalculating. Non-integer
                    // text in txtNoOfBales throws here, so the recalculation is skipped and an
                    // error message is shown.
                    if ((txtNoOfBales.Text != null) && (txtNoOfBales.Text.ToString() != ""))
                        AmiGridView.BaleNo = Convert.ToInt32(txtNoOfBales.Text.ToString());

                    if (SaveFlag == "Edit")
                    {
                        // Edit mode and the other modes make the same recalculation call on the
                        // grid, which is passed by reference.
                        AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                    }
                    else
                    {
                        AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                    }

                    // The totals are read from the grid's last row, columns 28 and 55, into txtP
                    // and txtTotal. An empty grid gives index -1, and a null cell throws. Both
                    // cases end in the catch.
                    int intRow = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, intRow - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[55, intRow - 1].Value.ToString();
                }
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion

        /// <summary>
        /// Runs before the grid removes a row, and decides whether the deletion may go ahead.
        /// Setting e.Cancel keeps the row, and e.Row.Visible is set back to true so the row stays
        /// displayed.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // No row can be deleted while a row is loaded for editing (Flag "E").
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.",
                        "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                // The item/text marker is read from the row being deleted, e.Row.
                int intRow = e.Row.Index;
                // Only item rows ("I") may be deleted. Any other marker cancels the deletion.
                string IsDelete = "";
                if (dataGridView1[(int)EGSingleGstFormNew.grdHIddenItemOrText, intRow].Value.ToString() == "I")
                {
                    IsDelete = "T";
                }

                if (IsDelete == "T")
                {
                    // The log records the formatted value of the grid's current cell at this
                    // moment, which is the cell the user is on.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                    // The confirmation prompt inside Delete_RowFrom_ItemGridView can still cancel
                    // the deletion through the same event args.
                    Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                // This recalculation runs while the row is still in the grid, because the deleting
                // event comes before removal. UserDeletedRow recalculates again after the row is
                // gone.
                AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Delete_IteFrom_INvoiceNew_GridView1()
        {
        }
        /// <summary>
        /// Asks the user to confirm deleting an item row. Yes lets the deletion continue and
        /// recalculates if blnGridChanged is true. No cancels it and keeps the row visible.
        /// MessageBoxButtons.YesNo returns only these two results.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                DialogResult resDel = MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (resDel)
                {
                    case DialogResult.Yes:
                        // On Yes the row is still present at this point, so this recalculation
                        // includes it.
                        if (blnGridChanged == true)
                        {
                            AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                        }
                        break;

                    case DialogResult.No:
                        // e.Cancel has just been set to true, so the check that follows always
                        // passes and the row is made visible again.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        public void Fill_SequenceNo()
        {
            try
            {
                Int64 Ct = dataGridView1.Rows.Count;
                for (int i = 0; i < Ct; i++)
                {
                    // A null marker throws and stops the loop. Rows after it keep their old index,
                    // and the catch reports the error.
                    if (dataGridView1[(int)EGSingleGstFormNew.grdHIddenItemOrText, i].Value.ToString() == "I")
                    {
                        dataGridView1[(int)EGSingleGstFormNew.grdIndex, i].Value = i;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs after the row is removed: totals are recalculated first, then the remaining item
        /// rows are renumbered, because the removal shifts the positions of later rows.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Set to true by the first Activated call so the one-time loading in that handler does not
        /// run again. The handler itself never sets it back to false.
        /// </summary>
        private bool blnActivatedInit = false;

        /// <summary>
        /// Columns and combos are loaded and the controls cleared on the first activation only, so
        /// a return to the form from a picker, a message or another window keeps the invoice being
        /// entered. Theme, rights and INI-driven settings are reapplied each time.
        /// </summary>
        private void frmGInvoiceVALRALINNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // Theme and user-rights status are reapplied on every activation, and Escape is
                // mapped to btnCancel.
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                CancelButton = btnCancel;
                // The order is: columns first, then clearing the controls, then the sales,
                // item-group and rate-list combos.
                if (!blnActivatedInit)
                {
                    blnActivatedInit = true;
                    AddColumns();
                    Clear_Controls();
                    fill_comboSales1();
                    Fill_ComboItemGrp();
                    fill_comboRateList();
                }
                Fill_PrintPreview_CheckBox();


                // New invoices start on the customer picker. Other modes start on the LR number,
                // and the customer picker is locked when the INI setting custmoreFlag is "T".
                string custFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "custmoreFlag", "F");
                if (SaveFlag == "New")
                {
                    alstcustomerNew.Focus();
                }

                else
                {
                    if (custFlag == "T")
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

                // txtP and txtTotal are made editable and styled maroon, bold Calibri 10, with a
                // new Font object on each activation. txtTotal is right-aligned.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = Color.Maroon;
                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = Color.Maroon;
                txtP.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;

                // chkPrintPreview is set from the INI value "PrintPriview" (default "T") after
                // Fill_PrintPreview_CheckBox runs, so this value is what remains. A change the
                // user made to the checkbox is reset whenever the form is activated again.
                string printPreview = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "PrintPriview", "T");
                if (printPreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else
                {
                    chkPrintPreview.Checked = false;
                }

                // For a new invoice with DirectFlag "F" the work group box is disabled. This
                // handler never re-enables it.
                if (SaveFlag == "New")
                {
                    if (DirectFlag == "F")
                    {
                        this.gbWork.Enabled = false;
                    }
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Moves the focus to the item picker.
        /// </summary>
        public void Focus_Function()
        {
            try
            {
                alstItem.Focus();
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Keystrokes in the meter quantity box are filtered by the form's KeyPressValidation,
        /// which receives the text box by reference.
        /// </summary>
        private void txtMeterQty_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                this.KeyPressValidation(ref txtMeterQty, e);
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same key filtering as for the meter quantity box, applied to the rate box.
        /// </summary>
        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                this.KeyPressValidation(ref txtRate, e);
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the keyword list for keyword number 12 as a modal picker placed next to
        /// txtTransport, and copies the chosen entry's text into txtTransport.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                ABM_6.MDI.frmList objForm = new ABM_6.MDI.frmList();
                objForm.strKeyCode = "Transport";
                objForm.Text = "Transport";
                // The same number 12 is given to the picker as intKeyNo and used to load the
                // keywords, so the two must stay in step.
                objForm.intKeyNo = 12;

                List<Keyword> lst = new List<Keyword>();
                lst = Program.ObjKeywordDL.FillList(12);

                // Each keyword becomes an AmisysItem made from its value and its group number cast
                // to long.
                List<AmisysItem> myitem = new List<AmisysItem>();
                for (int i = 0; i < lst.Count; i++)
                {
                    myitem.Add(new AmisysItem(lst[i].KeyValue__Z_KeyValue, (long)lst[i].GrpNo__Z_GrpNo));
                }

                objForm.Myitems = myitem;
                objForm.X_Axis = this.txtTransport.Location.X + 20;
                objForm.Y_Axis = this.txtTransport.Location.Y;
                objForm.W_Width = 320;
                objForm.H_Height = 350;

                // ShowDialog blocks, so SelItem is read only after the user closes the picker.
                objForm.ShowDialog();

                AmisysItem selText = objForm.SelItem;
                txtTransport.Text = selText.Text;


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same picker flow as btnTransport_Click, for keyword number 11 placed next to
        /// txtDeliveryAt. No window caption is set here.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                ABM_6.MDI.frmList objForm = new ABM_6.MDI.frmList();
                objForm.strKeyCode = "DeliveryAt";
                objForm.intKeyNo = 11;

                List<Keyword> lst = new List<Keyword>();
                lst = Program.ObjKeywordDL.FillList(11);

                List<AmisysItem> myitem = new List<AmisysItem>();
                for (int i = 0; i < lst.Count; i++)
                {
                    myitem.Add(new AmisysItem(lst[i].KeyValue__Z_KeyValue, (long)lst[i].GrpNo__Z_GrpNo));
                }

                objForm.Myitems = myitem;
                objForm.X_Axis = this.txtDeliveryAt.Location.X + 20;
                objForm.Y_Axis = this.txtDeliveryAt.Location.Y;
                objForm.W_Width = 320;
                objForm.H_Height = 350;
                objForm.ShowDialog();

                AmisysItem selText = objForm.SelItem;
                txtDeliveryAt.Text = selText.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Selecting all the text on entry makes the first keystroke replace the old value. The
        /// rate, challan, LR number and bale-count boxes below do the same.
        /// </summary>
        private void txtMeterQty_Enter(object sender, EventArgs e)
        {
            try
            {
                txtMeterQty.SelectAll();
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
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
        /// Turns Enter into Tab so the Enter key moves to the next control. In WinForms the form
        /// receives key presses from child controls only when KeyPreview is on.
        /// </summary>
        private void frmGInvoiceVALRALINNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r')
                {
                    // SendKeys.Send queues a Tab keystroke to the active window.
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prepares the item picker before its list is shown: places it at a fixed offset from
        /// gbWork, limits it to the selected group and reads the filter setting.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = gbWork.Location.X + 125;
                alstItem.Y_Axis = gbWork.Location.Y + 630;
                // The group comes from the selected item's Value in cmbGroup. With no selection
                // the cast gives null and .Value throws into the catch, so the picker keeps its
                // previous group.
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                // SearchFlag receives the INI text as it is, "false" by default.
                alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Controls which grid cells can be edited. The whole grid is made read-only on every cell
        /// entry and unlocked only for the allowed cells, so leaving an editable cell locks the
        /// grid again.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                dataGridView1.ReadOnly = true;

                // The last row never becomes editable.
                if (e.RowIndex != dataGridView1.Rows.Count - 1)
                {
                    // In the second-to-last row the grdIndex cell is editable whatever the row's
                    // marker.
                    if (e.RowIndex == dataGridView1.Rows.Count - 2 && e.ColumnIndex == (int)EGSingleGstFormNew.grdIndex)
                    {
                        dataGridView1.ReadOnly = false;
                        return;
                    }

                    // A null or empty marker keeps the grid read-only.
                    if (dataGridView1[(int)EGSingleGstFormNew.grdHIddenItemOrText, e.RowIndex].Value != null &&
                        this.dataGridView1[(int)EGSingleGstFormNew.grdHIddenItemOrText, e.RowIndex].Value.ToString() != "")
                    {
                        if (dataGridView1[(int)EGSingleGstFormNew.grdHIddenItemOrText, e.RowIndex].Value.ToString() == "I")
                        {
                            // On item rows, value, meter quantity, discount and the three GST
                            // columns are editable. Rate is highlighted together with them but is
                            // not in this list.
                            if ((e.ColumnIndex == (int)EGSingleGstFormNew.grdValue) ||
                                (e.ColumnIndex == (int)EGSingleGstFormNew.grdMeterQty) || (e.ColumnIndex == (int)EGSingleGstFormNew.grdDiscount) ||
                                (e.ColumnIndex == (int)EGSingleGstFormNew.grdSgst) || (e.ColumnIndex == (int)EGSingleGstFormNew.grdCgst) ||
                                (e.ColumnIndex == (int)EGSingleGstFormNew.grdIGST))
                            {
                                // The row's editable group is painted light pink as its selection
                                // colour. The entered cell is then set to light sea green, and
                                // since this comes later it overrides the pink for that cell.
                                dataGridView1[(int)EGSingleGstFormNew.grdValue, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                dataGridView1[(int)EGSingleGstFormNew.grdRate, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                dataGridView1[(int)EGSingleGstFormNew.grdMeterQty, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                dataGridView1[(int)EGSingleGstFormNew.grdDiscount, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                dataGridView1[(int)EGSingleGstFormNew.grdCgst, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                dataGridView1[(int)EGSingleGstFormNew.grdSgst, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                dataGridView1[(int)EGSingleGstFormNew.grdIGST, e.RowIndex].Style.SelectionBackColor = Color.LightPink;

                                dataGridView1[e.ColumnIndex, e.RowIndex].Style.SelectionBackColor = Color.LightSeaGreen;
                                dataGridView1.ReadOnly = false;
                                return;
                            }
                        }
                        else
                        {
                            // On text rows only the rate cell is editable, and it gets the same
                            // pink-then-sea-green highlighting.
                            if (e.ColumnIndex == (int)EGSingleGstFormNew.grdRate)
                            {
                                dataGridView1[(int)EGSingleGstFormNew.grdRate, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
