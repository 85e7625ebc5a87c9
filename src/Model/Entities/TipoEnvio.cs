namespace Model.Entities
{
    /// <summary>
    /// The send type of a trial balance: "N" normal, any other code a modified one.
    /// </summary>
    public class TipoEnvio
    {
        public string Codigo { get; set; }
    }
}
