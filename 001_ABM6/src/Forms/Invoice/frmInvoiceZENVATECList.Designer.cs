using System;
using System.Data;
using System.Windows.Forms;

namespace ABM_6.Forms.Invoice
{
    partial class frmInvoiceZENVATECList
    {
        private void BtnUpAComm_Click(object sender, System.EventArgs e)
        {
            try
            {
                System.Windows.Forms.DataGridViewRow r = new System.Windows.Forms.DataGridViewRow();

                r = this.dataGridView1.CurrentRow;
                intRow = r.Index; 


                if (this.txtAgnetCommPer.Text == "")
                {
                    MessageBox.Show("Add to Per First.");
                    txtAgnetCommPer.Focus();
                    return;
                }
                string CU_Values = "";
                int cnt = 0;
                CU_Values = Get_Selected_Invoices(ref cnt);

                if (cnt <= 0)
                {
                    MessageBox.Show("Please select any records You want update Agent Comm", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                System.Windows.Forms.DialogResult Result = System.Windows.Forms.MessageBox.Show("Are You sure want to update Agent Comm for selected Record", "Confirmation Update Comm", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                switch (Result)
                {
                    case System.Windows.Forms.DialogResult.Yes:
                        #region UpDate record 

                        double IM_AgentCommPer = 0;
                        IM_AgentCommPer = Convert.ToDouble(txtAgnetCommPer.Text.ToString());
                        Program.ObjInvoiceDL.Update_AgentComm(CU_Values, IM_AgentCommPer);

                        MessageBox.Show("Update Record Saved Successfully .");
                        for (int i = 0; i < (dataGridView1.Rows.Count) - 1; i++)
                        {
                            if (Convert.ToBoolean(dataGridView1[0, i].Value))
                            {
                                if (dataGridView1.Rows[i].Visible)
                                {
                                    dataGridView1["IM_AgentCommPer", i].Value = txtAgnetCommPer.Text.ToString(); 
                                }
                            }
                        }
                        this.txtAgnetCommPer.Text = "0"; 
                        break;
                    #endregion
                    case System.Windows.Forms.DialogResult.No:
                        break;
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        private void cmbComm_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }

        }

        #region PCS / Mtrs
        private void cmbPCSMtrs_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }
        #endregion

        private void alstItem_ShowList()
        {
            this.alstItem.X_Axis = gbWork.Location.X + 125;
            this.alstItem.Y_Axis = gbWork.Location.Y + 630;
            this.alstItem.objCmp = Program.MyCmp2;
            this.alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
        }

        private void alstItem_SelIndexChanged()
        {
            Fill_InviceGridView();
        }
        private void cmbSubUnderGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }

        }
        public void Fill_SubGroupCombo()
        {
            try
            {
                System.Collections.Generic.List<ABM6_Account.AccountGroup> lst = new System.Collections.Generic.List<ABM6_Account.AccountGroup>();

                lst = Program.ObjAccountDL.ReadAllUnderGroup("-", "", "SG", Program.oGlobal.GrpCustomer.ToString());

                this.cmbSubUnderGroup.Items.Clear();
                this.cmbSubUnderGroup.Items.Add(new Weldano.AmisysItem("---All---", 0, "", 0));
                if (lst.Count > 0)
                {
                    for (int i = 0; i < lst.Count; i++)
                    {
                        this.cmbSubUnderGroup.Items.Add(new Weldano.AmisysItem(lst[i].Name__AM_AccName.ToString(), lst[i].Id__AM_AccId, lst[i].AccType__AM_AccType, 0));
                    }
                }

                this.cmbSubUnderGroup.Text = cmbSubUnderGroup.Items[0].ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void btnEmail_Click(object sender, EventArgs e)
        {
            int cnt = 0;
            int J = -1;
            for (int i = 0; i < (dataGridView1.Rows.Count) - 1; i++)
            {
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    J = i;
                    cnt++;
                    if (cnt > 2)
                    {
                        break;
                    }
                }
            }

            if (cnt == 0)
            {
                System.Windows.Forms.MessageBox.Show("Select Any Record");

            }
            else if (cnt > 1)
            {
                MessageBox.Show("Select any One Record ");

            }
            else
            {
                long IM_CustID = Convert.ToInt64(dataGridView1["IM_CustId", J].Value.ToString());

                DataTable dt = new DataTable();
                Program.ObjAccountDL.ReadAccountNew_DataTable(IM_CustID, ref dt);

                if (dt.Rows[0]["AD_Email"] != null && dt.Rows[0]["AD_Email"].ToString() != "")
                {
                    MailId = dt.Rows[0]["AD_Email"].ToString();
                }

                blnMailFlag = true;
                if (MailId.ToString().Trim().Length == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Add E-Mail Id In This Customer ");
                }
                else
                    Print();
            }

        }

        private void btnCopyBill_Click(object sender, EventArgs e)
        {
            try
            {

                long Sales1 = 0;
                if (cmbsales.SelectedItem != null)
                {
                    Sales1 = Convert.ToInt64(((Weldano.AmisysItem)cmbsales.SelectedItem).Value.ToString());
                }

                string Prefix = "";
                if (Program.oGlobal.SalesCompany1 == Sales1)
                {
                    Prefix = "ZENVATEC";
                }
                else if (Program.oGlobal.SalesCompany2 == Sales1)
                {
                    Prefix = "SPL";
                }
                if (Prefix.Length == 0)
                {
                    MessageBox.Show("Please select Sales A/c (Dorvelin) or Sales A/C (Quasavel)");
                    return;
                }

                string sCsNo = "";
                string sbills = "";
                int CsInvNo = 0;
                int j = 0;
                for (int i = 0; i < (dataGridView1.Rows.Count); i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long IM_Id = 0;
                        int IM_InvNo = 0;
                        string IM_Prefix = "";
                        if (dataGridView1.Rows[i].Visible)
                        {
                            IM_Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            IM_InvNo = int.Parse(dataGridView1["IM_InvNo", i].Value.ToString());
                            IM_Prefix = dataGridView1["IM_Prefix", i].Value.ToString();


                            bool blnExit = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo_ZENVATEC_Copy(IM_Prefix, "", "", IM_InvNo, 0, 0, Prefix);
                            if (blnExit)
                            {
                                sbills = sbills + IM_InvNo.ToString() + ",";
                            }
                            else
                            {
                                sCsNo = sCsNo + IM_Id.ToString() + ",";
                                j = j + 1;
                            }
                        }
                    }
                }
                if (j == 0 && sbills.Length == 0)
                {
                    MessageBox.Show("Select Record To Copy", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                else if (j == 0 && sbills.Length > 0)
                {
                    MessageBox.Show("Your Selected Bill Number is already exists please select another bill", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (sbills.Length > 0)
                {
                    System.Windows.Forms.DialogResult Result = System.Windows.Forms.MessageBox.Show("Your Bill Number (" + sbills + ") is  already exits You want to skip this bill  ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question); if (Result == DialogResult.No)
                    {
                        return;
                    }
                }

                if (sCsNo.Length > 0)
                {
                    sCsNo = sCsNo.Substring(0, sCsNo.Length - 1);
                }
                Program.ObjInvoiceDL.InserttempData(sCsNo, Prefix);
                MessageBox.Show("Done");
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                string sCsNo = "";
                for (int i = 0; i < (dataGridView1.Rows.Count) - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long IM_Id = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            IM_Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());

                            sCsNo = sCsNo + IM_Id.ToString() + ",";
                        }
                    }
                }
                if (sCsNo.Length > 0)
                {
                    sCsNo = sCsNo.Substring(0, sCsNo.Length - 1);
                }
                string Prefix = "ZENVATEC";
                Program.ObjInvoiceDL.InserttempData1(sCsNo, Prefix);
                MessageBox.Show("Done");
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
