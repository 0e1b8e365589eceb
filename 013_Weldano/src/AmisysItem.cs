namespace Weldano
{
    /// <summary>
    /// One entry of a list: a ComboBox or ListBox line, a pick list row or a report parameter.
    /// Text is what the list shows (ToString gives it) and Value the id behind it (account, item
    /// or keyword id). The other fields carry what the caller reads back on selection: a second
    /// text (main party, city, contact person, order no), a second number (tax type id, pending
    /// quantity), a third text (order date) and numbers (tax percent, quantities).
    /// A report parameter is made as (name, 0, value, 0): Text is the parameter's name and Text2
    /// its value.
    /// </summary>
    public class AmisysItem
    {
        public string Text { get; set; }
        public long Value { get; set; }
        public string Text2 { get; set; }
        public double Value2 { get; set; }
        public string Text3 { get; set; }
        public double Value3 { get; set; }
        public double Value4 { get; set; }

        public AmisysItem()
        {
        }

        public AmisysItem(string Text, long Value)
        {
            this.Text = Text;
            this.Value = Value;
        }

        public AmisysItem(string Text, long Value, string Text2)
            : this(Text, Value)
        {
            this.Text2 = Text2;
        }

        public AmisysItem(string Text, long Value, string Text2, double Value2)
            : this(Text, Value, Text2)
        {
            this.Value2 = Value2;
        }

        public AmisysItem(string Text, long Value, string Text2, double Value2, string Text3)
            : this(Text, Value, Text2, Value2)
        {
            this.Text3 = Text3;
        }

        public AmisysItem(string Text, long Value, string Text2, double Value2, string Text3, double Value3)
            : this(Text, Value, Text2, Value2, Text3)
        {
            this.Value3 = Value3;
        }

        /// <summary>
        /// What a ComboBox or ListBox shows for the item, and what callers compare with a name.
        /// </summary>
        public override string ToString()
        {
            return Text;
        }
    }
}
