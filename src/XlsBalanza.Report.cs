/*
 * Writes the trial balance to a one-sheet workbook: a header row, then one row per balance row
 * starting at row 2. The four amounts are stored as decimals and shown with a thousands separator
 * and two decimal places. The method returns true once SaveAs has run.
 */
using ClosedXML.Excel;
using Model.Entities;

namespace Report
{
    public partial class XlsBalanza
    {
        /// <summary>
        /// Writes the trial balance as a workbook to parametros.PathFileName, one row per balance row
        /// in list order, the amounts as numbers.
        /// </summary>
        private bool buildReport()
        {
            using (var workbook = new XLWorkbook())
            {
                var sheet = workbook.Worksheets.Add("Balanza");
                string[] header = { "Cuenta", "Saldo inicial", "Debe", "Haber", "Saldo final" };
                for (var col = 0; col < header.Length; col++)
                {
                    sheet.Cell(1, col + 1).Value = header[col];
                }

                var row = 2;
                foreach (RegistroBalanza item in parametros.Balanza)
                {
                    sheet.Cell(row, 1).Value = item.Account;
                    sheet.Cell(row, 2).Value = item.Inicial;
                    sheet.Cell(row, 3).Value = item.Debito;
                    sheet.Cell(row, 4).Value = item.Credito;
                    sheet.Cell(row, 5).Value = item.Final;
                    // The format is set row by row on columns B to E only, so the account code in
                    // column A stays text and the header row is left unformatted.
                    sheet.Range(row, 2, row, 5).Style.NumberFormat.Format = "#,##0.00";
                    row++;
                }

                workbook.SaveAs(parametros.PathFileName);
            }

            return true;
        }
    }
}
