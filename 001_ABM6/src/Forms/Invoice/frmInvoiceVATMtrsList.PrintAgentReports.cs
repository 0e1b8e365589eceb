/*
 * Prints agent-wise outstanding and summary reports and a delivery challan from the rows ticked in
 * the invoice grid, and handles several other grid actions: reopening the list form, driving the
 * agent picker and opening one invoice for viewing. The print methods share one pattern: column 0
 * of dataGridView1 holds the tick box, column 2 holds the record id, and column 1's back colour
 * marks rows to leave out. The collected ids and option flags go into an rptViewer either as a
 * comma-separated parameter or as an id array. Get_Selected_Invoices and btnView_Click share the
 * form-level intRow and GvId, which the first sets and the second reads. Every method except
 * Print_DelivaryChallan1 catches exceptions, shows the message and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using ObbeNix;
using Weldano;
using ABM_6.Reports.Master;
using System.Windows.Forms;
using ClassLibrary1;



namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceVATMtrsList : Form
    {
        /// <summary>
        /// Builds the agent-wise due list report from ticked rows and clears all ticks once the
        /// viewer is shown; nothing prints if no usable row is ticked.
        /// </summary>
        private void Print_AgentWiseOutstandingNew()
        {

            try
            {


                int intectr = dataGridView1.Rows.Count - 1;
                DateTime dtp_frm = amPeriod.FromDate;
                DateTime dtp_to = amPeriod.ToDate;
                int intsctr = 0;
                long[] lids = new long[intectr];

                string strIds1 = "";
                // A row counts only if it is ticked, its column 1 is not light yellow and it is
                // visible, so rows hidden by a filter or flagged yellow never reach the report.
                for (int intctr = 0; intctr < dataGridView1.Rows.Count; intctr++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, intctr].Value))
                    {
                        long lngID = 0;
                        if (dataGridView1[1, intctr].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[intctr].Visible)
                            {
                                lngID = long.Parse(dataGridView1[2, intctr].Value.ToString());
                                lids[intsctr] = lngID;
                                // Ids are joined with a trailing comma, for example ids 12 and 15
                                // give "12,15,".
                                strIds1 = strIds1 + lngID.ToString() + ",";
                                intsctr = intsctr + 1;
                            }
                        }
                    }
                }

                // Leaves before the viewer is created, so the ticks stay as they were when nothing
                // qualified.
                if (intsctr <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK,
                          MessageBoxIcon.Exclamation);
                    return;
                }

                // Drops the final comma, turning "12,15," into "12,15" for the strIds1 report
                // parameter.
                strIds1 = strIds1.Substring(0, strIds1.Length - 1);

                // The flag stays "Y" unless the without-address option is checked, so with neither
                // option checked the header is still shown.
                string strHeaderFlag = "Y";
                //'With Address And Tin No

                if (OptWithAddress.Checked)
                {
                    strHeaderFlag = "Y";
                }

                if (optWithoutAdd.Checked) //'Without Address
                {
                    strHeaderFlag = "N";
                }


                string strChkPayDays = "N";
                if (chkWithPymtDays.Checked)
                {
                    strChkPayDays = "Y";
                }
                else
                {
                    strChkPayDays = "N";
                }



                ABM_6.Reports.Master.rptViewer ofrm = new ABM_6.Reports.Master.rptViewer();
                ofrm.ReportName = "rptAgentWiseDueList.rpt";

                string strdate = "From :  " + dtp_frm.ToShortDateString() + "   To :  " + dtp_to.ToShortDateString();
                ofrm.ReportPath = Program.oGlobal.RptPath;

                // The three parameter names must match what the report expects: HeaderVisible,
                // strIds1 and PymtDaysFlag.
                List<AmisysItem> list = new List<AmisysItem>();
                //'ParaHeaderFlag
                list.Add(new AmisysItem("HeaderVisible", 0, strHeaderFlag, 0));
                //'ParaIds1
                list.Add(new AmisysItem("strIds1", 0, strIds1, 0));

                list.Add(new AmisysItem("PymtDaysFlag", 0, strChkPayDays, 0));

                ofrm.ParameterList = list;
                ofrm.Show();



                //'Uncheck All Check boxes
                chkSelectAll.Checked = false; 

                int intctr1 = 0;
                for (intctr1 = 0; intctr1 < dataGridView1.Rows.Count; intctr1++)
                {
                    // Writes 0 into each tick cell, which Convert.ToBoolean reads as false on the
                    // next pass.
                    dataGridView1[0, intctr1].Value = 0;
                }



            }
            catch (Exception ex)
            {
                // The log text carries the form name, this method's name, the exception message
                // and its source.
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);                 
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Prints either the agent summary or the agent-customer summary for the ticked rows,
        /// chosen by the text in cmbPrintList.
        /// </summary>
        private void Print_AgentWiseCustSumaryNew()
        {
            try
            {

                // Only the exact text "Agent Summary" selects AgentSummary1.rpt; any other text,
                // including an empty one, selects AgentCustSummary1.rpt.
                string strTyp = cmbPrintList.Text.ToString();



                int intectr = dataGridView1.Rows.Count - 1;
                DateTime dtp_frm = amPeriod.FromDate;
                DateTime dtp_to = amPeriod.ToDate;
                int intsctr = 0;
                long[] lids = new long[intectr];

                string strIds1 = "";
                // Uses the same row rules as the due list: ticked, not light yellow in column 1,
                // and visible.
                for (int intctr = 0; intctr < dataGridView1.Rows.Count; intctr++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, intctr].Value))
                    {
                        long lngID = 0;
                        if (dataGridView1[1, intctr].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[intctr].Visible)
                            {
                                lngID = long.Parse(dataGridView1[2, intctr].Value.ToString());
                                lids[intsctr] = lngID;
                                strIds1 = strIds1 + lngID.ToString() + ",";
                                intsctr = intsctr + 1;
                            }
                        }
                    }
                }



                if (intsctr <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK,
                          MessageBoxIcon.Exclamation);
                    return;
                }

                // Strips the trailing comma left by the loop, as in the due list.
                strIds1 = strIds1.Substring(0, strIds1.Length - 1);

                string strHeaderFlag = "Y";
                //'With Address And Tin No

                if (OptWithAddress.Checked)
                {
                    strHeaderFlag = "Y";
                }

                if (optWithoutAdd.Checked) //'Without Address
                {
                    strHeaderFlag = "N";
                }




                ABM_6.Reports.Master.rptViewer ofrm = new ABM_6.Reports.Master.rptViewer();


                if (strTyp == "Agent Summary")
                {
                    ofrm.ReportName = "AgentSummary1.rpt";
                }
                else
                {
                    ofrm.ReportName = "AgentCustSummary1.rpt";
                }


                string strdate = "From :  " + dtp_frm.ToShortDateString() + "   To :  " + dtp_to.ToShortDateString();
                ofrm.ReportPath = Program.oGlobal.RptPath;

                // Unlike the due list, no payment-days flag is passed here, only the header flag
                // and the id list.
                List<AmisysItem> list = new List<AmisysItem>();

                list.Add(new AmisysItem("HeaderVisible", 0, strHeaderFlag, 0));
                list.Add(new AmisysItem("strIds1", 0, strIds1, 0));


                ofrm.ParameterList = list;
                ofrm.Show();



                //'Uncheck All Check boxes
                chkSelectAll.Checked = false;

                int intctr1 = 0;
                for (intctr1 = 0; intctr1 < dataGridView1.Rows.Count; intctr1++)
                {
                    dataGridView1[0, intctr1].Value = 0;
                }



            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);                 
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Prints the delivery challan report for ticked rows by handing the viewer an array of ids
        /// instead of a comma-separated parameter.
        /// </summary>
        public void Print_DelivaryChallan1()
        {
            int intectr = dataGridView1.Rows.Count - 1;


            int intsctr = 0;
            long[] lids = new long[intectr];
            
            List<long>  lstlAgent = new List<long>();

             
            // The loop stops one short of Rows.Count, so the last grid row is never read; unlike
            // the two agent reports, it does not check colour or visibility.
            for (int intctr = 0; intctr < intectr; intctr++)
            {
                long lngID = 0;
              
                if (Convert.ToBoolean(dataGridView1[0, intctr].Value))
                {
                    lngID = long.Parse(dataGridView1[2, intctr].Value.ToString());
                    // lids is sized Rows.Count - 1 and filled from the front, so entries after the
                    // last ticked id stay 0.
                    lids[intsctr] = lngID;
                    intsctr  =intsctr +1;
                }
            }


            if (intsctr == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }


            long[] loid = new long[1];
            // Here the default is "N", and it becomes "Y" only when the with-address option is
            // checked.
            string strheadFlag = "N";
            //'With Address And Tin No
            
            if (OptWithAddress.Checked)
            {
                strheadFlag = "Y";
            }
            else if (optWithoutAdd.Checked)//'Without Address
            {
                strheadFlag = "N";
            }


            ABM_6.Reports.Master.rptViewer ofrm = new ABM_6.Reports.Master.rptViewer();
            ofrm.ReportName = "InvoiceD1Report.rpt";
            ofrm.ReportPath = Program.oGlobal.RptPath;
            //'if print preView is unchecked
            if (chkPrintPreview.Checked==false )
            {
                // With preview unchecked the viewer is told to print directly.
                ofrm.DirectPrint = "T";
            }

            // Rptid gets the single value 1.
            loid[0] = 1;


            // The DM factor comes from the company INI file, section SalesInvoiceList, key
            // MaxCounter1, with "20" passed as the last argument.
            string strc2 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "MaxCounter1", "20");
            List<AmisysItem> List = new List<AmisysItem>();
            //'ParaHeaderFlag
            List.Add(new AmisysItem("HeaderVisible", 0, strheadFlag, 0));
            //'ParaFooterText
            List.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            //'DM Factor
            List.Add(new AmisysItem("DMFactor", 0, strc2  ,  0));

            ofrm.ParameterList = List;
            // The viewer receives the ids through intid rather than as a report parameter.
            ofrm.intid = lids;
            ofrm.Rptid = loid;
            ofrm.Show();


        }

        /// <summary>
        /// Resets the four global selected ids to 0 and puts a new instance in
        /// Program.frmZInvoiceList, so the next opening of the list uses a fresh form rather than
        /// this closed one.
        /// </summary>
        private void frmInvoiceVATMtrsList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZInvoiceList = new ABM_6.Forms.Invoice.frmInvoiceVATMtrsList();
           
        }

        /// <summary>
        /// Reloads the invoice grid whenever the agent picker changes selection, so the grid
        /// follows the chosen agent.
        /// </summary>
        private void alstagent_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);                 
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Places the agent picker relative to the gbWork group box, 430 pixels right and 96 down,
        /// and gives it a 420 by 350 size.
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
                // GrpNo limits the picker to the agent account group held in the global settings.
                alstagent.GrpNo = Program.oGlobal.GrpAgent.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);                 
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Counts the ticked rows and reports the id of the last one seen through intID, also
        /// setting the form-level intRow to that row.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref Int64 intID)
        {
            
            try
            {
                int intCount = dataGridView1.Rows.Count;


                intSelRecs = 0;
                // The last grid row is skipped, as in the challan print.
                for (int j = 0; j < (intCount - 1); j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value))
                    {
                        intID = long.Parse(dataGridView1[2, j].Value.ToString());

                        intSelRecs = intSelRecs + 1;
                        intRow = j;

                        // Stops at the second tick, so intSelRecs is 0, 1 or 2, with 2 meaning
                        // more than one. For example, with rows 1, 4 and 7 ticked it returns after
                        // row 4, giving intSelRecs 2 and row 4's id. With nothing ticked, intID
                        // and intRow keep their old values.
                        if (intSelRecs > 1)
                        {
                            return;
                        }
                    }
                }



            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);                 
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Reloads the grid when the payment-days option is clicked.
        /// </summary>
        private void chkWithPymtDays_Click(object sender, EventArgs e)
        {
            Fill_InviceGridView();
        }

        /// <summary>
        /// Opens one invoice in frmInvoiceVATMtrsNew in view mode after checking that exactly one
        /// row is chosen and that the row may be opened.
        /// </summary>
        private void btnView_Click(object sender, EventArgs e)
        {
            try
            {


                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");

                int intSelRecs = 0;
                // With CurrentRowFlag "T" the choice comes from the tick boxes; otherwise it comes
                // from the grid's current row.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    // Zero or several ticks both fail here, and all ticks are then cleared so the
                    // user starts over.
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK,
                            MessageBoxIcon.Exclamation);

                        int intctr1 = 0;
                        for (intctr1 = 0; intctr1 < dataGridView1.Rows.Count; intctr1++)
                        {
                            dataGridView1[0, intctr1].Value = 0;
                        }

                        dataGridView1.Focus();
                        // Moves focus back to the tick column of the current row.
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else // 'If Not with Checkboxes
                {
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }

                    // When the current row is the grid's last row, nothing happens.
                    if (((dataGridView1.Rows.Count - 1) != dataGridView1.CurrentRow.Index))
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1[2, intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }


                // Rows whose column 1 is light yellow can't be opened; this is the same marker the
                // agent reports leave out.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }



                // A green back colour in column 11 also blocks opening.
                if (dataGridView1.Rows[intRow].Cells[11].Style.BackColor == Color.Green)
                {
                    MessageBox.Show(" You can not  Edit This Record", "Message", MessageBoxButtons.OK,
                               MessageBoxIcon.Exclamation);
                    return;
                }




                // When Validate_InvoiceEdit returns true, the user must confirm before going on,
                // because the prompt warns that an amount has been received against the bill.
                bool lstatus = Program.ObjInvoiceDL.Validate_InvoiceEdit(GvId);

                if (lstatus == true)
                {
                    DialogResult dlResult;
                    dlResult = MessageBox.Show("Amount Received against this bill." +  System.Environment.NewLine + "  You Want Edit This Record", "Question", MessageBoxButtons.YesNo,
                               MessageBoxIcon.Question);

                    if (dlResult == DialogResult.No)
                    {
                        return;
                    }
                }


                ABM_6.Forms.Invoice.frmInvoiceVATMtrsNew ofrmInvoiceNew = new ABM_6.Forms.Invoice.frmInvoiceVATMtrsNew();
                ofrmInvoiceNew.SaveFlag = "View";
                ofrmInvoiceNew.Flag = "N";

                // ItemId and GvId of the new form both get the selected id.
                ofrmInvoiceNew.ItemId = Convert.ToInt64(GvId.ToString());
                ofrmInvoiceNew.GvId = Convert.ToInt64(GvId.ToString());
                string strInvoiceno1;
                // The invoice number in column 3 is read only for the log line.
                strInvoiceno1 = dataGridView1[3, intRow].Value.ToString();


                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + strInvoiceno1);

                ofrmInvoiceNew.MdiParent = MdiParent;
                ofrmInvoiceNew.Show();
                // The new form is shown before Fill_ControlsWithData loads the record into its
                // controls.
                ofrmInvoiceNew.Fill_ControlsWithData(GvId);

              
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);                 
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
    }
}
