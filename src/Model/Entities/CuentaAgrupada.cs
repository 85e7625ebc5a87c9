namespace Model.Entities
{
    /// <summary>
    /// One account of the chart, with its SAT grouping code and its level ("1" to "4").
    /// </summary>
    public class CuentaAgrupada
    {
        public string AccountSat { get; set; }
        public string AccountNumber { get; set; }
        public string FullName { get; set; }
        public string Level { get; set; }
        public string Naturaleza { get; set; }
    }
}
