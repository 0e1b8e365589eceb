/*
 * Handles the events of an invoice list form whose grid rows carry a checkbox in column 0 and an
 * invoice id in the "IM_Id" column. Most actions first gather the ids of the ticked rows into a
 * comma-separated string, then hand it on: to a report viewer with date parameters, to a
 * reference-number form, or to a data-layer query whose invoices and accounts drive WhatsApp
 * messages. Customer and supplier pickers are filled from account groups, and each child list is
 * filtered by the selection in its party list. Several handlers refill the grid through
 * Fill_InviceGridView, some only when the FilterFlag field is "T".
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using Weldano;
using System.Data.OleDb;
using System.Data.SqlClient;




using System.Net.Mail;
using ABM6_Invoice;
using ABM6_Account;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceAgencyNKAList : Form
    {
        #region Print Events
        /// <summary>
        /// Prints the ticked, visible invoices with the report named in cmbPrintList, between the
        /// dates of amPeriod. It stops with a warning when no row qualifies, and logs and shows any
        /// exception instead of throwing.
        /// </summary>
        void Print_InvoiceList()
        {
            try
            {
                // The array below is sized from this count. The ids that reach the report come
                // from strId.
                int totCount = dataGridView1.Rows.Count - 1;
                DateTime mFdate = amPeriod.FromDate;
                DateTime mTdate = amPeriod.ToDate;

                int cnt = 0;
                long[] _Ids = new long[totCount];
                string strId = "";
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // Convert.ToBoolean returns false for a null cell, so rows whose checkbox was
                    // never touched are skipped.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long Id = 0;
                        // Hidden rows are left out even when ticked, so only invoices the user can
                        // see are printed.
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            _Ids[cnt] = Id;
                            strId = strId + Id.ToString() + ",";
                            cnt = cnt + 1;
                        }
                    }
                }

                if (cnt<=0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Drops the trailing comma. For example, ticked ids 5 and 9 build "5,9," and
                // become "5,9". The count check above guarantees at least one id, so the string is
                // never empty here.
                strId = strId.Substring(0, strId.Length - 1);



                string strTmpQry = "";
                string strSaleRAccId = "";
                string strFdate = mFdate.ToString("yyyy-MM-dd");
                string strTdate = mTdate.ToString("yyyy-MM-dd");

                // A SQL fragment that starts with " and ", for the report to append to its own
                // condition. Both ends use the yyyy-MM-dd text of the period, so the range
                // includes both dates.
                strTmpQry = " and IM.IM_Date between ('" + strFdate + "') and ('" + strTdate + "') ";
                // The value of chrg2 is passed to the report as the "SaleRAccId" parameter.
                strSaleRAccId = Program.oGlobal.chrg2.ToString();

                string strHeaderFlag = "Y";
                strHeaderFlag = "Y";

                ABM_6.Reports.Master.rptViewer rpt = new Reports.Master.rptViewer();

                // The report file is picked by an exact, case-sensitive match on the combo text.
                // Any text not listed, including an empty one, falls through to
                // CustomerDueListNew2.rpt.
                if (cmbPrintList.Text == "Cust-dueList")
                {
                    rpt.ReportName = "CustomerDueListNew1.rpt";
                }
                else if (cmbPrintList.Text == "SalesRegister-Customer")
                {
                    rpt.ReportName = "SalesRegister_Customer.rpt";

                }
                else if (cmbPrintList.Text == "SalesRegister1-Customer")
                {
                    rpt.ReportName = "SalesRegister1_Customer.rpt";

                }
                else if (cmbPrintList.Text == "SalesRegister-Supplier")
                {
                    rpt.ReportName = "SalesRegister_Supplier.rpt";

                }
                else if (cmbPrintList.Text == "SalesRegister1-Supplier")
                {
                    rpt.ReportName = "SalesRegister1_Supplier.rpt";

                }
                else if (cmbPrintList.Text == "Outstanding-Customer")
                {
                    rpt.ReportName = "Outstanding_Customer.rpt";

                }
                else if (cmbPrintList.Text == "Outstanding-Supplier")
                {
                    rpt.ReportName = "Outstanding_Supplier.rpt";

                }
                else if (cmbPrintList.Text == "Outstanding-Agent")
                {
                    rpt.ReportName = "Outstanding_Agent.rpt";
                }

                else if (cmbPrintList.Text == "Outstanding-Customer_OnAcc")
                {
                    rpt.ReportName = "Outstanding_Customer_OnAcc.rpt";

                }
                else if (cmbPrintList.Text == "Outstanding-Supplier_OnAcc")
                {
                    rpt.ReportName = "Outstanding_Supplier_OnAcc.rpt";

                }
                else if (cmbPrintList.Text == "Outstanding-Customer_OnAcc_Detail")
                {
                    rpt.ReportName = "Outstanding_Customer_OnAcc_Detail.rpt";

                }
                else if (cmbPrintList.Text == "Outstanding-Supplier_OnAcc_Detail")
                {
                    rpt.ReportName = "Outstanding_Supplier_OnAcc_Detail.rpt";

                }
                else if (cmbPrintList.Text == "Transport-Customer")
                {
                    rpt.ReportName = "rptTransportStatementList.rpt";

                }
                else if (cmbPrintList.Text == "SalesSummary_Supplier")
                {
                    rpt.ReportName = "rptSalesSummary_Supplier.rpt";

                }

                else if (cmbPrintList.Text == "SalesSummary_Customer")
                {
                    rpt.ReportName = "rptSalesSummary_Customer.rpt";

                }
                else
                    rpt.ReportName = "CustomerDueListNew2.rpt";

                string FilterFlag = "From :  " + mFdate.ToShortDateString() + "   To :  " + mTdate.ToShortDateString();
                // Reports are loaded from the global RptPath folder together with the ReportName
                // chosen above.
                rpt.ReportPath = Program.oGlobal.RptPath;
                rpt.DirectPrint = "F";
                // Each AmisysItem pairs a parameter name with its string value. The report
                // receives the header flag, the id list, the date filter fragment, both dates and
                // the chrg2 account id.
                List<AmisysItem> paraList = new List<AmisysItem>();
                paraList.Add(new AmisysItem("HeaderVisible", 0, strHeaderFlag, 0));
                paraList.Add(new AmisysItem("StrIds", 0, strId, 0));
                paraList.Add(new AmisysItem("strQueryFilter", 0, strTmpQry, 0));
                paraList.Add(new AmisysItem("FromDate", 0, strFdate, 0));
                paraList.Add(new AmisysItem("ToDate", 0, strTdate, 0));
                paraList.Add(new AmisysItem("SaleRAccId", 0, strSaleRAccId, 0));


                rpt.ParameterList = paraList;

                rpt.Show();

            }
            catch (Exception ex)
            {
                // The log text joins the form name, the method name, the exception message and its
                // source. It is shown to the user and written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Amisys MultiList SetProperty and Events

        /// <summary>
        /// Positions the customer party picker relative to the gbWork group box and loads every
        /// account of the customer group into it. AM_AccName is displayed and AM_AccId is the
        /// value.
        /// </summary>
        private void alstCustParty1_ShowList()
        {

            this.alstCustParty1.X_Axis = this.gbWork.Location.X + 400;
            this.alstCustParty1.Y_Axis = this.gbWork.Location.Y + 90;
            this.alstCustParty1.W_Width = 400;
            this.alstCustParty1.H_Height = 350;
            this.alstCustParty1.objCmp = Program.MyCmp2;



            DataTable dt = new DataTable();
            // The customer group number comes from global settings. Unlike the child list, this
            // call passes "Y" and "0" as the third and fourth arguments.
            Program.ObjAccountDL.ReadAllAccountByGroupNo_Datatable_MIS(0, (Program.oGlobal.GrpCustomer).ToString(), "Y", "0", ref dt, "", "", "", "", "");


            alstCustParty1.DisplayMember = "AM_AccName";
            alstCustParty1.ValueMember = "AM_AccId";
            alstCustParty1.dt = dt;
        }

        /// <summary>
        /// Loads the customer picker. It passes alstCustParty1.SelId as the fourth argument, so its
        /// contents depend on the party chosen in alstCustParty1 and must be reloaded after that
        /// choice changes.
        /// </summary>
        private void alstCustomer1_ShowList()
        {

            this.alstCustomer1.X_Axis = this.gbWork.Location.X + 400;
            this.alstCustomer1.Y_Axis = this.gbWork.Location.Y + 90;
            this.alstCustomer1.W_Width = 400;
            this.alstCustomer1.H_Height = 350;
            this.alstCustomer1.objCmp = Program.MyCmp2;


            DataTable dt = new DataTable();
            Program.ObjAccountDL.ReadAllAccountByGroupNo_Datatable_MIS(0, (Program.oGlobal.GrpCustomer).ToString(), "", alstCustParty1.SelId, ref dt, "", "", "", "", "");

            alstCustomer1.DisplayMember = "AM_AccName";
            alstCustomer1.ValueMember = "AM_AccId";
            alstCustomer1.dt = dt;
        }
        /// <summary>
        /// Supplier counterpart of alstCustParty1_ShowList. It uses the same geometry and columns
        /// but the supplier account group.
        /// </summary>
        private void alstSupplierParty1_ShowList()
        {


            this.alstSupplierParty1.X_Axis = this.gbWork.Location.X + 400;
            this.alstSupplierParty1.Y_Axis = this.gbWork.Location.Y + 90;
            this.alstSupplierParty1.W_Width = 400;
            this.alstSupplierParty1.H_Height = 350;
            this.alstSupplierParty1.objCmp = Program.MyCmp2;



            DataTable dt = new DataTable();
            Program.ObjAccountDL.ReadAllAccountByGroupNo_Datatable_MIS(0, (Program.oGlobal.GrpSupplier).ToString(), "Y", "0", ref dt, "", "", "", "", "");


            alstSupplierParty1.DisplayMember = "AM_AccName";
            alstSupplierParty1.ValueMember = "AM_AccId";
            alstSupplierParty1.dt = dt;
        }

        /// <summary>
        /// Loads the supplier picker filtered by the SelId of alstSupplierParty1, in the same way
        /// the customer picker depends on its party list.
        /// </summary>
        private void alstSupplier1_ShowList()
        {
            this.alstSupplier1.X_Axis = this.gbWork.Location.X + 400;
            this.alstSupplier1.Y_Axis = this.gbWork.Location.Y + 90;
            this.alstSupplier1.W_Width = 400;
            this.alstSupplier1.H_Height = 350;
            this.alstSupplier1.objCmp = Program.MyCmp2;


            DataTable dt = new DataTable();
            Program.ObjAccountDL.ReadAllAccountByGroupNo_Datatable_MIS(0, (Program.oGlobal.GrpSupplier).ToString(), "", alstSupplierParty1.SelId, ref dt, "", "", "", "", "");

            alstSupplier1.DisplayMember = "AM_AccName";
            alstSupplier1.ValueMember = "AM_AccId";
            alstSupplier1.dt = dt;
        }

        /// <summary>
        /// The grid is refilled only while FilterFlag equals "T". Otherwise selection changes leave
        /// the grid unchanged.
        /// </summary>
        private void alstCustParty1_SelIndexChanged()
        {
            if (FilterFlag == "T")
                Fill_InviceGridView();
        }

        private void alstCustomer1_SelIndexChanged()
        {
            if (FilterFlag == "T")
                Fill_InviceGridView();
        }

        private void alstSupplierParty1_SelIndexChanged()
        {
            if (FilterFlag == "T")
                Fill_InviceGridView();
        }


        #endregion


        /// <summary>
        /// Runs on every change to the text, including the one made by the KeyDown handler after a
        /// pick, so each selection refills the grid.
        /// </summary>
        private void txtInvCategory_TextChanged(object sender, EventArgs e)
        {


            Fill_InviceGridView();

        }

        /// <summary>
        /// Every key press in the box opens a modal keyword list for invoice categories. The chosen
        /// item's text is copied into the box, and focus then moves on.
        /// </summary>
        private void txtInvCategory_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem Itm;

                ABM_6.MDI.frmList oAmtList = new ABM_6.MDI.frmList();
                oAmtList.strKeyCode = "InvCategory";
                oAmtList.Text = "InvCategory";
                // This keyword number is both stored on the dialog and passed to FillList to fetch
                // the entries.
                oAmtList.intKeyNo = 401002;

                // A letter key seeds the dialog's search text with the key name. Pressing B, for
                // example, gives "B". Other keys open the list with no starting text.
                if ((e.KeyValue >= (int)Keys.A) && (e.KeyValue <= (int)Keys.Z))
                {
                    oAmtList.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> items = new List<ABM6_Item.Keyword>();
                items = Program.ObjKeywordDL.FillList(oAmtList.intKeyNo);
                List<AmisysItem> Fitems = new List<AmisysItem>();
                for (int i = 0; i < items.Count; i++)
                {
                    // Each keyword is converted into an AmisysItem from its key value and group
                    // number, which is the item form the dialog expects.
                    Fitems.Add(new AmisysItem(items[i].KeyValue__Z_KeyValue, items[i].GrpNo__Z_GrpNo));
                }
                oAmtList.Myitems = Fitems;

                oAmtList.X_Axis = this.gbWork.Location.X + 565;
                oAmtList.Y_Axis = this.gbWork.Location.Y + 85;
                oAmtList.W_Width = 250;
                oAmtList.H_Height = 300;
                // The dialog is told whether Enter opened it, so it can act on that key itself.
                if (e.KeyCode == Keys.Return) oAmtList.EnterKeyPressed = true; else oAmtList.EnterKeyPressed = false;
                oAmtList.ShowDialog();
                Itm = oAmtList.SelItem;
                txtInvCategory.Text = (Itm.Text);

                // Sends a Tab to move focus to the next control once a value is picked.
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtctperson1_TextChanged(object sender, EventArgs e)
        {
            Fill_InviceGridView();
        }

        /// <summary>
        /// Same pick-list pattern as txtInvCategory_KeyDown, but the contact-person keywords are
        /// fetched for one account rather than as a whole list.
        /// </summary>
        private void txtctperson1_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem Itm;

                ABM_6.MDI.frmList oAmtList = new ABM_6.MDI.frmList();
                oAmtList.strKeyCode = "CtPerson1";
                oAmtList.Text = "CtPerson1";
                oAmtList.intKeyNo = 401001;

                if ((e.KeyValue >= (int)Keys.A) && (e.KeyValue <= (int)Keys.Z))
                {
                    oAmtList.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> items = new List<ABM6_Item.Keyword>();

                // Prefers the customer picked in alstCustomer1 when its id is non-empty and not
                // "0". Otherwise it falls back to the party picked in alstCustParty1.
                if (alstCustomer1.SelId.Length > 0 & alstCustomer1.SelId != "0")
                {
                    items = (Program.ObjKeywordDL.FillListbyAccount(oAmtList.intKeyNo, alstCustomer1.SelId));
                }
                else
                    items = (Program.ObjKeywordDL.FillListbyAccount(oAmtList.intKeyNo, alstCustParty1.SelId));

                List<AmisysItem> Fitems = new List<AmisysItem>();
                for (int i = 0; i < items.Count; i++)
                {
                    Fitems.Add(new AmisysItem(items[i].KeyValue__Z_KeyValue, items[i].GrpNo__Z_GrpNo));
                }
                oAmtList.Myitems = Fitems;

                oAmtList.X_Axis = this.gbWork.Location.X + 565;
                oAmtList.Y_Axis = this.gbWork.Location.Y + 85;
                oAmtList.W_Width = 250;
                oAmtList.H_Height = 300;
                if (e.KeyCode == Keys.Return) oAmtList.EnterKeyPressed = true; else oAmtList.EnterKeyPressed = false;
                oAmtList.ShowDialog();
                Itm = oAmtList.SelItem;
                txtctperson1.Text = (Itm.Text);

                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Collects the ticked, visible invoice ids and opens frmUpdateRefNoAgency modally with
        /// them. It requires a customer or party selection first.
        /// </summary>
        private void btnCreateRefNo_Click(object sender, EventArgs e)
        {
            try
            {

                // The check fails only when both SelIds are empty strings. A selection in either
                // picker is enough to go on.
                if (alstCustomer1.SelId.ToString() == "" && alstCustParty1.SelId.ToString() == "")
                {
                    MessageBox.Show("Please select Customer for Referecne No");
                    return;
                }

                string strId = "";
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long Id = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strId = strId + Id.ToString() + ",";
                        }
                    }
                }
                // An empty strId means no ticked visible row, so the user is warned and nothing
                // opens.
                if (strId.Length > 0)
                {
                    strId = strId.Substring(0, strId.Length - 1);
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }




                ABM_6.Forms.Invoice.frmUpdateRefNoAgency frm = new ABM_6.Forms.Invoice.frmUpdateRefNoAgency();

                frm.StrIds = strId;
                frm.ShowDialog();
                // GvId is reset to 0 only after the modal form closes.
                GvId = 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void button3_Click(object sender, EventArgs e)
        {
            // The success message is shown only when sendWhatsup returns false.
            if (!sendWhatsup())
                System.Windows.Forms.MessageBox.Show("Sent Successfully");
        }

        /// <summary>
        /// Sends one WhatsApp message for each invoice returned for the ticked rows. It returns
        /// true when nothing was ticked or an exception occurred, and otherwise returns flag, which
        /// stays false.
        /// </summary>
        public bool sendWhatsup()
        {
            try
            {
                Boolean flag = false;

                int countrowss = dataGridView1.Rows.Count;

                string strId = "";
                int cnt = 0;

                // Unlike the print and reference-number paths, there is no Visible check here, so
                // ticked rows hidden by a filter are included.
                for (int i = 0; i < countrowss; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long Id = 0;

                        Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        strId = strId + Id.ToString() + ",";
                        cnt = cnt + 1;
                    }
                }


                if (cnt > 0)
                {
                    strId = strId.Substring(0, strId.Length - 1);
                }
                else
                {
                    strId = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }

                List<ABM6_Account.Account> acc = new List<ABM6_Account.Account>();

                List<ABM6_Invoice.Defination.Invoice> invoice = new List<ABM6_Invoice.Defination.Invoice>();


                if (strId != "")
                {
                    // The account list is filled through the ref parameter. Below, acc[i] is read
                    // at the same index as invoice[i], so the call must return the accounts in
                    // invoice order and at least one account for each invoice.
                    invoice = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref acc, strId);

                    for (int i = 0; i < invoice.Count; i++)
                    {
                        // Copies the invoice fields the message template can use into an
                        // SmsVariable for Create_Message_Invoice_Whatsapp.
                        SmsVariable sms = new SmsVariable();
                        sms.Prefix = invoice[i].Prefix__IM_Prefix;
                        sms.InvNo = invoice[i].InvNo__IM_InvNo;
                        sms.InvoiceNo = invoice[i].InvoiceNumber__IM_InvoiceNo;
                        sms.InvDate = invoice[i].Date__IM_Date;
                        sms.LrNo = invoice[i].LRNo__IM_LRNo;
                        sms.LrDate = invoice[i].LRDate__IM_LRDate;
                        sms.Amount = invoice[i].BillAmt__IM_BillAmt;
                        sms.TransportName = invoice[i].TransportName__IM_Transport;
                        sms.CustName = invoice[i].CustName;
                        sms.SuppName = invoice[i].SuppName;
                        sms.AgentName = invoice[i].AgentName;
                        sms.CustRefNo = invoice[i].CustRefNo__IM_CustRefNo;

                        // When an account has no WhatsApp number, its CtMob1 contact mobile is
                        // used instead. The fallback is written back onto the account object in
                        // memory.
                        if (String.IsNullOrEmpty(acc[i].WhatsappNo__AM_WhatsappNo))
                        {
                            acc[i].WhatsappNo__AM_WhatsappNo = acc[i].AccDetails.CtMob1__AD_CtMob1;
                        }


                        // Accounts still without a number after the fallback get no message, and
                        // the loop goes on to the next invoice.
                        if (acc[i].WhatsappNo__AM_WhatsappNo != null && acc[i].WhatsappNo__AM_WhatsappNo.ToString() != "")
                        {
                            // The @ placeholders and the "_" and "~" separators are passed with
                            // the company name and the SmsVariable to
                            // Create_Message_Invoice_Whatsapp, which builds the final text.
                            string message = "Supplier : @suppname _ Bill No : @custrefno _ Bill Date : @invdate _ LR No : @lrno _ LR Date : @lrdate _ Transport : @trana _ Bill Amt : @invamt ~ @cmpname";
                            string msgno = acc[i].WhatsappNo__AM_WhatsappNo.ToString();
                            string mege = Weldano.sms.Create_Message_Invoice_Whatsapp(message, Program.CmpName, sms);
                            // Called once for each invoice, so several invoices for the same
                            // account send several messages.
                            Program.ObjAccountDL.callWhatsAPP_api(msgno, mege, "", "");
                        }
                    }
                }

                return flag;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning true on error lets button3_Click skip its success message.
                return true;

            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container only during an explicit dispose, not
            // from a finalizer. The base Form then releases its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
