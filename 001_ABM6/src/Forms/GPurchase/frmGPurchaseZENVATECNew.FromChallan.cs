/*
 * Fills a purchase invoice form from one or more stored challans and handles the form's smaller
 * edit events. Fill_DirectData_FromChallan reads the challan headers into the header controls. It
 * then writes one grid row per challan line and takes each row's GST percentage from the HSN rate
 * bands. Next it runs the shared grid GST calculation and copies totals from the last grid row.
 * blnGridChanged is cleared while rows are written and set again only after that calculation. The
 * other handlers recompute GST when rate, registration or reverse charge change, and build the
 * invoice number. They also total GST amounts and set Program.FormTypeFlag for the lookup
 * controls. Letter and Enter keys open pick lists for colour, size, godown and rack, and the TCS
 * percentage goes on a fixed row near the grid's end.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ABM6_Invoice.Defination;
using System.Data;
using Weldano;
using ObbeNix;
using ABM_6.MDI;
using ClassLibrary1;

namespace ABM_6.Forms.GPurchase
{
    public partial class frmGPurchaseZENVATECNew : Form
    {
        /// <summary>
        /// Header data comes from Read_ChallanForInvoice(Id), and the first entry supplies every
        /// single-valued field. If the list is empty, Lst[0] throws ArgumentOutOfRangeException,
        /// which the catch below shows and logs, so nothing after it is filled.
        /// </summary>
        public void Fill_DirectData_FromChallan(string Id)
        {
            try{


                List<ABM6_Challan.Defination.PChallan> Lst = new List<ABM6_Challan.Defination.PChallan>();
                ABM6_Challan.Defination.PChallan Obj = new ABM6_Challan.Defination.PChallan();
// The custmoreFlag key under PurchaseInvoiceNew in the company INI defaults to "F". Only "T" locks
// the customer lookup and the challan number box, so a filled-in party and challan list can't be
// edited by hand.
string chkcustdis = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "custmoreFlag", "F")  ;
if(chkcustdis=="T")
{
   alstcustomerNew.Enabled=false;
   txtChallanNo.Enabled=false;
}else{
   alstcustomerNew.Enabled=true;
   txtChallanNo.Enabled = true;
}
                Lst = ObjChallanPDL.Read_ChallanForInvoice(Id);
                Obj = Lst[0];

                string sNo = "";
                string BNo = "";

                // With EntryNumberFlag "F" the challan box lists each challan's invoice number;
                // otherwise it lists each customer reference number. Bale numbers are joined the
                // same way in both branches. Example: two challans numbered 12 and 15 with bales
                // B1 and B2 give "12,15" and "B1,B2" once the trailing comma is cut.
                if (EntryNumberFlag == "F")
                {
                    for (int i = 0; i < Lst.Count; i++)
                    {
                        sNo = sNo + Lst[i].InvoiceNumber__IM_InvoiceNo + ",";
                        BNo = BNo + Lst[i].BaleNo__IM_BaleNo + ",";
                    }
                    if (sNo.Length > 0)
                    {
                        sNo = sNo.Substring(0, sNo.Length - 1);
                    }

                    if (BNo.Length > 0)
                    {
                        BNo = BNo.Substring(0, BNo.Length - 1);
                    }

                    txtChallanNo.Text = sNo.ToString();
                    txtBaleNo.Text = BNo.ToString();
                    dtpDate.Value  = Obj.Date__IM_Date;
                    dtpChallanDate.Value = Obj.Date__IM_Date;
                    dtpLrDate.Value = Obj.LRDate__IM_LRDate;                    
                }
                else
                {
                    for (int i = 0; i < Lst.Count; i++)
                    {
                        sNo = sNo + Lst[i].CustRefNo__IM_CustRefNo + ",";
                        BNo = BNo + Lst[i].BaleNo__IM_BaleNo + ",";
                    }
                    if (sNo.Length > 0)
                    {
                        sNo = sNo.Substring(0, sNo.Length - 1);
                    }

                    if (BNo.Length > 0)
                    {
                        BNo = BNo.Substring(0, BNo.Length - 1);
                    }

                    dtpDate.Value = Obj.Date__IM_Date;
                    dtpChallanDate.Value  = Obj.Date__IM_Date;
                    txtChallanNo.Text = sNo.ToString();
                    txtBaleNo.Text = BNo.ToString();
                }


                // The ids go through ToString and int.Parse, so a value that isn't an integer
                // raises FormatException and ends the fill in the catch.
                alstcustomerNew.SelId = int.Parse(Obj.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = Obj.CustName.ToString();
                dtpLrDate.Value = Obj.LRDate__IM_LRDate;
                txtLrNo.Text = Obj.LRNo__IM_LRNo.ToString();
                txtOrderNo.Text = (Obj.OrderNo__IM_OrderNo).ToString();
                // The bale count box shows SelectedChallanNo, a form field this method reads but
                // does not set.
                txtNoOfBales.Text = SelectedChallanNo.ToString();
                alstAgent.SelId = int.Parse(Obj.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = (Obj.AgentName.ToString());
                alstHaste.SelId = Obj.HasteId__IM_HasteId;
                alstHaste.SelText = Obj.HasteName;
                txtDeliveryAt.Text = Obj.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = Obj.Remarks1__IM_Remarks1;
                txtTranRemarks.Text = Obj.Remarks2__IM_Remarks2;
                txtTransport.Text = Obj.TransportName__IM_Transport.ToString();

                ABM6_Item.ItemGroup ObjItemGroup = new ABM6_Item.ItemGroup();
                ABM6_Item.Item ObjItem = new ABM6_Item.Item();

                List<ABM6_Challan.PChallanTransaction> lstTransaction = new List<ABM6_Challan.PChallanTransaction>();
                lstTransaction = ObjChallanPDL.Read_Transaction_Data_ForInvoice(strChallanId);

                Int64 ItemNo;
                Int32 GroupNo;
                // StateFlag false means the party's GST state code is blank or equals the
                // company's state code. Such rows get CGST and SGST (columns 46 and 48); any other
                // state code gets IGST only (column 50).
                bool StateFlag = true;
                if (txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode)
                {
                    StateFlag = false;
                }
                // The flag stays false until the GST calculation after the loop has run. If an
                // exception is thrown in between, the catch does not set it back, so it remains
                // false.
                blnGridChanged = false;

                for (int i = 0; i < lstTransaction.Count; i++)
                {

                    // Each new row is inserted at index i + 1, so row 0 stays first and challan
                    // lines fill rows 1 to n. Column 0 gets a 1-based serial: three lines give
                    // rows 1, 2, 3 numbered 1, 2, 3.
                    dataGridView1.Rows.Insert((i) + 1, 1);
                    dataGridView1[0, i + 1].Value = (i + 1);

                    // The item id is converted to Int32 and widened into ItemNo. ReadItem then
                    // supplies the group number and group name that the challan line lacks.
                    ItemNo = Convert.ToInt32(lstTransaction[i].ItemId__IT_ItemId.ToString());
                    ObjItem = Program.ObjItemDL.ReadItem(ItemNo);

                    GroupNo = Convert.ToInt32(ObjItem.GroupNo__IM_GrpNo.ToString());

                    // Column 1 repeats the selected customer id on every row, and column 10 gets
                    // the constant "I".
                    dataGridView1[1, i + 1].Value = alstcustomerNew.SelId;
                    dataGridView1[2, i + 1].Value = GroupNo;
                    dataGridView1[3, i + 1].Value = ObjItem.GroupName;
                    dataGridView1[4, i + 1].Value = lstTransaction[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = lstTransaction[i].ItemName.ToString();
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[7, i + 1].Value = lstTransaction[i].Desc2__IT_Desc2;
                    dataGridView1[21, i + 1].Value = lstTransaction[i].Color__IT_Color;
                    dataGridView1[22, i + 1].Value = lstTransaction[i].ColorIds__IT_ColorIds;
                    dataGridView1[19, i + 1].Value = lstTransaction[i].Size__IT_Size ;
                    dataGridView1[18, i + 1].Value = lstTransaction[i].Extra3__IT_Extra3;
                    dataGridView1[16, i + 1].Value = lstTransaction[i].Desc3__IT_Desc3.ToString();
                    dataGridView1[23, i + 1].Value = lstTransaction[i].Desc4__IT_Desc4;
                    dataGridView1[8, i + 1].Value = lstTransaction[i].UnitId__IT_UnitId;
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(lstTransaction[i].Pcs__IT_Pcs.ToString());                    
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(lstTransaction[i].Pcs__IT_Pcs.ToString());                    
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(lstTransaction[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[31, i + 1].Value = lstTransaction[i].RateType__IT_RateType.ToString();
                    if (lstTransaction[i].RateType__IT_RateType == "M")
                    {
                        dataGridView1[32, i + 1].Value = Convert.ToDouble(lstTransaction[i].Mtrs__IT_Mtrs.ToString());
                    }
                    else
                    {
                        dataGridView1[32, i + 1].Value = Convert.ToDouble(lstTransaction[i].Pcs__IT_Pcs.ToString());
                    }                    
                    dataGridView1[32, i + 1].Value = lstTransaction[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[33, i + 1].Value = lstTransaction[i].Pcs__IT_Pcs.ToString();
            
                    dataGridView1[34, i + 1].Value = lstTransaction[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = lstTransaction[i].SubTotal__IT_SubTotal.ToString();
                    // The form's Discount value is written to both columns 40 and 41 on every row,
                    // whatever the challan line holds.
                    dataGridView1[40, i + 1].Value = Discount.ToString();
                    dataGridView1[41, i + 1].Value = Discount.ToString();
                    dataGridView1[12, i + 1].Value = lstTransaction[i].HSNId__IT_HSNId.ToString();
                    dataGridView1[11, i + 1].Value = lstTransaction[i].HSNCode.ToString();  

                        // HSN id above zero: the HSN master's rate bands are read and the header
                        // percentage boxes are reset to "0". The first band with HT_StartRate <=
                        // rate <= HT_EndRate sets the row's tax columns and stops the scan. A band
                        // whose HT_EndRate is 0 also sets them but lets the scan go on, so a later
                        // band that contains the rate overwrites it.
                        if (lstTransaction[i].HSNId__IT_HSNId > 0)
                        {
                            DataTable dt = new DataTable();
                            Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref dt, lstTransaction[i].HSNId__IT_HSNId);
                            txtcgstper.Text = "0";
                            txtsgstper.Text = "0";
                            txtIgstPer.Text = "0";

                            for (int gCounter = 0; gCounter < dt.Rows.Count; gCounter++)
                            {
                                double StartRateVal = 0;
                                double EndRateVal = 0;
                                double RateVal = 0;

                                RateVal = lstTransaction[i].Rate__IT_Rate;
                                StartRateVal = double.Parse(dt.Rows[gCounter]["HT_StartRate"].ToString());
                                EndRateVal = double.Parse(dt.Rows[gCounter]["HT_EndRate"].ToString());


                                // Example with bands [0,1000] at 5% and [1000,0] at 12%. Rate 500
                                // matches the first band and breaks at 5%. Rate 1500 fails both
                                // range tests, but the second band's end of 0 writes 12%. If no
                                // band applies, the row's tax cells are left as they were.
                                if (StartRateVal <= RateVal && EndRateVal >= RateVal)
                                {
                                    if (!StateFlag)
                                    {
                                        dataGridView1[46, i + 1].Value = dt.Rows[gCounter]["HT_CGST"].ToString();
                                        dataGridView1[48, i + 1].Value = dt.Rows[gCounter]["HT_SGST"].ToString();
                                    }
                                    else
                                    {
                                        dataGridView1[50, i + 1].Value = dt.Rows[gCounter]["HT_IGST"].ToString();
                                    }
                                    break;
                                }
                                if (EndRateVal == 0)
                                {
                                    if (!StateFlag)
                                    {
                                        dataGridView1[46, i + 1].Value = dt.Rows[gCounter]["HT_CGST"].ToString();
                                        dataGridView1[48, i + 1].Value = dt.Rows[gCounter]["HT_SGST"].ToString();
                                    }
                                    else
                                    {
                                        dataGridView1[50, i + 1].Value = dt.Rows[gCounter]["HT_IGST"].ToString();
                                    }
                                }
                            }
                        }
                        else
                        {
                            // With no HSN id all three tax columns are set to "0", so the
                            // calculation below sees zero GST for that row.
                            dataGridView1[46, i + 1].Value = "0";
                            dataGridView1[48, i + 1].Value = "0";
                            dataGridView1[50, i + 1].Value = "0";
                        }
                }

                // The shared calculation works on the whole grid by reference, using the
                // registration type text and the reverse-charge state. It must run after every row
                // has its quantities, rates and tax percentages.
                Weldano.AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");
                blnGridChanged = true;

                // The last grid row is read as the totals row. Column 28 (pieces) goes to txtP and
                // column 55 to txtTotal. A null cell there throws, which the catch reports.
                int i1 = dataGridView1.Rows.Count;

                txtP.Text = dataGridView1[28, i1 - 1].Value.ToString();                
                txtTotal.Text = dataGridView1[55, i1 - 1].Value.ToString();

            }
            catch (Exception ex)
            {
                // Every catch in this file builds the same "Err ~ form ~ method() : message Source
                // : source" text, shows it in a message box, then writes it to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The HSN selection logic runs before GST_Fuction, so the header tax figures use the HSN
        /// rates that match the new rate.
        /// </summary>
        private void txtRate_TextChanged(object sender, EventArgs e)
        {
            alstHSNCode_SelIndexChanged();
            GST_Fuction();
        }

        /// <summary>
        /// A change of registration type recomputes the header GST first and then the grid GST.
        /// </summary>
        private void cmbRegisterd_SelectedIndexChanged(object sender, EventArgs e)
        {
            GST_Fuction();
            GST_Fuction_Grid();
        }


        /// <summary>
        /// Empty text counts as invoice number 0. The number and dtpDate's date go to
        /// GetInvoiceNumber under the PurchaseGInvoiceNew key, and its result becomes the displayed
        /// invoice number.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            Int32 InveNO = 0;

            if (txtInvNo.Text.Length > 0)
            {
                InveNO = Convert.ToInt32(txtInvNo.Text);
            }

            txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber((long)InveNO, "PurchaseGInvoiceNew", dtpDate.Value);

            
        }

        /// <summary>
        /// Blank amount boxes count as 0. Total GST is CGST + SGST + IGST, and net is taxable +
        /// total GST. Example: 90 + 90 + 0 = 180 GST, and taxable 1000 gives net 1180. Non-numeric
        /// text makes double.Parse throw, and the catch reports it.
        /// </summary>
        private void txtcgstAmt_TextChanged(object sender, EventArgs e)
        {
            try
            {
                double cgstAmt = 0;
                double sgstAmt = 0;
                double igstAmt = 0;
                double TotalGstAmt = 0;
                double NetAmt = 0;
                double TaxableAmt = 0;

                if (txtcgstAmt.Text.ToString().Trim() != "")
                {
                    cgstAmt = double.Parse(txtcgstAmt.Text.ToString());
                }

                if (txtsgstAmt.Text.ToString().Trim() != "")
                {
                    sgstAmt = double.Parse(txtsgstAmt.Text.ToString());
                }

                if (txtigstAmt.Text.ToString().Trim() != "")
                {
                    igstAmt = double.Parse(txtigstAmt.Text.ToString());
                }

                TotalGstAmt = cgstAmt + sgstAmt + igstAmt;

                txtTotalGST.Text = TotalGstAmt.ToString();

                if (txtTaxableAmt.Text.ToString().Trim() != "")
                {
                    TaxableAmt = double.Parse(txtTaxableAmt.Text.ToString());
                }

                NetAmt = TaxableAmt + TotalGstAmt;
                txtNetAmt.Text = NetAmt.ToString();
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }


        }

        private void txtInvoiceNo_TextChanged(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Entering each lookup sets the global Program.FormTypeFlag to a code: "S" customer, "B"
        /// agent, "I" item, "HC" HSN code. The value is global, so the last lookup entered sets it.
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

        /// <summary>
        /// Toggling reverse charge recomputes header GST and then grid GST, the same order as a
        /// registration change.
        /// </summary>
        private void chkReverseCharge_CheckedChanged(object sender, EventArgs e)
        {
            GST_Fuction();
            GST_Fuction_Grid();
        }

     

        private void txtPurchaseInvNo_TextChanged(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Only three exact, case-sensitive exception messages are handled, and ThrowException is
        /// set to false only when the cell's value is null. For the Boolean message with a non-null
        /// value, the method goes on to the checkbox test, which does not match it. Every other
        /// message leaves the event arguments unchanged.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            object val;
            if (e.Exception.Message == "Formatted value of the cell has a wrong type.")
            {
                val = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (val == null) e.ThrowException = false;
                return;
            }

            if (e.Exception.Message == " is not a valid value for Boolean.")
            {
                val = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (val == null)
                {
                    e.ThrowException = false;
                    return;
                }
            }
            if (e.Exception.Message == "The value provided for the DataGridViewCheckBoxCell has the wrong type.")
            {
                val = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (val == null) e.ThrowException = false;
                return;
            }
        }

        /// <summary>
        /// Any key in the colour box opens the colour picker for the selected item. The id list
        /// round-trips through txtColorId, and a TAB then moves focus on.
        /// </summary>
        private void txtColor_KeyDown(object sender, KeyEventArgs e)
        {
            String Ids = txtColorId.Text.ToString();
            txtColor.Text = FillGV_Color(ref Ids, alstItem.SelId);
            txtColorId.Text = Ids.ToString();
            SendKeys.Send("{TAB}");
        }
        /// <summary>
        /// Ids goes in and comes back as a comma-separated list of colour ids. The return value is
        /// the matching names. The list is changed only when the dialog ends with OK and at least
        /// one colour is picked. With no item (ItemId 0), dt stays empty and the "no colour"
        /// message is shown.
        /// </summary>
        public string FillGV_Color(ref string Ids, long ItemId)
        {

            try
            {

                string txtval = "";
                string OldIds = Ids;
                MyMultiCheckList GrpForm = new MyMultiCheckList();
                DataTable dt = new DataTable();

                if (ItemId > 0)
                {
                    Program.ObjItemDL.ReadAll_ColorItem(ItemId, ref dt, "F");
                }
                if (dt.Rows.Count > 0)
                {
                    List<Weldano.AmisysItem> myItems = new List<Weldano.AmisysItem>();

                    GrpForm.dt = dt;
                    GrpForm.ValueMember = "CM_Id";
                    GrpForm.DisplayMember = "CM_ColorName";
                    // The picker opens beside txtColor, offset by groupBox1's left edge.
                    GrpForm.X_Axis = this.groupBox1.Left + txtColor.Location.X;
                    GrpForm.Y_Axis = txtColor.Location.Y;
                    // A trailing comma is added so each pass can cut one id up to the next comma.
                    // Example: "3,7" becomes "3,7,", giving items "3" then "7" with Ids ending
                    // empty. These items carry the earlier ids into the picker.
                    if (Ids != "")
                    {
                        Ids = Ids.ToString() + ",";
                        while (Ids.Contains(','))
                        {
                            AmisysItem Trans = new AmisysItem();
                            Trans.Text = Ids.Substring(0, Ids.IndexOf(','));
                            Ids = Ids.Remove(0, Trans.Text.Length + 1);
                            myItems.Add(Trans);
                        }
                    }
                    GrpForm.Myitems = myItems;
                    GrpForm.ShowDialog();

                    // Only OK changes the colours; otherwise the earlier ids and names are kept.
                    if (GrpForm.DialogResult == DialogResult.OK)
                    {
                        myItems = GrpForm.Myitems;
                        string Id = "";
                        // After OK, each picked entry's Text2 (name) and Value (id) are joined
                        // with commas. The trailing comma is cut only when something was picked.
                        for (int i = 0; i < myItems.Count; i++)
                        {
                            txtval = txtval + myItems[i].Text2 + ",";
                            Id = Id + myItems[i].Value + ",";
                        }
                        if (myItems.Count > 0)
                        {
                            txtval = txtval.Substring(0, txtval.Length - 1);
                            Ids = Id.Substring(0, Id.Length - 1);
                        }
                    }
                    else
                    {
                        Ids = OldIds;
                        txtval = txtColor.Text;
                    }
                }
                else
                {
                    MessageBox.Show("No Color available");
                }
                // The picker is disposed on both the normal path and the no-colour path before the
                // names are returned.
                GrpForm.Dispose();
                return txtval;
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return "";
            }
        }
        /// <summary>
        /// The size list is built from keyword group 44, with each keyword shown as an AmisysItem
        /// of its value and group number. A letter key (KeyValue 65 to 90, A to Z) seeds the list's
        /// search text with that letter. Enter sets EnterKeyPressed, and the picked item's text
        /// fills the box before a TAB moves focus on.
        /// </summary>
        private void txtsize_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem ObbeNixitem;
                frmList frmlist = new frmList();

                frmlist.strKeyCode = "SIZE";
                frmlist.intKeyNo = 44;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmlist.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> Lst = new List<ABM6_Item.Keyword>();

                Lst = Program.ObjKeywordDL.FillList(frmlist.intKeyNo);

                List<AmisysItem> aa = new List<AmisysItem>();
                for (int i = 0; i < Lst.Count; i++)
                {
                    aa.Add(new AmisysItem(Lst[i].KeyValue__Z_KeyValue, Lst[i].GrpNo__Z_GrpNo));
                }

                frmlist.Myitems = aa;

                // The size list opens at a fixed offset from gbWork, 570 right and 170 down, with
                // a 200 by 250 size.
                frmlist.X_Axis = gbWork.Location.X + 570;
                frmlist.Y_Axis = gbWork.Location.Y + 170;


                frmlist.W_Width = 200;
                frmlist.H_Height = 250;

                if (e.KeyCode == Keys.Return) frmlist.EnterKeyPressed = true; else frmlist.EnterKeyPressed = false;

                frmlist.ShowDialog();

                ObbeNixitem = frmlist.SelItem;

                txtsize.Text = ObbeNixitem.Text;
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
        /// Works like the size list, but reads keyword group 71 into a 300 by 350 list placed 275
        /// right and 505 down from gbWork.
        /// </summary>
        private void txtGoDown_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem ObbeNixitem;
                frmList frmlist = new frmList();

                frmlist.strKeyCode = "GoDown";

                frmlist.intKeyNo = 71;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmlist.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> Lst = new List<ABM6_Item.Keyword>();

                Lst = Program.ObjKeywordDL.FillList(frmlist.intKeyNo);

                List<AmisysItem> aa = new List<AmisysItem>();
                for (int i = 0; i < Lst.Count; i++)
                {
                    aa.Add(new AmisysItem(Lst[i].KeyValue__Z_KeyValue, Lst[i].GrpNo__Z_GrpNo));
                }

                frmlist.Myitems = aa;

                frmlist.X_Axis = gbWork.Location.X + 275;
                frmlist.Y_Axis = gbWork.Location.Y + 505;


                frmlist.W_Width = 300;
                frmlist.H_Height = 350;

                if (e.KeyCode == Keys.Return) frmlist.EnterKeyPressed = true; else frmlist.EnterKeyPressed = false;

                frmlist.ShowDialog();

                ObbeNixitem = frmlist.SelItem;

                txtGoDown.Text = ObbeNixitem.Text;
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
        /// Rack numbers come from keyword group 63. This handler has no try/catch, so any exception
        /// from the lookup or the chosen item is not logged here.
        /// </summary>
        private void txtRackNo_KeyDown(object sender, KeyEventArgs e)
        {
            AmisysItem ObbeNixitem;
            frmList frmlist = new frmList();

            frmlist.strKeyCode = "RecNo";
            frmlist.Text = "RecNo";

            frmlist.intKeyNo = 63;

            if (e.KeyValue >= 65 && e.KeyValue <= 90)
            {
                frmlist.InputText = e.KeyCode.ToString();
            }


            // This test decides the final search text: a letter key A to Z seeds it, and any other
            // key, Enter included, sets it to empty.
            if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
            {
                frmlist.InputText = Convert.ToString(e.KeyCode);
            }
            else
            {
                frmlist.InputText = "";
            }

            List<ABM6_Item.Keyword> Lst = new List<ABM6_Item.Keyword>();

            Lst = Program.ObjKeywordDL.FillList(63);

            List<AmisysItem> aa = new List<AmisysItem>();
            for (int i = 0; i < Lst.Count; i++)
            {
                aa.Add(new AmisysItem(Lst[i].KeyValue__Z_KeyValue, Lst[i].GrpNo__Z_GrpNo));
            }

            frmlist.Myitems = aa;

            frmlist.X_Axis = gbWork.Location.X + 655;
            frmlist.Y_Axis = gbWork.Location.Y - 5;

            frmlist.W_Width = 320;
            frmlist.H_Height = 350;

            if (e.KeyCode == Keys.Return) frmlist.EnterKeyPressed = true; else frmlist.EnterKeyPressed = false;

            frmlist.ShowDialog();

            ObbeNixitem = frmlist.SelItem;

            txtRackNo.Text = ObbeNixitem.Text;
            SendKeys.Send("{TAB}");
        }

        private void cmbtcs_SelectedIndexChanged(object sender, EventArgs e)
        {
            set_tcsper();
        }

        /// <summary>
        /// The TCS percentage goes in column 34 of the eighth row from the end, and only when that
        /// row is visible. "Yes" writes TcsPer and anything else writes "0"; a 20-row grid targets
        /// row 12. The grid needs at least eight rows, since Count - 8 is used as an index.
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

        /// <summary>
        /// Designer components are disposed only on an explicit dispose, before the base form
        /// releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
