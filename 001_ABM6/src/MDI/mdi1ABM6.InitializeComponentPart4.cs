/*
 * Builds part of the main window's menu bar: it nests submenus and sets captions, sizes,
 * visibility and shortcut keys, then wires click handlers to the items.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using VB = Microsoft.VisualBasic;
using System.Diagnostics;
using System.Data;

using MySql.Data.MySqlClient;
using Weldano;

using ABM6_Reference;
using ABM6_Item;

using ObbeNix;

using LorraTor;


using DataTable = System.Data.DataTable;
using System.Text.RegularExpressions;
using ABM_6.Forms;

namespace ABM_6.MDI
{
    public partial class mdi1ABM6 : Form
    {
        /// <summary>
        /// Needs the menu item fields already created, or the first assignment throws. Several
        /// menus start hidden, and the list of open child windows is shown under mnuReports.
        /// </summary>
        private void InitializeComponentPart4()
        {
            this.listToolStripMenuItem.Name = "listToolStripMenuItem";
            this.listToolStripMenuItem.Size = new System.Drawing.Size(98, 22);
            this.listToolStripMenuItem.Text = "List";
            this.listToolStripMenuItem.Click += new System.EventHandler(this.listToolStripMenuItem_Click);
            // 
            // complainToolStripMenuItem
            // 
            this.complainToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.complaintNewToolStripMenuItem,
            this.complainListToolStripMenuItem,
            this.solutionListToolStripMenuItem3});
            this.complainToolStripMenuItem.Name = "complainToolStripMenuItem";
            this.complainToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.complainToolStripMenuItem.Text = "Complaint";
            // 
            // complaintNewToolStripMenuItem
            // 
            this.complaintNewToolStripMenuItem.Name = "complaintNewToolStripMenuItem";
            this.complaintNewToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
            this.complaintNewToolStripMenuItem.Text = "Complaint New";
            this.complaintNewToolStripMenuItem.Click += new System.EventHandler(this.complaintNewToolStripMenuItem_Click);
            // 
            // complainListToolStripMenuItem
            // 
            this.complainListToolStripMenuItem.Name = "complainListToolStripMenuItem";
            this.complainListToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
            this.complainListToolStripMenuItem.Text = "Complaint List";
            this.complainListToolStripMenuItem.Click += new System.EventHandler(this.complaintListToolStripMenuItem_Click);
            // 
            // solutionListToolStripMenuItem3
            // 
            this.solutionListToolStripMenuItem3.Name = "solutionListToolStripMenuItem3";
            this.solutionListToolStripMenuItem3.Size = new System.Drawing.Size(157, 22);
            this.solutionListToolStripMenuItem3.Text = "Solution List";
            this.solutionListToolStripMenuItem3.Click += new System.EventHandler(this.solutionListToolStripMenuItem3_Click);
            // 
            // updateVersionToolStripMenuItem
            // 
            this.updateVersionToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem1,
            this.listToolStripMenuItem1});
            this.updateVersionToolStripMenuItem.Name = "updateVersionToolStripMenuItem";
            this.updateVersionToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.updateVersionToolStripMenuItem.Text = "Update Version";
            this.updateVersionToolStripMenuItem.Visible = false;
            // 
            // newToolStripMenuItem1
            // 
            this.newToolStripMenuItem1.Name = "newToolStripMenuItem1";
            this.newToolStripMenuItem1.Size = new System.Drawing.Size(98, 22);
            this.newToolStripMenuItem1.Text = "New";
            this.newToolStripMenuItem1.Click += new System.EventHandler(this.newToolStripMenuItem1_Click);
            // 
            // listToolStripMenuItem1
            // 
            this.listToolStripMenuItem1.Name = "listToolStripMenuItem1";
            this.listToolStripMenuItem1.Size = new System.Drawing.Size(98, 22);
            this.listToolStripMenuItem1.Text = "List";
            this.listToolStripMenuItem1.Click += new System.EventHandler(this.listToolStripMenuItem1_Click);
            // 
            // toolStripSeparator28
            // 
            this.toolStripSeparator28.Name = "toolStripSeparator28";
            this.toolStripSeparator28.Size = new System.Drawing.Size(150, 6);
            // 
            // mnuinquiry
            // 
            this.mnuinquiry.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.inquiryToolStripMenuItem1,
            this.propToolStripMenuItem});
            this.mnuinquiry.Name = "mnuinquiry";
            this.mnuinquiry.Size = new System.Drawing.Size(56, 20);
            this.mnuinquiry.Text = "Inquiry";
            this.mnuinquiry.Visible = false;
            // 
            // inquiryToolStripMenuItem1
            // 
            this.inquiryToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.inquiryNewToolStripMenuItem,
            this.inquiryListToolStripMenuItem,
            this.prposalListToolStripMenuItem,
            this.solutionListToolStripMenuItem,
            this.mnuinquiryNew,
            this.mnuinquiryList,
            this.solutionListToolStripMenuItem31});
            this.inquiryToolStripMenuItem1.Name = "inquiryToolStripMenuItem1";
            this.inquiryToolStripMenuItem1.Size = new System.Drawing.Size(152, 22);
            this.inquiryToolStripMenuItem1.Text = "Inquiry";
            // 
            // inquiryNewToolStripMenuItem
            // 
            this.inquiryNewToolStripMenuItem.Name = "inquiryNewToolStripMenuItem";
            this.inquiryNewToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.inquiryNewToolStripMenuItem.Text = "InquiryNew";
            this.inquiryNewToolStripMenuItem.Visible = false;
            this.inquiryNewToolStripMenuItem.Click += new System.EventHandler(this.inquiryNewToolStripMenuItem_Click);
            // 
            // inquiryListToolStripMenuItem
            // 
            this.inquiryListToolStripMenuItem.Name = "inquiryListToolStripMenuItem";
            this.inquiryListToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.inquiryListToolStripMenuItem.Text = "InquiryList";
            this.inquiryListToolStripMenuItem.Click += new System.EventHandler(this.inquiryListToolStripMenuItem_Click);
            // 
            // prposalListToolStripMenuItem
            // 
            this.prposalListToolStripMenuItem.Name = "prposalListToolStripMenuItem";
            this.prposalListToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.prposalListToolStripMenuItem.Text = "Proposal List";
            this.prposalListToolStripMenuItem.Visible = false;
            this.prposalListToolStripMenuItem.Click += new System.EventHandler(this.prposalListToolStripMenuItem_Click);
            // 
            // solutionListToolStripMenuItem
            // 
            this.solutionListToolStripMenuItem.Name = "solutionListToolStripMenuItem";
            this.solutionListToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.solutionListToolStripMenuItem.Text = "Solution List";
            this.solutionListToolStripMenuItem.Click += new System.EventHandler(this.solutionListToolStripMenuItem_Click_1);
            // 
            // mnuinquiryNew
            // 
            this.mnuinquiryNew.Name = "mnuinquiryNew";
            this.mnuinquiryNew.Size = new System.Drawing.Size(142, 22);
            this.mnuinquiryNew.Text = "Inquiry New";
            this.mnuinquiryNew.Visible = false;
            this.mnuinquiryNew.Click += new System.EventHandler(this.inquiryNewToolStripMenuItem1_Click);
            // 
            // mnuinquiryList
            // 
            this.mnuinquiryList.Name = "mnuinquiryList";
            this.mnuinquiryList.Size = new System.Drawing.Size(142, 22);
            this.mnuinquiryList.Text = "Inquiry List";
            this.mnuinquiryList.Visible = false;
            this.mnuinquiryList.Click += new System.EventHandler(this.inquiryListToolStripMenuItem1_Click);
            // 
            // solutionListToolStripMenuItem31
            // 
            this.solutionListToolStripMenuItem31.Name = "solutionListToolStripMenuItem31";
            this.solutionListToolStripMenuItem31.Size = new System.Drawing.Size(142, 22);
            this.solutionListToolStripMenuItem31.Text = "Solution List ";
            this.solutionListToolStripMenuItem31.Visible = false;
            this.solutionListToolStripMenuItem31.Click += new System.EventHandler(this.solutionListToolStripMenuItem3_Click_1);
            // 
            // propToolStripMenuItem
            // 
            this.propToolStripMenuItem.Name = "propToolStripMenuItem";
            this.propToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.propToolStripMenuItem.Text = "Proposal List";
            this.propToolStripMenuItem.Click += new System.EventHandler(this.propToolStripMenuItem_Click);
            // 
            // mnuattendence
            // 
            this.mnuattendence.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuMonth,
            this.mnuMonthDetail,
            this.attendenceToolStripMenuItem,
            this.summoryReportsToolStripMenuItem});
            this.mnuattendence.Name = "mnuattendence";
            this.mnuattendence.Size = new System.Drawing.Size(80, 20);
            this.mnuattendence.Text = "Attendence";
            this.mnuattendence.Visible = false;
            // 
            // mnuMonth
            // 
            this.mnuMonth.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.monthNewToolStripMenuItem,
            this.monthListToolStripMenuItem});
            this.mnuMonth.Name = "mnuMonth";
            this.mnuMonth.Size = new System.Drawing.Size(169, 22);
            this.mnuMonth.Text = "Month";
            this.mnuMonth.Visible = false;
            // 
            // monthNewToolStripMenuItem
            // 
            this.monthNewToolStripMenuItem.Name = "monthNewToolStripMenuItem";
            this.monthNewToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
            this.monthNewToolStripMenuItem.Text = "Month New";
            this.monthNewToolStripMenuItem.Click += new System.EventHandler(this.monthNewToolStripMenuItem_Click);
            // 
            // monthListToolStripMenuItem
            // 
            this.monthListToolStripMenuItem.Name = "monthListToolStripMenuItem";
            this.monthListToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
            this.monthListToolStripMenuItem.Text = "Month List";
            this.monthListToolStripMenuItem.Click += new System.EventHandler(this.monthListToolStripMenuItem_Click);
            // 
            // mnuMonthDetail
            // 
            this.mnuMonthDetail.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.monToolStripMenuItem,
            this.monthDetailListToolStripMenuItem});
            this.mnuMonthDetail.Name = "mnuMonthDetail";
            this.mnuMonthDetail.Size = new System.Drawing.Size(169, 22);
            this.mnuMonthDetail.Text = "Month Detail";
            this.mnuMonthDetail.Visible = false;
            // 
            // monToolStripMenuItem
            // 
            this.monToolStripMenuItem.Name = "monToolStripMenuItem";
            this.monToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.monToolStripMenuItem.Text = "Month Detail New";
            this.monToolStripMenuItem.Click += new System.EventHandler(this.monToolStripMenuItem_Click);
            // 
            // monthDetailListToolStripMenuItem
            // 
            this.monthDetailListToolStripMenuItem.Name = "monthDetailListToolStripMenuItem";
            this.monthDetailListToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.monthDetailListToolStripMenuItem.Text = "Month Detail List";
            this.monthDetailListToolStripMenuItem.Click += new System.EventHandler(this.monthDetailListToolStripMenuItem_Click);
            // 
            // attendenceToolStripMenuItem
            // 
            this.attendenceToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.attendenceNewToolStripMenuItem,
            this.attendenceListToolStripMenuItem});
            this.attendenceToolStripMenuItem.Name = "attendenceToolStripMenuItem";
            this.attendenceToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.attendenceToolStripMenuItem.Text = "Attendence";
            this.attendenceToolStripMenuItem.Visible = false;
            // 
            // attendenceNewToolStripMenuItem
            // 
            this.attendenceNewToolStripMenuItem.Name = "attendenceNewToolStripMenuItem";
            this.attendenceNewToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.attendenceNewToolStripMenuItem.Text = "Attendence New";
            this.attendenceNewToolStripMenuItem.Click += new System.EventHandler(this.attendenceNewToolStripMenuItem_Click);
            // 
            // attendenceListToolStripMenuItem
            // 
            this.attendenceListToolStripMenuItem.Name = "attendenceListToolStripMenuItem";
            this.attendenceListToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.attendenceListToolStripMenuItem.Text = "Attendence List";
            this.attendenceListToolStripMenuItem.Click += new System.EventHandler(this.attendenceListToolStripMenuItem_Click);
            // 
            // summoryReportsToolStripMenuItem
            // 
            this.summoryReportsToolStripMenuItem.Name = "summoryReportsToolStripMenuItem";
            this.summoryReportsToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.summoryReportsToolStripMenuItem.Text = "Summory Reports";
            this.summoryReportsToolStripMenuItem.Click += new System.EventHandler(this.summoryReportsToolStripMenuItem_Click);
            // 
            // mnuAmisys
            // 
            this.mnuAmisys.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.globalSettingToolStripMenuItem,
            this.adminSettingToolStripMenuItem,
            this.toolStripSeparator44,
            this.ewayTestingToolStripMenuItem,
            this.transferDataToolStripMenuItem,
            this.balanceSheetBugToolStripMenuItem,
            this.bugToolStripMenuItem,
            this.mnuAmisysTesting,
            this.executeQueryToolStripMenuItem,
            this.yearSplitToolStripMenuItem,
            this.mergeBillToolStripMenuItem,
            this.menuVisisbleToolStripMenuItem,
            this.setThemeToolStripMenuItem,
            this.checkAccountBalanceToolStripMenuItem,
            this.transferItemSrockToolStripMenuItem,
            this.databaseChangesToolStripMenuItem,
            this.changeYearToolStripMenuItem,
            this.changeYear20192020ToolStripMenuItem,
            this.changeYear20202021ToolStripMenuItem,
            this.changeYear20212022ToolStripMenuItem,
            this.toolStripMenuItem1,
            this.changeYear2023204ToolStripMenuItem,
            this.changeYear20242025ToolStripMenuItem,
            this.toolStripMenuItem2,
            this.importBillToolStripMenuItem,
            this.importDataToolStripMenuItem1,
            this.companyUpdateToolStripMenuItem,
            this.companyNewToolStripMenuItem,
            this.mnuVersionANew});
            this.mnuAmisys.Name = "mnuAmisys";
            this.mnuAmisys.Size = new System.Drawing.Size(57, 20);
            this.mnuAmisys.Text = "&Amisys";
            this.mnuAmisys.Visible = false;
            // 
            // globalSettingToolStripMenuItem
            // 
            this.globalSettingToolStripMenuItem.Name = "globalSettingToolStripMenuItem";
            this.globalSettingToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.globalSettingToolStripMenuItem.Text = "Global Setting";
            this.globalSettingToolStripMenuItem.Click += new System.EventHandler(this.globalSettingToolStripMenuItem_Click);
            // 
            // adminSettingToolStripMenuItem
            // 
            this.adminSettingToolStripMenuItem.Name = "adminSettingToolStripMenuItem";
            this.adminSettingToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.adminSettingToolStripMenuItem.Text = "Amisys Admin Setting";
            this.adminSettingToolStripMenuItem.Click += new System.EventHandler(this.adminSettingToolStripMenuItem_Click_1);
            // 
            // toolStripSeparator44
            // 
            this.toolStripSeparator44.Name = "toolStripSeparator44";
            this.toolStripSeparator44.Size = new System.Drawing.Size(196, 6);
            // 
            // ewayTestingToolStripMenuItem
            // 
            this.ewayTestingToolStripMenuItem.Name = "ewayTestingToolStripMenuItem";
            this.ewayTestingToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.ewayTestingToolStripMenuItem.Text = "E-way Testing";
            this.ewayTestingToolStripMenuItem.Click += new System.EventHandler(this.ewayTestingToolStripMenuItem_Click);
            // 
            // transferDataToolStripMenuItem
            // 
            this.transferDataToolStripMenuItem.Name = "transferDataToolStripMenuItem";
            this.transferDataToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.transferDataToolStripMenuItem.Text = "Transfer Data";
            this.transferDataToolStripMenuItem.Click += new System.EventHandler(this.transferDataToolStripMenuItem_Click);
            // 
            // balanceSheetBugToolStripMenuItem
            // 
            this.balanceSheetBugToolStripMenuItem.Name = "balanceSheetBugToolStripMenuItem";
            this.balanceSheetBugToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.balanceSheetBugToolStripMenuItem.Text = "Balance Sheet Bug";
            this.balanceSheetBugToolStripMenuItem.Click += new System.EventHandler(this.balanceSheetBugToolStripMenuItem_Click);
            // 
            // bugToolStripMenuItem
            // 
            this.bugToolStripMenuItem.Name = "bugToolStripMenuItem";
            this.bugToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.bugToolStripMenuItem.Text = "Bug";
            this.bugToolStripMenuItem.Click += new System.EventHandler(this.bugToolStripMenuItem_Click);
            // 
            // mnuAmisysTesting
            // 
            this.mnuAmisysTesting.Name = "mnuAmisysTesting";
            this.mnuAmisysTesting.Size = new System.Drawing.Size(199, 22);
            this.mnuAmisysTesting.Text = "&Customer wise Patch";
            this.mnuAmisysTesting.Click += new System.EventHandler(this.mnuAmisysTesting_Click);
            // 
            // executeQueryToolStripMenuItem
            // 
            this.executeQueryToolStripMenuItem.Name = "executeQueryToolStripMenuItem";
            this.executeQueryToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.executeQueryToolStripMenuItem.Text = "ExecuteQuery";
            this.executeQueryToolStripMenuItem.Click += new System.EventHandler(this.executeQueryToolStripMenuItem_Click);
            // 
            // yearSplitToolStripMenuItem
            // 
            this.yearSplitToolStripMenuItem.Name = "yearSplitToolStripMenuItem";
            this.yearSplitToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.yearSplitToolStripMenuItem.Text = "Year Split";
            this.yearSplitToolStripMenuItem.Click += new System.EventHandler(this.yearSplitToolStripMenuItem_Click);
            // 
            // mergeBillToolStripMenuItem
            // 
            this.mergeBillToolStripMenuItem.Name = "mergeBillToolStripMenuItem";
            this.mergeBillToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.mergeBillToolStripMenuItem.Text = "Merge Bill";
            this.mergeBillToolStripMenuItem.Click += new System.EventHandler(this.mergeBillToolStripMenuItem_Click);
            // 
            // menuVisisbleToolStripMenuItem
            // 
            this.menuVisisbleToolStripMenuItem.Name = "menuVisisbleToolStripMenuItem";
            this.menuVisisbleToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.menuVisisbleToolStripMenuItem.Text = "Menu Visisble";
            this.menuVisisbleToolStripMenuItem.Visible = false;
            this.menuVisisbleToolStripMenuItem.Click += new System.EventHandler(this.menuVisisbleToolStripMenuItem_Click);
            // 
            // setThemeToolStripMenuItem
            // 
            this.setThemeToolStripMenuItem.Name = "setThemeToolStripMenuItem";
            this.setThemeToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.setThemeToolStripMenuItem.Text = "Set Theme";
            this.setThemeToolStripMenuItem.Click += new System.EventHandler(this.setThemeToolStripMenuItem_Click);
            // 
            // checkAccountBalanceToolStripMenuItem
            // 
            this.checkAccountBalanceToolStripMenuItem.Name = "checkAccountBalanceToolStripMenuItem";
            this.checkAccountBalanceToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.checkAccountBalanceToolStripMenuItem.Text = "Check Account Balance";
            this.checkAccountBalanceToolStripMenuItem.Click += new System.EventHandler(this.checkAccountBalanceToolStripMenuItem_Click_1);
            // 
            // transferItemSrockToolStripMenuItem
            // 
            this.transferItemSrockToolStripMenuItem.Name = "transferItemSrockToolStripMenuItem";
            this.transferItemSrockToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.transferItemSrockToolStripMenuItem.Text = "Check Item Balance";
            this.transferItemSrockToolStripMenuItem.Click += new System.EventHandler(this.transferItemSrockToolStripMenuItem_Click);
            // 
            // databaseChangesToolStripMenuItem
            // 
            this.databaseChangesToolStripMenuItem.Name = "databaseChangesToolStripMenuItem";
            this.databaseChangesToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.databaseChangesToolStripMenuItem.Text = "Database Changes";
            this.databaseChangesToolStripMenuItem.Click += new System.EventHandler(this.databaseChangesToolStripMenuItem_Click);
            // 
            // changeYearToolStripMenuItem
            // 
            this.changeYearToolStripMenuItem.Name = "changeYearToolStripMenuItem";
            this.changeYearToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.changeYearToolStripMenuItem.Text = "Change Year 2018-2019";
            this.changeYearToolStripMenuItem.Visible = false;
            this.changeYearToolStripMenuItem.Click += new System.EventHandler(this.changeYearToolStripMenuItem_Click);
            // 
            // changeYear20192020ToolStripMenuItem
            // 
            this.changeYear20192020ToolStripMenuItem.Name = "changeYear20192020ToolStripMenuItem";
            this.changeYear20192020ToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.changeYear20192020ToolStripMenuItem.Text = "Change Year 2019-2020";
            this.changeYear20192020ToolStripMenuItem.Visible = false;
            this.changeYear20192020ToolStripMenuItem.Click += new System.EventHandler(this.changeYear20192020ToolStripMenuItem_Click);
            // 
            // changeYear20202021ToolStripMenuItem
            // 
            this.changeYear20202021ToolStripMenuItem.Name = "changeYear20202021ToolStripMenuItem";
            this.changeYear20202021ToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.changeYear20202021ToolStripMenuItem.Text = "Change Year 2020-2021";
            this.changeYear20202021ToolStripMenuItem.Visible = false;
            this.changeYear20202021ToolStripMenuItem.Click += new System.EventHandler(this.changeYear20202021ToolStripMenuItem_Click);
            // 
            // changeYear20212022ToolStripMenuItem
            // 
            this.changeYear20212022ToolStripMenuItem.Name = "changeYear20212022ToolStripMenuItem";
            this.changeYear20212022ToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.changeYear20212022ToolStripMenuItem.Text = "Change Year 2021-2022";
            this.changeYear20212022ToolStripMenuItem.Visible = false;
            this.changeYear20212022ToolStripMenuItem.Click += new System.EventHandler(this.changeYear20212022ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(199, 22);
            this.toolStripMenuItem1.Text = "Change Year 2022-2023";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // changeYear2023204ToolStripMenuItem
            // 
            this.changeYear2023204ToolStripMenuItem.Name = "changeYear2023204ToolStripMenuItem";
            this.changeYear2023204ToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.changeYear2023204ToolStripMenuItem.Text = "Change Year 2023-2024";
            this.changeYear2023204ToolStripMenuItem.Click += new System.EventHandler(this.changeYear2023204ToolStripMenuItem_Click);
            // 
            // changeYear20242025ToolStripMenuItem
            // 
            this.changeYear20242025ToolStripMenuItem.Name = "changeYear20242025ToolStripMenuItem";
            this.changeYear20242025ToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.changeYear20242025ToolStripMenuItem.Text = "Change Year 2024-2025";
            this.changeYear20242025ToolStripMenuItem.Click += new System.EventHandler(this.changeYear20242025ToolStripMenuItem_Click);
            // 
            // importBillToolStripMenuItem
            // 
            this.importBillToolStripMenuItem.Name = "importBillToolStripMenuItem";
            this.importBillToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.importBillToolStripMenuItem.Text = "Import Bill";
            this.importBillToolStripMenuItem.Click += new System.EventHandler(this.importBillToolStripMenuItem_Click);
            // 
            // importDataToolStripMenuItem1
            // 
            this.importDataToolStripMenuItem1.Name = "importDataToolStripMenuItem1";
            this.importDataToolStripMenuItem1.Size = new System.Drawing.Size(199, 22);
            this.importDataToolStripMenuItem1.Text = "Import Data";
            this.importDataToolStripMenuItem1.Click += new System.EventHandler(this.importDataToolStripMenuItem1_Click);
            // 
            // companyUpdateToolStripMenuItem
            // 
            this.companyUpdateToolStripMenuItem.Name = "companyUpdateToolStripMenuItem";
            this.companyUpdateToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.companyUpdateToolStripMenuItem.Text = "Company Update";
            this.companyUpdateToolStripMenuItem.Click += new System.EventHandler(this.companyUpdateToolStripMenuItem_Click);
            // 
            // companyNewToolStripMenuItem
            // 
            this.companyNewToolStripMenuItem.Name = "companyNewToolStripMenuItem";
            this.companyNewToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.companyNewToolStripMenuItem.Text = "Company New";
            this.companyNewToolStripMenuItem.Click += new System.EventHandler(this.companyNewToolStripMenuItem_Click);
            // 
            // mnuVersionANew
            // 
            this.mnuVersionANew.Name = "mnuVersionANew";
            this.mnuVersionANew.Size = new System.Drawing.Size(199, 22);
            this.mnuVersionANew.Text = "Version New";
            this.mnuVersionANew.Click += new System.EventHandler(this.mnuVersionANew_Click);
            // 
            // mnuUtilities
            // 
            this.mnuUtilities.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuautomaticEntry,
            this.mnudepreciationCalculator,
            this.interToolStripMenuItem,
            this.interestCalculatorToolStripMenuItem,
            this.mnuUtilitesChequePrinting,
            this.mnuUtilitesBankSlip,
            this.vouchersPrintingToolStripMenuItem,
            this.sendSMSToolStripMenuItem,
            this.mnuSendEmail,
            this.vouchersReNumeringToolStripMenuItem,
            this.letterHeadSettingToolStripMenuItem,
            this.mnuCheckList,
            this.fFinalReportSettingToolStripMenuItem,
            this.mnulabelPrinting,
            this.stikerToolStripMenuItem,
            this.reminderToolStripMenuItem,
            this.setGridViewToolStripMenuItem,
            this.yearChangeAccountToolStripMenuItem,
            this.changeItemYearToolStripMenuItem,
            this.dashboardToolStripMenuItem,
            this.changeGroupToolStripMenuItem,
            this.mnuTransaction,
            this.birthdayreminderToolStripMenuItem,
            this.importDataToolStripMenuItem,
            this.ewayHistoryToolStripMenuItem,
            this.syncDataWithServerToolStripMenuItem,
            this.chToolStripMenuItem});
            this.mnuUtilities.Name = "mnuUtilities";
            this.mnuUtilities.Size = new System.Drawing.Size(55, 20);
            this.mnuUtilities.Text = "&Utilites";
            // 
            // mnuautomaticEntry
            // 
            this.mnuautomaticEntry.Name = "mnuautomaticEntry";
            this.mnuautomaticEntry.Size = new System.Drawing.Size(255, 22);
            this.mnuautomaticEntry.Text = "Automatic Entry";
            this.mnuautomaticEntry.Click += new System.EventHandler(this.automaticEntryToolStripMenuItem_Click);
            // 
            // mnudepreciationCalculator
            // 
            this.mnudepreciationCalculator.Name = "mnudepreciationCalculator";
            this.mnudepreciationCalculator.Size = new System.Drawing.Size(255, 22);
            this.mnudepreciationCalculator.Text = "Depreciation Calculator";
            this.mnudepreciationCalculator.Visible = false;
            this.mnudepreciationCalculator.Click += new System.EventHandler(this.mnudepreciationCalculator_Click);
            // 
            // interToolStripMenuItem
            // 
            this.interToolStripMenuItem.Name = "interToolStripMenuItem";
            this.interToolStripMenuItem.Size = new System.Drawing.Size(255, 22);
            this.interToolStripMenuItem.Text = "Interest Calculator Bill Wise";
            this.interToolStripMenuItem.Visible = false;
            this.interToolStripMenuItem.Click += new System.EventHandler(this.interToolStripMenuItem_Click);
            // 
            // interestCalculatorToolStripMenuItem
            // 
            this.interestCalculatorToolStripMenuItem.Name = "interestCalculatorToolStripMenuItem";
            this.interestCalculatorToolStripMenuItem.Size = new System.Drawing.Size(255, 22);
            this.interestCalculatorToolStripMenuItem.Text = "Interest Calculator";
            this.interestCalculatorToolStripMenuItem.Click += new System.EventHandler(this.interestCalculatorToolStripMenuItem_Click);
            // 
            // mnuUtilitesChequePrinting
            // 
            this.mnuUtilitesChequePrinting.CheckOnClick = true;
            this.mnuUtilitesChequePrinting.Name = "mnuUtilitesChequePrinting";
            this.mnuUtilitesChequePrinting.Size = new System.Drawing.Size(255, 22);
            this.mnuUtilitesChequePrinting.Text = "&Cheque Printing";
            this.mnuUtilitesChequePrinting.Click += new System.EventHandler(this.ToolBarToolStripMenuItem_Click);
            // 
            // mnuUtilitesBankSlip
            // 
            this.mnuUtilitesBankSlip.CheckOnClick = true;
            this.mnuUtilitesBankSlip.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuUtilitesBankSlipNew,
            this.mnuUtilitesBankSlipList});
            this.mnuUtilitesBankSlip.Name = "mnuUtilitesBankSlip";
            this.mnuUtilitesBankSlip.Size = new System.Drawing.Size(255, 22);
            this.mnuUtilitesBankSlip.Text = "&Bank Slip";
            // 
            // mnuUtilitesBankSlipNew
            // 
            this.mnuUtilitesBankSlipNew.Name = "mnuUtilitesBankSlipNew";
            this.mnuUtilitesBankSlipNew.Size = new System.Drawing.Size(149, 22);
            this.mnuUtilitesBankSlipNew.Text = "Bank Slip &New";
            this.mnuUtilitesBankSlipNew.Click += new System.EventHandler(this.mnuUtilitesBankSlipNew_Click);
            // 
            // mnuUtilitesBankSlipList
            // 
            this.mnuUtilitesBankSlipList.Name = "mnuUtilitesBankSlipList";
            this.mnuUtilitesBankSlipList.Size = new System.Drawing.Size(149, 22);
            this.mnuUtilitesBankSlipList.Text = "Bank Slip &List";
            this.mnuUtilitesBankSlipList.Click += new System.EventHandler(this.mnuUtilitesBankSlipList_Click);
            // 
            // vouchersPrintingToolStripMenuItem
            // 
            this.vouchersPrintingToolStripMenuItem.Name = "vouchersPrintingToolStripMenuItem";
            this.vouchersPrintingToolStripMenuItem.Size = new System.Drawing.Size(255, 22);
            this.vouchersPrintingToolStripMenuItem.Text = "Vouchers Printing";
            this.vouchersPrintingToolStripMenuItem.Click += new System.EventHandler(this.vouchersPrintingToolStripMenuItem_Click);
            // 
            // sendSMSToolStripMenuItem
            // 
            this.sendSMSToolStripMenuItem.Name = "sendSMSToolStripMenuItem";
            this.sendSMSToolStripMenuItem.Size = new System.Drawing.Size(255, 22);
            this.sendSMSToolStripMenuItem.Text = "Send SMS";
            this.sendSMSToolStripMenuItem.Click += new System.EventHandler(this.sendSMSToolStripMenuItem_Click);
            // 
            // mnuSendEmail
            // 
            this.mnuSendEmail.Name = "mnuSendEmail";
            this.mnuSendEmail.Size = new System.Drawing.Size(255, 22);
            this.mnuSendEmail.Text = "Send Email";
            this.mnuSendEmail.Click += new System.EventHandler(this.mnuSendEmail_Click);
            // 
            // vouchersReNumeringToolStripMenuItem
            // 
            this.vouchersReNumeringToolStripMenuItem.Name = "vouchersReNumeringToolStripMenuItem";
            this.vouchersReNumeringToolStripMenuItem.Size = new System.Drawing.Size(255, 22);
            this.vouchersReNumeringToolStripMenuItem.Text = "ReNumering and Missing Number";
            this.vouchersReNumeringToolStripMenuItem.Click += new System.EventHandler(this.vouchersReNumeringToolStripMenuItem_Click_1);
            // 
            // letterHeadSettingToolStripMenuItem
            // 
            this.letterHeadSettingToolStripMenuItem.Name = "letterHeadSettingToolStripMenuItem";
            this.letterHeadSettingToolStripMenuItem.Size = new System.Drawing.Size(255, 22);
            this.letterHeadSettingToolStripMenuItem.Text = "Letter Head Setting";
            this.letterHeadSettingToolStripMenuItem.Click += new System.EventHandler(this.letterHeadSettingToolStripMenuItem_Click);
            // 
            // mnuCheckList
            // 
            this.mnuCheckList.Name = "mnuCheckList";
            this.mnuCheckList.Size = new System.Drawing.Size(255, 22);
            this.mnuCheckList.Text = "CheckList";
            this.mnuCheckList.Click += new System.EventHandler(this.frmCheckListToolStripMenuItem_Click);
            // 
            // fFinalReportSettingToolStripMenuItem
            // 
            this.fFinalReportSettingToolStripMenuItem.Name = "fFinalReportSettingToolStripMenuItem";
            this.fFinalReportSettingToolStripMenuItem.Size = new System.Drawing.Size(255, 22);
            this.fFinalReportSettingToolStripMenuItem.Text = "BalanceSheet Sequence";
            this.fFinalReportSettingToolStripMenuItem.Click += new System.EventHandler(this.fFinalReportSettingToolStripMenuItem_Click);
            // 
            // mnulabelPrinting
            // 
            this.mnulabelPrinting.Name = "mnulabelPrinting";
            this.mnulabelPrinting.Size = new System.Drawing.Size(255, 22);
            this.mnulabelPrinting.Text = "Label Printing";
            this.mnulabelPrinting.Visible = false;
            this.mnulabelPrinting.Click += new System.EventHandler(this.labelPrintingToolStripMenuItem_Click);
            // 
            // stikerToolStripMenuItem
            // 
            this.stikerToolStripMenuItem.Name = "stikerToolStripMenuItem";
            this.stikerToolStripMenuItem.Size = new System.Drawing.Size(255, 22);
            this.stikerToolStripMenuItem.Text = "Sticker Printing";
            this.stikerToolStripMenuItem.Click += new System.EventHandler(this.stikerToolStripMenuItem_Click);
            // 
            // reminderToolStripMenuItem
            // 
            this.reminderToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.reminderToolStripMenuItem1,
            this.reminderListToolStripMenuItem});
            this.reminderToolStripMenuItem.Name = "reminderToolStripMenuItem";
            this.reminderToolStripMenuItem.Size = new System.Drawing.Size(255, 22);
            this.reminderToolStripMenuItem.Text = "Reminder";
            // 
            // reminderToolStripMenuItem1
            // 
            this.reminderToolStripMenuItem1.Name = "reminderToolStripMenuItem1";
            this.reminderToolStripMenuItem1.Size = new System.Drawing.Size(146, 22);
            this.reminderToolStripMenuItem1.Text = "Reminder";
            this.reminderToolStripMenuItem1.Click += new System.EventHandler(this.reminderToolStripMenuItem1_Click);
            // 
            // reminderListToolStripMenuItem
            // 
            this.reminderListToolStripMenuItem.Name = "reminderListToolStripMenuItem";
            this.reminderListToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            this.reminderListToolStripMenuItem.Text = "Reminder List";
            this.reminderListToolStripMenuItem.Click += new System.EventHandler(this.reminderListToolStripMenuItem_Click);
            // 
            // setGridViewToolStripMenuItem
            // 
            this.setGridViewToolStripMenuItem.Name = "setGridViewToolStripMenuItem";
            this.setGridViewToolStripMenuItem.Size = new System.Drawing.Size(255, 22);
            this.setGridViewToolStripMenuItem.Text = "Set GridView";
            this.setGridViewToolStripMenuItem.Click += new System.EventHandler(this.setGridViewToolStripMenuItem_Click);
            // 
            // yearChangeAccountToolStripMenuItem
            // 
            this.yearChangeAccountToolStripMenuItem.Name = "yearChangeAccountToolStripMenuItem";
            this.yearChangeAccountToolStripMenuItem.Size = new System.Drawing.Size(255, 22);
            this.yearChangeAccountToolStripMenuItem.Text = "Change Account Year ";
            this.yearChangeAccountToolStripMenuItem.Click += new System.EventHandler(this.yearChangeAccountToolStripMenuItem_Click);
            // 
            // changeItemYearToolStripMenuItem
            // 
            this.changeItemYearToolStripMenuItem.Name = "changeItemYearToolStripMenuItem";
            this.changeItemYearToolStripMenuItem.Size = new System.Drawing.Size(255, 22);
            this.changeItemYearToolStripMenuItem.Text = "Change ItemYear";
            this.changeItemYearToolStripMenuItem.Click += new System.EventHandler(this.changeItemYearToolStripMenuItem_Click);
            // 
            // dashboardToolStripMenuItem
            // 
            this.dashboardToolStripMenuItem.Name = "dashboardToolStripMenuItem";
            this.dashboardToolStripMenuItem.Size = new System.Drawing.Size(255, 22);
            this.dashboardToolStripMenuItem.Text = "Dashboard";
            this.dashboardToolStripMenuItem.Click += new System.EventHandler(this.dashboardToolStripMenuItem_Click_1);
            // 
            // changeGroupToolStripMenuItem
            // 
            this.changeGroupToolStripMenuItem.Name = "changeGroupToolStripMenuItem";
            this.changeGroupToolStripMenuItem.Size = new System.Drawing.Size(255, 22);
            this.changeGroupToolStripMenuItem.Text = "Change Group";
            this.changeGroupToolStripMenuItem.Click += new System.EventHandler(this.changeGroupToolStripMenuItem_Click);
            // 
            // mnuTransaction
            // 
            this.mnuTransaction.Name = "mnuTransaction";
            this.mnuTransaction.Size = new System.Drawing.Size(255, 22);
            this.mnuTransaction.Text = "Transaction";
            this.mnuTransaction.Click += new System.EventHandler(this.mnuTransaction_Click);
            // 
            // birthdayreminderToolStripMenuItem
            // 
            this.birthdayreminderToolStripMenuItem.Name = "birthdayreminderToolStripMenuItem";
            this.birthdayreminderToolStripMenuItem.Size = new System.Drawing.Size(255, 22);
            this.birthdayreminderToolStripMenuItem.Text = "Birthday reminder";
            this.birthdayreminderToolStripMenuItem.Visible = false;
            this.birthdayreminderToolStripMenuItem.Click += new System.EventHandler(this.birthdayreminderToolStripMenuItem_Click);
            // 
            // importDataToolStripMenuItem
            // 
            this.importDataToolStripMenuItem.Name = "importDataToolStripMenuItem";
            this.importDataToolStripMenuItem.Size = new System.Drawing.Size(255, 22);
            this.importDataToolStripMenuItem.Text = "Restore Data";
            this.importDataToolStripMenuItem.Click += new System.EventHandler(this.importDataToolStripMenuItem_Click);
            // 
            // ewayHistoryToolStripMenuItem
            // 
            this.ewayHistoryToolStripMenuItem.Name = "ewayHistoryToolStripMenuItem";
            this.ewayHistoryToolStripMenuItem.Size = new System.Drawing.Size(255, 22);
            this.ewayHistoryToolStripMenuItem.Text = "E-way History";
            this.ewayHistoryToolStripMenuItem.Click += new System.EventHandler(this.ewayHistoryToolStripMenuItem_Click);
            // 
            // syncDataWithServerToolStripMenuItem
            // 
            this.syncDataWithServerToolStripMenuItem.Name = "syncDataWithServerToolStripMenuItem";
            this.syncDataWithServerToolStripMenuItem.Size = new System.Drawing.Size(255, 22);
            this.syncDataWithServerToolStripMenuItem.Text = "Sync Data With Server";
            this.syncDataWithServerToolStripMenuItem.Click += new System.EventHandler(this.syncDataWithServerToolStripMenuItem_Click);
            // 
            // chToolStripMenuItem
            // 
            this.chToolStripMenuItem.Name = "chToolStripMenuItem";
            this.chToolStripMenuItem.Size = new System.Drawing.Size(255, 22);
            this.chToolStripMenuItem.Text = "Change Password";
            this.chToolStripMenuItem.Click += new System.EventHandler(this.chToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.remortSupportToolStripMenuItem,
            this.remortSupport2ToolStripMenuItem,
            this.aboutToolStripMenuItem,
            this.licenceToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // remortSupportToolStripMenuItem
            // 
            this.remortSupportToolStripMenuItem.Name = "remortSupportToolStripMenuItem";
            this.remortSupportToolStripMenuItem.Size = new System.Drawing.Size(167, 22);
            this.remortSupportToolStripMenuItem.Text = "Remort Support 1";
            this.remortSupportToolStripMenuItem.Click += new System.EventHandler(this.remortSupportToolStripMenuItem_Click);
            // 
            // remortSupport2ToolStripMenuItem
            // 
            this.remortSupport2ToolStripMenuItem.Name = "remortSupport2ToolStripMenuItem";
            this.remortSupport2ToolStripMenuItem.Size = new System.Drawing.Size(167, 22);
            this.remortSupport2ToolStripMenuItem.Text = "Remort Support 2";
            this.remortSupport2ToolStripMenuItem.Click += new System.EventHandler(this.remortSupport2ToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(167, 22);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // licenceToolStripMenuItem
            // 
            this.licenceToolStripMenuItem.Name = "licenceToolStripMenuItem";
            this.licenceToolStripMenuItem.Size = new System.Drawing.Size(167, 22);
            this.licenceToolStripMenuItem.Text = "Licence";
            this.licenceToolStripMenuItem.Click += new System.EventHandler(this.licenceToolStripMenuItem_Click);
            // 
            // mnunotepad
            // 
            this.mnunotepad.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.mnunotepad.Image = global::ABM_6.Properties.Resources.Notepad;
            this.mnunotepad.Name = "mnunotepad";
            this.mnunotepad.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.mnunotepad.Size = new System.Drawing.Size(28, 20);
            this.mnunotepad.Text = "&n";
            this.mnunotepad.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.mnunotepad.ToolTipText = "Notepad";
            this.mnunotepad.Click += new System.EventHandler(this.mnunotepad_Click);
            // 
            // mnucalculator
            // 
            this.mnucalculator.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.mnucalculator.Image = global::ABM_6.Properties.Resources.calculator;
            this.mnucalculator.Name = "mnucalculator";
            this.mnucalculator.Size = new System.Drawing.Size(28, 20);
            this.mnucalculator.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.mnucalculator.ToolTipText = "Calculator";
            this.mnucalculator.Click += new System.EventHandler(this.mnucalculator_Click);
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCompany,
            this.mnuMaster,
            this.mnuTraTransaction,
            this.mnuVoucher,
            this.mnuProcess2,
            this.ProcessToolTips,
            this.mnuGInvoice,
            this.mnuInvoice,
            this.mnuReports,
            this.mnuFinalAccReports,
            this.mnuAnalysis,
            this.mnucomplaint,
            this.mnuinquiry,
            this.mnuattendence,
            this.mnuUtilities,
            this.balanceToolStripMenuItem,
            this.mnuSetting,
            this.mnunotepad,
            this.mnucalculator,
            this.mnuAmisys,
            this.helpToolStripMenuItem,
            this.colorHelpToolStripMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.MdiWindowListItem = this.mnuReports;
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(1323, 24);
            this.menuStrip.TabIndex = 1;
            this.menuStrip.Text = "MenuStrip";
            this.menuStrip.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.menuStrip_KeyPress);
            // 
            // mnuCompany
            // 
            this.mnuCompany.Name = "mnuCompany";
            this.mnuCompany.Size = new System.Drawing.Size(100, 20);
            this.mnuCompany.Text = "&OpenCompany";
            this.mnuCompany.Click += new System.EventHandler(this.mnuCompany_Click);
            // 
            // mnuTraTransaction
            // 
            this.mnuTraTransaction.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuOrderLREntry,
            this.mnuLREntry,
            this.mnuMFEntry,
            this.mnuInvoiceEntry,
            this.lRStatusToolStripMenuItem});
            this.mnuTraTransaction.Name = "mnuTraTransaction";
            this.mnuTraTransaction.Size = new System.Drawing.Size(79, 20);
            this.mnuTraTransaction.Text = "Transaction";
            // 
            // mnuOrderLREntry
            // 
            this.mnuOrderLREntry.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuOrderLREntryNew,
            this.mnuOrderLREntryList});
            this.mnuOrderLREntry.Name = "mnuOrderLREntry";
            this.mnuOrderLREntry.Size = new System.Drawing.Size(218, 22);
            this.mnuOrderLREntry.Text = "Order";
            // 
            // mnuOrderLREntryNew
            // 
            this.mnuOrderLREntryNew.Name = "mnuOrderLREntryNew";
            this.mnuOrderLREntryNew.Size = new System.Drawing.Size(131, 22);
            this.mnuOrderLREntryNew.Text = "Order New";
            this.mnuOrderLREntryNew.Click += new System.EventHandler(this.mnuOrderLREntryNew_Click);
            // 
            // mnuOrderLREntryList
            // 
            this.mnuOrderLREntryList.Name = "mnuOrderLREntryList";
            this.mnuOrderLREntryList.Size = new System.Drawing.Size(131, 22);
            this.mnuOrderLREntryList.Text = "Order List";
            this.mnuOrderLREntryList.Click += new System.EventHandler(this.mnuOrderLREntryList_Click);
            // 
            // mnuLREntry
            // 
            this.mnuLREntry.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuLREntryNew,
            this.mnuLREntryList});
            this.mnuLREntry.Name = "mnuLREntry";
            this.mnuLREntry.Size = new System.Drawing.Size(218, 22);
            this.mnuLREntry.Text = "LR Entry";
            this.mnuLREntry.Visible = false;
            // 
            // mnuLREntryNew
            // 
            this.mnuLREntryNew.Name = "mnuLREntryNew";
            this.mnuLREntryNew.Size = new System.Drawing.Size(144, 22);
            this.mnuLREntryNew.Text = "LR Entry New";
            this.mnuLREntryNew.Click += new System.EventHandler(this.mnuLREntryNew_Click);
            // 
            // mnuLREntryList
            // 
            this.mnuLREntryList.Name = "mnuLREntryList";
            this.mnuLREntryList.Size = new System.Drawing.Size(144, 22);
            this.mnuLREntryList.Text = "LR Entry List";
            this.mnuLREntryList.Click += new System.EventHandler(this.mnuLREntryList_Click);
            // 
            // mnuMFEntry
            // 
            this.mnuMFEntry.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuMFEntryNew,
            this.mnuMFEntryList});
            this.mnuMFEntry.Name = "mnuMFEntry";
            this.mnuMFEntry.Size = new System.Drawing.Size(218, 22);
            this.mnuMFEntry.Text = "MF Entry";
            this.mnuMFEntry.Visible = false;
            // 
            // mnuMFEntryNew
            // 
            this.mnuMFEntryNew.Name = "mnuMFEntryNew";
            this.mnuMFEntryNew.Size = new System.Drawing.Size(148, 22);
            this.mnuMFEntryNew.Text = "MF Entry New";
            this.mnuMFEntryNew.Click += new System.EventHandler(this.mnuMFEntryNew_Click);
            // 
            // mnuMFEntryList
            // 
            this.mnuMFEntryList.Name = "mnuMFEntryList";
            this.mnuMFEntryList.Size = new System.Drawing.Size(148, 22);
            this.mnuMFEntryList.Text = "MF Entry List";
            this.mnuMFEntryList.Click += new System.EventHandler(this.mnuMFEntryList_Click);
            // 
            // mnuInvoiceEntry
            // 
            this.mnuInvoiceEntry.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuInvoiceEntryNew,
            this.mnuInvoiceEntryList});
            this.mnuInvoiceEntry.Name = "mnuInvoiceEntry";
            this.mnuInvoiceEntry.Size = new System.Drawing.Size(218, 22);
            this.mnuInvoiceEntry.Text = "Invoice";
            // 
            // mnuInvoiceEntryNew
            // 
            this.mnuInvoiceEntryNew.Name = "mnuInvoiceEntryNew";
            this.mnuInvoiceEntryNew.Size = new System.Drawing.Size(139, 22);
            this.mnuInvoiceEntryNew.Text = "Invoice New";
            this.mnuInvoiceEntryNew.Click += new System.EventHandler(this.mnuInvoiceEntryNew_Click);
            // 
            // mnuInvoiceEntryList
            // 
            this.mnuInvoiceEntryList.Name = "mnuInvoiceEntryList";
            this.mnuInvoiceEntryList.Size = new System.Drawing.Size(139, 22);
            this.mnuInvoiceEntryList.Text = "Invoice List";
            this.mnuInvoiceEntryList.Click += new System.EventHandler(this.mnuInvoiceEntryList_Click);
            // 
            // lRStatusToolStripMenuItem
            // 
            this.lRStatusToolStripMenuItem.Name = "lRStatusToolStripMenuItem";
            this.lRStatusToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.lRStatusToolStripMenuItem.Text = "Update LR Status (Tracking)";
            this.lRStatusToolStripMenuItem.Visible = false;
            this.lRStatusToolStripMenuItem.Click += new System.EventHandler(this.lRStatusToolStripMenuItem_Click);
            // 
            // mnuProcess2
            // 
            this.mnuProcess2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuProcess1Out,
            this.mnuProcess1In,
            this.mnuProcess1Invoice,
            this.toolStripSeparator32,
            this.toolStripSeparator34,
            this.mnuProcessNew2out,
            this.mnuProcess2out,
            this.mnuProcess2In,
            this.mnuProcess2Invoice,
            this.toolStripSeparator36,
            this.toolStripSeparator35,
            this.mnuProcess3OutNew,
            this.mnuProcess3Out,
            this.mnuProcess3In,
            this.mnuProcess3Invoice,
            this.toolStripSeparator31,
            this.toolStripSeparator33,
            this.mnuProcess4OutNew,
            this.mnuProcess4Out,
            this.mnuProcess4In,
            this.mnuProcess4Invoice});
            this.mnuProcess2.Name = "mnuProcess2";
            this.mnuProcess2.Size = new System.Drawing.Size(59, 20);
            this.mnuProcess2.Text = "Process";
            this.mnuProcess2.Visible = false;
            // 
            // mnuProcess1Out
            // 
            this.mnuProcess1Out.Name = "mnuProcess1Out";
            this.mnuProcess1Out.Size = new System.Drawing.Size(223, 22);
            this.mnuProcess1Out.Text = "DYEING OUT LIST";
            this.mnuProcess1Out.Click += new System.EventHandler(this.mnuProcess1Out_Click);
            // 
            // mnuProcess1In
            // 
            this.mnuProcess1In.Name = "mnuProcess1In";
            this.mnuProcess1In.Size = new System.Drawing.Size(223, 22);
            this.mnuProcess1In.Text = "DYEING IN LIST";
            this.mnuProcess1In.Click += new System.EventHandler(this.mnuProcess1In_Click);
            // 
            // mnuProcess1Invoice
            // 
            this.mnuProcess1Invoice.Name = "mnuProcess1Invoice";
            this.mnuProcess1Invoice.Size = new System.Drawing.Size(223, 22);
            this.mnuProcess1Invoice.Text = "Jobwork Invoice List";
            this.mnuProcess1Invoice.Click += new System.EventHandler(this.mnuProcess1Invoice_Click);
            // 
            // toolStripSeparator32
            // 
            this.toolStripSeparator32.Name = "toolStripSeparator32";
            this.toolStripSeparator32.Size = new System.Drawing.Size(220, 6);
            // 
            // toolStripSeparator34
            // 
            this.toolStripSeparator34.Name = "toolStripSeparator34";
            this.toolStripSeparator34.Size = new System.Drawing.Size(220, 6);
            // 
            // mnuProcessNew2out
            // 
            this.mnuProcessNew2out.Name = "mnuProcessNew2out";
            this.mnuProcessNew2out.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F1 | System.Windows.Forms.Keys.Control)));
            this.mnuProcessNew2out.Size = new System.Drawing.Size(223, 22);
            this.mnuProcessNew2out.Text = "CUTTING OUT NEW";
            this.mnuProcessNew2out.Click += new System.EventHandler(this.mnuProcessNew2out_Click);
            // 
            // mnuProcess2out
            // 
            this.mnuProcess2out.Name = "mnuProcess2out";
            this.mnuProcess2out.Size = new System.Drawing.Size(223, 22);
            this.mnuProcess2out.Text = "CUTING OUT LIST";
            this.mnuProcess2out.Click += new System.EventHandler(this.mnuProcess2out_Click);
            // 
            // mnuProcess2In
            // 
            this.mnuProcess2In.Name = "mnuProcess2In";
            this.mnuProcess2In.Size = new System.Drawing.Size(223, 22);
            this.mnuProcess2In.Text = "CUTING IN LIST";
            this.mnuProcess2In.Click += new System.EventHandler(this.mnuProcess2In_Click);
            // 
            // mnuProcess2Invoice
            // 
            this.mnuProcess2Invoice.Name = "mnuProcess2Invoice";
            this.mnuProcess2Invoice.Size = new System.Drawing.Size(223, 22);
            this.mnuProcess2Invoice.Text = "Jobwork Invoice List";
            this.mnuProcess2Invoice.Click += new System.EventHandler(this.mnuProcess2Invoice_Click);
            // 
            // toolStripSeparator36
            // 
            this.toolStripSeparator36.Name = "toolStripSeparator36";
            this.toolStripSeparator36.Size = new System.Drawing.Size(220, 6);
            // 
            // toolStripSeparator35
            // 
            this.toolStripSeparator35.Name = "toolStripSeparator35";
            this.toolStripSeparator35.Size = new System.Drawing.Size(220, 6);
            // 
            // mnuProcess3OutNew
            // 
            this.mnuProcess3OutNew.Name = "mnuProcess3OutNew";
            this.mnuProcess3OutNew.Size = new System.Drawing.Size(223, 22);
            this.mnuProcess3OutNew.Text = "STITCH OUT NEW";
            this.mnuProcess3OutNew.Click += new System.EventHandler(this.mnuProcess3OutNew_Click);
            // 
            // mnuProcess3Out
            // 
            this.mnuProcess3Out.Name = "mnuProcess3Out";
            this.mnuProcess3Out.Size = new System.Drawing.Size(223, 22);
            this.mnuProcess3Out.Text = "STITCH OUT LIST";
            this.mnuProcess3Out.Click += new System.EventHandler(this.mnuProcess3Out_Click);
            // 
            // mnuProcess3In
            // 
            this.mnuProcess3In.Name = "mnuProcess3In";
            this.mnuProcess3In.Size = new System.Drawing.Size(223, 22);
            this.mnuProcess3In.Text = "STITCH IN LIST";
            this.mnuProcess3In.Click += new System.EventHandler(this.mnuProcess3In_Click);
            // 
            // mnuProcess3Invoice
            // 
            this.mnuProcess3Invoice.Name = "mnuProcess3Invoice";
            this.mnuProcess3Invoice.Size = new System.Drawing.Size(223, 22);
            this.mnuProcess3Invoice.Text = "Jobwork Invoice List";
            this.mnuProcess3Invoice.Click += new System.EventHandler(this.mnuProcess3Invoice_Click);
            // 
            // toolStripSeparator31
            // 
            this.toolStripSeparator31.Name = "toolStripSeparator31";
            this.toolStripSeparator31.Size = new System.Drawing.Size(220, 6);
            // 
            // toolStripSeparator33
            // 
            this.toolStripSeparator33.Name = "toolStripSeparator33";
            this.toolStripSeparator33.Size = new System.Drawing.Size(220, 6);
            // 
            // mnuProcess4OutNew
            // 
            this.mnuProcess4OutNew.Name = "mnuProcess4OutNew";
            this.mnuProcess4OutNew.Size = new System.Drawing.Size(223, 22);
            this.mnuProcess4OutNew.Text = "PACKING OUT NEW";
            this.mnuProcess4OutNew.Click += new System.EventHandler(this.mnuProcess4OutNew_Click);
            // 
            // mnuProcess4Out
            // 
            this.mnuProcess4Out.Name = "mnuProcess4Out";
            this.mnuProcess4Out.Size = new System.Drawing.Size(223, 22);
            this.mnuProcess4Out.Text = "PACKING OUT LIST";
            this.mnuProcess4Out.Click += new System.EventHandler(this.mnuProcess4Out_Click);
            // 
            // mnuProcess4In
            // 
            this.mnuProcess4In.Name = "mnuProcess4In";
            this.mnuProcess4In.Size = new System.Drawing.Size(223, 22);
            this.mnuProcess4In.Text = "PACKING IN LIST";
            this.mnuProcess4In.Click += new System.EventHandler(this.mnuProcess4In_Click);
            // 
            // mnuProcess4Invoice
            // 
            this.mnuProcess4Invoice.Name = "mnuProcess4Invoice";
            this.mnuProcess4Invoice.Size = new System.Drawing.Size(223, 22);
            this.mnuProcess4Invoice.Text = "Jobwork Invoice List";
            this.mnuProcess4Invoice.Click += new System.EventHandler(this.mnuProcess4Invoice_Click);
            // 
            // mnuGInvoice
            // 
            this.mnuGInvoice.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuQuote,
            this.mnuSalesGOrder,
            this.mnuSalesGChallan,
            this.mnuSalesGInvoice,
            this.toolStripSeparator38,
            this.mnuPurchaseGOrder,
            this.mnuPurchaseGChallan,
            this.mnuPurchaseGInvoice,
            this.mnuJPurchaseGInvoice,
            this.toolStripSeparator39,
            this.mnuSalesReturnGInvoice,
            this.mnuPurchaseReturnGInvoice,
            this.mnuJobworkReturnGInvoice,
            this.toolStripSeparator37,
            this.mnuGIncomeVoucher,
            this.mnuGExpenseVoucher,
            this.toolStripSeparator42,
            this.mnuGSTAgentCommission});
            this.mnuGInvoice.Name = "mnuGInvoice";
            this.mnuGInvoice.Size = new System.Drawing.Size(80, 20);
            this.mnuGInvoice.Text = "GST Invoice";
            this.mnuGInvoice.Visible = false;
            this.mnuGInvoice.Click += new System.EventHandler(this.mnuGInvoice_Click);
            // 
            // mnuQuote
            // 
            this.mnuQuote.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuQuoteNew,
            this.mnuQuoteList});
            this.mnuQuote.Name = "mnuQuote";
            this.mnuQuote.Size = new System.Drawing.Size(176, 22);
            this.mnuQuote.Text = "Quote";
            this.mnuQuote.Visible = false;
            // 
            // mnuQuoteNew
            // 
            this.mnuQuoteNew.Name = "mnuQuoteNew";
            this.mnuQuoteNew.Size = new System.Drawing.Size(134, 22);
            this.mnuQuoteNew.Text = "Quote New";
            this.mnuQuoteNew.Click += new System.EventHandler(this.mnuQuoteNew_Click);
            // 
            // mnuQuoteList
            // 
            this.mnuQuoteList.Name = "mnuQuoteList";
            this.mnuQuoteList.Size = new System.Drawing.Size(134, 22);
            this.mnuQuoteList.Text = "Quote List";
            this.mnuQuoteList.Click += new System.EventHandler(this.mnuQuoteList_Click);
            // 
            // mnuSalesGOrder
            // 
            this.mnuSalesGOrder.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSalesGOrderNew,
            this.mnuSalesGOrderList,
            this.mnuSalesGOrderStatusReport,
            this.mnuSalesGOrderItemSummary,
            this.mnuSalesGOrderPartyAdvance,
            this.tEToolStripMenuItem});
            this.mnuSalesGOrder.Name = "mnuSalesGOrder";
            this.mnuSalesGOrder.Size = new System.Drawing.Size(176, 22);
            this.mnuSalesGOrder.Text = "Sales Order";
            this.mnuSalesGOrder.Visible = false;
            // 
            // mnuSalesGOrderNew
            // 
            this.mnuSalesGOrderNew.Name = "mnuSalesGOrderNew";
            this.mnuSalesGOrderNew.Size = new System.Drawing.Size(218, 22);
            this.mnuSalesGOrderNew.Text = "Sales Order New";
            this.mnuSalesGOrderNew.Click += new System.EventHandler(this.mnuSalesGOrderNew_Click);
            // 
            // mnuSalesGOrderList
            // 
            this.mnuSalesGOrderList.Name = "mnuSalesGOrderList";
            this.mnuSalesGOrderList.Size = new System.Drawing.Size(218, 22);
            this.mnuSalesGOrderList.Text = "Sales Order List";
            this.mnuSalesGOrderList.Click += new System.EventHandler(this.mnuSalesGOrderList_Click);
            // 
            // mnuSalesGOrderStatusReport
            // 
            this.mnuSalesGOrderStatusReport.Name = "mnuSalesGOrderStatusReport";
            this.mnuSalesGOrderStatusReport.Size = new System.Drawing.Size(218, 22);
            this.mnuSalesGOrderStatusReport.Text = "Order Status Report";
            this.mnuSalesGOrderStatusReport.Click += new System.EventHandler(this.mnuSalesGOrderStatusReport_Click);
            // 
            // mnuSalesGOrderItemSummary
            // 
            this.mnuSalesGOrderItemSummary.Name = "mnuSalesGOrderItemSummary";
            this.mnuSalesGOrderItemSummary.Size = new System.Drawing.Size(218, 22);
            this.mnuSalesGOrderItemSummary.Text = "Order-Item Summary";
            this.mnuSalesGOrderItemSummary.Click += new System.EventHandler(this.mnuSalesGOrderItemSummary_Click);
            // 
            // mnuSalesGOrderPartyAdvance
            // 
            this.mnuSalesGOrderPartyAdvance.Name = "mnuSalesGOrderPartyAdvance";
            this.mnuSalesGOrderPartyAdvance.Size = new System.Drawing.Size(218, 22);
            this.mnuSalesGOrderPartyAdvance.Text = "Third Party Advance";
            this.mnuSalesGOrderPartyAdvance.Click += new System.EventHandler(this.mnuSalesGOrderPartyAdvance_Click);
            // 
            // tEToolStripMenuItem
            // 
            this.tEToolStripMenuItem.Name = "tEToolStripMenuItem";
            this.tEToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.tEToolStripMenuItem.Text = "Order Status Report Images";
            this.tEToolStripMenuItem.Click += new System.EventHandler(this.tEToolStripMenuItem_Click);
            // 
            // mnuSalesGChallan
            // 
            this.mnuSalesGChallan.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSalesGChallanNew,
            this.mnuSalesGChallanList,
            this.mnuSalesGChallanStatusReport});
            this.mnuSalesGChallan.Name = "mnuSalesGChallan";
            this.mnuSalesGChallan.Size = new System.Drawing.Size(176, 22);
            this.mnuSalesGChallan.Text = "Sales Challan";
            this.mnuSalesGChallan.Visible = false;
            // 
            // mnuSalesGChallanNew
            // 
            this.mnuSalesGChallanNew.Name = "mnuSalesGChallanNew";
            this.mnuSalesGChallanNew.Size = new System.Drawing.Size(187, 22);
            this.mnuSalesGChallanNew.Text = "Sales Challan New";
            this.mnuSalesGChallanNew.Click += new System.EventHandler(this.mnuSalesGChallanNew_Click);
            // 
            // mnuSalesGChallanList
            // 
            this.mnuSalesGChallanList.Name = "mnuSalesGChallanList";
            this.mnuSalesGChallanList.Size = new System.Drawing.Size(187, 22);
            this.mnuSalesGChallanList.Text = "Sales Challan List";
            this.mnuSalesGChallanList.Click += new System.EventHandler(this.mnuSalesGChallanList_Click);
            // 
            // mnuSalesGChallanStatusReport
            // 
            this.mnuSalesGChallanStatusReport.Name = "mnuSalesGChallanStatusReport";
            this.mnuSalesGChallanStatusReport.Size = new System.Drawing.Size(187, 22);
            this.mnuSalesGChallanStatusReport.Text = "Challan Status Report";
            this.mnuSalesGChallanStatusReport.Click += new System.EventHandler(this.mnuSalesGChallanStatusReport_Click);
            // 
            // mnuSalesGInvoice
            // 
            this.mnuSalesGInvoice.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSalesGInvoiceNew,
            this.mnuSalesGInvoiceList,
            this.mnuSalesGCommList,
            this.mnuOpRefGList,
            this.mnuCustomerwiseGItems,
            this.mnuInvoiceView});
            this.mnuSalesGInvoice.Name = "mnuSalesGInvoice";
            this.mnuSalesGInvoice.Size = new System.Drawing.Size(176, 22);
            this.mnuSalesGInvoice.Text = "Invoice";
            // 
            // mnuSalesGInvoiceNew
            // 
            this.mnuSalesGInvoiceNew.Name = "mnuSalesGInvoiceNew";
            this.mnuSalesGInvoiceNew.ShortcutKeys = System.Windows.Forms.Keys.F7;
            this.mnuSalesGInvoiceNew.Size = new System.Drawing.Size(189, 22);
            this.mnuSalesGInvoiceNew.Text = "Invoice New";
            this.mnuSalesGInvoiceNew.Click += new System.EventHandler(this.mnuSalesGInvoiceNew_Click);
            // 
            // mnuSalesGInvoiceList
            // 
            this.mnuSalesGInvoiceList.Name = "mnuSalesGInvoiceList";
            this.mnuSalesGInvoiceList.ShortcutKeys = System.Windows.Forms.Keys.F11;
            this.mnuSalesGInvoiceList.Size = new System.Drawing.Size(189, 22);
            this.mnuSalesGInvoiceList.Text = "Invoice List";
            this.mnuSalesGInvoiceList.Click += new System.EventHandler(this.mnuSalesGInvoiceList_Click);
            // 
            // mnuSalesGCommList
            // 
            this.mnuSalesGCommList.Name = "mnuSalesGCommList";
            this.mnuSalesGCommList.Size = new System.Drawing.Size(189, 22);
            this.mnuSalesGCommList.Text = "Agent Comm List";
            this.mnuSalesGCommList.Visible = false;
            this.mnuSalesGCommList.Click += new System.EventHandler(this.mnuSalesGCommList_Click);
            // 
            // mnuOpRefGList
            // 
            this.mnuOpRefGList.Name = "mnuOpRefGList";
            this.mnuOpRefGList.Size = new System.Drawing.Size(189, 22);
            this.mnuOpRefGList.Text = "Opening Referece List";
            this.mnuOpRefGList.Visible = false;
            this.mnuOpRefGList.Click += new System.EventHandler(this.mnuOpRefGList_Click);
            // 
            // mnuCustomerwiseGItems
            // 
            this.mnuCustomerwiseGItems.Name = "mnuCustomerwiseGItems";
            this.mnuCustomerwiseGItems.Size = new System.Drawing.Size(189, 22);
            this.mnuCustomerwiseGItems.Text = "Customer Wise Items";
            this.mnuCustomerwiseGItems.Click += new System.EventHandler(this.mnuCustomerwiseGItems_Click);
            // 
            // mnuInvoiceView
            // 
            this.mnuInvoiceView.Name = "mnuInvoiceView";
            this.mnuInvoiceView.Size = new System.Drawing.Size(189, 22);
            this.mnuInvoiceView.Text = "Invoice View";
            this.mnuInvoiceView.Visible = false;
            this.mnuInvoiceView.Click += new System.EventHandler(this.mnuInvoiceView_Click);
            // 
            // toolStripSeparator38
            // 
            this.toolStripSeparator38.Name = "toolStripSeparator38";
            this.toolStripSeparator38.Size = new System.Drawing.Size(173, 6);
            // 
            // mnuPurchaseGOrder
            // 
            this.mnuPurchaseGOrder.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuPurchaseGOrderNew,
            this.mnuPurchaseGOrderList});
            this.mnuPurchaseGOrder.Name = "mnuPurchaseGOrder";
            this.mnuPurchaseGOrder.Size = new System.Drawing.Size(176, 22);
            this.mnuPurchaseGOrder.Text = "Purchase Order";
            this.mnuPurchaseGOrder.Visible = false;
            // 
            // mnuPurchaseGOrderNew
            // 
            this.mnuPurchaseGOrderNew.Name = "mnuPurchaseGOrderNew";
            this.mnuPurchaseGOrderNew.Size = new System.Drawing.Size(182, 22);
            this.mnuPurchaseGOrderNew.Text = "Purchase Order New";
            this.mnuPurchaseGOrderNew.Click += new System.EventHandler(this.mnuPurchaseGOrderNew_Click);
            // 
            // mnuPurchaseGOrderList
            // 
            this.mnuPurchaseGOrderList.Name = "mnuPurchaseGOrderList";
            this.mnuPurchaseGOrderList.Size = new System.Drawing.Size(182, 22);
            this.mnuPurchaseGOrderList.Text = "Purchase Order List";
            this.mnuPurchaseGOrderList.Click += new System.EventHandler(this.mnuPurchaseGOrderList_Click);
            // 
            // mnuPurchaseGChallan
            // 
            this.mnuPurchaseGChallan.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuPurchaseGChallanNew,
            this.mnuPurchaseGChallanList,
            this.mnuPurchaseGChallanReport,
            this.mnuPurchaseGChallanItems});
            this.mnuPurchaseGChallan.Name = "mnuPurchaseGChallan";
            this.mnuPurchaseGChallan.Size = new System.Drawing.Size(176, 22);
            this.mnuPurchaseGChallan.Text = "Purchase Challan";
            this.mnuPurchaseGChallan.Visible = false;
            // 
            // mnuPurchaseGChallanNew
            // 
            this.mnuPurchaseGChallanNew.Name = "mnuPurchaseGChallanNew";
            this.mnuPurchaseGChallanNew.Size = new System.Drawing.Size(203, 22);
            this.mnuPurchaseGChallanNew.Text = "Purchase Challan New";
            this.mnuPurchaseGChallanNew.Click += new System.EventHandler(this.mnuPurchaseGChallanNew_Click);
            // 
            // mnuPurchaseGChallanList
            // 
            this.mnuPurchaseGChallanList.Name = "mnuPurchaseGChallanList";
            this.mnuPurchaseGChallanList.Size = new System.Drawing.Size(203, 22);
            this.mnuPurchaseGChallanList.Text = "Purchase Challan List";
            this.mnuPurchaseGChallanList.Click += new System.EventHandler(this.mnuPurchaseGChallanList_Click);
            // 
            // mnuPurchaseGChallanReport
            // 
            this.mnuPurchaseGChallanReport.Name = "mnuPurchaseGChallanReport";
            this.mnuPurchaseGChallanReport.Size = new System.Drawing.Size(203, 22);
            this.mnuPurchaseGChallanReport.Text = "Purchase Challan Report";
            this.mnuPurchaseGChallanReport.Click += new System.EventHandler(this.mnuPurchaseGChallanReport_Click);
            // 
            // mnuPurchaseGChallanItems
            // 
            this.mnuPurchaseGChallanItems.Name = "mnuPurchaseGChallanItems";
            this.mnuPurchaseGChallanItems.Size = new System.Drawing.Size(203, 22);
            this.mnuPurchaseGChallanItems.Text = "Purchase Challan Items";
        }
    }
}
