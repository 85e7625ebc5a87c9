/*
 * Writes a trial balance as an XML file under the BalanzaComprobacion 1.3 namespace. The
 * constructor keeps the parameters, and generar builds a Balanza root with company RFC, period and
 * send-type attributes, adds one Ctas element per balance row, and saves the document to the
 * parameters' path. Any exception is printed and reported as false.
 */
using System;
using System.Xml.Linq;

using Model.Entities;

namespace Report
{
    public class XmlBalanza
    {
        private ParametrosReporteBalanza parametros;

        public XmlBalanza(ParametrosReporteBalanza parametros)
        {
            this.parametros = parametros;
        }

        public bool generar()
        {
            var res = false;
            try
            {
                XNamespace xsins = "http://www.w3.org/2001/XMLSchema-instance";
                XNamespace ns = "http://www.sat.gob.mx/esquemas/ContabilidadE/1_3/BalanzaComprobacion";
                XDocument doc = new XDocument(new XDeclaration("1.0", "utf-8", null));
                // RFC is taken from the company, and TipoEnvio from the send type's code, which
                // also decides below whether FechaModBal is added.
                XElement head = new XElement(ns + "Balanza",
                    new XAttribute(XNamespace.Xmlns + "xsi", "http://www.w3.org/2001/XMLSchema-instance"),
                    new XAttribute(XNamespace.Xmlns + "BCE", "http://www.sat.gob.mx/esquemas/ContabilidadE/1_3/BalanzaComprobacion"),
                    new XAttribute("Version", "1.3"),
                    new XAttribute("RFC", parametros.Empresa.Rfc),
                    new XAttribute("Mes", parametros.Month),
                    new XAttribute("Anio", parametros.Year),
                    new XAttribute("TipoEnvio", parametros.TipoEnvio.Codigo),
                    new XAttribute(xsins + "schemaLocation", "http://www.sat.gob.mx/esquemas/ContabilidadE/1_3/BalanzaComprobacion http://www.sat.gob.mx/esquemas/ContabilidadE/1_3/BalanzaComprobacion/BalanzaComprobacion_1_3.xsd"));

                // Any send type other than "N" also carries FechaModBal, which is
                // FechaModificacion converted to a date and formatted as year-month-day.
                if (parametros.TipoEnvio.Codigo != "N")
                {
                    head.Add(new XAttribute("FechaModBal", Convert.ToDateTime(parametros.FechaModificacion).ToString("yyyy-MM-dd")));
                }

                // Rows are written in the order Balanza yields them, and an empty Balanza gives a
                // root with no Ctas children.
                foreach (RegistroBalanza item in parametros.Balanza)
                {
                    var ctas = new XElement(ns + "Ctas",
                    new XAttribute("NumCta", item.Account),
                    new XAttribute("SaldoIni", item.Inicial),
                    new XAttribute("Debe", item.Debito),
                    new XAttribute("Haber", item.Credito),
                    new XAttribute("SaldoFin", item.Final)
                    );

                    head.Add(ctas);
                }

                doc.Add(head);
                doc.Save(parametros.PathFileName);
                // Set only after Save returns without throwing.
                res = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                res = false;
            }

            return res;
        }
    }
}
