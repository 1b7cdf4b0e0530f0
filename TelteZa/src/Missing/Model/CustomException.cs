using System;

namespace Model
{
    /// <summary>
    /// The error the CDSL report layer raises (TelteZa.DAL.Reports and the BelmeRa reports).
    /// FaultDetail carries the message and stack trace of the error it wraps; TelteZa reports
    /// FaultDetail.ExceptionStackTrace to its caller.
    /// </summary>
    public class CustomException : Exception
    {
        public FaultDetail FaultDetail { get; private set; }

        public CustomException(Exception innerException)
            : base(innerException == null ? "" : innerException.Message, innerException)
        {
            FaultDetail = new FaultDetail();
            if (innerException != null)
            {
                FaultDetail.ExceptionMessage = innerException.Message;
                FaultDetail.ExceptionStackTrace = Convert.ToString(innerException.StackTrace);
            }
        }
    }

    /// <summary>Message and stack trace of the error a CustomException wraps.</summary>
    public class FaultDetail
    {
        public string ExceptionMessage { get; set; } = "";
        public string ExceptionStackTrace { get; set; } = "";
    }
}
