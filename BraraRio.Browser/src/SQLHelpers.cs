/*
 * Doubles each single quote for SQL string literals: it's becomes it''s.
 */
namespace BraraRio.Browser
{
  using System;
  using System.Data.SqlClient;

  internal class SQLHelpers
  {
    public static string CorrectParam(string p)
    {
      return p.Replace("'", "''");
    }
  }
}
