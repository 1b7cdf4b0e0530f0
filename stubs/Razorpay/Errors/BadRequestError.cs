// Stand-in for Razorpay.Api.Errors.BadRequestError, the error the SDK raises when the service
// refuses a request (see RazorpayClient.cs).
using System;

namespace Razorpay.Api.Errors
{
    public class BadRequestError : Exception
    {
        public BadRequestError(string message, string code, int httpStatusCode)
            : base(message)
        {
            Code = code;
            HttpStatusCode = httpStatusCode;
        }

        public string Code { get; private set; }
        public int HttpStatusCode { get; private set; }
    }
}
