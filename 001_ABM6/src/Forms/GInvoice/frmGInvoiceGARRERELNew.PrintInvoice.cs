/*
 * Prints invoices and delivery challans through the report viewer, and supports grid editing,
 * invoice-number lookup and close confirmation on the invoice entry form. The print methods read
 * options from the company INI file and turn the form's check boxes into report parameters. They
 * then hand a parameter list to one or two viewer windows. Double-clicking a grid row copies that
 * row's cells into the entry controls and marks the form for editing through the IntRow and Flag
 * fields. FillSetChargesAndTotalNew writes the order's totals, charges, taxes, round-off and bill
 * amount into a fixed block of 33 rows at the bottom of the same grid.
 */
using System;
using System.Windows.Forms;
using Weldano;
using System.Drawing.Printing;
using System.Reflection;
using ClassLibrary1;
using ABM6_Challan;
using System.Collections.Generic;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceGARRERELNew : Form
    {
#region All Method

        #region Print delivery Challan
        /// <summary>
        /// Asks the user, through the multi-type invoice dialog, which invoice reports to print. It
        /// then opens one viewer, or two when the dialog returns two different report names, each
        /// with its own copy of the same parameters. StrRefIds reaches the reports as strIds1 and
        /// the dialog's own Ids as strIds2.
        /// </summary>
        public void Print_Invoice1(string StrRefIds)
        {
            
            int I = dataGridView1.Rows.Count - 1;
            string strReport;
            string strInvType;
            // Falls back to "Invoice" when the key is absent, which gives the dialog the flag "0"
            // below.
            strReport = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "DefaultrReport", "Invoice");
            strInvType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
            ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew OFrmType = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();

            OFrmType.SectionName = "DBSalesGInvoiceList";

            if (strReport == "Invoice")
            {
                OFrmType.InvoiceFlag = "0";
            }
            else
            {
                // Only the last character is kept, so a setting such as "Invoice2" yields flag
                // "2", and "Invoice12" also yields "2". An empty setting makes Length - 1
                // negative, and Substring then throws, with no catch in this method.
                OFrmType.InvoiceFlag = strReport.Substring(strReport.Length - 1);
            }
            // ShowDialog blocks until the dialog closes, so item, Ids and ReportNameInvoice read
            // below hold the user's choice from that dialog.
            OFrmType.ShowDialog();

            string[] item = OFrmType.item;
            string[] ReportName;
            string strIds2;

            strIds2 = OFrmType.Ids;
            ReportName = OFrmType.ReportNameInvoice;

            // An empty selection opens no viewer at all.
            if (item.Length == 0)
            {
            }
            else
            {
                int count = item.Length;


                string strParam1;
                strParam1 = "N";
                // HeaderVisible is "Y" when the with-address box is ticked and "N" otherwise, and
                // the same value goes to every report opened below.
                if (ChkWithAddress.Checked == true)
                {
                    strParam1 = "Y";
                }
                else
                {
                    strParam1 = "N";
                }


                // ReportName is read at index 0 without a length check, so the dialog must return
                // at least one name whenever item is non-empty.
                ABM_6.Reports.Master.rptViewer ORptVOrder = new ABM_6.Reports.Master.rptViewer();
                ORptVOrder.ReportName = ReportName[0].ToString() + ".rpt";
                string str = ReportName[0].ToString() + ".rpt";

                // str starts equal to the first report's file name and changes only when a second
                // name exists.
                if (ReportName.Length > 1)
                {
                    str = ReportName[1].ToString() + ".rpt";
                }
                // A match means one report: {"rptA"} or {"rptA","rptA"} both lead here and open
                // one viewer. {"rptA","rptB"} gives "rptB.rpt" against "rptA.rpt", so the else
                // branch opens two viewers.
                if (str == ORptVOrder.ReportName)
                {
                    ORptVOrder.ReportPath = Program.oGlobal.RptPath;
                    // With print preview unticked, DirectPrint is set to "T"; otherwise it keeps
                    // the viewer's own default.
                    if (chkPrintPreview.Checked == false)
                        ORptVOrder.DirectPrint = "T";
                    // DMFactor comes from MaxCounter1 in the DBSalesGInvoiceList section, or "20"
                    // when the key is absent.
                    string strMaxCtr = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    List<AmisysItem> ParamList = new List<AmisysItem>();
                    ParamList.Add(new AmisysItem("HeaderVisible", 0, strParam1, 0));
                    ParamList.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
                    ParamList.Add(new AmisysItem("strIds2", 0, strIds2, 0));
                    ParamList.Add(new AmisysItem("DMFactor", 0, strMaxCtr, 0));
                    ParamList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    ParamList.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    // State and StateCode are fixed literals, not INI values, so every invoice
                    // printed through this method carries the same pair.
                    ParamList.Add(new AmisysItem("State", 0, "Gujarat", 0));
                    ParamList.Add(new AmisysItem("StateCode", 0, "24", 0));
                    ParamList.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));

                    ORptVOrder.ParameterList = ParamList;
                    ORptVOrder.Show();
                }
                else
                {
                    // First of the two viewers, built exactly like the single-report case, for
                    // ReportName[0].
                    ORptVOrder.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                        ORptVOrder.DirectPrint = "T";
                    string strMaxCtr = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    List<AmisysItem> ParamList = new List<AmisysItem>();
                    ParamList.Add(new AmisysItem("HeaderVisible", 0, strParam1, 0));
                    ParamList.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
                    ParamList.Add(new AmisysItem("strIds2", 0, strIds2, 0));
                    ParamList.Add(new AmisysItem("DMFactor", 0, strMaxCtr, 0));
                    ParamList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    ParamList.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    ParamList.Add(new AmisysItem("State", 0, "Gujarat", 0));
                    ParamList.Add(new AmisysItem("StateCode", 0, "24", 0));
                    ParamList.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                    ORptVOrder.ParameterList = ParamList;
                    ORptVOrder.Show();

                    // A fresh viewer is created for the second report so the first window keeps
                    // its own report name and parameters. A new list is also built instead of
                    // changing the one already handed to the first viewer.
                    ORptVOrder = new ABM_6.Reports.Master.rptViewer();
                    ORptVOrder.ReportName = ReportName[1].ToString() + ".rpt";
                    ORptVOrder.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false) ORptVOrder.DirectPrint = "T";
                    strMaxCtr = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    ParamList = new List<AmisysItem>();
                    ParamList.Add(new AmisysItem("HeaderVisible", 0, strParam1, 0));
                    ParamList.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
                    ParamList.Add(new AmisysItem("strIds2", 0, strIds2, 0));
                    ParamList.Add(new AmisysItem("DMFactor", 0, strMaxCtr, 0));
                    ParamList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    ParamList.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    ParamList.Add(new AmisysItem("State", 0, "Gujarat", 0));
                    ParamList.Add(new AmisysItem("StateCode", 0, "24", 0));
                    ParamList.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));

                    ORptVOrder.ParameterList = ParamList;
                    ORptVOrder.Show();
                }


            }
        }

        /// <summary>
        /// Opens one challan-style report for the ids in StrRefIds; Flag selects both the report
        /// file and the header text printed on it.
        /// </summary>
        public void Print_DelivaryChallan_Double(string StrRefIds, string Flag)
        {
            string strParam1;
            strParam1 = "N";
            if (ChkWithAddress.Checked == true)
            {
                strParam1 = "Y";
            }
            else
            {
                strParam1 = "N";
            }

            string strParam3;
            // This header is the default and is replaced only by the packing-slip text in the
            // final else below.
            strParam3 = "D E L I V E R Y  C H A L L A N";

            ABM_6.Reports.Master.rptViewer ORptV = new ABM_6.Reports.Master.rptViewer();
            ORptV.ReportName = "rptDeliveryChallanReport.Rpt";
            // "Challan" keeps rptDeliveryChallanReport.Rpt with the challan header.
            // "Challan-Double" switches to DeliveryChallanReportDouble.Rpt. "Transport" keeps the
            // challan header and gets its report name just below. Any other value, null included,
            // keeps the default report with the packing-slip header.
            if (Flag == "Challan" || Flag == "Transport")
            {
                strParam3 = "D E L I V E R Y  C H A L L A N";
            }
            else if (Flag == "Challan-Double")
            {
                ORptV.ReportName = "DeliveryChallanReportDouble.Rpt";
                strParam3 = "D E L I V E R Y  C H A L L A N";
            }
            else
            {
                strParam3 = "P A C K I N G   S L I P";

            }
            ORptV.ReportPath = Program.oGlobal.RptPath;
            // This check runs after the chain above, so for "Transport" only the report name is
            // replaced; the header stays the challan text.
            if (Flag == "Transport")
            {
                ORptV.ReportName = "rptTransportCopy.Rpt";

            }

            if (chkPrintPreview.Checked == false)
                ORptV.DirectPrint = "T";
            // The counter comes from the ChallanList section here, whereas invoice printing reads
            // it from DBSalesGInvoiceList.
            string strMaxCtr = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
            List<AmisysItem> ParamList = new List<AmisysItem>();
            ParamList.Add(new AmisysItem("HeaderVisible", 0, strParam1, 0));
            ParamList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            ParamList.Add(new AmisysItem("DMFactor", 0, strMaxCtr, 0));
            // Header carries the spaced title chosen above; the invoice reports in Print_Invoice1
            // get no such parameter.
            ParamList.Add(new AmisysItem("Header", 0, strParam3, 0));
            ParamList.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
            ORptV.ParameterList = ParamList;
            ORptV.Show();
        }
        #endregion

        #region Cancel Order
        /// <summary>
        /// Closes the form, first asking for confirmation when CloseWindowProbing is "T", which is
        /// also the default when the key is absent. Any other value closes without asking, and
        /// answering No leaves the form open.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    DialogResult dResult;
                    dResult = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dResult == DialogResult.No)
                    { return; }
                }
                this.Close();
            }
            catch (Exception ex)
            {
                // The message holds the form name, the method name, the exception message and its
                // source; it is shown to the user and then written to the exception log, in the
                // same format as the other handlers here.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #endregion

        /// <summary>
        /// Turns the typed number into the full invoice number through the invoice data layer and
        /// mirrors that result into the bale number box.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int number = 0;
                // Empty text leaves number at 0, which is still passed to GetInvoiceNumber.
                // Non-numeric or out-of-range text makes Convert.ToInt32 throw; the catch shows
                // and logs the error, and both boxes keep their previous text.
                if (txtInvNo.Text.Length > 0)
                {
                    number = Convert.ToInt32(txtInvNo.Text);
                }
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(number);

                string CheckBaleNo;
                CheckBaleNo = INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceNew", "BaleNo", "T");
                // On every successful change, the bale number box receives the same text as the
                // invoice number box.
                txtBaleNo.Text = txtInvoiceNo.Text.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the current grid row into the item entry controls for editing, but only when
        /// column 10 holds "I". Rows with any other or a blank type leave every control and field
        /// unchanged.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow dr = new DataGridViewRow();
                // CurrentRow is null when no cell is current; dr.Index then throws and the catch
                // below reports it.
                dr = dataGridView1.CurrentRow;

                // Column 10 is tested for null and empty before its text is compared, so blank
                // rows are skipped without an exception.
                if (dataGridView1[10, dr.Index].Value != null && dataGridView1[10, dr.Index].Value.ToString() != "")
                {

                    if (dataGridView1[10, dr.Index].Value.ToString() == "I")
                    {
                        IntRow = dr.Index;

                        // Columns 2 to 5, 7, 21, 23, 28, 29, 31 and 34 are read without null
                        // checks, and the group and item ids must parse as int. A null or
                        // non-numeric cell throws, leaving the controls filled only up to that
                        // point.
                        GrpId = int.Parse(dataGridView1[2, dr.Index].Value.ToString());
                        string strgroup;

                        strgroup = dataGridView1[3, dr.Index].Value.ToString();
                        cmbGroup.Text = strgroup.ToString();
                        alstItem.SelGroup = strgroup.ToString();
                        alstItem.SelGroupId = GrpId;

                        int itemId = (int)(int.Parse(dataGridView1[4, dr.Index].Value.ToString()));

                        string itemName;

                        itemName = dataGridView1[5, dr.Index].Value.ToString();
                        alstItem.SelText = itemName.ToString();
                        alstItem.SelId = itemId;

                        txtDesign.Text = dataGridView1[7, dr.Index].Value.ToString();
                        txtItemRemarks.Text = dataGridView1[21, dr.Index].Value.ToString();
                        txtTrnasBaleNo.Text = dataGridView1[23, dr.Index].Value.ToString();

                        // The godown column is the one required-looking cell with a null check;
                        // when it is null, cmbGoDown keeps its current text.
                        if (dataGridView1[24, dr.Index].Value != null)
                        {
                            cmbGoDown.Text = dataGridView1[24, dr.Index].Value.ToString();
                        }

                        txtPcs.Text = dataGridView1[28, dr.Index].Value.ToString();
                        txtMtrs.Text = dataGridView1[29, dr.Index].Value.ToString();
                        // Column 31 holds the unit code: "P" selects PCS, and any other value
                        // selects MTRS.
                        if (dataGridView1[31, dr.Index].Value.ToString() == "P")
                        {
                            cmbPCSMtrs.Text = "PCS";
                        }
                        else
                        {
                            cmbPCSMtrs.Text = "MTRS";
                        }

                        // Rate text is copied as stored in column 34, with no formatting or
                        // parsing.
                        txtRate.Text = dataGridView1[34, dr.Index].Value.ToString();

                        // The HSN id and text, discount, CGST, SGST and IGST columns are copied
                        // only when non-empty, so a blank cell leaves whatever the control already
                        // held from an earlier row. Column 12 must parse as long.
                        if (dataGridView1[12, dr.Index].Value != null && dataGridView1[12, dr.Index].Value.ToString() != "")
                        {
                            alstHSNCode.SelId = long.Parse(dataGridView1[12, dr.Index].Value.ToString());
                        }
                        if (dataGridView1[11, dr.Index].Value != null && dataGridView1[11, dr.Index].Value.ToString() != "")
                        {
                            alstHSNCode.SelText = dataGridView1[11, dr.Index].Value.ToString();
                        }

                        if (dataGridView1[40, dr.Index].Value != null && dataGridView1[40, dr.Index].Value.ToString() != "")
                        {
                            txtDiscper.Text = dataGridView1[40, dr.Index].Value.ToString();
                        }
                        if (dataGridView1[46, dr.Index].Value != null && dataGridView1[46, dr.Index].Value.ToString() != "")
                        {
                            txtcgstper.Text = dataGridView1[46, dr.Index].Value.ToString();
                        }
                        if (dataGridView1[48, dr.Index].Value != null && dataGridView1[48, dr.Index].Value.ToString() != "")
                        {
                            txtsgstper.Text = dataGridView1[48, dr.Index].Value.ToString();
                        }
                        if (dataGridView1[50, dr.Index].Value != null && dataGridView1[50, dr.Index].Value.ToString() != "")
                        {
                            txtIgstPer.Text = dataGridView1[50, dr.Index].Value.ToString();
                        }
                        // Flag becomes "E" only after every copy above succeeds. IntRow was set at
                        // the start, so a failure part-way leaves IntRow updated while Flag keeps
                        // its earlier value.
                        Flag = "E";

                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // The caption changes to "Edit" before loading, so it reads "Edit" even when the
                // clicked row is not an item row and nothing is loaded.
                btnAdd.Text = "Edit";
                Fill_Controls_From_GridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void alstTrasport_Load(object sender, EventArgs e)
        {

        }

        private void txtChallanNo_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Writes the order's summary values into a footer block that occupies the last 33 rows of
        /// the grid; item rows above it are untouched. Positions are counted back from Rows.Count,
        /// so the grid must hold at least 33 rows. Column 3 receives descriptions, column 35
        /// amounts, and each percentage goes to ReversSetChargesPerc with its row index.
        /// </summary>
        private void FillSetChargesAndTotalNew()
        {
            // With 40 rows, row 7 (40 - 33) gets the first total and row 39 gets the bill amount.
            // There is no try/catch here, so an index error or a null property on ObjOrder reaches
            // the caller.
            dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjOrder.TotalAmt01__IM_TotalAmt01.ToString();

            // Rows Count-32 to Count-28 hold charges 1 to 5, each with a description, a percentage
            // and an amount.
            dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjOrder.Charges01Desc__IM_Charges01Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjOrder.Charges01Perc__IM_Charges01Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 32].Value = ObjOrder.Charges01Amt__IM_Charges01Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ObjOrder.Charges02Desc__IM_Charges02Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjOrder.Charges02Perc__IM_Charges02Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 31].Value = ObjOrder.Charges02Amt__IM_Charges02Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ObjOrder.Charges03Desc__IM_Charges03Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjOrder.Charges03Perc__IM_Charges03Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 30].Value = ObjOrder.Charges03Amt__IM_Charges03Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 29].Value = ObjOrder.Charges04Desc__IM_Charges04Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjOrder.Charges04Perc__IM_Charges04Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 29].Value = ObjOrder.Charges04Amt__IM_Charges04Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 28].Value = ObjOrder.Charges05Desc__IM_Charges05Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjOrder.Charges05Perc__IM_Charges05Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 28].Value = ObjOrder.Charges05Amt__IM_Charges05Amt.ToString();
            // The second subtotal row gets only an amount, with no description, and is followed by
            // taxes 1 to 5 in rows Count-26 to Count-22.
            dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjOrder.TotalAmt02__IM_TotalAmt02.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjOrder.Tax01Desc__IM_Tax01Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjOrder.Tax01Perc__IM_Tax01Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 26].Value = ObjOrder.Tax01Amt__IM_Tax01Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjOrder.Tax02Desc__IM_Tax02Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjOrder.Tax02Perc__IM_Tax02Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 25].Value = ObjOrder.Tax02Amt__IM_Tax02Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjOrder.Tax03Des__IM_Tax03Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjOrder.Tax03Perc__IM_Tax03Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 24].Value = ObjOrder.Tax03Amt__IM_Tax03Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjOrder.Tax04Desc__IM_Tax04Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjOrder.Tax04Perc__IM_Tax04Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 23].Value = ObjOrder.Tax04Amt__IM_Tax04Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjOrder.Tax05Desc__IM_Tax05Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjOrder.Tax05Perc__IM_Tax05Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 22].Value = ObjOrder.Tax05Amt__IM_Tax05Amt.ToString();
            // The third subtotal is followed by charges 6 to 10 in rows Count-20 to Count-16.
            dataGridView1[35, dataGridView1.Rows.Count - 21].Value = ObjOrder.TotalAmt03__IM_TotalAmt03.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ObjOrder.Charges06Desc__IM_Charges06Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjOrder.Charges06Perc__IM_Charges06Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 20].Value = ObjOrder.Charges06Amt__IM_Charges06Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 19].Value = ObjOrder.Charges07Desc__IM_Charges07Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjOrder.Charges07Perc__IM_Charges07Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 19].Value = ObjOrder.Charges07Amt__IM_Charges07Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ObjOrder.Charges08Desc__IM_Charges08Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjOrder.Charges08Perc__IM_Charges08Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 18].Value = ObjOrder.Charges08Amt__IM_Charges08Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 17].Value = ObjOrder.Charges09Desc__IM_Charges09Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjOrder.Charges09Perc__IM_Charges09Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 17].Value = ObjOrder.Charges09Amt__IM_Charges09Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 16].Value = ObjOrder.Charges10Desc__IM_Charges10Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjOrder.Charges10Perc__IM_Charges10Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 16].Value = ObjOrder.Charges10Amt__IM_Charges10Amt.ToString();
            // The fourth subtotal is followed by taxes 6 to 10 in rows Count-14 to Count-10.
            dataGridView1[35, dataGridView1.Rows.Count - 15].Value = ObjOrder.TotalAmt04__IM_TotalAmt04.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjOrder.tax06Desc__IM_Tax06Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjOrder.Tax06Perc__IM_Tax06Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 14].Value = ObjOrder.Tax06Amt__IM_Tax06Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ObjOrder.tax07Desc__IM_Tax07Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjOrder.Tax07Perc__IM_Tax07Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 13].Value = ObjOrder.Tax07Amt__IM_Tax07Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ObjOrder.tax08Desc__IM_Tax08Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjOrder.Tax08Perc__IM_Tax08Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 12].Value = ObjOrder.Tax08Amt__IM_Tax08Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ObjOrder.tax09Desc__IM_Tax09Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjOrder.Tax09Perc__IM_Tax09Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 11].Value = ObjOrder.Tax09Amt__IM_Tax09Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ObjOrder.tax10Desc__IM_Tax10Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjOrder.Tax10Perc__IM_Tax10Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 10].Value = ObjOrder.Tax10Amt__IM_Tax10Amt.ToString();
            // The fifth subtotal is followed by charges 11 to 15 in rows Count-8 to Count-4.
            dataGridView1[35, dataGridView1.Rows.Count - 9].Value = ObjOrder.TotalAmt05__IM_TotalAmt05.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjOrder.Charges11Desc__IM_Charges11Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ObjOrder.Charges11Perc__IM_Charges11Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 8].Value = ObjOrder.Charges11Amt__IM_Charges11Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 7].Value = ObjOrder.Charges12Desc__IM_Charges12Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ObjOrder.Charges12Perc__IM_Charges12Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 7].Value = ObjOrder.Charges12Amt__IM_Charges12Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 6].Value = ObjOrder.Charges13Desc__IM_Charges13Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjOrder.Charges13Perc__IM_Charges13Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 6].Value = ObjOrder.Charges13Amt__IM_Charges13Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 5].Value = ObjOrder.Charges14Desc__IM_Charges14Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjOrder.Charges14Perc__IM_Charges14Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 5].Value = ObjOrder.Charges14Amt__IM_Charges14Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 4].Value = ObjOrder.Charges15Desc__IM_Charges15Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ObjOrder.Charges15Perc__IM_Charges15Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 4].Value = ObjOrder.Charges15Amt__IM_Charges15Amt.ToString();
            // The sixth subtotal, round-off and bill amount fill the last three rows, with amounts
            // only in column 35 and no descriptions or percentages.
            dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjOrder.TotalAmt06__IM_TotalAmt06.ToString();
            dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjOrder.RoundOff__IM_RndOff.ToString();
            dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjOrder.BillAmt__IM_BillAmt.ToString();



        }
    }
}
