/*
 * Writes a chart of accounts as an XML file under the CatalogoCuentas 1.3 namespace. generar
 * builds a Catalogo root with RFC and period, then adds one Ctas element per grouped account. Each
 * account's parent number is taken from the most recent account seen at the level above. The
 * result is saved to the parameters' path, and any exception is printed and reported as false.
 */
using System;
using System.Xml.Linq;

using Model.Entities;

namespace Report
{
    public class XmlCuentas
    {
        private ParametrosReporteCuentas parametros;

        public XmlCuentas(ParametrosReporteCuentas parametros)
        {
            this.parametros = parametros;
        }

        /// <summary>
        /// Generate XML Catalogo Cuentas File. Document Schema http://www.sat.gob.mx/esquemas/ContabilidadE/1_3/CatalogoCuentas/CatalogoCuentas_1_3.xsd
        /// </summary>
        public bool generar()
        {
            var res = false;
            try
            {
                XNamespace xsins = "http://www.w3.org/2001/XMLSchema-instance";
                XNamespace ns = "http://www.sat.gob.mx/esquemas/ContabilidadE/1_3/CatalogoCuentas";
                XDocument doc = new XDocument(new XDeclaration("1.0", "utf-8", null));

                XElement head = new XElement(ns + "Catalogo",
                    new XAttribute(XNamespace.Xmlns + "xsi", "http://www.w3.org/2001/XMLSchema-instance"),
                    new XAttribute(XNamespace.Xmlns + "catalogocuentas", "http://www.sat.gob.mx/esquemas/ContabilidadE/1_3/CatalogoCuentas"),
                    new XAttribute("Version", "1.3"),
                    new XAttribute("RFC", parametros.Rfc),
                    new XAttribute("Mes", parametros.Month), //month
                    new XAttribute("Anio", parametros.Year), //year
                    new XAttribute(xsins + "schemaLocation", "http://www.sat.gob.mx/esquemas/ContabilidadE/1_3/CatalogoCuentas http://www.sat.gob.mx/esquemas/ContabilidadE/1_3/CatalogoCuentas/CatalogoCuentas_1_3.xsd"));

                // Last account numbers seen at levels 1, 2 and 3; they persist across iterations,
                // so Cuentas must list each parent before its children.
                string one = "";
                string two = "";
                string three = "";

                foreach (CuentaAgrupada cuenta in parametros.Cuentas)
                {
                    string subCtaDe = "";

                    if (cuenta.Level == "1")
                    {
                        subCtaDe = "";
                        one = cuenta.AccountNumber;
                    }
                    else if (cuenta.Level == "2")
                    {
                        subCtaDe = one;
                        two = cuenta.AccountNumber;
                    }
                    else if (cuenta.Level == "3")
                    {
                        subCtaDe = two;
                        three = cuenta.AccountNumber;
                    }
                    else if (cuenta.Level == "4")
                    {
                        subCtaDe = three;
                    }

                    var ctas = new XElement(ns + "Ctas",
                    new XAttribute("CodAgrup", cuenta.AccountSat),
                    new XAttribute("NumCta", cuenta.AccountNumber),
                    new XAttribute("Desc", cuenta.FullName),
                    new XAttribute("Nivel", cuenta.Level),
                    new XAttribute("Natur", cuenta.Naturaleza));

                    // SubCtaDe is left out when subCtaDe is empty: for level 1, for levels outside
                    // 1 to 4, and when the tracked parent is still the empty string.
                    if (subCtaDe != "")
                    {
                        ctas.Add(new XAttribute("SubCtaDe", subCtaDe));
                    }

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
