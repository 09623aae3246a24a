/*
 * Holds one fee voucher's barcode, issue and last-pay dates, amount and payment status; the amount
 * is decimal.
 */
using System;

namespace App3.Models
{
    /// <summary>A fee voucher.</summary>
    public class StudentFee
    {
        public string GenBarcode { get; set; }
        public DateTime IssuedDate { get; set; }
        public DateTime LastPayDate { get; set; }
        public decimal FeeAmount { get; set; }
        public string PayStatus { get; set; }
    }
}
