-- 数据文件的建表与初始数据（Access 数据库 HouseSystem.mdb 的替身以 SQLite 生成）
CREATE TABLE Area (
	Area_ID INTEGER PRIMARY KEY AUTOINCREMENT,
	Area_Name VARCHAR(50) NOT NULL,
	Area_OrderID INT DEFAULT 0
);

CREATE TABLE HouseType (
	Ht_ID INTEGER PRIMARY KEY AUTOINCREMENT,
	Ht_Name VARCHAR(50) NOT NULL,
	Ht_OrderID INT DEFAULT 0
);

CREATE TABLE Users (
	User_ID INTEGER PRIMARY KEY AUTOINCREMENT,
	UserName VARCHAR(50) NOT NULL,
	UserPass VARCHAR(50),
	Question VARCHAR(100),
	Answer VARCHAR(100),
	Name VARCHAR(50),
	Sex INT DEFAULT 0,
	Tel1 VARCHAR(50),
	Tel2 VARCHAR(50),
	Email VARCHAR(100),
	LoginNum INT DEFAULT 0,
	State INT DEFAULT 1,
	Addtime DATETIME DEFAULT (datetime('now','localtime')),
	Updatetime DATETIME
);

CREATE TABLE RentSell (
	ID INTEGER PRIMARY KEY AUTOINCREMENT,
	Type INT,
	User_ID INT,
	City_ID INT DEFAULT 0,
	Area_ID INT,
	Ht_ID INT,
	IsAgency INT,
	Addr VARCHAR(200),
	Square INT DEFAULT 0,
	Price INT DEFAULT 0,
	Direction VARCHAR(50),
	floor1 INT DEFAULT 0,
	floor2 INT DEFAULT 0,
	FYHX VARCHAR(50),
	ZXQK VARCHAR(200),
	JCSS VARCHAR(200),
	PTSS VARCHAR(200),
	JTQK VARCHAR(200),
	Other TEXT,
	LinkMan VARCHAR(50),
	Tel1 VARCHAR(50),
	Tel2 VARCHAR(50),
	Email VARCHAR(100),
	Expire INT DEFAULT 7,
	IpAddr VARCHAR(50),
	Hits INT DEFAULT 0,
	State INT DEFAULT 1,
	AddTime DATETIME DEFAULT (datetime('now','localtime'))
);

CREATE TABLE Need (
	ID INTEGER PRIMARY KEY AUTOINCREMENT,
	Type INT,
	User_ID INT,
	Area_ID INT,
	Ht_ID INT,
	IsAgency INT,
	Addr VARCHAR(200),
	Square INT DEFAULT 0,
	Price INT DEFAULT 0,
	FYHX VARCHAR(50),
	ZXQK VARCHAR(200),
	Other TEXT,
	LinkMan VARCHAR(50),
	Tel1 VARCHAR(50),
	Tel2 VARCHAR(50),
	Email VARCHAR(100),
	Expire INT DEFAULT 7,
	IpAddr VARCHAR(50),
	Hits INT DEFAULT 0,
	State INT DEFAULT 1,
	AddTime DATETIME DEFAULT (datetime('now','localtime'))
);

CREATE TABLE Config (
	ID INT PRIMARY KEY,
	weburl VARCHAR(200),
	webname VARCHAR(100),
	webemail VARCHAR(100),
	weblinkman VARCHAR(50),
	webtel1 VARCHAR(50),
	webtel2 VARCHAR(50),
	webexpire INT DEFAULT 30,
	webtype INT DEFAULT 0
);

CREATE TABLE TextLinks (
	linkid INTEGER PRIMARY KEY AUTOINCREMENT,
	linkname VARCHAR(100),
	linkurl VARCHAR(200),
	linkidorder INT DEFAULT 0
);

INSERT INTO Config (ID, weburl, webname, webemail, weblinkman, webtel1, webtel2, webexpire, webtype)
VALUES (0, 'http://127.0.0.1:8080/', '房屋租售网', 'admin@site.example', '管理员', '010-00000000', '', 30, 0);

INSERT INTO Area (Area_Name, Area_OrderID) VALUES ('城东', 1);
INSERT INTO Area (Area_Name, Area_OrderID) VALUES ('城西', 2);
INSERT INTO Area (Area_Name, Area_OrderID) VALUES ('城南', 3);
INSERT INTO Area (Area_Name, Area_OrderID) VALUES ('城北', 4);

INSERT INTO HouseType (Ht_Name, Ht_OrderID) VALUES ('住宅', 1);
INSERT INTO HouseType (Ht_Name, Ht_OrderID) VALUES ('公寓', 2);
INSERT INTO HouseType (Ht_Name, Ht_OrderID) VALUES ('写字楼', 3);
INSERT INTO HouseType (Ht_Name, Ht_OrderID) VALUES ('商铺', 4);
