CREATE DATABASE [log4netdbname]
 ON PRIMARY (NAME = N'log4netdbname', FILENAME = N'filePathLog\log4netdbname.mdf')
 LOG ON (NAME = N'log4netdbname_log', FILENAME = N'filePathLog\log4netdbname_log.ldf')
GO
USE [log4netdbname]
GO
CREATE TABLE [dbo].[Log] ([Id] INT IDENTITY PRIMARY KEY, [Date] DATETIME NOT NULL, [Level] NVARCHAR(50) NOT NULL, [Message] NVARCHAR(4000) NOT NULL)
GO
USE [master]
GO
