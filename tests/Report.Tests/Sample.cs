/*
 * Builds the parameter objects that the report tests feed to the generators. Each has fixed values
 * and a new file name under the temp folder, so no two tests share an output file.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Model.Entities;

namespace Report.Tests
{
    /// <summary>
    /// Sample parameters for the tests, each written to a new file in the temp folder.
    /// </summary>
    public static class Sample
    {
        public static string TempFile(string extension)
        {
            // A new Guid per call keeps every file name distinct; the extension is passed with its
            // dot.
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid() + extension);
        }

        public static ParametrosReporteCuentas Cuentas(string extension)
        {
            // Six accounts in two chains, 100 down to 102.01.001 and 200 to 201. From this order
            // the catalog tests expect SubCtaDe values of null, 100, 102, 102.01, null and 200.
            return new ParametrosReporteCuentas
            {
                Rfc = "AAA010101AAA",
                Month = "03",
                Year = "2026",
                PathFileName = TempFile(extension),
                Cuentas = new List<CuentaAgrupada>
                {
                    Cuenta("100", "1"),
                    Cuenta("102", "2"),
                    Cuenta("102.01", "3"),
                    Cuenta("102.01.001", "4"),
                    Cuenta("200", "1"),
                    Cuenta("201", "2")
                }
            };
        }

        public static CuentaAgrupada Cuenta(string numero, string nivel)
        {
            // AccountSat is the first three characters, so numero needs at least three of them;
            // for "102.01.001" it is "102".
            return new CuentaAgrupada { AccountSat = numero.Substring(0, 3), AccountNumber = numero, FullName = "Cuenta " + numero, Level = nivel, Naturaleza = "D" };
        }

        public static ParametrosReporteBalanza Balanza(string extension, string tipoEnvio)
        {
            // The second row covers a zero starting balance, a credit of 500 and a negative final
            // balance. FechaModificacion carries a time part that the tests expect dropped from
            // FechaModBal.
            return new ParametrosReporteBalanza
            {
                Empresa = new Empresa { Rfc = "AAA010101AAA" },
                Month = "03",
                Year = "2026",
                FechaModificacion = "2026-04-20T10:30:00",
                PathFileName = TempFile(extension),
                TipoEnvio = new TipoEnvio { Codigo = tipoEnvio },
                Balanza = new List<RegistroBalanza>
                {
                    new RegistroBalanza { Account = "102.01.001", Inicial = 1234.5m, Debito = 100m, Credito = 34.25m, Final = 1300.25m },
                    new RegistroBalanza { Account = "201", Inicial = 0m, Debito = 0m, Credito = 500m, Final = -500m }
                }
            };
        }

        public static ParametrosReportePolizas Polizas(params RegistroPoliza[] polizas)
        {
            // A NumTramite request, so the tests expect a NumTramite attribute and no NumOrden on
            // the root. The list copies the array it is given.
            return new ParametrosReportePolizas
            {
                Rfc = "AAA010101AAA",
                Month = "03",
                Year = "2026",
                ClaveTipoSolicitudEnvio = "DE",
                TipoTramite = TipoTramite.NumTramite,
                Tramite = "AB123456789012",
                PathFileName = TempFile(".xml"),
                Polizas = new List<RegistroPoliza>(polizas)
            };
        }

        public static RegistroPoliza Poliza(string tipoOperacion, PolizaTransaccion transaccion)
        {
            // A credit of 580 with Debe left at zero. The origin and destination values differ, so
            // the tests can tell which side a Cheque element takes.
            return new RegistroPoliza
            {
                Referencia = "P-7",
                TxnDate = "2026-03-09",
                Memo = "Pago a proveedor",
                NumeroCuenta = "102.01.001",
                NombreCuenta = "Banco",
                CurrencyRef = "MXN",
                TipoOperacion = tipoOperacion,
                CuentaOrigen = "CTA-ORI",
                BancoOrigen = "002",
                CuentaDestino = "CTA-DEST",
                BancoDestino = "012",
                Cliente = "Proveedor",
                Haber = 580m,
                ExchangeRate = 1m,
                TotalAmount = 580m,
                PolizaTransaccion = transaccion
            };
        }
    }
}
