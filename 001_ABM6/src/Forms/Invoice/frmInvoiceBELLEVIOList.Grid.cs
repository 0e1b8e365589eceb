/*
 * Drives the invoice list form's grid. It turns the filter controls into one filter object and
 * reloads the grid, sets up the grid's columns and look, and guards the edit, delete and print
 * actions on the selected invoices. Selection works in two modes chosen by
 * Program.oGlobal.CurrentRowFlag: ticks in column 0, or the current row. The chosen invoice id is
 * kept in the shared GvId field, and intRow holds its grid row. Edit and delete each pass a chain
 * of refusals based on row colour, row values and data-layer validations before the edit form
 * opens or the delete runs. Printing reads settings from the company INI file, writes each ticked
 * invoice through the invoice data layer, then prints or previews a report chosen by the print
 * flag.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Weldano;
using ABM_6.Reports;
using ABM_6.Reports.Master;
using ObbeNix;
using ABM_6.Forms.Challan;
using ClassLibrary1;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceBELLEVIOList : Form
    {
        /// <summary>
        /// Copies the filter controls into the shared ObjInvoiceFilter and then hands it to FillGV.
        /// That call happens only when no step has returned early or thrown, so a bad amount range
        /// or unparsable text leaves the grid unreloaded.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                #region User Selection In Combobox
                // The combo's text is "User" when no user is picked. In that case 0 is stored as
                // the user id; otherwise the selected AmisysItem's Value is stored.
                if (CmbUser.Text != "User")
                {
                    ObjInvoiceFilter.UserId = ((AmisysItem)CmbUser.SelectedItem).Value;
                }
                else
                {
                    ObjInvoiceFilter.UserId = 0;
                }
                #endregion
                string strInvNo; string strFilterType = "";
                Int64 LagId = 0;
                // strSDate and strEDate are form fields holding the period bounds as yyyy-MM-dd
                // text. strEDate keeps the period end even when the payment-days rule below moves
                // the filter's ToDate.
                DateTime dDateFrom = amPeriod.FromDate;
                strSDate = dDateFrom.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = dDateFrom;
                DateTime dDateTo = amPeriod.ToDate;
                strEDate = dDateTo.ToString("yyyy-MM-dd");
                // A payment-days value replaces the period end with the due date minus that many
                // days. Example: a due date of 31 March and 30 days gives a ToDate of 1 March.
                // Non-numeric text makes int.Parse throw, which lands in the catch and stops the
                // reload.
                if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString() != "0")
                {
                    Int64 Days = int.Parse(txtPaymentDays.Text.ToString());
                    dDateTo = dtpDueDate.Value;
                    dDateTo = dDateTo.AddDays(-Days);
                }
                ObjInvoiceFilter.ToDate = dDateTo;
                ObjInvoiceFilter.DueDate = dtpDueDate.Value;
                if (txtCity.Text != "")
                {
                    ObjInvoiceFilter.City = txtCity.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.City = "";
                }
                string strStartNum = "0";
                string strEndNum = "0";
                // The invoice box takes either one number or a range written start-end. Both
                // bounds go through GetInvoiceNumber before being stored, while the raw text is
                // kept in InvoiceNo.
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    string s = txtInvoiceNo.Text.ToString();
                    // A missing side stays "0", and the bounds are swapped when start exceeds end.
                    // Examples: "120-105" splits into 120 and 105 and becomes 105..120; "-50"
                    // leaves start at 0 and gives end 50; "50-" gives start 50 and end 0, which
                    // the swap turns into 0..50.
                    if (s.Contains("-"))
                    {
                        int nLength = s.Length;
                        int Index = s.IndexOf("-");
                        if (Index > 0) strStartNum = s.Substring(0, Index);    // start number is value upto -
                        if (nLength != (Index + 1)) strEndNum = s.Substring(Index + 1);     // end number is value after -
                        // swap the values if start > end
                        string temp = "";
                        if (Int64.Parse(strStartNum) > (int.Parse(strEndNum)))
                        {
                            temp = strStartNum;
                            strStartNum = strEndNum;
                            strEndNum = temp;
                        }
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(Int64.Parse(strStartNum));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(Int64.Parse(strEndNum));
                    }
                    else
                    {
                        // A single number becomes a range whose start and end are the same value.
                        strStartNum = txtInvoiceNo.Text;
                        strEndNum = txtInvoiceNo.Text;
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(Int64.Parse(strStartNum));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(Int64.Parse(strEndNum));
                    }
                }
                else
                {
                    // With the box empty only InvoiceNo is cleared; strStartNum and strEndNum on
                    // the filter keep whatever values the object already held.
                    strInvNo = "";
                    ObjInvoiceFilter.InvoiceNo = strInvNo;
                }
                strFilterType = cmbFilter.Text.ToString();
                ObjInvoiceFilter.FilterAccType = strFilterType;
                // The customer and agent ids are the SelId values of the two selection lists,
                // stored as given; the filter type is the combo's text.
                LagId = alstFilter.SelId;
                ObjInvoiceFilter.CustId = LagId;
                ObjInvoiceFilter.AgentId = alstagent.SelId;

                // LR number and transport name are passed as typed, or as empty strings when their
                // boxes are empty.
                if (txtLrNo.Text.Length > 0)
                {
                    ObjInvoiceFilter.LRNo = txtLrNo.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.LRNo = "";
                }
                // The two "All" checks compare exact text: the paid-type entry is matched with
                // four leading dashes and the sales entry with three, so each must equal the item
                // text in its own combo. "All" maps to an empty bill type and to a sales id of 0.
                if (cmbPaidType.Text == "----All---")
                {
                    ObjInvoiceFilter.BillType = "";
                }
                else
                {
                    ObjInvoiceFilter.BillType = cmbPaidType.Text.ToString();
                }

                if (cmbsales.Text == "---All---")
                {
                    ObjInvoiceFilter.SalesId = 0;
                }
                else
                {
                    // For a real sales choice the id is read from the selected AmisysItem's Value
                    // and converted to Int64.
                    ObjInvoiceFilter.SalesId = Convert.ToInt64(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
                }
                // This block sets the lower amount bound, storing -1 when the From box is empty.
                // With both boxes numeric, a From greater than To shows a message, focuses From
                // and returns, so FillGV is not called. Example: From 500 and To 100 stops here,
                // while From 100 and To 500 stores 100.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        // When either box is a bare ".", no order check is made: a "." in From
                        // gives -1, and any other From text is parsed.
                        ObjInvoiceFilter.AmountFrom = txtAmountFrom.Text == "." ? -1 : Convert.ToDouble(txtAmountFrom.Text.ToString());
                    }
                    else
                    {
                        if (Convert.ToDouble(txtAmountFrom.Text.ToString()) > (Convert.ToDouble(txtAmountTo.Text.ToString())))
                        {
                            MessageBox.Show("Starting Amount Should Be Less then Ending Amount ");
                            txtAmountFrom.Focus();
                            return;
                        }
                        else
                        {
                            ObjInvoiceFilter.AmountFrom = Convert.ToDouble(txtAmountFrom.Text.ToString());
                        }
                    }
                }
                else
                {
                    if (txtAmountFrom.Text.Length > 0)
                    {
                        ObjInvoiceFilter.AmountFrom = Convert.ToDouble(txtAmountFrom.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                }

                // The upper bound follows the same rules as the lower one, with -1 standing for an
                // empty box or a bare "." in To. A From greater than To has already returned
                // above, so numeric pairs that reach here store the parsed To value.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountTo = txtAmountTo.Text == "." ? -1 : Convert.ToDouble(txtAmountTo.Text.ToString());
                    }
                    else
                    {
                        if (Convert.ToDouble(txtAmountTo.Text.ToString()) < (Convert.ToDouble(txtAmountFrom.Text.ToString())))
                        {
                            MessageBox.Show("Ending Amount Should Be Less then Starting Amount ");
                            txtAmountTo.Focus();
                        }
                        else
                        {
                            ObjInvoiceFilter.AmountTo = Convert.ToDouble(txtAmountTo.Text.ToString());
                        }
                    }
                }
                else
                {
                    if (txtAmountTo.Text.Length > 0)
                    {
                        ObjInvoiceFilter.AmountTo = Convert.ToDouble(txtAmountTo.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountTo = -1;
                    }
                }

                if (txtTransport.Text.Length > 0)
                {
                    ObjInvoiceFilter.TransportName = txtTransport.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.TransportName = "";
                }

                // Only the exact texts Cash and Credit are passed on; any other combo text clears
                // the cash/credit filter.
                if (cmbCashCredit.Text == "Cash")
                {
                    ObjInvoiceFilter.CashCredit = "Cash";
                }
                else if (cmbCashCredit.Text == "Credit")
                {
                    ObjInvoiceFilter.CashCredit = "Credit";
                }
                else
                {
                    ObjInvoiceFilter.CashCredit = "";
                }
                // The select-all tick is cleared before the grid is refilled.
                chkSelectAll.Checked = false;

                // The challan combo maps to Y, N or an empty string, and the last-year checkbox
                // maps to T or F. These single letters are what the filter object carries.
                if (cmbyesno.Text == "Received Challan")
                {
                    ObjInvoiceFilter.ChallanRcvd = "Y";
                }
                else if (cmbyesno.Text == "Not Received")
                {
                    ObjInvoiceFilter.ChallanRcvd = "N";
                }
                else
                {
                    ObjInvoiceFilter.ChallanRcvd = "";
                }
                if (chkshowLastyer.Checked)
                {
                    ObjInvoiceFilter.LastYearFlag = "T";
                }
                else
                {
                    ObjInvoiceFilter.LastYearFlag = "F";
                }
                // DateWise and AmiMonthId come from the period control's month, and CommAccId
                // comes from the global commission account. FillGV then receives the finished
                // filter.
                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;

                ObjInvoiceFilter.CommAccId = Program.oGlobal.CommissionAcc;
                FillGV(ObjInvoiceFilter);
            }
            catch (Exception ex)
            {
                // Any exception, such as a FormatException from a non-numeric days, invoice or
                // amount box, is shown with the form and method name and written to the exception
                // log. FillGV is skipped when the exception comes before it.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the grid's columns from the saved layout named DBSalesInvoiceList via
        /// AmiGridView.SetGridViewList. AutoGenerateColumns is off, so binding a table does not add
        /// columns of its own. AllowUserToAddRows leaves a blank new row at the bottom, which is
        /// why the edit and delete handlers treat the last row index as no selection.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("DBSalesInvoiceList", ref dataGridView1, "T");
                dataGridView1.AllowUserToDeleteRows = false;
                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reads WithAddress from the DBSalesInvoiceList section of the company INI file. T ticks
        /// ChkWithAddress, F clears it, and any other value leaves the box as it was. The box later
        /// decides whether printing passes 'Y' or 'N' as the address flag.
        /// </summary>
        public void With_Address_CheckBox()
        {
            try
            {
                string Withaddress;
                Withaddress = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "WithAddress", "");
                if (Withaddress.ToString() == "T")
                {
                    ChkWithAddress.Checked = true;
                }
                else if (Withaddress.ToString() == "F")
                {
                    ChkWithAddress.Checked = false;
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
        /// Sets up the invoice-type combo from the company INI file. When InvTypeOption is T, the
        /// combo and its label are hidden and printing asks for the type in a dialog instead.
        /// Otherwise InvoiceTypeCount entries named InvoiceType0, InvoiceType1 and so on are read,
        /// each of the form name,file. Each becomes an AmisysItem whose Text is the name and whose
        /// Text2 is the report file name, and the first item is then shown.
        /// </summary>
        public void Fill_InvoiceType()
        {
            try
            {
                string StrInvName; string[] strInvtype = new string[10]; string strTypeName; string strFile;
                string strInvName;

                string invOption = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvTypeOption", "");
                if (invOption.ToString() == "T")
                {
                    lblInvoiceType.Visible = false; cmbInvoiceType.Visible = false;
                }
                else
                {
                    lblInvoiceType.Visible = true; cmbInvoiceType.Visible = true;
                    strInvName = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvoiceTypeCount", "");
                    // The array has ten slots, so a count above ten throws once k reaches 10. A
                    // count of zero adds nothing, and Items[0] below then throws. Either exception
                    // is shown and logged by the catch.
                    for (int k = 0; k < int.Parse(strInvName.ToString()); k++)
                    {
                        StrInvName = "InvoiceType" + k.ToString();
                        strInvtype[k] = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", StrInvName, "");
                        // The entry is split at its first comma. Example: "Original,InvA" has
                        // length 13 and name length 8, so the second Substring starts at 9 and
                        // takes 13 - 8 - 1 = 4 characters, giving "InvA". An entry with no comma
                        // makes IndexOf return -1, and Substring throws.
                        strTypeName = strInvtype[k].Substring(0, strInvtype[k].IndexOf(','));
                        strInvtype[k] = strInvtype[k].Substring(strInvtype[k].IndexOf(',') + 1, strInvtype[k].Length - strTypeName.Length - 1);
                        strFile = strInvtype[k];
                        cmbInvoiceType.Items.Add(new AmisysItem(strTypeName, 0, strInvtype[k], 0));
                    }
                    cmbInvoiceType.Text = cmbInvoiceType.Items[0].ToString();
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
        /// Applies the list's look: a narrow column 0 for the tick boxes, columns 1 to 4 forced
        /// visible, white and pink alternating rows, and blue full-row selection. Columns are
        /// indexed by position, so columns 0 to 4 must exist, otherwise the catch reports the
        /// error.
        /// </summary>
        public void SetGv()
        {
            try
            {
                dataGridView1.BorderStyle = BorderStyle.Fixed3D;
                dataGridView1.Columns[0].Width = 40;
                dataGridView1.Columns[1].Visible = true; dataGridView1.Columns[2].Visible = true; dataGridView1.Columns[3].Visible = true; dataGridView1.Columns[4].Visible = true;
                dataGridView1.Columns[2].Width = 150;
                dataGridView1.RowsDefaultCellStyle.BackColor = Color.White;
                dataGridView1.AlternatingRowsDefaultCellStyle.BackColor = Color.Pink;
                dataGridView1.RowsDefaultCellStyle.SelectionBackColor = Color.Blue;
                dataGridView1.RowsDefaultCellStyle.SelectionForeColor = Color.White;
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        // Edit the selected record
        private void btnEdit_Click(object sender, EventArgs e)
        {
            // Edit runs a fixed sequence. It first finds one invoice id, then refuses it on row
            // colour, commission id or GST origin, asks for confirmation when money has been
            // received, and only then opens the edit form.
            try
            {

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                int noOfSelectedRecords = 0;

                // With CurrentRowFlag T the choice comes from ticked rows: Get_Selected_Invoices
                // reports a count and fills GvId. Any count other than one clears every tick,
                // returns focus to the grid and stops.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref noOfSelectedRecords, ref GvId);
                    if (noOfSelectedRecords > 1 || noOfSelectedRecords == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {

                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();

                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;

                    }
                }
                else
                {
                    // Otherwise the current row is used. Its index must not be Rows.Count - 1,
                    // which is the blank new row, so clicking there does nothing. Example: with 10
                    // data rows Count is 11, so index 10 is ignored.
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    else
                    {
                        if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                        {
                            intRow = dataGridView1.CurrentRow.Index;
                            GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                        }
                        else
                        {
                            return;
                        }
                    }
                }

                // Rows whose column 1 cell has the LightYellow back colour are closed to editing.
                // Colours are compared by their ToString text, so the cell must carry the named
                // colour LightYellow for the match.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }
                // A positive IM_CommId also blocks editing.
                if (Convert.ToInt64(dataGridView1["IM_CommId", intRow].Value.ToString()) > 0)
                {
                    MessageBox.Show(" You can not  Edit This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Validate_InvoiceEdit returning true means money has been received against the
                // bill, as the prompt says. Yes continues to the edit, and No stops.
                Boolean flag = Program.ObjInvoiceDL.Validate_InvoiceEdit(GvId);

                if (flag == true)
                {
                    DialogResult dr = MessageBox.Show("Amount Received against this bill." + Environment.NewLine + "  You Want Edit This Record", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    switch (dr)
                    {
                        case DialogResult.Yes:
                            break;
                        case DialogResult.No:
                            return;
                    }
                }


                // Validate_InvoiceDelete_NotGST returning true sends the user to the GST invoice
                // list instead. The delete handler uses the same check.
                flag = Program.ObjInvoiceDL.Validate_InvoiceDelete_NotGST(GvId);
                if (flag == true)
                {
                    LogMessage = "Sorry you can not edit or Delete this GST Invoice here... " + Environment.NewLine;
                    LogMessage = LogMessage + " To edit or Delete this record please go to GST Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                string InvoiceNoEdit = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + InvoiceNoEdit);
                // The edit form gets its mode, id and MDI parent before Show, and
                // Fill_ControlsWithData loads the invoice after the form is shown. GvId is a value
                // type, so the edit form keeps its own copy of the id.
                frmInvoiceBELLEVIONew fEstNew = new frmInvoiceBELLEVIONew();
                fEstNew.SaveFlag = "Edit";
                fEstNew.Flag = "N";
                fEstNew.GvId = Convert.ToInt64(GvId.ToString());
                fEstNew.MdiParent = this.MdiParent;
                fEstNew.Show();

                fEstNew.Fill_ControlsWithData(GvId);

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        // Closing the window without shaing the record.
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Closing asks first: only Yes reaches Close(), and No leaves the list open and
                // unchanged.
                DialogResult dr = MessageBox.Show("Do You want to Close Invoice List", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (dr)
                {
                    case DialogResult.Yes:
                        break;
                    case DialogResult.No:
                        return;
                }

                Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Deletes the invoice whose id is in GvId through the data layer, then updates the local
        /// table dt instead of reloading. The matching row is removed, the rest is re-sorted by
        /// date and invoice number, rebound to the grid, and recoloured with new totals. Callers
        /// must set GvId first; it is reset to 0 afterwards.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                Program.ObjInvoiceDL.DeleteInvoice(GvId, false);
                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                // For GvId 42 the filter is IM_Id='42', and the first match is taken. If the row
                // is not in dt, dr[0] throws and the catch reports it, after the database delete
                // has already run.
                DataRow[] dr = dt.Select("IM_Id='" + GvId + "'");
                Int64 index = dt.Rows.IndexOf(dr[0]);
                dt.Rows.RemoveAt(Convert.ToInt32(index));

                // ToTable copies the view in its sort order, so dt is replaced by a new sorted
                // table rather than sorted in place.
                DataView dv = new DataView(dt);
                dv.Sort = " IM_date Asc, IM_InvoiceNo Asc";
                dt = dv.ToTable();

                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                GvId = 0;
                Set_Color_CalculateTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        //Delete the selected record.
        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Delete uses the same row selection as edit, then applies its own refusals before a
            // final confirmation.
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int noOfSelectedRecords = 0;

                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref noOfSelectedRecords, ref GvId);
                    if (noOfSelectedRecords > 1 || noOfSelectedRecords == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {

                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();

                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;

                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    else
                    {
                        if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                        {
                            intRow = dataGridView1.CurrentRow.Index;
                            GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                        }
                        else
                        {
                            return;
                        }
                    }
                }
                // Uses the same LightYellow rule as edit.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not delete this Record.");
                    return;
                }
                // A positive bill amount whose Flag is C or P blocks deletion unless the invoice
                // is Cash. Example: amount 1000, Flag P and Credit is refused, while the same row
                // marked Cash passes on to the database checks.
                if (Convert.ToDouble(dataGridView1["IM_BillAmt", intRow].Value.ToString()) > 0)
                {
                    if ((dataGridView1["Flag", intRow].Value.ToString() == "C" || dataGridView1["Flag", intRow].Value.ToString() == "P") && dataGridView1["IM_CashCredit", intRow].Value.ToString() != "Cash")
                    {
                        LogMessage = "User can not delete this record";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        return;
                    }
                }
                // Validate_InvoiceDelete takes the id as text; true means the data layer forbids
                // the delete.
                Boolean flag = Program.ObjInvoiceDL.Validate_InvoiceDelete(GvId.ToString());
                if (flag == true)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                flag = Program.ObjInvoiceDL.Validate_InvoiceDelete_NotGST(GvId);
                if (flag == true)
                {
                    LogMessage = "Sorry you can not edit or Delete this GST Invoice here... " + Environment.NewLine;
                    LogMessage = LogMessage + " To edit or Delete this record please go to GST Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                string InvoiceNoEdit = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                // Only Yes calls DELETE_Function. GvId is cleared below either way, so a later
                // action starts without this id.
                DialogResult dr = MessageBox.Show("Are You sure want to delete This Invoice No : " + InvoiceNoEdit + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (dr)
                {
                    case DialogResult.Yes:
                        DELETE_Function();
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                        break;
                }
                GvId = 0;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //Printing the record from the window list.
        private void btnPrint_Click1(object sender, EventArgs e)
        {
            // Printing is delegated to Read_InvoiceData_ToPrintNew with the Invoice flag.
            // Afterwards every tick and the select-all box are cleared, so the next print starts
            // with nothing selected.
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");

                int nSelectedRecord = dataGridView1.Rows.Count;
                this.chkSelectAll.Checked = false;
                for (int i = 0; i < nSelectedRecord; i++)
                {

                    dataGridView1[0, i].Value = 0;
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
        /// Prints the ticked invoices for a given PrintFlag; Invoice, Challan, Packing Slip,
        /// Transport and InvoiceList are handled by name. It collects the ids, settles the copy
        /// label and report file, and writes each invoice through Print or Print_InvoiceList. It
        /// then either sends the report straight to the printer or opens a preview, passing the
        /// machine id as the first report parameter.
        /// </summary>
        public void Read_InvoiceData_ToPrint(string PrintFlag)
        {
            try
            {
                int selectedRecs = dataGridView1.Rows.Count;
                string tempPara = ""; string ReportName = "";
                List<Int64> EstIds = new List<Int64>();

                // The current row index is stored in intRow, but the selection itself comes only
                // from the ticks in column 0. A null CurrentRow makes dr.Index throw into the
                // catch.
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;
                for (int j = 0; j < selectedRecs; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                    {
                        // A ticked row whose column 5 is empty or reads reference stops the whole
                        // print with a message, even when other ticked rows are valid.
                        if (dataGridView1[5, j].Value != null && dataGridView1[5, j].Value.ToString() != "reference")
                        {
                            EstIds.Add(long.Parse(dataGridView1["IM_Id", j].Value.ToString()));
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                    }

                }
                // No ticked row means there is nothing to print, so the method stops with a
                // message.
                if (EstIds.Count == 0)
                {
                    MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }




                int ArraySize;
                ArraySize = EstIds.Count;
                // Delete_rpt_invoice(0) runs once, before any invoice is written for this print.
                int trows = Program.ObjInvoiceDL.Delete_rpt_invoice(0);


                ABM6_Invoice.Defination.Invoice CurrentInvoice = new ABM6_Invoice.Defination.Invoice();

                char withAddress = 'T';

                tempPara = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvTypeOption", "");
                // Only the Invoice flag chooses a copy label and report. With InvTypeOption T, a
                // frmInvoiceType dialog fills Program.oGlobal.InvoiceType and ReportName, and both
                // being empty ends the print. Otherwise the combo item's Text is the label and
                // Text2 plus .rpt is the report, so Text2 InvA gives InvA.rpt. Every other flag
                // prints as Original and gets its report name below.
                if (PrintFlag == "Invoice")
                {
                    if (tempPara.ToString() == "T")
                    {
                        frmInvoiceType invType = new frmInvoiceType();
                        invType.ShowDialog();
                        Originaldup = Program.oGlobal.InvoiceType;
                        ReportName = Program.oGlobal.ReportName;
                        if (Originaldup == "" && ReportName == "")
                        {
                            return;
                        }
                    }
                    else
                    {
                        Originaldup = ((AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        ReportName = ((AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                    }
                }
                else
                {
                    Originaldup = "Original";
                }

                for (int i = 0; i < ArraySize; i++)
                {
                    Int64 iId = Convert.ToInt64(EstIds[i].ToString());
                    CurrentInvoice = Program.ObjInvoiceDL.Read_InvoiceNew(iId);

                    // Challan and packing-slip prints made without the rate box ticked set
                    // Remarks3 to False on the loaded invoice before it is written.
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (chkwithRate.Checked == false)
                        {
                            CurrentInvoice.Remarks3__IM_Remarks3 = "False";
                        }
                    }
                    // The address choice is read for each invoice. The initial 'T' is always
                    // replaced by 'Y' or 'N' because the loop runs at least once here.
                    if (ChkWithAddress.Checked == true)
                    {
                        withAddress = 'Y';
                    }
                    else
                    {
                        withAddress = 'N';
                    }

                    // InvoiceList uses Print_InvoiceList; every other flag uses Print with the
                    // same arguments.
                    if (PrintFlag == "InvoiceList")
                    {
                        trows = Program.ObjInvoiceDL.Print_InvoiceList(CurrentInvoice, Originaldup, withAddress, PrintFlag);
                    }
                    else
                    {
                        trows = Program.ObjInvoiceDL.Print(CurrentInvoice, Originaldup, withAddress, PrintFlag);
                    }

                }

                if (ArraySize == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (ArraySize != 0)
                {
                    rptViewerCustomer objSPLCompany = new rptViewerCustomer();
                    // Packing Slip shares ChallanNew.rpt with Challan, and Invoice keeps the
                    // report picked above. ReportName is set alongside the viewer's own name
                    // because direct printing reads ReportName.
                    if (PrintFlag == "Challan")
                    {
                        objSPLCompany.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        objSPLCompany.ReportName = "Transport.rpt";
                        ReportName = "Transport.rpt";
                    }
                    else if (PrintFlag == "InvoiceList")
                    {
                        objSPLCompany.ReportName = "InvoiceList.rpt";
                        ReportName = "InvoiceList.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        objSPLCompany.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                    }
                    else
                    {
                        objSPLCompany.ReportName = ReportName.ToString();
                    }

                    // Three parameter fields are declared, and item[0] carries the machine id in
                    // both the direct-print and preview paths. With preview unticked, the report
                    // prints without showing a window.
                    objSPLCompany.ReportPath = Program.oGlobal.RptPath;
                    objSPLCompany.ParameterFieldCount = 3;
                    string[] item = new string[10];
                    item[0] = Program.oGlobal.MacId.ToString();
                    if (chkPrintPreview.Checked == false)
                    {
                        rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, item);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        objSPLCompany.item[0] = Program.oGlobal.MacId.ToString();
                        objSPLCompany.Show();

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
        /// Returns the IM_Id values of ticked, visible rows as a comma-separated list, with their
        /// count in intSelRecs. Example: ticks on rows with ids 12 and 15 give "12,15" and 2, and
        /// no ticks give "" and 0. Hidden ticked rows are skipped. On an exception it returns null,
        /// so callers should test for null as well as for empty.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int selectedRecs = dataGridView1.Rows.Count;
                string AllRecords = "";
                intSelRecs = 0;
                for (int j = 0; j < selectedRecs; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                    {
                        Int64 EstId = 0;

                        if (dataGridView1.Rows[j].Visible == true)
                        {
                            EstId = long.Parse(dataGridView1["IM_Id", j].Value.ToString());
                            AllRecords += EstId.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }

                    }

                }
                if (intSelRecs > 0)
                {
                    // The trailing comma is cut only when at least one id was added.
                    AllRecords = AllRecords.Substring(0, AllRecords.Length - 1);
                }
                else
                {
                    AllRecords = "";
                }
                return AllRecords;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Builds the same id list and count as Get_Selected_Invoices. It also sets Result to true
        /// when any selected row has column 29 other than C, or a green or yellow-green cell 11. It
        /// never sets Result to false, so the caller must pass it in as false.
        /// </summary>
        public string Get_Selected_PaidInvoices(ref int intSelRecs, ref Boolean Result)
        {
            try
            {
                int selectedRecs = dataGridView1.Rows.Count;
                string AllRecords = "";
                intSelRecs = 0;
                for (int j = 0; j < selectedRecs; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                    {
                        Int64 EstId = 0;

                        if (dataGridView1.Rows[j].Visible == true)
                        {
                            // Column 29 and cell 11 are read by position, so the grid layout must
                            // keep those columns in place. A null value in column 29 throws into
                            // the catch.
                            if (dataGridView1[29, j].Value.ToString() != "C" || dataGridView1.Rows[j].Cells[11].Style.BackColor == Color.Green || dataGridView1.Rows[j].Cells[11].Style.BackColor == Color.YellowGreen)
                            {
                                Result = true;
                            }
                            EstId = long.Parse(dataGridView1["IM_Id", j].Value.ToString());
                            AllRecords += EstId.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }

                    }

                }
                if (intSelRecs > 0)
                {
                    AllRecords = AllRecords.Substring(0, AllRecords.Length - 1);
                }
                else
                {
                    AllRecords = "";
                }
                return AllRecords;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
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

    }
}
