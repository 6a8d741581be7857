USE [arrdbdbname]
GO
CREATE USER [user_arrdbdbname] FOR LOGIN [user_arrdbdbname]
ALTER ROLE [db_owner] ADD MEMBER [user_arrdbdbname]
GO
USE [pacsdbdbname]
GO
CREATE USER [user_pacsdbdbname] FOR LOGIN [user_pacsdbdbname]
ALTER ROLE [db_owner] ADD MEMBER [user_pacsdbdbname]
CREATE USER [user_pacsdbname] FOR LOGIN [user_pacsdbname]
GO
USE [master]
GO
