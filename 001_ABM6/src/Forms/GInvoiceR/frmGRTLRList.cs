/*
 * Declares a Windows Forms form that holds the controls of a list screen (filter boxes, a grid
 * with a checkbox column, a period selector, option checkboxes and many action buttons) together
 * with public fields that outside code can read or set, such as record ids, filter strings and
 * start and end dates. The only behaviour shown is Dispose, which releases the components
 * container on explicit disposal and then always hands off to the base Form.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Printing;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.Windows.Forms;
using ObbeNix;
using MySql.Data.MySqlClient;

namespace ABM_6.Forms.GInvoiceR
{
	/// <summary>
	/// Summary description for frmGRTLRList.
	/// </summary>
	public partial class frmGRTLRList : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox cmbFilter;
		private System.Windows.Forms.Panel pnlFooter;
		private System.Windows.Forms.Button btnFilter;
		private System.Windows.Forms.Panel pnlHeader;
		private System.Windows.Forms.Label lblHeader;
		private System.Windows.Forms.GroupBox gbWork;
		private System.Windows.Forms.DataGridView dataGridView1;
		private System.Windows.Forms.GroupBox gbMain;
		/// <summary>
		/// Held as a field, the grid's checkbox column can be reached directly without looking it
		/// up by name in the grid's column collection.
		/// </summary>
		private System.Windows.Forms.DataGridViewCheckBoxColumn Check;
		private System.Windows.Forms.TextBox txtInvoiceNo;
		private System.Windows.Forms.TextBox txtTransport;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox txtAmountTo;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox txtAmountFrom;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtLrNo;
		private System.Windows.Forms.Button btnInvoiceList1;
		private System.Windows.Forms.Button btnInvoiceList;
		private System.Windows.Forms.CheckBox chkPrintPreview;
		/// <summary>
		/// These public fields start at the language defaults, zero for the numeric ones and null
		/// for the strings and arrays, until some caller assigns them.
		/// </summary>
		public long InvoiceId;
		public long GvId;
		public int UpdateId;
		public int intRow;
		public string DataField;
		public string DataValue;
		public string InvoiceType;
		public string Originaldup;
		public string UpdateFlag;
		public string[] itemType;
		private System.Windows.Forms.Button btnPackingSlip;
		public string[] ReportNameInvoice;
		private System.Windows.Forms.Button btnTransport;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnEdit;
		private System.Windows.Forms.Button btnDelete;
		private System.Windows.Forms.Button btnsalesRegister;
		private System.Windows.Forms.ComboBox cmbCashCredit;
		private System.Windows.Forms.Button btnDueList;
		private System.Windows.Forms.Button btnAgenDuelist;
		private System.Windows.Forms.TextBox txtCity;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Button btnChalln;
		private System.Windows.Forms.Button btnInvoiceNew;
		private System.Windows.Forms.ComboBox cmbPrintList;
		private System.Windows.Forms.ComboBox cmbsales;
		private System.Windows.Forms.CheckBox chkSelectAll;
		private string LogMessage;
		private System.Windows.Forms.ComboBox cmbsendSMS;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.RadioButton rdgeneomm;
		private System.Windows.Forms.RadioButton rdwogeneomm;
		private System.Windows.Forms.RadioButton rdall;
		/// <summary>
		/// The dates are kept both as DateTime values and as separate strings; nothing here ties
		/// the two together, so setting one does not update the other.
		/// </summary>
		public System.DateTime SDate;
		public System.DateTime EDate;
		public string strSDate;
		public string strEDate;
		private System.Windows.Forms.TextBox txtSerch;
		private System.Windows.Forms.GroupBox gbWork1;
		private System.Windows.Forms.ComboBox CmbUser;
		private System.Windows.Forms.CheckBox chkshowLastyer;
		private System.Windows.Forms.CheckBox chkShowreference;
		private ObbeNix.ObbeNixGrid alstFilter;
		private ObbeNix.ObbeNixGrid alstagent;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button btnPrintNew;
		private System.Windows.Forms.CheckBox chkWithPymtDays;
		private System.Windows.Forms.CheckBox ChkWithAddress;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox txtBaleNo;
		private System.Windows.Forms.Label label17;
		private AmisysPeriodL.AmisysPeriodL amPeriod;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.ComboBox cmbLocalOutStation;
		private System.Windows.Forms.Label label52;
		private System.Windows.Forms.ComboBox cmbRegisterd;
		private System.Windows.Forms.Button btnsms;
		/// <summary>
		/// Null until assigned, which is why Dispose checks it before use.
		/// </summary>
		private System.ComponentModel.IContainer components;

		protected override void Dispose( bool disposing )
		{
			// Only an explicit Dispose call passes true; when run from the finalizer, managed
			// objects such as the container may already be collected, so they are left alone.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// Called in both cases so the base Form can release its window handle and child
			// controls; skipping it would leave them unreleased.
			base.Dispose( disposing );
		}
	}
}
