/*
 * Stores the report parameters on the instance and calls buildReport, returning its result, or
 * false after printing any exception to the console.
 */
using Model.Entities;
using System;

namespace Report
{
    public partial class XlsBalanzaDeprecated
    {
        private ParametrosReporteBalanza parametros;

        public bool build(ParametrosReporteBalanza parametros)
        {
            var res = false;
            try
            {
                this.parametros = parametros;
                res = buildReport();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }

            return res;
        }
    }
}
