Create Table T_Config(ID INTEGER Primary Key, MaxNum INTEGER Default 0, RegKey TEXT Default '', Company TEXT Default '', ReportName TEXT Default '', CurrentCount INTEGER Default 0, NeedNum INTEGER Default 0);
Insert Into T_Config Default Values;
Create Table T_House(House TEXT, Area TEXT, Flag BIT, AddTime DATETIME Default (datetime('now', 'localtime')));
Create Table T_Person(CID TEXT, RealName TEXT, Street TEXT, Flag BIT, Deleted BIT, Weight INTEGER, AddTime DATETIME Default (datetime('now', 'localtime')), RndID INTEGER, OrderId INTEGER Default 0);
Create Table T_Result(CID TEXT, RealName TEXT, Street TEXT, House TEXT, Area TEXT, AddTime DATETIME Default (datetime('now', 'localtime')));
