create table dbo.Clientes (Id int NOT NULL,   Nombre nvarchar(50) NULL)
GO
CREATE PROCEDURE dbo.GetCliente @Id int AS
SELECT Id, Nombre, Email FROM dbo.Clientes WHERE Id = @Id
GO
CREATE VIEW dbo.VClientes AS SELECT Id FROM dbo.Clientes
GO
CREATE TRIGGER dbo.TrClientes ON dbo.Clientes AFTER INSERT AS SELECT 1
GO
