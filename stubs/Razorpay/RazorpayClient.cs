// Stand-in for Razorpay.Api.RazorpayClient (the Razorpay SDK is not served, and no payment
// service may be called from here). It keeps the orders it creates in this process only.
// An order is created unpaid (status "created") and nothing here ever pays it; a test that
// needs a paid order calls OrderClient.Pay itself.
using System;

namespace Razorpay.Api
{
    public class RazorpayClient
    {
        private readonly string key;
        private readonly string secret;

        public RazorpayClient(string key, string secret)
        {
            this.key = key;
            this.secret = secret;
            Order = new OrderClient(this);
        }

        public OrderClient Order { get; private set; }

        internal void Authenticate()
        {
            // The service refuses a request without both the key id and the key secret.
            if (string.IsNullOrWhiteSpace(key) || string.IsNullOrWhiteSpace(secret))
                throw new Errors.BadRequestError("Authentication failed", "BAD_REQUEST_ERROR", 401);
        }
    }
}
