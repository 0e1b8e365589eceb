using System;
using System.Drawing;
using System.Windows.Forms;

namespace ABM_6
{
    /// <summary>
    /// A message box whose text is shown in the font given (the entry screens warn of a blocked
    /// customer or agent in large type): the caption, the icon and the buttons of
    /// MessageBoxButtons, and the button pressed as the result, as MessageBox.Show gives.
    /// </summary>
    public static class AmisysMessageBox
    {
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, Font font)
        {
            using (Form box = new Form())
            {
                box.Text = caption;
                box.FormBorderStyle = FormBorderStyle.FixedDialog;
                box.StartPosition = FormStartPosition.CenterScreen;
                box.MinimizeBox = false;
                box.MaximizeBox = false;
                box.ShowInTaskbar = false;
                box.AutoSize = true;
                box.AutoSizeMode = AutoSizeMode.GrowAndShrink;

                TableLayoutPanel table = new TableLayoutPanel();
                table.AutoSize = true;
                table.ColumnCount = 2;
                table.Padding = new Padding(10);

                Icon image = Icon_Of(icon);
                if (image != null)
                    table.Controls.Add(new PictureBox() { Image = image.ToBitmap(), Size = new Size(32, 32) }, 0, 0);
                Label message = new Label() { Text = text, Font = font, AutoSize = true, MaximumSize = new Size(800, 0), Margin = new Padding(10) };
                table.Controls.Add(message, 1, 0);

                FlowLayoutPanel panel = new FlowLayoutPanel() { AutoSize = true, FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Fill };
                DialogResult[] results = Results_Of(buttons);
                for (int i = results.Length - 1; i >= 0; i--)
                {
                    Button b = new Button() { Text = results[i].ToString(), DialogResult = results[i] };
                    panel.Controls.Add(b);
                    if (i == 0)
                        box.AcceptButton = b;
                }
                table.Controls.Add(panel, 1, 1);
                box.Controls.Add(table);
                DialogResult result = box.ShowDialog();
                // Closed by its window button: the box's cancel answer, as MessageBox gives.
                return result == DialogResult.Cancel && Array.IndexOf(results, DialogResult.Cancel) < 0 ? results[results.Length - 1] : result;
            }
        }

        private static DialogResult[] Results_Of(MessageBoxButtons buttons)
        {
            switch (buttons)
            {
                case MessageBoxButtons.OKCancel: return new[] { DialogResult.OK, DialogResult.Cancel };
                case MessageBoxButtons.AbortRetryIgnore: return new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore };
                case MessageBoxButtons.YesNoCancel: return new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel };
                case MessageBoxButtons.YesNo: return new[] { DialogResult.Yes, DialogResult.No };
                case MessageBoxButtons.RetryCancel: return new[] { DialogResult.Retry, DialogResult.Cancel };
                default: return new[] { DialogResult.OK };
            }
        }

        private static Icon Icon_Of(MessageBoxIcon icon)
        {
            switch (icon)
            {
                case MessageBoxIcon.Error: return SystemIcons.Error;
                case MessageBoxIcon.Question: return SystemIcons.Question;
                case MessageBoxIcon.Warning: return SystemIcons.Warning;
                case MessageBoxIcon.Information: return SystemIcons.Information;
                default: return null;
            }
        }
    }
}
