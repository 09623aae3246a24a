using System;

namespace App3.Models
{
    /// <summary>A cash voucher: a deposit (Credit) or a use (Debit).</summary>
    public class CashUsage
    {
        public string DocID { get; set; }
        public DateTime DocDate { get; set; }
        public double Credit { get; set; }
        public double Debit { get; set; }
    }
}
