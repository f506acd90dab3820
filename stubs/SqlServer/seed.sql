-- 替身（stub）：SQL Server 替身服务器启动时载入的示例数据库。
CREATE DATABASE Sample
GO
USE Sample
GO
CREATE TABLE [dbo].[Customers] (
	[CustomerID] [int] IDENTITY (1, 1) NOT NULL,
	[CustomerName] [nvarchar] (50) NOT NULL,
	[City] [nvarchar] (30) NULL CONSTRAINT [DF_Customers_City] DEFAULT ('Beijing'),
	CONSTRAINT [PK_Customers] PRIMARY KEY CLUSTERED ([CustomerID]) ON [PRIMARY]
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[Orders] (
	[OrderID] [int] IDENTITY (1, 1) NOT NULL,
	[CustomerID] [int] NOT NULL,
	[OrderDate] [datetime] NULL DEFAULT (getdate()),
	[Amount] [decimal] (12, 2) NOT NULL,
	[Remark] [varchar] (200) NULL,
	CONSTRAINT [PK_Orders] PRIMARY KEY CLUSTERED ([OrderID]),
	CONSTRAINT [FK_Orders_Customers] FOREIGN KEY ([CustomerID]) REFERENCES [dbo].[Customers] ([CustomerID])
) ON [PRIMARY]
GO
exec sp_addextendedproperty 'MS_Description', N'客户编号', 'user', 'dbo', 'table', 'Customers', 'column', 'CustomerID'
exec sp_addextendedproperty 'MS_Description', N'客户名称', 'user', 'dbo', 'table', 'Customers', 'column', 'CustomerName'
exec sp_addextendedproperty 'MS_Description', N'订单金额', 'user', 'dbo', 'table', 'Orders', 'column', 'Amount'
GO
CREATE VIEW dbo.vCustomerOrders
AS
SELECT dbo.Customers.CustomerName, dbo.Orders.OrderID, dbo.Orders.Amount AS OrderAmount FROM dbo.Customers INNER JOIN dbo.Orders ON dbo.Customers.CustomerID = dbo.Orders.CustomerID
GO
CREATE PROCEDURE dbo.Customers_SelectAll
AS
SELECT [CustomerID], [CustomerName], [City] FROM Customers
GO
CREATE FUNCTION dbo.fn_OrderTotal (@CustomerID int)
RETURNS decimal(12, 2)
AS
BEGIN
	RETURN (SELECT SUM(Amount) FROM Orders WHERE CustomerID = @CustomerID)
END
GO
