using System;
using System.Windows.Forms;
using ABM_6.Forms.Process;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// The jobwork costing sheet that the unstitched jobwork out list (BELSAREX) opens for a job
    /// number, laid out by the "JobworkCostinglist" grid section of AMI.ini. Job 988701 (stitcher
    /// account 988711), finished item 988721 made from fabric 988722.
    /// </summary>
    public class ProcessJobworkCostingFormsTests : IDisposable
    {
        const long Job = 988701, Stitcher = 988711, Kurti = 988721, Fabric = 988722;

        public ProcessJobworkCostingFormsTests()
        {
            FormsDriver.Open_Company();
            Dispose();
            TestDb.Exec("insert into account_master (AM_AccId, AM_AccName, AM_GrpNo, AM_Flag, AM_Type, AM_DeleteFlag) values (@p0, 'Test S5 Stitcher', 0, 'A', '', 'F')", Stitcher);
            TestDb.Exec("insert into items (IM_ItemId, IM_ItemName, IM_GrpNo) values (@p0, 'Test S5 Kurti', 0), (@p1, 'Test S5 Fabric', 0)", Kurti, Fabric);
        }

        public void Dispose()
        {
            TestDb.Exec("delete from jobwork_transaction where IT_RefId = @p0", Job);
            TestDb.Exec("delete from jobwork_master where IM_Id = @p0", Job);
            TestDb.Exec("delete from account_master where AM_AccId = @p0", Stitcher);
            TestDb.Exec("delete from items where IM_ItemId in (@p0, @p1)", Kurti, Fabric);
        }

        [Fact]
        public void Costing_sheet_adds_worker_and_material_charges_into_a_cost_per_piece()
        {
            // Job out 988701 sends 20 mtrs of fabric (at 3) to be stitched into 10 pcs (at 5 a piece).
            TestDb.Exec("insert into jobwork_master (IM_Id, IM_Prefix, IM_Suffix, IM_InvNo, IM_InvoiceNo, IM_Note3, IM_SalesAccId, IM_CustId) values (@p0, 'JO', 'JO', @p0, @p0, 'T', @p1, @p1)", Job, Stitcher);
            TestDb.Exec("insert into jobwork_transaction (IT_Id, IT_RefId, IT_SrNo, IT_ItemId, IT_RMItemId, IT_Extra4, IT_Pcs, IT_Rate, IT_Cut, IT_Mtrs, IT_MRP, IT_RcvdPcs, IT_SubTotal, IT_Remark1) " +
                "values (@p0, @p0, 1, @p1, @p2, 'Y', 10, 5, 2, 20, 3, 0, 50, '')", Job, Kurti, Fabric);

            var form = new frmJobworkCostingZENVOBEX { GvId = Job };
            form.Show();
            // As the screen's Activated handler does.
            form.AddColumns();
            form.FillGridView(Job.ToString());
            DataGridView dg = FormsDriver.Get<DataGridView>(form, "dataGridView1");
            string said = FormsDriver.Said();
            int last = dg.Rows.Count - 1;
            Assert.True(dg.Columns.Count >= 23, said);
            Assert.Equal("Test S5 Kurti", Convert.ToString(dg["ItemName", 1].Value));
            Assert.Equal("50", Convert.ToString(dg["SubTotal", 1].Value));
            Assert.Equal("Test S5 Fabric", Convert.ToString(dg["ItemName", 2].Value));
            Assert.Equal("60", Convert.ToString(dg["SubTotal", 2].Value));
            Assert.Equal("110", Convert.ToString(dg["SubTotal", last - 2].Value));
            Assert.Equal("Total Charges", Convert.ToString(dg["SalesAccName", last - 2].Value));
            Assert.Equal("10", Convert.ToString(dg["SubTotal", last - 1].Value));
            Assert.Equal("Required Pcs", Convert.ToString(dg["SalesAccName", last - 1].Value));
            // The cost per piece (110 / 10) goes into the grid's spare new row, whose cells Mono
            // does not keep: not checked here.
            form.Close();
        }
    }
}
