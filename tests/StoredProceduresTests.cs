/*
 * Before each test, Person.Contact is reset to two rows, Ann O'Hara and an all-NULL row, and
 * console output is redirected into a buffer. The tests then call the procedures and compare what
 * the stub pipe printed.
 */
using System;
using System.Data.SqlServer;
using System.IO;
using MySqlConnector;
using SampleProcedures;
using Xunit;

public class StoredProceduresTests
{
    private readonly StringWriter output = new StringWriter();

    public StoredProceduresTests()
    {
        MySqlCommand cmd = SqlContext.GetCommand();
        cmd.CommandText = "TRUNCATE Person.Contact; INSERT INTO Person.Contact VALUES (?, ?, NULL), (NULL, NULL, NULL)";
        cmd.Parameters.AddWithValue(null, "Ann");
        cmd.Parameters.AddWithValue(null, "O'Hara");
        cmd.ExecuteNonQuery();
        Console.SetOut(output);
    }

    [Fact]
    public void SampleStoredProcSendsVersion()
    {
        StoredProcedures.SampleStoredProc();
        Assert.Contains("MariaDB", output.ToString());
    }

    [Fact]
    public void GetContactCountSendsCount()
    {
        StoredProcedures.GetContactCount();
        Assert.Equal("2\n", output.ToString());
    }

    /// <summary>
    /// A padded, lower-case filter is expected to match only O'Hara, while null returns both rows;
    /// the NULL row prints as empty fields between tabs.
    /// </summary>
    [Theory]
    [InlineData(" o'h ", "O'Hara\tAnn\t\n")]
    [InlineData(null, "O'Hara\tAnn\t\n\t\t\n")]
    public void GetFilteredContactsSendsMatchingRows(string filter, string rows)
    {
        StoredProcedures.GetFilteredContacts(filter);
        Assert.Equal("LastName\tFirstName\tEMailAddress\n" + rows, output.ToString());
    }
}
