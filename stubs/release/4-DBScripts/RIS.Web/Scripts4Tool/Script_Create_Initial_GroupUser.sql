INSERT INTO [dbo].[Groups] ([GroupName]) VALUES (N'Administrators')
INSERT INTO [dbo].[Users] ([UserName], [GroupId]) VALUES (N'admin', 1)
GO
USE [master]
GO
