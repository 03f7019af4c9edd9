-- The shop database (SQLite standing in for the Access database the pages' SQL is written for).
create table DB_Admin (adminid INTEGER PRIMARY KEY, adminname text, adminpwd text);
create table DB_Member (memberid INTEGER PRIMARY KEY, memberlogin text, memberpwd text, membername text, sex text, birthday text, email text, updatetime text, state integer, xinprice text, rankid integer, price1 numeric default 0, price2 numeric default 0, score1 integer default 0, score2 integer default 0, score3 integer default 0, msn text, qq text, tel1 text, tel2 text, phone text);
create table DB_Memberank (rankid INTEGER PRIMARY KEY, rank text, score1 numeric, score2 numeric, score3 numeric, isshow bit, ismember bit);
create table DB_Memberadd (addid INTEGER PRIMARY KEY, memberid integer, name text, address text, zip text, tel text);
create table DB_Memberprice (rankid integer, productid text, price numeric);
create table DB_Shoppro (proid INTEGER PRIMARY KEY, proprice1 numeric default 0);
create table DB_Pay (payid INTEGER PRIMARY KEY, payname text, flag bit);
create table DB_Score (scoreid INTEGER PRIMARY KEY, memberid integer, scorename text, scoreprice text, content text, updatetime text, scoretype integer);
create table DB_Msg (msgid INTEGER PRIMARY KEY, memberid integer, title text, msgtypeid integer, updatetime text, states integer default 0, content text, replay text, replaytime text, isnew integer);
create table DB_Msgtype (msgtypeid INTEGER PRIMARY KEY, msgtype text);
create table DB_Accountuser (auserid INTEGER PRIMARY KEY, memberid integer, price1 numeric, pay integer, atype text, usercontent text, membercontent text, states integer, updatetime text, username text);
create table DB_account (memberid integer);
create table DB_car (memberid integer, flag bit);
create table DB_order (memberid integer, flag integer);
-- admin / admin (MD5)
insert into DB_Admin (adminname, adminpwd) values ('admin', '21232F297A57A5A743894A0E4A801FC3');
insert into DB_Memberank (rankid, rank, score1, score2, score3, isshow, ismember) values (1, '普通会员', 0, 0, 100, 1, 1);
insert into DB_Pay (payname, flag) values ('货到付款', 1);
