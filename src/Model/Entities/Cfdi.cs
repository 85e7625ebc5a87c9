namespace Model.Entities
{
    /// <summary>
    /// An invoice (CFDI) linked to a journal entry.
    /// </summary>
    public class Cfdi
    {
        public string UUID { get; set; }
        public string RfcEmisor { get; set; }
        public string RfcReceptor { get; set; }
        public decimal Total { get; set; }
    }
}
