/*
 * Shows the open inward job-work stock references for one item, works out how much of each is
 * still pending, and lets the user type an outgoing quantity per row. The caller fills ItemId,
 * ItemName, GvId and tempObjlstInvoiceTran before showing the form; Load writes the name and calls
 * FillGV, which queries MySQL, binds the grid, computes Pending and marks rows already taken in
 * tempObjlstInvoiceTran in light green. Picking a supplier in alstcustomer re-runs FillGV with
 * that filter. The green row colour is shared state: CellEnter locks those rows and Save skips
 * them. After closing, the caller reads ObjlstInvoiceTran and CancelFlag.
 */
using Weldano;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using ABM6_Invoice;
using ABM6_Invoice.Defination;

namespace ABM_6.Forms.Process
{
    public partial class frmPendingMaterialJobOut : Form
    {
        /// <summary>
        /// ItemId must be set before the form loads because both halves of the FillGV query filter
        /// on it; SuppId is overwritten from the supplier picker on every FillGV.
        /// </summary>
        public long CmpId = 0, ItemId = 0, SuppId = 0;
        /// <summary>
        /// GvId is a comma-separated list of stock_reference ids left out of the outgoing-quantity
        /// sum; FillGV passes it through SafeIdList before it reaches the SQL.
        /// </summary>
        public string GvId = "", SaveFlag = "";
        public long ProcessId = 0;
        public string ItemName = "";
        public long CustId = 0;
        /// <summary>
        /// Stays "N" unless the Cancel button (or Escape, via CancelButton) sets it to "T"; closing
        /// from the title bar leaves it at "N".
        /// </summary>
        public string CancelFlag = "N";

        string LogMessage;
        MySqlConnection cn;

        /// <summary>
        /// Input list of earlier picks: FillGV matches its entries to grid rows, colours them green
        /// and shows their Mtrs in OutMtrs.
        /// </summary>
        public List<JobworkTransaction> tempObjlstInvoiceTran= new List<JobworkTransaction>();
        /// <summary>
        /// Output list, replaced with a new list each time Save is clicked.
        /// </summary>
        public List<JobworkTransaction> ObjlstInvoiceTran= new List<JobworkTransaction>();
        public frmPendingMaterialJobOut()
        {
            InitializeComponent();
        }

        private void frmRefPendinMaterial2_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                // Making btnCancel the form's CancelButton routes the Escape key through
                // btnCancel_Click, so CancelFlag is set the same way.
                this.CancelButton = btnCancel;
                txtItemNane.Text = ItemName;
                FillGV();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void AddColumns()
        {
            try
            {
                // Clearing and re-applying the "PendingMaterial1" layout on every fill keeps
                // repeated FillGV calls from stacking columns.
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.CellSelect;
                AmiGridView.SetGridViewList("PendingMaterial1", ref dataGridView1);
                dataGridView1.AllowUserToDeleteRows = false;
                // With auto-generation off, every column the later code reads by name, including
                // Pending and OutMtrs that the query does not return, has to come from the layout
                // applied above, or the name indexers throw.
                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Keeps only the comma-separated parts that parse as a long after trimming spaces and
        /// single quotes, and joins them back with commas. Example: "'12', 7 ,abc" gives "12,7"; an
        /// empty or all-invalid input gives "", which FillGV uses to skip the NOT IN clause.
        /// </summary>
        private static string SafeIdList(string ids)
        {
            List<string> parts = new List<string>();
            foreach (string part in ids.Split(','))
            {
                long id;
                if (long.TryParse(part.Trim().Trim('\''), out id))
                {
                    parts.Add(id.ToString());
                }
            }
            return string.Join(",", parts);
        }

        public void FillGV()
        {
            try
            {
                // Reset the columns before binding so the grid starts clean for the new result
                // set.
                AddColumns();
                string mySql = Environment.NewLine;
                SuppId = alstcustomer.SelId;   

                mySql = "  select  *  from    "+ Environment.NewLine;
                mySql += "  (select SR.*,S.AM_AccName SuppName,P.AM_AccName Process,UM.UM_Unit Unit  "+ Environment.NewLine;
                mySql += "  from stock_reference SR,account_master S ,unit_master UM ,account_master P  "+ Environment.NewLine;
                // Subquery A: uncleared (SR_Clear = 'F') inward (SR_jobType = 'I') stock
                // references, with supplier name, process account name and unit looked up through
                // the joins.
                mySql += "   where   SR.SR_AccId = S.AM_AccId and SR.SR_SalesAccId = P.AM_AccId   and SR.Sr_UnitId = UM.UM_Id and SR.SR_Clear = 'F' and SR.SR_jobType = 'I'  "+Environment.NewLine;

                // ItemId and SuppId are longs, so concatenating them can only put digits into the
                // SQL.
                mySql += "   and  SR.SR_ItemId = "+ ItemId +"    "+ Environment.NewLine;
                if(SuppId > 0)
                {
                   mySql += " and SR.SR_AccId ="+ SuppId+" "+ Environment.NewLine;
                }

                mySql += "    ) A  "+ Environment.NewLine;
                // Subquery B: total SR_Mtrs of outward ('O') rows for the same item, grouped per
                // reference, serial number, type and level.
                mySql += "  Left join (select SR_SerialNo SrNo,SR_ItemId,SR_RefId,SR_RefType,SUM(SR_Mtrs) RcvdMtrs,SR_Level,SR_jobType "+ Environment.NewLine;
                mySql += "  from stock_reference "+ Environment.NewLine;

                mySql += "  where SR_ItemId =  "+ ItemId +" and SR_jobType = 'O' "+ Environment.NewLine;
                if (GvId.Length > 0)
                {
                    string safeIds = SafeIdList(GvId);
                    if (safeIds.Length > 0)
                    {
                        // The ids listed in GvId are left out of B, so their quantities are not
                        // counted as already sent.
                        mySql += " and SR_Id not in  ("+safeIds+") "+ Environment.NewLine;
                    }
                }
                mySql += "   Group by SR_RefId,SR_ItemId,SR_SerialNo,SR_RefType,SR_Level) B on  "+ Environment.NewLine;
                // A left join keeps inward rows that have no outward movement yet; their RcvdMtrs
                // comes back as DBNull.
                mySql += "  A.SR_ItemId = B.SR_ItemId and A.SR_SRNo = B.SrNo and B.SR_RefId = A.SR_Id  and B.SR_RefType = A.SR_Type "+ Environment.NewLine;
                mySql += "  and A.SR_Level = B.SR_Level  "+ Environment.NewLine;
                mySql += "    order by SR_Date,SR_InvNo,Sr_SrNo   "+ Environment.NewLine;

                cn = Program.MyCmp2.ConnectForReader(0);
                DataTable dt = new DataTable();
                MySqlDataAdapter da = new MySqlDataAdapter(mySql, cn);
                da.Fill(dt);
                
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;

                // Stops one short of Rows.Count, so the last grid row is never treated as data;
                // the same bound is used in the later loops and in Save.
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    double Sr_Qty = 0;
                    double RcvdMtrs = 0;

                    if ((dataGridView1["SR_Qty", i].Value != null) && (dataGridView1["SR_Qty", i].Value.ToString() != ""))
                    {
                        Sr_Qty = Convert.ToDouble(dataGridView1["SR_Qty", i].Value.ToString());
                    }

                    // A DBNull RcvdMtrs (no matching B row) prints as "", so it counts as 0 and
                    // the whole SR_Qty stays pending.
                    if ((dataGridView1["RcvdMtrs", i].Value != null) && (dataGridView1["RcvdMtrs", i].Value.ToString() != ""))
                    {
                        RcvdMtrs = Convert.ToDouble(dataGridView1["RcvdMtrs", i].Value.ToString());
                    }
                    // Pending is the inward quantity less the outward total; e.g. SR_Qty 100 and
                    // RcvdMtrs 35 give "65".
                    dataGridView1["Pending", i].Value = (Sr_Qty - RcvdMtrs).ToString();
                    // The pink background marks OutMtrs as the only column the user enters.
                    dataGridView1["OutMtrs", i].Style.BackColor = Color.LightPink;
                }


                if (tempObjlstInvoiceTran != null)
                {

                    for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                    {

                        // These reads assume every bound row has values for SR_SrNo, SR_Id,
                        // SR_Type and SR_Level; an unparsable SR_Level throws into the catch
                        // below.
                        string SR_SrNo = dataGridView1["SR_SrNo", i].Value.ToString();
                        string SR_Id = dataGridView1["SR_Id", i].Value.ToString();
                        string SR_Type = dataGridView1["SR_Type", i].Value.ToString();
                        int Sr_Level = int.Parse(dataGridView1["SR_Level", i].Value.ToString());


                        for (int k = 0; k < tempObjlstInvoiceTran.Count; k++)
                        {



                            // A row matches an earlier pick only if reference id, serial number,
                            // item, reference type and level (stored in Flag) all agree.
                            if ((SR_Id == tempObjlstInvoiceTran[k].RefId__IT_refId.ToString()) && (SR_SrNo == tempObjlstInvoiceTran[k].SrNo__IT_SrNo.ToString()) && ItemId == tempObjlstInvoiceTran[k].ItemId__IT_ItemId && (SR_Type == tempObjlstInvoiceTran[k].RefType__IT_RefType) && (Sr_Level == tempObjlstInvoiceTran[k].Flag__IT_Flag))
                            {
                                // Green is the lock marker: CellEnter makes green rows read-only
                                // and btnSave_Click skips them.
                                dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                                dataGridView1["OutMtrs", i].Value = tempObjlstInvoiceTran[k].Mtrs__IT_Mtrs;
                            }
                        }

                    }
                }

                // The last row gets the program-wide trailing-row colours and the last column is
                // narrowed to 20 pixels.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
                dataGridView1.Columns[dataGridView1.Columns.Count - 1].Width = 20;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

       

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // Rebuilt from scratch, so each Save click replaces earlier results rather than
                // adding to them.
                ObjlstInvoiceTran = new List<JobworkTransaction>();

                for (int row = 0; row < (dataGridView1.Rows.Count - 1); row++)
                {
                    // Rows carried over from tempObjlstInvoiceTran are skipped, so the output
                    // holds only new picks.
                    if (dataGridView1.Rows[row].DefaultCellStyle.BackColor == Color.LightGreen)
                    { 
                        continue;
                    }

                    if ((dataGridView1["OutMtrs", row].Value == null) || (dataGridView1["OutMtrs", row].Value.ToString() == ""))
                    {
                        // A blank OutMtrs is written back as "0", so the next check treats it as
                        // not picked.
                        dataGridView1["OutMtrs", row].Value = "0";
                    }

                    // Only rows with a positive outgoing quantity become transactions; a
                    // non-numeric value throws, the catch shows it, and the form stays open.
                    if ((Convert.ToDouble(dataGridView1["OutMtrs", row].Value.ToString()) > 0))
                    {
                        JobworkTransaction tempVariable = new JobworkTransaction();
                        
                        tempVariable.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1["SR_SrNo", row].Value.ToString());
                        tempVariable.RefType__IT_RefType = dataGridView1["SR_Type", row].Value.ToString();
                        tempVariable.Id__IT_Id = Convert.ToInt64(dataGridView1["SR_Id", row].Value.ToString());
                        tempVariable.Flag__IT_Flag = Convert.ToInt32(dataGridView1["SR_level", row].Value.ToString());
                        // RMItemId and RMName hold the supplier account id and supplier name of
                        // the row, not a material.
                        tempVariable.RMItemId__IT_RMItemId = int.Parse(dataGridView1["SR_AccId", row].Value.ToString());
                        tempVariable.RMName = dataGridView1["SuppName", row].Value.ToString();
                        tempVariable.UnitId__IT_UnitId = int.Parse(dataGridView1["Sr_UnitId", row].Value.ToString());
                        tempVariable.Unit = dataGridView1["Unit", row].Value.ToString();

                        if ((dataGridView1["Sr_Date", row].Value != null) && (dataGridView1["Sr_Date", row].Value.ToString() != ""))
                        {
                            tempVariable.MfgDate__IT_MfgDate = Convert.ToDateTime(dataGridView1["Sr_Date", row].Value.ToString());
                        }
                        if ((dataGridView1["SR_InvNo", row].Value != null) && (dataGridView1["SR_InvNo", row].Value.ToString() != ""))
                        {
                            tempVariable.Extra3__IT_Extra3 = dataGridView1["SR_InvNo", row].Value.ToString();
                        }
                        else
                        {
                            tempVariable.Extra3__IT_Extra3 = "";
                        }

                        if (dataGridView1["Sr_RefNo", row].Value.ToString() != "")
                        {
                            tempVariable.Extra4__IT_Extra4 = dataGridView1["Sr_RefNo", row].Value.ToString();
                        }

                        if (dataGridView1["Process", row].Value != null)
                        {
                            tempVariable.Desc3__IT_Desc3 = dataGridView1["Process", row].Value.ToString();
                        }

                        if (dataGridView1["SR_ProcessType", row].Value != null)
                        {
                            tempVariable.Desc4__IT_Desc4 = dataGridView1["SR_ProcessType", row].Value.ToString();
                        }

                        if ((dataGridView1["Pending", row].Value != null) && (dataGridView1["Pending", row].Value.ToString() != ""))
                        {
                            // Mtrs carries the pending quantity and InvQty the quantity being
                            // sent; e.g. Pending 65 with OutMtrs 20 gives Mtrs 65 and InvQty 20.
                            tempVariable.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1["Pending", row].Value.ToString());
                        }
                        if ((dataGridView1["OutMtrs", row].Value != null) && (dataGridView1["OutMtrs", row].Value.ToString() != ""))
                        {
                            tempVariable.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1["OutMtrs", row].Value.ToString());
                        }
                        if ((dataGridView1["SR_Rate", row].Value != null) && (dataGridView1["SR_Rate", row].Value.ToString() != ""))
                        {
                            tempVariable.Rate__IT_Rate = Convert.ToDouble(dataGridView1["SR_Rate", row].Value.ToString());
                        }
                        ObjlstInvoiceTran.Add(tempVariable);

                    }
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
                // Closing here leaves CancelFlag at "N", which tells the caller to read
                // ObjlstInvoiceTran.
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // "T" tells the caller to drop the result; ObjlstInvoiceTran is left as it was.
                CancelFlag = "T";
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// ReadOnly is switched for the whole grid each time a cell is entered, so only an OutMtrs
        /// cell on a row that is neither last nor green can be edited.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            int nRrows = dataGridView1.Rows.Count;
            int ncol = e.ColumnIndex;
            int nrow = e.RowIndex;
           

            if (nrow == (nRrows - 1))
            {
                dataGridView1.ReadOnly = true;
            }
            else
            {
                if (dataGridView1.Rows[nrow].DefaultCellStyle.BackColor == Color.LightGreen)
                {
                    dataGridView1.ReadOnly = true;
                }
                else if (dataGridView1.Columns[ncol].Name == "OutMtrs")
                {
                    dataGridView1.ReadOnly = false;
                }
                else
                {
                    dataGridView1.ReadOnly = true;
                }
            }
        }

        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Removing before adding keeps exactly one CheckKeyDigit handler on an editing control
            // that may be shown again.
            e.Control.KeyPress -= new KeyPressEventHandler(CheckKeyDigit);
            e.Control.KeyPress += new KeyPressEventHandler(CheckKeyDigit);
        }

        void CheckKeyDigit(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Only digits, backspace (8) and '.' (46) get through; any other key press is
                // swallowed by setting Handled.
                if ((!char.IsDigit(e.KeyChar)) && (Convert.ToInt32(e.KeyChar) != 8) && (Convert.ToInt32(e.KeyChar) != 46))
                {
                    e.Handled = true;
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
        /// A new supplier choice reloads the grid; FillGV reads the selection through SelId.
        /// </summary>
        private void alstcustomer_SelIndexChanged()
        {
            FillGV();

        }

        /// <summary>
        /// Sets where and how large the supplier list is drawn, the company connection it uses, its
        /// layout section and the account group it lists, just before it is shown.
        /// </summary>
        private void alstcustomer_ShowList()
        {
            alstcustomer.X_Axis = gbContainer1.Location.X + 585;
            alstcustomer.Y_Axis = gbContainer1.Location.Y + 110;
            alstcustomer.objCmp = Program.MyCmp2;
            alstcustomer.W_Width = 420;
            alstcustomer.H_Height = 350;
            alstcustomer.strSectionName = "UserAccountList12";
            alstcustomer.GrpNo = Program.oGlobal.GrpSupplier.ToString();
        }
    }
}
