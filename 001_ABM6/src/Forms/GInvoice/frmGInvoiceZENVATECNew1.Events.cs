/*
 * Handles the events of a GST sales invoice entry form. The handlers confirm grid row deletion,
 * print through one or two report viewers, format the invoice number, set the form up on first
 * activation, filter key presses, and run lookups that fill the item rate, HSN code, delivery
 * place, remarks and agent commission. Form fields carry state between handlers: blnGridChanged,
 * the static dgFocusFlag, itemType, ReportNameInvoice, lstInvoiceTran and ordersrNo. The first
 * Activated call fills the cash/credit, group and rate list combos that the item lookups later
 * read. Most handlers catch every exception, show the log text and write it to the exception log.
 */
#region NameSpaces

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Weldano;
using ABM_6.MDI;
using ABM_6.Forms.Invoice;
using ABM6_Item;
using IxveRix.Defination;
using ClassLibrary1;

#endregion

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceZENVATECNew1 : Form
    {

        #region Common Funtions

        /// <summary>
        /// Confirms deletion of a grid row. Yes lets the deletion go ahead and may recalculate the
        /// GST totals. No cancels it through e.Cancel. A failure inside the prompt or the
        /// recalculation is reported by the catch and does not cancel the deletion, because
        /// e.Cancel is set only in the No branch.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                // With YesNo buttons the message box can only return Yes or No, so the two cases
                // cover every answer.
                switch (MessageBox.Show("Are You sure want to delete This Record", "Delete",
           MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        // The GST totals are recalculated only when the grid has been marked as
                        // changed.
                        if (blnGridChanged)
                        {
                            // The grid is passed by reference, so the helper works directly on the
                            // form's own grid and its totals.
                            AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                            
                        }
                        break;
                    case DialogResult.No:
                        // Cancelling keeps the row, and it is made visible again in case it had
                        // been hidden.
                        e.Cancel = true;
                        if (e.Cancel)
                        {
                            e.Row.Visible = true;
                        }
                        break;

                }
            }
            catch (Exception Ex)
            {
                // The log text joins the form name, the running method's name (found through
                // reflection), the exception message and its source. It is shown to the user and
                // then written to the exception log. The catch blocks below build the same text.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Shows the invoice type dialog, then opens one or two report viewers for the given ids.
        /// strIds2 comes from the dialog's own id selection.
        /// </summary>
        public void GST_Print_Invoice1(string StrRefIds)
        {
            string sInvTypeOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
            // The type dialog is set up with the ini section name and the "OLD" flag and shown
            // modally. Its item, Ids and ReportNameInvoice values are read only after it closes.
            ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew frm = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
            frm.SectionName = "DBSalesGInvoiceList";
            frm.InvoiceFlag = "OLD";
            frm.ShowDialog();

            // itemType and ReportNameInvoice are form fields, so they keep the last dialog's
            // values after this method returns.
            itemType = frm.item;
            string SecondOldIds = frm.Ids;
            ReportNameInvoice = frm.ReportNameInvoice;

            // An empty selection from the type dialog means the user backed out. Returning here
            // also keeps ReportNameInvoice[0] below from being read when nothing was chosen.
            if (itemType.Length == 0)
            {

                return;
            }

            // The number of selected types is worked out here but does not decide how many copies
            // print.
            int CopyCount = itemType.Length;



            // The header flag is always "Y" in this method.
            string strHeader = "Y";
            // AddressFlag is "1" by default and "2" when radioButton2 is selected.
            string strAddOrCustAdd = "1";
            if (radioButton2.Checked == true)
            {
                strAddOrCustAdd = "2";
            }

            // CustAddressFlag follows chkHideAddress directly: ticked gives "T", unticked gives
            // "F".
            string strHideAddOrCustAdd = "F";
            if (chkHideAddress.Checked == true)
            {
                strHideAddOrCustAdd = "T";
            }


            // These flags are inverted. A ticked box sends "F" to the report and an unticked one
            // sends "T".
            string LogoCLs = "T";
            if (chkLogo.Checked == true)
            {
                LogoCLs = "F";
            }
            string ItemnameCls = "T";
            if (chkFency.Checked == true)
            {
                ItemnameCls = "F";
            }



            // Each report file name is a layout name from the dialog with ".rpt" appended, loaded
            // from the company report path set further down.
            ABM_6.Reports.Master.rptViewer Rptfrm = new ABM_6.Reports.Master.rptViewer();
            Rptfrm.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
            string ReportNameSwitch = ReportNameInvoice[0].ToString() + ".rpt";
            // Example: if the dialog returns {"InvA", "InvB"}, the first viewer uses "InvA.rpt"
            // and ReportNameSwitch becomes "InvB.rpt". The names differ, so the else branch opens
            // two viewers. With {"InvA"} alone, both names are "InvA.rpt" and a single viewer
            // opens.
            if (ReportNameInvoice.Length > 1)
            {
                ReportNameSwitch = ReportNameInvoice[1].ToString() + ".rpt";
            }

            // When only one layout name comes back, or both names are the same, the invoice prints
            // once. Otherwise each layout opens in its own viewer with the same parameters.
            if (ReportNameSwitch == Rptfrm.ReportName)
            {
                Rptfrm.ReportPath = Program.oGlobal.RptPath;
                // DirectPrint is set to "T" only when preview is unticked. With preview ticked,
                // the viewer keeps its own default.
                if (chkPrintPreview.Checked != true)
                    Rptfrm.DirectPrint = "T";

                // The counter is read from the ini file with a default of "20" when the key is
                // absent. It reaches the report as a string.
                string DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                // Each parameter is an AmisysItem whose first argument is the report parameter
                // name and whose third is the string value. The second and fourth arguments are
                // zero in every entry built here.
                List<AmisysItem> MyCls = new List<AmisysItem>();
                MyCls.Add(new AmisysItem("HeaderVisible", 0, strHeader, 0));
                // strIds1 carries the ids passed in by the caller, and strIds2 carries the ids
                // chosen in the type dialog.
                MyCls.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
                MyCls.Add(new AmisysItem("strIds2", 0, SecondOldIds, 0));
                MyCls.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
                MyCls.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));

                MyCls.Add(new AmisysItem("AddressFlag", 0, strAddOrCustAdd, 0));
                MyCls.Add(new AmisysItem("CustAddressFlag", 0, strHideAddOrCustAdd, 0));






                // The four sales account numbers and the charges group are converted to strings,
                // because every report parameter value is passed as text.
                MyCls.Add(new AmisysItem("SalesAcc1", 0, Program.oGlobal.SalesCompany1.ToString(), 0));
                MyCls.Add(new AmisysItem("SalesAcc2", 0, Program.oGlobal.SalesCompany2.ToString(), 0));
                MyCls.Add(new AmisysItem("SalesAcc3", 0, Program.oGlobal.SalesCompany3.ToString(), 0));
                MyCls.Add(new AmisysItem("SalesAcc4", 0, Program.oGlobal.SalesCompany4.ToString(), 0));
                MyCls.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                // State and state code are fixed values here and are not read from company
                // settings.
                MyCls.Add(new AmisysItem("State", 0, "Gujarat", 0));
                MyCls.Add(new AmisysItem("StateCode", 0, "24", 0));
                MyCls.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                MyCls.Add(new AmisysItem("Logo", 0, LogoCLs, 0));
                MyCls.Add(new AmisysItem("Itemname", 0, ItemnameCls, 0));
                // The parameter list is assigned before Show, so the viewer has every value when
                // it opens.
                Rptfrm.ParameterList = MyCls;
                Rptfrm.Show();
            }
            else
            {

                // This branch builds the same parameter set as the single-layout branch, once for
                // each of the two layouts.
                Rptfrm.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked != true)
                    Rptfrm.DirectPrint = "T";

                string DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                List<AmisysItem> MyCls = new List<AmisysItem>();
                MyCls.Add(new AmisysItem("HeaderVisible", 0, strHeader, 0));
                MyCls.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
                MyCls.Add(new AmisysItem("strIds2", 0, SecondOldIds, 0));
                MyCls.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
                MyCls.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                MyCls.Add(new AmisysItem("AddressFlag", 0, strAddOrCustAdd, 0));
                MyCls.Add(new AmisysItem("CustAddressFlag", 0, strHideAddOrCustAdd, 0));
                MyCls.Add(new AmisysItem("SalesAcc1", 0, Program.oGlobal.SalesCompany1.ToString(), 0));
                MyCls.Add(new AmisysItem("SalesAcc2", 0, Program.oGlobal.SalesCompany2.ToString(), 0));
                MyCls.Add(new AmisysItem("SalesAcc3", 0, Program.oGlobal.SalesCompany3.ToString(), 0));
                MyCls.Add(new AmisysItem("SalesAcc4", 0, Program.oGlobal.SalesCompany4.ToString(), 0));
                MyCls.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                MyCls.Add(new AmisysItem("State", 0, "Gujarat", 0));
                MyCls.Add(new AmisysItem("StateCode", 0, "24", 0));
                MyCls.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                MyCls.Add(new AmisysItem("Logo", 0, LogoCLs, 0));
                MyCls.Add(new AmisysItem("Itemname", 0, ItemnameCls, 0));
                Rptfrm.ParameterList = MyCls;
                // Show is not modal, so the first viewer stays open while the second one is built
                // and shown straight after it.
                Rptfrm.Show();
                // The second viewer gets a fresh parameter list so the first viewer's list is not
                // shared or changed.
                Rptfrm = new ABM_6.Reports.Master.rptViewer();
                // Index 1 exists here, because this branch is reached only when ReportNameInvoice
                // has a second name that differs from the first.
                Rptfrm.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                Rptfrm.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked != true)
                    Rptfrm.DirectPrint = "T";
                // The counter is read from the ini file again with the same key and default, so
                // both viewers get the same DMFactor.
                DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                MyCls = new List<AmisysItem>();
                MyCls.Add(new AmisysItem("HeaderVisible", 0, strHeader, 0));
                MyCls.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
                MyCls.Add(new AmisysItem("strIds2", 0, SecondOldIds, 0));
                MyCls.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
                MyCls.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));

                MyCls.Add(new AmisysItem("AddressFlag", 0, strAddOrCustAdd, 0));
                MyCls.Add(new AmisysItem("CustAddressFlag", 0, strHideAddOrCustAdd, 0));
                MyCls.Add(new AmisysItem("SalesAcc1", 0, Program.oGlobal.SalesCompany1.ToString(), 0));
                MyCls.Add(new AmisysItem("SalesAcc2", 0, Program.oGlobal.SalesCompany2.ToString(), 0));
                MyCls.Add(new AmisysItem("SalesAcc3", 0, Program.oGlobal.SalesCompany3.ToString(), 0));
                MyCls.Add(new AmisysItem("SalesAcc4", 0, Program.oGlobal.SalesCompany4.ToString(), 0));
                MyCls.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));

                MyCls.Add(new AmisysItem("State", 0, "Gujarat", 0));
                MyCls.Add(new AmisysItem("StateCode", 0, "24", 0));
                MyCls.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                MyCls.Add(new AmisysItem("Logo", 0, LogoCLs, 0));
                MyCls.Add(new AmisysItem("Itemname", 0, ItemnameCls, 0));
                Rptfrm.ParameterList = MyCls;
                Rptfrm.Show();
            }

        }
        #endregion

        /// <summary>
        /// Closes the invoice form, asking first when the company ini requires it. FormTypeFlag is
        /// set only on the path that closes the form.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Confirmation is asked unless the ini key is set to something other than "T". The
                // default is "T", so it is asked.
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    DialogResult res = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    // Answering No returns before FormTypeFlag is touched and leaves the form
                    // open.
                    if (res == DialogResult.No) return;
                }
                // FormTypeFlag is set to "A" before closing.
                Program.FormTypeFlag = "A";
                this.Close();

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Turns the plain invoice number typed in txtInvNo into the formatted number from
        /// ObjInvoiceDL.GetInvoiceNumber and copies it into the invoice, challan and bale boxes.
        /// Example: typing "12" passes 12, and the returned string fills all three boxes.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int InformalNo = 0;


                // Text that is not a whole number, such as pasted letters, makes Convert.ToInt32
                // throw. The catch then reports it and leaves the three boxes unchanged.
                if (txtInvNo.Text.Length > 0)
                {
                    // An empty box maps to 0. A number too large for Int32 throws, and the catch
                    // below reports it.
                    InformalNo = Convert.ToInt32(txtInvNo.Text);
                }

                // Challan and bale numbers always copy the formatted invoice number, so they are
                // overwritten whenever the invoice number changes.
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(InformalNo);

                txtChallanNo.Text = txtInvoiceNo.Text.ToString();
                txtBaleNo.Text = txtInvoiceNo.Text.ToString();
            }


            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Activated fires each time the form regains focus. This flag limits the setup below to
        /// the first activation.
        /// </summary>
        private bool blnActivatedOnce = false;
        private void frmGInvoiceZENVATECNew1_Activated(object sender, EventArgs e)
        {
            // The flag is set before the try block, so a setup that fails part-way is not run
            // again on a later activation.
            if (blnActivatedOnce) return;
            blnActivatedOnce = true;
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // The first activation loads the columns and combos and clears the entry fields.
                AmiTheme2016.ApplyTheme(this);
                // The current user's rights are applied to the form's controls before the columns
                // and combos are set up.
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = btnCancel;
                AddColumns();
                Clear_Controls();
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Sale");
                cmbCashCredit.Items.Add("Cash Sale");
                // Credit Sale is added first and becomes the default. Rate lookups compare against
                // this exact text.
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                // The tax type, item group and rate list combos are filled here. alstItem_ShowList
                // and alstItem_SelIndexChanged later cast the selected items of the group and rate
                // list combos.
                Fill_CmbTaxType1();
                Fill_ComboItemGrp();
                fill_comboRateList();
                Fill_PrintPreview_CheckBox();
                string sValue = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");

                // Focus goes to the customer list when SaveFlag is "New". It is set again near the
                // end of setup whatever the flag.
                if (SaveFlag == "New")
                {
                    alstcustomerNew.Focus();
                }

                // The total and txtP boxes are made editable and styled in bold maroon Calibri 10.
                // The total box is also right-aligned.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = System.Drawing.Color.Maroon;
                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = System.Drawing.Color.Maroon;
                txtP.Font = new System.Drawing.Font("Calibri", 10, FontStyle.Bold);
                txtTotal.Font = new System.Drawing.Font("Calibri", 10, FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;
                // The preview checkbox starts from the ini value. Any value other than "T" turns
                // preview off, which makes the report print directly.
                string sPrintPriviewValue = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPriview", "T");
                if (sPrintPriviewValue == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else
                {
                    chkPrintPreview.Checked = false;
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
                alstcustomerNew.Focus();
                Set_Color();

                // The focus handlers are attached inside the once-only setup, so each activation
                // does not add another copy of them.
                dataGridView1.GotFocus += new EventHandler(dg_GotFocus);
                dataGridView1.LostFocus += new EventHandler(dg_LostFocus);

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Static flag that tells the form's key press handler whether the grid holds focus.
        /// </summary>
        private static void dg_GotFocus(object sender, EventArgs e)
        {
            dgFocusFlag = true;
        }

        /// <summary>
        /// Clears the grid-focus flag when the grid loses focus. dg_GotFocus and dg_LostFocus are
        /// static and assign dgFocusFlag, so that field is static and shared by every open instance
        /// of this form.
        /// </summary>
        private static void dg_LostFocus(object sender, EventArgs e)
        {
            dgFocusFlag = false;
        }
        /// <summary>
        /// Only the foreground colour of panel1 is changed.
        /// </summary>
        public void Set_Color()
        {
            panel1.ForeColor = System.Drawing.Color.Green;
        }
        /// <summary>
        /// The validation rules for the pieces box are in KeyPressValidation. The box is passed by
        /// reference together with the key event, so the helper can act on both.
        /// </summary>
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtPcs, e);
            }

            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// The rate box uses the same shared KeyPressValidation as the pieces box.
        /// </summary>
        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtRate, e);
            }

            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Shows the keyword list for group 11 in a frmList dialog placed 20 pixels right of
        /// txtDeliveryAt. The selected item's text then fills the box.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem itm1;
                frmList frm = new frmList();
                frm.strKeyCode = "DeliveryAt";
                frm.intKeyNo = 11;
                List<Keyword> oListre = new List<Keyword>();
                oListre = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> lst1 = new List<AmisysItem>();

                for (int i1 = 0; i1 < oListre.Count; i1++)
                {
                    // Each keyword becomes an AmisysItem holding its key value as text and its
                    // group number.
                    lst1.Add(new AmisysItem(oListre[i1].KeyValue__Z_KeyValue, oListre[i1].GrpNo__Z_GrpNo));
                }

                frm.Myitems = lst1;
                frm.X_Axis = this.txtDeliveryAt.Location.X + 20;
                frm.Y_Axis = this.txtDeliveryAt.Location.Y;

                // The list dialog is given a fixed size of 320 by 350.
                frm.W_Width = 320;
                frm.H_Height = 350;
                frm.ShowDialog();
                itm1 = frm.SelItem;
                // The chosen keyword's text replaces whatever was in the delivery box.
                txtDeliveryAt.Text = itm1.Text;
            }

            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Selecting all text on entry makes the first typed character replace the old value
        /// instead of adding to it. The rate, challan and LR boxes below do the same.
        /// </summary>
        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                txtPcs.SelectAll();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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

            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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

            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Handles form-level Enter and Space keys. Enter moves focus onward. Space toggles the
        /// tick column of the current grid row under the conditions below.
        /// </summary>
        private void frmGInvoiceZENVATECNew1_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Enter behaves like Tab, moving to the next control.
                if (e.KeyChar == 13)
                {
                    // e.Handled is not set, so the Enter character is not suppressed by this
                    // handler.
                    SendKeys.Send("{TAB}");
                }
                // Character 32 is the space bar.
                if (e.KeyChar == 32)
                {
                    if (dgFocusFlag)
                    {
                        // Space acts only while the grid has focus (dgFocusFlag) and never on the
                        // last row, which is left out of the toggle.
                        int CurrIndex = dataGridView1.CurrentRow.Index;
                        // RecordNo is the index of the last row. Example: with 5 rows RecordNo is
                        // 4, so a space press on row 4 does nothing, while rows 0 to 3 can toggle.
                        int RecordNo = dataGridView1.Rows.Count - 1;
                        if (RecordNo != CurrIndex)
                        {
                            // Only rows whose column 10 holds "I" can be ticked. Other rows ignore
                            // the space bar.
                            string sState = dataGridView1[10, CurrIndex].Value.ToString();
                            if (sState == "I")
                            {
                                // Stored "0"/"1" values are turned into booleans before the flip,
                                // so the flip below always sees a bool. Example: a cell holding
                                // "0" becomes false here, then true after the flip.
                                if (Convert.ToString(dataGridView1[dataGridView1.ColumnCount - 1, CurrIndex].Value) == "0")
                                {
                                    dataGridView1[dataGridView1.ColumnCount - 1, CurrIndex].Value = false;
                                }
                                if (Convert.ToString(dataGridView1[dataGridView1.ColumnCount - 1, CurrIndex].Value) == "1")
                                {
                                    dataGridView1[dataGridView1.ColumnCount - 1, CurrIndex].Value = true;
                                }
                                // A null cell counts as unticked, so the first space press ticks
                                // it.
                                if (dataGridView1[dataGridView1.ColumnCount - 1, CurrIndex].Value != null)
                                {
                                    // The cell value is turned into text and parsed by
                                    // Convert.ToBoolean, which accepts "True" or "False" in any
                                    // case. Any other text throws, and the catch reports it.
                                    if (Convert.ToBoolean(dataGridView1[dataGridView1.ColumnCount - 1, CurrIndex].Value.ToString()))
                                    {
                                        dataGridView1[dataGridView1.ColumnCount - 1, CurrIndex].Value = false;
                                    }
                                    else
                                    {
                                        dataGridView1[dataGridView1.ColumnCount - 1, CurrIndex].Value = true;
                                    }
                                }
                                else
                                {
                                    dataGridView1[dataGridView1.ColumnCount - 1, CurrIndex].Value = true;
                                }
                            }
                        }
                    }
                }
            }

            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }        
        /// <summary>
        /// Sets up the item lookup list before it opens: its position relative to gbWork (125
        /// across, 630 down), the item group, the company object, and the search flag from the ini
        /// file with a default of "false".
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = gbWork.Location.X + 125;
                alstItem.Y_Axis = gbWork.Location.Y + 630;
                // The item list is limited to the group chosen in cmbGroup. With no group selected
                // the cast throws.
                long GroupNo = ((AmisysItem)cmbGroup.SelectedItem).Value;
                alstItem.GrpNo = GroupNo.ToString();
                alstItem.objCmp = Program.MyCmp2;
                alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// e.Handled set to true drops the character. Example: '7' and backspace (char 8) pass
        /// through, while 'a' or '.' is dropped.
        /// </summary>
        private void txtNoOfBales_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits and backspace are accepted.
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }

        }
        /// <summary>
        /// Fills the rate and HSN code when an item is picked. Up to three sources are tried in
        /// order, and each later one overrides the earlier: the item master row, a positive size
        /// rate, and the party rate list when ItemRateType is "5". Picking no item clears the item
        /// fields instead.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                // The global selected item id is updated first, even when the selection is cleared
                // to 0.
                Program.oGlobal.SelectedItemId = alstItem.SelId;
                if (alstItem.SelId > 0)
                {

                    // With chkCurrentOrderItem ticked, the master and size lookups are skipped and
                    // lstInvoiceTran is left as it was. Only rate type "5" can still change the
                    // rate.
                    if (!chkCurrentOrderItem.Checked)
                    {
                        DataTable dt = new DataTable();
                        double ItemRateCRate = 0;
                        double ItemRateCRates = 0;

                        // The first argument 0 asks for the item without a rate list. The rate
                        // type "5" branch passes the rate list id in its place.
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(0, alstItem.SelId);
                        for (int iRow = 0; iRow < dt.Rows.Count; iRow++)
                        {
                            // Only row 0 is read. The loop just skips the step when the item has
                            // no row, and the rate is then left unchanged.
                            alstHSNCode.SelId = Int64.Parse(dt.Rows[0]["IM_HSNId"].ToString());
                            alstHSNCode.SelText = dt.Rows[0]["HSNCode"].ToString();
                            // Credit sale takes rate 1 and cash sale takes rate 2 from the item
                            // master.
                            if (cmbCashCredit.Text == "Credit Sale")
                            {
                                txtRate.Text = dt.Rows[0]["IM_SRate1"].ToString();
                            }
                            else
                            {
                                txtRate.Text = dt.Rows[0]["IM_SRate2"].ToString();
                            }
                        }
                        // A size-specific rate replaces the master rate only when it is greater
                        // than zero for the current cash/credit choice.
                        if (txtsize.Text != "")
                        {
                            // Both size rates start at 0 and are filled by reference. If the
                            // lookup leaves them at 0, the checks below keep the rate already set.
                            Program.ObjItemDL.ReadItemInvoice_Size_dt(txtsize.Text.ToString(), alstItem.SelId, ref ItemRateCRate, ref ItemRateCRates);
                            if (cmbCashCredit.Text == "Credit Sale")
                            {
                                if (ItemRateCRate > 0)
                                {
                                    txtRate.Text = ItemRateCRate.ToString();
                                }
                            }
                            else
                            {
                                if (ItemRateCRates > 0)
                                {
                                    txtRate.Text = ItemRateCRates.ToString();
                                }
                            }
                        }
                        // The transaction list is reset to a new empty list whenever a fresh item
                        // rate is looked up.
                        lstInvoiceTran = new List<OrderTransaction>();
                    }
                    string sValue = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemRateType", "1");
                    long sPartyRateList = 0;
                    // Rate type "5" takes the rate from the selected party rate list and overrides
                    // everything set above. It falls back to IM_SRate1 whatever the cash/credit
                    // choice.
                    if (sValue == "5")
                    {
                        DataTable dt = new DataTable();

                        // The SelectedItem cast needs a selected rate list. With none selected it
                        // throws, and the catch handles it.
                        sPartyRateList = ((AmisysItem)cmbratelist.SelectedItem).Value;
                        if (sPartyRateList > 0)
                        {

                            dt = Program.ObjItemDL.ReadItemInvoice_dt(sPartyRateList, alstItem.SelId);
                            for (int iRow = 0; iRow < dt.Rows.Count; iRow++)
                            {
                                // Example: a CRate of "120.5" goes into the rate box, while "0"
                                // falls back to IM_SRate1. A CRate that is not numeric makes
                                // Double.Parse throw.
                                if (Double.Parse(dt.Rows[0]["CRate"].ToString()) > 0)
                                {
                                    txtRate.Text = dt.Rows[0]["CRate"].ToString();
                                }
                                else
                                    txtRate.Text = dt.Rows[0]["IM_SRate1"].ToString();
                            }
                        }
                    }
                }
                else
                {
                    // A selection id of 0 or less clears the rate, colour, item name, order
                    // serial, transaction list and HSN code.
                    txtRate.Text = "";
                    txtColor.Text = "";
                    txtColorId.Text = "";
                    txtItemName.Text = "";
                    ordersrNo = 0;
                    lstInvoiceTran = new List<OrderTransaction>();
                    alstHSNCode.SelId = 0;
                    alstHSNCode.SelText = "";
                }

                txtColor.Enabled = false;
                // A rate that parses to zero, such as "0" or "0.00", is shown as an empty box.
                if (Convert.ToDouble(txtRate.Text) == 0)
                {
                    txtRate.Text = "";
                }
            }
            catch (Exception Ex)
            {
                // Unlike the other handlers, this catch only writes the exception log and shows no
                // message box.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// On a key press in the remarks box, opens the keyword list for group 15 and puts the
        /// chosen text in the box. Because this is KeyDown, any key, including non-letters, opens
        /// the list while Remarks2 is "T".
        /// </summary>
        private void txtRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // The keyword list pops up only when Remarks2 is "T". Otherwise the key goes to
                // the box as typed.
                string sValue = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "Remarks2", "F");
                if (sValue == "T")
                {
                    AmisysItem itm1;
                    frmList frm = new frmList();
                    frm.strKeyCode = "Remarks";
                    frm.intKeyNo = 15;
                    // A letter key (A–Z) seeds the search text of the remarks list.
                    if ((e.KeyValue >= 65) && (e.KeyValue <= 90))
                    {
                        // KeyCode.ToString gives the key name, so a letter arrives in upper case
                        // whether or not Shift is held. Example: pressing 'a' seeds the search
                        // with "A".
                        frm.InputText = e.KeyCode.ToString();
                    }
                    List<Keyword> oListre = new List<Keyword>();
                    oListre = Program.ObjKeywordDL.FillList(15);
                    List<AmisysItem> lst1 = new List<AmisysItem>();

                    for (int i1 = 0; i1 < oListre.Count; i1++)
                    {
                        lst1.Add(new AmisysItem(oListre[i1].KeyValue__Z_KeyValue, oListre[i1].GrpNo__Z_GrpNo));
                    }

                    frm.Myitems = lst1;
                    // This list opens at a fixed position, 195 across and 0 down, and is not
                    // placed relative to the remarks box.
                    frm.X_Axis = 195;
                    frm.Y_Axis = 0;

                    frm.W_Width = 300;
                    frm.H_Height = 350;
                    frm.ShowDialog();
                    itm1 = frm.SelItem;
                    txtRemarks.Text = (itm1.Text);
                    // After the choice, Tab moves focus to the next control.
                    SendKeys.Send("{TAB}"); 
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// The payment days box accepts only digits and backspace. Every other character is
        /// dropped.
        /// </summary>
        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// This digit filter keeps typed letters out of txtInvNo, which txtInvNo_TextChanged
        /// converts to an integer.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sets up the customer lookup list before it opens: its position relative to gbWork (125
        /// across, 90 down), the company object, and the groups to list.
        /// </summary>
        private void alstcustomerNew_ShowList()
        {
            try
            {
                alstcustomerNew.X_Axis = gbWork.Location.X + 125;
                alstcustomerNew.Y_Axis = gbWork.Location.Y + 90;
                alstcustomerNew.objCmp = Program.MyCmp2;
                // The customer list covers two groups, passed as a comma-separated pair.
                alstcustomerNew.GrpNo = Program.oGlobal.GrpCustomer.ToString() + "," + Program.oGlobal.GrpHaste;

            }

            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// The agent commission box uses the same shared KeyPressValidation as the pieces and rate
        /// boxes.
        /// </summary>
        private void txtAgentComPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAgentComPer, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// When an agent is picked, fills the commission percentage from the agent's account and
        /// shows the agent's main party. The global selected agent id is updated even when the
        /// selection is cleared.
        /// </summary>
        private void alstAgent_SelIndexChanged()
        {
            try
            {
                Program.oGlobal.SelectedAgentId = alstAgent.SelId;
                long Id = alstAgent.SelId;
                // The main agent is cleared first so that clearing the agent leaves no old main
                // agent behind.
                alstMainAgent.SelText = "";
                alstMainAgent.SelId = 0;
                if (Id > 0)
                {
                    DataTable dt = new DataTable();
                    double AgentCommPer = 0;
                    // A commission already typed is kept. The account's commission fills in only
                    // when the box is blank or zero.
                    if (txtAgentComPer.Text != "")
                    {
                        // Example: a typed "2.5" stays as it is. A blank box or "0" leaves
                        // AgentCommPer at 0, so AD_Comm from the account is copied in. Text that
                        // is not a number makes Double.Parse throw.
                        AgentCommPer = Double.Parse(txtAgentComPer.Text.ToString());
                    }
                    // The data table is filled by reference with the agent's account row.
                    Program.ObjAccountDL.ReadAccountNew_DataTable(Id, ref dt);
                    // Reads row 0 without a row-count check. An agent with no account row throws,
                    // and the catch reports it.
                    if (dt.Rows[0]["AD_Comm"].ToString() != "")
                    {
                        if (AgentCommPer == 0)
                            txtAgentComPer.Text = dt.Rows[0]["AD_Comm"].ToString();
                    }
                    long MainPartyId = 0;
                    // Get_MainPartyName returns the main party's name and sets MainPartyId by
                    // reference. Convert.ToInt32 throws an OverflowException for an id outside the
                    // Int32 range, and the catch reports it.
                    alstMainAgent.SelText = Program.ObjAccountDL.Get_MainPartyName(alstAgent.SelId, ref MainPartyId);
                    // MainPartyId is narrowed to Int32 before being assigned to SelId.
                    alstMainAgent.SelId = Convert.ToInt32(MainPartyId);
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
    }
}
