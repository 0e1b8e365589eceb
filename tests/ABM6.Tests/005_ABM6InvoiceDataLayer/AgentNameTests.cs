/*
 * Checks that InvoiceDL.ReadAll_SelectedAgentName returns the chosen invoices together with a
 * parallel list of agent accounts, with position n of one matching position n of the other. The
 * single case builds its own ini, company and machine 9 settings. It clears and inserts a
 * customer, two agents with mobile numbers, and two invoices that each name one agent, then asks
 * for them in the order InvB, InvA.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ABM6_Invoice.DataLayer;
using LorraTor;
using Weldano;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// InvoiceDL.ReadAll_SelectedAgentName, as the invoice lists use it to send the agents their
    /// messages: the selected invoices with, in the same order, their agents' accounts.
    /// </summary>
    public class AgentNameTests
    {
        /// <summary>
        /// Customer and agents have consecutive ids, so the between ranges in the deletes cover all
        /// three.
        /// </summary>
        const int Cust = 50901, AgentA = 50902, AgentB = 50903, InvA = 50911, InvB = 50912;

        static AgentNameTests() { MessageBoxes.CloseAll(); }

        [Fact]
        public void SelectedInvoices_ReturnTheirAgentsAccountsInTheInvoicesOrder()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            AmiGridView.CmpIniPath = Path.Combine(dir, "AgentNameTests.ini");
            File.WriteAllText(AmiGridView.CmpIniPath, "[Common]\r\nYear=1\r\nYear1=2024-2025\r\n");
            var cmp = new Company(TestDb.Name, TestDb.Host);
            var oGlobal = new ABM6_Global();
            oGlobal.MacId = 9;
            oGlobal.CompanyIni = AmiGridView.CmpIniPath;
            var dl = new InvoiceDL(cmp, oGlobal);

            TestDb.Exec("delete from invoice_master where IM_Id in (@p0, @p1)", InvA, InvB);
            TestDb.Exec("delete from account_master where AM_AccId between @p0 and @p1", Cust, AgentB);
            TestDb.Exec("delete from account_detail where AD_AccId between @p0 and @p1", Cust, AgentB);
            foreach (var a in new[] { Cust, AgentA, AgentB })
                TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_GrpNo, AM_MacId, AM_RecId, AM_UserId) values (@p0, @p1, 1, 9, 1, 1)", a, "Acc" + a);
            // Only the agents get detail rows, holding the mobile numbers the loop checks.
            TestDb.Exec("insert into account_detail (AD_AccId, AD_CtChk1, AD_CtChk2, AD_CtChk3, AD_CtChk4, AD_CtChk5, AD_CtMob1) values (@p0, 'T', 'F', 'F', 'F', 'F', '9800000001'), (@p1, 'T', 'F', 'F', 'F', 'F', '9800000002')", AgentA, AgentB);
            TestDb.Exec("insert into invoice_master (IM_Id, IM_InvNo, IM_CustId, IM_AgentId, IM_TransportId, IM_BillAmt, IM_MacId) values (@p0, 1, @p2, @p3, 0, 100, 9), (@p1, 2, @p2, @p4, 0, 200, 9)", InvA, InvB, Cust, AgentA, AgentB);

            var accs = new List<ABM6_Account.Account>();
            // accs is filled through ref alongside the returned invoices.
            var invs = dl.ReadAll_SelectedAgentName(ref accs, InvB + "," + InvA);

            Assert.Equal(2, invs.Count);
            Assert.Equal(2, accs.Count);
            var mobileOfAgent = new Dictionary<long, string> { { AgentA, "9800000001" }, { AgentB, "9800000002" } };
            // Finds each invoice's agent from its id, so the pairing is checked without assuming
            // which invoice comes first.
            for (int n = 0; n < invs.Count; n++)
            {
                long agent = invs[n].Id__IM_Id == InvA ? AgentA : AgentB;
                Assert.Equal(agent, accs[n].Id__AM_AccId);
                Assert.Equal(mobileOfAgent[agent], accs[n].AccDetails.CtMob1__AD_CtMob1);
                Assert.Equal("Acc" + Cust, invs[n].CustName);
            }
        }
    }
}
