/*
 * Declares the controls and shared state of a Windows Forms form whose controls cover invoice,
 * challan, order, tax and transport details, as one declaration of a partial class whose other
 * declarations share these fields. The private control fields give typed access to the panels,
 * group boxes, date pickers, combo boxes, text boxes, grid and list controls on the form. Public
 * fields carry invoice and challan values that other code can read or set on a form instance. When
 * the form is disposed, the components container is released first and then the base Form cleanup
 * runs.
 */
using System;
using System.Windows.Forms;
using ABM_6.Forms.Item;
using ABM_6.Forms.Order;
using ABM_6.Forms.Account;
using ABM_6.Forms.Challan;
using ABM_6.Forms.Voucher;
using LorraTor;
using ABM6_Voucher;
using IxveRix;
using ABM6_Challan;
using ABM6_Item;
using ObbeNix;
using System.Data.OleDb;
using MySql.Data.MySqlClient;
using ABM6_Attendence;
using Weldano;

namespace ABM_6.Forms.Invoice
{
	public partial class frmInvoiceZALDANONew : Form
	{
		/// <summary>
		/// Control fields are private, so code outside this class reaches the form only through the
		/// public fields below; each stays null until assigned, so reading one earlier throws a
		/// NullReferenceException.
		/// </summary>
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Panel pnlHeader;
		private System.Windows.Forms.Label lblHeader;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Panel pnlFooter;
		private System.Windows.Forms.GroupBox gbMain;
		private System.Windows.Forms.GroupBox gbWork;
		private System.Windows.Forms.DateTimePicker dtpLRDate;
		private System.Windows.Forms.DateTimePicker dtpOADate;
		private System.Windows.Forms.DateTimePicker dtpGPDate;
		private System.Windows.Forms.DateTimePicker dtporderdate;
		private System.Windows.Forms.Label label31;
		private System.Windows.Forms.Label label32;
		private System.Windows.Forms.Label label33;
		private System.Windows.Forms.Label label34;
		private System.Windows.Forms.TextBox txtfromtype;
		private System.Windows.Forms.Label label35;
		private System.Windows.Forms.TextBox txtLRno;
		private System.Windows.Forms.Label label36;
		private System.Windows.Forms.ComboBox cmbcash;
		private System.Windows.Forms.Label label37;
		private System.Windows.Forms.ComboBox cmbTax2;
		private System.Windows.Forms.ComboBox cmbInvType;
		private System.Windows.Forms.TextBox txtDeliveryAt;
		private System.Windows.Forms.Label label39;
		private System.Windows.Forms.TextBox txtTransport;
		private System.Windows.Forms.Label label41;
		private System.Windows.Forms.ComboBox cmbtaxtype;
		private System.Windows.Forms.ComboBox cmbTax1;
		private System.Windows.Forms.Label label44;
		private System.Windows.Forms.Label label45;
		private System.Windows.Forms.Label label46;
		private System.Windows.Forms.TextBox txtremarks;
		private System.Windows.Forms.Label label47;
		private System.Windows.Forms.Label label48;
		private System.Windows.Forms.TextBox txtorderno;
		private System.Windows.Forms.Label lbllrno;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.DataGridView dataGridView1;
		private System.Windows.Forms.DateTimePicker dtpChallanDate;
		private System.Windows.Forms.DateTimePicker dtpInvoiceDate;
		private System.Windows.Forms.TextBox txtchallanno;
		private System.Windows.Forms.Label label56;
		private System.Windows.Forms.Label label57;
		private System.Windows.Forms.Label label58;
		private System.Windows.Forms.Label label59;
		private System.Windows.Forms.Label label60;
		private System.Windows.Forms.Label label61;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox txtRate;
		private System.Windows.Forms.Label label49;
		private System.Windows.Forms.TextBox txtPcs;
		private System.Windows.Forms.Label label51;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.TextBox txtItemRemarks;
		private System.Windows.Forms.ComboBox cmbGroup;
		private System.Windows.Forms.Label label53;
		private System.Windows.Forms.Label label54;
		private System.Windows.Forms.ComboBox cmbSales;
		private System.Windows.Forms.TextBox txtP;
		private System.Windows.Forms.TextBox txtTotal;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtCity;
		private System.Windows.Forms.TextBox txtInvNo;
		private System.Windows.Forms.TextBox txtInvoiceNo;
		private System.Windows.Forms.TextBox txtSuffix;
		private System.Windows.Forms.TextBox txtPrefix;
		private System.Windows.Forms.ComboBox cmbGpNo;
		private System.Windows.Forms.ComboBox cmbOANo;
		private System.Windows.Forms.TextBox txtpendingqty;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox txtrcvdqty;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox txtOrderqty;
		private System.Windows.Forms.Label lblorder;
		private System.Windows.Forms.Label lblgp;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox cmbTax3;
		private System.Windows.Forms.Label lblRcvd;
		private System.Windows.Forms.TextBox txtRcvdAmt;
		private System.Windows.Forms.CheckBox chkPrintPreview;
		/// <summary>
		/// These list and grid fields are typed from the ObbeNix namespace rather than
		/// System.Windows.Forms, so code that handles them must use that library's members, not the
		/// standard grid or list API.
		/// </summary>
		private ObbeNix.WeldanoItemListGrid alstItem;
		private ObbeNix.ObbeNixGrid alstCustomer;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtNoOfBales;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.TextBox txtBaleNo;
		private System.Windows.Forms.Label label18;
		private ObbeNix.ObbeNix alstAgent;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox txtOthersRefNo;
		private System.Windows.Forms.TextBox txtCustRefNo;
		private System.Windows.Forms.Label label26;
		private ObbeNix.ObbeNix alstHaste;
		private System.Windows.Forms.ComboBox cmbformreq;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.TextBox txtpymtdays;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.TextBox txtStockQty;
		private System.Windows.Forms.TextBox txtDesign;
		private System.Windows.Forms.Label lblDesign;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.TextBox txtCustClosing;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox txtBarCode;

		#region DECLARATIONS

		/// <summary>
		/// These fields are public and mutable, so any holder of the form can change them at any
		/// time; numeric fields start at 0 and strings at null until something sets them.
		/// </summary>
		public int Introw;
		public long ItemId;
		public string InvType;
		public int InvNo;
		public string InvSuffix;
		public long Challanid;
		/// <summary>
		/// Defaults to DateTime.MinValue until assigned, so a check for an unset date has to
		/// compare against that value.
		/// </summary>
		public DateTime EditChallanDate;
		/// <summary>
		/// Private and null until assigned; string concatenation treats null as empty, but calling
		/// a method on it throws.
		/// </summary>
		string LogMessage;
		/// <summary>
		/// Index 0 is Inch and index 3 is Box; arrays are read by position, so reordering or
		/// inserting entries changes what every index-based read returns.
		/// </summary>
		public string[] itemType = new string[] { "Inch", "Meter", "Plain", "Box" };
		/// <summary>
		/// Four report names held by position, with index 1 being ZALDANO_InvoiceN; the array is
		/// public and its entries can be replaced by any caller.
		/// </summary>
		public string[] ReportNameInvoice = new string[] { "Gate_Pass", "ZALDANO_InvoiceN", "Tally_Sales_Voucher", "" };
		#endregion

		protected override void Dispose(bool disposing)
		{
			// disposing is true only for an explicit Dispose call, not from the finalizer, where
			// managed objects such as components may already be finalized; the null check covers a
			// form with no component container.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			// Runs in every case so Form releases its window handle and disposes its child
			// controls; skipping it would leave them undisposed.
			base.Dispose(disposing);
		}
	}
}
