namespace Report
{
    public partial class XlsBalanzaDeprecated
    {
        /// <summary>
        /// The trial balance under its old name: XlsBalanza writes it.
        /// </summary>
        private bool buildReport()
        {
            return new XlsBalanza().build(parametros);
        }
    }
}
