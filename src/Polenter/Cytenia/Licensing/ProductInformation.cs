namespace Polenter.Cytenia.Licensing
{
    /// <summary>
    /// One row of the product information: a caption and its value.
    /// </summary>
    internal class ProductInformation
    {
        public ProductInformation(string caption, string value)
        {
            Caption = caption;
            Value = value;
        }

        public string Caption { get; private set; }

        public string Value { get; private set; }
    }
}
