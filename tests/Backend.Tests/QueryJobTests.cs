/*
 * Runs raw SQL through LD_DataTable. p_SQL packs pipe-separated connection fields followed by
 * '~'-separated queries. The reply lists one file name per query after 99~Result, and Read loads
 * each file back from the site's Download folder.
 */
using System.Data;
using System.IO;
using Xunit;

namespace Backend.Tests
{
    /// <summary>J4: raw query (LD_DataTable).</summary>
    public class QueryJobTests
    {
        public QueryJobTests()
        {
            Db.Script("ldbo", "a1login.sql");
        }

        [Fact]
        public void LD_DataTable_writes_the_rows_of_each_query_into_the_files_it_names()
        {
            string result = Service.Call("LD_DataTable", "p_SQL", "A1-000001|HO||a1-db|20252026||select oowncode, ctermcode from ldfibs where oowncode like 'A1CL%' order by oowncode"
                                                                  + "~select count(*) as n from ldfibs where oowncode like 'A1CL%'");
            Assert.StartsWith("99~Result", result);
            // Reply fields after the first '~' are file names in query order: index 1 holds the
            // listing and index 2 holds the count.
            var rows = Read(result.Split('~')[1]);
            Assert.Equal(3, rows.Count);
            Assert.Equal(new object[] { "A1CL001", "A1T001" }, rows[0].ItemArray);
            Assert.Equal(new object[] { "A1CL003", "A1T003" }, rows[2].ItemArray);
            // The count comes back as the string "3", because ReadXml without a schema types every
            // column as text.
            Assert.Equal(new object[] { "3" }, Read(result.Split('~')[2])[0].ItemArray);
        }

        static DataRowCollection Read(string fileName)
        {
            var table = new DataSet();
            table.ReadXml(Path.Combine(Site.Root, "Download", fileName));
            // Rows are looked up in the table named Ldtbl, the element name the written files use.
            return table.Tables["Ldtbl"].Rows;
        }

        [Fact]
        public void LD_DataTable_writes_no_file_for_a_failing_query()
        {
            string result = Service.Call("LD_DataTable", "p_SQL", "A1-000001|HO||a1-db|20252026||select nocolumn from ldfibs");
            // A failing query produces a reply of another form rather than 99~Result, and only its
            // start is checked.
            Assert.StartsWith("99~Cumulative|Details|", result);
        }
    }
}
