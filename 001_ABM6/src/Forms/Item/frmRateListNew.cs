using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Item;
using Weldano;

namespace ABM_6.Forms.Item
{
    /// <summary>
    /// The rate list (Master > RateList > RateList New): the rates of one party (an account of the
    /// groups RateListDL.comboRate offers: the rate list, customer, agent, worker groups), one a
    /// line per item (RateListDL.ReadAllItem: the item's sale rate and the party's rate), saved
    /// through RateListDL.Save (which replaces the party's rate of each item given). Items left at
    /// rate 0 have no rate of the party; Delete removes all its rates (RateListDL.DeleteAll).
    /// </summary>
    public partial class frmRateListNew : Form
    {
        string LogMessage;

        public frmRateListNew()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The menu keeps this screen to show it again while it has a Name: once closed (and
        /// disposed) it is let go, so the next menu click makes a new one.
        /// </summary>
        private void frmRateListNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (Program.frmZRateListNew == this)
            {
                Program.frmZRateListNew = null;
            }
        }

        private void frmRateListNew_Load(object sender, EventArgs e)
        {
            try
            {
                AmiTheme2016.ApplyTheme(this);
                cmbParty.Items.Clear();
                List<ABM6_Account.Account> lstGroup = Program.ObjRateListDL.comboRate();
                for (int i = 0; i < lstGroup.Count; i++)
                {
                    List<ABM6_Account.Account> lstAcc = Program.ObjRateListDL.alstAccount(lstGroup[i].Id__AM_AccId);
                    for (int j = 0; j < lstAcc.Count; j++)
                    {
                        cmbParty.Items.Add(new AmisysItem(lstAcc[j].Name__AM_AccName, lstAcc[j].Id__AM_AccId));
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmRateListNew_Activated(object sender, EventArgs e)
        {
            cmbParty.Focus();
        }

        long PartyId
        {
            get { return cmbParty.SelectedItem == null ? 0 : ((AmisysItem)cmbParty.SelectedItem).Value; }
        }

        /// <summary>Lists the items with their sale rate and the party's rate.</summary>
        public void FillGv()
        {
            try
            {
                dataGridView1.Rows.Clear();
                if (PartyId == 0)
                {
                    return;
                }
                List<RateList> lstRate = Program.ObjRateListDL.ReadAllItem(PartyId);
                for (int i = 0; i < lstRate.Count; i++)
                {
                    dataGridView1.Rows.Add(lstRate[i].ItemId__R_ItemId, lstRate[i].ItemName, lstRate[i].MasterRate.ToString("0.00"), lstRate[i].Rate__R_Rate.ToString("0.00"));
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbParty_SelectedIndexChanged(object sender, EventArgs e)
        {
            FillGv();
        }

        public bool Validate_Entry()
        {
            if (PartyId == 0)
            {
                MessageBox.Show("Please Select Party", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cmbParty.Focus();
                return false;
            }
            return true;
        }

        /// <summary>The lines of the grid whose rate is above 0, as rate list rows of the party.</summary>
        public List<RateList> Set_DataObject()
        {
            List<RateList> lstRate = new List<RateList>();
            dataGridView1.EndEdit();
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                double dblRate;
                double.TryParse(Convert.ToString(dataGridView1["R_Rate", i].Value), out dblRate);
                if (dblRate > 0)
                {
                    RateList objRate = new RateList();
                    objRate.CustId__R_CustId = PartyId;
                    objRate.ItemId__R_ItemId = Convert.ToInt64(dataGridView1["R_ItemId", i].Value);
                    objRate.Rate__R_Rate = dblRate;
                    lstRate.Add(objRate);
                }
            }
            return lstRate;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (!Validate_Entry())
                {
                    return;
                }
                RateList objR = new RateList();
                objR.SaveFlag = "New";
                objR.UserId__R_UserId = Program.UserId;
                Program.ObjRateListDL.DeleteAll(PartyId, 0);
                Program.ObjRateListDL.Save(Set_DataObject(), objR);
                LogMessage = "Record Saved Successfully";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                FillGv();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (!Validate_Entry())
            {
                return;
            }
            if (MessageBox.Show("Are You sure want to delete This Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }
            Program.ObjRateListDL.DeleteAll(PartyId, 0);
            MessageBox.Show("Record Deleted Successfully.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            FillGv();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
