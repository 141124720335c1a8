CREATE TABLE dbo.Pedidos (
    Id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Cliente nvarchar(50) NOT NULL,
    Total decimal(10,2) NOT NULL DEFAULT 0,
    Notas varchar(MAX) NULL
)
GO
CREATE TABLE sales.Pedidos (Codigo char(4) NOT NULL)
GO
CREATE VIEW dbo.VPedidos AS SELECT Id, Total FROM dbo.Pedidos
GO
CREATE PROCEDURE dbo.GetPedido @Id int AS
SELECT Id, Cliente, Total FROM dbo.Pedidos WHERE Id = @Id
GO
CREATE FUNCTION dbo.ConIva (@x decimal(10,2)) RETURNS decimal(10,2) AS BEGIN RETURN @x * 1.21 END
GO
CREATE TRIGGER dbo.TrPedidos ON dbo.Pedidos AFTER INSERT AS SELECT 1
GO
