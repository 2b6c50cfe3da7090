/*
 * Records reversible SQL for every change to a Waypoint table in an Undolog table and replays the
 * newest entry on request. The constructor creates the log and installs triggers that, after each
 * insert, update or delete on Waypoint, write the SQL reversing it. Row 1 of Undolog is a switch:
 * triggers log only while the smallest Status is at least 0, so Undo sets it to -1 around the
 * replay. Entries with Status above 0 are undoable; StartBlock markers have Status 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SQLite
{
    // UndoRedo part of the System
    public class UndoRedo
    {
        private SQLiteConnection _connection;
        /// <summary>
        /// Creating an instance changes the schema: the log table and Waypoint triggers exist once
        /// this returns.
        /// </summary>
        public UndoRedo(SQLiteConnection connection)
        {
            _connection = connection;
            InstallUndo();
        }
        /// <summary>
        /// Status is -1 or 0 on the switch row, 0 on block markers, and 1, 2 or 3 for a logged
        /// insert, update or delete.
        /// </summary>
        public class Undolog
        {
            public static string CreateCommand = "CREATE  TABLE IF NOT EXISTS Undolog (Status integer, Block text, TriggerTime TIMESTAMP DEFAULT CURRENT_TIMESTAMP NOT NULL, UndoCommand text);";
            public static string AddRecordCommand = "INSERT INTO undolog VALUES(0,'{0}',CURRENT_TIMESTAMP,NULL);";
            public static string ActivateCommand = "UPDATE undolog SET Status='{0}' WHERE rowid=1;";
            public static string DeleteCommand = "DELETE FROM undolog WHERE rowid={0};";
            public static string SelectCommand = "SELECT rowid,* FROM Undolog WHERE Status>0;";
            public static string CountCommand = "SELECT count(*) FROM Undolog WHERE Status>0;";
            public int rowid { get; set; }
            public int Status { get; set; }
            public string Block { get; set; }
            public DateTime TriggerTime { get; set; }
            public string UndoCommand { get; set; }
        }
        public void StartBlock(string action)
        {
            // Single quotes are doubled so the label stays inside the SQL literal, e.g. it's
            // becomes it''s; a null action formats as an empty label.
            _connection.Execute(string.Format(Undolog.AddRecordCommand, action?.Replace("'", "''")));
        }
        public UndoStatus Undo()
        {
            Undolog undo = GetUndolog().LastOrDefault();
            if (undo != null)
            {
                // Logging goes off first; otherwise replaying the command would fire a trigger and
                // log its own inverse.
                DeActivate();
                try
                {
                    _connection.Execute(undo.UndoCommand);
                }
                finally
                {
                    // The finally deletes the entry and re-enables logging even when the replay
                    // throws, so a failing entry is dropped, not retried.
                    _connection.Execute(string.Format(Undolog.DeleteCommand, undo.rowid));
                    Activate();
                }
                // The returned status names the kind of change undone: 1 insert, 2 update, 3
                // delete.
                return (UndoStatus)undo.Status;
            }
            return UndoStatus.Inactive;
        }
        IEnumerable<Undolog> GetUndolog()
        {
            return _connection.Query<Undolog>(Undolog.SelectCommand);
        }
        int GetCountUndos()
        {
            return _connection.ExecuteScalar<int>(Undolog.CountCommand);
        }
        bool CanUndo()
        {
            return GetCountUndos() > 0;
        }
        void Activate()
        {
            _connection.Execute(string.Format(Undolog.ActivateCommand, 0));
        }
        void DeActivate()
        {
            _connection.Execute(string.Format(Undolog.ActivateCommand, -1));
        }
        private void InstallUndo()
        {
            _connection.Execute(Undolog.CreateCommand);
            // Only Status>0 rows are counted; when there are none a Status-0 row is added, which
            // on a new table gets rowid 1 and becomes the switch. Otherwise row 1 is reset to 0 in
            // case it was left at -1.
            if (GetCountUndos() == 0)
            {
                _connection.Execute(string.Format(Undolog.AddRecordCommand, ""));
            }
            else
            {
                Activate();
            }

            // Only a table named Waypoint gets triggers; without it the log exists but nothing is
            // recorded.
            TableItem table = _connection.GetTables().ToList().Find(t => t.name == "Waypoint");
            if (table != null)
            {
                var columns = _connection.GetTableInfoWithTypes(table.name);
                _connection.Execute(BuildTriggerInsertCommand(table.name));
                _connection.Execute(BuildTriggerUpdateCommand(columns, table.name));
                _connection.Execute(BuildTriggerDeleteCommand(columns, table.name));
            }
        }

        string BuildTriggerInsertCommand(string tablename)
        {
            string insert = @"CREATE  TRIGGER IF NOT EXISTS {0}_insert AFTER INSERT ON {0} 
                                WHEN (SELECT min(Status) FROM undolog) >=0
                                BEGIN
                                  INSERT INTO undolog VALUES(1,NULL,CURRENT_TIMESTAMP,
                                                             'DELETE FROM {0} WHERE rowid='||new.rowid);
                                END;";
            return string.Format(insert, tablename);
        }
        string BuildTriggerUpdateCommand(List<SQLiteConnection.ColumnInfo> columns, string tablename)
        {
            string update = @"CREATE  TRIGGER IF NOT EXISTS {0}_update AFTER UPDATE ON {0} 
                                WHEN (SELECT min(Status) FROM undolog) >=0
                                BEGIN
                                  INSERT INTO undolog VALUES(2,NULL,CURRENT_TIMESTAMP,
                                                             'UPDATE {0} SET {1}
                                                              WHERE rowid='||old.rowid);
                                END;";
            // With columns Id, Name varchar and Lat float, an update logs e.g. UPDATE Waypoint SET
            // Name='Home',Lat=1.5 WHERE rowid=7.
            return string.Format(update, tablename, GetSets(columns));
        }
        string BuildTriggerDeleteCommand(List<SQLiteConnection.ColumnInfo> columns, string tablename)
        {
            string delete = @"CREATE  TRIGGER IF NOT EXISTS {0}_delete AFTER DELETE ON {0} 
                                WHEN (SELECT min(Status) FROM undolog) >=0
                                BEGIN
                                  INSERT INTO undolog VALUES(3,NULL,CURRENT_TIMESTAMP,
                                                             'INSERT INTO {0} ({1}) VALUES ({2})');
                                END;";
            // A delete logs a re-insert of the old values without Id, e.g. INSERT INTO Waypoint
            // (Name,Lat) VALUES ('Home',1.5).
            return string.Format(delete, tablename, GetNames(columns), GetValues(columns));
        }
        string GetSets(List<SQLiteConnection.ColumnInfo> columns)
        {
            // Each piece closes the trigger's string literal, appends the old value and reopens
            // it; varchar and blob go through quote() so text is wrapped and escaped.
            string set_quote = @"{0}='||quote(old.{0})||'";
            string set_normal = @"{0}='||old.{0}||'";
            List<string> lst = columns.Where(c => c.Name != "Id").Select(c => string.Format((c.ColumnType == "varchar" || c.ColumnType == "blob") ? set_quote : set_normal, c.Name)).ToList();
            return string.Join(",", lst);
        }
        string GetValues(List<SQLiteConnection.ColumnInfo> columns)
        {
            // Every value is quoted, so column types don't matter here; the Id filter must match
            // GetNames so names and values line up.
            return string.Join(",", columns.Where(c => c.Name != "Id").Select(c => string.Format("'||quote(old.{0})||'", c.Name)));
        }
        string GetNames(List<SQLiteConnection.ColumnInfo> columns)
        {
            var lst = columns.Select(c => c.Name).ToList();
            lst.Remove("Id");
            return string.Join(",", lst);
        }
    }
}
