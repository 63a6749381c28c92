using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Data.Sqlite;

namespace ZalleDor
{
    /// <summary>
    /// Holds the one open connection to the log file. SQLite stands in for the Access engine.
    /// </summary>
    public static class AccessDatabaseManager
    {
        static SqliteConnection connection;
        static string connectionPath;

        public static SqliteConnection Connection(string path)
        {
            if (connection == null || connectionPath != path)
            {
                CloseMDBConnection();
                connection = new SqliteConnection("Data Source=" + path + ";Pooling=False");
                connection.Open();
                connectionPath = path;
            }
            return connection;
        }

        public static void CloseMDBConnection()
        {
            if (connection != null)
                connection.Dispose();
            connection = null;
        }
    }

    public static partial class MainWorker
    {
        // Every field of a record is a column of tblcontacts of the same name.
        static FieldInfo[] columns = typeof(VariablesQSORecord).GetFields();

        // The highest key read from the file; records in QSOList above it were added here since.
        static int lastKeyInFile = 0;

        // The edit/delete marker as this program last wrote or saw it.
        static string editDeleteMarker = "";

        /// <summary>
        /// Replaces the file at path with a new, empty log.
        /// </summary>
        public static void CreateNewAccessDatabase(string path)
        {
            AccessDatabaseManager.CloseMDBConnection();
            if (File.Exists(path))
                File.Delete(path);

            string fields = String.Join(", ", columns.Where(c => c.Name != "fldPrimaryKey")
                .Select(c => c.Name + (c.FieldType == typeof(int) ? " INTEGER" : " TEXT")));
            Execute(path, "CREATE TABLE tblcontacts (fldPrimaryKey INTEGER PRIMARY KEY AUTOINCREMENT, " + fields + ")");
        }

        /// <summary>
        /// Loads the whole log into QSOList; a missing file is created empty.
        /// </summary>
        public static void OpenLogFile(string path)
        {
            if (!File.Exists(path))
                CreateNewAccessDatabase(path);

            QSOList.QSOlist.Clear();
            QSOList.QSOlist.AddRange(ReadRecords(path, "SELECT * FROM tblcontacts ORDER BY fldPrimaryKey", 0));
            LastLoadedPrimaryKeyNumberIncrement = lastKeyInFile = LastKeyInFile(path);
            editDeleteMarker = ReadEditDeleteFile(path);
        }

        /// <summary>
        /// Pulls in the records that the file has beyond those last read from it; records added
        /// here since are read back with the keys the file gave them.
        /// </summary>
        public static void UpdateLogFile(string path)
        {
            QSOList.QSOlist.RemoveAll(q => q.fldPrimaryKey > lastKeyInFile);
            QSOList.QSOlist.AddRange(ReadRecords(path, "SELECT * FROM tblcontacts WHERE fldPrimaryKey > @key ORDER BY fldPrimaryKey", lastKeyInFile));
            LastLoadedPrimaryKeyNumberIncrement = lastKeyInFile = LastKeyInFile(path);
        }

        /// <summary>
        /// Inserts a record; mode 0 also appends it to QSOList, mode 1 writes the file only.
        /// </summary>
        public static void AddRecord(VariablesQSORecord record, int mode)
        {
            FieldInfo[] fields = columns.Where(c => c.Name != "fldPrimaryKey").ToArray();
            using (SqliteCommand command = AccessDatabaseManager.Connection(userPathFile).CreateCommand())
            {
                command.CommandText = "INSERT INTO tblcontacts (" + String.Join(", ", fields.Select(f => f.Name)) + ") VALUES ("
                    + String.Join(", ", fields.Select(f => "@" + f.Name)) + ")";
                foreach (FieldInfo f in fields)
                    command.Parameters.AddWithValue("@" + f.Name, f.GetValue(record) ?? "");
                command.ExecuteNonQuery();
            }
            if (mode == 0)
                QSOList.QSOlist.Add(record);
        }

        public static void RetrieveTempRecordsQuery(string path, string query)
        {
            QSOListTemp.QSOlistTemp = ReadRecords(path, query, 0);
        }

        /// <summary>
        /// The highest key of a record with this call, date and time; 0 when there is none.
        /// </summary>
        public static int DetermineLastIndexNumberEntered(string path, string call, string date, string time)
        {
            using (SqliteCommand command = AccessDatabaseManager.Connection(path).CreateCommand())
            {
                command.CommandText = "SELECT MAX(fldPrimaryKey) FROM tblcontacts WHERE fldCall = @call AND fldDateStr = @date AND fldTimeOnStr = @time";
                command.Parameters.AddWithValue("@call", call);
                command.Parameters.AddWithValue("@date", date);
                command.Parameters.AddWithValue("@time", time);
                object key = command.ExecuteScalar();
                return key is DBNull ? 0 : Convert.ToInt32(key);
            }
        }

        public static int LastKeyInFile(string path)
        {
            using (SqliteCommand command = AccessDatabaseManager.Connection(path).CreateCommand())
            {
                command.CommandText = "SELECT MAX(fldPrimaryKey) FROM tblcontacts";
                object key = command.ExecuteScalar();
                return key is DBNull ? 0 : Convert.ToInt32(key);
            }
        }

        /// <summary>
        /// Marks the log as edited (or a record deleted) so other programs on the same file reload it.
        /// </summary>
        public static void WriteEditDeleteFile(string path, bool deleted)
        {
            editDeleteMarker = (deleted ? "D" : "E") + DateTime.UtcNow.Ticks;
            File.WriteAllText(path + ".edit", editDeleteMarker);
        }

        /// <summary>
        /// True once when another program has marked the log as edited since this one looked.
        /// </summary>
        public static bool EditDeleteFileChanged(string path)
        {
            string marker = ReadEditDeleteFile(path);
            if (marker == editDeleteMarker)
                return false;
            editDeleteMarker = marker;
            return true;
        }

        static string ReadEditDeleteFile(string path)
        {
            return File.Exists(path + ".edit") ? File.ReadAllText(path + ".edit") : "";
        }

        static void Execute(string path, string sql)
        {
            using (SqliteCommand command = AccessDatabaseManager.Connection(path).CreateCommand())
            {
                command.CommandText = sql;
                command.ExecuteNonQuery();
            }
        }

        static List<VariablesQSORecord> ReadRecords(string path, string query, int key)
        {
            List<VariablesQSORecord> records = new List<VariablesQSORecord>();
            using (SqliteCommand command = AccessDatabaseManager.Connection(path).CreateCommand())
            {
                command.CommandText = query;
                command.Parameters.AddWithValue("@key", key);
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        VariablesQSORecord record = new VariablesQSORecord();
                        foreach (FieldInfo f in columns)
                        {
                            object value = reader[f.Name];
                            f.SetValue(record, f.FieldType == typeof(int) ? (object)(value is DBNull ? 0 : Convert.ToInt32(value)) : Convert.ToString(value));
                        }
                        records.Add(record);
                    }
                }
            }
            return records;
        }
    }

    public static class Backup
    {
        /// <summary>
        /// Copies the log file into the Backup folder beside the settings, stamped with the time.
        /// </summary>
        public static void PrimaryBackup()
        {
            string folder = Path.Combine(MainWorker.userPathSettings, "Backup");
            Directory.CreateDirectory(folder);
            File.Copy(MainWorker.userPathFile, Path.Combine(folder, Path.GetFileNameWithoutExtension(MainWorker.userPathFile)
                + "-" + DateTime.Now.ToString("yyyyMMdd-HHmmss") + Path.GetExtension(MainWorker.userPathFile)), true);
        }
    }

    public static class ADIF
    {
        /// <summary>
        /// Trims every text field, upper-cases the call and a state abbreviation, and sets the contest mode
        /// from the mode.
        /// </summary>
        public static void FinalCheckBeforeAdding(ref VariablesQSORecord record)
        {
            foreach (FieldInfo f in typeof(VariablesQSORecord).GetFields().Where(f => f.FieldType == typeof(string)))
                f.SetValue(record, ((string)f.GetValue(record) ?? "").Trim());
            record.fldCall = record.fldCall.ToUpper();
            if (record.fldSPCNum.Length < 4)
                record.fldSPCNum = record.fldSPCNum.ToUpper();
            record.fldModeContest = RigInterface.PH_CWorDig(record.fldMode);
        }
    }
}
