using System.Collections.Generic;

namespace Model.Entities
{
    /// <summary>
    /// Input of XmlBalanza, XlsBalanza and XlsBalanzaDeprecated: the trial balance of one period.
    /// </summary>
    public class ParametrosReporteBalanza
    {
        public Empresa Empresa { get; set; }
        public string Month { get; set; }
        public string Year { get; set; }
        public string FechaModificacion { get; set; }
        public string PathFileName { get; set; }
        public TipoEnvio TipoEnvio { get; set; }
        public List<RegistroBalanza> Balanza { get; set; }
    }
}
