/*
 * Spells out a double as rupee-style words on the Indian scale (Lac, Crore, Arab, Kharab) with an
 * optional Paise part, ending in "Only.". GetNoInWords cuts the whole-number part into fixed digit
 * groups and passes each group to GetDigitInWords, which names a value from 1 to 99. The caller
 * gets the group words joined with their scale names.
 */
using System;

namespace LdMobileBOService
{
    public static class ExtendedMethods
    {
        public static string GetNoInWords(this double amount)
        {
            // The sign is dropped, so -1500 and 1500 give the same words.
            amount = Math.Abs(amount);
            string words = "";
            string paise, units, hundreds, thousands, lakhs, crores, arabs, kharabs;
            // The cast truncates toward zero. If there are more than 13 digits, only the last 13
            // are kept, so the highest digits are lost.
            string digits = ((long)amount).ToString();
            if (digits.Length > 13)
                digits = digits.Substring(digits.Length - 13, 13);
            if (digits.Length < 13)
                digits = digits.PadLeft(13, '0');

            // Group widths are 2,2,2,2,2,1,2, covering all 13 padded digits. For example, 1234567
            // pads to "0000001234567", giving lakhs 12, thousands 34, hundreds 5 and units 67.
            // That yields "Twelve Lac Thirty Four Thousand Five Hundred Sixty Seven Only.".
            kharabs = digits.Substring(0, 2);
            arabs = digits.Substring(2, 2);
            crores = digits.Substring(4, 2);
            lakhs = digits.Substring(6, 2);
            thousands = digits.Substring(8, 2);
            hundreds = digits.Substring(10, 1);
            units = digits.Substring(11, 2);

            if (amount.ToString().Contains("."))
            {
                // The n2 format rounds to two decimals, so 12.5 becomes "12.50" and paise is "50",
                // giving "Fifty Paise".
                string formatted = string.Format("{0:n2}", amount);
                paise = formatted.Substring(formatted.IndexOf('.') + 1);
            }
            else
                paise = "0";
            if (paise.Length > 2)
                paise = paise.Substring(0, 2);

            // A group of zeros is skipped completely, so 100000 gives only "One Lac Only.".
            int part = Convert.ToInt16(kharabs);
            if (part > 0)
                words = GetDigitInWords(part) + " Kharab ";
            part = Convert.ToInt16(arabs);
            if (part > 0)
                words = words + GetDigitInWords(part) + " Arab ";
            part = Convert.ToInt16(crores);
            if (part > 0)
                words = words + GetDigitInWords(part) + " Crore ";
            part = Convert.ToInt16(lakhs);
            if (part > 0)
                words = words + GetDigitInWords(part) + " Lac ";
            part = Convert.ToInt16(thousands);
            if (part > 0)
                words = words + GetDigitInWords(part) + " Thousand ";
            part = Convert.ToInt16(hundreds);
            if (part > 0)
                words = words + GetDigitInWords(part) + " Hundred ";
            part = Convert.ToInt16(units);
            if (part > 0)
                words = words + GetDigitInWords(part) + " ";
            part = Convert.ToInt16(paise);
            if (part > 0)
                words = words + " and " + GetDigitInWords(part) + " Paise ";
            words += "Only.";
            return words;
        }

        /// <summary>
        /// Returns an empty string for 0 or any negative number. A value above 99 is cut to its
        /// last two digits, so 345 is named as 45.
        /// </summary>
        public static string GetDigitInWords(int number)
        {
            if (number < 1)
                return "";

            string words = "";
            if (number.ToString().Length > 2)
                number = Convert.ToInt32(number.ToString().Substring(number.ToString().Length - 2, 2));

            string[] ones = new string[]
            {
                "", "One", "Two", "Three", "Four", "Five", "Six", "Seven", "Eight", "Nine",
                "Ten", "Eleven", "Twelve", "Thirteen", "Fourteen", "Fifteen", "Sixteen", "Seventeen", "Eighteen", "Nineteen"
            };
            string[] tens = new string[]
            {
                "", "", "Twenty", "Thirty", "Forty", "Fifty", "Sixty", "Seventy", "Eighty", "Ninety"
            };

            // From 20 up, the tens word and the ones word are joined with a space. Round tens such
            // as 40 therefore end in a trailing space ("Forty ").
            if (number < 20)
                words = ones[number];
            else
            {
                string tensDigit = number.ToString().Substring(0, 1);
                words = tens[Convert.ToInt32(tensDigit)];
                string unitsDigit = number.ToString().Substring(1, 1);
                words = words + " " + ones[Convert.ToInt32(unitsDigit)];
            }
            return words;
        }
    }
}
