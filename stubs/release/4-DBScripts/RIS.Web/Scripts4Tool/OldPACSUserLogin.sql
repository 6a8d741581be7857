CREATE LOGIN [user_arrdbdbname] WITH PASSWORD = N'userpass', CHECK_POLICY = OFF
GO
CREATE LOGIN [user_pacsdbdbname] WITH PASSWORD = N'userpass', CHECK_POLICY = OFF
GO
