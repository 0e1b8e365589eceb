/*
 * Fills the invoice form from a challan and its line items. A company INI flag decides whether the
 * customer and challan number can be edited. The challan header rows are read by the given Id, and
 * the first row fills the header controls. The line items are then read using the form's
 * strChallanId field, and each one becomes a grid row with its item group and HSN tax rates. After
 * that, the shared GST grid routine computes the amounts, and two totals are copied from the last
 * grid row. Any exception along the way is shown to the user and logged, and the controls filled
 * before it stay as they are.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using IxveRix.DataLayer;
using IxveRix.Defination;
using ABM6_Item.DataLayer;
using ABM6_Item.Defination;
using ABM6_Challan;
using ABM6_Challan.DataLayer;
using ABM6_Challan.Defination;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using ABM6_Account.DataLayer;
using ABM6_Account.Defination;
using MySql.Data.MySqlClient;
using ABM6_Attendence.Defination;
using ABM6_Attendence.DataLayer;
using ClassLibrary1;
using ABM6_Voucher.DataLayer;
using ABM6_Reference.DataLayer;
using ABM6_Utilites;
using SyncModels;
using ABM6_Item;
using ABM6_Attendence;
using ExpandableGridView;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceSSCOrderNew : Form
    {
        public void Fill_DirectData_FromChallan(string Id)
        {
            try
            {
                //-----------------------Read data from challan Defination-----------------------
                List<ABM6_Challan.Defination.Challan> ObjBEItemChallan = new List<ABM6_Challan.Defination.Challan>();
                ABM6_Challan.Defination.Challan ObjChallanTransaction = new ABM6_Challan.Defination.Challan();

                string path = Program.oGlobal.CompanyIni;
                // The key is missing or has the default "F" unless set. Only the exact value "T"
                // locks the customer picker and the challan number box; any other value, including
                // a lowercase "t", leaves them editable.
                string custmoreFlag = INIAccess.INIRead(path, "SalesInvoiceNew", "custmoreFlag", "F");
                if (custmoreFlag == "T")
                {
                    this.alstcustomerNew.Enabled = false;  // customer id   // customer name
                    txtChallanNo.Enabled = false;  //Challan No
                }
                else
                {
                    this.alstcustomerNew.Enabled = true;  // customer id   // customer name
                    txtChallanNo.Enabled = true;  //Challan No
                } 

                ObjBEItemChallan = ObjChallanDL.Read_ChallanForInvoice(Id);
                // The header fields come from the first returned row only. If the read returns no
                // rows, indexing throws and the catch block reports the error.
                ObjChallanTransaction = ObjBEItemChallan[0];

                string lstrInvoiceNo = "";
                string lstrBaleNo = "";
                // These loops build comma-joined lists from every header row. For example, invoice
                // numbers 12 and 15 give "12,15," and the trimmed result is "12,15". The length
                // checks keep Substring from running on an empty string when there are no rows.
                for (int j = 0; j < ObjBEItemChallan.Count; j++)
                {
                    lstrInvoiceNo = lstrInvoiceNo + ObjBEItemChallan[j].InvoiceNumber__IM_InvoiceNo + ",";
                    lstrBaleNo = lstrBaleNo + ObjBEItemChallan[j].BaleNo__IM_BaleNo + ",";
                }
                if (lstrInvoiceNo.Length > 0)
                {
                    lstrInvoiceNo = lstrInvoiceNo.Substring(0, lstrInvoiceNo.Length - 1);
                }
                if (lstrBaleNo.Length > 0)
                {
                    lstrBaleNo = lstrBaleNo.Substring(0, lstrBaleNo.Length - 1);
                }

                // int.Parse throws on a value that is not numeric. That ends the fill at this
                // point and leaves later controls unset.
                alstcustomerNew.SelId = int.Parse(ObjChallanTransaction.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = ObjChallanTransaction.CustName.ToString();
                txtOrderNo.Text = ObjChallanTransaction.OrderNo__IM_OrderNo.ToString();
                txtChallanNo.Text = ObjChallanTransaction.ChallanNo__IM_ChallanNo.ToString();
                txtCustRefNo.Text = ObjChallanTransaction.CustRefNo__IM_CustRefNo;
                dtpDate.Value = ObjChallanTransaction.Date__IM_Date;
                dtpChallanDate.Value = ObjChallanTransaction.ChallanDate__IM_ChallanDate;
                dtpOrderDate.Value = ObjChallanTransaction.OrderDate__IM_OrderDate;
                alstAgent.SelId = int.Parse(ObjChallanTransaction.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjChallanTransaction.AgentName.ToString();
                alstHaste.SelId = ObjChallanTransaction.HasteId__IM_HasteId;
                alstHaste.SelText = ObjChallanTransaction.HasteName;
                txtDeliveryAt.Text = ObjChallanTransaction.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjChallanTransaction.Remarks1__IM_Remarks1;
                txtTranRemarks.Text = ObjChallanTransaction.Remarks2__IM_Remarks2;
                txtTransport.Text = ObjChallanTransaction.TransportName__IM_Transport.ToString();
                txtpymtdays.Text = ObjChallanTransaction.PymtDays__IM_PymtDays.ToString();

                ItemGroup ObjItemGroup = new ItemGroup();
                ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                List<ChallanTransaction> ObjBEItemChallanTransactions = new List<ChallanTransaction>();
                ObjBEItemChallanTransactions = ObjChallanDL.Read_Transaction_Data_ForInvoice(strChallanId);

                int ItemId;
                int GroupId;
                bool blnInterState = true;
                // A blank party state code counts as intra-state, as does one equal to the
                // company's state code. In both cases CGST and SGST columns are filled; any other
                // code fills the IGST column.
                if (txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode)
                { blnInterState = false; }

                // The flag reads false while rows are written and the grid is recalculated. It is
                // set to true only after InvoiceGridCalculate_GST has run.
                blnGridChanged = false;
                for (int j = 0; j < ObjBEItemChallanTransactions.Count; j++)
                {
                    // Each transaction is inserted at index j + 1, so grid row 0 stays above the
                    // data rows. Column 0 gets a 1-based serial number, so the third transaction
                    // shows 3.
                    dataGridView1.Rows.Insert(j + 1, 1);
                    dataGridView1[0, j + 1].Value = j + 1;

                    // The item master is read once per line. The item's group number and group
                    // name come from there, not from the transaction.
                    ItemId = Convert.ToInt32(ObjBEItemChallanTransactions[j].ItemId__IT_ItemId.ToString());
                    ObjItem = Program.ObjItemDL.ReadItem(ItemId);
                    GroupId = Convert.ToInt32(ObjItem.GroupNo__IM_GrpNo.ToString());

                    // Every row takes the customer id already set on the header picker above, not
                    // a value stored on the transaction line.
                    dataGridView1[1, j + 1].Value = alstcustomerNew.SelId;
                    dataGridView1[2, j + 1].Value = GroupId;
                    dataGridView1[3, j + 1].Value = ObjItem.GroupName;

                    dataGridView1[4, j + 1].Value = ObjBEItemChallanTransactions[j].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, j + 1].Value = ObjBEItemChallanTransactions[j].ItemName.ToString();
                    dataGridView1[8, j + 1].Value = ObjBEItemChallanTransactions[j].UnitId__IT_UnitId.ToString();

                    // The literal "I" is written to column 10 of every row filled here.
                    dataGridView1[10, j + 1].Value = "I";
                    dataGridView1[20, j + 1].Value = ObjBEItemChallanTransactions[j].OrderId__IT_OrderId;
                    dataGridView1[16, j + 1].Value = ObjBEItemChallanTransactions[j].Desc2__IT_Desc2;
                    dataGridView1[17, j + 1].Value = ObjBEItemChallanTransactions[j].CustRefNo__IT_CustRefNo;
                    dataGridView1[18, j + 1].Value = ObjBEItemChallanTransactions[j].CustRefDate__IT_CustRefDate;
                    dataGridView1[19, j + 1].Value = ObjBEItemChallanTransactions[j].Desc3__IT_Desc3;
                    dataGridView1[22, j + 1].Value = ObjBEItemChallanTransactions[j].ExpDate__IT_ExpDate;
                    dataGridView1[23, j + 1].Value = ObjBEItemChallanTransactions[j].Desc4__IT_Desc4;
                    dataGridView1[31, j + 1].Value = ObjBEItemChallanTransactions[j].RateType__IT_RateType.ToString();

                    dataGridView1[33, j + 1].Value = Convert.ToDouble(ObjBEItemChallanTransactions[j].Pcs__IT_Pcs.ToString());

                    dataGridView1[28, j + 1].Value = Convert.ToDouble(ObjBEItemChallanTransactions[j].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, j + 1].Value = Convert.ToDouble(ObjBEItemChallanTransactions[j].Mtrs__IT_Mtrs.ToString());

                    dataGridView1[32, j + 1].Value = ObjBEItemChallanTransactions[j].StockQty__IT_StockQty.ToString();
                    dataGridView1[33, j + 1].Value = ObjBEItemChallanTransactions[j].Pcs__IT_Pcs.ToString();
                    dataGridView1[34, j + 1].Value = ObjBEItemChallanTransactions[j].Rate__IT_Rate.ToString();
                    dataGridView1[35, j + 1].Value = ObjBEItemChallanTransactions[j].SubTotal__IT_SubTotal.ToString();
                    dataGridView1[40, j + 1].Value = Discount.ToString();
                    dataGridView1[41, j + 1].Value = Discount.ToString();

                    dataGridView1[12, j + 1].Value = ObjBEItemChallanTransactions[j].HSNId__IT_HSNId.ToString();
                    dataGridView1[11, j + 1].Value = ObjBEItemChallanTransactions[j].HSNCode.ToString();


                    // An HSN id of zero or less skips the slab lookup, so the tax rate columns
                    // stay empty for that row.
                    if (ObjBEItemChallanTransactions[j].HSNId__IT_HSNId > 0)
                    {
                        DataTable dt = new DataTable();
                        Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref dt, ObjBEItemChallanTransactions[j].HSNId__IT_HSNId);

                        // Slab rows are scanned in the order the query returns them. The first
                        // slab whose start and end rates enclose the line rate supplies the tax
                        // percentages and ends the scan. For example, a rate of 800 against a slab
                        // from 0 to 1000 matches.
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            double strStart = 0;
                            double strEnd = 0;
                            double strDst = 0;
                            strDst = ObjBEItemChallanTransactions[j].Rate__IT_Rate;
                            strStart = double.Parse(dt.Rows[i]["HT_StartRate"].ToString());
                            strEnd = double.Parse(dt.Rows[i]["HT_EndRate"].ToString());
                            if (strStart <= strDst && strEnd >= strDst)
                            {
                                if (blnInterState == false)
                                {
                                    dataGridView1[46, j + 1].Value = dt.Rows[i]["HT_CGST"].ToString();
                                    dataGridView1[48, j + 1].Value = dt.Rows[i]["HT_SGST"].ToString();
                                }
                                else
                                {
                                    dataGridView1[50, j + 1].Value = dt.Rows[i]["HT_IGST"].ToString();
                                }
                                break;
                            }
                            else if (strEnd == 0)
                            {
                                if (blnInterState == false)
                                {
                                    dataGridView1[46, j + 1].Value = dt.Rows[i]["HT_CGST"].ToString();
                                    dataGridView1[48, j + 1].Value = dt.Rows[i]["HT_SGST"].ToString();
                                }
                                else
                                {
                                    dataGridView1[50, j + 1].Value = dt.Rows[i]["HT_IGST"].ToString();
                                }
                            }
                        }
                    }
                }
                // Amounts and taxes are worked out from the cells filled above, so every per-row
                // value must be in place before this call.
                Weldano.AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                blnGridChanged = true;
                // The last grid row is read as the totals row after the calculation. Column 28
                // there gives the piece count for txtP, and column 55 gives the invoice total.
                int row1 = dataGridView1.Rows.Count;
                txtP.Text = dataGridView1[28, row1 - 1].Value.ToString();
                txtTotal.Text = dataGridView1[55, row1 - 1].Value.ToString();
                
            }
            catch (Exception Ex)
            {
                // The message carries the form name, the method name, the exception text and its
                // source. It is shown in a dialog and then written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Disposes the designer components container only when called with disposing true, then
        /// lets the base Form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
