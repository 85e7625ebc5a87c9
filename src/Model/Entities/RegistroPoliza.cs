/*
 * Holds one journal entry for the journal-entry XML: the account line, its debit or credit amount,
 * the bank accounts on both sides of the payment, the payment-kind flags and the invoices linked
 * to it.
 */
using System.Collections.Generic;

namespace Model.Entities
{
    /// <summary>
    /// One journal entry, with its linked invoices and its way of payment.
    /// </summary>
    public class RegistroPoliza
    {
        public string Referencia { get; set; }
        public string TxnDate { get; set; }
        public string Memo { get; set; }
        public string NumeroCuenta { get; set; }
        public string NombreCuenta { get; set; }
        public string CurrencyRef { get; set; }
        public string TipoOperacion { get; set; }
        public string CuentaOrigen { get; set; }
        public string BancoOrigen { get; set; }
        public string CuentaDestino { get; set; }
        public string BancoDestino { get; set; }
        public string Cliente { get; set; }
        public decimal Debe { get; set; }
        public decimal Haber { get; set; }
        public decimal ExchangeRate { get; set; }
        public decimal TotalAmount { get; set; }
        public PolizaTransaccion PolizaTransaccion { get; set; }
        /// <summary>
        /// Starts as an empty list, so invoices can be added without creating it first. An entry
        /// with no invoices writes no invoice elements.
        /// </summary>
        public List<Cfdi> CFDISRelacionados { get; set; } = new List<Cfdi>();
    }
}
