/*
 * Builds the main MDI window's menu bar, status bar and toolbar in one long setup routine. It
 * first constructs the container, the tooltip, the menu items, separators, status labels, strips
 * and tool buttons. It then suspends layout on the three strips and the form, and configures items
 * one at a time. Configuring an item means giving it a name, size and caption, nesting children
 * under parents with DropDownItems.AddRange or Items.AddRange, hiding some entries, assigning
 * shortcut keys and wiring Click events to handler methods of this partial class. The remaining
 * setup runs in four continuation methods called in fixed order at the end.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;





namespace ABM_6.MDI
{
	public partial class mdi1ABM6 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Two phases run in strict order: every field is constructed before any property is set,
		/// then items are configured. The order matters because AddRange calls pass child items by
		/// reference. A child that had not yet been constructed would be a null field, and AddRange
		/// would fail. With both phases in place, a parent can list children whose own properties
		/// are only filled in further down, which is what happens for the status strip and the
		/// Master menu.
		/// </summary>
		private void InitializeComponent ()
		{
			components = new System.ComponentModel.Container ();
			// Construction order here does not decide where an item appears on screen. Placement
			// comes from the position of the item inside a later AddRange array. For example,
			// toolStripStatusLabel is constructed before toolStripStatusLabel5 and still shows
			// first, while toolStripStatusLabel2, constructed second, is shown fourth because of
			// its slot in the status strip's array.
			solutionToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem ();
			solutionNewToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem ();
			solutionListToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem ();
			// Uses the overload that takes a container, so the tooltip's lifetime is tied to
			// components rather than to a single control. A tooltip built this way has no text of
			// its own; captions are attached per control with SetToolTip.
			toolTip = new System.Windows.Forms.ToolTip (components);
			// The status bar's six labels are constructed across two runs, with the strip itself
			// constructed in between. Labels 5 and 4 come after statusStrip, yet all six exist
			// before the strip's AddRange call. That is the only requirement for them to be
			// accepted as children.
			toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel ();
			toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel ();
			toolStripStatusLabel6 = new System.Windows.Forms.ToolStripStatusLabel ();
			toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel ();
			// A StatusStrip docks to the bottom of its parent by default. That docking is why the
			// explicit Location given to it further down does not pin it to a fixed point when the
			// window is resized.
			statusStrip = new System.Windows.Forms.StatusStrip ();
			toolStripStatusLabel5 = new System.Windows.Forms.ToolStripStatusLabel ();
			toolStripStatusLabel4 = new System.Windows.Forms.ToolStripStatusLabel ();
			// Top-level Master entry; every master-data submenu constructed after it is attached
			// as a child in the large AddRange further down. Each "New"/"List" pair constructed as
			// siblings here is meant to sit under the parent constructed just before it. The
			// actual parent is fixed by AddRange, not by adjacency in this list.
			mnuMaster = new System.Windows.Forms.ToolStripMenuItem ();
			mnuAmisys = new System.Windows.Forms.ToolStripMenuItem ();
			mnuAmisysTesting = new System.Windows.Forms.ToolStripMenuItem ();
			mnuMasterGroup = new System.Windows.Forms.ToolStripMenuItem ();
			mnuMasterGroupNew = new System.Windows.Forms.ToolStripMenuItem ();
			mnuMasterGroupList = new System.Windows.Forms.ToolStripMenuItem ();
			mnuSunMasterGroup = new System.Windows.Forms.ToolStripMenuItem ();
			mnuSunMasterGroupNew = new System.Windows.Forms.ToolStripMenuItem ();
			mnuSunMasterGroupList = new System.Windows.Forms.ToolStripMenuItem ();
			mnuMasterAccount = new System.Windows.Forms.ToolStripMenuItem ();
			mnuMasterAccountNew = new System.Windows.Forms.ToolStripMenuItem ();
			mnuMasterAccountList = new System.Windows.Forms.ToolStripMenuItem ();
			mnuAccountDialog = new System.Windows.Forms.ToolStripMenuItem ();
			mnuaccountlistdialog = new System.Windows.Forms.ToolStripMenuItem ();
			// Separators are ToolStripSeparator instances, not menu items. They take part in the
			// drop-down ordering like any other item but cannot be clicked or carry shortcuts.
			toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator ();
			mnuMasterSupplier = new System.Windows.Forms.ToolStripMenuItem ();
			mnuMasterSupplierNew = new System.Windows.Forms.ToolStripMenuItem ();
			mnuMasterSupplierList = new System.Windows.Forms.ToolStripMenuItem ();
			mnuSupplierDialog = new System.Windows.Forms.ToolStripMenuItem ();
			supplierListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			mnuMasterCustomer = new System.Windows.Forms.ToolStripMenuItem ();
			mnuMasterCustomerNew = new System.Windows.Forms.ToolStripMenuItem ();
			mnuMAsterCustomerList = new System.Windows.Forms.ToolStripMenuItem ();
			mnuCustomerDialog = new System.Windows.Forms.ToolStripMenuItem ();
			customerListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			mnuHaste = new System.Windows.Forms.ToolStripMenuItem ();
			mnuHasteNew = new System.Windows.Forms.ToolStripMenuItem ();
			mnuHasteList = new System.Windows.Forms.ToolStripMenuItem ();
			mnuMasterAgent = new System.Windows.Forms.ToolStripMenuItem ();
			mnuMasterAgentNew = new System.Windows.Forms.ToolStripMenuItem ();
			mnuMasterAgentList = new System.Windows.Forms.ToolStripMenuItem ();
			agentDialogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			agentListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			mnuSalesMan = new System.Windows.Forms.ToolStripMenuItem ();
			mnuSalesManNew = new System.Windows.Forms.ToolStripMenuItem ();
			mnuSalesManList = new System.Windows.Forms.ToolStripMenuItem ();
			employeeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			employeeNewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			employeeListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			driverToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			driverNewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			driverListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem ();
			transportNewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			transportListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			toolStripSeparator43 = new System.Windows.Forms.ToolStripSeparator ();
			mnuTruckTypeMaster = new System.Windows.Forms.ToolStripMenuItem ();
			mnuTruckMaster = new System.Windows.Forms.ToolStripMenuItem ();
			mnuTruckMasterNew = new System.Windows.Forms.ToolStripMenuItem ();
			mnuTruckMasterList = new System.Windows.Forms.ToolStripMenuItem ();
			mnuSRAllocation = new System.Windows.Forms.ToolStripMenuItem ();
			mnuBranchMaster = new System.Windows.Forms.ToolStripMenuItem ();
			mnuBranchMasterNew = new System.Windows.Forms.ToolStripMenuItem ();
			mnuBranchMasterList = new System.Windows.Forms.ToolStripMenuItem ();
			toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator ();
			mnuMasterItemGroup = new System.Windows.Forms.ToolStripMenuItem ();
			mnuMasterItemGroupNew = new System.Windows.Forms.ToolStripMenuItem ();
			mnuMasterItemGroupList = new System.Windows.Forms.ToolStripMenuItem ();
			itemGroupNewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			mnuSubMasterItemGroup = new System.Windows.Forms.ToolStripMenuItem ();
			mnuSubMasterItemGroupNew = new System.Windows.Forms.ToolStripMenuItem ();
			mnuSubMasterItemGroupList = new System.Windows.Forms.ToolStripMenuItem ();
			mnuMasterItem = new System.Windows.Forms.ToolStripMenuItem ();
			mnuMasterItemNew = new System.Windows.Forms.ToolStripMenuItem ();
			mnuMasterItemList = new System.Windows.Forms.ToolStripMenuItem ();
			mnuMasterItemDialog = new System.Windows.Forms.ToolStripMenuItem ();
			mnuItemCatalogue = new System.Windows.Forms.ToolStripMenuItem ();
			mnuItemCatalogueNew = new System.Windows.Forms.ToolStripMenuItem ();
			mnuItemCatalogueList = new System.Windows.Forms.ToolStripMenuItem ();
			mnuMasterProduct = new System.Windows.Forms.ToolStripMenuItem ();
			mnuProductNew = new System.Windows.Forms.ToolStripMenuItem ();
			mnuProductList = new System.Windows.Forms.ToolStripMenuItem ();
			batchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			batchNewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			batchListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			mnuColorMaster = new System.Windows.Forms.ToolStripMenuItem ();
			mnucolorNew = new System.Windows.Forms.ToolStripMenuItem ();
			mnucolorList = new System.Windows.Forms.ToolStripMenuItem ();
			mnuMasterGodown = new System.Windows.Forms.ToolStripMenuItem ();
			mnuMasterGodownNew = new System.Windows.Forms.ToolStripMenuItem ();
			mnuMasterGodownList = new System.Windows.Forms.ToolStripMenuItem ();
			toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator ();
			mnuMasterUnit = new System.Windows.Forms.ToolStripMenuItem ();
			mnuDistanceMaster = new System.Windows.Forms.ToolStripMenuItem ();
			mnuMasterKeyWord = new System.Windows.Forms.ToolStripMenuItem ();
			mnuvehicle = new System.Windows.Forms.ToolStripMenuItem ();
			mnuvehicleNew = new System.Windows.Forms.ToolStripMenuItem ();
			mnuvehicleList = new System.Windows.Forms.ToolStripMenuItem ();
			mnuUser = new System.Windows.Forms.ToolStripMenuItem ();
			mnuUserNew = new System.Windows.Forms.ToolStripMenuItem ();
			mnuUserList = new System.Windows.Forms.ToolStripMenuItem ();
			toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator ();
			toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator ();
			mnuMasterRateList = new System.Windows.Forms.ToolStripMenuItem ();
			mnuMasterRateListNew = new System.Windows.Forms.ToolStripMenuItem ();
			toolStripSeparator27 = new System.Windows.Forms.ToolStripSeparator ();
			mnuStationMaster = new System.Windows.Forms.ToolStripMenuItem ();
			cityMasterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			sDCAToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator ();
			mnuHsnCode = new System.Windows.Forms.ToolStripMenuItem ();
			mnuHsnCodeNew = new System.Windows.Forms.ToolStripMenuItem ();
			mnuHsnCodeList = new System.Windows.Forms.ToolStripMenuItem ();
			hSNDialogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			toolStripSeparator30 = new System.Windows.Forms.ToolStripSeparator ();
			rateListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			// Voucher, invoice, job-work, report, utility and help items are only constructed in
			// this block. This method assigns none of them a caption or handler, so they keep
			// constructor defaults, with empty text and no Click subscription, until a later setup
			// call configures them.
			mnuVoucher = new System.Windows.Forms.ToolStripMenuItem ();
			toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator ();
			mnuVoucherJobWork = new System.Windows.Forms.ToolStripMenuItem ();
			mnuVoucherJobWorkNew = new System.Windows.Forms.ToolStripMenuItem ();
			mnuVoucherJobWorkList = new System.Windows.Forms.ToolStripMenuItem ();
			mnuVoucherReceipt = new System.Windows.Forms.ToolStripMenuItem ();
			mnuVoucherReceiptNew = new System.Windows.Forms.ToolStripMenuItem ();
			mnuVoucherReceiptList = new System.Windows.Forms.ToolStripMenuItem ();
			mnuVoucherPayment = new System.Windows.Forms.ToolStripMenuItem ();
			mnuVoucherPaymentNew = new System.Windows.Forms.ToolStripMenuItem ();
			mnuVoucherPaymentList = new System.Windows.Forms.ToolStripMenuItem ();
			mnuCommvouchersList = new System.Windows.Forms.ToolStripMenuItem ();
			toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator ();
			commReceiptToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			commReceiptToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem ();
			commReceiptToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem ();
			paymentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			paymentNewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			paymentListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			mnuVoucherContra = new System.Windows.Forms.ToolStripMenuItem ();
			mnuVoucherContraNew = new System.Windows.Forms.ToolStripMenuItem ();
			mnuVoucherContraList = new System.Windows.Forms.ToolStripMenuItem ();
			toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator ();
			mnuVoucherExpense = new System.Windows.Forms.ToolStripMenuItem ();
			mnuVoucherExpenseNew = new System.Windows.Forms.ToolStripMenuItem ();
			mnuVoucherExpenseList = new System.Windows.Forms.ToolStripMenuItem ();
			mnuVoucherIncome = new System.Windows.Forms.ToolStripMenuItem ();
			mnuVoucherIncomesNew = new System.Windows.Forms.ToolStripMenuItem ();
			mnuVoucherIncomesList = new System.Windows.Forms.ToolStripMenuItem ();
			toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator ();
			journalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			mnuVoucherJournalNew = new System.Windows.Forms.ToolStripMenuItem ();
			mnuVoucherJournalList = new System.Windows.Forms.ToolStripMenuItem ();
			toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator ();
			mnuVoucherCreditNote = new System.Windows.Forms.ToolStripMenuItem ();
			mnuVoucherCreditNoteNew = new System.Windows.Forms.ToolStripMenuItem ();
			mnuVoucherCreditNoteList = new System.Windows.Forms.ToolStripMenuItem ();
			mnuVoucherDebitNote = new System.Windows.Forms.ToolStripMenuItem ();
			mnuVoucherDebitNoteNew = new System.Windows.Forms.ToolStripMenuItem ();
			mnuVoucherDebitNoteList = new System.Windows.Forms.ToolStripMenuItem ();
			toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator ();
			stockVoucherToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			stockVoucherNewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			stockVoucherListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			stockVoucherToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem ();
			stockVoucherNewToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem ();
			stockVoucherListToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem ();
			catalogueCreationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			catalogueCreationNewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			catalogueCreationListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			closeStockToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator ();
			receiptMasterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			receiptMasterNewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			receiptMasterListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			journalToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem ();
			journalNewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			journalListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			mnuAdvancePayment = new System.Windows.Forms.ToolStripMenuItem ();
			mnuAdvancePaymentNew = new System.Windows.Forms.ToolStripMenuItem ();
			mnuAdvancePaymentList = new System.Windows.Forms.ToolStripMenuItem ();
			ProcessToolTips = new System.Windows.Forms.ToolStripMenuItem ();
			toolStripSeparator24 = new System.Windows.Forms.ToolStripSeparator ();
			mnu_Jobwork = new System.Windows.Forms.ToolStripMenuItem ();
			mnu_jobwork_new = new System.Windows.Forms.ToolStripMenuItem ();
			mnu_jobwork_List = new System.Windows.Forms.ToolStripMenuItem ();
			mnujobworkOutProcess = new System.Windows.Forms.ToolStripMenuItem ();
			jobworkOutNewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			jobworkOutListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			jobwokInListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			jobworkPurchaseListToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem ();
			mnuGSTP1JobworkList = new System.Windows.Forms.ToolStripMenuItem ();
			MnuJobwork_Out = new System.Windows.Forms.ToolStripMenuItem ();
			MnuJobwork_Out_New = new System.Windows.Forms.ToolStripMenuItem ();
			MnuJobwork_Out_List = new System.Windows.Forms.ToolStripMenuItem ();
			jobworkInListToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem ();
			jobworkInvocieListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			mnudifferenceReport = new System.Windows.Forms.ToolStripMenuItem ();
			jobworkduptaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			jobOutDuptaNewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			jobOutDuptaListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator ();
			jobworkOrderListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			jobInDuptaListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			orderNewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			orderListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator ();
			jobworkInvocieListToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem ();
			reportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			toolStripSeparator25 = new System.Windows.Forms.ToolStripSeparator ();
			jobworkPackingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			jobworkPackingNewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			jobworkPackingListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			jobworkPackingInListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			jobworkInvocieListToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem ();
			mnuJobworkVerification = new System.Windows.Forms.ToolStripMenuItem ();
			mnujobworkInProcess = new System.Windows.Forms.ToolStripMenuItem ();
			jobworkInNewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			jobworkInListToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem ();
			jobworkPurchaseLIstToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator ();
			jobworkProcess2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			jobworkProcess2NewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			jobworkProcess2LisrToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			jobworkProcess2IListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			jobworkInvoiceListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			jobworkDuptaToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem ();
			duptaOutNewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			duptaOutListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			duptaInListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			jobworkInvoiceListToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem ();
			mnusubProcess1 = new System.Windows.Forms.ToolStripMenuItem ();
			mnuProcess1jonin = new System.Windows.Forms.ToolStripMenuItem ();
			mnuProcess1joblist = new System.Windows.Forms.ToolStripMenuItem ();
			mnuJobReturnList = new System.Windows.Forms.ToolStripMenuItem ();
			mnusubProcess2 = new System.Windows.Forms.ToolStripMenuItem ();
			mnuProcess2jobissue = new System.Windows.Forms.ToolStripMenuItem ();
			mnuProcess2jobissueList = new System.Windows.Forms.ToolStripMenuItem ();
			mnuProcess3jobissueList = new System.Windows.Forms.ToolStripMenuItem ();
			// Many item names in this section end in New or List, or carry a numeric suffix such
			// as 1, 2 or 3. The suffixes come from the ToolStripMenuItem naming pattern and keep
			// fields with the same caption distinct. Rely on the field name, not the caption, when
			// locating an item's wiring.
			mnuInvoice = new System.Windows.Forms.ToolStripMenuItem ();
			mnuInvoiceSO = new System.Windows.Forms.ToolStripMenuItem ();
			mnuOrderNew = new System.Windows.Forms.ToolStripMenuItem ();
			mnuOrderList = new System.Windows.Forms.ToolStripMenuItem ();
			mnuOrderChallanReport = new System.Windows.Forms.ToolStripMenuItem ();
			mnuOrderItemSummary = new System.Windows.Forms.ToolStripMenuItem ();
			thirdPartyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			challanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			challanNewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			challanListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			mnuchallanStatusReport = new System.Windows.Forms.ToolStripMenuItem ();
			mnuInvoiceSI = new System.Windows.Forms.ToolStripMenuItem ();
			mnuInvoiceNew = new System.Windows.Forms.ToolStripMenuItem ();
			mnuInvoiceList = new System.Windows.Forms.ToolStripMenuItem ();
			mnuINvCommReport = new System.Windows.Forms.ToolStripMenuItem ();
			mnuInvoiceAgentCommList = new System.Windows.Forms.ToolStripMenuItem ();
			mnuOpeningRefList = new System.Windows.Forms.ToolStripMenuItem ();
			mnuCustomerwiseItems = new System.Windows.Forms.ToolStripMenuItem ();
			mnuAgentComm = new System.Windows.Forms.ToolStripMenuItem ();
			mnuAgentCommNew = new System.Windows.Forms.ToolStripMenuItem ();
			mnuAgentCommList = new System.Windows.Forms.ToolStripMenuItem ();
			mnuInvoicePO = new System.Windows.Forms.ToolStripMenuItem ();
			mnuPurchaseOrderNew = new System.Windows.Forms.ToolStripMenuItem ();
			mnuPurchaseOrderList = new System.Windows.Forms.ToolStripMenuItem ();
			mnuInvoicePC = new System.Windows.Forms.ToolStripMenuItem ();
			mnuInvoicePCNew = new System.Windows.Forms.ToolStripMenuItem ();
			mnuInvoicePCList = new System.Windows.Forms.ToolStripMenuItem ();
			mnuInvoicePI = new System.Windows.Forms.ToolStripMenuItem ();
			purchaseNewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			purchaseInvoiceListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			mnuProcessList = new System.Windows.Forms.ToolStripMenuItem ();
			agentCommListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			mnuSuppOpeningRefList = new System.Windows.Forms.ToolStripMenuItem ();
			airTicketToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			bookTicketNewToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem ();
			bookTicketListToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem ();
			toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator ();
			mnuRepairing = new System.Windows.Forms.ToolStripMenuItem ();
			mnuRepairingNew = new System.Windows.Forms.ToolStripMenuItem ();
			mnuRepairingList = new System.Windows.Forms.ToolStripMenuItem ();
			jobworkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			joToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			jobworkListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			mnuWorkerOpeningRefList = new System.Windows.Forms.ToolStripMenuItem ();
			toolStripSeparator23 = new System.Windows.Forms.ToolStripSeparator ();
			salesReturnToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			salesReturnNewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			salesReturnEditToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			purchaseReturnToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem ();
			purchaseReturnNewToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem ();
			purchaseReturnEditToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem ();
			mnuJobworkreturn = new System.Windows.Forms.ToolStripMenuItem ();
			MnuJobworkReturnNew = new System.Windows.Forms.ToolStripMenuItem ();
			MnuJobworkReturnList = new System.Windows.Forms.ToolStripMenuItem ();
			bookTicketToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			bookTicketNewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			bookTicketListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			busTicketToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			bookTicketNewToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem ();
			bookTicketListToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem ();
			offerInvoiceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			offerInvoiceNewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			offerInvoiceListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem ();
			exportInvoiceNewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			exportInvoiceListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			toolStripSeparator26 = new System.Windows.Forms.ToolStripSeparator ();
			mnuStockVoucher = new System.Windows.Forms.ToolStripMenuItem ();
			mnuStockVoucherNew = new System.Windows.Forms.ToolStripMenuItem ();
			mnuStockVocherList = new System.Windows.Forms.ToolStripMenuItem ();
			toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator ();
			mnuReports = new System.Windows.Forms.ToolStripMenuItem ();
			chartToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			toolStripSeparator20 = new System.Windows.Forms.ToolStripSeparator ();
			mnuReportsLedger = new System.Windows.Forms.ToolStripMenuItem ();
			monthlySummryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			ledgerMonthyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			salesMonthlyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			purchaseMonthlyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			cashMountlyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			bankMonthlyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			mnuReportsRegister = new System.Windows.Forms.ToolStripMenuItem ();
			mnuReportsRegisterSalesregister = new System.Windows.Forms.ToolStripMenuItem ();
			mnuReportsRegisterPurchaseregister = new System.Windows.Forms.ToolStripMenuItem ();
			mnuReportsRegisterCashbook = new System.Windows.Forms.ToolStripMenuItem ();
			mnuReportsRegisterBankbook = new System.Windows.Forms.ToolStripMenuItem ();
			mnubankReconcilation = new System.Windows.Forms.ToolStripMenuItem ();
			mnuReportsNegativeLedger = new System.Windows.Forms.ToolStripMenuItem ();
			toolStripSeparator21 = new System.Windows.Forms.ToolStripSeparator ();
			mnuReportsGroupSummary = new System.Windows.Forms.ToolStripMenuItem ();
			mnugroupsummaryagncy = new System.Windows.Forms.ToolStripMenuItem ();
			mnuAnnexures = new System.Windows.Forms.ToolStripMenuItem ();
			toolStripSeparator22 = new System.Windows.Forms.ToolStripSeparator ();
			itemLedgerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			salesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			mnustockagingreport = new System.Windows.Forms.ToolStripMenuItem ();
			stockToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			customerWiseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator ();
			mnuReportsFinalAccounting = new System.Windows.Forms.ToolStripMenuItem ();
			mnuReportsFinalAccountingTrialBalance = new System.Windows.Forms.ToolStripMenuItem ();
			mnuReportsFinalAccountingBalancesheet = new System.Windows.Forms.ToolStripMenuItem ();
			mnuReportsFinalAccountingTradingAccount = new System.Windows.Forms.ToolStripMenuItem ();
			mnuReportsFinalAccountingProfitandloss = new System.Windows.Forms.ToolStripMenuItem ();
			mnulastBalanceSheet = new System.Windows.Forms.ToolStripMenuItem ();
			mnulastYearTrialBalance = new System.Windows.Forms.ToolStripMenuItem ();
			commissionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			mnuageinganalysis = new System.Windows.Forms.ToolStripMenuItem ();
			mnuReprots = new System.Windows.Forms.ToolStripMenuItem ();
			mnuGenerateComm = new System.Windows.Forms.ToolStripMenuItem ();
			agentWiseCustomersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			vatSummaryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			mnustockreport = new System.Windows.Forms.ToolStripMenuItem ();
			mnuPendingRawMaterial = new System.Windows.Forms.ToolStripMenuItem ();
			mnudashboard = new System.Windows.Forms.ToolStripMenuItem ();
			mnuItemWisePL = new System.Windows.Forms.ToolStripMenuItem ();
			toolStripSeparator40 = new System.Windows.Forms.ToolStripSeparator ();
			mnuGSTSummary = new System.Windows.Forms.ToolStripMenuItem ();
			toolStripSeparator41 = new System.Windows.Forms.ToolStripSeparator ();
			mnucomplaint = new System.Windows.Forms.ToolStripMenuItem ();
			toolStripSeparator29 = new System.Windows.Forms.ToolStripSeparator ();
			versionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			listToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			complainToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			complaintNewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			complainListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			solutionListToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem ();
			updateVersionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			newToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem ();
			listToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem ();
			toolStripSeparator28 = new System.Windows.Forms.ToolStripSeparator ();
			mnuinquiry = new System.Windows.Forms.ToolStripMenuItem ();
			inquiryToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem ();
			inquiryNewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			inquiryListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			prposalListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			solutionListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			mnuinquiryNew = new System.Windows.Forms.ToolStripMenuItem ();
			mnuinquiryList = new System.Windows.Forms.ToolStripMenuItem ();
			solutionListToolStripMenuItem31 = new System.Windows.Forms.ToolStripMenuItem ();
			propToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			mnuattendence = new System.Windows.Forms.ToolStripMenuItem ();
			mnuMonth = new System.Windows.Forms.ToolStripMenuItem ();
			monthNewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			monthListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			mnuMonthDetail = new System.Windows.Forms.ToolStripMenuItem ();
			monToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			monthDetailListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			attendenceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			attendenceNewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			attendenceListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			summoryReportsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			mnuWeldano = new System.Windows.Forms.ToolStripMenuItem ();
			globalSettingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			adminSettingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			toolStripSeparator44 = new System.Windows.Forms.ToolStripSeparator ();
			ewayTestingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			transferDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			balanceSheetBugToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			bugToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			mnuWeldanoTesting = new System.Windows.Forms.ToolStripMenuItem ();
			executeQueryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			yearSplitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			mergeBillToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			menuVisisbleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			setThemeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			checkAccountBalanceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			transferItemSrockToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			databaseChangesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			changeYearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			changeYear20192020ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			changeYear20202021ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			changeYear20212022ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem ();
			changeYear2023204ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			changeYear20242025ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			importBillToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			importDataToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem ();
			companyUpdateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			companyNewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			mnuVersionANew = new System.Windows.Forms.ToolStripMenuItem ();
			mnuUtilities = new System.Windows.Forms.ToolStripMenuItem ();
			mnuautomaticEntry = new System.Windows.Forms.ToolStripMenuItem ();
			mnudepreciationCalculator = new System.Windows.Forms.ToolStripMenuItem ();
			interToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			interestCalculatorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			mnuUtilitesChequePrinting = new System.Windows.Forms.ToolStripMenuItem ();
			mnuUtilitesBankSlip = new System.Windows.Forms.ToolStripMenuItem ();
			mnuUtilitesBankSlipNew = new System.Windows.Forms.ToolStripMenuItem ();
			mnuUtilitesBankSlipList = new System.Windows.Forms.ToolStripMenuItem ();
			vouchersPrintingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			sendSMSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			mnuSendEmail = new System.Windows.Forms.ToolStripMenuItem ();
			vouchersReNumeringToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			letterHeadSettingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			mnuCheckList = new System.Windows.Forms.ToolStripMenuItem ();
			fFinalReportSettingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			mnulabelPrinting = new System.Windows.Forms.ToolStripMenuItem ();
			stikerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			reminderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			reminderToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem ();
			reminderListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			setGridViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			yearChangeAccountToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			changeItemYearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			dashboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			changeGroupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			mnuTransaction = new System.Windows.Forms.ToolStripMenuItem ();
			birthdayreminderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			importDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			ewayHistoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			syncDataWithServerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			chToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			remortSupportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			remortSupport2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			licenceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			mnunotepad = new System.Windows.Forms.ToolStripMenuItem ();
			mnucalculator = new System.Windows.Forms.ToolStripMenuItem ();
			// The MenuStrip that will host the top-level entries is constructed here, late in the
			// list. It only has to exist before SuspendLayout and before any Items.AddRange on it.
			// Top-level items like mnuMaster are attached to it by reference, so their earlier
			// construction is fine.
			menuStrip = new System.Windows.Forms.MenuStrip ();
			mnuCompany = new System.Windows.Forms.ToolStripMenuItem ();
			mnuTraTransaction = new System.Windows.Forms.ToolStripMenuItem ();
			mnuOrderLREntry = new System.Windows.Forms.ToolStripMenuItem ();
			mnuOrderLREntryNew = new System.Windows.Forms.ToolStripMenuItem ();
			mnuOrderLREntryList = new System.Windows.Forms.ToolStripMenuItem ();
			mnuLREntry = new System.Windows.Forms.ToolStripMenuItem ();
			mnuLREntryNew = new System.Windows.Forms.ToolStripMenuItem ();
			mnuLREntryList = new System.Windows.Forms.ToolStripMenuItem ();
			mnuMFEntry = new System.Windows.Forms.ToolStripMenuItem ();
			mnuMFEntryNew = new System.Windows.Forms.ToolStripMenuItem ();
			mnuMFEntryList = new System.Windows.Forms.ToolStripMenuItem ();
			mnuInvoiceEntry = new System.Windows.Forms.ToolStripMenuItem ();
			mnuInvoiceEntryNew = new System.Windows.Forms.ToolStripMenuItem ();
			mnuInvoiceEntryList = new System.Windows.Forms.ToolStripMenuItem ();
			lRStatusToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			mnuProcess2 = new System.Windows.Forms.ToolStripMenuItem ();
			mnuProcess1Out = new System.Windows.Forms.ToolStripMenuItem ();
			mnuProcess1In = new System.Windows.Forms.ToolStripMenuItem ();
			mnuProcess1Invoice = new System.Windows.Forms.ToolStripMenuItem ();
			toolStripSeparator32 = new System.Windows.Forms.ToolStripSeparator ();
			toolStripSeparator34 = new System.Windows.Forms.ToolStripSeparator ();
			mnuProcessNew2out = new System.Windows.Forms.ToolStripMenuItem ();
			mnuProcess2out = new System.Windows.Forms.ToolStripMenuItem ();
			mnuProcess2In = new System.Windows.Forms.ToolStripMenuItem ();
			mnuProcess2Invoice = new System.Windows.Forms.ToolStripMenuItem ();
			toolStripSeparator36 = new System.Windows.Forms.ToolStripSeparator ();
			toolStripSeparator35 = new System.Windows.Forms.ToolStripSeparator ();
			mnuProcess3OutNew = new System.Windows.Forms.ToolStripMenuItem ();
			mnuProcess3Out = new System.Windows.Forms.ToolStripMenuItem ();
			mnuProcess3In = new System.Windows.Forms.ToolStripMenuItem ();
			mnuProcess3Invoice = new System.Windows.Forms.ToolStripMenuItem ();
			toolStripSeparator31 = new System.Windows.Forms.ToolStripSeparator ();
			toolStripSeparator33 = new System.Windows.Forms.ToolStripSeparator ();
			mnuProcess4OutNew = new System.Windows.Forms.ToolStripMenuItem ();
			mnuProcess4Out = new System.Windows.Forms.ToolStripMenuItem ();
			mnuProcess4In = new System.Windows.Forms.ToolStripMenuItem ();
			mnuProcess4Invoice = new System.Windows.Forms.ToolStripMenuItem ();
			mnuGInvoice = new System.Windows.Forms.ToolStripMenuItem ();
			mnuQuote = new System.Windows.Forms.ToolStripMenuItem ();
			mnuQuoteNew = new System.Windows.Forms.ToolStripMenuItem ();
			mnuQuoteList = new System.Windows.Forms.ToolStripMenuItem ();
			mnuSalesGOrder = new System.Windows.Forms.ToolStripMenuItem ();
			mnuSalesGOrderNew = new System.Windows.Forms.ToolStripMenuItem ();
			mnuSalesGOrderList = new System.Windows.Forms.ToolStripMenuItem ();
			mnuSalesGOrderStatusReport = new System.Windows.Forms.ToolStripMenuItem ();
			mnuSalesGOrderItemSummary = new System.Windows.Forms.ToolStripMenuItem ();
			mnuSalesGOrderPartyAdvance = new System.Windows.Forms.ToolStripMenuItem ();
			tEToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			mnuSalesGChallan = new System.Windows.Forms.ToolStripMenuItem ();
			mnuSalesGChallanNew = new System.Windows.Forms.ToolStripMenuItem ();
			mnuSalesGChallanList = new System.Windows.Forms.ToolStripMenuItem ();
			mnuSalesGChallanStatusReport = new System.Windows.Forms.ToolStripMenuItem ();
			mnuSalesGInvoice = new System.Windows.Forms.ToolStripMenuItem ();
			mnuSalesGInvoiceNew = new System.Windows.Forms.ToolStripMenuItem ();
			mnuSalesGInvoiceList = new System.Windows.Forms.ToolStripMenuItem ();
			mnuSalesGCommList = new System.Windows.Forms.ToolStripMenuItem ();
			mnuOpRefGList = new System.Windows.Forms.ToolStripMenuItem ();
			mnuCustomerwiseGItems = new System.Windows.Forms.ToolStripMenuItem ();
			mnuInvoiceView = new System.Windows.Forms.ToolStripMenuItem ();
			toolStripSeparator38 = new System.Windows.Forms.ToolStripSeparator ();
			mnuPurchaseGOrder = new System.Windows.Forms.ToolStripMenuItem ();
			mnuPurchaseGOrderNew = new System.Windows.Forms.ToolStripMenuItem ();
			mnuPurchaseGOrderList = new System.Windows.Forms.ToolStripMenuItem ();
			mnuPurchaseGChallan = new System.Windows.Forms.ToolStripMenuItem ();
			mnuPurchaseGChallanNew = new System.Windows.Forms.ToolStripMenuItem ();
			mnuPurchaseGChallanList = new System.Windows.Forms.ToolStripMenuItem ();
			mnuPurchaseGChallanReport = new System.Windows.Forms.ToolStripMenuItem ();
			mnuPurchaseGChallanItems = new System.Windows.Forms.ToolStripMenuItem ();
			mnuPurchaseGInvoice = new System.Windows.Forms.ToolStripMenuItem ();
			mnuPurchaseGInvoiceNew = new System.Windows.Forms.ToolStripMenuItem ();
			mnuPurchaseGInvoiceList = new System.Windows.Forms.ToolStripMenuItem ();
			mnuGProcessList = new System.Windows.Forms.ToolStripMenuItem ();
			mnuSuppOpRefGList = new System.Windows.Forms.ToolStripMenuItem ();
			agentCommListToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem ();
			mnuJPurchaseGInvoice = new System.Windows.Forms.ToolStripMenuItem ();
			mnuJPurchaseGInvoiceNew = new System.Windows.Forms.ToolStripMenuItem ();
			mnuJPurchaseGInvoiceList = new System.Windows.Forms.ToolStripMenuItem ();
			mnuWorkerOpRefGList = new System.Windows.Forms.ToolStripMenuItem ();
			toolStripSeparator39 = new System.Windows.Forms.ToolStripSeparator ();
			mnuSalesReturnGInvoice = new System.Windows.Forms.ToolStripMenuItem ();
			mnuSalesReturnGInvoiceNew = new System.Windows.Forms.ToolStripMenuItem ();
			mnuSalesReturnGInvoiceList = new System.Windows.Forms.ToolStripMenuItem ();
			mnuPurchaseReturnGInvoice = new System.Windows.Forms.ToolStripMenuItem ();
			mnuPurchaseReturnGInvoiceNew = new System.Windows.Forms.ToolStripMenuItem ();
			mnuPurchaseReturnGInvoiceList = new System.Windows.Forms.ToolStripMenuItem ();
			mnuJobworkReturnGInvoice = new System.Windows.Forms.ToolStripMenuItem ();
			mnuJobworkReturnGInvoiceNew = new System.Windows.Forms.ToolStripMenuItem ();
			mnuJobworkReturnGInvoiceList = new System.Windows.Forms.ToolStripMenuItem ();
			toolStripSeparator37 = new System.Windows.Forms.ToolStripSeparator ();
			mnuGIncomeVoucher = new System.Windows.Forms.ToolStripMenuItem ();
			mnuGIncomeVoucherNew = new System.Windows.Forms.ToolStripMenuItem ();
			mnuGIncomeVoucherList = new System.Windows.Forms.ToolStripMenuItem ();
			mnuGExpenseVoucher = new System.Windows.Forms.ToolStripMenuItem ();
			mnuGExpenseVoucherNew = new System.Windows.Forms.ToolStripMenuItem ();
			mnuGExpenseVoucherList = new System.Windows.Forms.ToolStripMenuItem ();
			mnuExpOpRefGList = new System.Windows.Forms.ToolStripMenuItem ();
			toolStripSeparator42 = new System.Windows.Forms.ToolStripSeparator ();
			mnuGSTAgentCommission = new System.Windows.Forms.ToolStripMenuItem ();
			mnuGSTAgentCommissionNew = new System.Windows.Forms.ToolStripMenuItem ();
			mnuGSTAgentCommissionList = new System.Windows.Forms.ToolStripMenuItem ();
			mnuFinalAccReports = new System.Windows.Forms.ToolStripMenuItem ();
			mnuMISsalepurchaseregister = new System.Windows.Forms.ToolStripMenuItem ();
			mnuMISbankcashregisters = new System.Windows.Forms.ToolStripMenuItem ();
			mnuMISoutstandingreports = new System.Windows.Forms.ToolStripMenuItem ();
			mnuMISStockports = new System.Windows.Forms.ToolStripMenuItem ();
			totalSummaryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			mnuMISLRCostingReport = new System.Windows.Forms.ToolStripMenuItem ();
			mnuMISLRCostingReport1 = new System.Windows.Forms.ToolStripMenuItem ();
			mnuOrderDetailReport = new System.Windows.Forms.ToolStripMenuItem ();
			mnuLRDetailReport = new System.Windows.Forms.ToolStripMenuItem ();
			mnuMISPOSLrreport = new System.Windows.Forms.ToolStripMenuItem ();
			mnuMFDetailReport = new System.Windows.Forms.ToolStripMenuItem ();
			mnuMISOutStandingR = new System.Windows.Forms.ToolStripMenuItem ();
			mnuMISOutstandingP = new System.Windows.Forms.ToolStripMenuItem ();
			mnuMISLRCostingReport2 = new System.Windows.Forms.ToolStripMenuItem ();
			mnuAnalysis = new System.Windows.Forms.ToolStripMenuItem ();
			mnuSalesAnalysis = new System.Windows.Forms.ToolStripMenuItem ();
			mnuSalesPurchaseMonthlySummary = new System.Windows.Forms.ToolStripMenuItem ();
			mnuPurchaseAnalysis = new System.Windows.Forms.ToolStripMenuItem ();
			balanceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			checkAccountBalanceToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem ();
			checkItemBalanceToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem ();
			mnuSetting = new System.Windows.Forms.ToolStripMenuItem ();
			mnuMSetting = new System.Windows.Forms.ToolStripMenuItem ();
			sMSEmailSettingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			mnuMadminSetting = new System.Windows.Forms.ToolStripMenuItem ();
			ageSettingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			toolStripSeparator45 = new System.Windows.Forms.ToolStripSeparator ();
			mnumergeItems = new System.Windows.Forms.ToolStripMenuItem ();
			mnumergeAccounts = new System.Windows.Forms.ToolStripMenuItem ();
			colorHelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			// Toolbar strip with quick-access buttons for common New and List actions, constructed
			// together with its ToolStripButton and ToolStripLabel children. A ToolStripLabel
			// shows text or an image but raises no button-style click behavior of its own, unlike
			// the buttons around it.
			toolStrip1 = new System.Windows.Forms.ToolStrip ();
			toolCustomerNew = new System.Windows.Forms.ToolStripButton ();
			toolCustomerList = new System.Windows.Forms.ToolStripButton ();
			toolStripLabel1 = new System.Windows.Forms.ToolStripLabel ();
			toolSupplierNew = new System.Windows.Forms.ToolStripButton ();
			toolSupplierList = new System.Windows.Forms.ToolStripButton ();
			toolAgentNew = new System.Windows.Forms.ToolStripButton ();
			toolAgentList = new System.Windows.Forms.ToolStripButton ();
			toolStripLabel2 = new System.Windows.Forms.ToolStripLabel ();
			toolItemNew = new System.Windows.Forms.ToolStripButton ();
			toolItemList = new System.Windows.Forms.ToolStripButton ();
			toolStripLabel3 = new System.Windows.Forms.ToolStripLabel ();
			toolInvoiceNew = new System.Windows.Forms.ToolStripButton ();
			toolInvoiceList = new System.Windows.Forms.ToolStripButton ();
			toolPurchaseNew = new System.Windows.Forms.ToolStripButton ();
			toolPurchaseList = new System.Windows.Forms.ToolStripButton ();
			toolStripLabel5 = new System.Windows.Forms.ToolStripLabel ();
			toolReferesh = new System.Windows.Forms.ToolStripButton ();
			toolStripButton1 = new System.Windows.Forms.ToolStripButton ();
			toolStripLabel4 = new System.Windows.Forms.ToolStripLabel ();
			toolsms = new System.Windows.Forms.ToolStripButton ();
			toolStripButton3 = new System.Windows.Forms.ToolStripButton ();
			toolStripButton2 = new System.Windows.Forms.ToolStripButton ();
			toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem ();
			// Layout is suspended on the status strip, menu strip, toolbar and form before any
			// sizes or children are assigned. Without this, each AddRange and Size assignment
			// would trigger its own layout pass across hundreds of items. No ResumeLayout appears
			// in this method, so the four strips and the form stay suspended while the
			// continuation methods at the end run.
			statusStrip.SuspendLayout ();
			menuStrip.SuspendLayout ();
			toolStrip1.SuspendLayout ();
			// The form's own SuspendLayout comes last so that the three child strips are already
			// suspended when the form stops laying out its children.
			this.SuspendLayout ();

			// Solution
			solutionToolStripMenuItem1.DropDownItems.AddRange (new System.Windows.Forms.ToolStripItem[] {
				solutionNewToolStripMenuItem1,
				solutionListToolStripMenuItem1});
			// This Solution item gets a fixed 152 by 22 pixel size and two children, New and List,
			// each 142 by 22. A parent's drop-down width follows its widest child. The parent's
			// own size applies only where it is shown inside its own parent's drop-down.
			solutionToolStripMenuItem1.Name = "solutionToolStripMenuItem1";
			solutionToolStripMenuItem1.Size = new System.Drawing.Size (152, 22);
			// A caption without an ampersand, so unlike entries such as "&Master" this item has no
			// Alt-key mnemonic.
			solutionToolStripMenuItem1.Text = "Solution";
			solutionNewToolStripMenuItem1.Name = "solutionNewToolStripMenuItem1";
			solutionNewToolStripMenuItem1.Size = new System.Drawing.Size (142, 22);
			// The child captions are the literal strings shown in the drop-down. Renaming them
			// changes only what users see, not which field or handler is involved.
			solutionNewToolStripMenuItem1.Text = "SolutionNew";
			solutionListToolStripMenuItem1.Name = "solutionListToolStripMenuItem1";
			solutionListToolStripMenuItem1.Size = new System.Drawing.Size (142, 22);
			solutionListToolStripMenuItem1.Text = "SolutionList";

			// Status bar labels
			toolStripStatusLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
			// BorderSides All combined with a Border3DStyle draws a 3D frame on all four edges.
			// SunkenInner here gives this first label a different bevel from the SunkenOuter used
			// by the other framed labels. LinkBehavior only takes effect when IsLink is set, which
			// this method does not do.
			toolStripStatusLabel.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
			// Image and text are both anchored top-left within the 19-pixel-high label cell. The
			// other framed labels use middle-left text, so this label's caption sits slightly
			// higher than theirs.
			toolStripStatusLabel.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			toolStripStatusLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
			toolStripStatusLabel.Name = "toolStripStatusLabel";
			toolStripStatusLabel.Size = new System.Drawing.Size (98, 19);
			// "Company Name" is the design-time caption. The status bar reserves 98 pixels for it
			// in the fixed Size. Since status labels auto-size by default, any longer text
			// assigned later widens the label and takes space from the springing label.
			toolStripStatusLabel.Text = "Company Name";
			toolStripStatusLabel.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			toolStripStatusLabel2.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
			toolStripStatusLabel2.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
			toolStripStatusLabel2.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
			toolStripStatusLabel2.Name = "toolStripStatusLabel2";
			toolStripStatusLabel2.Size = new System.Drawing.Size (97, 19);
			toolStripStatusLabel2.Text = "ComputerName";
			// Middle-left alignment vertically centers the caption in the 19-pixel cell, which
			// matches most neighbouring labels but not the top-left first label.
			toolStripStatusLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			toolStripStatusLabel6.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
			toolStripStatusLabel6.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
			// DisplayStyle Text makes the label render only its caption and ignore any image
			// assigned to it.
			toolStripStatusLabel6.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			toolStripStatusLabel6.Name = "toolStripStatusLabel6";
			toolStripStatusLabel6.Size = new System.Drawing.Size (214, 19);
			// The caption is padded with runs of spaces on both sides. With auto-sizing, that
			// padding is what gives the label its 214-pixel width and places the visible words
			// away from the frame edges. Trimming the spaces would shrink the label.
			toolStripStatusLabel6.Text = "                Data Sorce                                 ";
			toolStripStatusLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			toolStripStatusLabel1.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
			toolStripStatusLabel1.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
			toolStripStatusLabel1.Name = "toolStripStatusLabel1";
			toolStripStatusLabel1.Size = new System.Drawing.Size (35, 19);
			// The narrowest label at 35 pixels. It sits last, at the right end of the strip,
			// because it is the final element in the strip's AddRange array.
			toolStripStatusLabel1.Text = "Date";

			// Status strip
			statusStrip.Items.AddRange (new System.Windows.Forms.ToolStripItem[] {
				toolStripStatusLabel,
				toolStripStatusLabel5,
				toolStripStatusLabel4,
				toolStripStatusLabel2,
				toolStripStatusLabel6,
				toolStripStatusLabel1});
			// The location (0, 671) and size 1323 by 24 are a design-time snapshot for a client
			// area about 695 pixels tall. Bottom docking overrides both when the form resizes.
			// Width then follows the form, and height stays at the strip's preferred height.
			statusStrip.Location = new System.Drawing.Point (0, 671);
			statusStrip.Name = "statusStrip";
			statusStrip.Size = new System.Drawing.Size (1323, 24);
			// TabIndex 3 places the status strip after lower-indexed controls in keyboard tab
			// order. Status strips rarely take focus, so this mostly matters for ordering among
			// the form's direct children.
			statusStrip.TabIndex = 3;
			statusStrip.Text = "StatusStrip";
			// This label has a border style but no BorderSides. The default of no sides means no
			// frame is drawn, so the border style has no visible effect unless BorderSides is also
			// set.
			toolStripStatusLabel5.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
			toolStripStatusLabel5.Name = "toolStripStatusLabel5";
			toolStripStatusLabel5.Size = new System.Drawing.Size (820, 19);
			// Spring makes this label absorb whatever width the other five labels leave over. Its
			// 820-pixel size is the result at design time. The other labels take 98 + 44 + 97 +
			// 214 + 35 = 488 pixels, and 1323 − 488 = 835, with the remaining 15 or so pixels
			// going to margins and the sizing grip. A wider window grows only this label.
			toolStripStatusLabel5.Spring = true;
			// Leading spaces push the caption rightward inside the springing label. Because the
			// label's width comes from Spring rather than its text, these spaces shift the visible
			// text without changing the layout.
			toolStripStatusLabel5.Text = "              S/WPath";
			toolStripStatusLabel4.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
			toolStripStatusLabel4.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
			toolStripStatusLabel4.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
			toolStripStatusLabel4.Name = "toolStripStatusLabel4";
			toolStripStatusLabel4.Size = new System.Drawing.Size (44, 19);
			// The second label in display order, right after the springing label's caption area
			// and before the computer-name label. Its 44-pixel width fits the short design-time
			// caption.
			toolStripStatusLabel4.Text = "MacId";
			toolStripStatusLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			// Master menu
			mnuMaster.DropDownItems.AddRange (new System.Windows.Forms.ToolStripItem[] {
				mnuMasterGroup,
				mnuSunMasterGroup,
				mnuMasterAccount,
				toolStripSeparator9,
				mnuMasterSupplier,
				mnuMasterCustomer,
				mnuHaste,
				mnuMasterAgent,
				mnuSalesMan,
				employeeToolStripMenuItem,
				driverToolStripMenuItem,
				toolStripMenuItem3,
				toolStripSeparator43,
				mnuTruckTypeMaster,
				mnuTruckMaster,
				mnuSRAllocation,
				mnuBranchMaster,
				toolStripSeparator12,
				mnuMasterItemGroup,
				mnuSubMasterItemGroup,
				mnuMasterItem,
				mnuItemCatalogue,
				mnuMasterProduct,
				batchToolStripMenuItem,
				mnuColorMaster,
				mnuMasterGodown,
				toolStripSeparator4,
				mnuMasterUnit,
				mnuDistanceMaster,
				mnuMasterKeyWord,
				mnuvehicle,
				mnuUser,
				toolStripSeparator3,
				toolStripSeparator10,
				mnuMasterRateList,
				toolStripSeparator27,
				mnuStationMaster,
				cityMasterToolStripMenuItem,
				sDCAToolStripMenuItem,
				toolStripSeparator5,
				mnuHsnCode,
				toolStripSeparator30,
				rateListToolStripMenuItem});
			// Array order is display order. Each separator draws a horizontal rule between the
			// item groups around it, and two separators placed back to back draw two rules.
			// ImageTransparentColor means pixels of the ActiveBorder system color in this item's
			// image, if one is assigned, are drawn transparent.
			mnuMaster.ImageTransparentColor = System.Drawing.SystemColors.ActiveBorder;
			mnuMaster.Name = "mnuMaster";
			mnuMaster.Size = new System.Drawing.Size (55, 20);
			// The ampersand makes M the Alt-key mnemonic, so Alt+M opens this menu. The ampersand
			// itself is not drawn.
			mnuMaster.Text = "&Master";

			// Group
			mnuMasterGroup.DropDownItems.AddRange (new System.Windows.Forms.ToolStripItem[] {
				mnuMasterGroupNew,
				mnuMasterGroupList});
			mnuMasterGroup.Name = "mnuMasterGroup";
			mnuMasterGroup.Size = new System.Drawing.Size (174, 22);
			mnuMasterGroup.Text = "&Group";
			// The Group entry is hidden, but its two children remain attached and their Click
			// handlers remain wired. Setting Visible back to true is enough to restore a working
			// submenu with no other changes.
			mnuMasterGroup.Visible = false;
			mnuMasterGroupNew.Name = "mnuMasterGroupNew";
			mnuMasterGroupNew.Size = new System.Drawing.Size (134, 22);
			mnuMasterGroupNew.Text = "&Group New";
			// Clicking Group New runs mnuMasterGroupNew_Click on this form; the List sibling below
			// is wired the same way to its own handler. Handlers are attached with +=, so running
			// this setup twice on one form instance would subscribe each handler twice and fire it
			// twice per click.
			mnuMasterGroupNew.Click += new System.EventHandler (mnuMasterGroupNew_Click);
			mnuMasterGroupList.Name = "mnuMasterGroupList";
			mnuMasterGroupList.Size = new System.Drawing.Size (134, 22);
			mnuMasterGroupList.Text = "&Group List";
			mnuMasterGroupList.Click += new System.EventHandler (mnuMasterGroupList_Click);

			// Sub Group
			mnuSunMasterGroup.DropDownItems.AddRange (new System.Windows.Forms.ToolStripItem[] {
				mnuSunMasterGroupNew,
				mnuSunMasterGroupList});
			// Sub Group mirrors the Group layout: a hidden parent with wired New and List
			// children. The children are 157 pixels wide, not 134, because their captions are
			// longer.
			mnuSunMasterGroup.Name = "mnuSunMasterGroup";
			mnuSunMasterGroup.Size = new System.Drawing.Size (174, 22);
			mnuSunMasterGroup.Text = "Sub Group";
			mnuSunMasterGroup.Visible = false;
			mnuSunMasterGroupNew.Name = "mnuSunMasterGroupNew";
			mnuSunMasterGroupNew.Size = new System.Drawing.Size (157, 22);
			mnuSunMasterGroupNew.Text = "Sub Group New";
			mnuSunMasterGroupNew.Click += new System.EventHandler (mnuSunMasterGroupNew_Click);
			mnuSunMasterGroupList.Name = "mnuSunMasterGroupList";
			mnuSunMasterGroupList.Size = new System.Drawing.Size (157, 22);
			mnuSunMasterGroupList.Text = "Sub Group List";
			mnuSunMasterGroupList.Click += new System.EventHandler (mnuSunMasterGroupList_Click);

			// Account
			mnuMasterAccount.DropDownItems.AddRange (new System.Windows.Forms.ToolStripItem[] {
				mnuMasterAccountNew,
				mnuMasterAccountList,
				mnuAccountDialog,
				mnuaccountlistdialog});
			// Account is the first visible submenu under Master, since Group and Sub Group above
			// it are hidden. Its four children include two hidden dialog entries that still carry
			// function-key shortcuts.
			mnuMasterAccount.Name = "mnuMasterAccount";
			mnuMasterAccount.Size = new System.Drawing.Size (174, 22);
			mnuMasterAccount.Text = "&Account";
			mnuMasterAccountNew.Name = "mnuMasterAccountNew";
			mnuMasterAccountNew.Size = new System.Drawing.Size (175, 22);
			mnuMasterAccountNew.Text = "&Account New";
			// Account New and Account List each open their own handler. The two hidden entries
			// that follow reuse similar captions but route to separate handlers,
			// mnuAccountDialog_Click and mnuaccountlistdialog_Click.
			mnuMasterAccountNew.Click += new System.EventHandler (mnuMasterAccountNew_Click);
			mnuMasterAccountList.Name = "mnuMasterAccountList";
			mnuMasterAccountList.Size = new System.Drawing.Size (175, 22);
			mnuMasterAccountList.Text = "&Account List";
			mnuMasterAccountList.Click += new System.EventHandler (mnuMasterAccountList_Click);
			mnuAccountDialog.Name = "mnuAccountDialog";
			// F1 is bound as this item's shortcut key. The shortcut is a property of the item and
			// is independent of its Visible flag set two lines below, so keep both in mind before
			// reusing F1 elsewhere on this form.
			mnuAccountDialog.ShortcutKeys = System.Windows.Forms.Keys.F1;
			mnuAccountDialog.Size = new System.Drawing.Size (175, 22);
			mnuAccountDialog.Text = "Account Dialog";
			mnuAccountDialog.Visible = false;
			mnuAccountDialog.Click += new System.EventHandler (mnuAccountDialog_Click);
			mnuaccountlistdialog.Name = "mnuaccountlistdialog";
			// F2 is bound to the second hidden account entry. Shortcut keys must be unique across
			// the form's menus for each key to reach a predictable handler, so check F1 and F2
			// before assigning them to new items.
			mnuaccountlistdialog.ShortcutKeys = System.Windows.Forms.Keys.F2;
			mnuaccountlistdialog.Size = new System.Drawing.Size (175, 22);
			mnuaccountlistdialog.Text = "Account List";
			mnuaccountlistdialog.Visible = false;
			// The lowercase field name differs from the visible "Account List" caption it shares
			// with mnuMasterAccountList. The two items are distinct objects with distinct
			// handlers.
			mnuaccountlistdialog.Click += new System.EventHandler (mnuaccountlistdialog_Click);
			toolStripSeparator9.Name = "toolStripSeparator9";
			// Separators in a drop-down are given a fixed height of 6 pixels. The 171-pixel width
			// tracks the Master drop-down, whose item entries are 174 pixels wide.
			toolStripSeparator9.Size = new System.Drawing.Size (171, 6);

			// Supplier
			mnuMasterSupplier.DropDownItems.AddRange (new System.Windows.Forms.ToolStripItem[] {
				mnuMasterSupplierNew,
				mnuMasterSupplierList,
				mnuSupplierDialog,
				supplierListToolStripMenuItem});
			// Supplier follows the Account pattern, with New, List, a dialog entry and a second
			// list entry as children. Only the parent and its first child are configured in this
			// method.
			mnuMasterSupplier.Name = "mnuMasterSupplier";
			mnuMasterSupplier.Size = new System.Drawing.Size (174, 22);
			mnuMasterSupplier.Text = "&Supplier";
			// The whole Supplier submenu is hidden here, so its children are unreachable from the
			// Master drop-down while this flag is false, whatever their own settings.
			mnuMasterSupplier.Visible = false;
			mnuMasterSupplierNew.Name = "mnuMasterSupplierNew";
			mnuMasterSupplierNew.Size = new System.Drawing.Size (180, 22);
			// The caption for Supplier New is set, but no Click handler is attached to it before
			// this method hands off to the continuation methods.
			mnuMasterSupplierNew.Text = "&Supplier New";

			// Setup continues in four further methods called strictly in this order; the numbering
			// reflects the sequence. They run while the strips and form are still layout-suspended
			// from the calls above. Items that this method constructed but did not configure keep
			// their constructor defaults until one of these calls assigns them.
			InitializeComponentPart2 ();
			InitializeComponentPart3 ();
			InitializeComponentPart4 ();
			InitializeComponentPart5 ();
		}
	}
}
