using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ABM_6.MDI
{
    public partial class mdi1ABM6 : Form
    {
        private void InitializeComponentPart5()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(mdi1ABM6));

            this.mnuPurchaseGChallanItems.Visible = false;
            this.mnuPurchaseGChallanItems.Click += new System.EventHandler(this.mnuPurchaseGChallanItems_Click);

            this.mnuPurchaseGInvoice.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuPurchaseGInvoiceNew,
            this.mnuPurchaseGInvoiceList,this.mnuGProcessList,this.mnuSuppOpRefGList,this.agentCommListToolStripMenuItem1});
            this.mnuPurchaseGInvoice.Name = "mnuPurchaseGInvoice";
            this.mnuPurchaseGInvoice.Size = new System.Drawing.Size(176, 22);
            this.mnuPurchaseGInvoice.Text = "Purchase";
            // 
            // mnuPurchaseGInvoiceNew
            // 
            this.mnuPurchaseGInvoiceNew.Name = "mnuPurchaseGInvoiceNew";
            this.mnuPurchaseGInvoiceNew.ShortcutKeys = System.Windows.Forms.Keys.F8;
            this.mnuPurchaseGInvoiceNew.Size = new System.Drawing.Size(196, 22);
            this.mnuPurchaseGInvoiceNew.Text = "Purchase New";
            this.mnuPurchaseGInvoiceNew.Click += new System.EventHandler(this.mnuPurchaseGInvoiceNew_Click);
            // 
            // mnuPurchaseGInvoiceList
            // 
            this.mnuPurchaseGInvoiceList.Name = "mnuPurchaseGInvoiceList";
            this.mnuPurchaseGInvoiceList.ShortcutKeys = System.Windows.Forms.Keys.F12;
            this.mnuPurchaseGInvoiceList.Size = new System.Drawing.Size(196, 22);
            this.mnuPurchaseGInvoiceList.Text = "Purchase List";
            this.mnuPurchaseGInvoiceList.Click += new System.EventHandler(this.mnuPurchaseGInvoiceList_Click);
            this.mnuGProcessList.Name = "mnuGProcessList";
            this.mnuGProcessList.Size = new System.Drawing.Size(196, 22);
            this.mnuGProcessList.Text = "Process List";
            this.mnuGProcessList.Click += new System.EventHandler(this.mnuGProcessList_Click);
            this.mnuSuppOpRefGList.Name = "mnuSuppOpRefGList";
            this.mnuSuppOpRefGList.Size = new System.Drawing.Size(196, 22);
            this.mnuSuppOpRefGList.Text = "Opening Reference List";
            this.mnuSuppOpRefGList.Visible = false;
            this.mnuSuppOpRefGList.Click += new System.EventHandler(this.mnuSuppOpRefGList_Click);
            this.agentCommListToolStripMenuItem1.Name = "agentCommListToolStripMenuItem1";
            this.agentCommListToolStripMenuItem1.Size = new System.Drawing.Size(196, 22);
            this.agentCommListToolStripMenuItem1.Text = "Agent Comm List";
            this.agentCommListToolStripMenuItem1.Click += new System.EventHandler(this.agentCommListToolStripMenuItem1_Click); 
            // 
            // mnuJPurchaseGInvoice
            // 
            this.mnuJPurchaseGInvoice.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuJPurchaseGInvoiceNew,
            this.mnuJPurchaseGInvoiceList,this.mnuWorkerOpRefGList});
            this.mnuJPurchaseGInvoice.Name = "mnuJPurchaseGInvoice";
            this.mnuJPurchaseGInvoice.Size = new System.Drawing.Size(176, 22);
            this.mnuJPurchaseGInvoice.Text = "Jobwork";
            this.mnuJPurchaseGInvoice.Visible = false;
            // 
            // mnuJPurchaseGInvoiceNew
            // 
            this.mnuJPurchaseGInvoiceNew.Name = "mnuJPurchaseGInvoiceNew";
            this.mnuJPurchaseGInvoiceNew.Size = new System.Drawing.Size(196, 22);
            this.mnuJPurchaseGInvoiceNew.Text = "Jobwork New";
            this.mnuJPurchaseGInvoiceNew.Click += new System.EventHandler(this.mnuJPurchaseGInvoiceNew_Click);
            // 
            // mnuJPurchaseGInvoiceList
            // 
            this.mnuJPurchaseGInvoiceList.Name = "mnuJPurchaseGInvoiceList";
            this.mnuJPurchaseGInvoiceList.Size = new System.Drawing.Size(196, 22);
            this.mnuJPurchaseGInvoiceList.Text = "Jobwork List";
            this.mnuJPurchaseGInvoiceList.Click += new System.EventHandler(this.mnuJPurchaseGInvoiceList_Click);
            
            this.mnuWorkerOpRefGList.Name = "mnuWorkerOpRefGList";
            this.mnuWorkerOpRefGList.Size = new System.Drawing.Size(196, 22);
            this.mnuWorkerOpRefGList.Text = "Opening Reference List";
            this.mnuWorkerOpRefGList.Visible = false;
            this.mnuWorkerOpRefGList.Click += new System.EventHandler(this.mnuWorkerOpRefGList_Click);
            // 
            // toolStripSeparator39
            // 
            this.toolStripSeparator39.Name = "toolStripSeparator39";
            this.toolStripSeparator39.Size = new System.Drawing.Size(173, 6);
            // 
            // mnuSalesReturnGInvoice
            // 
            this.mnuSalesReturnGInvoice.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSalesReturnGInvoiceNew,
            this.mnuSalesReturnGInvoiceList});
            this.mnuSalesReturnGInvoice.Name = "mnuSalesReturnGInvoice";
            this.mnuSalesReturnGInvoice.Size = new System.Drawing.Size(176, 22);
            this.mnuSalesReturnGInvoice.Text = "Sales Return";
            this.mnuSalesReturnGInvoice.Visible = false;
            // 
            // mnuSalesReturnGInvoiceNew
            // 
            this.mnuSalesReturnGInvoiceNew.Name = "mnuSalesReturnGInvoiceNew";
            this.mnuSalesReturnGInvoiceNew.Size = new System.Drawing.Size(165, 22);
            this.mnuSalesReturnGInvoiceNew.Text = "Sales Return New";
            this.mnuSalesReturnGInvoiceNew.Click += new System.EventHandler(this.mnuSalesReturnGInvoiceNew_Click);
            // 
            // mnuSalesReturnGInvoiceList
            // 
            this.mnuSalesReturnGInvoiceList.Name = "mnuSalesReturnGInvoiceList";
            this.mnuSalesReturnGInvoiceList.Size = new System.Drawing.Size(165, 22);
            this.mnuSalesReturnGInvoiceList.Text = "Sales Return List";
            this.mnuSalesReturnGInvoiceList.Click += new System.EventHandler(this.mnuSalesReturnGInvoiceList_Click);
            // 
            // mnuPurchaseReturnGInvoice
            // 
            this.mnuPurchaseReturnGInvoice.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuPurchaseReturnGInvoiceNew,
            this.mnuPurchaseReturnGInvoiceList});
            this.mnuPurchaseReturnGInvoice.Name = "mnuPurchaseReturnGInvoice";
            this.mnuPurchaseReturnGInvoice.Size = new System.Drawing.Size(176, 22);
            this.mnuPurchaseReturnGInvoice.Text = "Purchase Return";
            this.mnuPurchaseReturnGInvoice.Visible = false;
            // 
            // mnuPurchaseReturnGInvoiceNew
            // 
            this.mnuPurchaseReturnGInvoiceNew.Name = "mnuPurchaseReturnGInvoiceNew";
            this.mnuPurchaseReturnGInvoiceNew.Size = new System.Drawing.Size(187, 22);
            this.mnuPurchaseReturnGInvoiceNew.Text = "Purchase Return New";
            this.mnuPurchaseReturnGInvoiceNew.Click += new System.EventHandler(this.mnuPurchaseReturnGInvoiceNew_Click);
            // 
            // mnuPurchaseReturnGInvoiceList
            // 
            this.mnuPurchaseReturnGInvoiceList.Name = "mnuPurchaseReturnGInvoiceList";
            this.mnuPurchaseReturnGInvoiceList.Size = new System.Drawing.Size(187, 22);
            this.mnuPurchaseReturnGInvoiceList.Text = "Purchase Return List";
            this.mnuPurchaseReturnGInvoiceList.Click += new System.EventHandler(this.mnuPurchaseReturnGInvoiceList_Click);
            // 
            // mnuJobworkReturnGInvoice
            // 
            this.mnuJobworkReturnGInvoice.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuJobworkReturnGInvoiceNew,
            this.mnuJobworkReturnGInvoiceList});
            this.mnuJobworkReturnGInvoice.Name = "mnuJobworkReturnGInvoice";
            this.mnuJobworkReturnGInvoice.Size = new System.Drawing.Size(176, 22);
            this.mnuJobworkReturnGInvoice.Text = "Jobwork Return";
            this.mnuJobworkReturnGInvoice.Visible = false;
            // 
            // mnuJobworkReturnGInvoiceNew
            // 
            this.mnuJobworkReturnGInvoiceNew.Name = "mnuJobworkReturnGInvoiceNew";
            this.mnuJobworkReturnGInvoiceNew.Size = new System.Drawing.Size(183, 22);
            this.mnuJobworkReturnGInvoiceNew.Text = "Jobwork Return New";
            this.mnuJobworkReturnGInvoiceNew.Click += new System.EventHandler(this.mnuJobworkReturnGInvoiceNew_Click);
            // 
            // mnuJobworkReturnGInvoiceList
            // 
            this.mnuJobworkReturnGInvoiceList.Name = "mnuJobworkReturnGInvoiceList";
            this.mnuJobworkReturnGInvoiceList.Size = new System.Drawing.Size(183, 22);
            this.mnuJobworkReturnGInvoiceList.Text = "Jobwork Return List";
            this.mnuJobworkReturnGInvoiceList.Click += new System.EventHandler(this.mnuJobworkReturnGInvoiceList_Click);
            // 
            // toolStripSeparator37
            // 
            this.toolStripSeparator37.Name = "toolStripSeparator37";
            this.toolStripSeparator37.Size = new System.Drawing.Size(173, 6);
            // 
            // mnuGIncomeVoucher
            // 
            this.mnuGIncomeVoucher.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuGIncomeVoucherNew,
            this.mnuGIncomeVoucherList});
            this.mnuGIncomeVoucher.Name = "mnuGIncomeVoucher";
            this.mnuGIncomeVoucher.Size = new System.Drawing.Size(176, 22);
            this.mnuGIncomeVoucher.Text = "Income Voucher";
            // 
            // mnuGIncomeVoucherNew
            // 
            this.mnuGIncomeVoucherNew.Name = "mnuGIncomeVoucherNew";
            this.mnuGIncomeVoucherNew.Size = new System.Drawing.Size(187, 22);
            this.mnuGIncomeVoucherNew.Text = "Income Voucher New";
            this.mnuGIncomeVoucherNew.Click += new System.EventHandler(this.mnuGIncomeVoucherNew_Click);
            // 
            // mnuGIncomeVoucherList
            // 
            this.mnuGIncomeVoucherList.Name = "mnuGIncomeVoucherList";
            this.mnuGIncomeVoucherList.Size = new System.Drawing.Size(187, 22);
            this.mnuGIncomeVoucherList.Text = "Income vouchers List";
            this.mnuGIncomeVoucherList.Click += new System.EventHandler(this.mnuGIncomeVoucherList_Click);
            // 
            // mnuGExpenseVoucher
            // 
            this.mnuGExpenseVoucher.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuGExpenseVoucherNew,
            this.mnuGExpenseVoucherList,this.mnuExpOpRefGList});
            this.mnuGExpenseVoucher.Name = "mnuGExpenseVoucher";
            this.mnuGExpenseVoucher.Size = new System.Drawing.Size(176, 22);
            this.mnuGExpenseVoucher.Text = "Expense Voucher";
            // 
            // mnuGExpenseVoucherNew
            // 
            this.mnuGExpenseVoucherNew.Name = "mnuGExpenseVoucherNew";
            this.mnuGExpenseVoucherNew.Size = new System.Drawing.Size(196, 22);
            this.mnuGExpenseVoucherNew.Text = "Expense Voucher New";
            this.mnuGExpenseVoucherNew.Click += new System.EventHandler(this.mnuGExpenseVoucherNew_Click);
            // 
            // mnuGExpenseVoucherList
            // 
            this.mnuGExpenseVoucherList.Name = "mnuGExpenseVoucherList";
            this.mnuGExpenseVoucherList.Size = new System.Drawing.Size(196, 22);
            this.mnuGExpenseVoucherList.Text = "Expense vouchers List";
            this.mnuGExpenseVoucherList.Click += new System.EventHandler(this.mnuGExpenseVoucherList_Click);
            this.mnuExpOpRefGList.Name = "mnuExpOpRefGList";
            this.mnuExpOpRefGList.Size = new System.Drawing.Size(196, 22);
            this.mnuExpOpRefGList.Text = "Opening Reference List";
            this.mnuExpOpRefGList.Visible = false;
            this.mnuExpOpRefGList.Click += new System.EventHandler(this.mnuExpOpRefGList_Click);
            // 
            // toolStripSeparator42
            // 
            this.toolStripSeparator42.Name = "toolStripSeparator42";
            this.toolStripSeparator42.Size = new System.Drawing.Size(173, 6);
            // 
            // mnuGSTAgentCommission
            // 
            this.mnuGSTAgentCommission.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuGSTAgentCommissionNew,
            this.mnuGSTAgentCommissionList});
            this.mnuGSTAgentCommission.Name = "mnuGSTAgentCommission";
            this.mnuGSTAgentCommission.Size = new System.Drawing.Size(176, 22);
            this.mnuGSTAgentCommission.Text = "Agent Commission";
            // 
            // mnuGSTAgentCommissionNew
            // 
            this.mnuGSTAgentCommissionNew.Name = "mnuGSTAgentCommissionNew";
            this.mnuGSTAgentCommissionNew.Size = new System.Drawing.Size(203, 22);
            this.mnuGSTAgentCommissionNew.Text = "Agent Commission New";
            this.mnuGSTAgentCommissionNew.Click += new System.EventHandler(this.mnuGSTAgentCommissionNew_Click);
            // 
            // mnuGSTAgentCommissionList
            // 
            this.mnuGSTAgentCommissionList.Name = "mnuGSTAgentCommissionList";
            this.mnuGSTAgentCommissionList.Size = new System.Drawing.Size(203, 22);
            this.mnuGSTAgentCommissionList.Text = "Agent Commission List";
            this.mnuGSTAgentCommissionList.Click += new System.EventHandler(this.mnuGSTAgentCommissionList_Click);
            // 
            // mnuFinalAccReports
            // 
            this.mnuFinalAccReports.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.mnuMISsalepurchaseregister,
                this.mnuMISbankcashregisters,
                this.mnuMISoutstandingreports,
                this.mnuMISStockports,
                this.totalSummaryToolStripMenuItem,
                this.mnuMISLRCostingReport ,
                this.mnuMISLRCostingReport1, this.mnuOrderDetailReport,this.mnuLRDetailReport,this.mnuMISPOSLrreport,
                this.mnuMFDetailReport,
                this.mnuMISOutStandingR, this.mnuMISOutstandingP,this.mnuMISLRCostingReport2});
            this.mnuFinalAccReports.Name = "mnuFinalAccReports";
            this.mnuFinalAccReports.Size = new System.Drawing.Size(82, 20);
            this.mnuFinalAccReports.Text = "MIS Reports";
            this.mnuFinalAccReports.Visible = false;
            this.mnuMISLRCostingReport2.Name = "mnuMISLRCostingReport2";
            this.mnuMISLRCostingReport2.Size = new System.Drawing.Size(204, 22);
            this.mnuMISLRCostingReport2.Text = "LR Costing Report2";
            this.mnuMISLRCostingReport2.Click += new System.EventHandler(this.mnuMISLRCostingReport2_Click);
            this.mnuMISsalepurchaseregister.Name = "mnuMISsalepurchaseregister";
            this.mnuMISsalepurchaseregister.Size = new System.Drawing.Size(204, 22);
            this.mnuMISsalepurchaseregister.Text = "Sale Purchase Registers";
            this.mnuMISsalepurchaseregister.Click += new System.EventHandler(this.mnuMISsalepurchaseregister_Click);
            // 
            // mnuMISbankcashregisters
            // 
            this.mnuMISbankcashregisters.Name = "mnuMISbankcashregisters";
            this.mnuMISbankcashregisters.Size = new System.Drawing.Size(204, 22);
            this.mnuMISbankcashregisters.Text = "Bank Cash Registers";
            this.mnuMISbankcashregisters.Click += new System.EventHandler(this.mnuMISbankcashregisters_Click);
            // 
            // mnuMISoutstandingreports
            // 
            this.mnuMISoutstandingreports.Name = "mnuMISoutstandingreports";
            this.mnuMISoutstandingreports.Size = new System.Drawing.Size(204, 22);
            this.mnuMISoutstandingreports.Text = "Outstanding Reports";
            this.mnuMISoutstandingreports.Click += new System.EventHandler(this.mnuMISoutstandingreports_Click);
            // 
            // mnuMISStockports
            // 
            this.mnuMISStockports.Name = "mnuMISStockports";
            this.mnuMISStockports.Size = new System.Drawing.Size(204, 22);
            this.mnuMISStockports.Text = "Stock Reports";
            this.mnuMISStockports.Click += new System.EventHandler(this.mnuMISStockports_Click);
            // 
            // totalSummaryToolStripMenuItem
            // 
            this.totalSummaryToolStripMenuItem.Name = "totalSummaryToolStripMenuItem";
            this.totalSummaryToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.totalSummaryToolStripMenuItem.Text = "Total Summary";
            this.totalSummaryToolStripMenuItem.Click += new System.EventHandler(this.totalSummaryToolStripMenuItem_Click);
             this.mnuMISLRCostingReport.Name = "mnuMISLRCostingReport";
            this.mnuMISLRCostingReport.Size = new System.Drawing.Size(204, 22);
            this.mnuMISLRCostingReport.Text = "LR Costing Report";
            this.mnuMISLRCostingReport.Visible = false;
            this.mnuMISLRCostingReport.Click += new System.EventHandler(this.mnuMISLRCostingReport_Click);
             this.mnuMISLRCostingReport1.Name = "mnuMISLRCostingReport1";
            this.mnuMISLRCostingReport1.Size = new System.Drawing.Size(204, 22);
            this.mnuMISLRCostingReport1.Text = "LR Costing Report1";
            this.mnuMISLRCostingReport1.Visible = false;
            this.mnuMISLRCostingReport1.Click += new System.EventHandler(this.mnuMISLRCostingReport1_Click);
            this.mnuOrderDetailReport.Name = "mnuOrderDetailReport";
            this.mnuOrderDetailReport.Size = new System.Drawing.Size(204, 22);
            this.mnuOrderDetailReport.Text = "Order Detail Report";
            this.mnuOrderDetailReport.Visible = false;
            this.mnuOrderDetailReport.Click += new System.EventHandler(this.mnuOrderDetailReport_Click);
            this.mnuLRDetailReport.Name = "mnuLRDetailReport";
            this.mnuLRDetailReport.Size = new System.Drawing.Size(204, 22);
            this.mnuLRDetailReport.Text = "LR Detail Report";
            this.mnuLRDetailReport.Visible = false;
            this.mnuLRDetailReport.Click += new System.EventHandler(this.mnuLRDetailReport_Click);
            this.mnuMISPOSLrreport.Name = "mnuMISPOSLrreport";
            this.mnuMISPOSLrreport.Size = new System.Drawing.Size(204, 22);
            this.mnuMISPOSLrreport.Text = "POD LR Report";
            this.mnuMISPOSLrreport.Visible = false;
            this.mnuMISPOSLrreport.Click += new System.EventHandler(this.mnuMISPOSLrreport_Click);
            this.mnuMFDetailReport.Name = "mnuMFDetailReport";
            this.mnuMFDetailReport.Size = new System.Drawing.Size(204, 22);
            this.mnuMFDetailReport.Text = "MF Detrail Report";
            this.mnuMFDetailReport.Visible = false;
            this.mnuMFDetailReport.Click += new System.EventHandler(this.mnuMFDetailReport_Click);
            this.mnuMISOutStandingR.Name = "mnuMISOutStandingR";
            this.mnuMISOutStandingR.Size = new System.Drawing.Size(204, 22);
            this.mnuMISOutStandingR.Text = "Outstanding Receivables";
            this.mnuMISOutStandingR.Click += new System.EventHandler(this.mnuMISOutStandingR_Click);
            
            this.mnuMISOutstandingP.Name = "mnuMISOutstandingP";
            this.mnuMISOutstandingP.Size = new System.Drawing.Size(204, 22);
            this.mnuMISOutstandingP.Text = "Outstanding Payables";
            this.mnuMISOutstandingP.Click += new System.EventHandler(this.mnuMISOutstandingP_Click);
             this.mnuAnalysis.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.mnuSalesAnalysis,
                this.mnuPurchaseAnalysis});
            this.mnuAnalysis.Name = "mnuAnalysis";
            this.mnuAnalysis.Size = new System.Drawing.Size(62, 20);
            this.mnuAnalysis.Text = "Analysis";
            this.mnuAnalysis.Visible = false;
            // 
            // mnuSalesAnalysis
            // 
             this.mnuSalesAnalysis.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.mnuSalesPurchaseMonthlySummary});
            this.mnuSalesAnalysis.Name = "mnuSalesAnalysis";
            this.mnuSalesAnalysis.Size = new System.Drawing.Size(168, 22);
            this.mnuSalesAnalysis.Text = "Sales Analysis";
            this.mnuSalesAnalysis.Visible = false;
            this.mnuSalesPurchaseMonthlySummary.Name = "mnuSalesPurchaseMonthlySummary";
            this.mnuSalesPurchaseMonthlySummary.Size = new System.Drawing.Size(253, 22);
            this.mnuSalesPurchaseMonthlySummary.Text = "Sales Purchase Monthly Summary";
            this.mnuSalesPurchaseMonthlySummary.Click += new System.EventHandler(this.mnuSalesPurchaseMonthlySummary_Click);
            // 
            // mnuPurchaseAnalysis
            // 
            this.mnuPurchaseAnalysis.Name = "mnuPurchaseAnalysis";
            this.mnuPurchaseAnalysis.Size = new System.Drawing.Size(168, 22);
            this.mnuPurchaseAnalysis.Text = "Purchase Analysis";
            this.mnuPurchaseAnalysis.Visible = false;
            
            this.balanceToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.checkAccountBalanceToolStripMenuItem2,
            this.checkItemBalanceToolStripMenuItem1});
            this.balanceToolStripMenuItem.Name = "balanceToolStripMenuItem";
            this.balanceToolStripMenuItem.Size = new System.Drawing.Size(60, 20);
            this.balanceToolStripMenuItem.Text = "Balance";
            this.checkAccountBalanceToolStripMenuItem2.Name = "checkAccountBalanceToolStripMenuItem2";
            this.checkAccountBalanceToolStripMenuItem2.Size = new System.Drawing.Size(199, 22);
            this.checkAccountBalanceToolStripMenuItem2.Text = "Check Account Balance";
            this.checkAccountBalanceToolStripMenuItem2.Click += new System.EventHandler(this.checkAccountBalanceToolStripMenuItem2_Click);
            this.checkItemBalanceToolStripMenuItem1.Name = "checkItemBalanceToolStripMenuItem1";
            this.checkItemBalanceToolStripMenuItem1.Size = new System.Drawing.Size(199, 22);
            this.checkItemBalanceToolStripMenuItem1.Text = "Check Item Balance";
            this.checkItemBalanceToolStripMenuItem1.Click += new System.EventHandler(this.checkItemBalanceToolStripMenuItem1_Click);
            // 
            // mnuSetting
            // 
            this.mnuSetting.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuMSetting,this.sMSEmailSettingToolStripMenuItem,this.mnuMadminSetting,
            this.ageSettingToolStripMenuItem,    
            this.toolStripSeparator45,
            this.mnumergeItems,
            this.mnumergeAccounts});
            this.mnuSetting.Name = "mnuSetting";
            this.mnuSetting.Size = new System.Drawing.Size(56, 20);
            this.mnuSetting.Text = "Setting";
            this.mnuMSetting.Name = "mnuMSetting";
            this.mnuMSetting.Size = new System.Drawing.Size(180, 22);
            this.mnuMSetting.Text = "Setting";
            this.mnuMSetting.Click += new System.EventHandler(this.mnuMSetting_Click);
            // 
            // sMSEmailSettingToolStripMenuItem
            // 
            this.sMSEmailSettingToolStripMenuItem.Name = "sMSEmailSettingToolStripMenuItem";
            this.sMSEmailSettingToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.sMSEmailSettingToolStripMenuItem.Text = "SMS E-Mail Setting";
            this.sMSEmailSettingToolStripMenuItem.Click += new System.EventHandler(this.sMSEmailSettingToolStripMenuItem_Click);
            this.mnuMadminSetting.Name = "mnuMadminSetting";
            this.mnuMadminSetting.Size = new System.Drawing.Size(180, 22);
            this.mnuMadminSetting.Text = "Admin Setting";
            this.mnuMadminSetting.Click += new System.EventHandler(this.mnuMadminSetting_Click);
            this.ageSettingToolStripMenuItem.Name = "ageSettingToolStripMenuItem";
            this.ageSettingToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.ageSettingToolStripMenuItem.Text = "Ageing Days Setting";
            this.ageSettingToolStripMenuItem.Click += new System.EventHandler(this.ageSettingToolStripMenuItem_Click);
            this.toolStripSeparator45.Name = "toolStripSeparator45";
            this.toolStripSeparator45.Size = new System.Drawing.Size(177, 6);
            // 
            // mnumergeItems
            // 
            this.mnumergeItems.Name = "mnumergeItems";
            this.mnumergeItems.Size = new System.Drawing.Size(180, 22);
            this.mnumergeItems.Text = "Merge Items";
            this.mnumergeItems.Click += new System.EventHandler(this.mnumergeItems_Click);
            // 
            // mnumergeAccounts
            // 
            this.mnumergeAccounts.Name = "mnumergeAccounts";
            this.mnumergeAccounts.Size = new System.Drawing.Size(180, 22);
            this.mnumergeAccounts.Text = "Merge Accounts";
            this.mnumergeAccounts.Click += new System.EventHandler(this.mnumergeAccounts_Click);
            // 
            // colorHelpToolStripMenuItem
            // 
            this.colorHelpToolStripMenuItem.Name = "colorHelpToolStripMenuItem";
            this.colorHelpToolStripMenuItem.Size = new System.Drawing.Size(76, 20);
            this.colorHelpToolStripMenuItem.Text = "Color Help";
            this.colorHelpToolStripMenuItem.Click += new System.EventHandler(this.colorHelpToolStripMenuItem_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolCustomerNew,
            this.toolCustomerList,
            this.toolStripLabel1,
            this.toolSupplierNew,
            this.toolSupplierList,
            this.toolAgentNew,
            this.toolAgentList,
            this.toolStripLabel2,
            this.toolItemNew,
            this.toolItemList,
            this.toolStripLabel3,
            this.toolInvoiceNew,
            this.toolInvoiceList,
            this.toolPurchaseNew,
            this.toolPurchaseList,
            this.toolStripLabel5,
            this.toolReferesh, 
            this.toolStripButton1,
            this.toolStripLabel4,
            this.toolsms,this.toolStripButton3,this.toolStripButton2});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1323, 25);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolCustomerNew
            // 
            this.toolCustomerNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolCustomerNew.Image = global::ABM_6.Properties.Resources.CustomerNew;
            this.toolCustomerNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolCustomerNew.Name = "toolCustomerNew";
            this.toolCustomerNew.Size = new System.Drawing.Size(23, 22);
            this.toolCustomerNew.Text = "CustomerNew";
            this.toolCustomerNew.Click += new System.EventHandler(this.toolCustomerNew_Click);
            // 
            // toolCustomerList
            // 
            this.toolCustomerList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolCustomerList.Image = global::ABM_6.Properties.Resources.CustomerList;
            this.toolCustomerList.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolCustomerList.Name = "toolCustomerList";
            this.toolCustomerList.Size = new System.Drawing.Size(23, 22);
            this.toolCustomerList.Text = "CustomerList";
            this.toolCustomerList.Click += new System.EventHandler(this.toolCustomerList_Click);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(0, 22);
            // 
            // toolSupplierNew
            // 
            this.toolSupplierNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolSupplierNew.Image = global::ABM_6.Properties.Resources.Supplier;
            this.toolSupplierNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolSupplierNew.Name = "toolSupplierNew";
            this.toolSupplierNew.Size = new System.Drawing.Size(23, 22);
            this.toolSupplierNew.Text = "SupplierNew";
            this.toolSupplierNew.Click += new System.EventHandler(this.toolSupplierNew_Click);
            // 
            // toolSupplierList
            // 
            this.toolSupplierList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolSupplierList.Image = global::ABM_6.Properties.Resources.SupplierList;
            this.toolSupplierList.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolSupplierList.Name = "toolSupplierList";
            this.toolSupplierList.Size = new System.Drawing.Size(23, 22);
            this.toolSupplierList.Text = "SupplierList";
            this.toolSupplierList.Click += new System.EventHandler(this.toolSupplierList_Click);
            // 
            // toolAgentNew
            // 
            this.toolAgentNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolAgentNew.Image = global::ABM_6.Properties.Resources.Agent;
            this.toolAgentNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolAgentNew.Name = "toolAgentNew";
            this.toolAgentNew.Size = new System.Drawing.Size(23, 22);
            this.toolAgentNew.Text = "AgentNew";
            this.toolAgentNew.Click += new System.EventHandler(this.toolAgentNew_Click);
            // 
            // toolAgentList
            // 
            this.toolAgentList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolAgentList.Image = global::ABM_6.Properties.Resources.AgentList;
            this.toolAgentList.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolAgentList.Name = "toolAgentList";
            this.toolAgentList.Size = new System.Drawing.Size(23, 22);
            this.toolAgentList.Text = "AgentList";
            this.toolAgentList.Click += new System.EventHandler(this.toolAgentList_Click);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.AutoSize = false;
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(50, 22);
            // 
            // toolItemNew
            // 
            this.toolItemNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolItemNew.Image = global::ABM_6.Properties.Resources.ItemNew;
            this.toolItemNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolItemNew.Name = "toolItemNew";
            this.toolItemNew.Size = new System.Drawing.Size(23, 22);
            this.toolItemNew.Text = "ItemNew";
            this.toolItemNew.Click += new System.EventHandler(this.toolItemNew_Click);
            // 
            // toolItemList
            // 
            this.toolItemList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolItemList.Image = global::ABM_6.Properties.Resources.ItemList;
            this.toolItemList.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolItemList.Name = "toolItemList";
            this.toolItemList.Size = new System.Drawing.Size(23, 22);
            this.toolItemList.Text = "ItemList";
            this.toolItemList.Click += new System.EventHandler(this.toolItemList_Click);
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.AutoSize = false;
            this.toolStripLabel3.Name = "toolStripLabel3";
            this.toolStripLabel3.Size = new System.Drawing.Size(100, 22);
            // 
            // toolInvoiceNew
            // 
            this.toolInvoiceNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolInvoiceNew.Image = global::ABM_6.Properties.Resources.Invoice;
            this.toolInvoiceNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolInvoiceNew.Name = "toolInvoiceNew";
            this.toolInvoiceNew.Size = new System.Drawing.Size(23, 22);
            this.toolInvoiceNew.Text = "InvoiceNew";
            this.toolInvoiceNew.ToolTipText = "InvoiceNew";
            this.toolInvoiceNew.Click += new System.EventHandler(this.toolInvoiceNew_Click);
            // 
            // toolInvoiceList
            // 
            this.toolInvoiceList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolInvoiceList.Image = global::ABM_6.Properties.Resources.InvoiceList;
            this.toolInvoiceList.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolInvoiceList.Name = "toolInvoiceList";
            this.toolInvoiceList.Size = new System.Drawing.Size(23, 22);
            this.toolInvoiceList.Text = "InvoiceList";
            this.toolInvoiceList.Click += new System.EventHandler(this.toolInvoiceList_Click);
            // 
            // toolPurchaseNew
            // 
            this.toolPurchaseNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolPurchaseNew.Image = global::ABM_6.Properties.Resources.Purchase;
            this.toolPurchaseNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolPurchaseNew.Name = "toolPurchaseNew";
            this.toolPurchaseNew.Size = new System.Drawing.Size(23, 22);
            this.toolPurchaseNew.Text = "PurchaseNew";
            this.toolPurchaseNew.ToolTipText = "PurchaseNew";
            this.toolPurchaseNew.Click += new System.EventHandler(this.toolPurchaseNew_Click);
            // 
            // toolPurchaseList
            // 
            this.toolPurchaseList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolPurchaseList.Image = global::ABM_6.Properties.Resources.PurchaseList;
            this.toolPurchaseList.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolPurchaseList.Name = "toolPurchaseList";
            this.toolPurchaseList.Size = new System.Drawing.Size(23, 22);
            this.toolPurchaseList.Text = "PurchaseList";
            this.toolPurchaseList.Click += new System.EventHandler(this.toolPurchaseList_Click);
            // 
            // toolStripLabel5
            // 
            this.toolStripLabel5.AutoSize = false;
            this.toolStripLabel5.Name = "toolStripLabel5";
            this.toolStripLabel5.Size = new System.Drawing.Size(100, 22);
            // 
            // toolReferesh
            // 
            this.toolReferesh.Image = global::ABM_6.Properties.Resources.Refresh;
            this.toolReferesh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolReferesh.Name = "toolReferesh";
            this.toolReferesh.Size = new System.Drawing.Size(72, 22);
            this.toolReferesh.Text = "Referesh";
            this.toolReferesh.Click += new System.EventHandler(this.toolReferesh_Click);
            //DataBase Backup
            this.toolStripButton1.Image = global::ABM_6.Properties.Resources.backup;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(67, 22);
            this.toolStripButton1.Text = "BackUp";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripLabel4
            // 
            this.toolStripLabel4.AutoSize = false;
            this.toolStripLabel4.Name = "toolStripLabel4";
            this.toolStripLabel4.Size = new System.Drawing.Size(100, 22);
            // 
            // toolsms
            // 
            this.toolsms.Image = global::ABM_6.Properties.Resources.SMS;
            this.toolsms.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolsms.Name = "toolsms";
            this.toolsms.Size = new System.Drawing.Size(50, 22);
            this.toolsms.Text = "SMS";
            this.toolsms.Click += new System.EventHandler(this.toolsms_Click);
            this.toolStripButton3.Image = global::ABM_6.Properties.Resources.Remote_desktop;
            this.toolStripButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Size = new System.Drawing.Size(117, 22);
            this.toolStripButton3.Text = "Remort Support1";
            this.toolStripButton3.Click += new System.EventHandler(this.toolStripButton3_Click);

            this.toolStripButton2.Image = global::ABM_6.Properties.Resources.Remote_desktop;
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(117, 22);
            this.toolStripButton2.Text = "Remort Support2";
            this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);

            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(199, 22);
            this.toolStripMenuItem2.Text = "Change Year 2025-2026";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // mdi1ABM6
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackgroundImage = global::ABM_6.Properties.Resources.AMI;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(1323, 695);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.menuStrip);
            this.Icon = System.Drawing.Icon.FromHandle(global::ABM_6.Properties.Resources.AMI.GetHicon());
            this.IsMdiContainer = true;
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip;
            this.Name = "mdi1ABM6";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.mdi1ABM6_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.mdi1ABM6_KeyPress);
            this.FormClosing += new FormClosingEventHandler(mdi1ABM6_FormClosing);
            this.KeyDown += new KeyEventHandler(mdi1ABM6_KeyDown);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
