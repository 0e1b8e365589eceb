/*
 * Fills the sales invoice grid from one or more challans, looking up each line's GST rate in its
 * HSN rate slabs, and hands the grid to an external GST calculation that fills in totals. After a
 * save, it sends invoice SMS messages to customer or agent mobile numbers picked in a dialog and
 * logs each accepted message to a CSV file. The rest is form event handling: it builds the
 * formatted invoice number, looks items up by barcode, sets the TCS row, picks an order, and
 * offers keyword lists for item remarks. Several handlers call each other through TextChanged
 * events, so setting txtOrderNo or txtRate from code also starts the grid refill or the GST
 * recalculation.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ABM6_Item;
using ABM6_Account;
using ABM_6.Forms.Account;
using ABM6_Challan;
using ABM6_Quote.Defination;
using ABM6_Invoice.Defination;
using ABM6_Invoice;
using System.Reflection;
using Weldano;
using IxveRix.Defination;
using ABM_6.Forms.Order;
using ABM_6.MDI;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using IxveRix;
using ABM_6.Forms;
using ClassLibrary1;
namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressDiscNew : Form
    {
        #region Fill Datatable data
        /// <summary>
        /// Builds the invoice header from the first challan that Read_ChallanForInvoice returns for
        /// Id, then adds one grid row per challan transaction. Those transactions are read with the
        /// form's strChallanId field, not with Id. If the lookup returns no challans, indexing item
        /// 0 throws, and the catch shows and logs the error.
        /// </summary>
        public void Fill_DirectData_FromChallan(string Id)
        {


            try
            {

                List<ABM6_Challan.Defination.Challan> ObjChallanList = new List<ABM6_Challan.Defination.Challan>();
                ABM6_Challan.Defination.Challan baseObjCh = new ABM6_Challan.Defination.Challan();
                // The company INI flag custmoreFlag defaults to "F". Only the exact value "T"
                // locks the customer list and the challan-number box, so the filled values can't
                // be changed.
                string isfill = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
                if (isfill == "T")
                {
                    alstcustomerNew.Enabled = false;
                    txtChallanNo.Enabled = false;
                }
                else {
                    alstcustomerNew.Enabled = true;
                    txtChallanNo.Enabled = true;
                }
                ObjChallanList = ObjChallanDL.Read_ChallanForInvoice(Id);
                baseObjCh = ObjChallanList[0];
               
                string challanNos="";
                string BundleNo = "";
                // Every selected challan adds its number and bale number followed by a comma. The
                // trailing comma is cut off below, so challans 12 and 15 give "12,15".
                for (int i = 0; i < ObjChallanList.Count; i++)
                {
                    challanNos += ObjChallanList[i].InvoiceNumber__IM_InvoiceNo + ",";
                    BundleNo += ObjChallanList[i].BaleNo__IM_BaleNo + ",";
                    
                }
               
                    if (challanNos.Length > 0)
                    {
                        challanNos = challanNos.Substring(0, challanNos.Length - 1);
                    }
                    if (BundleNo.Length > 0) {
                        BundleNo = BundleNo.Substring(0, BundleNo.Length - 1);
                    }
               
                txtChallanNo.Text = challanNos.ToString();
                txtBaleNo.Text = BundleNo.ToString();
                // int.Parse on the ToString of the stored id throws for an empty or non-numeric
                // value. The method then stops at this point with the header only partly filled.
                alstcustomerNew.SelId = int.Parse(baseObjCh.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = baseObjCh.CustName.ToString();
                txtLrNo.Text = baseObjCh.LRNo__IM_LRNo.ToString();

                // Setting this text raises txtOrderNo_TextChanged. When SaveFlag is "New", that
                // handler runs Fillgv_AgainOrder before the rest of this method goes on.
                txtOrderNo.Text = baseObjCh.OrderNo__IM_OrderNo.ToString();
                // The bale count comes from the form's SelectedChallanNo field, not from the
                // number of challans read above.
                txtNoOfBales.Text = SelectedChallanNo.ToString();
                dtpDate.Value = baseObjCh.Date__IM_Date;

                dtpChallanDate.Value = baseObjCh.Date__IM_Date;
                dtpLrDate.Value = baseObjCh.LRDate__IM_LRDate;

                alstAgent.SelId = int.Parse(baseObjCh.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = baseObjCh.AgentName.ToString();

                alstHaste.SelId = baseObjCh.HasteId__IM_HasteId;
                alstHaste.SelText = baseObjCh.HasteName;
                txtDeliveryAt.Text = baseObjCh.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = baseObjCh.Remarks1__IM_Remarks1;
                txtTranRemarks.Text = baseObjCh.Remarks2__IM_Remarks2;
                txtTransport.Text = baseObjCh.TransportName__IM_Transport.ToString();

                ABM6_Item.ItemGroup ObjItemGroup = new ItemGroup();
                ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                List<ChallanTransaction> ObjChallanTrans = new List<ChallanTransaction>();
                ObjChallanTrans = ObjChallanDL.Read_Transaction_Data_ForInvoice(strChallanId);
                int groupNo=0;
                // Intra-state (CGST plus SGST) is chosen when the party's GST state code is blank
                // or equals the company's own state code. Any other code counts as inter-state and
                // fills only IGST. For example, with a company state of 24, a party code of 24 or
                // "" gives CGST/SGST, and 27 gives IGST.
                bool isInterState = true;
                if (txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode)
                {
                    isInterState = false;
                }
                // The flag stays false while rows are written and is set back to true only after
                // the grid calculation below has run.
                blnGridChanged = false;
                for (int i = 0; i < ObjChallanTrans.Count; i++)
                {
                    // Rows are inserted at i + 1, so row 0 keeps its place and transaction i goes
                    // to grid row i + 1, with the serial number i + 1 in column 0.
                    dataGridView1.Rows.Insert(i + 1,1);
                    dataGridView1[0, i + 1].Value = (i + 1);
                    // Each item is read again to get its group number and group name, which are
                    // not part of the transaction record.
                    int ItemID = Convert.ToInt32(ObjChallanTrans[i].ItemId__IT_ItemId.ToString());
                    ObjItem = Program.ObjItemDL.ReadItem(ItemID);
                    groupNo = Convert.ToInt32(ObjItem.GroupNo__IM_GrpNo.ToString());
                    dataGridView1[1, i + 1].Value = alstcustomerNew.SelId;
                    dataGridView1[2, i + 1].Value =(int)groupNo;
                    dataGridView1[3, i + 1].Value = ObjItem.GroupName;
                    dataGridView1[4, i + 1].Value = ObjChallanTrans[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = ObjChallanTrans[i].ItemName.ToString();
                    // Column 10 is marked "I" on every row that comes from a challan transaction.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[6, i + 1].Value = ObjChallanTrans[i].Id__IT_Id.ToString();
                    dataGridView1[7, i + 1].Value = ObjChallanTrans[i].Desc2__IT_Desc2;
                    dataGridView1[21, i + 1].Value = ObjChallanTrans[i].Desc3__IT_Desc3.ToString();
                    dataGridView1[23, i + 1].Value = ObjChallanTrans[i].Desc4__IT_Desc4;
                    dataGridView1[24, i + 1].Value = ObjChallanTrans[i].Godown__IT_Godown;

                    dataGridView1[31, i + 1].Value = ObjChallanTrans[i].RateType__IT_RateType.ToString();
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(ObjChallanTrans[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(ObjChallanTrans[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(ObjChallanTrans[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[32, i + 1].Value = ObjChallanTrans[i].StockQty__IT_StockQty.ToString();
                    // Column 33 was already set as a double above. This later assignment is the
                    // one that stays, holding the Pcs value as a string.
                    dataGridView1[33, i + 1].Value = ObjChallanTrans[i].Pcs__IT_Pcs.ToString();
                    dataGridView1[34, i + 1].Value = ObjChallanTrans[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = ObjChallanTrans[i].SubTotal__IT_SubTotal.ToString();
                      
                    // The form-level Discount value is copied into both discount columns, 40 and
                    // 41, of every line, whatever the challan line carried.
                    dataGridView1[40, i + 1].Value = Discount.ToString();
                    dataGridView1[41, i + 1].Value = Discount.ToString();
                    dataGridView1[12, i + 1].Value = ObjChallanTrans[i].HSNId__IT_HSNId.ToString();
                    dataGridView1[11, i + 1].Value = ObjChallanTrans[i].HSNCode.ToString();

                    // A line whose HSN id is zero or less skips the rate lookup and keeps the tax
                    // columns 46, 48 and 50 as they were.
                    if (ObjChallanTrans[i].HSNId__IT_HSNId > 0)
                    {

                        System.Data.DataTable dtTemp = new System.Data.DataTable();
                        Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref dtTemp, ObjChallanTrans[i].HSNId__IT_HSNId);

                        for (int j = 0; j < dtTemp.Rows.Count; j++)
                        {

                            // Each HSN master row is a rate slab. A slab applies when StartRate <=
                            // Rate <= EndRate, and the search stops at the first such match.
                            double StartRate = 0, EndRate = 0, Rate = 0;

                            Rate = ObjChallanTrans[i].Rate__IT_Rate;
                            StartRate = double.Parse(dtTemp.Rows[j]["HT_StartRate"].ToString());
                            EndRate = double.Parse(dtTemp.Rows[j]["HT_EndRate"].ToString());

                            // For example, with slabs (0 to 1000) and (1000 to 0), a rate of 500
                            // matches the first slab here and the loop breaks. A rate of 1500
                            // misses the first slab and falls through to the open-ended check on
                            // the second.
                            if (StartRate <= Rate && EndRate >= Rate)
                            {
                                // chkIsIGST picks the export columns of the slab (the *Export
                                // fields) over the normal ones, both for the CGST/SGST pair and
                                // for IGST.
                                if (!isInterState)
                                {
                                    if (!chkIsIGST.Checked)
                                    {
                                        dataGridView1[46, i + 1].Value = dtTemp.Rows[j]["HT_CGST"].ToString();
                                        dataGridView1[48, i + 1].Value = dtTemp.Rows[j]["HT_SGST"].ToString();
                                    }
                                    else
                                    {
                                        dataGridView1[46, i + 1].Value = dtTemp.Rows[j]["HT_CGSTExport"].ToString();
                                        dataGridView1[48, i + 1].Value = dtTemp.Rows[j]["HT_SGSTExport"].ToString();
                                    }
                                }
                                else
                                {
                                    if (!chkIsIGST.Checked)
                                    {
                                        dataGridView1[50, i + 1].Value = dtTemp.Rows[j]["HT_IGST"].ToString();
                                    }
                                    else
                                    {
                                        dataGridView1[50, i + 1].Value = dtTemp.Rows[j]["HT_IGSTExport"].ToString();
                                    }
                                }

                                break;
                            }
                            else if (EndRate == 0)
                            {
                                if (!isInterState)
                                {
                                    if (!chkIsIGST.Checked)
                                    {
                                        dataGridView1[46, i + 1].Value = dtTemp.Rows[j]["HT_CGST"].ToString();
                                        dataGridView1[48, i + 1].Value = dtTemp.Rows[j]["HT_SGST"].ToString();
                                    }
                                    else
                                    {
                                        dataGridView1[46, i + 1].Value = dtTemp.Rows[j]["HT_CGSTExport"].ToString();
                                        dataGridView1[48, i + 1].Value = dtTemp.Rows[j]["HT_SGSTExport"].ToString();
                                    }
                                }
                                else
                                {
                                    if (!chkIsIGST.Checked)
                                    {
                                        dataGridView1[50, i + 1].Value = dtTemp.Rows[j]["HT_IGST"].ToString();
                                    }
                                    else
                                    {
                                        dataGridView1[50, i + 1].Value = dtTemp.Rows[j]["HT_IGSTExport"].ToString();
                                    }
                                }

                            }


                        }
                    }

                }
              
                // The external calculation gets the grid by reference and works out the line
                // amounts, taxes and total rows from the columns filled above.
                Weldano.AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);

                blnGridChanged = true;
                int count = dataGridView1.Rows.Count;
                // After the calculation, the pieces and invoice total are read from the last grid
                // row, columns 28 and 55. A null in either cell throws here, and the catch handles
                // it.
                txtP.Text = dataGridView1[28, count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[55, count - 1].Value.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion

        #region GST Event
        /// <summary>
        /// A new rate can move a line into a different HSN slab, so the HSN selection is run again
        /// before GST is recalculated.
        /// </summary>
        private void txtRate_TextChanged(object sender, EventArgs e)
        {

            alstHSNCode_SelIndexChanged();
            GST_Fuction();
        }
        
        #endregion

        private void alstHSNCode_Enter(object sender, EventArgs e)
        {
            // The Enter handlers record in a shared global which kind of list last took focus:
            // "HC" for HSN code, "I" for item, "C" for customer.
            Program.FormTypeFlag = "HC";
        }

        private void alstItem_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "I";
        }

        private void alstcustomerNew_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "C"; 
        }
        #region SMS

        /// <summary>
        /// Shows the SMS picker and sends the customer templates first, then the agent templates,
        /// each for the saved invoice Id. The picker's Item/ItemA arrays only set how many
        /// templates are sent. The matching description arrays are indexed with the same i, so they
        /// must be at least as long.
        /// </summary>
        private void SMS_AfterSave(long Id)
        {
            try
            {
                string[] Item, CSMSDes, AItem, aSMSDes;

                ABM_6.Forms.Invoice.frmsms newfrm = new ABM_6.Forms.Invoice.frmsms();
                bool Flag = false;
                newfrm.ShowDialog();
                Item = newfrm.Item;
                CSMSDes = newfrm.SMSDescription;

                AItem = newfrm.ItemA;
                aSMSDes = newfrm.SMSAgentDescriptionAgent;

                if (Item != null && Item.Length > 0)
                {
                    for (int i = 0; i < Item.Length; i++)
                    {
                        // sendSMS returns true when it had to stop (no mobile number, or an
                        // error). This method then returns at once, so no later template is sent
                        // and the "OK" message is not shown.
                        Flag = sendSMS(CSMSDes[i], "C", Id.ToString());
                        if (Flag == true)
                            return;
                    }
                }


                if (AItem != null && AItem.Length > 0)
                {
                    for (int i = 0; i < AItem.Length; i++)
                    {
                        Flag = sendSMS(aSMSDes[i], "A", Id.ToString());
                        if (Flag == true)
                            return;
                    }
                }
                MessageBox.Show("OK");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Looks up the invoices in strInvoicesList and their accounts. The "C" flag reads customer
        /// accounts, and any other flag reads agent accounts. An empty list string sends nothing
        /// and returns false. ObjAccList is filled by reference and paired with ObjInvoiceList by
        /// index, so account i belongs to invoice i.
        /// </summary>
        public bool sendSMS(string SMSDesc, string strFlag, string strInvoicesList)
        {
            try
            {
                bool Flag = false;
                List<ABM6_Account.Account> ObjAccList = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> ObjInvoiceList = new List<ABM6_Invoice.Defination.Invoice>();

                if (strInvoicesList != "")
                {

                    if (strFlag == "C")
                    {
                        ObjInvoiceList = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref ObjAccList, strInvoicesList);
                    }
                    else
                    {
                        ObjInvoiceList = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref ObjAccList, strInvoicesList);
                    }

                    for (int i = 0; i < ObjInvoiceList.Count; i++)
                    {
                        // All five mobile fields are joined here only to test whether the account
                        // has any number at all. The joined value is never sent.
                        string MobileNo = "";
                        if (ObjAccList[i].AccDetails.CtMob1__AD_CtMob1 != null && ObjAccList[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            MobileNo = ObjAccList[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        if (ObjAccList[i].AccDetails.CtMob2__AD_CtMob2 != null && ObjAccList[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            MobileNo = MobileNo + ObjAccList[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                        }
                        if (ObjAccList[i].AccDetails.CtMob3__AD_CtMob3 != null && ObjAccList[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            MobileNo = MobileNo + ObjAccList[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                        }
                        if (ObjAccList[i].AccDetails.CtMob4__AD_CtMob4 != null && ObjAccList[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            MobileNo = MobileNo + ObjAccList[i].AccDetails.CtMob4__AD_CtMob4.ToString();
                        }
                        if (ObjAccList[i].AccDetails.CtMob5__AD_CtMob5 != null && ObjAccList[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            MobileNo = MobileNo + ObjAccList[i].AccDetails.CtMob5__AD_CtMob5.ToString();
                        }
                      
                        // An account with no number stops the whole run. Later invoices in the
                        // list are skipped and true is returned, which also stops SMS_AfterSave.
                        if (MobileNo == "")
                        {
                            MessageBox.Show("Enter  Number First");
                            Flag = true;
                            return true;
                        }

                        // The invoice fields are packed once per invoice and reused for every
                        // number of that account.
                        SmsVariable Var = new SmsVariable();
                        Var.Prefix = ObjInvoiceList[i].Prefix__IM_Prefix;
                        Var.InvNo = ObjInvoiceList[i].InvNo__IM_InvNo;
                        Var.InvoiceNo = ObjInvoiceList[i].InvoiceNumber__IM_InvoiceNo;
                        Var.InvDate = ObjInvoiceList[i].Date__IM_Date;
                        Var.LrNo = ObjInvoiceList[i].LRNo__IM_LRNo;
                        Var.LrDate = ObjInvoiceList[i].LRDate__IM_LRDate;
                        Var.Amount = ObjInvoiceList[i].BillAmt__IM_BillAmt;
                        Var.TransportName = ObjInvoiceList[i].TransportName__IM_Transport;
                        Var.CustName = ObjInvoiceList[i].CustName;
                        Var.AgentName = ObjInvoiceList[i].AgentName;

                        // Each filled mobile field gets its own message, so an account with
                        // numbers in Mob1 and Mob3 receives two sends with the same text.
                        if (ObjAccList[i].AccDetails.CtMob1__AD_CtMob1 != null && ObjAccList[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            MobileNo = ObjAccList[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                            Send_Message(SMSDesc, MobileNo, ObjInvoiceList[i].InvNo__IM_InvNo.ToString(), Var);
                        }
                        if (ObjAccList[i].AccDetails.CtMob2__AD_CtMob2 != null && ObjAccList[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            MobileNo = ObjAccList[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                            Send_Message(SMSDesc, MobileNo, ObjInvoiceList[i].InvNo__IM_InvNo.ToString(), Var);
                        }
                        if (ObjAccList[i].AccDetails.CtMob3__AD_CtMob3 != null && ObjAccList[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            MobileNo = ObjAccList[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                            Send_Message(SMSDesc, MobileNo, ObjInvoiceList[i].InvNo__IM_InvNo.ToString(), Var);
                        }
                        if (ObjAccList[i].AccDetails.CtMob4__AD_CtMob4 != null && ObjAccList[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            MobileNo = ObjAccList[i].AccDetails.CtMob4__AD_CtMob4.ToString();
                            Send_Message(SMSDesc, MobileNo, ObjInvoiceList[i].InvNo__IM_InvNo.ToString(), Var);
                        }
                        if (ObjAccList[i].AccDetails.CtMob5__AD_CtMob5 != null && ObjAccList[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            MobileNo = ObjAccList[i].AccDetails.CtMob5__AD_CtMob5.ToString();
                            Send_Message(SMSDesc, MobileNo, ObjInvoiceList[i].InvNo__IM_InvNo.ToString(), Var);
                        }
                    }
                }
                return Flag;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning true after an error makes the caller stop sending the remaining
                // templates.
                return true;
            }
        }

        /// <summary>
        /// The message is logged only when the gateway returns exactly "OK". Each log line is a
        /// CSV of number and text, placed under SMS\Outbox in the application folder.
        /// </summary>
        public void Send_Message(string Desc, string Number, string InvNo, SmsVariable clsVariable)
        {

            // The final text comes from the template Desc merged with the company name and the
            // invoice fields in clsVariable.
            string SaleOrderMassage = Weldano.sms.Create_Message_Invoice(Desc, Program.CmpName, clsVariable);

            string Msg = "";

            // Only the exact reply "OK" counts as success. Any other gateway reply skips the
            // logging below without any message to the user.
            Msg = Weldano.sms.SendSMS_GateWay_New(Number, SaleOrderMassage, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
            if (Msg == "OK")
            {
                string outputPath = AppDomain.CurrentDomain.BaseDirectory;
                // Both levels of the SMS\Outbox folder are created if they are missing before the
                // file is opened.
                if (!Directory.Exists(outputPath + "\\SMS"))
                {
                    Directory.CreateDirectory(outputPath + "\\SMS");
                }
                if (!Directory.Exists(outputPath + "\\SMS\\Outbox"))
                {
                    Directory.CreateDirectory(outputPath + "\\SMS\\Outbox");
                }

                //Datetoformat                
                string dataToFileName = DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_" +
                DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");
                //Datetoformat
                string fPath = outputPath + "SMS\\Outbox\\" + Program.CmpCode.ToString() + "_" + dataToFileName + "_" + InvNo + ".csv";

                // FileMode.Append creates the file if needed or adds to it, so a number that
                // shares a file name with an earlier send gets an extra line.
                FileStream fs = new FileStream(fPath, FileMode.Append, FileAccess.Write);
                StreamWriter sw = new StreamWriter(fs);
                // Only the local copy of Desc is changed. The logged line is the number and the
                // unmerged template text, not the merged message that was sent.
                Desc = Number + "," + Desc;

                sw.WriteLine(Desc);
                // Closing the writer flushes the line and closes the underlying FileStream as
                // well.
                sw.Close();
            }
        }
        #endregion
        #region Datagridview_DataError
        /// <summary>
        /// Stops the grid's default error display only when the failing cell's value is null and
        /// the exception text is one of three exact framework messages. Any other message, or a
        /// non-null value, keeps the default handling. The match depends on the exact wording of
        /// those messages.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (e.Exception.Message == "Formatted value of the cell has a wrong type.")
            {
                var value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;

                if (value == null)
                {
                    e.ThrowException = false;
                }
            }

            else if (e.Exception.Message == " is not a valid value for Boolean.")
            {
                var value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (value == null)
                {
                    e.ThrowException = false;
                    return;
                }
            }

            // This check is separate from the two above, so it also runs after the first branch.
            // The Boolean branch returns early and never reaches it.
            if (e.Exception.Message == "The value provided for the DataGridViewCheckBoxCell has the wrong type.")
            {
                var value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;

                if (value == null)
                {
                    e.ThrowException = false;
                }
            }
        }

        #endregion

        /// <summary>
        /// A change in registration type changes which GST applies, so the tax columns are
        /// recalculated.
        /// </summary>
        private void cmbRegisterd_SelectedIndexChanged(object sender, EventArgs e)
        {
            GST_Fuction();
        }

        private void alstTransport_SelIndexChanged()
        {
            try
            {
                // The picked transport's id goes into the shared SelectedSupplierId global as well
                // as into this form's text box.
                Program.oGlobal.SelectedSupplierId = alstTransport.SelId;
                txtTransport.Text = alstTransport.SelText;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Places the transport popup relative to the gbWork group box and limits it to the
        /// transport account group of the second company connection.
        /// </summary>
        private void alstTransport_ShowList()
        {
            alstTransport.X_Axis = gbWork.Location.X + 580;
            alstTransport.Y_Axis = gbWork.Location.Y + 130;
            alstTransport.W_Width = 420;
            alstTransport.H_Height = 350;

            alstTransport.objCmp = Program.MyCmp2;
            alstTransport.GrpNo = Program.oGlobal.GrpTransport.ToString();
            alstTransport.strSectionName = "UserAccountList12";
        }

        private void txtPrefix_TextChanged(object sender, EventArgs e)
        {
            Set_strInvoiceNo();
        }

        /// <summary>
        /// Fills a template from the INI, whose default is "PFX-INVOICENO-SFX". PFX, INVOICENO and
        /// INVNO are replaced by the prefix, full invoice number and short invoice number boxes.
        /// For example, prefix "GS", number "125" and suffix "A" give "GS-125-A".
        /// </summary>
        public void Set_strInvoiceNo()
        {
            try
            {
                string strInvoiceFormat = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "strInvoiceFormat", "PFX-INVOICENO-SFX");

                strInvoiceFormat = strInvoiceFormat.Replace("PFX", txtPrefix.Text.ToString());
                strInvoiceFormat = strInvoiceFormat.Replace("INVOICENO", txtInvoiceNo.Text.ToString());
                strInvoiceFormat = strInvoiceFormat.Replace("INVNO", txtInvNo.Text.ToString());
                // With an empty suffix, "-SFX" is removed together with its dash, so "GS", "125"
                // and "" give "GS-125".
                if (txtSuffix.Text.Length > 0)
                {
                    strInvoiceFormat = strInvoiceFormat.Replace("SFX", txtSuffix.Text.ToString());
                }
                else
                {
                    strInvoiceFormat = strInvoiceFormat.Replace("-SFX", "");
                }
                txtStrInvNo.Text = strInvoiceFormat;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void txtBarCode_Leave(object sender, EventArgs e)
        {
            try
            {
                // The barcode is uppercased before lookup. When nothing is found, the item and
                // rate are cleared and focus moves to the item list. Any exception here is
                // shown and logged.
                if (txtBarCode.Text.Trim().Length > 0)
                {
                    // The barcode is trimmed only for the emptiness test. The lookup uses the
                    // untrimmed text in upper case.
                    string strBarCode = txtBarCode.Text.ToString().ToUpper();
                    System.Data.DataTable dt = new System.Data.DataTable();
                    Program.ObjItemDL.Read_ItemFromBarcode(strBarCode, ref dt);
                    if (dt.Rows.Count == 0)
                    {
                        MessageBox.Show("Item is not available for this barcode");
                        alstItem.SelText = "";
                        alstItem.SelId = 0;
                        txtRate.Text = "";
                        alstItem.Focus();
                    }
                    else
                    {
                        // When the barcode matches several rows, only the first is used. The group
                        // id is set on the list before the item id.
                        int grpNo = int.Parse(dt.Rows[0]["IM_GrpNo"].ToString());
                        int itemId = int.Parse(dt.Rows[0]["IM_ItemId"].ToString());
                        alstItem.SelText = dt.Rows[0]["IM_ItemName"].ToString();
                        alstItem.SelGroupId = grpNo;
                        alstItem.SelId = itemId;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void gbMain_Enter(object sender, EventArgs e)
        {

        }

        private void txtpymtdays_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs only when the INI flag RemarksMini is "T". It opens a picker with keyword group 24
        /// and writes the picked text into the remarks box.
        /// </summary>
        private void txtItemRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "RemarksMini", "F") == "T")
            {
                AmisysItem SelectedItem;

                frmList myForm1 = new frmList();
                myForm1.strKeyCode = "Size";
                myForm1.intKeyNo = 24;
                // Key values 65 to 90 are the letters A to Z. Only a letter key is passed to the
                // picker as the starting search text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                { myForm1.InputText = e.KeyCode.ToString(); }

                List<Keyword> SelectItems = new List<Keyword>();
                SelectItems = Program.ObjKeywordDL.FillList((int)24);

                List<AmisysItem> My_Items = new List<AmisysItem>();

                for (int i = 0; i < SelectItems.Count; i++)
                {
                    // Each keyword becomes a list entry with its value as text and its group
                    // number as id.
                    My_Items.Add(new AmisysItem(SelectItems[i].KeyValue__Z_KeyValue, (long)SelectItems[i].GrpNo__Z_GrpNo));
                }

                myForm1.Myitems = My_Items;
                myForm1.X_Axis = txtItemRemarks.Location.X + 130;
                myForm1.Y_Axis = txtItemRemarks.Location.Y;
                myForm1.W_Width = 320;
                myForm1.H_Height = 350;
                // Pressing Enter tells the picker it was opened by Enter rather than by typing a
                // letter.
                if (e.KeyCode == Keys.Return) myForm1.EnterKeyPressed = true; else myForm1.EnterKeyPressed = false;

                myForm1.ShowDialog();
                SelectedItem = myForm1.SelItem;
                txtItemRemarks.Text = SelectedItem.Text;
                // After the picked text is written, a TAB keystroke moves focus to the next
                // control.
                SendKeys.Send("{TAB}");
            }
        }

        private void label14_Click(object sender, EventArgs e)
        {

        }

        private void cmbtcs_SelectedIndexChanged(object sender, EventArgs e)
        {
            set_tcsper();
        }

        /// <summary>
        /// Expects the TCS row to be the eighth row from the bottom of the grid. When TCS is "Yes"
        /// it puts TcsPer into the rate column 34, and otherwise "0", but only while that row is
        /// visible.
        /// </summary>
        public void set_tcsper()
        {
            if (dataGridView1.Rows.Count > 0)
            {
                if (cmbtcs.Text == "Yes")
                {
                    // The code only checks that the grid has at least one row. A grid with fewer
                    // than eight rows gives a negative index here, which this method does not
                    // catch.
                    if (dataGridView1.Rows[dataGridView1.Rows.Count - 8].Visible)
                    {
                        dataGridView1[34, dataGridView1.Rows.Count - 8].Value = TcsPer;
                    }
                }
                else
                {
                    if (dataGridView1.Rows[dataGridView1.Rows.Count - 8].Visible)
                    {
                        dataGridView1[34, dataGridView1.Rows.Count - 8].Value = "0";
                    }
                }
            }
        }

        private void label11_Click(object sender, EventArgs e)
        {

        }

        private void btnOrder_Click(object sender, EventArgs e)
        {
            // The customer id and the order prefix from the INI (default "O") are handed to the
            // order picker before the customer check. The picker only opens when a customer has
            // been selected.
            frm.CustId = alstcustomerNew.SelId;
            string Order = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesOrderNew", "Prefix", "O");
            frm.Type = Order;
            if (alstcustomerNew.SelId <= 0)
            {
                MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                alstcustomerNew.Focus();

            }
            else
            {
                // In Edit mode the picker also receives the order id and grid line id being
                // edited.
                if (SaveFlag == "Edit")
                {
                    frm.EditOrderId = EditOrderId;
                    frm.EditITID = GvId;
                }
                frm.ShowDialog();
                if (frm.SelectedOrderId > 0)
                {
                    // Clearing and then setting the text raises txtOrderNo_TextChanged twice. In
                    // New mode each raise refills the grid from the order.
                    txtOrderNo.Text = "";
                    SelectedOrderId = frm.SelectedOrderId;
                    txtOrderNo.Text = frm.SelectedOrderNo;
                    txtOrderNo.Enabled = false;
                }


            }
        }

        /// <summary>
        /// Every text change, whether typed or set from code, refills the grid from the order, but
        /// only while SaveFlag is "New".
        /// </summary>
        private void txtOrderNo_TextChanged(object sender, EventArgs e)
        {
            if (SaveFlag == "New")
            {
                Fillgv_AgainOrder();
            }
        }
    }
}
