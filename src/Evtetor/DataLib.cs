using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;

namespace Evtetor
{
    // Plain ADO.NET helpers over the site's database (connection string "dbContext").
    public static class DataLib
    {
        static MySqlConnection Open()
        {
            MySqlConnection con = new MySqlConnection(ConfigurationManager.ConnectionStrings["dbContext"].ConnectionString);
            con.Open();
            return con;
        }

        public static DataTable LINQResultToDataTable<T>(IEnumerable<T> rows)
        {
            DataTable dt = new DataTable();
            var props = typeof(T).GetProperties();
            foreach (var p in props)
            {
                dt.Columns.Add(p.Name, Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType);
            }
            foreach (T row in rows)
            {
                DataRow dr = dt.NewRow();
                foreach (var p in props)
                {
                    dr[p.Name] = p.GetValue(row, null) ?? DBNull.Value;
                }
                dt.Rows.Add(dr);
            }
            return dt;
        }

        public static DataTable GetQueryTable(string sql)
        {
            DataTable dt = new DataTable();
            using (MySqlConnection con = Open())
            using (MySqlDataAdapter da = new MySqlDataAdapter(sql, con))
            {
                da.Fill(dt);
            }
            return dt;
        }

        public static string GetCellItems(string sql)
        {
            DataTable dt = GetQueryTable(sql);
            return dt.Rows.Count == 0 ? "" : dt.Rows[0][0].ToString();
        }

        public static double DataTableColumnSumDouble(DataTable dt, string column)
        {
            double sum = 0;
            foreach (DataRow dr in dt.Rows)
            {
                sum += Convert.ToDouble(dr[column].ToString());
            }
            return sum;
        }

        public static bool IsDuplicate(string table, string column, string value)
        {
            return Count("Select Count(*) From `" + table + "` Where `" + column + "` = @value", value) > 0;
        }

        // Whether a row of the table refers to the id through the column; false where the table has no such column.
        public static bool IsUsed(int id, string table, string column)
        {
            try
            {
                return Count("Select Count(*) From `" + table + "` Where `" + column + "` = @value", id) > 0;
            }
            catch (MySqlException)
            {
                return false;
            }
        }

        static long Count(string sql, object value)
        {
            using (MySqlConnection con = Open())
            using (MySqlCommand cmd = new MySqlCommand(sql, con))
            {
                cmd.Parameters.AddWithValue("@value", value);
                return Convert.ToInt64(cmd.ExecuteScalar());
            }
        }
    }
}
