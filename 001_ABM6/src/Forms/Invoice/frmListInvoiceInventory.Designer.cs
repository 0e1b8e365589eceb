using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ABM_6.Forms.Invoice
{
    partial class frmListInvoiceInventory
    {
        #region SMS
        public bool sendSMS_LRNo(string SMSDesc)
        {
            try
            {
                bool flag = false;
                int intRows = dataGridView1.Rows.Count;
                string SelInvNos = "";
                int intSelCnt = 0;
                for (int i = 0; i < intRows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long SelId = 0;
                        SelId = long.Parse(dataGridView1[2, i].Value.ToString());
                        SelInvNos = SelInvNos + SelId.ToString() + ",";
                        intSelCnt = intSelCnt + 1;
                    }
                }
                if (intSelCnt > 0)
                {
                    SelInvNos = SelInvNos.Substring(0, SelInvNos.Length - 1); ;
                }
                else
                {
                    SelInvNos = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                List<ABM6_Account.Account> objAccount = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> listRecord = new List<ABM6_Invoice.Defination.Invoice>();
                if (SelInvNos != "")
                {
                    listRecord = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref objAccount, SelInvNos);
                    for (int i = 0; i < listRecord.Count; i++)
                    {
                        string SmsDes = SMSDesc;
                        string SmsTags = "";
                        string SmsMessageStr = "";
                        string Num1 = "";
                        if (objAccount[i].AccDetails.CtMob1__AD_CtMob1 != null && objAccount[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            Num1 = objAccount[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        if (Num1 == "")
                        {
                            MessageBox.Show("Enter Customer Number First");
                            flag = true;
                            return true;
                        }
                        bool bMessage = SmsDes.Contains("@");
                        int ii = 0;
                        while (bMessage == true)
                        {
                            ii = ii + 1;
                            string STag = "";
                            int PosTags = SmsDes.IndexOf("@");
                            STag = SmsDes.Substring(0, PosTags);
                            SmsMessageStr = SmsMessageStr + STag;
                            SmsDes = SmsDes.Substring(PosTags);
                            int PosSpace = SmsDes.IndexOf(" ");
                            if (PosSpace > 0)
                            {
                                STag = SmsDes.Substring(0, PosSpace);
                                if (STag == "@trana")
                                {
                                    SmsMessageStr = SmsMessageStr + listRecord[i].TransportName__IM_Transport.ToString() + " ";
                                    SmsDes = SmsDes.Substring(PosSpace);
                                }
                                else if (STag == "@L.R.No.")
                                {
                                    SmsMessageStr = SmsMessageStr + listRecord[i].LRNo__IM_LRNo.ToString() + ". ";
                                    SmsDes = SmsDes.Substring(PosSpace);
                                }
                                else if (STag == "@LRDate.")
                                {
                                    SmsMessageStr = SmsMessageStr + listRecord[i].LRDate__IM_LRDate.ToString("dd-MM-yy") + ". ";
                                    SmsDes = SmsDes.Substring(PosSpace);
                                }
                                if (SmsDes == " @Cmpname.")
                                {
                                    SmsDes = "";
                                    SmsMessageStr = SmsMessageStr + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                if (SmsDes == "@Cmpname.")
                                {
                                    SmsDes = "";
                                    SmsMessageStr = SmsMessageStr + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            if (SmsDes.StartsWith("@"))
                            {
                                SmsMessageStr = SmsMessageStr + (PosSpace > 0 ? SmsDes.Substring(0, PosSpace) : SmsDes);
                                SmsDes = PosSpace > 0 ? SmsDes.Substring(PosSpace) : "";
                            }
                            bMessage = SmsDes.Contains("@");
                        }
                        SmsMessageStr = SmsMessageStr + SmsDes;
                        Send_Message(SmsMessageStr, Num1, listRecord[i].InvNo__IM_InvNo.ToString());
                    }
                }
                return flag;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }
        public bool sendSMS_Due(string SMSDesc)
        {
            bool flag;
            int intRows;
            string SelInvNos;
            int intSelCnt, i;
            long SelId;
            List<ABM6_Account.Account> objAccount;
            List<ABM6_Invoice.Defination.Invoice> listRecord;
            string SmsDes, MyString, SmsTags, SmsMessageStr, Num1;
            bool bMessage;
            int ii;
            string STag;
            int PosTags, PosSpace;
            string[] arrSMS;
            try
            {
                flag = false;
                intRows = dataGridView1.Rows.Count;
                SelInvNos = "";
                intSelCnt = 0;
                for (i = 0; i < intRows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        SelId = 0;
                        SelId = long.Parse(dataGridView1[2, i].Value.ToString());
                        SelInvNos = SelInvNos + SelId.ToString() + ",";
                        intSelCnt = intSelCnt + 1;
                    }
                }
                if (intSelCnt > 0)
                {
                    SelInvNos = SelInvNos.Substring(0, SelInvNos.Length - 1); ;
                }
                else
                {
                    SelInvNos = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                objAccount = new List<ABM6_Account.Account>();
                listRecord = new List<ABM6_Invoice.Defination.Invoice>();
                if (SelInvNos != "")
                {
                    listRecord = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref objAccount, SelInvNos);
                    for (i = 0; i < listRecord.Count; i++)
                    {
                        SmsDes = SMSDesc;
                        MyString = SMSDesc;
                        SmsTags = "";
                        SmsMessageStr = "";
                        Num1 = "";
                        if (objAccount[i].AccDetails.CtMob1__AD_CtMob1 != null && objAccount[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            Num1 = objAccount[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        if (Num1 == "")
                        {
                            MessageBox.Show("Enter Customer Number First");
                            flag = true;
                            return true;
                        }
                        bMessage = MyString.Contains("@");
                        ii = 0;
                        while (bMessage == true)
                        {
                            ii = ii + 1;
                            STag = "";
                            PosTags = MyString.IndexOf("@");
                            STag = MyString.Substring(0, PosTags);
                            SmsTags = SmsTags + STag;
                            MyString = MyString.Substring(PosTags);
                            PosSpace = MyString.IndexOf(" ");
                            if (PosSpace > 0)
                            {
                                STag = MyString.Substring(0, PosSpace);
                                if (STag == "@Invno")
                                {
                                    SmsTags = SmsTags + listRecord[i].Prefix__IM_Prefix + "-" + listRecord[i].InvNo__IM_InvNo.ToString() + " ";
                                    MyString = MyString.Substring(PosSpace);
                                }
                                else if (STag == "@Invdate")
                                {
                                    SmsTags = SmsTags + listRecord[i].Date__IM_Date.ToString("dd-MM-yy");
                                    MyString = MyString.Substring(PosSpace);
                                }
                                else if (STag == "@invamt")
                                {
                                    SmsTags = SmsTags + listRecord[i].BillAmt__IM_BillAmt.ToString() + " ";
                                    MyString = MyString.Substring(PosSpace);
                                }
                                if (MyString == "@Cmpname.")
                                {
                                    MyString = "";
                                    SmsTags = SmsTags + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                if (MyString == "@Cmpname.")
                                {
                                    MyString = "";
                                    SmsTags = SmsTags + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            if (MyString.StartsWith("@"))
                            {
                                SmsTags = SmsTags + (PosSpace > 0 ? MyString.Substring(0, PosSpace) : MyString);
                                MyString = PosSpace > 0 ? MyString.Substring(PosSpace) : "";
                            }
                            bMessage = MyString.Contains("@");
                        }
                        SmsTags = SmsTags + MyString;
                        Send_Message(SmsTags, Num1, listRecord[i].InvNo__IM_InvNo.ToString());
                    }
                }
                return flag;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }
        public bool sendSMS_LRNo_Agent(string SMSDesc)
        {
            try
            {
                bool flag = false;
                int intRows = dataGridView1.Rows.Count;
                string SelInvNos = "";
                int intSelCnt = 0;
                for (int i = 0; i < intRows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long SelId = 0;
                        SelId = long.Parse(dataGridView1[2, i].Value.ToString());
                        SelInvNos = SelInvNos + SelId.ToString() + ",";
                        intSelCnt = intSelCnt + 1;
                    }
                }
                if (intSelCnt > 0)
                {
                    SelInvNos = SelInvNos.Substring(0, SelInvNos.Length - 1); ;
                }
                else
                {
                    SelInvNos = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                List<ABM6_Account.Account> objAccount = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> listRecord = new List<ABM6_Invoice.Defination.Invoice>();
                if (SelInvNos != "")
                {
                    listRecord = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref objAccount, SelInvNos);
                    for (int i = 0; i < listRecord.Count; i++)
                    {
                        string SmsDes = SMSDesc;
                        string SmsTags = "";
                        string SmsMessageStr = "";
                        string Num1 = "";
                        if (objAccount[i].AccDetails.CtMob1__AD_CtMob1 != null && objAccount[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            Num1 = objAccount[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        if (Num1 == "")
                        {
                            MessageBox.Show("Enter Agent Number First");
                            flag = true;
                            return true;
                        }
                        bool bMessage = SmsDes.Contains("@");
                        int ii = 0;
                        while (bMessage == true)
                        {
                            ii = ii + 1;
                            string STag = "";
                            int PosTags = SmsDes.IndexOf("@");
                            STag = SmsDes.Substring(0, PosTags);
                            SmsMessageStr = SmsMessageStr + STag;
                            SmsDes = SmsDes.Substring(PosTags);
                            int PosSpace = SmsDes.IndexOf(" ");
                            if (PosSpace > 0)
                            {
                                STag = SmsDes.Substring(0, PosSpace);
                                if (STag == "@CustName")
                                {
                                    SmsMessageStr = SmsMessageStr + listRecord[i].CustName.ToString() + " ";
                                    SmsDes = SmsDes.Substring(PosSpace);
                                }

                                if (STag == "@trana")
                                {
                                    SmsMessageStr = SmsMessageStr + listRecord[i].TransportName__IM_Transport.ToString() + " ";
                                    SmsDes = SmsDes.Substring(PosSpace);
                                }
                                else if (STag == "@L.R.No.")
                                {
                                    SmsMessageStr = SmsMessageStr + listRecord[i].LRNo__IM_LRNo.ToString() + ". ";
                                    SmsDes = SmsDes.Substring(PosSpace);
                                }
                                else if (STag == "@LRDate.")
                                {
                                    SmsMessageStr = SmsMessageStr + listRecord[i].LRDate__IM_LRDate.ToString("dd-MM-yy") + ". ";
                                    SmsDes = SmsDes.Substring(PosSpace);
                                }
                                if (SmsDes == " @Cmpname.")
                                {
                                    SmsDes = "";
                                    SmsMessageStr = SmsMessageStr + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                if (SmsDes == "@Cmpname.")
                                {
                                    SmsDes = "";
                                    SmsMessageStr = SmsMessageStr + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            if (SmsDes.StartsWith("@"))
                            {
                                SmsMessageStr = SmsMessageStr + (PosSpace > 0 ? SmsDes.Substring(0, PosSpace) : SmsDes);
                                SmsDes = PosSpace > 0 ? SmsDes.Substring(PosSpace) : "";
                            }
                            bMessage = SmsDes.Contains("@");
                        }
                        SmsMessageStr = SmsMessageStr + SmsDes;
                        Send_Message(SmsMessageStr, Num1, listRecord[i].InvNo__IM_InvNo.ToString());
                    }
                }
                return flag;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }
        public bool sendSMS_Due_Agent(string SMSDesc)
        {
            bool flag;
            int intRows;
            string SelInvNos;
            int intSelCnt, i;
            long SelId;
            List<ABM6_Account.Account> objAccount;
            List<ABM6_Invoice.Defination.Invoice> listRecord;
            string SmsDes, MyString, SmsTags, SmsMessageStr, Num1;
            bool bMessage;
            int ii;
            string STag;
            int PosTags, PosSpace;
            string[] arrSMS;
            try
            {
                flag = false;
                intRows = dataGridView1.Rows.Count;
                SelInvNos = "";
                intSelCnt = 0;
                for (i = 0; i < intRows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        SelId = 0;
                        SelId = long.Parse(dataGridView1[2, i].Value.ToString());
                        SelInvNos = SelInvNos + SelId.ToString() + ",";
                        intSelCnt = intSelCnt + 1;
                    }
                }
                if (intSelCnt > 0)
                {
                    SelInvNos = SelInvNos.Substring(0, SelInvNos.Length - 1); ;
                }
                else
                {
                    SelInvNos = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                objAccount = new List<ABM6_Account.Account>();
                listRecord = new List<ABM6_Invoice.Defination.Invoice>();
                if (SelInvNos != "")
                {
                    listRecord = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref objAccount, SelInvNos);
                    for (i = 0; i < listRecord.Count; i++)
                    {
                        SmsDes = SMSDesc;
                        MyString = SMSDesc;
                        SmsTags = "";
                        SmsMessageStr = "";
                        Num1 = "";
                        if (objAccount[i].AccDetails.CtMob1__AD_CtMob1 != null && objAccount[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            Num1 = objAccount[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        if (Num1 == "")
                        {
                            MessageBox.Show("Enter Agent  Number First");
                            flag = true;
                            return true;
                        }
                        bMessage = MyString.Contains("@");
                        ii = 0;
                        while (bMessage == true)
                        {
                            ii = ii + 1;
                            STag = "";
                            PosTags = MyString.IndexOf("@");
                            STag = MyString.Substring(0, PosTags);
                            SmsTags = SmsTags + STag;
                            MyString = MyString.Substring(PosTags);
                            PosSpace = MyString.IndexOf(" ");
                            if (PosSpace > 0)
                            {
                                STag = MyString.Substring(0, PosSpace);
                                if (STag == "@Invno")
                                {
                                    SmsTags = SmsTags + listRecord[i].Prefix__IM_Prefix + "-" + listRecord[i].InvNo__IM_InvNo.ToString() + " ";
                                    MyString = MyString.Substring(PosSpace);
                                }
                                else if (STag == "@Invdate")
                                {
                                    SmsTags = SmsTags + listRecord[i].Date__IM_Date.ToString("dd-MM-yy") + " ";
                                    MyString = MyString.Substring(PosSpace);
                                }
                                else if (STag == "@CustName")
                                {
                                    SmsTags = SmsTags + listRecord[i].CustName.ToString() + " ";
                                    MyString = MyString.Substring(PosSpace);
                                }
                                else if (STag == "@invamt")
                                {
                                    SmsTags = SmsTags + listRecord[i].BillAmt__IM_BillAmt.ToString() + " ";
                                    MyString = MyString.Substring(PosSpace);
                                }
                                if (MyString == "@Cmpname.")
                                {
                                    MyString = "";
                                    SmsTags = SmsTags + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                if (MyString == "@Cmpname.")
                                {
                                    MyString = "";
                                    SmsTags = SmsTags + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            if (MyString.StartsWith("@"))
                            {
                                SmsTags = SmsTags + (PosSpace > 0 ? MyString.Substring(0, PosSpace) : MyString);
                                MyString = PosSpace > 0 ? MyString.Substring(PosSpace) : "";
                            }
                            bMessage = MyString.Contains("@");
                        }
                        SmsTags = SmsTags + MyString;
                        Send_Message(SmsTags, Num1, listRecord[i].InvNo__IM_InvNo.ToString());
                    }
                }
                return flag;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }
        public void Send_Message(string Desc, string Number, string InvNo)
        {
            string ApiError = "";
            string firstTwoChar = "";
            if (Program.oGlobal.smsFlag == "D")
            {
                ApiError = Weldano.sms.SendSMS(Program.oGlobal.Port, Program.oGlobal.Baud, Program.oGlobal.Time, Desc, Number);
            }
            else if (Program.oGlobal.smsFlag == "G")
            {
                ApiError = Weldano.sms.SendSMS_GateWay(Number, Desc, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
                if (ApiError.Length > 1)
                    firstTwoChar = ApiError.Substring(0, 2);
                if (firstTwoChar == "OK")
                    MessageBox.Show(firstTwoChar);
                else
                    MessageBox.Show(ApiError);
            }
            else if (Program.oGlobal.smsFlag == "W")
            {
                ApiError = Weldano.sms.SendSMS_WayToSMS(Program.oGlobal.userName, Program.oGlobal.passWord, Desc, Number);
            }
            if (ApiError == "OK")
            {
                string bathPath = AppDomain.CurrentDomain.BaseDirectory;
                if (!System.IO.Directory.Exists(bathPath + "\\SMS"))
                {
                    System.IO.Directory.CreateDirectory(bathPath + "\\SMS");
                }
                if (!System.IO.Directory.Exists(bathPath + "\\SMS\\Outbox"))
                    System.IO.Directory.CreateDirectory(bathPath + "\\SMS\\Outbox");
                string path, Filename;
                System.IO.FileStream fs;
                System.IO.StreamWriter sw;
                path = (bathPath + "SMS\\Outbox\\" + Program.CmpCode.ToString() + "_" + DateTime.Now.Year + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00") + "_" + InvNo + ".csv");
                fs = new System.IO.FileStream(path, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                sw = new System.IO.StreamWriter(fs);
                Desc = Number + "," + Desc;
                sw.WriteLine(Desc);
                sw.Close();

            }
        }
        #endregion
        private void btnSMSSeviceNew_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dgvRow = new DataGridViewRow();
                dgvRow = dataGridView1.CurrentRow;
                intRow = dgvRow.Index;
                if (dataGridView1[2, intRow].Value == null)
                    return;
                bool flag = false;
                frmsms frm = new frmsms();
                frm.ShowDialog();
                string[] arrSMS = frm.Item;
                string[] arrMessageDes = frm.SMSDescription;
                string[] arr = frm.ItemA;
                string[] arrMessageDesAgent = frm.SMSAgentDescriptionAgent;
                if (arrSMS != null && arrSMS.Length > 0)
                {
                    for (int i = 0; i < arrSMS.Length; i++)
                    {
                        if (arrSMS[i] == "L.R.")
                        {
                            flag = sendSMS_LRNo(arrMessageDes[i]);
                            if (flag == true)
                                return;
                        }
                        else if (arrSMS[i] == "Due")
                        {
                            flag = sendSMS_Due(arrMessageDes[i]);
                            if (flag == true)
                                return;
                        }
                    }
                }
                if (arr != null && arr.Length > 0)
                {
                    for (int i = 0; i < arr.Length; i++)
                    {
                        if (arr[i] == "L.R.")
                        {
                            flag = sendSMS_LRNo_Agent(arrMessageDesAgent[i]);
                            if (flag == true)
                                return;
                        }
                        else if (arr[i] == "Due")
                        {
                            flag = sendSMS_Due_Agent(arrMessageDesAgent[i]);
                            if (flag == true)
                                return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
        }
        private void cmbsendSMS_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        private void cmbyesno_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtInvoiceNo.Text.Contains("-") == true)
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
                    {
                        e.Handled = true;
                    }
                    else
                        e.Handled = false;
                }
                else
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && (e.KeyChar != '-'))
                    {
                        e.Handled = true;
                    }
                    else
                        e.Handled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void BtnUpAComm_MouseHover(object sender, EventArgs e)
        {

        }
        private void txtAgnetCommPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && (e.KeyChar != '.'))
                {
                    e.Handled = true;
                }
                else
                    e.Handled = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void label11_Click(object sender, EventArgs e)
        {

        }
        private void btnGenerateComm_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dgvRow = new DataGridViewRow();
                dgvRow = dataGridView1.CurrentRow;
                intRow = dgvRow.Index;

                DialogResult dlgResult;
                string strSelInvIds = "";
                int intSelCnt = 0;
                bool IsUnpaid = false;
                if (alstagent.SelId == 0)
                {
                    MessageBox.Show("Please Filter by any agent First", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstagent.Focus();
                    return;
                }
                strSelInvIds = Get_Selected_PaidInvoices(ref intSelCnt, ref IsUnpaid);
                if (intSelCnt <= 0)
                {
                    MessageBox.Show("Please select any records You want update Agent Commission", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    return;
                }
                if (IsUnpaid == true)
                {
                    MessageBox.Show("Please select only Paid records", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    return;
                }
                dlgResult = MessageBox.Show("Are You sure want to Generate Agent Commission", "Confirmation Generate Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (dlgResult)
                {
                    case System.Windows.Forms.DialogResult.Yes:
                        UpdateAFlag = "F";
                        frmAgentcommNew objAgentComm = new frmAgentcommNew();
                        objAgentComm.DirectFlag = "T";
                        objAgentComm.strChallanId = strSelInvIds;
                        objAgentComm.AgentId = alstFilter.SelId;
                        objAgentComm.MdiParent = MdiParent;
                        objAgentComm.Show();
                        break;
                    case System.Windows.Forms.DialogResult.No:
                        break;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void rdall_Click(object sender, EventArgs e)
        {
        }
        private void rdgeneomm_Click(object sender, EventArgs e)
        {

        }
        private void rdwogeneomm_Click(object sender, EventArgs e)
        {

        }
        public void Print_InvoiceListdetail()
        {
            try
            {
                int introw = dataGridView1.Rows.Count;
                String FileName = "";
                List<long> lstSelInvIds = new List<long>();
                DataGridViewRow dgvRow = new DataGridViewRow();
                dgvRow = dataGridView1.CurrentRow;
                intRow = dgvRow.Index;
                string strSelInvIds = "";
                int intSelCnt = 0;
                for (int row = 0; row < introw; row++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, row].Value) == true)
                    {
                        if (dataGridView1.Rows[row].Visible == true)
                        {
                            if (dataGridView1[5, row].Value != null && dataGridView1[5, row].Value.ToString() == "reference")
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }

                        }
                    }
                }
                strSelInvIds = Get_Selected_Invoices(ref intSelCnt);
                if (intSelCnt <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    return;
                }

                int i = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                //Get selected records data and should insert in temp table by using below function.
                i = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_Details(strSelInvIds);
                Reports.Master.rptViewerCustomer frm;
                string[] arrRptParameterFields;
                frm = new Reports.Master.rptViewerCustomer();
                frm.ReportName = "InvoiceListDetail.rpt";
                FileName = "InvoiceListDetail.rpt";
                frm.ReportPath = Program.oGlobal.RptPath;
                frm.ParameterFieldCount = 3;
                arrRptParameterFields = new string[10];
                arrRptParameterFields[0] = Program.oGlobal.MacId.ToString();
                if (chkPrintPreview.Checked == false)
                {
                    Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(FileName, Program.oGlobal.RptPath, 3, arrRptParameterFields);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    frm.item[0] = Program.oGlobal.MacId.ToString();
                    frm.Show();
                }
                int rowCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int row = 0; row < rowCount; row++)
                {
                    dataGridView1[0, row].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
        }
        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
        }
        private void txtSerch_KeyPress(object sender, KeyPressEventArgs e)
        {
        }
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text != "type what you looking")
                {
                    Weldano.AmiGridView.Serch(ref dataGridView1, ref txtSerch);
                    Calculate_BillTotal();
                }
                if (txtSerch.Text.Length.Equals(0))
                {
                    txtSerch.Text = "type what you looking";
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell objCell = dataGridView1.CurrentCell;
                int lastRow = dataGridView1.Rows.Count;
                int intCol = objCell.ColumnIndex;
                int intRow = objCell.RowIndex;
                if ((intCol == 0 && intRow != lastRow - 1))
                {
                    dataGridView1.ReadOnly = false;

                }
                else
                {
                    dataGridView1.ReadOnly = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void CmbUser_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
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
