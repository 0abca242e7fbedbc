-- The tables that visit_h reads and writes. Dates (p11_10) are kept as yyyy-MM-dd text.
create table pt1_visit_h (
	p11_ID integer primary key,
	p11_01 text,
	p11_02 text,
	p11_03 text,
	p11_04 text,
	p11_05 text,
	p11_06 text,
	p11_07 text,
	p11_08 text,
	p11_09 text,
	p11_10 text,
	p11_11 text,
	p11_12 text,
	p11_13 text,
	p11_14 text,
	p11_15 text,
	p11_16 text,
	p11_17 text,
	p11_18 text,
	p11_19 text,
	p11_20 text,
	p11_21 text,
	p11_22 text,
	p11_23 text,
	p11_24 text,
	p11_25 text,
	p11_26 text,
	p11_27 text,
	p11_28 text,
	p11_29 text,
	p11_30 text,
	p11_31 text,
	p11_32 text,
	p11_33 text,
	p11_34 text,
	p11_35 text,
	p11_36 text,
	p11_37 text,
	p11_38 text,
	p11_39 text,
	p11_40 text,
	p11_41 text,
	p11_42 text,
	p11_43 text,
	p11_44 text,
	p11_45 text,
	p11_46 text
);
create table pt1_visit_h_fw (
	p11_ID integer primary key autoincrement,
	p11_01 text,
	p11_02 text,
	p11_03 text,
	p11_04 text,
	p11_05 text,
	p11_06 text,
	p11_07 text,
	p11_08 text,
	p11_09 text
);
create table pt1_visit_h_s (
	p11_ID integer primary key,
	p11_01 text,
	p11_02 text,
	p11_03 text,
	p11_04 text,
	p11_05 text,
	p11_06 text,
	p11_07 text,
	p11_08 text,
	p11_09 text
);
create table branch (branchid integer primary key, branchname text);
create table groups (groupid integer primary key, groupname text, grouptype integer);
create table users (userid integer primary key, Mobile text, email text, branchid integer);
create table Manager (userid integer, MgroupID integer);
create table deptcontact (DeptID integer, TypeID integer, Emaillist text);
create table groupcontact (groupid integer, TypeID integer, Emaillist text);
create table branchcontact (branchid integer, TypeID integer, Emaillist text);
create table filetype (FileTypeID integer primary key, FileType text);
