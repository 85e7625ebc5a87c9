using ClosedXML.Excel;
using Model.Entities;
using System.Collections.Generic;

namespace Report
{
    public partial class XlsCuentas
    {
        /// <summary>
        /// Writes the chart of accounts as a workbook to parametros.PathFileName, one row per account
        /// in list order; the rows of level-1 accounts are bold.
        /// </summary>
        private bool buildReport()
        {
            using (var workbook = new XLWorkbook())
            {
                var sheet = workbook.Worksheets.Add("Cuentas");
                string[] header = { "Código agrupador", "Número de cuenta", "Descripción", "Nivel", "Naturaleza" };
                for (var col = 0; col < header.Length; col++)
                {
                    sheet.Cell(1, col + 1).Value = header[col];
                }

                var nivelUno = new List<string>();
                var row = 2;
                foreach (CuentaAgrupada cuenta in parametros.Cuentas)
                {
                    sheet.Cell(row, 1).Value = cuenta.AccountSat;
                    sheet.Cell(row, 2).Value = cuenta.AccountNumber;
                    sheet.Cell(row, 3).Value = cuenta.FullName;
                    sheet.Cell(row, 4).Value = cuenta.Level;
                    sheet.Cell(row, 5).Value = cuenta.Naturaleza;
                    if (cuenta.Level == "1")
                    {
                        nivelUno.Add("A" + row + ":E" + row);
                    }

                    row++;
                }

                // A range list is kept to at most 255 characters, so the bold rows go in chunks.
                foreach (string chunk in Helpers.GetChunks(nivelUno))
                {
                    sheet.Ranges(chunk).Style.Font.Bold = true;
                }

                workbook.SaveAs(parametros.PathFileName);
            }

            return true;
        }
    }
}
