/*
 * Sets up the main window's menu entries (captions, sizes, shortcut keys, visibility, submenu
 * nesting and click handlers), with many entries hidden at start.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Weldano;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.IO.Compression;
using ABM6_Utilites;
using System.Text.RegularExpressions;
using Microsoft.SqlServer.Server;
using System.Diagnostics;


namespace ABM_6.MDI
{
    public partial class mdi1ABM6 : Form
    {
        
        /// <summary>
        /// Shortcuts such as F3 | Alt | F3 repeat a key in the OR, so the result is just Alt+F3.
        /// </summary>
        private void InitializeComponentPart2()
        {
            //
            // mnuMasterSupplierNew
            //
            this.mnuMasterSupplierNew.Click += new System.EventHandler(this.mnuMasterSupplierNew_Click);
            //
            // mnuMasterSupplierList
            //
            this.mnuMasterSupplierList.Name = "mnuMasterSupplierList";
            this.mnuMasterSupplierList.Size = new System.Drawing.Size(180, 22);
            this.mnuMasterSupplierList.Text = "&Supplier List";
            this.mnuMasterSupplierList.Click += new System.EventHandler(this.mnuMasterSupplierList_Click);
            //
            // mnuSupplierDialog
            //
            this.mnuSupplierDialog.Name = "mnuSupplierDialog";
            this.mnuSupplierDialog.ShortcutKeys = System.Windows.Forms.Keys.F3;
            this.mnuSupplierDialog.Size = new System.Drawing.Size(180, 22);
            this.mnuSupplierDialog.Text = "Supplier Dialog";
            this.mnuSupplierDialog.Visible = false;
            this.mnuSupplierDialog.Click += new System.EventHandler(this.mnuSupplierDialog_Click);
            //
            // supplierListToolStripMenuItem
            //
            this.supplierListToolStripMenuItem.Name = "supplierListToolStripMenuItem";
            this.supplierListToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.F3 | System.Windows.Forms.Keys.Alt)
                        | System.Windows.Forms.Keys.F3)));
            this.supplierListToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.supplierListToolStripMenuItem.Text = "Supplier List";
            this.supplierListToolStripMenuItem.Visible = false;
            this.supplierListToolStripMenuItem.Click += new System.EventHandler(this.supplierListToolStripMenuItem_Click);
            //
            // mnuMasterCustomer
            //
            this.mnuMasterCustomer.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuMasterCustomerNew,
            this.mnuMAsterCustomerList,
            this.mnuCustomerDialog,
            this.customerListToolStripMenuItem});
            this.mnuMasterCustomer.Name = "mnuMasterCustomer";
            this.mnuMasterCustomer.Size = new System.Drawing.Size(174, 22);
            this.mnuMasterCustomer.Text = "&Customer";
            //
            // mnuMasterCustomerNew
            //
            this.mnuMasterCustomerNew.Name = "mnuMasterCustomerNew";
            this.mnuMasterCustomerNew.Size = new System.Drawing.Size(189, 22);
            this.mnuMasterCustomerNew.Text = "&Customer New";
            this.mnuMasterCustomerNew.Click += new System.EventHandler(this.mnuMasterCustomerNew_Click);
            //
            // mnuMAsterCustomerList
            //
            this.mnuMAsterCustomerList.Name = "mnuMAsterCustomerList";
            this.mnuMAsterCustomerList.Size = new System.Drawing.Size(189, 22);
            this.mnuMAsterCustomerList.Text = "&Customer List";
            this.mnuMAsterCustomerList.Click += new System.EventHandler(this.mnuMAsterCustomerList_Click);
            //
            // mnuCustomerDialog
            //
            this.mnuCustomerDialog.Name = "mnuCustomerDialog";
            this.mnuCustomerDialog.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.mnuCustomerDialog.Size = new System.Drawing.Size(189, 22);
            this.mnuCustomerDialog.Text = "Customer Dialog";
            this.mnuCustomerDialog.Visible = false;
            this.mnuCustomerDialog.Click += new System.EventHandler(this.mnuCustomerDialog_Click);
            //
            // customerListToolStripMenuItem
            //
            this.customerListToolStripMenuItem.Name = "customerListToolStripMenuItem";
            this.customerListToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.F2 | System.Windows.Forms.Keys.Alt)
                        | System.Windows.Forms.Keys.F2)));
            this.customerListToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.customerListToolStripMenuItem.Text = "Customer List";
            this.customerListToolStripMenuItem.Visible = false;
            this.customerListToolStripMenuItem.Click += new System.EventHandler(this.customerListToolStripMenuItem_Click);
            //
            // mnuHaste
            //
            this.mnuHaste.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuHasteNew,
            this.mnuHasteList});
            this.mnuHaste.Name = "mnuHaste";
            this.mnuHaste.Size = new System.Drawing.Size(174, 22);
            this.mnuHaste.Text = "Haste";
            //
            // mnuHasteNew
            //
            this.mnuHasteNew.Name = "mnuHasteNew";
            this.mnuHasteNew.Size = new System.Drawing.Size(131, 22);
            this.mnuHasteNew.Text = "Haste New";
            this.mnuHasteNew.Click += new System.EventHandler(this.mnuHasteNew_Click);
            //
            // mnuHasteList
            //
            this.mnuHasteList.Name = "mnuHasteList";
            this.mnuHasteList.Size = new System.Drawing.Size(131, 22);
            this.mnuHasteList.Text = "Haste List";
            this.mnuHasteList.Click += new System.EventHandler(this.mnuHasteList_Click);
            //
            // mnuMasterAgent
            //
            this.mnuMasterAgent.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuMasterAgentNew,
            this.mnuMasterAgentList,
            this.agentDialogToolStripMenuItem,
            this.agentListToolStripMenuItem});
            this.mnuMasterAgent.Name = "mnuMasterAgent";
            this.mnuMasterAgent.Size = new System.Drawing.Size(174, 22);
            this.mnuMasterAgent.Text = "&Agents / Haste";
            this.mnuMasterAgent.Visible = false;
            //
            // mnuMasterAgentNew
            //
            this.mnuMasterAgentNew.Name = "mnuMasterAgentNew";
            this.mnuMasterAgentNew.Size = new System.Drawing.Size(180, 22);
            this.mnuMasterAgentNew.Text = "&Agent / Haste  New ";
            this.mnuMasterAgentNew.Click += new System.EventHandler(this.mnuMasterAgentNew_Click);
            //
            // mnuMasterAgentList
            //
            this.mnuMasterAgentList.Name = "mnuMasterAgentList";
            this.mnuMasterAgentList.Size = new System.Drawing.Size(180, 22);
            this.mnuMasterAgentList.Text = "&Agent / Haste List";
            this.mnuMasterAgentList.Click += new System.EventHandler(this.mnuMasterAgentList_Click);
            //
            // agentDialogToolStripMenuItem
            //
            this.agentDialogToolStripMenuItem.Name = "agentDialogToolStripMenuItem";
            this.agentDialogToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F4;
            this.agentDialogToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.agentDialogToolStripMenuItem.Text = "Agent Dialog";
            this.agentDialogToolStripMenuItem.Click += new System.EventHandler(this.agentDialogToolStripMenuItem_Click);
            //
            // agentListToolStripMenuItem
            //
            this.agentListToolStripMenuItem.Name = "agentListToolStripMenuItem";
            this.agentListToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.F4 | System.Windows.Forms.Keys.Alt)
                        | System.Windows.Forms.Keys.F4)));
            this.agentListToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.agentListToolStripMenuItem.Text = "Agent List";
            this.agentListToolStripMenuItem.Visible = false;
            this.agentListToolStripMenuItem.Click += new System.EventHandler(this.agentListToolStripMenuItem_Click);
            //
            // mnuSalesMan
            //
            this.mnuSalesMan.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSalesManNew,
            this.mnuSalesManList});
            this.mnuSalesMan.Name = "mnuSalesMan";
            this.mnuSalesMan.Size = new System.Drawing.Size(174, 22);
            this.mnuSalesMan.Text = "SalesMan";
            this.mnuSalesMan.Visible = false;
            //
            // mnuSalesManNew
            //
            this.mnuSalesManNew.Name = "mnuSalesManNew";
            this.mnuSalesManNew.Size = new System.Drawing.Size(151, 22);
            this.mnuSalesManNew.Text = "SalesMan New";
            this.mnuSalesManNew.Click += new System.EventHandler(this.mnuSalesManNew_Click);
            //
            // mnuSalesManList
            //
            this.mnuSalesManList.Name = "mnuSalesManList";
            this.mnuSalesManList.Size = new System.Drawing.Size(151, 22);
            this.mnuSalesManList.Text = "SalesMan List";
            this.mnuSalesManList.Click += new System.EventHandler(this.mnuSalesManList_Click);
            //
            // employeeToolStripMenuItem
            //
            this.employeeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.employeeNewToolStripMenuItem,
            this.employeeListToolStripMenuItem});
            this.employeeToolStripMenuItem.Name = "employeeToolStripMenuItem";
            this.employeeToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.employeeToolStripMenuItem.Text = "Employee";
            this.employeeToolStripMenuItem.Visible = false;
            //
            // employeeNewToolStripMenuItem
            //
            this.employeeNewToolStripMenuItem.Name = "employeeNewToolStripMenuItem";
            this.employeeNewToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.employeeNewToolStripMenuItem.Text = "Employee New";
            this.employeeNewToolStripMenuItem.Visible = false;
            this.employeeNewToolStripMenuItem.Click += new System.EventHandler(this.employeeNewToolStripMenuItem_Click);
            //
            // employeeListToolStripMenuItem
            //
            this.employeeListToolStripMenuItem.Name = "employeeListToolStripMenuItem";
            this.employeeListToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.employeeListToolStripMenuItem.Text = "Employee List";
            this.employeeListToolStripMenuItem.Visible = false;
            this.employeeListToolStripMenuItem.Click += new System.EventHandler(this.employeeListToolStripMenuItem_Click);
            //
            // driverToolStripMenuItem
            //
            this.driverToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.driverNewToolStripMenuItem,
            this.driverListToolStripMenuItem});
            this.driverToolStripMenuItem.Name = "driverToolStripMenuItem";
            this.driverToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.driverToolStripMenuItem.Text = "Driver";
            this.driverToolStripMenuItem.Visible = false;
            //
            // driverNewToolStripMenuItem
            //
            this.driverNewToolStripMenuItem.Name = "driverNewToolStripMenuItem";
            this.driverNewToolStripMenuItem.Size = new System.Drawing.Size(132, 22);
            this.driverNewToolStripMenuItem.Text = "Driver New";
            this.driverNewToolStripMenuItem.Click += new System.EventHandler(this.driverNewToolStripMenuItem_Click);
            //
            // driverListToolStripMenuItem
            //
            this.driverListToolStripMenuItem.Name = "driverListToolStripMenuItem";
            this.driverListToolStripMenuItem.Size = new System.Drawing.Size(132, 22);
            this.driverListToolStripMenuItem.Text = "Driver List";
            this.driverListToolStripMenuItem.Click += new System.EventHandler(this.driverListToolStripMenuItem_Click);
            //
            // toolStripMenuItem3
            //
            this.toolStripMenuItem3.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.transportNewToolStripMenuItem,
            this.transportListToolStripMenuItem});
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(174, 22);
            this.toolStripMenuItem3.Text = "Transport";
            this.toolStripMenuItem3.Visible = false;
            //
            // transportNewToolStripMenuItem
            //
            this.transportNewToolStripMenuItem.Name = "transportNewToolStripMenuItem";
            this.transportNewToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.transportNewToolStripMenuItem.Text = "Transport New";
            this.transportNewToolStripMenuItem.Visible = false;
            this.transportNewToolStripMenuItem.Click += new System.EventHandler(this.transportNewToolStripMenuItem_Click);
            //
            // transportListToolStripMenuItem
            //
            this.transportListToolStripMenuItem.Name = "transportListToolStripMenuItem";
            this.transportListToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.transportListToolStripMenuItem.Text = "Transport List";
            this.transportListToolStripMenuItem.Visible = false;
            this.transportListToolStripMenuItem.Click += new System.EventHandler(this.transportListToolStripMenuItem_Click);
            //
            // toolStripSeparator43
            //
            this.toolStripSeparator43.Name = "toolStripSeparator43";
            this.toolStripSeparator43.Size = new System.Drawing.Size(171, 6);
            //
            // mnuTruckTypeMaster
            //
            this.mnuTruckTypeMaster.Name = "mnuTruckTypeMaster";
            this.mnuTruckTypeMaster.Size = new System.Drawing.Size(174, 22);
            this.mnuTruckTypeMaster.Text = "Truck Type Master";
            this.mnuTruckTypeMaster.Visible = false;
            this.mnuTruckTypeMaster.Click += new System.EventHandler(this.mnuTruckTypeMaster_Click);
            //
            // mnuTruckMaster
            //
            this.mnuTruckMaster.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuTruckMasterNew,
            this.mnuTruckMasterList});
            this.mnuTruckMaster.Name = "mnuTruckMaster";
            this.mnuTruckMaster.Size = new System.Drawing.Size(174, 22);
            this.mnuTruckMaster.Text = "Truck Master";
            this.mnuTruckMaster.Visible = false;
            //
            // mnuTruckMasterNew
            //
            this.mnuTruckMasterNew.Name = "mnuTruckMasterNew";
            this.mnuTruckMasterNew.Size = new System.Drawing.Size(168, 22);
            this.mnuTruckMasterNew.Text = "Truck Master New";
            this.mnuTruckMasterNew.Visible = false;
            this.mnuTruckMasterNew.Click += new System.EventHandler(this.mnuTruckMasterNew_Click);
            //
            // mnuTruckMasterList
            //
            this.mnuTruckMasterList.Name = "mnuTruckMasterList";
            this.mnuTruckMasterList.Size = new System.Drawing.Size(168, 22);
            this.mnuTruckMasterList.Text = "Truck Master List";
            this.mnuTruckMasterList.Visible = false;
            this.mnuTruckMasterList.Click += new System.EventHandler(this.mnuTruckMasterList_Click);
            //
            // mnuSRAllocation
            //
            this.mnuSRAllocation.Name = "mnuSRAllocation";
            this.mnuSRAllocation.Size = new System.Drawing.Size(174, 22);
            this.mnuSRAllocation.Text = "SR Allocation";
            this.mnuSRAllocation.Visible = false;
            this.mnuSRAllocation.Click += new System.EventHandler(this.mnuSRAllocation_Click);
            //
            // mnuBranchMaster
            //
            this.mnuBranchMaster.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuBranchMasterNew,
            this.mnuBranchMasterList});
            this.mnuBranchMaster.Name = "mnuBranchMaster";
            this.mnuBranchMaster.Size = new System.Drawing.Size(174, 22);
            this.mnuBranchMaster.Text = "Branch Master";
            this.mnuBranchMaster.Visible = false;
            //
            // mnuBranchMasterNew
            //
            this.mnuBranchMasterNew.Name = "mnuBranchMasterNew";
            this.mnuBranchMasterNew.Size = new System.Drawing.Size(177, 22);
            this.mnuBranchMasterNew.Text = "Branch Master New";
            this.mnuBranchMasterNew.Visible = false;
            this.mnuBranchMasterNew.Click += new System.EventHandler(this.mnuBranchMasterNew_Click);
            //
            // mnuBranchMasterList
            //
            this.mnuBranchMasterList.Name = "mnuBranchMasterList";
            this.mnuBranchMasterList.Size = new System.Drawing.Size(177, 22);
            this.mnuBranchMasterList.Text = "BranchMaster List";
            this.mnuBranchMasterList.Visible = false;
            this.mnuBranchMasterList.Click += new System.EventHandler(this.mnuBranchMasterList_Click);
            //
            // toolStripSeparator12
            //
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(171, 6);
            //
            // mnuMasterItemGroup
            //
            this.mnuMasterItemGroup.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuMasterItemGroupNew,
            this.mnuMasterItemGroupList,
            this.itemGroupNewToolStripMenuItem});
            this.mnuMasterItemGroup.ImageTransparentColor = System.Drawing.Color.Black;
            this.mnuMasterItemGroup.Name = "mnuMasterItemGroup";
            this.mnuMasterItemGroup.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.N | System.Windows.Forms.Keys.Control)));
            this.mnuMasterItemGroup.Size = new System.Drawing.Size(174, 22);
            this.mnuMasterItemGroup.Text = "&ItemGroup";
            this.mnuMasterItemGroup.Visible = false;
            //
            // mnuMasterItemGroupNew
            //
            this.mnuMasterItemGroupNew.Name = "mnuMasterItemGroupNew";
            this.mnuMasterItemGroupNew.Size = new System.Drawing.Size(200, 22);
            this.mnuMasterItemGroupNew.Text = "&ItemGroup New";
            this.mnuMasterItemGroupNew.Click += new System.EventHandler(this.mnuMasterItemGroupNew_Click);
            //
            // mnuMasterItemGroupList
            //
            this.mnuMasterItemGroupList.Name = "mnuMasterItemGroupList";
            this.mnuMasterItemGroupList.Size = new System.Drawing.Size(200, 22);
            this.mnuMasterItemGroupList.Text = "&ItemGroup List";
            this.mnuMasterItemGroupList.Click += new System.EventHandler(this.mnuMasterItemGroupList_Click);
            //
            // itemGroupNewToolStripMenuItem
            //
            this.itemGroupNewToolStripMenuItem.Name = "itemGroupNewToolStripMenuItem";
            this.itemGroupNewToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.G | System.Windows.Forms.Keys.Control)));
            this.itemGroupNewToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.itemGroupNewToolStripMenuItem.Text = "ItemGroup New";
            this.itemGroupNewToolStripMenuItem.Visible = false;
            this.itemGroupNewToolStripMenuItem.Click += new System.EventHandler(this.itemGroupNewToolStripMenuItem_Click);
            //
            // mnuSubMasterItemGroup
            //
            this.mnuSubMasterItemGroup.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSubMasterItemGroupNew,
            this.mnuSubMasterItemGroupList});
            this.mnuSubMasterItemGroup.Name = "mnuSubMasterItemGroup";
            this.mnuSubMasterItemGroup.Size = new System.Drawing.Size(174, 22);
            this.mnuSubMasterItemGroup.Text = "Item Sub Group";
            this.mnuSubMasterItemGroup.Visible = false;
            //
            // mnuSubMasterItemGroupNew
            //
            this.mnuSubMasterItemGroupNew.Name = "mnuSubMasterItemGroupNew";
            this.mnuSubMasterItemGroupNew.Size = new System.Drawing.Size(184, 22);
            this.mnuSubMasterItemGroupNew.Text = "Item Sub Group New";
            this.mnuSubMasterItemGroupNew.Click += new System.EventHandler(this.mnuSubMasterItemGroupNew_Click);
            //
            // mnuSubMasterItemGroupList
            //
            this.mnuSubMasterItemGroupList.Name = "mnuSubMasterItemGroupList";
            this.mnuSubMasterItemGroupList.Size = new System.Drawing.Size(184, 22);
            this.mnuSubMasterItemGroupList.Text = "Item Sub Group List";
            this.mnuSubMasterItemGroupList.Click += new System.EventHandler(this.mnuSubMasterItemGroupList_Click);
            //
            // mnuMasterItem
            //
            this.mnuMasterItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuMasterItemNew,
            this.mnuMasterItemList,
            this.mnuMasterItemDialog});
            this.mnuMasterItem.ImageTransparentColor = System.Drawing.Color.Black;
            this.mnuMasterItem.Name = "mnuMasterItem";
            this.mnuMasterItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.O | System.Windows.Forms.Keys.Control)));
            this.mnuMasterItem.Size = new System.Drawing.Size(174, 22);
            this.mnuMasterItem.Text = "&Item";
            this.mnuMasterItem.Visible = false;
            //
            // mnuMasterItemNew
            //
            this.mnuMasterItemNew.Name = "mnuMasterItemNew";
            this.mnuMasterItemNew.Size = new System.Drawing.Size(181, 22);
            this.mnuMasterItemNew.Text = "&ItemNew";
            this.mnuMasterItemNew.Click += new System.EventHandler(this.mnuMasterItemNew_Click);
            //
            // mnuMasterItemList
            //
            this.mnuMasterItemList.Name = "mnuMasterItemList";
            this.mnuMasterItemList.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.F5 | System.Windows.Forms.Keys.Alt)
                        | System.Windows.Forms.Keys.F5)));
            this.mnuMasterItemList.Size = new System.Drawing.Size(181, 22);
            this.mnuMasterItemList.Text = "&ItemList";
            this.mnuMasterItemList.Click += new System.EventHandler(this.mnuMasterItemList_Click);
            //
            // mnuMasterItemDialog
            //
            this.mnuMasterItemDialog.Name = "mnuMasterItemDialog";
            this.mnuMasterItemDialog.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.mnuMasterItemDialog.Size = new System.Drawing.Size(181, 22);
            this.mnuMasterItemDialog.Text = "New Item Dialog";
            this.mnuMasterItemDialog.Visible = false;
            this.mnuMasterItemDialog.Click += new System.EventHandler(this.mnuMasterItemDialog_Click);
            //
            // mnuItemCatalogue
            //
            this.mnuItemCatalogue.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuItemCatalogueNew,
            this.mnuItemCatalogueList});
            this.mnuItemCatalogue.Name = "mnuItemCatalogue";
            this.mnuItemCatalogue.Size = new System.Drawing.Size(174, 22);
            this.mnuItemCatalogue.Text = "Item Catalogue";
            this.mnuItemCatalogue.Visible = false;
            //
            // mnuItemCatalogueNew
            //
            this.mnuItemCatalogueNew.Name = "mnuItemCatalogueNew";
            this.mnuItemCatalogueNew.Size = new System.Drawing.Size(182, 22);
            this.mnuItemCatalogueNew.Text = "Item Catalogue New";
            this.mnuItemCatalogueNew.Click += new System.EventHandler(this.mnuItemCatalogueNew_Click);
            //
            // mnuItemCatalogueList
            //
            this.mnuItemCatalogueList.Name = "mnuItemCatalogueList";
            this.mnuItemCatalogueList.Size = new System.Drawing.Size(182, 22);
            this.mnuItemCatalogueList.Text = "Item Catalogue List";
            this.mnuItemCatalogueList.Click += new System.EventHandler(this.mnuItemCatalogueList_Click);
            //
            // mnuMasterProduct
            //
            this.mnuMasterProduct.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuProductNew,
            this.mnuProductList});
            this.mnuMasterProduct.Name = "mnuMasterProduct";
            this.mnuMasterProduct.Size = new System.Drawing.Size(174, 22);
            this.mnuMasterProduct.Text = "&Product";
            this.mnuMasterProduct.Visible = false;
            //
            // mnuProductNew
            //
            this.mnuProductNew.Name = "mnuProductNew";
            this.mnuProductNew.Size = new System.Drawing.Size(146, 22);
            this.mnuProductNew.Text = " Product &New";
            this.mnuProductNew.Click += new System.EventHandler(this.mnuProductNew_Click);
            //
            // mnuProductList
            //
            this.mnuProductList.Name = "mnuProductList";
            this.mnuProductList.Size = new System.Drawing.Size(146, 22);
            this.mnuProductList.Text = " Product &List";
            this.mnuProductList.Click += new System.EventHandler(this.mnuProductList_Click);
            //
            // batchToolStripMenuItem
            //
            this.batchToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.batchNewToolStripMenuItem,
            this.batchListToolStripMenuItem});
            this.batchToolStripMenuItem.Name = "batchToolStripMenuItem";
            this.batchToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.batchToolStripMenuItem.Text = "Batch";
            this.batchToolStripMenuItem.Visible = false;
            //
            // batchNewToolStripMenuItem
            //
            this.batchNewToolStripMenuItem.Name = "batchNewToolStripMenuItem";
            this.batchNewToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
            this.batchNewToolStripMenuItem.Text = "BatchNew";
            this.batchNewToolStripMenuItem.Click += new System.EventHandler(this.batchNewToolStripMenuItem_Click);
            //
            // batchListToolStripMenuItem
            //
            this.batchListToolStripMenuItem.Name = "batchListToolStripMenuItem";
            this.batchListToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
            this.batchListToolStripMenuItem.Text = "BatchList";
            this.batchListToolStripMenuItem.Click += new System.EventHandler(this.batchListToolStripMenuItem_Click);
            //
            // mnuColorMaster
            //
            this.mnuColorMaster.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnucolorNew,
            this.mnucolorList});
            this.mnuColorMaster.Name = "mnuColorMaster";
            this.mnuColorMaster.Size = new System.Drawing.Size(174, 22);
            this.mnuColorMaster.Text = "Color";
            this.mnuColorMaster.Visible = false;
            //
            // mnucolorNew
            //
            this.mnucolorNew.Name = "mnucolorNew";
            this.mnucolorNew.Size = new System.Drawing.Size(128, 22);
            this.mnucolorNew.Text = "Color new";
            this.mnucolorNew.Click += new System.EventHandler(this.mnucolorNew_Click);
            //
            // mnucolorList
            //
            this.mnucolorList.Name = "mnucolorList";
            this.mnucolorList.Size = new System.Drawing.Size(128, 22);
            this.mnucolorList.Text = "Color List";
            this.mnucolorList.Click += new System.EventHandler(this.mnucolorList_Click);
            //
            // mnuMasterGodown
            //
            this.mnuMasterGodown.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuMasterGodownNew,
            this.mnuMasterGodownList});
            this.mnuMasterGodown.ImageTransparentColor = System.Drawing.Color.Black;
            this.mnuMasterGodown.Name = "mnuMasterGodown";
            this.mnuMasterGodown.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Control)));
            this.mnuMasterGodown.Size = new System.Drawing.Size(174, 22);
            this.mnuMasterGodown.Text = "&Godown";
            this.mnuMasterGodown.Visible = false;
            //
            // mnuMasterGodownNew
            //
            this.mnuMasterGodownNew.Name = "mnuMasterGodownNew";
            this.mnuMasterGodownNew.Size = new System.Drawing.Size(146, 22);
            this.mnuMasterGodownNew.Text = "&Godown New";
            this.mnuMasterGodownNew.Click += new System.EventHandler(this.mnuMasterGodownNew_Click);
            //
            // mnuMasterGodownList
            //
            this.mnuMasterGodownList.Name = "mnuMasterGodownList";
            this.mnuMasterGodownList.Size = new System.Drawing.Size(146, 22);
            this.mnuMasterGodownList.Text = "Godown List";
            this.mnuMasterGodownList.Click += new System.EventHandler(this.mnuMasterGodownList_Click);
            //
            // toolStripSeparator4
            //
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(171, 6);
            //
            // mnuMasterUnit
            //
            this.mnuMasterUnit.Name = "mnuMasterUnit";
            this.mnuMasterUnit.Size = new System.Drawing.Size(174, 22);
            this.mnuMasterUnit.Text = "&Unit";
            this.mnuMasterUnit.Click += new System.EventHandler(this.mnuMasterUnit_Click);
            //
            // mnuDistanceMaster
            //
            this.mnuDistanceMaster.Name = "mnuDistanceMaster";
            this.mnuDistanceMaster.Size = new System.Drawing.Size(174, 22);
            this.mnuDistanceMaster.Text = "Distance Master";
            this.mnuDistanceMaster.Click += new System.EventHandler(this.mnuDistanceMaster_Click);
            //
            // mnuMasterKeyWord
            //
            this.mnuMasterKeyWord.Name = "mnuMasterKeyWord";
            this.mnuMasterKeyWord.Size = new System.Drawing.Size(174, 22);
            this.mnuMasterKeyWord.Text = "&KeyWord";
            this.mnuMasterKeyWord.Visible = false;
            this.mnuMasterKeyWord.Click += new System.EventHandler(this.mnuMasterKeyWord_Click);
            //
            // mnuvehicle
            //
            this.mnuvehicle.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuvehicleNew,
            this.mnuvehicleList});
            this.mnuvehicle.Name = "mnuvehicle";
            this.mnuvehicle.Size = new System.Drawing.Size(174, 22);
            this.mnuvehicle.Text = "vehicle";
            this.mnuvehicle.Visible = false;
            //
            // mnuvehicleNew
            //
            this.mnuvehicleNew.Name = "mnuvehicleNew";
            this.mnuvehicleNew.Size = new System.Drawing.Size(138, 22);
            this.mnuvehicleNew.Text = "vehicle New";
            this.mnuvehicleNew.Click += new System.EventHandler(this.mnuvehicleNew_Click);
            //
            // mnuvehicleList
            //
            this.mnuvehicleList.Name = "mnuvehicleList";
            this.mnuvehicleList.Size = new System.Drawing.Size(138, 22);
            this.mnuvehicleList.Text = "vehicle List";
            this.mnuvehicleList.Click += new System.EventHandler(this.mnuvehicleList_Click);
            //
            // mnuUser
            //
            this.mnuUser.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuUserNew,
            this.mnuUserList});
            this.mnuUser.ImageTransparentColor = System.Drawing.Color.Black;
            this.mnuUser.Name = "mnuUser";
            this.mnuUser.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.P | System.Windows.Forms.Keys.Control)));
            this.mnuUser.Size = new System.Drawing.Size(174, 22);
            this.mnuUser.Text = "&User";
            this.mnuUser.Visible = false;
            //
            // mnuUserNew
            //
            this.mnuUserNew.Name = "mnuUserNew";
            this.mnuUserNew.Size = new System.Drawing.Size(124, 22);
            this.mnuUserNew.Text = "&User New";
            this.mnuUserNew.Click += new System.EventHandler(this.mnuUserNew_Click);
            //
            // mnuUserList
            //
            this.mnuUserList.Name = "mnuUserList";
            this.mnuUserList.Size = new System.Drawing.Size(124, 22);
            this.mnuUserList.Text = "&User List";
            this.mnuUserList.Click += new System.EventHandler(this.mnuUserList_Click);
            //
            // toolStripSeparator3
            //
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(171, 6);
            this.toolStripSeparator3.Visible = false;
            //
            // toolStripSeparator10
            //
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(171, 6);
            this.toolStripSeparator10.Visible = false;
            //
            // mnuMasterRateList
            //
            this.mnuMasterRateList.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuMasterRateListNew});
            this.mnuMasterRateList.Name = "mnuMasterRateList";
            this.mnuMasterRateList.Size = new System.Drawing.Size(174, 22);
            this.mnuMasterRateList.Text = "&RateList";
            //
            // mnuMasterRateListNew
            //
            this.mnuMasterRateListNew.Name = "mnuMasterRateListNew";
            this.mnuMasterRateListNew.Size = new System.Drawing.Size(142, 22);
            this.mnuMasterRateListNew.Text = "&RateList New";
            this.mnuMasterRateListNew.Click += new System.EventHandler(this.mnuMasterRateListNew_Click);
            //
            // toolStripSeparator27
            //
            this.toolStripSeparator27.Name = "toolStripSeparator27";
            this.toolStripSeparator27.Size = new System.Drawing.Size(171, 6);
            //
            // mnuStationMaster
            //
            this.mnuStationMaster.Name = "mnuStationMaster";
            this.mnuStationMaster.Size = new System.Drawing.Size(174, 22);
            this.mnuStationMaster.Text = "Station Master";
            this.mnuStationMaster.Visible = false;
            this.mnuStationMaster.Click += new System.EventHandler(this.mnuStationMaster_Click);
            //
            // cityMasterToolStripMenuItem
            //
            this.cityMasterToolStripMenuItem.Name = "cityMasterToolStripMenuItem";
            this.cityMasterToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.cityMasterToolStripMenuItem.Text = "City Master";
            this.cityMasterToolStripMenuItem.Visible = false;
            this.cityMasterToolStripMenuItem.Click += new System.EventHandler(this.cityMasterToolStripMenuItem_Click);
            //
            // sDCAToolStripMenuItem
            //
            this.sDCAToolStripMenuItem.Name = "sDCAToolStripMenuItem";
            this.sDCAToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.sDCAToolStripMenuItem.Text = "SDCA";
            this.sDCAToolStripMenuItem.Visible = false;
            this.sDCAToolStripMenuItem.Click += new System.EventHandler(this.sDCAToolStripMenuItem_Click);
            //
            // toolStripSeparator5
            //
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(171, 6);
            //
            // mnuHsnCode
            //
            this.mnuHsnCode.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuHsnCodeNew,
            this.mnuHsnCodeList,
            this.hSNDialogToolStripMenuItem});
            this.mnuHsnCode.Name = "mnuHsnCode";
            this.mnuHsnCode.Size = new System.Drawing.Size(174, 22);
            this.mnuHsnCode.Text = "HSN Code";
            //
            // mnuHsnCodeNew
            //
            this.mnuHsnCodeNew.Name = "mnuHsnCodeNew";
            this.mnuHsnCodeNew.Size = new System.Drawing.Size(206, 22);
            this.mnuHsnCodeNew.Text = "HSN Code New (Ctrl+F5)";
            this.mnuHsnCodeNew.Click += new System.EventHandler(this.mnuHsnCodeNew_Click);
            //
            // mnuHsnCodeList
            //
            this.mnuHsnCodeList.Name = "mnuHsnCodeList";
            this.mnuHsnCodeList.Size = new System.Drawing.Size(206, 22);
            this.mnuHsnCodeList.Text = "HSN Code List";
            this.mnuHsnCodeList.Click += new System.EventHandler(this.mnuHsnCodeList_Click);
            //
            // hSNDialogToolStripMenuItem
            //
            this.hSNDialogToolStripMenuItem.Name = "hSNDialogToolStripMenuItem";
            this.hSNDialogToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F5 | System.Windows.Forms.Keys.Control)));
            this.hSNDialogToolStripMenuItem.Size = new System.Drawing.Size(206, 22);
            this.hSNDialogToolStripMenuItem.Text = "HSN Dialog";
            this.hSNDialogToolStripMenuItem.Visible = false;
            this.hSNDialogToolStripMenuItem.Click += new System.EventHandler(this.hSNDialogToolStripMenuItem_Click);
            //
            // toolStripSeparator30
            //
            this.toolStripSeparator30.Name = "toolStripSeparator30";
            this.toolStripSeparator30.Size = new System.Drawing.Size(171, 6);
            //
            // rateListToolStripMenuItem
            //
            this.rateListToolStripMenuItem.Name = "rateListToolStripMenuItem";
            this.rateListToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.rateListToolStripMenuItem.Text = "RateList";
            this.rateListToolStripMenuItem.Click += new System.EventHandler(this.rateListToolStripMenuItem_Click);
            //
            // mnuVoucher
            //
            this.mnuVoucher.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator6,
            this.mnuVoucherJobWork,
            this.mnuVoucherReceipt,
            this.mnuVoucherPayment,
            this.toolStripSeparator17,
            this.commReceiptToolStripMenuItem,
            this.paymentToolStripMenuItem,
            this.mnuVoucherContra,
            this.toolStripSeparator18,
            this.mnuVoucherExpense,
            this.mnuVoucherIncome,
            this.toolStripSeparator13,
            this.journalToolStripMenuItem,
            this.toolStripSeparator16,
            this.mnuVoucherCreditNote,
            this.mnuVoucherDebitNote,
            this.toolStripSeparator11,
            this.stockVoucherToolStripMenuItem,
            this.stockVoucherToolStripMenuItem1,
            this.catalogueCreationToolStripMenuItem,
            this.closeStockToolStripMenuItem,
            this.toolStripSeparator7,
            this.receiptMasterToolStripMenuItem,
            this.journalToolStripMenuItem1,
            this.mnuAdvancePayment});
            this.mnuVoucher.Name = "mnuVoucher";
            this.mnuVoucher.Size = new System.Drawing.Size(62, 20);
            this.mnuVoucher.Text = "&Voucher";
            this.mnuVoucher.Visible = false;
            //
            // toolStripSeparator6
            //
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(173, 6);
            //
            // mnuVoucherJobWork
            //
            this.mnuVoucherJobWork.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuVoucherJobWorkNew,
            this.mnuVoucherJobWorkList});
            this.mnuVoucherJobWork.Name = "mnuVoucherJobWork";
            this.mnuVoucherJobWork.Size = new System.Drawing.Size(176, 22);
            this.mnuVoucherJobWork.Text = "TDS Account";
            this.mnuVoucherJobWork.Visible = false;
            //
            // mnuVoucherJobWorkNew
            //
            this.mnuVoucherJobWorkNew.Name = "mnuVoucherJobWorkNew";
            this.mnuVoucherJobWorkNew.Size = new System.Drawing.Size(121, 22);
            this.mnuVoucherJobWorkNew.Text = "&New TDS";
            this.mnuVoucherJobWorkNew.Click += new System.EventHandler(this.mnuVoucherjobworkNew_Click);
            //
            // mnuVoucherJobWorkList
            //
            this.mnuVoucherJobWorkList.Name = "mnuVoucherJobWorkList";
            this.mnuVoucherJobWorkList.Size = new System.Drawing.Size(121, 22);
            this.mnuVoucherJobWorkList.Text = "&List TDS";
            this.mnuVoucherJobWorkList.Click += new System.EventHandler(this.mnuVoucherjobworkList_Click);
            //
            // mnuVoucherReceipt
            //
            this.mnuVoucherReceipt.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuVoucherReceiptNew,
            this.mnuVoucherReceiptList});
            this.mnuVoucherReceipt.ImageTransparentColor = System.Drawing.Color.Black;
            this.mnuVoucherReceipt.Name = "mnuVoucherReceipt";
            this.mnuVoucherReceipt.Size = new System.Drawing.Size(176, 22);
            this.mnuVoucherReceipt.Text = "&Receipt";
            //
            // mnuVoucherReceiptNew
            //
            this.mnuVoucherReceiptNew.Name = "mnuVoucherReceiptNew";
            this.mnuVoucherReceiptNew.Size = new System.Drawing.Size(140, 22);
            this.mnuVoucherReceiptNew.Text = "&Receipt New";
            this.mnuVoucherReceiptNew.Click += new System.EventHandler(this.mnuVoucherReceiptNew_Click);
            //
            // mnuVoucherReceiptList
            //
            this.mnuVoucherReceiptList.Name = "mnuVoucherReceiptList";
            this.mnuVoucherReceiptList.Size = new System.Drawing.Size(140, 22);
            this.mnuVoucherReceiptList.Text = "&Receipt List";
            this.mnuVoucherReceiptList.Click += new System.EventHandler(this.mnuVoucherReceiptList_Click);
            //
            // mnuVoucherPayment
            //
            this.mnuVoucherPayment.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuVoucherPaymentNew,
            this.mnuVoucherPaymentList,
            this.mnuCommvouchersList});
            this.mnuVoucherPayment.ImageTransparentColor = System.Drawing.Color.Black;
            this.mnuVoucherPayment.Name = "mnuVoucherPayment";
            this.mnuVoucherPayment.Size = new System.Drawing.Size(176, 22);
            this.mnuVoucherPayment.Text = "&Payment";
            //
            // mnuVoucherPaymentNew
            //
            this.mnuVoucherPaymentNew.Name = "mnuVoucherPaymentNew";
            this.mnuVoucherPaymentNew.Size = new System.Drawing.Size(162, 22);
            this.mnuVoucherPaymentNew.Text = "&Payment New";
            this.mnuVoucherPaymentNew.Click += new System.EventHandler(this.mnuVoucherPaymentNew_Click);
            //
            // mnuVoucherPaymentList
            //
            this.mnuVoucherPaymentList.Name = "mnuVoucherPaymentList";
            this.mnuVoucherPaymentList.Size = new System.Drawing.Size(162, 22);
            this.mnuVoucherPaymentList.Text = "&Payment List";
            this.mnuVoucherPaymentList.Click += new System.EventHandler(this.mnuVoucherPaymentList_Click);
            //
            // mnuCommvouchersList
            //
            this.mnuCommvouchersList.Name = "mnuCommvouchersList";
            this.mnuCommvouchersList.Size = new System.Drawing.Size(162, 22);
            this.mnuCommvouchersList.Text = "Commission List";
            this.mnuCommvouchersList.Visible = false;
            this.mnuCommvouchersList.Click += new System.EventHandler(this.mnuCommvouchersList_Click);
            //
            // toolStripSeparator17
            //
            this.toolStripSeparator17.Name = "toolStripSeparator17";
            this.toolStripSeparator17.Size = new System.Drawing.Size(173, 6);
            this.toolStripSeparator17.Visible = false;
            //
            // commReceiptToolStripMenuItem
            //
            this.commReceiptToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.commReceiptToolStripMenuItem1,
            this.commReceiptToolStripMenuItem2});
            this.commReceiptToolStripMenuItem.Name = "commReceiptToolStripMenuItem";
            this.commReceiptToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.commReceiptToolStripMenuItem.Text = "Comm Receipt";
            this.commReceiptToolStripMenuItem.Visible = false;
            //
            // commReceiptToolStripMenuItem1
            //
            this.commReceiptToolStripMenuItem1.Name = "commReceiptToolStripMenuItem1";
            this.commReceiptToolStripMenuItem1.Size = new System.Drawing.Size(180, 22);
            this.commReceiptToolStripMenuItem1.Text = "Comm Receipt New";
            this.commReceiptToolStripMenuItem1.Click += new System.EventHandler(this.commReceiptToolStripMenuItem1_Click);
            //
            // commReceiptToolStripMenuItem2
            //
            this.commReceiptToolStripMenuItem2.Name = "commReceiptToolStripMenuItem2";
            this.commReceiptToolStripMenuItem2.Size = new System.Drawing.Size(180, 22);
            this.commReceiptToolStripMenuItem2.Text = "Comm Receipt List";
            this.commReceiptToolStripMenuItem2.Click += new System.EventHandler(this.commReceiptToolStripMenuItem2_Click);
            //
            // paymentToolStripMenuItem
            //
            this.paymentToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.paymentNewToolStripMenuItem,
            this.paymentListToolStripMenuItem});
            this.paymentToolStripMenuItem.Name = "paymentToolStripMenuItem";
            this.paymentToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.paymentToolStripMenuItem.Text = "Payment";
            this.paymentToolStripMenuItem.Visible = false;
            //
            // paymentNewToolStripMenuItem
            //
            this.paymentNewToolStripMenuItem.Name = "paymentNewToolStripMenuItem";
            this.paymentNewToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.paymentNewToolStripMenuItem.Text = "PaymentNew";
            this.paymentNewToolStripMenuItem.Click += new System.EventHandler(this.paymentNewToolStripMenuItem_Click);
            //
            // paymentListToolStripMenuItem
            //
            this.paymentListToolStripMenuItem.Name = "paymentListToolStripMenuItem";
            this.paymentListToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.paymentListToolStripMenuItem.Text = "PaymentList";
            this.paymentListToolStripMenuItem.Click += new System.EventHandler(this.paymentListToolStripMenuItem_Click);
            //
            // mnuVoucherContra
            //
            this.mnuVoucherContra.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuVoucherContraNew,
            this.mnuVoucherContraList});
            this.mnuVoucherContra.ImageTransparentColor = System.Drawing.Color.Black;
            this.mnuVoucherContra.Name = "mnuVoucherContra";
            this.mnuVoucherContra.Size = new System.Drawing.Size(176, 22);
            this.mnuVoucherContra.Text = "&Contra";
            //
            // mnuVoucherContraNew
            //
            this.mnuVoucherContraNew.Name = "mnuVoucherContraNew";
            this.mnuVoucherContraNew.Size = new System.Drawing.Size(137, 22);
            this.mnuVoucherContraNew.Text = "&Contra New";
            this.mnuVoucherContraNew.Click += new System.EventHandler(this.mnuVoucherContraNew_Click);
            //
            // mnuVoucherContraList
            //
            this.mnuVoucherContraList.Name = "mnuVoucherContraList";
            this.mnuVoucherContraList.Size = new System.Drawing.Size(137, 22);
            this.mnuVoucherContraList.Text = "&Contra List";
            this.mnuVoucherContraList.Click += new System.EventHandler(this.mnuVoucherContraList_Click);
            //
            // toolStripSeparator18
            //
            this.toolStripSeparator18.Name = "toolStripSeparator18";
            this.toolStripSeparator18.Size = new System.Drawing.Size(173, 6);
            this.toolStripSeparator18.Visible = false;
            //
            // mnuVoucherExpense
            //
            this.mnuVoucherExpense.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuVoucherExpenseNew,
            this.mnuVoucherExpenseList});
            this.mnuVoucherExpense.Name = "mnuVoucherExpense";
            this.mnuVoucherExpense.Size = new System.Drawing.Size(176, 22);
            this.mnuVoucherExpense.Text = "&Expense";
            //
            // mnuVoucherExpenseNew
            //
            this.mnuVoucherExpenseNew.Name = "mnuVoucherExpenseNew";
            this.mnuVoucherExpenseNew.Size = new System.Drawing.Size(144, 22);
            this.mnuVoucherExpenseNew.Text = "&Expense New";
            this.mnuVoucherExpenseNew.Click += new System.EventHandler(this.mnuVoucherExpenseNew_Click);
            //
            // mnuVoucherExpenseList
            //
            this.mnuVoucherExpenseList.Name = "mnuVoucherExpenseList";
            this.mnuVoucherExpenseList.Size = new System.Drawing.Size(144, 22);
            this.mnuVoucherExpenseList.Text = "&Expense List";
            this.mnuVoucherExpenseList.Click += new System.EventHandler(this.mnuVoucherExpenseList_Click);
            //
            // mnuVoucherIncome
            //
            this.mnuVoucherIncome.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuVoucherIncomesNew,
            this.mnuVoucherIncomesList});
            this.mnuVoucherIncome.Name = "mnuVoucherIncome";
            this.mnuVoucherIncome.Size = new System.Drawing.Size(176, 22);
            this.mnuVoucherIncome.Text = "&Incomes";
            //
            // mnuVoucherIncomesNew
            //
            this.mnuVoucherIncomesNew.Name = "mnuVoucherIncomesNew";
            this.mnuVoucherIncomesNew.Size = new System.Drawing.Size(146, 22);
            this.mnuVoucherIncomesNew.Text = "&Incomes New";
            this.mnuVoucherIncomesNew.Click += new System.EventHandler(this.mnuVoucherIncomesNew_Click);
            //
            // mnuVoucherIncomesList
            //
            this.mnuVoucherIncomesList.Name = "mnuVoucherIncomesList";
            this.mnuVoucherIncomesList.Size = new System.Drawing.Size(146, 22);
            this.mnuVoucherIncomesList.Text = "&Income List";
            this.mnuVoucherIncomesList.Click += new System.EventHandler(this.mnuVoucherIncomesList_Click);
            //
            // toolStripSeparator13
            //
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(173, 6);
            this.toolStripSeparator13.Visible = false;
            //
            // journalToolStripMenuItem
            //
            this.journalToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuVoucherJournalNew,
            this.mnuVoucherJournalList});
            this.journalToolStripMenuItem.Name = "journalToolStripMenuItem";
            this.journalToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.journalToolStripMenuItem.Text = "&Journal";
            //
            // mnuVoucherJournalNew
            //
            this.mnuVoucherJournalNew.Name = "mnuVoucherJournalNew";
            this.mnuVoucherJournalNew.Size = new System.Drawing.Size(139, 22);
            this.mnuVoucherJournalNew.Text = "&Journal New";
            this.mnuVoucherJournalNew.Click += new System.EventHandler(this.mnuVoucherJournalNew_Click);
            //
            // mnuVoucherJournalList
            //
            this.mnuVoucherJournalList.Name = "mnuVoucherJournalList";
            this.mnuVoucherJournalList.Size = new System.Drawing.Size(139, 22);
            this.mnuVoucherJournalList.Text = "&Journal List";
            this.mnuVoucherJournalList.Click += new System.EventHandler(this.mnuVoucherJournalList_Click);
            //
            // toolStripSeparator16
            //
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            this.toolStripSeparator16.Size = new System.Drawing.Size(173, 6);
            this.toolStripSeparator16.Visible = false;
            //
            // mnuVoucherCreditNote
            //
            this.mnuVoucherCreditNote.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuVoucherCreditNoteNew,
            this.mnuVoucherCreditNoteList});
            this.mnuVoucherCreditNote.Name = "mnuVoucherCreditNote";
            this.mnuVoucherCreditNote.Size = new System.Drawing.Size(176, 22);
            this.mnuVoucherCreditNote.Text = "&Credit Note";
            //
            // mnuVoucherCreditNoteNew
            //
            this.mnuVoucherCreditNoteNew.Name = "mnuVoucherCreditNoteNew";
            this.mnuVoucherCreditNoteNew.Size = new System.Drawing.Size(162, 22);
            this.mnuVoucherCreditNoteNew.Text = "&Credit Note New";
            this.mnuVoucherCreditNoteNew.Click += new System.EventHandler(this.mnuVoucherCreditNoteNew_Click);
            //
            // mnuVoucherCreditNoteList
            //
            this.mnuVoucherCreditNoteList.Name = "mnuVoucherCreditNoteList";
            this.mnuVoucherCreditNoteList.Size = new System.Drawing.Size(162, 22);
            this.mnuVoucherCreditNoteList.Text = "&Credit Note List";
            this.mnuVoucherCreditNoteList.Click += new System.EventHandler(this.mnuVoucherCreditNoteList_Click);
            //
            // mnuVoucherDebitNote
            //
            this.mnuVoucherDebitNote.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuVoucherDebitNoteNew,
            this.mnuVoucherDebitNoteList});
            this.mnuVoucherDebitNote.Name = "mnuVoucherDebitNote";
            this.mnuVoucherDebitNote.Size = new System.Drawing.Size(176, 22);
            this.mnuVoucherDebitNote.Text = "&Debit Note";
            //
            // mnuVoucherDebitNoteNew
            //
            this.mnuVoucherDebitNoteNew.Name = "mnuVoucherDebitNoteNew";
            this.mnuVoucherDebitNoteNew.Size = new System.Drawing.Size(158, 22);
            this.mnuVoucherDebitNoteNew.Text = "&Debit Note New";
            this.mnuVoucherDebitNoteNew.Click += new System.EventHandler(this.mnuVoucherDebitNoteNew_Click);
            //
            // mnuVoucherDebitNoteList
            //
            this.mnuVoucherDebitNoteList.Name = "mnuVoucherDebitNoteList";
            this.mnuVoucherDebitNoteList.Size = new System.Drawing.Size(158, 22);
            this.mnuVoucherDebitNoteList.Text = "&Debit Note List";
            this.mnuVoucherDebitNoteList.Click += new System.EventHandler(this.mnuVoucherDebitNoteList_Click);
            //
            // toolStripSeparator11
            //
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(173, 6);
            this.toolStripSeparator11.Visible = false;
            //
            // stockVoucherToolStripMenuItem
            //
            this.stockVoucherToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.stockVoucherNewToolStripMenuItem,
            this.stockVoucherListToolStripMenuItem});
            this.stockVoucherToolStripMenuItem.Name = "stockVoucherToolStripMenuItem";
            this.stockVoucherToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.stockVoucherToolStripMenuItem.Text = "Stock Voucher";
            //
            // stockVoucherNewToolStripMenuItem
            //
            this.stockVoucherNewToolStripMenuItem.Name = "stockVoucherNewToolStripMenuItem";
            this.stockVoucherNewToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.stockVoucherNewToolStripMenuItem.Text = "Stock Voucher New";
            this.stockVoucherNewToolStripMenuItem.Click += new System.EventHandler(this.stockVoucherNewToolStripMenuItem_Click);
            //
            // stockVoucherListToolStripMenuItem
            //
            this.stockVoucherListToolStripMenuItem.Name = "stockVoucherListToolStripMenuItem";
            this.stockVoucherListToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.stockVoucherListToolStripMenuItem.Text = "Stock voucher List";
            this.stockVoucherListToolStripMenuItem.Click += new System.EventHandler(this.stockVoucherListToolStripMenuItem_Click);
            //
            // stockVoucherToolStripMenuItem1
            //
            this.stockVoucherToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.stockVoucherNewToolStripMenuItem1,
            this.stockVoucherListToolStripMenuItem1});
            this.stockVoucherToolStripMenuItem1.Name = "stockVoucherToolStripMenuItem1";
            this.stockVoucherToolStripMenuItem1.Size = new System.Drawing.Size(176, 22);
            this.stockVoucherToolStripMenuItem1.Text = "Stock Voucher";
            //
            // stockVoucherNewToolStripMenuItem1
            //
            this.stockVoucherNewToolStripMenuItem1.Name = "stockVoucherNewToolStripMenuItem1";
            this.stockVoucherNewToolStripMenuItem1.Size = new System.Drawing.Size(176, 22);
            this.stockVoucherNewToolStripMenuItem1.Text = "Stock Voucher New";
            this.stockVoucherNewToolStripMenuItem1.Click += new System.EventHandler(this.stockVoucherNewToolStripMenuItem1_Click);
            //
            // stockVoucherListToolStripMenuItem1
            //
            this.stockVoucherListToolStripMenuItem1.Name = "stockVoucherListToolStripMenuItem1";
            this.stockVoucherListToolStripMenuItem1.Size = new System.Drawing.Size(176, 22);
            this.stockVoucherListToolStripMenuItem1.Text = "Stock Voucher List";
            this.stockVoucherListToolStripMenuItem1.Click += new System.EventHandler(this.stockVoucherListToolStripMenuItem1_Click);
            //
            // catalogueCreationToolStripMenuItem
            //
            this.catalogueCreationToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.catalogueCreationNewToolStripMenuItem,
            this.catalogueCreationListToolStripMenuItem});
            this.catalogueCreationToolStripMenuItem.Name = "catalogueCreationToolStripMenuItem";
            this.catalogueCreationToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.catalogueCreationToolStripMenuItem.Text = "Catalogue Creation";
            this.catalogueCreationToolStripMenuItem.Visible = false;
            //
            // catalogueCreationNewToolStripMenuItem
            //
            this.catalogueCreationNewToolStripMenuItem.Name = "catalogueCreationNewToolStripMenuItem";
            this.catalogueCreationNewToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.catalogueCreationNewToolStripMenuItem.Text = "Catalogue Creation New";
            this.catalogueCreationNewToolStripMenuItem.Click += new System.EventHandler(this.catalogueCreationNewToolStripMenuItem_Click);
            //
            // catalogueCreationListToolStripMenuItem
            //
            this.catalogueCreationListToolStripMenuItem.Name = "catalogueCreationListToolStripMenuItem";
            this.catalogueCreationListToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.catalogueCreationListToolStripMenuItem.Text = "Catalogue Creation List";
            this.catalogueCreationListToolStripMenuItem.Click += new System.EventHandler(this.catalogueCreationListToolStripMenuItem_Click);
            //
            // closeStockToolStripMenuItem
            //
            this.closeStockToolStripMenuItem.Name = "closeStockToolStripMenuItem";
            this.closeStockToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.closeStockToolStripMenuItem.Text = "Close Stock";
            this.closeStockToolStripMenuItem.Click += new System.EventHandler(this.closeStockToolStripMenuItem_Click);
            //
            // toolStripSeparator7
            //
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(173, 6);
            //
            // receiptMasterToolStripMenuItem
            //
            this.receiptMasterToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.receiptMasterNewToolStripMenuItem,
            this.receiptMasterListToolStripMenuItem});
            this.receiptMasterToolStripMenuItem.Name = "receiptMasterToolStripMenuItem";
            this.receiptMasterToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.receiptMasterToolStripMenuItem.Text = "Receipt";
            this.receiptMasterToolStripMenuItem.Visible = false;
            //
            // receiptMasterNewToolStripMenuItem
            //
            this.receiptMasterNewToolStripMenuItem.Name = "receiptMasterNewToolStripMenuItem";
            this.receiptMasterNewToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.receiptMasterNewToolStripMenuItem.Text = "Receipt Master New";
            this.receiptMasterNewToolStripMenuItem.Click += new System.EventHandler(this.receiptMasterNewToolStripMenuItem_Click);
            //
            // receiptMasterListToolStripMenuItem
            //
            this.receiptMasterListToolStripMenuItem.Name = "receiptMasterListToolStripMenuItem";
            this.receiptMasterListToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.receiptMasterListToolStripMenuItem.Text = "Receipt Master List";
            this.receiptMasterListToolStripMenuItem.Click += new System.EventHandler(this.receiptMasterListToolStripMenuItem_Click);
            //
            // journalToolStripMenuItem1
            //
            this.journalToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.journalNewToolStripMenuItem,
            this.journalListToolStripMenuItem});
            this.journalToolStripMenuItem1.Name = "journalToolStripMenuItem1";
            this.journalToolStripMenuItem1.Size = new System.Drawing.Size(176, 22);
            this.journalToolStripMenuItem1.Text = "Journal";
            this.journalToolStripMenuItem1.Visible = false;
            this.journalToolStripMenuItem1.Click += new System.EventHandler(this.journalToolStripMenuItem1_Click);
            //
            // journalNewToolStripMenuItem
            //
            this.journalNewToolStripMenuItem.Name = "journalNewToolStripMenuItem";
            this.journalNewToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this.journalNewToolStripMenuItem.Text = "Journal New";
            this.journalNewToolStripMenuItem.Click += new System.EventHandler(this.journalNewToolStripMenuItem_Click);
            //
            // journalListToolStripMenuItem
            //
            this.journalListToolStripMenuItem.Name = "journalListToolStripMenuItem";
            this.journalListToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this.journalListToolStripMenuItem.Text = "Journal List";
            this.journalListToolStripMenuItem.Click += new System.EventHandler(this.journalListToolStripMenuItem_Click);
            //
            // mnuAdvancePayment
            //
            this.mnuAdvancePayment.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAdvancePaymentNew,
            this.mnuAdvancePaymentList});
            this.mnuAdvancePayment.Name = "mnuAdvancePayment";
            this.mnuAdvancePayment.Size = new System.Drawing.Size(176, 22);
            this.mnuAdvancePayment.Text = "Advance";
            this.mnuAdvancePayment.Visible = false;
            //
            // mnuAdvancePaymentNew
            //
            this.mnuAdvancePaymentNew.Name = "mnuAdvancePaymentNew";
            this.mnuAdvancePaymentNew.Size = new System.Drawing.Size(147, 22);
            this.mnuAdvancePaymentNew.Text = "Advance New";
            this.mnuAdvancePaymentNew.Click += new System.EventHandler(this.mnuAdvancePaymentNew_Click);
            //
            // mnuAdvancePaymentList
            //
            this.mnuAdvancePaymentList.Name = "mnuAdvancePaymentList";
            this.mnuAdvancePaymentList.Size = new System.Drawing.Size(147, 22);
            this.mnuAdvancePaymentList.Text = "Advance List";
            this.mnuAdvancePaymentList.Click += new System.EventHandler(this.mnuAdvancePaymentList_Click);
            //
            // ProcessToolTips
            //
            this.ProcessToolTips.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator24,
            this.mnu_Jobwork,
            this.mnujobworkOutProcess,
            this.MnuJobwork_Out,
            this.jobworkduptaToolStripMenuItem,
            this.jobworkPackingToolStripMenuItem,
            this.mnuJobworkVerification,
            this.mnujobworkInProcess,
            this.toolStripSeparator8,
            this.jobworkProcess2ToolStripMenuItem,
            this.jobworkDuptaToolStripMenuItem1,
            this.mnusubProcess1,
            this.mnusubProcess2});
            this.ProcessToolTips.Name = "ProcessToolTips";
            this.ProcessToolTips.Size = new System.Drawing.Size(59, 20);
            this.ProcessToolTips.Text = "Process";
            this.ProcessToolTips.Visible = false;
            //
            // toolStripSeparator24
            //
            this.toolStripSeparator24.Name = "toolStripSeparator24";
            this.toolStripSeparator24.Size = new System.Drawing.Size(173, 6);
            //
            // mnu_Jobwork
            //
            this.mnu_Jobwork.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_jobwork_new,
            this.mnu_jobwork_List});
            this.mnu_Jobwork.Name = "mnu_Jobwork";
            this.mnu_Jobwork.Size = new System.Drawing.Size(176, 22);
            this.mnu_Jobwork.Text = "JobWork";
            this.mnu_Jobwork.Visible = false;
            //
            // mnu_jobwork_new
            //
            this.mnu_jobwork_new.Name = "mnu_jobwork_new";
            this.mnu_jobwork_new.Size = new System.Drawing.Size(98, 22);
            this.mnu_jobwork_new.Text = "New";
            this.mnu_jobwork_new.Click += new System.EventHandler(this.mnu_jobwork_new_Click);
            //
            // mnu_jobwork_List
            //
            this.mnu_jobwork_List.Name = "mnu_jobwork_List";
            this.mnu_jobwork_List.Size = new System.Drawing.Size(98, 22);
            this.mnu_jobwork_List.Text = "List";
            this.mnu_jobwork_List.Click += new System.EventHandler(this.mnu_jobwork_List_Click);
            //
            // mnujobworkOutProcess
            //
            this.mnujobworkOutProcess.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.jobworkOutNewToolStripMenuItem,
            this.jobworkOutListToolStripMenuItem,
            this.jobwokInListToolStripMenuItem,
            this.jobworkPurchaseListToolStripMenuItem1,
            this.mnuGSTP1JobworkList});
            this.mnujobworkOutProcess.Name = "mnujobworkOutProcess";
            this.mnujobworkOutProcess.Size = new System.Drawing.Size(176, 22);
            this.mnujobworkOutProcess.Text = "Process";
            this.mnujobworkOutProcess.Visible = false;
            //
            // jobworkOutNewToolStripMenuItem
            //
            this.jobworkOutNewToolStripMenuItem.Name = "jobworkOutNewToolStripMenuItem";
            this.jobworkOutNewToolStripMenuItem.Size = new System.Drawing.Size(213, 22);
            this.jobworkOutNewToolStripMenuItem.Text = "Jobwork Out New";
            this.jobworkOutNewToolStripMenuItem.Click += new System.EventHandler(this.jobworkOutNewToolStripMenuItem_Click);
            //
            // jobworkOutListToolStripMenuItem
            //
            this.jobworkOutListToolStripMenuItem.Name = "jobworkOutListToolStripMenuItem";
            this.jobworkOutListToolStripMenuItem.Size = new System.Drawing.Size(213, 22);
            this.jobworkOutListToolStripMenuItem.Text = "Jobwork Out List";
            this.jobworkOutListToolStripMenuItem.Click += new System.EventHandler(this.jobworkOutListToolStripMenuItem_Click);
            //
            // jobwokInListToolStripMenuItem
            //
            this.jobwokInListToolStripMenuItem.Name = "jobwokInListToolStripMenuItem";
            this.jobwokInListToolStripMenuItem.Size = new System.Drawing.Size(213, 22);
            this.jobwokInListToolStripMenuItem.Text = "Jobwok In List";
            this.jobwokInListToolStripMenuItem.Click += new System.EventHandler(this.jobwokInListToolStripMenuItem_Click);
            //
            // jobworkPurchaseListToolStripMenuItem1
            //
            this.jobworkPurchaseListToolStripMenuItem1.Name = "jobworkPurchaseListToolStripMenuItem1";
            this.jobworkPurchaseListToolStripMenuItem1.Size = new System.Drawing.Size(213, 22);
            this.jobworkPurchaseListToolStripMenuItem1.Text = "Jobwork Purchase List";
            this.jobworkPurchaseListToolStripMenuItem1.Click += new System.EventHandler(this.jobworkPurchaseListToolStripMenuItem1_Click);
            //
            // mnuGSTP1JobworkList
            //
            this.mnuGSTP1JobworkList.Name = "mnuGSTP1JobworkList";
            this.mnuGSTP1JobworkList.Size = new System.Drawing.Size(213, 22);
            this.mnuGSTP1JobworkList.Text = "GST Jobwork Purchase List";
            this.mnuGSTP1JobworkList.Click += new System.EventHandler(this.mnuGSTP1JobworkList_Click);
            //
            // MnuJobwork_Out
            //
            this.MnuJobwork_Out.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MnuJobwork_Out_New,
            this.MnuJobwork_Out_List,
            this.jobworkInListToolStripMenuItem1,
            this.jobworkInvocieListToolStripMenuItem,
            this.mnudifferenceReport});
            this.MnuJobwork_Out.Name = "MnuJobwork_Out";
            this.MnuJobwork_Out.Size = new System.Drawing.Size(176, 22);
            this.MnuJobwork_Out.Text = "Jobwork Out";
            this.MnuJobwork_Out.Visible = false;
            //
            // MnuJobwork_Out_New
            //
            this.MnuJobwork_Out_New.Name = "MnuJobwork_Out_New";
            this.MnuJobwork_Out_New.Size = new System.Drawing.Size(180, 22);
            this.MnuJobwork_Out_New.Text = "Jobwork Out New";
            this.MnuJobwork_Out_New.Visible = false;
            this.MnuJobwork_Out_New.Click += new System.EventHandler(this.MnuJobwork_Out_New_Click);
            //
            // MnuJobwork_Out_List
            //
            this.MnuJobwork_Out_List.Name = "MnuJobwork_Out_List";
            this.MnuJobwork_Out_List.Size = new System.Drawing.Size(180, 22);
            this.MnuJobwork_Out_List.Text = "Jobwork Out List";
            this.MnuJobwork_Out_List.Visible = false;
            this.MnuJobwork_Out_List.Click += new System.EventHandler(this.MnuJobwork_Out_List_Click);
            //
            // jobworkInListToolStripMenuItem1
            //
            this.jobworkInListToolStripMenuItem1.Name = "jobworkInListToolStripMenuItem1";
            this.jobworkInListToolStripMenuItem1.Size = new System.Drawing.Size(180, 22);
            this.jobworkInListToolStripMenuItem1.Text = "Jobwork In List";
            this.jobworkInListToolStripMenuItem1.Visible = false;
            this.jobworkInListToolStripMenuItem1.Click += new System.EventHandler(this.jobworkInListToolStripMenuItem1_Click);
            //
            // jobworkInvocieListToolStripMenuItem
            //
            this.jobworkInvocieListToolStripMenuItem.Name = "jobworkInvocieListToolStripMenuItem";
            this.jobworkInvocieListToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.jobworkInvocieListToolStripMenuItem.Text = "Jobwork Invocie List";
            this.jobworkInvocieListToolStripMenuItem.Visible = false;
            this.jobworkInvocieListToolStripMenuItem.Click += new System.EventHandler(this.jobworkInvocieListToolStripMenuItem_Click);
            //
            // mnudifferenceReport
            //
            this.mnudifferenceReport.Name = "mnudifferenceReport";
            this.mnudifferenceReport.Size = new System.Drawing.Size(180, 22);
            this.mnudifferenceReport.Text = "Difference Report";
            this.mnudifferenceReport.Visible = false;
            this.mnudifferenceReport.Click += new System.EventHandler(this.mnudifferenceReport_Click);
            //
            // jobworkduptaToolStripMenuItem
            //
            this.jobworkduptaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.jobOutDuptaNewToolStripMenuItem,
            this.jobOutDuptaListToolStripMenuItem,
            this.toolStripSeparator1,
            this.jobworkOrderListToolStripMenuItem,
            this.jobInDuptaListToolStripMenuItem,
            this.orderNewToolStripMenuItem,
            this.orderListToolStripMenuItem,
            this.toolStripSeparator2,
            this.jobworkInvocieListToolStripMenuItem1,
            this.reportToolStripMenuItem,
            this.toolStripSeparator25});
        }
    }
}
