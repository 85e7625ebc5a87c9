namespace Model.Entities
{
    /// <summary>
    /// The ways of payment of a journal entry.
    /// </summary>
    public class PolizaTransaccion
    {
        public bool Transferencia { get; set; }
        public bool Cheque { get; set; }
        public bool OtroMetodoPago { get; set; }
    }
}
