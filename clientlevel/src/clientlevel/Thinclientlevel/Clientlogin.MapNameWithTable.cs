/*
 * Rebuilds a word from an encoded string by table substitution: the first character picks a
 * rotation of one resource key, and each later character found in a second key becomes the
 * character at the same position in the rotated key. Errors, including empty or null input, are
 * reported through cliole and return null.
 */
using System;
using System.Text;
using Oracle.ManagedDataAccess.Client;
using Oracle.ManagedDataAccess.Types;
using Microsoft.VisualBasic;
using System.Data.SqlClient;
using Chilkat;
using BLL;
using clientlevel.Thinclientlevel;
using static Resources.StringDecoder;

namespace clientlevel.Thinclientlevel {
    public partial class Clientlogin : BllDisposable {

        /// <summary>
        /// This function use to Converts Encoding String to word
        /// </summary>
        /// <param name="InStr"></param>
        /// <param name="key"></param>
        /// <param name="cliole"></param>
        /// <returns></returns>
        private string MapNameWithTable(string InStr, int key, Cliole cliole) {
            try {
                string sKey1 = null;
                string sKey2 = null;
                string sKey3 = null;
                int iKeyPos = 0;
                int iSkip = 0;
                int iPos = 0;
                string sChar = null;
                int iCharPos = 0;
                string sNew = null;


                sKey1 = ReadResourceString(498637);
                sKey2 = ReadResourceString(498756);
                // The first character only selects the rotation and never reaches the output;
                // InStr is 1-based and returns 0 when absent.
                iKeyPos = Strings.InStr(sKey1, InStr.Substring(0, 1), CompareMethod.Binary);
                // Doubling lets the 59-character window wrap, so a match near the end continues
                // from the key's start.
                sKey1 = sKey1 + sKey1;
                if (iKeyPos > 0) {
                    sKey1 = sKey1.Substring(iKeyPos - 1, 59);
                }

                sNew = "";

                iSkip = Strings.Len(InStr) - 1;

                // Starting at index 1 skips the selector character.
                for (iPos = 1; iPos <= iSkip; iPos++) {
                    sChar = Strings.UCase(InStr.Substring(iPos, 1));
                    iCharPos = Strings.InStr(sKey2, sChar, CompareMethod.Binary);
                    if (iCharPos != 0) {
                        // iCharPos is 1-based, hence minus one; if no selector matched, the
                        // doubled, unrotated key is used.
                        sNew += sKey1.Substring(iCharPos - 1, 1);
                    }

                    else {
                        sNew += sChar;
                    }
                }


                // Proper case lowercases all but each word's first letter, undoing the
                // per-character UCase.
                sNew = Strings.StrConv(sNew, VbStrConv.ProperCase);
                return sNew;
            }
            catch (Exception ex) {
                cliole.ExceptionError(ex, ReadResourceString(4495), ReadResourceString(498875));
                return null;
            }


        }


    }

}
