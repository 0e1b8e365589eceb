/*
 * Drives the filter, selection and print actions of an agency invoice list grid, along with the
 * edit, view and delete entry points that open or change a selected invoice. The Activated handler
 * fills the combo boxes, sets default filter values and rebuilds the shared context menu, with
 * FilterFlag set to "F" while it sets control text so that handlers checking the flag skip their
 * reloads. Most filter and lookup handlers end by calling Fill_InviceGridView. Row selection works
 * through the checkbox in grid column 0 or through the current row, depending on
 * Program.oGlobal.CurrentRowFlag. The fields GvId and intRow carry the chosen invoice between the
 * button handlers, DELETE_Function and the next activation.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Weldano;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM6_Reference;


 


namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceAgencyNKAList : Form
    {
        /// <summary>
        /// Deletes the invoice whose id is already in GvId, so a caller must set GvId first; this
        /// method reads no grid row itself.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                // The id is logged before the delete call, so the log keeps the attempted id even
                // if the delete throws.
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);

                Program.ObjInvoiceDL.DeleteInvoice_Agency(GvId);

                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);
               
                // Runs Fill_InviceGridView only after a delete that did not throw, so the deleted
                // row does not stay in the grid.
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                // Error text joins the form name, the current method name found through
                // reflection, and the exception message and source; the same pattern repeats in
                // every catch block below.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Opens the selected invoice in frmInvoiceAgencyFoldNew for editing after three checks:
        /// exactly one row must be picked, the row must not be marked light yellow, and
        /// Validate_AgencyInvoice must return false.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int intSelRecs=0;
                // With CurrentRowFlag "T" the id comes from the checked rows. Any other value uses
                // the grid's current row instead.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    // Only exactly one checked row passes. Zero or two or more show the warning,
                    // clear every checkbox and return.
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            // Writing 0 into column 0 unchecks every row, so the user starts the
                            // selection again from nothing.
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
                    // The last row index is refused; for example, with 5 rows the current index 4
                    // returns at once without opening anything.
                    if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)
                    {
                        return;
                    }
                    intRow = dataGridView1.CurrentRow.Index;
                    // The id is parsed from the IM_Id cell text, so a null or non-numeric cell
                    // throws and the catch block reports it.
                    GvId = Int64.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                // A row whose column 1 cell has a light yellow back colour cannot be edited. The
                // test compares colour strings, so it only matches a colour set as the named
                // LightYellow; an ARGB-built colour prints different text.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }

                // A true result from Validate_AgencyInvoice blocks the edit, and the refusal is
                // both shown and logged.
                bool blnFlag = Program.ObjInvoiceDL.Validate_AgencyInvoice(GvId);
                if (blnFlag == true)
                {

                    LogMessage = "Sorry... This Record Can Not Be Edited.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                string InvNo = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();

                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " +InvNo);
                
                   var frmNew = new frmInvoiceAgencyFoldNew();
                // SaveFlag "Edit" together with GvEditId tells the opened form which record it
                // changes. The ToString and Convert.ToInt64 round trip gives back the same number
                // as GvId.
                frmNew.SaveFlag = "Edit";
                frmNew.Flag = "N";
                frmNew.ItemId = Convert.ToInt64(GvId.ToString());   
                frmNew.GvEditId = Convert.ToInt64(GvId.ToString());
                frmNew.MdiParent = this.MdiParent;
                
                // The form is shown first and then filled with Fill_ControlsWithData, so its
                // controls exist before the data is loaded into them.
                frmNew.Show();

                frmNew.Fill_ControlsWithData(GvId);
             
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Uses the same selection rules as btnEdit_Click but skips the colour and validation
        /// checks. It opens the form with SaveFlag "View" and does not set GvEditId.
        /// </summary>
        private void btnView_Click(object sender, EventArgs e)
        {
            try
            {
                int intSelRecs=0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    // Exactly one checked row is required. Otherwise all checkboxes are cleared
                    // and focus goes back to the grid.
                    if (intSelRecs > 1 || intSelRecs == 0)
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
                    // The last row index is skipped here in the same way as in btnEdit_Click.
                    if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)
                    {
                        return;
                    }
                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = Int64.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }


                var frmNew = new frmInvoiceAgencyFoldNew();
                frmNew.SaveFlag = "View";
                frmNew.Flag = "N";
                frmNew.ItemId = Convert.ToInt64(GvId.ToString());   
                frmNew.MdiParent = this.MdiParent;
                
                frmNew.Show();

                frmNew.Fill_ControlsWithData(GvId);

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
      
        /// <summary>
        /// Runs on every activation, including a return from the edit or view form. The first pass
        /// applies the theme and user rights and then does the full setup.
        /// </summary>
        private void frmInvoiceAgencyNKAList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
             
                
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
              
                // Enter presses btnFilter and Escape presses btnCancel while this form is active.
                this.AcceptButton = this.btnFilter;
                this.CancelButton = this.btnCancel;

                // The reference number label, text box and button show only when the company INI
                // key reads "T". A missing key falls back to "F" and hides them.
                if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "AgencyInvoiceRefNo", "F") == "T")
                {
                    this.lblRefNo.Visible = true;
                    this.txtRefNo.Visible = true;
                    this.btnCreateRefNo.Visible = true;
                }
                else
                {
                    this.lblRefNo.Visible = false;
                    this.txtRefNo.Visible = false;
                    this.btnCreateRefNo.Visible = false;
                }


                // A positive GvId means an edit or view has just run. In that case only the grid
                // is reloaded, and the saved filter choices are kept.
                if (intRow >= 0 && GvId > 0)
                {
                    this.Fill_InviceGridView();
                    // Both fields are reset so the next activation does not take this branch
                    // again. A later activation with GvId still 0 runs the full setup below, which
                    // puts every filter back to its default.
                    intRow = 0;
                    GvId = 0;
                    return;
                }

                // "F" stops cmbDate_SelectedIndexChanged and alstSupplier1_SelIndexChanged from
                // reloading while the combo text is set below, so the grid loads only once, at the
                // end.
                FilterFlag = "F";
                 
                AddColumns();
                cmbStation.Items.Clear();
                cmbStation.Items.Add("--All--");
                cmbStation.Items.Add("Out Station");
                cmbStation.Items.Add("Local");

                cmbDate.Items.Clear();
                cmbDate.Items.Add("InvoiceDate");
                cmbDate.Items.Add("EntryDate");

                Fill_ComboUser();


                // The station filter starts at "--All--", the first item added above.
                cmbStation.Text = cmbStation.Items[0].ToString();

                FillComboPrint();
                CmbPaidType.Items.Clear();
                CmbPaidType.Items.Add("----All Bills----");
                CmbPaidType.Items.Add("Paid Bills");
                CmbPaidType.Items.Add("UnPaid Bills");
                CmbPaidType.Items.Add("Due Bills");
                CmbPaidType.Text = CmbPaidType.Items[0].ToString();
                // The period control starts as a single-day date-wise range set to today, so the
                // first load covers today's invoices only.
                amPeriod.Period = "DATEWISE";
                amPeriod.FromDate = DateTime.Now;
                amPeriod.ToDate = DateTime.Now;
                cmbDate.Text = cmbDate.Items[0].ToString();
                
                // From here on, the flag-checking handlers may reload the grid when their value
                // changes.
                FilterFlag = "T";

                Fill_InviceGridView();

                // The menu strip lives on the global object and is cleared before the six items
                // are added, so repeated full activations do not add duplicate entries. It is then
                // attached to this grid.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&SMS", Properties.Resources.SMS, btnSMSSeviceNew_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Update Commission", null, btnUpdateComm_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&View", Properties.Resources.View, btnView_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", Properties.Resources.Edit, btnEdit_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", Properties.Resources.Delete, btnDelete_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Print", Properties.Resources.Print, button1_Click);
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;

                amPeriod.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the print list with report names and separator lines, then selects "InvoiceList".
        /// btnInvoiceagencyList_Click acts only on the texts it compares, and any other entry,
        /// separators included, matches no branch there.
        /// </summary>
        public void FillComboPrint()
        {
            cmbPrintList.Items.Clear();
            cmbPrintList.Items.Add("InvoiceList");
            cmbPrintList.Items.Add("Coverting Letter");
            cmbPrintList.Items.Add("Coverting Letter1");
            cmbPrintList.Items.Add("Envelope");
            cmbPrintList.Items.Add("Agentwise List");
            cmbPrintList.Items.Add("Transport");
            cmbPrintList.Items.Add("Transport-Customer");
            cmbPrintList.Items.Add("-----------");
            cmbPrintList.Items.Add("SalesRegister-Customer");
            cmbPrintList.Items.Add("SalesRegister1-Customer");
            cmbPrintList.Items.Add("SalesRegister-Supplier");
            cmbPrintList.Items.Add("SalesRegister1-Supplier");
            cmbPrintList.Items.Add("-----------");
            cmbPrintList.Items.Add("SalesSummary_Supplier");
            cmbPrintList.Items.Add("SalesSummary_Customer");
            cmbPrintList.Items.Add("-----------");
            cmbPrintList.Items.Add("Outstanding-Customer");
            cmbPrintList.Items.Add("Outstanding-Supplier");
            cmbPrintList.Items.Add("Outstanding-Agent");
            cmbPrintList.Items.Add("-----------");
            cmbPrintList.Items.Add("Invoice Detailed Report");
            cmbPrintList.Items.Add("Invoice Detailed Report-Customer");
            cmbPrintList.Items.Add("Invoice Detailed Report-Supplier");
            cmbPrintList.Items.Add("-----------");
            cmbPrintList.Items.Add("Outstanding-Customer_OnAcc");
            cmbPrintList.Items.Add("Outstanding-Supplier_OnAcc");
            cmbPrintList.Items.Add("-----------");
            cmbPrintList.Items.Add("Bills & Payments");
            cmbPrintList.Items.Add("-----------");
            cmbPrintList.Items.Add("Outstanding_Excel");

            cmbPrintList.Text = cmbPrintList.Items[0].ToString();
        }
        private void alstCustParty_ShowList()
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

        private void alstCustomer_ShowList()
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

        private void alstSupplierParty_ShowList()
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

        /// <summary>
        /// Each selection-change handler in this group re-runs Fill_InviceGridView. Only the
        /// alstSupplier1 handler first checks that FilterFlag is "T".
        /// </summary>
        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                    Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstSupplier1_SelIndexChanged()
        {
            try
            {
                if (FilterFlag == "T")
                {
                       Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstSupplierParty_SelIndexChanged()
        {
            try
            {

                    Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstCustParty_SelIndexChanged()
        {
            try
            {
                    Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstAgent_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbStation_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The form's AcceptButton, so Enter reaches this handler too.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                    Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the user combo with a leading "User" entry with id 0, followed by one entry per
        /// user in Program.lstUser carrying that user's id. It selects the leading entry.
        /// </summary>
        public void Fill_ComboUser()
        {

            try
            {
                CmbUser.Items.Clear();
                CmbUser.Items.Add(new AmisysItem("User", 0));
                // With an empty user list only the leading entry remains, and Items[0] below still
                // exists.
                if (Program.lstUser.Count > 0)
                {
                    for (int i = 0; i < Program.lstUser.Count; i++)
                    {
                        CmbUser.Items.Add(new AmisysItem(Program.lstUser[i].User__UM_User.ToString(), Program.lstUser[i].ID__UM_Id));
                    }
                }
                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Places the agent pick list relative to the gbWork group box, using fixed offsets and a
        /// fixed 300 by 350 size. It loads the accounts of the agent group number as the list
        /// items.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis = gbWork.Location.X + 680;
                alstAgent.Y_Axis = gbWork.Location.Y - 35;
                alstAgent.W_Width = 300;
                alstAgent.H_Height = 350;
                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpAgent.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        /// <summary>
        /// Any key pressed in the transport box opens a modal pick list built from keyword group
        /// 12. The chosen item's text is then written into the box.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string stTransName = txtTransport.Text.ToString();
                Weldano.AmisysItem SelItem;

                ABM_6.MDI.frmList frmLst = new ABM_6.MDI.frmList();
                frmLst.strKeyCode = "Transport";
                frmLst.Text = "Transport";
                frmLst.intKeyNo = 12;

                // Key values 65 to 90 are the A to Z keys, so a letter key becomes the list's
                // starting text. For example, pressing K passes "K", while digits and other keys
                // pass nothing.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmLst.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> lstKeyword = new List<ABM6_Item.Keyword>();
                lstKeyword = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> myList = new List<AmisysItem>();
                for (int i = 0; i < lstKeyword.Count; i++)
                {
                    myList.Add(new AmisysItem(lstKeyword[i].KeyValue__Z_KeyValue, lstKeyword[i].GrpNo__Z_GrpNo));
                }
                frmLst.Myitems = myList;
                frmLst.X_Axis = gbWork.Location.X + 160;
                frmLst.Y_Axis = gbWork.Location.Y + 515;
                frmLst.W_Width = 300;
                frmLst.H_Height = 350;
                // Tells the list whether it was opened with Enter or with another key.
                if (e.KeyCode == Keys.Enter) frmLst.EnterKeyPressed = true; else frmLst.EnterKeyPressed = false;
                frmLst.ShowDialog();

                SelItem = frmLst.SelItem;
                // The selected item is read before Dispose, and the list form is released once its
                // value has been taken.
                frmLst.Dispose();
                txtTransport.Text = SelItem.Text;

                // Moves focus to the next control after the box is filled.
                SendKeys.Send("{TAB}");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints an invoice list for every checked row. It uses the id in grid column 1, and does
        /// not check whether the row is visible.
        /// </summary>
        private void btnInvoiceList_Click(object sender, EventArgs e)
        {
            try
            {
                int rows = dataGridView1.Rows.Count;
                List<Int64> myid = new List<Int64>();

                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;

                for (int i = 0; i < rows; i++)
                {
                    // Convert.ToBoolean returns false for a null cell value, so rows whose
                    // checkbox was never touched count as unchecked.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)                        // selected
                    {
                        myid.Add(Int64.Parse(dataGridView1[1, i].Value.ToString()));
                    }
                }
                if (myid.Count == 0)
                {
                    MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The report rows for this machine id are cleared first, so the report does not
                // show entries from an earlier print.
                int intRcount = Program.oGlobal.MacId;
                Program.ObjInvoiceDL.Delete_rpt_invoice(intRcount);

                var itemInvoice = new ABM6_Invoice.Defination.Invoice();
                
                for (int i = 0; i < myid.Count; i++)
                {
                    Int64 intInvNo = Convert.ToInt64(myid[i].ToString());

                    // Each selected invoice is read and written into the report data one at a
                    // time, in grid order.
                    itemInvoice = Program.ObjInvoiceDL.Read_Invoice_Agency(intInvNo);                  
                    Program.ObjInvoiceDL.Print_InvoiceList(itemInvoice, "", 'Y', "");
                }
                ReportName = "InvoiceListAgency.rpt";


                ABM_6.Reports.Master.rptViewerCustomer frmNew = new ABM_6.Reports.Master.rptViewerCustomer();
                frmNew.ReportName = "InvoiceListAgency.rpt";
                frmNew.ReportPath = Program.oGlobal.RptPath;
                frmNew.ParameterFieldCount = 1;
                int macid = Program.oGlobal.MacId;
                // The machine id is the report's only parameter, and it matches the id whose rows
                // were just cleared and refilled.
                frmNew.item[0] = Program.oGlobal.MacId.ToString();
                frmNew.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Checks the inputs each chosen print type needs: a customer for the covering letters, an
        /// agent for the agent-wise list, and a transport name for the transport list. Only "Bills
        /// &amp; Payments" leads on to a print call here.
        /// </summary>
        private void btnInvoiceagencyList_Click(object sender, EventArgs e)
        {
            try
            {
                if (cmbPrintList.Text == "InvoiceList")
                {
                }
                else if (cmbPrintList.Text == "Coverting Letter" || cmbPrintList.Text == "Coverting Letter1")
                {
                    // The covering letters need at least one of the two customer lists to hold a
                    // selection. If both texts are empty, focus moves to alstCustParty1.
                    if (alstCustomer1.SelText == "" && alstCustParty1.SelText == "")
                    {
                        MessageBox.Show("select customer name first", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        alstCustParty1.Focus();
                        return;
                    }
                }               
                else if (cmbPrintList.Text == "Agentwise List")
                {
                    if (alstAgent.SelText == "")
                    {
                        MessageBox.Show("select agent name first", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        alstAgent.Focus();
                        return;
                    }
                }
                else if (cmbPrintList.Text == "Transport")
                {
                    if (txtTransport.Text == "")
                    {
                        MessageBox.Show("select Transport name first", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txtTransport.Focus();
                        return;
                    }
                }
                else if (cmbPrintList.Text == "Supp-DueList")
                {
                }
                else if (cmbPrintList.Text == "Cust-dueList")
                {
                }
                else if (cmbPrintList.Text == "Bills & Payments")
                {
                    Print_BillPaymentDetails();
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
        /// Builds the bill-against-payment report for the visible checked invoices over the chosen
        /// period and the selected agent, then opens BillAgainPayment.rpt.
        /// </summary>
        public void Print_BillPaymentDetails()
        {


            try
            {

                int rows = dataGridView1.Rows.Count;
                string SelParty = "";
                List<Int64> myid = new List<Int64>();


                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;

                string Ids = "";
                int intSelRecs = 0;
                // Ids is a comma-separated id list such as "12,15". An empty string means nothing
                // visible was checked.
                Ids = Get_Selected_Invoices(ref intSelRecs);

                if (Ids == "")
                {
                    MessageBox.Show("Select record to Print....");
                    return;
                }

                int qryret = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                // Both dates are passed as short date strings, so their format follows the current
                // culture.
                string Date1 = amPeriod.FromDate.ToShortDateString();
                string Date2 = amPeriod.ToDate.ToShortDateString();

                Int64 intId = 0;
                Int64 paymode1 = 0;

                Int64 SagentId1 = 0;

                SagentId1 = alstAgent.SelId;

                
                List<AmisysItem> lstAcc = new List<AmisysItem>();
                lstAcc = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpBank.ToString());
                // The payment mode is the Value of the first account in the bank group. If that
                // group returns no accounts, indexing [0] throws and the catch block reports the
                // error.
                string paymode = lstAcc[0].Value.ToString();

                qryret = Program.ObjInvoiceDL.InsertData_IntoRPTInvoiceForBillWisePaymentDetails(Ids, paymode, 'Y', Date1, Date2, intId, paymode1, SagentId1);
                


                #region "-- Print --"                
                SelParty = "BillAgainPayment.rpt";
                                    ABM_6.Reports.Master.rptViewerCustomer frmNew = new ABM_6.Reports.Master.rptViewerCustomer();
                                    frmNew.ReportName = SelParty.ToString();
                                    frmNew.ReportPath = Program.oGlobal.RptPath;
                                    frmNew.ParameterFieldCount = 3;                                    
                                    
                                        frmNew.item[0] = Program.oGlobal.MacId.ToString();

                                    frmNew.Show();
                #endregion

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds a comma-separated list of IM_Id values from the visible rows whose column 0
        /// checkbox is ticked, and returns the count through intSelRecs.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int rows = dataGridView1.Rows.Count;

                string SelId = "";

                // The count is reset here, so a caller's earlier value is never carried over.
                intSelRecs = 0;
                for (int i = 0; i < rows; i++)
                {
                    // Rows hidden by a filter are skipped even when they are checked.
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)                        // selected
                        {
                            Int64 inputid = 0;
                            inputid = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());

                            // Each id is added with a trailing comma. For example, checked ids 12
                            // and 15 give "12,15," and a count of 2.
                            SelId = SelId + inputid.ToString() + ",";

                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }

                if (intSelRecs > 0)
                {
                    // Removes the final comma, which turns "12,15," into "12,15". With no
                    // selection the result is the empty string.
                    SelId = SelId.Substring(0, SelId.Length - 1);
                }
                else
                {
                    SelId = "";
                }
                return SelId;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // On an exception the caller gets null rather than an empty string, after the
                // error has been shown and logged.
                return null;
            }
        }

        /// <summary>
        /// Reloads on a change of date field only after setup has set FilterFlag to "T", so the
        /// default set during activation causes no reload.
        /// </summary>
        private void cmbDate_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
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
        /// Works like the transport lookup but uses keyword group 2 and a different position. It
        /// also re-runs Fill_InviceGridView once the city is chosen and before focus moves on.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem SelItem;

                ABM_6.MDI.frmList frmLst = new ABM_6.MDI.frmList();
                frmLst.strKeyCode = "City";
                frmLst.Text = "City";
                frmLst.intKeyNo = 2;

                // A letter key from A to Z starts the list with that letter. Other keys open it
                // with no starting text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmLst.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> lstKeyword = new List<ABM6_Item.Keyword>();
                lstKeyword = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> myList = new List<AmisysItem>();
                for (int i = 0; i < lstKeyword.Count; i++)
                {
                    myList.Add(new AmisysItem(lstKeyword[i].KeyValue__Z_KeyValue, lstKeyword[i].GrpNo__Z_GrpNo));
                }
                frmLst.Myitems = myList;
                frmLst.X_Axis = gbWork.Location.X + 220;
                frmLst.Y_Axis = gbWork.Location.Y - 10;
                frmLst.W_Width = 300;
                frmLst.H_Height = 350;                
                frmLst.ShowDialog();
                SelItem = frmLst.SelItem;
                frmLst.Dispose();
                txtCity.Text = SelItem.Text;
                Fill_InviceGridView();
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void amPeriod_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// An Enter character reaching the form's KeyPress handler also re-runs
        /// Fill_InviceGridView.
        /// </summary>
        private void frmInvoiceAgencyNKAList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r')
                {
                    Fill_InviceGridView();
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
        /// Lets only digits, backspace and at most one decimal point into the text box. Any
        /// rejected key is marked handled, so it never reaches the box.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                //for decimal values
                if (t.Text.Contains(".") == true)
                {
                    // Once the text already holds a point, only 0 to 9 (codes 48 to 57) and
                    // backspace (8) are allowed. For example, with "12.5" in the box a second "."
                    // is rejected.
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
                    // Without a point, code 46 (".") is also allowed. For example, with "12" in
                    // the box "." is accepted and the text becomes "12.".
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && (e.KeyChar != 46))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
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
    }
}
