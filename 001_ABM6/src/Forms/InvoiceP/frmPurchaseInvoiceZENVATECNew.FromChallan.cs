/*
 * Fills a purchase invoice form from challan data and handles focus, close and lookup events for
 * its controls. Fill_DirectData_FromChallan reads the challans for an Id through ObjChallanPDL and
 * sets the header controls from them. It then reads challan transactions into dataGridView1 rows,
 * and AmiGridView.InvoiceGridCalculate_EveryCharge recomputes the grid, whose last row supplies
 * txtP and txtTotal. Enter handlers record which kind of lookup is active in Program.FormTypeFlag,
 * and the ShowList methods position shared popup lists. Fill_DirectData_FromChallan, the remarks
 * handlers and alstHaste_ShowList show and log exceptions instead of rethrowing them.
 */
using Weldano;
using ABM6_Challan;
using ABM6_Item;
using ABM_6.MDI;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using ABM6_Invoice.DataLayer;
using ABM6_Challan.DataLayer;
using ABM6_Challan.Defination;

namespace ABM_6.Forms.InvoiceP
{
    using Challan = ABM6_Challan.Defination.Challan;
    using Item = ABM6_Item.Item;
    public partial class frmPurchaseInvoiceZENVATECNew : Form
    {
        /// <summary>
        /// Builds one combined challan string and appends each challan id to
        /// DirectInvoicechallanid, then fills the grid from the transactions.
        /// DirectInvoicechallanid is appended to and never reset here, so each call adds to what is
        /// already there. For example, challans with ids 5 and 7 append "5,7,".
        /// </summary>
        public void Fill_DirectData_FromChallan(string Id)
        {
            try
            {
                List<Challan> MyChallanlist = new List<Challan>();
                Challan objchallan = new Challan();
                MyChallanlist = ObjChallanPDL.Read_ChallanForPurInvoiceForLornelio(Id);
                // The first challan supplies the customer and order; an empty list makes this
                // indexer throw, and the catch below shows and logs the error.
                objchallan = MyChallanlist[0];
                string ChallanNonString = "";
                for (int i = 0; i < MyChallanlist.Count; i++)
                {
                    string ch;
                    ch = "";

                    ch = MyChallanlist[i].Prefix__IM_Prefix + "-" + MyChallanlist[i].InvoiceNumber__IM_InvoiceNo +
                     MyChallanlist[i].Suffix__IM_Suffix;
                    // Each entry ends with a comma, including the last; prefix "GP", number 12,
                    // suffix "A" and customer ref "R1" give "GP-12A (R1),".
                    ChallanNonString = ChallanNonString + MyChallanlist[i].Prefix__IM_Prefix + "-" + MyChallanlist[i].InvoiceNumber__IM_InvoiceNo +
                        MyChallanlist[i].Suffix__IM_Suffix + " (" + MyChallanlist[i].CustRefNo__IM_CustRefNo + "),"; 
                    DirectInvoicechallanid = DirectInvoicechallanid + MyChallanlist[i].Id__IM_Id + ",";

                    // The date picker is overwritten on every pass, so it ends up holding the date
                    // of the last challan in the list.
                    this.dtpGPDate.Value = Convert.ToDateTime(MyChallanlist[i].Date__IM_Date.ToString());
                }

              
                // Only the first challan's customer is used, even when the list holds challans
                // from several reads.
                alstCustomer.SelId = int.Parse(objchallan.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = objchallan.CustName.ToString();
                
                // An order id of 0 skips the lookup; otherwise the first cmbOANo item whose Value
                // matches is shown, and cmbOANo.Text is left unchanged if none matches.
                if (objchallan.OrderId__IM_OrderId != 0)
                {
                    for (int i = 0; i < cmbOANo.Items.Count; i++)
                    {
                        AmisysItem SelItem = new AmisysItem();
                        SelItem = (AmisysItem)this.cmbOANo.Items[i];
                        if (objchallan.OrderId__IM_OrderId == SelItem.Value)
                        {
                            cmbOANo.Text = this.cmbOANo.Items[i].ToString();
                            break;
                        }
                    }
                }
                // The challan combo is reduced to the single combined string, which is then
                // selected.
                cmbGpNo.Items.Clear();
                cmbGpNo.Items.Add(ChallanNonString);
                cmbGpNo.Text = cmbGpNo.Items[0].ToString();
                txtchallanno.Text = custrefno;
                
                    ItemGroup objItemGroup = new ItemGroup();
                    Item objItem = new Item();
                    List<ChallanTransaction> mychallantranationlist = new List<ABM6_Challan.ChallanTransaction>();

                    mychallantranationlist = ObjChallanPDL.Read_Transaction_Data_ForDirectPurInvoiceForLornelio(strChallanId);

                    for (int i = 0; i < mychallantranationlist.Count; i++)
                    {
                        // Rows are inserted from index 1 onward, leaving row 0 as it was, and
                        // column 0 gets the 1-based serial number.
                        this.dataGridView1.Rows.Insert(i + 1, 1);
                        dataGridView1[0, i + 1].Value = i + 1;
                        dataGridView1[1, i + 1].Value = alstCustomer.SelId;

                        int ItemNo = Convert.ToInt32(mychallantranationlist[i].ItemId__IT_ItemId.ToString());
                        // Group number and name come from the item master, read once per
                        // transaction row.
                        objItem = Program.ObjItemDL.ReadItem((long)ItemNo);
                        int GroupNo = Convert.ToInt32(objItem.GroupNo__IM_GrpNo.ToString());
                        dataGridView1[2, i + 1].Value = GroupNo;
                        dataGridView1[3, i + 1].Value = objItem.GroupName;
                        dataGridView1[4, i + 1].Value = mychallantranationlist[i].ItemId__IT_ItemId;
                        dataGridView1[5, i + 1].Value = mychallantranationlist[i].ItemName;
                        dataGridView1[6, i + 1].Value = mychallantranationlist[i].SrNo__IT_SrNo;
                        dataGridView1[8, i + 1].Value = mychallantranationlist[i].Id__IT_Id;
                        dataGridView1[10, i + 1].Value = "I";
                        dataGridView1[16, i + 1].Value = mychallantranationlist[i].Remark1__IT_Remark1;
                        dataGridView1[17, i + 1].Value = mychallantranationlist[i].Pcs__IT_Pcs;
                        dataGridView1[18, i + 1].Value = mychallantranationlist[i].Mtrs__IT_Mtrs;
                        dataGridView1[19, i + 1].Value = mychallantranationlist[i].MRP__IT_MRP;
                        dataGridView1[20, i + 1].Value = mychallantranationlist[i].InvQty__IT_InvQty;

                        // Every entry added above contributes "-" and ",", so this string is
                        // non-empty whenever the loop ran, and the balance is computed for every
                        // row.
                        if (ChallanNonString != "")
                        {
                            var CurrentInvQty = 0.0;
                            var POInvQty = 0.0;
                            var BalanceAmitInvQty = 0.0;

                            // A null or empty cell counts as 0; column 19 (filled from MRP) minus
                            // column 20 (filled from InvQty) goes to column 28, so 10 and 4 give
                            // "6".
                            if (dataGridView1[19, i + 1].Value != null && dataGridView1[19, i + 1].Value.ToString() != "") POInvQty = Convert.ToDouble(dataGridView1[19, i + 1].Value.ToString());
                            if (dataGridView1[20, i + 1].Value != null && dataGridView1[20, i + 1].Value.ToString() != "") CurrentInvQty = Convert.ToDouble(dataGridView1[20, i + 1].Value.ToString());
                            BalanceAmitInvQty = POInvQty - CurrentInvQty;
                            dataGridView1[28, i + 1].Value = BalanceAmitInvQty.ToString();
                        }

                        dataGridView1[29, i + 1].Value = mychallantranationlist[i].Extra2__IT_Extra2;
                        dataGridView1[30, i + 1].Value = mychallantranationlist[i].Flag__IT_Flag;
                        dataGridView1[31, i + 1].Value = "M";
                        dataGridView1[34, i + 1].Value = mychallantranationlist[i].Rate__IT_Rate;
                        // Column 36 is true only when Extra1 is exactly "T"; null, empty or any
                        // other value gives false.
                        if (mychallantranationlist[i].Extra1__IT_Extra1 != null && mychallantranationlist[i].Extra1__IT_Extra1.ToString() != "")
                        {
                            if (mychallantranationlist[i].Extra1__IT_Extra1 == "T")
                            {
                                dataGridView1[36, i + 1].Value = true;
                            }
                            else
                            {
                                dataGridView1[36, i + 1].Value = false;
                            }
                        }
                        else
                        {
                            dataGridView1[36, i + 1].Value = false;
                        }
                    }                   
                    // The grid is passed by ref with flag "F" for recalculation. After that, the
                    // last row's columns 28 and 35 are copied to txtP and txtTotal. If either cell
                    // is null, ToString throws and the catch below reports it.
                    AmiGridView.InvoiceGridCalculate_EveryCharge(ref dataGridView1, "F");
                    int rowcont;
                    rowcont = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, rowcont - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, rowcont - 1].Value.ToString();
                
            }
            catch (Exception exc)
            {
                // The message has the form "Err ~ <form name> ~  <method>()  :   <message> Source
                // : <source>". It is shown to the user and then written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        /// <summary>
        /// TabFlag becomes "F" on any key press in the remarks box and stays so until the box loses
        /// focus.
        /// </summary>
        private void txtItemRemarks_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                TabFlag = "F";
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Leaving the remarks box sets TabFlag back to "T", pairing with the key press handler
        /// above.
        /// </summary>
        private void txtItemRemarks_Leave(object sender, EventArgs e)
        {
            try
            {
                TabFlag = "T";
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Clears the four shared selection ids to 0. It then replaces Program.frmZPurchaseNew with
        /// a new instance, so the next open uses a fresh form instead of the closed one.
        /// </summary>
        private void frmPurchaseInvoiceZENVATECNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZPurchaseNew = new ABM_6.Forms.InvoiceP.frmPurchaseInvoiceZENVATECNew();
        }

        /// <summary>
        /// Places the popup relative to gbWork at offsets 120 and 300 with a 420 by 350 size. It
        /// uses the shared company object and section name, with only the group number specific to
        /// this list.
        /// </summary>
        private void alstHaste_ShowList()
        {
            try
            {
                alstHaste.X_Axis = gbWork.Location.X + 120;
                alstHaste.Y_Axis = gbWork.Location.Y + 300;
                alstHaste.W_Width = 420;
                alstHaste.H_Height = 350;
                alstHaste.objCmp = Program.MyCmp2;
                alstHaste.GrpNo = Program.oGlobal.GrpHaste.ToString();
                alstHaste.strSectionName = "UserAccountList12";
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same placement, size and section as alstHaste_ShowList, but filtered to the agent group.
        /// </summary>
        private void alstAgent_ShowList()
        {
            alstAgent.X_Axis = gbWork.Location.X + 120;
            alstAgent.Y_Axis = gbWork.Location.Y + 300;
            alstAgent.W_Width = 420;
            alstAgent.H_Height = 350;
            alstAgent.objCmp = Program.MyCmp2;
            alstAgent.GrpNo = Program.oGlobal.GrpAgent.ToString();
            alstAgent.strSectionName = "UserAccountList12";
        }
        /// <summary>
        /// Uses the same size and section, opened higher at offsets 127 and 130 and filtered to the
        /// transport group.
        /// </summary>
        private void alstTransport_ShowList()
        {
            alstTransport.X_Axis = gbWork.Location.X + 127;
            alstTransport.Y_Axis = gbWork.Location.Y + 130;
            alstTransport.W_Width = 420;
            alstTransport.H_Height = 350;
            alstTransport.objCmp = Program.MyCmp2;
            alstTransport.GrpNo = Program.oGlobal.GrpTransport.ToString();
            alstTransport.strSectionName = "UserAccountList12";
        }

        /// <summary>
        /// Each Enter handler sets Program.FormTypeFlag to its own letter: "S", "A", "H", "B" or
        /// "I".
        /// </summary>
        private void alstCustomer_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "S";
        }
        /// <summary>
        /// Besides the flag, the transport and cmbSales handlers also set Program.GrpFocusId to the
        /// group their list is drawn from.
        /// </summary>
        private void alstTransport_Enter(object sender, EventArgs e)
        {
            Program.GrpFocusId = Program.oGlobal.GrpTransport;
            Program.FormTypeFlag = "A";
        }

        private void cmbSales_Enter(object sender, EventArgs e)
        {
            Program.GrpFocusId = Program.oGlobal.GrpPurchase;
            Program.FormTypeFlag = "A";

        }
        private void alstHaste_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "H";
        }
        private void alstAgent_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "B";
        }
        private void alstItem_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "I";
        }

        /// <summary>
        /// Any key down opens the keyword list 60 as a modal dialog. The chosen item's text is then
        /// written to txtDesign.
        /// </summary>
        private void txtDesign_KeyDown(object sender, KeyEventArgs e)
        {
            AmisysItem itm;
            frmList f = new frmList();
            f.strKeyCode = "DesignNo";
            f.intKeyNo = 60;
            // Key values 65 to 90 are the letter keys, so pressing D seeds the list's input with
            // "D"; other keys open it with no seed text.
            if (e.KeyValue >= 65 && e.KeyValue <= 90)//Alphabets
            {
                f.InputText = e.KeyCode.ToString();
            }
            List<Keyword> items = new List<Keyword>();
            items = Program.ObjKeywordDL.FillList(f.intKeyNo);
            List<AmisysItem> myitems = new List<AmisysItem>();
            for (int i = 0; i < items.Count; i++)
            {
                // Each keyword's KeyValue and GrpNo are wrapped in an AmisysItem for the list.
                myitems.Add(new AmisysItem(items[i].KeyValue__Z_KeyValue, (long)items[i].GrpNo__Z_GrpNo));
            }
            f.Myitems = myitems;
            f.X_Axis = this.gbWork.Location.X + 275;
            f.Y_Axis = this.gbWork.Location.Y + 505;
            f.W_Width = 300;
            f.H_Height = 350;

            // Only the Return key marks the dialog as opened by Enter.
            if (e.KeyCode == Keys.Return) f.EnterKeyPressed = true;
            else f.EnterKeyPressed = false;

            f.ShowDialog();
            // SelItem is read before Dispose so the selection is kept after the dialog is
            // released.
            itm = f.SelItem;
            f.Dispose();
            txtDesign.Text = itm.Text;
            // Sending TAB moves focus to the next control once the design is filled.
            SendKeys.Send("{TAB}");
        }
    }
}
