/*
 * Makes the shared account list work for transport accounts: its group choices come from
 * Program.ObjAccountDL.comboTransport, its type flag is "T", and its entry action opens
 * frmTransportNew under the group selected in cmbUnderGrp.
 */
using System.Collections.Generic;
using Weldano;

namespace ABM_6.Forms.Account
{
    /// <summary>
    /// The Transport list: frmAccountList over the groups AccountDL.comboTransport gives, opening frmTransportNew.
    /// </summary>
    public class frmTransportList : frmAccountList
    {
        public frmTransportList()
        {
            Name = "frmTransportList";
            Text = "Transport List";
        }

        /// <summary>
        /// Turns each account that comboTransport returns into an AmisysItem of its name and id,
        /// keeping the order returned; an empty result gives an empty list.
        /// </summary>
        protected override List<AmisysItem> Read_Groups()
        {
            List<AmisysItem> lstGroups = new List<AmisysItem>();
            List<ABM6_Account.Account> lstAcc = Program.ObjAccountDL.comboTransport();
            for (int i = 0; i < lstAcc.Count; i++)
            {
                lstGroups.Add(new AmisysItem(lstAcc[i].Name__AM_AccName, lstAcc[i].Id__AM_AccId));
            }
            return lstGroups;
        }

        protected override string TypeFlag
        {
            get { return "T"; }
        }

        /// <summary>
        /// A positive Id loads that account only after Show, so the form's Load handler has already
        /// cleared the controls; loading first would be wiped by that clear. This needs a group
        /// selected in cmbUnderGrp.
        /// </summary>
        protected override void Open_Entry(long Id, string SaveFlag)
        {
            frmTransportNew frm = new frmTransportNew();
            frm.SaveFlag = SaveFlag;
            frm.AccId = Id;
            frm.GrpNo = ((AmisysItem)cmbUnderGrp.SelectedItem).Value;
            frm.MdiParent = MdiParent;
            frm.Show();
            if (Id > 0)
            {
                frm.Fill_ControlsWithData(Id);
            }
        }
    }
}
