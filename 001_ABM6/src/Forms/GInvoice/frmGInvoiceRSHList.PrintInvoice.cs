/*
 * Builds printable reports from the checked rows of the invoice grid on this form.
 * btnPrintNew_Click reads the option chosen in cmbPrintList and hands off to one print method.
 * Each print method scans dataGridView1 for rows whose first-column checkbox is set, collects
 * their IM_Id values and passes them to a report viewer, together with named parameters drawn from
 * ChkWithAddress, chkPrintPreview, the period control and values on Program.oGlobal. Several paths
 * then clear the checkbox column and chkSelectAll, so the next print starts with nothing selected.
 * The remaining handlers refresh the grid, open a transaction dialog for a double-clicked row, set
 * up the agent picker and reset the shared selection ids when the form closes.
 */
using System;
using System.Windows.Forms;
using Weldano;
using System.Collections.Generic;
using System.Reflection;
using System.Drawing;
using ABM_6.Properties;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceRSHList : Form
    {
        /// <summary>
        /// Prints either the agent summary or the agent-customer summary. It includes only rows
        /// that are checked, visible, and whose second column is not painted LightYellow. The ids
        /// reach the report as one comma-separated string in the strIds1 parameter.
        /// </summary>
        private  void Print_AgentWiseCustSumaryNew()
        {
            try
            {

                string strPrintOPtion = cmbPrintList.Text.ToString();

                int intTotRow = dataGridView1.Rows.Count - 1;
               
                    DateTime dtFromDate = amisysPeriodL1.FromDate;
                    DateTime dtToDate = amisysPeriodL1.ToDate;

                    int RowCnt = 0;
                
                // longIds is filled in step with strIds, but only the string form is handed to the
                // viewer below.
                long[] longIds = new long[intTotRow];
                string strIds = "";

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // Column 0 holds the selection checkbox. The reset loops later store 0 there,
                    // which Convert.ToBoolean reads as false.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long id = 0;

                        // The colour test compares the string forms of the two Color values. A row
                        // whose column 1 background is LightYellow is left out even when it is
                        // checked.
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());

                                longIds[RowCnt] = id;
                                // Each id is appended with a trailing comma. For example, ids 12
                                // and 15 build "12,15,", and the last comma is cut after the loop.
                                strIds = strIds + id.ToString() + ",";
                                RowCnt++;
                            }
                        }
                    }
                }
                // With no rows collected, the method warns and returns here. Without this check,
                // the Substring call below would get a length of -1 on an empty string and throw.
                if (RowCnt <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }


                // Drops the final comma, so the report receives a plain list such as "12,15".
                strIds = strIds.Substring(0, strIds.Length - 1);

                // HeaderVisible is "Y" when ChkWithAddress is checked and "N" otherwise. The other
                // print paths build the same flag in the same way.
                string strHeaderVisible = "Y";
                if (ChkWithAddress.Checked)
                {
                    strHeaderVisible = "Y";
                }
                else
                {
                    strHeaderVisible = "N";
                }
               
                        ABM_6.Reports.Master.rptViewer objViewer = new ABM_6.Reports.Master.rptViewer();

                        // Any option text other than exactly "Agent Summary" selects
                        // AgentCustSummary1.rpt.
                        if (strPrintOPtion == "Agent Summary")
                        {
                            objViewer.ReportName = "AgentSummary1.rpt";
                        }
                        else
                        {
                            objViewer.ReportName = "AgentCustSummary1.rpt";
                        }
             
                        string Period = "From :  " + dtFromDate.ToShortDateString() + "   To :  " + dtToDate.ToShortDateString();
                        
                        objViewer.ReportPath = Program.oGlobal.RptPath;


                        var ParaList = new List<AmisysItem>();
                        ParaList.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                        ParaList.Add(new AmisysItem("strIds1", 0, strIds, 0));
                        objViewer.ParameterList = ParaList;

                        objViewer.Show();


                // The selection is cleared only after the viewer has been opened. An exception
                // raised earlier therefore leaves the user's ticks in place.
                chkSelectAll.Checked = false;

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // Writes 0 into every checkbox cell, including the last row, so each row reads
                    // as unchecked on the next scan.
                    dataGridView1[0, i].Value = (object)0;
                }

            }
            catch (Exception ex)
            {
                // Every handler in this form reports errors the same way. It builds a text of the
                // form "Err ~ form name ~ method() : message Source : source", shows it in a
                // message box and writes it to the exception log, so the form stays open after a
                // failure.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        private void chkshowLastyer_CheckedChanged(object sender, EventArgs e)
        {
        }



        /// <summary>
        /// Reloads the grid whenever the reference checkbox changes. Any load error is shown and
        /// logged instead of escaping the event handler.
        /// </summary>
        private void chkShowreference_CheckedChanged(object sender, EventArgs e)
        
         {
        try
          {
               Fill_InviceGridView();
          }
         catch (Exception ex)
             {
              LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
              MessageBox.Show(LogMessage);
              Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
             }
        }

        /// <summary>
        /// Opens the invoice transaction form for the grid's current row, passing that row's values
        /// read by column name. Reading Index on a missing current row throws, and the catch below
        /// reports it.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {

            ABM_6.Forms.Invoice.frmTranaction frmToShow = new ABM_6.Forms.Invoice.frmTranaction();

            DataGridViewRow dgr = new DataGridViewRow();
            dgr = dataGridView1.CurrentRow;
            int Row = dgr.Index;

            long Id = Convert.ToInt64(dataGridView1["IM_Id", Row].Value.ToString());

            frmToShow.Id = Id;
            frmToShow.InvoiceNum = dataGridView1["IM_StrInvNo", Row].Value.ToString();
            // The date cell is turned into text and parsed again by Convert.ToDateTime, which uses
            // the current culture.
            frmToShow.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", Row].Value.ToString());
            frmToShow.AccName = dataGridView1["CustName", Row].Value.ToString();
            frmToShow.Amt = dataGridView1["Im_BillAmt", Row].Value.ToString();

            frmToShow.TableName = "invoice_transaction";
            frmToShow.StartPosition = FormStartPosition.CenterParent;
            // ShowDialog keeps this list form blocked until the transaction form is closed.
            frmToShow.ShowDialog();
        }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void lblHeader_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reloads the grid each time the agent list selection changes, so the rows shown follow
        /// the chosen agent.
        /// </summary>
        private void alstagent_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Places the agent list 430 pixels right of and 96 pixels below gbWork's location, at 420
        /// by 350. It also sets the section name and group number the list uses.
        /// </summary>
        private void alstagent_ShowList()
        {
            try
            {


                alstagent.X_Axis = gbWork.Location.X + 430;
                alstagent.Y_Axis = gbWork.Location.Y + 96;
                alstagent.objCmp = Program.MyCmp2;
                alstagent.W_Width = 420;
                alstagent.H_Height = 350;
                alstagent.strSectionName = "UserAccountList12";
                alstagent.GrpNo = Program.oGlobal.GrpAgent.ToString();
                

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Prints invoices for checked rows. The loop stops one row short of the grid's row count
        /// and, unlike the summary paths, does not check visibility. The user picks invoice types
        /// and report names in frmInvoiceMultiTypeNew, and then one or two viewers open with the
        /// same parameter set.
        /// </summary>
        public void Print_Invoice1()
        {
            int intTotRow = dataGridView1.Rows.Count - 1;

            int intSelRows = 0;
            string strIds = "";
            string strInvTypeOpt = "";
            List<long> intIds = new List<long>();
            for (int i = 0; i < intTotRow; i++)
            {
                long id=0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                        id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());

                        strIds = strIds + id.ToString() + ",";
                        intSelRows = intSelRows + 1;


                }
            }

            if (intSelRows == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                strIds = strIds.Substring(0, strIds.Length - 1);

                 strInvTypeOpt = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");


                ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew objOpt = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();

                 objOpt.SectionName = "DBSalesGInvoiceList";
                 objOpt.InvoiceFlag = "OLD";
                 // The options dialog is modal. Its item, Ids and ReportNameInvoice values are
                 // read only after it closes, and they replace the form-level itemType and
                 // ReportNameInvoice.
                 objOpt.ShowDialog();


                     itemType = objOpt.item;
                     strInvTypeOpt = objOpt.Ids;
                     ReportNameInvoice = objOpt.ReportNameInvoice;
                // An empty item array from the dialog ends the method without opening any viewer.
                if (itemType.Length == 0)
                {
                    return;
                }
                int strchkLenth = itemType.Length;


                string strHeaderVisible = "N";
                if (ChkWithAddress.Checked)
                {
                    strHeaderVisible = "Y";
                }
                else
                {
                    strHeaderVisible = "N";
                }


                ABM_6.Reports.Master.rptViewer objViewer = new ABM_6.Reports.Master.rptViewer();
                objViewer.ReportName = ReportNameInvoice[0].ToString() + ".rpt";

                // strCheckRptName takes the first report name, or the second one when two or more
                // names came back. For example, ["A"] gives A.rpt twice and one viewer, ["A","B"]
                // gives A.rpt against B.rpt and two viewers, and ["A","A"] still gives one viewer.
                string strCheckRptName= ReportNameInvoice[0].ToString() + ".rpt";
                if (ReportNameInvoice.Length > 1)
                {
                    strCheckRptName = ReportNameInvoice[1].ToString() + ".rpt";
                }

                if( strCheckRptName == objViewer.ReportName)
                {
                    objViewer.ReportPath = Program.oGlobal.RptPath;
                    // When preview is unchecked, the viewer gets DirectPrint "T". Left unset, the
                    // viewer keeps its own default.
                    if (chkPrintPreview.Checked != true)
                    {
                        objViewer.DirectPrint = "T";
                    }

                    // DMFactor comes from the MaxCounter1 key in the DBSalesGInvoiceList section
                    // of the company INI file. It falls back to "20" when the key is absent.
                    string DMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");


                    var ParaList = new List<AmisysItem>();
                    ParaList.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                    ParaList.Add(new AmisysItem("strIds1", 0, strIds, 0));
                    ParaList.Add(new AmisysItem("strIds2", 0, strInvTypeOpt, 0));
                    ParaList.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
                    ParaList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    ParaList.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    // State and StateCode are fixed literals, not values read from configuration.
                    ParaList.Add(new AmisysItem("State", 0, "Gujarat", 0));
                    ParaList.Add(new AmisysItem("StateCode", 0, "24", 0));
                    ParaList.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                    ParaList.Add(new AmisysItem("SalesAcc1", 0, Program.oGlobal.SalesCompany1.ToString(), 0));
                    ParaList.Add(new AmisysItem("SalesAcc2", 0, Program.oGlobal.SalesCompany2.ToString(), 0));
                    ParaList.Add(new AmisysItem("SalesAcc3", 0, Program.oGlobal.SalesCompany3.ToString(), 0));
                    ParaList.Add(new AmisysItem("SalesAcc4", 0, Program.oGlobal.SalesCompany4.ToString(), 0));


                    objViewer.ParameterList = ParaList;

                    objViewer.Show();


                }
                else
                {
                    // This branch opens the viewer for the first report name with the full
                    // parameter list, then builds a second viewer for ReportNameInvoice[1].
                    objViewer.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked != true)
                    {
                        objViewer.DirectPrint = "T";
                    }

                    string DMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");


                    var ParaList = new List<AmisysItem>();
                    ParaList.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                    ParaList.Add(new AmisysItem("strIds1", 0, strIds, 0));
                    ParaList.Add(new AmisysItem("strIds2", 0, strInvTypeOpt, 0));
                    ParaList.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
                    ParaList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    ParaList.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    ParaList.Add(new AmisysItem("State", 0, "Gujarat", 0));
                    ParaList.Add(new AmisysItem("StateCode", 0, "24", 0));
                    ParaList.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                    ParaList.Add(new AmisysItem("SalesAcc1", 0, Program.oGlobal.SalesCompany1.ToString(), 0));
                    ParaList.Add(new AmisysItem("SalesAcc2", 0, Program.oGlobal.SalesCompany2.ToString(), 0));
                    ParaList.Add(new AmisysItem("SalesAcc3", 0, Program.oGlobal.SalesCompany3.ToString(), 0));
                    ParaList.Add(new AmisysItem("SalesAcc4", 0, Program.oGlobal.SalesCompany4.ToString(), 0));


                    objViewer.ParameterList = ParaList;

                    objViewer.Show();

                    // The second viewer is a new instance with its own rebuilt parameter list, so
                    // the two reports do not share state.
                    objViewer = new ABM_6.Reports.Master.rptViewer();

                    objViewer.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                   
                    objViewer.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked != true)
                    {
                        objViewer.DirectPrint = "T";
                    }

                     DMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");


                     ParaList = new List<AmisysItem>();
                    ParaList.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                    ParaList.Add(new AmisysItem("strIds1", 0, strIds, 0));
                    ParaList.Add(new AmisysItem("strIds2", 0, strInvTypeOpt, 0));
                    ParaList.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
                    ParaList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    ParaList.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    ParaList.Add(new AmisysItem("State", 0, "Gujarat", 0));
                    ParaList.Add(new AmisysItem("StateCode", 0, "24", 0));
                    ParaList.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                    ParaList.Add(new AmisysItem("SalesAcc1", 0, Program.oGlobal.SalesCompany1.ToString(), 0));
                    ParaList.Add(new AmisysItem("SalesAcc2", 0, Program.oGlobal.SalesCompany2.ToString(), 0));
                    ParaList.Add(new AmisysItem("SalesAcc3", 0, Program.oGlobal.SalesCompany3.ToString(), 0));
                    ParaList.Add(new AmisysItem("SalesAcc4", 0, Program.oGlobal.SalesCompany4.ToString(), 0));


                    objViewer.ParameterList = ParaList;

                    objViewer.Show();


                }
               



            }


        }

        /// <summary>
        /// Prints delivery challans, e-way bill transport sheets or packing slips. The ids go to
        /// the viewer as a long array rather than a string. If any checked, visible row has a null
        /// or "reference" value in column 5, the whole print is refused.
        /// </summary>
        public void Print_DelivaryChallan()
        {
            int intTotRow = dataGridView1.Rows.Count - 1;
            int intSelRows = 0;

            // longIds has one slot fewer than the grid's row count. It is filled from index 0 as
            // rows are accepted, and slots that are never filled stay 0.
            long[] longIds = new long[intTotRow];
            List<long> intIds = new List<long>();
            long[] longRptids = new long[intTotRow];

            for (int i = 0; i < intTotRow; i++)
            {
                long id = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        // The first checked row that fails this test shows a warning and returns,
                        // even if other checked rows would pass.
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());

                            longIds[intSelRows] = id;
                             
                            intSelRows = intSelRows + 1;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }

            if (intSelRows == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                string strHeaderVisible = "N";

                if (ChkWithAddress.Checked)
                {
                    strHeaderVisible = "Y";
                }
                else
                {
                    strHeaderVisible = "N";
                }

                // Reaching this point needs at least one selected row, so intTotRow is at least 1
                // and longRptids has a slot 0 to set. Every other slot stays 0.
                longRptids[0] = 1;
                ABM_6.Reports.Master.rptViewer objViewer = new ABM_6.Reports.Master.rptViewer();
                // Only "E-WayBill-Transport" selects the transport e-way bill report. "Delivery
                // Challan New" and "Packing Slip New" both reach DeliveryChallanReport.Rpt.
                if (cmbPrintList.Text == "E-WayBill-Transport")
                    objViewer.ReportName = "rptTransportEwaybill.Rpt";
                else
                    objViewer.ReportName = "DeliveryChallanReport.Rpt";

                objViewer.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked != true)
                {
                    objViewer.DirectPrint = "T";
                }



                // Unlike the invoice path, DMFactor here is read from the ChallanList section,
                // with the same "20" default.
                string DMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");

                // Place has the form "city,state-pincode". For example, city X, state Y and
                // pincode 123456 give "X,Y-123456".
                string Place = Program.oGlobal.FormCity + "," + Program.oGlobal.FormState + "-" + Program.oGlobal.FormPincode;
                var ParaList = new List<AmisysItem>();
                ParaList.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                ParaList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                ParaList.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
                // Header is always sent as an empty string on this path.
                ParaList.Add(new AmisysItem("Header", 0, "", 0));
                ParaList.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(),0));
                ParaList.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                ParaList.Add(new AmisysItem("GSTNo", 0, Program.oGlobal.GSTNo, 0));
                ParaList.Add(new AmisysItem("GSTName", 0, Program.oGlobal.FormName, 0));
                ParaList.Add(new AmisysItem("Place", 0, Place, 0));
                ParaList.Add(new AmisysItem("State", 0, "Gujarat", 0));
                ParaList.Add(new AmisysItem("StateCode", 0, "24", 0));

                  objViewer.ParameterList = ParaList;

                // The ids travel through intid as a long array, alongside Rptid, instead of
                // through a strIds1 parameter.
                objViewer.intid = longIds;
                objViewer.Rptid = longRptids;
                objViewer.Show();
            }
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Dispatches on the exact text of cmbPrintList. The separator entry does nothing, the
        /// e-way bill options go to Generate_EwayBill, the named options go to their print methods,
        /// and any other text falls through to Print_InvoiceListNew.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            try
            {
                if (cmbPrintList.Text == "-------------")
                {
                    return;
                }
                else if (cmbPrintList.Text == "E-WayBill-Gen" || cmbPrintList.Text == "E-WayBill-Cancel" || cmbPrintList.Text == "E-WayBill-GeneratePDF" || cmbPrintList.Text == "E-WayBill-Print" || cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                {
                    // Every e-way bill action except "E-WayBill-Transport" is handled by the
                    // generator. The transport sheet is printed through the delivery challan path
                    // instead.
                    Generate_EwayBill();
                    return;
                }

                string strPrintOPtion = cmbPrintList.Text;

       
                if (strPrintOPtion == "Invoice")
                {
                    Print_Invoice1();
                    return;
                }
                else if (strPrintOPtion == "Delivery Challan New" || strPrintOPtion == "E-WayBill-Transport" || strPrintOPtion == "Packing Slip New")
                {
                    Print_DelivaryChallan();
                    return;
                }
                else if (strPrintOPtion == "GST Summary" || strPrintOPtion == "TCS Summary" || strPrintOPtion == "GST Summary-HSNDetails" || strPrintOPtion == "GST Summary-Details"
                    || strPrintOPtion == "CustWise GST Summary" || strPrintOPtion == "CustWise GST Summary-Details")
                {
                    Print_GSTSummary();
                    return;
                }

                else if (strPrintOPtion == "InvoiceDetail")
                {
                    Print_InvoiceListdetailNew();
                    return;
                }
                else if (strPrintOPtion == "Transport")
                {
                    // The Transport option reuses the button handler, so it also clears the
                    // selection afterwards.
                    btnTransport_Click(sender, e);
                    return;
                }


                // Reached for any option not matched above, including texts added to the combo
                // later.
                Print_InvoiceListNew();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints the GST, TCS and HSN summary family for checked, visible rows across the whole
        /// grid. The report file is chosen by the combo text, and the ids, current year, period and
        /// registration filter are passed to the viewer.
        /// </summary>
        public void Print_GSTSummary()
        {
            try
            {
                string strIds = "";

                int intTotRow = dataGridView1.Rows.Count - 1;

                DateTime dtFromDate = amisysPeriodL1.FromDate;
                DateTime dtToDate = amisysPeriodL1.ToDate;

                int intSelRows = 0;
                
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long id = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());

                            strIds = strIds + id.ToString() + ",";
                            intSelRows = intSelRows + 1;
                        }

                    }
                }

                if (intSelRows <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Once at least one row is selected, strIds always ends with a comma, so this trim
                // always runs here.
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                string strHeaderVisible = "Y";


                if (ChkWithAddress.Checked)
                {
                    strHeaderVisible = "Y";
                }
                else
                {
                    strHeaderVisible = "N";
                }
                ABM_6.Reports.Master.rptViewer objViewer = new ABM_6.Reports.Master.rptViewer();

                if (cmbPrintList.Text == "GST Summary")
                {
                    objViewer.ReportName = "rptSalesGSTSummary.rpt";
                }
                else if (cmbPrintList.Text == "TCS Summary")
                {
                    objViewer.ReportName = "rptSalesTCSSummary.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary-Details")
                {
                    objViewer.ReportName = "rptSalesGSTSummaryDetails.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary-HSNDetails")
                {
                    objViewer.ReportName = "rptSalesGSTSummaryHSNDetails.rpt";
                }
                else if (cmbPrintList.Text == "CustWise GST Summary")
                {
                    objViewer.ReportName = "rptSalesGSTSummary_Cust.rpt";
                }
                else if (cmbPrintList.Text == "CustWise GST Summary-Details")
                {
                    objViewer.ReportName = "rptSalesGSTSummaryDetails_Cust.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary1")
                {
                    objViewer.ReportName = "rptSalesGSTSummary1.rpt";
                }

                // The period is sent both as a single Header text and as separate FromDate and
                // ToDate strings. Both use the culture's short date format.
                string Period = "From :  " + dtFromDate.ToShortDateString() + "   To :  " + dtToDate.ToShortDateString();
                objViewer.ReportPath = Program.oGlobal.RptPath;


                var ParaList = new List<AmisysItem>();
                ParaList.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                ParaList.Add(new AmisysItem("strIds1", 0, strIds, 0));
                ParaList.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                ParaList.Add(new AmisysItem("Header", 0, Period, 0));
                ParaList.Add(new AmisysItem("FromDate", 0, dtFromDate.ToShortDateString(), 0));
                ParaList.Add(new AmisysItem("ToDate", 0, dtToDate.ToShortDateString(), 0));
                // SubHeader carries the registration filter text, such as a chosen category. When
                // the filter is "--ALL--", it is left empty.
                if (cmbRegisterd.Text != "--ALL--")
                {
                    ParaList.Add(new AmisysItem("SubHeader", 0, cmbRegisterd.Text.ToString(), 0));

                }
                else
                {
                    ParaList.Add(new AmisysItem("SubHeader", 0, "", 0));

                }
                
                objViewer.ParameterList = ParaList;

                objViewer.Show();

                // Clears the selection after the viewer opens, in the same way as the agent
                // summary path.
                chkSelectAll.Checked = false;

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = (object)0;
                }






            }



            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints transport sheets through Read_InvoiceData_ToPrint and then clears every checkbox,
        /// including the last row, because this loop runs over the full row count.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("Transport");
                int intTotRow = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;

                for (int i = 0; i < intTotRow; i++)
                {
                    dataGridView1[0, i].Value = (object)0;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes each checked invoice through the invoice data layer and then opens or directly
        /// prints Transport.rpt. It scans every row, with no visibility or column 5 test. The
        /// PrintFlag value is passed on unchanged to each Print call.
        /// </summary>
        public void Read_InvoiceData_ToPrint(string PrintFlag)
        {
            try
            {

                int intTotRow = dataGridView1.Rows.Count;

                List<long> intIDs = new List<long>();
                DataGridViewRow dgr = new DataGridViewRow();
                // The current row's index is stored in the form-level intRow. If there is no
                // current row, the exception is caught before any invoice is written.
                dgr = dataGridView1.CurrentRow;
                intRow = dgr.Index;

                int CtrChk = 0;

                for (int i = 0; i < intTotRow; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        intIDs.Add(long.Parse(dataGridView1["iM_ID", i].Value.ToString()));
                        CtrChk = 1;
                    }
                }

                // Originaldup, a form-level value, is set to "Original" before every batch and
                // passed to each Print call.
                Originaldup = "Original";


                // CtrChk becomes 1 as soon as any checked row is found. With none, the method
                // returns before the data layer is touched.
                if (CtrChk == 0)
                {
                    MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                
                int intInvoiceCount = intIDs.Count;

                int intValue = 0;

                // Delete_rpt_invoice(0) runs once before the loop, so its effect comes before
                // every Print call of this batch.
                intValue = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice InvoiceList = new ABM6_Invoice.Defination.Invoice();

                char chkVal = 'T';

                // Each id loads its invoice with Read_InvoiceNew and hands it to Print, together
                // with the original flag, the address flag and PrintFlag. The retFlag result is
                // not checked here.
                for (int i = 0; i < intInvoiceCount; i++)
                {
                    long InvId = Convert.ToInt64(intIDs[i].ToString());

                    InvoiceList = Program.ObjInvoiceDL.Read_InvoiceNew(InvId);

                   
                    // chkVal starts as 'T' but is always replaced in the loop. It becomes 'Y' when
                    // ChkWithAddress is checked and 'N' otherwise.
                    if (ChkWithAddress.Checked)
                    {
                        chkVal = 'Y';
                    }
                    else
                    {
                        chkVal = 'N';
                    }

               
                    int retFlag = Program.ObjInvoiceDL.Print(InvoiceList, Originaldup, chkVal, PrintFlag);
                }
                if (intInvoiceCount == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }



                if (intInvoiceCount != 0)
                {


                    // The customer viewer is set to three parameter fields. The machine id from
                    // Program.oGlobal goes in the first item slot for both the direct-print and
                    // the preview route.
                    ABM_6.Reports.Master.rptViewerCustomer objViewer = new ABM_6.Reports.Master.rptViewerCustomer();
                    objViewer.ReportName = "Transport.rpt";
                    string strRptName = "Transport.rpt";
                    objViewer.ReportPath = Program.oGlobal.RptPath;
                    objViewer.ParameterFieldCount = 3;


                    string[] item2 = new string[10];
                    item2[0] = Program.oGlobal.MacId.ToString();
                    // Without preview, the static direct-print method receives item2, whose first
                    // slot holds the machine id while the other nine slots stay null. The viewer
                    // object built above is then never shown.
                    if (!chkPrintPreview.Checked)
                    {
                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strRptName, Program.oGlobal.RptPath, 3, item2);
                    }

                    else if (chkPrintPreview.Checked)
                    {
                        // With preview, the machine id is written straight into the viewer's own
                        // item array before Show.
                        objViewer.item[0] = Program.oGlobal.MacId.ToString();
                        objViewer.Show();
                    }









                }



            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints rptInvoiceChallan.Rpt for checked, visible rows, stopping one row short of the
        /// grid's row count. It uses the same column 5 rule as the delivery challan path, but sends
        /// the ids as a comma-separated strIds1 and the combo text as Header.
        /// </summary>
        public void Print_Challan()
        {
            int intTotRow = dataGridView1.Rows.Count - 1;
            int intSelRows = 0;

            List<long> intIds = new List<long>();
            string strIds = "";

            for (int i = 0; i < intTotRow; i++)
            {
                long id = 0;

                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        // A null or "reference" value in column 5 of any checked row stops the
                        // print with a warning.
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());


                            strIds = strIds + id.ToString() + ",";
                            intSelRows = intSelRows + 1;

                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }

            }
            if (intSelRows == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                strIds = strIds.Substring(0, strIds.Length - 1);


                string strHeaderVisible = "N";


                if (ChkWithAddress.Checked)
                {
                    strHeaderVisible = "Y";
                }
                else
                {
                    strHeaderVisible = "N";
                }


                ABM_6.Reports.Master.rptViewer objViewer = new ABM_6.Reports.Master.rptViewer();
                objViewer.ReportName = "rptInvoiceChallan.Rpt";

                objViewer.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked != true)
                {
                    objViewer.DirectPrint = "T";
                }



                // DMFactor is read from the ChallanList section, with "20" as the default.
                string DMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");

                var ParaList = new List<AmisysItem>();

                ParaList.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                ParaList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                ParaList.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
                ParaList.Add(new AmisysItem("Header", 0, cmbPrintList.Text, 0));
                  ParaList.Add(new AmisysItem("strIds1", 0, strIds, 0));
                  

                objViewer.ParameterList = ParaList;

                objViewer.Show();
            }
        }


        /// <summary>
        /// When the form closes, the four program-wide selected customer, item, supplier and agent
        /// ids are reset to 0. Program.frmZGInvoiceList is replaced with a fresh instance, so the
        /// next opening starts with default state.
        /// </summary>
        private void frmGInvoiceRSHList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;

            Program.frmZGInvoiceList = new frmGInvoiceRSHList();
        }


        /// <summary>
        /// Counts checked rows, scanning up to one row short of the grid's row count, and returns
        /// early once a second checked row is found. intSelRecs therefore ends at 0, 1 or 2. GvId
        /// and intRow hold the last checked row seen. For example, with rows 3 and 7 checked, the
        /// method returns with a count of 2 and GvId and intRow taken from row 7.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {

            try
            {
                int intTotRow = dataGridView1.Rows.Count;
                intSelRecs = 0;

                for (int i = 0; i < intTotRow -1 ; i++)
                {

                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        // GvId and intRow are form-level values, overwritten on each checked row
                        // until the loop stops.
                        GvId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = i;
                        if (intSelRecs > 1)
                        {
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }
    }
}
