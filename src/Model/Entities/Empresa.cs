namespace Model.Entities
{
    /// <summary>
    /// The company that reports.
    /// </summary>
    public class Empresa
    {
        public string Rfc { get; set; }
    }
}
