// Part of the ODP.NET stand-in (see OracleConnection.cs): hands an Oracle statement's text over to
// MariaDB, which runs in sql-mode=ORACLE. The text is walked token by token; string literals,
// quoted identifiers and comments are never rewritten inside. Only these changes are made:
//  - a bind marker :name (not :=) becomes @pN, N counting the markers in order of appearance;
//    a literal subscript :name(3) picks element 3 of an array value;
//  - the USER pseudo-column becomes the connection's Oracle user name as a literal (as a select-list
//    item it keeps the column name USER);
//  - SYSTIMESTAMP becomes CURRENT_TIMESTAMP (MariaDB has no SYSTIMESTAMP);
//  - an identifier holding # (SERIAL#) is double-quoted in upper case, since # starts a comment in MariaDB;
//  - a backslash in a string literal is doubled (MariaDB reads it as an escape, Oracle does not);
//  - a -- comment is dropped (MariaDB needs a space after --).
// Then the (+) outer join, INSTR with a start position, one-argument TO_DATE and TO_CHAR, date +/- days
// and MERGE are written over (OracleJoinText.cs);
// other Oracle-only syntax is passed as it is.
using System.Collections.Generic;
using System.Text;

namespace Oracle.ManagedDataAccess.Client
{
    internal sealed class OracleSqlText
    {
        internal string gcText;
        internal readonly List<string> gaNames = new List<string>();
        internal readonly List<int> gaSubscripts = new List<int>();
        // Identifiers written in double quotes: result columns of these names keep their case.
        internal readonly HashSet<string> gaQuoted = new HashSet<string>();

        internal static OracleSqlText Rewrite(string tcSql, string tcOracleUser)
        {
            var loResult = new OracleSqlText();
            var loText = new StringBuilder();
            var loParens = new Stack<bool>();
            string lcSql = tcSql ?? string.Empty;
            string lcPrev = string.Empty;
            int n = lcSql.Length;
            int i = 0;
            while (i < n)
            {
                char c = lcSql[i];
                char lcNext = i + 1 < n ? lcSql[i + 1] : '\0';
                if (c == '\'')
                {
                    int j = i + 1;
                    while (j < n && !(lcSql[j] == '\'' && !(j + 1 < n && lcSql[j + 1] == '\'')))
                    {
                        j += lcSql[j] == '\'' ? 2 : 1;
                    }
                    j = j < n ? j + 1 : n;
                    loText.Append(lcSql.Substring(i, j - i).Replace("\\", "\\\\"));
                    lcPrev = "'";
                    i = j;
                }
                else if (c == '"')
                {
                    int j = lcSql.IndexOf('"', i + 1);
                    j = j < 0 ? n : j + 1;
                    loResult.gaQuoted.Add(lcSql.Substring(i + 1, System.Math.Max(0, j - i - 2)));
                    loText.Append(lcSql, i, j - i);
                    lcPrev = "\"";
                    i = j;
                }
                else if (c == '-' && lcNext == '-')
                {
                    int j = lcSql.IndexOf('\n', i);
                    loText.Append(' ');
                    i = j < 0 ? n : j;
                }
                else if (c == '/' && lcNext == '*')
                {
                    int j = lcSql.IndexOf("*/", i + 2);
                    j = j < 0 ? n : j + 2;
                    loText.Append(lcSql, i, j - i);
                    i = j;
                }
                else if (c == ':' && IsWordChar(lcNext))
                {
                    int j = i + 1;
                    while (j < n && IsWordChar(lcSql[j]))
                    {
                        j++;
                    }
                    string lcName = lcSql.Substring(i + 1, j - i - 1);
                    int lnSubscript = 0;
                    int k = j + 1;
                    while (j < n && lcSql[j] == '(' && k < n && char.IsDigit(lcSql[k]))
                    {
                        k++;
                    }
                    if (k > j + 1 && k < n && lcSql[k] == ')')
                    {
                        lnSubscript = int.Parse(lcSql.Substring(j + 1, k - j - 1));
                        j = k + 1;
                    }
                    loText.Append("@p").Append(loResult.gaNames.Count);
                    loResult.gaNames.Add(lcName);
                    loResult.gaSubscripts.Add(lnSubscript);
                    lcPrev = ":";
                    i = j;
                }
                else if (char.IsLetter(c) || c == '_')
                {
                    int j = i;
                    while (j < n && IsWordChar(lcSql[j]))
                    {
                        j++;
                    }
                    string lcWord = lcSql.Substring(i, j - i);
                    char lcAfter = NextChar(lcSql, j);
                    if (lcWord.IndexOf('#') >= 0)
                    {
                        loText.Append('"').Append(lcWord.ToUpperInvariant()).Append('"');
                    }
                    else if (lcWord.ToUpperInvariant() == "USER" && lcPrev != "." && lcAfter != '(' && lcAfter != '.')
                    {
                        loText.Append('\'').Append(tcOracleUser.Replace("'", "''")).Append('\'');
                        bool llSelectItem = (lcPrev == "select" || lcPrev == "distinct" || lcPrev == ",")
                            && (lcAfter == ',' || NextWord(lcSql, j) == "from")
                            && (loParens.Count == 0 || loParens.Peek());
                        if (llSelectItem)
                        {
                            loText.Append(" \"USER\"");
                        }
                    }
                    else
                    {
                        loText.Append(lcWord.ToUpperInvariant() == "SYSTIMESTAMP" ? "CURRENT_TIMESTAMP" : lcWord);
                    }
                    lcPrev = lcWord.ToLowerInvariant();
                    i = j;
                }
                else if (char.IsDigit(c))
                {
                    int j = i;
                    while (j < n && (IsWordChar(lcSql[j]) || lcSql[j] == '.'))
                    {
                        j++;
                    }
                    loText.Append(lcSql, i, j - i);
                    lcPrev = "0";
                    i = j;
                }
                else
                {
                    if (c == '(')
                    {
                        loParens.Push(NextWord(lcSql, i + 1) == "select");
                    }
                    else if (c == ')' && loParens.Count > 0)
                    {
                        loParens.Pop();
                    }
                    if (!char.IsWhiteSpace(c))
                    {
                        lcPrev = c.ToString();
                    }
                    loText.Append(c);
                    i++;
                }
            }
            loResult.gcText = OracleJoinText.Rewrite(loText.ToString());
            return loResult;
        }

        private static bool IsWordChar(char c)
        {
            return char.IsLetterOrDigit(c) || c == '_' || c == '$' || c == '#';
        }

        private static char NextChar(string tcSql, int tnFrom)
        {
            while (tnFrom < tcSql.Length && char.IsWhiteSpace(tcSql[tnFrom]))
            {
                tnFrom++;
            }
            return tnFrom < tcSql.Length ? tcSql[tnFrom] : '\0';
        }

        private static string NextWord(string tcSql, int tnFrom)
        {
            while (tnFrom < tcSql.Length && char.IsWhiteSpace(tcSql[tnFrom]))
            {
                tnFrom++;
            }
            int j = tnFrom;
            while (j < tcSql.Length && IsWordChar(tcSql[j]))
            {
                j++;
            }
            return tcSql.Substring(tnFrom, j - tnFrom).ToLowerInvariant();
        }
    }
}
