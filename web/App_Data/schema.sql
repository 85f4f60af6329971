-- The site's tables with every column that Torvania.Base.Sqlite names, and the first rows.
-- Global.asax creates App_Data/site.db from this file when it is missing.
create table admin(id integer primary key autoincrement, name text, userpass text);
create table webinfo(id integer primary key autoincrement, websitename text, companyname text, email text, qq text,
  phone text, allphone text, postcode text, address text, description text, keywords text, record text, copyright text);
create table webconfig(id integer primary key autoincrement, logoname text, templatepath text, iconame text, picdan text,
  indexpic1 text, indexpic2 text, indexpic3 text, indexpic4 text, indexpic5 text, indexpic6 text);
create table menu(id integer primary key autoincrement, fathermenuid integer, name text, orders integer default 1,
  type integer, url text);
create table articles(id integer primary key autoincrement, title text, addtime text, author text, content text,
  menuid integer, source text, label text, handpic text, type integer, hot integer default 0, description text,
  productUrl text, productprice text, pic1 text, pic2 text, pic3 text, pic4 text, pic5 text, pic6 text);
create table links(id integer primary key autoincrement, name text, url text, pic text, orders integer default 1, type integer);
create table statistics(id integer primary key autoincrement, downtimes integer default 0);

-- password "admin", stored as the library's Md5: the first 8 characters of its MD5 in upper-case hex
insert into admin(id, name, userpass) values(1, 'admin', '21232F29');
insert into webinfo(id, websitename, companyname, email, qq, phone, allphone, postcode, address, description, keywords, record, copyright)
  values(1, '示例网站', '示例公司', 'info@example.com', '10000', '010-00000000', '010-00000000', '100000', '示例地址',
  '示例网站的描述', '示例,网站', '备案号', '版权所有');
insert into webconfig(id, logoname, templatepath, iconame, picdan, indexpic1, indexpic2, indexpic3, indexpic4, indexpic5, indexpic6)
  values(1, 'images/blank.gif', '/template/', 'images/blank.gif', 'images/blank.gif|/', 'images/blank.gif|/',
  'images/blank.gif|/', 'images/blank.gif|/', 'images/blank.gif|/', 'images/blank.gif|/', 'images/blank.gif|/');
-- the root menu: top menus name it as fathermenuid 1
insert into menu(id, fathermenuid, name, orders, type, url) values(1, 0, '网站首页', 0, 0, '/');
insert into statistics(id, downtimes) values(1, 0);
