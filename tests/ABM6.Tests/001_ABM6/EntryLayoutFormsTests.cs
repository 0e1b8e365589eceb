using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ABM_6;
using ABM_6.MDI;
using Xunit;

namespace ABM6.Tests
{
    /// <summary>
    /// Entries opened as the main window opens them (a child of it, themed as it loads): no box,
    /// grid or Save of theirs lies under a group box or panel drawn in front of it, which the
    /// theme stretched there. Writes no rows.
    /// </summary>
    public class EntryLayoutFormsTests : IDisposable
    {
        static EntryLayoutFormsTests() { MessageBoxes.CloseAll(); }

        readonly mdi1ABM6 mdi;
        readonly Form orderNew = Program.frmZOrderSalesNew, gSalesReturnNew = Program.frmZGSalesReturnNew, stockVoucherNew = Program.frmZStockVoucherNew, purchaseNew = Program.frmZPurchaseNew, gInvoiceNew = Program.frmZGInvoiceNew;

        public EntryLayoutFormsTests()
        {
            FormsDriver.Open_Company();
            mdi = new mdi1ABM6();
            mdi.Show();
            Application.DoEvents();
            FormsDriver.Said();
        }

        public void Dispose()
        {
            foreach (Form f in mdi.MdiChildren) f.Close();
            mdi.Dispose();
            // The entries put a fresh copy of themselves there as they close.
            Program.frmZOrderSalesNew = orderNew; Program.frmZGSalesReturnNew = gSalesReturnNew; Program.frmZStockVoucherNew = stockVoucherNew; Program.frmZPurchaseNew = purchaseNew; Program.frmZGInvoiceNew = gInvoiceNew;
        }

        // The names of the form's shown boxes, combos, grids and Save / Add buttons that a shown
        // group box or panel in front of them (a sibling of them or of a box holding them) covers.
        string Covered(Form form)
        {
            form.MdiParent = mdi;
            form.Show();
            Application.DoEvents();
            var covered = new List<string>();
            try
            {
                var all = new List<Control>();
                var todo = new Queue<Control>(form.Controls.Cast<Control>());
                while (todo.Count > 0) { var c = todo.Dequeue(); all.Add(c); foreach (Control k in c.Controls) todo.Enqueue(k); }
                foreach (Control c in all.Where(c => c.Visible && (c is TextBox || c is ComboBox || c is DataGridView || c.Name == "btnSave" || c.Name == "btnAdd")))
                {
                    Rectangle r = c.Bounds;
                    for (Control level = c; level.Parent != null; r.Offset(level.Parent.Location), level = level.Parent)
                    {
                        int at = level.Parent.Controls.GetChildIndex(level);
                        if (level.Parent.Controls.Cast<Control>().Any(s => s != level && s.Visible && (s is GroupBox || s is Panel) && level.Parent.Controls.GetChildIndex(s) < at && s.Bounds.Contains(r)))
                            covered.Add(c.Name);
                        if (level.Parent == form) break;
                    }
                }
            }
            finally
            {
                form.Close();
            }
            return string.Join(",", covered.Distinct());
        }

        /// <summary>
        /// Boxes that hold nothing (the order's gbContainer, the GST sales return's gbWork inside
        /// gbMain) stay hidden: the theme stretched them in front of the whole entry.
        /// </summary>
        [Fact]
        public void Entries_are_not_covered_by_an_empty_box_the_theme_stretches()
        {
            Assert.Equal("", Covered(new ABM_6.Forms.Order.frmNewOrder()));
            Assert.Equal("", Covered(new ABM_6.Forms.GInvoiceR.frmGRTLRNew()));
        }

        /// <summary>
        /// A work box the theme stretches down (from the window's place in the main one, lower for
        /// the second window) stays behind the footer beside it: the ZALMEVEL purchase bill's and
        /// the stock voucher's Save were under it.
        /// </summary>
        [Fact]
        public void Save_is_not_covered_by_the_work_box_the_theme_stretches()
        {
            Assert.Equal("", Covered(new ABM_6.Forms.InvoiceP.frmPurchaseNewZALMEVEL()));
            Assert.Equal("", Covered(new ABM_6.Forms.Voucher.frmStockVoucheNew()));
        }
    
        /// <summary>
        /// Voucher > Stock Voucher New's header strip lies above its fields: it covered half its
        /// Voucher No / Date row.
        /// </summary>
        [Fact]
        public void Stock_voucher_header_strip_leaves_its_fields_clear()
        {
            var form = new ABM_6.Forms.Voucher.frmStockVoucheNew { MdiParent = mdi, WindowState = FormWindowState.Maximized };
            form.Show();
            Application.DoEvents();
            try
            {
                Control header = form.Controls.Find("pnlHeader", true)[0];
                Rectangle h = header.RectangleToScreen(header.ClientRectangle);
                var under = form.Controls.Find("gbWork", true)[0].Controls.Cast<Control>().Where(c => c.Visible && c.RectangleToScreen(c.ClientRectangle).IntersectsWith(h));
                Assert.Equal("", string.Join(",", under.Select(c => c.Name)));
            }
            finally { form.Close(); }
        }

        /// <summary>
        /// In a main window lower than the entry was drawn for, its Save lies below the window's
        /// foot (the ZENVATEC order's always, the RES GST bill's footer once the theme has sized it):
        /// the window scrolls to it.
        /// </summary>
        [Fact]
        public void Save_below_a_low_main_window_is_reached_by_scrolling()
        {
            mdi.ClientSize = new Size(1024, 600);
            foreach (Form form in new Form[] { new ABM_6.Forms.Order.frmSalesOrderZENVATECNew(), new ABM_6.Forms.GInvoice.frmGInvoiceRESNew() })
            {
                form.MdiParent = mdi;
                form.Show();
                Application.DoEvents();
                try
                {
                    Control save = form.Controls.Find("btnSave", true)[0];
                    Rectangle r = form.RectangleToClient(save.RectangleToScreen(save.ClientRectangle));
                    Assert.True(form.ClientRectangle.Contains(r) || (form.AutoScroll && form.VerticalScroll.Visible), form.Name);
                }
                finally
                {
                    form.Close();
                }
            }
        }

        /// <summary>
        /// The bills a challan list makes from its challans (the purchase bill of the purchase
        /// challan lists' direct bill, the VALRALIN sales bill) have their Save row below the main
        /// window's foot: the bill scrolls to it.
        /// </summary>
        [Fact]
        public void Save_of_the_bill_from_challans_is_reached_by_scrolling()
        {
            foreach (Form form in new Form[] { new ABM_6.Forms.InvoiceP.frmPurchaseNew { SaveFlag = "New", Flag = "N", DirectFlag = "T" }, new ABM_6.Forms.Invoice.frmInvoiceNewVALRALIN() })
            {
                form.MdiParent = mdi;
                form.Show();
                Application.DoEvents();
                try
                {
                    Control save = form.Controls.Find("btnSave", true)[0];
                    Rectangle r = form.RectangleToClient(save.RectangleToScreen(save.ClientRectangle));
                    Assert.True(form.ClientRectangle.Contains(r) || (form.AutoScroll && form.VerticalScroll.Visible), form.Name);
                }
                finally
                {
                    form.Close();
                }
            }
        }

        /// <summary>
        /// The entries the menus open read as their twins do: no label, button, frame or tick box
        /// shows its own control name (nor a label the number in its name), and their labels carry captions.
        /// </summary>
        [Fact]
        public void Entries_show_captions_and_no_control_name()
        {
            foreach (string name in new[] { "frmPurchaseOrderGSTNew", "frmPurchaseChallanGSTNew", "frmPurchaseReturnNew", "frmSalesOrderGSTNew", "frmGInvoiceDressView", "frmjobworkOutForPackingNew", "frmJobworkPurchaseMATNew", "frmNewInvoice", "frmSalesReturnNew", "frmGPurchaseDressNew", "frmGJobworkPurchaseNew", "frmGInvoiceZENVATECNew1" })
            {
                using (var form = (Form)Activator.CreateInstance(typeof(Program).Assembly.GetTypes().Single(t => t.Name == name)))
                {
                    var all = new List<Control>();
                    var todo = new Queue<Control>(form.Controls.Cast<Control>());
                    while (todo.Count > 0) { var c = todo.Dequeue(); all.Add(c); foreach (Control k in c.Controls) todo.Enqueue(k); }
                    Assert.Equal(name + ":", name + ":" + string.Join(",", all.Where(c => (c is Label || c is ButtonBase || c is GroupBox) && (c.Text == c.Name || c is Label && c.Text != "" && c.Text == new string(c.Name.Where(char.IsDigit).ToArray()))).Select(c => c.Name)));
                    Assert.True(all.OfType<Label>().Count(l => l.Text.Trim() != "") > all.OfType<Label>().Count() / 2, name + " has labels without captions");
                }
            }
        }

        /// <summary>
        /// Jobwork Process2 List's Filter button (a 23 high button in Calibri) draws its caption,
        /// in its purple: under Mono it was an empty box.
        /// </summary>
        [Fact]
        public void Process2_list_filter_button_draws_its_caption()
        {
            using (var list = new ABM_6.Forms.Process.frmProcess2ManufacturingList())
            {
                var filter = list.Controls.Find("btnFilter", true)[0];
                using (var bmp = new Bitmap(filter.Width, filter.Height))
                {
                    filter.DrawToBitmap(bmp, new Rectangle(Point.Empty, filter.Size));
                    int purple = 0;
                    for (int x = 0; x < bmp.Width; x++)
                        for (int y = 0; y < bmp.Height; y++) { Color c = bmp.GetPixel(x, y); if (c.R - c.G > 40 && c.B - c.G > 40) purple++; }
                    Assert.True(purple > 10, "Filter draws no caption");
                }
            }
        }

        /// <summary>
        /// The GST purchase entries that GST Invoice > Purchase > Purchase List's Edit and View,
        /// List Purchase Challan's GST Purchase and Jobwork List's Edit open show a caption beside
        /// each of their fields; Jobwork Return New one above each box of its item row, inside its frame.
        /// </summary>
        [Fact]
        public void Gst_purchase_entries_of_the_lists_show_a_caption_beside_each_field()
        {
            using (var ret = new ABM_6.Forms.InvoiceP.frmJobworkPurchaseReturnNew())
            {
                Control box = ret.Controls["gbWork"];
                var row = new[] { "cmbGroup", "alstItem", "cmbPCSMtrs", "txtPcs", "txtMeterQty", "txtRate", "txtItemRemarks" }.Select(n => box.Controls[n]);
                var bare = row.Where(c => !box.Controls.OfType<Label>().Any(l => l.Text.Trim() != "" && l.Top >= box.DisplayRectangle.Top && l.Bottom <= c.Top && c.Top - l.Bottom < 10 && Math.Abs(l.Left - c.Left) < 10));
                Assert.Equal("", string.Join(",", bare.Select(c => c.Name)));
            }
            foreach (Form form in new Form[] { new ABM_6.Forms.GPurchase.frmGPurchasediscountBELLEVIONew(), new ABM_6.Forms.GPurchase.frmGPurchaseDressNew(), new ABM_6.Forms.GPurchase.frmGJobworkPurchaseProcessNew() })
            {
                var labels = form.Controls.OfType<Label>().Where(l => l.Text.Trim() != "").ToList();
                var bare = form.Controls.Cast<Control>().Where(c => (c is TextBox || c is ComboBox || c is DateTimePicker || c is UserControl)
                    && !labels.Any(l => l.Right <= c.Left && c.Left - l.Right < 20 && Math.Abs(l.Top - c.Top) < 10)).Select(c => c.Name);
                Assert.Equal(form.Name + ":", form.Name + ":" + string.Join(",", bare));
                form.Dispose();
            }
        }

        /// <summary>
        /// Transaction > Invoice > Invoice New (the freight invoice of LRs) shows a caption to the
        /// left of each of its boxes, pickers and combos: it showed only unnamed boxes.
        /// </summary>
        [Fact]
        public void Freight_invoice_entry_shows_a_caption_beside_each_field()
        {
            using (var form = new ABM_6.Forms.Transaction.frmInvoiceEntryNew())
            {
                var labels = form.Controls.OfType<Label>().Where(l => l.Text.Trim() != "" && l.Text != l.Name).ToList();
                var bare = form.Controls.Cast<Control>().Where(c => (c is TextBox || c is ComboBox || c is DateTimePicker || c is UserControl)
                    && !labels.Any(l => l.Right <= c.Left && c.Left - l.Right < 20 && Math.Abs(l.Top - c.Top) < 10)).Select(c => c.Name);
                Assert.Equal("", string.Join(",", bare));
            }
        }

        /// <summary>
        /// The online order GST entry and list show a caption to the left of each box, picker and combo.
        /// </summary>
        [Fact]
        public void Online_GST_entry_and_list_show_a_caption_beside_each_field()
        {
            foreach (Form form in new Form[] { new ABM_6.Forms.GInvoice.frmGInvoiceBELLEVIOOnlineNew(), new ABM_6.Forms.GInvoice.frmGInvoiceBELLEVIOOnlineList() })
            {
                var labels = form.Controls.OfType<Label>().Where(l => l.Text.Trim() != "" && l.Text != l.Name).ToList();
                var bare = form.Controls.Cast<Control>().Where(c => (c is TextBox || c is ComboBox || c is DateTimePicker || c is UserControl)
                    && !labels.Any(l => l.Right <= c.Left && c.Left - l.Right < 20 && Math.Abs(l.Top - c.Top) < 10)).Select(c => c.Name);
                Assert.Equal(form.Name + ":", form.Name + ":" + string.Join(",", bare));
                form.Dispose();
            }
        }

        /// <summary>
        /// The GST and agency entries, opened in the main window, caption the box beside the
        /// customer's turnover with a label of its own: that label was the turnover, which the
        /// entry sets as it opens, and the turnover shows a figure, not the control's name.
        /// </summary>
        [Theory]
        [InlineData("frmGInvoiceBELLEVIOOnlineNew", "txtfreeqty", "Free Qty:")]
        [InlineData("frmGInvoiceBELLEVIONew", "txtfreeqty", "Free Qty:")]
        [InlineData("frmInvoiceAgencyNew", "cmbPCSMtrs", "Type")]
        [InlineData("frmInvoiceAgencyFoldNew", "cmbPCSMtrs", "Type")]
        [InlineData("frmGInvoiceDressNew", "txtBarCode", "Bar Code")]
        [InlineData("frmGInvoiceDressDiscNew", "txtBarCode", "Bar Code")]
        [InlineData("frmGInvoiceBELVENONew", "alstTransport", "Transport:")]
        [InlineData("frmGInvoiceDressRDNew", "cmbtcs", "TCS:")]
        [InlineData("frmGPurchaseBELLEVIONew", "txtCartoon", "Pcs/Carton:")]
        [InlineData("frmGPurchaseVALVIVELNew", "dtpEntryDate", "Entry Date:")]
        [InlineData("frmGInvoiceZENVATECNew1", null, null)]
        public void Entries_caption_the_box_beside_the_customer_turnover_in_the_main_window(string entry, string boxName, string caption)
        {
            var form = (Form)Activator.CreateInstance(typeof(Program).Assembly.GetTypes().Single(t => t.Name == entry));
            form.MdiParent = mdi;
            form.Show();
            Application.DoEvents();
            try
            {
                typeof(Form).GetMethod("OnActivated", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(form, new object[] { EventArgs.Empty });
                Assert.Equal("0", form.Controls.Find("lblCustomerTurnover", true)[0].Text);
                if (boxName == null)
                    return;
                Control box = form.Controls.Find(boxName, true)[0];
                Label label = box.Parent.Controls.OfType<Label>().Single(l => l.Visible && l.Right <= box.Left && box.Left - l.Right < 20 && Math.Abs(l.Top - box.Top) < 10);
                Assert.Equal(caption, label.Text);
            }
            finally { form.Close(); }
        }

        /// <summary>
        /// Purchase Return Edit's entry (frmPurchaseReturnBELSAREXNew) lays its fields and captions
        /// clear of its line and bill grids: its supplier picker lay under the line grid.
        /// </summary>
        /// <summary>
        /// GST Invoice > Jobwork Return New, themed in the main window, keeps its line grid below its
        /// fields (the theme moved the grid's box to the top, behind them), each with its caption.
        /// </summary>
        [Fact]
        public void Gst_jobwork_return_grid_lies_clear_of_its_captioned_fields_in_the_main_window()
        {
            var form = new ABM_6.Forms.GPurchaseR.frmELTANODressNew { MdiParent = mdi };
            form.Show();
            Application.DoEvents();
            try
            {
                Control grid = form.Controls.Find("dataGridView1", true)[0];
                Rectangle g = grid.RectangleToScreen(grid.ClientRectangle);
                var under = form.Controls.Find("gbMain", false)[0].Controls.Cast<Control>().Where(c => c.Visible && (c is TextBox || c is ComboBox) && c.RectangleToScreen(c.ClientRectangle).IntersectsWith(g));
                Assert.Equal("", string.Join(",", under.Select(c => c.Name)));
                // and each of its boxes has a caption on its left (its bill no, metres and the boxes beside them had none)
                var main = form.Controls.Find("gbMain", false)[0].Controls.Cast<Control>();
                var bare = main.Where(c => c.Visible && (c is TextBox || c is ComboBox || c is UserControl) && !main.OfType<Label>().Any(l => l.Visible && l.Text.Trim() != "" && l.Right <= c.Left && c.Left - l.Right < 100 && Math.Abs(l.Top - c.Top) < 10));
                Assert.Equal("", string.Join(",", bare.Select(c => c.Name)));
            }
            finally { form.Close(); }
        }

        /// <summary>
        /// GST Invoice > Purchase Return New keeps its fields clear of the box of its line grids:
        /// the theme, taking that box (named as its work box) for the whole work area, laid the
        /// grids over the fields.
        /// </summary>
        [Fact]
        public void Gst_purchase_return_fields_lie_clear_of_its_line_grids()
        {
            var form = new ABM_6.Forms.GPurchaseR.frmGPRDressNew { MdiParent = mdi };
            var saved = Program.frmZGPurchaseReturnNew;
            try
            {
                form.Show();
                Application.DoEvents();
                FormsDriver.Click(form, "frmGPRDressNew_Activated");
                var lines = FormsDriver.Get<GroupBox>(form, "gbWork");
                var under = lines.Parent.Controls.Cast<Control>().Where(c => c.Visible && (c is TextBox || c is ComboBox || c is Label) && c.Bounds.IntersectsWith(lines.Bounds));
                Assert.Equal("", string.Join(",", under.Select(c => c.Name)));
                // and each of its boxes has a caption on its left (nine boxes below the Add row had none)
                var main = lines.Parent.Controls.Cast<Control>();
                var bare = main.Where(c => c.Visible && (c is TextBox || c is ComboBox || c is UserControl) && !main.OfType<Label>().Any(l => l.Visible && l.Text.Trim() != "" && l.Right <= c.Left && c.Left - l.Right < 100 && Math.Abs(l.Top - c.Top) < 10));
                Assert.Equal("", string.Join(",", bare.Select(c => c.Name)));
            }
            finally { form.Close(); Program.frmZGPurchaseReturnNew = saved; }
        }

        /// <summary>
        /// Purchase Order New shows the whole date, year too, in each date box beside its fields,
        /// as its twin, New Purchase Challan, does; so does Invoice > Jobwork Return New in its LR
        /// date, as in its other date boxes: the year was cut off. Both purchase entries show it
        /// whole in Cust PO Date and Delivery Date too, as their twin GST sales challan does.
        /// </summary>
        [Fact]
        public void Purchase_order_and_jobwork_return_date_boxes_show_the_whole_date()
        {
            foreach (Form form in new Form[] { new ABM_6.Forms.Order.frmPurchaseOrderGSTNew(), new ABM_6.Forms.Challan.frmPurchaseChallanGSTNew(), new ABM_6.Forms.InvoiceP.frmJobworkPurchaseReturnNew() })
                using (form)
                {
                    var all = new List<Control>();
                    var todo = new Queue<Control>(form.Controls.Cast<Control>());
                    while (todo.Count > 0) { var c = todo.Dequeue(); all.Add(c); foreach (Control k in c.Controls) todo.Enqueue(k); }
                    var cut = all.OfType<DateTimePicker>().Where(p =>
                    {
                        p.Value = new DateTime(2026, 9, 27);
                        return TextRenderer.MeasureText(p.Value.ToLongDateString(), p.Font, Size.Empty, TextFormatFlags.NoPadding).Width > p.Width - SystemInformation.VerticalScrollBarWidth - 4;
                    });
                    Assert.Equal(form.Name + ":", form.Name + ":" + string.Join(",", cut.Select(p => p.Name)));
                }
        }

        /// <summary>
        /// Invoice > Purchase Invoice New keeps each field within its frame: the boxes of its last
        /// column (Cash / Credit with its drop button, Pymt Days, LR Date, Delivery At) ran past it.
        /// </summary>
        [Fact]
        public void Purchase_bill_fields_lie_within_their_frame()
        {
            using (var form = new ABM_6.Forms.InvoiceP.frmPurchaseNew())
            {
                var box = FormsDriver.Get<GroupBox>(form, "gbWork");
                var past = box.Controls.Cast<Control>().Where(c => c.Right > box.DisplayRectangle.Right);
                Assert.Equal("", string.Join(",", past.Select(c => c.Name)));
            }
        }

        /// <summary>
        /// The GST purchase, jobwork and return entries show their ledger from the start of its name,
        /// a fixed list as on their twins, the GST purchase return frmGPRRESNew and the sales return
        /// frmSalesReturnZENVATECNew: editable, under Mono they showed its end ("obwork Purchase A/C").
        /// </summary>
        [Fact]
        public void Gst_purchase_and_return_entries_ledger_combo_is_a_fixed_list_as_on_their_twins()
        {
            foreach (Form form in new Form[] { new ABM_6.Forms.GPurchaseR.frmGPRRESNew(), new ABM_6.Forms.Invoice.frmSalesReturnZENVATECNew(), new ABM_6.Forms.GPurchaseR.frmGPRDressNew(), new ABM_6.Forms.GPurchaseR.frmELTANODressNew(), new ABM_6.Forms.GPurchase.frmGPurchaseZENVATECNew(), new ABM_6.Forms.GPurchase.frmGJobworkPurchaseNew(), new ABM_6.Forms.GPurchase.frmGJobworkPurchaseProcessNew(), new ABM_6.Forms.GPurchase.frmGPurchasediscountBELLEVIONew(), new ABM_6.Forms.GInvoiceR.frmGSRDressNew() })
                using (form)
                    Assert.Equal(form.Name + ":DropDownList", form.Name + ":" + FormsDriver.Get<ComboBox>(form, "cmbSales").DropDownStyle);
        }

        [Fact]
        public void Purchase_return_edit_fields_lie_clear_of_its_grids()
        {
            using (var form = new ABM_6.Forms.InvoiceP.frmPurchaseReturnBELSAREXNew())
            {
                var grids = form.Controls.OfType<DataGridView>().ToList();
                var under = form.Controls.Cast<Control>().Where(c => (c is TextBox || c is ComboBox || c is Label || c is UserControl) && grids.Any(g => g.Bounds.IntersectsWith(c.Bounds)));
                Assert.Equal("", string.Join(",", under.Select(c => c.Name)));
            }
        }

    }
}
