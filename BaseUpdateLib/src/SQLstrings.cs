/*
 * Static helpers that turn table, index and trigger descriptions into SQL text.
 */
using System;
using System.Collections.Generic;
using oHGhFsByhgvX4gt5rc5;

namespace BaseUpdateLib
{
  public static class SQLstrings
  {
    public static class Create
    {
      public static String sqlTable(List<dTables> Lta, String DomainPlusTableName)
      {
        return String.Empty;
      }
      public static String sqlIndex(String TableNameDomain, IdxListStruct idx)
      {
        String strSQL = String.Empty;
        // An index with no name or no column list yields an empty string rather than a partial
        // statement.
        if ((String.IsNullOrEmpty(idx.IdxName)) || (String.IsNullOrEmpty(idx.Columns)))
          return strSQL;

        // Joins fixed fragments with the index name (three times), the table name (twice) and
        // idx.Columns. Columns is inserted exactly as given, so it must already be in the form the
        // statement needs.
        strSQL = lK0HYYBxVePXhhwsYsY.l4TMWGMEw8(2097611289 ^ 2097649867) + idx.IdxName + lK0HYYBxVePXhhwsYsY.l4TMWGMEw8(-25999998 ^ -25960762) +
                idx.IdxName + lK0HYYBxVePXhhwsYsY.l4TMWGMEw8(1194601195 >> 5 ^ 37304895) + TableNameDomain + lK0HYYBxVePXhhwsYsY.l4TMWGMEw8(unchecked(1996564598 + 1276730796) ^ -1021698732) +
                idx.IdxName + lK0HYYBxVePXhhwsYsY.l4TMWGMEw8(916184601 ^ 916145521) + TableNameDomain + lK0HYYBxVePXhhwsYsY.l4TMWGMEw8(~-1035268636 ^ 1035268175) + idx.Columns + lK0HYYBxVePXhhwsYsY.l4TMWGMEw8(-1895310493 ^ -1895310971);

        return strSQL;
      }

      public static String sqlTrigger(Trigs trc)
      {
        return trc.TriggerName;
      }
    }
  }
}
