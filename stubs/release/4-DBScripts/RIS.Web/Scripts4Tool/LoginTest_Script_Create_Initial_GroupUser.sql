INSERT INTO [dbo].[Groups] ([GroupName]) VALUES (N'Test administrators')
INSERT INTO [dbo].[Users] ([UserName], [GroupId]) VALUES (N'testadmin', 1)
GO
USE [master]
GO
