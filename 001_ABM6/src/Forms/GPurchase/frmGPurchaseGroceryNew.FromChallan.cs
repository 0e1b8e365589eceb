/*
 * Fills this grocery purchase form from stored challans and keeps its GST, TCS and invoice-number
 * fields in step with later edits. Fill_DirectData_FromChallan copies header values from the first
 * challan returned for an id into the form's controls. It then adds one grid row per challan
 * transaction, with item group, quantities and per-row tax rates taken from HSN slabs, and runs
 * the shared grid GST calculation. Event handlers re-run the GST routines when registration,
 * reverse charge or rate changes, rebuild the formatted invoice number, add the header tax amounts
 * into a net amount, and set Program.FormTypeFlag when a picker gains focus.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Data.Common;
using System.Reflection;
using Weldano;
using ABM6_Item;
using ABM6_Invoice;
using ABM6_Account;
using ABM6_Challan;
using ABM6_Challan.Defination;
using ABM6_Reference;
using ClassLibrary1;

namespace ABM_6.Forms.GPurchase
{
    public partial class frmGPurchaseGroceryNew : Form
    {
        #region Methods and Functions

        /// <summary>
        /// Header controls are filled before the grid, because each grid row copies
        /// alstcustomerNew.SelId, which is set further down in the header section. Any exception,
        /// including an empty challan list at lstChallan[0] or a non-numeric HSN slab bound, stops
        /// the fill where it happened. The error is then shown in a message box and written to the
        /// exception log, and is not rethrown.
        /// </summary>
        public void Fill_DirectData_FromChallan(string Id)
        {
            try
            {
                List<PChallan> lstChallan = new List<PChallan>();
                PChallan objChallan = new PChallan();
                // The "custmoreFlag" key in the company INI file defaults to "F". Only the value
                // "T" locks the customer picker and challan-number box; any other value leaves
                // them editable.
                string strCounter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "custmoreFlag", "F");
                if (strCounter == "T")
                {
                    alstcustomerNew.Enabled = false;
                    txtChallanNo.Enabled = false;
                }
                else
                {
                    alstcustomerNew.Enabled = true;
                    txtChallanNo.Enabled = true;
                }

                // Several challans can come back for one id; every one adds to the joined challan
                // and bale numbers, but only the first supplies dates, parties, LR, order,
                // transport and remarks.
                lstChallan = ObjChallanPDL.Read_ChallanForInvoice(Id);
                objChallan = lstChallan[0];

                string strChallanNo = "";
                string strBaleNo = "";
                // With EntryNumberFlag "F" the challan box lists the challans' invoice numbers;
                // otherwise it lists their customer reference numbers. Bale numbers are joined the
                // same way in both modes.
                if (EntryNumberFlag == "F")
                {
                    for (int i = 0; i < lstChallan.Count; i++)
                    {
                        strChallanNo += lstChallan[i].InvoiceNumber__IM_InvoiceNo + ",";
                        strBaleNo += lstChallan[i].BaleNo__IM_BaleNo + ",";
                    }

                    // Removes the trailing comma left by the loop, e.g. challans 12 and 15 build
                    // "12,15," and end as "12,15".
                    if (strChallanNo.Length > 0)
                    {
                        strChallanNo = strChallanNo.Substring(0, strChallanNo.Length - 1);
                    }
                    if (strBaleNo.Length > 0)
                    {
                        strBaleNo = strBaleNo.Substring(0, strBaleNo.Length - 1);
                    }
                    txtChallanNo.Text = strChallanNo.ToString();
                    txtBaleNo.Text = strBaleNo.ToString();
                    dtpDate.Value = objChallan.Date__IM_Date;
                    dtpChallanDate.Value = objChallan.Date__IM_Date;
                    // The LR date is also set after both branches, so either mode ends with the
                    // first challan's LR date.
                    dtpLrDate.Value = objChallan.LRDate__IM_LRDate;
                }
                else
                {
                    for (int i = 0; i < lstChallan.Count; i++)
                    {
                        strChallanNo += lstChallan[i].CustRefNo__IM_CustRefNo + ",";
                        strBaleNo += lstChallan[i].BaleNo__IM_BaleNo + ",";
                    }

                    if (strChallanNo.Length > 0)
                    {
                        strChallanNo = strChallanNo.Substring(0, strChallanNo.Length - 1);
                    }
                    if (strBaleNo.Length > 0)
                    {
                        strBaleNo = strBaleNo.Substring(0, strBaleNo.Length - 1);
                    }
                    dtpDate.Value = objChallan.Date__IM_Date;
                    dtpChallanDate.Value = objChallan.Date__IM_Date;
                    txtChallanNo.Text = strChallanNo.ToString();
                    txtBaleNo.Text = strBaleNo.ToString();
                }

                // Customer and agent ids go through ToString and int.Parse, so an id that isn't a
                // whole number throws and drops to the catch block.
                alstcustomerNew.SelId = int.Parse(objChallan.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = objChallan.CustName.ToString();
                dtpLrDate.Value = objChallan.LRDate__IM_LRDate;
                txtLrNo.Text = objChallan.LRNo__IM_LRNo.ToString();
                txtOrderNo.Text = objChallan.OrderNo__IM_OrderNo.ToString();
                // The bale count comes from the form's SelectedChallanNo field, not from the
                // number of challans just read.
                txtNoOfBales.Text = SelectedChallanNo.ToString();
                alstAgent.SelId = int.Parse(objChallan.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = objChallan.AgentName.ToString();
                alstHaste.SelId = objChallan.HasteId__IM_HasteId;
                alstHaste.SelText = objChallan.HasteName;
                txtDeliveryAt.Text = objChallan.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = objChallan.Remarks1__IM_Remarks1;
                txtTranRemarks.Text = objChallan.Remarks2__IM_Remarks2;
                txtTransport.Text = objChallan.TransportName__IM_Transport.ToString();

                #region Transactions

                ItemGroup objItemGroup = new ItemGroup();
                ABM6_Item.Item objItem = new ABM6_Item.Item();

                int _groupId;
                int _ItemId;


                List<PChallanTransaction> ArrayDetails = new List<PChallanTransaction>();
                // Transaction rows are read for the form's strChallanId field, while the header
                // above was read for the Id argument.
                ArrayDetails = ObjChallanPDL.Read_Transaction_Data_ForInvoice(strChallanId);
                bool StateFlag = true;
                // StateFlag stays false when the GST state code box is blank or equals
                // Program.oGlobal.StateCode, and then CGST and SGST are filled. Any other state
                // code sets it true, and only IGST is filled.
                if (txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode)
                {
                    StateFlag = false;
                }
                // blnGridChanged is held false while rows are written and set back to true only
                // after the grid calculation has run.
                blnGridChanged = false;


                for (int counter = 0; counter < ArrayDetails.Count; counter++)
                {
                    // Rows are inserted from index 1, so row 0 keeps its place above them, and
                    // column 0 holds a 1-based serial. For example, the third transaction (counter
                    // 2) goes to row 3 with serial 3.
                    dataGridView1.Rows.Insert(counter + 1, 1);
                    dataGridView1[0, counter + 1].Value = counter + 1;

                    _ItemId = System.Convert.ToInt32(ArrayDetails[counter].ItemId__IT_ItemId.ToString());
                    // Each transaction costs one item read, used only to get the item's group
                    // number and group name for columns 2 and 3.
                    objItem = Program.ObjItemDL.ReadItem(_ItemId);
                    _groupId = System.Convert.ToInt32(objItem.GroupNo__IM_GrpNo.ToString());

                    dataGridView1[1, counter + 1].Value = alstcustomerNew.SelId;
                    dataGridView1[2, counter + 1].Value = _groupId;
                    dataGridView1[3, counter + 1].Value = objItem.GroupName;
                    dataGridView1[4, counter + 1].Value = ArrayDetails[counter].ItemId__IT_ItemId.ToString(); ;
                    dataGridView1[5, counter + 1].Value = ArrayDetails[counter].ItemName.ToString();
                    dataGridView1[10, counter + 1].Value = "I";
                    dataGridView1[6, counter + 1].Value = ArrayDetails[counter].Id__IT_Id.ToString();
                    dataGridView1[7, counter + 1].Value = ArrayDetails[counter].Desc2__IT_Desc2;
                    dataGridView1[21, counter + 1].Value = ArrayDetails[counter].Desc3__IT_Desc3.ToString();
                    dataGridView1[23, counter + 1].Value = ArrayDetails[counter].Desc4__IT_Desc4;

                    dataGridView1[8, counter + 1].Value = ArrayDetails[counter].UnitId__IT_UnitId;
                    dataGridView1[33, counter + 1].Value = System.Convert.ToDouble(ArrayDetails[counter].Pcs__IT_Pcs.ToString());
                    // Pieces go to column 28 and metres to column 29 as doubles.
                    dataGridView1[28, counter + 1].Value = System.Convert.ToDouble(ArrayDetails[counter].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, counter + 1].Value = System.Convert.ToDouble(ArrayDetails[counter].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[31, counter + 1].Value = ArrayDetails[counter].RateType__IT_RateType.ToString();

                    if (ArrayDetails[counter].RateType__IT_RateType == "M")
                    {
                        dataGridView1[32, counter + 1].Value = System.Convert.ToDouble(ArrayDetails[counter].Mtrs__IT_Mtrs.ToString());
                    }
                    else
                    {
                        dataGridView1[32, counter + 1].Value = System.Convert.ToDouble(ArrayDetails[counter].Pcs__IT_Pcs.ToString());
                    }
                    dataGridView1[32, counter + 1].Value = ArrayDetails[counter].StockQty__IT_StockQty.ToString();
                    dataGridView1[33, counter + 1].Value = ArrayDetails[counter].Pcs__IT_Pcs.ToString();
                    dataGridView1[34, counter + 1].Value = ArrayDetails[counter].Rate__IT_Rate.ToString();
                    dataGridView1[35, counter + 1].Value = ArrayDetails[counter].SubTotal__IT_SubTotal.ToString();
                    // The form-level Discount value is written to columns 40 and 41 of every row
                    // alike.
                    dataGridView1[40, counter + 1].Value = Discount.ToString();
                    dataGridView1[41, counter + 1].Value = Discount.ToString();


                    dataGridView1[12, counter + 1].Value = ArrayDetails[counter].HSNId__IT_HSNId.ToString();
                    dataGridView1[11, counter + 1].Value = ArrayDetails[counter].HSNCode.ToString();

                    // A positive HSN id loads that HSN's rate slabs to pick tax percentages. Zero
                    // or a negative id writes "0" to all three tax columns.
                    if (ArrayDetails[counter].HSNId__IT_HSNId > 0)
                    {
                        DataTable aTable = new DataTable();
                        Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref aTable, ArrayDetails[counter].HSNId__IT_HSNId);

                        // Slabs are checked in table order. The first slab whose start–end range
                        // holds the item rate (bounds inclusive) sets the tax columns and ends the
                        // scan. A slab with end 0 that doesn't hold the rate still writes its
                        // rates, but the scan goes on, so a later matching slab overrides it.
                        // Example: slabs 0–1000 and 1001–0; a rate of 800 matches the first slab
                        // and stops. A rate of 1500 misses the first slab, fails the second slab's
                        // range test (1500 > 0), and takes the second slab through the end-0 rule.
                        for (int counter1 = 0; counter1 < aTable.Rows.Count; counter1++)
                        {
                            double StartValue1 = 0;
                            double EndValue1 = 0;
                            double GstRate = 0;

                            // Despite its name, GstRate holds the item's purchase rate, which is
                            // the value compared with the slab bounds.
                            GstRate = ArrayDetails[counter].Rate__IT_Rate;
                            StartValue1 = double.Parse(aTable.Rows[counter1]["HT_StartRate"].ToString());
                            EndValue1 = double.Parse(aTable.Rows[counter1]["HT_EndRate"].ToString());
                            if (StartValue1 <= GstRate && EndValue1 >= GstRate)
                            {
                                if (StateFlag == false)
                                {
                                    dataGridView1[46, counter + 1].Value = aTable.Rows[counter1]["HT_CGST"].ToString();
                                    dataGridView1[48, counter + 1].Value = aTable.Rows[counter1]["HT_SGST"].ToString();
                                }
                                else
                                {
                                    dataGridView1[50, counter + 1].Value = aTable.Rows[counter1]["HT_IGST"].ToString();
                                }
                                break;
                            }
                            if (EndValue1 == 0)
                            {
                                if (StateFlag == false)
                                {
                                    dataGridView1[46, counter + 1].Value = aTable.Rows[counter1]["HT_CGST"].ToString();
                                    dataGridView1[48, counter + 1].Value = aTable.Rows[counter1]["HT_SGST"].ToString();
                                }
                                else
                                {
                                    dataGridView1[50, counter + 1].Value = aTable.Rows[counter1]["HT_IGST"].ToString();
                                }
                            }
                        }

                    }
                    else
                    {
                        dataGridView1[46, counter + 1].Value = "0";
                        dataGridView1[48, counter + 1].Value = "0";
                        dataGridView1[50, counter + 1].Value = "0";

                    }

                }
                #endregion

                // The shared calculation runs once over the finished grid, using the registration
                // type text and the reverse-charge tick box; the per-row tax percentages above are
                // its inputs.
                AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text.ToString(), chkReverseCharge.Checked, "");
                blnGridChanged = true;

                // txtP and txtTotal copy columns 28 and 55 of the grid's last row, read only after
                // the calculation has run.
                int Row = dataGridView1.Rows.Count;
                txtP.Text = dataGridView1[28, Row - 1].Value.ToString();
                txtTotal.Text = dataGridView1[55, Row - 1].Value.ToString();
            }


            #region catch
            catch (Exception ex)
            {
                // The log line has the form "Err ~ form name ~ method name() : message Source :
                // source", and the same text is both shown and logged.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion

        }
        #endregion

        #region Events

        #region ValueChanges

        private void txtRate_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Changing the registration type re-runs the header GST routine and then the grid GST
        /// routine; the reverse-charge tick box does the same.
        /// </summary>
        private void cmbRegisterd_SelectedIndexChanged(object sender, EventArgs e)
        {
            GST_Fuction();
            GST_Fuction_Grid();


        }

        /// <summary>
        /// An empty box or non-numeric text counts as invoice number 0. The formatted invoice
        /// number depends on both the number and the invoice date.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {

            int invno = 0;
            if (txtInvNo.Text.Length > 0)
            {
                int.TryParse(txtInvNo.Text, out invno);
            }
            // The number is rebuilt from the "PurchaseGInvoiceNew" setting and the current invoice
            // date. This handler runs only on number edits, so a date change alone doesn't rebuild
            // it here.
            txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(invno, "PurchaseGInvoiceNew", dtpDate.Value);
        }

        private void txtcgstAmt_TextChanged(object sender, EventArgs e)
        {
            #region
            try
            {
                double cgstAmt = 0;
                double sgstAmt = 0;
                double igstAmt = 0;

                double totalGst = 0;
                double netAmt = 0;
                if (txtcgstAmt.Text.ToString().Trim() != "")
                {
                    cgstAmt = System.Convert.ToDouble(txtcgstAmt.Text.ToString());

                }

                if (txtsgstAmt.Text.ToString().Trim() != "")
                {
                    sgstAmt = System.Convert.ToDouble(txtsgstAmt.Text.ToString());

                }

                if (txtigstAmt.Text.ToString().Trim() != "")
                {
                    igstAmt = System.Convert.ToDouble(txtigstAmt.Text.ToString());

                }
                totalGst = cgstAmt + sgstAmt + igstAmt;
                txtTotalGST.Text = totalGst.ToString();

                double cTotal = 0;

                if (txtTaxableAmt.Text.ToString().Trim() != "")
                {
                    cTotal = System.Convert.ToDouble(txtTaxableAmt.Text.ToString());

                }
                netAmt = cTotal + totalGst;
                txtNetAmt.Text = netAmt.ToString();
            }
            #endregion
            #region catch
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion
        }

        private void txtInvoiceNo_TextChanged(object sender, EventArgs e)
        {
        }
    
        #endregion

        /// <summary>
        /// Each picker's Enter handler writes its own code into the shared static
        /// Program.FormTypeFlag. The value left there is whichever picker was entered last.
        /// </summary>
        private void alstcustomerNew_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "S";
        }

       

        private void alstAgent_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "B";
        }

        private void alstItem_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "I";
        }

        private void alstHSNCode_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "HC";
        }

        private void alstItem_Load(object sender, EventArgs e)
        {

        }

        private void chkReverseCharge_CheckedChanged(object sender, EventArgs e)
        {
            GST_Fuction();
            GST_Fuction_Grid();
        }

        private void txtPurchaseInvNo_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Suppresses only grid errors whose message matches one of three exact texts, and only
        /// while the failing cell's value is null. Every other data error keeps the grid's default
        /// exception behaviour.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (e.Exception.Message == "Formatted value of the cell has a wrong type.")
            {
                object value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;

                if (value == null)
                {
                    e.ThrowException = false;
                }
            }
            else if (e.Exception.Message == " is not a valid value for Boolean.")
            {
                object value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;

                if (value == null)
                {
                    e.ThrowException = false;
                    return;
                }
            }
            if (e.Exception.Message == "The value provided for the DataGridViewCheckBoxCell has the wrong type.")
            {
                object value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (value == null)
                {
                    e.ThrowException = false;
                }
            }
             
        }

        /// <summary>
        /// A change to the rate net amount re-runs the HSN selection logic first, then the header
        /// GST routine, so the GST uses the refreshed HSN data.
        /// </summary>
        private void txtRateNetAmt_TextChanged(object sender, EventArgs e)
        {
            alstHSNCode_SelIndexChanged();
            GST_Fuction();
        }
 
        private void cmbtcs_SelectedIndexChanged(object sender, EventArgs e)
        {
            set_tcsper();
        }

        /// <summary>
        /// Writes the TCS percentage to column 34 of the row eighth from the end of the grid, e.g.
        /// row 12 when the grid has 20 rows. "Yes" writes TcsPer and any other choice writes "0".
        /// Nothing is written when the grid is empty or that row is hidden.
        /// </summary>
        public void set_tcsper()
        {
            if (dataGridView1.Rows.Count > 0)
            {
                if (cmbtcs.Text == "Yes")
                {
                    if (dataGridView1.Rows[dataGridView1.Rows.Count - 8].Visible)
                    {
                        dataGridView1[34, (dataGridView1.Rows.Count - 8)].Value = TcsPer;
                    }
                }

                else
                {
                    if (dataGridView1.Rows[dataGridView1.Rows.Count - 8].Visible)
                    {
                        dataGridView1[34, (dataGridView1.Rows.Count - 8)].Value = "0";
                    }
                }
            }

        }
        #endregion

        /// <summary>
        /// Designer components are released only on an explicit dispose (disposing true); the base
        /// Form dispose then runs in both cases.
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
