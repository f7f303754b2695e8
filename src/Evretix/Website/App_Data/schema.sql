-- Database schema (T-SQL). The SQL Server stand-in in stubs/ runs it on SQLite.

-- Admin accounts: Permissions is a comma list of permission codes; AdminPassword is the SHA-256 hex of the password.
CREATE TABLE ZL_Admin (
    AdminId int IDENTITY(1,1) PRIMARY KEY,
    AdminName nvarchar(50) NOT NULL UNIQUE,
    AdminPassword nvarchar(64) NOT NULL,
    Permissions nvarchar(1000) NOT NULL DEFAULT ''
);
INSERT INTO ZL_Admin (AdminName, AdminPassword, Permissions) VALUES ('admin', '240be518fabd2724ddb6f04eeb1da5967448d7e831c08c8fa822809f74c720a9', 'DeliverType,OrderList,ProductManage');

-- Delivery methods: istype 1 free, 2 by weight, 3 flat fee (delitype).
CREATE TABLE ZL_Deliver (
    id int IDENTITY(1,1) PRIMARY KEY,
    deliname nvarchar(100) NOT NULL,
    deliinfo nvarchar(1000) NOT NULL DEFAULT '',
    delitype float NOT NULL DEFAULT 0,
    shuilv float NOT NULL DEFAULT 0,
    istype int NOT NULL DEFAULT 3,
    selectto int NOT NULL DEFAULT 0,
    isuse int NOT NULL DEFAULT 1,
    citymoney float NOT NULL DEFAULT 0,
    citykg float NOT NULL DEFAULT 0,
    bigcitykg float NOT NULL DEFAULT 0,
    bigcitymoney float NOT NULL DEFAULT 0,
    maxcity float NOT NULL DEFAULT 0,
    outmoney float NOT NULL DEFAULT 0,
    outkg float NOT NULL DEFAULT 0,
    bigoutkg float NOT NULL DEFAULT 0,
    bigoutmoney float NOT NULL DEFAULT 0,
    maxout float NOT NULL DEFAULT 0,
    city nvarchar(50) NOT NULL DEFAULT ''
);

-- Members
CREATE TABLE ZL_User (
    UserID int IDENTITY(1,1) PRIMARY KEY,
    UserName nvarchar(50) NOT NULL
);

-- Shop products
CREATE TABLE ZL_Commodities (
    ID int IDENTITY(1,1) PRIMARY KEY,
    Stock int NOT NULL DEFAULT 0,
    JisuanFs int NOT NULL DEFAULT 0
);

-- Orders (OrderList)
-- Ordertype 4: paid in points. OrderStatus/Paymentstatus/StateLogistics 1: confirmed/paid/shipped. AddUser: name on the order.
CREATE TABLE ZL_Orderinfo (
    id int IDENTITY(1,1) PRIMARY KEY,
    OrderNo nvarchar(50) NOT NULL,
    Userid int NOT NULL DEFAULT 0,
    AddUser nvarchar(50) NOT NULL DEFAULT '',
    Ordertype int NOT NULL DEFAULT 0,
    OrderStatus int NOT NULL DEFAULT 0,
    Paymentstatus int NOT NULL DEFAULT 0,
    StateLogistics int NOT NULL DEFAULT 0,
    Ordersamount money NOT NULL DEFAULT 0,
    Receivablesamount money NOT NULL DEFAULT 0,
    Money_code nvarchar(10) NOT NULL DEFAULT '',
    Delivery int NOT NULL DEFAULT 0,
    Invoiceneeds int NOT NULL DEFAULT 0,
    Settle int NOT NULL DEFAULT 0,
    Aside int NOT NULL DEFAULT 0,
    Shengfen nvarchar(50) NOT NULL DEFAULT '',
    chengshi nvarchar(50) NOT NULL DEFAULT '',
    AddTime datetime
);
-- Cart lines of an order: Pronum of product ProID
CREATE TABLE ZL_CartPro (
    id int IDENTITY(1,1) PRIMARY KEY,
    Orderlistid int NOT NULL,
    ProID int NOT NULL,
    Pronum int NOT NULL DEFAULT 0
);
-- Currencies
CREATE TABLE ZL_MoneyManage (
    Flow int IDENTITY(1,1) PRIMARY KEY,
    Money_code nvarchar(10) NOT NULL,
    money_sign nvarchar(10) NOT NULL DEFAULT ''
);
-- Promotions of cart lines
CREATE TABLE ZL_ArticlePromotion (
    Id int IDENTITY(1,1) PRIMARY KEY,
    CartProID int NOT NULL,
    IsEnable bit NOT NULL DEFAULT 0
);
-- Work roles: AdminID sees the orders of the provinces in Regions (comma list)
CREATE TABLE ZL_WorkRole (
    ID int IDENTITY(1,1) PRIMARY KEY,
    AdminID int NOT NULL,
    Regions nvarchar(1000) NOT NULL DEFAULT ''
);


-- Auction bids (GoodsBidView): one row a bid of member UserID on product ProID
CREATE TABLE ZL_ShopCompete (
    ID int IDENTITY(1,1) PRIMARY KEY,
    ProID int NOT NULL,
    UserID int NOT NULL,
    Price float NOT NULL DEFAULT 0,
    AddTime datetime NOT NULL
);


-- Group buying, models and nodes (ProGroupManage)

