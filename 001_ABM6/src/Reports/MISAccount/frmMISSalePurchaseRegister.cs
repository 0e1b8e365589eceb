/*
 * Builds and prints the sales, sales return, purchase, purchase return and jobwork registers,
 * filtered by period, account, agent and city. The register radio buttons decide the flow: they
 * pick which return check box is shown, which account group the account list offers, and on Print
 * which of the two print methods runs. Each print method calls its query builder, which reads the
 * period, the two list selections and the city into the shared ObjFilter and returns a MySQL
 * SELECT string. The print method then hands that string, a header, a flag and the date range to a
 * report viewer as parameters. Defaults are applied on the first activation, and closing the form
 * clears global selections and stores a fresh instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using ABM6_Item;

namespace ABM_6.Reports.MISAccount
{
    public partial class frmMISSalePurchaseRegister : Form
    {
        /// <summary>
        /// Holds the text of the most recent error; every catch block builds it, shows it in a
        /// message box and writes it to the exception log.
        /// </summary>
        private string LogMessage;
        /// <summary>
        /// False until the first activation has set the period and register defaults; a fresh
        /// instance starts false again.
        /// </summary>
        private bool DefaultsApplied;

        public frmMISSalePurchaseRegister()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Only writes start and end entries to the log; all setup happens on activation.
        /// </summary>
        private void frmMISSalePurchaseRegister_Load(object sender, EventArgs e)
        {
            Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
            
            Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");   
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void frmMISSalePurchaseRegister_Activated(object sender, EventArgs e)
        {
            // Activated runs every time the form regains focus, not only once. The period, the
            // month and the register choice are set to their defaults only on the first
            // activation.
            try
            {
                // The theme, the user rights and the cancel button are reapplied on every
                // activation, outside the one-time defaults block.
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // Setting CancelButton lets the Esc key trigger btnCancel, which closes the form.
                CancelButton = btnCancel;

                if (!DefaultsApplied)
                {
                // The period starts as the range held on Program, not the designer's fixed dates.
                amPeriod.FromDate = Program.FromDate;
                amPeriod.ToDate = Program.ToDate;
                // Assigning DATEWISE first makes the MONTHWISE assignment a change of value even
                // when the control already holds MONTHWISE, as the designer sets it.
                amPeriod.Period = "DATEWISE";
                amPeriod.Period = "MONTHWISE";
                amPeriod.Month = "-------All-------";

                // Unchecking and rechecking the sales radio raises CheckedChanged even when it was
                // already checked. This resets and hides the return check boxes when the defaults
                // are applied.
                rdInvoice.Checked = false;
                rdInvoice.Checked = true;
                // Set only after every default succeeded; if a step throws, the catch runs and the
                // defaults are tried again on the next activation.
                DefaultsApplied = true;
                }

                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Exc)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs when the account list asks for its items: places the popup relative to gbWork and
        /// picks the account group to list from the chosen register.
        /// </summary>
        private void alstCustParty_ShowList()
        {
            try
            {
                alstCustParty.X_Axis = gbWork.Location.X + 400;
                alstCustParty.Y_Axis = gbWork.Location.Y + 90;
                alstCustParty.W_Width = 400;
                alstCustParty.H_Height = 350;
                alstCustParty.objCmp = Program.MyCmp2;

                // Sales and sales return list customers, purchase and purchase return list
                // suppliers, jobwork lists workers; if no register is checked GrpNo keeps its
                // previous value.
                if (rdInvoice.Checked || rdSR.Checked)
                {
                    alstCustParty.GrpNo = Program.oGlobal.GrpCustomer.ToString();
                 
                }
                else if (rdPurchase.Checked || rdPR.Checked)
                {
                    alstCustParty.GrpNo = Program.oGlobal.GrpSupplier.ToString();
                 
                }
                else if (rdJobwork.Checked)
                {
                    alstCustParty.GrpNo = Program.oGlobal.GrpWorker.ToString();

                }

            }
            catch (Exception Exc)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Places the agent popup like the account popup and lists two groups together.
        /// </summary>
        private void alstAgent_ShowList()
        {
            alstAgent.X_Axis = gbWork.Location.X + 400;
            alstAgent.Y_Axis = gbWork.Location.Y + 90;
            alstAgent.W_Width = 400;
            alstAgent.H_Height = 350;
            // GrpNo takes a comma-separated list, here the agent group followed by the
            // supplier-agent group.
            string GrpNo = Program.oGlobal.GrpAgent.ToString() + "," + Program.oGlobal.GrpSupplierAgent.ToString();
            alstAgent.GrpNo = GrpNo;
            alstAgent.objCmp = Program.MyCmp2; 
        }

        /// <summary>
        /// Any key pressed in the city box opens a modal pick list of city keywords instead of
        /// typing into the box.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem mySelectedItem;
                ABM_6.MDI.frmList myFrm = new ABM_6.MDI.frmList();
                myFrm.strKeyCode = "City";
                myFrm.Text = "City";
                myFrm.intKeyNo = 2;
                // KeyValue 65 to 90 are the letter keys A to Z; pressing M passes "M" as the
                // list's starting input text, while digits or other keys open it with none.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    myFrm.InputText = e.KeyCode.ToString();
                }
                List<Keyword> mItems = new List<Keyword>();   
                // Keywords of kind 2 are the city entries; each becomes an item of its value and
                // group number.
                mItems = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> allItems = new List<AmisysItem>();
                for (int i = 0; i < mItems.Count; i++)
                {
                    allItems.Add(new AmisysItem(mItems[i].KeyValue__Z_KeyValue, mItems[i].GrpNo__Z_GrpNo));
                }
                myFrm.Myitems = allItems;
                myFrm.X_Axis = gbWork.Location.X + 220;
                myFrm.Y_Axis = gbWork.Location.Y - 10;
                myFrm.W_Width = 300;
                myFrm.H_Height = 350;
                // ShowDialog blocks until the list closes, so SelItem is read only after a choice
                // is made.
                myFrm.ShowDialog();
                mySelectedItem = myFrm.SelItem;
                txtCity.Text = mySelectedItem.Text;
                // Moving focus on with a Tab keeps the next keystroke from reopening the list from
                // this box.
                SendKeys.Send("{TAB}");
            }
            catch (Exception Exc)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sales and sales return go to the invoice report; purchase, purchase return and jobwork
        /// all go to the purchase report.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            if (rdInvoice.Checked || rdSR.Checked)
            {
                Print_InvoiceList();
                
            }
            else
            {
                Print_PurchaseList();
            }

        }
        /// <summary>
        /// Prints the sales or sales return register through the same report file, telling them
        /// apart by the Header and Flag parameters.
        /// </summary>
        public void Print_InvoiceList()
        {
            try
            {

                string Reportname = "";
                Reportname = "rptMISSalesRegister.rpt";
                
                string mheader = "SALES REGISTER";
                string Flag = "I";
                // Flag is "I" for sales and "SR" for sales return; the report receives it as its
                // Flag parameter.
                if (rdSR.Checked)
                {
                    mheader = "SALES RETURN REGISTER";
                    Flag = "SR";
                }
              

                // The query is built from the controls at the moment Print is pressed, so later
                // filter changes need a new print.
                string Query = Set_Query_InvoicelistDetail();
                ABM_6.Reports.Master.rptViewer myReport = new Master.rptViewer();

                myReport.ReportName = Reportname;
                myReport.ReportPath = Program.oGlobal.RptPath;

                List<AmisysItem> myPara = new List<AmisysItem>();
                // Dates go to the report as yyyy-MM-dd strings, the same format the query uses,
                // and the SQL text itself travels as StrQuery.
                myPara.Add(new AmisysItem("HeaderVisible", 0, "Y", 0));
                myPara.Add(new AmisysItem("FromDate", 0, amPeriod.FromDate.ToString("yyyy-MM-dd"), 0));
                myPara.Add(new AmisysItem("Todate", 0, amPeriod.ToDate.ToString("yyyy-MM-dd"), 0));
                myPara.Add(new AmisysItem("StrQuery", 0, Query, 0));
                myPara.Add(new AmisysItem("Header", 0, mheader, 0));
                myPara.Add(new AmisysItem("Flag", 0, Flag, 0));
                myPara.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
               
                // Show opens the viewer without blocking, so this form stays usable and several
                // reports can be open at once.
                myReport.ParameterList = myPara;
                myReport.Show();
            }
            catch (Exception Exc)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Shared by both query builders; each call overwrites every field it reads, so nothing
        /// carries over from an earlier print.
        /// </summary>
        Weldano.InvoiceFilter ObjFilter = new Weldano.InvoiceFilter();
        /// <summary>
        /// Returns the sales register SQL: invoice headers joined to their transaction lines, the
        /// customer and the sales account, narrowed by each filter that is set.
        /// </summary>
        public string Set_Query_InvoicelistDetail()
        {
            DateTime From_Date, To_Date;
            string CmpCode, CmpName;
            From_Date = amPeriod.FromDate;
            To_Date = amPeriod.ToDate;
            CmpCode = Program.oGlobal.CmpCode;
            CmpName = Program.oGlobal.CmpName;
            // A SelId of 0, the designer's starting value, means no account or agent was chosen
            // and that filter is left out below.
            ObjFilter.CustId =alstCustParty.SelId; 
            ObjFilter.AgentId = alstAgent.SelId;
            ObjFilter.City =txtCity.Text.ToString();
            ObjFilter.FromDate = From_Date;
            ObjFilter.ToDate = To_Date;

            string mquery = "";
           
                // account_master is joined twice: AM for the customer name and S for the sales
                // account name; the left join keeps customers with no account_detail row.
                mquery = mquery + " select AM.AM_AccName CustName ,S.AM_AccName SalesAccName ,sum(IT_Pcs) Pcs,sum(IT_Mtrs) Mtrs,IM.*,if(IM_Suffix='SR','Sales Return','Sales') VType " + System.Environment.NewLine +
                                           "  from invoice_master IM ,invoice_transaction  IT,account_master AM left join account_detail AD on AD.AD_AccId = AM.AM_AccId,account_master S  " + System.Environment.NewLine +
                                           " where IM.IM_Id = IT.IT_Id and AM.AM_AccId = IM.IM_CustId and IM.IM_Prefix != 'AC' and S.AM_AccId = IM.IM_SalesAccId " + System.Environment.NewLine;
                // Sales return keeps only SR suffixes; sales drops them unless "With sales Return"
                // is ticked, in which case both kinds appear and VType labels each row.
                if (rdSR.Checked)
                {
                    mquery = mquery + " and IM.IM_Suffix = 'SR' " + System.Environment.NewLine;
                }
                else if (rdInvoice.Checked)
                {
                    if (!chkSalesReturn.Checked)
                    {
                        mquery = mquery + " and IM.IM_Suffix != 'SR' " + System.Environment.NewLine;
                    }
                }
            
            // The ids are numbers, so they are appended into the SQL as digits without quotes.
            if (ObjFilter.CustId > 0)
            {
                mquery = mquery + " AND IM.IM_CustId = " + ObjFilter.CustId + " " + System.Environment.NewLine;
            }
            if (ObjFilter.AgentId > 0)
            {
                mquery = mquery + "  AND IM.IM_AgentId = " + ObjFilter.AgentId + "  " + System.Environment.NewLine;
            }
            // The city is compared as text and passed through MySqlHelper.EscapeString so quotes
            // in it do not end the SQL string.
            if (ObjFilter.City != "")
            {
                mquery = mquery + " and  AD.AD_City ='" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(ObjFilter.City) + "' " + System.Environment.NewLine;
            }
            // date() drops the time of IM_Date, so invoices with a time later on the last day are
            // still inside the range.
            mquery = mquery + " and  date(IM.IM_Date) BETWEEN ('" + From_Date.ToString("yyyy-MM-dd") + "') and ('" + To_Date.ToString("yyyy-MM-dd") + "')  ";
            // Grouping by IT_Id, which equals IM_Id through the join, gives one row per invoice;
            // lines of 10, 5 and 2 pieces become one row with Pcs 17.
            mquery = mquery + "  group by IT.IT_Id order by IM_Date,IM_InvNo " + System.Environment.NewLine;
          
            
            return mquery;
        }

        /// <summary>
        /// Prints the purchase, jobwork or purchase return register; all three use the purchase
        /// report file and differ in Header and Flag.
        /// </summary>
        public void Print_PurchaseList()
        {
            try
            {

                string Reportname = "";
                Reportname = "rptMISPurchaseRegister.rpt";
                
                string mheader = "PURCHASE REGISTER";
                string Flag = "P";
                // Only one register radio is checked at a time, so at most one of these two
                // overrides of the "P" default applies.
                if (rdJobwork.Checked)
                {
                    mheader = "JOBWORK REGISTER";
                    Flag = "J";
                }
                if (rdPR.Checked)
                {
                    mheader = "PURCHASE RETURN REGISTER";
                    Flag = "PR";
                }
               

                // The query builder reads the same radio buttons, so its filter matches the header
                // chosen here.
                string Query = Set_Query_PurchaselistDetail();
                ABM_6.Reports.Master.rptViewer myReport = new Master.rptViewer();
           
                myReport.ReportName = Reportname;
                myReport.ReportPath = Program.oGlobal.RptPath;

                List<AmisysItem> myPara = new List<AmisysItem>();
                myPara.Add(new AmisysItem("HeaderVisible", 0, "Y", 0));
                myPara.Add(new AmisysItem("FromDate", 0, amPeriod.FromDate.ToString("yyyy-MM-dd"), 0));
                myPara.Add(new AmisysItem("Todate", 0, amPeriod.ToDate.ToString("yyyy-MM-dd"), 0));
                myPara.Add(new AmisysItem("StrQuery", 0, Query, 0));
                myPara.Add(new AmisysItem("Header", 0, mheader, 0));
                myPara.Add(new AmisysItem("Flag", 0, Flag, 0));
                myPara.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));

                myReport.ParameterList = myPara;
                myReport.Show();
            }
            catch (Exception Exc)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Builds the purchase-side SQL on the same pattern as the sales query, from
        /// purchase_master and purchase_transaction, with the supplier in place of the customer.
        /// </summary>
        public string Set_Query_PurchaselistDetail()
        {
            DateTime From_Date, To_Date;
            string CmpCode, CmpName;
            From_Date = amPeriod.FromDate;
            To_Date = amPeriod.ToDate;
            CmpCode = Program.oGlobal.CmpCode;
            CmpName = Program.oGlobal.CmpName;
            ObjFilter.CustId = alstCustParty.SelId;
            ObjFilter.AgentId = alstAgent.SelId;
            ObjFilter.City = txtCity.Text.ToString();
            ObjFilter.FromDate = From_Date;
            ObjFilter.ToDate = To_Date;

            string mquery = "";

            // The customer and sales account columns keep the sales query's aliases, CustName and
            // SalesAccName, while reading the purchase tables' IM_CustId and IM_SalesAccId.
            mquery = mquery + " select AM.AM_AccName CustName,S.AM_AccName SalesAccName ,sum(IT_Pcs) Pcs,sum(IT_Mtrs) Mtrs,IM.*,if(IM_Suffix='PR','Purchase Return','Purchase') VType " + System.Environment.NewLine +
                                       "  from purchase_master IM ,purchase_transaction  IT,account_master AM left join account_detail AD on AD.AD_AccId = AM.AM_AccId,account_master S  " + System.Environment.NewLine +
                                       " where IM.IM_Id = IT.IT_Id and AM.AM_AccId = IM.IM_CustId  and S.AM_AccId = IM.IM_SalesAccId " + System.Environment.NewLine;
                // Purchase return keeps only PR suffixes, with no prefix filter.
                if (rdPR.Checked)
                {
                    mquery = mquery + " and IM.IM_Suffix = 'PR' " + System.Environment.NewLine;
                }
                else if (rdPurchase.Checked)
                {
                    // Purchase keeps prefixes P, G and PR, then drops PR suffixes unless "With
                    // Purchase Return" is ticked.
                    mquery = mquery + " and IM.IM_Prefix in ('P','G','PR') " + System.Environment.NewLine;
                    if (!chkPurchaseReturn.Checked)
                    {
                        mquery = mquery + " and IM.IM_Suffix != 'PR' " + System.Environment.NewLine;
                    }
                }else if (rdJobwork.Checked)
                {
                    // Jobwork keeps only J and JP prefixes and has no return check box.
                    mquery = mquery + " and IM.IM_Prefix in ('J','JP') " + System.Environment.NewLine;
                }

            if (ObjFilter.CustId > 0)
            {
                mquery = mquery + " AND IM.IM_CustId = " + ObjFilter.CustId + " " + System.Environment.NewLine;
            }
            if (ObjFilter.AgentId > 0)
            {
                mquery = mquery + "  AND IM.IM_AgentId = " + ObjFilter.AgentId + "  " + System.Environment.NewLine;
            }
            if (ObjFilter.City != "")
            {
                mquery = mquery + " and  AD.AD_City ='" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(ObjFilter.City) + "' " + System.Environment.NewLine;
            }
            mquery = mquery + " and  date(IM.IM_Date) BETWEEN ('" + From_Date.ToString("yyyy-MM-dd") + "') and ('" + To_Date.ToString("yyyy-MM-dd") + "')  ";
            // Purchase rows are ordered by date and then IM_CustRefNo, where sales rows use the
            // invoice number.
            mquery = mquery + "  group by IT.IT_Id order by IM_Date,IM_CustRefNo " + System.Environment.NewLine;


            return mquery;
        }

        /// <summary>
        /// Clears the selected customer, item, supplier and agent ids held globally so they do not
        /// carry into other forms.
        /// </summary>
        private void frmMISSalePurchaseRegister_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // The closed instance is replaced with a new one, whose DefaultsApplied is false and
            // whose controls hold the designer's starting values.
            Program.frmZMISsalepurchaseregister = new frmMISSalePurchaseRegister();
        }

        /// <summary>
        /// Wired to all five register radios, so one switch fires it twice, for the button
        /// unchecked and the one checked; both runs reach the same state because it reads the
        /// current choice.
        /// </summary>
        private void rdInvoice_CheckedChanged(object sender, EventArgs e)
        {
            chkSalesReturn.Visible = false;
            chkSalesReturn.Checked = false;
            chkPurchaseReturn.Visible = false;
            chkPurchaseReturn.Checked = false;
            // Both boxes are cleared first so a tick never carries across registers; moving from
            // sales with returns ticked to purchase shows "With Purchase Return" unticked.
            if (rdInvoice.Checked )
            {
                chkSalesReturn.Visible = true;
            }else if (rdPurchase.Checked)
            {
                chkPurchaseReturn.Visible = true;
            }
        }
        
    }
}
