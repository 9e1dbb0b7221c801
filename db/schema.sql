-- 药品入库模块的 PostgreSQL 数据库（代替原来的数据库服务器）
create table SysDisposition (Name varchar(50) primary key, Value boolean not null);
create table Users (ID serial primary key, Name varchar(50) not null unique, Password varchar(50) not null, RoleID int not null);
create table RolePermission (RoleID int not null, Code varchar(10) not null, primary key (RoleID, Code));

-- 基础字典：Kind 'X' 西药 / 'Z' 中药；NodeType DW 单位, JX 剂型, SC 生产厂商, GY 供应厂商, FL 分类, CD 产地, RK 入库类型
create table BaseDictionary (Kind char(1) not null, NodeType varchar(2) not null, Code varchar(20) not null, Name varchar(100) not null, primary key (Kind, NodeType, Code));
create table PriceType (Code varchar(20) primary key, Name varchar(50) not null);

create table MdcInVouchers (ID varchar(20) primary key, VoucherNo varchar(50), InWorker varchar(50), Memo varchar(200), VoucherDate timestamp, InStorageDate timestamp,
  InStorageTypeCode varchar(20), SupplyFactoryCode varchar(20), IsIn boolean not null default false);
create table MdcChsInVouchers (like MdcInVouchers including all);

create table InStorage (InStorageID varchar(20) not null, BarCode varchar(50), Name varchar(100), ChsCode varchar(50), BatchNumber varchar(50), Count int, Price real,
  EffectiveDate timestamp, ProductionDate timestamp, InDate timestamp, LicenseTitle varchar(100), Standards varchar(100), ProductionFactoryCode varchar(20),
  SupplyFactoryCode varchar(20), TypeCode varchar(20), UnitCode varchar(20), DrugFormCode varchar(20), Worker varchar(50));
create table InStorageHistory (like InStorage, InStorageDate timestamp);
create table InChsStorage (InStorageID varchar(20) not null, ChsMdcID varchar(20), Name varchar(100), ChsCode varchar(50), Count int, Price real, InDate timestamp,
  Standards varchar(100), ProductionAreaCode varchar(20), SupplyFactoryCode varchar(20), TypeCode varchar(20), UnitCode varchar(20), Worker varchar(50));
create table InChsStorageHistory (like InChsStorage, InStorageDate timestamp);

-- 采购计划（由采购模块写入，本模块只读）
create table InterPlan (like InStorage);
alter table InterPlan drop column InStorageID;
create table InterChsPlan (like InChsStorage);
alter table InterChsPlan drop column InStorageID;

-- 药品字典（只读）
create table MdcDictionary (BarCode varchar(50) primary key, Name varchar(100), ChsCode varchar(50), LicenseTitle varchar(100), Standards varchar(100),
  ProductionFactoryCode varchar(20), TypeCode varchar(20), UnitCode varchar(20), DrugFormCode varchar(20));
create table MdcChsDictionary (ID varchar(20) primary key, Name varchar(100), ChsCode varchar(50), Standards varchar(100), ProductionAreaCode varchar(20),
  TypeCode varchar(20), UnitCode varchar(20));

-- 库存、批次、售价
create table MdcRoom (BarCode varchar(50) primary key, Name varchar(100), ChsCode varchar(50), LicenseTitle varchar(100), Standards varchar(100),
  ProductionFactoryCode varchar(20), TypeCode varchar(20), UnitCode varchar(20), DrugFormCode varchar(20), MaxStorage int default 0, MinStorage int default 0,
  IsDiscount boolean default false, IsFraction boolean default false, IsUnSell boolean default false, FractionBase real default 0, Discount int default 100);
create table MdcChsRoom (ID varchar(20) primary key, Name varchar(100), ChsCode varchar(50), Standards varchar(100), ProductionAreaCode varchar(20),
  TypeCode varchar(20), UnitCode varchar(20), MaxStorage int default 0, MinStorage int default 0, IsDiscount boolean default false,
  IsFraction boolean default false, FractionBase real default 0, Discount int default 100);
create table MdcBatch (BatchID serial primary key, BarCode varchar(50) not null, Count int, BatchNumber varchar(50), InPrice real, SupplyFactoryCode varchar(20),
  InCount int, OutPrice real, EffectiveDate timestamp, ProductionDate timestamp, InStorageDate timestamp, PriceCode varchar(20));
create table MdcChsBatch (BatchID serial primary key, ID varchar(20) not null, Count int, InPrice real, SupplyFactoryCode varchar(20), InCount int, OutPrice real,
  InStorageDate timestamp, PriceCode varchar(20));
create table MdcPrice (BarCode varchar(50) not null, PriceCode varchar(20) not null, PriceValue real, primary key (BarCode, PriceCode));
create table MdcChsPrice (ChsMdcID varchar(20) not null, PriceCode varchar(20) not null, PriceValue real, primary key (ChsMdcID, PriceCode));

-- 程序自己无法建立的数据
insert into Users (Name, Password, RoleID) values ('admin', 'admin', 0);
insert into SysDisposition values ('Medicine', true), ('MedicineChinese', true), ('InCountTogether', false);
insert into PriceType values ('01', '零售价'), ('02', '会员价');
insert into BaseDictionary values ('X', 'FL', '000000', '未分类'), ('Z', 'FL', '000000', '未分类');
