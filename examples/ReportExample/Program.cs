/*
 * Builds one sample period in memory and writes it into the folder named by the first argument as
 * three XML files and three workbooks. The period has a chart of accounts, a trial balance and
 * three journal entries. Each parameter object feeds more than one generator, so its PathFileName
 * is set again just before each generator runs. Each line printed is a file name followed by the
 * bool that generator returned.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Model.Entities;
using Report;

namespace ReportExample
{
    /// <summary>
    /// Writes the six reports of a sample period into the folder given as the first argument.
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            // CreateDirectory also succeeds when the folder already exists, and FullName gives its
            // absolute path. With no argument, args[0] throws before any file is written.
            var folder = Directory.CreateDirectory(args[0]).FullName;

            // Parents come before their children, and each child's level is one more than its
            // parent's; the catalog tests rely on this order for SubCtaDe. The level-4 account
            // keeps its parent's grouping code, 102.01.
            var cuentas = new ParametrosReporteCuentas
            {
                Rfc = "AAA010101AAA",
                Month = "01",
                Year = "2026",
                Cuentas = new List<CuentaAgrupada>
                {
                    new CuentaAgrupada { AccountSat = "100", AccountNumber = "100", FullName = "Activo", Level = "1", Naturaleza = "D" },
                    new CuentaAgrupada { AccountSat = "102", AccountNumber = "102", FullName = "Bancos", Level = "2", Naturaleza = "D" },
                    new CuentaAgrupada { AccountSat = "102.01", AccountNumber = "102.01", FullName = "Bancos nacionales", Level = "3", Naturaleza = "D" },
                    new CuentaAgrupada { AccountSat = "102.01", AccountNumber = "102.01.001", FullName = "Banco uno", Level = "4", Naturaleza = "D" },
                    new CuentaAgrupada { AccountSat = "200", AccountNumber = "200", FullName = "Pasivo", Level = "1", Naturaleza = "A" }
                }
            };

            // TipoEnvio "C" is not "N", so per the XML tests the balance gets FechaModBal, and
            // FechaModificacion must convert to a date. Each Final follows from its row: 10000 +
            // 2500.50 - 1200 = 11300.50, and for the credit account 5000 - 1200 + 2500.50 =
            // 6300.50.
            var balanza = new ParametrosReporteBalanza
            {
                Empresa = new Empresa { Rfc = "AAA010101AAA" },
                Month = "01",
                Year = "2026",
                FechaModificacion = "2026-02-15",
                TipoEnvio = new TipoEnvio { Codigo = "C" },
                Balanza = new List<RegistroBalanza>
                {
                    new RegistroBalanza { Account = "102.01.001", Inicial = 10000m, Debito = 2500.50m, Credito = 1200m, Final = 11300.50m },
                    new RegistroBalanza { Account = "201.01", Inicial = 5000m, Debito = 1200m, Credito = 2500.50m, Final = 6300.50m }
                }
            };

            // With NumOrden, the Tramite value becomes a NumOrden attribute on the root. P1 and P3
            // have TipoOperacion "1" and P2 has "2"; per the tests, only these two codes write
            // Transferencia and Cheque.
            var polizas = new ParametrosReportePolizas
            {
                Rfc = "AAA010101AAA",
                Month = "01",
                Year = "2026",
                ClaveTipoSolicitudEnvio = "AF",
                TipoTramite = TipoTramite.NumOrden,
                Tramite = "ABC6912345/26",
                Polizas = new List<RegistroPoliza>
                {
                    Poliza("P1", "1", new PolizaTransaccion { Transferencia = true }),
                    Poliza("P2", "2", new PolizaTransaccion { Cheque = true }),
                    Poliza("P3", "1", new PolizaTransaccion { OtroMetodoPago = true })
                }
            };
            // CFDISRelacionados starts as an empty list, so only P1 gets an invoice, and only its
            // transaction gets a CompNal element.
            polizas.Polizas[0].CFDISRelacionados.Add(new Cfdi { UUID = "6F1C2A40-1B2C-4D3E-8F90-0A1B2C3D4E5F", RfcEmisor = "AAA010101AAA", RfcReceptor = "BBB020202BBB", Total = 1160m });

            // The same object serves the XML report and the workbook, so PathFileName must be set
            // before each generator runs. A file already written keeps its name when the field is
            // changed for the next report.
            cuentas.PathFileName = Path.Combine(folder, "CatalogoCuentas.xml");
            Console.WriteLine("CatalogoCuentas.xml " + new XmlCuentas(cuentas).generar());
            balanza.PathFileName = Path.Combine(folder, "BalanzaComprobacion.xml");
            Console.WriteLine("BalanzaComprobacion.xml " + new XmlBalanza(balanza).generar());
            polizas.PathFileName = Path.Combine(folder, "PolizasPeriodo.xml");
            Console.WriteLine("PolizasPeriodo.xml " + new XmlPolizas(polizas).generar());
            cuentas.PathFileName = Path.Combine(folder, "Cuentas.xlsx");
            Console.WriteLine("Cuentas.xlsx " + new XlsCuentas().build(cuentas));
            balanza.PathFileName = Path.Combine(folder, "Balanza.xlsx");
            Console.WriteLine("Balanza.xlsx " + new XlsBalanza().build(balanza));
            balanza.PathFileName = Path.Combine(folder, "BalanzaDeprecated.xlsx");
            Console.WriteLine("BalanzaDeprecated.xlsx " + new XlsBalanzaDeprecated().build(balanza));
        }

        /// <summary>
        /// Every entry shares the account, currency, banks and amount. Haber stays at zero, so each
        /// entry is a debit of 1160 at exchange rate 1.
        /// </summary>
        private static RegistroPoliza Poliza(string referencia, string tipoOperacion, PolizaTransaccion transaccion)
        {
            return new RegistroPoliza
            {
                Referencia = referencia,
                TxnDate = "2026-01-15",
                Memo = "Pago " + referencia,
                NumeroCuenta = "102.01.001",
                NombreCuenta = "Banco uno",
                CurrencyRef = "MXN",
                TipoOperacion = tipoOperacion,
                CuentaOrigen = "012345678901234567",
                BancoOrigen = "002",
                CuentaDestino = "098765432109876543",
                BancoDestino = "012",
                Cliente = "Cliente uno",
                Debe = 1160m,
                TotalAmount = 1160m,
                ExchangeRate = 1m,
                PolizaTransaccion = transaccion
            };
        }
    }
}
