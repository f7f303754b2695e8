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


-- Auction bids (GoodsBidView): one row a bid of member UserID on product ProID
CREATE TABLE ZL_ShopCompete (
    ID int IDENTITY(1,1) PRIMARY KEY,
    ProID int NOT NULL,
    UserID int NOT NULL,
    Price float NOT NULL DEFAULT 0,
    AddTime datetime NOT NULL
);


-- Group buying, models and nodes (ProGroupManage)

