// Part of the ODP.NET stand-in (see OracleConnection.cs): Oracle-only forms that MariaDB 10.11
// does not take, or runs otherwise, written over after OracleSqlText has done its rewrite:
//  - the (+) outer join: in each query block whose FROM list is comma-separated and whose WHERE
//    clause is a chain of AND conditions, a table whose columns carry (+) becomes
//    LEFT JOIN table ON (its (+) conditions, marker removed); the other tables are CROSS JOINed in
//    their order, the remaining conditions stay in WHERE. A block with a top-level OR or with
//    ANSI joins already is left as it is;
//  - INSTR(string, substring, position[, 1]) becomes LOCATE(substring, string, position);
//  - TO_DATE(string) gets the default format: TO_DATE(string, NULL) (the schema's TO_DATE takes two arguments);
//  - TO_CHAR(x) becomes CONCAT(x), the text of x (MariaDB's TO_CHAR refuses a number and answers NULL for a string);
//  - SYSDATE, TO_DATE(...) or TRUNC(...) +/- a number adds days: (date +/- INTERVAL number DAY);
//  - MERGE INTO target USING DUAL [alias]|table alias|(select ...) alias ON (condition) WHEN MATCHED THEN UPDATE SET ...
//    [WHERE ...] WHEN NOT MATCHED THEN INSERT (columns) VALUES (values) becomes the UPDATE of the target rows
//    that match, then the INSERT of each source row that matches none (MariaDB has no MERGE).
// String literals and quoted identifiers are skipped when looking for keywords.
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace Oracle.ManagedDataAccess.Client
{
    internal static class OracleJoinText
    {
        private static readonly Regex moMarker = new Regex(@"\(\s*\+\s*\)");
        private static readonly Regex moDate = new Regex(@"(?<![\w$#@.])(sysdate(?![\w$#@])|to_date\s*\(|trunc\s*\()", RegexOptions.IgnoreCase);
        private static readonly Regex moDays = new Regex(@"\G\s*([-+])\s*(\d+(\.\d+)?)(?![\w$#@.*/])");
        private static readonly Regex moMerge = new Regex(@"^\s*merge\s+into\s+([\w$#@.]+)(\s+[\w$#@]+)??\s+using\s", RegexOptions.IgnoreCase);

        internal static string Rewrite(string tcSql)
        {
            string lcSql = tcSql;
            if (lcSql.IndexOf("instr", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                lcSql = RewriteInstr(lcSql);
            }
            if (lcSql.IndexOf("to_date", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                lcSql = RewriteOneArgument(lcSql, "to_date", "TO_DATE", ", NULL");
            }
            if (lcSql.IndexOf("to_char", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                lcSql = RewriteOneArgument(lcSql, "to_char", "CONCAT", "");
            }
            lcSql = RewriteDays(lcSql);
            if (moMarker.IsMatch(lcSql))
            {
                lcSql = RewriteJoins(lcSql);
            }
            return moMerge.IsMatch(lcSql) ? RewriteMerge(lcSql) : lcSql;
        }

        // Depth of each character (0 = top level), -1 inside a literal or quoted name.
        private static int[] Depths(string tcSql)
        {
            var laDepth = new int[tcSql.Length];
            int lnDepth = 0;
            char lcQuote = '\0';
            for (int i = 0; i < tcSql.Length; i++)
            {
                char c = tcSql[i];
                if (lcQuote != '\0')
                {
                    laDepth[i] = -1;
                    if (c == lcQuote)
                    {
                        lcQuote = '\0';
                    }
                    continue;
                }
                if (c == '\'' || c == '"')
                {
                    lcQuote = c;
                    laDepth[i] = -1;
                    continue;
                }
                if (c == ')')
                {
                    lnDepth--;
                }
                laDepth[i] = lnDepth;
                if (c == '(')
                {
                    lnDepth++;
                }
            }
            return laDepth;
        }

        private static bool IsWord(char c)
        {
            return char.IsLetterOrDigit(c) || c == '_' || c == '$' || c == '#' || c == '@';
        }

        // Top-level (depth tnDepth) positions of a keyword (a word, or words separated by blanks).
        private static List<int> Find(string tcSql, int[] taDepth, string tcWord, int tnDepth)
        {
            var laFound = new List<int>();
            var loWord = new Regex(@"(?<![\w$#@])" + tcWord.Replace(" ", @"\s+") + @"(?![\w$#@])", RegexOptions.IgnoreCase);
            foreach (Match loMatch in loWord.Matches(tcSql))
            {
                if (taDepth[loMatch.Index] == tnDepth)
                {
                    laFound.Add(loMatch.Index);
                }
            }
            return laFound;
        }

        // The ')' that closes the '(' at tnOpen (tcSql.Length where none does); the commas at its own level go into taCommas.
        private static int Close(string tcSql, int[] taDepth, int tnOpen, List<int> taCommas = null)
        {
            int lnClose = tnOpen + 1;
            while (lnClose < tcSql.Length && !(tcSql[lnClose] == ')' && taDepth[lnClose] == taDepth[tnOpen]))
            {
                if (taCommas != null && tcSql[lnClose] == ',' && taDepth[lnClose] == taDepth[tnOpen] + 1)
                {
                    taCommas.Add(lnClose);
                }
                lnClose++;
            }
            return lnClose;
        }

        // Splits at top-level commas (or at the given keyword positions of tnLength characters).
        private static List<string> Split(string tcSql, int[] taDepth, int tnFrom, int tnTo, List<int> taAt, int tnLength)
        {
            var laParts = new List<string>();
            int lnStart = tnFrom;
            foreach (int lnAt in taAt)
            {
                if (lnAt < tnFrom || lnAt >= tnTo)
                {
                    continue;
                }
                laParts.Add(tcSql.Substring(lnStart, lnAt - lnStart));
                lnStart = lnAt + tnLength;
            }
            laParts.Add(tcSql.Substring(lnStart, tnTo - lnStart));
            return laParts;
        }

        private static string RewriteJoins(string tcSql)
        {
            // Subqueries first, innermost by recursion.
            int[] laDepth = Depths(tcSql);
            var loText = new StringBuilder();
            int lnCopied = 0;
            for (int i = 0; i < tcSql.Length; i++)
            {
                if (tcSql[i] != '(' || laDepth[i] != 0)
                {
                    continue;
                }
                int j = Close(tcSql, laDepth, i);
                string lcInner = tcSql.Substring(i + 1, Math.Max(0, Math.Min(j, tcSql.Length) - i - 1));
                if (lcInner.TrimStart().StartsWith("select", StringComparison.OrdinalIgnoreCase) && moMarker.IsMatch(lcInner))
                {
                    loText.Append(tcSql, lnCopied, i + 1 - lnCopied).Append(RewriteJoins(lcInner));
                    lnCopied = Math.Min(j, tcSql.Length);
                }
                i = j;
            }
            loText.Append(tcSql, lnCopied, tcSql.Length - lnCopied);
            string lcSql = loText.ToString();

            // Then each block of a UNION / MINUS / INTERSECT at this level.
            laDepth = Depths(lcSql);
            var loSets = new Regex(@"(?<![\w$#@])(union\s+all|union|minus|intersect)(?![\w$#@])", RegexOptions.IgnoreCase);
            var loResult = new StringBuilder();
            int lnStart = 0;
            foreach (Match loMatch in loSets.Matches(lcSql))
            {
                if (laDepth[loMatch.Index] != 0)
                {
                    continue;
                }
                loResult.Append(RewriteBlock(lcSql.Substring(lnStart, loMatch.Index - lnStart))).Append(loMatch.Value);
                lnStart = loMatch.Index + loMatch.Length;
            }
            loResult.Append(RewriteBlock(lcSql.Substring(lnStart)));
            return loResult.ToString();
        }

        private static string RewriteBlock(string tcBlock)
        {
            int[] laDepth = Depths(tcBlock);
            bool llMarked = false;
            foreach (Match loMatch in moMarker.Matches(tcBlock))
            {
                llMarked |= laDepth[loMatch.Index] == 0;
            }
            List<int> laFrom = Find(tcBlock, laDepth, "from", 0);
            List<int> laWhere = Find(tcBlock, laDepth, "where", 0);
            if (!llMarked || laFrom.Count != 1 || laWhere.Count != 1 || laWhere[0] < laFrom[0]
                || Find(tcBlock, laDepth, "or", 0).Count > 0 || Find(tcBlock, laDepth, "join", 0).Count > 0)
            {
                return tcBlock;
            }
            int lnFrom = laFrom[0] + 4;
            int lnWhere = laWhere[0];
            int lnEnd = tcBlock.Length;
            foreach (string lcEnd in new[] { "group by", "order by", "having", "connect by", "start with", "for update" })
            {
                foreach (int lnAt in Find(tcBlock, laDepth, lcEnd, 0))
                {
                    if (lnAt > lnWhere && lnAt < lnEnd)
                    {
                        lnEnd = lnAt;
                    }
                }
            }
            var laCommas = new List<int>();
            for (int i = lnFrom; i < lnWhere; i++)
            {
                if (tcBlock[i] == ',' && laDepth[i] == 0)
                {
                    laCommas.Add(i);
                }
            }
            List<string> laTables = Split(tcBlock, laDepth, lnFrom, lnWhere, laCommas, 1);
            List<string> laConditions = Split(tcBlock, laDepth, lnWhere + 5, lnEnd, Find(tcBlock, laDepth, "and", 0), 3);

            // The alias of each FROM item is its last word.
            var laAliases = new List<string>();
            foreach (string lcTable in laTables)
            {
                string lcItem = lcTable.Trim();
                int k = lcItem.Length;
                while (k > 0 && IsWord(lcItem[k - 1]))
                {
                    k--;
                }
                laAliases.Add(lcItem.Substring(k).ToUpperInvariant());
            }
            var laOn = new List<string>[laTables.Count];
            var laWhereKept = new List<string>();
            foreach (string lcCondition in laConditions)
            {
                Match loMarker = moMarker.Match(lcCondition);
                if (!loMarker.Success)
                {
                    laWhereKept.Add(lcCondition.Trim());
                    continue;
                }
                // The column written just before (+) is alias.column: its alias is the outer table.
                string lcBefore = lcCondition.Substring(0, loMarker.Index).TrimEnd();
                int k = lcBefore.Length;
                while (k > 0 && (IsWord(lcBefore[k - 1]) || lcBefore[k - 1] == '.'))
                {
                    k--;
                }
                string lcColumn = lcBefore.Substring(k);
                int lnDot = lcColumn.LastIndexOf('.');
                int lnTable = lnDot > 0 ? laAliases.IndexOf(lcColumn.Substring(0, lnDot).ToUpperInvariant()) : -1;
                if (lnTable < 0)
                {
                    return tcBlock;
                }
                (laOn[lnTable] = laOn[lnTable] ?? new List<string>()).Add(moMarker.Replace(lcCondition, " ").Trim());
            }
            var loFrom = new StringBuilder(" ");
            bool llFirst = true;
            for (int t = 0; t < laTables.Count; t++)
            {
                if (laOn[t] == null)
                {
                    loFrom.Append(llFirst ? "" : " CROSS JOIN ").Append(laTables[t].Trim());
                    llFirst = false;
                }
            }
            if (llFirst)
            {
                return tcBlock;
            }
            for (int t = 0; t < laTables.Count; t++)
            {
                if (laOn[t] != null)
                {
                    loFrom.Append(" LEFT JOIN ").Append(laTables[t].Trim()).Append(" ON (").Append(string.Join(" and ", laOn[t])).Append(')');
                }
            }
            loFrom.Append(laWhereKept.Count > 0 ? " where " + string.Join(" and ", laWhereKept) + " " : " ");
            return tcBlock.Substring(0, lnFrom) + loFrom + tcBlock.Substring(lnEnd);
        }

        // INSTR(s, sub, pos[, 1]) -> LOCATE(sub, s, pos); other forms stay.
        private static string RewriteInstr(string tcSql)
        {
            int[] laDepth = Depths(tcSql);
            var loCall = new Regex(@"(?<![\w$#@.])instr\s*\(", RegexOptions.IgnoreCase);
            var loText = new StringBuilder();
            int lnCopied = 0;
            foreach (Match loMatch in loCall.Matches(tcSql))
            {
                if (laDepth[loMatch.Index] < 0 || loMatch.Index < lnCopied)
                {
                    continue;
                }
                int lnOpen = loMatch.Index + loMatch.Length - 1;
                var laCommas = new List<int>();
                int lnClose = Close(tcSql, laDepth, lnOpen, laCommas);
                if (lnClose >= tcSql.Length || laCommas.Count < 2 || laCommas.Count > 3)
                {
                    continue;
                }
                List<string> laArgs = Split(tcSql, laDepth, lnOpen + 1, lnClose, laCommas, 1);
                if (laArgs.Count == 4 && laArgs[3].Trim() != "1")
                {
                    continue;
                }
                loText.Append(tcSql, lnCopied, loMatch.Index - lnCopied)
                    .Append("LOCATE(").Append(RewriteInstr(laArgs[1])).Append(',').Append(RewriteInstr(laArgs[0]))
                    .Append(',').Append(RewriteInstr(laArgs[2])).Append(')');
                lnCopied = lnClose + 1;
            }
            loText.Append(tcSql, lnCopied, tcSql.Length - lnCopied);
            return loText.ToString();
        }
    
        // A one-argument call of tcFunction becomes tcCall(argument tcAdded); calls with more arguments stay.
        private static string RewriteOneArgument(string tcSql, string tcFunction, string tcCall, string tcAdded)
        {
            int[] laDepth = Depths(tcSql);
            var loCall = new Regex(@"(?<![\w$#@.])" + tcFunction + @"\s*\(", RegexOptions.IgnoreCase);
            var loText = new StringBuilder();
            int lnCopied = 0;
            foreach (Match loMatch in loCall.Matches(tcSql))
            {
                if (laDepth[loMatch.Index] < 0 || loMatch.Index < lnCopied)
                {
                    continue;
                }
                int lnOpen = loMatch.Index + loMatch.Length - 1;
                var laCommas = new List<int>();
                int lnClose = Close(tcSql, laDepth, lnOpen, laCommas);
                if (lnClose >= tcSql.Length || laCommas.Count > 0)
                {
                    continue;
                }
                loText.Append(tcSql, lnCopied, loMatch.Index - lnCopied).Append(tcCall)
                    .Append(tcSql, lnOpen, lnClose - lnOpen).Append(tcAdded);
                lnCopied = lnClose;
            }
            loText.Append(tcSql, lnCopied, tcSql.Length - lnCopied);
            return loText.ToString();
        }

        // SYSDATE, TO_DATE(...) or TRUNC(...) followed by +/- a number -> (date +/- INTERVAL number DAY).
        private static string RewriteDays(string tcSql)
        {
            int[] laDepth = Depths(tcSql);
            var loText = new StringBuilder();
            int lnCopied = 0;
            foreach (Match loMatch in moDate.Matches(tcSql))
            {
                if (laDepth[loMatch.Index] < 0 || loMatch.Index < lnCopied)
                {
                    continue;
                }
                int lnEnd = loMatch.Index + loMatch.Length;
                if (tcSql[lnEnd - 1] == '(')
                {
                    lnEnd = Math.Min(Close(tcSql, laDepth, lnEnd - 1) + 1, tcSql.Length);
                }
                Match loDays = moDays.Match(tcSql, lnEnd);
                if (!loDays.Success)
                {
                    continue;
                }
                loText.Append(tcSql, lnCopied, loMatch.Index - lnCopied).Append('(')
                    .Append(RewriteDays(tcSql.Substring(loMatch.Index, lnEnd - loMatch.Index)))
                    .Append(' ').Append(loDays.Groups[1].Value).Append(" INTERVAL ").Append(loDays.Groups[2].Value).Append(" DAY)");
                lnCopied = loDays.Index + loDays.Length;
            }
            loText.Append(tcSql, lnCopied, tcSql.Length - lnCopied);
            return loText.ToString();
        }

        // MERGE -> UPDATE target[, source] SET ... WHERE (on) [AND (where)]; then
        // INSERT INTO target (columns) SELECT values FROM source WHERE NOT EXISTS (SELECT 1 FROM target WHERE (on)).
        private static string RewriteMerge(string tcSql)
        {
            Match loHead = moMerge.Match(tcSql);
            int[] laDepth = Depths(tcSql);
            int lnOn = Find(tcSql, laDepth, "on", 0).Find(i => i > loHead.Length);
            List<int> laUpdate = Find(tcSql, laDepth, "when matched then", 0);
            List<int> laInsert = Find(tcSql, laDepth, "when not matched then", 0);
            if (lnOn == 0 || laUpdate.Count + laInsert.Count == 0)
            {
                return tcSql;
            }
            string lcTarget = loHead.Groups[1].Value + loHead.Groups[2].Value;
            string lcSource = tcSql.Substring(loHead.Length, lnOn - loHead.Length).Trim();
            bool llDual = Regex.IsMatch(lcSource, @"^dual(?![\w$#@])", RegexOptions.IgnoreCase);
            lcSource = llDual ? "DUAL" : lcSource;
            int lnUpdate = laUpdate.Count > 0 ? laUpdate[0] : tcSql.Length;
            int lnInsert = laInsert.Count > 0 ? laInsert[0] : tcSql.Length;
            string lcOn = tcSql.Substring(lnOn + 2, Math.Min(lnUpdate, lnInsert) - lnOn - 2).Trim();
            var laStatements = new List<string>();
            if (lnUpdate < tcSql.Length)
            {
                string lcUpdate = Clause(tcSql, lnUpdate, lnInsert);
                int[] laClause = Depths(lcUpdate);
                int lnSet = Find(lcUpdate, laClause, "set", 0)[0] + 3;
                List<int> laWhere = Find(lcUpdate, laClause, "where", 0);
                int lnWhere = laWhere.Count > 0 ? laWhere[0] : lcUpdate.Length;
                laStatements.Add("UPDATE " + lcTarget + (llDual ? "" : ", " + lcSource)
                    + " SET " + lcUpdate.Substring(lnSet, lnWhere - lnSet).Trim() + " WHERE " + lcOn
                    + (lnWhere < lcUpdate.Length ? " AND (" + lcUpdate.Substring(lnWhere + 5).Trim() + ")" : ""));
            }
            if (lnInsert < tcSql.Length)
            {
                string lcInsert = Clause(tcSql, lnInsert, lnUpdate);
                int lnValues = Find(lcInsert, Depths(lcInsert), "values", 0)[0];
                int lnColumns = lcInsert.IndexOf('(');
                string lcValues = lcInsert.Substring(lnValues + 6).Trim();
                laStatements.Add("INSERT INTO " + loHead.Groups[1].Value + " "
                    + Regex.Replace(lcInsert.Substring(lnColumns, lnValues - lnColumns), @"[\w$#@]+\.", "")
                    + " SELECT " + lcValues.Substring(1, lcValues.Length - 2) + " FROM " + lcSource
                    + " WHERE NOT EXISTS (SELECT 1 FROM " + lcTarget + " WHERE " + lcOn + ")");
            }
            return string.Join("; ", laStatements);
        }

        // The text of a MERGE clause after its WHEN ... THEN, up to the other clause (or the end).
        private static string Clause(string tcSql, int tnAt, int tnOther)
        {
            string lcClause = tcSql.Substring(tnAt, (tnOther > tnAt ? tnOther : tcSql.Length) - tnAt);
            return lcClause.Substring(lcClause.IndexOf("then", StringComparison.OrdinalIgnoreCase) + 4);
        }
    }
}
