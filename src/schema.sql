create table feemaster (class varchar(10), totalcompfee int, totalvnfee int);
create table compdetail (class varchar(10), division varchar(10), rollno int, name varchar(50), receiptno varchar(20), date date, paidfee int, records int);
create table compbalance (class varchar(10), division varchar(10), rollno int, name varchar(50), totalfee int, totalpaidfee int, balance int);
create table vnbalance (class varchar(10), division varchar(10), rollno int, name varchar(50), totalfee int, totalpaidfee int, balance int);
