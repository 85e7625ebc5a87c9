/*
 * Runs the three XML generators on the sample parameters and loads each file with LINQ to XML. It
 * checks element names in each report's namespace and the attribute values. It also checks the
 * optional parts: SubCtaDe by level, FechaModBal by send type, the request attribute by
 * TipoTramite, and the payment elements by TipoOperacion and the payment flags. Some cases check
 * that bad input makes generar return false instead of writing a file.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;

using Model.Entities;
using Xunit;

namespace Report.Tests
{
    public class XmlReportsTests
    {
        /// <summary>
        /// Each root and child element must carry one of these three namespaces; comparing XName
        /// values checks name and namespace together.
        /// </summary>
        private static readonly XNamespace Catalogo = "http://www.sat.gob.mx/esquemas/ContabilidadE/1_3/CatalogoCuentas";
        private static readonly XNamespace Bce = "http://www.sat.gob.mx/esquemas/ContabilidadE/1_3/BalanzaComprobacion";
        private static readonly XNamespace Plz = "http://www.sat.gob.mx/esquemas/ContabilidadE/1_3/PolizasPeriodo";

        [Fact]
        public void XmlCuentas_WritesCatalogo()
        {
            var parametros = Sample.Cuentas(".xml");

            Assert.True(new XmlCuentas(parametros).generar());

            var root = XDocument.Load(parametros.PathFileName).Root;
            Assert.Equal(Catalogo + "Catalogo", root.Name);
            Assert.Equal("AAA010101AAA", (string)root.Attribute("RFC"));
            var ctas = root.Elements(Catalogo + "Ctas").ToList();
            Assert.Equal(new[] { "100", "102", "102.01", "102.01.001", "200", "201" }, ctas.Select(c => (string)c.Attribute("NumCta")));
            Assert.Equal("Cuenta 102.01", (string)ctas[2].Attribute("Desc"));
            Assert.Equal("3", (string)ctas[2].Attribute("Nivel"));
        }

        [Fact]
        public void XmlCuentas_SubCtaDeFollowsLevelChain_NoneOnLevelOne()
        {
            var parametros = Sample.Cuentas(".xml");

            new XmlCuentas(parametros).generar();

            var subCtaDe = XDocument.Load(parametros.PathFileName).Root.Elements(Catalogo + "Ctas").Select(c => (string)c.Attribute("SubCtaDe"));
            // In this list, each SubCtaDe is the number of the account one level up in its chain.
            // Level-1 accounts get no attribute, which the cast reads as null.
            Assert.Equal(new[] { null, "100", "102", "102.01", null, "200" }, subCtaDe);
        }

        [Fact]
        public void XmlCuentas_FolderThatDoesNotExist_GivesFalse()
        {
            var parametros = Sample.Cuentas(".xml");
            // A random folder under temp that is never created, so the file cannot be written and
            // generar is expected to return false.
            parametros.PathFileName = Path.Combine(Path.GetTempPath(), "no-existe-" + Path.GetRandomFileName(), "Catalogo.xml");

            Assert.False(new XmlCuentas(parametros).generar());
        }

        [Fact]
        public void XmlBalanza_WritesBalanza_WithoutFechaModBalForTipoN()
        {
            var parametros = Sample.Balanza(".xml", "N");

            Assert.True(new XmlBalanza(parametros).generar());

            var root = XDocument.Load(parametros.PathFileName).Root;
            Assert.Equal(Bce + "Balanza", root.Name);
            Assert.Equal("N", (string)root.Attribute("TipoEnvio"));
            // With TipoEnvio "N", the FechaModBal attribute must be absent.
            Assert.Null(root.Attribute("FechaModBal"));
            var ctas = root.Elements(Bce + "Ctas").ToList();
            Assert.Equal(2, ctas.Count);
            Assert.Equal("102.01.001", (string)ctas[0].Attribute("NumCta"));
            // The decimal casts parse the attribute text, so the values compare as numbers
            // whatever trailing zeros the file holds.
            Assert.Equal(1234.5m, (decimal)ctas[0].Attribute("SaldoIni"));
            Assert.Equal(34.25m, (decimal)ctas[0].Attribute("Haber"));
            Assert.Equal(-500m, (decimal)ctas[1].Attribute("SaldoFin"));
        }

        [Fact]
        public void XmlBalanza_FechaModBalForOtherTipos()
        {
            var parametros = Sample.Balanza(".xml", "C");

            Assert.True(new XmlBalanza(parametros).generar());

            // FechaModificacion carries a time, and only its date part is expected in FechaModBal.
            Assert.Equal("2026-04-20", (string)XDocument.Load(parametros.PathFileName).Root.Attribute("FechaModBal"));
        }

        [Fact]
        public void XmlBalanza_FechaModificacionThatDoesNotConvert_GivesFalse()
        {
            var parametros = Sample.Balanza(".xml", "C");
            // Text that doesn't convert to a date makes generar return false rather than throw.
            parametros.FechaModificacion = "no es fecha";

            Assert.False(new XmlBalanza(parametros).generar());
        }

        [Fact]
        public void XmlPolizas_WritesPolizas_WithTipoTramiteAndCompNalPerCfdi()
        {
            var poliza = Sample.Poliza("1", new PolizaTransaccion());
            poliza.CFDISRelacionados.Add(new Cfdi { UUID = "UUID-1", RfcEmisor = "EMI010101AAA", RfcReceptor = "REC010101AAA", Total = 580m });
            poliza.CFDISRelacionados.Add(new Cfdi { UUID = "UUID-2", RfcEmisor = "EMI020202AAA", RfcReceptor = "REC020202AAA", Total = 20m });
            // Two entries, only the first with invoices, to check that CompNal elements follow
            // each entry's own invoices.
            var parametros = Sample.Polizas(poliza, Sample.Poliza("1", new PolizaTransaccion()));

            Assert.True(new XmlPolizas(parametros).generar());

            var root = XDocument.Load(parametros.PathFileName).Root;
            Assert.Equal(Plz + "Polizas", root.Name);
            // With TipoTramite.NumTramite, the request value goes under that enum member's name,
            // and the other name is absent.
            Assert.Equal("AB123456789012", (string)root.Attribute("NumTramite"));
            Assert.Null(root.Attribute("NumOrden"));
            Assert.Equal("DE", (string)root.Attribute("TipoSolicitud"));
            var transacciones = root.Elements(Plz + "Poliza").Select(p => p.Element(Plz + "Transaccion")).ToList();
            Assert.Equal(2, transacciones.Count);
            // A Haber of 580m reads back as "580", with no decimal places.
            Assert.Equal("580", (string)transacciones[0].Attribute("Haber"));
            var compNal = transacciones[0].Elements(Plz + "CompNal").ToList();
            Assert.Equal(new[] { "UUID-1", "UUID-2" }, compNal.Select(c => (string)c.Attribute("UUID_CFDI")));
            Assert.Equal("EMI020202AAA", (string)compNal[1].Attribute("RFC"));
            // Moneda matches the entry's CurrencyRef, since the invoice has no currency of its
            // own.
            Assert.Equal("MXN", (string)compNal[1].Attribute("Moneda"));
            // An entry with no invoices and no payment flags set gets no child elements at all.
            Assert.Empty(transacciones[1].Elements());
        }

        /// <summary>
        /// Both flags are set in every case. For operation 1 the Cheque takes the destination bank
        /// and account, and for 2 it takes the origin ones. For 3, neither Transferencia nor Cheque
        /// is written.
        /// </summary>
        [Theory]
        [InlineData("1", "012", "CTA-DEST")]
        [InlineData("2", "002", "CTA-ORI")]
        [InlineData("3", null, null)]
        public void XmlPolizas_TransferenciaAndChequeOnlyForTipoOperacionOneOrTwo(string tipoOperacion, string banco, string cuenta)
        {
            var poliza = Sample.Poliza(tipoOperacion, new PolizaTransaccion { Transferencia = true, Cheque = true });
            var parametros = Sample.Polizas(poliza);

            Assert.True(new XmlPolizas(parametros).generar());

            var transaccion = XDocument.Load(parametros.PathFileName).Root.Descendants(Plz + "Transaccion").Single();
            var cheque = transaccion.Element(Plz + "Cheque");
            // A null banco marks the case where both elements must be missing; the
            // null-conditional reads then give null.
            Assert.Equal(banco == null, transaccion.Element(Plz + "Transferencia") == null);
            Assert.Equal(banco, (string)cheque?.Attribute("BanEmisNal"));
            Assert.Equal(cuenta, (string)cheque?.Attribute("CtaOri"));
        }

        [Fact]
        public void XmlPolizas_OtrMetodoPago_WithRfcOfFirstCfdiReceiver()
        {
            var poliza = Sample.Poliza("3", new PolizaTransaccion { OtroMetodoPago = true });
            poliza.CFDISRelacionados.Add(new Cfdi { UUID = "UUID-1", RfcEmisor = "EMI010101AAA", RfcReceptor = "REC010101AAA", Total = 580m });
            var parametros = Sample.Polizas(poliza);

            Assert.True(new XmlPolizas(parametros).generar());

            var otro = XDocument.Load(parametros.PathFileName).Root.Descendants(Plz + "OtrMetodoPago").Single();
            // RFC comes from the first invoice's receiver, and Benef from the entry's Cliente.
            Assert.Equal("REC010101AAA", (string)otro.Attribute("RFC"));
            Assert.Equal("Proveedor", (string)otro.Attribute("Benef"));
            Assert.Equal(580m, (decimal)otro.Attribute("Monto"));
        }
    }
}
