using System.Collections.Generic;

namespace Model.Entities
{
    /// <summary>
    /// Input of XmlCuentas and XlsCuentas: the chart of accounts of one period.
    /// </summary>
    public class ParametrosReporteCuentas
    {
        public string Rfc { get; set; }
        public string Month { get; set; }
        public string Year { get; set; }
        public string PathFileName { get; set; }
        public List<CuentaAgrupada> Cuentas { get; set; }
    }
}
