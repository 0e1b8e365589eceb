/*
 * Generates, cancels and prints e-invoices for the checked, visible rows of dataGridView1, with
 * the action chosen by the text of cmbPrintList. Each action collects the rows' IM_Id values into
 * a comma-separated list, passes that list to a Program.ObjInvoiceDL method or to the report
 * printer, and then refills the grid. The file also cancels a single credit note after a chain of
 * data-layer checks, updates e-invoice data for all checked rows, and opens an SR type picker from
 * a key press. Filter controls reload the grid only while FilterFlag is "T". Printing builds named
 * report parameters from Program.oGlobal and either shows the report or sends it by email.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ObbeNix;
using ABM_6.Reports.Master;
using Weldano;
using ABM6_Invoice;

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGSRDressList : Form
    {
        #region Generate EInvoice
        // Generate EInvoice
        public void Generate_EInvoice()
        {
            int iRet = 0;
            // Without a GST id, nothing in the grid is scanned and no e-invoice call is made,
            // whatever action is selected.
            if (Program.oGlobal.GSTId == null || Program.oGlobal.GSTId == "")
            {
                MessageBox.Show("please set setting for e-invoice", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            string sPrePath = Program.oGlobal.EwayPath;
            int iCntR = 0;
            string strRefIds = "";
            string einvoiceno = "";
            long lngRefR = 0;
            // Only rows whose column 0 checkbox converts to true and that are visible add to the
            // list. Each id is added with a trailing comma, so checked ids 12 and 15 give "12,15,"
            // and iCntR ends at 2.
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {

                sPrePath = Program.oGlobal.EwayPath;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    lngRefR = 0;
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        // Both cells are read with ToString, so every checked, visible row needs
                        // non-null invoice number and IRN values. An empty IRN is what marks a row
                        // as not yet e-invoiced.
                        string billno = dataGridView1["IM_InvoiceNo", i].Value.ToString();
                        einvoiceno = dataGridView1["IM_EInvoiceIRN", i].Value.ToString();
                        string fileNameCL = billno + "_" + einvoiceno;
                        sPrePath = sPrePath + fileNameCL + ".pdf";
                        // In generate mode, a row that already has an IRN is warned about and
                        // unchecked, and the scan goes on with the next rows.
                        if (cmbPrintList.Text == "E-Invoice-Gen")
                        {
                            if (einvoiceno != "")
                            {
                                MessageBox.Show("E-Invoice already Generate for bill no : " + billno + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                dataGridView1[0, i].Value = (bool)false;
                            }
                            else
                            {
                                lngRefR = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strRefIds = strRefIds + lngRefR.ToString() + ",";
                                iCntR++;
                            }
                        }
                        else if (cmbPrintList.Text == "E-Invoice-Cancel")
                        {
                            // In cancel mode, the first checked row without an IRN is unchecked
                            // and ends the whole method. Nothing is cancelled, even if other
                            // selected rows could be.
                            if (einvoiceno == "")
                            {
                                MessageBox.Show("E-Invoice not Generated for bill no : " + billno + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                dataGridView1[0, i].Value = (bool)false;
                                return;
                            }
                            else
                            {
                                lngRefR = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strRefIds = strRefIds + lngRefR.ToString() + ",";
                                iCntR++;
                            }
                        }
                        else if (cmbPrintList.Text == "E-Invoice-Print")
                        {
                            // In print mode, rows without an IRN are quietly unchecked and left
                            // out of the print list.
                            if (einvoiceno == "")
                            {
                                dataGridView1[0, i].Value = (bool)false;
                            }
                            else
                            {
                                lngRefR = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strRefIds = strRefIds + lngRefR.ToString() + ",";
                                iCntR++;
                            }
                        }

                    }
                }

            }
            if (cmbPrintList.Text == "E-Invoice-Gen")
            {
                if (strRefIds.Length > 0)
                {
                   // The trailing comma is removed before the call, so "12,15," becomes "12,15".
                   strRefIds = strRefIds.Substring(0, strRefIds.Length - 1);
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }


                // The grid is refilled whatever the result, so it shows the current e-invoice
                // state. The completion message appears only when iRet is above zero.
                iRet = Program.ObjInvoiceDL.Generate_EInvoiceR_Http(strRefIds);
                FillGV(ObjInvoiceFilter);
                if (iRet > 0)
                {
                    MessageBox.Show("E-Invoice Generation Process Completed");
                }
            }
            else if (cmbPrintList.Text == "E-Invoice-Cancel")
            {
                // The confirmation is asked before the selection is checked, so answering No
                // returns without any further check.
                switch (MessageBox.Show("Are you sure you want cancel E-Invoice ??", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:

                        // Only one invoice can be cancelled at a time. Two or more valid rows give
                        // a warning, and no cancel call is made.
                        if (iCntR > 1)
                        {
                            MessageBox.Show("Please Select only one Record for cancel ewayBill.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else
                        {
                            if (strRefIds.Length > 0)
                            {
                                strRefIds = strRefIds.Substring(0, strRefIds.Length - 1);
                            }
                            else
                            {
                                MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }


                            // The "SR" type code is passed together with the single id, so the
                            // cancel request is made as a sales return.
                            iRet = Program.ObjInvoiceDL.Cancel_EInvoiceBill_Http(strRefIds, "SR");
                            FillGV(ObjInvoiceFilter);
                            if (iRet > 0)
                            {
                                MessageBox.Show("E-Invoice Generation Process Completed");
                            }
                        }
                        break;
                    case DialogResult.No:
                        return;
                }

            }
            else if (cmbPrintList.Text == "E-Invoice-Print")
            {
                // Printing with no row that has an IRN returns without any message.
                if (strRefIds.Length > 0)
                {
                    strRefIds = strRefIds.Substring(0, strRefIds.Length - 1);
                }
                else
                {
                    return;
                }
                Print_EwayBill_Einvoice(strRefIds, "0");
            }
        }
        #endregion

        #region Generate EwayBill & E-invoice

        // Print EwayBill / E-Invoice report
        public void Print_EwayBill_Einvoice(string StrRefIds, string strtype)
        {
            string strRptName = "";


            try
            {
                // The report file defaults to the e-way bill layout and is replaced according to
                // the cmbPrintList text. In E-Invoice-Print mode, the rptEInvoiceRbill.rpt layout
                // is used.
                strRptName = "rptEwaybill.rpt";
                if (cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                {
                    strRptName = "rptEwaybill_shipto.rpt";
                }
                else if (cmbPrintList.Text == "E-Invoice-Print")
                {
                    strRptName = "rptEInvoiceRbill.rpt";
                }
                rptViewer frm = new rptViewer();
                List<AmisysItem> rptItem = new List<AmisysItem>();
                frm.ReportName = strRptName;
                frm.ReportPath = Program.oGlobal.RptPath;

                // The place parameter is built as City,State-Pincode from the form settings, for
                // example "Surat,Gujarat-395001".
                string place = Program.oGlobal.FormCity + "," + Program.oGlobal.FormState + "-" + Program.oGlobal.FormPincode;
                // The parameters are matched by name in the report, and strIds1 carries the
                // comma-separated id list built by the caller.
                rptItem.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
                rptItem.Add(new AmisysItem("GSTNo", 0, Program.oGlobal.GSTNo, 0));
                rptItem.Add(new AmisysItem("GSTName", 0, Program.oGlobal.FormName, 0));
                rptItem.Add(new AmisysItem("Place", 0, place, 0));
                
                frm.ParameterList = rptItem;
                // When chkEmail is ticked, the viewer is set up for mail to MailId and
                // Load_Function is called instead of showing the form.
                if (chkEmail.Checked == true)
                {
                    frm.blnmail = true;
                    frm.ToEmail = MailId;
                    frm.Load_Function();
                }
                else
                {
                    frm.Show();
                }
            }
            catch (Exception Ex)
            {
                // Any failure while building or showing the report is shown to the user and
                // written to the exception log with the form and method names.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region SR Type filter 

        private void txtSRType_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Every key press in the SR type box opens a picker dialog, and the chosen item's text is
        /// written back into the box.
        /// </summary>
        private void txtSRType_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                ABM_6.MDI.frmList objList = new MDI.frmList();
                objList.strKeyCode = "SRType";
                objList.Text = "SRType";
                objList.intKeyNo = 801;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    objList.InputText = e.KeyCode.ToString();
                }
                // Key codes 65 to 90 are the letters A to Z, so a typed letter becomes the
                // picker's starting search text. Any other key, Enter included, starts the picker
                // with empty text.
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    objList.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    objList.InputText = "";
                }

                // The keyword entries for key number 801 become picker items, each pairing its key
                // value text with its group number.
                List<ABM6_Item.Keyword> lstProdClasses = new List<ABM6_Item.Keyword>();
                lstProdClasses = Program.ObjKeywordDL.FillList(objList.intKeyNo);
                List<AmisysItem> lstItems = new List<AmisysItem>();
                for (int iCnt = 0; iCnt < lstProdClasses.Count; iCnt++)
                {
                    lstItems.Add(new AmisysItem(lstProdClasses[iCnt].KeyValue__Z_KeyValue, (long)lstProdClasses[iCnt].GrpNo__Z_GrpNo));
                }
                objList.Myitems = lstItems;

                // The popup is placed relative to the gbWork group box, so it moves when that box
                // moves.
                objList.X_Axis = gbWork.Location.X + 600;
                objList.Y_Axis = gbWork.Location.Y - 10;
                objList.W_Width = 320;
                objList.H_Height = 350;
                // The picker is told whether Enter opened it, so it can handle that case
                // differently.
                if (e.KeyCode == Keys.Return) objList.EnterKeyPressed = true; else objList.EnterKeyPressed = false;
                objList.ShowDialog();
                // The selection is read after the modal dialog closes. Sending TAB then moves
                // focus on to the next control.
                AmisysItem objItem = objList.SelItem;
                txtSRType.Text = objItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Cancel Bill
        private void btncancelbill_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int iCount = 0;
                // The selection count and GvId are passed by reference. The checks below treat
                // them as the selected rows and the id of the invoice to cancel.
                Get_Selected_Invoices(ref iCount, ref GvId);
                // Exactly one invoice must be selected. Otherwise every checkbox in column 0 is
                // cleared, and focus goes back to column 0 of the current row.
                if ((iCount > 1) || (iCount == 0))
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
                // A light yellow back colour in column 1 of row intRow marks a record that cannot
                // be cancelled. The colours are compared by their string form.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not cancel this Record.");
                    return;
                }
                // The three data-layer checks run in order: already cancelled, then a GST invoice,
                // then linked payments. The first one that returns true stops the cancel with its
                // own message.
                bool blnIsRecordExist = Program.ObjInvoiceDL.Validate_InvoiceCancelled(GvId.ToString());
                if (blnIsRecordExist)
                {
                    LogMessage = "Sorry... This Record Can Not Be cancelled.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                blnIsRecordExist = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);
                if (blnIsRecordExist)
                {
                    LogMessage = "Sorry you can not edit or cancel this  Invoice here... " + Environment.NewLine;
                    LogMessage += " To edit or cancel this record please go to Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                blnIsRecordExist = Program.ObjInvoiceDL.IsValidate_DeletePayment(GvId, "SR");
                if (blnIsRecordExist)
                {
                    LogMessage = "Sorry you can not cancelled or Delete this  Record here... " + Environment.NewLine;
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                // The invoice number is read from row intRow, the same row whose colour was
                // checked, and is shown in the confirmation prompt.
                String strRefNo = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                switch (MessageBox.Show("Are You sure want to cancel This Invoice No : " + strRefNo + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        // Code to Cancel the Selected Record
                        int iResult = Program.ObjInvoiceDL.Cancel_SalesReturn(GvId);
                        // Only a result of exactly 1 counts as success, and only then is the grid
                        // reloaded.
                        if (iResult == 1)
                        {
                            MessageBox.Show("Credit Note cancelled successfully.");
                            Fill_InviceGridView();
                        }
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                        break;
                }
                // GvId is cleared after either answer, but not on the early returns above.
                GvId = 0;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Einvoice update
        /// <summary>
        /// Sends the ids of every checked, visible row to the data layer in one update call. Unlike
        /// cancel, it allows more than one row and does not check the IRN.
        /// </summary>
        private void btnUpdateEinvoice_Click(object sender, EventArgs e)
        {
            try
            {

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                
                int iCnt = 0;
                string strRefIds = "";
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long lngRef = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            lngRef = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strRefIds = strRefIds + lngRef.ToString() + ",";
                            iCnt++;
                        }
                    }
                }
                // With no checked, visible rows, the user is warned and nothing is sent.
                if (iCnt > 0)
                {
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (strRefIds.Length > 0)
                {
                    strRefIds = strRefIds.Substring(0, strRefIds.Length - 1);
                }



                // The update runs only after the user confirms, and answering No only writes a log
                // line.
                switch (MessageBox.Show("Are You sure want to update Record", "Confirmation Update", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        // Code to Update the Selected Record

                        int iResult = Program.ObjInvoiceDL.Update_SalesReturn_Einvoice(strRefIds);
                        // As with cancel, only a return value of 1 shows the success message and
                        // reloads the grid.
                        if (iResult == 1)
                        {
                            MessageBox.Show("Credit Note Updates successfully.");
                            Fill_InviceGridView();
                        }
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                        break;
                }
                // GvId is cleared here too, although this handler never uses it.
                GvId = 0;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region filter 
        /// <summary>
        /// FilterFlag must be "T" before any reload, so changes to the filter controls do not
        /// refill the grid while FilterFlag holds another value.
        /// </summary>
        private void cmbFilterByInvoices_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }
        #endregion

        #region haste and path 
        /// <summary>
        /// Sets the position, size, data source, section name and group number for the alstHaste
        /// list before it is shown. The group comes from the GrpHaste setting.
        /// </summary>
        private void alstHaste_ShowList()
        {
            alstHaste.X_Axis = gbWork.Location.X + 430;
            alstHaste.Y_Axis = gbWork.Location.Y + 96;

            alstHaste.objCmp = Program.MyCmp2;
            alstHaste.W_Width = 420;
            alstHaste.H_Height = 350;
            alstHaste.strSectionName = "UserAccountList12";
            alstHaste.GrpNo = Program.oGlobal.GrpHaste.ToString();

        }

        /// <summary>
        /// Picking an entry in the alstHaste list reloads the grid under the same FilterFlag rule
        /// as the combo boxes.
        /// </summary>
        private void alstHaste_SelIndexChanged()
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }
        #endregion

        #region other combo 
        /// <summary>
        /// A change of parcel status reloads the grid only when FilterFlag is "T".
        /// </summary>
        private void cmbParcelStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }

        #endregion
    }
}
