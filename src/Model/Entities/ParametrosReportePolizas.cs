using System.Collections.Generic;

namespace Model.Entities
{
    /// <summary>
    /// Input of XmlPolizas: the journal entries of one period and the request they answer.
    /// </summary>
    public class ParametrosReportePolizas
    {
        public string Rfc { get; set; }
        public string Month { get; set; }
        public string Year { get; set; }
        public string ClaveTipoSolicitudEnvio { get; set; }
        public string Tramite { get; set; }
        public string PathFileName { get; set; }
        public TipoTramite TipoTramite { get; set; }
        public List<RegistroPoliza> Polizas { get; set; }
    }
}
