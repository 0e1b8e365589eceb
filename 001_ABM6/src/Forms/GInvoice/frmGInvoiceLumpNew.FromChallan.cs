/*
 * Fills a lump invoice form from saved challans and handles several field edits and pick lists for
 * it. Fill_DirectData_FromChallan reads the challan header rows for Id and copies them into the
 * header controls. It then reads item rows for the strChallanId field into the grid, starting at
 * row 1, and sets each row's GST rates from its HSN slab table. Next, InvoiceGridCalculate_GST
 * recomputes the grid, and the totals are read from the last grid row. The other members compute
 * pieces from a typed size, build the invoice number string from an INI format, write the TCS
 * percent into a fixed row near the bottom of the grid and open keyword or transport pick lists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using System.Data.SqlClient;


using Weldano;

using ABM6_Challan.DataLayer;

using ABM6_Item;
using LorraTor;

using IxveRix.DataLayer;
using IxveRix;
using ABM6_Account;
using ABM6_Account.DataLayer;

using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM6_Invoice.DataLayer;

using ObbeNix;
using ABM6_Item.DataLayer;

using ABM6_Quote.DataLayer;
using ABM6_Quote.Defination;
using System.Data.OleDb;

using ClassLibrary1;



namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceLumpNew : Form
    {
        #region Method

        /// <summary>
        /// Header values come from the rows read for Id, but the item rows come from the
        /// strChallanId field. If no header rows come back, Lst[0] throws and the catch block shows
        /// and logs the message.
        /// </summary>
        public void Fill_DirectData_FromChallan(string Id)
        {
            try
            {
                List<ABM6_Challan.Defination.Challan> Lst = new List<ABM6_Challan.Defination.Challan>();
                ABM6_Challan.Defination.Challan objchalan = new ABM6_Challan.Defination.Challan();
                // The INI value "T" locks the customer and challan number so the loaded challan
                // cannot be swapped. A missing key defaults to "F", which leaves both editable.
                string custemorFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
                if (custemorFlag == "T")
                {
                    ((Control)alstcustomerNew).Enabled = false;
                    txtChallanNo.Enabled = false;
                }
                else
                {
                    ((Control)alstcustomerNew).Enabled = true;
                    txtChallanNo.Enabled = true;           
                }
                Lst = ObjChallanDL.Read_ChallanForInvoice(Id);
                // Only the first challan row supplies customer, agent, dates, transport and
                // remarks; the other rows add only their challan and bale numbers.
                objchalan = Lst[0];
             
                string ChallanNo = "";
                string BaleNo = "";
                // Numbers are joined with a trailing comma, for example challans 12 and 15 give
                // "12,15,", and the steps below remove that last comma.
                for (int i = 0; i < Lst.Count; i++)
                {
                    ChallanNo = ChallanNo + Lst[i].InvoiceNumber__IM_InvoiceNo + ",";
                    BaleNo = BaleNo + Lst[i].BaleNo__IM_BaleNo + ",";
                }
                if (ChallanNo.Length > 0)
                {
                    ChallanNo = ChallanNo.Substring(0, ChallanNo.Length - 1);
                }
                if (BaleNo.Length > 0)
                {
                    BaleNo = BaleNo.Substring(0, BaleNo.Length - 1);
                }
                txtChallanNo.Text = ChallanNo.ToString();
                txtBaleNo.Text = BaleNo.ToString();
                alstcustomerNew.SelId = int.Parse(objchalan.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = objchalan.CustName.ToString();
                txtLrNo.Text = objchalan.LRNo__IM_LRNo.ToString();
                txtOrderNo.Text = objchalan.OrderNo__IM_OrderNo.ToString();
                // The bale count box takes the SelectedChallanNo field, not the number of rows
                // read.
                txtNoOfBales.Text = SelectedChallanNo.ToString();
                this.dtpDate.Value = objchalan.Date__IM_Date;
                this.dtpChallanDate.Value = objchalan.Date__IM_Date;
                this.dtpLrDate.Value = objchalan.LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(objchalan.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = objchalan.AgentName.ToString();
                alstHaste.SelId = objchalan.HasteId__IM_HasteId;
                alstHaste.SelText = objchalan.HasteName;
                txtDeliveryAt.Text = objchalan.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = objchalan.Remarks1__IM_Remarks1;
                txtTranRemarks.Text = objchalan.Remarks2__IM_Remarks2; 
                txtTransport.Text = objchalan.TransportName__IM_Transport.ToString();
                ItemGroup objGpr = new ItemGroup();
                ABM6_Item.Item objItem = new ABM6_Item.Item();
                List<ABM6_Challan.ChallanTransaction> trans = new List<ABM6_Challan.ChallanTransaction>();
                // Item rows are read for strChallanId, not for the Id parameter used for the
                // header.
                trans = ObjChallanDL.Read_Transaction_Data_ForInvoice(strChallanId);
                int ItemId, GrpNo;

                // IGST applies only when a party state code is entered and differs from the
                // company state code. An empty code or the same code means CGST plus SGST.
                bool IsIGst = true;
                if (txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode)
                {
                    IsIGst = false;
                }

                // The flag stays false while rows are inserted and recalculated, and it is set
                // back to true after InvoiceGridCalculate_GST runs.
                blnGridChanged = false;
                for (int i = 0; i < trans.Count; i++)
                {
                    // Rows are inserted at i + 1, so row 0 stays above the item rows; column 0
                    // gets a serial number that starts at 1.
                    this.dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = (object)(i + 1);
                    ItemId = Convert.ToInt32(trans[i].ItemId__IT_ItemId.ToString());
                    objItem = Program.ObjItemDL.ReadItem(ItemId);
                    GrpNo = Convert.ToInt32(objItem.GroupNo__IM_GrpNo.ToString());
                    dataGridView1[1, i + 1].Value = (object)alstcustomerNew.SelId;
                    dataGridView1[2, i + 1].Value = (object)GrpNo;
                    dataGridView1[3, i + 1].Value = (object)objItem.GroupName;
                    dataGridView1[4, i + 1].Value = (object)trans[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = (object)trans[i].ItemName.ToString();
                    dataGridView1[10, i + 1].Value = (object)"I";
                    dataGridView1[6, i + 1].Value = (object)trans[i].Id__IT_Id.ToString();
                    dataGridView1[7, i + 1].Value = (object)trans[i].Desc2__IT_Desc2;
                    dataGridView1[21, i + 1].Value = (object)trans[i].Desc3__IT_Desc3.ToString();
                    dataGridView1[23, i + 1].Value = (object)trans[i].Desc4__IT_Desc4;
                    dataGridView1[13, i + 1].Value = (object)trans[i].Extra1__IT_Extra1;
                    dataGridView1[31, i + 1].Value = (object)trans[i].RateType__IT_RateType.ToString();
                    // Column 33 is written again below as text from the same Pcs value, and that
                    // second write is the value that remains.
                    dataGridView1[33, i + 1].Value = (object)Convert.ToDouble(trans[i].Pcs__IT_Pcs.ToString());

                    dataGridView1[28, i + 1].Value = (object)Convert.ToDouble(trans[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = (object)Convert.ToDouble(trans[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[32, i + 1].Value = (object)trans[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[33, i + 1].Value = (object)trans[i].Pcs__IT_Pcs.ToString();
                    dataGridView1[34, i + 1].Value = (object)trans[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = (object)trans[i].SubTotal__IT_SubTotal.ToString();
                    dataGridView1[12, i + 1].Value = (object)trans[i].HSNId__IT_HSNId.ToString();
                    dataGridView1[11, i + 1].Value = (object)trans[i].HSNCode.ToString();

                    // Slabs are looked up only for a positive HSN id. Otherwise the GST columns
                    // 46, 48 and 50 keep whatever the new row holds.
                    if (trans[i].HSNId__IT_HSNId > 0)
                    {
                        DataTable mydt = new DataTable();
                        Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref mydt, trans[i].HSNId__IT_HSNId);

                        // The first slab whose start to end range contains the rate sets the rates
                        // and stops the scan. A slab with end rate 0 also sets the rates without
                        // checking its start, but the scan goes on, so a later matching slab
                        // overrides it. For example, with a rate of 1500 and slabs 0–1000 and
                        // 1000–0, the second slab applies.
                        for (int a = 0; a < mydt.Rows.Count; a++)
                        {
                            double Starterate = 0;
                            double Enderate = 0;
                            double MyRate = 0;
                            MyRate = trans[i].Rate__IT_Rate;
                            Starterate = double.Parse(mydt.Rows[a]["HT_StartRate"].ToString());
                            Enderate = double.Parse(mydt.Rows[a]["HT_EndRate"].ToString());
                            if ((Starterate <= MyRate) && (Enderate >= MyRate))
                            {
                                if (IsIGst == false)
                                {
                                    // Intra-state rows get CGST in column 46 and SGST in column
                                    // 48. Inter-state rows get IGST in column 50.
                                    dataGridView1[46, i + 1].Value = (object)mydt.Rows[a]["HT_CGST"].ToString();
                                    dataGridView1[48, i + 1].Value = (object)mydt.Rows[a]["HT_SGST"].ToString();
                                }
                                else
                                {
                                    dataGridView1[50, i + 1].Value = (object)mydt.Rows[a]["HT_IGST"].ToString();
                                }

                                break;
                            }
                            else if (Enderate == 0)
                            {
                                if (IsIGst == false)
                                {
                                    dataGridView1[46, i + 1].Value = (object)mydt.Rows[a]["HT_CGST"].ToString();
                                    dataGridView1[48, i + 1].Value = (object)mydt.Rows[a]["HT_SGST"].ToString();
                                }
                                else
                                {
                                    dataGridView1[50, i + 1].Value = (object)mydt.Rows[a]["HT_IGST"].ToString();
                                }
                            }
                        }
                    }
                }

                // The grid is passed by ref so the shared calculator fills the row amounts and the
                // totals rows from the values set above.
                AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                blnGridChanged = true;


                // The last grid row is read as the totals row: column 28 gives total pieces and
                // column 55 gives the invoice total. A null cell throws, and the catch below
                // handles it.
                int IntRwCnt = dataGridView1.Rows.Count;
                txtP.Text = dataGridView1[28, IntRwCnt - 1].Value.ToString();
                txtTotal.Text = dataGridView1[55, IntRwCnt - 1].Value.ToString();
            }
            catch (Exception ex)
            {
                // Errors are reported as "Err ~ form ~ method() : message Source : source", shown
                // to the user and written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Each rate edit recomputes GST and re-runs the HSN selection handler, so the tax rates
        /// follow the new rate's slab.
        /// </summary>
        private void txtRate_TextChanged(object sender, EventArgs e)
        {
            GST_Fuction();
            alstHSNCode_SelIndexChanged();
           
        }

        private void txtItemRemarks_Leave(object sender, EventArgs e)
        {
            try
            {

                string st = txtItemRemarks.Text;
                // Remarks such as "12*3" or "10x5" are treated as two whole numbers to multiply
                // into the piece count. Text without a separator leaves the pieces unchanged.
                if (st.Contains('X') == true || st.Contains('x') == true || st.Contains('*') == true || st.Contains('/') == true)
                {
                    int var = 0;
                    int length = st.Length;

                    // The separator is chosen in the order '*', '/', 'X', 'x', and only its first
                    // occurrence is used. "/" also multiplies, so "4/3" gives 12.
                    if (st.Contains('*') == true)
                    {
                        var = st.IndexOf('*');
                    }
                    else if (st.Contains('/') == true)
                    {
                        var = st.IndexOf('/');
                    }
                    else if (st.Contains('X') == true)
                    {
                        var = st.IndexOf('X');
                    }
                    else if (st.Contains('x') == true)
                    {
                        var = st.IndexOf('x');
                    }

                    int myno1 = 0, myn2 = 0;
                    // For "12*3", var is 2, myno1 is 12 and myn2 is 3, so the pieces become 36.
                    // Non-numeric parts throw a FormatException, which is shown and logged.
                    myno1 = int.Parse(st.Substring(0, var).ToString());
                    myn2 = int.Parse(st.Substring(var + 1, (length - (var + 1))).ToString());
                    txtPcs.Text = (myno1 * myn2).ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnAddmetes_Click(object sender, EventArgs e)
        {
            try
            {
                // The pieces dialog is seeded with the current meter list and, unless cancelled,
                // returns the list, the pieces and the meters.
                Challan.AddNewPcs objNewPcs = new Challan.AddNewPcs();
                objNewPcs.strTotalMeters = this.txtstrmtrs.Text.ToString();
                objNewPcs.ShowDialog();
                if (objNewPcs.CancelFlag==false)
                {
                    if (objNewPcs.strTotalMeters != "")
                    {
                        // The last two characters of the returned meter list are cut off before
                        // trimming. A one-character result makes Substring throw, and the catch
                        // reports it.
                        this.txtstrmtrs.Text = objNewPcs.strTotalMeters.Substring(0, objNewPcs.strTotalMeters.Length - 2).Trim();
                    }
                    else
                    {
                        this.txtstrmtrs.Text = "";
                    }
                    txtPcs.Text = objNewPcs.Pcs;
                    txtMtrs.Text = objNewPcs.Meters;
                }

                // Focus moves to the rate box whether or not the dialog was cancelled.
                this.txtRate.Focus();
           
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The grid error is suppressed only when the failing cell's value is null and the
        /// exception message matches one of the three texts exactly. All other errors keep the
        /// grid's default throw behaviour.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            Object Value;

            if (e.Exception.Message == "Formatted value of the cell has a wrong type.")
            {
                Value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (Value == null)
                {
                    // Set to false SO THAT NO EXCEPTION CALLED.
                    e.ThrowException = false;
                }
            }

            else if (e.Exception.Message == " is not a valid value for Boolean.")
            {
                Value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (Value == null)
                {
                    e.ThrowException = false;
                    return;
                }
            }

            // This check is a separate if, so it also runs after the first branch; the Boolean
            // branch returns before reaching it.
            if (e.Exception.Message == "The value provided for the DataGridViewCheckBoxCell has the wrong type.")
            {
                Value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (Value == null)
                {
                    e.ThrowException = false;
                }
            }
        }

        private void txtPrefix_TextChanged(object sender, EventArgs e)
        {
            Set_strInvoiceNo();
        } 

        public void Set_strInvoiceNo()
        {
            try
            {
                // The format comes from key strInvoiceFormat in section SalesGInvoiceNew, with
                // "PFX-INVOICENO-SFX" as the default. For prefix "GT", invoice number "45" and an
                // empty suffix, the result is "GT-45".
                string format = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "strInvoiceFormat", "PFX-INVOICENO-SFX");

                format = format.Replace("PFX", txtPrefix.Text.ToString());
                format = format.Replace("INVOICENO", txtInvoiceNo.Text.ToString());
                format = format.Replace("INVNO", txtInvNo.Text.ToString());
                if (txtSuffix.Text.Length > 0)
                {
                    format = format.Replace("SFX", txtSuffix.Text.ToString());
                }
                else
                {
                    // With an empty suffix, only the text "-SFX" is removed. A format that has SFX
                    // without a hyphen before it keeps "SFX" as literal text.
                    format = format.Replace("-SFX", "");
                }
                txtStrInvNo.Text = format;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion 

        private void cmbtcs_SelectedIndexChanged(object sender, EventArgs e)
        {
            set_tcsper();
        }

        /// <summary>
        /// The TCS percent goes into column 34 of the eighth row from the bottom, and only while
        /// that row is visible. "Yes" writes TcsPer and anything else writes "0". The method has no
        /// try block and expects at least eight rows; fewer rows give a negative index, which
        /// throws.
        /// </summary>
        public void set_tcsper()
        {
            if (dataGridView1.Rows.Count > 0)
            {
                if (cmbtcs.Text == "Yes")
                {
                    if (dataGridView1.Rows[dataGridView1.Rows.Count - 8].Visible == true)
                    {
                        dataGridView1[34, dataGridView1.Rows.Count - 8].Value = TcsPer;
                    }
                }
                else
                {
                    if (dataGridView1.Rows[dataGridView1.Rows.Count - 8].Visible == true)
                    {
                        dataGridView1[34, dataGridView1.Rows.Count - 8].Value = "0";
                    }
                }
            }
        }

        private void alstTransport_ShowList()
        {
            // The transport list is placed at 580 pixels right and 130 pixels down from the gbWork
            // group box. Its entries come from the transport account group and its stored settings
            // section.
            alstTransport.X_Axis = gbWork.Location.X + (600 - 20);
            alstTransport.Y_Axis = gbWork.Location.Y + 30 + 90 + 10;
            alstTransport.W_Width = 420;
            alstTransport.H_Height = 350;
            alstTransport.objCmp = Program.MyCmp2;
            alstTransport.GrpNo = Program.oGlobal.GrpTransport.ToString();
            alstTransport.strSectionName = "UserAccountList12";

        }

        /// <summary>
        /// Opens keyword list 102 ("PackedBy") as a pick list. A letter key A–Z (key values 65–90)
        /// seeds the search text, and Return marks the list as opened by Enter.
        /// </summary>
        private void txtstrType_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem objItem;
                ABM_6.MDI.frmList frmlst = new ABM_6.MDI.frmList();
                frmlst.strKeyCode = "PackedBy"; frmlst.intKeyNo = 102;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmlst.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> Lst = new List<ABM6_Item.Keyword>();
                Lst = Program.ObjKeywordDL.FillList(frmlst.intKeyNo);
                List<AmisysItem> grp = new List<AmisysItem>();
                for (int i = 0; i < Lst.Count; i++)
                {
                    // Each keyword becomes a list item that holds its text and group number.
                    grp.Add(new AmisysItem(Lst[i].KeyValue__Z_KeyValue, (long)Lst[i].GrpNo__Z_GrpNo));
                }
                frmlst.Myitems = grp;
                frmlst.X_Axis = this.gbWork.Location.X + 125;
                frmlst.Y_Axis = gbWork.Location.Y + 90;
                frmlst.W_Width = 300;
                frmlst.H_Height = 350;

                if (e.KeyCode == Keys.Return)
                    frmlst.EnterKeyPressed = true;
                else
                    frmlst.EnterKeyPressed = false;

                frmlst.ShowDialog();
                objItem = frmlst.SelItem;
                // The chosen item's text fills the box, then a Tab moves focus on. If nothing is
                // selected, SelItem can be null, and the resulting exception is shown and logged.
                txtstrType.Text = (objItem).Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
