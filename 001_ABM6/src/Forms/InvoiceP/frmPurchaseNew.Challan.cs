using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_Challan.DataLayer;

namespace ABM_6.Forms.InvoiceP
{
    /// <summary>
    /// The purchase bill filled from ticked purchase challans: the members the challan lists'
    /// "Generate Purchase" sets and calls (frmListPurchaseChallan, frmPurchaseChallanTMTList,
    /// frmSalesChallanGSTList, frmChallanSupplierWiseItems), written as frmPurchaseNewVAT has
    /// them, on this screen's controls and grid ([PurchaseInvoiceNew]).
    /// </summary>
    public partial class frmPurchaseNew
    {
        public string DirectFlag = "F";
        public int SelectedChallanNo = 0;
        ABM6_Challan.DataLayer.PChallanDL ObjChallanPDL = new PChallanDL(Program.MyCmp2, Program.oGlobal);

        /// <summary>
        /// Fills the header from the first of the challans Id (a comma list) and puts their item
        /// lines below the grid's header row; the challan ids (strChallanId) go with the bill, so
        /// its save marks them cleared.
        /// </summary>
        public void Fill_DirectData_FromChallan(string Id)
        {
            try
            {
                List<ABM6_Challan.Defination.PChallan> objPchallan = new List<ABM6_Challan.Defination.PChallan>();
                ABM6_Challan.Defination.PChallan objchallan = new ABM6_Challan.Defination.PChallan();
                // With the company's SalesInvoiceNew custmoreFlag "T" the supplier stays the
                // challan's.
                string strcustFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
                if (strcustFlag == "T")
                {
                    this.alstCustomer.Enabled = false;
                }
                else
                {
                    this.alstCustomer.Enabled = true;
                }

                objPchallan = ObjChallanPDL.Read_ChallanForInvoice(Id);
                objchallan = objPchallan[0];

                string strChallanNo = ""; string strBaleNo = "";
                for (int i = 0; i < objPchallan.Count; i++)
                {
                    strChallanNo = strChallanNo + objPchallan[i].CustRefNo__IM_CustRefNo + ",";
                    strBaleNo = strBaleNo + objPchallan[i].BaleNo__IM_BaleNo + ",";
                }
                if (strChallanNo.Length > 0) { strChallanNo = strChallanNo.Substring(0, strChallanNo.Length - 1); }
                if (strBaleNo.Length > 0) { strBaleNo = strBaleNo.Substring(0, strBaleNo.Length - 1); }
                this.txtChallanNo.Text = strChallanNo;
                this.txtBaleNo.Text = strBaleNo.ToString();
                alstCustomer.SelId = int.Parse(objchallan.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = objchallan.CustName.ToString();
                txtLrNo.Text = objchallan.LRNo__IM_LRNo.ToString();
                dtpDate.Value = objchallan.Date__IM_Date;
                dtpChallanDate.Value = objchallan.Date__IM_Date;
                // as Fill_ControlsWithData: a challan without LR number has no LR date
                if (objchallan.LRNo__IM_LRNo.ToString().Trim() != "")
                {
                    dtpLrDate.Value = objchallan.LRDate__IM_LRDate;
                }
                alstAgent.SelId = int.Parse(objchallan.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = objchallan.AgentName.ToString();
                txtTransport.Text = objchallan.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = objchallan.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = objchallan.Remarks1__IM_Remarks1;

                ABM6_Item.Item objItem = new ABM6_Item.Item();
                List<ABM6_Challan.PChallanTransaction> objOrdTrans = ObjChallanPDL.Read_Transaction_Data_ForInvoice(strChallanId);
                for (int ii = 0; ii < objOrdTrans.Count; ii++)
                {
                    // The lines go below row 0; "I" in column 10 marks an item line.
                    dataGridView1.Rows.Insert(ii + 1, 1);
                    dataGridView1[0, ii + 1].Value = ii + 1;
                    int intItemId = Convert.ToInt32(objOrdTrans[ii].ItemId__IT_ItemId.ToString());
                    objItem = Program.ObjItemDL.ReadItem(intItemId);
                    int intGrpId = Convert.ToInt32(objItem.GroupNo__IM_GrpNo.ToString());
                    dataGridView1[1, ii + 1].Value = this.alstCustomer.SelId;
                    dataGridView1[2, ii + 1].Value = intGrpId;
                    dataGridView1[3, ii + 1].Value = objItem.GroupName;
                    dataGridView1[4, ii + 1].Value = objOrdTrans[ii].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, ii + 1].Value = objOrdTrans[ii].ItemName.ToString();
                    dataGridView1[10, ii + 1].Value = "I";
                    dataGridView1[6, ii + 1].Value = objOrdTrans[ii].Desc1__IT_Desc1;
                    dataGridView1[7, ii + 1].Value = objOrdTrans[ii].Desc2__IT_Desc2;
                    dataGridView1[31, ii + 1].Value = objOrdTrans[ii].RateType__IT_RateType.ToString();
                    // this grid keeps a line's second remark in its bale number column
                    dataGridView1[23, ii + 1].Value = objOrdTrans[ii].Remark2__IT_Remark2.ToString();
                    dataGridView1[28, ii + 1].Value = Convert.ToDouble(objOrdTrans[ii].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, ii + 1].Value = Convert.ToDouble(objOrdTrans[ii].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[32, ii + 1].Value = objOrdTrans[ii].StockQty__IT_StockQty.ToString();
                    dataGridView1[33, ii + 1].Value = objOrdTrans[ii].Pcs__IT_Pcs.ToString();
                    dataGridView1[34, ii + 1].Value = objOrdTrans[ii].Rate__IT_Rate.ToString();
                    dataGridView1[35, ii + 1].Value = objOrdTrans[ii].SubTotal__IT_SubTotal.ToString();
                }
                this.txtTotal.Text = objchallan.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
