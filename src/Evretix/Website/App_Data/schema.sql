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
    JisuanFs int NOT NULL DEFAULT 0,
    Proname nvarchar(255) DEFAULT '',
    NodeID int DEFAULT 0, ModelID int DEFAULT 0, FirstNodeID int DEFAULT 0, ComModelID int DEFAULT 0,
    Class int DEFAULT 0, Categoryid int DEFAULT 0, ProClass int DEFAULT 1, Properties int DEFAULT 0,
    ServerPeriod int DEFAULT 0, ServerType int DEFAULT 0, StockDown int DEFAULT 0, DownQuota int DEFAULT 0,
    Wholesales int DEFAULT 0, Wholesaleone int DEFAULT 0, Rateset int DEFAULT 0, Integral int DEFAULT 0,
    Propeid int DEFAULT 0, Recommend int DEFAULT 0, DownCar int DEFAULT 0, Dengji int DEFAULT 0,
    Weight float DEFAULT 0, Rate float DEFAULT 0, ShiPrice money DEFAULT 0, LinPrice money DEFAULT 0, Point int DEFAULT 0,
    ProCode nvarchar(50) DEFAULT '', BarCode nvarchar(50) DEFAULT '', ItemID nvarchar(50) DEFAULT '',
    Kayword nvarchar(255) DEFAULT '', ProUnit nvarchar(20) DEFAULT '', Preset nvarchar(255) DEFAULT '',
    Producer nvarchar(255) DEFAULT '', Brand nvarchar(255) DEFAULT '', ModeTemplate nvarchar(255) DEFAULT '',
    Clearimg nvarchar(255) DEFAULT '', Thumbnails nvarchar(255) DEFAULT '',
    Wholesalesinfo ntext DEFAULT '', Proinfo ntext DEFAULT '', Procontent ntext DEFAULT '',
    -- Flags 1/0: on sale, hot, best, new, audited, allowed
    Sales int DEFAULT 0, Ishot int DEFAULT 0, Isbest int DEFAULT 0, Isnew int DEFAULT 0, Istrue int DEFAULT 0, Allowed int DEFAULT 0,
    AllClickNum int DEFAULT 0, AddTime datetime NULL, UpdateTime datetime NULL,
    -- Published as a standard product (1) and its ZL_UserProduct ID
    isStand int DEFAULT 0, UserShopID int DEFAULT 0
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
-- Group-buy price tiers: product ShopID costs Price once more than Number members joined
CREATE TABLE ZL_GroupBuy (ID int IDENTITY(1,1) PRIMARY KEY, ShopID int NOT NULL, Number int NOT NULL, Price money NOT NULL);
-- Group-buy members: Deposit 1 when paid
CREATE TABLE ZL_GroupBuyList (ID int IDENTITY(1,1) PRIMARY KEY, ProID int NOT NULL, UserID int NOT NULL, Deposit int NOT NULL DEFAULT 0);
-- Nodes: ContentModel is a comma list of ZL_Model IDs
CREATE TABLE ZL_Node (NodeID int IDENTITY(1,1) PRIMARY KEY, NodeName nvarchar(255) NOT NULL, ContentModel nvarchar(255) NOT NULL DEFAULT '');
CREATE TABLE ZL_Model (ModelID int IDENTITY(1,1) PRIMARY KEY, ItemName nvarchar(50) NOT NULL, TableName nvarchar(50) NOT NULL);
CREATE TABLE ZL_ModelField (FieldID int IDENTITY(1,1) PRIMARY KEY, ModelID int NOT NULL, FieldName nvarchar(50) NOT NULL, FieldType nvarchar(50) NOT NULL, Content ntext NOT NULL DEFAULT '');
-- Sensitive words, replaced by asterisks
CREATE TABLE ZL_Sensitivity (ID int IDENTITY(1,1) PRIMARY KEY, keyname nvarchar(255) NOT NULL);
-- Bound products: product Sid comes with Snum of BindSid; UserID -1 for shop products
CREATE TABLE ZL_BindFlolar (ID int IDENTITY(1,1) PRIMARY KEY, Sid int NOT NULL, BindSid int NOT NULL, AddTime datetime NOT NULL, UserID int NOT NULL, Snum int NOT NULL);
-- Shop products published as standard products (B_UserProduct_T.Add), and their common data (ItemID = ZL_UserProduct.ID)
CREATE TABLE ZL_UserProduct (ID int IDENTITY(1,1) PRIMARY KEY,
    UserID int, Class int, Nodeid int, ModelID int, Categoryid int, ProCode nvarchar(50), BarCode nvarchar(50), Proname nvarchar(255), Kayword nvarchar(255),
    ProUnit nvarchar(20), Weight float, ServerPeriod int, ServerType int, ProClass int, Properties int, ItemID nvarchar(50), Sales int,
    Wholesalesinfo ntext, Proinfo ntext, Procontent ntext, Clearimg nvarchar(255), Thumbnails nvarchar(255), Producer nvarchar(255), Brand nvarchar(255),
    Wholesales int, Wholesaleone int, Quota int, DownQuota int, Stock int, StockDown int, JisuanFs int, Rate money, Rateset int, Dengji int,
    ShiPrice money, LinPrice money, ColonelTime datetime, Preset nvarchar(255), Integral int, Propeid int, Recommend int, Priority int, AllClickNum int,
    UpdateTime datetime, ModeTemplate nvarchar(255), AddUser nvarchar(50), DownCar int, AddTime datetime, TableName nvarchar(50), Istrue int, Isgood int,
    MakeHtml int, UserClass int, ComModelID int, IsHot int, IsNew int, IsBest int, Allowed int, Isreach int, Ismarked int, Isprefer int,
    DeliverMoney nvarchar(50), Sold int);
CREATE TABLE ZL_CommonModel (GeneralID int IDENTITY(1,1) PRIMARY KEY, ItemID int NOT NULL, NodeID int, ModelID int, TableName nvarchar(50), Title nvarchar(255),
    Status int, Inputer nvarchar(50), EliteLevel int, InfoID nvarchar(255), SpecialID nvarchar(255), Template nvarchar(255), FirstNodeID int);
