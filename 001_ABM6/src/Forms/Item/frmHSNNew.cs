using System;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Item;
using Weldano;

namespace ABM_6.Forms.Item
{
    /// <summary>
    /// The HSN entry screen: an HSN code of g_hsn_master with its description, GST rate (CGST and
    /// SGST half of it each, IGST all of it), cess and remarks, and, when the rate goes by the
    /// item's price, the price slabs of g_hsn_transaction (from rate, to rate, GST rate), saved
    /// through ItemDL.Save_GSN. The HSN picker (ObbeNixHSN) lists what is saved here.
    /// </summary>
    public partial class frmHSNNew : Form
    {
        string LogMessage;
        public string SaveFlag = "New";
        public long HSNId = 0;

        public frmHSNNew()
        {
            InitializeComponent();
        }

        public void ClearControls()
        {
            SaveFlag = "New";
            HSNId = 0;
            txtHSNCode.Text = "";
            txtDesc.Text = "";
            txtGSTPerc.Text = "0";
            txtCess.Text = "0";
            txtRemarks.Text = "";
            dataGridView1.Rows.Clear();
            txtHSNCode.Focus();
        }

        static double ToDouble(object Value)
        {
            double dbl = 0;
            if (Value != null)
                double.TryParse(Value.ToString(), out dbl);
            return dbl;
        }

        /// <summary>
        /// The master from the controls, with one slab per grid row that has a to-rate or a GST
        /// rate (or, with none, one slab of the master's rate for any price); the slabs carry the
        /// same CGST/SGST/IGST split as the master.
        /// </summary>
        public HSNMaster Set_DataObject()
        {
            HSNMaster ObjHSN = new HSNMaster();
            ObjHSN.Id__HM_Id = HSNId;
            ObjHSN.HSNCode__HM_HSNCode = txtHSNCode.Text.Trim();
            ObjHSN.Desc__HM_Desc = txtDesc.Text.Trim();
            double dblGST = ToDouble(txtGSTPerc.Text);
            ObjHSN.GSTPerc__HM_GSTPerc = dblGST;
            ObjHSN.CGST__HM_CGST = dblGST / 2;
            ObjHSN.SGST__HM_SGST = dblGST / 2;
            ObjHSN.IGST__HM_IGST = dblGST;
            ObjHSN.Cess__HM_Cess = ToDouble(txtCess.Text);
            ObjHSN.Remarks__HM_Remarks = txtRemarks.Text.Trim();
            ObjHSN.DeleteFlag__HM_DeleteFlag = "F";
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                if (dataGridView1.Rows[i].IsNewRow)
                    continue;
                double dblEnd = ToDouble(dataGridView1["HT_EndRate", i].Value);
                double dblSlabGST = ToDouble(dataGridView1["HT_GSTPerc", i].Value);
                if (dblEnd == 0 && dblSlabGST == 0)
                    continue;
                HSNTransaction ObjSlab = new HSNTransaction();
                ObjSlab.StartRate__HT_StartRate = ToDouble(dataGridView1["HT_StartRate", i].Value);
                ObjSlab.EndRate__HT_EndRate = dblEnd;
                ObjSlab.GSTPerc__HT_GSTPerc = dblSlabGST;
                ObjSlab.CGST__HT_CGST = dblSlabGST / 2;
                ObjSlab.SGST__HT_SGST = dblSlabGST / 2;
                ObjSlab.IGST__HT_IGST = dblSlabGST;
                ObjSlab.Desc__HT_Desc = "";
                ObjHSN.HSNTransaction.Add(ObjSlab);
            }
            ObjHSN.RateWiseSlabs__HM_RateWiseSlabs = ObjHSN.HSNTransaction.Count > 0 ? "Y" : "N";
            // The GST entries read an HSN's rate from its slabs only, a slab ending at 0 going for
            // any price: with no slab typed, the GST rate and cess are saved as that one slab.
            if (ObjHSN.HSNTransaction.Count == 0)
                ObjHSN.HSNTransaction.Add(new HSNTransaction { GSTPerc__HT_GSTPerc = dblGST, CGST__HT_CGST = dblGST / 2, SGST__HT_SGST = dblGST / 2, IGST__HT_IGST = dblGST, Cess__HT_Cess = ObjHSN.Cess__HM_Cess, Desc__HT_Desc = "" });
            return ObjHSN;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                string strCode = txtHSNCode.Text.Trim();
                if (strCode == "")
                {
                    MessageBox.Show("Please Enter HSN Code", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtHSNCode.Focus();
                    return;
                }
                string DeleteFlag = "F";
                if (Program.ObjItemDL.IsDuplicate_HSNCode(strCode, HSNId, ref DeleteFlag))
                {
                    // A deleted code of the same name can be brought back instead of saved again.
                    if (DeleteFlag == "T")
                    {
                        if (MessageBox.Show("Record Already Exits.Do You Want to Retrive This Record.", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            Program.ObjItemDL.Save_HSNName_Retrive(strCode, SaveFlag, HSNId);
                            LogMessage = "Record Retrive Successfully ";
                            MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            Program.oGlobal.objLog.WriteLog(LogMessage);
                            ClearControls();
                        }
                        return;
                    }
                    MessageBox.Show("HSN Code Already Exists", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtHSNCode.Focus();
                    return;
                }
                HSNMaster ObjHSN = Set_DataObject();
                ObjHSN.SaveFlag = SaveFlag;
                ObjHSN.WhereCondition = SaveFlag == "Edit" ? "HM_Id=" + HSNId : "";
                int RetId = Program.ObjItemDL.Save_GSN(ObjHSN);
                if (RetId > 0)
                {
                    LogMessage = SaveFlag == "Edit" ? "Record Update Successfully." : "Record Saved Successfully ";
                    MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Program.oGlobal.DirectId = RetId;
                    Program.oGlobal.DirectText = strCode;
                    ClearControls();
                }
                else
                {
                    LogMessage = "Record Not Saved ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                Program.oGlobal.objLog.WriteLog(LogMessage);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void frmHSNNew_Load(object sender, EventArgs e)
        {
            try
            {
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                ClearControls();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
            {
                e.Handled = true;
            }
        }
    }
}
