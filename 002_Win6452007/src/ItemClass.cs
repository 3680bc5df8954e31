namespace Win645_2007
{
    /// <summary>
    /// One entry of a combo box: the text it shows and the value behind it.
    /// </summary>
    public class ItemClass
    {
        public string text = "";
        public string value = "";

        public ItemClass()
        {
        }

        public ItemClass(string text, string value)
        {
            this.text = text;
            this.value = value;
        }

        public override string ToString()
        {
            return text;
        }
    }
}
