CREATE DATABASE [pacsdbname]
 ON PRIMARY (NAME = N'pacsdbname', FILENAME = N'filePathLog\pacsdbname.mdf')
 LOG ON (NAME = N'pacsdbname_log', FILENAME = N'filePathLog\pacsdbname_log.ldf')
GO
USE [pacsdbname]
GO
CREATE TABLE [dbo].[Users] ([UserId] INT IDENTITY PRIMARY KEY, [UserName] NVARCHAR(100) NOT NULL, [GroupId] INT NOT NULL)
GO
CREATE TABLE [dbo].[Groups] ([GroupId] INT IDENTITY PRIMARY KEY, [GroupName] NVARCHAR(100) NOT NULL)
GO
USE [master]
GO
