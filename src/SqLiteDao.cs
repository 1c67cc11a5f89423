/*
 * Wraps one SQLite file and opens a fresh connection for each statement. The constructor creates
 * the three tables if they are absent, so any new instance can be used right away. Every public
 * method runs one parameterized statement through Execute or Select. Select turns rows into
 * string-valued JSON objects, and the Select* methods pass them on as text.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Data.SQLite;
using System.IO;

namespace LanleVex
{
    /// <summary>
    /// This is the local cache, a SQLite file beside the executable. It holds the store's customers
    /// keyed by phone, their point history and the incoming calls. Look-ups answer JSON text, or ""
    /// when nothing is found.
    /// </summary>
    public class SqLiteDao
    {
        /// <summary>
        /// Static, so every instance uses the same file.
        /// </summary>
        private static readonly string dbPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LanleVex.db");

        public SqLiteDao()
        {
            // phone is the primary key, so inserting a phone already present throws a constraint
            // error. ProgressForm checks first.
            Execute("CREATE TABLE IF NOT EXISTS customer (userSeq TEXT, phone TEXT PRIMARY KEY, userName TEXT, birth TEXT, gender TEXT, userAddress TEXT, pointScore TEXT, memo TEXT)");
            Execute("CREATE TABLE IF NOT EXISTS pointHistory (userSeq TEXT, variationFlag TEXT, variation TEXT, pointRegDate TEXT)");
            // seq has no key, so a repeated seq adds a second row, and an update by seq touches
            // all of its rows.
            Execute("CREATE TABLE IF NOT EXISTS calls (seq INTEGER, phone TEXT, date TEXT, flag INTEGER)");
        }

        /// <summary>
        /// The values are bound in order as @p0, @p1, ...
        /// </summary>
        private SQLiteCommand Command(SQLiteConnection conn, string sql, object[] values)
        {
            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            // For example, values {a, b} bind @p0 = a and @p1 = b, so the SQL must use the names
            // in that order.
            for (int i = 0; i < values.Length; i++)
            {
                cmd.Parameters.AddWithValue("@p" + i, values[i]);
            }
            return cmd;
        }

        private void Execute(string sql, params object[] values)
        {
            // One connection per statement keeps nothing open between calls, and each statement
            // commits on its own.
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + dbPath))
            {
                conn.Open();
                Command(conn, sql, values).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Each row becomes a JSON object named by its columns.
        /// </summary>
        private JArray Select(string sql, params object[] values)
        {
            JArray rows = new JArray();
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + dbPath))
            {
                conn.Open();
                using (SQLiteDataReader reader = Command(conn, sql, values).ExecuteReader())
                {
                    while (reader.Read())
                    {
                        JObject row = new JObject();
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            // NULL becomes "" and any other value its ToString text, so a stored
                            // flag 1 reads as "1".
                            row[reader.GetName(i)] = reader.IsDBNull(i) ? "" : reader.GetValue(i).ToString();
                        }
                        rows.Add(row);
                    }
                }
            }
            return rows;
        }

        public string SelectCustomerInfo(string phone)
        {
            JArray rows = Select("SELECT userSeq, userName, userAddress, pointScore, memo FROM customer WHERE phone = @p0", phone);
            // Only the first row is returned, and the primary key allows at most one.
            return rows.Count > 0 ? rows[0].ToString() : "";
        }

        /// <summary>
        /// Newest first. The "yyyy-MM-dd HH:mm:ss.0" dates sort as text.
        /// </summary>
        public string SelectPointHistory(string userSeq)
        {
            // rowid breaks ties between entries with the same date, putting the later insert
            // first.
            JArray rows = Select("SELECT pointRegDate, variationFlag, variation FROM pointHistory WHERE userSeq = @p0 ORDER BY pointRegDate DESC, rowid DESC", userSeq);
            // An empty history gives "", not "[]".
            return rows.Count > 0 ? rows.ToString() : "";
        }

        public void UpdateCustomerAddress(string phone, string address)
        {
            // An unknown phone updates no row and raises no error.
            Execute("UPDATE customer SET userAddress = @p1 WHERE phone = @p0", phone, address);
        }

        public void UpdateCustomerMemo(string phone, string memo)
        {
            Execute("UPDATE customer SET memo = @p1 WHERE phone = @p0", phone, memo);
        }

        public void InsertNewCustomer(string userSeq, string phone, string userName, string birth, string gender, string address, string pointScore)
        {
            // A new customer starts with an empty memo.
            Execute("INSERT INTO customer (userSeq, phone, userName, birth, gender, userAddress, pointScore, memo) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, '')",
                userSeq, phone, userName, birth, gender, address, pointScore);
        }

        /// <summary>
        /// The row is found by phone, and everything else is overwritten.
        /// </summary>
        public void UpdateNewCustomerSeq(string userSeq, string phone, string userName, string birth, string gender, string address, string pointScore, string memo)
        {
            // Parameters bind by position, so phone is @p1 and is used only in the WHERE clause.
            Execute("UPDATE customer SET userSeq = @p0, userName = @p2, birth = @p3, gender = @p4, userAddress = @p5, pointScore = @p6, memo = @p7 WHERE phone = @p1",
                userSeq, phone, userName, birth, gender, address, pointScore, memo);
        }

        public void InsertNewPointHistory(string userSeq, string variationFlag, string variation, string regDate)
        {
            Execute("INSERT INTO pointHistory (userSeq, variationFlag, variation, pointRegDate) VALUES (@p0, @p1, @p2, @p3)", userSeq, variationFlag, variation, regDate);
        }

        public void UpdateCustomerInfoToLocalPointScore(string pointScore, string phone)
        {
            Execute("UPDATE customer SET pointScore = @p0 WHERE phone = @p1", pointScore, phone);
        }

        public void InsertNewCall(int seq, string phone, string date, bool flag)
        {
            // The bool is stored as 1 or 0 in the INTEGER column.
            Execute("INSERT INTO calls (seq, phone, date, flag) VALUES (@p0, @p1, @p2, @p3)", seq, phone, date, flag ? 1 : 0);
        }

        /// <summary>
        /// The call is marked handled.
        /// </summary>
        public void UpdateCallNotReceiveConfirm(int seq)
        {
            // Every row with this seq is updated.
            Execute("UPDATE calls SET flag = 0 WHERE seq = @p0", seq);
        }
    }
}
