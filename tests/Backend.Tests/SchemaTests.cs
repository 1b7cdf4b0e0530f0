using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection.Emit;
using System.Reflection.Metadata;
using System.Reflection.Metadata.Ecma335;
using System.Reflection.PortableExecutable;
using System.Text.RegularExpressions;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// Keeps db/schema.sql whole: every table and column that the plain SQL of the built code names
    /// (the string literals of the three built assemblies, read method by method) stands in the database stand-in.
    /// Columns are checked where the SQL ties them to a table: alias.column, INSERT column lists,
    /// UPDATE ... SET and the plain columns of a select whose tables are all known; sequences where the SQL takes their nextval or currval;
    /// routines called by their schema's name.  SQL behind the hidden strings is not known.
    /// </summary>
    public class SchemaTests
    {
        static readonly string[] Assemblies = { "clientlevel.dll", "TelteZa.dll", "ZendaDor.dll" };

        const string Name = @"[a-z_][\w$#]*";
        const string Table = "(" + Name + @"(?:\." + Name + @")?)";
        const string Alias = @"(?:\s+(?:as\s+)?(?!(?:where|on|set|inner|left|right|full|outer|cross|join|group|order|union|minus|values|select|connect|start|having|using|partition|for|with)\b)(" + Name + @"))?(?![\w$#.])";
        static readonly Regex Statement = new Regex(@"^\s*(select|insert|update|delete|with|merge|begin|declare)\b");
        static readonly Regex Sqlish = new Regex(@"\bselect\b[\s\S]*\bfrom\b|\binsert\s+into\b|\bupdate\s+" + Table + @"(\s+\w+)?\s+set\b|\bdelete\s+from\b|^\s*from\s+\S+\s+\S|^\s*,.*\bfrom\s+\S|^\s*((left|right|inner|full)\s+)?(outer\s+)?join\s");
        static readonly Regex Continuation = new Regex(@"^\s*([()]|(from|join|left|right|inner|full|where|and|or|on|set|values|order|group|having|union|minus)\b)");
        static readonly Regex TableRef = new Regex(@"\b(from|join|into|update)\s+" + Table + Alias);
        static readonly Regex NextTable = new Regex(@"\G\s*,\s*" + Table + @"(?!\s*\()" + Alias);
        static readonly Regex SelectInto = new Regex(@"\bselect\b((?!\b(from|insert)\b).)*$");   // select ... into a variable
        static readonly Regex Subquery = new Regex(@"\bwith\s+(" + Name + @")\s+as\b|(" + Name + @")\s+as\s*\(\s*select\b");
        static readonly Regex Dotted = new Regex(@"(?<![\w$#.:])(" + Name + @")\.(" + Name + @")(?![\w$#.]|\s*\()");
        static readonly Regex Sequence = new Regex(@"(?<![\w$#.:])(" + Table + @")\.(nextval|currval)\b");
        static readonly Regex Routine = new Regex(@"(?<![\w$#.:])(" + Name + @")\.(" + Name + @")(?=(\." + Name + @")?\s*\(|(\." + Name + @")?\s*$)");
        static readonly HashSet<string> NotTables = new HashSet<string>("dual set left right inner full outer cross join where on select group order".Split(' '));
        static readonly HashSet<string> NotColumns = new HashSet<string>(("sysdate systimestamp rownum rowid user uid level null nextval currval " +
            "and or not in is like between as distinct all exists case when then else end").Split(' '));
        static readonly Dictionary<short, OperandType> Operands = typeof(OpCodes).GetFields()
            .Select(field => (OpCode)field.GetValue(null)).ToDictionary(code => code.Value, code => code.OperandType);

        [Fact]
        public void Every_table_and_column_of_the_built_sql_stands_in_the_schema()
        {
            var tables = new Dictionary<string, HashSet<string>>();   // "db.table" and "table" -> columns
            foreach (DataRow row in Db.Query("ldbo", "select lower(table_schema), lower(table_name), lower(column_name) from information_schema.columns " +
                "where table_schema not in ('information_schema', 'mysql', 'performance_schema', 'sys')").Rows)
                foreach (string key in new[] { row[0] + "." + row[1], (string)row[1] })
                {
                    if (!tables.TryGetValue(key, out var columns)) tables[key] = columns = new HashSet<string>();
                    columns.Add((string)row[2]);
                }
            foreach (DataRow row in Db.Query("ldbo", "select lower(table_schema), lower(table_name) from information_schema.tables where table_type = @p0", "SEQUENCE").Rows)
                tables[row[0] + "." + row[1]] = tables[(string)row[1]] = new HashSet<string>();

            var methods = Assemblies.SelectMany(assembly => Methods(Path.Combine(Site.Root, "bin", assembly))).ToList();
            var subqueries = new HashSet<string>(methods.SelectMany(literals => literals).SelectMany(literal => Subquery.Matches(literal).Cast<Match>())
                .Select(match => match.Groups[1].Success ? match.Groups[1].Value : match.Groups[2].Value));
            var missing = new SortedDictionary<string, string>();   // name -> the start of a statement that names it
            foreach (var statement in methods.SelectMany(Statements))
                foreach (string name in Names(statement))
                {
                    string[] parts = name.Split(' ');
                    var named = parts[0].Split('|').Where(table => !subqueries.Contains(table)).ToList();
                    if (named.Count == 0) continue;
                    if (parts.Length == 1 ? tables.ContainsKey(named[0]) : named.Any(table => !tables.ContainsKey(table) || tables[table].Contains(parts[1]))) continue;
                    string context = Regex.Replace(string.Join(" ", statement.Select(piece => piece.Text)), @"\s+", " ").Trim();
                    missing[parts.Length == 1 ? named[0] : parts[0] + "." + parts[1]] = context.Substring(0, Math.Min(context.Length, 90));
                }
            // routines called by their schema's name ("ldbo.fn_x(", "ldbo.pk_x.sp_y(", a stored procedure's command text;
            // not in a PL/SQL block, which the stand-in can't run)
            var routines = new HashSet<string>(Db.Query("ldbo", "select lower(routine_schema), lower(routine_name) from information_schema.routines").Rows
                .Cast<DataRow>().Select(row => row[0] + "." + row[1]));
            var databases = new HashSet<string>(tables.Keys.Where(key => key.Contains(".")).Select(key => key.Split('.')[0]));
            foreach (string literal in methods.SelectMany(literals => literals).Where(literal => !Regex.IsMatch(literal, @"^\s*(begin|declare)\b")))
                foreach (Match match in Routine.Matches(literal))
                {
                    string routine = match.Groups[1].Value + "." + match.Groups[2].Value;
                    if (databases.Contains(match.Groups[1].Value) && !tables.ContainsKey(routine) && !routines.Contains(routine)) missing[routine + "()"] = literal.Trim();
                }
            Assert.True(missing.Count == 0, "not in db/schema.sql:\n" + string.Join("\n", missing.Select(name => name.Key + "    in: " + name.Value)));
        }

        /// <summary>The string literals of each method of a built assembly, in the order its code loads them.</summary>
        static IEnumerable<List<string>> Methods(string path)
        {
            using (var pe = new PEReader(File.OpenRead(path)))
            {
                MetadataReader metadata = pe.GetMetadataReader();
                foreach (MethodDefinitionHandle handle in metadata.MethodDefinitions)
                {
                    int address = metadata.GetMethodDefinition(handle).RelativeVirtualAddress;
                    if (address == 0) continue;
                    BlobReader il = pe.GetMethodBody(address).GetILReader();
                    var literals = new List<string>();
                    while (il.RemainingBytes > 0)
                    {
                        short code = il.ReadByte();
                        if (code == 0xFE) code = (short)(0xFE00 | il.ReadByte());
                        switch (Operands[code])
                        {
                            case OperandType.InlineNone: break;
                            case OperandType.ShortInlineBrTarget: case OperandType.ShortInlineI: case OperandType.ShortInlineVar: il.Offset += 1; break;
                            case OperandType.InlineVar: il.Offset += 2; break;
                            case OperandType.InlineI8: case OperandType.InlineR: il.Offset += 8; break;
                            case OperandType.InlineSwitch: int targets = il.ReadInt32(); il.Offset += 4 * targets; break;
                            case OperandType.InlineString: literals.Add(metadata.GetUserString((UserStringHandle)MetadataTokens.Handle(il.ReadInt32())).ToLowerInvariant()); break;
                            default: il.Offset += 4; break;
                        }
                    }
                    if (literals.Count > 0) yield return literals;
                }
            }
        }

        /// <summary>A method's literals cut into statements (a literal that starts one opens the next), quoted text dropped;
        /// a piece is SQL (true) where its own text shows it, else (false) it may be a value or a message.</summary>
        static IEnumerable<List<(string Text, bool Sql)>> Statements(List<string> literals)
        {
            var statement = new List<(string, bool)>();
            foreach (string piece in literals.Select(Unquote))
            {
                // a piece after one that ends with "from" or "join" goes on from that word
                Match after = statement.Count > 0 ? Regex.Match(statement[statement.Count - 1].Item1, @"\b(from|join)\s*$") : Match.Empty;
                string literal = after.Success ? after.Groups[1].Value + " " + piece : piece;
                bool starts = Statement.IsMatch(literal);
                if (starts && statement.Count > 0) { yield return statement; statement = new List<(string, bool)>(); }
                bool sql = starts || Sqlish.IsMatch(literal) || statement.Count > 0 && Continuation.IsMatch(literal);
                if (sql || statement.Count > 0) statement.Add((literal, sql));
            }
            if (statement.Count > 0) yield return statement;
        }

        /// <summary>The tables ("table" or "schema.table") and columns ("table column"; "t1|t2 column" where an alias stands
        /// for either) that one statement names.</summary>
        static IEnumerable<string> Names(List<(string Text, bool Sql)> statement)
        {
            var aliases = new Dictionary<string, HashSet<string>>();
            void Bind(string alias, string table)
            {
                if (!aliases.TryGetValue(alias, out var bound)) aliases[alias] = bound = new HashSet<string>();
                bound.Add(table);
            }
            var names = new List<string>();
            void AddTable(string table, Group alias)
            {
                names.Add(table);
                Bind(table, table);
                Bind(table.Substring(table.LastIndexOf('.') + 1), table);
                if (alias.Success) Bind(alias.Value, table);
            }
            for (int piece = 0; piece < statement.Count; piece++)
                foreach (Match match in TableRef.Matches(statement[piece].Sql ? statement[piece].Text : ""))
                {
                    string sql = statement[piece].Text, table = match.Groups[2].Value;
                    if (NotTables.Contains(table) || match.Groups[1].Value == "into" && SelectInto.IsMatch(sql.Substring(0, match.Index))) continue;
                    string rest = string.Join(" ", new[] { sql.Substring(match.Groups[2].Index + table.Length) }.Concat(statement.Skip(piece + 1).Select(next => next.Text)));
                    Match set = Regex.Match(rest, @"^(\s+\w+)?\s+set\s+(.*?)(\bwhere\b|;|$)");
                    if (match.Groups[1].Value != "into" && rest.TrimStart().StartsWith("(")) continue;   // a function, not a table
                    if (match.Groups[1].Value == "update" && !set.Success) continue;   // a word of a message, not a table
                    AddTable(table, match.Groups[3]);
                    if (match.Groups[1].Value == "into")
                    {
                        Match list = Regex.Match(rest, @"^\s*\(([^()]*)\)\s*(values|select)\b");
                        if (list.Success)
                            foreach (string column in list.Groups[1].Value.Split(','))
                                if (Regex.IsMatch(column.Trim(), "^" + Name + "$")) names.Add(table + " " + column.Trim());
                    }
                    else if (match.Groups[1].Value == "update")
                        foreach (Match column in Regex.Matches(set.Groups[2].Value, @"(?:^|,)\s*(?:\w+\.)?(" + Name + @")\s*="))
                            names.Add(table + " " + column.Groups[1].Value);
                    else if (match.Groups[1].Value == "from")
                        for (Match next = NextTable.Match(sql, match.Index + match.Length); next.Success; next = NextTable.Match(sql, next.Index + next.Length))
                            AddTable(next.Groups[1].Value, next.Groups[2]);
                }
            foreach (var piece in statement)
                foreach (Match match in Sequence.Matches(piece.Text))
                    names.Add(match.Groups[1].Value);
            foreach (var piece in statement)
                foreach (Match match in Dotted.Matches(piece.Text))
                    if (aliases.TryGetValue(match.Groups[1].Value, out var bound) && !aliases.ContainsKey(match.Value) && !NotColumns.Contains(match.Groups[2].Value))
                        names.Add(string.Join("|", bound) + " " + match.Groups[2].Value);

            // a select whose tables are all known (none in a piece that may be a message, none a select of its own):
            // its plain columns and the columns its conditions compare stand in one of them
            string text = string.Join(" ", statement.Where(piece => piece.Sql).Select(piece => piece.Text)), whole = string.Join(" ", statement.Select(piece => piece.Text));
            Match select = Regex.Match(whole, @"^\s*select\s+(?:distinct\s+)?(.*?)\s+from\s+" + Table);
            Match where = Regex.Match(text, @"\bfrom\s+" + Table + @"(\s+(?!where\b)\w+)?\s*(\bwhere\b(.*))?");
            if (select.Success && where.Success && select.Groups[2].Value != "dual" && !Regex.IsMatch(whole, @"\b(from|join)\s*\(")
                && !statement.Any(piece => !piece.Sql && Regex.IsMatch(piece.Text, @"\b(from|join)\b")))
            {
                string table = string.Join("|", names.Where(name => !name.Contains(' ')).Distinct());
                foreach (string item in select.Groups[1].Value.Split(','))
                {
                    Match column = Regex.Match(item, @"^\s*(" + Name + @")(\s+(as\s+)?\w+)?\s*$");
                    if (column.Success && !NotColumns.Contains(column.Groups[1].Value)) names.Add(table + " " + column.Groups[1].Value);
                }
                foreach (Match column in Regex.Matches(where.Groups[3].Value, @"(?<![\w$#.:'])(" + Name + @")\s*(=|<>|!=|<=|>=|<|>|\blike\b|\bin\b|\bis\b|\bbetween\b)"))
                    if (!NotColumns.Contains(column.Groups[1].Value)) names.Add(table + " " + column.Groups[1].Value);
            }
            return names;
        }

        /// <summary>Puts a 0 for quoted text; a piece that starts inside a quote (after a value the code adds) drops up to its close.</summary>
        static string Unquote(string sql)
        {
            sql = sql.Replace("\r", " ").Replace("\n", " ").Replace("\t", " ");
            if (Regex.IsMatch(sql, @"^\s*'")) sql = sql.Substring(sql.IndexOf('\'') + 1);
            sql = Regex.Replace(Regex.Replace(sql, "'[^']*'", " 0 "), @"\b(extract|trim)\s*\([^()]*?\bfrom\b", "$1(");
            int open = sql.IndexOf('\'');
            return open >= 0 ? sql.Substring(0, open) : sql;
        }
    }
}
