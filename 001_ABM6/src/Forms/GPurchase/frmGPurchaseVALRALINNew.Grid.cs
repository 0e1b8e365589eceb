/*
 * Handles the line-item grid of a purchase invoice form and the actions around it: printing
 * through one or two report viewers, loading a grid row into the entry controls, guarding and
 * confirming row deletion, renumbering serial numbers, one-time setup on activation, keyword
 * pickers for transport and delivery, and keyboard handling. Grid changes go through
 * AmiGridView.PurchaseGridCalculate_GST, and then the last row's values are copied into txtP and
 * txtTotal. Three fields tie the handlers together: Flag set to "E" by a row load blocks
 * deletions, blnGridChanged gates recalculation on cell edits and on confirmed deletes, and
 * blnActivatedInit limits setup to the first activation. A user delete passes through
 * UserDeletingRow, then Delete_RowFrom_ItemGridView for confirmation, and, when not cancelled,
 * UserDeletedRow for recalculation and renumbering.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using CrystalDecisions.CrystalReports.Engine;
using ABM6_Item;
using ABM_6.Reports.Master;
using Excel = Microsoft.Office.Interop.Excel;
using System.Diagnostics;
using System.Reflection;
using System.Resources;
using System.Data.SqlClient;
using ABM_6.Forms.Invoice;
using ClassLibrary1;
using ABM6_Challan;
using ABM6_Complaint;


namespace ABM_6.Forms.GPurchase
{
    public partial class frmGPurchaseVALRALINNew : Form
    {
       /// <summary>
       /// Shows the invoice-type dialog modally, then opens report viewers using the report names
       /// it returns. For example, ReportNameInvoice {"A"} gives one viewer for A.rpt, and
       /// {"A","B"} gives A.rpt and then B.rpt. {"A","A"} gives one viewer, since both names
       /// compare equal. Names after the second are not used. Every viewer gets the same nine
       /// parameters, with strIds1 set to StrRefIds and strIds2 set to the dialog's Ids. When item
       /// is non-empty, the method expects at least one report name, because reportName[0] is read
       /// without a length check. There is no try block here, so an exception goes back to the
       /// caller.
       /// </summary>
       public void Print_Invoice1(string StrRefIds)
        {
            // These variables, along with InvTypeOption and lenitem below, are computed but never
            // read in this method.
            int intGridRowCount = dataGridView1.Rows.Count - 1;
            string InvTypeOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
            ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew frmInvType = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
            // SectionName and InvoiceFlag are assigned before ShowDialog, so they are in place
            // when the dialog runs. ShowDialog blocks, so item, Ids and ReportNameInvoice are read
            // only after the user closes the dialog.
            frmInvType.SectionName = "DBSalesGInvoiceList";
            frmInvType.InvoiceFlag = "OLD";
            frmInvType.ShowDialog();
            string[] item; 
            item = frmInvType.item;
            string[] reportName;
            // IdsOption is the dialog's own id selection. It is passed to the reports as strIds2,
            // alongside the caller's StrRefIds as strIds1.
            string IdsOption = frmInvType.Ids;
          
            reportName = frmInvType.ReportNameInvoice;
            

            
           
          

            // An empty selection from the invoice-type dialog means nothing is printed. The code
            // assumes that item is never null.
            if (item.Length == 0)
            {

                return;
            }
            else
            {
                int lenitem = item.Length;
                // headerVisibleOption becomes the HeaderVisible report parameter. It is "Y" when
                // chkWithAddress is ticked and "N" otherwise.
                string headerVisibleOption = "N";
                if (chkWithAddress.Checked)
                {
                    headerVisibleOption = "Y";
                }
                else
                {
                    headerVisibleOption = "N";
                }
                // This one viewer serves both the single-report case and the first report of a
                // pair.
                rptViewer frmViewer = new rptViewer();
                // reportName[0] is the first report. When only one name is returned, reportName1
                // falls back to that same name, so only one viewer opens.
                frmViewer.ReportName = reportName[0].ToString() + ".rpt";          

               

                string reportName1 = reportName[0].ToString() + ".rpt";
                if (reportName.Length > 1)
                {
                    reportName1 = reportName[1].ToString() + ".rpt";
                }
                // When the two names match, there is one report. Otherwise, both reports are
                // opened in turn with the same parameter set.
                if (reportName1 == frmViewer.ReportName)
                {
                    // Both branches read their reports from the same Program.oGlobal.RptPath
                    // folder.
                    frmViewer.ReportPath = Program.oGlobal.RptPath;
                    if (!chkPrintPreview.Checked)
                    {
                        // "T" makes the viewer print directly without showing a preview. The
                        // preview checkbox turns this off.
                        frmViewer.DirectPrint = "T";
                    }

                    // DMFactor comes from the MaxCounter1 key. Its default is "20" when the key is
                    // absent.
                    string DMFactorVal = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    // Each parameter is an AmisysItem built from a name, 0, a string value and 0.
                    // All three lists in this method use the same nine names, HeaderVisible
                    // through ChargesGroup, in the same order. A parameter added or renamed in one
                    // list needs the same change in the other two, so that every viewer receives
                    // matching values.
                    List<Weldano.AmisysItem> lst = new List<Weldano.AmisysItem>();
                    lst.Add(new Weldano.AmisysItem("HeaderVisible", 0, headerVisibleOption, 0));
                    lst.Add(new Weldano.AmisysItem("strIds1", 0, StrRefIds, 0)); 
                    lst.Add(new Weldano.AmisysItem("strIds2", 0, IdsOption, 0)); 
                    lst.Add(new Weldano.AmisysItem("DMFactor", 0, DMFactorVal, 0));
                    // FooterName takes the company name from Program.CmpName, and strGSTNo takes
                    // the GST number held in Program.oGlobal.
                    lst.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                    lst.Add(new Weldano.AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    // The state name and state code are fixed values sent to every report. They
                    // are not read from the company settings.
                    lst.Add(new Weldano.AmisysItem("State", 0, "Gujarat", 0));
                    lst.Add(new Weldano.AmisysItem("StateCode", 0, "24", 0));
                    
                    // GSTChargesGroup goes through ToString because every parameter value in these
                    // lists is a string.
                    lst.Add(new Weldano.AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));



                    // ParameterList is set before Show, so the viewer has its values when it
                    // opens. Show is not modal, so the method returns while the viewer is still
                    // open.
                    frmViewer.ParameterList = lst;
                    frmViewer.Show();

                }
                else
                {
                    // In this branch the first viewer keeps reportName[0], set above, and the
                    // second viewer below gets reportName[1].
                    frmViewer.ReportPath = Program.oGlobal.RptPath;

                    if (!chkPrintPreview.Checked)
                    {
                        frmViewer.DirectPrint = "T";
                    }


                    // The INI key is read again for each viewer. If the file does not change
                    // between reads, both reports get the same DMFactor, which is "20" when the
                    // key is missing.
                    string DMFactorVal = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");

                    List<Weldano.AmisysItem> lst = new List<Weldano.AmisysItem>();
                    lst.Add(new Weldano.AmisysItem("HeaderVisible", 0, headerVisibleOption, 0));
                    lst.Add(new Weldano.AmisysItem("strIds1", 0, StrRefIds, 0)); 
                    lst.Add(new Weldano.AmisysItem("strIds2", 0, IdsOption, 0)); 
                    lst.Add(new Weldano.AmisysItem("DMFactor", 0, DMFactorVal, 0));

                    lst.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                    lst.Add(new Weldano.AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    lst.Add(new Weldano.AmisysItem("State", 0, "Gujarat", 0));
                    lst.Add(new Weldano.AmisysItem("StateCode", 0, "24", 0));
                    
                    lst.Add(new Weldano.AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));

                    frmViewer.ParameterList = lst;
                    // Show returns at once, so the second viewer is built and shown straight after
                    // the first, without waiting for the first to close.
                    frmViewer.Show();

                    // A new viewer is made for the second report so that the first one stays open
                    // with its own parameters.
                    frmViewer = new rptViewer();

                    // This is the same name held in reportName1, so in this branch it always
                    // differs from the first viewer's report name.
                    frmViewer.ReportName = reportName[1].ToString() + ".rpt";
                    frmViewer.ReportPath = Program.oGlobal.RptPath;
                    if (!chkPrintPreview.Checked)
                    {
                        frmViewer.DirectPrint = "T";
                    }



                    DMFactorVal = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    // A new list is built instead of clearing lst, so the list object already
                    // assigned to the first viewer's ParameterList keeps its entries.
                    lst = new List<Weldano.AmisysItem>();
                    lst.Add(new Weldano.AmisysItem("HeaderVisible", 0, headerVisibleOption, 0));
                    lst.Add(new Weldano.AmisysItem("strIds1", 0, StrRefIds, 0)); 
                    lst.Add(new Weldano.AmisysItem("strIds2", 0, IdsOption, 0)); 
                    lst.Add(new Weldano.AmisysItem("DMFactor", 0, DMFactorVal, 0));

                    lst.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                    lst.Add(new Weldano.AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    lst.Add(new Weldano.AmisysItem("State", 0, "Gujarat", 0));
                    lst.Add(new Weldano.AmisysItem("StateCode", 0, "24", 0));
                    
                    lst.Add(new Weldano.AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));

                    frmViewer.ParameterList = lst;

                    frmViewer.Show();


                }

            }
        }

       
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // A confirmation is asked for unless Common/CloseWindowProbing is set to something
                // other than "T". When the key is absent, the default is to ask.
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    // Answering No returns and keeps the form open. Answering Yes falls through to
                    // Close.
                    DialogResult ans = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (ans == DialogResult.No)
                    { return; }
                }

                // Close is reached only after a Yes, or straight away when CloseWindowProbing is
                // not "T".
                Close();
            }
            catch (Exception ex)
            {
                // Most methods here handle errors the same way. The message is built from the
                // form's Name, the running method's name taken by reflection, the exception text
                // and its Source. It is shown in a message box and written to the exception log.
                // The exception is not rethrown, so the handler ends normally after the message.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs on each change to txtInvNo's text. Typing "12" calls GetInvoiceNumber twice, first
        /// with 1 and then with 12, and the three target boxes are rewritten each time.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // bn stays 0 when the box is empty. Clearing txtInvNo therefore passes 0 to
                // GetInvoiceNumber and leaves "0" in txtChallanNo.
                int bn = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    // An empty box counts as 0. Text that is not an integer throws, which skips
                    // all three assignments below.
                    bn = Convert.ToInt32(txtInvNo.Text);

                }

                // The formatted invoice number is copied into the bale number. The plain integer
                // goes into the challan number.
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(bn);
                txtBaleNo.Text = txtInvoiceNo.Text.ToString();
                txtChallanNo.Text = bn.ToString(); 
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            
        }

 
       /// <summary>
        /// Fill Controls data from GridView
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                // Only gRow.Index is used below. Every cell is read back through
                // dataGridView1[column, row] with that index.
                DataGridViewRow gRow = new DataGridViewRow();
                // This dereferences CurrentRow without a null check. If no row is current, the
                // exception is caught and reported in the catch block.
                gRow = dataGridView1.CurrentRow;


               

                // The Flag cell must be non-null and non-empty before any further check. After
                // that, column 1 is read without a null check, so a null value there throws and
                // ends up in the catch below.
                if (dataGridView1[(int)GridCol.Flag, gRow.Index].Value != null && dataGridView1[(int)GridCol.Flag, gRow.Index].Value.ToString() != "")
                {
                    // A row whose column 1 text contains 'T', or whose Flag is not "I", is skipped
                    // with no message. The entry controls keep whatever they held before.
                    if (!dataGridView1[1, gRow.Index].Value.ToString().Contains('T'))
                    {
                        if (dataGridView1[(int)GridCol.Flag, gRow.Index].Value.ToString() == "I")
                        {
                            // IntRow keeps the index of the row being edited on the form, and
                            // GrpId keeps its group number.
                            IntRow = gRow.Index;
                            // int.Parse throws on a blank or non-integer GroupNo cell. This stops
                            // the load before any entry control is filled.
                            GrpId = int.Parse(dataGridView1[(int)GridCol.GroupNo, gRow.Index].Value.ToString());
                            string strGroupName = dataGridView1[(int)GridCol.Group1, gRow.Index].Value.ToString();

                            cmbGroup.Text = strGroupName.ToString();
                            // The group is written to cmbGroup and to alstItem's SelGroup and
                            // SelGroupId. The item is written to alstItem's SelText and SelId just
                            // below.
                            alstItem.SelGroup = strGroupName.ToString();
                            alstItem.SelGroupId = GrpId;

                            
                            // ItemId and ItemName have no null check. A row that lacks either one
                            // throws here, after cmbGroup and alstItem's group have already been
                            // set.
                            int ItemId = int.Parse(dataGridView1[(int)GridCol.ItemId, gRow.Index].Value.ToString());
                            string ItemName = dataGridView1[(int)GridCol.ItemName, gRow.Index].Value.ToString();

                            alstItem.SelText = ItemName.ToString();
                            alstItem.SelId = ItemId;

                            

                            // From here on, the optional columns are copied only when the cell is
                            // non-null and non-empty. A blank cell does not clear the matching
                            // control, so a value left from an earlier row or entry stays on
                            // screen.
                            if (dataGridView1[(int)GridCol.Category3, gRow.Index].Value != null && dataGridView1[(int)GridCol.Category3, gRow.Index].Value.ToString() != "")
                            {
                                txtCategory.Text = dataGridView1[(int)GridCol.Category3, gRow.Index].Value.ToString();
                            }
                          
                           
                            if (dataGridView1[(int)GridCol.Godwon, gRow.Index].Value != null && dataGridView1[(int)GridCol.Godwon, gRow.Index].Value.ToString() != "")
                            {
                                cmbGodwon.Text = dataGridView1[(int)GridCol.Godwon, gRow.Index].Value.ToString();
                            }
                            if (dataGridView1[(int)GridCol.RollNo, gRow.Index].Value != null && dataGridView1[(int)GridCol.RollNo, gRow.Index].Value.ToString() != "")
                            {
                                txtRollNo.Text = dataGridView1[(int)GridCol.RollNo, gRow.Index].Value.ToString();
                            }
                            if (dataGridView1[(int)GridCol.Box, gRow.Index].Value != null && dataGridView1[(int)GridCol.Box, gRow.Index].Value.ToString() != "")
                            {
                                txtBox.Text = dataGridView1[(int)GridCol.Box, gRow.Index].Value.ToString();
                            }
                            if (dataGridView1[(int)GridCol.AltUnit, gRow.Index].Value != null && dataGridView1[(int)GridCol.AltUnit, gRow.Index].Value.ToString() != "")
                            {
                                cmbUnit.Text = dataGridView1[(int)GridCol.AltUnit, gRow.Index].Value.ToString();
                            }

                            // Column 29 is read by its raw index and not through GridCol. A null
                            // value here throws, and every field after this point is left
                            // unfilled.
                            txtMeterQty.Text = dataGridView1[29, gRow.Index].Value.ToString();
                            // Rate also has no null check. Both the meter quantity and the rate
                            // must hold values for the HSN, tax and amount fields below to load.
                            txtRate.Text = dataGridView1[(int)GridCol.Rate, gRow.Index].Value.ToString();
                          
                            if (dataGridView1[(int)GridCol.TaskNo, gRow.Index].Value != null && dataGridView1[(int)GridCol.TaskNo, gRow.Index].Value.ToString() !="")
                            {
                                // TaskNo is parsed as a long into alstHSNCode.SelId, and TaskGrp
                                // below supplies its SelText. A non-numeric TaskNo throws and
                                // stops the load at this point.
                                alstHSNCode.SelId = long.Parse(dataGridView1[(int)GridCol.TaskNo, gRow.Index].Value.ToString());
                            }

                            

                            if (dataGridView1[(int)GridCol.TaskGrp, gRow.Index].Value != null && dataGridView1[(int)GridCol.TaskGrp, gRow.Index].Value.ToString() != "")
                            {
                                alstHSNCode.SelText = dataGridView1[(int)GridCol.TaskGrp, gRow.Index].Value.ToString();
                            }
                            
                            if (dataGridView1[(int)GridCol.DiscPer, gRow.Index].Value != null && dataGridView1[(int)GridCol.DiscPer, gRow.Index].Value.ToString() != "")
                            {
                                txtDiscper.Text = dataGridView1[(int)GridCol.DiscPer, gRow.Index].Value.ToString();
                            }

                            // The three GST percentages fill their boxes independently. For
                            // example, a row with only IGSTPer set updates txtIgstPer and leaves
                            // txtcgstper and txtsgstper as they were.
                            if (dataGridView1[(int)GridCol.CGSTPer, gRow.Index].Value != null && dataGridView1[(int)GridCol.CGSTPer, gRow.Index].Value.ToString() != "")
                            {
                                txtcgstper.Text = dataGridView1[(int)GridCol.CGSTPer, gRow.Index].Value.ToString();
                            }
                            if (dataGridView1[(int)GridCol.SGSTPer, gRow.Index].Value != null && dataGridView1[(int)GridCol.SGSTPer, gRow.Index].Value.ToString() != "")
                            {
                                txtsgstper.Text = dataGridView1[(int)GridCol.SGSTPer, gRow.Index].Value.ToString();
                            }
                            if (dataGridView1[(int)GridCol.IGSTPer, gRow.Index].Value != null && dataGridView1[(int)GridCol.IGSTPer, gRow.Index].Value.ToString() != "")
                            {
                                txtIgstPer.Text = dataGridView1[(int)GridCol.IGSTPer, gRow.Index].Value.ToString();
                            }

                            // The discount amount, taxable value, three GST amounts, total tax and
                            // line amount follow the same copy-if-present rule. TaxAmt fills
                            // txtTotalGST, and Amount fills txtNetAmt.
                            if (dataGridView1[(int)GridCol.DiscAmt, gRow.Index].Value != null && dataGridView1[(int)GridCol.DiscAmt, gRow.Index].Value.ToString() != "")
                            {
                                txtDiscAmt.Text = dataGridView1[(int)GridCol.DiscAmt, gRow.Index].Value.ToString();
                            }

                            if (dataGridView1[(int)GridCol.TaxbleValue, gRow.Index].Value != null && dataGridView1[(int)GridCol.TaxbleValue, gRow.Index].Value.ToString() != "")
                            {
                                txtTaxableAmt.Text = dataGridView1[(int)GridCol.TaxbleValue, gRow.Index].Value.ToString();
                            }
                            if (dataGridView1[(int)GridCol.CGSTAmt, gRow.Index].Value != null && dataGridView1[(int)GridCol.CGSTAmt, gRow.Index].Value.ToString() != "")
                            {
                                txtcgstAmt.Text = dataGridView1[(int)GridCol.CGSTAmt, gRow.Index].Value.ToString();
                            }
                            if (dataGridView1[(int)GridCol.SGSTAmt, gRow.Index].Value != null && dataGridView1[(int)GridCol.SGSTAmt, gRow.Index].Value.ToString()!="")
                            {
                                txtsgstAmt.Text = dataGridView1[(int)GridCol.SGSTAmt, gRow.Index].Value.ToString();
                            }
                            if (dataGridView1[(int)GridCol.IGSTAmt, gRow.Index].Value != null && dataGridView1[(int)GridCol.IGSTAmt, gRow.Index].Value.ToString() != "")
                            {
                                txtigstAmt.Text = dataGridView1[(int)GridCol.IGSTAmt, gRow.Index].Value.ToString();
                            }
                            if (dataGridView1[(int)GridCol.TaxAmt, gRow.Index].Value != null && dataGridView1[(int)GridCol.TaxAmt, gRow.Index].Value.ToString() != "")
                            {
                                txtTotalGST.Text = dataGridView1[(int)GridCol.TaxAmt, gRow.Index].Value.ToString();
                            }
                           

                            if (dataGridView1[(int)GridCol.Amount, gRow.Index].Value != null && dataGridView1[(int)GridCol.Amount, gRow.Index].Value.ToString() != "")
                            {
                                txtNetAmt.Text = dataGridView1[(int)GridCol.Amount, gRow.Index].Value.ToString();
                            }


                            // Flag "E" marks an edit in progress. While it is set,
                            // dataGridView1_UserDeletingRow refuses every row deletion.
                            Flag = "E";
                        }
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


        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // btnAdd is relabelled "Edit" before the row is loaded. The label therefore
                // changes even when the row is skipped or the load fails, because the load catches
                // its own errors.
                btnAdd.Text = "Edit";
                Fill_Controls_From_GridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            


        }

        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {


                // Recalculation runs only after blnGridChanged is set. This keeps it from firing
                // for every cell while the grid is being filled.
                if (blnGridChanged)
                {
                    if (txtNoOfBales.Text !=null && txtNoOfBales.Text.ToString() !="")
                    {
                        // The bale count is passed to the calculation only when the box is
                        // non-empty. A non-numeric value throws, and the whole recalculation is
                        // skipped.
                        AmiGridView.BaleNo = int.Parse(txtNoOfBales.Text.ToString());
                    }
                    
                        // Both branches make the same call, so SaveFlag does not change the
                        // calculation.
                        if (SaveFlag == "Edit")
                        {
                            // The grid is passed by ref along with the registration combo's text,
                            // the reverse-charge flag and an empty string. Every call to this
                            // routine in this file uses that same argument set.
                            AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");
                         
                        }
                        else
                        {
                            AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");

                        }
                        // The last grid row is taken to be the totals row. Its column 28 and its
                        // Amount column feed txtP and txtTotal.
                        int count = dataGridView1.Rows.Count;

                        txtP.Text = dataGridView1[28, count - 1].Value.ToString();
                        txtTotal.Text = dataGridView1[(int)GridCol.Amount, count - 1].Value.ToString();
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
        /// WinForms raises this event before a user-requested row removal. Setting e.Cancel keeps
        /// the row. When the event is not cancelled, the grid raises UserDeletedRow afterwards.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {

              
                // The End log line below is not written on the two cancel paths in this method,
                // because they return first.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // Deletion is blocked while a row is loaded for edit. Setting e.Cancel leaves the
                // row in the grid, and Visible is forced back to true so the row stays on screen.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;

                }

                // A null Flag in the row being deleted throws at the check below. The catch
                // reports it without setting e.Cancel, so the grid goes on with the deletion.
                int rowindex = e.Row.Index;
                string IsItemRow = "";
                // Only item rows may be deleted. This reads the Flag of the row being deleted.
                if (dataGridView1[(int)GridCol.Flag, rowindex].Value.ToString() == "I")
                {
                    IsItemRow = "T";
                }
                if (IsItemRow == "T")
                {
                    // The logged name is the formatted value of whichever cell is current when the
                    // delete starts.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                    // The confirmation sets e.Cancel when the answer is No. The calculation below
                    // still runs afterwards, whatever the answer was.
                    Delete_RowFrom_ItemGridView(sender, e);

                }
                else
                {
                    // Rows whose Flag is anything other than "I" are refused without a message.
                    e.Cancel = true;

                    e.Row.Visible = true;
                    return;
                }

                // Totals are worked out again here, before the row is actually removed.
                // dataGridView1_UserDeletedRow works them out once more after the removal.
                AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Delete_IteFrom_INvoiceNew_GridView1()
        {
            
        }
        /// <summary>
        /// Receives the deleting handler's own event args, so setting e.Cancel here cancels the
        /// grid's deletion. On Yes, the row stays set for removal and only the gated calculation
        /// runs.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                DialogResult result = MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (result)
                {
                    case DialogResult.Yes:
                        // The grid is recalculated only when blnGridChanged is set. The row is
                        // still present at this point.
                        if (blnGridChanged)
                        {
                            // When blnGridChanged is false, a confirmed delete skips this
                            // calculation. The deleting handler still runs its own calculation
                            // after this method returns.
                            AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");
                        }
                        break;
                    case DialogResult.No:
                        // The delete is cancelled on "No". Any other dialog result falls through,
                        // and the deletion goes ahead.
                        e.Cancel = true;
                        if (e.Cancel)
                        {
                            e.Row.Visible = true;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


  

        public void Fill_SequenceNo()
        {
            try
            {
                // RowCount is taken once before the loop. Rows whose Flag is not "I" keep their
                // existing GridSrNo.
                long RowCount = dataGridView1.Rows.Count;

                for (int i = 0; i < RowCount; i++)
                {
                    if (dataGridView1[(int)GridCol.Flag, i].Value.ToString() == "I")
                    {
                        // The serial number is the grid row index, which starts at 0, not a
                        // running count of items. For example, with item rows at indices 0, 1 and
                        // 3, the numbers are 0, 1 and 3. A row whose Flag is null throws, and the
                        // loop stops.
                        dataGridView1[(int)GridCol.GridSrNo, i].Value = i;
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

        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                // The grid is recalculated now that the row is gone, so the totals no longer
                // include it.
                AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");
                // blnGridChanged is set after the calculation. From the first deletion on, later
                // cell edits trigger recalculation in CellValueChanged, and confirmed deletes run
                // the calculation in Delete_RowFrom_ItemGridView.
                blnGridChanged = true;
                // Serial numbers are renumbered after the deletion so that they follow the current
                // row order.
                Fill_SequenceNo();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
 

        }

        /// <summary>
        /// Starts false and becomes true on the first Activated event. Nothing in this file sets it
        /// back.
        /// </summary>
        private bool blnActivatedInit = false;

        private void frmGInvoiceVALRALINNew_Activated(object sender, EventArgs e)
        {
            try
            {

               
                // Activated is raised each time the form gains focus. The log line, theme, user
                // rights and CancelButton below run on every activation, because they come before
                // the guard.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

               





                // Making btnCancel the CancelButton means Esc raises its click, which asks for
                // confirmation according to Common/CloseWindowProbing.
                CancelButton = btnCancel;
                if (blnActivatedInit) return;
                blnActivatedInit = true;
                // The column setup, Clear_Controls and the combo fills run on the first
                // activation only, so regaining focus keeps what was entered.
                AddColumns();
                Clear_Controls();
                fill_comboSales1();
                Fill_ComboItemGrp();
                fill_comboRateList();
                Fill_PrintPreview_CheckBox();

               


                // With custmoreFlag set to "T", an existing invoice's supplier is locked. New
                // invoices always leave the supplier open and give it the focus.
                string presetty = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseGInvoiceNew", "custmoreFlag", "F");



                // Everything after the guard runs on the first activation only, including the
                // focus, lock, styling and preview choices below. An existing invoice starts at
                // txtLrNo whether or not the supplier is locked.
                if (SaveFlag == "New")
                {
               
                    alstcustomerNew.Focus();
                }
                else
                {

                    if (presetty == "T")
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
                
                
              

                // txtTotal and txtP receive totals from CellValueChanged. Here they are made
                // editable and set to bold maroon Calibri 10, and txtTotal is right-aligned.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = Color.Maroon;

                txtP.Enabled = true;
                txtP.ReadOnly = false;
                
                txtP.ForeColor = Color.Maroon;
                txtP.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;
                // Print preview is on by default when the PrintPriview key is missing.
                string PrintPriview =INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseGInvoiceNew", "PrintPriview", "T");
                // Print_Invoice1 reads the state of chkPrintPreview when it decides whether
                // viewers print directly.
                if (PrintPriview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else
                {
                    chkPrintPreview.Checked = false;
                }

               


               // A new invoice with DirectFlag "F" starts with the item entry group disabled.
               if (SaveFlag == "New")
                {
                    // In edit mode, or with any DirectFlag other than "F", gbWork keeps its
                    // current Enabled state.
                    if (DirectFlag == "F")
                    {
                        gbWork.Enabled = false;
                    }

                }
               

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Focus_Function()
        {
            try
            {
                 // Moves the focus to the item list, for example after an entry has been handled
                 // elsewhere on the form.
                 alstItem.Focus();   
                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtMeterQty_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // KeyPressValidation decides which characters are allowed. It gets the text box by
                // ref together with the key event, and txtRate uses the same routine.
                KeyPressValidation(ref this.txtMeterQty, e);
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
                KeyPressValidation(ref this.txtRate, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {

                // The picker is built for keyword list 12 and filled. It is placed beside
                // txtTransport and shown modally, and then the chosen text is copied into
                // txtTransport.
                AmisysItem SelAlstItem;
                MDI.frmList objfrm = new MDI.frmList();
                objfrm.strKeyCode = "Transport";
                objfrm.Text = "Transport";
                // Key number 12 selects the Transport keyword list. The same number must be used
                // for FillList.
                objfrm.intKeyNo = 12;
                List<Keyword> pLstKeyWordModel = new List<Keyword>();
                 pLstKeyWordModel = Program.ObjKeywordDL.FillList(12);
                List<Weldano.AmisysItem> plstvalue = new List<AmisysItem>();
                for (int i = 0; i < pLstKeyWordModel.Count; i++)
                {
                    // Each keyword becomes an item whose display text is its KeyValue and whose
                    // value is its GrpNo cast to long.
                    plstvalue.Add(new Weldano.AmisysItem(pLstKeyWordModel[i].KeyValue__Z_KeyValue, (long)pLstKeyWordModel[i].GrpNo__Z_GrpNo));
                }

                objfrm.Myitems = plstvalue;
                // The list is placed 20 units to the right of txtTransport's Location, level with
                // it, at a fixed size of 320 by 350.
                objfrm.X_Axis = txtTransport.Location.X + 20;
                objfrm.Y_Axis = txtTransport.Location.Y;

                objfrm.W_Width = 320;
                objfrm.H_Height = 350;
                // ShowDialog blocks until the list closes, so SelItem is read only after the user
                // picks an entry or closes the list.
                objfrm.ShowDialog();
                SelAlstItem = objfrm.SelItem;
              

                // Closing the list without picking anything leaves SelItem unset. Reading .Text
                // then throws, which is caught below.
                txtTransport.Text = SelAlstItem.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
           
            try {

                AmisysItem SelAlstItem;
                MDI.frmList objfrm = new MDI.frmList();
                // Follows the same pattern as the transport picker, using keyword list 11 and
                // txtDeliveryAt. No window caption is set here.
                objfrm.strKeyCode = "DeliveryAt";               
                // Key number 11 selects the DeliveryAt keyword list and must match the FillList
                // call below.
                objfrm.intKeyNo = 11;
                List<Keyword> pLstKeyWordModel = new List<Keyword>();
                 pLstKeyWordModel = Program.ObjKeywordDL.FillList(11);
                List<Weldano.AmisysItem> plstvalue = new List<AmisysItem>();
                for (int i = 0; i < pLstKeyWordModel.Count; i++)
                {
                    plstvalue.Add(new Weldano.AmisysItem(pLstKeyWordModel[i].KeyValue__Z_KeyValue, (long)pLstKeyWordModel[i].GrpNo__Z_GrpNo));
                }

                objfrm.Myitems = plstvalue;
                objfrm.X_Axis = txtDeliveryAt.Location.X + 20;



                                    objfrm.Y_Axis = txtDeliveryAt.Location.Y;

                objfrm.W_Width = 320;
                objfrm.H_Height = 350;
                objfrm.ShowDialog();
                SelAlstItem = objfrm.SelItem;
                                    // As with the transport picker, closing without a choice makes
                                    // SelAlstItem.Text throw, and the catch below reports it.
                                    txtDeliveryAt.Text = SelAlstItem.Text;
            }
            catch (Exception ex) {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                // Selecting all text on entry lets a typed value replace the old one. The rate,
                // challan, LR and bale boxes below do the same on entry.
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

        private void frmGInvoiceVALRALINNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {

                // Enter (character 13) is turned into Tab, so the Enter key moves the focus to the
                // next control.
                if (e.KeyChar == 13)
                {
                    // SendKeys queues a Tab keystroke to the active control. e.Handled is not set,
                    // so the Enter character itself still goes through normal key processing.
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

        private void alstcustomerNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {

                // The customer list handles Enter the same way in its own KeyPress handler.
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

        private void alstItem_ShowList()
        {
            try
            {
                // These offsets place the item list relative to gbWork.
                alstItem.X_Axis = gbWork.Location.X + 125;
                alstItem.Y_Axis = gbWork.Location.Y + 630;

                // This needs a group to be selected in cmbGroup. Otherwise the cast or the .Value
                // access throws, and SearchFlag is not set.
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                // objCmp and GrpNo are assigned again on every call, so the list picks up the
                // group currently selected in cmbGroup.
                alstItem.objCmp = Program.MyCmp2;



                // The Common/ItemFilter setting controls item search filtering, and defaults to
                // "false".
                alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");



            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

      
    }
}
