/*
 * Drives the printing, filtering and SMS export actions of an invoice list form built around
 * dataGridView1, where column 0 holds the selection check, column 2 the invoice number, column 5 a
 * value that blocks printing when it is "reference", and column 29 a paid status letter. Filter
 * controls re-run Fill_InviceGridView, and FillGV_BYBillWise hides rows by paid status. Printing
 * gathers the checked invoice numbers, clears report rows with Delete_rpt_invoice(0), inserts rows
 * through InsertData_FromInvoice_ToRptInvoice, and then either prints directly or opens a
 * rptViewerCustomer with the machine id as its first parameter. The print methods share the fields
 * itemType, ReportNameInvoice and Originaldup across calls, so one run can see values an earlier
 * run left behind. Most methods wrap their work in a catch block that shows and logs the exception
 * instead of passing it on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using ObbeNix;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.IO;
using ClassLibrary1;
using System.Reflection;
using ABM6_Account;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM_6.Reports.Master;
using ABM6_Item;
using Excel = Microsoft.Office.Interop.Excel;
using System.Runtime.InteropServices; 
namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceMDSList : Form
    {
        /// <summary>
        /// Refills the grid only while FilterFlag is "T", so changes to the combo made while the
        /// flag holds any other value do not trigger a reload.
        /// </summary>
        private void cmbPaidType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    this.Fill_InviceGridView();
                }
            }
            catch (System.Exception ex)
            {
                // Builds a message of the form "Err ~ <form name> ~ <method>() : <message> Source
                // : <source>", shows it in a message box and writes it to the exception log; the
                // same pattern closes the other handlers below.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Shows or hides grid rows by the paid status letter in column 29: "UnPaid Bills" hides
        /// rows marked "C", "Paid Bills" hides rows marked "I", and "----All Bills----" leaves
        /// visible rows as they are.
        /// </summary>
        public void FillGV_BYBillWise()
        {
            try
            {
                int c = 0;

                c = 0;
                // The bound stops one short of Rows.Count, so the last row is never tested or
                // changed by this pass.
                for (c = 0; c < dataGridView1.Rows.Count - 1; c++)
                {
                    if (dataGridView1.Rows[c].Visible == true)
                    {
                        if (cmbPaidType.Text != "----All Bills----")
                        {
                            if (cmbPaidType.Text == "UnPaid Bills")
                            {
                                // A null value in column 29 makes ToString throw, which ends the
                                // loop at that row and leaves later rows unchanged after the error
                                // is logged.
                                if (dataGridView1[29, c].Value.ToString() == "C")
                                {
                                    dataGridView1.Rows[c].Visible = false;
                                }
                                else
                                {
                                    dataGridView1.Rows[c].Visible = true;
                                }
                            }
                            else
                            {
                                if (cmbPaidType.Text == "Paid Bills")
                                {
                                    if (dataGridView1[29, c].Value.ToString() == "I")
                                    {
                                        dataGridView1.Rows[c].Visible = false;
                                    }
                                    else
                                    {
                                        dataGridView1.Rows[c].Visible = true;
                                    }
                                }
                                else
                                {
                                    // Any combo text other than the three known ones falls here
                                    // and filters exactly like "UnPaid Bills", hiding rows marked
                                    // "C".
                                    if (dataGridView1[29, c].Value.ToString() == "C")
                                    {
                                        dataGridView1.Rows[c].Visible = false;
                                    }
                                    else
                                    {
                                        dataGridView1.Rows[c].Visible = true;
                                    }
                                }
                            }
                        }

                    }
                    else
                    {
                        // A row that was hidden is made visible but not tested again in this pass,
                        // so a second call is needed before the current filter applies to it.
                        dataGridView1.Rows[c].Visible = true;
                    }
                }


            }

            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears report rows, inserts due data for the chosen account and the period dates, and
        /// then opens AgentDueList.rpt in a viewer window.
        /// </summary>
        private void btnAgenDuelist_Click(object sender, EventArgs e)
        {
            try
            {
                string OrgName = "";
                long AccNo = 0;
                int UpdRes = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
              
                
                    // The filter combo decides the source: "Customer" sends org code "C" with the
                    // customer list selection, and any other text sends "A" with the agent list
                    // selection.
                    if (cmbFilter.Text=="Customer")
                    {
                        OrgName = "C";
                        AccNo = alstFilter.SelId;

                    }
                    else
                    {
                        OrgName = "A";
                        AccNo = alstagent.SelId;
                    }

                long UpdRes1 = Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(AccNo, OrgName, amPeriod.FromDate, amPeriod.ToDate);
                rptViewerCustomer frmShowRpt = new rptViewerCustomer();
                frmShowRpt.ReportName = "AgentDueList.rpt";
                frmShowRpt.ReportPath = Program.oGlobal.RptPath;
                frmShowRpt.ParameterFieldCount = 3;
                // Only the first parameter slot is filled, with the machine id, before the viewer
                // is shown.
                frmShowRpt.item[0] = Program.oGlobal.MacId.ToString();

                frmShowRpt.Show();
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void label14_Click(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Runs on every text change, with no FilterFlag check, so each typed character reloads the
        /// grid and then recomputes the bill total in that order.
        /// </summary>
        private void txtCity_TextChanged(object sender, EventArgs e)
        {
            try
            {
                this.Fill_InviceGridView();
                this.Calculate_BillTotal();
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any key pressed in the city box opens a modal picker filled from keyword group 2, and
        /// the chosen item's text is written back into the box.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem item;
                ABM_6.MDI.frmList frm = new MDI.frmList();
                frm.strKeyCode = "City";
                frm.Text = "City";
                frm.intKeyNo = 2;
                // KeyValue 65 to 90 covers the letter keys A to Z, whose Keys names are single
                // letters, so pressing M starts the picker with "M"; other keys open it with no
                // starting text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90) frm.InputText = e.KeyCode.ToString();

                
                List<ABM6_Item.Keyword> lstKey = new List<ABM6_Item.Keyword>();
                lstKey = Program.ObjKeywordDL.FillList(2);
                List<Weldano.AmisysItem> lstAmisy = new List<AmisysItem>();
                for (int i = 0; i < lstKey.Count; i++)
                {
                    // Each keyword becomes a picker item built from its key value and its group
                    // number cast to long.
                    lstAmisy.Add(new AmisysItem(lstKey[i].KeyValue__Z_KeyValue, (long)lstKey[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = lstAmisy;


                // The picker is placed relative to the gbWork group box, 710 pixels right of its
                // left edge and 30 pixels above its top.
                frm.X_Axis = gbWork.Location.X + 710;
                frm.Y_Axis = gbWork.Location.Y - 30;
                frm.W_Width = 300;
                frm.H_Height = 350;
                frm.ShowDialog();
                // If SelItem is null after the dialog closes, reading its Text throws and the
                // handler only logs the error.
                item = frm.SelItem;
                // Setting the text raises txtCity_TextChanged, so choosing a city reloads the grid
                // and totals before the TAB key moves focus on.
                txtCity.Text = item.Text;
                SendKeys.Send("{TAB}");
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the checked invoices and then clears every row's check box and the select-all
        /// box, even when the print step stopped early with a warning.
        /// </summary>
        private void btnInvoiceNew_Click(object sender, EventArgs e)
        {


            try
            {

                Read_InvoiceData_ToPrintNew("Invoice");
                int rows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < rows; i++)
                {
                    dataGridView1[0, i].Value = 0;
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
        /// Prints every checked row, visible or hidden, with no check of column 5, and for invoices
        /// sends one report per chosen report name, each paired with its copy type.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew1(string PrintFlag)
        {
          try
          {
              int rows = dataGridView1.Rows.Count;
              string InvTypeOption = "";
              string CombName = "";
              List<long> invnumb = new List<long>(); ;
              DataGridViewRow currentrow = new DataGridViewRow();
              currentrow = dataGridView1.CurrentRow;
              // The current row index is stored in intRow first; when the grid has no current row,
              // CurrentRow is null and the whole print stops in the catch block.
              intRow = currentrow.Index;

              for (int i = 0; i < rows; i++)
              {
                  if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                  {
                      // Column 2 is parsed as a long, so a blank or non-numeric invoice number
                      // throws and cancels the print before any report rows are touched.
                      invnumb.Add((long.Parse(dataGridView1[2, i].Value.ToString())));
                  }
              }
              int idx = invnumb.Count;
              if (idx == 0)
              {
                  MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                  return;
              }

              // Report rows are cleared only after at least one invoice is known to be selected,
              // and before any row is inserted for this run.
              int UpdRes = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
              ABM6_Invoice.Defination.Invoice itm = new ABM6_Invoice.Defination.Invoice();

              char blankAdd = 'T';

              // The SalesInvoiceList/InvTypeOption key in the company INI file chooses the mode:
              // "T" lets the user pick several copy types in a dialog, and any other value,
              // including the empty default, uses the invoice type combo.
              InvTypeOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");


              if (PrintFlag == "Invoice")
              {
                  if (InvTypeOption.ToString() == "T")
                  {
                      frmInvoiceMultiTypeNew frm = new frmInvoiceMultiTypeNew();
                      frm.ShowDialog();
                      itemType = frm.item;
                      ReportNameInvoice = frm.ReportNameInvoice;
                      // An empty type list from the dialog ends the print here, after the report
                      // rows have already been cleared.
                      if (itemType.Length == 0)
                      {
                          return;
                      }
                  }
                  else
                  {
                      // The selected combo item supplies the copy type in Text and the report file
                      // base name in Text2, so a Text2 of "Retail" leads to the report
                      // "Retail.rpt".
                      Originaldup = ((Weldano.AmisysItem)(cmbInvoiceType.SelectedItem)).Text.ToString();
                      CombName = ((Weldano.AmisysItem)(cmbInvoiceType.SelectedItem)).Text2.ToString() + ".rpt";
                      itemType = new string[] { Originaldup };
                      ReportNameInvoice = new string[] { ((Weldano.AmisysItem)(cmbInvoiceType.SelectedItem)).Text2.ToString() };
                  }
              }
              else
              {
                  // Every print other than "Invoice" inserts its rows under the copy type
                  // "Original".
                  Originaldup = "Original";
              }

              for (int i = 0; i < idx; i++)
              {
                  // AD stays empty unless a challan or packing slip is printed without rates, in
                  // which case "False" is passed to the insert.
                  string AD = "";
                  long InvNo = long.Parse(invnumb[i].ToString());
                  if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                  {
                      if (chkwithRate.Checked == false)
                      {
                          AD = "False";
                      }
                  }

                // blankAdd becomes 'Y' when the address box is checked and 'N' otherwise, so its
                // starting value 'T' never reaches the insert.
                if
             (ChkWithAddress.Checked)
             {
                 blankAdd = 'Y';
             }
         else
             {
                    blankAdd = 'N';
                   }

                  if (PrintFlag == "Invoice")
                  {
                      // Each invoice is inserted once per copy type, so 3 selected invoices with 2
                      // chosen types give 6 insert calls.
                      for (int j = 0; j < itemType.Length; j++)
                      {
                          Originaldup = itemType[j].ToString();
                          

                          Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(InvNo, Originaldup, AD, PrintFlag, blankAdd);

                      }
                  }
                  else
                  {
                      Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(InvNo, Originaldup, AD, PrintFlag, blankAdd);
                  }



              }



              // idx is already known to be nonzero here, because the zero case returned earlier.
              if (idx != 0)
              {



              rptViewerCustomer objrptViewer = new rptViewerCustomer();

              // The same ten-slot parameter array is handed to direct printing; only slot 0, the
              // machine id, is set in the branches before the invoice loop.
              string[] rptItem = new string[10];

              rptItem[0] = Program.oGlobal.MacId.ToString();



              objrptViewer.ReportPath = Program.oGlobal.RptPath;
              objrptViewer.ParameterFieldCount = 3;
              // With preview unchecked the report goes straight to the printer; with preview
              // checked it opens in the viewer window instead.
              if (PrintFlag == "Challan")
              {
                  objrptViewer.ReportName = "ChallanNew.rpt";
                  CombName = "ChallanNew.rpt";
                  if (chkPrintPreview.Checked == false)
                  {

                      rptViewerCustomer.MyDirect_PrintToPrinter(CombName, Program.oGlobal.RptPath, 3, rptItem);

                  }
                  else
                      if (chkPrintPreview.Checked == true)
                      {
                          objrptViewer.item[0] = Program.oGlobal.MacId.ToString();
                          objrptViewer.Show();
                      }
              }
              else
                if (PrintFlag == "Transport")
                {
                    objrptViewer.ReportName = "Transport.rpt";
                    CombName = "Transport.rpt";
                    if (chkPrintPreview.Checked == false)
                    {

                        rptViewerCustomer.MyDirect_PrintToPrinter(CombName, Program.oGlobal.RptPath, 3, rptItem);

                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        objrptViewer.item[0] = Program.oGlobal.MacId.ToString();
                        objrptViewer.Show();
                    }
                }

                else

                    if (PrintFlag == "Packing Slip")
                    {
                        objrptViewer.ReportName = "ChallanNew.rpt";
                        CombName = "ChallanNew.rpt";

                        if (chkPrintPreview.Checked == false)
                        {

                            // A packing slip passes 2 as the third argument to
                            // MyDirect_PrintToPrinter, where a challan and a transport report pass
                            // 3.
                            rptViewerCustomer.MyDirect_PrintToPrinter(CombName, Program.oGlobal.RptPath, 2, rptItem);

                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            objrptViewer.item[0] = Program.oGlobal.MacId.ToString();
                            objrptViewer.Show();
                        }

                    }
                        else
                        {
                            // A new viewer is made for each report name, and entry i of
                            // ReportNameInvoice is paired with entry i of itemType, so itemType
                            // needs at least as many entries as ReportNameInvoice.
                            for (int i = 0; i < (ReportNameInvoice.Length); i++)
                            {
                                objrptViewer = new rptViewerCustomer();
                                objrptViewer.ReportName = ReportNameInvoice[i].ToString() + ".rpt";
                                CombName = ReportNameInvoice[i].ToString() + ".rpt";
                                objrptViewer.ReportPath = Program.oGlobal.RptPath;
                                objrptViewer.ParameterFieldCount = 3;

                                if (!chkPrintPreview.Checked)
                                {


                                    rptItem[0] = Program.oGlobal.MacId.ToString();
                                    rptItem[1] = itemType[i].ToString();

                                    rptViewerCustomer.MyDirect_PrintToPrinter(CombName, Program.oGlobal.RptPath, 3, rptItem);

                                }
                                else
                                    if (chkPrintPreview.Checked == true)
                                    {
                                        objrptViewer.item[0] = Program.oGlobal.MacId.ToString();
                                        objrptViewer.item[1] = itemType[i].ToString();
                                        objrptViewer.Show();
                                    }

                            } }

              }
             

             
            }


            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
       
    
    /// <summary>
    /// Prints only rows that are both checked and visible, stops with a warning if any of them
    /// fails the column 5 check, and then sends a single report for the whole batch.
    /// </summary>
    public void Read_InvoiceData_ToPrintNew(string PrintFlag)
        {
              try
          {
              int rows = dataGridView1.Rows.Count;
              string InvTypeOption = "";
              string CombName = "";
              List<long> invnumb = new List<long>();

                 for (int i = 0; i < rows;i ++ )
                  {
                  if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                  {
                      if (dataGridView1.Rows[i].Visible == true)
                      {
                          // A checked visible row whose column 5 is null or "reference" cancels
                          // the entire print before report rows are cleared, even if other valid
                          // rows are checked.
                          if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                          {
                              invnumb.Add((long.Parse(dataGridView1[2, i].Value.ToString())));
                          }
                          else
                          {
                              MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                              return;
                          }
                      }
                  }
              }
              int idx = invnumb.Count;
              if (idx == 0)
              {
                  MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                  return;
              }

              int UpdRes = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
              ABM6_Invoice.Defination.Invoice itm = new ABM6_Invoice.Defination.Invoice();
              char blankAdd = 'T';

              InvTypeOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");
              

              if (PrintFlag == "Invoice")
              {
                  if (InvTypeOption.ToString() == "T")
                  {
                      frmInvoiceMultiTypeNew frm = new frmInvoiceMultiTypeNew();
                      frm.ShowDialog();
                      itemType = frm.item;
                      ReportNameInvoice = frm.ReportNameInvoice;
                      if (itemType.Length == 0)
                      {
                          return;
                      }
                  }
                  else
                  {
                      Originaldup = ((Weldano.AmisysItem)(cmbInvoiceType.SelectedItem)).Text.ToString();
                      CombName = ((Weldano.AmisysItem)(cmbInvoiceType.SelectedItem)).Text2.ToString() + ".rpt";
                      itemType = new string[] { Originaldup };
                      ReportNameInvoice = new string[] { ((Weldano.AmisysItem)(cmbInvoiceType.SelectedItem)).Text2.ToString() };
                  }
              }
              else
              {
                  Originaldup = "Original";
              }

              for (int i = 0; i < idx; i++)
              {
                  string AD = "";
                  long InvNo = long.Parse(invnumb[i].ToString());
                  if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                  {
                      if (chkwithRate.Checked == false)
                      {
                          AD = "False";
                      }
                  }

                if
             (ChkWithAddress.Checked)
             {
                 blankAdd = 'Y';
             }
         else
             {
                    blankAdd = 'N';
                   }
            

                  // As in the multi-report version, invoices are inserted once per copy type;
                  // every other flag inserts once under "Original".
                  if (PrintFlag == "Invoice")
                  {
                      for (int j = 0; j < itemType.Length; j++)
                      {
                          Originaldup = itemType[j].ToString();

                          Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(InvNo, Originaldup, AD, PrintFlag, blankAdd);

                      }
                  }
                  else
                  {
                      Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(InvNo, Originaldup, AD, PrintFlag, blankAdd);
                  }

              }
              // Challan and Packing Slip both use ChallanNew.rpt, Transport uses Transport.rpt,
              // and every other flag uses the first entry of ReportNameInvoice.
              rptViewerCustomer objrptViewer = new rptViewerCustomer();

              if (idx != 0)
              {
                  if (PrintFlag == "Challan")
                  {
                      objrptViewer.ReportName = "ChallanNew.rpt"; CombName = "ChallanNew.rpt";
                  }
                  else
                      if (PrintFlag == "Transport")
                      {
                          objrptViewer.ReportName = "Transport.rpt";
                          CombName = "Transport.rpt";
                      }
                      else if (PrintFlag == "Packing Slip")
                      {
                          objrptViewer.ReportName = "ChallanNew.rpt"; CombName = "ChallanNew.rpt";
                      }
                      else
                      {
                          // This branch also covers flags other than the four named ones, and for
                          // those ReportNameInvoice still holds whatever an earlier invoice print
                          // stored, because only the Invoice path sets it.
                          objrptViewer.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                          CombName = ReportNameInvoice[0].ToString() + ".rpt";
                      }

                  objrptViewer.ReportPath = Program.oGlobal.RptPath;
                  objrptViewer.ParameterFieldCount = 3;

                  if (PrintFlag == "Invoice")
                  {
                      // Only invoice prints read the SalesInvoiceList/ExportFlag key, which
                      // defaults to "F" when it is missing.
                      objrptViewer.ExportFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "ExportFlag", "F");
                  }
                  string[] rptItem = new string[10];
                  rptItem[0] = Program.oGlobal.MacId.ToString();
                  if (!chkPrintPreview.Checked)
                  {

                      // Only the machine id is passed here, so unlike Read_InvoiceData_ToPrintNew1
                      // the copy type does not reach the report as a second parameter.
                      rptViewerCustomer.MyDirect_PrintToPrinter(CombName, Program.oGlobal.RptPath, 3, rptItem);

                  }
                  else
                      if (chkPrintPreview.Checked == true)
                      {
                          objrptViewer.item[0] = Program.oGlobal.MacId.ToString();
                          objrptViewer.Show();
                      }
              }
              
          }
            
              
               catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }

        
   
        /// <summary>
        /// Both amount boxes share KeyPressValidation, which allows a decimal number with at most
        /// one point.
        /// </summary>
        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                this.KeyPressValidation(ref txtAmountFrom, e);
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAmountTo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                this.KeyPressValidation(ref txtAmountTo, e);
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Accepts digits (codes 48 to 57) and backspace (code 8), and accepts '.' only while the
        /// box holds no point yet, so typing '.' into "12.5" is rejected while typing it into "125"
        /// is accepted.
        /// </summary>
        public void KeyPressValidation(ref TextBox t,KeyPressEventArgs e)
        {
            try
            {
                // The test looks at the whole current text rather than the selection, so a typed
                // '.' is refused even when it would replace the box's only point.
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != '.')
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads the grid on every change to the transport text, with no FilterFlag check and no
        /// total recalculation, unlike the city box.
        /// </summary>
        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbInvoiceType_SelectedIndexChanged(object sender, EventArgs e)
        {
   
        }

        /// <summary>
        /// Sends the print to a different method according to the text of cmbPrintList, after
        /// storing the current row index in intRow.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {

                DataGridViewRow currentrow = new DataGridViewRow();
                currentrow = dataGridView1.CurrentRow;
                // When the grid has no current row, this line throws and nothing is printed for
                // any choice in the list.
                intRow = currentrow.Index;

                string PrintFlag = cmbPrintList.Text.ToString();

                if (PrintFlag == "Invoice")
                {
                    this.btnPrint_Click1(sender, e);
                }
                else if (PrintFlag == "InvoiceList" || PrintFlag == "CustomerWiseSummary" || PrintFlag == "AgentWiseSummary")
                {
                    Print_InvoiceList();
                }
                else if (PrintFlag == "InvoiceDetail")
                {
                    Print_InvoiceListdetail();
                }
                else if (PrintFlag == "Cust Due List")
                {
                    // "Cust Due List" and "CustWise Outstanding" run the same handler, and
                    // "AgentWise CustList" and "Agent Summary" further down also share one method.
                    this.btnInvoiceList1_Click(sender, e);
                }
                else if (PrintFlag == "CustWise Outstanding")
                {
                    this.btnInvoiceList1_Click(sender, e);
                }
                else if (PrintFlag == "Delivery Challan")
                {
                    btnChalln_Click(sender, e);
                }
                else if (PrintFlag == "Transport")
                {
                            btnTransport_Click(sender, e);
                }
                else if (PrintFlag == "Packing Slip")
                {
                    btnPackingSlip_Click(sender, e);
                    
                }
                else if (PrintFlag == "Agent Due List")
                {
                    btnAgenDuelist_Click(sender, e);
                }
                else if (PrintFlag == "AgentWise OutStanding")
                {
                    this.Print_AgentWiseOutstanding();
                }
                else if (PrintFlag == "AgentWise CustList")
                {
                    this.Print_AgentWiseCustSumary();
                }
                else if (PrintFlag == "Agent Summary")
                {
                    this.Print_AgentWiseCustSumary();
                }
                else if (PrintFlag == "Delivery Challan New" || PrintFlag == "Packing Slip New")
                {
                    Print_DelivaryChallan();
                }
                else
                {
                    // Any list text that matches none of the cases above, including an empty one,
                    // prints through Print_InvoiceListNew.
                    Print_InvoiceListNew();
                }

               }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes one CSV file per checked invoice into an SMS folder, each holding the customer's
        /// mobile number, a comma and a message built from an INI template.
        /// </summary>
        private void btnSendSMS_Click(object sender, EventArgs e)
        {
            try
            {
                int rows = dataGridView1.Rows.Count;
                string invnumb = "";
                int idx = 0;

                for (int i = 0; i < rows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long invoicenumber = 0;
                        invoicenumber = long.Parse(dataGridView1[2, i].Value.ToString());
                        // The checked invoice numbers are joined with commas, and the trailing
                        // comma is removed below, so rows 101 and 102 give "101,102".
                        invnumb += invoicenumber.ToString() + ",";
                        idx++;
                    }
                }

                if (idx > 0)
                { invnumb = invnumb.Substring(0, invnumb.Length - 1); }
                else
                { invnumb = ""; }

                List<ABM6_Account.Account> custlist = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> lstinv = new List<ABM6_Invoice.Defination.Invoice>();



                if (invnumb != "")
                {
                    // The customer list is filled by reference alongside the invoice list, and
                    // customer i is paired with invoice i by position, so both lists must come
                    // back in the same order and with the same length.
                    lstinv = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref custlist, invnumb);

                    for (int i = 0; i < lstinv.Count; i++)
                    {

                        string SMSString = "Your bill no @Invno dated @Invdate bill ammount @invamt is Due @Cmpname";

                        // The SMS/SMS1 key in the company INI file replaces the default template
                        // when it is present.
                        string SMSFormat = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "SMS1", SMSString);

                        // The line starts with the mobile number and a comma, which makes the
                        // first CSV field the number and the rest the message text.
                        string msgs = custlist[i].AccDetails.Mobile1__AD_Mobile1.ToString() + ",";

                        bool k = SMSFormat.Contains("@");
                        while (k == true)
                        {


                            string aa = "";
                            // The loop runs only while an '@' is left, so IndexOf never returns -1.
                            int l = SMSFormat.IndexOf("@");
                            // The text before the next '@' is copied unchanged, and the remaining
                            // template then starts at that '@'.
                            aa = SMSFormat.Substring(0, l);
                            msgs = msgs + aa;

                            SMSFormat = SMSFormat.Substring(l);

                            // A token is ended by a space, or by the end of the template. Any other
                            // token is copied as it stands below.
                            int k2 = SMSFormat.IndexOf(" ");

                            if (k2 > 0)
                            {
                                aa = SMSFormat.Substring(0, k2);
                                if (aa == "@Invno")
                                {
                                    // A known token is replaced by its value plus a space while
                                    // the remaining text keeps its own leading space, so "no
                                    // @Invno dated" becomes "no 123  dated" with two spaces.
                                    msgs = msgs + lstinv[i].InvoiceNumber__IM_InvoiceNo.ToString() + " ";
                                    SMSFormat = SMSFormat.Substring(k2);
                                }
                                else
                                {
                                    if (aa == "@Invdate")
                                    {
                                        // The date is written with ToShortDateString, so its
                                        // format follows the current culture of the machine.
                                        msgs = msgs + lstinv[i].Date__IM_Date.ToShortDateString() + " ";
                                        SMSFormat = SMSFormat.Substring(k2);
                                    }
                                    else
                                    {
                                        if (aa == "@invamt")
                                        {
                                            msgs = msgs + lstinv[i].BillAmt__IM_BillAmt.ToString() + " ";
                                            SMSFormat = SMSFormat.Substring(k2);
                                        }
                                    }


                                }
                                // @Cmpname is replaced only when it is all that remains of the
                                // template; followed by more text, it falls through to the literal
                                // copy below.
                                if (SMSFormat == "@Cmpname")
                                {
                                    SMSFormat = "";
                                    msgs = msgs + Program.CmpName.ToString();
                                }

                            }
                            else
                            {
                                if (SMSFormat == "@Cmpname")
                                {
                                    SMSFormat = "";
                                    msgs = msgs + Program.CmpName.ToString();
                                }
                            }
                            if (SMSFormat.StartsWith("@"))
                            {
                                // When no space follows, the token runs to the end of the
                                // template, so an unknown final token such as "@xyz" is copied as
                                // it stands and the loop ends.
                                int TagEnd = k2 > 0 ? k2 : SMSFormat.Length;
                                msgs = msgs + SMSFormat.Substring(0, TagEnd);
                                SMSFormat = SMSFormat.Substring(TagEnd);
                            }

                            k = SMSFormat.Contains("@");

                        }
                        // Whatever text follows the last token is appended once the loop finds no
                        // '@' left.
                        msgs = msgs + SMSFormat;
                        string tmpPath = AppDomain.CurrentDomain.BaseDirectory;

                        // The Outbox subfolder is created only on the run that also creates the
                        // SMS folder, and the files below are written to the SMS folder itself.
                        if (!Directory.Exists(tmpPath +"\\SMS"))
                        {
                            Directory.CreateDirectory(tmpPath + "\\SMS");
                            if (!Directory.Exists(tmpPath + "\\SMS\\Outbox"))
                            {
                                Directory.CreateDirectory(tmpPath + "\\SMS\\Outbox");
                            }
                        }


                        // The time stamp reads year, two-digit month and day, an underscore, then
                        // two-digit hour, minute and second, giving a name shaped like
                        // CmpCode_yyyyMMdd_HHmmss_InvNo.csv.
                        object[] DtObj = new object[7];
                        DtObj[0] = DateTime.Now.Date.Year;
                        DtObj[1] = DateTime.Now.Date.Month.ToString("00");
                        DtObj[2] = DateTime.Now.Date.Day.ToString("00");
                        DtObj[3] = "_";
                        DtObj[4] = DateTime.Now.Hour.ToString("00");
                        DtObj[5] = DateTime.Now.Minute.ToString("00");
                        DtObj[6] = DateTime.Now.Second.ToString("00");
                        
                        string DtForSMS = "";
                        DtForSMS = string.Concat(DtObj);

                        // The file name uses InvNo__IM_InvNo while the message text uses
                        // InvoiceNumber__IM_InvoiceNo, and FileMode.Create overwrites a file of
                        // the same name written in the same second.
                        string fileName = tmpPath + "SMS\\" + Program.CmpCode.ToString()+ "_" + DtForSMS + "_" + lstinv[i].InvNo__IM_InvNo.ToString() + ".csv";

                        FileStream newFile = new FileStream(fileName, FileMode.Create, System.IO.FileAccess.Write);
                        StreamWriter outputFile = new StreamWriter(newFile);

                        outputFile.WriteLine(msgs);

                        outputFile.Close();

                    }

                    // The success message appears once after all files are written, and only when
                    // at least one invoice was checked; with none checked the method ends
                    // silently.
                    MessageBox.Show("Success......");   
                
                }

            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void cmbPrintList_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Payment days accept only digits and backspace, with no decimal point, unlike the amount
        /// boxes.
        /// </summary>
        private void txtPaymentDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void txtPaymentDays_TextChanged(object sender, EventArgs e)
        {
            
        }

        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
               
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Like the paid type combo, this reloads the grid only while FilterFlag is "T".
        /// </summary>
        private void cmbCashCredit_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    this.Fill_InviceGridView();
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
