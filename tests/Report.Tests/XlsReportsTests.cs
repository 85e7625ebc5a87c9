/*
 * Writes each workbook report to a temp file, reads it back with ClosedXML, and checks headers,
 * cell values, number types and bold rows. The two balance reports share one check, which holds
 * the old name to the same output as XlsBalanza.
 */
using System;
using System.Linq;

using ClosedXML.Excel;
using Model.Entities;
using Xunit;

namespace Report.Tests
{
    public class XlsReportsTests
    {
        [Fact]
        public void XlsCuentas_WritesRows_LevelOneBold()
        {
            var parametros = Sample.Cuentas(".xlsx");
            // Enough level-1 rows that their addresses take more than one chunk.
            for (var i = 0; i < 60; i++)
            {
                // Sixty extra accounts, numbered 900 to 959, give 62 bold ranges of about eight
                // characters each. That is far more than the 255 characters one chunk can hold.
                parametros.Cuentas.Add(Sample.Cuenta("9" + i.ToString("00"), "1"));
            }

            Assert.True(new XlsCuentas().build(parametros));

            using (var workbook = new XLWorkbook(parametros.PathFileName))
            {
                var sheet = workbook.Worksheet(1);
                Assert.Equal("Código agrupador", sheet.Cell(1, 1).GetString());
                Assert.Equal("Naturaleza", sheet.Cell(1, 5).GetString());
                // Row 4 is the third account, so columns B to D hold its number, name and level.
                Assert.Equal(new[] { "102.01", "Cuenta 102.01", "3" }, new[] { 2, 3, 4 }.Select(c => sheet.Cell(4, c).GetString()));
                for (var row = 2; row <= parametros.Cuentas.Count + 1; row++)
                {
                    var bold = parametros.Cuentas[row - 2].Level == "1";
                    Assert.Equal(parametros.Cuentas[row - 2].AccountNumber, sheet.Cell(row, 2).GetString());
                    // Every cell of a level-1 row must be bold, and every cell of any other row
                    // must not be.
                    Assert.All(Enumerable.Range(1, 5), c => Assert.Equal(bold, sheet.Cell(row, c).Style.Font.Bold));
                }
            }
        }

        [Fact]
        public void XlsBalanza_WritesAmountsAsNumbers()
        {
            AssertBalanza(parametros => new XlsBalanza().build(parametros));
        }

        [Fact]
        public void XlsBalanzaDeprecated_WritesTheSameBalanza()
        {
            AssertBalanza(parametros => new XlsBalanzaDeprecated().build(parametros));
        }

        private static void AssertBalanza(Func<ParametrosReporteBalanza, bool> build)
        {
            var parametros = Sample.Balanza(".xlsx", "N");

            Assert.True(build(parametros));

            using (var workbook = new XLWorkbook(parametros.PathFileName))
            {
                var sheet = workbook.Worksheet(1);
                Assert.Equal("Saldo inicial", sheet.Cell(1, 2).GetString());
                Assert.Equal("102.01.001", sheet.Cell(2, 1).GetString());
                Assert.Equal(new[] { 1234.5, 100, 34.25, 1300.25 }, Enumerable.Range(2, 4).Select(c => sheet.Cell(2, c).GetDouble()));
                Assert.Equal(-500, sheet.Cell(3, 5).GetDouble());
                // A DataType of Number shows that the decimal was written as a number, not as
                // text.
                Assert.Equal(XLDataType.Number, sheet.Cell(3, 4).DataType);
                Assert.Equal("#,##0.00", sheet.Cell(3, 4).Style.NumberFormat.Format);
                // Row 4 stays empty, so nothing is written beyond the two balance rows.
                Assert.True(sheet.Cell(4, 1).IsEmpty());
            }
        }
    }
}
