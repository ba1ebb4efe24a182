/*
 * Loads a user's execution history for one group from PostgreSQL into a DataTable, oldest first.
 */
using System.Data;
using Npgsql;

namespace FT.TradingBL
{
    public static class Reports
    {
        public static DataTable GetExHistory(string conString, int userId, int groupId)
        {
            NpgsqlDataAdapter da = new NpgsqlDataAdapter("SELECT executed_at, symbol, side, quantity, price FROM ex_history WHERE user_id = @userId AND group_id = @groupId ORDER BY executed_at", conString);
            da.SelectCommand.Parameters.AddWithValue("userId", userId);
            da.SelectCommand.Parameters.AddWithValue("groupId", groupId);
            DataTable dt = new DataTable();
            // Fill opens and closes the connection itself, and an empty result yields a table with
            // columns but no rows.
            da.Fill(dt);
            return dt;
        }
    }
}
