/*
 * Specializes frmAccountList for agents: the group combo is filled from the accounts comboAgent
 * returns, the list reports type flag "B", and opening an entry shows frmAgentNew as an MDI child.
 */
using System.Collections.Generic;
using Weldano;

namespace ABM_6.Forms.Account
{
    /// <summary>
    /// The Agent list: frmAccountList over the groups AccountDL.comboAgent gives, opening frmAgentNew.
    /// </summary>
    public class frmAgentList : frmAccountList
    {
        public frmAgentList()
        {
            Name = "frmAgentList";
            Text = "Agent List";
        }

        /// <summary>
        /// Each account becomes one item, with its name as the text and its id as the value, in the
        /// order comboAgent returns them.
        /// </summary>
        protected override List<AmisysItem> Read_Groups()
        {
            List<AmisysItem> lstGroups = new List<AmisysItem>();
            List<ABM6_Account.Account> lstAcc = Program.ObjAccountDL.comboAgent();
            for (int i = 0; i < lstAcc.Count; i++)
            {
                lstGroups.Add(new AmisysItem(lstAcc[i].Name__AM_AccName, lstAcc[i].Id__AM_AccId));
            }
            return lstGroups;
        }

        protected override string TypeFlag
        {
            get { return "B"; }
        }

        protected override void Open_Entry(long Id, string SaveFlag)
        {
            frmAgentNew frm = new frmAgentNew();
            frm.SaveFlag = SaveFlag;
            frm.AgentId = Id;
            // Assumes cmbUnderGrp has a selected item, since its value becomes the group the entry
            // is placed under.
            frm.GrpNo = ((AmisysItem)cmbUnderGrp.SelectedItem).Value;
            frm.MdiParent = MdiParent;
            frm.Show();
            // Only an id above zero loads stored data, so an id of zero opens a blank form.
            if (Id > 0)
            {
                frm.Fill_ControlsWithData(Id);
            }
        }
    }
}
