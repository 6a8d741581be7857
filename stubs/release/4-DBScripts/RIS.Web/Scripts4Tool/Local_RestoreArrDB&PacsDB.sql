RESTORE DATABASE [arrdbdbname] FROM DISK = N'filePathToolarrdb.bak'
 WITH MOVE N'arrdb' TO N'filePathLog\arrdbdbname.mdf', MOVE N'arrdb_log' TO N'filePathLog\arrdbdbname_log.ldf'
GO
RESTORE DATABASE [pacsdbdbname] FROM DISK = N'filePathToolpacsdb.bak'
 WITH MOVE N'pacsdb' TO N'filePathLog\pacsdbdbname.mdf', MOVE N'pacsdb_log' TO N'filePathLog\pacsdbdbname_log.ldf'
GO
