namespace InternetOrder
{
    /// <summary>
    /// Modal input of a product serial: the bill-number dialog with its own captions.
    /// </summary>
    public class SerialForm : BillForm
    {
        public SerialForm()
        {
            Name = "SerialForm";
            Text = "Сертификат по серии";
            _captionLabel.Text = "Серия товара:";
        }
    }
}
