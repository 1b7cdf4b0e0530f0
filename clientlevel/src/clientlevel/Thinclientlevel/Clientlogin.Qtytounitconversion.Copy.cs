/*
 * Converts a traded quantity into a source quantity by picking a formula from the pair of trading
 * unit and measurement unit, mostly scaling by tnBaseunit and a fixed divisor. Any exception is
 * reported through the supplied Cliole object: it builds an error message, closes its connection
 * if open, writes the error log and returns 0.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Text.RegularExpressions;
using System.Web;
using System.Reflection;
namespace clientlevel.Thinclientlevel
{
    public partial class Clientlogin : BLL.BllDisposable
    {
		//========================================
		//This Function is used to Find Qtytounitconversion

		public double Qtytounitconversion(double tnQuantity, string tcUnitofTrading, string tcUnitofmeasurement, double tnBaseunit, string tcOperationtype, Cliole loLdcommon)
		{
			try
			{



				double lnSourceQuantity = 0.00;
				lnSourceQuantity = 0.00;

				// Matching is exact and case-sensitive after trimming, and a null unit string
				// throws and so ends in the catch with a result of 0.
				switch (tcUnitofTrading.Trim())
				{


					case "KILOGRAM(KG)":
						switch (tcUnitofmeasurement.Trim())
						{
							case "COUNT":
								lnSourceQuantity = tnQuantity * tnBaseunit / 1000.00;
								break;
							case "GRAM(G)":
								lnSourceQuantity = tnQuantity * tnBaseunit / 10.00;
								break;
						}
						// A measurement unit that matches no inner case leaves the result at 0;
						// the same holds in the other nested switches and if blocks.
						break;
					case "LITRE/MILLILITRE(L/ML)":

						switch (tcUnitofmeasurement.Trim())
						{
							case "GRAM(G)":
								lnSourceQuantity = tnQuantity * tnBaseunit / 1.7;
								break;
							case "MILLILITRE(ML)":
								lnSourceQuantity = tnQuantity * tnBaseunit / 500.00;
								break;
							case "TABLESPOON(d1t56)":
								// This ignores tnBaseunit and rounds to a whole number, e.g. 10 *
								// 37.3242 / 170 = 2.1955, which gives 2.
								lnSourceQuantity = System.Math.Round(tnQuantity * 37.3242 / 170.00, 0);
								break;
							case "TEACUP(d1t57)":
								lnSourceQuantity = System.Math.Round(tnQuantity * 355.62 / 170.00, 0);
								break;
							case "LITRE/MILLILITRE(L/ML)":
								// Double division by a zero tnBaseunit gives infinity or NaN
								// instead of throwing, so it does not reach the catch.
								lnSourceQuantity = tnQuantity / tnBaseunit;
								break;
						}

						break;

					case "COUNT":
						switch (tcUnitofmeasurement.Trim())
						{
							case "GRAM(G)":
								lnSourceQuantity = tnQuantity * tnBaseunit / 1000.00;
								break;

							case "COUNT":
								lnSourceQuantity = tnQuantity / tnBaseunit;
								break;
						}
						break;

					case "AMUL(AMUL)":

						if (tcUnitofmeasurement.Trim() == "AMUL(AMUL)")
						{
							lnSourceQuantity = tnQuantity * tnBaseunit / 4200.00;
						}
						break;

					case "BAG(BAG)":

						if (tcUnitofmeasurement.Trim() == "BAG(BAG)")
						{
							lnSourceQuantity = tnQuantity / tnBaseunit;
						}
						break;

					default:

						// Base units of 1 or less count as 1, so quantity 5 with base 0.5 gives 5
						// and with base 3 gives 15.
						lnSourceQuantity = tnQuantity * (tnBaseunit > 1.00 ? tnBaseunit : 1.00);

						break;

				}
				return lnSourceQuantity;


			}
			catch (Exception loEx)
			{

				//Find the line number
				int lnError_number = 0;

				// The line number stays 0 unless the stack trace ends with ":line N".
				if (Regex.IsMatch(loEx.StackTrace, @":line ([0-9]+)$"))
				{
					if (Regex.Match(loEx.StackTrace, @":line ([0-9]+)$").Index > 0)
						lnError_number = Convert.ToInt32(Regex.Match(loEx.StackTrace, @":line\s+(\d+)").Groups[1].Value);
				}


				loLdcommon.gcErrormessage = "Error: " + loEx.Message + Environment.NewLine + "At Function: " + MethodBase.GetCurrentMethod().Name + ": Line: " + lnError_number.ToString();

				if (loLdcommon.gcConn.State == ConnectionState.Open) loLdcommon.gcConn.Close();

				loLdcommon.WriteToErrorLog("Qtytounitconversion", loEx.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, "");

				// A failure returns 0 like an unmatched unit pair, so only gcErrormessage tells
				// the two apart.
				return 0.00;
			}
		}
    }
}
