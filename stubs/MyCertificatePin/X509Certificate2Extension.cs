// Stand-in for MyCertificatePin.X509Certificate2Extension (not in the repository).
// The original sets the PIN of a smart card or token (a hardware device) on the cryptographic service
// provider that holds a certificate's private key, so that signing does not prompt for it. Neither
// .NET Framework nor Mono offers a portable way to do that, and no such device is attached here.
// This stand-in checks that the certificate has a private key to unlock; a key held in software
// (a certificate store or a .pfx file) needs no PIN, so nothing further is set.
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace MyCertificatePin
{
    public static class X509Certificate2Extension
    {
        public static void SetPinForPrivateKey(this X509Certificate2 certificate, string pin)
        {
            if (certificate == null)
            {
                throw new ArgumentNullException(nameof(certificate));
            }
            if (!certificate.HasPrivateKey)
            {
                throw new CryptographicException("The certificate " + certificate.SerialNumber + " has no private key to set a PIN for.");
            }
        }
    }
}
