// Part of the SQL Server stand-in: T-SQL's Convert(varchar(n), value, style) for SQLite.
using System;
using System.Globalization;
using Mono.Data.Sqlite;

namespace EvreTix.Stubs
{
    /// <summary>The type argument varchar(n): it names the target type.</summary>
    [SqliteFunction(Name = "varchar", Arguments = 1, FuncType = FunctionType.Scalar)]
    public class VarcharFunction : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            return "varchar";
        }
    }

    /// <summary>Convert(type, value, style): style 120 gives a date as yyyy-MM-dd HH:mm:ss.</summary>
    [SqliteFunction(Name = "convert", Arguments = 3, FuncType = FunctionType.Scalar)]
    public class ConvertFunction : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            DateTime date;
            if (Convert.ToInt32(args[2]) == 120 && DateTime.TryParse(Convert.ToString(args[1], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
            {
                return date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            }
            return Convert.ToString(args[1], CultureInfo.InvariantCulture);
        }
    }
}
