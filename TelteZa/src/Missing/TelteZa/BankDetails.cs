namespace TelteZa
{
    /// <summary>The bank account a Razorpay order is to be paid from (option "bank_account").</summary>
    public class BankDetails
    {
        public string account_number { get; set; }
        public string name { get; set; }
        public string ifsc { get; set; }
    }
}
