namespace Model.Entities
{
    /// <summary>
    /// One account's row of the trial balance.
    /// </summary>
    public class RegistroBalanza
    {
        public string Account { get; set; }
        public decimal Inicial { get; set; }
        public decimal Debito { get; set; }
        public decimal Credito { get; set; }
        public decimal Final { get; set; }
    }
}
