/*
 * Writes a period journal as an XML file under the PolizasPeriodo 1.3 namespace. generar builds a
 * Polizas root from the RFC, period, request type and a procedure attribute. It then turns each
 * journal record into a Poliza holding one Transaccion, which collects one CompNal per related
 * CFDI. Optional Transferencia, Cheque and OtrMetodoPago elements are added according to the
 * record's payment flags and operation type. The document is saved to the parameters' path, and
 * any exception is printed and reported as false.
 */
using System;
using System.Linq;
using System.Xml.Linq;

using Model.Entities;

namespace Report
{
    public class XmlPolizas
    {
        private ParametrosReportePolizas parametros;

        public XmlPolizas(ParametrosReportePolizas parametros)
        {
            this.parametros = parametros;
        }

        /// <summary>
        /// Generate XML Polizas File. Document Schema http://www.sat.gob.mx/esquemas/ContabilidadE/1_3/PolizasPeriodo/PolizasPeriodo_1_3.xsd
        /// </summary>
        public bool generar()
        {
            var res = false;
            try
            {
                XNamespace xsins = "http://www.w3.org/2001/XMLSchema-instance";
                XNamespace ns = "http://www.sat.gob.mx/esquemas/ContabilidadE/1_3/PolizasPeriodo";

                XDocument doc = new XDocument(new XDeclaration("1.0", "utf-8", null));
                // The attribute before schemaLocation takes its name from TipoTramite.ToString()
                // and its value from Tramite, so the procedure kind decides which attribute name
                // appears in the output.
                XElement head = new XElement(ns + "Polizas",
                    new XAttribute(XNamespace.Xmlns + "xsi", "http://www.w3.org/2001/XMLSchema-instance"),
                    new XAttribute(XNamespace.Xmlns + "PLZ", "http://www.sat.gob.mx/esquemas/ContabilidadE/1_3/PolizasPeriodo"),
                    new XAttribute("Version", "1.3"),
                    new XAttribute("RFC", parametros.Rfc),
                    new XAttribute("Mes", parametros.Month),
                    new XAttribute("Anio", parametros.Year),
                    new XAttribute("TipoSolicitud", parametros.ClaveTipoSolicitudEnvio),
                    new XAttribute(parametros.TipoTramite.ToString(), parametros.Tramite),
                    new XAttribute(xsins + "schemaLocation", "http://www.sat.gob.mx/esquemas/ContabilidadE/1_3/PolizasPeriodo http://www.sat.gob.mx/esquemas/ContabilidadE/1_3/PolizasPeriodo/PolizasPeriodo_1_3.xsd"));

                // Every record becomes its own Poliza with exactly one Transaccion, so records are
                // not grouped by Referencia; two records with the same Referencia yield two Poliza
                // elements.
                foreach (RegistroPoliza poliza in parametros.Polizas)
                {
                    XElement polizaHead = new XElement(ns + "Poliza",
                        new XAttribute("NumUnIdenPol", poliza.Referencia),
                        new XAttribute("Fecha", poliza.TxnDate),
                        new XAttribute("Concepto", poliza.Memo));

                    XElement polizaItem = new XElement(ns + "Transaccion",
                        new XAttribute("NumCta", poliza.NumeroCuenta),
                        new XAttribute("DesCta", poliza.NombreCuenta),
                        new XAttribute("Concepto", poliza.Memo),
                        new XAttribute("Debe", poliza.Debe.ToString()),
                        new XAttribute("Haber", poliza.Haber.ToString()));

                    // One CompNal is added per related CFDI; currency and exchange rate come from
                    // the journal record rather than the CFDI, so all CFDIs of one record share
                    // them.
                    foreach (Cfdi cfdi in poliza.CFDISRelacionados)
                    {
                        XElement compNal = new XElement(ns + "CompNal",
                            new XAttribute("UUID_CFDI", cfdi.UUID),
                            new XAttribute("RFC", cfdi.RfcEmisor),
                            new XAttribute("MontoTotal", cfdi.Total),
                            new XAttribute("Moneda", poliza.CurrencyRef),
                            new XAttribute("TipCamb", poliza.ExchangeRate));

                        polizaItem.Add(compNal);
                    }

                    // RFC used by all the payment elements below: the receptor RFC of the first
                    // related CFDI, or an empty string when the list is empty or null.
                    var rfcAdquiriente = poliza.CFDISRelacionados?.FirstOrDefault()?.RfcReceptor ?? "";

                    //Transferencias Bancarias
                    if (poliza.PolizaTransaccion?.Transferencia == true)
                    {
                        // Only operation types "1" and "2" produce a Transferencia.
                        if (poliza.TipoOperacion.Equals("1") || poliza.TipoOperacion.Equals("2"))
                        {
                            // Emitted only when the record's Transferencia flag is true (a null
                            // PolizaTransaccion counts as false) and the operation type is "1" or
                            // "2"; origin and destination banks and accounts are copied as they
                            // are.
                            XElement transferenciaBancaria = new XElement(ns + "Transferencia",
                                new XAttribute("CtaOri", poliza.CuentaOrigen),
                                new XAttribute("BancoOriNal", poliza.BancoOrigen),
                                new XAttribute("CtaDest", poliza.CuentaDestino),
                                new XAttribute("BancoDestNal", poliza.BancoDestino),
                                new XAttribute("Fecha", poliza.TxnDate),
                                new XAttribute("Benef", poliza.Cliente),
                                new XAttribute("RFC", rfcAdquiriente),
                                new XAttribute("Monto", poliza.TotalAmount),
                                new XAttribute("Moneda", poliza.CurrencyRef),
                                new XAttribute("TipCamb", poliza.ExchangeRate));

                            polizaItem.Add(transferenciaBancaria);
                        }
                    }

                    //Cheques
                    if (poliza.PolizaTransaccion?.Cheque == true)
                    {
                        // A cheque uses the destination bank and account for operation type "1"
                        // and the origin ones otherwise, so type "2" gives BancoOrigen and
                        // CuentaOrigen. Both values are computed before the type check but used
                        // only inside it.
                        var banco = poliza.TipoOperacion.Equals("1") ? poliza.BancoDestino : poliza.BancoOrigen;
                        var cuenta = poliza.TipoOperacion.Equals("1") ? poliza.CuentaDestino : poliza.CuentaOrigen;
                        if (poliza.TipoOperacion.Equals("1") || poliza.TipoOperacion.Equals("2"))
                        {

                            XElement cheque = new XElement(ns + "Cheque",
                                new XAttribute("Num", poliza.Referencia),
                                new XAttribute("BanEmisNal", banco),
                                new XAttribute("CtaOri", cuenta),
                                new XAttribute("Fecha", poliza.TxnDate),
                                new XAttribute("Benef", poliza.Cliente),
                                new XAttribute("RFC", rfcAdquiriente),
                                new XAttribute("Monto", poliza.TotalAmount),
                                new XAttribute("Moneda", poliza.CurrencyRef),
                                new XAttribute("TipCamb", poliza.ExchangeRate));

                            polizaItem.Add(cheque);
                        }
                    }

                    //Otro Método
                    if (poliza.PolizaTransaccion?.OtroMetodoPago == true)
                    {
                        // Added whenever the OtroMetodoPago flag is true, with no operation-type
                        // check; the flags are independent, so one record can carry Transferencia,
                        // Cheque and OtrMetodoPago, in that order.
                        XElement otrMetodoPago = new XElement(ns + "OtrMetodoPago",
                                new XAttribute("MetPagoPol", ""),
                                new XAttribute("Fecha", poliza.TxnDate),
                                new XAttribute("Benef", poliza.Cliente),
                                new XAttribute("RFC", rfcAdquiriente),
                                new XAttribute("Monto", poliza.TotalAmount),
                                new XAttribute("Moneda", poliza.CurrencyRef),
                                new XAttribute("TipCamb", poliza.ExchangeRate));
                        polizaItem.Add(otrMetodoPago);
                    }

                    // The Transaccion is attached once all its children are added, and each Poliza
                    // joins the root in input order.
                    polizaHead.Add(polizaItem);
                    head.Add(polizaHead);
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
