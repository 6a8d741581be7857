CREATE LOGIN [user_pacsdbname] WITH PASSWORD = N'userpass', CHECK_POLICY = OFF
GO
USE [pacsdbname]
GO
CREATE USER [user_pacsdbname] FOR LOGIN [user_pacsdbname]
ALTER ROLE [db_owner] ADD MEMBER [user_pacsdbname]
GO
USE [master]
GO
CREATE LOGIN [user_log4netdbname] WITH PASSWORD = N'userlog4netpass', CHECK_POLICY = OFF
GO
USE [log4netdbname]
GO
CREATE USER [user_log4netdbname] FOR LOGIN [user_log4netdbname]
ALTER ROLE [db_owner] ADD MEMBER [user_log4netdbname]
GO
USE [master]
GO
