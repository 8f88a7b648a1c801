/*
 * Holds two static helpers. CryptoHelper turns a string into text for the settings file: it
 * DES-encrypts the line with a fixed key and IV, passes the bytes through
 * Base64Codec.SplitNibbles, and replaces each resulting value with the character at that index in
 * Signs. DecryptFromText reverses these steps. It also derives a string from the Windows product
 * name in the registry, using tables built in its static constructor. Database keeps one shared
 * SqlConnection, opens it from the saved Config, and wraps queries so that each failure is shown
 * through Alerts and becomes false, null, zero or empty instead of an exception.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Win32;
using Qaction.Utils;

public sealed class CryptoHelper
{
        // Create a new DES encryption/decryption object 
        #region |    Private Data Members    |

        // ###########################################################################################
        private static DESCryptoServiceProvider des;
        private static byte[] key;
        private static byte[] iv;

        /// <summary>
        /// Source text that Strings(string, byte) rearranges into the eight Oper tables.
        /// </summary>
        private static string Code;
        private static string[] Oper = new String[8];
        /// <summary>
        /// c1 holds 24 entries, one per step of LoadSecretFromRegistry, and each entry picks the
        /// Oper table for that step; its values stay within 0 to 7.
        /// </summary>
        private static int[] c1 = new Int32[] { 0, 1, 2, 3, 4, 0, 3, 5, 2, 1, 5, 4, 3, 6, 6, 2, 4, 2, 2, 4, 3, 2, 7, 7 };

        // ###########################################################################################
        #endregion

        static CryptoHelper()
        {
            des = new DESCryptoServiceProvider();

            key = new byte[8] { 0x11, 0x22, 0x33, 0x44, 0x55, 0x66, 0x77, 0x88 };
            iv = new byte[8] { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08 };

            Code = "7ktgiAi0rt8BdXNl517g//sjAXkhGih3Euju4F28sWuGl0p8ixt40faPYLNdw7PaRvutfDf+rNitj/N785sVbiPcYRDnO/1/liI//2fMHgvrMM9PaKcliN989cL2lC3AqFPEX0iIUMsq6ke+3UgZKsH4auicDpzHzPQr9uomr5BQQle+gZl0Y2HKySa4D2Vqtjag5pCRkAZ57lmosye3L1jqAXmC9btNpSvckH8kxN5GSRZEyBwAkqyiBUFvuwnkiiQHGedgzuc1HrZcHqNhlhTlT6dBDeLT6TjwgOUNFG6J44m175DAYF+M/kwzfXIcy7QtnxFOgMXnwbpLAYZo1gzik1wPMc7lVMhz67/22sZzyud7qTalUU3qHkW4yVhxwJ2VKKImfqTLwdTC8uXgqgB0sj18RM+sIPn3HxKLb4HKun+aWW0pj5jqoUqRmTOz7UnLHQQ=";
            des.Key = key;
            des.IV = iv;
            // Each Oper table is Code after one or more Strings passes with different markers. The
            // order matters because Oper is read by index through c1.
            Oper[0] = Strings(Code, 8);
            Oper[1] = Strings(Strings(Code, 4), 1);
            Oper[2] = Strings(Strings(Code, 8), 1);
            Oper[3] = Strings(Code, 1);
            Oper[4] = Strings(Code, 4);
            Oper[5] = Strings(Code, 2);
            Oper[6] = Strings(Strings(Code, 2), 1);
            Oper[7] = Strings(Strings(Strings(Code, 4), 2), 1);

        }

        public CryptoHelper()
        {
        }

        public static string GetKeyName()
        {
            return StringDecoder.DecodeString(1674984143);
        }

        /// <summary>
        /// Alphabet for the text form. EncryptToText emits the character at each value's index and
        /// DecryptFromText reverses that with IndexOf, so both sides must use this same string.
        /// </summary>
        private static string Signs()
        {
            return " aKOhZF/iUb.e(2N`*jBpM!g_7rwT@5W?]J{qEcz,R:9PHk\\4C~6V&$YX0>f)1yLIS38lQt%+d[s}-A<G=\"#'|^D;";
        }

        /// <summary>
        /// Finds non-overlapping five-character runs whose middle character is the digit N and
        /// appends them swapped in pairs. For example, matches A, B, C and D give B A D C. An
        /// unpaired last match and all text outside the matches are dropped.
        /// </summary>
        private static string Strings(string Str, byte N)
        {
            MatchCollection mc = Regex.Matches(Str, "(..)" + N.ToString() + "(..)");
            StringBuilder tmp = new StringBuilder();
            for (int i = 0; i + 1 < mc.Count; i += 2)
            {
                tmp.Append(mc[i + 1]);

                tmp.Append(mc[i]);
            }
            return tmp.ToString();
        }

        /// <summary>
        /// Builds one character from two two-character regex patterns, using the position of each
        /// pattern's first match in the Oper table chosen through c1. Str1 gives the low part and
        /// Str2 the high part, so positions 3 and 5 give char 83. A pattern that is not found
        /// counts as position 0.
        /// </summary>
        private static string Strings(string Str1, string Str2, byte OpNr)
        {
            int str1 = Regex.Match(Oper[c1[OpNr]], Str1).Index;
            int str2 = Regex.Match(Oper[c1[OpNr]], Str2).Index;
            return ((char)(str2 * 16 + str1)).ToString();
        }

        /// <summary>
        /// Depth-first search under key for a subkey named exactly SubKey, case-sensitive. Each
        /// child's name is checked before its subtree is searched, so an earlier sibling's subtree
        /// wins over a later sibling's name. Subkeys that cannot be opened or read are skipped
        /// through the empty catch, and null means not found.
        /// </summary>
        private static RegistryKey FindSubKey(RegistryKey key, string SubKey)
        {
            string[] names = key.GetSubKeyNames();
            foreach (string s in names)
            {
                try
                {
                    if (s == SubKey)
                        return key.OpenSubKey(s);

                    RegistryKey ret = FindSubKey(key.OpenSubKey(s), SubKey);
                    if (ret != null)
                        return ret;
                }
                catch { }
            }
            return null;
        }

        public static string LoadSecretFromRegistry()
        {
            // Searches below HKLM\SOFTWARE for the first subkey named Microsoft at any depth, then
            // below that for Windows NT.
            RegistryKey rk = FindSubKey(Registry.LocalMachine.OpenSubKey("SOFTWARE"), "Microsoft");

            if (rk == null)
            {
                MessageBox.Show("Nieprawidłowy system operacyjny.", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return string.Empty;
            }

            rk = FindSubKey(rk, "Windows NT");


            if (rk == null)
            {
                MessageBox.Show("Nieprawidłowy system operacyjny.", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return string.Empty;
            }

            // ProductName must be a string value. A missing value, like either missing key, shows
            // an error and returns an empty string.
            string dana = rk.GetValue("ProductName") as string;
            if (dana == null)
            {
                MessageBox.Show("Nieprawidłowy system operacyjny.", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return string.Empty;
            }
            StringBuilder tmps = new StringBuilder();
            // The name is cut into two-character matches. Each step takes two consecutive matches
            // and yields one character through Strings, with the step number choosing the Oper
            // table through c1; step 0 uses matches 0 and 1, and step 1 uses matches 2 and 3.
            MatchCollection mc = Regex.Matches(dana, "(.)(.)");
            byte i = 0;
            for (int j = 0; j < mc.Count; j += 2)
            {
                tmps.Append(
                    CryptoHelper.Strings(
                        mc[j].Value,
                        mc[j + 1].Value,
                        i++
                    )
                );
            }
            return tmps.ToString();
        }
        /// <summary>
        /// Empty input gives empty output without encrypting. Any exception is shown in a message
        /// box and gives an empty string.
        /// </summary>
        public static string EncryptToText(string instr)
        {
            try
            {
                string str = string.Empty;
                string Signs = CryptoHelper.Signs();
                if (instr == string.Empty)
                    return string.Empty;
                // EncryptToBytes writes the string plus a line terminator and DecryptFromBytes
                // reads one line, so text containing a line break comes back cut at the first one.
                byte[] values = EncryptToBytes(instr);
                foreach (byte i in Base64Codec.SplitNibbles(values))
                {
                    str += Signs[i].ToString();
                }
                return str;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "IDEA Crypt", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return string.Empty;
            }
        }
        /// <summary>
        /// Reverses EncryptToText: each character becomes its index in Signs, the bytes go through
        /// Base64Codec.PackNibbles and are DES-decrypted. Empty input gives empty output, and any
        /// failure shows a message and returns an empty string.
        /// </summary>
        public static string DecryptFromText(string instr)
        {
            try
            {
                if (instr == string.Empty)
                    return string.Empty;
                string Signs = CryptoHelper.Signs();
                byte[] tmp = new byte[instr.Length];
                for (int i = 0; i < instr.Length; i++)
                {
                    // IndexOf returns -1 for a character not in Signs, which becomes 255 after the
                    // byte cast.
                    tmp[i] = (byte)Signs.IndexOf(instr[i].ToString());
                }
                return DecryptFromBytes(Base64Codec.PackNibbles(tmp));
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "IDEA Crypt", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return string.Empty;
            }
        }

        /// <summary>
        /// Closing the writer and the crypto stream flushes the final padded block into ms before
        /// ToArray; MemoryStream.ToArray still works after the stream is closed.
        /// </summary>
        private static byte[] EncryptToBytes(string str)
        {
            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write);
            StreamWriter sw = new StreamWriter(cs);
            sw.WriteLine(str);
            sw.Close();
            cs.Close();

            byte[] buffer = ms.ToArray();
            ms.Close();
            return buffer;
        }
        /// <summary>
        /// Returns only the first line, matching the single WriteLine in EncryptToBytes.
        /// </summary>
        private static string DecryptFromBytes(byte[] val)
        {
            MemoryStream ms = new MemoryStream(val);
            CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(), CryptoStreamMode.Read);
            StreamReader sr = new StreamReader(cs);
            string str = sr.ReadLine();
            sr.Close();
            cs.Close();
            ms.Close();
            return str;
        }
}

public sealed class Database
{
        #region |    Private Data Members    |

        /// <summary>
        /// Shared connection used by every helper here that takes no connection parameter, and
        /// watched by StartupForm for state changes. TryOpenConnection replaces its connection
        /// string.
        /// </summary>
        public static System.Data.SqlClient.SqlConnection Connection;
// ###########################################################################################
        #endregion

        static Database()
        {
            Connection = new System.Data.SqlClient.SqlConnection();
        }
        public Database()
        {
        }
        /// <summary>
        /// Reloads Config on every call and closes the shared connection if it is open, since
        /// ConnectionString cannot be changed while open. It then builds the string from the saved
        /// server and database, with either integrated security or the user and decrypted password,
        /// and opens it. It returns true only when Open succeeds; every other path shows a message
        /// and returns false.
        /// </summary>
        static public bool TryOpenConnection()
        {
            Qaction.Utils.Config ustawienia = new Qaction.Utils.Config();
            XmlFileStorage.LoadDefault(ref ustawienia);
            if (Connection.State == ConnectionState.Open)
                Connection.Close();
            if(ustawienia.msAutenty)
                Connection.ConnectionString = "data source=" + ustawienia.msServer + ";initial catalog=" + ustawienia.msDatabase + ";Integrated Security=True";
            else
                Connection.ConnectionString = "data source=" + ustawienia.msServer + ";initial catalog=" + ustawienia.msDatabase + ";User ID=" + ustawienia.msUser + ";password=" + CryptoHelper.DecryptFromText(ustawienia.msPassword);
            try
            {
                // An empty server name is rejected before Open. A null msServer throws here and is
                // reported by the general catch.
                if (ustawienia.msServer.Length < 1)
                {
                    Alerts.Show("Nie określono nazwy serwera bazodanowego w plik konfiguracyjny [config.ini]");
                    return false;
                }
                Connection.Open();
                return true;
            }
            catch (SqlException sql_ex)
            {

                string msg = String.Empty;
                // Known SQL error numbers get their own messages: 4060 for the requested database,
                // 18456 for a failed login, and -1 reported as not reaching the server. Any other
                // number shows the first error's text.
                if (sql_ex.Number == 4060)
                    msg = "Nie ma uprawnień do badany bazy danych [ " + ustawienia.msDatabase + " ]";
                else
                {
                    switch (sql_ex.Number)
                    {
                        case -1:
                            msg = "Nie udało połączyć się do badany bazy danych [ " + ustawienia.msServer + " ]";
                            break;
                        case 18456:
                            msg = "Nie udało się połączyć z serwerem bazodanowym.\nSprawdź czy poprawnie ustawiono tryb autoryzacji!!!";
                            break;
                        default:
                            msg = sql_ex.Errors[0].Message;
                            break;
                    }
                }
                Alerts.Show(msg);
                return false;
            }
            catch (Exception e)
            {
                Alerts.Show(e.Message);
                return false;
            }
        }
        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted T-SQL literal, and turns null
        /// into empty; for example, a'b becomes a''b.
        /// </summary>
        private static string Literal(string value)
        {
            return (value ?? string.Empty).Replace("'", "''");
        }
        /// <summary>
        /// Three checks run in order. A user table (type 'U') with this name must exist, a column
        /// count must be readable for it, and a third query built from StringDecoder text around
        /// the name must return an int of exactly 3. Count(*) always returns a row, so the second
        /// check fails only when the query errors. QueryScalar already shows its own errors and
        /// returns null, which fails the check.
        /// </summary>
        static public bool IsDatabaseInstalled(string TableName, SqlConnection myConnection)
        {
            try
            {
                string SQL  = "SELECT name FROM sysobjects WHERE (type = 'U') AND (name = N'"+  Literal(TableName) +"' )";
                object ret= Database.QueryScalar(SQL, myConnection);
                if (ret == null || ret is DBNull)
                    return false;
                SQL = "SELECT Count(*) FROM syscolumns INNER JOIN sysobjects ON syscolumns.id = sysobjects.id WHERE (sysobjects.name = N'" + Literal(TableName) + "')";
                ret = Database.QueryScalar(SQL, myConnection);
                if (ret == null || ret is DBNull)
                    return false;
                SQL = StringDecoder.DecodeString(1674978915) + Literal(TableName) + StringDecoder.DecodeString(1674978885);
                ret = Database.QueryScalar(SQL, myConnection);
                if (ret is int)
                {
                    int ct = (int)ret;
                    if (ct != 3)
                        return false;
                }
                else
                    return false;
                return true;
            }
            catch (Exception e)
            {
                Alerts.Show(e.Message);
                return false;
            }
        }
        /// <summary>
        /// Uses the same three queries as IsDatabaseInstalled, but the third result only has to be
        /// an int from 1 to 3; for example, 2 passes here and fails there.
        /// </summary>
        static public bool IsDatabaseCurrent(string TableName, SqlConnection myConnection)
        {
            try
            {
                string SQL = "SELECT name FROM sysobjects WHERE (type = 'U') AND (name = N'" + Literal(TableName) + "' )";
                object ret = Database.QueryScalar(SQL, myConnection);
                if (ret == null || ret is DBNull)
                    return false;
                SQL = "SELECT Count(*) FROM syscolumns INNER JOIN sysobjects ON syscolumns.id = sysobjects.id WHERE (sysobjects.name = N'" + Literal(TableName) + "')";
                ret = Database.QueryScalar(SQL, myConnection);
                if (ret == null || ret is DBNull)
                    return false;
                SQL = StringDecoder.DecodeString(1674978915) + Literal(TableName) + StringDecoder.DecodeString(1674978885);
                ret = Database.QueryScalar(SQL, myConnection);
                if (ret is int)
                {
                    int ct = (int)ret;
                    if (ct < 1 || ct > 3)
                        return false;
                }
                else
                    return false;
                return true;
            }
            catch (Exception e)
            {
                Alerts.Show(e.Message);
                return false;
            }
        }
        /// <summary>
        /// Runs only the first of those checks: true when a user table with exactly this name is
        /// found.
        /// </summary>
        static public bool TableExists(string TableName, SqlConnection myConnection)
        {
            try
            {
                string SQL = "SELECT name FROM sysobjects WHERE (type = 'U') AND (name = N'" + Literal(TableName) + "' )";
                object ret = Database.QueryScalar(SQL, myConnection);
                if (ret == null || ret is DBNull)
                    return false;
                return true;
            }
            catch (Exception e)
            {
                Alerts.Show(e.Message);
                return false;
            }
        }
        /// <summary>
        /// Uses the same three queries but accepts any int from the third, including 0. A non-int
        /// result, such as null or DBNull, gives false.
        /// </summary>
        static public bool HasRequiredTables(string TableName, SqlConnection myConnection)
        {
            try
            {
                string SQL = "SELECT name FROM sysobjects WHERE (type = 'U') AND (name = N'" + Literal(TableName) + "' )";
                object ret = Database.QueryScalar(SQL, myConnection);
                if (ret == null || ret is DBNull)
                    return false;
                SQL = "SELECT Count(*) FROM syscolumns INNER JOIN sysobjects ON syscolumns.id = sysobjects.id WHERE (sysobjects.name = N'" + Literal(TableName) + "')";
                ret = Database.QueryScalar(SQL, myConnection);
                if (ret == null || ret is DBNull)
                    return false;
                SQL = StringDecoder.DecodeString(1674978915) + Literal(TableName) + StringDecoder.DecodeString(1674978885);
                ret = Database.QueryScalar(SQL, myConnection);
                if (!(ret is int))
                    return false;
                return true;
            }
            catch (Exception e)
            {
                Alerts.Show(e.Message);
                return false;
            }
        }
        /// <summary>
        /// The third query counts columns joined to an object named TableName + "_INSERT", for
        /// example Orders_INSERT. As in the second query, only a null or DBNull result rejects, and
        /// Count(*) returns a number even when nothing matches, so that check fails only when the
        /// query itself errors.
        /// </summary>
        static public bool HasRequiredColumns(string TableName, SqlConnection myConnection)
        {
            try
            {
                string SQL = "SELECT name FROM sysobjects WHERE (type = 'U') AND (name = N'" + Literal(TableName) + "' )";
                object ret = Database.QueryScalar(SQL, myConnection);
                if (ret == null || ret is DBNull)
                    return false;
                SQL = "SELECT Count(*) FROM syscolumns INNER JOIN sysobjects ON syscolumns.id = sysobjects.id WHERE (sysobjects.name = N'" + Literal(TableName) + "' )";
                ret = Database.QueryScalar(SQL, myConnection);
                if (ret == null || ret is DBNull)
                    return false;
                SQL = "SELECT Count(*) FROM syscolumns INNER JOIN sysobjects ON syscolumns.id = sysobjects.id WHERE (sysobjects.name = N'" + Literal(TableName) + "_INSERT' )";
                ret = Database.QueryScalar(SQL, myConnection);
                if (ret == null || ret is DBNull)
                    return false;
                return true;
            }
            catch (Exception e)
            {
                Alerts.Show(e.Message);
                return false;
            }
        }

        /// <summary>
        /// Runs a statement that returns no result on the given connection, which must already be
        /// open. Errors are shown with the SQL text and return false instead of throwing.
        /// </summary>
        static public bool RunCommand(string SQLString, SqlConnection myConnection)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = myConnection;
                cmd.CommandText = SQLString;
                cmd.ExecuteNonQuery();
                return true;
            }
            catch (System.Exception e)
            {
                Alerts.Show(SQLString, e.Message);
                return false;
            }
        }
        static public bool RunCommandDefault(string SQLString)
        {
            return Database.RunCommand(SQLString, Database.Connection);
        }
        /// <summary>
        /// Returns the first column of the first row, null when there are no rows and DBNull for a
        /// SQL NULL. Errors are shown with the SQL text and also return null, so callers cannot
        /// tell an error from an empty result.
        /// </summary>
        static public object QueryScalar(string SQLString, SqlConnection myConnection)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = myConnection;
                cmd.CommandText = SQLString;
                return cmd.ExecuteScalar();
            }
            catch (System.Exception e)
            {
                Alerts.Show(SQLString, e.Message);
                return null;
            }
        }
        static public object QueryScalarDefault(string SQLString)
        {
            return Database.QueryScalar(SQLString, Database.Connection);
        }

        /// <summary>
        /// Null becomes empty text, and DBNull.ToString is also empty, so SQL NULL, no rows and
        /// errors all give an empty string.
        /// </summary>
        static public string QueryString(string SQLString, SqlConnection myConnection)
        {
            object ret = Database.QueryScalar(SQLString, myConnection);
            return (ret??string.Empty).ToString();
        }
        static public string QueryStringDefault(string SQLString)
        {
            return Database.QueryString(SQLString, Database.Connection);
        }
        static public int QueryInt(string SQLString)
        {
            return Database.QueryIntOn(SQLString, Database.Connection);
        }
        /// <summary>
        /// Only a boxed Int32 is returned. A bigint, decimal, NULL or error all give 0; for
        /// example, SELECT COUNT_BIG(*) yields 0 here.
        /// </summary>
        static public int QueryIntOn(string SQLString, SqlConnection myConnection)
        {
            object ret = Database.QueryScalar(SQLString, myConnection);
            return ret is int ? (int)ret : 0;
        }
        /// <summary>
        /// Only a boxed decimal, as SqlClient returns for decimal, numeric and money columns, is
        /// returned; anything else gives 0.
        /// </summary>
        static public decimal QueryDecimal(string SQLString)
        {
            object ret = Database.QueryScalar(SQLString, Database.Connection);
            return ret is decimal ? (decimal)ret : 0;
        }
        /// <summary>
        /// A SQL bit arrives as bool; any other type, NULL or error gives false.
        /// </summary>
        static public bool QueryBool(string SQLString, SqlConnection myConnection)
        {
            object ret = Database.QueryScalar(SQLString, myConnection);
            return ret is bool ? (bool)ret :false;
        }
        static public bool QueryBoolDefault(string SQLString)
        {
            return Database.QueryBool(SQLString, Database.Connection);
        }
        /// <summary>
        /// Returns one string per column of the last row read, because each row overwrites tmp. The
        /// array length is the column count, and with no rows every entry stays null. Errors are
        /// shown and give null.
        /// </summary>
        static public string[] QueryRows(string SQLString, SqlConnection myConnection)
        {
            
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = myConnection;
                cmd.CommandText = SQLString;
                SqlDataReader myReader = cmd.ExecuteReader();
                string[] tmp = new string[myReader.FieldCount];
                while (myReader.Read())
                {
                    for (int i = 0; i < myReader.FieldCount; i++)
                    {
                        tmp[i] = myReader[i].ToString();
                    }
                }
                myReader.Close();
                return tmp;

            }
            catch (System.Exception e)
            {
                Alerts.Show(SQLString, e.Message);
                return null;
            }
        }
        static public string[] QueryRowsDefault(string SQLString)
        {
            return Database.QueryRows(SQLString, Database.Connection);
        }
        static public DataRow QueryRow(string SQLString)
        {
            return Database.QueryRowOn(SQLString, Database.Connection);
        }
        /// <summary>
        /// Loads the whole result into a DataTable and returns its first row. It returns null when
        /// there are no rows or when loading failed, because a null table is replaced by an empty
        /// one.
        /// </summary>
        static public DataRow QueryRowOn(string SQLString, SqlConnection myConnection)
        {
            DataTable tab = Database.LoadTableOn(SQLString, myConnection);
            tab = tab ?? new DataTable();
            if (tab.Rows.Count > 0)
                return tab.Rows[0];
            else
                return null;
        }
        /// <summary>
        /// SQLString is used only in the error message; the adapter's own command decides what is
        /// loaded. Rows are cleared first, so after a failure the table may be left empty or partly
        /// filled.
        /// </summary>
        static public bool FillTableWithAdapter(string SQLString, DataTable dataTable, SqlDataAdapter adp)
        {
            try
            {
                dataTable.Clear();
                adp.Fill(dataTable);
                return true;
            }
            catch (System.Exception e)
            {
                Alerts.Show(SQLString, e.Message);
                return false;
            }
        }
        static public bool FillTable(string SQLString, DataTable dataTable, SqlConnection myConnection)
        {
            try
            {
                // The adapter opens a closed connection for the fill and closes it again, and
                // leaves an open one open.
                SqlDataAdapter adp = new SqlDataAdapter(SQLString, myConnection);
                dataTable.Clear();
                adp.Fill(dataTable);
                return true;
            }
            catch (System.Exception e)
            {
                Alerts.Show(SQLString, e.Message);
                return false;
            }
        }
        static public bool FillTableDefault(string SQLString, DataTable dataTable)
        {
            return FillTable(SQLString, dataTable, Database.Connection);
        }
        /// <summary>
        /// null signals a failure that has already been shown; an empty result gives an empty
        /// table.
        /// </summary>
        static public DataTable LoadTable(string SQLString)
        {
            DataTable dt = new DataTable();
            if (FillTable(SQLString, dt, Database.Connection))
            {
                return dt;
            }
            else
                return null;
        }
        static public DataTable LoadTableOn(string SQLString, SqlConnection myConnection)
        {
            DataTable dt = new DataTable();
            if (FillTable(SQLString, dt, myConnection))
            {
                return dt;
            }
            else
                return null;
        }

        public static string GetDataSource()
        {
            return Database.GetDataSourceOf(Database.Connection);
        }
        /// <summary>
        /// Parses the connection string instead of asking the connection, so it works while closed;
        /// for example, "data source=srv;initial catalog=db" gives "srv".
        /// </summary>
        static public string GetDataSourceOf(System.Data.SqlClient.SqlConnection Connection)
        {
            SqlConnectionStringBuilder myConSB = new SqlConnectionStringBuilder(Connection.ConnectionString);
            return myConSB.DataSource;
        }


}
