using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Data.SQLite;
using System.Data;
using System.Text;
using System.Linq;
using System.Threading;
using System.ComponentModel;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Core;

//公用方法
internal static class LibraryDatabase
{
    /// <summary>
    /// Folder under the user's Personal folder that receives timestamped copies, both from
    /// BackupLibrary and from the import upgrade.
    /// </summary>
    private static readonly string _bak_folder = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + Path.DirectorySeparatorChar.ToString() + "公文写作神器素材库" + Path.DirectorySeparatorChar.ToString() + "备份素材库";

    /// <summary>
    /// Blocks until Worker is idle so that no query runs on _conn_temp at the same time as the
    /// worker. It polls every 100 ms and gives up after 101 polls, about 10 seconds plus the time
    /// spent in DoEvents, so it can return while the worker is still busy.
    /// </summary>
    internal static void WaitForWorker()
    {
        var _count = 0;
        while (Worker.IsBusy)
        {
            // If the worker was started on this UI thread, IsBusy turns false only when its
            // completion callback runs on this thread. Without pumping messages here, a wait on
            // that thread would never see the worker finish.
            Application.DoEvents();
            Thread.Sleep(100);
            _count += 1;
            if (_count > 100)
            {
                break;
            };
        };
    }

    /// <summary>
    /// Schema version this code expects. Opened and imported files are compared against it, and
    /// CreateLibraryFile writes it into new files.
    /// </summary>
    private const int _version = 2;     //数据库版本
    private static string _dataBasePath = "";     //数据库路径
    /// <summary>
    /// The setter stores the path relative to the startup folder and saves the settings file on
    /// every assignment. This includes the assignments that restore the old path after a failed
    /// open.
    /// </summary>
    internal static string DatabasePath { get { return _dataBasePath; } set { _dataBasePath = PathHelper.ToRelativeToStartup(value); AppSettings.Current.LastOpenDataBasePath = _dataBasePath; AppSettings.SaveXmlSetting(); } }       //数据库路径
    private static int _dataBaseVersion = 0;    //数据库版本
    internal static int UserVersion { get { _OpenDB(); _dataBaseVersion = Convert.ToInt32(new SQLiteCommand("PRAGMA user_version", _conn_temp).ExecuteScalar()); _CloseDB(); return _dataBaseVersion; } set { _dataBaseVersion = value; ExecuteSql("PRAGMA user_version = " + _dataBaseVersion); } }

    /// <summary>
    /// _OpenDB waits on this worker before touching the shared connection, so queries never overlap
    /// with its work unless the wait times out.
    /// </summary>
    internal static BackgroundWorker Worker = new BackgroundWorker();      //操作数据库的线程

    /// <summary>
    /// Maps a full path to a stream that stays open while that library is in use. The stream is
    /// read-only but shares read and write, so SQLite can still use the file.
    /// </summary>
    private static Dictionary<string, FileStream> _openedFiles = new Dictionary<string, FileStream>();      //已经打开的文件,难以解决的点。文件打开之后，需要关闭

    /// <summary>
    /// Reassigned by each method that fills a DataTable. It holds only the most recently used
    /// adapter.
    /// </summary>
    private static SQLiteDataAdapter _dataAdapter;

    internal const string OutlinesTable = "Outlines";
    internal const string SentencesTable = "Sentences";
    internal const string SentenceStructuresTable = "SentenceStructures";

    internal static void LockDatabaseFile(string path)
    {
        // Dictionary.Add throws if this full path is already present. This is why OpenLibrary
        // unlocks the previous path before locking the new one, including when both are the same
        // file.
        _openedFiles.Add(PathHelper.GetFullPathFromStartup(path), File.Open(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
    }

    internal static void UnlockDatabaseFile(string path)
    {
        // An empty path, as on the first open when no library was set before, has nothing to
        // unlock.
        if (TextValidator.IsEmpty(path)) return;

        var _fileName = PathHelper.GetFullPathFromStartup(path);
        FileStream _stream_1;
        if (_openedFiles.TryGetValue(_fileName, out _stream_1))
        {
            if (_stream_1 != null)
            {
                _stream_1.Close();
            };
        };
        // Runs even when the path was never locked, in which case Remove does nothing.
        _openedFiles.Remove(_fileName);
    }

    /// <summary>
    /// 判断文件是不是一个素材库，如果不是，则弹出警告
    /// </summary>
    /// <param name="conn"></param>
    /// <returns></returns>
    private static bool _IsDataBaseRight(SQLiteConnection conn)
    {

        try
        {

            // The connection is opened here if needed and always closed again below. A connection
            // string with the wrong password or a non-SQLite file usually throws on the first
            // query, and the catch closes it and reports that the same way as a missing table.
            if (conn != null && conn.State != ConnectionState.Open)
                conn.Open();

            // Counts sqlite_master entries that are a table named GongWenUnits. A file with no
            // such table counts 0 and is rejected below.
            var _rows = Convert.ToInt32(new SQLiteCommand(string.Format("select count(*) from sqlite_master where type = 'table' and name = '{0}'", "GongWenUnits"), conn).ExecuteScalar());

            if (conn != null && conn.State != ConnectionState.Closed)
            {
                conn.Close();
            };

            if (_rows <= 0)
            {
                // The loading form is closed before the modal error is shown. This holds in both
                // the zero-table case and the exception case.
                Program.MainForm.CloseLoadingForm();
                UiHelper.ShowErrorMessage("正在打开的文件不是一个素材库文件，或文件已损坏。\n可能的原因及解决方案：\n1.您正在Mac虚拟机上使用本软件，请将虚拟机存储模式调整为“非共享模式”。\n2.请勿手动修改文件扩展名，如需导入文档，请点击软件工具栏上的“批量导入文档”。");
                return false;
            };
        }
        catch
        {
            if (conn != null) conn.Close();
            Program.MainForm.CloseLoadingForm();
            UiHelper.ShowErrorMessage("正在打开的文件不是一个素材库文件，或文件已损坏。\n可能的原因及解决方案：\n1.您正在Mac虚拟机上使用本软件，请将虚拟机存储模式调整为“非共享模式”。\n2.请勿手动修改文件扩展名，如需导入文档，请点击软件工具栏上的“批量导入文档”。");
            return false;
        };
        return true;
    }

    /// <summary>
    /// Rebuilds the database file through ExecuteSql on the shared connection. SQLite refuses this
    /// inside an open transaction, so it is called only after batches have committed.
    /// </summary>
    internal static void Vacuum()
    {
        ExecuteSql("vacuum");
    }

    /// <summary>
    /// The one connection behind every query helper. OpenLibrary replaces it, and the version 0
    /// upgrade recreates it; it stays closed between calls.
    /// </summary>
    private static SQLiteConnection _conn_temp = null;

    /// <summary>
    /// Switches the program to another library file. A missing file, a file without GongWenUnits, a
    /// file from a newer version, or an exception each return false with a message. In each of
    /// these cases DatabasePath and _conn_temp are left as they were. On success the file is
    /// upgraded if needed, added to the recent list, and locked in place of the previous one.
    /// </summary>
    internal static bool OpenLibrary(string path)
    {
        var _original_version = _version;                   //当前打开的程序数据库版本
        var _original_path = DatabasePath;
        SQLiteConnection _previous_conn = null;
        // The clone is a separate connection object built from the same settings. It survives the
        // Dispose of the current connection below and can be put back on failure.
        if (_conn_temp != null) _previous_conn = _conn_temp.Clone() as SQLiteConnection;       //将原始的素材库链接暂存起来

        try
        {
            //判断文件是否存在 
            if (PathHelper.FileExistsFromStartup(path))
            {
                _CloseDB(_conn_temp);
                _conn_temp = CreateConnection(path);

                if (_IsDataBaseRight(_conn_temp))
                {
                    // DatabasePath has to be set before the upgrade, because DataBaseUpgrade backs
                    // up and reconnects through _dataBasePath.
                    DatabasePath = path;
                    var _dbVersion = UserVersion;
                    // With _version 2, a file at 0 is upgraded. A file at 1 reaches
                    // DataBaseUpgrade(1, 2), which only acts when the original version is 0, so it
                    // opens unchanged. A file at 3 is refused below.
                    if (_original_version > _dbVersion)
                        DataBaseUpgrade(_dbVersion, _original_version);       //代码比之前版本高，则更新数据库
                    else if (_original_version < _dbVersion)
                    {
                        UiHelper.ShowInfoMessage("该素材库是由高版本软件生成的，请升级软件后重试。\n升级软件的办法请点击软件菜单“帮助-获取软件最新版本”。");
                        DatabasePath = _original_path;
                        if (_previous_conn != null) _conn_temp = _previous_conn;
                        return false;
                    };

                    RecentFiles.Add(path);
                    // The old file is released before the new one is locked, so reopening the same
                    // path does not hit a duplicate key in _openedFiles.
                    UnlockDatabaseFile(_original_path);
                    LockDatabaseFile(path);
                    return true;
                }
                else
                {
                    // _IsDataBaseRight has already shown the error, and DatabasePath has not been
                    // changed at this point, so only the connection is restored.
                    if (_previous_conn != null) _conn_temp = _previous_conn;
                    return false;
                };
            }
            else
            {
                UiHelper.ShowErrorMessage("找不到当前的素材库文件(扩展名为GWDB)！\n\n可能的原因及解决方案：\n1.如果这是第一次启动软件，说明软件未能成功安装。请务必完全卸载本软件，然后仔细阅读安装压缩包里的相关说明，否则将导致安装失败。\n2.如果软件之前运行正常，说明素材库文件可能被移动、重命名或删除，请在软件菜单“工具-选项”中重新关联素材库。");
                return false;
            };
        }
        catch (Exception ex)
        {
            // The full exception goes to the log, and only its message is shown. The path and the
            // connection are then rolled back to what they were before the call.
            Logger.WriteLog(ex.ToString());
            UiHelper.ShowErrorMessage(string.Format("打开文件时出错！具体错误信息如下:\n{0}\n\n可能的原因及解决方案：\n1.运行权限不足，请右键以管理员身份运行本软件。\n2.软件组件缺失或损坏，请重新下载软件完整压缩包，并确保已正确安装。\n3.正在打开的文件不是一个素材库文件，或文件已损坏。", ex.Message));
            DatabasePath = _original_path;
            if (_previous_conn != null) _conn_temp = _previous_conn;
            return false;
        };
    }

    //创建连接对象
    internal static SQLiteConnection CreateConnection(string path)
    {
        // Returns an unopened connection. Because BuildConnectionString sets FailIfMissing,
        // opening it on a nonexistent path throws instead of creating an empty database.
        var _constr = BuildConnectionString(path, "<database-password>");
        var _conn = new SQLiteConnection(_constr);

        return _conn;
    }

    private static void _CloseDB(SQLiteConnection conn)
    {
        // Disposes rather than closes, so the object cannot be reopened. Callers replace it with a
        // new connection from CreateConnection.
        if (conn != null) conn.Dispose();
    }

    /// <summary>
    /// Waits for Worker, then opens _conn_temp if it is not open already. An exception is shown as
    /// a message and not rethrown, so the caller goes on and its own command meets whatever state
    /// the connection is in. When _conn_temp is null, nothing is opened.
    /// </summary>
    private static void _OpenDB()
    {
        try
        {
            WaitForWorker();
            if (_conn_temp != null)
            {
                if (_conn_temp.State != ConnectionState.Open)
                    _conn_temp.Open();
            };

        }
        catch (Exception ex)
        {
            UiHelper.ShowErrorMessage(ex.Message);
        }
    }

    /// <summary>
    /// Closes without disposing, so _OpenDB can open the same connection again on the next call.
    /// </summary>
    private static void _CloseDB()
    {
        if (_conn_temp != null)
        {
            if (_conn_temp.State != ConnectionState.Closed)
            {
                _conn_temp.Close();
            };
        };
    }


    /// <summary>
    /// Upgrades the open library from version 0 to _version and does nothing for any other pair. It
    /// first copies the current file to the backup folder. It then adds the GUID, InLink, OutLink
    /// and RichText columns and gives every row a new GUID. For rich text rows, the text moves into
    /// the compressed RichText blob and Text2 is replaced by the plain text.
    /// </summary>
    private static void DataBaseUpgrade(int original, int current)
    {
        if (current == _version && original == 0)
        {
            // The backup is taken before any schema change, from the file at _dataBasePath.
            BackupLibrary();

            var _alert = new ProgressForm("升级素材库", "正在升级素材库，请稍候...");
            _alert.StartPosition = FormStartPosition.CenterScreen;
            _alert.TopMost = true;
            _alert.OK = false;

            // The progress dialog runs modally on its own thread so it can animate while this
            // thread does the work. It is closed at the end through Invoke on its own thread.
            var _alert_thread = new Thread(new ThreadStart(delegate ()
            {
                _alert.progressBar.Style = ProgressBarStyle.Marquee;
                _alert.ShowDialog();
            }));
            _alert_thread.Start();

            try
            {
                #region 版本是0时要做的操作
                var _cmds = new List<string>()
                {
                    string.Format("ALTER TABLE {0} ADD COLUMN {1} TEXT", "GongWenUnits", "GUID"),                  //给GongWenUnits表添加列GUID
                    string.Format("ALTER TABLE {0} ADD COLUMN {1} TEXT DEFAULT ''", "GongWenUnits", "InLink"),   //添加列InLink
                    string.Format("ALTER TABLE {0} ADD COLUMN {1} TEXT DEFAULT ''", "GongWenUnits", "OutLink"),   //添加列OutLink
                    string.Format("ALTER TABLE {0} ADD COLUMN {1} BLOB", "GongWenUnits", "RichText"),     //添加列RichText
                };
                // This overload runs all the ALTER statements in one transaction. Any failure
                // rolls them all back without a message.
                ExecuteBatch(_cmds);

                #region 将旧的表格内容更新到现在的表格中

                //生成所有条目Guid
                var _reader = ReadTable("GongWenUnits");
                // The updates are collected while reading and run only after the reader is closed,
                // so no writes happen on the connection while the reader is open.
                var _sqlList = new List<QueryInfo>();            //储存更新的sql指令

                while (_reader.Read())
                {
                    var _text2 = _reader["Text2"].ToString();

                    string _guid;
                    _guid = Guid.NewGuid().ToString();
                    _sqlList.Add(new QueryInfo
                    {
                        CommandText = string.Format("UPDATE {0} SET {1} = @guid WHERE {2} = {3}", "GongWenUnits", "GUID", "UID", _reader["UID"]),
                        SQLiteParameterList = new SQLiteParameter[] { new SQLiteParameter("@guid", _guid) }
                    }
                    );

                    //将Text2中的富文本内容保存，并更新为纯文本
                    if (Convert.ToInt32(_reader["Type"]) == (int)MyEnums.SQLiteDataBaseUnitType.RichText)
                    {
                        _sqlList.Add(new QueryInfo
                        {
                            CommandText = string.Format("UPDATE {0} SET {1} = @richtext WHERE {2} = {3}", "GongWenUnits", "RichText", "UID", _reader["UID"]),
                            SQLiteParameterList = new SQLiteParameter[]
                            {
                                new SQLiteParameter("@richtext",DbType.Binary){Value = BlobCodec.Compress(Encoding.UTF8.GetBytes(_text2))}
                            }
                        });

                        _sqlList.Add(new QueryInfo
                        {
                            CommandText = string.Format("UPDATE {0} SET {1} = @text2 WHERE {2} = {3}", "GongWenUnits", "Text2", "UID", _reader["UID"]),
                            SQLiteParameterList = new SQLiteParameter[]
                            {
                                new SQLiteParameter("@text2",TextValidator.ClearRichTextMark(_text2))
                            }
                        }
                        );
                    };
                };
                _reader.Close();

                #endregion

                var _updated = true;
                if (_sqlList.Count > 0)
                {
                    // The shared connection is disposed and rebuilt from _dataBasePath before the
                    // row updates run.
                    _CloseDB(_conn_temp);               //关掉素材库
                    _conn_temp = CreateConnection(_dataBasePath);
                    // All row updates run in one transaction. If any one fails, none are kept, the
                    // error is shown, and _updated becomes false.
                    _updated = ExecuteBatch(_sqlList);
                };

                Vacuum();
                // The version is stamped last and only when the row updates went in, so if they
                // failed or the run is cut short before this line, the next open tries the upgrade
                // again.
                if (_updated) UserVersion = current;
            }
            finally
            {
                // The dialog is closed also when the work above failed.
                _alert.CloseWhenDone();
            }
            #endregion
        }

    }

    /// <summary>
    /// Import variant of the version 0 upgrade. It works on the caller's open connection to the
    /// file at _importPath instead of the shared one. A timestamped copy of that file goes to the
    /// backup folder first, on every call, even when no upgrade is needed.
    /// </summary>
    private static void DataBaseUpgrade(int original, int current, string _importPath, SQLiteConnection conn_temp)
    {
        Directory.SetCurrentDirectory(Application.StartupPath);
        if (!Directory.Exists(_bak_folder)) Directory.CreateDirectory(_bak_folder);
        // The name has second resolution and overwrite is on, so two backups in the same second
        // leave one file.
        File.Copy(_importPath, _bak_folder + @"\" + "备份的公文素材库（导入） " + DateTime.Now.ToString("yyyy-MM-dd HHmmss") + ".gwdb", true);


        if (current == _version && original == 0)
        {
            var _alert = new ProgressForm("升级素材库", "正在升级素材库，请稍候...");
            _alert.StartPosition = FormStartPosition.CenterScreen;
            _alert.TopMost = true;
            _alert.OK = false;

            var _alert_thread = new Thread(new ThreadStart(delegate ()
            {
                _alert.progressBar.Style = ProgressBarStyle.Marquee;
                _alert.ShowDialog();
            }));
            _alert_thread.Start();

            try
            {
                #region 版本是0时要做的操作
                var _cmds = new List<string>()
                {
                    string.Format("ALTER TABLE {0} ADD COLUMN {1} TEXT", "GongWenUnits", "GUID"),                  //给GongWenUnits表添加列GUID
                    string.Format("ALTER TABLE {0} ADD COLUMN {1} TEXT DEFAULT ''", "GongWenUnits", "InLink"),   //添加列InLink
                    string.Format("ALTER TABLE {0} ADD COLUMN {1} TEXT DEFAULT ''", "GongWenUnits", "OutLink"),   //添加列OutLink
                    string.Format("ALTER TABLE {0} ADD COLUMN {1} BLOB", "GongWenUnits", "RichText"),     //添加列RichText
                };

                #region 执行更新指令
                // conn_temp must already be open here; ImportLibrary opens it before calling. A
                // failed ALTER rolls back the whole group without a message.
                using (SQLiteTransaction transaction = conn_temp.BeginTransaction())
                {
                    try
                    {
                        using (SQLiteCommand sqlCommand = conn_temp.CreateCommand())
                        {
                            sqlCommand.Transaction = transaction;
                            foreach (var s in _cmds)
                            {
                                sqlCommand.CommandText = s;
                                sqlCommand.ExecuteNonQuery();
                            }
                        }
                        transaction.Commit();
                    }
                    catch
                    {
                        transaction.Rollback();
                    }
                }
                #endregion

                #region 将旧的表格内容更新到现在的表格中

                //生成所有条目Guid
                var _reader = new SQLiteCommand("SELECT * FROM [GongWenUnits]", conn_temp).ExecuteReader();
                var _sqlList = new List<QueryInfo>();            //储存更新的sql指令

                while (_reader.Read())
                {
                    var _text2 = _reader["Text2"].ToString();

                    string _guid;
                    _guid = Guid.NewGuid().ToString();
                    _sqlList.Add(new QueryInfo
                    {
                        CommandText = string.Format("UPDATE {0} SET {1} = @guid WHERE {2} = {3}", "GongWenUnits", "GUID", "UID", _reader["UID"]),
                        SQLiteParameterList = new SQLiteParameter[] { new SQLiteParameter("@guid", _guid) }
                    }
                    );

                    //将Text2中的富文本内容保存，并更新为纯文本
                    if (Convert.ToInt32(_reader["Type"]) == (int)MyEnums.SQLiteDataBaseUnitType.RichText)
                    {
                        _sqlList.Add(new QueryInfo
                        {
                            CommandText = string.Format("UPDATE {0} SET {1} = @richtext WHERE {2} = {3}", "GongWenUnits", "RichText", "UID", _reader["UID"]),
                            SQLiteParameterList = new SQLiteParameter[]
                            {
                            new SQLiteParameter("@richtext",DbType.Binary){Value = BlobCodec.Compress(Encoding.UTF8.GetBytes(_text2))}
                            }
                        });

                        _sqlList.Add(new QueryInfo
                        {
                            CommandText = string.Format("UPDATE {0} SET {1} = @text2 WHERE {2} = {3}", "GongWenUnits", "Text2", "UID", _reader["UID"]),
                            SQLiteParameterList = new SQLiteParameter[]
                            {
                            new SQLiteParameter("@text2",TextValidator.ClearRichTextMark(_text2))
                            }
                        }
                        );
                    };
                };
                _reader.Close();

                #endregion

                var _updated = true;
                if (_sqlList.Count > 0)
                {
                    // The caller's connection is disposed here. The parameter then points at a new
                    // connection to the same file, and the caller's variable does not see this new
                    // connection, which is why ImportLibrary reconnects after this call.
                    _CloseDB(conn_temp);               //关掉素材库
                    conn_temp = CreateConnection(_importPath);


                    SQLiteTransaction _transaction = null;
                    try
                    {
                        conn_temp.Open();
                        _transaction = conn_temp.BeginTransaction();
                        using (SQLiteCommand _cmd = conn_temp.CreateCommand())
                        {
                            _cmd.Transaction = _transaction;
                            foreach (var _sql in _sqlList)
                            {
                                _cmd.Parameters.Clear();
                                _cmd.CommandText = _sql.CommandText;
                                _cmd.Parameters.AddRange(_sql.SQLiteParameterList);       //参数化的命令

                                _cmd.ExecuteNonQuery();
                            };
                        };
                        _transaction.Commit();
                        _transaction.Dispose();
                    }
                    catch (Exception ex)
                    {
                        if (_transaction != null)
                        {
                            _transaction.Rollback();
                            _transaction.Dispose();
                        };
                        UiHelper.ShowErrorMessage(ex.Message);
                        _updated = false;
                    };
                };

                // If there were no row updates, this runs on the caller's original open
                // connection, and otherwise on the connection opened for the updates. In both
                // cases any transaction has already ended.
                using (SQLiteCommand _cmd = new SQLiteCommand("vacuum", conn_temp))
                {
                    _cmd.ExecuteNonQuery();
                };

                // Stamped only when the row updates went in, so a failed run is tried again.
                if (_updated)
                {
                    using (SQLiteCommand _cmd = new SQLiteCommand(string.Format("PRAGMA user_version = {0}", current), conn_temp))
                    {
                        _cmd.ExecuteNonQuery();
                    };
                };
            }
            finally
            {
                // The dialog is closed also when the work above failed, and so is the connection,
                // the caller's or the one made for the updates; the caller opens the file again.
                _CloseDB(conn_temp);
                _alert.CloseWhenDone();
            }
            #endregion
        }
    }

    /// <summary>
    /// 创建数据库连接字符串
    /// </summary>
    /// <param name="path">文件路径</param>
    /// <param name="pwd">密码</param>
    /// <returns>数据库连接字符串</returns>
    internal static string BuildConnectionString(string path, string pwd)
    {
        // The path is resolved from the startup folder, so relative stored paths work whatever the
        // current directory is.
        var _builder = new SQLiteConnectionStringBuilder();
        _builder.DataSource = PathHelper.GetFullPathFromStartup(path);
        _builder.Password = pwd;
        _builder.FailIfMissing = true;
        return _builder.ToString();
    }

    /// <summary>
    /// 创建素材库文件
    /// </summary>
    /// <param name="path">要创建的文件完全路径</param>
    internal static void CreateLibraryFile(string path)
    {
        // Creates the file, then builds the schema on a local connection that shadows the
        // _conn_temp field and never touches the shared one.
        SQLiteConnection.CreateFile(path);
        using (var _conn_temp = CreateConnection(path))
        {
            _conn_temp.Open();

            using (SQLiteTransaction transaction = _conn_temp.BeginTransaction())
            {
                using (SQLiteCommand _cmd = _conn_temp.CreateCommand())
                {
                    try
                    {
                        _cmd.Transaction = transaction;

                        // The GongWenUnits layout already has the columns the version 0 upgrade
                        // adds, so a new file needs no upgrade.
                        var _sql_Outlines = string.Format("CREATE TABLE [{0}](" +
                        "[{1}] INTEGER PRIMARY KEY AUTOINCREMENT," +
                        "[{2}] INTEGER, " +
                        "[{3}] TEXT, " +
                        "[{4}] TEXT, " +
                        "[{5}] TEXT, " +
                        "[{6}] TEXT, " +
                        "[{7}] TEXT DEFAULT '', " +
                        "[{8}] TEXT DEFAULT '', " +
                        "[{9}] BLOB" +
                        ")",
                        "GongWenUnits",
                        "UID",
                        "Type",
                        "Text1",
                        "Text2",
                        "Tags",
                        "GUID",
                        "InLink",
                        "OutLink",
                        "RichText"
                        );

                        var _sql_AllTags = string.Format("CREATE TABLE [{0}](" +
                        "[{1}] INTEGER PRIMARY KEY AUTOINCREMENT," +
                        "[{2}] TEXT UNIQUE," +
                        "[{3}] TEXT DEFAULT ''," +
                        "[{4}] INTEGER DEFAULT 0," +
                        "[{5}] INTEGER DEFAULT 0" +
                        ")",
                        "AllTags",
                        "UID",
                        "Name",
                        "ParentTag",
                        "IsFavoriteTag",
                        "Linked_Count"
                        );

                        var _sql_Artcles = string.Format("CREATE TABLE [{0}](" +
                        "[{1}] INTEGER PRIMARY KEY AUTOINCREMENT," +
                        "[{2}] INTEGER, " +
                        "[{3}] TEXT, " +
                        "[{4}] TEXT, " +
                        "[{5}] TEXT" +
                        ")",
                        "Articles",
                        "UID",
                        "Type",
                        "Text1",
                        "Text2",
                        "Tags"
                        );


                        // Stamping _version makes OpenLibrary see the file as current.
                        var _sql_UserVersion = "PRAGMA user_version = " + _version;

                        _cmd.CommandText = _sql_Outlines;
                        _cmd.ExecuteNonQuery();

                        _cmd.CommandText = _sql_AllTags;
                        _cmd.ExecuteNonQuery();

                        _cmd.CommandText = _sql_Artcles;
                        _cmd.ExecuteNonQuery();

                        _cmd.CommandText = _sql_UserVersion;
                        _cmd.ExecuteNonQuery();

                        // The three tables and the version stamp commit together. On failure they
                        // are rolled back, and the exception is neither rethrown nor shown.
                        transaction.Commit();
                    }
                    catch
                    {
                        if (transaction != null)
                        {
                            transaction.Rollback();
                        };
                    }
                };
            }
            _conn_temp.Close();
        }
    }

    /// <summary>
    /// The current directory is set to the startup folder because CopyLibraryTo copies
    /// _dataBasePath, which is stored relative to it. The copy name ends in a yyyy-MM-dd HHmmss
    /// timestamp.
    /// </summary>
    internal static void BackupLibrary()
    {
        Directory.SetCurrentDirectory(Application.StartupPath);
        if (!Directory.Exists(_bak_folder)) Directory.CreateDirectory(_bak_folder);
        CopyLibraryTo(_bak_folder + @"\" + "备份的公文素材库 " + DateTime.Now.ToString("yyyy-MM-dd HHmmss") + ".gwdb");
    }

    /// <summary>
    /// 打开其他素材库
    /// </summary>
    /// <param name="path">文件路径</param>
    internal static bool ImportLibrary(string path)
    {
        try
        {
            BackupLibrary();        //备份日常使用文件

            var _original_version = _version;                   //当前打开的程序数据库版本
            //打开其他素材库，进行导入

            var _sourceDataTable = new DataTable();
            var _sourceTagTable = new DataTable();

            SQLiteConnection _conn_import;

            _conn_import = CreateConnection(path);
            if (_IsDataBaseRight(_conn_import))
            {
                // _IsDataBaseRight closed the connection after its check, so it is opened again to
                // read the version.
                _conn_import.Open();
                var _dbVersion = Convert.ToInt32(new SQLiteCommand("PRAGMA user_version", _conn_import).ExecuteScalar());
                if (_original_version > _dbVersion)
                {
                    DataBaseUpgrade(_dbVersion, _original_version, path, _conn_import);      //待导入的素材库版本比之前版本低，则更新数据库
                    _CloseDB(_conn_import);
                    // The upgrade disposed this connection object, so a fresh one is opened for
                    // reading the data.
                    _conn_import = CreateConnection(path);
                    _conn_import.Open();

                }
                else if (_original_version < _dbVersion)
                {
                    UiHelper.ShowInfoMessage("待导入的素材库是由高版本软件生成的，请升级软件后重试。");
                    _CloseDB(_conn_import);
                    return false;
                }


                _dataAdapter = new SQLiteDataAdapter(string.Format("SELECT * FROM {0}", "GongWenUnits"), _conn_import);
                _dataAdapter.Fill(_sourceDataTable);

                _dataAdapter = new SQLiteDataAdapter(string.Format("SELECT * FROM {0}", "AllTags"), _conn_import);
                _dataAdapter.Fill(_sourceTagTable);

                // The tables are filled and the connection is closed before syncing, so SyncUnits
                // works only from the in-memory copies.
                _conn_import.Close();

                return ArticleRepository.SyncUnits(_sourceDataTable, _sourceTagTable);
            }
            else return false;
        }
        catch (Exception ex)
        {
            UiHelper.ShowErrorMessage(ex.Message);
            return false;
        }
    }

    /// <summary>
    /// Overwrites fileName if it exists. _dataBasePath is relative to the startup folder, hence the
    /// directory change.
    /// </summary>
    internal static void CopyLibraryTo(string fileName)
    {
        Directory.SetCurrentDirectory(Application.StartupPath);
        File.Copy(_dataBasePath, fileName, true);
    }

    /// <summary>
    /// 筛选包含指定标签名的条目，保存为新的素材库
    /// </summary>
    /// <param name="path">存储路径</param>
    /// <param name="defaultTagName">筛选关键词</param>
    internal static void ExportTaggedLibrary(string path, string defaultTagName)
    {
        CreateLibraryFile(path);

        var _sqlList = new List<QueryInfo>();
        var _summaries = new List<ArticleSummary>();

        for (var i = 0; i < ArticleRepository.UnitCache.Rows.Count; i++)
        {
            var _row = ArticleRepository.UnitCache.Rows[i];
            var _tagNames = DataService.SplitTags(_row["Tags"].ToString());
            // The match is on whole tag names as returned by SplitTags, not on substrings.
            if (!_tagNames.Contains(defaultTagName)) continue;

            // Rich text is fetched by the row's UID from the current library, while GUID and the
            // text columns come from the cached row.
            _sqlList.Add(ArticleRepository.BuildInsertCommand(Convert.ToInt32(_row["Type"].ToString()), _row["GUID"].ToString(), _row["Text1"].ToString(), _row["Text2"].ToString(), _row["Tags"].ToString(), ArticleRepository.GetRichText(Convert.ToInt32(_row["UID"]))));

            foreach (var _tagName in _tagNames)
            {
                var _existed = false;
                foreach (var _summary in _summaries)
                {
                    if (_tagName.Equals(_summary.Caption))
                    {
                        // Each further unit carrying an already listed tag raises that tag's
                        // count. For example, two exported units tagged B give B a count of 2.
                        _summaries[_summaries.IndexOf(_summary)].Count += 1;
                        _existed = true;
                        break;
                    };
                };

                if (_existed) continue;

                var _newSummary = new ArticleSummary
                {
                    Caption = _tagName,
                    Description = DataService.GetParentTag(_tagName),
                    Rank = 0,
                    Count = 1,
                };
                _summaries.Add(_newSummary);

                // Only tags added for the first time trigger the walk up the parent chain. For
                // example, a unit tagged B whose parent is C adds B with count 1 and C with count
                // 0.
                _GenerateAncestorSummaries(_newSummary, _summaries);
            };
        };

        //没有任何条目时，根据筛选关键词构建基础标签
        if (_summaries.Count == 0)
        {
            var _specialSummary = new ArticleSummary
            {
                Caption = defaultTagName,
                Description = DataService.GetParentTag(defaultTagName),
                Rank = 0,
                Count = 0,
            };
            _summaries.Add(_specialSummary);

            _GenerateAncestorSummaries(_specialSummary, _summaries);
        };

        // Tag inserts come after the unit inserts in the same list, so they all commit or roll
        // back together.
        _sqlList.AddRange(DataService.BuildTagInserts(_summaries));

        SQLiteTransaction _transaction = null;
        using (SQLiteConnection _conn_export = CreateConnection(path))
        {
            try
            {
                _conn_export.Open();
                _transaction = _conn_export.BeginTransaction();
                using (SQLiteCommand _cmd = _conn_export.CreateCommand())
                {
                    _cmd.Transaction = _transaction;
                    foreach (var _sql in _sqlList)
                    {
                        _cmd.Parameters.Clear();
                        _cmd.CommandText = _sql.CommandText;
                        _cmd.Parameters.AddRange(_sql.SQLiteParameterList);       //参数化的命令
                        _cmd.ExecuteNonQuery();
                    };
                };
                _transaction.Commit();
                _transaction.Dispose();
                _conn_export.Close();
            }
            catch (Exception ex)
            {
                if (_transaction != null)
                {
                    _transaction.Rollback();
                    _transaction.Dispose();
                };
                UiHelper.ShowErrorMessage(ex.Message);
            };
        };
    }

    //补全祖先标签
    private static void _GenerateAncestorSummaries(ArticleSummary summary, List<ArticleSummary> summaries)
    {
        if (string.IsNullOrEmpty(summary.Description)) return;

        var _existed = false;
        foreach (var _item in summaries)
        {
            if (summary.Description.Equals(_item.Caption))
            {
                _existed = true;
                break;
            };
        };

        if (!_existed)
        {
            var _parentSummary = new ArticleSummary
            {
                Caption = summary.Description,
                Description = DataService.GetParentTag(summary.Description),
                Rank = 0,
                Count = 0,
            };
            summaries.Add(_parentSummary);

            _GenerateAncestorSummaries(_parentSummary, summaries);
        };
    }


    /// <summary>
    /// Opens the shared connection, runs one statement and closes it. If the statement throws, the
    /// exception reaches the caller and the connection stays open until the next _CloseDB.
    /// </summary>
    internal static void ExecuteSql(string sql)
    {
        _OpenDB();
        using (SQLiteCommand _cmd = new SQLiteCommand(sql, _conn_temp))
        {
            _cmd.ExecuteNonQuery();
        }
        _CloseDB();
    }
    /// <summary>
    /// Same pattern as ExecuteSql, with the parameters from sqlModel bound to the command.
    /// </summary>
    internal static void ExecuteStatement(QueryInfo sqlModel)
    {
        _OpenDB();
        using (SQLiteCommand _cmd = _conn_temp.CreateCommand())
        {
            _cmd.CommandText = sqlModel.CommandText;
            _cmd.Parameters.AddRange(sqlModel.SQLiteParameterList);
            _cmd.ExecuteNonQuery();
        };
        _CloseDB();
    }


    /// <summary>
    /// Runs the insert and reads the new row id on the same open connection. last_insert_rowid
    /// belongs to the connection, so closing between the two steps would lose it.
    /// </summary>
    internal static int InsertAndGetId(QueryInfo sqlModel, string tableName)
    {
        int _insertedUID = 0;
        _OpenDB();
        using (SQLiteCommand _cmd = _conn_temp.CreateCommand())
        {
            _cmd.CommandText = sqlModel.CommandText;
            _cmd.Parameters.AddRange(sqlModel.SQLiteParameterList);
            _cmd.ExecuteNonQuery();
            // The FROM clause yields one row per row of the table, all with the same value, and
            // ExecuteScalar takes the first. The table has at least the row just inserted, so a
            // value is always returned.
            _cmd.CommandText = String.Format("select last_insert_rowid() from {0}", tableName);
            _cmd.Parameters.Clear();

            // The id arrives as a 64-bit integer and is converted to int.
            _insertedUID = Convert.ToInt32(_cmd.ExecuteScalar());
        };
        _CloseDB();
        return _insertedUID;
    }

    internal static object ScalarSql(string sql)
    {
        _OpenDB();
        object _result = new SQLiteCommand(sql, _conn_temp).ExecuteScalar();
        _CloseDB();
        return _result;
    }

    /// <summary>
    /// Same as ScalarSql, with the parameters from sqlModel bound to the command.
    /// </summary>
    internal static object ScalarStatement(QueryInfo sqlModel)
    {
        _OpenDB();
        SQLiteCommand _cmd = new SQLiteCommand(_conn_temp);
        _cmd.CommandText = sqlModel.CommandText;
        _cmd.Parameters.AddRange(sqlModel.SQLiteParameterList);
        object _result = _cmd.ExecuteScalar();
        _CloseDB();
        return _result;
    }

    /// <summary>
    /// 在事务中执行指定SQL语句列表，返回是否成功
    /// </summary>
    /// <param name="sqlList"></param>
    internal static bool ExecuteBatch(List<QueryInfo> sqlList)
    {
        SQLiteTransaction _transaction = null;
        try
        {
            _OpenDB();
            _transaction = _conn_temp.BeginTransaction();
            using (SQLiteCommand _cmd = _conn_temp.CreateCommand())
            {
                _cmd.Transaction = _transaction;
                foreach (var _sql in sqlList)
                {
                    _cmd.Parameters.Clear();
                    _cmd.CommandText = _sql.CommandText;
                    _cmd.Parameters.AddRange(_sql.SQLiteParameterList);       //参数化的命令

                    _cmd.ExecuteNonQuery();
                };
            };
            _transaction.Commit();
            _transaction.Dispose();
            _CloseDB();
            return true;
        }
        catch (Exception ex)
        {
            if (_transaction != null)
            {
                _transaction.Rollback();
                _transaction.Dispose();
            };
            UiHelper.ShowErrorMessage(ex.Message);
            return false;
        };
    }

    /// <summary>
    /// Parameterless variant. It runs the statements in one transaction, and on error rolls back
    /// without any message or result the caller could check.
    /// </summary>
    internal static void ExecuteBatch(List<string> sqlList)
    {
        _OpenDB();
        using (SQLiteTransaction transaction = _conn_temp.BeginTransaction())
        {
            try
            {
                using (SQLiteCommand sqlCommand = _conn_temp.CreateCommand())
                {
                    sqlCommand.Transaction = transaction;
                    foreach (var s in sqlList)
                    {
                        sqlCommand.CommandText = s;
                        sqlCommand.ExecuteNonQuery();
                    }
                }
                transaction.Commit();
            }
            catch
            {
                transaction.Rollback();
            }
        }
        _CloseDB();
    }


    /// <summary>
    /// Fills and returns a new DataTable for a raw SQL string. An exception reaches the caller
    /// before the connection is closed.
    /// </summary>
    internal static DataTable QueryTable(string sql)
    {
        var _dt = new DataTable();
        _OpenDB();
        _dataAdapter = new SQLiteDataAdapter(sql, _conn_temp);
        _dataAdapter.Fill(_dt);
        _CloseDB();
        return _dt;
    }

    /// <summary>
    /// Parameterized variant of QueryTable. Errors are shown instead of thrown, and the table is
    /// returned as far as it was filled, possibly empty.
    /// </summary>
    internal static DataTable QueryStatementTable(QueryInfo sqlModel)
    {
        var _dt = new DataTable();
        try
        {
            _OpenDB();
            using (SQLiteCommand _cmd = _conn_temp.CreateCommand())
            {
                _cmd.CommandText = sqlModel.CommandText;
                _cmd.Parameters.AddRange(sqlModel.SQLiteParameterList);
                _dataAdapter = new SQLiteDataAdapter(_cmd);
                _dataAdapter.Fill(_dt);
            };
            _CloseDB();
        }
        catch (Exception ex)
        {
            UiHelper.ShowErrorMessage(ex.Message);
        }
        return _dt;
    }

    /// <summary>
    /// The caller must close the returned reader, which then closes _conn_temp. Until then the
    /// shared connection stays open. fieldName and tableName go into the SQL text as given.
    /// </summary>
    internal static SQLiteDataReader ReadColumns(string tableName, string fieldName)
    {
        _OpenDB();
        return new SQLiteCommand(string.Format("SELECT {0} FROM {1}", fieldName, tableName), _conn_temp).ExecuteReader(CommandBehavior.CloseConnection);
    }

    /// <summary>
    /// expression is used verbatim as the WHERE clause, so it must be valid SQL with any values
    /// already quoted.
    /// </summary>
    internal static SQLiteDataReader ReadColumnsWhere(string tableName, string fieldName, string expression)
    {
        _OpenDB();
        return new SQLiteCommand(string.Format("SELECT {0} FROM {1} WHERE {2}", fieldName, tableName, expression), _conn_temp).ExecuteReader(CommandBehavior.CloseConnection);
    }

    /// <summary>
    /// The table name is wrapped in square brackets, so names with spaces or reserved words still
    /// parse. The upgrade relies on this reader closing the connection.
    /// </summary>
    internal static SQLiteDataReader ReadTable(string tableName)
    {
        _OpenDB();
        return new SQLiteCommand("SELECT * FROM " + "[" + tableName + "]", _conn_temp).ExecuteReader(CommandBehavior.CloseConnection);
    }

}
