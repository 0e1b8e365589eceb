/*
 * Sets each menu item's caption, size, visibility, shortcut keys and click handler, and nests
 * child items into submenus; many items start hidden.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Collections.Generic;
using CrystalDecisions.CrystalReports.Engine;
using ExpandableGridView;
using MySql.Data.MySqlClient;
namespace ABM_6.MDI
{
    public partial class mdi1ABM6 : Form
    {

        /// <summary>
        /// Every referenced item field must already hold an instance, because setting a property on
        /// a null field throws NullReferenceException.
        /// </summary>
        private void InitializeComponentPart3()
        {
            this.jobworkduptaToolStripMenuItem.Name = "jobworkduptaToolStripMenuItem";
            this.jobworkduptaToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.jobworkduptaToolStripMenuItem.Text = "Jobwork-dupta";
            this.jobworkduptaToolStripMenuItem.Visible = false;
            // 
            // jobOutDuptaNewToolStripMenuItem
            // 
            this.jobOutDuptaNewToolStripMenuItem.Name = "jobOutDuptaNewToolStripMenuItem";
            this.jobOutDuptaNewToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.jobOutDuptaNewToolStripMenuItem.Text = "Job Out-DuptaNew";
            this.jobOutDuptaNewToolStripMenuItem.Visible = false;
            this.jobOutDuptaNewToolStripMenuItem.Click += new System.EventHandler(this.jobOutDuptaNewToolStripMenuItem_Click);
            // 
            // jobOutDuptaListToolStripMenuItem
            // 
            this.jobOutDuptaListToolStripMenuItem.Name = "jobOutDuptaListToolStripMenuItem";
            this.jobOutDuptaListToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.jobOutDuptaListToolStripMenuItem.Text = "Job Out-DuptaList";
            this.jobOutDuptaListToolStripMenuItem.Visible = false;
            this.jobOutDuptaListToolStripMenuItem.Click += new System.EventHandler(this.jobOutDuptaListToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(178, 6);
            // 
            // jobworkOrderListToolStripMenuItem
            // 
            this.jobworkOrderListToolStripMenuItem.Name = "jobworkOrderListToolStripMenuItem";
            this.jobworkOrderListToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.jobworkOrderListToolStripMenuItem.Text = "Jobwork-OrderList";
            this.jobworkOrderListToolStripMenuItem.Visible = false;
            this.jobworkOrderListToolStripMenuItem.Click += new System.EventHandler(this.jobworkOrderListToolStripMenuItem_Click);
            // 
            // jobInDuptaListToolStripMenuItem
            // 
            this.jobInDuptaListToolStripMenuItem.Name = "jobInDuptaListToolStripMenuItem";
            this.jobInDuptaListToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.jobInDuptaListToolStripMenuItem.Text = "Job In-DuptaList";
            this.jobInDuptaListToolStripMenuItem.Visible = false;
            this.jobInDuptaListToolStripMenuItem.Click += new System.EventHandler(this.jobInDuptaListToolStripMenuItem_Click);
            // 
            // orderNewToolStripMenuItem
            // 
            this.orderNewToolStripMenuItem.Name = "orderNewToolStripMenuItem";
            this.orderNewToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.orderNewToolStripMenuItem.Text = "Dupta Order New";
            this.orderNewToolStripMenuItem.Visible = false;
            this.orderNewToolStripMenuItem.Click += new System.EventHandler(this.orderNewToolStripMenuItem_Click);
            // 
            // orderListToolStripMenuItem
            // 
            this.orderListToolStripMenuItem.Name = "orderListToolStripMenuItem";
            this.orderListToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.orderListToolStripMenuItem.Text = "Dupta Order List";
            this.orderListToolStripMenuItem.Visible = false;
            this.orderListToolStripMenuItem.Click += new System.EventHandler(this.orderListToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(178, 6);
            // 
            // jobworkInvocieListToolStripMenuItem1
            // 
            this.jobworkInvocieListToolStripMenuItem1.Name = "jobworkInvocieListToolStripMenuItem1";
            this.jobworkInvocieListToolStripMenuItem1.Size = new System.Drawing.Size(181, 22);
            this.jobworkInvocieListToolStripMenuItem1.Text = "Jobwork Invocie List";
            this.jobworkInvocieListToolStripMenuItem1.Visible = false;
            this.jobworkInvocieListToolStripMenuItem1.Click += new System.EventHandler(this.jobworkInvocieListToolStripMenuItem1_Click);
            // 
            // reportToolStripMenuItem
            // 
            this.reportToolStripMenuItem.Name = "reportToolStripMenuItem";
            this.reportToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.reportToolStripMenuItem.Text = "Dupta Proess Report";
            this.reportToolStripMenuItem.Visible = false;
            this.reportToolStripMenuItem.Click += new System.EventHandler(this.reportToolStripMenuItem_Click);
            // 
            // toolStripSeparator25
            // 
            this.toolStripSeparator25.Name = "toolStripSeparator25";
            this.toolStripSeparator25.Size = new System.Drawing.Size(178, 6);
            // 
            // jobworkPackingToolStripMenuItem
            // 
            this.jobworkPackingToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.jobworkPackingNewToolStripMenuItem,
            this.jobworkPackingListToolStripMenuItem,
            this.jobworkPackingInListToolStripMenuItem,
            this.jobworkInvocieListToolStripMenuItem2});
            this.jobworkPackingToolStripMenuItem.Name = "jobworkPackingToolStripMenuItem";
            this.jobworkPackingToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.jobworkPackingToolStripMenuItem.Text = "Jobwork-Packing ";
            this.jobworkPackingToolStripMenuItem.Visible = false;
            // 
            // jobworkPackingNewToolStripMenuItem
            // 
            this.jobworkPackingNewToolStripMenuItem.Name = "jobworkPackingNewToolStripMenuItem";
            this.jobworkPackingNewToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.jobworkPackingNewToolStripMenuItem.Text = "Job Out-Packing  New";
            this.jobworkPackingNewToolStripMenuItem.Visible = false;
            this.jobworkPackingNewToolStripMenuItem.Click += new System.EventHandler(this.jobworkPackingNewToolStripMenuItem_Click);
            // 
            // jobworkPackingListToolStripMenuItem
            // 
            this.jobworkPackingListToolStripMenuItem.Name = "jobworkPackingListToolStripMenuItem";
            this.jobworkPackingListToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.jobworkPackingListToolStripMenuItem.Text = "Job Out-Packing  List";
            this.jobworkPackingListToolStripMenuItem.Visible = false;
            this.jobworkPackingListToolStripMenuItem.Click += new System.EventHandler(this.jobworkPackingListToolStripMenuItem_Click);
            // 
            // jobworkPackingInListToolStripMenuItem
            // 
            this.jobworkPackingInListToolStripMenuItem.Name = "jobworkPackingInListToolStripMenuItem";
            this.jobworkPackingInListToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.jobworkPackingInListToolStripMenuItem.Text = "Job In-Packing  List";
            this.jobworkPackingInListToolStripMenuItem.Visible = false;
            this.jobworkPackingInListToolStripMenuItem.Click += new System.EventHandler(this.jobworkPackingInListToolStripMenuItem_Click);
            // 
            // jobworkInvocieListToolStripMenuItem2
            // 
            this.jobworkInvocieListToolStripMenuItem2.Name = "jobworkInvocieListToolStripMenuItem2";
            this.jobworkInvocieListToolStripMenuItem2.Size = new System.Drawing.Size(192, 22);
            this.jobworkInvocieListToolStripMenuItem2.Text = "Jobwork Invocie List";
            this.jobworkInvocieListToolStripMenuItem2.Visible = false;
            this.jobworkInvocieListToolStripMenuItem2.Click += new System.EventHandler(this.jobworkInvocieListToolStripMenuItem2_Click);
            // 
            // mnuJobworkVerification
            // 
            this.mnuJobworkVerification.Name = "mnuJobworkVerification";
            this.mnuJobworkVerification.Size = new System.Drawing.Size(176, 22);
            this.mnuJobworkVerification.Text = "Verification Process";
            this.mnuJobworkVerification.Click += new System.EventHandler(this.mnuJobworkVerification_Click);
            // 
            // mnujobworkInProcess
            // 
            this.mnujobworkInProcess.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.jobworkInNewToolStripMenuItem,
            this.jobworkInListToolStripMenuItem2,
            this.jobworkPurchaseLIstToolStripMenuItem});
            this.mnujobworkInProcess.Name = "mnujobworkInProcess";
            this.mnujobworkInProcess.Size = new System.Drawing.Size(176, 22);
            this.mnujobworkInProcess.Text = "Jobwork In";
            this.mnujobworkInProcess.Visible = false;
            // 
            // jobworkInNewToolStripMenuItem
            // 
            this.jobworkInNewToolStripMenuItem.Name = "jobworkInNewToolStripMenuItem";
            this.jobworkInNewToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.jobworkInNewToolStripMenuItem.Text = "Jobwork In New";
            this.jobworkInNewToolStripMenuItem.Click += new System.EventHandler(this.jobworkInNewToolStripMenuItem_Click);
            // 
            // jobworkInListToolStripMenuItem2
            // 
            this.jobworkInListToolStripMenuItem2.Name = "jobworkInListToolStripMenuItem2";
            this.jobworkInListToolStripMenuItem2.Size = new System.Drawing.Size(190, 22);
            this.jobworkInListToolStripMenuItem2.Text = "Jobwork In List";
            this.jobworkInListToolStripMenuItem2.Click += new System.EventHandler(this.jobworkInListToolStripMenuItem2_Click);
            // 
            // jobworkPurchaseLIstToolStripMenuItem
            // 
            this.jobworkPurchaseLIstToolStripMenuItem.Name = "jobworkPurchaseLIstToolStripMenuItem";
            this.jobworkPurchaseLIstToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.jobworkPurchaseLIstToolStripMenuItem.Text = "Jobwork Purchase List";
            this.jobworkPurchaseLIstToolStripMenuItem.Click += new System.EventHandler(this.jobworkPurchaseLIstToolStripMenuItem_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(173, 6);
            // 
            // jobworkProcess2ToolStripMenuItem
            // 
            this.jobworkProcess2ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.jobworkProcess2NewToolStripMenuItem,
            this.jobworkProcess2LisrToolStripMenuItem,
            this.jobworkProcess2IListToolStripMenuItem,
            this.jobworkInvoiceListToolStripMenuItem});
            this.jobworkProcess2ToolStripMenuItem.Name = "jobworkProcess2ToolStripMenuItem";
            this.jobworkProcess2ToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.jobworkProcess2ToolStripMenuItem.Text = "Jobwork Process2";
            this.jobworkProcess2ToolStripMenuItem.Visible = false;
            // 
            // jobworkProcess2NewToolStripMenuItem
            // 
            this.jobworkProcess2NewToolStripMenuItem.Name = "jobworkProcess2NewToolStripMenuItem";
            this.jobworkProcess2NewToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
            this.jobworkProcess2NewToolStripMenuItem.Text = "Jobwork Process2 New";
            this.jobworkProcess2NewToolStripMenuItem.Click += new System.EventHandler(this.jobworkProcess2NewToolStripMenuItem_Click);
            // 
            // jobworkProcess2LisrToolStripMenuItem
            // 
            this.jobworkProcess2LisrToolStripMenuItem.Name = "jobworkProcess2LisrToolStripMenuItem";
            this.jobworkProcess2LisrToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
            this.jobworkProcess2LisrToolStripMenuItem.Text = "Jobwork Process2 List";
            this.jobworkProcess2LisrToolStripMenuItem.Click += new System.EventHandler(this.jobworkProcess2LisrToolStripMenuItem_Click);
            // 
            // jobworkProcess2IListToolStripMenuItem
            // 
            this.jobworkProcess2IListToolStripMenuItem.Name = "jobworkProcess2IListToolStripMenuItem";
            this.jobworkProcess2IListToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
            this.jobworkProcess2IListToolStripMenuItem.Text = "Jobwork Process2 InList";
            this.jobworkProcess2IListToolStripMenuItem.Click += new System.EventHandler(this.jobworkProcess2IListToolStripMenuItem_Click);
            // 
            // jobworkInvoiceListToolStripMenuItem
            // 
            this.jobworkInvoiceListToolStripMenuItem.Name = "jobworkInvoiceListToolStripMenuItem";
            this.jobworkInvoiceListToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
            this.jobworkInvoiceListToolStripMenuItem.Text = "JobworkInvoice List";
            this.jobworkInvoiceListToolStripMenuItem.Click += new System.EventHandler(this.jobworkInvoiceListToolStripMenuItem_Click);
            // 
            // jobworkDuptaToolStripMenuItem1
            // 
            this.jobworkDuptaToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.duptaOutNewToolStripMenuItem,
            this.duptaOutListToolStripMenuItem,
            this.duptaInListToolStripMenuItem,
            this.jobworkInvoiceListToolStripMenuItem1});
            this.jobworkDuptaToolStripMenuItem1.Name = "jobworkDuptaToolStripMenuItem1";
            this.jobworkDuptaToolStripMenuItem1.Size = new System.Drawing.Size(176, 22);
            this.jobworkDuptaToolStripMenuItem1.Text = "Jobwork - Dupatta";
            this.jobworkDuptaToolStripMenuItem1.Visible = false;
            // 
            // duptaOutNewToolStripMenuItem
            // 
            this.duptaOutNewToolStripMenuItem.Name = "duptaOutNewToolStripMenuItem";
            this.duptaOutNewToolStripMenuItem.Size = new System.Drawing.Size(213, 22);
            this.duptaOutNewToolStripMenuItem.Text = "Jobwork Dupatta Out New";
            this.duptaOutNewToolStripMenuItem.Click += new System.EventHandler(this.duptaOutNewToolStripMenuItem_Click);
            // 
            // duptaOutListToolStripMenuItem
            // 
            this.duptaOutListToolStripMenuItem.Name = "duptaOutListToolStripMenuItem";
            this.duptaOutListToolStripMenuItem.Size = new System.Drawing.Size(213, 22);
            this.duptaOutListToolStripMenuItem.Text = "Jobwork Dupatta Out List";
            this.duptaOutListToolStripMenuItem.Click += new System.EventHandler(this.duptaOutListToolStripMenuItem_Click);
            // 
            // duptaInListToolStripMenuItem
            // 
            this.duptaInListToolStripMenuItem.Name = "duptaInListToolStripMenuItem";
            this.duptaInListToolStripMenuItem.Size = new System.Drawing.Size(213, 22);
            this.duptaInListToolStripMenuItem.Text = "Jobwork Dupatta In List";
            this.duptaInListToolStripMenuItem.Click += new System.EventHandler(this.duptaInListToolStripMenuItem_Click);
            // 
            // jobworkInvoiceListToolStripMenuItem1
            // 
            this.jobworkInvoiceListToolStripMenuItem1.Name = "jobworkInvoiceListToolStripMenuItem1";
            this.jobworkInvoiceListToolStripMenuItem1.Size = new System.Drawing.Size(213, 22);
            this.jobworkInvoiceListToolStripMenuItem1.Text = "Jobwork Invoice List";
            this.jobworkInvoiceListToolStripMenuItem1.Click += new System.EventHandler(this.jobworkInvoiceListToolStripMenuItem1_Click);
            // 
            // mnusubProcess1
            // 
            this.mnusubProcess1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuProcess1jonin,
            this.mnuProcess1joblist,
            this.mnuJobReturnList});
            this.mnusubProcess1.Name = "mnusubProcess1";
            this.mnusubProcess1.Size = new System.Drawing.Size(176, 22);
            this.mnusubProcess1.Text = "Process1";
            this.mnusubProcess1.Visible = false;
            // 
            // mnuProcess1jonin
            // 
            this.mnuProcess1jonin.Name = "mnuProcess1jonin";
            this.mnuProcess1jonin.Size = new System.Drawing.Size(151, 22);
            this.mnuProcess1jonin.Text = "Job IN";
            this.mnuProcess1jonin.Click += new System.EventHandler(this.mnuProcess1jonin_Click);
            // 
            // mnuProcess1joblist
            // 
            this.mnuProcess1joblist.Name = "mnuProcess1joblist";
            this.mnuProcess1joblist.Size = new System.Drawing.Size(151, 22);
            this.mnuProcess1joblist.Text = "Job List";
            this.mnuProcess1joblist.Click += new System.EventHandler(this.mnuProcess1joblist_Click);
            // 
            // mnuJobReturnList
            // 
            this.mnuJobReturnList.Name = "mnuJobReturnList";
            this.mnuJobReturnList.Size = new System.Drawing.Size(151, 22);
            this.mnuJobReturnList.Text = "Job Return List";
            this.mnuJobReturnList.Click += new System.EventHandler(this.jobReturnListToolStripMenuItem_Click);
            // 
            // mnusubProcess2
            // 
            this.mnusubProcess2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuProcess2jobissue,
            this.mnuProcess2jobissueList,
            this.mnuProcess3jobissueList});
            this.mnusubProcess2.Name = "mnusubProcess2";
            this.mnusubProcess2.Size = new System.Drawing.Size(176, 22);
            this.mnusubProcess2.Text = "Process2";
            this.mnusubProcess2.Visible = false;
            // 
            // mnuProcess2jobissue
            // 
            this.mnuProcess2jobissue.Name = "mnuProcess2jobissue";
            this.mnuProcess2jobissue.Size = new System.Drawing.Size(121, 22);
            this.mnuProcess2jobissue.Text = "Job Issue";
            this.mnuProcess2jobissue.Click += new System.EventHandler(this.mnuProcess2jobissue_Click);
            // 
            // mnuProcess2jobissueList
            // 
            this.mnuProcess2jobissueList.Name = "mnuProcess2jobissueList";
            this.mnuProcess2jobissueList.Size = new System.Drawing.Size(121, 22);
            this.mnuProcess2jobissueList.Text = "Job List";
            this.mnuProcess2jobissueList.Click += new System.EventHandler(this.mnuProcess2jobissueList_Click);
            // 
            // mnuProcess3jobissueList
            // 
            this.mnuProcess3jobissueList.Name = "mnuProcess3jobissueList";
            this.mnuProcess3jobissueList.Size = new System.Drawing.Size(121, 22);
            this.mnuProcess3jobissueList.Text = "Job List";
            this.mnuProcess3jobissueList.Click += new System.EventHandler(this.mnuProcess3jobissueList_Click);
            // 
            // mnuInvoice
            // 
            this.mnuInvoice.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuInvoiceSO,
            this.challanToolStripMenuItem,
            this.mnuInvoiceSI,
            this.mnuAgentComm,
            this.mnuInvoicePO,
            this.mnuInvoicePC,
            this.mnuInvoicePI,
            this.airTicketToolStripMenuItem,
            this.toolStripSeparator15,
            this.mnuRepairing,
            this.jobworkToolStripMenuItem,
            this.toolStripSeparator23,
            this.salesReturnToolStripMenuItem,
            this.purchaseReturnToolStripMenuItem1,
            this.mnuJobworkreturn,
            this.bookTicketToolStripMenuItem,
            this.busTicketToolStripMenuItem,
            this.offerInvoiceToolStripMenuItem,
            this.toolStripMenuItem4,
            this.toolStripSeparator26,
            this.mnuStockVoucher,
            this.toolStripSeparator14});
            this.mnuInvoice.Name = "mnuInvoice";
            this.mnuInvoice.Size = new System.Drawing.Size(57, 20);
            this.mnuInvoice.Text = "&Invoice";
            this.mnuInvoice.Visible = false;
            // 
            // mnuInvoiceSO
            // 
            this.mnuInvoiceSO.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuOrderNew,
            this.mnuOrderList,
            this.mnuOrderChallanReport,
            this.mnuOrderItemSummary,
            this.thirdPartyToolStripMenuItem});
            this.mnuInvoiceSO.Name = "mnuInvoiceSO";
            this.mnuInvoiceSO.Size = new System.Drawing.Size(176, 22);
            this.mnuInvoiceSO.Text = "Sales Order";
            this.mnuInvoiceSO.Visible = false;
            // 
            // mnuOrderNew
            // 
            this.mnuOrderNew.Name = "mnuOrderNew";
            this.mnuOrderNew.Size = new System.Drawing.Size(187, 22);
            this.mnuOrderNew.Text = " Sales Order&New";
            this.mnuOrderNew.Click += new System.EventHandler(this.mnuOrderNew_Click);
            // 
            // mnuOrderList
            // 
            this.mnuOrderList.Name = "mnuOrderList";
            this.mnuOrderList.Size = new System.Drawing.Size(187, 22);
            this.mnuOrderList.Text = " Sales Order&List";
            this.mnuOrderList.Click += new System.EventHandler(this.mnuOrderList_Click);
            // 
            // mnuOrderChallanReport
            // 
            this.mnuOrderChallanReport.Name = "mnuOrderChallanReport";
            this.mnuOrderChallanReport.Size = new System.Drawing.Size(187, 22);
            this.mnuOrderChallanReport.Text = "Order Challan Report";
            this.mnuOrderChallanReport.Visible = false;
            this.mnuOrderChallanReport.Click += new System.EventHandler(this.mnuOrderChallanReport_Click);
            // 
            // mnuOrderItemSummary
            // 
            this.mnuOrderItemSummary.Name = "mnuOrderItemSummary";
            this.mnuOrderItemSummary.Size = new System.Drawing.Size(187, 22);
            this.mnuOrderItemSummary.Text = "Order-Item Summary";
            this.mnuOrderItemSummary.Visible = false;
            this.mnuOrderItemSummary.Click += new System.EventHandler(this.mnuOrderItemSummary_Click);
            // 
            // thirdPartyToolStripMenuItem
            // 
            this.thirdPartyToolStripMenuItem.Name = "thirdPartyToolStripMenuItem";
            this.thirdPartyToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.thirdPartyToolStripMenuItem.Text = "Third Party Advance";
            this.thirdPartyToolStripMenuItem.Visible = false;
            this.thirdPartyToolStripMenuItem.Click += new System.EventHandler(this.thirdPartyToolStripMenuItem_Click);
            // 
            // challanToolStripMenuItem
            // 
            this.challanToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.challanNewToolStripMenuItem,
            this.challanListToolStripMenuItem,
            this.mnuchallanStatusReport});
            this.challanToolStripMenuItem.Name = "challanToolStripMenuItem";
            this.challanToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.challanToolStripMenuItem.Text = "Challan";
            this.challanToolStripMenuItem.Visible = false;
            // 
            // challanNewToolStripMenuItem
            // 
            this.challanNewToolStripMenuItem.Name = "challanNewToolStripMenuItem";
            this.challanNewToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F6;
            this.challanNewToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.challanNewToolStripMenuItem.Text = "Challan new";
            this.challanNewToolStripMenuItem.Click += new System.EventHandler(this.challanNewToolStripMenuItem_Click);
            // 
            // challanListToolStripMenuItem
            // 
            this.challanListToolStripMenuItem.Name = "challanListToolStripMenuItem";
            this.challanListToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F6 | System.Windows.Forms.Keys.Shift)));
            this.challanListToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.challanListToolStripMenuItem.Text = "Challan List";
            this.challanListToolStripMenuItem.Click += new System.EventHandler(this.challanListToolStripMenuItem_Click);
            // 
            // mnuchallanStatusReport
            // 
            this.mnuchallanStatusReport.Name = "mnuchallanStatusReport";
            this.mnuchallanStatusReport.Size = new System.Drawing.Size(187, 22);
            this.mnuchallanStatusReport.Text = "Challan Status Report";
            this.mnuchallanStatusReport.Visible = false;
            this.mnuchallanStatusReport.Click += new System.EventHandler(this.mnuchallanStatusReport_Click);
            // 
            // mnuInvoiceSI
            // 
            this.mnuInvoiceSI.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuInvoiceNew,
            this.mnuInvoiceList,
            this.mnuINvCommReport,
            this.mnuInvoiceAgentCommList,
            this.mnuOpeningRefList,
            this.mnuCustomerwiseItems});
            this.mnuInvoiceSI.Name = "mnuInvoiceSI";
            this.mnuInvoiceSI.Size = new System.Drawing.Size(176, 22);
            this.mnuInvoiceSI.Text = "Sales Invoice";
            this.mnuInvoiceSI.Visible = false;
            // 
            // mnuInvoiceNew
            // 
            this.mnuInvoiceNew.Name = "mnuInvoiceNew";
            this.mnuInvoiceNew.Size = new System.Drawing.Size(189, 22);
            this.mnuInvoiceNew.Text = "Invoice &New";
            this.mnuInvoiceNew.Click += new System.EventHandler(this.mnuInvoiceNew_Click);
            // 
            // mnuInvoiceList
            // 
            this.mnuInvoiceList.Name = "mnuInvoiceList";
            this.mnuInvoiceList.Size = new System.Drawing.Size(189, 22);
            this.mnuInvoiceList.Text = "Invoice &List";
            this.mnuInvoiceList.Click += new System.EventHandler(this.mnuInvoiceList_Click);
            // 
            // mnuINvCommReport
            // 
            this.mnuINvCommReport.Name = "mnuINvCommReport";
            this.mnuINvCommReport.Size = new System.Drawing.Size(189, 22);
            this.mnuINvCommReport.Text = "Commission Report";
            this.mnuINvCommReport.Visible = false;
            this.mnuINvCommReport.Click += new System.EventHandler(this.mnuINvCommReport_Click);
            // 
            // mnuInvoiceAgentCommList
            // 
            this.mnuInvoiceAgentCommList.Name = "mnuInvoiceAgentCommList";
            this.mnuInvoiceAgentCommList.Size = new System.Drawing.Size(189, 22);
            this.mnuInvoiceAgentCommList.Text = "Agent Comm List";
            this.mnuInvoiceAgentCommList.Visible = false;
            this.mnuInvoiceAgentCommList.Click += new System.EventHandler(this.mnuInvoiceAgentCommList_Click);
            // 
            // mnuOpeningRefList
            // 
            this.mnuOpeningRefList.Name = "mnuOpeningRefList";
            this.mnuOpeningRefList.Size = new System.Drawing.Size(189, 22);
            this.mnuOpeningRefList.Text = "Opening Referece List";
            this.mnuOpeningRefList.Visible = false;
            this.mnuOpeningRefList.Click += new System.EventHandler(this.mnuOpeningRefList_Click);
            // 
            // mnuCustomerwiseItems
            // 
            this.mnuCustomerwiseItems.Name = "mnuCustomerwiseItems";
            this.mnuCustomerwiseItems.Size = new System.Drawing.Size(189, 22);
            this.mnuCustomerwiseItems.Text = "Customer Wise Items";
            this.mnuCustomerwiseItems.Click += new System.EventHandler(this.mnuCustomerwiseItems_Click);
            // 
            // mnuAgentComm
            // 
            this.mnuAgentComm.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAgentCommNew,
            this.mnuAgentCommList});
            this.mnuAgentComm.Name = "mnuAgentComm";
            this.mnuAgentComm.Size = new System.Drawing.Size(176, 22);
            this.mnuAgentComm.Text = "Agent Commission";
            this.mnuAgentComm.Visible = false;
            // 
            // mnuAgentCommNew
            // 
            this.mnuAgentCommNew.Name = "mnuAgentCommNew";
            this.mnuAgentCommNew.Size = new System.Drawing.Size(203, 22);
            this.mnuAgentCommNew.Text = "Agent Commission New";
            this.mnuAgentCommNew.Click += new System.EventHandler(this.mnuAgentCommNew_Click);
            // 
            // mnuAgentCommList
            // 
            this.mnuAgentCommList.Name = "mnuAgentCommList";
            this.mnuAgentCommList.Size = new System.Drawing.Size(203, 22);
            this.mnuAgentCommList.Text = "Agent Commission List";
            this.mnuAgentCommList.Click += new System.EventHandler(this.mnuAgentCommList_Click);
            // 
            // mnuInvoicePO
            // 
            this.mnuInvoicePO.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuPurchaseOrderNew,
            this.mnuPurchaseOrderList});
            this.mnuInvoicePO.Name = "mnuInvoicePO";
            this.mnuInvoicePO.Size = new System.Drawing.Size(176, 22);
            this.mnuInvoicePO.Text = "Purchase Order";
            this.mnuInvoicePO.Visible = false;
            // 
            // mnuPurchaseOrderNew
            // 
            this.mnuPurchaseOrderNew.Name = "mnuPurchaseOrderNew";
            this.mnuPurchaseOrderNew.Size = new System.Drawing.Size(182, 22);
            this.mnuPurchaseOrderNew.Text = "Purchase &Order New";
            this.mnuPurchaseOrderNew.Click += new System.EventHandler(this.mnuPurchaseOrderNew_Click);
            // 
            // mnuPurchaseOrderList
            // 
            this.mnuPurchaseOrderList.Name = "mnuPurchaseOrderList";
            this.mnuPurchaseOrderList.Size = new System.Drawing.Size(182, 22);
            this.mnuPurchaseOrderList.Text = "Purchase &Order List";
            this.mnuPurchaseOrderList.Click += new System.EventHandler(this.mnuPurchaseOrderList_Click);
            // 
            // mnuInvoicePC
            // 
            this.mnuInvoicePC.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuInvoicePCNew,
            this.mnuInvoicePCList});
            this.mnuInvoicePC.Name = "mnuInvoicePC";
            this.mnuInvoicePC.Size = new System.Drawing.Size(176, 22);
            this.mnuInvoicePC.Text = "Purchase Challan";
            this.mnuInvoicePC.Visible = false;
            // 
            // mnuInvoicePCNew
            // 
            this.mnuInvoicePCNew.Name = "mnuInvoicePCNew";
            this.mnuInvoicePCNew.ShortcutKeys = System.Windows.Forms.Keys.F9;
            this.mnuInvoicePCNew.Size = new System.Drawing.Size(211, 22);
            this.mnuInvoicePCNew.Text = "&New Purchase Challan";
            this.mnuInvoicePCNew.Click += new System.EventHandler(this.mnuInvoicePCNew_Click);
            // 
            // mnuInvoicePCList
            // 
            this.mnuInvoicePCList.Name = "mnuInvoicePCList";
            this.mnuInvoicePCList.ShortcutKeys = System.Windows.Forms.Keys.F10;
            this.mnuInvoicePCList.Size = new System.Drawing.Size(211, 22);
            this.mnuInvoicePCList.Text = "&List Purchase Challan";
            this.mnuInvoicePCList.Click += new System.EventHandler(this.mnuInvoicePCList_Click);
            // 
            // mnuInvoicePI
            // 
            this.mnuInvoicePI.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.purchaseNewToolStripMenuItem,
            this.purchaseInvoiceListToolStripMenuItem,
            this.mnuProcessList,
            this.agentCommListToolStripMenuItem,
            this.mnuSuppOpeningRefList});
            this.mnuInvoicePI.Name = "mnuInvoicePI";
            this.mnuInvoicePI.Size = new System.Drawing.Size(176, 22);
            this.mnuInvoicePI.Text = "Purchase Invoice";
            this.mnuInvoicePI.Visible = false;
            // 
            // purchaseNewToolStripMenuItem
            // 
            this.purchaseNewToolStripMenuItem.Name = "purchaseNewToolStripMenuItem";
            this.purchaseNewToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.purchaseNewToolStripMenuItem.Text = "Purchase Invoice &New";
            this.purchaseNewToolStripMenuItem.Click += new System.EventHandler(this.purchaseNewToolStripMenuItem_Click);
            // 
            // purchaseInvoiceListToolStripMenuItem
            // 
            this.purchaseInvoiceListToolStripMenuItem.Name = "purchaseInvoiceListToolStripMenuItem";
            this.purchaseInvoiceListToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.purchaseInvoiceListToolStripMenuItem.Text = "Purchase Invoice &List";
            this.purchaseInvoiceListToolStripMenuItem.Click += new System.EventHandler(this.purchaseInvoiceListToolStripMenuItem_Click);
            // 
            // mnuProcessList
            // 
            this.mnuProcessList.Name = "mnuProcessList";
            this.mnuProcessList.Size = new System.Drawing.Size(196, 22);
            this.mnuProcessList.Text = "Process List";
            this.mnuProcessList.Visible = false;
            this.mnuProcessList.Click += new System.EventHandler(this.mnuProcessList_Click);
            // 
            // agentCommListToolStripMenuItem
            // 
            this.agentCommListToolStripMenuItem.Name = "agentCommListToolStripMenuItem";
            this.agentCommListToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.agentCommListToolStripMenuItem.Text = "Agent Comm List";
            this.agentCommListToolStripMenuItem.Visible = false;
            this.agentCommListToolStripMenuItem.Click += new System.EventHandler(this.agentCommListToolStripMenuItem_Click);
            // 
            // mnuSuppOpeningRefList
            // 
            this.mnuSuppOpeningRefList.Name = "mnuSuppOpeningRefList";
            this.mnuSuppOpeningRefList.Size = new System.Drawing.Size(196, 22);
            this.mnuSuppOpeningRefList.Text = "Opening Reference List";
            this.mnuSuppOpeningRefList.Visible = false;
            this.mnuSuppOpeningRefList.Click += new System.EventHandler(this.mnuSuppOpeningRefList_Click);
            // 
            // airTicketToolStripMenuItem
            // 
            this.airTicketToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bookTicketNewToolStripMenuItem1,
            this.bookTicketListToolStripMenuItem1});
            this.airTicketToolStripMenuItem.Name = "airTicketToolStripMenuItem";
            this.airTicketToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.airTicketToolStripMenuItem.Text = "Air Ticket";
            this.airTicketToolStripMenuItem.Visible = false;
            // 
            // bookTicketNewToolStripMenuItem1
            // 
            this.bookTicketNewToolStripMenuItem1.Name = "bookTicketNewToolStripMenuItem1";
            this.bookTicketNewToolStripMenuItem1.Size = new System.Drawing.Size(156, 22);
            this.bookTicketNewToolStripMenuItem1.Text = "BookTicketNew";
            this.bookTicketNewToolStripMenuItem1.Click += new System.EventHandler(this.bookTicketNewToolStripMenuItem1_Click);
            // 
            // bookTicketListToolStripMenuItem1
            // 
            this.bookTicketListToolStripMenuItem1.Name = "bookTicketListToolStripMenuItem1";
            this.bookTicketListToolStripMenuItem1.Size = new System.Drawing.Size(156, 22);
            this.bookTicketListToolStripMenuItem1.Text = "BookTicketList";
            this.bookTicketListToolStripMenuItem1.Click += new System.EventHandler(this.bookTicketListToolStripMenuItem1_Click);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            this.toolStripSeparator15.Size = new System.Drawing.Size(173, 6);
            // 
            // mnuRepairing
            // 
            this.mnuRepairing.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuRepairingNew,
            this.mnuRepairingList});
            this.mnuRepairing.Name = "mnuRepairing";
            this.mnuRepairing.Size = new System.Drawing.Size(176, 22);
            this.mnuRepairing.Text = "Repairing";
            this.mnuRepairing.Visible = false;
            // 
            // mnuRepairingNew
            // 
            this.mnuRepairingNew.Name = "mnuRepairingNew";
            this.mnuRepairingNew.Size = new System.Drawing.Size(151, 22);
            this.mnuRepairingNew.Text = "Repairing New";
            this.mnuRepairingNew.Click += new System.EventHandler(this.mnuRepairingNew_Click);
            // 
            // mnuRepairingList
            // 
            this.mnuRepairingList.Name = "mnuRepairingList";
            this.mnuRepairingList.Size = new System.Drawing.Size(151, 22);
            this.mnuRepairingList.Text = "Repairing List";
            this.mnuRepairingList.Click += new System.EventHandler(this.mnuRepairingList_Click);
            // 
            // jobworkToolStripMenuItem
            // 
            this.jobworkToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.joToolStripMenuItem,
            this.jobworkListToolStripMenuItem,
            this.mnuWorkerOpeningRefList});
            this.jobworkToolStripMenuItem.Name = "jobworkToolStripMenuItem";
            this.jobworkToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.jobworkToolStripMenuItem.Text = "Jobwork";
            this.jobworkToolStripMenuItem.Visible = false;
            // 
            // joToolStripMenuItem
            // 
            this.joToolStripMenuItem.Name = "joToolStripMenuItem";
            this.joToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.joToolStripMenuItem.Text = "Jobwork New";
            this.joToolStripMenuItem.Click += new System.EventHandler(this.joToolStripMenuItem_Click);
            // 
            // jobworkListToolStripMenuItem
            // 
            this.jobworkListToolStripMenuItem.Name = "jobworkListToolStripMenuItem";
            this.jobworkListToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.jobworkListToolStripMenuItem.Text = "Jobwork List";
            this.jobworkListToolStripMenuItem.Click += new System.EventHandler(this.jobworkListToolStripMenuItem_Click);
            // 
            // mnuWorkerOpeningRefList
            // 
            this.mnuWorkerOpeningRefList.Name = "mnuWorkerOpeningRefList";
            this.mnuWorkerOpeningRefList.Size = new System.Drawing.Size(196, 22);
            this.mnuWorkerOpeningRefList.Text = "Opening Reference List";
            this.mnuWorkerOpeningRefList.Visible = false;
            this.mnuWorkerOpeningRefList.Click += new System.EventHandler(this.mnuWorkerOpeningRefList_Click);
            // 
            // toolStripSeparator23
            // 
            this.toolStripSeparator23.Name = "toolStripSeparator23";
            this.toolStripSeparator23.Size = new System.Drawing.Size(173, 6);
            // 
            // salesReturnToolStripMenuItem
            // 
            this.salesReturnToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.salesReturnNewToolStripMenuItem,
            this.salesReturnEditToolStripMenuItem});
            this.salesReturnToolStripMenuItem.Name = "salesReturnToolStripMenuItem";
            this.salesReturnToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.salesReturnToolStripMenuItem.Text = "Sales Return";
            this.salesReturnToolStripMenuItem.Visible = false;
            // 
            // salesReturnNewToolStripMenuItem
            // 
            this.salesReturnNewToolStripMenuItem.Name = "salesReturnNewToolStripMenuItem";
            this.salesReturnNewToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.salesReturnNewToolStripMenuItem.Text = "Sales Return New";
            this.salesReturnNewToolStripMenuItem.Click += new System.EventHandler(this.salesReturnNewToolStripMenuItem_Click);
            // 
            // salesReturnEditToolStripMenuItem
            // 
            this.salesReturnEditToolStripMenuItem.Name = "salesReturnEditToolStripMenuItem";
            this.salesReturnEditToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.salesReturnEditToolStripMenuItem.Text = "Sales Return Edit";
            this.salesReturnEditToolStripMenuItem.Click += new System.EventHandler(this.salesReturnEditToolStripMenuItem_Click);
            // 
            // purchaseReturnToolStripMenuItem1
            // 
            this.purchaseReturnToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.purchaseReturnNewToolStripMenuItem1,
            this.purchaseReturnEditToolStripMenuItem1});
            this.purchaseReturnToolStripMenuItem1.Name = "purchaseReturnToolStripMenuItem1";
            this.purchaseReturnToolStripMenuItem1.Size = new System.Drawing.Size(176, 22);
            this.purchaseReturnToolStripMenuItem1.Text = "Purchase Return";
            this.purchaseReturnToolStripMenuItem1.Visible = false;
            // 
            // purchaseReturnNewToolStripMenuItem1
            // 
            this.purchaseReturnNewToolStripMenuItem1.Name = "purchaseReturnNewToolStripMenuItem1";
            this.purchaseReturnNewToolStripMenuItem1.Size = new System.Drawing.Size(187, 22);
            this.purchaseReturnNewToolStripMenuItem1.Text = "Purchase Return New";
            this.purchaseReturnNewToolStripMenuItem1.Click += new System.EventHandler(this.purchaseReturnNewToolStripMenuItem1_Click);
            // 
            // purchaseReturnEditToolStripMenuItem1
            // 
            this.purchaseReturnEditToolStripMenuItem1.Name = "purchaseReturnEditToolStripMenuItem1";
            this.purchaseReturnEditToolStripMenuItem1.Size = new System.Drawing.Size(187, 22);
            this.purchaseReturnEditToolStripMenuItem1.Text = "Purchase Return Edit";
            this.purchaseReturnEditToolStripMenuItem1.Click += new System.EventHandler(this.purchaseReturnEditToolStripMenuItem1_Click);
            // 
            // mnuJobworkreturn
            // 
            this.mnuJobworkreturn.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MnuJobworkReturnNew,
            this.MnuJobworkReturnList});
            this.mnuJobworkreturn.Name = "mnuJobworkreturn";
            this.mnuJobworkreturn.Size = new System.Drawing.Size(176, 22);
            this.mnuJobworkreturn.Text = "Jobwork Return";
            this.mnuJobworkreturn.Visible = false;
            // 
            // MnuJobworkReturnNew
            // 
            this.MnuJobworkReturnNew.Name = "MnuJobworkReturnNew";
            this.MnuJobworkReturnNew.Size = new System.Drawing.Size(183, 22);
            this.MnuJobworkReturnNew.Text = "Jobwork Return New";
            this.MnuJobworkReturnNew.Click += new System.EventHandler(this.MnuJobworkReturnNew_Click);
            // 
            // MnuJobworkReturnList
            // 
            this.MnuJobworkReturnList.Name = "MnuJobworkReturnList";
            this.MnuJobworkReturnList.Size = new System.Drawing.Size(183, 22);
            this.MnuJobworkReturnList.Text = "Jobwork Return List";
            this.MnuJobworkReturnList.Click += new System.EventHandler(this.MnuJobworkReturnList_Click);
            // 
            // bookTicketToolStripMenuItem
            // 
            this.bookTicketToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bookTicketNewToolStripMenuItem,
            this.bookTicketListToolStripMenuItem});
            this.bookTicketToolStripMenuItem.Name = "bookTicketToolStripMenuItem";
            this.bookTicketToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.bookTicketToolStripMenuItem.Text = "TrainTicket";
            this.bookTicketToolStripMenuItem.Visible = false;
            // 
            // bookTicketNewToolStripMenuItem
            // 
            this.bookTicketNewToolStripMenuItem.Name = "bookTicketNewToolStripMenuItem";
            this.bookTicketNewToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
            this.bookTicketNewToolStripMenuItem.Text = "BookTicketNew";
            this.bookTicketNewToolStripMenuItem.Click += new System.EventHandler(this.bookTicketNewToolStripMenuItem_Click);
            // 
            // bookTicketListToolStripMenuItem
            // 
            this.bookTicketListToolStripMenuItem.Name = "bookTicketListToolStripMenuItem";
            this.bookTicketListToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
            this.bookTicketListToolStripMenuItem.Text = "BookTicketList";
            this.bookTicketListToolStripMenuItem.Click += new System.EventHandler(this.bookTicketListToolStripMenuItem_Click);
            // 
            // busTicketToolStripMenuItem
            // 
            this.busTicketToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bookTicketNewToolStripMenuItem2,
            this.bookTicketListToolStripMenuItem2});
            this.busTicketToolStripMenuItem.Name = "busTicketToolStripMenuItem";
            this.busTicketToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.busTicketToolStripMenuItem.Text = "BusTicket";
            this.busTicketToolStripMenuItem.Visible = false;
            // 
            // bookTicketNewToolStripMenuItem2
            // 
            this.bookTicketNewToolStripMenuItem2.Name = "bookTicketNewToolStripMenuItem2";
            this.bookTicketNewToolStripMenuItem2.Size = new System.Drawing.Size(156, 22);
            this.bookTicketNewToolStripMenuItem2.Text = "BookTicketNew";
            this.bookTicketNewToolStripMenuItem2.Click += new System.EventHandler(this.bookTicketNewToolStripMenuItem2_Click);
            // 
            // bookTicketListToolStripMenuItem2
            // 
            this.bookTicketListToolStripMenuItem2.Name = "bookTicketListToolStripMenuItem2";
            this.bookTicketListToolStripMenuItem2.Size = new System.Drawing.Size(156, 22);
            this.bookTicketListToolStripMenuItem2.Text = "BookTicketList";
            this.bookTicketListToolStripMenuItem2.Click += new System.EventHandler(this.bookTicketListToolStripMenuItem2_Click);
            // 
            // offerInvoiceToolStripMenuItem
            // 
            this.offerInvoiceToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.offerInvoiceNewToolStripMenuItem,
            this.offerInvoiceListToolStripMenuItem});
            this.offerInvoiceToolStripMenuItem.Name = "offerInvoiceToolStripMenuItem";
            this.offerInvoiceToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.offerInvoiceToolStripMenuItem.Text = "Offer Invoice";
            this.offerInvoiceToolStripMenuItem.Visible = false;
            // 
            // offerInvoiceNewToolStripMenuItem
            // 
            this.offerInvoiceNewToolStripMenuItem.Name = "offerInvoiceNewToolStripMenuItem";
            this.offerInvoiceNewToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.offerInvoiceNewToolStripMenuItem.Text = "Offer Invoice New";
            this.offerInvoiceNewToolStripMenuItem.Click += new System.EventHandler(this.offerInvoiceNewToolStripMenuItem_Click);
            // 
            // offerInvoiceListToolStripMenuItem
            // 
            this.offerInvoiceListToolStripMenuItem.Name = "offerInvoiceListToolStripMenuItem";
            this.offerInvoiceListToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.offerInvoiceListToolStripMenuItem.Text = "Offer Invoice List";
            this.offerInvoiceListToolStripMenuItem.Click += new System.EventHandler(this.offerInvoiceListToolStripMenuItem_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exportInvoiceNewToolStripMenuItem,
            this.exportInvoiceListToolStripMenuItem});
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(176, 22);
            this.toolStripMenuItem4.Text = "Export Invoice";
            this.toolStripMenuItem4.Visible = false;
            // 
            // exportInvoiceNewToolStripMenuItem
            // 
            this.exportInvoiceNewToolStripMenuItem.Name = "exportInvoiceNewToolStripMenuItem";
            this.exportInvoiceNewToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.exportInvoiceNewToolStripMenuItem.Text = "Export Invoice New";
            this.exportInvoiceNewToolStripMenuItem.Click += new System.EventHandler(this.exportInvoiceNewToolStripMenuItem_Click);
            // 
            // exportInvoiceListToolStripMenuItem
            // 
            this.exportInvoiceListToolStripMenuItem.Name = "exportInvoiceListToolStripMenuItem";
            this.exportInvoiceListToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.exportInvoiceListToolStripMenuItem.Text = "Export Invoice List";
            this.exportInvoiceListToolStripMenuItem.Click += new System.EventHandler(this.exportInvoiceListToolStripMenuItem_Click);
            // 
            // toolStripSeparator26
            // 
            this.toolStripSeparator26.Name = "toolStripSeparator26";
            this.toolStripSeparator26.Size = new System.Drawing.Size(173, 6);
            // 
            // mnuStockVoucher
            // 
            this.mnuStockVoucher.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuStockVoucherNew,
            this.mnuStockVocherList});
            this.mnuStockVoucher.Name = "mnuStockVoucher";
            this.mnuStockVoucher.Size = new System.Drawing.Size(176, 22);
            this.mnuStockVoucher.Text = "Stock Voucher";
            // 
            // mnuStockVoucherNew
            // 
            this.mnuStockVoucherNew.Name = "mnuStockVoucherNew";
            this.mnuStockVoucherNew.Size = new System.Drawing.Size(176, 22);
            this.mnuStockVoucherNew.Text = "Stock Voucher New";
            this.mnuStockVoucherNew.Click += new System.EventHandler(this.mnuStockVoucherNew_Click);
            // 
            // mnuStockVocherList
            // 
            this.mnuStockVocherList.Name = "mnuStockVocherList";
            this.mnuStockVocherList.Size = new System.Drawing.Size(176, 22);
            this.mnuStockVocherList.Text = "Stock Vocher List";
            this.mnuStockVocherList.Click += new System.EventHandler(this.mnuStockVocherList_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Size = new System.Drawing.Size(173, 6);
            // 
            // mnuReports
            // 
            this.mnuReports.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.chartToolStripMenuItem,
            this.toolStripSeparator20,
            this.mnuReportsLedger,
            this.monthlySummryToolStripMenuItem,
            this.mnuReportsRegister,
            this.mnuReportsNegativeLedger,
            this.toolStripSeparator21,
            this.mnuReportsGroupSummary,
            this.mnugroupsummaryagncy,
            this.mnuAnnexures,
            this.toolStripSeparator22,
            this.itemLedgerToolStripMenuItem,
            this.salesToolStripMenuItem,
            this.mnustockagingreport,
            this.stockToolStripMenuItem,
            this.customerWiseToolStripMenuItem,
            this.toolStripSeparator19,
            this.mnuReportsFinalAccounting,
            this.commissionToolStripMenuItem,
            this.mnuageinganalysis,
            this.mnuReprots,
            this.mnuGenerateComm,
            this.agentWiseCustomersToolStripMenuItem,
            this.vatSummaryToolStripMenuItem,
            this.mnustockreport,
            this.mnuPendingRawMaterial,
            this.mnudashboard,
            this.mnuItemWisePL,
            this.toolStripSeparator40,
            this.mnuGSTSummary,
            this.toolStripSeparator41});
            this.mnuReports.Name = "mnuReports";
            this.mnuReports.Size = new System.Drawing.Size(59, 20);
            this.mnuReports.Text = "&Reports";
            this.mnuReports.Visible = false;
            // 
            // chartToolStripMenuItem
            // 
            this.chartToolStripMenuItem.Name = "chartToolStripMenuItem";
            this.chartToolStripMenuItem.Size = new System.Drawing.Size(225, 22);
            this.chartToolStripMenuItem.Text = "Chart";
            this.chartToolStripMenuItem.Visible = false;
            this.chartToolStripMenuItem.Click += new System.EventHandler(this.chartToolStripMenuItem_Click);
            // 
            // toolStripSeparator20
            // 
            this.toolStripSeparator20.Name = "toolStripSeparator20";
            this.toolStripSeparator20.Size = new System.Drawing.Size(222, 6);
            // 
            // mnuReportsLedger
            // 
            this.mnuReportsLedger.Name = "mnuReportsLedger";
            this.mnuReportsLedger.Size = new System.Drawing.Size(225, 22);
            this.mnuReportsLedger.Text = "&Ledger";
            this.mnuReportsLedger.Click += new System.EventHandler(this.mnuReportsLedger_Click);
            // 
            // monthlySummryToolStripMenuItem
            // 
            this.monthlySummryToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ledgerMonthyToolStripMenuItem,
            this.salesMonthlyToolStripMenuItem,
            this.purchaseMonthlyToolStripMenuItem,
            this.cashMountlyToolStripMenuItem,
            this.bankMonthlyToolStripMenuItem});
            this.monthlySummryToolStripMenuItem.Name = "monthlySummryToolStripMenuItem";
            this.monthlySummryToolStripMenuItem.Size = new System.Drawing.Size(225, 22);
            this.monthlySummryToolStripMenuItem.Text = "Monthly Summary";
            // 
            // ledgerMonthyToolStripMenuItem
            // 
            this.ledgerMonthyToolStripMenuItem.Name = "ledgerMonthyToolStripMenuItem";
            this.ledgerMonthyToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.ledgerMonthyToolStripMenuItem.Text = "Ledger Monthy";
            this.ledgerMonthyToolStripMenuItem.Click += new System.EventHandler(this.ledgerMonthyToolStripMenuItem_Click);
            // 
            // salesMonthlyToolStripMenuItem
            // 
            this.salesMonthlyToolStripMenuItem.Name = "salesMonthlyToolStripMenuItem";
            this.salesMonthlyToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.salesMonthlyToolStripMenuItem.Text = "Sales Monthly";
            this.salesMonthlyToolStripMenuItem.Click += new System.EventHandler(this.salesMonthlyToolStripMenuItem_Click);
            // 
            // purchaseMonthlyToolStripMenuItem
            // 
            this.purchaseMonthlyToolStripMenuItem.Name = "purchaseMonthlyToolStripMenuItem";
            this.purchaseMonthlyToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.purchaseMonthlyToolStripMenuItem.Text = "Purchase Monthly";
            this.purchaseMonthlyToolStripMenuItem.Click += new System.EventHandler(this.purchaseMonthlyToolStripMenuItem_Click);
            // 
            // cashMountlyToolStripMenuItem
            // 
            this.cashMountlyToolStripMenuItem.Name = "cashMountlyToolStripMenuItem";
            this.cashMountlyToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.cashMountlyToolStripMenuItem.Text = "Cash Monthly";
            this.cashMountlyToolStripMenuItem.Click += new System.EventHandler(this.cashMountlyToolStripMenuItem_Click);
            // 
            // bankMonthlyToolStripMenuItem
            // 
            this.bankMonthlyToolStripMenuItem.Name = "bankMonthlyToolStripMenuItem";
            this.bankMonthlyToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.bankMonthlyToolStripMenuItem.Text = "Bank Monthly";
            this.bankMonthlyToolStripMenuItem.Click += new System.EventHandler(this.bankMonthlyToolStripMenuItem_Click);
            // 
            // mnuReportsRegister
            // 
            this.mnuReportsRegister.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuReportsRegisterSalesregister,
            this.mnuReportsRegisterPurchaseregister,
            this.mnuReportsRegisterCashbook,
            this.mnuReportsRegisterBankbook,
            this.mnubankReconcilation});
            this.mnuReportsRegister.Name = "mnuReportsRegister";
            this.mnuReportsRegister.Size = new System.Drawing.Size(225, 22);
            this.mnuReportsRegister.Text = "&Registers";
            // 
            // mnuReportsRegisterSalesregister
            // 
            this.mnuReportsRegisterSalesregister.Name = "mnuReportsRegisterSalesregister";
            this.mnuReportsRegisterSalesregister.Size = new System.Drawing.Size(175, 22);
            this.mnuReportsRegisterSalesregister.Text = "&Sales Register";
            this.mnuReportsRegisterSalesregister.Click += new System.EventHandler(this.mnuReportsRegisterSalesregister_Click);
            // 
            // mnuReportsRegisterPurchaseregister
            // 
            this.mnuReportsRegisterPurchaseregister.Name = "mnuReportsRegisterPurchaseregister";
            this.mnuReportsRegisterPurchaseregister.Size = new System.Drawing.Size(175, 22);
            this.mnuReportsRegisterPurchaseregister.Text = "&Purchase Register";
            this.mnuReportsRegisterPurchaseregister.Click += new System.EventHandler(this.mnuReportsRegisterPurchaseregister_Click);
            // 
            // mnuReportsRegisterCashbook
            // 
            this.mnuReportsRegisterCashbook.Name = "mnuReportsRegisterCashbook";
            this.mnuReportsRegisterCashbook.Size = new System.Drawing.Size(175, 22);
            this.mnuReportsRegisterCashbook.Text = "&Cash Book";
            this.mnuReportsRegisterCashbook.Click += new System.EventHandler(this.mnuReportsRegisterCashbook_Click);
            // 
            // mnuReportsRegisterBankbook
            // 
            this.mnuReportsRegisterBankbook.Name = "mnuReportsRegisterBankbook";
            this.mnuReportsRegisterBankbook.Size = new System.Drawing.Size(175, 22);
            this.mnuReportsRegisterBankbook.Text = "&Bank Book";
            this.mnuReportsRegisterBankbook.Click += new System.EventHandler(this.mnuReportsRegisterBankbook_Click);
            // 
            // mnubankReconcilation
            // 
            this.mnubankReconcilation.Name = "mnubankReconcilation";
            this.mnubankReconcilation.Size = new System.Drawing.Size(175, 22);
            this.mnubankReconcilation.Text = "Bank Reconcilation";
            this.mnubankReconcilation.Visible = false;
            this.mnubankReconcilation.Click += new System.EventHandler(this.mnubankReconcilation_Click);
            // 
            // mnuReportsNegativeLedger
            // 
            this.mnuReportsNegativeLedger.Name = "mnuReportsNegativeLedger";
            this.mnuReportsNegativeLedger.Size = new System.Drawing.Size(225, 22);
            this.mnuReportsNegativeLedger.Text = "&Negative Ledger";
            this.mnuReportsNegativeLedger.Click += new System.EventHandler(this.mnuReportsNegativeLedger_Click);
            // 
            // toolStripSeparator21
            // 
            this.toolStripSeparator21.Name = "toolStripSeparator21";
            this.toolStripSeparator21.Size = new System.Drawing.Size(222, 6);
            // 
            // mnuReportsGroupSummary
            // 
            this.mnuReportsGroupSummary.Name = "mnuReportsGroupSummary";
            this.mnuReportsGroupSummary.Size = new System.Drawing.Size(225, 22);
            this.mnuReportsGroupSummary.Text = "&Group Summary";
            this.mnuReportsGroupSummary.Click += new System.EventHandler(this.mnuReportsGroupSummary_Click);
            // 
            // mnugroupsummaryagncy
            // 
            this.mnugroupsummaryagncy.Name = "mnugroupsummaryagncy";
            this.mnugroupsummaryagncy.Size = new System.Drawing.Size(225, 22);
            this.mnugroupsummaryagncy.Text = "Group Summary Agency";
            this.mnugroupsummaryagncy.Click += new System.EventHandler(this.mnugroupsummaryagncy_Click);
            // 
            // mnuAnnexures
            // 
            this.mnuAnnexures.Name = "mnuAnnexures";
            this.mnuAnnexures.Size = new System.Drawing.Size(225, 22);
            this.mnuAnnexures.Text = "Annexures";
            this.mnuAnnexures.Click += new System.EventHandler(this.mnuAnnexures_Click);
            // 
            // toolStripSeparator22
            // 
            this.toolStripSeparator22.Name = "toolStripSeparator22";
            this.toolStripSeparator22.Size = new System.Drawing.Size(222, 6);
            // 
            // itemLedgerToolStripMenuItem
            // 
            this.itemLedgerToolStripMenuItem.Name = "itemLedgerToolStripMenuItem";
            this.itemLedgerToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.I | System.Windows.Forms.Keys.Control)));
            this.itemLedgerToolStripMenuItem.Size = new System.Drawing.Size(225, 22);
            this.itemLedgerToolStripMenuItem.Text = "ItemLedger";
            this.itemLedgerToolStripMenuItem.Click += new System.EventHandler(this.itemLedgerToolStripMenuItem_Click);
            // 
            // salesToolStripMenuItem
            // 
            this.salesToolStripMenuItem.Name = "salesToolStripMenuItem";
            this.salesToolStripMenuItem.Size = new System.Drawing.Size(225, 22);
            this.salesToolStripMenuItem.Text = "Stock Analysis";
            this.salesToolStripMenuItem.Click += new System.EventHandler(this.salesToolStripMenuItem_Click);
            // 
            // mnustockagingreport
            // 
            this.mnustockagingreport.Name = "mnustockagingreport";
            this.mnustockagingreport.Size = new System.Drawing.Size(225, 22);
            this.mnustockagingreport.Text = "Stock Aging Report";
            this.mnustockagingreport.Visible = false;
            this.mnustockagingreport.Click += new System.EventHandler(this.mnustockagingreport_Click);
            // 
            // stockToolStripMenuItem
            // 
            this.stockToolStripMenuItem.Name = "stockToolStripMenuItem";
            this.stockToolStripMenuItem.Size = new System.Drawing.Size(225, 22);
            this.stockToolStripMenuItem.Text = "Stock Summary";
            this.stockToolStripMenuItem.Visible = false;
            this.stockToolStripMenuItem.Click += new System.EventHandler(this.stockToolStripMenuItem_Click);
            // 
            // customerWiseToolStripMenuItem
            // 
            this.customerWiseToolStripMenuItem.Name = "customerWiseToolStripMenuItem";
            this.customerWiseToolStripMenuItem.Size = new System.Drawing.Size(225, 22);
            this.customerWiseToolStripMenuItem.Text = "Customer-WiseItems";
            this.customerWiseToolStripMenuItem.Click += new System.EventHandler(this.customerWiseToolStripMenuItem_Click);
            // 
            // toolStripSeparator19
            // 
            this.toolStripSeparator19.Name = "toolStripSeparator19";
            this.toolStripSeparator19.Size = new System.Drawing.Size(222, 6);
            // 
            // mnuReportsFinalAccounting
            // 
            this.mnuReportsFinalAccounting.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuReportsFinalAccountingTrialBalance,
            this.mnuReportsFinalAccountingBalancesheet,
            this.mnuReportsFinalAccountingTradingAccount,
            this.mnuReportsFinalAccountingProfitandloss,
            this.mnulastBalanceSheet,
            this.mnulastYearTrialBalance});
            this.mnuReportsFinalAccounting.Name = "mnuReportsFinalAccounting";
            this.mnuReportsFinalAccounting.Size = new System.Drawing.Size(225, 22);
            this.mnuReportsFinalAccounting.Text = "&Final Accounting";
            // 
            // mnuReportsFinalAccountingTrialBalance
            // 
            this.mnuReportsFinalAccountingTrialBalance.Name = "mnuReportsFinalAccountingTrialBalance";
            this.mnuReportsFinalAccountingTrialBalance.Size = new System.Drawing.Size(196, 22);
            this.mnuReportsFinalAccountingTrialBalance.Text = "&Trial Balance";
            this.mnuReportsFinalAccountingTrialBalance.Click += new System.EventHandler(this.mnuReportsFinalAccountingTrialBalance_Click);
            // 
            // mnuReportsFinalAccountingBalancesheet
            // 
            this.mnuReportsFinalAccountingBalancesheet.Name = "mnuReportsFinalAccountingBalancesheet";
            this.mnuReportsFinalAccountingBalancesheet.Size = new System.Drawing.Size(196, 22);
            this.mnuReportsFinalAccountingBalancesheet.Text = "&Balance Sheet";
            this.mnuReportsFinalAccountingBalancesheet.Click += new System.EventHandler(this.mnuReportsFinalAccountingBalancesheet_Click);
            // 
            // mnuReportsFinalAccountingTradingAccount
            // 
            this.mnuReportsFinalAccountingTradingAccount.Name = "mnuReportsFinalAccountingTradingAccount";
            this.mnuReportsFinalAccountingTradingAccount.Size = new System.Drawing.Size(196, 22);
            this.mnuReportsFinalAccountingTradingAccount.Text = "Tra&ding Account";
            this.mnuReportsFinalAccountingTradingAccount.Click += new System.EventHandler(this.mnuReportsFinalAccountingTradingAccount_Click);
            // 
            // mnuReportsFinalAccountingProfitandloss
            // 
            this.mnuReportsFinalAccountingProfitandloss.Name = "mnuReportsFinalAccountingProfitandloss";
            this.mnuReportsFinalAccountingProfitandloss.Size = new System.Drawing.Size(196, 22);
            this.mnuReportsFinalAccountingProfitandloss.Text = "&Profit and Loss";
            this.mnuReportsFinalAccountingProfitandloss.Click += new System.EventHandler(this.mnuReportsFinalAccountingProfitandloss_Click);
            // 
            // mnulastBalanceSheet
            // 
            this.mnulastBalanceSheet.Name = "mnulastBalanceSheet";
            this.mnulastBalanceSheet.Size = new System.Drawing.Size(196, 22);
            this.mnulastBalanceSheet.Text = "Last Year Balance Sheet";
            this.mnulastBalanceSheet.Click += new System.EventHandler(this.lastBalanceSheetToolStripMenuItem_Click);
            // 
            // mnulastYearTrialBalance
            // 
            this.mnulastYearTrialBalance.Name = "mnulastYearTrialBalance";
            this.mnulastYearTrialBalance.Size = new System.Drawing.Size(196, 22);
            this.mnulastYearTrialBalance.Text = "Last Year Trial Balance";
            this.mnulastYearTrialBalance.Click += new System.EventHandler(this.mnulastYearTrialBalance_Click);
            // 
            // commissionToolStripMenuItem
            // 
            this.commissionToolStripMenuItem.Name = "commissionToolStripMenuItem";
            this.commissionToolStripMenuItem.Size = new System.Drawing.Size(225, 22);
            this.commissionToolStripMenuItem.Text = "Commission";
            this.commissionToolStripMenuItem.Visible = false;
            this.commissionToolStripMenuItem.Click += new System.EventHandler(this.commissionToolStripMenuItem_Click);
            // 
            // mnuageinganalysis
            // 
            this.mnuageinganalysis.Name = "mnuageinganalysis";
            this.mnuageinganalysis.Size = new System.Drawing.Size(225, 22);
            this.mnuageinganalysis.Text = "Ageing Analysis";
            this.mnuageinganalysis.Visible = false;
            this.mnuageinganalysis.Click += new System.EventHandler(this.mnuageinganalysis_Click);
            // 
            // mnuReprots
            // 
            this.mnuReprots.Name = "mnuReprots";
            this.mnuReprots.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.M | System.Windows.Forms.Keys.Control)));
            this.mnuReprots.Size = new System.Drawing.Size(225, 22);
            this.mnuReprots.Text = "MIS Report";
            this.mnuReprots.Visible = false;
            this.mnuReprots.Click += new System.EventHandler(this.rEPORTSToolStripMenuItem_Click);
            // 
            // mnuGenerateComm
            // 
            this.mnuGenerateComm.Name = "mnuGenerateComm";
            this.mnuGenerateComm.Size = new System.Drawing.Size(225, 22);
            this.mnuGenerateComm.Text = "Commission";
            this.mnuGenerateComm.Visible = false;
            this.mnuGenerateComm.Click += new System.EventHandler(this.commissionToolStripMenuItem1_Click_1);
            // 
            // agentWiseCustomersToolStripMenuItem
            // 
            this.agentWiseCustomersToolStripMenuItem.Name = "agentWiseCustomersToolStripMenuItem";
            this.agentWiseCustomersToolStripMenuItem.Size = new System.Drawing.Size(225, 22);
            this.agentWiseCustomersToolStripMenuItem.Text = "Agent-Wise Customers";
            this.agentWiseCustomersToolStripMenuItem.Visible = false;
            this.agentWiseCustomersToolStripMenuItem.Click += new System.EventHandler(this.agentWiseCustomersToolStripMenuItem_Click);
            // 
            // vatSummaryToolStripMenuItem
            // 
            this.vatSummaryToolStripMenuItem.Name = "vatSummaryToolStripMenuItem";
            this.vatSummaryToolStripMenuItem.Size = new System.Drawing.Size(225, 22);
            this.vatSummaryToolStripMenuItem.Text = "Vat Summary";
            this.vatSummaryToolStripMenuItem.Visible = false;
            this.vatSummaryToolStripMenuItem.Click += new System.EventHandler(this.vatSummaryToolStripMenuItem_Click);
            // 
            // mnustockreport
            // 
            this.mnustockreport.Name = "mnustockreport";
            this.mnustockreport.Size = new System.Drawing.Size(225, 22);
            this.mnustockreport.Text = "Stock Report";
            this.mnustockreport.Visible = false;
            this.mnustockreport.Click += new System.EventHandler(this.mnustockreport_Click);
            // 
            // mnuPendingRawMaterial
            // 
            this.mnuPendingRawMaterial.Name = "mnuPendingRawMaterial";
            this.mnuPendingRawMaterial.Size = new System.Drawing.Size(225, 22);
            this.mnuPendingRawMaterial.Text = "Pending RowMaterial Report";
            this.mnuPendingRawMaterial.Click += new System.EventHandler(this.mnuPendingRawMaterial_Click);
            // 
            // mnudashboard
            // 
            this.mnudashboard.Name = "mnudashboard";
            this.mnudashboard.Size = new System.Drawing.Size(225, 22);
            this.mnudashboard.Text = "Dash Board";
            this.mnudashboard.Visible = false;
            this.mnudashboard.Click += new System.EventHandler(this.dashboardToolStripMenuItem_Click);
            // 
            // mnuItemWisePL
            // 
            this.mnuItemWisePL.Name = "mnuItemWisePL";
            this.mnuItemWisePL.Size = new System.Drawing.Size(225, 22);
            this.mnuItemWisePL.Text = "Item Wise Profit Loss";
            this.mnuItemWisePL.Visible = false;
            this.mnuItemWisePL.Click += new System.EventHandler(this.itemWisePLToolStripMenuItem_Click);
            // 
            // toolStripSeparator40
            // 
            this.toolStripSeparator40.Name = "toolStripSeparator40";
            this.toolStripSeparator40.Size = new System.Drawing.Size(222, 6);
            // 
            // mnuGSTSummary
            // 
            this.mnuGSTSummary.Name = "mnuGSTSummary";
            this.mnuGSTSummary.Size = new System.Drawing.Size(225, 22);
            this.mnuGSTSummary.Text = "GST Summary";
            this.mnuGSTSummary.Click += new System.EventHandler(this.mnuGSTSummary_Click);
            // 
            // toolStripSeparator41
            // 
            this.toolStripSeparator41.Name = "toolStripSeparator41";
            this.toolStripSeparator41.Size = new System.Drawing.Size(222, 6);
            // 
            // mnucomplaint
            // 
            this.mnucomplaint.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator29,
            this.versionToolStripMenuItem,
            this.complainToolStripMenuItem,
            this.updateVersionToolStripMenuItem,
            this.toolStripSeparator28});
            this.mnucomplaint.Name = "mnucomplaint";
            this.mnucomplaint.Size = new System.Drawing.Size(75, 20);
            this.mnucomplaint.Text = "Complaint";
            this.mnucomplaint.Visible = false;
            // 
            // toolStripSeparator29
            // 
            this.toolStripSeparator29.Name = "toolStripSeparator29";
            this.toolStripSeparator29.Size = new System.Drawing.Size(150, 6);
            // 
            // versionToolStripMenuItem
            // 
            this.versionToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem,
            this.listToolStripMenuItem});
            this.versionToolStripMenuItem.Name = "versionToolStripMenuItem";
            this.versionToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.versionToolStripMenuItem.Text = "Version";
            this.versionToolStripMenuItem.Visible = false;
            // 
            // newToolStripMenuItem
            // 
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            this.newToolStripMenuItem.Size = new System.Drawing.Size(98, 22);
            this.newToolStripMenuItem.Text = "New";
            this.newToolStripMenuItem.Click += new System.EventHandler(this.newToolStripMenuItem_Click);
        }
    }
}
