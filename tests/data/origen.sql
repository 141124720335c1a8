CREATE TABLE dbo.Clientes (Id int NOT NULL, Nombre nvarchar(50) NULL)
GO
CREATE PROCEDURE dbo.GetCliente @Id int AS
SELECT Id, Nombre FROM dbo.Clientes WHERE Id = @Id
GO
CREATE VIEW dbo.VClientes AS SELECT Id FROM dbo.Clientes
GO
CREATE FUNCTION dbo.Doble (@x int) RETURNS int AS BEGIN RETURN @x * 2 END
GO
