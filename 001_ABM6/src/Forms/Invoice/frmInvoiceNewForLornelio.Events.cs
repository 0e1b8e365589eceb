/*
 * Handles keyboard and selection events on an invoice entry form and fills the form from stored
 * challans. The payment terms and form type fields open a modal pick list built from keyword group
 * 24 or 67, copy the chosen text back and send a Tab to move focus. Fill_DirectData_FromChallan
 * reads challan headers for the given id, sets customer, transport, order and gate-pass fields
 * from the first header, then inserts one grid row per transaction read for strChallanId and
 * recalculates the grid totals. Other handlers toggle TabFlag, copy a tax selection into a row
 * near the end of the grid, fetch the next invoice number for the chosen sales type, and reset
 * shared selections when the form closes. Every handler except Get_InvNo, the FormClosed handler
 * and Dispose catches exceptions, shows the message and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using ABM6_Account;
using ABM6_Challan;
using ABM6_Challan.DataLayer;
using ABM6_Challan.Defination;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using ABM6_Item;
using ABM6_Item.DataLayer;
using ABM6_Reference;
using System.Reflection;

namespace ABM_6.Forms.Invoice
{
    using Challan = ABM6_Challan.Defination.Challan;
    public partial class frmInvoiceNewForLornelio : Form
    {
        /// <summary>
        /// Any key pressed in the field opens the list. A letter key A to Z (key codes 65 to 90)
        /// becomes the list's starting input, and any other key starts it empty.
        /// </summary>
        private void txtPymtterms_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string lstrDescString = txtPymtterms.Text.ToString();
                ABM_6.MDI.frmList frmlist = new ABM_6.MDI.frmList();
                frmlist.strKeyCode = "Payment Remarks";
                frmlist.intKeyNo = 24;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmlist.InputText = e.KeyCode.ToString();
                }
                // This second check decides the final InputText: letter keys get the same text as
                // above, and all other keys clear it.
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    frmlist.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    frmlist.InputText = "";
                }
                List<Keyword> myList = new List<Keyword>();
                // Each keyword in group 24 becomes an AmisysItem that pairs its key value text
                // with its group number.
                myList = Program.ObjKeywordDL.FillList(24);
                List<AmisysItem> aList = new List<AmisysItem>();
                for (int i = 0; i < myList.Count; i++)
                {
                    aList.Add(new AmisysItem(myList[i].KeyValue__Z_KeyValue, myList[i].GrpNo__Z_GrpNo));
                }
                frmlist.Myitems = aList;
                // The list is placed at a fixed offset from the gbWork group box, so moving that
                // box moves the popup with it.
                frmlist.X_Axis = gbWork.Location.X + 615;
                frmlist.Y_Axis = gbWork.Location.Y + 165;
                frmlist.W_Width = 300;
                frmlist.H_Height = 350;
                frmlist.ShowDialog();
                // SelItem is read after the modal dialog closes. If it is null, reading Text
                // throws and the catch below shows and logs the error.
                var selItem = frmlist.SelItem;
                txtPymtterms.Text = selItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                // The message has the form "Err ~ formName ~ method() : message Source : source",
                // with the method name taken by reflection.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region Direct Invoice Entry From Challan

        /// <summary>
        /// Function to Fill Data from Challan for Direct invoice
        /// </summary>
        /// <param name="Id">Generic Parameter</param>
        public void Fill_DirectData_FromChallan(string Id)
        {
            try
            {
                List<Challan> lstChallan = new List<Challan>();
                var oChallan = new Challan();
                // The first header drives the form fields. If the list comes back empty, indexing
                // it throws, the catch reports the error and nothing is filled.
                lstChallan = ObjChallanDL.Read_ChallanForInvoiceForLornelio(Id);
                oChallan = lstChallan[0];
                string str = "";
                
                // For each challan this appends "Prefix-NumberSuffix (CustRefNo)," to str. For
                // example, prefix "GP", number 12, suffix "/A" and ref "R5" give "GP-12/A (R5),".
                // Ids are appended to DirectInvoicechallanid with a trailing comma, after whatever
                // it already held.
                for (int i = 0; i < lstChallan.Count; i++)
                {
                    string str1 = "";
                    str1 = lstChallan[i].Prefix__IM_Prefix + "-" + lstChallan[i].InvoiceNumber__IM_InvoiceNo + lstChallan[i].Suffix__IM_Suffix;

                    str = str + lstChallan[i].Prefix__IM_Prefix + "-" + lstChallan[i].InvoiceNumber__IM_InvoiceNo 
                        + lstChallan[i].Suffix__IM_Suffix + " (" + lstChallan[i].CustRefNo__IM_CustRefNo + "),";
                    
                    DirectInvoicechallanid = DirectInvoicechallanid + lstChallan[i].Id__IM_Id + ",";

                    // The date picker is overwritten on every pass, so it ends with the last
                    // challan's date.
                    dtpGPDate.Value = Convert.ToDateTime(lstChallan[i].Date__IM_Date.ToString());
                }

                // Customer, customer name and transport come from the first header only.
                alstCustomer.SelId = int.Parse((oChallan).CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = (oChallan).CustName.ToString();
                txtTransport.Text = (oChallan).TransportName__IM_Transport.ToString();

                // An order id of 0 skips the search. Otherwise the combo items are scanned for a
                // matching Value, and if none matches, cmbOANo keeps its current text.
                if (oChallan.OrderId__IM_OrderId != 0)
                {
                    for (int k = 0; k < cmbOANo.Items.Count; k++)
                    {
                        AmisysItem alst = new AmisysItem();
                        alst = (Weldano.AmisysItem)cmbOANo.Items[k];
                        if (oChallan.OrderId__IM_OrderId == alst.Value)
                        {
                            cmbOANo.Text = cmbOANo.Items[k].ToString();
                            break;
                        }
                    }
                }
                // The text is set to item 0, which is the joined challan string only if the combo
                // held no items before this call.
                cmbGpNo.Items.Add(str);
                cmbGpNo.Text = cmbGpNo.Items[0].ToString();
                // The challan number box gets the form's custrefno field, not a value read in this
                // method.
                txtchallanno.Text = custrefno;

                ItemGroup o = new ItemGroup();
                ABM6_Item.Item oI = new ABM6_Item.Item();

                List<ABM6_Challan.ChallanTransaction> lstTrans = new List<ABM6_Challan.ChallanTransaction>();
                // Transactions are read using the strChallanId field rather than the Id parameter.
                lstTrans = ObjChallanDL.Read_Transaction_Data_ForDirectInvoiceForLornelio(strChallanId);

                for (int i = 0; i < lstTrans.Count; i++)
                {
                    // Rows are inserted from index 1, so row 0 stays above them and the serial
                    // number column counts from 1.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[(int)Columns.Sn, i + 1].Value = (i + 1);
                    // The SalesTaxGrpNo column receives the selected customer id.
                    dataGridView1[(int)Columns.SalesTaxGrpNo, i + 1].Value = alstCustomer.SelId;

                    int lint1 = System.Convert.ToInt32(lstTrans[i].ItemId__IT_ItemId.ToString());
                    // The item master is read for each transaction to supply the group name shown
                    // in the row.
                    oI = Program.ObjItemDL.ReadItem(lint1);
                    int SalesTaxGrpNo = System.Convert.ToInt32(oI.GroupNo__IM_GrpNo.ToString());

                    dataGridView1[(int)Columns.SrNo, i + 1].Value = lint1;
                    dataGridView1[(int)Columns.GroupName, i + 1].Value = oI.GroupName;
                    dataGridView1[(int)Columns.ItemId, i + 1].Value = lstTrans[i].ItemId__IT_ItemId;
                    dataGridView1[(int)Columns.ItemName, i + 1].Value = lstTrans[i].ItemName;
                    dataGridView1[(int)Columns.FpausSlNo, i + 1].Value = lstTrans[i].SrNo__IT_SrNo;
                    dataGridView1[(int)Columns.InvtransId, i + 1].Value = lstTrans[i].Id__IT_Id;
                    dataGridView1[(int)Columns.TransFlag, i + 1].Value = "I";
                    // Transaction fields map onto grid columns as follows: Remark1 to OrdQty, Pcs
                    // to OrdMtrs, Mtrs to Qty, MRP to Rate and InvQty to Amount.
                    dataGridView1[(int)Columns.OrdQty, i + 1].Value = lstTrans[i].Remark1__IT_Remark1;
                    dataGridView1[(int)Columns.OrdMtrs, i + 1].Value = lstTrans[i].Pcs__IT_Pcs;
                    dataGridView1[(int)Columns.Qty, i + 1].Value = lstTrans[i].Mtrs__IT_Mtrs;
                    dataGridView1[(int)Columns.Rate, i + 1].Value = lstTrans[i].MRP__IT_MRP;
                    dataGridView1[(int)Columns.Amount, i + 1].Value = lstTrans[i].InvQty__IT_InvQty;

                    // str is non-empty whenever at least one header was read. ExtraStatus2 is then
                    // Rate minus Amount, with a blank cell counted as 0, so Rate 100 and Amount 80
                    // store "20".
                    if (str != "")
                    {
                        double d1 = 0, d2 = 0, d3 = 0;
                        if ((dataGridView1[(int)Columns.Rate, i + 1].Value != null) && (dataGridView1[(int)Columns.Rate, i + 1].Value.ToString() != ""))
                        {
                            d1 = Convert.ToDouble(dataGridView1[(int)Columns.Rate, i + 1].Value.ToString());
                        }
                        if ((dataGridView1[(int)Columns.Amount, i + 1].Value != null) && (dataGridView1[(int)Columns.Amount, i + 1].Value.ToString() != ""))
                        {
                            d2 = Convert.ToDouble(dataGridView1[(int)Columns.Amount, i + 1].Value.ToString());
                        }

                        d3 = d1 - d2;
                        dataGridView1[(int)Columns.ExtraStatus2, i + 1].Value = d3.ToString();
                    }
                    dataGridView1[(int)Columns.ExtraStatus1, i + 1].Value = lstTrans[i].Extra2__IT_Extra2;
                    dataGridView1[(int)Columns.Flag, i + 1].Value = lstTrans[i].Flag__IT_Flag;
                    dataGridView1[(int)Columns.CalculatedField, i + 1].Value = "P";
                    dataGridView1[(int)Columns.Extra1, i + 1].Value = lstTrans[i].Rate__IT_Rate;
                    // The completion checkbox is ticked only when Extra1 is exactly "T". A null,
                    // empty or any other value leaves it unticked.
                    if (lstTrans[i].Extra1__IT_Extra1 != null && lstTrans[i].Extra1__IT_Extra1.ToString() != "")
                    {
                        if (lstTrans[i].Extra1__IT_Extra1 == "T")
                        {
                            dataGridView1[(int)Columns.ckbCmpl, i + 1].Value = true;
                        }
                        else
                        {
                            dataGridView1[(int)Columns.ckbCmpl, i + 1].Value = false;
                        }
                    }
                    else
                    {
                        dataGridView1[(int)Columns.ckbCmpl, i + 1].Value = false;
                    }


                }
                // After the calculation the last grid row is read for ExtraStatus2 and Evalue. If
                // either cell is null, ToString throws and the catch reports the error.
                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                int gridrow = dataGridView1.Rows.Count;
                txtP.Text = dataGridView1[(int)Columns.ExtraStatus2, gridrow - 1].Value.ToString();
                txtTotal.Text = dataGridView1[(int)Columns.Evalue, gridrow - 1].Value.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// TabFlag is "F" from the first keypress in the item remarks field until the field loses
        /// focus.
        /// </summary>
        private void txtItemRemarks_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                TabFlag = "F";
                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Leaving the item remarks field sets TabFlag back to "T".
        /// </summary>
        private void txtItemRemarks_Leave(object sender, EventArgs e)
        {
            try
            {
                TabFlag = "T";
                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region Enable or Disable Advance tax relatet controls 


        private void cmbTax3_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cmbTax3.Text != null)
                {
                    // The selected tax's text goes to GroupName and its Value2 to Extra1 of the
                    // row twelve from the end of the grid. If no item is selected, the cast yields
                    // null, reading Text throws and the catch reports it.
                    dataGridView1[(int)Columns.GroupName, dataGridView1.Rows.Count - 12].Value = ((Weldano.AmisysItem)cmbTax3.SelectedItem).Text.ToString();
                    dataGridView1[(int)Columns.Extra1, dataGridView1.Rows.Count - 12].Value = ((Weldano.AmisysItem)cmbTax3.SelectedItem).Value2.ToString();

                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// This method has no catch, so errors reach the caller. The selected sales item's Text2
        /// becomes the prefix, the data layer returns the next number for that prefix, and that
        /// number, parsed as an int, is turned into the displayed invoice number.
        /// </summary>
        public void Get_InvNo()
        {
            string lstrPreInv = ((AmisysItem)cmbSales.SelectedItem).Text2.ToString();
            txtPrefix.Text = lstrPreInv;
            string prefix_type = txtPrefix.Text;

            txtInvNo.Text = Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(prefix_type));

            // If the returned number is not an integer string, Convert.ToInt32 throws here.
            int invno = Convert.ToInt32(txtInvNo.Text.ToString());
            txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(invno);
            
        }

        /// <summary>
        /// Clears the globally selected customer, item, supplier and agent ids when the form
        /// closes.
        /// </summary>
        private void frmInvoiceNewForLornelio_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;


            // A fresh instance replaces the closed one in Program.frmZInvoiceNew, so the next open
            // uses a new form object.
            Program.frmZInvoiceNew = new frmInvoiceNewForLornelio();
        }

        /// <summary>
        /// Works like the payment terms list, but uses keyword group 67, a "FormType" caption and
        /// its own position and width.
        /// </summary>
        private void txtfromtype_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                ABM_6.MDI.frmList frmlist = new ABM_6.MDI.frmList();
                frmlist.strKeyCode = "FormType";
                frmlist.Text = "FormType";
                frmlist.intKeyNo = 67;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmlist.InputText = e.KeyCode.ToString();
                }
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    frmlist.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    frmlist.InputText = "";
                }
                List<Keyword> myList = new List<Keyword>();
                myList = Program.ObjKeywordDL.FillList(67);
                List<AmisysItem> aList = new List<AmisysItem>();
                for (int i = 0; i < myList.Count; i++)
                {
                    aList.Add(new AmisysItem(myList[i].KeyValue__Z_KeyValue, myList[i].GrpNo__Z_GrpNo));
                }
                frmlist.Myitems = aList;
                frmlist.X_Axis = gbWork.Location.X + 145;
                frmlist.Y_Axis = gbWork.Location.Y + 70;
                frmlist.W_Width = 320;
                frmlist.H_Height = 350;
                frmlist.ShowDialog();
                var selItem = frmlist.SelItem;
                txtfromtype.Text = selItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Disposes the components container, when one exists, before the base form releases its
        /// own resources.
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
